/*
 * Reads per-installation settings from the App.config appSettings section and builds a fixed set
 * of web-service endpoint addresses by appending route paths to one base server address. Every
 * member is static readonly, so values are taken once, when the class is first used, and stay
 * fixed for the life of the process. Other code reads these fields directly for the service
 * addresses, keys, mail settings, date formats and timeout.
 */
using System.Configuration;

namespace wpf_DORTANOR_escolar.App_Code.Conexiones
{
    public class variablesGlobales
    {

        // What differs per installation comes from App.config appSettings.
        private static readonly string produccion = ConfigurationManager.AppSettings["servidorSincronizacion"];
        /// <summary>
        /// AppSettings returns null for a key that is absent from the config file, and none of
        /// these fields checks for that. Callers receive null rather than an error at startup.
        /// </summary>
        public static readonly string urlVerificaConexion = ConfigurationManager.AppSettings["urlVerificaConexion"];
        public static readonly string portalCertificados = ConfigurationManager.AppSettings["portalCertificados"];
        public static readonly string claveAES = ConfigurationManager.AppSettings["claveAES"];
        public static readonly string contrasenaUnidadSalud = ConfigurationManager.AppSettings["contrasenaUnidadSalud"];
        public static readonly string servidorCorreo = ConfigurationManager.AppSettings["servidorCorreo"];
        public static readonly string contrasenaCorreo = ConfigurationManager.AppSettings["contrasenaCorreo"];
        public static readonly string contrasenaCorreoResultados = ConfigurationManager.AppSettings["contrasenaCorreoResultados"];

        /// <summary>
        /// Each endpoint is the base address followed by a route with no leading slash, so the
        /// configured base must end in "/". For example, a base of "X/" gives
        /// "X/activaciones/activarJurisdiccion", while "X" gives
        /// "Xactivaciones/activarJurisdiccion". If the key is missing, the null base concatenates
        /// as an empty string and leaves only the route.
        /// </summary>
        public static readonly string wsRegDispJurisdiccion=  produccion+"activaciones/activarJurisdiccion";
        public static readonly string wsRegAcceso = produccion + "acceso/insertarAcceso";
        public static readonly string wsObtenerUM = produccion + "catalogos/obtenerUM";
        public static readonly string wsObtenerJur = produccion + "catalogos/obtenerJur";
        public static readonly string wsObtenerTutor = produccion + "tutor/obtenerTutor";
        public static readonly string wsInsertarTutor = produccion + "tutor/insertarTutor";
        public static readonly string wsInsertarNinos = produccion + "nino/insertarNino";
        public static readonly string wsinsetarrRelNinoEscuela = produccion + "nino/insertarRelNinoEscuela";
        public static readonly string wsObtenerRelNinoEscuela = produccion + "nino/obtenerRelNinoEscuela";
        public static readonly string wsObtenerNinos = produccion + "nino/obtenerNinos";
        public static readonly string wsInsertarValoracion = produccion + "valoracion/insertarValoracion";
        public static readonly string wsObtenerValoracion = produccion + "valoracion/obtenerValoracion";
        public static readonly string wsInsertarDEntregaResultados = produccion + "resultado/insertarResultado";
        public static readonly string wsInsertarValoracionMediciones = produccion + "um/insertarValoracionMediciones";
        public static readonly string wsInsertarValoracionLaboratorio = produccion + "um/insertarValoracioLaboratorio";
        public static readonly string wsInsertarCLUESxNino = produccion + "um/insertarRelacionCLUESNino";
        public static readonly string wsInsertarDEntregaResultados_UM = produccion + "um/insertarDEntregaResultados_UM";
        public static readonly string wsObtenerRelNinoUnidadSalud = produccion + "um/obtenerRelNinoUnidadSalud";
        public static readonly string wsObtenerValoracionMediciones = produccion + "um/obtenerValoracionMediciones";
        public static readonly string wsObtenerValoracionLaboratorio = produccion + "um/obtenerValoracionLaboratorio";
        public static readonly string wsObtenerDEntregaResultado_UMs = produccion + "um/obtenerResultado_um";
        public static readonly string wsInsertarBrigadistaNuevo = produccion + "brigada/insertarBrigadistaNuevo";
        public static readonly string wsInsertarBrigadista = produccion + "brigada/insertarBrigadista";
        public static readonly string wsObtenerBrigadista = produccion + "brigada/obtenerBrigadista";
        public static readonly string wsObtenerBrigadistaRol = produccion + "brigada/obtenerBrigadistaRol";
        public static readonly string wsActualizarBrigadistaRol = produccion + "brigada/actualizarBrigadistaRol";
        public static readonly string wsinsertarBrigadistaRol = produccion + "brigada/insertarBrigadistaRol";
        public static readonly string wsinsertarHBrigadaEscuelaPersona = produccion + "brigada/insertarHBrigadistaEscuelaPersonas";
        public static readonly string wsinsertarRBrigadaEscuelaPersona = produccion + "brigada/insertarRBrigadaPersonaEscuela";
        public static readonly string wsObtenerRBrigadasPersonasEscuela = produccion + "brigada/obtenerRBrigadaEscuelaPersona";
        public static readonly string wsObtenerDEntregaResultados =produccion+ "resultado/obtenerResultado";
        public static readonly string wsInsertarEscuela = produccion + "escuela/insertarEscuela";
        public static readonly string wsObtenerEscuela = produccion + "escuela/obtenerEscuela";

        /// <summary>
        /// The '/' and ':' separators are quoted, so they are written literally whatever the
        /// current culture is, giving a shape like 2000/01/31 13:05:09.123 with milliseconds.
        /// </summary>
        public static readonly string fotmatoFecha = "yyyy'/'MM'/'dd HH':'mm':'ss.fff";
        /// <summary>
        /// This day-first format has no milliseconds, and its '/' and ':' are unquoted. .NET
        /// therefore replaces them with the current culture's date and time separators when
        /// formatting or parsing.
        /// </summary>
        public static readonly string formatoFechaAcces = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// A plain integer with no unit given here. Its meaning depends on the code that passes it
        /// on.
        /// </summary>
        public static readonly int timeout = 1000000;

    
    }
}
