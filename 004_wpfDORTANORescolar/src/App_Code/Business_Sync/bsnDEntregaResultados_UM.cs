/*
 * Runs the same synchronization cycle as bsnDEntregaResultados, but over the DEntregaResultadosUM
 * table. Here records are keyed by clues, cveNiño and either the valuation date or cveValoracion,
 * not by school, brigade and operator. ObtenerResultadosParaSincronizar selects rows whose
 * cveEstatusSync is not 10 and maps them through TransformaResultados. existeResultado,
 * actualizarResultado and InsertarResultado each act on one entity, and both writes leave the row
 * at status 10 so it drops out of the pending set. Each database method replaces the inherited
 * datacon and parametersOleDb fields before use.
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
    ///  Clase para la realización de operaciones de DEntrega de resultados UM en SYNC
    /// </summary>
    public class bsnDEntregaResultados_UM : bsn
    {
        /// <summary>
        /// Returns the pending rows as entities. An empty table gives an empty list, while a query
        /// error or one unparsable row makes the whole call return null. Rows with a NULL
        /// cveEstatusSync are not selected, because NULL &lt;&gt; 10 is not true in SQL.
        /// </summary>
        internal List<Ent_DEntregaResultados_UM> ObtenerResultadosParaSincronizar()
        {
            List<Ent_DEntregaResultados_UM> lResultados;
            try
            {
                StringBuilder bQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstAll = new List<OleDbParameter[]>();
                bQuery.Append(" SELECT * from DEntregaResultadosUM where cveEstatusSync <> 10 ");
                DataTable dtResult = datacon.EjecutaSPConsulta(bQuery.ToString());
                lResultados = TransformaResultados(dtResult);
            }
            catch (Exception er) { er.Message.ToString(); return null; }
            return lResultados;
        }
        /// <summary>
        /// Column names are written inline here. Empty strings that come from DBNull leave dates
        /// and numeric codes unset. clues, cveNiño, cveValoracion and clues2doNivel are copied as
        /// text, so a NULL in any of them becomes an empty string. A value that is not a valid date
        /// or integer throws out of this method.
        /// </summary>
        private List<Ent_DEntregaResultados_UM> TransformaResultados(DataTable sqlDT)
        {
            List<Ent_DEntregaResultados_UM> lResultados = new List<Ent_DEntregaResultados_UM>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                Ent_DEntregaResultados_UM current = new Ent_DEntregaResultados_UM();
                current.clues = dr["clues"].ToString();
                current.cveNiño = dr["cveNiño"].ToString();
                current.cveValoracion = dr["cveValoracion"].ToString();
                if (!string.IsNullOrEmpty(dr["fecValoracion"].ToString())) current.fecValoracion = DateTime.Parse(dr["fecValoracion"].ToString());
                if (!string.IsNullOrEmpty(dr["fecCaptura"].ToString())) current.fecCaptura = DateTime.Parse(dr["fecCaptura"].ToString());
                if (!string.IsNullOrEmpty(dr["fecSincronizacion"].ToString())) current.fecSincronizacion = DateTime.Parse(dr["fecSincronizacion"].ToString());
                if (!string.IsNullOrEmpty(dr["fecActualizacion"].ToString())) current.fecActualizacion = DateTime.Parse(dr["fecActualizacion"].ToString());
                // For example, a cveRiesgo of 1 becomes "1" and then the integer 1. A DBNull
                // becomes "", so the property keeps its default.
                if (dr["cveRiesgo"] != null && !dr["cveRiesgo"].ToString().Equals(""))
                {
                    current.cveRiesgo = int.Parse(dr["cveRiesgo"].ToString());
                }
                if (dr["Basistencia"] != null && !dr["Basistencia"].ToString().Equals(""))
                {
                    current.Basistencia = int.Parse(dr["Basistencia"].ToString());
                }
                if (dr["cveAfiliacion"] != null && !dr["cveAfiliacion"].ToString().Equals(""))
                {
                    current.cveAfiliacion = int.Parse(dr["cveAfiliacion"].ToString());
                }
                current.clues2doNivel = dr["clues2doNivel"].ToString();
                if (dr["cveEstatusSync"] != null && !dr["cveEstatusSync"].ToString().Equals(""))
                {
                    current.cveEstatusSync = int.Parse(dr["cveEstatusSync"].ToString());
                }
                lResultados.Add(current);
            }
            return lResultados;
        }

        #region metodos sincronizacion resultados

        /// <summary>
        /// Marks one row as synchronized by setting cveEstatusSync to 10 and copying
        /// fecActualizacion from the entity. Unlike bsnDEntregaResultados, it leaves
        /// fecSincronizacion as it is. The WHERE clause uses clues, cveNiño and cveValoracion
        /// without trimming. A null fecActualizacion throws at .Value, and the method returns
        /// false.
        /// </summary>
        internal bool actualizarResultado(Ent_DEntregaResultados_UM current)
        {
            try
            {
                StringBuilder bInsert = new StringBuilder();
                datacon = new DataConexion();
                bInsert.Append(" UPDATE DEntregaResultadosUM set cveEstatusSync = 10, fecActualizacion = @fecActualizacion ");
                bInsert.Append(" WHERE clues = @clues and cveNiño = @cveNiño and cveValoracion = @cveValoracion ");

                // OleDb binds by position: the SET date comes first, then the three WHERE keys in
                // the order they appear in the SQL.
                parametersOleDb = new OleDbParameter[4];
                parametersOleDb[0] = new OleDbParameter("@fecActualizacion", current.fecActualizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[1] = new OleDbParameter("@clues", current.clues);
                parametersOleDb[2] = new OleDbParameter("@cveNiño", current.cveNiño);
                parametersOleDb[3] = new OleDbParameter("@cveValoracion", current.cveValoracion);

                bool result = datacon.ExisteReistroEjecutaSPconParametros1(bInsert.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception er)
            {
                er.Message.ToString(); return false;
            }
        }

        /// <summary>
        /// Returns the newest fecActualizacion in DEntregaResultadosUM. It defaults to 1 January
        /// 2014 when the table is empty or every value is NULL, since MAX then returns NULL, which
        /// ToString renders as an empty string. Errors are not caught here.
        /// </summary>
        internal DateTime obtenerFechaMaxima()
        {
            DateTime result = new DateTime(2014, 01, 01);
            StringBuilder bSelect = new StringBuilder();
            datacon = new DataConexion();
            bSelect.Append("select max(fecActualizacion) as fecha from  DEntregaResultadosUM ");
            DataTable dtResult = datacon.EjecutaSPConsulta(bSelect.ToString());
            if (dtResult != null && dtResult.Rows.Count > 0 &&
                !dtResult.Rows[0]["fecha"].ToString().Equals(""))
            {
                result = DateTime.Parse(dtResult.Rows[0]["fecha"].ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns true when at least one row has the same trimmed clues and cveNiño and the
        /// valuation date sent as dd/MM/yyyy HH:mm:ss text. Any exception returns false, the same
        /// as not found; one example is fecValoracion having no value.
        /// </summary>
        internal bool existeResultado(Ent_DEntregaResultados_UM current)
        {
            try
            {
                bool existeRegistro = false;
                StringBuilder bSelect = new StringBuilder();
                datacon = new DataConexion();
                bSelect.Append(" select count(*) from DEntregaResultadosUM ");
                bSelect.Append(" WHERE clues = @clues and cveNiño = @cveNiño and fecValoracion = @fecValoracion ");

                parametersOleDb = new OleDbParameter[3];
                // OleDb matches values by position, so this first value, the trimmed clues, fills
                // the @clues placeholder whatever name the parameter carries.
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", current.clues.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveNiño", current.cveNiño.Trim());
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", current.fecValoracion.Value.ToString("dd/MM/yyyy HH:mm:ss"));

                DataTable dt = datacon.EjecutaSPconParametros1(bSelect.ToString(), parametersOleDb);

                if (dt.Rows.Count > 0)
                {
                    if (int.Parse(dt.Rows[0][0].ToString()) > 0)
                    {
                        existeRegistro = true;
                    }
                }

                return existeRegistro;
            }
            catch (Exception er)
            {
                er.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Inserts the entity with cveEstatusSync 10, passed as a parameter instead of written into
        /// the SQL. The entity's own cveValoracion is used as it stands. As in
        /// bsnDEntregaResultados, null numeric codes become -1, null dates become DBNull, and
        /// fecValoracion goes in as a DateTime object. Returns the result of UpdateQueryparams, or
        /// false on any exception.
        /// </summary>
        internal bool InsertarResultado(Ent_DEntregaResultados_UM current)
        {
            try
            {
                StringBuilder bInsert = new StringBuilder();
                datacon = new DataConexion();
                bInsert.Append(" INSERT INTO DEntregaResultadosUM(clues, cveNiño, cveValoracion, fecValoracion, cveRiesgo, Basistencia, cveAfiliacion, clues2doNivel, cveEstatusSync, fecCaptura, fecSincronizacion, fecActualizacion) ");
                bInsert.Append(" values(@clues, @cveNiño, @cveValoracion, @fecValoracion, @cveRiesgo, @Basistencia, @cveAfiliacion, @clues2doNivel, @cveEstatusSync, @fecCaptura, @fecSincronizacion, @fecActualizacion) ");
                // Twelve values, one per column, in the order the columns are listed in the
                // INSERT.
                parametersOleDb = new OleDbParameter[12];
                parametersOleDb[0] = new OleDbParameter("@clues", current.clues);
                parametersOleDb[1] = new OleDbParameter("@cveNiño", current.cveNiño);
                parametersOleDb[2] = new OleDbParameter("@cveValoracion", current.cveValoracion);
                parametersOleDb[3] = new OleDbParameter("@fecValoracion", current.fecValoracion);
                parametersOleDb[4] = new OleDbParameter("@cveRiesgo", current.cveRiesgo == null ? -1 : current.cveRiesgo);
                parametersOleDb[5] = new OleDbParameter("@Basistencia", current.Basistencia == null ? -1 : current.Basistencia);
                parametersOleDb[6] = new OleDbParameter("@cveAfiliacion", current.cveAfiliacion == null ? -1 : current.cveAfiliacion);
                parametersOleDb[7] = new OleDbParameter("@clues2doNivel", current.clues2doNivel);
                parametersOleDb[8] = new OleDbParameter("@cveEstatusSync", 10);
                parametersOleDb[9] = new OleDbParameter("@fecCaptura", current.fecCaptura == null ? DBNull.Value : (object)current.fecCaptura.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[10] = new OleDbParameter("@fecSincronizacion", current.fecSincronizacion == null ? DBNull.Value : (object)current.fecSincronizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[11] = new OleDbParameter("@fecActualizacion", current.fecActualizacion == null ? DBNull.Value : (object)current.fecActualizacion.Value.ToString("dd/MM/yyyy HH:mm:ss"));
                bool result = datacon.UpdateQueryparams(bInsert.ToString(), parametersOleDb);

                return result;
            }
            catch (Exception er)
            { er.Message.ToString(); return false; }
        }

        /// <summary>
        /// Looks up cveValoracion in DValoracionSeguimientoMediciones by trimmed clues, cveNiño and
        /// valuation date, and returns the first row's value as text. If no row matches, or
        /// anything else fails, it returns an empty string.
        /// </summary>
        private string obtenerClaveValoracionEnDValoracion(Ent_DEntregaResultados_UM current)
        {
            try
            {
                string result = string.Empty;
                StringBuilder bSelect = new StringBuilder();
                datacon = new DataConexion();
                bSelect.Append(" select cveValoracion from DValoracionSeguimientoMediciones ");
                bSelect.Append(" where clues = @clues and cveNiño = @cveNiño and fecValoracion = @fecValoracion");

                parametersOleDb = new OleDbParameter[3];
                parametersOleDb[0] = new OleDbParameter("@clues", current.clues.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveNiño", current.cveNiño.Trim());
                parametersOleDb[2] = new OleDbParameter("@fecValoracion", current.fecValoracion);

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
