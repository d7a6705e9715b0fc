/*
 * Runs the program's sync end to end against a sync server on a loopback URL. A module initializer
 * rewrites the app settings before the program reads them. Each test then starts a server from a
 * temporary catalog file, selects a device database with Ingresa, writes records with Registra
 * through the same business calls the capture screens make, and runs SyncService.ProcesosSync. Two
 * BaseDatos instances act as two devices. The program's singletons (Escuela, UnidadSalud, Niño,
 * Brigada, Sincronizacion) are shared state, so Ingresa must come before each ProcesosSync, and
 * Dispose resets the singletons after every test.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using wpf_DORTANOR_escolar;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Xunit;

namespace DORTANOR.Tests
{
    /// <summary>
    /// The program reads the server address (servidorSincronizacion) and the connectivity check
    /// (urlVerificaConexion) once, when variablesGlobales is first touched. Before any test runs,
    /// both are pointed at a free loopback port, where the tests start the stand-in server.
    /// </summary>
    public static class Configuracion
    {
        /// <summary>
        /// Set once by the initializer and read again by IniciaServidor, so the server listens on
        /// the same URL the settings now name.
        /// </summary>
        public static string UrlServidor { get; private set; }

        /// <summary>
        /// ModuleInitializer runs when the test assembly loads, before any test class or fixture is
        /// built. Both keys must already exist in the test host's config file: the settings indexer
        /// returns null for a missing key, and setting Value on null throws.
        /// </summary>
        [ModuleInitializer]
        internal static void ApuntaAlServidorDePrueba()
        {
            UrlServidor = SyncServer.Server.FreeLoopbackUrl();
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["servidorSincronizacion"].Value = UrlServidor;
            config.AppSettings.Settings["urlVerificaConexion"].Value = UrlServidor;
            // Save writes the exe configuration file to disk; the new values become visible only
            // after the section is refreshed on the next line.
            config.Save();
            // Drops the cached appSettings so the next ConfigurationManager.AppSettings read loads
            // the saved values instead of the ones cached at startup.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }

    /// <summary>
    /// xUnit builds one BaseDatos for the whole class, and it plays device one; every test gets a
    /// fresh class instance, so Dispose runs after each test.
    /// </summary>
    public class SincronizacionTests : IClassFixture<BaseDatos>, IDisposable
    {
        private const string Escuela1 = "09DPR0001A";
        private const string Clues = "DFSSA000001";
        private readonly BaseDatos bd;
        public SincronizacionTests(BaseDatos bd) { this.bd = bd; }

        public void Dispose()
        {
            // Switches back to device one first, so the next test starts there even when this one
            // ended on the second device, then clears every singleton the sync reads.
            bd.Usa();
            Escuela.reset(); UnidadSalud.reset(); Niño.reset(); Brigada.reset(); wpf_DORTANOR_escolar.App_Code.EntidadesSync.Sincronizacion.reset();
        }

        [Fact]
        public void DosDispositivosSeSincronizanPorElServidor()
        {
            // The second device's database lives only for this test; the server and that database
            // are disposed in reverse order when the block ends.
            using (IniciaServidor())
            using (var dispositivo2 = new BaseDatos())
            {
                // Must precede Registra, which writes under the school, operator and device held
                // in the singletons and database that Ingresa selects.
                Ingresa(bd, "dispositivo-uno");
                Niño niño = Registra("1");
                // First sync: device one uploads everything Registra wrote.
                new SyncService().ProcesosSync();

                // After the upload, each of the thirteen tables must hold no row with a status
                // other than 10; the message names the table that still has one.
                foreach (string tabla in Tablas)
                    Assert.True(bd.Consulta("SELECT * FROM " + tabla + " WHERE cveEstatusSync <> 10").Rows.Count == 0, tabla + " quedó pendiente");
                // Snapshot of the twelve Consultas rows on device one, in Consultas order: 0 is
                // the brigade member, 4 the child, 6 the school assessment, 9 the health-unit
                // habits and 10 the unit measurements.
                object[][] enUno = Consultas.Select(c => Fila(bd, c, niño)).ToArray();
                Assert.Equal(new object[] { "ANA", "LOPEZ", "RUIZ", "ana@prueba.example" }, enUno[0]);
                Assert.Equal(new object[] { niño.cveNino, "LUIS", niño.objTutor.cveTutor, 1 }, enUno[4]);
                // Skip(1) drops the generated hash. Assessment 1 with Registra's 25.5 kg remains,
                // and fecAgudeza is null because no eye test was recorded.
                Assert.Equal(new object[] { 1, 25.5, DBNull.Value }, enUno[6].Skip(1));
                Assert.Equal(new object[] { 3, DBNull.Value }, enUno[9].Skip(1));
                // 26.5 kg is the weight Registra sets for the unit follow-up, which keeps it apart
                // from the school's 25.5 kg.
                Assert.Equal(new object[] { 26.5, DBNull.Value }, enUno[10].Skip(1));

                // The second device gets its own activation row but the same school and clues, so
                // its sync downloads what device one sent.
                Ingresa(dispositivo2, "dispositivo-dos");
                new SyncService().ProcesosSync();

                // Every row must reach device two with identical values, including generated keys
                // and hashes.
                for (int i = 0; i < Consultas.Length; i++)
                    Assert.Equal(enUno[i], Fila(dispositivo2, Consultas[i], niño));
                // The catalog written by IniciaServidor arrives in device two's catalog tables;
                // the first row of this cross join combines the first school, unit and
                // jurisdiction.
                Assert.Equal(new object[] { Escuela1, Clues, "JURISDICCION" }, dispositivo2.Consulta(
                    "SELECT e.cveEscuela, u.clues, j.descripcion FROM CEscuela e, CUnidadMedica u, CJurisdiccion j").Rows[0].ItemArray);
            }
        }

        [Fact]
        public void LoPendientePorSubirSeCuentaAntesDeSincronizarYNadaDespues()
        {
            using (IniciaServidor())
            {
                Ingresa(bd, "dispositivo-uno");
                Registra("2");
                // Registra leaves status-1 rows in each group of tables, so all four indicators
                // report pending work.
                Assert.Equal(new[] { true, true, true, true }, Pendientes());

                new SyncService().ProcesosSync();
                // Once the upload has marked the rows 10, no indicator finds anything left.
                Assert.Equal(new[] { false, false, false, false }, Pendientes());
            }
        }

        [Fact]
        public void LaActivacionDelDispositivoSeEnviaYQuedaMarcada()
        {
            using (var servidor = IniciaServidor())
            {
                Ingresa(bd, "dispositivo-uno");
                // accion 1 is the value that puts the activation in the to-send list, which then
                // holds exactly this row.
                bd.Ejecuta("UPDATE CJurisdiccionActivador SET accion = 1");
                Assert.Single(new bsnActivaJurisdiccion().ObtenerActivacionesParaSincronizar());

                new SyncService().ProcesosSync();

                // After the send, accion becomes 10 and the row leaves the list.
                Assert.Equal(10, bd.Consulta("SELECT accion FROM CJurisdiccionActivador").Rows[0][0]);
                Assert.Empty(new bsnActivaJurisdiccion().ObtenerActivacionesParaSincronizar());
                // Reads what the server stored for the activation: the device key and clave from
                // Ingresa, entity 9 and the school.
                Assert.Contains(servidor.Rows("activacion"), a => (string)a["cve_dispositivo"] == "dispositivo-uno" && (string)a["clave"] == "clave"
                    && (int)a["cveEntidad"] == 9 && (string)a["cveEscuela"] == Escuela1);
            }
        }

        [Fact]
        public void SinServidorNadaSeMarcaEnviado()
        {
            // The steps swallow their errors: with no server, every row and the activation stay pending.
            Ingresa(bd, "dispositivo-uno");
            // With no IniciaServidor call, nothing listens on the configured URL.
            bd.Ejecuta("UPDATE CJurisdiccionActivador SET accion = 1");
            Registra("3");

            new SyncService().ProcesosSync();

            // All four indicators stay true and accion stays 1, so a later sync with a server
            // sends both again.
            Assert.Equal(new[] { true, true, true, true }, Pendientes());
            Assert.Equal(1, bd.Consulta("SELECT accion FROM CJurisdiccionActivador").Rows[0][0]);
        }

        [Fact]
        public void UnaEdicionDespuesDeSincronizarLlegaAlOtroDispositivo()
        {
            using (IniciaServidor())
            using (var dispositivo2 = new BaseDatos())
            {
                Ingresa(bd, "dispositivo-uno");
                Niño niño = Registra("4");
                new SyncService().ProcesosSync();
                Ingresa(dispositivo2, "dispositivo-dos");
                new SyncService().ProcesosSync();

                // registro_tutor and registro_ni_o on an already synced child: status 3, pending again.
                Ingresa(bd, "dispositivo-uno");
                // Ingresa finds device one's activation row already validated and inserts nothing,
                // so its accion keeps the 10 the first sync set.
                niño.objTutor.email = "nuevo@prueba.example";
                // A blank from verificarEstatusSincronizacion keeps the tutor at 1; anything else
                // marks the edit 3. The child's check compares a number with 10 instead. After the
                // two syncs both rows hold 10, so both become 3.
                niño.objTutor.cveEstatusSync = string.IsNullOrEmpty(new bsnTutor().verificarEstatusSincronizacion(niño)) ? 1 : 3;
                niño.objTutor.fecActualizacion = DateTime.Now;
                Assert.True(new bsnTutor().actualizarTutor(niño));
                niño.cveGradoEscolar = 3;
                niño.cveEstatusSync = new bsnNiño().verificarEstatusSincronizacion(niño) == 10 ? 3 : 1;
                niño.fecActualizacion = DateTime.Now;
                Assert.True(new bsnNiño().actualizarRegistroNiño(niño));
                // Exactly the two edited rows, tutor and child, carry status 3.
                Assert.Equal(2, bd.Consulta("SELECT cveTutor FROM DTutor WHERE cveEstatusSync = 3 UNION ALL SELECT cveNiño FROM DNiño WHERE cveEstatusSync = 3").Rows.Count);
                // Status 3 counts as pending for the jurisdiction indicator, and the next sync
                // clears it.
                Assert.True(new bsnSincronizar().informacionPendientePorSubirJurisdiccion());
                new SyncService().ProcesosSync();
                Assert.False(new bsnSincronizar().informacionPendientePorSubirJurisdiccion());

                Ingresa(dispositivo2, "dispositivo-dos");
                // Device two's sync downloads the two edits made on device one.
                new SyncService().ProcesosSync();
                // Consulta binds each ? positionally to the extra arguments.
                Assert.Equal("nuevo@prueba.example", dispositivo2.Consulta("SELECT email FROM DTutor WHERE cveTutor = ?", niño.objTutor.cveTutor).Rows[0][0]);
                Assert.Equal(3, dispositivo2.Consulta("SELECT cveGradoEscolar FROM DNiño WHERE cveNiño = ?", niño.cveNino).Rows[0][0]);
            }
        }

        // ---- helpers ----

        private static readonly string[] Tablas = { "DBrigadista", "DBrigadista_Roles", "RBrigadasPersonasEscuela", "HBrigadasPersonasEscuela",
            "DTutor", "DNiño", "RNiñoEscuela", "DValoracion", "DEntregaResultados", "RNiñoUnidadSalud", "DValoracionSeguimiento",
            "DValoracionSeguimientoMediciones", "DEntregaResultadosUM" };

        /// <summary>One row of each kind the sync carries, for the child that Registra made (? = cveNiño, or cveTutor for the tutor).</summary>
        private static readonly string[] Consultas = {
            "SELECT b.nombre, b.aPaterno, b.aMaterno, b.email FROM DBrigadista b, DNiño n WHERE b.cveOperador = n.cveOperador AND n.cveNiño = ?",
            "SELECT r.usuario, r.cveRol, r.clues, r.Bhabilitado FROM DBrigadista_Roles r, DNiño n WHERE r.cveOperador = n.cveOperador AND n.cveNiño = ?",
            "SELECT r.cveEscuela, r.cveBrigada, r.nombre_brigada FROM RBrigadasPersonasEscuela r, DNiño n WHERE r.cveOperador = n.cveOperador AND n.cveNiño = ?",
            "SELECT nombre, aPaterno, cveParentesco, email FROM DTutor WHERE cveTutor = ?",
            "SELECT cveNiño, nombre, cveTutor, cveGrupo FROM DNiño WHERE cveNiño = ?",
            "SELECT cveNiño, cveEscuela FROM RNiñoEscuela WHERE cveNiño = ?",
            "SELECT hashValoracion, cveValoracion, peso, fecAgudeza FROM DValoracion WHERE cveNiño = ?",
            "SELECT cveBrigada, cveValoracion, fecValoracion, cveRiesgo FROM DEntregaResultados WHERE cveNiño = ?",
            "SELECT cveNiño, clues FROM RNiñoUnidadSalud WHERE cveNiño = ?",
            "SELECT hashValoracion, cveComeFrutas, fecEstudioLaboratorio FROM DValoracionSeguimiento WHERE cveNiño = ?",
            "SELECT hashValoracion, peso, fecAgudeza FROM DValoracionSeguimientoMediciones WHERE cveNiño = ?",
            "SELECT clues, cveValoracion, fecValoracion, cveRiesgo FROM DEntregaResultadosUM WHERE cveNiño = ?" };

        private static object[] Fila(BaseDatos dispositivo, string consulta, Niño niño)
        {
            // Only the DTutor query is keyed by cveTutor; every other Consultas entry takes the
            // cveNiño.
            DataTable dt = dispositivo.Consulta(consulta, consulta.Contains("FROM DTutor") ? niño.objTutor.cveTutor : niño.cveNino);
            // Exactly one row is allowed, so both a missing copy and a duplicate fail, with the
            // query text as the message.
            Assert.True(dt.Rows.Count == 1, consulta);
            return dt.Rows[0].ItemArray;
        }

        /// <summary>What the menus' pending-work indicators ask: jurisdiction, brigades, school capture, health unit.</summary>
        private static bool[] Pendientes()
        {
            // Same order as the assertions expect: jurisdiction, brigades, school capture, health
            // unit.
            bsnSincronizar bsn = new bsnSincronizar();
            return new[] { bsn.informacionPendientePorSubirJurisdiccion(), bsn.informacionPendientePorSubirBrigadas(),
                bsn.informacionPendientePorSubirCapturista(), bsn.informacionPendientePorSubirUM() };
        }

        private static SyncServer.Server IniciaServidor()
        {
            // The Guid, in "N" format, gives every call its own file under the temp folder.
            string catalogo = Path.Combine(Path.GetTempPath(), "catalogo_" + Guid.NewGuid().ToString("N") + ".json");
            // One unit, one jurisdiction and one school, keyed by the Clues and Escuela1 constants
            // that Ingresa and Registra use. Each entry carries a user, password and update date.
            File.WriteAllText(catalogo, "{\"um\": [{\"clues\": \"" + Clues + "\", \"cveInstitucion\": 1, \"cveEntidad\": 9, \"cveJurisdiccion\": 1, "
                + "\"cveMunicipio\": 2, \"cveLocalidad\": 1, \"descripcion\": \"CENTRO DE SALUD\", \"contrasena\": \"um\", \"nombre_responsable\": \"RESPONSABLE\", "
                + "\"fechaActualizacion\": \"2024-01-15T09:00:00\"}],"
                + " \"jur\": [{\"cveEntidad\": 9, \"cveJurisdiccion\": 1, \"descripcion\": \"JURISDICCION\", \"cveUsuario\": \"jur01\", \"contrasena\": \"jur\", "
                + "\"nombre_responsable\": \"RESPONSABLE\", \"fechaActualizacion\": \"2024-01-15T09:00:00\"}],"
                + " \"escuela\": [{\"cveEscuela\": \"" + Escuela1 + "\", \"cveEntidad\": 9, \"cveJurisdiccion\": 1, \"cveMunicipio\": 2, \"cveLocalidad\": 1, "
                + "\"cveUsuario\": \"esc01\", \"contrasena\": \"esc\", \"cveTurno\": 1, \"nombre\": \"ESCUELA PRIMARIA\", \"nombre_responsable\": \"DIRECTOR\", "
                + "\"domicilio\": \"CALLE 1\", \"cp\": \"01000\", \"fechaActualizacion\": \"2024-01-15T09:00:00\", \"fechaCreacion\": \"2024-01-01T00:00:00\"}]}");
            // The caller owns the server and disposes it with using.
            return SyncServer.Server.StartNew(Configuracion.UrlServidor, catalogo);
        }

        /// <summary>
        /// Switches to the device's database, activated as the activador leaves it (validated, its
        /// activation still to be sent), and logs in as log_in does: cveDispositivo from the
        /// activation; the school and the health unit as the menus set them.
        /// </summary>
        private static void Ingresa(BaseDatos dispositivo, string clave)
        {
            // Comes first because the activation check and obtenerDispositivo below read the
            // device that is current after Usa.
            dispositivo.Usa();
            // Inserts only when no validated row exists. A second Ingresa on the same device keeps
            // the existing row, including an accion already moved to 10 by a sync, so the
            // activation is not queued again.
            if (dispositivo.Consulta("SELECT * FROM CJurisdiccionActivador WHERE validado = '1'").Rows.Count == 0)
                dispositivo.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, cveDispositivo, validado, cveEscuela, fechaInstalacion, accion) "
                    + "VALUES (9, 1, 'clave', ?, '1', ?, ?, 1)", clave, Escuela1, DateTime.Now);
            Escuela esc = Escuela.getInstance();
            // Read back from the activation row, so on first entry it equals the clave argument.
            esc.cveDispositivo = new bsnAcceso().obtenerDispositivo();
            esc.cveEscuela = Escuela1;
            UnidadSalud.getInstance().clues = Clues;
            // The unit uses the same device key as the school.
            UnidadSalud.getInstance().cveDispositivo = esc.cveDispositivo;
        }

        /// <summary>
        /// Registers on the current device what the screens write: a brigade member with a role in a
        /// brigade of the school, a child with a tutor, a school assessment and its result, and a
        /// health-unit follow-up (habits, measurements, result). Keys end in <paramref name="n"/>.
        /// </summary>
        private static Niño Registra(string n)
        {
            // Formatting and parsing again drops the fraction of a second (hh:mm:ss.734 becomes
            // hh:mm:ss), as a value read from a screen's date text would be.
            DateTime ahora = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", null);
            Escuela esc = Escuela.getInstance();
            // Keys ending in n keep each test's operator and brigade apart from the others' on the
            // shared fixture database.
            esc.cveOperador = "OP" + n;
            esc.cveBrigada = "B" + n;

            // registro_nuevo_brigadista, registro_brigada, registro_roles_brigadistas
            new bsnBrigadista().insertarBrigadistaCatalogo(new Brigadista { cveOperador = esc.cveOperador, nombre = "ANA", aPaterno = "LOPEZ", aMaterno = "RUIZ",
                fecNacimiento = new DateTime(1990, 5, 4), cveSexo = 1, email = "ana@prueba.example", cveEstatusSync = 1, fecCaptura = ahora,
                fecActualizacion = ahora, cveEntidadNacimiento = 9, cveProfesion = 1, Bpasante = 0 });
            // Filled as the brigade screen fills it; insertarBrigadista reads it together with the
            // school singleton.
            Brigada b = Brigada.getInstance();
            b.cveBrigada = esc.cveBrigada; b.desc_brigada = "BRIGADA " + n; b.cveEstatusSync = 1; b.fecCaptura = ahora; b.fecActualizacion = ahora;
            new bsnBrigadista().insertarBrigadista(esc, b, new Brigadista_List_Box { cveOperador = esc.cveOperador, nombre_brigadista = "ANA LOPEZ" });
            // Runs after the brigade insert and writes the history rows (HBrigadasPersonasEscuela)
            // that the upload covers.
            new bsnBrigadista().generarHistorico();
            new bsnUsuario().insertaUsuario(new Brigadista_Roles { cveUsuario = esc.cveOperador, usuario = "CAPTURA" + n, contrasena = "clave", cveRol = 2,
                cveMotivoBaja = -1, observaciones = "ALTA", cveEstatusSync = 1, fecCaptura = ahora, fecActualizacion = ahora, clues = Clues });

            // registro_ni_o, registro_tutor
            Niño.reset();
            // Niño.reset just above guarantees a fresh singleton, so no field from an earlier
            // registration leaks in.
            Niño niño = Niño.getInstance();
            niño.nombre = "LUIS"; niño.aPaterno = "PEREZ" + n; niño.aMaterno = "GOMEZ"; niño.fecNacimiento = new DateTime(2015, 3, 7);
            niño.cveEntidadNacimiento = 9; niño.cveSexo = 0; niño.curp = "PEGL150307HDFRMSA1"; niño.cveAfiliacion = 1; niño.numAfiliacion = "123";
            niño.cveNivelEscolar = 1; niño.cveGradoEscolar = 2; niño.cveGrupo = 1; niño.BConsentimiento = 1; niño.cveOperador = esc.cveOperador;
            niño.cveEstatusSync = 1; niño.fecCaptura = ahora; niño.fecActualizacion = ahora;
            // The key is generated from the child's fields, so every field must be set before this
            // call.
            niño.cveNino = new bsnNiño().generaIdPaciente(niño);
            // Writes DNiño and then the school link in RNiñoEscuela; && skips the link if the
            // first write fails.
            Assert.True(new bsnNiño().grabarRegistroNiño(niño) && new bsnNiño().grabarRegistroEnR(niño));
            niño.objTutor = new Tutor { nombre = "MARIA", aPaterno = "GOMEZ" + n, aMaterno = "DIAZ", edad = 35, fecNacimiento = new DateTime(1989, 1, 2),
                cveEntidadNacimiento = 9, cveSexo = 1, curp = "GODM890102MDFMZR01", cveParentesco = 1, direccion = "CALLE 2", telefonoCasa = "5550000",
                telefonoCelular = "5551111", email = "maria@prueba.example", cveOperador = esc.cveOperador, cveEstatusSync = 1, fecCaptura = ahora, fecActualizacion = ahora };
            // Generated from the tutor's own fields; actualizarTutorEnDNiño then stores it on the
            // child row, which is the cveTutor the child query returns.
            niño.objTutor.cveTutor = new bsnTutor().generaIdTutor(niño.objTutor);
            Assert.True(new bsnTutor().grabarTutor(niño) && new bsnTutor().actualizarTutorEnDNiño(niño));

            // valoracion_nutricional, then its result
            niño.objValoracion = new Valoracion { fecValoracion = ahora, peso = 25.5, talla = 1.25, cc = 60, BtallaParaEdad = 1, tallaMadre = 1.6, tallaPadre = 1.7,
                tallaBlancoFam = 1.65, tallaEvalBlancoFam = 1, imc = 16.3, riesgoIMCparaEdad = 1, ICE = 0.48, riesgoICE = 1, BclasifEdoNutricional = 1,
                cveResultadoValoracion = 1, cveEstatusSync = 1, fecCaptura = ahora };
            // For a child with no assessment this yields 1, which the sync test expects in the
            // assessment row.
            niño.cveValoracion = new bsnValoracion().obtenerConsecutivo(niño);
            Assert.True(new bsnValoracion().grabarPrimerParteValoracion(niño) && new bsnValoracion().grabarResultadoNiño(niño));

            // health unit: link, habits (seguimiento_habitos_saludables), measurements and result
            Assert.True(new bsnUnidadSalud().grabarRegistroEnR(niño));
            // The habits go into the same objValoracion that the later unit measurement reuses.
            niño.objValoracion.cveComeFrutas = 3; niño.objValoracion.cveComeVerduras = 2; niño.objValoracion.cveComeCasa = 1; niño.objValoracion.cveBebidasDulces = 1;
            niño.objValoracion.cveBebeAgua = 4; niño.objValoracion.cveComeChatarra = 1; niño.objValoracion.cveHrsTelevision = 2; niño.objValoracion.cveHrsActividadFis = 1;
            Assert.True(new bsnUnidadSalud().grabarHabitosNiño(niño));
            // The new weight and a next appointment three months ahead distinguish the unit
            // measurement from the school one.
            niño.objValoracion.peso = 26.5; niño.objValoracion.fecProximaCita = ahora.Date.AddMonths(3);
            Assert.True(new bsnUnidadSalud().grabarPrimerParteValoracion(niño) && new bsnUnidadSalud().grabarResultadoNiño(niño));
            return niño;
        }
    }
}
