/*
 * Drives the assessment business classes directly on the class's fixture database. Each test
 * inserts children and earlier assessments with SQL, fills the shared Niño, Escuela and
 * UnidadSalud singletons as the screens do, calls the bsn methods in the screens' order and reads
 * the stored rows back. The constructor resets the singletons and leaves one validated activation
 * row, school ESC01, brigade BRI01, operator OP01 and unit CLU01; Dispose resets the singletons
 * again. Mide reproduces the screens' nutrition classification from the reference tables. Because
 * rows persist across the tests of the class, each test uses its own child keys.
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
    /// The assessment screens (submenu_valoracion_integral … valoracion_agudeza_visual on the school
    /// side, submenu_dx_atencion … valoracion_agudeza_visual_seguimiento at the health unit), through
    /// the business calls each screen makes, in its order.
    /// </summary>
    public class ValoracionesTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// The fixture lives for the whole class, so rows written by earlier tests remain.
        /// </summary>
        private readonly BaseDatos bd;

        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test.
        /// </summary>
        public ValoracionesTests(BaseDatos bd)
        {
            this.bd = bd;
            Niño.reset();
            Escuela.reset();
            UnidadSalud.reset();
            // The hash of every assessment takes the device of the validated activation row.
            bd.Ejecuta("DELETE FROM CJurisdiccionActivador");
            // After the delete, this is the only activation row, so exactly one validated device
            // is present.
            bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, cveDispositivo, validado) VALUES (9, 1, 'DISP-01', '1')");
            Escuela esc = Escuela.getInstance();
            // Assessments are stored and looked up under these school, brigade and operator keys.
            esc.cveEscuela = "ESC01"; esc.cveBrigada = "BRI01"; esc.cveOperador = "OP01";
            UnidadSalud.getInstance().clues = "CLU01";
        }

        public void Dispose()
        {
            Niño.reset();
            Escuela.reset();
            UnidadSalud.reset();
        }

        // ---------- helpers ----------

        /// <summary>A registered child aged años/meses today, linked to a school and/or a unit.</summary>
        private DateTime Alumno(string cve, string nombre, int sexo, int años, int meses, string escuela, string clues = null)
        {
            // Counting back from today by years and then months makes Edad return the same años
            // and meses for this birth date.
            DateTime nac = DateTime.Today.AddYears(-años).AddMonths(-meses);
            // The ear answers are fixed at 2, 0, 2, 2; affiliation '123', group 1, status 1 and a
            // capture date of today are common to every child.
            bd.Ejecuta("INSERT INTO DNiño (cveNiño, nombre, aPaterno, aMaterno, fecNacimiento, cveSexo, curp, numAfiliacion, cveGrupo, " +
                "cveOidoInfecciones, cveOidoPreguntas, cveOidoDeformacion, cveOidoVolumen, cveEstatusSync, fecCaptura) " +
                "VALUES (?, ?, 'PEREZ', 'LOPEZ', ?, ?, ?, '123', 1, 2, 0, 2, 2, 1, ?)", cve, nombre, nac, sexo, "CURP" + cve, DateTime.Today);
            // A null school gives a child linked only to the unit, and a null clues gives one
            // linked only to the school.
            if (escuela != null)
                bd.Ejecuta("INSERT INTO RNiñoEscuela (cveNiño, cveEscuela, cveEstatusSync) VALUES (?, ?, 1)", cve, escuela);
            if (clues != null)
                bd.Ejecuta("INSERT INTO RNiñoUnidadSalud (cveNiño, clues, cveEstatusSync) VALUES (?, ?, 1)", cve, clues);
            return nac;
        }

        /// <summary>The child picked in a search grid, copied into the shared Niño as the screens do.</summary>
        private static Niño Elige(DataRow fila)
        {
            // Copies only the key, names, birth date and sex; every other field keeps what the
            // singleton already held, such as cveGrupo, which one test sets by hand.
            Niño niño = Niño.getInstance();
            niño.cveNino = fila["cveNiño"].ToString();
            niño.nombre = fila["nombre"].ToString();
            niño.aPaterno = fila["aPaterno"].ToString();
            niño.aMaterno = fila["aMaterno"].ToString();
            // fecNac is read as text and parsed with the current culture.
            niño.fecNacimiento = DateTime.Parse(fila["fecNac"].ToString());
            niño.cveSexo = int.Parse(fila["cveSexo"].ToString());
            return niño;
        }

        /// <summary>Age today in whole years and months, as the screens compute it.</summary>
        private static (int años, int meses) Edad(DateTime nac)
        {
            DateTime hoy = DateTime.Now;
            // Years are the difference of calendar years, less one when this year's birthday has
            // not come yet.
            int años = hoy.Year - nac.Year;
            if (hoy.Month < nac.Month || (hoy.Month == nac.Month && hoy.Day < nac.Day)) años--;
            int meses = hoy.Month - nac.Month;
            // Example: born on the 20th of the eighth month, today the 10th of the third month.
            // Months are 3 − 8 = −5, then −6 because the day is earlier, then +12 = 6.
            if (hoy.Day < nac.Day) meses--;
            if (meses < 0) meses += 12;
            return (años, meses);
        }

        /// <summary>
        /// Parses the named column of the first row as text; a null table or an empty table throws
        /// here.
        /// </summary>
        private static double D(DataTable t, string columna) => double.Parse(t.Rows[0][columna].ToString());

        /// <summary>
        /// The nutrition screens' own classification (valoracion_nutricional.calcularSemaforoIMC_ICE,
        /// calcularTallaParaEdad), against the reference rows for the child's age and sex.
        /// </summary>
        private static Valoracion Mide(Niño niño, double peso, double talla, double cc)
        {
            var (años, meses) = Edad(niño.fecNacimiento);
            // The reference rows depend on age and sex; the sex-2 check in the reference test
            // shows an unknown sex yields null, which D would then fail on.
            DataTable imcRef = new bsnValoracion().obtenerValoresDesviacionEstandar(años, meses, niño.cveSexo);
            DataTable tallaRef = new bsnValoracion().obtenerValoresDesviacionEstandarTallaParaEdad(años, meses, niño.cveSexo);
            // BMI is kg/m² and ICE is waist cm over height cm, both to two places. For 30 kg, 1.35
            // m and 60 cm: 30 / 1.8225 = 16.46 and 60 / 135 = 0.44.
            double imc = Math.Round(peso / (talla * talla), 2), ice = Math.Round(cc / (talla * 100), 2);
            // From +2 SD up gives 5, from +1 SD gives 4, from −2 SD gives 3 when ICE exceeds 0.5
            // and 2 otherwise, and anything below −2 SD gives 1.
            int resultado = imc >= D(imcRef, "dosDE") ? 5 : imc >= D(imcRef, "unoDE") ? 4
                : imc >= D(imcRef, "menos_2DE") ? (ice > 0.5 ? 3 : 2) : 1;
            DateTime ahora = DateTime.Now;
            // fecValoracion is cut to the minute and fecCaptura to the second, so both compare
            // equal to what a save stores.
            return new Valoracion
            {
                fecValoracion = new DateTime(ahora.Year, ahora.Month, ahora.Day, ahora.Hour, ahora.Minute, 0),
                peso = peso, talla = talla, cc = cc,
                BtallaParaEdad = talla * 100 < D(tallaRef, "menos_2DE") ? 0 : 1,
                tallaMadre = -1, tallaPadre = -1, tallaBlancoFam = -1, tallaEvalBlancoFam = -1,
                imc = imc, riesgoIMCparaEdad = resultado == 5 ? 4 : resultado == 4 ? 3 : resultado == 1 ? 1 : 2,
                ICE = ice, riesgoICE = ice < 0.5 ? 1 : 2,
                BclasifEdoNutricional = resultado == 2 ? 0 : 1,
                cveResultadoValoracion = resultado,
                cveEstatusSync = 1,
                fecCaptura = new DateTime(ahora.Year, ahora.Month, ahora.Day, ahora.Hour, ahora.Minute, ahora.Second),
            };
        }

        private void ValoracionEscolar(string cve, int cveValoracion, double talla, double imc, int riesgo)
        {
            // fecValoracion is today minus cveValoracion months, so assessment 1 is dated one
            // month back, as the chart check expects.
            bd.Ejecuta("INSERT INTO DValoracion (cveEscuela, cveNiño, cveValoracion, fecValoracion, peso, talla, cc, imc, ICE, cveRiesgoValoracion, cveEstatusSync) " +
                "VALUES ('ESC01', ?, ?, ?, 30, ?, 60, ?, 0.44, ?, 1)", cve, cveValoracion, DateTime.Today.AddMonths(-cveValoracion), talla, imc, riesgo);
        }

        // ---------- jobs ----------

        [Fact]
        public void BuscaAlumnoDeLaEscuelaYListaSusValoraciones()
        {
            Alumno("N-BUS1", "LUIS", 0, 9, 2, "ESC01");
            // LUISA also matches the name but is linked to ESC02, so a search from the current
            // school ESC01 returns only N-BUS1.
            Alumno("N-BUS2", "LUISA", 1, 9, 2, "ESC02");

            // submenu_valoracion_integral.buscarNiñosParaValoracion: the criteria go in the shared Niño.
            Niño niño = Niño.getInstance();
            // The search criteria travel in the shared Niño; empty surnames leave only the name
            // prefix.
            niño.nombre = "LUI"; niño.aPaterno = ""; niño.aMaterno = "";
            DataTable encontrados = new bsnNiño().buscarNiño();
            DataRow fila = Assert.Single(encontrados.Rows.Cast<DataRow>());
            Assert.Equal("N-BUS1", fila["cveNiño"]);
            Assert.Equal(1, int.Parse(fila["cveGrupo"].ToString()));
            Assert.Equal("123", fila["numAfiliacion"].ToString());

            // dataGridBusqueda_SelectionChanged: no assessment yet → a new one.
            Elige(fila);
            // No assessment stored yet, which sends the screen to a new assessment.
            Assert.Equal(0, new bsnValoracion().tieneAlMenosUnaValoracion(niño));

            ValoracionEscolar("N-BUS1", 1, 1.33, 16.9, 2);
            Assert.Equal(1, new bsnValoracion().tieneAlMenosUnaValoracion(niño));
            // resultadoBusquedaValoraciones: the summary grid.
            DataRow resumen = Assert.Single(new bsnValoracion().obtenerResumenValoracion(niño).Rows.Cast<DataRow>());
            Assert.Equal(1, int.Parse(resumen["cveValoracion"].ToString()));
            Assert.Equal(16.9, double.Parse(resumen["dIMC"].ToString()));
            // The row still has status 1, and there is no eye test, so the eye date is empty.
            Assert.Equal("Pendiente", resumen["estatus"]);
            Assert.Equal("", resumen["fecAgudezaVisual"].ToString());
        }

        [Fact]
        public void RegistraYEditaLaValoracionNutricionalEscolar()
        {
            Alumno("N-NUT1", "PEDRO", 0, 10, 0, "ESC01");
            Niño niño = Elige(new bsnNiño().buscarNiño().Rows.Cast<DataRow>().Single(r => (string)r["cveNiño"] == "N-NUT1"));
            // Elige does not copy the group, so it is set here and later read back from the stored
            // assessment.
            niño.cveGrupo = 1;
            niño.nuevaValoracion = true;

            // 30 kg, 1.35 m, waist 60 cm: BMI 16.46 between -2 SD and +1 SD, waist/height 0.44 → green.
            niño.objValoracion = Mide(niño, 30, 1.35, 60);
            Assert.Equal(2, niño.objValoracion.cveResultadoValoracion);
            Assert.Equal(1, niño.objValoracion.BtallaParaEdad);

            // valoracion_nutricional.grabar, new assessment.
            niño.cveValoracion = new bsnValoracion().obtenerConsecutivo(niño);
            // The first assessment of a child gets number 1.
            Assert.Equal(1, niño.cveValoracion);
            // The hash is built from data that includes the device of the validated activation
            // row.
            Assert.Equal(44, new bsnValoracion().generaHashValoracion(niño).Length);
            Assert.True(new bsnValoracion().grabarPrimerParteValoracion(niño));
            // Set as the screen sets it once the first part exists, before the result is handled.
            niño.existePrimerParteValoracion = true;
            bsnValoracion bsnV = new bsnValoracion();
            // No delivered result exists yet, so the result is inserted rather than updated.
            Assert.False(bsnV.existeResultadoParaNiño(niño));
            Assert.True(bsnV.grabarResultadoNiño(niño));

            DataRow guardada = new bsnValoracion().obtenerDatosValoracionNiño(niño).Rows[0];
            // The stored hash and minute-cut date equal the in-memory ones, and the delivered
            // result carries the same date.
            Assert.Equal(niño.objValoracion.hashValoracion, guardada["hashValoracion"]);
            Assert.Equal(niño.objValoracion.fecValoracion, guardada["fecValoracion"]);
            Assert.Equal(16.46, (double)guardada["imc"]);
            Assert.Equal("OP01", guardada["cveOperador"]);
            Assert.Equal(1, guardada["cveGrupo"]);
            DataRow entrega = bd.Consulta("SELECT * FROM DEntregaResultados WHERE cveNiño = 'N-NUT1'").Rows[0];
            Assert.Equal(2, entrega["cveRiesgo"]);
            Assert.Equal(guardada["fecValoracion"], entrega["fecValoracion"]);

            // Edited: 41 kg gives BMI 22.50, at or above +2 SD → red.
            niño.objValoracion = Mide(niño, 41, 1.35, 70);
            Assert.Equal(5, niño.objValoracion.cveResultadoValoracion);
            // The row has never been synced, so the check returns a blank and the status stays 1.
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;
            Assert.True(new bsnValoracion().actualizarPrimerParteValoracion(niño));
            bsnV = new bsnValoracion();
            // Now the result exists, so the update path is taken and DEntregaResultados moves to 5
            // as well.
            Assert.True(bsnV.existeResultadoParaNiño(niño));
            Assert.True(bsnV.actualizarResultadoNiño(niño));

            guardada = new bsnValoracion().obtenerDatosValoracionNiño(niño).Rows[0];
            Assert.Equal(41.0, guardada["peso"]);
            Assert.Equal(5, guardada["cveRiesgoValoracion"]);
            Assert.Equal(5, bd.Consulta("SELECT cveRiesgo FROM DEntregaResultados WHERE cveNiño = 'N-NUT1'").Rows[0][0]);
            // Editing kept number 1, so the next consecutive number is 2.
            Assert.Equal(2, new bsnValoracion().obtenerConsecutivo(niño));
        }

        [Fact]
        public void RegistraLaAgudezaVisualEscolarYLeeElResumen()
        {
            Alumno("N-VIS1", "ANA", 1, 8, 6, "ESC01");
            ValoracionEscolar("N-VIS1", 1, 1.28, 15.9, 2);
            Niño niño = Elige(new bsnNiño().buscarNiño().Rows.Cast<DataRow>().Single(r => (string)r["cveNiño"] == "N-VIS1"));
            // Assessment 1 already exists from ValoracionEscolar, so the eye test updates that
            // row.
            niño.cveValoracion = 1;
            niño.existePrimerParteValoracion = true;

            // Eye combos.
            DataTable ojos = new bsnValoracion().obtenerOpcionesOjos();
            // Options come back ordered by code 1 to 8, so the fourth row is code 4.
            Assert.Equal(Enumerable.Range(1, 8), ojos.Rows.Cast<DataRow>().Select(r => (int)r["cveAgudezaVisual"]));
            Assert.Equal("20/40", ojos.Rows[3]["descripcion"]);
            // No date stored yet: the 15-day rule applies.
            Assert.False(new bsnValoracion().existe_fecha_valoracion_agudeza_visual(niño));

            // btnGrabarSalir_Click: left 1 (normal), right 4 (below normal) → class 0.
            niño.objValoracion = new Valoracion
            {
                fecAgudeza = DateTime.Today.AddHours(10), cveOjoIzq = 1, cveOjoDer = 4, BcveClasifAgudezaVisual = 0,
                resumenAgudezaVisual = "Ojo derecho disminuido", rCveOjoIzq = 1, rCveOjoDer = 2, cveResultadoValoracion = 2, BtallaParaEdad = 1,
            };
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;
            // Only the eye fields are written into the existing row; afterwards its eye date
            // exists.
            Assert.True(new bsnValoracion().actualizarSegundaParteValoracion(niño));
            Assert.True(new bsnValoracion().existe_fecha_valoracion_agudeza_visual(niño));

            DataRow datos = new bsnValoracion().obtenerDatosValoracionNiño(niño).Rows[0];
            Assert.Equal(DateTime.Today.AddHours(10), datos["fecAgudeza"]);
            Assert.Equal(4, datos["cveOjoDer"]);
            Assert.Equal(2, datos["rCveOjoDer"]);
            Assert.Equal("Ojo derecho disminuido", datos["resumenAgudezaVisual"]);
            // The hearing part of the summary: answers 2, 0, 2, 2.
            DataRow oido = new bsnNiño().obtenerDatosNiño(niño).Rows[0];
            // These are the fixed ear answers that Alumno inserts.
            Assert.Equal(new[] { 2, 0, 2, 2 }, new[] { "cveOidoInfecciones", "cveOidoPreguntas", "cveOidoDeformacion", "cveOidoVolumen" }
                .Select(c => int.Parse(oido[c].ToString())));
            // Back in resultadoBusquedaValoraciones.
            DataRow resumen = new bsnValoracion().obtenerResumenValoracion(niño).Rows[0];
            // Codes 1 and 4 show as "20/20" and "20/40", the same texts as the option table.
            Assert.Equal("Disminuida", resumen["agudeza"]);
            Assert.Equal("20/20", resumen["izquierdo"]);
            Assert.Equal("20/40", resumen["derecho"]);
        }

        [Fact]
        public void BuscaNiñoParaSeguimientoYListaSusValoracionesEscolaresYDeUnidad()
        {
            // Gives obtenerDatosEscuela a school name to return for ESC07.
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre) VALUES ('ESC07', 'PRIMARIA BENITO JUAREZ')");
            Alumno("N-SEG1", "MARTA", 1, 9, 0, "ESC07");
            // MARTIN has no school and only the CLU01 link; MARTA's school is not the current one.
            Alumno("N-SEG2", "MARTIN", 0, 7, 3, null, "CLU01");
            ValoracionEscolar("N-SEG1", 1, 1.30, 21.0, 4);
            // A unit measurement for N-SEG1 at CLU01, even though she has no RNiñoUnidadSalud
            // link.
            bd.Ejecuta("INSERT INTO DValoracionSeguimientoMediciones (clues, cveNiño, cveValoracion, fecValoracion, imc, ICE, cveRiesgoValoracion, cveEstatusSync) " +
                "VALUES ('CLU01', 'N-SEG1', 1, ?, 20.5, 0.47, 4, 1)", DateTime.Today);

            // submenu_dx_atencion.buscarNiñosSeguimiento(1): school children and unit-only children, merged.
            Niño niño = Niño.getInstance();
            niño.nombre = "MART"; niño.aPaterno = ""; niño.aMaterno = "";
            DataTable escuela = new bsnUnidadSalud().buscarNiñoParaSeguimiento(1);
            DataTable unidad = new bsnUnidadSalud().buscarNiñoParaSeguimiento_um(1);
            // Adds the unit-only search results to the school results, as the screen does before
            // filling one grid.
            escuela.Merge(unidad);
            // The lower-case "cveniño" still finds the column, because DataRow column lookup falls
            // back to a case-insensitive match.
            Assert.Equal(new[] { "N-SEG1", "N-SEG2" }, escuela.Rows.Cast<DataRow>().Select(r => r["cveniño"].ToString()).OrderBy(c => c));
            DataRow deEscuela = escuela.Rows.Cast<DataRow>().Single(r => (string)r["cveNiño"] == "N-SEG1");
            Assert.Equal("ESC07", deEscuela["cveEscuela"].ToString());
            // The unit-only child has no school, so the column reads empty.
            Assert.Equal("", escuela.Rows.Cast<DataRow>().Single(r => (string)r["cveNiño"] == "N-SEG2")["cveEscuela"].ToString());
            Assert.Equal(DateTime.Today, DateTime.Parse(deEscuela["fecCaptura"].ToString()));

            // resultadoBusquedaValoraciones_UM.
            Elige(deEscuela);
            // The name comes through the child's school link, ESC07.
            Assert.Equal("PRIMARIA BENITO JUAREZ", new bsnUnidadSalud().obtenerDatosEscuela(niño));
            DataRow enEscuela = Assert.Single(new bsnValoracion().obtenerResumenValoracion(niño).Rows.Cast<DataRow>());
            Assert.Equal("4", enEscuela["cveRiesgoValoracion"].ToString());
            // The unit summary lists the measurement inserted above, with its BMI as dIMC.
            DataRow enUnidad = Assert.Single(new bsnValoracion().obtenerResumenValoracionUnidadSalud(niño).Rows.Cast<DataRow>());
            Assert.Equal(1, int.Parse(enUnidad["cveValoracion"].ToString()));
            Assert.Equal("4", enUnidad["cveRiesgoValoracion"].ToString());
            Assert.Equal(20.5, double.Parse(enUnidad["dIMC"].ToString()));
        }

        [Fact]
        public void RegistraYEditaLosHabitosSaludables()
        {
            Alumno("N-HAB1", "JUAN", 0, 11, 4, null, "CLU01");
            Niño niño = Niño.getInstance();
            niño.cveNino = "N-HAB1";
            // A new follow-up with no first part yet, which routes the save to the insert calls.
            niño.nuevaValoracion = true;
            niño.existePrimerParteValoracion = false;

            // The combos.
            Assert.Equal(5, new bsnValoracion().obtieneOpcionesNumeroDeVeces().Rows.Count);
            Assert.Equal(4, new bsnValoracion().obtieneOpcionesNumeroDeHrs().Rows.Count);
            DataTable vasos = new bsnValoracion().obtieneOpcionesNumeroDeVasos();
            Assert.Equal("1 a 2 vasos", vasos.Rows.Cast<DataRow>().Single(r => (int)r["cveOpcion"] == 2)["descripcion"]);

            // seguimiento_habitos_saludables.grabar, new follow-up.
            niño.objValoracion = new Valoracion
            {
                fecValoracion = DateTime.Today.AddHours(9), cveComeFrutas = 5, cveComeVerduras = 3, cveComeCasa = 5, cveBebidasDulces = 2,
                cveBebeAgua = 3, cveComeChatarra = 2, cveHrsTelevision = 3, cveHrsActividadFis = -1,
                cveEstatusSync = 1, fecCaptura = DateTime.Today.AddHours(9),
            };
            // Creates the assessment row before the habits are written; afterwards cveValoracion
            // on the child is 1.
            Assert.True(new bsnValoracion().grabarPrimerParteValoracionDesdeHabitos(niño));
            Assert.True(new bsnUnidadSalud().grabarHabitosNiño(niño));
            niño.existePrimerParteValoracion = true;
            Assert.Equal(1, niño.cveValoracion);

            // Opened again: the answers come back.
            DataRow habitos = new bsnUnidadSalud().obtenerDatosValoracionHabitos(niño).Rows[0];
            Assert.Equal(DateTime.Today.AddHours(9), habitos["fecCaptura"]);
            Assert.Equal(5, habitos["cveComeFrutas"]);
            // A -1 answer is stored as given.
            Assert.Equal(-1, habitos["cveHrsActividadFis"]);
            // Returns a blank for a follow-up that has never been synced.
            Assert.Equal("", new bsnUnidadSalud().verificarEstatusSincronizacion(niño));
            // The follow-up row carries a hash of the same length as the school assessment's.
            Assert.Equal(44, bd.Consulta("SELECT hashValoracion FROM DValoracionSeguimiento WHERE cveNiño = 'N-HAB1'").Rows[0][0].ToString().Length);

            // Edited.
            niño.objValoracion.cveHrsActividadFis = 4;
            niño.objValoracion.cveComeChatarra = 1;
            // Still never synced, so the status stays 1.
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;
            Assert.True(new bsnValoracion().actualizarHabitosNiño(niño));
            habitos = new bsnUnidadSalud().obtenerDatosValoracionHabitos(niño).Rows[0];
            Assert.Equal(4, habitos["cveHrsActividadFis"]);
            Assert.Equal(1, habitos["cveComeChatarra"]);
        }

        [Fact]
        public void RegistraSignosVitalesYLaboratorioYAlSalirSinNutricionBorraElSeguimiento()
        {
            DateTime nac = Alumno("N-LAB1", "RAUL", 0, 10, 0, "ESC01", "CLU01");
            ValoracionEscolar("N-LAB1", 1, 1.35, 16.5, 2);
            Niño niño = Niño.getInstance();
            // Sets only what the lab flow reads: key, birth date and sex.
            niño.cveNino = "N-LAB1"; niño.fecNacimiento = nac; niño.cveSexo = 0;
            niño.objValoracion = new Valoracion { fecValoracion = DateTime.Today.AddHours(9), cveEstatusSync = 1, fecCaptura = DateTime.Today };
            // Habits with no answers are enough to create the follow-up row that the lab screen
            // loads.
            Assert.True(new bsnUnidadSalud().grabarHabitosNiño(niño));

            // seguimiento_laboratorio loads the follow-up: every vital and lab value is still -1.
            DataRow lab = new bsnValoracion().obtenerDatosSeguimientoLaboratorio(niño).Rows[0];
            Assert.Equal(DateTime.Today.AddHours(9), DateTime.Parse(lab["fecvaloracion"].ToString()));
            // The lab date is empty and every vital and lab value holds -1.
            Assert.Equal("", lab["fecEstudioLaboratorio"].ToString());
            Assert.Equal(-1, int.Parse(lab["sistolica"].ToString()));
            Assert.Equal(-1, double.Parse(lab["hemoglobina"].ToString()));

            // calcularSemaforoPresionArterial: no unit height yet, so the school's 1.35 m; in the
            // height-for-age band up to the median → the P50 height column of the 90th percentile row.
            double tallaUnidad = new bsnUnidadSalud().ultimaTallaUnidad(niño);
            // No unit measurement exists, so the unit height reads -1.
            Assert.Equal(-1, tallaUnidad);
            // A unit height above 1 m is used in cm; otherwise the school's last height is used,
            // here 1.35 m, giving 135 cm.
            double talla = tallaUnidad > 1 ? tallaUnidad * 100 : new bsnUnidadSalud().ultimaTallaEscuela(niño) * 100;
            var (años, meses) = Edad(nac);
            DataTable tallaRef = new bsnValoracion().obtenerValoresDesviacionEstandarTallaParaEdad(años, meses, 0);
            // 135 cm falls in the band above −1 SD and up to the median of height for age, which
            // selects height percentile 50.
            Assert.True(talla > D(tallaRef, "menos_1DE") && talla <= D(tallaRef, "mediana"));
            // Arguments are age, height percentile and sex; columns 1 and 2 of the first row hold
            // the systolic and diastolic limits.
            DataTable percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 50, 0);
            // Fourth Report 2004, boys of 10 at the 90th percentile, height P50: 115/75.
            Assert.Equal(new[] { 115, 75 }, new[] { int.Parse(percentil.Rows[0][1].ToString()), int.Parse(percentil.Rows[0][2].ToString()) });

            // grabar: 118/70 reaches the systolic limit → red (0).
            niño.objValoracion = new Valoracion
            {
                fecEstudioLaboratorio = DateTime.Today.AddDays(-10).AddHours(8), frecuenciaCardiaca = 80, rFrecuenciaCardiaca = 1,
                frecuenciaRespiratoria = 18, rFrecuenciaRespiratoria = 1, temperatura = 36.5, rTemperatura = 1,
                sistolica = 118, diastolica = 70, rPresionArterial = 0, cTotal = 150, cLDL = 90, cHDL = 50, trigliceridos = 120,
                creatinina = 0.6, glucemia = 88, hemoglobina = 13.2, recomendaciones = "Dieta balanceada",
            };
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacion(niño)) ? 1 : 3;
            // Writes the vitals, labs and recommendations into the follow-up row created by
            // grabarHabitosNiño.
            Assert.True(new bsnUnidadSalud().actualizarSeguimientoValoracion(niño));
            lab = new bsnValoracion().obtenerDatosSeguimientoLaboratorio(niño).Rows[0];
            Assert.Equal(DateTime.Today.AddDays(-10).AddHours(8), lab["fecEstudioLaboratorio"]);
            Assert.Equal(118, int.Parse(lab["sistolica"].ToString()));
            Assert.Equal(0, int.Parse(lab["rPresionArterial"].ToString()));
            Assert.Equal(13.2, double.Parse(lab["hemoglobina"].ToString()));
            Assert.Equal("Dieta balanceada", lab["recomendaciones"]);

            // btnCancelarSalir_Click: no nutrition record → the follow-up goes.
            Assert.False(new bsnUnidadSalud().existeValoracionNutricional(niño));
            // Without a nutrition measurement the cancel path deletes the follow-up, and the lab
            // query then returns no rows.
            Assert.True(new bsnUnidadSalud().eliminaDValoracionSeguimiento(niño));
            Assert.Equal(0, new bsnValoracion().obtenerDatosSeguimientoLaboratorio(niño).Rows.Count);
        }

        [Fact]
        public void RegistraNutricionYAgudezaEnLaUnidadYLeeElHistoricoDeLasGraficas()
        {
            // A girl of 8 years 6 months, linked to ESC01 and CLU01, with one school assessment at
            // 1.24 m.
            DateTime nac = Alumno("N-UMN1", "SOFIA", 1, 8, 6, "ESC01", "CLU01");
            ValoracionEscolar("N-UMN1", 1, 1.24, 15.2, 2);
            Niño niño = Niño.getInstance();
            niño.cveNino = "N-UMN1"; niño.fecNacimiento = nac; niño.cveSexo = 1;
            niño.objValoracion = new Valoracion { fecValoracion = DateTime.Today.AddHours(9), cveEstatusSync = 1, fecCaptura = DateTime.Today };
            Assert.True(new bsnUnidadSalud().grabarHabitosNiño(niño));

            // valoracion_nutricional_seguimiento.grabar, first time: 25 kg, 1.30 m, waist 55 cm → green.
            Valoracion medida = Mide(niño, 25, 1.30, 55);
            // 25 / 1.69 = 14.79 and 55 / 130 = 0.42, both within the green range.
            Assert.Equal(2, medida.cveResultadoValoracion);
            medida.fecProximaCita = DateTime.Today.AddYears(1);
            niño.objValoracion = medida;
            // No measurement yet, so the first save takes the insert path; the second save finds
            // the row and updates it instead.
            Assert.False(new bsnUnidadSalud().existeDatosValoracion(niño));
            Assert.True(new bsnUnidadSalud().grabarPrimerParteValoracion(niño));
            Assert.False(new bsnUnidadSalud().existeResultadoParaNiño(niño));
            Assert.True(new bsnUnidadSalud().grabarResultadoNiño(niño));
            DataRow medicion = new bsnUnidadSalud().obtenerDatosValoracionNiño(niño).Rows[0];
            Assert.Equal("CLU01", medicion["clues"]);
            Assert.Equal(DateTime.Today.AddYears(1), medicion["fecProximaCita"]);
            // From now on the lab screen takes the unit's height.
            Assert.Equal(1.30, new bsnUnidadSalud().ultimaTallaUnidad(niño));
            DataRow entrega = bd.Consulta("SELECT * FROM DEntregaResultadosUM WHERE cveNiño = 'N-UMN1'").Rows[0];
            Assert.Equal(medicion["fecValoracion"], entrega["fecValoracion"]);
            Assert.Equal(2, entrega["cveRiesgo"]);

            // Saved again with 34 kg (BMI 20.12, +1 SD to +2 SD → 4): the same row is updated.
            niño.objValoracion = Mide(niño, 34, 1.30, 62);
            // 34 / 1.69 = 20.12 and 62 / 130 = 0.48.
            Assert.Equal(4, niño.objValoracion.cveResultadoValoracion);
            niño.objValoracion.fecProximaCita = DateTime.Today.AddMonths(1);
            Assert.True(new bsnUnidadSalud().existeDatosValoracion(niño));
            // The measurement row's status is checked with verificarEstatusSincronizacionVal; the
            // eye part uses verificarEstatusSincronizacion.
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacionVal(niño)) ? 1 : 3;
            Assert.True(new bsnUnidadSalud().actualizarPrimerParteValoracion(niño));
            Assert.True(new bsnUnidadSalud().existeResultadoParaNiño(niño));
            Assert.True(new bsnUnidadSalud().actualizarResultadoNiño(niño));
            Assert.Equal(4, bd.Consulta("SELECT cveRiesgo FROM DEntregaResultadosUM WHERE cveNiño = 'N-UMN1'").Rows[0][0]);

            // valoracion_agudeza_visual_seguimiento.btnGrabarSalir_Click.
            niño.objValoracion.fecAgudeza = DateTime.Today.AddHours(11);
            niño.objValoracion.cveOjoIzq = 2; niño.objValoracion.cveOjoDer = 2; niño.objValoracion.BcveClasifAgudezaVisual = 1;
            niño.objValoracion.rCveOjoIzq = 1; niño.objValoracion.rCveOjoDer = 1; niño.objValoracion.resumenAgudezaVisual = "Normal";
            niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacion(niño)) ? 1 : 3;
            // Adds the eye fields to the same measurement row; the weight and next appointment set
            // earlier stay as they were.
            Assert.True(new bsnUnidadSalud().actualizarSegundaParteValoracion(niño));
            medicion = new bsnUnidadSalud().obtenerDatosValoracionNiño(niño).Rows[0];
            Assert.Equal(34.0, medicion["peso"]);
            Assert.Equal(DateTime.Today.AddMonths(1), medicion["fecProximaCita"]);
            Assert.Equal(1, medicion["BcveClasifAgudezaVisual"]);
            Assert.Equal("Normal", new bsnValoracion().obtenerResumenValoracionUnidadSalud(niño).Rows[0]["agudeza"]);

            // The charts: BMI (CDFViewModel) and height for age (btnVerGraficaTallaEdad_Click).
            Assert.Equal(15.2, double.Parse(new bsnValoracion().obtenerHistorico("N-UMN1").Rows[0]["imc"].ToString()));
            // The school history's first row keeps the school BMI; the unit history shows the
            // updated 20.12.
            Assert.Equal(20.12, double.Parse(new bsnUnidadSalud().obtenerHistorico("N-UMN1").Rows[0]["imc"].ToString()));
            // These two chart reads take no child key; their first rows are checked against
            // N-UMN1's heights and dates.
            DataRow enEscuela = new bsnUnidadSalud().obtenerDatosHistoricosEscuela().Rows[0];
            DataRow enUnidad = new bsnUnidadSalud().obtenerDatosUM_talla().Rows[0];
            // Heights are stored in metres and converted to cm for the chart.
            Assert.Equal(124.0, Math.Round(double.Parse(enEscuela["talla"].ToString()) * 100, 2));
            Assert.Equal(130.0, Math.Round(double.Parse(enUnidad["talla"].ToString()) * 100, 2));
            Assert.Equal(nac, DateTime.Parse(enUnidad["fecNacimiento"].ToString()));
            // One month back, the date ValoracionEscolar gives assessment 1.
            Assert.Equal(DateTime.Today.AddMonths(-1), DateTime.Parse(enEscuela["fecValoracion"].ToString()));
        }

        // ---------- rules these jobs rest on ----------

        [Fact]
        public void LasFilasDeReferenciaSonLasDeLaOMS2007PorSexo()
        {
            bsnValoracion bsnV = new bsnValoracion();
            // Boy (cveSexo 0), 10 years 0 months: BMI -2 SD 13.7, median 16.4; height -2 SD
            // M(1+LSz)^(1/L) = 137.7795(1 - 2·0.04391) = 125.03 cm.
            DataTable imcNiño = bsnV.obtenerValoresDesviacionEstandar(10, 0, 0);
            // The stored reference values are rounded to one decimal before comparing.
            Assert.Equal(13.7, Math.Round(D(imcNiño, "menos_2DE"), 1));
            Assert.Equal(16.4, Math.Round(D(imcNiño, "mediana"), 1));
            // The third argument makes Assert compare both values rounded to two decimals.
            Assert.Equal(125.03, D(bsnV.obtenerValoresDesviacionEstandarTallaParaEdad(10, 0, 0), "menos_2DE"), 2);
            // Girl (cveSexo 1), 8 years 6 months (102 months: L -1.2506, M 15.8738, S 0.1176 for BMI;
            // L 1, M 129.4975, S 0.04599 for height): BMI -2 SD 13.00, height -2 SD 117.58 cm.
            Assert.Equal(13.00, D(bsnV.obtenerValoresDesviacionEstandar(8, 6, 1), "menos_2DE"), 2);
            DataTable tallaNiña = bsnV.obtenerValoresDesviacionEstandarTallaParaEdad(8, 6, 1);
            Assert.Equal(117.58, D(tallaNiña, "menos_2DE"), 2);
            Assert.Equal(129.50, D(tallaNiña, "mediana"), 2);
            // Blood pressure, girls of 8 at the 90th percentile, height P90: 114/74.
            DataTable pa = new bsnUnidadSalud().obtienePercentilesPA(8, 90, 1);
            // Columns 1 and 2 again hold the systolic and diastolic limits.
            Assert.Equal(new[] { 114, 74 }, new[] { (int)pa.Rows[0][1], (int)pa.Rows[0][2] });
            // Any other sex code reads no table.
            Assert.Null(bsnV.obtenerValoresDesviacionEstandar(10, 0, 2));
        }

        [Fact]
        public void SinDispositivoActivadoNoSeGrabaLaValoracion()
        {
            Alumno("N-ACT1", "LEO", 0, 9, 0, "ESC01");
            Niño niño = Niño.getInstance();
            // A birth date is needed here because Mide looks up the reference rows by age.
            niño.cveNino = "N-ACT1"; niño.fecNacimiento = DateTime.Today.AddYears(-9);
            niño.objValoracion = Mide(niño, 28, 1.30, 58);
            niño.cveValoracion = new bsnValoracion().obtenerConsecutivo(niño);
            // Leaves no validated activation row.
            bd.Ejecuta("UPDATE CJurisdiccionActivador SET validado = '0'");

            // Without a validated device, neither save succeeds and no assessment is counted.
            Assert.False(new bsnValoracion().grabarPrimerParteValoracion(niño));
            Assert.False(new bsnUnidadSalud().grabarHabitosNiño(niño));
            Assert.Equal(0, new bsnValoracion().tieneAlMenosUnaValoracion(niño));
        }

        [Fact]
        public void UnaValoracionSincronizadaSeMarcaEditadaYElResultadoEsDeLaEscuelaActual()
        {
            Alumno("N-SYN1", "IVAN", 0, 10, 0, "ESC01");
            ValoracionEscolar("N-SYN1", 1, 1.35, 16.5, 2);
            Niño niño = Niño.getInstance();
            niño.cveNino = "N-SYN1"; niño.cveValoracion = 1; niño.fecNacimiento = DateTime.Today.AddYears(-10);
            niño.objValoracion = Mide(niño, 30, 1.35, 60);
            // Writes the delivered result under the current school, ESC01.
            Assert.True(new bsnValoracion().grabarResultadoNiño(niño));

            // Synced: the status reads 10 (read-only screens) and a later save is marked 3.
            bd.Ejecuta("UPDATE DValoracion SET cveEstatusSync = 10, fecSincronizacion = ? WHERE cveNiño = 'N-SYN1'", DateTime.Today);
            // With status 10 the status check returns 10, the string check is non-empty and the
            // summary reads "Sincronizado".
            Assert.Equal(10, new bsnValoracion().verificarEstatusSincronizacionPorEstatus(niño));
            Assert.False(string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)));
            Assert.Equal("Sincronizado", new bsnValoracion().obtenerResumenValoracion(niño).Rows[0]["estatus"]);

            // The delivered result is looked up under the current school only.
            Assert.True(new bsnValoracion().existeResultadoParaNiño(niño));
            // The same child and assessment under another current school: the result lookup finds
            // nothing.
            Escuela.getInstance().cveEscuela = "ESC02";
            Assert.False(new bsnValoracion().existeResultadoParaNiño(niño));
        }
    }
}
