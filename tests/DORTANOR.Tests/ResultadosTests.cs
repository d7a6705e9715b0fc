/*
 * Exercises result delivery and the reports against the shared BaseDatos fixture database. Helpers
 * insert a tutor and child, optionally link a school, and save assessments through bsnValoracion
 * for schools or bsnUnidadSalud for health units. Before calling business methods that take no
 * arguments, the tests fill the shared Escuela, Niño and UnidadSalud instances, and Dispose resets
 * those instances after each test. The job tests read the delivery grid, save attendance,
 * institution and email, then check the stored rows, and the report tests check bsnReportes
 * filters. The rule tests compare the embedded rdlc data sets with view columns and check the
 * hearing classification in obtieneRecomendaciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Xunit;

namespace DORTANOR.Tests
{
    /// <summary>Delivery of results (entrega_resultados, entrega_resultados_um) and the reports.</summary>
    public class ResultadosTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// The fixture database is shared by every test in the class and its tables are never
        /// emptied here. Each test therefore uses its own child keys, schools and clues (E, U, R, L
        /// and M prefixes) so that rows from other tests do not appear in its expected lists.
        /// </summary>
        private readonly BaseDatos bd;

        /// <summary>
        /// Runs before each test; the count check means the validated activator row is inserted
        /// once and then reused.
        /// </summary>
        public ResultadosTests(BaseDatos bd)
        {
            this.bd = bd;
            // The assessment hash takes the device key (bsnAcceso.obtenerDispositivo): an activated device.
            if (bd.Consulta("SELECT * FROM CJurisdiccionActivador WHERE validado = '1'").Rows.Count == 0)
                bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, cveDispositivo, validado, accion) VALUES (9, 1, 'clave', 'DISPOSITIVO', '1', 1)");
        }

        /// <summary>
        /// Runs after each test so keys, clues and assessment numbers left in the shared instances
        /// do not carry into the next test.
        /// </summary>
        public void Dispose()
        {
            Escuela.reset();
            Niño.reset();
            UnidadSalud.reset();
        }

        // ---- setup: a child with its tutor, and assessments saved as the assessment screens save them ----

        private void RegistraNiño(string cveNiño, string cveEscuela, int cveSexo, int grado, int grupo, string email)
        {
            // Each child gets its own tutor keyed "T" plus the child key; a null email leaves the
            // tutor without one.
            bd.Ejecuta("INSERT INTO DTutor (cveTutor, nombre, aPaterno, cveParentesco, email) VALUES (?, 'Ana', 'López', 1, ?)", "T" + cveNiño, email);
            // registro_niño saves the level as 12.
            bd.Ejecuta("INSERT INTO DNiño (cveNiño, cveTutor, nombre, aPaterno, aMaterno, fecNacimiento, cveSexo, cveNivelEscolar, cveGradoEscolar, cveGrupo) " +
                "VALUES (?, ?, ?, ?, 'López', '15/03/2015', ?, 12, ?, ?)", cveNiño, "T" + cveNiño, "Nombre" + cveNiño, "Paterno" + cveNiño, cveSexo, grado, grupo);
            // A null school models a child known only at a health unit, as with U1, R2 and M1.
            if (cveEscuela != null)
                bd.Ejecuta("INSERT INTO RNiñoEscuela (cveNiño, cveEscuela) VALUES (?, ?)", cveNiño, cveEscuela);
        }

        /// <summary>
        /// Uses the shared Niño instance, so each call overwrites the previous child's state. Only
        /// risk and date vary; the measurements are fixed, for example imc 30 / 1.30² ≈ 17.75,
        /// stored as 17.8, and ICE 60 / 130 ≈ 0.46. The sync status starts at 1.
        /// </summary>
        private static Niño NiñoValorado(string cveNiño, int riesgo, DateTime fecha)
        {
            Niño niño = Niño.getInstance();
            niño.cveNino = cveNiño;
            niño.objValoracion = new Valoracion { fecValoracion = fecha, peso = 30, talla = 130, cc = 60, imc = 17.8, ICE = 0.46,
                BtallaParaEdad = 1, cveResultadoValoracion = riesgo, cveEstatusSync = 1, fecCaptura = DateTime.Now };
            return niño;
        }

        /// <summary>valoracion_nutricional.grabar: DValoracion, then the DEntregaResultados row.</summary>
        private void ValoraEnEscuela(string cveEscuela, string cveNiño, int riesgo, DateTime fecha)
        {
            // The school, brigade and operator must be in the shared Escuela instance before
            // saving, because the save calls receive only the child.
            Escuela esc = Escuela.getInstance();
            esc.cveEscuela = cveEscuela; esc.cveBrigada = "BRIGADA1"; esc.cveOperador = "OPERADOR1";
            Niño niño = NiñoValorado(cveNiño, riesgo, fecha);
            // The assessment number is computed before the first part is saved.
            niño.cveValoracion = new bsnValoracion().obtenerConsecutivo(niño);
            Assert.True(new bsnValoracion().grabarPrimerParteValoracion(niño));
            // Follows the screen's order: the test expects no delivery row before
            // grabarResultadoNiño and fails if one is already there.
            Assert.False(new bsnValoracion().existeResultadoParaNiño(niño));
            Assert.True(new bsnValoracion().grabarResultadoNiño(niño));
        }

        /// <summary>valoracion_nutricional_seguimiento.grabar: DValoracionSeguimientoMediciones, then DEntregaResultadosUM.</summary>
        private void ValoraEnUnidad(string clues, string cveNiño, int cveValoracion, int riesgo, DateTime fecha)
        {
            // Unlike the school path, the caller supplies the assessment number, so repeated unit
            // visits such as M1's are numbered 1 and 2 explicitly.
            UnidadSalud.getInstance().clues = clues;
            Niño niño = NiñoValorado(cveNiño, riesgo, fecha);
            niño.cveValoracion = cveValoracion;
            niño.objValoracion.fecProximaCita = fecha.AddMonths(3);
            Assert.True(new bsnUnidadSalud().grabarPrimerParteValoracion(niño));
            Assert.False(new bsnUnidadSalud().existeResultadoParaNiño(niño));
            Assert.True(new bsnUnidadSalud().grabarResultadoNiño(niño));
        }

        /// <summary>The grid rows as cargarEntregaResultados builds them.</summary>
        private static List<Entrega_Resultados> Filas(DataTable dt)
        {
            // A DBNull email turns into an empty string with ToString and is shown as "Sin email".
            // int.Parse throws if cveValoracion is not an integer.
            return dt.Rows.Cast<DataRow>().Select(r => new Entrega_Resultados
            {
                cveNiño = r["cveNiño"].ToString(),
                email = string.IsNullOrEmpty(r["email"].ToString()) ? "Sin email" : r["email"].ToString(),
                cveValoracion = int.Parse(r["cveValoracion"].ToString()),
                cveTutor = r["cveTutor"].ToString()
            }).ToList();
        }

        /// <summary>
        /// Single also asserts that the child appears exactly once; a duplicate or missing row
        /// throws.
        /// </summary>
        private static DataRow Fila(DataTable dt, string cveNiño) => dt.Rows.Cast<DataRow>().Single(r => r["cveNiño"].ToString() == cveNiño);

        private static string[] Claves(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => r["cveNiño"].ToString()).ToArray();

        // ---- jobs ----

        [Fact]
        public void EntregaEnEscuelaGrabaAsistenciaInstitucionYCorreo()
        {
            // E3 is registered but never assessed, so it shows that the delivery list holds only
            // assessed children.
            RegistraNiño("E1", "ESC01", 0, 2, 1, null);
            RegistraNiño("E2", "ESC01", 1, 2, 1, "mama@correo.mx");
            RegistraNiño("E3", "ESC01", 0, 2, 1, null);
            ValoraEnEscuela("ESC01", "E1", 2, DateTime.Now);
            ValoraEnEscuela("ESC01", "E2", 3, DateTime.Now);

            // The screen fixes the level to 12 and lists the grades; only assessed children are found.
            Assert.Contains(new bsnNiño().obtenerNivelEscolar().Rows.Cast<DataRow>(), r => r["cveNivelEscolar"].ToString() == "12");
            // Arguments are level 12 and grade 2, matching what RegistraNiño stores.
            DataTable dt = new bsnNiño().obtenerResultadosNiñosConRiesgo(12, 2);
            Assert.Equal(new[] { "E1", "E2" }, Claves(dt).OrderBy(c => c));
            // -1 is the attendance value before anything has been delivered.
            Assert.Equal("-1", Fila(dt, "E1")["Basistencia"].ToString());

            // The attendance and institution lists hold the texts that saving turns back into keys.
            Assert.Equal(new[] { "Si", "No" }, new Tipo_Asistencia().OrderByDescending(s => s));
            Assert.Contains("IMSS", new Tipo_Institucion());

            Entrega_Resultados fila = Filas(dt).Single(f => f.cveNiño == "E1");
            Assert.Equal("Sin email", fila.email);
            // Both the texts and their keys are set; the stored values checked below are the keys,
            // attendance 1 and institution 2.
            fila.asistencia = "Si"; fila.institucion = "IMSS"; fila.email = "papa@correo.mx";
            fila.cveAsistencia = 1; fila.cveInstitucion = 2;
            Assert.True(new bsnTutor().actualizarCorreoTutor(fila));
            Assert.True(new bsnNiño().actualizarEntregaResultados(fila));

            dt = new bsnNiño().obtenerResultadosNiñosConRiesgo(12, 2);
            Assert.Equal(("1", "2", "PAPA@CORREO.MX"), (Fila(dt, "E1")["Basistencia"].ToString(), Fila(dt, "E1")["cveAfiliacion"].ToString(), Fila(dt, "E1")["email"].ToString()));
            // Only the row that was saved changes; E2 keeps -1.
            Assert.Equal("-1", Fila(dt, "E2")["Basistencia"].ToString());
            // The school assessment was saved with sync status 1; after the delivery update the
            // row holds 3.
            Assert.Equal(3, Convert.ToInt32(bd.Consulta("SELECT cveEstatusSync FROM DEntregaResultados WHERE cveNiño = 'E1'").Rows[0][0]));
        }

        [Fact]
        public void EntregaEnUnidadSaludGrabaEnLaTablaDeLaUnidad()
        {
            // U2 was also assessed at a school: its school delivery row must stay as it is.
            RegistraNiño("U1", null, 1, 3, 1, "tutor@correo.mx");
            // U2 gets both a school delivery row and a unit delivery row, while U1 has only the
            // unit row.
            RegistraNiño("U2", "ESC02", 0, 3, 1, null);
            ValoraEnEscuela("ESC02", "U2", 2, DateTime.Now);
            ValoraEnUnidad("CLUES01", "U1", 1, 2, DateTime.Now);
            ValoraEnUnidad("CLUES01", "U2", 2, 3, DateTime.Now);

            // The unit list holds both children, including the one without a school.
            DataTable dt = new bsnUnidadSalud().obtenerResultadosNiños();
            Assert.Equal(new[] { "U1", "U2" }, Claves(dt).OrderBy(c => c));
            // entrega_resultados_um.btnGrabar_Click: each row's attendance and institution, then the unit's update.
            foreach (Entrega_Resultados fila in Filas(dt))
            {
                (fila.cveAsistencia, fila.cveInstitucion) = fila.cveNiño == "U1" ? (0, 1) : (1, 2);
                Assert.True(new bsnTutor().actualizarCorreoTutor(fila));
                Assert.True(new bsnUnidadSalud().actualizarEntregaResultados(fila));
            }

            dt = new bsnUnidadSalud().obtenerResultadosNiños();
            Assert.Equal(("0", "1"), (Fila(dt, "U1")["Basistencia"].ToString(), Fila(dt, "U1")["cveAfiliacion"].ToString()));
            Assert.Equal(("1", "2"), (Fila(dt, "U2")["Basistencia"].ToString(), Fila(dt, "U2")["cveAfiliacion"].ToString()));
            Assert.All(bd.Consulta("SELECT cveEstatusSync FROM DEntregaResultadosUM WHERE cveNiño IN ('U1', 'U2')").Rows.Cast<DataRow>(),
                r => Assert.Equal(3, Convert.ToInt32(r[0])));
            // The unit update must leave U2's school row untouched: attendance -1, affiliation -1,
            // sync status 1.
            DataRow escuela = bd.Consulta("SELECT Basistencia, cveAfiliacion, cveEstatusSync FROM DEntregaResultados WHERE cveNiño = 'U2'").Rows[0];
            Assert.Equal("-1 -1 1", string.Join(" ", escuela.ItemArray));
        }

        [Fact]
        public void ReporteDeResultadosDeUnNiñoEnEscuelaYUnidad()
        {
            RegistraNiño("R1", "ESC03", 0, 4, 1, "r1@correo.mx");
            ValoraEnEscuela("ESC03", "R1", 2, DateTime.Now);

            // entrega_resultados.btnImprimir_Click, then reporte_resultados_niño.verReporteResultadoNiño.
            Niño niño = Niño.getInstance();
            // The report takes the child, the assessment number and the tutor email from the
            // shared instance; the email is given upper-cased, as it is stored.
            niño.cveNino = "R1"; niño.cveValoracion = 1; niño.objTutor = new Tutor { email = "R1@CORREO.MX" };
            DataTable dortanor = new bsnReportes().reporteResultadosValoracion();
            // No visual test yet: the eye class comes as -1, which obtieneRecomendaciones parses.
            Assert.Equal(("R1", "-1"), (dortanor.Rows.Cast<DataRow>().Single()["cveNiño"].ToString(), dortanor.Rows[0]["BcveClasifAgudezaVisual"].ToString()));
            // The sex read from the report is copied into the shared instance before
            // obtieneRecomendaciones is called: 0 for R1 here, 1 for R2 below.
            niño.cveSexo = int.Parse(dortanor.Rows[0]["cveSexo"].ToString());
            DataRow detalle = new bsnUnidadSalud().obtieneRecomendaciones(dortanor).Rows.Cast<DataRow>().Single();
            // The first four values start with the saved risk 2 and the 1 that NiñoValorado sets
            // as BtallaParaEdad, followed by -1 twice for tests not yet taken.
            Assert.Equal("2 1 -1 -1", string.Join(" ", detalle.ItemArray.Take(4)));
            // With risk 2, the nutritional recommendation text begins with "Peso adecuado".
            Assert.StartsWith("Peso adecuado", detalle["recomendacionNutricional"].ToString());

            // The unit's report of a girl: reporte_resultados_niño_um.
            RegistraNiño("R2", null, 1, 4, 1, null);
            // The unit's description is joined into the unit report through its clues.
            bd.Ejecuta("INSERT INTO CUnidadMedica (clues, descripcion) VALUES ('CLUES03', 'Centro de Salud Norte')");
            ValoraEnUnidad("CLUES03", "R2", 1, 4, DateTime.Now);
            niño = Niño.getInstance();
            niño.cveNino = "R2"; niño.cveValoracion = 1;
            dortanor = new bsnUnidadSalud().reporteResultadosValoracionUM();
            Assert.Equal("Centro de Salud Norte", dortanor.Rows.Cast<DataRow>().Single()["descripcion"].ToString());
            niño.cveSexo = int.Parse(dortanor.Rows[0]["cveSexo"].ToString());
            Assert.Equal("4 1 -1 -1", string.Join(" ", new bsnUnidadSalud().obtieneRecomendaciones(dortanor).Rows.Cast<DataRow>().Single().ItemArray.Take(4)));
        }

        [Fact]
        public void ListasDeLaEscuelaFiltranPorGradoGrupoValoracionYFecha()
        {
            // CurrentCulture is ambient state, so the original is saved and restored in finally;
            // otherwise later tests would format dates as es-MX.
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // The program runs under Spanish (Mexico): the screen writes the range as dd/MM/yyyy.
            CultureInfo.CurrentCulture = new CultureInfo("es-MX");
            try
            {
                bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre) VALUES ('ESC05', 'Escuela Hidalgo')");
                RegistraNiño("L1", "ESC05", 0, 3, 1, null);
                RegistraNiño("L2", "ESC05", 1, 3, 2, null);
                RegistraNiño("L3", "ESC05", 0, 4, 1, null);
                ValoraEnEscuela("ESC05", "L1", 2, DateTime.Now);
                // L3 was assessed 40 days ago, so it falls outside "today" but inside the range
                // from 60 to 20 days back.
                ValoraEnEscuela("ESC05", "L3", 2, DateTime.Now.AddDays(-40));

                // reporte_lista_nominal: "información adicional" (cveTipoValoracion 1 with, 0 without assessment).
                Func<int, int, int, string[]> nominal = (g, gr, v) => Claves(new bsnReportes().reporteListadoNominal(g, gr, v)).OrderBy(c => c).ToArray();
                Assert.Equal(new[] { "L1", "L2", "L3" }, nominal(-1, -1, -1));
                // Grade 3 keeps L1 and L2; adding group 2 keeps only L2; type 1 keeps the assessed
                // L1 and L3; type 0 keeps the unassessed L2.
                Assert.Equal(new[] { "L1", "L2" }, nominal(3, -1, -1));
                Assert.Equal(new[] { "L2" }, nominal(3, 2, -1));
                Assert.Equal(new[] { "L1", "L3" }, nominal(-1, -1, 1));
                Assert.Equal(new[] { "L2" }, nominal(-1, -1, 0));
                Assert.Equal("Escuela Hidalgo", new bsnReportes().reporteListadoNominal(-1, -1, -1).Rows[0]["escuela"].ToString());

                // "resultado de la valoración": today, a date range as the screen writes it, grade.
                Func<bool, string, string, int, string[]> resultados = (hoy, ini, fin, g) => Claves(new bsnReportes().reporteResultados(hoy, ini, fin, g, -1, -1)).OrderBy(c => c).ToArray();
                Assert.Equal(new[] { "L1", "L3" }, resultados(false, "", "", -1));
                Assert.Equal(new[] { "L1" }, resultados(true, "", "", -1));
                // The range from today-60 to today-20 covers L3's date, today-40, but not L1's
                // date, today.
                Assert.Equal(new[] { "L3" }, resultados(false, DateTime.Today.AddDays(-60).ToString("dd/MM/yyyy"), DateTime.Today.AddDays(-20).ToString("dd/MM/yyyy"), -1));
                Assert.Equal(new[] { "L3" }, resultados(false, "", "", 4));

                // "consentimiento informado": ordered by grade, group and surname.
                Assert.Equal(new[] { "L1", "L2", "L3" }, Claves(new bsnReportes().reporteConsentimiento(-1, -1, -1)));
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ListaDeResultadosDeLaUnidadPorUltimaCitaOTodas()
        {
            RegistraNiño("M1", null, 0, 5, 1, null);
            // Two appointments 90 days apart, numbered 1 and 2, give the "last appointment" query
            // something to choose between.
            ValoraEnUnidad("CLUES06", "M1", 1, 2, DateTime.Now.AddDays(-90));
            ValoraEnUnidad("CLUES06", "M1", 2, 3, DateTime.Now);

            // reporte_lista_nominal_um: tipo de consulta 1 every appointment, 2 the last one.
            Assert.Equal(new[] { "1", "2" }, new bsnReportes().reporteResultadosUM(false, "", "", -1, -1, -1, 1).Rows.Cast<DataRow>().Select(r => r["cveValoracion"].ToString()).OrderBy(c => c));
            Assert.Equal("2", new bsnReportes().reporteResultadosUM(false, "", "", -1, -1, -1, 2).Rows.Cast<DataRow>().Single()["cveValoracion"].ToString());
            // With the today flag, grade 5 and group 1, only appointment 2, made today, remains.
            Assert.Equal("2", new bsnReportes().reporteResultadosUM(true, "", "", 5, 1, -1, 1).Rows.Cast<DataRow>().Single()["cveValoracion"].ToString());
        }

        // ---- rules ----

        [Fact]
        public void CadaReporteTraeLosDatosQueLaPantallaLeDa()
        {
            // "WHERE 1 = 0" returns the view's columns with no rows, so only the schema is read.
            string[] Columnas(string vista) => bd.Consulta("SELECT * FROM " + vista + " WHERE 1 = 0").Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            // These are columns the screens add to the data beyond those of the views.
            string[] edad = { "edad_años", "edad_meses" }, totales = { "total_niños", "grados_escolares", "grupo_escolares" };
            string[] detalles = Columnas("CRecomendacionesNiño");
            // Boys' and girls' recommendation tables must share columns, so one expected list
            // serves both report files.
            Assert.Equal(detalles, Columnas("CRecomendacionesNiña"));
            var esperados = new Dictionary<string, Dictionary<string, string[]>>();
            foreach (string sufijo in new[] { "niño", "niña" })
            {
                esperados["reporte_resultados_" + sufijo] = new() { ["dortanor"] = Columnas("REPORTE_RESULTADOS_NIÑOS").Concat(edad).ToArray(), ["detalles"] = detalles };
                esperados["reporte_resultados_" + sufijo + "_um"] = new() { ["dortanor"] = Columnas("REPORTE_RESULTADOS_NIÑOS_UM").Concat(edad).ToArray(), ["detalles"] = detalles };
            }
            // The position of "consecutivo" in these lists does not matter, because both sides are
            // sorted ordinally before comparing.
            esperados["reporte_lista_nominal"] = new() { ["dtLista"] = new[] { "consecutivo" }.Concat(Columnas("REPORTE_NOMINAL")).Concat(edad).Concat(totales).ToArray() };
            esperados["reporte_lista_resultados"] = new() { ["resultados"] = Columnas("REPORTE_RESULTADOS").Concat(edad).Append("consecutivo").Concat(totales).ToArray() };
            esperados["reporte_lista_resultados_um"] = new() { ["resultados"] = Columnas("REPORTE_RESULTADOS_UM").Concat(edad).Append("consecutivo").Concat(totales).ToArray() };
            // The UM results report has one data set, checked against REPORTE_RESULTADOS_UM, so
            // the last-appointment view must have exactly the same columns.
            Assert.Equal(Columnas("REPORTE_RESULTADOS_UM"), Columnas("REPORTE_RESULTADOS_UM_ULTIMA_CITA"));
            esperados["reporte_consentimiento"] = new() { ["dtListaConsentimiento"] = new[] { "consecutivo" }.Concat(Columnas("REPORTE_DE_CONSENTIMIENTO")).Concat(totales).ToArray() };

            foreach (var reporte in esperados)
            {
                // The report files are embedded resources in the assembly that contains Niño,
                // named by namespace plus file name.
                string recurso = "wpf_DORTANOR_escolar.Reportes." + reporte.Key + ".rdlc";
                using var flujo = typeof(Niño).Assembly.GetManifestResourceStream(recurso);
                // The resource name is the failure message, so a missing report is named in the
                // output.
                Assert.True(flujo != null, recurso);
                XElement rdl = XDocument.Load(flujo).Root;
                // The namespace is taken from the root element, so the lookups work with whichever
                // RDL schema the file declares.
                XNamespace ns = rdl.Name.Namespace;
                // ToDictionary throws if two data sets share a name; each data set's fields are
                // sorted ordinally for the comparison.
                var conjuntos = rdl.Descendants(ns + "DataSet").ToDictionary(d => (string)d.Attribute("Name"),
                    d => d.Descendants(ns + "DataField").Select(f => f.Value).OrderBy(f => f, StringComparer.Ordinal).ToArray());
                // A report must declare exactly the expected data sets, no more and no fewer.
                Assert.Equal(reporte.Value.Keys.OrderBy(k => k), conjuntos.Keys.OrderBy(k => k));
                foreach (var conjunto in reporte.Value)
                    Assert.Equal(conjunto.Value.OrderBy(f => f, StringComparer.Ordinal), conjuntos[conjunto.Key]);
                // Each data set is laid out in a table of its own.
                Assert.Equal(conjuntos.Keys.OrderBy(k => k), rdl.Descendants(ns + "Tablix").Select(t => t.Element(ns + "DataSetName").Value).OrderBy(k => k));
            }
        }

        [Fact]
        public void LaRecomendacionAuditivaSeClasificaPorLasCuatroRespuestas()
        {
            // obtieneRecomendaciones: any 1 gives 0; all 2 give 2; all -1 give -1; then any 0 gives 1; then any 2 gives 2.
            Niño.getInstance().cveSexo = 0;
            // Tracing the last two cases: "2 0 2 2" has no 1, is not all 2 and contains a 0, so it
            // gives 1; "2 -1 -1 -1" has no 1 and no 0 but contains a 2, so it gives 2.
            foreach (var (respuestas, clase) in new[] { ("1 2 2 2", "0"), ("2 2 2 2", "2"), ("-1 -1 -1 -1", "-1"), ("2 0 2 2", "1"), ("2 -1 -1 -1", "2") })
            {
                // The row is built in memory as text: risk 2, size-for-age 1 and visual class 1,
                // followed by the four hearing answers in column order.
                DataTable dt = new DataTable();
                foreach (string c in new[] { "cveRiesgoValoracion", "BtallaParaEdad", "BcveClasifAgudezaVisual", "cveOidoInfecciones", "cveOidoPreguntas", "cveOidoDeformacion", "cveOidoVolumen" })
                    dt.Columns.Add(c);
                dt.Rows.Add(new object[] { "2", "1", "1" }.Concat(respuestas.Split(' ')).ToArray());
                Assert.Equal(clase, new bsnUnidadSalud().obtieneRecomendaciones(dt).Rows.Cast<DataRow>().Single()["cveRiesgoAuditiva"].ToString());
            }
        }
    }
}
