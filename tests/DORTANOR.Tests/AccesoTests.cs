/*
 * Runs activation, sign-in, school choice, password recovery, key generation and database restore
 * against a fresh copy of the program's database, calling the business classes in the order the
 * screens do. Each test gets a new instance of this class, so the constructor resets the Escuela,
 * UnidadSalud and Brigadista singletons before the test runs. Dispose empties the tables these
 * tests fill, because the fixture's database is shared by every test in the class. Passwords and
 * activation codes go through the same Crypto calls as the screens, so stored and compared values
 * come out byte for byte the same.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using Xunit;

namespace DORTANOR.Tests
{
    /// <summary>
    /// Activation, sign-in and the first screens' jobs (activador, log_in, MessageBoxMasEscuelas,
    /// menu_jurisdiccion, recuperar_contraseña, log_in_principal), through the business classes in
    /// the order the screens call them. Catalogue rows are written as the sync would provide them.
    /// </summary>
    public class AccesoTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// One database file per test class. Rows written by one test stay for the next one unless
        /// Dispose deletes them.
        /// </summary>
        private readonly BaseDatos bd;
        /// <summary>
        /// The shared Escuela singleton. Business methods called without arguments read their input
        /// from it, so each test sets its fields before it calls them.
        /// </summary>
        private readonly Escuela esc;

        public AccesoTests(BaseDatos bd)
        {
            this.bd = bd;
            // Resetting comes before getInstance, so fields left by an earlier test do not reach
            // this one.
            Escuela.reset(); UnidadSalud.reset(); Brigadista.reset();
            esc = Escuela.getInstance();
        }

        public void Dispose()
        {
            // Delete rather than drop: the schema stays and only the rows go. CBaseDatos is not in
            // the list, so the route a test writes there stays.
            foreach (string tabla in new[] { "CJurisdiccionActivador", "CJurisdiccion", "CEscuela", "CUnidadMedica",
                                             "DBrigadista", "DBrigadista_Roles", "RBrigadasPersonasEscuela", "tabla" })
                bd.Ejecuta("DELETE FROM " + tabla);
            // MensajePersonalizado is reset as well, although no test here touches it.
            Escuela.reset(); UnidadSalud.reset(); Brigadista.reset(); MensajePersonalizado.reset();
        }

        // ---------- helpers ----------

        /// <summary>The activation code as activador.validar sends it: AES of the typed code, Base64.</summary>
        private static string ClaveActivacion(string codigo)
        {
            // There is no Base64 step before AES here, unlike Cifra. An activation code and a
            // password made from the same text therefore differ.
            return Crypto.convierteByteToBase64String(Crypto.encripta_AES(codigo, variablesGlobales.claveAES));
        }

        /// <summary>A password as log_in encrypts the typed text (upper-cased for users, lower-cased for units).</summary>
        private static string Cifra(string texto)
        {
            // The text is Base64-encoded, then AES-encrypted with the installation key, then
            // Base64-encoded again. Stored and typed passwords only match if the caller applies
            // the screen's case change before calling this.
            return Crypto.convierteByteToBase64String(Crypto.encripta_AES(Crypto.convierteStringtoStringBase64(texto), variablesGlobales.claveAES));
        }

        /// <summary>
        /// Reads the first row's "existe" column. It throws on an empty table, so it is only used
        /// on queries that always return one row.
        /// </summary>
        private static int Existe(DataTable dt) { return int.Parse(dt.Rows[0]["existe"].ToString()); }

        /// <summary>Jurisdictions 1 and 2 of entity 9 with their users, three schools, and this device activated for jurisdiction 1.</summary>
        private void Catalogos()
        {
            // Both jurisdiction users store the cipher of their upper-cased password, as log_in
            // compares it.
            bd.Ejecuta("INSERT INTO CJurisdiccion (cveEntidad, cveJurisdiccion, descripcion, cveUsuario, [contraseña]) VALUES (9, 1, 'Jurisdicción 1', 'JUR0901', @p0)", Cifra("CLAVEJUR1"));
            bd.Ejecuta("INSERT INTO CJurisdiccion (cveEntidad, cveJurisdiccion, descripcion, cveUsuario, [contraseña]) VALUES (9, 2, 'Jurisdicción 2', 'JUR0902', @p0)", Cifra("CLAVEJUR2"));
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES ('09DPR0001A', 'Benito Juárez', 9, 1)");
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES ('09DPR0002B', 'Niños Héroes', 9, 1)");
            // This school belongs to jurisdiction 2. Since this device is activated for
            // jurisdiction 1, the school counts as outside it.
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES ('09DPR0003C', 'Emiliano Zapata', 9, 2)");
            // A validated activation row for jurisdiction 1. obtenerDispositivo reads its
            // cveDispositivo, and esLaJurisdiccionQueSeActivo compares against its jurisdiction.
            bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, cveDispositivo, validado, cveEscuela, accion) VALUES (9, 1, 'clave', 'dispositivo-prueba', '1', '09DPR0001A', 10)");
        }

        /// <summary>A school user with its role row and one brigade membership per school.</summary>
        private void Usuario(string cveOperador, string usuario, string contrasena, int cveRol, int cveMotivoBaja, string email, params string[] escuelas)
        {
            // The email is stored here because password recovery filters on it.
            bd.Ejecuta("INSERT INTO DBrigadista (cveOperador, nombre, aPaterno, aMaterno, email) VALUES (@p0, 'ANA', 'LOPEZ', 'RUIZ', @p1)", cveOperador, email);
            // cveMotivoBaja -1 marks an active user. The tests treat any value above 0 as
            // deactivated.
            bd.Ejecuta("INSERT INTO DBrigadista_Roles (cveOperador, usuario, contrasena, cveRol, cveMotivoBaja, Bhabilitado) VALUES (@p0, @p1, @p2, @p3, @p4, 1)",
                cveOperador, usuario, Cifra(contrasena), cveRol, cveMotivoBaja);
            // One brigade row per school, keyed "B-" plus the school. A user given two schools
            // therefore comes back as two rows from obtenerDatosUsuarioDortanorEscolares.
            foreach (string escuela in escuelas)
                bd.Ejecuta("INSERT INTO RBrigadasPersonasEscuela (cveEscuela, cveBrigada, cveOperador, nombre_brigada) VALUES (@p0, @p1, @p2, 'Brigada')", escuela, "B-" + escuela, cveOperador);
        }

        /// <summary>log_in.ingresar: the user name is trimmed and upper-cased and the device read first.</summary>
        private string Ingresa(string tecleado)
        {
            // The device is read before the user is set, the same order as sign-in.
            esc.cveDispositivo = new bsnAcceso().obtenerDispositivo();
            // For example, " jur0901 " becomes "JUR0901", which matches the catalogue's
            // cveUsuario.
            esc.cveUsuario = tecleado.Trim().ToUpper();
            return esc.cveUsuario;
        }

        // ---------- jobs ----------

        [Fact]
        public void ActivacionRechazaUnCodigoAjenoYValidaElDispositivo()
        {
            const string codigo = "ABCD1234EFGH5678IJKL";
            // An unvalidated activation row holding the encrypted code, with no device yet. It is
            // the only row activaSoftware can match.
            bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, validado) VALUES (9, 1, @p0, '0')", ClaveActivacion(codigo));
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES ('09DPR0001A', 'Benito Juárez', 9, 1)");

            // activador.validar: a code of no activation row, or of another jurisdiction, gives existe 0.
            Assert.Equal(0, Existe(new bsnAcceso().activaSoftware(9, 1, ClaveActivacion("ZZZZ1234EFGH5678IJKL"))));
            // The right code with the wrong jurisdiction (2) also gives 0, so the jurisdiction is
            // part of the match.
            Assert.Equal(0, Existe(new bsnAcceso().activaSoftware(9, 2, ClaveActivacion(codigo))));
            // Only code and jurisdiction 1 together give existe 1.
            Assert.Equal(1, Existe(new bsnAcceso().activaSoftware(9, 1, ClaveActivacion(codigo))));

            // The installation time carries 7 milliseconds on purpose. The check further down
            // shows the stored date keeps whole seconds only.
            DateTime instalacion = new DateTime(2024, 3, 5, 10, 20, 30, 7);
            // Jurisdiction 1 has only this school in this test, so row 0 is its key.
            string cveEscuela = new bsnAcceso().cargaEscuelasxJurisdiccion("9", "1").Rows[0]["cveEscuela"].ToString();
            // The device key is cifraInstalacion of the Base64 of the school key, the time to the
            // second and a fixed suffix. The test only needs the key to come back unchanged.
            syncDispositivo dispositivo = new syncDispositivo
            {
                cveDispositivo = Crypto.cifraInstalacion(Crypto.convierteStringtoStringBase64(cveEscuela + instalacion.ToString("yyyyMMddHHmmss") + "0007")),
                cveEscuela = cveEscuela,
                fechaInstalacion = instalacion
            };
            // Writes the device, school, installation date and accion onto the activation row, as
            // the reads below confirm.
            Assert.True(new bsnAcceso().actualizarJurisdiccion(9, 1, dispositivo));
            // The 0 passed here is the servidor value that CBaseDatos holds afterwards.
            Assert.True(new bsnAcceso().actualizarRutaBd(@"C:\DORTANOR_ESCOLAR\dortanor_escolar.mdb", 0));

            // App.Application_Startup now opens log_in_principal, and sign-in reads this device.
            Assert.Equal(1, int.Parse(new bsnAcceso().existeJurisdiccionValidada().Rows[0]["validado"].ToString()));
            // Sign-in gets back exactly the key stored at activation.
            Assert.Equal(dispositivo.cveDispositivo, new bsnAcceso().obtenerDispositivo());
            DataRow fila = bd.Consulta("SELECT cveEscuela, fechaInstalacion, accion FROM CJurisdiccionActivador").Rows[0];
            Assert.Equal("09DPR0001A", fila["cveEscuela"]);
            // The milliseconds are gone: the stored date compares equal to the same time without
            // them.
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), Convert.ToDateTime(fila["fechaInstalacion"]));
            // accion is 1 after activation, where Catalogos seeds 10.
            Assert.Equal(1, Convert.ToInt32(fila["accion"]));
            Assert.Equal(0, Convert.ToInt32(bd.Consulta("SELECT servidor FROM CBaseDatos").Rows[0][0]));
        }

        [Fact]
        public void UsuarioDeJurisdiccionEntraConSuContrasena()
        {
            Catalogos();
            // The padding and lower case of the typed name are removed by Ingresa.
            string usuario = Ingresa(" jur0901 ");

            // Sign-in checks health units first, so a jurisdiction user has to give 0 here.
            Assert.Equal(0, new bsnUnidadSalud().existeUnidadSalud(usuario));
            Assert.True(new bsnUsuario().existeUsuarioJurisdiccion(usuario));
            DataTable dt = new bsnUsuario().obtenerDatosUsuarioJurisdiccion(usuario);
            // The user's jurisdiction, 1, is the one this device was activated for.
            Assert.True(new bsnAcceso().esLaJurisdiccionQueSeActivo(dt.Rows[0]["cveJurisdiccion"].ToString()));
            Assert.Equal(9, int.Parse(dt.Rows[0]["cveEntidad"].ToString()));
            // No row this test writes holds the entity name, so it comes from data already in the
            // database.
            Assert.Equal("Ciudad de México", dt.Rows[0]["entidad"]);
            Assert.Equal("Jurisdicción 1", dt.Rows[0]["descripcion"]);
            Assert.Equal("JUR0901", dt.Rows[0]["cveUsuario"]);

            // log_in.xaml.cs:175-178: the typed password is upper-cased before it is compared.
            Assert.Equal(Cifra("clavejur1".Trim().ToUpper()), dt.Rows[0]["contraseña"].ToString());
            // Another jurisdiction's password gives a different cipher, so sign-in fails on it.
            Assert.NotEqual(Cifra("clavejur2".Trim().ToUpper()), dt.Rows[0]["contraseña"].ToString());
        }

        [Fact]
        public void UsuarioDeOtraJurisdiccionNoEntra()
        {
            Catalogos();
            string usuario = Ingresa("jur0902");
            Assert.True(new bsnUsuario().existeUsuarioJurisdiccion(usuario));
            DataTable dt = new bsnUsuario().obtenerDatosUsuarioJurisdiccion(usuario);
            // The user exists, but jurisdiction 2 is not the activated one, so sign-in stops here.
            Assert.False(new bsnAcceso().esLaJurisdiccionQueSeActivo(dt.Rows[0]["cveJurisdiccion"].ToString()));
            // Unknown names fail both lookups rather than throwing.
            Assert.False(new bsnUsuario().existeUsuarioJurisdiccion("NADIE"));
            Assert.False(new bsnUsuario().existeUsuarioDortanorEscolare("NADIE"));
        }

        [Fact]
        public void UsuarioDeEscuelaConRolMedicoEntraYElDadoDeBajaNo()
        {
            Catalogos();
            // An active user, motivo -1, of the activated jurisdiction's first school.
            Usuario("OPE000001", "ANA.LOPEZ.X1Z", "ANA.LOPEZ.X1Z.K9P", 5, -1, "ana@correo.mx", "09DPR0001A");
            // A user with motivo 2, used further down to reach the deactivated branch.
            Usuario("OPE000002", "ANA.RUIZ.Q2W", "ANA.RUIZ.Q2W.M3N", 5, 2, "ruiz@correo.mx", "09DPR0001A");
            string usuario = Ingresa("ana.lopez.x1z");

            // The unit lookup and the jurisdiction lookup both fail before the school-user lookup
            // succeeds, which is the order sign-in tries them in.
            Assert.Equal(0, new bsnUnidadSalud().existeUnidadSalud(usuario));
            Assert.False(new bsnUsuario().existeUsuarioJurisdiccion(usuario));
            Assert.True(new bsnUsuario().existeUsuarioDortanorEscolare(usuario));
            DataTable dt = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(usuario);
            // A single row means one school, so sign-in goes on without asking which school.
            Assert.Equal(1, dt.Rows.Count);
            esc.cveEscuela = dt.Rows[0]["cveEscuela"].ToString();
            // escuelaPerteneceALaJurisdiccionOdelegacion takes no arguments and reads the school
            // just set on esc.
            Assert.True(new bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion());
            Assert.Equal("B-09DPR0001A", dt.Rows[0]["cveBrigada"]);
            Assert.Equal("Benito Juárez", dt.Rows[0]["nombreEscuela"]);
            Assert.Equal("Ciudad de México", dt.Rows[0]["entidad"]);
            Assert.Equal(1, int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString()));
            Assert.Equal("Jurisdicción 1", dt.Rows[0]["jurisdiccion"]);
            // -1 is not above 0, so the user passes the deactivation check.
            Assert.False(Convert.ToInt32(dt.Rows[0]["cveMotivoBaja"]) > 0);
            Assert.Equal(Cifra("ana.lopez.x1z.k9p".Trim().ToUpper()), dt.Rows[0]["contrasena"].ToString());
            // A single changed letter is enough to break the match.
            Assert.NotEqual(Cifra("ANA.LOPEZ.X1Z.K9Q"), dt.Rows[0]["contrasena"].ToString());
            // cveRol 5 opens menu_medico.
            Assert.Equal(5, int.Parse(dt.Rows[0]["cveRol"].ToString()));
            Assert.Equal("OPE000001", dt.Rows[0]["cveOperador"]);
            // The name arrives already joined with single spaces.
            Assert.Equal("ANA LOPEZ RUIZ", dt.Rows[0]["nombreUsuario"]);

            // A deactivated user is stopped at the cveMotivoBaja check (log_in.xaml.cs:237-238).
            DataTable baja = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(Ingresa("ana.ruiz.q2w"));
            // motivo 2 is above 0, which is what blocks this user.
            Assert.True(Convert.ToInt32(baja.Rows[0]["cveMotivoBaja"]) > 0);
        }

        [Fact]
        public void EscuelaDeOtraJurisdiccionNoEntra()
        {
            Catalogos();
            Usuario("OPE000003", "ANA.LUNA.E4R", "ANA.LUNA.E4R.T5Y", 5, -1, "luna@correo.mx", "09DPR0003C");
            DataTable dt = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(Ingresa("ana.luna.e4r"));
            esc.cveEscuela = dt.Rows[0]["cveEscuela"].ToString();
            // 09DPR0003C is in jurisdiction 2, so the check fails even though the user and
            // password are valid.
            Assert.False(new bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion());
        }

        [Fact]
        public void UsuarioDeVariasEscuelasEligeUna()
        {
            Catalogos();
            Usuario("OPE000004", "ANA.SOTO.U6I", "ANA.SOTO.U6I.O7P", 5, -1, "soto@correo.mx", "09DPR0001A", "09DPR0002B");
            string usuario = Ingresa("ana.soto.u6i");
            // Two rows, one per brigade membership, lead sign-in to the school-choice dialog.
            Assert.Equal(2, new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(usuario).Rows.Count);
            esc.localidad = "ana.soto.u6i.o7p"; // log_in.xaml.cs:298 carries the typed password

            // MessageBoxMasEscuelas: its combo lists the user's schools; choosing one reads that school only.
            DataTable escuelas = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(esc.cveUsuario);
            // The order is sorted here because the query's own order is not part of what is
            // checked.
            Assert.Equal(new[] { "09DPR0001A", "09DPR0002B" }, escuelas.Rows.Cast<DataRow>().Select(r => r["cveEscuela"].ToString()).OrderBy(c => c));
            esc.cveEscuela = "09DPR0002B";
            esc.nombreEscuela = new bsnEscuela().obtenerDatosEscuelaDescripcion(esc.cveEscuela);
            Assert.Equal("Niños Héroes", esc.nombreEscuela);
            // The overload without arguments reads esc.cveUsuario and esc.cveEscuela, so it
            // returns only the chosen school's row.
            DataTable usuarioEscuela = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares();
            Assert.Equal(1, usuarioEscuela.Rows.Count);
            Assert.Equal("B-09DPR0002B", usuarioEscuela.Rows[0]["cveBrigada"]);
            Assert.True(new bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion());
            Assert.False(Convert.ToInt32(usuarioEscuela.Rows[0]["cveMotivoBaja"]) > 0);
            // The password carried from sign-in is upper-cased before it is encrypted and
            // compared, the same as on the direct path.
            Assert.Equal(Cifra(esc.localidad.ToUpper()), usuarioEscuela.Rows[0]["contrasena"].ToString());
            Assert.Equal(5, int.Parse(usuarioEscuela.Rows[0]["cveRol"].ToString()));
        }

        [Fact]
        public void UnidadDeSaludEntraConLaContrasenaCompartida()
        {
            Catalogos();
            bd.Ejecuta("INSERT INTO CUnidadMedica (clues, cveEntidad, cveJurisdiccion, descripcion, nombre_responsable) VALUES ('DFSSA000001', 9, 1, 'Centro de Salud Uno', 'DRA. PEREZ')");
            bd.Ejecuta("INSERT INTO CUnidadMedica (clues, cveEntidad, cveJurisdiccion, descripcion, nombre_responsable) VALUES ('DFSSA000002', 9, 2, 'Centro de Salud Dos', 'DR. GOMEZ')");
            // UnidadSalud is a separate singleton. Unit methods without arguments read clues from
            // it.
            UnidadSalud um = UnidadSalud.getInstance();

            um.cveUsuario = Ingresa("dfssa000001");
            // Any count above 0 sends sign-in down the health-unit path.
            Assert.True(new bsnUnidadSalud().existeUnidadSalud(um.cveUsuario) > 0);
            um.clues = um.cveUsuario;
            // For a unit, the user name is the clues, and it is checked against the activated
            // jurisdiction.
            Assert.True(new bsnUnidadSalud().umPerteneceALaJurisdiccion());
            // log_in.xaml.cs:110-111: the typed password, lower-cased, against the installation's setting.
            Assert.Equal(variablesGlobales.contrasenaUnidadSalud, Cifra("Unidad-Prueba ".Trim().ToLower()));
            // A different password gives a different cipher from the installation's setting.
            Assert.NotEqual(variablesGlobales.contrasenaUnidadSalud, Cifra("otra-clave"));
            // Reads the unit whose clues is on the singleton, here DFSSA000001.
            DataTable dt = new bsnUnidadSalud().obtenerDatosUnidadMedica();
            Assert.Equal("Centro de Salud Uno", dt.Rows[0]["descripcion"]);
            Assert.Equal(9, int.Parse(dt.Rows[0]["cveEntidad"].ToString()));
            Assert.Equal(1, int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString()));
            Assert.Equal("Ciudad de México", dt.Rows[0]["entidad"]);
            Assert.Equal("Jurisdicción 1", dt.Rows[0]["jurisdiccion"]);
            Assert.Equal("DRA. PEREZ", dt.Rows[0]["nombre_responsable"]);

            // A unit of another jurisdiction gets "Acceso inválido".
            um.clues = Ingresa("dfssa000002");
            // DFSSA000002 is in jurisdiction 2, so the check fails.
            Assert.False(new bsnUnidadSalud().umPerteneceALaJurisdiccion());
        }

        [Fact]
        public void MenuJurisdiccionCambiaDePerfilYListaSusEscuelas()
        {
            Catalogos();
            // The two profile and school lists below are read from these fields, not from
            // arguments.
            esc.cveEntidad = 9;
            esc.cveJurisdiccion = 1;

            DataTable perfiles = new bsnEscuela().obtenerPerfilesJurisdiccion();
            // Exactly profiles 1 and 2 are offered, in any order.
            Assert.Equal(new[] { "1", "2" }, perfiles.Rows.Cast<DataRow>().Select(r => r["cveRol"].ToString()).OrderBy(c => c));
            Assert.Equal("Coordinador de Brigada", perfiles.Rows.Cast<DataRow>().Single(r => r["cveRol"].ToString() == "2")["descripcion"]);

            DataTable escuelas = new bsnEscuela().obtenerEscuelasPorJurisdiccion();
            // Each entry is the key and the name joined by a hyphen. 09DPR0003C is missing because
            // it belongs to jurisdiction 2.
            Assert.Equal(new[] { "09DPR0001A-Benito Juárez", "09DPR0002B-Niños Héroes" },
                escuelas.Rows.Cast<DataRow>().Select(r => r["nombre_escuela"].ToString()).OrderBy(c => c));

            // Profile 2 (gbBrigada): seleccionaEscuela takes the chosen school's name.
            esc.cveEscuela = escuelas.Rows[0]["cveEscuela"].ToString();
            // The two readers must agree on the chosen school's name.
            Assert.Equal(new bsnEscuela().obtenerDatosEscuelaDescripcion(esc.cveEscuela),
                new bsnEscuela().obtenerDatosEscuelaDesdeJurisdiccion().Rows[0]["nombre"]);
        }

        [Fact]
        public void RecuperarContrasenaListaYFiltraLosUsuariosDeLaEscuela()
        {
            Catalogos();
            Usuario("OPE000001", "ANA.LOPEZ.X1Z", "ANA.LOPEZ.X1Z.K9P", 5, -1, "ana@correo.mx", "09DPR0001A");
            // This user has role 6 and motivo 2, so the list shows a different role and INACTIVO.
            Usuario("OPE000002", "ANA.RUIZ.Q2W", "ANA.RUIZ.Q2W.M3N", 6, 2, "ruiz@correo.mx", "09DPR0001A");
            // A user of the other school, who must never appear for 09DPR0001A.
            Usuario("OPE000003", "ANA.LUNA.E4R", "ANA.LUNA.E4R.T5Y", 5, -1, "luna@correo.mx", "09DPR0002B");
            // The search reads only this school's users.
            esc.cveEscuela = "09DPR0001A";
            Brigadista brigadista = Brigadista.getInstance();

            // recuperar_contraseña.buscarUsuariosSistema takes the folio and e-mail boxes as they are.
            Func<string, string, DataTable> busca = (folio, email) =>
            {
                // Trimmed, but otherwise kept as typed. An empty value adds no filter.
                brigadista.cveOperador = folio.Trim();
                brigadista.email = email.Trim();
                return new bsnUsuario().obtenerUsuariosxEscuela();
            };
            // With both boxes empty, every user of the school is listed.
            DataTable todos = busca("", "");
            Assert.Equal(new[] { "OPE000001", "OPE000002" }, todos.Rows.Cast<DataRow>().Select(r => r["cveOperador"].ToString()).OrderBy(c => c));
            DataRow ana = todos.Rows.Cast<DataRow>().Single(r => r["cveOperador"].ToString() == "OPE000001");
            Assert.Equal("ANA.LOPEZ.X1Z", ana["usuario"]);
            Assert.Equal("Capturista", ana["rol"]);
            // Motivo -1 is shown as ACTIVO, and motivo 2 as INACTIVO.
            Assert.Equal("ACTIVO", ana["motivo"]);
            // The stored cipher is returned as it is, not decrypted.
            Assert.Equal(Cifra("ANA.LOPEZ.X1Z.K9P"), ana["contrasena"]);

            DataTable porCorreo = busca("", "ruiz@correo.mx");
            Assert.Equal("OPE000002", Assert.Single(porCorreo.Rows.Cast<DataRow>())["cveOperador"]);
            Assert.Equal("INACTIVO", porCorreo.Rows[0]["motivo"]);
            Assert.Equal("OPE000001", Assert.Single(busca("OPE000001", "").Rows.Cast<DataRow>())["cveOperador"]);
            Assert.Single(busca("OPE000001", "ana@correo.mx").Rows.Cast<DataRow>());
            // When both boxes are filled, both must match: the folio and email of different users
            // give nothing.
            Assert.Empty(busca("OPE000001", "ruiz@correo.mx").Rows.Cast<DataRow>());
            // A folio from another school finds nothing, because the school filter still applies.
            Assert.Empty(busca("OPE000003", "").Rows.Cast<DataRow>()); // a user of another school
        }

        [Fact]
        public void GenerarLlavesDaClaveALosNinosQueNoLaTienen()
        {
            // No cveNiño is given, so these two rows are the ones without a key.
            bd.Ejecuta("INSERT INTO tabla (cveEscuela, nombre, apaterno, fecNacimiento, curp) VALUES ('09DPR0001A', 'LUIS', 'PEREZ', '05/03/2015', 'PELU150305HDFRSS01')");
            bd.Ejecuta("INSERT INTO tabla (cveEscuela, nombre, apaterno, fecNacimiento, curp) VALUES ('09DPR0001A', 'SARA', 'DIAZ', '20/11/2016', 'DISA161120MDFZRR02')");
            // This row already has a key, so key generation must leave it alone.
            bd.Ejecuta("INSERT INTO tabla (cveEscuela, nombre, apaterno, fecNacimiento, curp, [cveNiño]) VALUES ('09DPR0001A', 'EVA', 'RIOS', '01/01/2014', 'RIEV140101MDFSVV03', 'ya-tiene')");

            // log_in_principal.button_Click
            DataTable db = new bsnAcceso().obtenerdatosparallaves();
            // Only the two rows without a key are returned.
            Assert.Equal(2, db.Rows.Count);
            foreach (DataRow dr in db.Rows)
            {
                // School, name, surname and the parsed birth date are joined using DateTime's
                // default text. The expected key further down builds its string the same way.
                string cadena = dr["cveEscuela"].ToString() + dr["nombre"] + dr["apaterno"] + DateTime.Parse(dr["fecNacimiento"].ToString());
                // The SHA-256 hash is Base64-encoded, which gives 44 characters.
                string llave = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(cadena)));
                // The key is written to the child matched by curp.
                new bsnAcceso().actualizarNiño(dr["curp"].ToString(), llave);
            }

            // Once every key is set, nothing is left to generate.
            Assert.Empty(new bsnAcceso().obtenerdatosparallaves().Rows);
            string esperada = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("09DPR0001ALUISPEREZ" + new DateTime(2015, 3, 5))));
            Assert.Equal(esperada, bd.Consulta("SELECT [cveNiño] FROM tabla WHERE curp = 'PELU150305HDFRSS01'").Rows[0][0]);
            // The row that already had a key keeps it.
            Assert.Equal("ya-tiene", bd.Consulta("SELECT [cveNiño] FROM tabla WHERE curp = 'RIEV140101MDFSVV03'").Rows[0][0]);
        }

        [Fact]
        public void RestaurarCopiaElArchivoElegidoSobreLaBaseDeTrabajo()
        {
            // A unique folder, so runs do not collide, and it is removed in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "dortanor_restaura_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string elegido = Path.Combine(dir, "respaldo.mdb");
                string trabajo = Path.Combine(dir, "dortanor_escolar.mdb");
                // A real database file serves as the backup the user picked.
                File.Copy(bd.Archivo, elegido);
                // The working file's content differs from the backup, so the copy can be seen.
                File.WriteAllText(trabajo, "base anterior");

                // As log_in_principal/log_in.btnRestauraBD_Click after the open-file dialog chose the file.
                entGeneraBD generaBD = entGeneraBD.getInstance();
                generaBD.origenDb = trabajo;
                generaBD.rutaPorUser = elegido;
                // A return of 0 means success, and the working file now has the backup's exact
                // bytes.
                Assert.Equal(0, generaBD.sobreescribirBD());
                Assert.Equal(File.ReadAllBytes(elegido), File.ReadAllBytes(trabajo));

                // A file that is gone leaves the working one as it is.
                generaBD.rutaPorUser = Path.Combine(dir, "no-existe.mdb");
                // A missing source gives -1.
                Assert.Equal(-1, generaBD.sobreescribirBD());
                // The working file still holds the earlier copy, so a failed restore changes
                // nothing.
                Assert.Equal(File.ReadAllBytes(elegido), File.ReadAllBytes(trabajo));
            }
            finally
            {
                // entGeneraBD is a singleton that outlives this test, so both fields are put back
                // rather than left pointing into the deleted folder.
                entGeneraBD.getInstance().origenDb = @"C:\DORTANOR_ESCOLAR\dortanor_escolar.mdb";
                entGeneraBD.getInstance().rutaPorUser = string.Empty;
                Directory.Delete(dir, true);
            }
        }
    }
}
