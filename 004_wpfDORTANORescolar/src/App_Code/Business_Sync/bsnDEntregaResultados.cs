/*
 * Moves rows of the DEntregaResultados table through a synchronization cycle.
 * ObtenerResultadosParaSincronizar reads every row whose cveEstatusSync is not 10 and maps it into
 * Ent_DEntregaResultados objects through TransformaResultados. existeResultado looks for a record
 * with the same school, brigade, operator, child and valuation date, while actualizarResultado and
 * InsertarResultado each write one entity. Both writes leave the row with cveEstatusSync 10, which
 * keeps it out of the next pending read. obtenerFechaMaxima returns the newest fecActualizacion as
 * a date watermark. Each query method first replaces the inherited datacon and parametersOleDb
 * fields, so those fields hold only the state of the last call.
 */
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Clase para la realización de operaciones de DEntrega Resultados en SYNC
    /// </summary>
    public class bsnDEntregaResultados : bsn
    {
        private string TABLE = "DEntregaResultados";
        /// <summary>
        /// Column names used by TransformaResultados to read each DataRow. A name that does not
        /// match a column of the result makes the indexer throw, and
        /// ObtenerResultadosParaSincronizar turns that into a null result.
        /// </summary>
        private string COL_CVEESCUELA = "cveEscuela";
        private string COL_CVEBRIGADA = "cveBrigada";
        private string COL_CVEOPERADOR = "cveOperador";
        private string COL_CVENIÑO = "cveNiño";
        private string COL_CVEVALORACION = "cveValoracion";
        private string COL_FECVALORACION = "fecValoracion";
        private string COL_CVERIESGO = "cveRiesgo";
        private string COL_BASISTENCIA = "Basistencia";
        private string COL_CVEAFILIACION = "cveAfiliacion";
        private string COL_CLUES = "clues";
        private string COL_CVEESTATUSSYNC = "cveEstatusSync";
        private string COL_FECCAPTURA = "fecCaptura";
        private string COL_FECSINCRONIZACION = "fecSincronizacion";
        private string COL_FECACTUALIZACION = "fecActualizacion";

        /// <summary>
        /// Returns the pending rows as entities. An empty table gives an empty list. A query error,
        /// or one row that fails to parse, discards the whole batch and returns null, so callers
        /// must check for null.
        /// </summary>
        internal List<Ent_DEntregaResultados> ObtenerResultadosParaSincronizar()
        {
            List<Ent_DEntregaResultados> lResultados;
            try
            {
                StringBuilder bQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstAll = new List<OleDbParameter[]>();
                // A row whose cveEstatusSync is NULL is not returned, because in SQL the
                // comparison NULL <> 10 is not true.
                bQuery.Append(" SELECT * from DEntregaResultados where cveEstatusSync <> 10 ");
                DataTable dtResult = datacon.EjecutaSPConsulta(bQuery.ToString());
                lResultados = TransformaResultados(dtResult);
            }
            catch (Exception er) { er.Message.ToString(); return null; }
            return lResultados;
        }

        /// <summary>
        /// Returns the newest fecActualizacion. It falls back to 1 January 2014 when the table is
        /// empty or every value is NULL, because MAX then yields NULL, which ToString renders as an
        /// empty string. There is no try block, so a failed query or an unparsable date reaches the
        /// caller.
        /// </summary>
        internal DateTime obtenerFechaMaxima()
        {
            DateTime result = new DateTime(2014, 01, 01);
            StringBuilder bSelect = new StringBuilder();
            datacon = new DataConexion();
            bSelect.Append("select max(fecActualizacion) as fecha from  DEntregaResultados ");
            DataTable dtResult = datacon.EjecutaSPConsulta(bSelect.ToString());
            if (dtResult != null && dtResult.Rows.Count > 0 &&
                !dtResult.Rows[0]["fecha"].ToString().Equals(""))
            {
                // DateTime.Parse follows the current culture, so the provider's text for the date
                // must be readable in that culture.
                result = DateTime.Parse(dtResult.Rows[0]["fecha"].ToString());
            }
            return result;
        }

        /// <summary>
        /// Builds one entity per row. DBNull turns into an empty string through ToString, and that
        /// is how each optional field is detected: empty dates and numeric codes are skipped and
        /// keep the entity's default. Text keys are copied as they are, so a NULL key becomes an
        /// empty string. A value that is not a valid date or integer throws out of this method.
        /// </summary>
        private List<Ent_DEntregaResultados> TransformaResultados(DataTable sqlDT)
        {
            List<Ent_DEntregaResultados> lResultados = new List<Ent_DEntregaResultados>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                Ent_DEntregaResultados current = new Ent_DEntregaResultados();
                current.cveEscuela = dr[COL_CVEESCUELA].ToString();
                current.cveBrigada = dr[COL_CVEBRIGADA].ToString();
                current.cveOperador = dr[COL_CVEOPERADOR].ToString();
                current.cveNino = dr[COL_CVENIÑO].ToString();
                current.cveValoracion = dr[COL_CVEVALORACION].ToString();
                current.clues = dr[COL_CLUES].ToString();

                // Dates travel through their string form and back through DateTime.Parse. A NULL
                // column gives an empty string, and the property is left unset.
                if (!string.IsNullOrEmpty(dr[COL_FECVALORACION].ToString())) current.fecValoracion = DateTime.Parse(dr[COL_FECVALORACION].ToString());
                if (!string.IsNullOrEmpty(dr[COL_FECCAPTURA].ToString())) current.fecCaptura = DateTime.Parse(dr[COL_FECCAPTURA].ToString());
                if (!string.IsNullOrEmpty(dr[COL_FECSINCRONIZACION].ToString())) current.fecSincronizacion = DateTime.Parse(dr[COL_FECSINCRONIZACION].ToString());
                if (!string.IsNullOrEmpty(dr[COL_FECACTUALIZACION].ToString())) current.fecActualizacion = DateTime.Parse(dr[COL_FECACTUALIZACION].ToString());
                // For example, a cveRiesgo of 2 becomes "2" and then the integer 2. A DBNull gives
                // "", so cveRiesgo keeps its default.
                if (dr[COL_CVERIESGO] != null && !dr[COL_CVERIESGO].ToString().Equals(""))
                {
                    current.cveRiesgo = int.Parse(dr[COL_CVERIESGO].ToString());
                }
                if (dr[COL_BASISTENCIA] != null && !dr[COL_BASISTENCIA].ToString().Equals(""))
                {
                    current.Basistencia= int.Parse(dr[COL_BASISTENCIA].ToString());
                }
                if (dr[COL_CVEAFILIACION] != null && !dr[COL_CVEAFILIACION].ToString().Equals(""))
                {
                    current.cveAfiliacion = int.Parse(dr[COL_CVEAFILIACION].ToString());
                }
                if (dr[COL_CVEESTATUSSYNC] != null && !dr[COL_CVEESTATUSSYNC].ToString().Equals(""))
                {
                    current.cveEstatusSync = int.Parse(dr[COL_CVEESTATUSSYNC].ToString());
                }
                lResultados.Add(current);
            }
            return lResultados;
        }

        /// <summary>
        /// Counts the rows that match the trimmed school, brigade, operator and child keys plus the
        /// valuation date, and reports true when the count is above zero. Any exception returns
        /// false, including the one raised when fecValoracion has no value, so a failure reads the
        /// same as not found.
        /// </summary>
        internal bool existeResultado(Ent_DEntregaResultados current)
        {
            try
            {
                bool existeRegistro = false;
                StringBuilder bSelect = new StringBuilder();
                datacon = new DataConexion();
                bSelect.Append(" select count(*) from DEntregaResultados ");
                bSelect.Append(" WHERE cveEscuela = @cveEscuela and cveBrigada = @cveBrigada and cveOperador = @cveOperador and cveNiño = @cveNiño and fecValoracion = @fecValoracion ");

                // OleDb binds parameters by position, so the order of this array must follow the
                // order of the @ placeholders in the WHERE clause.
                parametersOleDb = new OleDbParameter[5];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", current.cveEscuela.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", current.cveBrigada.Trim());
                parametersOleDb[2] = new OleDbParameter("@cveOperador", current.cveOperador.Trim());
                parametersOleDb[3] = new OleDbParameter("@cveNiño", current.cveNino.Trim());
                // The date is sent as day/month/year text. For example, 5 March 2015 at 14:07:09
                // becomes "05/03/2015 14:07:09". The database must read this as the same instant
                // for the row to match.
                parametersOleDb[4] = new OleDbParameter("@fecValoracion", current.fecValoracion.Value.ToString("dd/MM/yyyy HH:mm:ss"));

                DataTable dt = datacon.EjecutaSPconParametros1(bSelect.ToString(),parametersOleDb);

                // The first cell holds the count. For example, "2" parses to 2 and gives true,
                // while "0" leaves the result false.
                if (dt.Rows.Count > 0)
                {
                    if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                    {
                        existeRegistro = true;
                    }
                }

                return existeRegistro;
            }
            catch (Exception er) { er.Message.ToString(); return  false; }            
        }

        #region metodos sincronizacion resultados

        /// <summary>
        /// Marks an existing row as synchronized. It sets cveEstatusSync to 10, copies
        /// fecActualizacion from the entity and stamps fecSincronizacion. The row is located by
        /// school, brigade, operator, child and cveValoracion, not by valuation date as in
        /// existeResultado, and the keys are passed without trimming. It returns the boolean from
        /// ExisteReistroEjecutaSPconParametros1, or false on any exception, including one from a
        /// null fecActualizacion.
        /// </summary>
        internal bool actualizarResultado(Ent_DEntregaResultados current)
        {
            try
            {
                StringBuilder bInsert = new StringBuilder();
                datacon = new DataConexion();
                bInsert.Append(" UPDATE DEntregaResultados set cveEstatusSync = 10, fecActualizacion = @fecActualizacion, fecSincronizacion = @fecSincronizacion ");
                bInsert.Append(" WHERE cveEscuela = @cveEscuela and cveBrigada = @cveBrigada and cveOperador = @cveOperador and cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                // Seven values in placeholder order: the two SET dates first, then the five WHERE
                // keys.
                parametersOleDb = new OleDbParameter[7];
                parametersOleDb[0] = new OleDbParameter("@fecActualizacion", current.fecActualizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                // fecSincronizacion takes the local clock at the moment of this call, while
                // fecActualizacion keeps whatever the entity already holds.
                parametersOleDb[1] = new OleDbParameter("@fecSincronizacion", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[2] = new OleDbParameter("@cveEscuela", current.cveEscuela);
                parametersOleDb[3] = new OleDbParameter("@cveBrigada", current.cveBrigada);
                parametersOleDb[4] = new OleDbParameter("@cveOperador", current.cveOperador);
                parametersOleDb[5] = new OleDbParameter("@cveNiño", current.cveNino);
                parametersOleDb[6] = new OleDbParameter("@cveValoracion", current.cveValoracion);
                bool result = datacon.ExisteReistroEjecutaSPconParametros1(bInsert.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception er)
            {
                er.Message.ToString(); return false;
            }
        }

        /// <summary>
        /// Inserts a new row that is already marked with cveEstatusSync 10. It first replaces
        /// current.cveValoracion with the value found in DValoracion for the same keys and date, so
        /// the caller's object is changed. If that lookup finds nothing it yields an empty string;
        /// int.Parse then throws and the method returns false without inserting.
        /// </summary>
        internal bool InsertarResultado(Ent_DEntregaResultados current)
        {
            try
            {
                current.cveValoracion = obtenerClaveValoracionEnDValoracion(current);
                StringBuilder bInsert = new StringBuilder();
                datacon = new DataConexion();
                bInsert.Append(" INSERT INTO DEntregaResultados (cveEscuela, cveBrigada, cveOperador, cveNiño, cveValoracion, ");
                bInsert.Append(" fecValoracion, cveRiesgo, Basistencia, cveAfiliacion, clues, cveEstatusSync, fecCaptura, fecSincronizacion, fecActualizacion) ");
                bInsert.Append(" values (@cveEscuela, @cveBrigada, @cveOperador, @cveNiño, @cveValoracion, ");
                bInsert.Append(" @fecValoracion, @cveRiesgo, @Basistencia, @cveAfiliacion, @clues, 10, @fecCaptura, @fecSincronizacion, @fecActualizacion) ");
                // Thirteen parameters for thirteen placeholders. The fourteenth column,
                // cveEstatusSync, is the literal 10 in the SQL and takes no parameter.
                parametersOleDb = new OleDbParameter[13];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", current.cveEscuela.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", current.cveBrigada.Trim());
                parametersOleDb[2] = new OleDbParameter("@cveOperador", current.cveOperador.Trim());
                parametersOleDb[3] = new OleDbParameter("@cveNiño", current.cveNino.Trim());
                parametersOleDb[4] = new OleDbParameter("@cveValoracion", int.Parse( current.cveValoracion.Trim()));
                // Unlike the other dates, fecValoracion is passed as the nullable DateTime itself,
                // not as dd/MM/yyyy text.
                parametersOleDb[5] = new OleDbParameter("@fecValoracion", current.fecValoracion);
                // Missing numeric codes are stored as -1 instead of NULL. For example, a null
                // cveRiesgo is written as -1, while a cveRiesgo of 3 is written as 3.
                parametersOleDb[6] = new OleDbParameter("@cveRiesgo", current.cveRiesgo == null ? -1 : current.cveRiesgo);
                parametersOleDb[7] = new OleDbParameter("@Basistencia", current.Basistencia == null ? -1 : current.Basistencia);
                parametersOleDb[8] = new OleDbParameter("@cveAfiliacion", current.cveAfiliacion == null ? -1 : current.cveAfiliacion);
                parametersOleDb[9] = new OleDbParameter("@clues", current.clues);
                // Missing dates are sent as DBNull.Value, so the column gets NULL. Dates that are
                // present use the same dd/MM/yyyy HH:mm:ss text as the other methods.
                parametersOleDb[10] = new OleDbParameter("@fecCaptura", current.fecCaptura == null ? DBNull.Value : (object)current.fecCaptura.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[11] = new OleDbParameter("@fecSincronizacion", current.fecSincronizacion == null ? DBNull.Value : (object)current.fecSincronizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[12] = new OleDbParameter("@fecActualizacion", current.fecActualizacion == null ? DBNull.Value : (object)current.fecActualizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                bool result = datacon.UpdateQueryparams(bInsert.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception er)
            { er.Message.ToString(); return false; }
        }

        /// <summary>
        /// Reads cveValoracion from DValoracion for the record's trimmed keys and valuation date,
        /// and returns the first row's value as text. With no matching row, Rows[0] throws; that
        /// failure, like any other, returns an empty string.
        /// </summary>
        private string obtenerClaveValoracionEnDValoracion(Ent_DEntregaResultados current)
        {
            try
            {
                string result = string.Empty;
                StringBuilder bSelect = new StringBuilder();
                datacon = new DataConexion();
                bSelect.Append(" select cveValoracion from DValoracion ");
                bSelect.Append(" where cveEscuela = @cveEscuela and cveBrigada = @cveBrigada and ");
                bSelect.Append(" cveOperador = @cveOperador and cveNiño = @cveNiño and fecValoracion = @fecValoracion");

                parametersOleDb = new OleDbParameter[5];
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", current.cveEscuela.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", current.cveBrigada.Trim());
                parametersOleDb[2] = new OleDbParameter("@cveOperador", current.cveOperador.Trim());
                parametersOleDb[3] = new OleDbParameter("@cveNiño", current.cveNino.Trim());
                parametersOleDb[4] = new OleDbParameter("@fecValoracion", current.fecValoracion);

                DataTable dt = datacon.EjecutaSPconParametros1(bSelect.ToString(), parametersOleDb);
                result = dt.Rows[0][0].ToString();
                return result;
            }
            catch (Exception er)
            {
                er.Message.ToString(); return string.Empty;
            }
        }

        #endregion
    }
}
