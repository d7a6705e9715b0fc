/*
 * Drives child and tutor registration, search, editing and background data at a school and at a
 * health unit, calling the business classes in the order the screens do. The business methods read
 * the Niño, Escuela and UnidadSalud singletons, so each helper resets and fills them before
 * calling. The catalogue rows are seeded only once per fixture, and child rows are never deleted.
 * That is why each test uses its own names and only counts rows for those names. GrabaEnEscuela
 * and GrabaEnUnidad follow the same order: fill, make a key, check for a duplicate, then either
 * load the existing child or insert it and its link.
 */
using System;
using System.Data;
using System.Linq;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Xunit;

namespace DORTANOR.Tests
{
    /// <summary>
    /// registro_niño(_um), resultadoBusqueda(_um), registro_tutor(_um) and the background screens,
    /// through the business classes in the order the screens call them.
    /// </summary>
    public class NiñosTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// 09DPR0002B is not in this catalogue, so entering it leaves the school name unset.
        /// </summary>
        private const string CveEscuela = "09DPR0001A", Clues = "DFSSA000011";
        private readonly BaseDatos bd;

        public NiñosTests(BaseDatos bd)
        {
            // The constructor runs before every test, while the fixture database persists for the
            // class.
            this.bd = bd;
            // Jurisdictions and units arrive by sync; the school comes from the menu's list.
            if (bd.Consulta("SELECT * FROM CEscuela WHERE cveEscuela = ?", CveEscuela).Rows.Count == 0)
            {
                // This runs only when the school is missing, which is the first test of the class,
                // because nothing deletes these rows.
                bd.Ejecuta("INSERT INTO CJurisdiccion (cveEntidad, cveJurisdiccion, descripcion, cveUsuario) VALUES (9, 1, 'Jurisdicción Sanitaria I', 'JURIS0901')");
                bd.Ejecuta("INSERT INTO CJurisdiccion (cveEntidad, cveJurisdiccion, descripcion, cveUsuario) VALUES (9, 2, 'Jurisdicción Sanitaria II', 'JURIS0902')");
                bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre, cveEntidad, cveJurisdiccion) VALUES (?, 'Benito Juárez', 9, 1)", CveEscuela);
                // The unit of jurisdiction 1, which the unit path signs in as.
                bd.Ejecuta("INSERT INTO CUnidadMedica (clues, cveEntidad, cveJurisdiccion, descripcion) VALUES (?, 9, 1, 'Centro de Salud Tlalpan')", Clues);
                // A unit in jurisdiction 2, used to check that reference lists and lookups follow
                // the jurisdiction.
                bd.Ejecuta("INSERT INTO CUnidadMedica (clues, cveEntidad, cveJurisdiccion, descripcion) VALUES ('DFSSA000022', 9, 2, 'Centro de Salud Coyoacán')");
            }
        }

        public void Dispose()
        {
            // Only the singletons are reset. Database rows stay for later tests.
            Niño.reset();
            Escuela.reset();
            UnidadSalud.reset();
        }

        // log_in (jurisdiction user) and menu_jurisdiccion.btnRegistroNiñoTutor_Click.
        private static Escuela EntraEscuela(string cveEscuela = CveEscuela)
        {
            Escuela.reset();
            Escuela esc = Escuela.getInstance();
            esc.cveEntidad = 9;
            esc.cveJurisdiccion = 1;
            esc.cveOperador = "JURIS0901";
            // Marks the session as a school user's, as set after a jurisdiction user's sign-in.
            esc.esDocente = true;
            // Niño is cleared so the next registration starts blank.
            Niño.reset();
            esc.cveEscuela = cveEscuela;
            // Reads esc.cveEscuela. For a school outside the catalogue no row comes back and
            // nombreEscuela stays unset.
            DataTable dt = new bsnEscuela().obtenerDatosEscuelaDesdeJurisdiccion();
            if (dt != null && dt.Rows.Count > 0)
                esc.nombreEscuela = dt.Rows[0]["nombre"].ToString();
            return esc;
        }

        // log_in's health-unit path: the user is the clues; Escuela keeps no school.
        private static UnidadSalud EntraUnidad()
        {
            Escuela.reset();
            // On the unit path, Escuela keeps only the user name, which is the clues.
            Escuela.getInstance().cveUsuario = Clues;
            UnidadSalud.reset();
            UnidadSalud um = UnidadSalud.getInstance();
            um.cveUsuario = um.clues = Clues;
            DataTable dt = new bsnUnidadSalud().obtenerDatosUnidadMedica();
            // The unit's name and jurisdiction come from the catalogue row. int.Parse throws if
            // the row is missing.
            um.nombre_unidad = dt.Rows[0]["descripcion"].ToString();
            um.cveEntidad = int.Parse(dt.Rows[0]["cveEntidad"].ToString());
            um.cveJurisdiccion = int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
            Niño.reset();
            return um;
        }

        // registro_niño(_um).llenarCamposNiño: the screen's fields copied into the shared Niño.
        private static Niño LlenaNiño(string nombre, string paterno, string materno, DateTime fecNacimiento, string cveOperador)
        {
            // The singleton is not reset here, so values set earlier, such as cveNino and
            // existeNiño, survive.
            Niño n = Niño.getInstance();
            n.fecCaptura = DateTime.Today;
            n.cveAfiliacion = 2;
            n.numAfiliacion = "";
            n.cveEntidadNacimiento = 9;
            n.fecNacimiento = fecNacimiento;
            n.cveSexo = 1;
            n.nombre = nombre;
            n.aPaterno = paterno;
            n.aMaterno = materno;
            // The CURP is built from the surnames, the name and the date as yy/MM/dd, with fixed
            // sex and state codes.
            n.curp = new bsnNiño().construyeCURP(paterno, materno, nombre, fecNacimiento.ToString("yy/MM/dd"), "M", "DF");
            n.cveNivelEscolar = 12;
            n.cveGradoEscolar = 3;
            // Ticks % TicksPerSecond is the part below one second, so for example 10:20:30.678
            // becomes 10:20:30.000.
            n.fecActualizacion = DateTime.Now.AddTicks(-(DateTime.Now.Ticks % TimeSpan.TicksPerSecond));
            n.BConsentimiento = 1;
            n.cveOperador = cveOperador;
            n.cveGrupo = 1;
            return n;
        }

        // A blank registro_niño; llenarCamposNiño's key and duplicate check, then grabarNiño's insert.
        private static Niño GrabaEnEscuela(string nombre, string paterno, string materno, DateTime fecNacimiento)
        {
            Niño.reset();
            Niño n = LlenaNiño(nombre, paterno, materno, fecNacimiento, Escuela.getInstance().cveOperador);
            // A fresh child has existeNiño false, so a key is generated even if it is thrown away
            // below.
            if (!n.existeNiño)
                n.cveNino = new bsnNiño().generaIdPaciente(n);
            // A count above 0 means another child has the same data.
            if (new bsnNiño().existePaciente_(n) > 0)
            {
                n.cveNino = new bsnNiño().obtieneDatosNiñoExistente(n);
                // The key read from obtenerDatosNiñoExistente replaces the one from the line
                // before when it returns a row.
                DataTable dt = new bsnNiño().obtenerDatosNiñoExistente(n);
                if (dt != null && dt.Rows.Count > 0)
                {
                    n.cveNino = dt.Rows[0]["cveNiño"].ToString();
                    n.existeNiño = true;
                }
                // niñoExistente being set is what skips the insert below.
                n.niñoExistente = true;
            }
            if (!n.niñoExistente)
            {
                // 1 is the status of a newly captured row.
                n.cveEstatusSync = 1;
                // && stops at the first failure, so no school link is written without the DNiño
                // row, and existeNiño is only set when both succeed.
                if (new bsnNiño().grabarRegistroNiño(n) && new bsnNiño().grabarRegistroEnR(n))
                    n.existeNiño = true;
            }
            return n;
        }

        // A blank registro_niño_um; llenarCamposNiño and grabarNiño.
        private static Niño GrabaEnUnidad(string nombre, string paterno, string materno, DateTime fecNacimiento)
        {
            Niño.reset();
            // The operator stored for a unit's child is the jurisdiction user of that unit, not
            // the clues.
            Niño n = LlenaNiño(nombre, paterno, materno, fecNacimiento, new bsnUnidadSalud().obtenerUsuarioJurisdiccion(UnidadSalud.getInstance()));
            if (!n.existeNiño)
                n.cveNino = new bsnNiño().generaIdPaciente(n);
            // The unit's duplicate check and key lookup use their _um variants.
            if (new bsnNiño().existePaciente_um(n) > 0)
            {
                n.cveNino = new bsnNiño().obtieneDatosNiñoExistente_um(n);
                DataTable dt = new bsnNiño().obtenerDatosNiñoExistente(n);
                if (dt != null && dt.Rows.Count > 0)
                {
                    n.cveNino = dt.Rows[0]["cveNiño"].ToString();
                    n.existeNiño = true;
                }
                n.niñoExistente = true;
            }
            if (!n.niñoExistente)
            {
                n.cveEstatusSync = 1;
                // The link goes to RNiñoUnidadSalud instead of RNiñoEscuela.
                if (new bsnNiño().grabarRegistroNiño(n) && new bsnUnidadSalud().grabarRegistroEnR(n))
                    n.existeNiño = true;
            }
            return n;
        }

        // registro_niño(_um).buscarNiños: the trimmed names go into the shared Niño.
        private static DataTable Busca(string nombre, string paterno, string materno, bool enUnidad = false)
        {
            Niño n = Niño.getInstance();
            n.nombre = nombre;
            n.aPaterno = paterno;
            n.aMaterno = materno;
            // The unit search is scoped to the unit on UnidadSalud. The school search is scoped to
            // esc.cveEscuela.
            return enUnidad ? new bsnUnidadSalud().buscarNiñoTotal() : new bsnNiño().buscarNiñoTotal();
        }

        // registro_tutor(_um).llenaObjetoTutor and grabarActualizarDatosTutor.
        private static void GrabaTutor(Niño n, string nombre, string telefonoCelular)
        {
            Tutor t = new Tutor
            {
                nombre = nombre, aPaterno = "RUIZ", aMaterno = "SOTO", cveEntidadNacimiento = 9,
                fecNacimiento = new DateTime(1985, 4, 20), cveSexo = 1, curp = "", cveParentesco = 1,
                direccion = "Calle 5 num. 10", telefonoCasa = "", telefonoCelular = telefonoCelular, email = "",
                fecCaptura = n.fecCaptura, fecActualizacion = DateTime.Today, cveOperador = Escuela.getInstance().cveOperador,
            };
            // A new tutor gets a generated key, while an existing one keeps the key read through
            // the child.
            t.cveTutor = !n.existeTutor ? new bsnTutor().generaIdTutor(t) : new bsnTutor().obtieneClaveTutor(n);
            n.objTutor = t;
            if (n.existeTutor)
            {
                // An empty answer keeps status 1. Any other answer, as after sync stamps
                // fecSincronizacion, gives 3.
                n.objTutor.cveEstatusSync = string.IsNullOrEmpty(new bsnTutor().verificarEstatusSincronizacion(n)) ? 1 : 3;
                Assert.True(new bsnTutor().actualizarTutor(n));
            }
            else
            {
                n.objTutor.cveEstatusSync = 1;
                // The tutor row is written first and then linked into the child's DNiño row.
                // existeTutor then makes the next call take the update branch.
                Assert.True(new bsnTutor().grabarTutor(n));
                Assert.True(new bsnTutor().actualizarTutorEnDNiño(n));
                n.existeTutor = true;
            }
        }

        [Fact]
        public void RegistrarNiñoEnLaEscuela_LaBusquedaDeLaEscuelaLoEncuentra()
        {
            EntraEscuela();
            // registro_niño's lists: level fixed to 12, whose grades are the full list.
            bsnNiño lista = new bsnNiño();
            // Every list the screen fills must have at least one row.
            Assert.All(new[] { lista.obtenerInstitucion(), lista.obtieneEntidad(), lista.obtenerGrupoEscolar(), lista.obtenerGradoEscolar() }, dt => Assert.NotEmpty(dt.Rows));
            Assert.Contains(lista.obtenerNivelEscolar().Rows.Cast<DataRow>(), r => (int)r["cveNivelEscolar"] == 12);
            Niño n = GrabaEnEscuela("LUCIA", "PEREZ", "GOMEZ", new DateTime(2014, 3, 7));

            Assert.True(n.existeNiño);
            // 44 characters, the length of Base64 text for 32 bytes.
            Assert.Equal(44, n.cveNino.Length);
            DataTable dNiño = bd.Consulta("SELECT cveEstatusSync, cveOperador FROM DNiño WHERE cveNiño = ?", n.cveNino);
            // A new child is stored with status 1 and the jurisdiction user as operator.
            Assert.Equal(1, dNiño.Rows[0]["cveEstatusSync"]);
            Assert.Equal("JURIS0901", dNiño.Rows[0]["cveOperador"]);
            // Exactly one link row ties the child to this school.
            Assert.Single(bd.Consulta("SELECT * FROM RNiñoEscuela WHERE cveNiño = ? AND cveEscuela = ?", n.cveNino, CveEscuela).Rows);

            DataRow fila = Busca("LUCIA", "PEREZ", "GOMEZ").Rows.Cast<DataRow>().Single();
            Assert.Equal(n.cveNino, fila["cveNiño"]);
            // A child without any valuation is listed as "Sin valoración".
            Assert.Equal("Sin valoración", fila["estatus"]);
        }

        [Fact]
        public void SegundoRegistroConLosMismosDatos_CargaElNiñoExistente()
        {
            EntraEscuela();
            string cveNiño = GrabaEnEscuela("MATEO", "LOPEZ", "DIAZ", new DateTime(2013, 9, 15)).cveNino;

            EntraEscuela();
            // Same names and birth date, entering afresh as another session would.
            Niño otro = GrabaEnEscuela("MATEO", "LOPEZ", "DIAZ", new DateTime(2013, 9, 15));

            Assert.True(otro.niñoExistente);
            Assert.True(otro.existeNiño);
            // The existing key is loaded instead of a new one.
            Assert.Equal(cveNiño, otro.cveNino);
            // Still one DNiño row for this child, so nothing was inserted the second time.
            Assert.Single(bd.Consulta("SELECT * FROM DNiño WHERE nombre = 'MATEO' AND aPaterno = 'LOPEZ'").Rows);
        }

        [Fact]
        public void EditarNiñoSincronizado_LoMarcaParaSubirDeNuevo()
        {
            EntraEscuela();
            string cveNiño = GrabaEnEscuela("SOFIA", "MARTINEZ", "CRUZ", new DateTime(2012, 1, 30)).cveNino;
            // Stands in for what sync leaves on the row, status 10.
            bd.Ejecuta("UPDATE DNiño SET cveEstatusSync = 10 WHERE cveNiño = ?", cveNiño);

            // resultadoBusqueda sets the key; registro_niño loads the child, then grabarNiño updates it.
            EntraEscuela();
            Niño n = Niño.getInstance();
            n.cveNino = cveNiño;
            // Exactly one row comes back for this key.
            Assert.Single(new bsnNiño().obtenerDatosNiño(n).Rows);
            n.existeNiño = true;
            // llenarCamposActualizacion, with the group changed on the screen.
            LlenaNiño("SOFIA", "MARTINEZ", "CRUZ", new DateTime(2012, 1, 30), "JURIS0901").cveGrupo = 4;
            // 10 becomes 3, and any other status becomes 1.
            n.cveEstatusSync = new bsnNiño().verificarEstatusSincronizacion(n) == 10 ? 3 : 1;
            Assert.True(new bsnNiño().actualizarRegistroNiño(n));

            DataRow fila = new bsnNiño().obtenerDatosNiño(n).Rows[0];
            // The row moves from 10 to 3.
            Assert.Equal(3, fila["cveEstatusSync"]);
            Assert.Equal(4, fila["cveGrupo"]);
        }

        [Fact]
        public void BuscarNiñosDeLaEscuelaPorNombreYApellidos_YAbrirUno()
        {
            // This child is saved under a school outside this test's school, and the search below
            // must not return it.
            EntraEscuela("09DPR0002B");
            GrabaEnEscuela("ANA", "RUIZ", "MORA", new DateTime(2014, 6, 1));
            EntraEscuela();
            string cveAna = GrabaEnEscuela("ANA PAOLA", "RUIZ", "MORA", new DateTime(2015, 2, 10)).cveNino;
            GrabaEnEscuela("MARIANA", "RUIZ", "VEGA", new DateTime(2013, 11, 5));
            GrabaEnEscuela("ANA", "SALAS", "MORA", new DateTime(2014, 8, 21));

            // LIKE on each name given, only this school's children, ordered by surnames then name.
            EntraEscuela();
            // "ANA" as a substring matches ANA PAOLA and MARIANA. ANA SALAS fails on the surname,
            // and the other school's ANA is outside the school. RUIZ MORA comes before RUIZ VEGA.
            Assert.Equal(new[] { "ANA PAOLA", "MARIANA" }, Busca("ANA", "RUIZ", "").Rows.Cast<DataRow>().Select(r => r["nombre"]));
            // Jet's LIKE ignores case, and "mor" as a part of the maternal name leaves only ANA
            // PAOLA.
            DataTable encontrados = Busca("ana", "ruiz", "mor");
            DataRow fila = encontrados.Rows.Cast<DataRow>().Single();
            Assert.Equal("Sin valoración", fila["estatus"]);
            // The search also returns a formatted birth date.
            Assert.NotEqual("", fila["fecNac"].ToString());

            // resultadoBusqueda.dataGridBusqueda_SelectionChanged.
            Niño paciente = Niño.getInstance();
            paciente.cveNino = fila["cveNiño"].ToString();
            paciente.niñoExistente = true;
            DataRow datos = new bsnNiño().obtenerDatosNiño(paciente).Rows[0];
            paciente.nombre = datos["nombre"].ToString();
            paciente.fecNacimiento = DateTime.Parse(datos["fecNacimiento"].ToString());
            paciente.cveSexo = Convert.ToInt32(datos["cveSexo"].ToString());
            paciente.cveAfiliacion = Convert.ToInt32(datos["cveAfiliacion"].ToString());
            paciente.fecCaptura = DateTime.Parse(datos["fecCaptura"].ToString());
            Assert.Equal(cveAna, paciente.cveNino);
            Assert.Equal("ANA PAOLA", paciente.nombre);
            Assert.Equal(new DateTime(2015, 2, 10), paciente.fecNacimiento);
            // fecCaptura is today's date, as set by LlenaNiño when the child was saved.
            Assert.Equal(DateTime.Today, paciente.fecCaptura);
        }

        [Fact]
        public void RegistrarNiñoEnLaUnidad_LaBusquedaDeLaUnidadLoEncuentra()
        {
            EntraUnidad();
            Niño n = GrabaEnUnidad("DIEGO", "HERRERA", "NAVA", new DateTime(2011, 5, 12));

            Assert.True(n.existeNiño);
            // The operator is the unit's jurisdiction user, read through
            // obtenerUsuarioJurisdiccion.
            Assert.Equal("JURIS0901", bd.Consulta("SELECT cveOperador FROM DNiño WHERE cveNiño = ?", n.cveNino).Rows[0][0]);
            // Exactly one link row ties the child to this unit.
            Assert.Single(bd.Consulta("SELECT * FROM RNiñoUnidadSalud WHERE cveNiño = ? AND clues = ?", n.cveNino, Clues).Rows);

            // Entering again resets Niño, so the search only gets the names set next.
            EntraUnidad();
            // An empty maternal name still matches.
            DataRow fila = Busca("DIEGO", "HERRERA", "", enUnidad: true).Rows.Cast<DataRow>().Single();
            Assert.Equal(n.cveNino, fila["cveNiño"]);
            Assert.Equal("Sin valoración", fila["estatus"]);

            // registro_antecedentes_niño_um's lists are the unit's jurisdiction and its units.
            Assert.Contains(new bsnUnidadSalud().obtieneJurisdicciones().Rows.Cast<DataRow>(), r => (int)r["cveJurisdiccion"] == 1);
            // The first reference unit is the signed-in unit itself.
            Assert.Equal(Clues, new bsnUnidadSalud().obtieneUnidadSaludReferencia().Rows[0]["clues"]);
            // The unit's jurisdiction is 1.
            Assert.Equal(1, new bsnUnidadSalud().obtieneJurisdiccion_UM(Clues));
        }

        [Fact]
        public void SegundoRegistroEnLaUnidad_CargaElNiñoExistente()
        {
            // A child first registered at a school (another key) and then at the unit: the unit's
            // duplicate check spans all children, and the key it loads must come from the same span.
            EntraEscuela();
            // The child is saved first at the school, with the school's operator and link.
            string cveNiño = GrabaEnEscuela("RENATA", "CASTRO", "LUNA", new DateTime(2012, 7, 3)).cveNino;

            EntraUnidad();
            Niño n = GrabaEnUnidad("RENATA", "CASTRO", "LUNA", new DateTime(2012, 7, 3));

            Assert.True(n.niñoExistente);
            Assert.True(n.existeNiño);
            // The unit path loads the key the school saved rather than making a new one.
            Assert.Equal(cveNiño, n.cveNino);
            // Still one DNiño row for this child.
            Assert.Single(bd.Consulta("SELECT * FROM DNiño WHERE nombre = 'RENATA'").Rows);
        }

        [Fact]
        public void RegistrarTutorYLigarloAlNiño_YActualizarloTrasSincronizar()
        {
            EntraEscuela();
            Niño n = GrabaEnEscuela("EMILIO", "RUIZ", "TAPIA", new DateTime(2013, 4, 2));

            // registro_tutor: its lists; no tutor yet, so a new key, the row and the link.
            Assert.NotEmpty(new bsnNiño().obtieneRelacionNiño().Rows);
            // No tutor row exists for this child yet.
            Assert.Empty(new bsnTutor().obtenerDatosTutor(n).Rows);
            GrabaTutor(n, "ROSA", "5512345678");
            string cveTutor = n.objTutor.cveTutor;
            // The tutor key has the same 44-character length as the child's.
            Assert.Equal(44, cveTutor.Length);
            // The link into DNiño holds the tutor's key.
            Assert.Equal(cveTutor, bd.Consulta("SELECT cveTutor FROM DNiño WHERE cveNiño = ?", n.cveNino).Rows[0][0]);

            // Sync stamps the tutor; the next screen finds it and updates the same row.
            bd.Ejecuta("UPDATE DTutor SET cveEstatusSync = 10, fecSincronizacion = ? WHERE cveTutor = ?", DateTime.Now, cveTutor);
            // Cleared so that the lookup below is what sets it, as when the screen opens.
            n.existeTutor = false;
            DataTable dt = new bsnTutor().obtenerDatosTutor(n);
            if (dt != null && dt.Rows.Count > 0)
                n.existeTutor = true;
            Assert.Equal("ROSA", dt.Rows[0]["nombre"]);
            // existeTutor is now true, so the key is read through the child and the same row is
            // updated.
            GrabaTutor(n, "ROSA MARIA", "5587654321");

            DataTable tutor = bd.Consulta("SELECT * FROM DTutor");
            DataRow fila = tutor.Rows.Cast<DataRow>().Single(r => (string)r["cveTutor"] == cveTutor);
            Assert.Equal("ROSA MARIA", fila["nombre"]);
            Assert.Equal("5587654321", fila["telefonoCelular"]);
            // The update after sync leaves status 3.
            Assert.Equal(3, fila["cveEstatusSync"]);
        }

        [Fact]
        public void AntecedentesDelNiño_SeGrabanYSeLeenComoLaPantalla()
        {
            EntraEscuela();
            Niño n = GrabaEnEscuela("PABLO", "ORTIZ", "REYES", new DateTime(2012, 10, 9));

            // registro_antecedentes_niño's lists; the school's jurisdiction preselected.
            Assert.Equal(5, new bsnNiño().obtienePeriodoLecheMaterna().Rows.Count);
            // The answer options are exactly 0, 1 and 2.
            Assert.Equal(new[] { 0, 1, 2 }, new bsnNiño().obtieneOpcionesNoSiNoSeSabe().Rows.Cast<DataRow>().Select(r => (int)r["cveOpcion"]).OrderBy(v => v));
            Assert.Contains(new bsnNiño().obtieneJurisdicciones().Rows.Cast<DataRow>(), r => (int)r["cveJurisdiccion"] == 1);
            // Without an argument, the list holds only the units of the school's jurisdiction,
            // here just Clues.
            DataTable unidades = new bsnNiño().obtieneUnidadSaludReferencia();
            Assert.Equal(Clues, unidades.Rows.Cast<DataRow>().Single()["clues"]);
            // Passing jurisdiction 2 returns that jurisdiction's unit.
            Assert.Equal(2, (int)new bsnNiño().obtieneUnidadSaludReferencia(2).Rows[0]["cveJurisdiccion"]);

            // A new child opens: cargarDatosAntecedentesNiños converts without a check.
            DataRow nuevo = new bsnNiño().obtenerDatosNiño(n).Rows[0];
            // A child just saved carries -1 in the background fields, and an empty
            // cluesReferencia.
            Assert.Equal(-1, Convert.ToDouble(nuevo["pesoNacer"]));
            Assert.Equal(-1, Convert.ToDouble(nuevo["tallaNacer"]));
            Assert.Equal(-1, Convert.ToInt32(nuevo["BusaLentes"].ToString()));
            Assert.Equal("-1", nuevo["cveOidoVolumen"].ToString());
            Assert.Equal("", nuevo["cluesReferencia"].ToString());

            // llenaObjetoAntecedentesTutor and the save.
            n.pesoNacer = 3.25;
            // A negative height is kept as it is.
            n.tallaNacer = -2;
            n.cvePeriodoLactancia = 3;
            n.BusaLentes = 0;
            n.cveOidoInfecciones = 1;
            n.cveOidoPreguntas = 0;
            n.cveOidoDeformacion = 2;
            n.cveOidoVolumen = -1;
            n.cluesReferencia = "DFSSA000022";
            // The background fields are all saved in one update of the child.
            Assert.True(new bsnNiño().actualizarAntecedentesNiño(n));

            DataRow leido = new bsnNiño().obtenerDatosNiño(n).Rows[0];
            // The weight is compared as text to two decimals.
            Assert.Equal("3.25", Convert.ToDouble(leido["pesoNacer"]).ToString("0.##"));
            Assert.Equal(-2, Convert.ToDouble(leido["tallaNacer"]));
            Assert.Equal("3", leido["cvePeriodoLactancia"].ToString());
            Assert.Equal(0, Convert.ToInt32(leido["BusaLentes"].ToString()));
            Assert.Equal(new[] { "1", "0", "2" }, new[] { "cveOidoInfecciones", "cveOidoPreguntas", "cveOidoDeformacion" }.Select(c => leido[c].ToString()));
            // The stored reference unit maps back to jurisdiction 2.
            Assert.Equal(2, new bsnNiño().obtieneJurisdiccion_UM(leido["cluesReferencia"].ToString()));
        }

        [Fact]
        public void AntecedentesDeLosPadres_SeLeenPorObtieneDatosTutor()
        {
            EntraEscuela();
            Niño n = GrabaEnEscuela("VALERIA", "RUIZ", "CANO", new DateTime(2014, 12, 12));
            // The tutor is linked first, since the parents' background is read through
            // obtenerDatosTutor for this child.
            GrabaTutor(n, "LAURA", "5500001111");

            // registro_antecedentes_padres opens for the new child: -1 defaults.
            DataRow nuevo = new bsnTutor().obtenerDatosTutor(n).Rows[0];
            // Until saved, the parents' fields read -1.
            Assert.Equal(-1, Convert.ToInt32(nuevo["pesoMadreEmbarazo"]));
            Assert.Equal("-1", nuevo["cveDMmadre"].ToString());

            // The parents' background values are set on Niño, not on Tutor.
            n.cveDMmadre = 1;
            n.cveDMpadre = 2;
            n.pesoMadreEmbarazo = 12;
            Assert.True(new bsnTutor().actualizarAntecedentesPadres(n));

            DataRow leido = new bsnTutor().obtenerDatosTutor(n).Rows[0];
            Assert.Equal("1", leido["cveDMmadre"].ToString());
            Assert.Equal("2", leido["cveDMpadre"].ToString());
            Assert.Equal(12, Convert.ToInt32(leido["pesoMadreEmbarazo"]));
            // fecCaptura is the child's date that GrabaTutor copied into the tutor, which is
            // today.
            Assert.Equal(DateTime.Today, DateTime.Parse(leido["fecCaptura"].ToString()));
        }
    }
}
