/*
 * Defines the data shapes and shared session objects for a desktop app. These are plain property
 * classes for schools, units, children, guardians, assessments and delivery results, plus
 * Json.NET-oriented sync DTOs and date converters. Several classes expose one lazily created
 * shared instance through a static getter, and reset sets the static field to null so the next
 * call builds a fresh one. Fields that call Escuela.getInstance or Niño.getInstance while their
 * object is built keep that exact object even after a later reset. Two similar classes copy a
 * fixed .mdb file to a folder picked in a Windows Forms dialog, or copy a picked file back over
 * it, and report the outcome as 0, 1 or -1. Small helpers map sentinel values to DBNull, mask
 * listed four-letter words, and build chart points and dropdown lists from business-layer
 * DataTables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Data;
using System.Windows.Threading;
using System.IO;
using CURPLib;
using System.ComponentModel;
using utileriaFechas;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#region Validaciones
#endregion

#region Entidades

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    /// <summary>
    /// The constructor fills CDFPlotCollection with three CDFPlot series of one point each: (60,
    /// 112), (72, 120) and (84, 130).
    /// </summary>
    public class Model_Talla_Edad
    {
        public ObservableCollection<CDFPlot> CDFPlotCollection { get; set; }
        /// <summary>
        /// Captures the shared Niño object when this model is built and keeps that reference even
        /// if Niño.reset() runs afterwards.
        /// </summary>
        Niño niño = Niño.getInstance();

        public Model_Talla_Edad(double edad, double talla, string cveNiño)
        {
            this.CDFPlotCollection = new ObservableCollection<CDFPlot>();
            this.CDFPlotCollection.Add(new CDFPlot(60, 112.0));
            this.CDFPlotCollection.Add(new CDFPlot(72, 120));
            this.CDFPlotCollection.Add(new CDFPlot(84, 130));
        }
    }

    /// <summary>
    /// MyList is created empty in the constructor, so callers and bindings that add to it never
    /// meet null.
    /// </summary>
    public class MyViewModel2
    {
        public List<PointCollection> MyList { get; set; }
        public MyViewModel2()
        {
            MyList = new List<PointCollection>();
        }
    }

    //Clase usada para crear los datos a graficar
    public class CDFPlot : ObservableCollection<Point>
    {
        /// <summary>
        /// Adds exactly one point, with X = r and Y = delta rounded to two decimals by Math.Round's
        /// default midpoint-to-even rule. For example, (72, 120.456) gives (72, 120.46). The type
        /// is itself the collection, so more points can be added later.
        /// </summary>
        public CDFPlot(double r, double delta)
        {
            this.Add(new Point() { X = r, Y = Math.Round(delta, 2) });
        }
    }

    /// <summary>
    /// A string list that fills itself at construction from bsnNiño().obtenerAsistencia(), one
    /// entry per row, taken from the descripcion column in row order. A null or row-less table
    /// leaves the list empty instead of failing. A DBNull cell becomes an empty string through
    /// ToString. Every new instance runs the query again.
    /// </summary>
    public class Tipo_Asistencia : List<string>
    {
        public Tipo_Asistencia()
        {
            DataTable dt = new bsnNiño().obtenerAsistencia();

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        Add(dr["descripcion"].ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same loading rules as Tipo_Asistencia, but reading obtenerInstitucion(): rows in order,
    /// descripcion column, and an empty list when the table is null or has no rows.
    /// </summary>
    public class Tipo_Institucion : List<string>
    {
        public Tipo_Institucion()
        {
            DataTable dt = new bsnNiño().obtenerInstitucion();

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        Add(dr["descripcion"].ToString());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Property bag with no logic. A new instance has null strings and zero numeric keys until a
    /// caller fills it.
    /// </summary>
    public class Entrega_Resultados
    {
        public Entrega_Resultados()
        {
        }

        public int consecutivo { get; set; }

        public String cveNiño { get; set; }

        public String nombre_niño { get; set; }

        public String asistencia { get; set; }

        public int cveAsistencia { get; set; }

        public String institucion { get; set; }

        public int cveInstitucion { get; set; }

        public String email { get; set; }

        public String clues { get; set; }

        public int cveValoracion { get; set; }

        public String cveTutor { get; set; }

        public String apaterno { get; set; }

        public String amaterno { get; set; }
    
    }

    /// <summary>
    /// Property bag for school, location and user role data. getInstance shares one object among
    /// callers, while the public constructor still allows separate instances.
    /// </summary>
    public class Escuela
    {
        public Escuela()
        {
        }

        public int cveEntidad { get; set; }

        public string entidad { get; set; }

        public int cveJurisdiccion { get; set; }

        public string jurisdiccion { get; set; }

        public int cveMunicipio { get; set; }

        public string municipio { get; set; }

        public int cveLocalidad { get; set; }

        public string localidad { get; set; }

        public string cveUsuario { get; set; }

        public string cveEscuela { get; set; }

        public int cveTurno { get; set; }

        public string nombreEscuela { get; set; }

        public bool esDirector { get; set; }

        public bool esDocente { get; set; }

        public bool esMedico { get; set; }

        public bool esUsuarioGenerico { get; set; }

        public string cveDispositivo { get; set; }

        public string cveOperador { get; set; }

        public string nombreUsuario { get; set; }

        public string cveBrigada { get; set; }

        #region Patrón Singleton

        private static Escuela instancia = null;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call until reset() clears it.
        /// </summary>
        public static Escuela getInstance()
        {
            if (instancia == null)
            {
                instancia = new Escuela();
                return instancia;
            }
            else
                return instancia;

        }

        /// <summary>
        /// Drops the shared instance and always returns null. The next getInstance builds an object
        /// with all fields at their defaults. Objects that stored the old instance, such as the esc
        /// fields of the backup classes, keep reading the old values.
        /// </summary>
        public static Escuela reset()
        {
            instancia = null;
            return instancia;

        }

        #endregion
    }

    /// <summary>
    /// Copies the database file at origenDb to and from locations picked in Windows Forms dialogs,
    /// and returns integer codes instead of throwing. rutaPorUser carries the last chosen path from
    /// one call to the next, and getInstance hands out one shared object.
    /// </summary>
    class entGeneraBD
    {

        /// <summary>
        /// Public and writable, so a caller can point both backup and restore at another file
        /// before calling them.
        /// </summary>
        public string origenDb = @"C:\DORTANOR_ESCOLAR\dortanor_escolar.mdb"; // ruta de donde tomara la fuente para el respaldo
        public string rutaPorUser = string.Empty;
        /// <summary>
        /// Read once when the object is built. Because entGeneraBD is kept as one shared instance,
        /// every backup name uses the Escuela object that existed at that moment.
        /// </summary>
        Escuela esc = Escuela.getInstance();

        #region patron singleton

        private static entGeneraBD instancia = null;

        public static entGeneraBD getInstance()
        {
            if (instancia == null)
            {
                instancia = new entGeneraBD();
                return instancia;
            }
            else
                return instancia;

        }

        #endregion

        /// <summary>
        /// Asks for a folder, then copies origenDb into it. Returns 0 after a copy and 1 when a
        /// file of that name already exists, which keeps one backup per school per day. Returns -1
        /// when the dialog is cancelled or any exception occurs, such as a missing source file or a
        /// school name with characters that are invalid in a path.
        /// </summary>
        public int generaRespaldoBD()
        {
            try
            {
                rutaPorUser = regresaPath();

                if (!string.IsNullOrEmpty(rutaPorUser))
                {
                    // With cveEscuela "E1" and nombreEscuela "Centro" the name is
                    // ESCOLARES_E1_<day as ddMMyyyy>_Centro .mdb. Note the space before the
                    // extension. A null key or name adds nothing, because string concatenation
                    // treats null as empty.
                    string rutaBD = rutaPorUser + @"\" + "ESCOLARES_" + esc.cveEscuela + "_" + DateTime.Now.ToString("ddMMyyyy") + "_" + esc.nombreEscuela + " .mdb"; //archivo en el que se guardara la copia
                    if (!existeArchivo(rutaBD))
                    {
                        // Overwrite is passed as true, but an existing file has already produced 1
                        // above, so this call writes a new file.
                        System.IO.File.Copy(origenDb, rutaBD, true);
                        return 0;
                    }
                    else
                        return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Shows a folder picker with the new-folder button hidden. Returns the chosen path, or an
        /// empty string when the user does not press OK; callers treat the empty string as a
        /// cancellation.
        /// </summary>
        public string regresaPath()
        {
            string ruta = string.Empty;
            System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
            fb.ShowNewFolderButton = false;
            fb.Description = "Por favor seleccione la carpeta o el lugar donde guardará el respaldo de su base de datos.";
            if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ruta = fb.SelectedPath.ToString();
            }

            return ruta;
        }

        /// <summary>
        /// File.Exists returns false, rather than throwing, for null, empty or malformed paths and
        /// for paths the process cannot access.
        /// </summary>
        public bool existeArchivo(string archivo)
        {
            if (System.IO.File.Exists(archivo))
            {
                return true;
            }
            else
                return false;
        }

        #region restaurar SincronizacionEscolares
        /// <summary>
        /// Opens a single-file picker limited to .mdb files and returns the full file name, or an
        /// empty string on cancel. RestoreDirectory puts the process's current folder back after
        /// the dialog closes.
        /// </summary>
        private string regresaArchivo()
        {
            string archivo = string.Empty;
            System.Windows.Forms.OpenFileDialog fb = new System.Windows.Forms.OpenFileDialog();
            fb.Filter = "Base de datos DORTANOR Escolares (*.mdb)|*.mdb";
            fb.FilterIndex = 1;
            fb.Multiselect = false;
            fb.DefaultExt = ".mdb";
            fb.Title = "Buscar base de datos de DORTANOR Escolares con extesión .mdb";
            fb.RestoreDirectory = true;
            if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                archivo = fb.FileName;
            }
            return archivo;
        }

        /// <summary>
        /// Copies a user-chosen .mdb over origenDb, replacing the working database. The chosen path
        /// stays in rutaPorUser for sobreescribirBD. Returns 0 after the copy, 1 if the file is not
        /// there at check time, and -1 on cancel or on any exception, such as the target file being
        /// in use.
        /// </summary>
        public int restauraBDSincronizada()
        {
            try
            {
                rutaPorUser = regresaArchivo();

                if (!string.IsNullOrEmpty(rutaPorUser))
                {
                    if (existeArchivo(rutaPorUser))
                    {
                        System.IO.File.Copy(rutaPorUser, origenDb, true);
                        return 0;
                    }
                    else
                        return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Repeats the restore copy without a dialog, using whatever rutaPorUser holds. It only
        /// copies after restauraBDSincronizada has picked a file. After generaRespaldoBD the field
        /// holds a folder, and before any call it is empty; in both cases File.Copy throws and the
        /// method returns -1.
        /// </summary>
        public int sobreescribirBD()
        {
            try
            {
                System.IO.File.Copy(rutaPorUser, origenDb, true);
                return 0;
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                return -1;
            }
        }
        #endregion Restaurar generales SonEscolares
    }

    /// <summary>
    /// Same backup and restore flow as entGeneraBD, but with a DORTANOR_Escolares_ prefix, a file
    /// picker with no filter, and a generaRespaldoBD that lets exceptions reach the caller. The
    /// public constructor sits beside getInstance, so each separately built instance captures
    /// Escuela.getInstance() at its own construction.
    /// </summary>
    public class GeneraRespaldo
    {
        public string origenDb = @"C:\DORTANOR_ESCOLAR\dortanor_escolar.mdb"; // ruta de donde tomara la fuente para el respaldo
        public string rutaPorUser = string.Empty;
        Escuela esc = Escuela.getInstance();

        #region patron singleton

        private static GeneraRespaldo instancia = null;
        public GeneraRespaldo()
        {
        }
        public static GeneraRespaldo getInstance()
        {
            if (instancia == null)
            {
                instancia = new GeneraRespaldo();
                return instancia;
            }
            else
                return instancia;

        }

        #endregion

        /// <summary>
        /// Return codes: 0 copied, 1 today's file already exists, -1 cancelled. A failed copy
        /// throws to the caller.
        /// </summary>
        public int generaRespaldoBD()
        {
            try
            {
                rutaPorUser = regresaPath();

                if (!string.IsNullOrEmpty(rutaPorUser))
                {
                    // Same naming as the other backup but with a DORTANOR_Escolares_ prefix and the
                    // same space before ".mdb"; one copy per school per day, else 1.
                    string rutaBD = rutaPorUser + @"\" + "DORTANOR_Escolares_" + esc.cveEscuela + "_" + DateTime.Now.ToString("ddMMyyyy") + "_" + esc.nombreEscuela + " .mdb"; //archivo en el que se guardara la copia
                    if (!existeArchivo(rutaBD))
                    {
                        System.IO.File.Copy(origenDb, rutaBD, true);
                        return 0;
                    }
                    else
                        return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                // A bare throw rethrows the exception with its original stack trace. In this
                // method, -1 therefore only means the dialog was cancelled.
                throw;
            }
        }

        public string regresaPath()
        {
            string ruta = string.Empty;
            System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
            fb.ShowNewFolderButton = false;
            fb.Description = "Por favor seleccione la carpeta o el lugar donde guardará el respaldo de su base de datos.";
            if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ruta = fb.SelectedPath.ToString();
            }

            return ruta;
        }

        public bool existeArchivo(string archivo)
        {
            if (System.IO.File.Exists(archivo))
            {
                return true;
            }
            else
                return false;
        }

        #region restaurar SincronizacionEscolares
        /// <summary>
        /// A plain OpenFileDialog with no filter, so a file of any type can be chosen and then
        /// copied over origenDb by restauraBDSincronizada.
        /// </summary>
        private string regresaArchivo()
        {
            string archivo = string.Empty;
            System.Windows.Forms.OpenFileDialog fb = new System.Windows.Forms.OpenFileDialog();
            if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                archivo = fb.FileName;
            }
            return archivo;
        }

        /// <summary>
        /// Uses the same codes as the entGeneraBD version: 0 copied, 1 missing, -1 cancelled or
        /// failed. Unlike generaRespaldoBD in this class, it turns exceptions into -1.
        /// </summary>
        public int restauraBDSincronizada()
        {
            try
            {
                rutaPorUser = regresaArchivo();

                if (!string.IsNullOrEmpty(rutaPorUser))
                {
                    if (existeArchivo(rutaPorUser))
                    {
                        System.IO.File.Copy(rutaPorUser, origenDb, true);
                        return 0;
                    }
                    else
                        return 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Depends on rutaPorUser in the same way as in entGeneraBD: it copies a file only after
        /// restauraBDSincronizada has chosen one.
        /// </summary>
        public int sobreescribirBD()
        {
            try
            {
                System.IO.File.Copy(rutaPorUser, origenDb, true);
                return 0;
            }
            catch (Exception ex)
            {
                string mensaje = ex.Message.ToString();
                return -1;
            }
        }
        #endregion Restaurar generales SonEscolares
    }

    /// <summary>
    /// Three flags shared through getInstance. A new or reset instance has all three set to false.
    /// </summary>
    class Homonimo
    {
        public Homonimo()
        {
        }

        public bool selecciono { get; set; }

        public bool vieneDeBoton { get; set; }

        public bool generaNuevoPaciente { get; set; }

        #region Patrón Singleton

        private static Homonimo instancia = null;

        public static Homonimo getInstance()
        {
            if (instancia == null)
            {
                instancia = new Homonimo();
                return instancia;
            }
            else
                return instancia;

        }

        public static Homonimo reset()
        {
            instancia = null;
            return instancia;

        }

        #endregion
    }

    /// <summary>
    /// Shared message holder with a title, two text builders, accept and cancel flags, a profile
    /// string and four integer risk values. The constructor creates both StringBuilders, so callers
    /// can Append at once. reset() discards any text built up so far.
    /// </summary>
    class MensajePersonalizado_resultado
    {
        #region patron singleton

        private static MensajePersonalizado_resultado instancia = null;

        public static MensajePersonalizado_resultado getInstance()
        {
            if (instancia == null)
            {
                instancia = new MensajePersonalizado_resultado();
                return instancia;
            }
            else
                return instancia;

        }

        public static MensajePersonalizado_resultado reset()
        {
            instancia = null;
            return instancia;

        }

        #endregion

        public MensajePersonalizado_resultado()
        {
            educacion = new StringBuilder();
            operador = new StringBuilder();
        }

        public string titulo { get; set; }
        public StringBuilder operador { get; set; }
        public StringBuilder educacion { get; set; }
        public bool cancelar { get; set; }
        public bool aceptar { get; set; }
        public string perfil { get; set; }

        public int riesgo_imc_ice { get; set; }
        public int riesgo_talla_edad { get; set; }
        public int riesgo_agudeza_visual { get; set; }
        public int riesgo_agudeza_auditiva { get; set; }
    }

    /// <summary>
    /// Same shape as MensajePersonalizado_resultado without the risk fields. The two are separate
    /// shared objects, so resetting one leaves the other's text in place.
    /// </summary>
    class MensajePersonalizado
    {
        #region patron singleton

        private static MensajePersonalizado instancia = null;

        public static MensajePersonalizado getInstance()
        {
            if (instancia == null)
            {
                instancia = new MensajePersonalizado();
                return instancia;
            }
            else
                return instancia;

        }

        public static MensajePersonalizado reset()
        {
            instancia = null;
            return instancia;

        }

        #endregion

        public MensajePersonalizado()
        {
            educacion = new StringBuilder();
            operador = new StringBuilder();
        }

        public string titulo { get; set; }
        public StringBuilder operador { get; set; }
        public StringBuilder educacion { get; set; }
        public bool cancelar { get; set; }
        public bool aceptar { get; set; }
        public string perfil { get; set; }
    }

    /// <summary>
    /// Property bag for a child record, with nested Tutor and Valoracion objects and several bool
    /// flags, shared through getInstance. The constructor does not create objTutor or
    /// objValoracion, so both start null.
    /// </summary>
    public class Niño
    {

        #region patrón singleton

        private static Niño instancia = null;

        public static Niño getInstance()
        {
            if (instancia == null)
            {
                instancia = new Niño();
                return instancia;
            }
            else
                return instancia;

        }

        /// <summary>
        /// Discards the shared record so the next getInstance starts empty. Stored references, such
        /// as the niño field in Model_Talla_Edad, keep the previous object.
        /// </summary>
        public static Niño reset()
        {
            instancia = null;
            return instancia;

        }

        #endregion

        public Niño()
        {
        }

        public String cveNino { get; set; }

        public String nombre { get; set; }

        public String aPaterno { get; set; }

        public String aMaterno { get; set; }

        public int cveEntidadNacimiento { get; set; }

        public DateTime fecNacimiento { get; set; }

        public int cveSexo { get; set; }

        public String curp { get; set; }

        public int cveAfiliacion { get; set; }

        public String numAfiliacion { get; set; }

        public int cveNivelEscolar { get; set; }

        public int cveGradoEscolar { get; set; }

        public int BConsentimiento { get; set; }

        public String cveOperador { get; set; }

        public double pesoNacer { get; set; }

        public double tallaNacer { get; set; }

        public int cvePeriodoLactancia { get; set; }

        public int BusaLentes { get; set; }

        public int cveOidoInfecciones { get; set; }

        public int cveOidoPreguntas { get; set; }

        public int cveOidoDeformacion { get; set; }

        public int cveOidoVolumen { get; set; }

        public String cluesReferencia { get; set; }

        public int cveEstatusSync { get; set; }

        public DateTime fecCaptura { get; set; }

        public DateTime fecActualizacion { get; set; }

        public DateTime fecSincronizacion { get; set; }

        public int cveDMmadre { get; set; }

        public double pesoMadreEmbarazo { get; set; }

        public int cveDMpadre { get; set; }

        public bool consulta_grafica { get; set; }

        public Tutor objTutor { get; set; }

        public Valoracion objValoracion { get; set; }

        public int cveValoracion { get; set; }

        public bool existeNiño { get; set; }

        public bool existeTutor { get; set; }

        public bool existeAntecedentesNiño { get; set; }

        public bool existePrimerParteValoracion { get; set; }

        public bool nuevaValoracion { get; set; }

        public bool homonimo { get; set; }

        public bool niñoExistente { get; set; }
        public bool agudeza { get; set; }

        public bool fromDX { get; set; }

        public int cveGrupo { get; set; }

        public bool niñoEscuela { get; set; }
        public bool enviarCorreoResultado { get; set; }

        public bool registro_niño_desde_unidad { get; set; }
    }

    /// <summary>
    /// Boxes values for use as database parameter values, turning absent strings and dates into
    /// DBNull.Value and passing -1 markers through.
    /// </summary>
    class objectNull
    {
        /// <summary>
        /// Returns -1 for -1 and the value itself otherwise, so the result is always the same
        /// number boxed as an int. A null argument does not become DBNull; reading Value on it
        /// throws InvalidOperationException.
        /// </summary>
        public static object nulosMenosUno(int? param)
        {
            if (param == -1)
                return -1;
            else
                return param.Value;
        }

        /// <summary>
        /// Treats both null and default(DateTime), which is DateTime.MinValue, as missing and
        /// returns DBNull.Value. Any other date is returned with its time part unchanged.
        /// </summary>
        public static object nulosFechas(DateTime? param)
        {
            if ((param == null) || (param == default(DateTime)))
                return DBNull.Value;
            else
                return param.Value;
        }

        /// <summary>
        /// null and the empty string become DBNull.Value. A string of only spaces is passed through
        /// unchanged.
        /// </summary>
        public static object nulosString(String param)
        {
            if (string.IsNullOrEmpty(param))
                return DBNull.Value;
            else
                return param;
        }

        /// <summary>
        /// An exact -1.0 returns a boxed int -1. Every other value, including values merely close
        /// to -1, comes back as a boxed double, so the boxed type depends on the input.
        /// </summary>
        public static object nulosDouble(double param)
        {
            if (param == -1.0)
                return -1;
            else
                return param;
        }
    }

    /// <summary>
    /// Maps listed four-letter uppercase words to masked forms in which the second letter becomes
    /// X; for example, VACA gives VXCA.
    /// </summary>
    class PalabrasIncovenientes
    {
        /// <summary>
        /// Keys must stay unique, because Dictionary.Add throws ArgumentException on a duplicate,
        /// and that would make every construction fail. Values may repeat: MEAR and MIAR both map
        /// to MXAR.
        /// </summary>
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        public PalabrasIncovenientes()
        {
            dictionary.Add("BACA", "BXCA");
            dictionary.Add("LOCO", "LXCO");
            dictionary.Add("BAKA", "BXKA");
            dictionary.Add("LOKA", "LXKA");
            dictionary.Add("BUEI", "BXEI");
            dictionary.Add("LOKO", "LXKO");
            dictionary.Add("BUEY", "BXEY");
            dictionary.Add("MAME", "MXME");
            dictionary.Add("CACA", "CXCA");
            dictionary.Add("MAMO", "MXMO");
            dictionary.Add("CACO", "CXCO");
            dictionary.Add("MEAR", "MXAR");
            dictionary.Add("CAGA", "CXGA");
            dictionary.Add("MEAS", "MXAS");
            dictionary.Add("CAGO", "CXGO");
            dictionary.Add("MEON", "MXON");
            dictionary.Add("CAKA", "CXKA");
            dictionary.Add("MIAR", "MXAR");
            dictionary.Add("CAKO", "CXKO");
            dictionary.Add("MION", "MXON");
            dictionary.Add("COGE", "CXGE");
            dictionary.Add("MOCO", "MXCO");
            dictionary.Add("COGI", "CXGI");
            dictionary.Add("MOKO", "MXKO");
            dictionary.Add("COJA", "CXJA");
            dictionary.Add("MULA", "MXLA");
            dictionary.Add("COJE", "CXJE");
            dictionary.Add("MULO", "MXLO");
            dictionary.Add("COJI", "CXJI");
            dictionary.Add("NACA", "NXCA");
            dictionary.Add("COJO", "CXJO");
            dictionary.Add("NACO", "NXCO");
            dictionary.Add("COLA", "CXLA");
            dictionary.Add("PEDA", "PXDA");
            dictionary.Add("CULO", "CXLO");
            dictionary.Add("PEDO", "PXDO");
            dictionary.Add("FALO", "FXLO");
            dictionary.Add("PENE", "PXNE");
            dictionary.Add("FETO", "FXTO");
            dictionary.Add("PIPI", "PXPI");
            dictionary.Add("GETA", "GXTA");
            dictionary.Add("PITO", "PXTO");
            dictionary.Add("GUEI", "GXEI");
            dictionary.Add("POPO", "PXPO");
            dictionary.Add("GUEY", "GXEY");
            dictionary.Add("PUTA", "PXTA");
            dictionary.Add("JETA", "JXTA");
            dictionary.Add("PUTO", "PXTO");
            dictionary.Add("JOTO", "JXTO");
            dictionary.Add("QULO", "QXLO");
            dictionary.Add("KACA", "KXCA");
            dictionary.Add("RATA", "RXTA");
            dictionary.Add("KACO", "KXCO");
            dictionary.Add("ROBA", "RXBA");
            dictionary.Add("KAGA", "KXGA");
            dictionary.Add("ROBE", "RXBE");
            dictionary.Add("KAGO", "KXGO");
            dictionary.Add("ROBO", "RXBO");
            dictionary.Add("KAKA", "KXKA");
            dictionary.Add("RUIN", "RXIN");
            dictionary.Add("KAKO", "KXKO");
            dictionary.Add("SENO", "SXNO");
            dictionary.Add("KOGE", "KXGE");
            dictionary.Add("TETA", "TXTA");
            dictionary.Add("KOGI", "KXGI");
            dictionary.Add("VACA", "VXCA");
            dictionary.Add("KOJA", "KXJA");
            dictionary.Add("VAGA", "VXGA");
            dictionary.Add("KOJE", "KXJE");
            dictionary.Add("VAGO", "VXGO");
            dictionary.Add("KOJI", "KXJI");
            dictionary.Add("VAKA", "VXKA");
            dictionary.Add("KOJO", "KXJO");
            dictionary.Add("VUEI", "VXEI");
            dictionary.Add("KOLA", "KXLA");
            dictionary.Add("VUEY", "VXEY");
            dictionary.Add("KULO", "KXLO");
            dictionary.Add("WUEI", "WXEI");
            dictionary.Add("LILO", "LXLO");
            dictionary.Add("WUEY", "WXEY");
            dictionary.Add("LOCA", "LXCA");
        }

        /// <summary>
        /// Returns the masked form on an exact, case-sensitive match and string.Empty otherwise. So
        /// RATA gives RXTA, while rata or RATAS give empty, and the caller must handle empty as the
        /// no-match result. A null argument makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public string obtenerPalabraSustituida(string palabra)
        {
            string palabraSustituida = string.Empty;

            if (dictionary.ContainsKey(palabra))
            {
                palabraSustituida = dictionary[palabra];
            }
            
            return palabraSustituida;
        }
    }

    /// <summary>
    /// Property bag with no logic. edad is stored on its own and is not derived from fecNacimiento,
    /// so the two can disagree if only one is set.
    /// </summary>
    public class Tutor
    {
        public Tutor()
        {
        }

        public string cveTutor { get; set; }

        public string nombre { get; set; }

        public string aPaterno { get; set; }

        public string aMaterno { get; set; }

        public int cveEntidadNacimiento { get; set; }

        public DateTime fecNacimiento { get; set; }

        public int edad { get; set; }

        public int cveSexo { get; set; }

        public string curp { get; set; }

        public int cveParentesco { get; set; }

        public string direccion { get; set; }

        public string telefonoCasa { get; set; }

        public string telefonoCelular { get; set; }

        public string email { get; set; }

        public string cveOperador { get; set; }

        public DateTime fecCaptura { get; set; }

        public DateTime fecActualizacion { get; set; }

        public DateTime fecSincronizacion { get; set; }

        public int cveEstatusSync { get; set; }
    }

    /// <summary>
    /// Property bag with location keys, clues, unit name, device and responsible person, shared
    /// through getInstance in the same way as Escuela. reset() clears it for the next getInstance.
    /// </summary>
    public class UnidadSalud
    {
        public UnidadSalud()
        {
        }

        #region patrón singleton

        private static UnidadSalud instancia = null;
        public static UnidadSalud getInstance()
        {
            if (instancia == null)
            {
                instancia = new UnidadSalud();
                return instancia;
            }
            else
                return instancia;

        }

        public static UnidadSalud reset()
        {
            instancia = null;
            return instancia;

        }
        #endregion

        public int cveEntidad { get; set; }

        public string entidad { get; set; }

        public int cveJurisdiccion { get; set; }

        public string jurisdiccion { get; set; }

        public int cveMunicipio { get; set; }

        public string municipio { get; set; }

        public int cveLocalidad { get; set; }

        public string localidad { get; set; }

        public string cveUsuario { get; set; }

        public string clues { get; set; }

        public string nombre_unidad { get; set; }

        public string cveDispositivo { get; set; }

        public string nombre_responsable { get; set; }
    }

    /// <summary>
    /// Property bag for one assessment record. Nothing is computed here, so imc, ICE and the risk
    /// and classification fields hold whatever the caller stores. Unset doubles and ints are 0, and
    /// unset dates are default(DateTime), which objectNull.nulosFechas turns into DBNull.
    /// </summary>
    public class Valoracion
    {
        public Valoracion()
        {
        }

        public string hashValoracion { get; set; }

        public DateTime fecValoracion { get; set; }

        public DateTime fecAgudeza { get; set; }

        public double peso { get; set; }

        public double talla { get; set; }

        public double cc { get; set; }

        public int BtallaParaEdad { get; set; }

        public double tallaMadre { get; set; }

        public double tallaPadre { get; set; }

        public double tallaBlancoFam { get; set; }

        public int tallaEvalBlancoFam { get; set; }

        public double imc { get; set; }

        public int riesgoIMCparaEdad { get; set; }

        public double ICE { get; set; }

        public int riesgoICE { get; set; }

        public int BclasifEdoNutricional { get; set; }

        public int cveOjoIzq { get; set; }

        public int cveOjoDer { get; set; }

        public int BcveClasifAgudezaVisual { get; set; }

        public string cveOperador { get; set; }

        public int cveEstatusSync { get; set; }

        public DateTime fecCaptura { get; set; }

        public DateTime fecSincronizacion { get; set; }

        public int cveResultadoValoracion { get; set; }

        public DateTime fecProximaCita { get; set; }

        public String resumenAgudezaVisual { get; set; }


        public int rCveOjoIzq { get; set; }

        public int rCveOjoDer { get; set; }


        public int cveComeFrutas { get; set; }

        public int cveComeVerduras { get; set; }

        public int cveComeCasa { get; set; }

        public int cveBebidasDulces { get; set; }

        public int cveBebeAgua { get; set; }

        public int cveComeChatarra { get; set; }

        public int cveHrsTelevision { get; set; }

        public int cveHrsActividadFis { get; set; }


        public int frecuenciaCardiaca { get; set; }

        public int rFrecuenciaCardiaca { get; set; }

        public int frecuenciaRespiratoria { get; set; }

        public int rFrecuenciaRespiratoria { get; set; }

        public double temperatura { get; set; }

        public int rTemperatura { get; set; }

        public int sistolica { get; set; }

        public int diastolica { get; set; }

        public int rPresionArterial { get; set; }


        public int cTotal { get; set; }

        public int cLDL { get; set; }

        public int cHDL { get; set; }

        public int trigliceridos { get; set; }

        public double creatinina { get; set; }

        public int glucemia { get; set; }

        public int Banemia { get; set; }


        public String recomendaciones { get; set; }


        public double hemoglobina { get; set; }

        public DateTime fecEstudioLaboratorio { get; set; }
    }
}
#endregion

#region entidadesSync

namespace wpf_DORTANOR_escolar.App_Code.EntidadesSync
{

    /// <summary>
    /// Sync DTO marked for DataContract serialization and also read by Json.NET. The constructor
    /// sets cveDispositivo to empty and accion to -1, which are the values their ShouldSerialize
    /// methods test. As a result, Json.NET leaves those two, and an unset fechaInstalacion, out of
    /// the output. DataContractJsonSerializer does not use ShouldSerialize methods.
    /// </summary>
    [DataContractAttribute]
    public class syncDispositivo
    {
        public syncDispositivo()
        {
            cveDispositivo = string.Empty;
            cveEscuela = string.Empty;

            accion = -1;
        }

        [DataMember]
        public string cveEscuela { get; set; }
        public bool ShouldSerializeclues()
        {
            return !string.IsNullOrEmpty(cveEscuela);
        }

        /// <summary>
        /// formatoFecha2 makes Json.NET write and read this date with the pattern dd/MM/yyyy
        /// HH:mm:ss. The JsonConverter attribute has no effect on DataContractJsonSerializer.
        /// </summary>
        [DataMember, JsonConverter(typeof(formatoFecha2))]
        public DateTime fechaInstalacion { get; set; }
        public bool ShouldSerializefechaInstalacion()
        {
            return fechaInstalacion != default(DateTime);
        }

        [DataMember]
        public string cveDispositivo { get; set; }
        public bool ShouldSerializecveDispositivo()
        {
            return !string.IsNullOrEmpty(cveDispositivo);
        }

        [DataMember]
        public int accion { get; set; }
        /// <summary>
        /// -1 is the constructor's not-set marker, so it is skipped; 0 and any other value are
        /// written.
        /// </summary>
        public bool ShouldSerializeaccion()
        {
            return !(accion == -1);
        }
    }

    /// <summary>
    /// Json.NET converter that fixes date text to day, month and four-digit year with no time.
    /// Reading uses the same exact pattern, so text in another layout fails to parse. The / in the
    /// pattern is the culture's date separator, and the converter's Culture defaults to the current
    /// culture.
    /// </summary>
    public class formatoFecha1 : IsoDateTimeConverter
    {
        public formatoFecha1()
        {
            base.DateTimeFormat = "dd/MM/yyyy";
        }
    }

    /// <summary>
    /// Same as formatoFecha1 with a 24-hour time added; for example, 3:05:09 in the afternoon is
    /// written as 15:05:09.
    /// </summary>
    public class formatoFecha2 : IsoDateTimeConverter
    {
        public formatoFecha2()
        {
            base.DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
        }
    }

    /// <summary>
    /// Progress counters for a sync run, held in one shared object. The private constructor makes
    /// objSincronizacion the only way to obtain an instance. Counters come in Total and Enviados
    /// pairs for each record kind and all start at zero; nothing in this class updates avance from
    /// them.
    /// </summary>
    public class Sincronizacion
    {
        #region patrón singleton

        private static Sincronizacion sesionSingleton;
        private Sincronizacion()
        {
        }

        #endregion

        public DateTime fecSincronizacion { get; set; }

        public int avance { get; set; }

        public int brigadistaTotal { get; set; }
        public int brigadistaEnviados { get; set; }

        public int tutorTotal { get; set; }
        public int tutorEnviados { get; set; }

        public int niñosTotal { get; set; }
        public int niñosEnviados { get; set; }

        public int valoracionTotal { get; set; }
        public int valoracionEnviados { get; set; }

        public int resultadosTotal { get; set; }
        public int resultadosEnviados { get; set; }

        public int valoracionTotalSeguimiento { get; set; }
        public int valoracionEnviadosSeguimiento { get; set; }

        public int valoracionTotalLaboratorio { get; set; }
        public int valoracionEnviadosLaboratorio { get; set; }

        public int descargaNiños { get; set; }

        public int descargaValoracionSeguimiento { get; set; }

        /// <summary>
        /// Creates the shared object on the first call and returns it on every later call until
        /// reset() runs.
        /// </summary>
        public static Sincronizacion objSincronizacion()
        {
            if (sesionSingleton == null)
            {
                sesionSingleton = new Sincronizacion();
            }
            return sesionSingleton;
        }

        /// <summary>
        /// Drops the shared object so the next objSincronizacion starts with every counter at zero
        /// and fecSincronizacion at default(DateTime).
        /// </summary>
        public static void reset()
        {
            sesionSingleton = null;
        }
    }
}

#endregion
