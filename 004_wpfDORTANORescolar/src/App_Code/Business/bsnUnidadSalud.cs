/*
 * Reads and writes a child's follow-up assessment records for the current health unit through
 * OleDb queries, and derives a few values along the way: the next assessment number, a hearing
 * code for the recommendation lookup and an assessment hash. Each query method builds its SQL in a
 * fresh consulta builder and fills the parameter array. It then runs the SQL through a new
 * DataConexion and usually keeps the result in the inherited sqlDT field. The current child and
 * unit come from the niño and um singletons unless a method receives its own argument.
 * grabarHabitosNiño assigns niño.cveValoracion, which the later inserts, updates and lookups for
 * that assessment then use as part of their key with the child key and often the unit's clues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Utils;
using System.Windows.Automation.Peers;
using System.Security.Cryptography;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    /// <summary>
    /// Business layer for the health-unit side of an assessment. datacon, parametersOleDb and sqlDT
    /// are not declared here, so they come from bsn and are overwritten by every query. Calls on
    /// one instance therefore replace each other's state, and a method that calls another query
    /// method must rebuild its own query after the inner call returns. Methods whose catch block
    /// does nothing and then return sqlDT hand back whatever an earlier query left in that field
    /// when their own query throws.
    /// </summary>
    public class bsnUnidadSalud:bsn
    {
        /*Al utilizar Singleton, se instancía solamente una vez esta variable durante toda la aplicación*/
        Niño niño = Niño.getInstance();
        /// <summary>
        /// um supplies clues, cveEntidad and cveJurisdiccion to the queries. Methods that take a
        /// Niño argument read that argument, while the parameterless ones read the niño field
        /// above.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();

        /// <summary>
        /// Replaced by a new StringBuilder at the start of each query method, so no SQL text
        /// carries over from a previous call.
        /// </summary>
        StringBuilder consulta;

        /// <summary>
        /// Does no setup of its own; the field initializers above run when an instance is created,
        /// so both singletons are fetched at that point.
        /// </summary>
        public bsnUnidadSalud()
        {
        }

          /* OBTIENE LOS DATOS DE REPORTE – RESULTADOS – MEDICIONES */
        internal DataTable reporteResultadosValoracionUM()
        {
            // Returns the report view rows for the niño singleton's cveNino and cveValoracion at
            // this unit's clues. Any exception makes the method return null instead of a table.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_RESULTADOS_NIÑOS_UM ");
                consulta.Append("WHERE cveNiño = @cveNiño and clues = @clues and cveValoracion = @cveValoracion ");

                // The parameters are added in the same order as their placeholders appear in the
                // WHERE clause. OleDb matches parameters by position, not by name, so this order
                // must follow any change to the SQL.
                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Computes the next assessment number for the given child from the highest cveValoracion
        /// in DValoracionSeguimiento. The query has no clues filter, so assessments from every unit
        /// count. There is no try block, so a query failure reaches the caller.
        /// </summary>
        internal int obtenerConsecutivo(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("SELECT MAX(cveValoracion) AS maxcveCita FROM DValoracionSeguimiento WHERE cveNiño = @cveNiño");
            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            int consecVal = 0;
            // MAX over no rows still yields one row holding NULL, which ToString turns into an
            // empty string; that is how the no-assessment case is recognised. Example: no rows
            // gives 1, and a stored maximum of 3 gives 4.
            string val = sqlDT.Rows[0][0].ToString();

            if (string.IsNullOrEmpty(val)) //Quiere decir que no existen valoraciones
            {
                consecVal = 1;
            }
            else
            {
                consecVal = Convert.ToInt32(sqlDT.Rows[0][0].ToString()) + 1;
            }

            return consecVal;
        }

        /// <summary>
        /// Returns the whole OBTIENE_TIPO_CONSULTA view with no filter and no parameters.
        /// </summary>
        internal DataTable obtieneTipoConsulta()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM OBTIENE_TIPO_CONSULTA");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Derives four classification codes from the first row of an assessment table and looks up
        /// the matching recommendation rows. It returns null when dt is null or has no rows. The
        /// first row must hold integer text in cveRiesgoValoracion, BtallaParaEdad,
        /// BcveClasifAgudezaVisual and the four cveOido columns. Otherwise int.Parse throws, and
        /// with no try block here the exception reaches the caller.
        /// </summary>
        internal DataTable obtieneRecomendaciones(DataTable dt)
        {
            DataTable recomendaciones = null;
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    int riesgo = int.Parse(dt.Rows[0]["cveRiesgoValoracion"].ToString());
                    int talla = int.Parse(dt.Rows[0]["BtallaParaEdad"].ToString());
                    int visual = int.Parse(dt.Rows[0]["BcveClasifAgudezaVisual"].ToString());
                    // auditiva starts at -1 and keeps that value when none of the branches below
                    // match, for example a mix of -1 and 3 with no 0, 1 or 2.
                    int auditiva = -1;
                    int cveInfec = int.Parse(dt.Rows[0]["cveOidoInfecciones"].ToString());
                    int cvePreg = int.Parse(dt.Rows[0]["cveOidoPreguntas"].ToString());
                    int cveDef = int.Parse(dt.Rows[0]["cveOidoDeformacion"].ToString());
                    int cveVol = int.Parse(dt.Rows[0]["cveOidoVolumen"].ToString());

                    // The branches are tested in order, so a 1 in any of the four codes wins over
                    // everything else. Worked cases (infec, preg, def, vol): (1,0,2,2) gives 0.
                    // (2,2,2,2) gives 2. (-1,-1,-1,-1) gives -1. (0,2,2,-1) gives 1 because no 1
                    // is present and a 0 is. (2,-1,-1,-1) gives 2 from the last branch.
                    if (cveInfec == 1 || cvePreg == 1 || cveDef == 1 || cveVol == 1)
                    {
                        auditiva = 0;
                    }
                    else if (cveInfec == 2 && cvePreg == 2 && cveDef == 2 && cveVol == 2)
                    {
                        auditiva = 2;
                    }
                    else if (cveInfec == -1 && cvePreg == -1 && cveDef == -1 && cveVol == -1)
                    {
                        auditiva = -1;
                    }
                    else if (cveInfec == 0 || cvePreg == 0 || cveDef == 0 || cveVol == 0)
                    {
                        auditiva = 1;
                    }
                    else if (cveInfec == 2 || cvePreg == 2 || cveDef == 2 || cveVol == 2)
                    {
                        auditiva = 2;
                    }
                    // The sex code comes from the niño singleton, not from dt, so the singleton
                    // must describe the same child as the row being read.
                    recomendaciones = obtieneRecomendacionesBD(riesgo, talla, visual, auditiva, niño.cveSexo);
                }
            }
            return recomendaciones;
        }

        /// <summary>
        /// Builds the recommendation lookup with the four int codes appended directly into the SQL
        /// text. cveSexo 0 reads CRecomendacionesNiño and 1 reads CRecomendacionesNiña; any other
        /// value appends no FROM clause. Example: riesgo 2, talla 1, visual 0, auditiva -1 with
        /// cveSexo 1 gives SELECT * FROM CRecomendacionesNiña WHERE cveRiesgo = 2 AND cveTallaEdad
        /// = 1 AND cveRiesgoVisual = 0 AND cveRiesgoAuditiva = -1.
        /// </summary>
        private DataTable obtieneRecomendacionesBD(int riesgo, int talla, int visual, int auditiva, int cveSexo)
        {
            try
            {
                consulta = new StringBuilder();
                consulta.Append("SELECT * ");
                if (cveSexo == 0)
                {
                    consulta.Append("FROM CRecomendacionesNiño ");
                }
                else if (cveSexo == 1)
                {
                    consulta.Append("FROM CRecomendacionesNiña ");
                }
                
                consulta.Append("WHERE cveRiesgo = ").Append(riesgo.ToString());
                consulta.Append(" AND cveTallaEdad = ").Append(talla.ToString());
                consulta.Append(" AND cveRiesgoVisual = ").Append(visual.ToString());
                consulta.Append(" AND cveRiesgoAuditiva = ").Append(auditiva.ToString());

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Looks up children at this unit whose nombre and aPaterno equal the singleton's values
        /// exactly, with no LIKE wildcards, ordered by surnames and then name. A null name part is
        /// sent as an empty string, so each parameter always carries a value.
        /// </summary>
        internal DataTable buscarNiñoHomonimo()
        {
            /*Al utilizar Singleton, se instancía solamente una vez esta variable durante toda la aplicación*/
            Niño niño = Niño.getInstance();
            Escuela escuela = Escuela.getInstance();

            try
            {
                consulta = new StringBuilder();

                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_MAX_CITA_UM P ");
                consulta.Append("WHERE P.clues = @clues");                
                consulta.Append(" AND P.nombre = @nombre ");
                consulta.Append(" AND P.aPaterno = @aPaterno");
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre ");

                parametersOleDb = new OleDbParameter[3];
                // clues is trimmed here, while most other queries in this class pass um.clues
                // unchanged.
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues.Trim());
                parametersOleDb[1] = new OleDbParameter("@nombre", niño.nombre ?? string.Empty);
                parametersOleDb[2] = new OleDbParameter("@aPaterno", niño.aPaterno ?? string.Empty);

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        #region Obtener los datos completos de la valoración

        /* OBTIENE LOS DATOS DE REPORTE – RESULTADOS – MEDICIONES */
        internal DataTable reporteResultadosValoracion()
        {
            // Runs the same SQL as reporteResultadosValoracionUM. The second parameter is named
            // @cveEscuela but carries um.clues in the second slot. Because OleDb matches
            // parameters by position, it lines up with the @clues placeholder. Any exception
            // returns null.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM REPORTE_RESULTADOS_NIÑOS_UM ");
                consulta.Append("WHERE cveNiño = @cveNiño and clues = @clues and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", um.clues);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }
        #endregion

        #region Habitos y estilos de vida
        /// <summary>
        /// Returns the name of the first school linked to the child through RNiñoEscuela. With
        /// several links the query has no ORDER BY, so the database decides which comes first. A
        /// null table or no rows yields the fixed fallback text instead of a name.
        /// </summary>
        internal string obtenerDatosEscuela(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("select e.nombre from RNiñoEscuela r inner join cescuela e on r.cveEscuela = e.cveEscuela where r.cveniño = @cveNiño");
            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            string nomEscuela =  sqlDT != null && sqlDT.Rows.Count >= 1 ? sqlDT.Rows[0]["nombre"].ToString() : "Sin valoración en al menos una escuela";
            return nomEscuela;
        }

        /// <summary>
        /// Builds an assessment hash from clues, the child key, the assessment date's default
        /// string form, the current hour, minute, second and millisecond, and the device value from
        /// a new bsnAcceso. These are joined without separators, encoded as UTF-8, hashed with
        /// SHA-256 and returned as Base64. The 32-byte digest always becomes a 44-character string.
        /// </summary>
        public string generaHashValoracion(Niño niño)
        {
            // With no separators, different clock readings can produce the same text. For example
            // hour 1 and minute 23 give "123", and so do hour 12 and minute 3. Since the clock
            // parts change between calls, two calls for the same child and date usually give
            // different hashes.
            string hashValoracion = um.clues + niño.cveNino + niño.objValoracion.fecValoracion + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond + new bsnAcceso().obtenerDispositivo();

            HashAlgorithm alg = HashAlgorithm.Create("SHA-256");
            Byte[] byteArr = UTF8Encoding.UTF8.GetBytes(hashValoracion);
            Byte[] encriptado = alg.ComputeHash(byteArr);
            string cadFinalHash = Convert.ToBase64String(encriptado);

            return cadFinalHash;
        }
        /// <summary>
        /// Reads the measurements row for the given child and assessment number without a clues
        /// filter, so a row from any unit matches. Any exception returns null.
        /// </summary>
        internal DataTable obtenerDatosValoracionNiño(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM DValoracionSeguimientoMediciones ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Counts measurement rows that also have a DValoracionSeguimiento row with the same clues,
        /// child and assessment number. A COUNT query returns exactly one row, so Rows[0] exists
        /// whenever the query runs. There is no try block, so failures reach the caller.
        /// </summary>
        internal bool tieneAlMenosUnaValoracion(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("SELECT count(s.cveNiño) ");
            consulta.Append("FROM DValoracionSeguimiento v inner join DValoracionSeguimientoMediciones s on ");
            consulta.Append("v.clues = s.clues and v.cveNiño = s.cveNiño and v.cveValoracion = s.cveValoracion ");
            consulta.Append("WHERE s.cveNiño = @cveNiño");

            parametersOleDb = new OleDbParameter[1];
            // The child key is trimmed here, as in the inserts, so surrounding spaces on cveNino
            // do not prevent a match.
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino.Trim());
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            int totalValoraciones = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            if (totalValoraciones > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the DValoracionSeguimiento row for a new assessment. Before inserting, it writes
        /// the next number into niño.cveValoracion and a new hash into
        /// niño.objValoracion.hashValoracion. The caller's object keeps both afterwards, and later
        /// saves and lookups for this assessment use that number as part of their key.
        /// </summary>
        internal bool grabarHabitosNiño(Niño niño)
        {
            try
            {
                int consVal = obtenerConsecutivo(niño);
                niño.cveValoracion = consVal;

                string hash = generaHashValoracion(niño);
                niño.objValoracion.hashValoracion = hash;

                // The builder and connection are created only after obtenerConsecutivo returns,
                // because that call replaces consulta, datacon, parametersOleDb and sqlDT.
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO DValoracionSeguimiento (clues, cveNiño, fecValoracion, cveValoracion, hashValoracion, ");
                consulta.Append("cveComeFrutas, cveComeVerduras, cveComeCasa, cveBebidasDulces, cveBebeAgua, cveComeChatarra, cveHrsTelevision, cveHrsActividadFis, ");
                consulta.Append("cveEstatusSync, fecCaptura, fecActualizacion) ");
                consulta.Append("VALUES (@clues, @cveNiño, @fecValoracion, @cveValoracion, @hashValoracion, ");
                consulta.Append("@cveComeFrutas, @cveComeVerduras, @cveComeCasa, @cveBebidasDulces, @cveBebeAgua, @cveComeChatarra, @cveHrsTelevision, @cveHrsActividadFis, ");
                consulta.Append("@cveEstatusSync, @fecCaptura, @fecActualizacion) ");

                parametersOleDb = new OleDbParameter[16];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino.Trim());
                // Dates are sent as text in day/month/year order with a 24-hour clock, the same
                // layout used by most other writes in this class.
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", niño.objValoracion.fecValoracion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[3] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                parametersOleDb[4] = new OleDbParameter("@hashValoracion", niño.objValoracion.hashValoracion);
                parametersOleDb[5] = new OleDbParameter("@cveComeFrutas", niño.objValoracion.cveComeFrutas);
                parametersOleDb[6] = new OleDbParameter("@cveComeVerduras", niño.objValoracion.cveComeVerduras);
                parametersOleDb[7] = new OleDbParameter("@cveComeCasa", niño.objValoracion.cveComeCasa);
                parametersOleDb[8] = new OleDbParameter("@cveBebidasDulces", niño.objValoracion.cveBebidasDulces);
                parametersOleDb[9] = new OleDbParameter("@cveBebeAgua", niño.objValoracion.cveBebeAgua);
                parametersOleDb[10] = new OleDbParameter("@cveComeChatarra", niño.objValoracion.cveComeChatarra);
                parametersOleDb[11] = new OleDbParameter("@cveHrsTelevision", niño.objValoracion.cveHrsTelevision);
                parametersOleDb[12] = new OleDbParameter("@cveHrsActividadFis", niño.objValoracion.cveHrsActividadFis);
                parametersOleDb[13] = new OleDbParameter("@cveEstatusSync", niño.objValoracion.cveEstatusSync);
                parametersOleDb[14] = new OleDbParameter("@fecCaptura", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));
                // fecActualizacion receives the fecCaptura value, so a new row starts with both
                // dates equal.
                parametersOleDb[15] = new OleDbParameter("@fecActualizacion", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));

                // The returned true only means no exception was raised; the number of inserted
                // rows is not checked.
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }


        }
        #endregion

        #region Búsqueda
        /* OBTIENE LOS DATOS DE LOS NIÑOS QUE TENGA RESULTADOS DE VALORACION_NUTRICIONAL*/
        internal DataTable buscarNiñoParaSeguimiento_um(int busqueda)
        {
            /*Al utilizar Singleton, se instancía solamente una vez esta variable durante toda la aplicación*/
            Niño niño = Niño.getInstance();           

            // Searches BUSQUEDAS_NIÑOS_SEGUIMIENTO_UM by partial name using the singleton's
            // nombre, aPaterno and aMaterno. busqueda 0 keeps only the first 15 rows of the
            // surname-then-name ordering, and any other value returns every match. This search has
            // no clues filter.
            try
            {
                consulta = new StringBuilder();
                Escuela escuela = Escuela.getInstance();

                if (busqueda == 0)
                {
                    consulta.Append("SELECT top 15 P.* FROM BUSQUEDAS_NIÑOS_SEGUIMIENTO_UM P ");
                }
                else
                {
                    consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_SEGUIMIENTO_UM P ");
                }

                // WHERE 1 = 1 lets each optional filter below begin with AND, whichever of them
                // are present.
                consulta.Append("WHERE 1 = 1");

                List<OleDbParameter> parametros = new List<OleDbParameter>();
                // Each non-empty name part adds a LIKE test with % on both sides, so "ana" matches
                // any value containing it, such as "Mariana". Each placeholder and its parameter
                // are added together, which keeps their positions aligned.
                if (!string.IsNullOrEmpty(niño.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + niño.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + niño.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + niño.aMaterno + "%"));
                }

                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                datacon = new DataConexion();
                // With no name parts the SQL has no placeholders and runs through the
                // parameterless call. For example, busqueda 0 with all names empty returns the
                // first 15 rows of the whole view.
                if (parametros.Count > 0)
                {
                    parametersOleDb = parametros.ToArray();
                    sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                }
                else
                {
                    sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        #endregion

        #region Entrega Resultados
        /* OBTIENE LOS DATOS DE LOS NIÑOS QUE TENGA RESULTADOS DE VALORACION_NUTRICIONAL*/
        internal DataTable obtenerResultadosNiños()
        {
            // Lists the rows of the results view that belong to this unit's clues.
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM OBTIENE_RESULTADOS_NIÑOS_UM WHERE clues = @clues");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }       

        /*OBTIENE EL ESTATUS DEL REGISTRO POR CLAVE DE NIÑO Y CLAVE DE VALORACIÓN*/
        internal int verificarEstatusSincronizacionPorEstatusVal(Niño niño)
        {
            // Reads cveEstatusSync from the measurements row for the child and assessment number.
            // The result is 0 when no row exists, which the caller cannot tell apart from a stored
            // 0. A NULL value makes int.Parse throw, and with no try block the exception reaches
            // the caller.
            int estatus = 0;
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("select cveEstatusSync from DValoracionSeguimientoMediciones where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            if (sqlDT.Rows.Count>0)
            {
                estatus = int.Parse(sqlDT.Rows[0][0].ToString());
            }

            return estatus;
        }

        /*OBTIENE EL ESTATUS DEL REGISTRO POR CLAVE DE NIÑO Y CLAVE DE VALORACIÓN*/
        internal int verificarEstatusSincronizacionPorEstatus(Niño niño)
        {
            // Same lookup as verificarEstatusSincronizacionPorEstatusVal, but against
            // DValoracionSeguimiento instead of the measurements table.
            int estatus = 0;
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("select cveEstatusSync from DValoracionSeguimiento where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
           if (sqlDT.Rows.Count > 0)
            {
                estatus = int.Parse(sqlDT.Rows[0][0].ToString());
            }

            return estatus;
        }
               
        #endregion
        #region
        /// <summary>
        /// Returns one row per measurement of the given child with the birth date from DNiño and
        /// the imc value, ordered from the oldest assessment date to the newest. The child key
        /// comes from the argument, not the singleton.
        /// </summary>
        internal DataTable obtenerHistorico(string cveNiño)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT N.cveNiño, N.fecNacimiento, V.cveValoracion, V.fecValoracion, v.imc ");
                consulta.Append("FROM DNiño N INNER JOIN DValoracionSeguimientoMediciones V on N.cveNiño = V.cveNiño ");
                consulta.Append("WHERE N.cveNiño = @cveNiño ");
                consulta.Append("ORDER BY V.fecValoracion asc ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", cveNiño);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        /// <summary>
        /// Reads the habits view for the given child and assessment number; any exception returns
        /// null.
        /// </summary>
        internal DataTable obtenerDatosValoracionHabitos(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("SELECT * FROM OBTIENE_DATOS_VALORACION_HABITOS ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Deletes the DValoracionSeguimiento row for the child and assessment number, leaving the
        /// measurements row with the same key in place. It returns true whenever no exception
        /// occurs, including when no row matched.
        /// </summary>
        internal bool eliminaDValoracionSeguimiento(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("delete from DValoracionSeguimiento where cveNiño = @cveNiño and cveValoracion = @cveValoracion");
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }


        /* VERIFICAR SI EXISTE UN REGISTRO PARA EL NIÑO */
        internal bool existeValoracionNutricional(Niño niño)
        {
            // Returns true when at least one measurement row has this child and assessment number
            // at any unit. An exception leaves the result false. existeDatosValoracion
            // additionally requires this unit's clues.
            bool existe = false;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select count(*) as existe From DValoracionSeguimientoMediciones where cveNiño = @cveNiño and cveValoracion = @cveValoracion");
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                
                // The row-count test guards the read, although a COUNT query normally returns one
                // row even when nothing matches.
                if (sqlDT.Rows.Count > 0)
                {
                    int existe_val = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

                    if (existe_val > 0)
                    {
                        existe = true;
                    }
                }

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return existe;
        }
        
        /// <summary>
        /// Lists reference units for the unit's cveEntidad and the jurisdiction passed in, with
        /// both values appended into the SQL text rather than bound as parameters. The overload
        /// without arguments uses um.cveJurisdiccion instead.
        /// </summary>
        internal DataTable obtieneUnidadSaludReferencia(int selectedValue)
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM OBTIENE_UNIDADES_REFERENCIA where cveEntidad = ").Append(um.cveEntidad).Append(" and cveJurisdiccion = ").Append(selectedValue);

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        /// <summary>
        /// Returns how many CUnidadMedica rows have the argument as their clues. The result is 0
        /// when the count comes back empty or the query throws.
        /// </summary>
        internal int existeUnidadSalud(string cveUsuario)
        {
            int total = 0;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select count(*) as existe From CUnidadMedica where clues = @clues");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", cveUsuario);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                if (sqlDT.Rows.Count>0)
                {
                    // An empty cell is mapped to 0 before conversion, so Convert.ToInt32 only sees
                    // digits from the count.
                    total = string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()) ? 0 : Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }


            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return total;
        }
        #region Actualización con datos de la segunda parte de la valoración
        /*GUARDA LOS DATOS DE AGUDEZA VISUAL, RESULTADOS DE LA ESCUELA, LOS RESULTADOS DE ESCUELA Y LA UM*/
        internal bool actualizarSegundaParteValoracion(Niño niño)
        {
            // Writes only the seven columns in the SET clause of the measurements row matched by
            // child and assessment number. The row must already exist, for example from
            // grabarPrimerParteValoracion. An UPDATE with no match changes nothing and the method
            // still returns true.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("update DValoracionSeguimientoMediciones ");
                consulta.Append("set fecAgudeza = @fecAgudeza, cveOjoIzq = @cveOjoIzq, cveOjoDer = @cveOjoDer, BcveClasifAgudezaVisual = @BcveClasifAgudezaVisual, resumenAgudezaVisual = @resumenAgudezaVisual, rCveOjoIzq = @rCveOjoIzq, rCveOjoDer = @rCveOjoDer ");
                consulta.Append("where cveNiño = @cveNiño and cveValoracion = @cveValoracion");

                // The two key parameters go last because the WHERE placeholders follow the SET
                // placeholders in the SQL text.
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
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Compares the jurisdiction in the first validated CJurisdiccionActivador row with the
        /// jurisdiction CUnidadMedica records for this unit's clues. It returns false when the
        /// activation table is null or empty. Example: activation jurisdiction 4 and unit
        /// jurisdiction 4 give true. A clues value with no CUnidadMedica row gives 0 from
        /// obtieneJurUM, which matches only an activation row whose jurisdiction is 0.
        /// </summary>
        internal bool umPerteneceALaJurisdiccion()
        {
            bool regreso = false;
            int cveJurisdiccionBD = 0;
            // The activation table is held in a local before obtieneJurUM runs. That call replaces
            // the shared sqlDT field, but dt still refers to the first result.
            DataTable dt = obtieneDatosActivacion();
            cveJurisdiccionBD = obtieneJurUM(um.clues);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    int cveJur = int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
                    if (cveJur == cveJurisdiccionBD)
                    {
                        regreso = true;
                    }
                    else
                    {
                        regreso = false;
                    }
                }
                else
                {
                    regreso = false;
                }
            }
            return regreso;
        }

        /// <summary>
        /// Fills the eighteen columns in the SET clause of an existing DValoracionSeguimiento row,
        /// keyed by child and assessment number. As with the other updates, true is returned even
        /// when no row matched.
        /// </summary>
        internal bool actualizarSeguimientoValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DValoracionSeguimiento ");
                consulta.Append("SET fecEstudioLaboratorio = @fecEstudioLaboratorio, frecuenciaCardiaca = @frecuenciaCardiaca, rFrecuenciaCardiaca = @rFrecuenciaCardiaca, frecuenciaRespiratoria = @frecuenciaRespiratoria, rFrecuenciaRespiratoria = @rFrecuenciaRespiratoria, ");
                consulta.Append("temperatura = @temperatura, rTemperatura = @rTemperatura, sistolica = @sistolica,  diastolica = @diastolica, rPresionArterial = @rPresionArterial, ");
                consulta.Append("cTotal = @cTotal, cLDL = @cLDL, cHDL = @cHDL, trigliceridos = @trigliceridos, creatinina = @creatinina, ");
                consulta.Append("glucemia = @glucemia, hemoglobina = @hemoglobina, recomendaciones = @recomendaciones ");
                consulta.Append("WHERE cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[20];
                // An unset lab date, default(DateTime), is stored as NULL, and any other date is
                // sent as formatted text. The cast to object gives both branches of the
                // conditional one type.
                parametersOleDb[0] = new OleDbParameter("@fecEstudioLaboratorio", niño.objValoracion.fecEstudioLaboratorio==default(DateTime) ? (object)DBNull.Value : niño.objValoracion.fecEstudioLaboratorio.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[1] = new OleDbParameter("@frecuenciaCardiaca", niño.objValoracion.frecuenciaCardiaca);
                parametersOleDb[2] = new OleDbParameter("@rFrecuenciaCardiaca", niño.objValoracion.rFrecuenciaCardiaca);
                parametersOleDb[3] = new OleDbParameter("@frecuenciaRespiratoria", niño.objValoracion.frecuenciaRespiratoria);
                parametersOleDb[4] = new OleDbParameter("@rFrecuenciaRespiratoria", niño.objValoracion.rFrecuenciaRespiratoria);
                parametersOleDb[5] = new OleDbParameter("@temperatura", niño.objValoracion.temperatura);
                parametersOleDb[6] = new OleDbParameter("@rTemperatura", niño.objValoracion.rTemperatura);
                parametersOleDb[7] = new OleDbParameter("@sistolica", niño.objValoracion.sistolica);
                parametersOleDb[8] = new OleDbParameter("@diastolica", niño.objValoracion.diastolica);
                parametersOleDb[9] = new OleDbParameter("@rPresionArterial", niño.objValoracion.rPresionArterial);
                parametersOleDb[10] = new OleDbParameter("@cTotal", niño.objValoracion.cTotal);
                parametersOleDb[11] = new OleDbParameter("@cLDL", niño.objValoracion.cLDL);
                parametersOleDb[12] = new OleDbParameter("@cHDL", niño.objValoracion.cHDL);
                parametersOleDb[13] = new OleDbParameter("@trigliceridos", niño.objValoracion.trigliceridos);
                parametersOleDb[14] = new OleDbParameter("@creatinina", niño.objValoracion.creatinina);
                parametersOleDb[15] = new OleDbParameter("@glucemia", niño.objValoracion.glucemia);
                parametersOleDb[16] = new OleDbParameter("@hemoglobina", niño.objValoracion.hemoglobina);
                parametersOleDb[17] = new OleDbParameter("@recomendaciones", niño.objValoracion.recomendaciones);

                parametersOleDb[18] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[19] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// Returns fecSincronizacion from DValoracionSeguimiento as text. An empty string means
        /// either no row or a NULL date. verificarEstatusSincronizacionVal does the same against
        /// the measurements table.
        /// </summary>
        internal string verificarEstatusSincronizacion(Niño niño)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            string fecSyncVal = string.Empty;

            consulta.Append("select fecSincronizacion from DValoracionSeguimiento where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            if (sqlDT.Rows.Count > 0)
            {
                fecSyncVal = sqlDT.Rows[0][0].ToString();
            }

            return fecSyncVal;
        }
        #endregion

        /// <summary>
        /// Lists the jurisdictions of the unit's entity, with cveEntidad joined into the SQL text
        /// by string concatenation.
        /// </summary>
        internal DataTable obtieneJurisdicciones()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM OBTIENE_JURISDICCION where cveEntidad = " + um.cveEntidad);

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        /*VERIFICA SI EXISTE EN LA TABLA D_VALORACIÓN_SEGUIMIENTO_MEDICIONES AL MENOS UNA FECHA DE VALORACION DE AGUDEZA VISUAL*/
        internal bool existe_fecha_valoracion_agudeza_visual(Niño niño)
        {
            // Returns true only when a measurement row exists for the child and assessment number
            // and its fecAgudeza is not NULL. A null table or no row counts as no date. There is
            // no try block, so query exceptions reach the caller.
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("select fecAgudeza from DValoracionSeguimientoMediciones where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

            string fecha = sqlDT == null || sqlDT.Rows.Count == 0 ? string.Empty : sqlDT.Rows[0][0].ToString();

            if (!string.IsNullOrEmpty(fecha))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the jurisdiction of the given clues through EjecutaSPconParametros1, a
        /// different DataConexion call from the other parameterized queries here. The parameter
        /// named um hides the um field inside this method, so the argument is used, not the
        /// singleton. It returns 0 when the table is null or empty.
        /// </summary>
        private int obtieneJurUM(string um)
        {
            int cveJurisdiccion = 0;
            consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select cveJurisdiccion from CUnidadMedica where clues = @clues ");
            parametersOleDb = new OleDbParameter[1];
            parametersOleDb[0] = new OleDbParameter("@clues", um);
            sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            if (sqlDT != null)
            {
                if (sqlDT.Rows.Count > 0)
                {
                    cveJurisdiccion = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }
            }

            return cveJurisdiccion;
        }

        /// <summary>
        /// Reads cveEntidad and cveJurisdiccion of activator rows whose validado is '1', through
        /// EjecutaSPConsulta1. umPerteneceALaJurisdiccion uses only the first row.
        /// </summary>
        internal DataTable obtieneDatosActivacion()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT cveEntidad, cveJurisdiccion FROM CJurisdiccionActivador WHERE validado = '1'");

                sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        /// <summary>
        /// Reads this unit's view rows by clues; any exception returns null.
        /// </summary>
        internal DataTable obtenerDatosUnidadMedica()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select * From OBTENER_DATOS_UNIDAD_MEDICA where clues = @clues");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;


            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// Links the child to this unit in RNiñoUnidadSalud. It uses the child's own cveEstatusSync
        /// and fecCaptura rather than the assessment's, and passes fecCaptura without the text
        /// formatting used for dates elsewhere. It returns false only if an exception occurs.
        /// </summary>
        internal bool grabarRegistroEnR(Niño niño)
        {
            try
            {
                Escuela escuela = Escuela.getInstance();
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO RNiñoUnidadSalud(cveNiño, clues, cveEstatusSync, fecCaptura) ");
                consulta.Append("values(@cveNiño, @clues, @cveEstatusSync, @fecCaptura) ");

                parametersOleDb = new OleDbParameter[4];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[2] = new OleDbParameter("@cveEstatusSync", niño.cveEstatusSync);
                parametersOleDb[3] = new OleDbParameter("@fecCaptura", niño.fecCaptura);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /* OBTIENE LOS DATOS DE LOS NIÑOS QUE TENGA RESULTADOS DE VALORACION_NUTRICIONAL*/
        internal DataTable buscarNiñoParaSeguimiento(int busqueda)
        {
            /*Al utilizar Singleton, se instancía solamente una vez esta variable durante toda la aplicación*/
            Niño niño = Niño.getInstance();

            // Same partial-name search and top-15 rule as buscarNiñoParaSeguimiento_um, but over
            // BUSQUEDAS_NIÑOS_SEGUIMIENTO.
            try
            {
                consulta = new StringBuilder();
                Escuela escuela = Escuela.getInstance();

                if (busqueda == 0)
                {
                    consulta.Append("SELECT top 15 P.* FROM BUSQUEDAS_NIÑOS_SEGUIMIENTO P ");
                }
                else
                {
                    consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_SEGUIMIENTO P ");
                }

                consulta.Append("WHERE 1 = 1");

                List<OleDbParameter> parametros = new List<OleDbParameter>();
                if (!string.IsNullOrEmpty(niño.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + niño.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + niño.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + niño.aMaterno + "%"));
                }

                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                datacon = new DataConexion();
                if (parametros.Count > 0)
                {
                    parametersOleDb = parametros.ToArray();
                    sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                }
                else
                {
                    sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Same reference-unit listing as the overload above, with the jurisdiction taken from
        /// um.cveJurisdiccion instead of an argument.
        /// </summary>
        internal DataTable obtieneUnidadSaludReferencia()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM OBTIENE_UNIDADES_REFERENCIA where cveEntidad = ").Append(um.cveEntidad).Append(" and cveJurisdiccion = ").Append(um.cveJurisdiccion);

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns cveJurisdiccion from the first CUnidadMedica row for the given clues. A missing
        /// row, a non-integer value or a query failure all end in the catch and return -1.
        /// obtieneJurUM, by contrast, returns 0 when no row is found.
        /// </summary>
        internal int obtieneJurisdiccion_UM(string v)
        {
            try
            {

                consulta = new StringBuilder();

                consulta.Append("SELECT * FROM CUnidadMedica ");
                consulta.Append("WHERE clues = @clues");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", v);

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                int regreso = int.Parse(sqlDT.Rows[0]["cveJurisdiccion"].ToString());
                return regreso;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Returns true when a measurement row exists for this unit's clues, the trimmed child key
        /// and the assessment number. Any failure, including a missing result table, returns false.
        /// </summary>
        internal bool existeDatosValoracion(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();

                consulta.Append("SELECT count(*) FROM DValoracionSeguimientoMediciones ");
                consulta.Append("WHERE clues = @clues and cveNiño = @cveNiño and cveValoracion = @cveValoracion");

                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino.Trim());
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                // A COUNT query yields one row, so Rows[0][0] holds the number of matches.
                if (int.Parse(sqlDT.Rows[0][0].ToString()) > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /*GUARDA LOS DATOS DE LA PRIMERA PARTE DE LA VALORACION: DATOS ANTROPOMETRICOS*/
        internal bool grabarPrimerParteValoracion(Niño niño)
        {
            // Inserts the measurements row for the assessment whose number is already in
            // niño.cveValoracion. Unlike grabarHabitosNiño it computes no new number, so the
            // caller must set it first. It also replaces niño.objValoracion.hashValoracion with a
            // newly generated hash, so this row's hash generally differs from the one stored in
            // DValoracionSeguimiento.
            try
            {
                string hash = generaHashValoracion(niño);
                niño.objValoracion.hashValoracion = hash;

                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO DValoracionSeguimientoMediciones (clues, cveNiño, fecValoracion, cveValoracion, ");
                consulta.Append("hashValoracion, peso, talla, cc, BtallaParaEdad, ");
                consulta.Append("tallaMadre, tallaPadre, tallaBlancoFam, tallaEvalBlancoFam, ");
                consulta.Append("imc, riesgoIMCparaEdad, ICE, riesgoICE, BclasifEdoNutricional, ");
                consulta.Append("cveRiesgoValoracion, cveEstatusSync, fecCaptura, fecActualizacion, fecProximaCita) ");

                consulta.Append("VALUES(@clues, @cveNiño, @fecValoracion, @cveValoracion, ");
                consulta.Append("@hashValoracion, @peso, @talla, @cc, @BtallaParaEdad, ");
                consulta.Append("@tallaMadre, @tallaPadre, @tallaBlancoFam, @tallaEvalBlancoFam, ");
                consulta.Append("@imc, @riesgoIMCparaEdad, @ICE, @riesgoICE, @BclasifEdoNutricional, ");                
                consulta.Append("@cveRiesgoValoracion, @cveEstatusSync, @fecCaptura, @fecActualizacion, @fecProximaCita) ");

                parametersOleDb = new OleDbParameter[23];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino.Trim());
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", niño.objValoracion.fecValoracion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[3] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                // This parameter is named @hashConsulta while the SQL uses @hashValoracion. It is
                // fifth in the array, matching the fifth placeholder, and OleDb matches by
                // position.
                parametersOleDb[4] = new OleDbParameter("@hashConsulta", niño.objValoracion.hashValoracion);
                parametersOleDb[5] = new OleDbParameter("@peso", niño.objValoracion.peso);
                parametersOleDb[6] = new OleDbParameter("@talla", niño.objValoracion.talla);
                parametersOleDb[7] = new OleDbParameter("@cc", niño.objValoracion.cc);
                parametersOleDb[8] = new OleDbParameter("@BtallaParaEdad", niño.objValoracion.BtallaParaEdad);
                parametersOleDb[9] = new OleDbParameter("@tallaMadre", niño.objValoracion.tallaMadre);
                parametersOleDb[10] = new OleDbParameter("@tallaPadre", niño.objValoracion.tallaPadre);
                parametersOleDb[11] = new OleDbParameter("@tallaBlancoFam", niño.objValoracion.tallaBlancoFam);
                parametersOleDb[12] = new OleDbParameter("@tallaEvalBlancoFam", niño.objValoracion.tallaEvalBlancoFam);
                parametersOleDb[13] = new OleDbParameter("@imc", niño.objValoracion.imc);
                parametersOleDb[14] = new OleDbParameter("@riesgoIMCparaEdad", niño.objValoracion.riesgoIMCparaEdad);
                parametersOleDb[15] = new OleDbParameter("@ICE", niño.objValoracion.ICE);
                parametersOleDb[16] = new OleDbParameter("@riesgoICE", niño.objValoracion.riesgoICE);
                parametersOleDb[17] = new OleDbParameter("@BclasifEdoNutricional", niño.objValoracion.BclasifEdoNutricional);                
                // The cveRiesgoValoracion column is filled from the cveResultadoValoracion
                // property.
                parametersOleDb[18] = new OleDbParameter("@cveRiesgoValoracion", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[19] = new OleDbParameter("@cveEstatusSync", niño.objValoracion.cveEstatusSync);
                parametersOleDb[20] = new OleDbParameter("@fecCaptura", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[21] = new OleDbParameter("@fecActualizacion", niño.objValoracion.fecCaptura.ToString("dd/MM/yyyy HH:mm:ss"));
                // The next appointment date is stored as day/month/year text with no time part.
                parametersOleDb[22] = new OleDbParameter("@fecProximaCita", niño.objValoracion.fecProximaCita.ToString("dd/MM/yyyy"));

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the cveUsuario of the CJurisdiccion row for the given unit's entity and
        /// jurisdiction, or an empty string if there is none. The um parameter hides the field of
        /// the same name.
        /// </summary>
        internal string obtenerUsuarioJurisdiccion(UnidadSalud um)
        {
            datacon = new DataConexion();
            consulta = new StringBuilder();
            string cveUsuario = string.Empty;

            consulta.Append("select cveUsuario from CJurisdiccion where cveEntidad = @cveEntidad and cveJurisdiccion = @cveJurisdiccion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveEntidad", um.cveEntidad);
            parametersOleDb[1] = new OleDbParameter("@cveJurisdiccion", um.cveJurisdiccion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            if (sqlDT.Rows.Count > 0)
            {
                cveUsuario = sqlDT.Rows[0][0].ToString();
            }

            return cveUsuario;
        }

        /*ACTUALIZA LOS DATOS DE LA PRIMERA PARTE DE LA CONSULTA: DATOS ANTROPOMETRICOS*/
        internal bool actualizarPrimerParteValoracion(Niño niño)
        {
            // Rewrites the fifteen measured and derived columns of an existing measurements row,
            // keyed by child and assessment number. Clues, the hash, the sync status and every
            // date except fecProximaCita stay unchanged.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DValoracionSeguimientoMediciones ");
                consulta.Append("SET peso = @peso, talla = @talla, cc = @cc, ");
                consulta.Append("BtallaParaEdad = @BtallaParaEdad, tallaMadre = @tallaMadre, tallaPadre = @tallaPadre, tallaBlancoFam = @tallaBlancoFam, ");
                consulta.Append("tallaEvalBlancoFam = @tallaEvalBlancoFam, imc = @imc, riesgoIMCparaEdad = @riesgoIMCparaEdad, ");
                consulta.Append("ICE = @ICE, riesgoICE = @riesgoICE, BclasifEdoNutricional = @BclasifEdoNutricional, cveRiesgoValoracion = @cveRiesgoValoracion, fecProximaCita = @fecProximaCita ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[17];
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
                parametersOleDb[14] = new OleDbParameter("@fecProximaCita", niño.objValoracion.fecProximaCita.ToString("dd/MM/yyyy"));
                // The child key is not trimmed here, unlike in grabarPrimerParteValoracion. A key
                // that was stored trimmed only matches if cveNino has no surrounding spaces.
                parametersOleDb[15] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[16] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        //Se obtiene la fecha de sincronización
        internal string verificarEstatusSincronizacionVal(Niño niño)
        {
            // An empty string means no row or a NULL date. A failing query or a null table raises
            // an exception to the caller, because there is no try block.
            datacon = new DataConexion();
            consulta = new StringBuilder();
            string fecSyncVal = string.Empty;

            consulta.Append("select fecSincronizacion from DValoracionSeguimientoMediciones where cveNiño = @cveNiño and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[2];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            if (sqlDT.Rows.Count > 0)
            {
                fecSyncVal = sqlDT.Rows[0][0].ToString();
            }

            return fecSyncVal;
        }
        internal DataTable buscarNiñoTotal()
        {
            /*Al utilizar Singleton, se instancía solamente una vez esta variable durante toda la aplicación*/
            Niño niño = Niño.getInstance();

            try
            {
                consulta = new StringBuilder();
                Escuela escuela = Escuela.getInstance();
                consulta.Append("SELECT P.* FROM BUSQUEDAS_NIÑOS_MAX_CITA_UM P ");                
                consulta.Append("WHERE P.clues = @clues");

                List<OleDbParameter> parametros = new List<OleDbParameter>();
                parametros.Add(new OleDbParameter("@clues", um.clues));

                if (!string.IsNullOrEmpty(niño.nombre))
                {
                    consulta.Append(" AND P.nombre like @nombre ");
                    parametros.Add(new OleDbParameter("@nombre", "%" + niño.nombre + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aPaterno))
                {
                    consulta.Append(" AND P.aPaterno like @aPaterno");
                    parametros.Add(new OleDbParameter("@aPaterno", "%" + niño.aPaterno + "%"));
                }
                if (!string.IsNullOrEmpty(niño.aMaterno))
                {
                    consulta.Append(" AND P.aMaterno like @aMaterno");
                    parametros.Add(new OleDbParameter("@aMaterno", "%" + niño.aMaterno + "%"));
                }
                consulta.Append(" order by P.aPaterno, P.aMaterno, P.nombre");

                parametersOleDb = parametros.ToArray();

                datacon = new DataConexion();
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /*OBTIENE SI EL REGISTRO YA EXISTE POR CLAVE DE NIÑO Y CLAVE DE VALORACIÓN*/
        internal bool existeResultadoParaNiño(Niño niño)
        {
            // Checks DEntregaResultadosUM for the key that grabarResultadoNiño inserts and
            // actualizarResultadoNiño updates: clues, child and assessment number. There is no try
            // block, so query failures reach the caller.
            datacon = new DataConexion();
            consulta = new StringBuilder();

            consulta.Append("SELECT count(cveNiño) FROM DEntregaResultadosUM WHERE cveNiño = @cveNiño and clues = @clues and cveValoracion = @cveValoracion ");
            parametersOleDb = new OleDbParameter[3];
            parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
            parametersOleDb[1] = new OleDbParameter("@clues", um.clues);
            parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            int resultado = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
            if (resultado > 0)
            {
                return true; //si existe
            }
            else
            {
                return false; //si no existe
            }

        }

        /*GUARDA UN NUEVO RESULTADO PARA EL REGISTRO*/
        internal bool grabarResultadoNiño(Niño niño)
        {
            // Inserts the delivered-result row for this unit. cveEstatusSync is always 1 here, and
            // both capture dates are the current time as text. If the measurements row is missing,
            // the date lookup returns default(DateTime), and that value is what gets inserted.
            try
            {
                // This runs before consulta and datacon are rebuilt, because the lookup replaces
                // those same fields.
                DateTime fecValoracion = obtenerFecValoracionPorClaveValoracion(niño);

                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("INSERT INTO DEntregaResultadosUM (clues, cveNiño, cveValoracion, fecValoracion, cveRiesgo, cveEstatusSync, fecCaptura, fecActualizacion) ");
                consulta.Append("values (@clues, @cveNiño, @cveValoracion, @fecValoracion, @cveRiesgo, @cveEstatusSync, @fecCaptura, @fecActualizacion) ");

                parametersOleDb = new OleDbParameter[8];
                parametersOleDb[0] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", niño.cveValoracion);
                // fecValoracion is passed as a DateTime, not as formatted text like the other
                // dates in this class.
                parametersOleDb[3] = new OleDbParameter("@fecValoracion", fecValoracion);                
                parametersOleDb[4] = new OleDbParameter("@cveRiesgo", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[5] = new OleDbParameter("@cveEstatusSync", 1);
                parametersOleDb[6] = new OleDbParameter("@fecCaptura", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[7] = new OleDbParameter("@fecActualizacion", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /*METODO PARA OBTENER LA FECHA DE VALORACION POR CLAVE DE VALORACION Y POR CLAVE DE NIÑO*/
        private DateTime obtenerFecValoracionPorClaveValoracion(Niño niño)
        {
            // Parses the stored fecValoracion with DateTime.Parse under the current culture. No
            // row, a NULL value or an unparsable date all fall into the catch and return
            // default(DateTime).
            try
            {                
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select fecValoracion from DValoracionSeguimientoMediciones ");
                consulta.Append("WHERE cveNiño = @cveNiño AND cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                DateTime fecVal = default(DateTime);


                DataTable dataTable = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                fecVal = DateTime.Parse(dataTable.Rows[0]["fecValoracion"].ToString());

                return fecVal;

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                DateTime fecVal = default(DateTime); 
                return fecVal;
            }
        }

        /// <summary>
        /// Returns talla from the first OBTIENE_MAX_TALLA_ESCUELA_UM row for the child. No row, a
        /// NULL, a non-numeric value or a query error all give -1, so the caller sees every failure
        /// as -1.
        /// </summary>
        internal double ultimaTallaEscuela(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select talla from OBTIENE_MAX_TALLA_ESCUELA_UM ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                double tallaEscuela;
                DataTable dataTable = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                // double.Parse uses the current culture, so the decimal separator in the stored
                // text must match it.
                tallaEscuela =  double.Parse(dataTable.Rows[0]["talla"].ToString());

                return tallaEscuela;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return -1;
            }
        }
            /// <summary>
            /// Same lookup as ultimaTallaEscuela over OBTIENE_MAX_TALLA_UM_UNIDAD. A null table
            /// returns -1 directly, and an empty one reaches the catch through Rows[0] and also
            /// gives -1.
            /// </summary>
            internal double ultimaTallaUnidad(Niño niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("select talla from OBTIENE_MAX_TALLA_UM_UNIDAD ");
                consulta.Append("WHERE cveNiño = @cveNiño ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                double tallaUni;
                DataTable dataTable = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                if (dataTable == null)
                {
                    tallaUni = -1;
                }
                else
                {
                    tallaUni = double.Parse(dataTable.Rows[0]["talla"].ToString());
                }

                return tallaUni;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return -1;
            }
        }

        /// <summary>
        /// Selects percentilPA plus the PAS/PAD column pair for the given height percentile, for
        /// one age and the row where percentilPA is 90. Only the percentiles 5, 10, 25, 50, 75, 90
        /// and 95 add a column pair, and only sex codes 1 and 0 add a FROM clause. Example: age 8,
        /// percentile 50, sex 1 gives select percentilPA, PAS_TALLA_50, PAD_TALLA_50 FROM PA_NIÑAS
        /// where edad = 8 and percentilPA = 90.
        /// </summary>
        internal DataTable obtienePercentilesPA(int edadAnos, int percentil_talla, int cveSexo)
        {
            try
            {

                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("select percentilPA, ");
                if (percentil_talla == 5)
                {
                    consulta.Append("PAS_TALLA_5, PAD_TALLA_5 ");
                }
                else if (percentil_talla == 10)
                {
                    consulta.Append("PAS_TALLA_10, PAD_TALLA_10 ");
                }
                else if (percentil_talla == 25)
                {
                    consulta.Append("PAS_TALLA_25, PAD_TALLA_25 ");
                }
                else if (percentil_talla == 50)
                {
                    consulta.Append("PAS_TALLA_50, PAD_TALLA_50 ");
                }
                else if (percentil_talla == 75)
                {
                    consulta.Append("PAS_TALLA_75, PAD_TALLA_75 ");
                }
                else if (percentil_talla == 90)
                {
                    consulta.Append("PAS_TALLA_90, PAD_TALLA_90 ");
                }
                else if (percentil_talla == 95)
                {
                    consulta.Append("PAS_TALLA_95, PAD_TALLA_95 ");
                }
                // Sex code 1 reads PA_NIÑAS and 0 reads PA_NIÑOS, the same code meaning used by
                // obtieneRecomendacionesBD for its two tables.
                if (cveSexo == 1)
                {
                    consulta.Append("FROM PA_NIÑAS ");
                }
                else if (cveSexo == 0)
                {
                    consulta.Append("FROM PA_NIÑOS ");
                }

                consulta.Append("where edad = ").Append(edadAnos.ToString());
                consulta.Append(" and percentilPA = 90 ");

                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns the talla history of the niño singleton from DValoracion, oldest first.
        /// obtenerDatosUM_talla reads the same columns from DValoracionSeguimientoMediciones, so
        /// the two series come from different tables.
        /// </summary>
        internal DataTable obtenerDatosHistoricosEscuela()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT N.cveNiño, N.fecNacimiento, V.cveValoracion, V.fecValoracion, v.talla ");
                consulta.Append("FROM DNiño N INNER JOIN DValoracion V on N.cveNiño = V.cveNiño ");
                consulta.Append("WHERE N.cveNiño = @cveNiño ");
                consulta.Append("ORDER BY V.fecValoracion asc ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        /// <summary>
        /// Returns the niño singleton's talla history from the measurements table, one row per
        /// assessment ordered by date ascending.
        /// </summary>
        internal DataTable obtenerDatosUM_talla()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();

                consulta.Append("SELECT N.cveNiño, N.fecNacimiento, V.cveValoracion, V.fecValoracion, v.talla ");
                consulta.Append("FROM DNiño N INNER JOIN DValoracionSeguimientoMediciones V on N.cveNiño = V.cveNiño ");
                consulta.Append("WHERE N.cveNiño = @cveNiño ");
                consulta.Append("ORDER BY V.fecValoracion asc ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", niño.cveNino);

                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }  
        
        /*ACTUALIZA EL RESULTADO DE UN REGISTRO*/
        internal bool actualizarResultadoNiño(Niño niño)
        {
            // Changes only cveRiesgo of the delivered-result row, taking it from
            // cveResultadoValoracion. The sync status written by grabarResultadoNiño is not
            // touched.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DEntregaResultadosUM ");
                consulta.Append("SET cveRiesgo = @cveRiesgo ");
                consulta.Append("WHERE clues = @clues and cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[4];
                parametersOleDb[0] = new OleDbParameter("@cveRiesgo", niño.objValoracion.cveResultadoValoracion);
                parametersOleDb[1] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[2] = new OleDbParameter("@cveNiño", niño.cveNino);
                parametersOleDb[3] = new OleDbParameter("@cveValoracion", niño.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /*ACTUALIZA LA ENTREGA DE RESULTADOS DE UN REGISTRO*/
        internal bool actualizarEntregaResultados(Entrega_Resultados resultados)
        {
            // Writes Basistencia from cveAsistencia and cveAfiliacion from cveInstitucion, and
            // sets cveEstatusSync to 3. The child and assessment keys come from the
            // Entrega_Resultados object, but clues comes from the um singleton, so the object must
            // refer to a row of the current unit.
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE DEntregaResultadosUM ");
                consulta.Append("SET Basistencia = @Basistencia, cveAfiliacion = @cveAfiliacion, cveEstatusSync = @cveEstatusSync ");
                consulta.Append("WHERE clues = @clues and cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                parametersOleDb = new OleDbParameter[6];
                parametersOleDb[0] = new OleDbParameter("@Basistencia", resultados.cveAsistencia);
                parametersOleDb[1] = new OleDbParameter("@cveAfiliacion", resultados.cveInstitucion);
                parametersOleDb[2] = new OleDbParameter("@cveEstatusSync", 3);
                parametersOleDb[3] = new OleDbParameter("@clues", um.clues);
                parametersOleDb[4] = new OleDbParameter("@cveNiño", resultados.cveNiño);
                parametersOleDb[5] = new OleDbParameter("@cveValoracion", resultados.cveValoracion);

                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

    }
}
