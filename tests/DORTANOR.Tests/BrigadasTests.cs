/*
 * Replays the brigade screens' steps against the BaseDatos fixture: each test seeds schools,
 * volunteers and memberships with raw SQL through bd.Ejecuta, calls the bsnBrigadista and
 * bsnUsuario business methods in the order the screens call them, and checks the tables with
 * bd.Consulta. The Escuela, Brigada and Brigadista singletons carry the screen state between
 * helpers and business calls, and Dispose resets them after every test. The helpers GrabaBrigada,
 * ProcesaRol and Ingresa copy the save, role and sign-in handlers, so one test can run a whole
 * path, from creating a brigade to a capturista signing in and being removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using wpf_DORTANOR_escolar;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Xunit;

namespace DORTANOR.Tests
{
    /// <summary>
    /// The brigade screens (registro_brigada, registro_brigadista, registro_nuevo_brigadista,
    /// registro_roles_brigadistas, baja_capturistas), reached from menu_jurisdiccion with the
    /// school chosen in seleccionaEscuela. Each test works on a school of its own.
    /// </summary>
    public class BrigadasTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// IClassFixture gives every test in the class the same BaseDatos, and no test deletes its
        /// rows, so folios and school keys must not repeat between tests.
        /// </summary>
        private readonly BaseDatos bd;
        public BrigadasTests(BaseDatos bd) { this.bd = bd; }

        /// <summary>
        /// xUnit builds a new instance for each test and calls Dispose after it; resetting the
        /// singletons keeps the tipoMovimiento, brigade or folio set by one test out of the next.
        /// </summary>
        public void Dispose()
        {
            Escuela.reset();
            Brigada.reset();
            Brigadista.reset();
        }

        // ---------- helpers ----------

        /// <summary>menu_jurisdiccion.seleccionaEscuela: the school the coordinator works on.</summary>
        private Escuela Escuela_(string cveEscuela)
        {
            // Entity 9 and jurisdiction 1 are the same values as the activator row Ingresa adds,
            // which the jurisdiction check at sign-in compares against.
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES (?, ?, 9, 1)", cveEscuela, "Escuela " + cveEscuela);
            // The shared instance is filled, not a new object, because calls such as
            // generarHistorico take no school argument and still act on this school, as the screen
            // does.
            Escuela esc = Escuela.getInstance();
            esc.cveEscuela = cveEscuela;
            esc.nombreEscuela = "Escuela " + cveEscuela;
            esc.esDirector = true;
            return esc;
        }

        private void Voluntario(string folio, string nombre, string aPaterno, int aprendeOrg = 1)
        {
            bd.Ejecuta("INSERT INTO DBrigadista (cveOperador, nombre, aPaterno, aMaterno, email, BAprendeOrg, cveEstatusSync) VALUES (?, ?, ?, 'X', ?, ?, 1)",
                folio, nombre, aPaterno, folio.ToLower() + "@correo.example", aprendeOrg);
        }

        private void Miembro(string escuela, string brigada, string folio)
        {
            // Every membership gets the same brigade name, sync status 10 and a fixed sync
            // timestamp; the edit test checks that timestamp is carried into the history rows
            // unchanged.
            bd.Ejecuta("INSERT INTO RBrigadasPersonasEscuela (cveEscuela, cveBrigada, cveOperador, nombre_brigada, cveEstatusSync, fecSincronizacion) VALUES (?, ?, ?, 'brigada creada el día: 01/02/2024', 10, '02/02/2024 10:00:00')",
                escuela, brigada, folio);
        }

        private static Brigadista_List_Box Elegido(string folio) => new Brigadista_List_Box { cveOperador = folio };

        /// <summary>registro_brigadista.btn_grabar_brigada_Click: the save of a new (1) or edited (2) brigade.</summary>
        private static void GrabaBrigada(Escuela esc, Brigada brigada, params string[] folios)
        {
            // tipoMovimiento 2 is an edit. generarHistorico has to run before
            // eliminarBrigadistaPorEscuela, or the members would be gone before being copied to
            // HBrigadasPersonasEscuela. Sync status becomes 1 when verificarEstatusSincronizacion
            // gives null or empty, and 3 otherwise.
            if (brigada.tipoMovimiento == 2)
            {
                new bsnBrigadista().generarHistorico();
                new bsnBrigadista().eliminarBrigadistaPorEscuela();
                brigada.cveEstatusSync = string.IsNullOrEmpty(new bsnBrigadista().verificarEstatusSincronizacion()) ? 1 : 3;
            }
            else
            {
                // The number counts this school's brigades only: in the create test, 09EPR0002A
                // has Brigada 1 and another school has Brigada 1 and 2, and the new one is Brigada
                // 2.
                int num = new bsnBrigadista().obtieneConsecutivoBrigadaPorEscuela(esc.cveEscuela);
                brigada.cveBrigada = "Brigada " + num.ToString();
                brigada.desc_brigada = "brigada creada el día: " + DateTime.Now.ToShortDateString();
                brigada.cveEstatusSync = 1;
            }
            // Both dates are today with no time part.
            brigada.fecCaptura = brigada.fecActualizacion = DateTime.Now.Date;
            // One membership row per ticked folio; with no folios, no row is written.
            foreach (string folio in folios)
                new bsnBrigadista().insertarBrigadista(esc, brigada, Elegido(folio));
        }

        /// <summary>
        /// Sorted so that the assertions do not depend on the order the query returns rows in.
        /// </summary>
        private static string[] Folios(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => r["cveOperador"].ToString()).OrderBy(f => f).ToArray();

        /// <summary>A row of the role or deactivation grid, as the screen builds it.</summary>
        private static Brigadista FilaDelGrid(DataTable dt, string folio, string status)
        {
            // Single throws if the folio is missing from the grid or appears twice. With no role
            // row yet, usuario and contrasena are DBNull and ToString gives "", which the role
            // test checks.
            DataRow row = dt.Rows.Cast<DataRow>().Single(r => r["cveOperador"].ToString() == folio);
            return new Brigadista
            {
                cveOperador = row["cveOperador"].ToString(), cveEscuela = row["cveEscuela"].ToString(),
                nombre = row["nombre"].ToString(), aPaterno = row["apaterno"].ToString(), aMaterno = row["amaterno"].ToString(),
                email = row["email"].ToString(), Status = status,
                usuario = row["usuario"].ToString(), contrasena = row["contrasena"].ToString()
            };
        }

        /// <summary>registro_roles_brigadistas.procesar_rol_usuario without the e-mail (another job's).</summary>
        private static void ProcesaRol(Brigadista b)
        {
            // Any status other than "Capturista", such as "Brigadista otro", picks role 6.
            int rolElegido = b.Status == "Capturista" ? 5 : 6;
            // With a role row already present, the e-mail is always updated. A change from 5 to 6
            // also removes the capturista (the test expects 6|5|0). A change from 6 to 5 only sets
            // the role (5|-1|1). The same role changes nothing but the e-mail.
            if (new bsnBrigadista().existeBrigadistaEnRol(b))
            {
                int perfilRol = new bsnBrigadista().obtenerRolBrigadista(b);
                b.fecActualizacion = DateTime.Now.Date;
                new bsnBrigadista().actualizarCorreoElectronicoBrigadista(b);
                if (perfilRol == 5 && rolElegido == 6)
                {
                    new bsnBrigadista().actualizarRolBrigadista(b, 6);
                    new bsnBrigadista().bajaBrigadistaRolCapturista(b);
                }
                else if (perfilRol == 6 && rolElegido == 5)
                    new bsnBrigadista().actualizarRolBrigadista(b, 5);
            }
            else
            {
                // First role: a generated user and password, reason -1 (active, since Ingresa
                // treats only reasons above 0 as removed) and sync status 1. The assert makes a
                // failed insert fail the test that called the helper.
                Brigadista_Roles br = new Brigadista_Roles();
                br.usuario = new bsnUsuario().generaNombreDeUsuario(b);
                br.contrasena = new bsnUsuario().generaContraseña();
                br.cveRol = rolElegido;
                br.cveMotivoBaja = -1;
                br.observaciones = string.Empty;
                br.cveEstatusSync = 1;
                br.fecCaptura = br.fecActualizacion = DateTime.Now.Date;
                br.cveUsuario = b.cveOperador;
                br.clues = string.Empty;
                Assert.True(new bsnUsuario().insertaUsuario(br));
            }
        }

        /// <summary>The password the credentials e-mail sends (bsnUsuario.descifraContraseña).</summary>
        private static string Descifra(string contrasena) =>
            Encoding.UTF8.GetString(Convert.FromBase64String(Crypto.desencripta_AES(contrasena, variablesGlobales.claveAES)));

        /// <summary>log_in.ingresar, the school-user branch (log_in.xaml.cs:218-316); returns what the user gets.</summary>
        private string Ingresa(string usuarioTecleado, string contrasenaTecleada)
        {
            // The activator row is added only while the table is empty, because later calls in the
            // same shared database would otherwise add it again.
            if (bd.Consulta("SELECT * FROM CJurisdiccionActivador").Rows.Count == 0)
                bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, validado, accion) VALUES (9, 1, 'clave', '1', 1)");
            Escuela esc = Escuela.getInstance();
            // The typed user is trimmed and upper-cased, so usuario.ToLower() still signs in.
            esc.cveUsuario = usuarioTecleado.Trim().ToUpper();
            if (!new bsnUsuario().existeUsuarioDortanorEscolare(esc.cveUsuario)) return "no registrado";
            DataTable dt = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(esc.cveUsuario);
            // Any count other than one, including zero, stops here.
            if (dt.Rows.Count != 1) return "varias escuelas";
            esc.cveEscuela = dt.Rows[0]["cveEscuela"].ToString();
            if (!new bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion()) return "otra jurisdicción";
            esc.cveEntidad = Int32.Parse(dt.Rows[0]["cveEntidad"].ToString());
            esc.cveJurisdiccion = Int32.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
            // The removal reason is checked before the password, so a removed user gets "dado de
            // baja" even with the right password.
            if (Convert.ToInt32(dt.Rows[0]["cveMotivoBaja"]) > 0) return "dado de baja";
            // The typed password is trimmed and upper-cased, base64-encoded, AES-encrypted and
            // base64-encoded again, then compared as text with the stored value. Appending "X"
            // changes the result, which gives "contraseña inválida".
            byte[] bytesPass = Crypto.encripta_AES(Crypto.convierteStringtoStringBase64(contrasenaTecleada.Trim().ToUpper()), variablesGlobales.claveAES);
            if (Crypto.convierteByteToBase64String(bytesPass) != dt.Rows[0]["contrasena"].ToString()) return "contraseña inválida";
            // Role 5 opens the capturista menu; every other role signs in to no menu.
            return Int32.Parse(dt.Rows[0]["cveRol"].ToString()) == 5 ? "capturista" : "sin menú";
        }

        // ---------- jobs ----------

        [Fact]
        public void VerLasBrigadasDeLaEscuelaConSusMiembrosYLosFoliosPendientesMarcados()
        {
            Escuela esc = Escuela_("09EPR0001A");
            // BAprendeOrg 0 marks BRG100001 as pending, while BRG100002 keeps the default 1.
            Voluntario("BRG100001", "ANA", "RUIZ", aprendeOrg: 0);
            Voluntario("BRG100002", "LUIS", "PEREZ");
            Miembro("09EPR0001A", "Brigada 1", "BRG100001");
            Miembro("09EPR0001A", "Brigada 1", "BRG100002");
            // BRG100002 also belongs to another school's Brigada 1, yet numBrigadistas stays 2 and
            // the member list holds two folios, so both are counted per school.
            Miembro("09EPR0009Z", "Brigada 1", "BRG100002");

            // registro_brigada.cargarListadoBrigadas
            DataTable brigadas = new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, String.Empty);
            DataRow fila = Assert.Single(brigadas.Rows.Cast<DataRow>());
            Assert.Equal("Brigada 1", fila["cveBrigada"].ToString());
            Assert.Equal(2, int.Parse(fila["numBrigadistas"].ToString()));

            // dgBrigada_SelectionChanged -> inserta_brigadistas_en_lista
            Brigada b = Brigada.getInstance();
            // bs carries no school, so the members come from the brigade key together with the
            // shared Escuela.
            Brigada bs = new Brigada { cveBrigada = fila["cveBrigada"].ToString(), desc_brigada = fila["nombre_brigada"].ToString() };
            b.cveBrigada = bs.cveBrigada;
            b.desc_brigada = bs.desc_brigada;
            DataTable miembros = new bsnBrigadista().obtieneBrigadistas_por_brigada_escuela(bs);
            Assert.Equal(new[] { "BRG100001", "BRG100002" }, Folios(miembros));
            // The full name joins nombre, apaterno and the 'X' that Voluntario stores as aMaterno.
            Assert.Contains(miembros.Rows.Cast<DataRow>(), r => (r["nombre"] + " " + r["apaterno"] + " " + r["aMaterno"]) == "ANA RUIZ X");
            Assert.True(new bsnBrigadista().folioPendientePorValidar("BRG100001"));
            Assert.False(new bsnBrigadista().folioPendientePorValidar("BRG100002"));
        }

        [Fact]
        public void CrearBrigadaTomaElSiguienteNumeroDeLaEscuelaYGuardaUnaFilaPorMiembro()
        {
            Escuela esc = Escuela_("09EPR0002A");
            Voluntario("BRG200001", "ANA", "RUIZ");
            Voluntario("BRG200002", "LUIS", "PEREZ");
            Voluntario("BRG200003", "EVA", "SOTO");
            Miembro("09EPR0002A", "Brigada 1", "BRG200001");
            // Another school already has Brigada 1 and Brigada 2. The new brigade must still be
            // Brigada 2 for this school, and those schools' members can still be picked.
            Miembro("09EPR0009Z", "Brigada 1", "BRG200002");
            Miembro("09EPR0009Z", "Brigada 2", "BRG200003");

            // registro_brigada.btn_generar_brigada_Click, then the save of registro_brigadista
            Brigada brigada = Brigada.getInstance();
            brigada.tipoMovimiento = 1;
            GrabaBrigada(esc, brigada, "BRG200002", "BRG200003");
            Brigada.reset();

            DataTable r = bd.Consulta("SELECT * FROM RBrigadasPersonasEscuela WHERE cveEscuela = ? AND cveBrigada = 'Brigada 2'", "09EPR0002A");
            Assert.Equal(new[] { "BRG200002", "BRG200003" }, Folios(r));
            Assert.All(r.Rows.Cast<DataRow>(), f =>
            {
                Assert.StartsWith("brigada creada el día: ", f["nombre_brigada"].ToString());
                Assert.Equal(1, Convert.ToInt32(f["cveEstatusSync"]));
            });
            DataTable brigadas = new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, String.Empty);
            // Each entry is key:member count: the seeded Brigada 1 with one member, and the new
            // Brigada 2 with two.
            Assert.Equal(new[] { "Brigada 1:1", "Brigada 2:2" },
                brigadas.Rows.Cast<DataRow>().Select(f => f["cveBrigada"] + ":" + f["numBrigadistas"]).OrderBy(s => s));
        }

        [Fact]
        public void EditarBrigadaGuardaElHistoricoYReemplazaSoloSusMiembros()
        {
            Escuela esc = Escuela_("09EPR0003A");
            foreach (string f in new[] { "BRG300001", "BRG300002", "BRG300003", "BRG300004" })
                Voluntario(f, "NOMBRE", "APELLIDO");
            Miembro("09EPR0003A", "Brigada 1", "BRG300001");
            Miembro("09EPR0003A", "Brigada 1", "BRG300002");
            // BRG300004 is in the school's other brigade, so the edit list must leave it out and
            // the save must not touch it.
            Miembro("09EPR0003A", "Brigada 2", "BRG300004");

            // registro_brigada: the brigade chosen in the grid, then btnEditar_brigada_Click
            Brigada brigada = Brigada.getInstance();
            brigada.cveBrigada = "Brigada 1";
            brigada.desc_brigada = "brigada creada el día: 01/02/2024";
            brigada.tipoMovimiento = 2;
            // registro_brigadista.cargarListadoBrigadistas: members ticked, free volunteers offered,
            // members of the school's other brigade left out.
            DataTable lista = new bsnBrigadista().obtieneBrigadistas_para_editar_por_escuela(brigada.cveBrigada, esc.cveEscuela);
            Assert.Equal(new[] { "BRG300001", "BRG300002" },
                lista.Rows.Cast<DataRow>().Where(r => r["seleccionado"].ToString() == "1").Select(r => r["cveOperador"].ToString()).OrderBy(f => f));
            Assert.Contains("BRG300003", Folios(lista));
            Assert.DoesNotContain("BRG300004", Folios(lista));

            // BRG300002 unticked, BRG300003 ticked, then saved
            GrabaBrigada(esc, brigada, "BRG300001", "BRG300003");

            Assert.Equal(new[] { "BRG300001", "BRG300003" },
                Folios(bd.Consulta("SELECT cveOperador FROM RBrigadasPersonasEscuela WHERE cveEscuela = ? AND cveBrigada = 'Brigada 1'", "09EPR0003A")));
            // The deletion removed Brigada 1 only; Brigada 2 keeps its member.
            Assert.Equal(new[] { "BRG300004" },
                Folios(bd.Consulta("SELECT cveOperador FROM RBrigadasPersonasEscuela WHERE cveEscuela = ? AND cveBrigada = 'Brigada 2'", "09EPR0003A")));
            // The history holds the members from before the edit, with the date they were copied
            // (today) and their original sync timestamp.
            DataTable historico = bd.Consulta("SELECT * FROM HBrigadasPersonasEscuela WHERE cveEscuela = ?", "09EPR0003A");
            Assert.Equal(new[] { "BRG300001", "BRG300002" }, Folios(historico));
            Assert.All(historico.Rows.Cast<DataRow>(), f =>
            {
                Assert.Equal("Brigada 1", f["cveBrigada"].ToString());
                Assert.Equal(DateTime.Now.Date, ((DateTime)f["fechaInsertoHistorico"]).Date);
                Assert.Equal(new DateTime(2024, 2, 2, 10, 0, 0), (DateTime)f["fecSincronizacion"]);
            });
        }

        [Fact]
        public void BuscarVoluntarioPorFolioYCorreo()
        {
            Escuela esc = Escuela_("09EPR0004A");
            Voluntario("BRG400001", "ANA", "RUIZ");
            Voluntario("BRG400002", "LUIS", "PEREZ");
            Voluntario("BRG400003", "EVA", "SOTO");
            Miembro("09EPR0004A", "Brigada 3", "BRG400001");
            Miembro("09EPR0009Z", "Brigada 1", "BRG400003");
            // tipoMovimiento 1 is the new-brigade search, which looks only at volunteers that can
            // still be chosen.
            Brigada.getInstance().tipoMovimiento = 1;
            Brigadista brigadista = Brigadista.getInstance();

            // registro_brigadista.buscar_brigadistas: one already in a brigade of this school
            brigadista.cveOperador = "BRG400001";
            brigadista.email = "brg400001@correo.example";
            // BRG400001 is in a brigade of this school, so the screen reports it and names Brigada
            // 3 instead of listing it.
            Assert.True(new bsnBrigadista().existeBrigadistaEnBrigada(brigadista));
            Assert.Equal("Brigada 3", new bsnBrigadista().obtieneNombreBrigadaxFolio(brigadista));

            // one who is free is listed for selection (insert view, new brigade)
            brigadista.cveOperador = "BRG400002";
            brigadista.email = "brg400002@correo.example";
            Assert.False(new bsnBrigadista().existeBrigadistaEnBrigada(brigadista));
            DataRow fila = Assert.Single(new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista).Rows.Cast<DataRow>());
            Assert.Equal("LUIS", fila["nombre"].ToString());
            Assert.Equal(0, int.Parse(fila["seleccionado"].ToString()));
            // a wrong e-mail finds nobody (the search then goes to the portal)
            brigadista.email = "otro@correo.example";
            // The folio is right but the e-mail is not, and no row comes back, so both must match.
            Assert.Empty(new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista).Rows);

            // "Mostrar brigadistas" with no filter: this school's members are left out, another school's are not
            brigadista.cveOperador = brigadista.email = string.Empty;
            // With empty filters, BRG400001 is left out as a member of this school, while
            // BRG400003, a member of another school, is listed.
            Assert.Equal(new[] { "BRG400002", "BRG400003" }, Folios(new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista)));

            // editing a brigade searches the whole selection view
            Brigada.getInstance().tipoMovimiento = 2;
            brigadista.cveOperador = "BRG400003";
            brigadista.email = "brg400003@correo.example";
            Assert.Equal(new[] { "BRG400003" }, Folios(new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista)));
        }

        [Fact]
        public void RegistrarNuevoVoluntarioYRechazarElMismoFolio()
        {
            Escuela esc = Escuela_("09EPR0005A");
            Brigada b = Brigada.getInstance();
            // The edit state names the brigade the new volunteer is added to once saved.
            b.tipoMovimiento = 2;
            b.cveBrigada = "Brigada 1";
            b.desc_brigada = "brigada creada el día: 01/02/2024";

            // registro_nuevo_brigadista constructor: the professions and states lists
            DataTable profesiones = new bsnUsuario().obtieneProfesiones();
            Assert.NotEmpty(profesiones.Rows);
            Assert.True(profesiones.Columns.Contains("cveProfesion") && profesiones.Columns.Contains("descripcion"));
            DataTable entidades = new bsnNiño().obtieneEntidad();
            Assert.Contains(entidades.Rows.Cast<DataRow>(), r => r["cveEntidad"].ToString() == "9" && r["descripcion"].ToString() != "");

            // btnGrabarSalir_Click
            Brigadista brig = new Brigadista
            {
                cveOperador = "BRG500001", fecNacimiento = new DateTime(1990, 3, 15), nombre = "ANA", aPaterno = "RUIZ", aMaterno = "SOTO",
                cveSexo = 1, email = "ana@correo.example", fecCaptura = DateTime.Now.Date, fecActualizacion = DateTime.Now.Date,
                cveEstatusSync = 1, cveProfesion = int.Parse(profesiones.Rows[0]["cveProfesion"].ToString()), cveEntidadNacimiento = 9,
                Bpasante = 0, BAprendeOrg = Brigadista.getInstance().BAprendeOrg
            };
            bsnBrigadista bsn = new bsnBrigadista();
            // existeBrigadista is checked first, as the save button does, and
            // insertarBrigadistaCatalogo returns true on success.
            Assert.False(bsn.existeBrigadista(brig));
            Assert.True(bsn.insertarBrigadistaCatalogo(brig));
            bsn.insertarBrigadista(esc, b, new Brigadista_List_Box { cveOperador = brig.cveOperador });

            DataRow d = Assert.Single(bd.Consulta("SELECT * FROM DBrigadista WHERE cveOperador = 'BRG500001'").Rows.Cast<DataRow>());
            Assert.Equal(new DateTime(1990, 3, 15), (DateTime)d["fecNacimiento"]);
            Assert.Equal("ANA|RUIZ|SOTO|1|9|0|0", string.Join("|", d["nombre"], d["aPaterno"], d["aMaterno"], d["cveSexo"], d["cveEntidadNacimiento"], d["Bpasante"], d["BAprendeOrg"]));
            // not validated by the portal: shown as pending in the brigade list
            Assert.True(new bsnBrigadista().folioPendientePorValidar("BRG500001"));
            Assert.Single(bd.Consulta("SELECT * FROM RBrigadasPersonasEscuela WHERE cveEscuela = '09EPR0005A' AND cveBrigada = 'Brigada 1' AND cveOperador = 'BRG500001'").Rows);

            // the same folio a second time: "El brigadista ya existe", nothing written
            Assert.True(new bsnBrigadista().existeBrigadista(new Brigadista { cveOperador = "BRG500001" }));
            // A second insert of the same folio returns false instead of throwing.
            Assert.False(new bsnBrigadista().insertarBrigadistaCatalogo(brig));
        }

        [Fact]
        public void AsignarRolCapturistaQueIngresaYCambiarloAOtroYDeVuelta()
        {
            Escuela esc = Escuela_("09EPR0006A");
            // typed as registro_nuevo_brigadista takes it (no upper-casing there)
            Voluntario("BRG600001", "Ana Sofia", "de la Cruz");
            Miembro("09EPR0006A", "Brigada 1", "BRG600001");

            // registro_roles_brigadistas: the brigade chosen, the role set to Capturista, "Procesar"
            Assert.Contains(new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, string.Empty).Rows.Cast<DataRow>(), r => r["cveBrigada"].ToString() == "Brigada 1");
            Brigadista b = FilaDelGrid(new bsnBrigadista().buscarBrigadistaParaAsignarRol("Brigada 1", esc.cveEscuela), "BRG600001", "Capturista");
            Assert.Equal("", b.usuario);
            ProcesaRol(b);

            DataRow rol = Assert.Single(bd.Consulta("SELECT * FROM DBrigadista_Roles WHERE cveOperador = 'BRG600001'").Rows.Cast<DataRow>());
            string usuario = rol["usuario"].ToString();
            // The regex pins the user name as upper case with spaces dropped: "Ana Sofia" gives
            // ANASO and "de la Cruz" gives DELAC, then a three-character suffix.
            Assert.Matches(new Regex(@"^ANASO\.DELAC\.[A-Z0-9]{3}$"), usuario);
            // Role 5, reason -1 (none), Bhabilitado 1 (enabled).
            Assert.Equal("5|-1|1", string.Join("|", rol["cveRol"], rol["cveMotivoBaja"], rol["Bhabilitado"]));
            string contrasena = Descifra(rol["contrasena"].ToString());
            // The password is ten random characters, not the known user name with a suffix.
            Assert.Matches(new Regex(@"^[A-Z0-9]{10}$"), contrasena);

            // the capturista signs in with the user and password the e-mail sends
            Assert.Equal("capturista", Ingresa(usuario.ToLower(), contrasena));
            Assert.Equal("contraseña inválida", Ingresa(usuario, contrasena + "X"));
            Assert.Equal("no registrado", Ingresa("NADIE.NADIE.XXX", contrasena));

            // Capturista -> Brigadista otro, with the e-mail edited in the grid: access withdrawn
            b = FilaDelGrid(new bsnBrigadista().buscarBrigadistaParaAsignarRol("Brigada 1", esc.cveEscuela), "BRG600001", "Brigadista otro");
            b.email = "nuevo@correo.example";
            ProcesaRol(b);
            rol = bd.Consulta("SELECT * FROM DBrigadista_Roles WHERE cveOperador = 'BRG600001'").Rows[0];
            // Role 6 with reason 5 and disabled, set by bajaBrigadistaRolCapturista.
            Assert.Equal("6|5|0", string.Join("|", rol["cveRol"], rol["cveMotivoBaja"], rol["Bhabilitado"]));
            Assert.Equal("nuevo@correo.example", bd.Consulta("SELECT email FROM DBrigadista WHERE cveOperador = 'BRG600001'").Rows[0][0].ToString());
            Assert.Equal("dado de baja", Ingresa(usuario, contrasena));

            // Brigadista otro -> Capturista: enabled again with the same credentials
            b = FilaDelGrid(new bsnBrigadista().buscarBrigadistaParaAsignarRol("Brigada 1", esc.cveEscuela), "BRG600001", "Capturista");
            // The grid now shows the user from the role row, so no new credentials are generated.
            Assert.Equal(usuario, b.usuario);
            ProcesaRol(b);
            rol = bd.Consulta("SELECT * FROM DBrigadista_Roles WHERE cveOperador = 'BRG600001'").Rows[0];
            Assert.Equal("5|-1|1", string.Join("|", rol["cveRol"], rol["cveMotivoBaja"], rol["Bhabilitado"]));
            Assert.Equal("capturista", Ingresa(usuario, contrasena));
        }

        [Fact]
        public void DarDeBajaUnUsuarioConMotivoLoSacaDeLosActivosYNoIngresa()
        {
            Escuela esc = Escuela_("09EPR0007A");
            Voluntario("BRG700001", "Eva", "Soto");
            Voluntario("BRG700002", "LUIS", "PEREZ");
            Miembro("09EPR0007A", "Brigada 1", "BRG700001");
            Miembro("09EPR0007A", "Brigada 1", "BRG700002");
            // One capturista and one "Brigadista otro", both active and both in the removal grid.
            ProcesaRol(FilaDelGrid(new bsnBrigadista().buscarBrigadistaParaAsignarRol("Brigada 1", esc.cveEscuela), "BRG700001", "Capturista"));
            ProcesaRol(FilaDelGrid(new bsnBrigadista().buscarBrigadistaParaAsignarRol("Brigada 1", esc.cveEscuela), "BRG700002", "Brigadista otro"));
            DataRow rol = bd.Consulta("SELECT usuario, contrasena FROM DBrigadista_Roles WHERE cveOperador = 'BRG700001'").Rows[0];
            string usuario = rol["usuario"].ToString(), contrasena = Descifra(rol["contrasena"].ToString());
            Assert.Equal("capturista", Ingresa(usuario, contrasena));

            // baja_capturistas: the brigade chosen, a reason from the list (Tipo_Motivo_Baja), "Dar de baja"
            DataTable activos = new bsnBrigadista().buscarBrigadistaActivosParaBaja("Brigada 1", esc.cveEscuela);
            Assert.Equal(new[] { "BRG700001", "BRG700002" }, Folios(activos));
            List<string> motivos = new bsnBrigadista().obtenerTiposMotivoBaja().Rows.Cast<DataRow>().Select(r => r["descripcion"].ToString()).ToList();
            Assert.Contains("Renuncia", motivos);
            Brigadista objBrig = FilaDelGrid(activos, "BRG700001", "Capturista");
            // The reason is padded with spaces, yet the row gets reason 1 below.
            objBrig.motivo_baja = " Renuncia ";
            objBrig.fecActualizacion = DateTime.Now.Date;
            Assert.True(new bsnUsuario().bajaBrigadista(objBrig));

            rol = bd.Consulta("SELECT * FROM DBrigadista_Roles WHERE cveOperador = 'BRG700001'").Rows[0];
            // Reason 1, disabled, and a fixed observation.
            Assert.Equal("1|0|baja usuario", string.Join("|", rol["cveMotivoBaja"], rol["Bhabilitado"], rol["observaciones"]));
            // A removed user leaves the active list, while the other member stays.
            Assert.Equal(new[] { "BRG700002" }, Folios(new bsnBrigadista().buscarBrigadistaActivosParaBaja("Brigada 1", esc.cveEscuela)));
            Assert.Equal("dado de baja", Ingresa(usuario, contrasena));
        }
    }
}
