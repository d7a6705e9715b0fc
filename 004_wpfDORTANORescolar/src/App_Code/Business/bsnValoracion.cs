/*
 * Reads and writes a child's nutritional screening records through OLE DB: the reference rows for
 * BMI and height for age by sex, option catalogs, the DValoracion screening row, its
 * DValoracionSeguimiento follow-up row and the DEntregaResultados results row. Each query method
 * rebuilds its SQL text in consulta, fills parametersOleDb in placeholder order and runs it on a
 * fresh DataConexion. Most methods wrap this in try/catch and signal failure with null, false or
 * an earlier table, while several count, key and status lookups let exceptions reach the caller. A
 * screening is keyed by child and screening key. obtenerConsecutivo yields the next key,
 * grabarPrimerParteValoracion inserts the row with a hash from generaHashValoracion, and the
 * update methods then change that row or its follow-up and results rows, which must already exist
 * for an UPDATE to change anything.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Security.Cryptography;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows;
using System.Windows.Controls;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    /// <summary>
    /// Inherits datacon, parametersOleDb and sqlDT from bsn. Every query method reassigns datacon,
    /// consulta and parametersOleDb before running, so no text or parameters from an earlier call
    /// reach the next one. sqlDT is replaced only when a query that writes to it succeeds.
    /// </summary>
    class bsnValoracion : bsn
    {
        private StringBuilder consulta;
        /// <summary>
        /// School context supplying cveEscuela, cveBrigada and cveOperador for inserts and result
        /// matching. The instance is fetched once, when this object is constructed, and its
        /// properties are read at each call.
        /// </summary>
        Escuela esc = Escuela.getInstance();

        public bsnValoracion()
        {

        }

        /// <summary>
        /// Looks up the BMI-for-age reference row for an exact age split into whole years and extra
        /// months; for example, 7 years 4 months is sent as años = 7 and meses = 4. Returns null if
        /// the query throws.
        /// </summary>
        internal System.Data.DataTable obtenerValoresDesviacionEstandar(int edadAnos, int edadMeses, int cveSexo)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                // cveSexo 1 selects the female table and 0 selects the male table. Both tables use
                // the same años and meses columns, so the WHERE clause that follows serves either
                // one.
                if (cveSexo == 1)
                {
                    consulta.Append("SELECT * FROM R_IMC_EDAD_MUJER_5_19_AÑOS ");
                }
                else if (cveSexo == 0)
                {
                    consulta.Append("SELECT * FROM R_IMC_EDAD_HOMBRE_5_19_AÑOS ");
                }
                consulta.Append("WHERE años = @años and meses = @meses ");

                // OLE DB commands bind parameters by position, so each array in this class is
                // filled in the same order as the placeholders appear in its SQL text.
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@años", edadAnos);
                parametersOleDb[1] = new OleDbParameter("@meses", edadMeses);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {
                // The message is read and discarded. Callers learn of the failure only through the
                // null return.
                e.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Reads laboratory follow-up data for one screening, identified by both the child key and
        /// the screening key held on the Niño object.
        /// </summary>
        internal DataTable obtenerDatosSeguimientoLaboratorio(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM OBTIENE_DATOS_LABORATORIO ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Only cveNiño filters this query, so it returns summary rows for every screening of the
        /// child. obtenerResumenValoracion below follows the same pattern against the other summary
        /// source.
        /// </summary>
        internal DataTable obtenerResumenValoracionUnidadSalud(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM OBTIENE_RESUMEN_VALORACIONES_UM ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return null;
            }
        }

        internal DataTable obtenerResumenValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM OBTIENE_RESUMEN_VALORACIONES ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Loads an option list from a catalog query with no parameters. The return sits after the
        /// catch, so a failed query returns whatever sqlDT already held: the table from the last
        /// successful query on this instance, or the field's starting value.
        /// </summary>
        internal DataTable obtieneOpcionesNumeroDeVasos()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_OPCIONES_NUMERO_VASOS");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same pattern as obtieneOpcionesNumeroDeVasos, including the fallback to the previous
        /// sqlDT on failure.
        /// </summary>
        internal DataTable obtieneOpcionesNumeroDeHrs()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_OPCIONES_NUMERO_HRS");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same pattern as obtieneOpcionesNumeroDeVasos, including the fallback to the previous
        /// sqlDT on failure.
        /// </summary>
        internal DataTable obtieneOpcionesNumeroDeVeces()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_OPCIONES_NUMERO_VECES");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns the DValoracion rows that match both the child key and the screening key, which
        /// is the single screening row when that pair is unique.
        /// </summary>
        internal DataTable obtenerDatosValoracionNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM DVALORACION ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Overwrites vital signs, lab values and recommendations on the DValoracionSeguimiento row
        /// for this child and screening. An UPDATE that matches no row raises no error, so the
        /// method still returns true in that case; it returns false only when an exception is
        /// thrown.
        /// </summary>
        internal bool actualizarSeguimientoValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DValoracionSeguimiento ");
                consulta.Append("SET frecuenciaCardiaca = @frecuenciaCardiaca, frecuenciaRespiratoria = @frecuenciaRespiratoria, ");
                consulta.Append("temperatura = @temperatura, sistolica = @sistolica,  diastolica = @diastolica, cveS_TA = @cveS_TA, ");
                consulta.Append("cTotal = @cTotal, cLDL = @cLDL, cHDL = @cHDL, trigliceridos = @trigliceridos, creatinina = @creatinina, ");
                consulta.Append("glucemia = @glucemia, Banemia = @Banemia, recomendaciones = @recomendaciones ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[16];
                parametersOleDb[0] = new OleDbParameter("@frecuenciaCardiaca", niño.objValoracion.frecuenciaCardiaca);
                parametersOleDb[1] = new OleDbParameter("@frecuenciaRespiratoria", niño.objValoracion.frecuenciaRespiratoria);
                parametersOleDb[2] = new OleDbParameter("@temperatura", niño.objValoracion.temperatura);
                parametersOleDb[3] = new OleDbParameter("@sistolica", niño.objValoracion.sistolica);
                parametersOleDb[4] = new OleDbParameter("@diastolica", niño.objValoracion.diastolica);
                // The cveS_TA column takes rPresionArterial from the entity. The names differ, but
                // the value sits in the array position of that placeholder.
                parametersOleDb[5] = new OleDbParameter("@cveS_TA", niño.objValoracion.rPresionArterial);
                parametersOleDb[6] = new OleDbParameter("@cTotal", niño.objValoracion.cTotal);
                parametersOleDb[7] = new OleDbParameter("@cLDL", niño.objValoracion.cLDL);
                parametersOleDb[8] = new OleDbParameter("@cHDL", niño.objValoracion.cHDL);
                parametersOleDb[9] = new OleDbParameter("@trigliceridos", niño.objValoracion.trigliceridos);
                parametersOleDb[10] = new OleDbParameter("@creatinina", niño.objValoracion.creatinina);
                parametersOleDb[11] = new OleDbParameter("@glucemia", niño.objValoracion.glucemia);
                parametersOleDb[12] = new OleDbParameter("@Banemia", niño.objValoracion.Banemia);
                parametersOleDb[13] = new OleDbParameter("@recomendaciones", niño.objValoracion.recomendaciones);
                parametersOleDb[14] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[15] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Builds the child's BMI history: one row per screening, with the birth date alongside,
        /// ordered from the oldest to the newest screening date.
        /// </summary>
        internal System.Data.DataTable obtenerHistorico(string cveNiño)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT N.cveNiño, N.fecNacimiento, V.cveValoracion, V.fecValoracion, v.imc ");
                consulta.Append("FROM DNiño N INNER JOIN DValoracion V on N.cveNiño = V.cveNiño ");
                consulta.Append("WHERE N.cveNiño = @cveNiño ");
                consulta.Append("ORDER BY V.fecValoracion asc ");

                parametersOleDb = new OleDbParameter[1];
                // A null key is sent as DBNull. An SQL equality test against NULL is never true,
                // so the result is an empty table rather than an exception.
                parametersOleDb[0] = new OleDbParameter("@cveNiño", (object)cveNiño ?? DBNull.Value);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception e)
            {

                e.Message.ToString();
            }
            // On failure this returns the previous sqlDT, as the option-list methods do.
            return sqlDT;
        }

        /// <summary>
        /// Loads the eye options used by the visual acuity section, with the same fallback to the
        /// previous sqlDT on failure.
        /// </summary>
        internal DataTable obtenerOpcionesOjos()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT * FROM OBTIENE_OPCIONES_OJO ");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception e)
            {

                e.Message.ToString();
            }

            return sqlDT;
        }

        /// <summary>
        /// Computes the next screening key for the child as the current maximum plus one. There is
        /// no try/catch here, so a database failure propagates to the caller.
        /// </summary>
        internal int obtenerConsecutivo(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            int consecutivo;
            consulta.Append("SELECT MAX(cveValoracion) AS maxcveCita FROM DValoracion WHERE cveNiño = @cveNiño");

            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            // MAX over no rows yields NULL, which becomes an empty string, so a child with no
            // screenings starts at 1. With stored keys 1, 2 and 3, the result is 4.
            if (string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()))
                consecutivo = 1;
            else
                consecutivo = Convert.ToInt32(sqlDT.Rows[0][0].ToString()) + 1;

            return consecutivo;
        }

        /// <summary>
        /// Returns the raw number of screenings for the child. niñoTieneAlMenosUnaValoracion runs
        /// the same kind of count but returns a bool.
        /// </summary>
        internal int tieneAlMenosUnaValoracion(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("SELECT count(cvevaloracion) FROM DValoracion WHERE cveNiño = @cveNiño");

            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            // An aggregate with no GROUP BY always returns exactly one row, so Rows[0] exists. The
            // value goes through ToString before it is converted.
            Int32 numValoraciones = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            return numValoraciones;
        }

        /// <summary>
        /// Inserts the first part of a screening as a new DValoracion row. This covers the
        /// anthropometry, the family height targets, and BMI and the waist-height index with their
        /// risk classes, and the row is stamped with the school, brigade and operator from esc.
        /// </summary>
        internal bool grabarPrimerParteValoracion(Niño niño)
        {
            try
            {
                // The hash is generated and stored on the entity before the insert, so the entity
                // carries the new hash even if the insert then fails.
                niño.objValoracion.hashValoracion = generaHashValoracion(niño);
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO DValoracion (cveEscuela, cveBrigada, cveOperador, cveNiño, cveValoracion, ");
                consulta.Append("hashValoracion, fecValoracion, peso, talla, cc, BtallaParaEdad, ");
                consulta.Append("tallaMadre, tallaPadre, tallaBlancoFam, tallaEvalBlancoFam, ");
                consulta.Append("imc, riesgoIMCparaEdad, ICE, riesgoICE, BclasifEdoNutricional, ");
                consulta.Append("cveRiesgoValoracion, cveEstatusSync, fecCaptura, fecActualizacion, cveGrupo) ");

                consulta.Append("VALUES(@cveEscuela, @cveBrigada, @cveOperador, @cveNiño, @cveValoracion, ");
                consulta.Append("@hashValoracion, @fecValoracion, @peso, @talla, @cc, @BtallaParaEdad, ");
                consulta.Append("@tallaMadre, @tallaPadre, @tallaBlancoFam, @tallaEvalBlancoFam, ");
                consulta.Append("@imc, @riesgoIMCparaEdad, @ICE, @riesgoICE, @BclasifEdoNutricional, ");
                consulta.Append("@cveRiesgoValoracion, @cveEstatusSync, @fecCaptura, @fecActualizacion, @cveGrupo) ");

                parametersOleDb = new OleDbParameter[25];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", esc.cveBrigada);
                parametersOleDb[2] = new OleDbParameter("@cveOperador", esc.cveOperador);
                parametersOleDb[3] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[4] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                parametersOleDb[5] = new OleDbParameter("@hashConsulta", niño.objValoracion.hashValoracion);
                // Dates are sent as text, in the form two-digit day, two-digit month, four-digit
                // year and 24-hour time with seconds, rather than as DateTime values.
                parametersOleDb[6] = new OleDbParameter("@fecValoracion", niño.objValoracion.fecValoracion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[7] = new OleDbParameter("@peso", niño.objValoracion.peso);
                parametersOleDb[8] = new OleDbParameter("@talla", niño.objValoracion.talla);
                parametersOleDb[9] = new OleDbParameter("@cc", niño.objValoracion.cc);
                parametersOleDb[10] = new OleDbParameter("@BtallaParaEdad", niño.objValoracion.BtallaParaEdad);
                parametersOleDb[11] = new OleDbParameter("@tallaMadre", niño.objValoracion.tallaMadre);
                parametersOleDb[12] = new OleDbParameter("@tallaPadre", niño.objValoracion.tallaPadre);
                parametersOleDb[13] = new OleDbParameter("@tallaBlancoFam", niño.objValoracion.tallaBlancoFam);
                parametersOleDb[14] = new OleDbParameter("@tallaEvalBlancoFam", niño.objValoracion.tallaEvalBlancoFam);
                parametersOleDb[15] = new OleDbParameter("@imc", niño.objValoracion.imc);
                parametersOleDb[16] = new OleDbParameter("@riesgoIMCparaEdad", niño.objValoracion.riesgoIMCparaEdad);
                parametersOleDb[17] = new OleDbParameter("@ICE", niño.objValoracion.ICE);
                parametersOleDb[18] = new OleDbParameter("@riesgoICE", niño.objValoracion.riesgoICE);
                parametersOleDb[19] = new OleDbParameter("@BclasifEdoNutricional", niño.objValoracion.BclasifEdoNutricional);
                // The cveRiesgoValoracion column is filled from the entity's
                // cveResultadoValoracion.
                parametersOleDb[20] = new OleDbParameter("@cveRiesgoValoracion", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[21] = new OleDbParameter("@cveEstatusSync", niño.objValoracion.cveEstatusSync);
                parametersOleDb[22] = new OleDbParameter("@fecCaptura", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));
                // fecActualizacion is taken from fecCaptura, so a new row starts with both
                // timestamps equal.
                parametersOleDb[23] = new OleDbParameter("@fecActualizacion", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[24] = new OleDbParameter("@cveGrupo", niño.cveGrupo);

                // The affected-row count is not checked. Reaching the return means only that no
                // exception was thrown.
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Writes the eating and activity habit answers to the existing DValoracionSeguimiento row
        /// for this screening. Like actualizarSeguimientoValoracion, it reports true even when no
        /// row matched.
        /// </summary>
        internal bool actualizarHabitosNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DValoracionSeguimiento ");
                consulta.Append("SET cveComeFrutas = @cveComeFrutas, cveComeVerduras = @cveComeVerduras, cveComeCasa = @cveComeCasa, ");
                consulta.Append("cveBebidasDulces = @cveBebidasDulces, cveBebeAgua = @cveBebeAgua, cveComeChatarra = @cveComeChatarra, ");
                consulta.Append("cveHrsTelevision = @cveHrsTelevision, cveHrsActividadFis = @cveHrsActividadFis ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[10];
                parametersOleDb[0] = new OleDbParameter("@cveComeFrutas", niño.objValoracion.cveComeFrutas);
                parametersOleDb[1] = new OleDbParameter("@cveComeVerduras", niño.objValoracion.cveComeVerduras);
                parametersOleDb[2] = new OleDbParameter("@cveComeCasa", niño.objValoracion.cveComeCasa);
                parametersOleDb[3] = new OleDbParameter("@cveBebidasDulces", niño.objValoracion.cveBebidasDulces);
                parametersOleDb[4] = new OleDbParameter("@cveBebeAgua", niño.objValoracion.cveBebeAgua);
                parametersOleDb[5] = new OleDbParameter("@cveComeChatarra", niño.objValoracion.cveComeChatarra);
                parametersOleDb[6] = new OleDbParameter("@cveHrsTelevision", niño.objValoracion.cveHrsTelevision);
                parametersOleDb[7] = new OleDbParameter("@cveHrsActividadFis", niño.objValoracion.cveHrsActividadFis);
                parametersOleDb[8] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[9] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Reports whether visual acuity has been recorded for the screening, judged by a non-empty
        /// fecAgudeza. There is no try/catch, so a missing DValoracion row makes Rows[0] throw to
        /// the caller.
        /// </summary>
        internal bool existe_fecha_valoracion_agudeza_visual(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select fecAgudeza from DValoracion where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            // A NULL fecAgudeza becomes an empty string here, so it reads as false.
            string valor = sqlDT.Rows[0][0].ToString();

            if (!string.IsNullOrEmpty(valor))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool grabarPrimerParteValoracionDesdeHabitos(Niño niño)
        {
            return true;
        }


        /// <summary>
        /// Records the visual acuity results on the existing DValoracion row: the date, the per-eye
        /// options, the classification, the summary and the per-eye result keys. The fecAgudeza set
        /// here is the value that existe_fecha_valoracion_agudeza_visual later tests.
        /// </summary>
        internal bool actualizarSegundaParteValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("update DValoracion ");
                consulta.Append("set fecAgudeza = @fecAgudeza, cveOjoIzq = @cveOjoIzq, cveOjoDer = @cveOjoDer, BcveClasifAgudezaVisual = @BcveClasifAgudezaVisual, resumenAgudezaVisual = @resumenAgudezaVisual, rCveOjoIzq = @rCveOjoIzq, rCveOjoDer = @rCveOjoDer ");
                consulta.Append("where cveNiño = @cveNiño and cveValoracion = @cveValoracion");

                parametersOleDb = new OleDbParameter[9];
                parametersOleDb[0] = new OleDbParameter("@fecAgudeza", niño.objValoracion.fecAgudeza.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[1] = new OleDbParameter("@cveOjoIzq", niño.objValoracion.cveOjoIzq);
                parametersOleDb[2] = new OleDbParameter("@cveOjoDer", niño.objValoracion.cveOjoDer);
                parametersOleDb[3] = new OleDbParameter("@BcveClasifAgudezaVisual", niño.objValoracion.BcveClasifAgudezaVisual);
                parametersOleDb[4] = new OleDbParameter("@resumenAgudezaVisual", niño.objValoracion.resumenAgudezaVisual);
                parametersOleDb[5] = new OleDbParameter("@rCveOjoIzq", niño.objValoracion.rCveOjoIzq);
                parametersOleDb[6] = new OleDbParameter("@rCveOjoDer", niño.objValoracion.rCveOjoDer);
                parametersOleDb[7] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[8] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Produces a Base64 SHA-256 digest of one string. That string joins the school key, child
        /// key, screening date, weight, BMI, waist measure, the current clock time and the device
        /// string from bsnAcceso.
        /// </summary>
        public String generaHashValoracion(Niño niño)
        {
            // The parts are joined with no separators, and the time parts are unpadded; at
            // 9:05:07.042 the clock adds "95742". Because the clock is included, repeated calls on
            // identical data give different hashes. fecValoracion is a DateTime, so it is rendered
            // by its default culture-dependent ToString.
            String valor = esc.cveEscuela + niño.cveNino + niño.objValoracion.fecValoracion + niño.objValoracion.peso + niño.objValoracion.imc + niño.objValoracion.cc + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + new bsnAcceso().obtenerDispositivo();
            HashAlgorithm sha = HashAlgorithm.Create("SHA-256");
            byte[] message = System.Text.Encoding.UTF8.GetBytes(valor);
            byte[] hashSHA = sha.ComputeHash(message);
            // A 32-byte SHA-256 digest always encodes to 44 Base64 characters, the last one being
            // '=' padding.
            string hashValor = Convert.ToBase64String(hashSHA);
            return hashValor;

        }

        /// <summary>
        /// Returns fecSincronizacion as text. The result is empty when no row matches or the column
        /// is NULL, and otherwise it is the value's string form.
        /// </summary>
        internal string verificarEstatusSincronizacion(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select fecSincronizacion from DValoracion where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            string valor = string.Empty;
            if (sqlDT.Rows.Count > 0)
            {
                valor = sqlDT.Rows[0][0].ToString();
            }
            return valor;
        }

        /// <summary>
        /// Returns cveEstatusSync, or 0 when no row matches. A NULL cveEstatusSync becomes an empty
        /// string, which int.Parse rejects with a FormatException that is not caught here.
        /// </summary>
        internal int verificarEstatusSincronizacionPorEstatus(Niño niño)
        {
            int valor = 0;
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("select cveEstatusSync from DValoracion where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            
            if (sqlDT.Rows.Count > 0)
            {
                valor = int.Parse(sqlDT.Rows[0][0].ToString());
            }
            return valor;
        }

        /// <summary>
        /// Returns true when the child has any DValoracion row at all, that is, when the count is 1
        /// or more. Exceptions reach the caller.
        /// </summary>
        internal bool niñoTieneAlMenosUnaValoracion(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("SELECT count(cveNiño) FROM DValoracion WHERE cveNiño = @cveNiño");

            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            Int32 numValoraciones = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            if (numValoraciones > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Counts DValoracion rows joined to DValoracionSeguimiento on child and screening key. The key is
        /// trimmed here, unlike in the other lookups.
        /// </summary>
        internal bool niñoTieneAlMenosUnaValoracionConSeguimiento(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("SELECT count(s.cveNiño) ");
            consulta.Append("FROM DValoracion v inner join DValoracionSeguimiento s on v.cveNiño = s.cveNiño and v.cveValoracion = s.cveValoracion ");
            consulta.Append("WHERE s.cveNiño = @cveNiño");

            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino.Trim());

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            // Screenings with no DValoracionSeguimiento row drop out of the inner join. The result
            // is therefore true only when at least one screening has its follow-up row.
            Int32 numValoraciones = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            if (numValoraciones > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Rewrites the first-part measurements and classifications of an existing screening. The
        /// hash, dates, sync status and the school, brigade and operator keys set at insert are
        /// left unchanged, so hashValoracion stays as stored unless actualizarHashConsulta is also
        /// called.
        /// </summary>
        internal bool actualizarPrimerParteValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DValoracion ");
                consulta.Append("SET peso = @peso, talla = @talla, cc = @cc, ");
                consulta.Append("BtallaParaEdad = @BtallaParaEdad, tallaMadre = @tallaMadre, tallaPadre = @tallaPadre, tallaBlancoFam = @tallaBlancoFam, ");
                consulta.Append("tallaEvalBlancoFam = @tallaEvalBlancoFam, imc = @imc, riesgoIMCparaEdad = @riesgoIMCparaEdad, ");
                consulta.Append("ICE = @ICE, riesgoICE = @riesgoICE, BclasifEdoNutricional = @BclasifEdoNutricional, cveRiesgoValoracion = @cveRiesgoValoracion ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[16];
                parametersOleDb[0] = new OleDbParameter("@peso", niño.objValoracion.peso);
                parametersOleDb[1] = new OleDbParameter("@talla", niño.objValoracion.talla);
                parametersOleDb[2] = new OleDbParameter("@cc", niño.objValoracion.cc);
                parametersOleDb[3] = new OleDbParameter("@BtallaParaEdad", niño.objValoracion.BtallaParaEdad);
                parametersOleDb[4] = new OleDbParameter("@tallaMadre", niño.objValoracion.tallaMadre);
                parametersOleDb[5] = new OleDbParameter("@tallaPadre", niño.objValoracion.tallaPadre);
                parametersOleDb[6] = new OleDbParameter("@tallaBlancoFam", niño.objValoracion.tallaBlancoFam);
                parametersOleDb[7] = new OleDbParameter("@tallaEvalBlancoFam", niño.objValoracion.tallaEvalBlancoFam);
                parametersOleDb[8] = new OleDbParameter("@imc", niño.objValoracion.imc);
                parametersOleDb[9] = new OleDbParameter("@riesgoIMCparaEdad", niño.objValoracion.riesgoIMCparaEdad);
                parametersOleDb[10] = new OleDbParameter("@ICE", niño.objValoracion.ICE);
                parametersOleDb[11] = new OleDbParameter("@riesgoICE", niño.objValoracion.riesgoICE);
                parametersOleDb[12] = new OleDbParameter("@BclasifEdoNutricional", niño.objValoracion.BclasifEdoNutricional);
                parametersOleDb[13] = new OleDbParameter("@cveRiesgoValoracion", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[14] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[15] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same pattern as obtenerValoresDesviacionEstandar, but against the height-for-age
        /// reference tables: 1 selects the female table and 0 the male table.
        /// </summary>
        internal System.Data.DataTable obtenerValoresDesviacionEstandarTallaParaEdad(int edadAnos, int edadMeses, int cveSexo)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                if (cveSexo == 1)
                {
                    consulta.Append("SELECT * FROM R_TALLA_EDAD_MUJER_5_19_AÑOS ");
                }
                else if (cveSexo == 0)
                {
                    consulta.Append("SELECT * FROM R_TALLA_EDAD_HOMBRE_5_19_AÑOS ");
                }
                consulta.Append("WHERE años = @años and meses = @meses ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@años", edadAnos);
                parametersOleDb[1] = new OleDbParameter("@meses", edadMeses);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Returns true when a results-delivery row exists for this child and screening in the
        /// current school. Unlike actualizarResultadoNiño, it does not match on brigade or
        /// operator.
        /// </summary>
        internal bool existeResultadoParaNiño(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            consulta.Append("SELECT count(cveNiño) FROM DEntregaResultados WHERE cveNiño = @cveNiño and cveEscuela = @cveEscuela and cveValoracion = @cveValoracion ");

            parametersOleDb = new OleDbParameter[3];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
            parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            Int32 numValoraciones = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            if (numValoraciones > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Inserts the results-delivery row. The screening date is fetched first because that
        /// helper replaces consulta, datacon and parametersOleDb; building this statement
        /// afterwards keeps its text and parameters from being overwritten.
        /// </summary>
        internal bool grabarResultadoNiño(Niño niño)
        {
            try
            {
                DateTime fecha = obtenerFecValoracionPorClaveValoracion(niño);
                consulta = new StringBuilder();
                datacon = new DataConexion();


                consulta.Append("INSERT INTO DEntregaResultados (cveEscuela, cveBrigada, cveOperador, cveNiño, cveValoracion, fecValoracion, cveRiesgo, cveEstatusSync, fecCaptura, fecActualizacion) ");
                consulta.Append("values (@cveEscuela, @cveBrigada, @cveOperador, @cveNiño, @cveValoracion, @fecValoracion, @cveRiesgo, @cveEstatusSync, @fecCaptura, @fecActualizacion) ");

                parametersOleDb = new OleDbParameter[10];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", esc.cveBrigada);
                parametersOleDb[2] = new OleDbParameter("@cveOperador", esc.cveOperador);
                parametersOleDb[3] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[4] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                // Unlike the other dates in this class, fecValoracion is sent as a DateTime value
                // rather than as formatted text. If the lookup failed, it is DateTime.MinValue.
                parametersOleDb[5] = new OleDbParameter("@fecValoracion", fecha);
                parametersOleDb[6] = new OleDbParameter("@cveRiesgo", niño.objValoracion.cveResultadoValoracion);
                // New results rows always start with cveEstatusSync set to 1.
                parametersOleDb[7] = new OleDbParameter("@cveEstatusSync", 1);
                // DateTime.Now is read separately for each timestamp, so the two values can differ
                // if the clock ticks between the reads.
                parametersOleDb[8] = new OleDbParameter("@fecCaptura", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[9] = new OleDbParameter("@fecActualizacion", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Reads the screening's fecValoracion and parses its text back into a DateTime using the
        /// current culture. It writes to a local sqlDT, so the inherited field is untouched. On any
        /// failure, including no matching row, it returns default(DateTime).
        /// </summary>
        private DateTime obtenerFecValoracionPorClaveValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select fecValoracion from dvaloracion ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                DateTime fecValoracion;
                System.Data.DataTable sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                fecValoracion = DateTime.Parse(sqlDT.Rows[0]["fecValoracion"].ToString());


                return fecValoracion;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return new DateTime();
            }
        }

        /// <summary>
        /// Stores the hashValoracion already held on the entity, for example one produced by
        /// generaHashValoracion, on the existing screening row.
        /// </summary>
        internal bool actualizarHashConsulta(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DValoracion ");
                consulta.Append("SET hashValoracion = @hashValoracion ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@hashValoracion", niño.objValoracion.hashValoracion);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the screening row has a non-empty hashValoracion. A NULL column,
        /// an empty string, no matching row (Rows[0] throws and the exception is caught) or any
        /// query failure all give false.
        /// </summary>
        internal bool existeHashValoracion(Niño niño)
        {
            try
            {
                string hashValoracion = string.Empty;
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select hashValoracion from dvaloracion ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                System.Data.DataTable sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                hashValoracion = sqlDT.Rows[0]["hashValoracion"].ToString();

                if (string.IsNullOrEmpty(hashValoracion))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {

                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Changes only cveRiesgo on the results row. The match includes the current school,
        /// brigade and operator from esc as well as the child and screening keys, so a row inserted
        /// under another brigade or operator is not changed, yet the method still returns true.
        /// </summary>
        internal bool actualizarResultadoNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE DEntregaResultados ");
                consulta.Append("set cveRiesgo = @cveRiesgo ");
                consulta.Append("WHERE cveEscuela = @cveEscuela AND cveBrigada = @cveBrigada AND cveOperador = @cveOperador AND ");
                consulta.Append("cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[6];
                parametersOleDb[0] = new OleDbParameter("@cveRiesgo", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", esc.cveEscuela);
                parametersOleDb[2] = new OleDbParameter("@cveBrigada", esc.cveBrigada);
                parametersOleDb[3] = new OleDbParameter("@cveOperador", esc.cveOperador);
                parametersOleDb[4] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[5] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }
    }
}
