/*
 * Handles rows of HBrigadasPersonasEscuela, which link an operator, a brigade and a school with a
 * fechaInsertoHistorico date, for upload. obtenerBrigadistasSubir reads every row whose
 * cveEstatusSync is not 10 and turns it into Ent_HBrigadaPersonaEscuela objects.
 * actualizarHbrigadaEscuelaPersona sets status 10 on the rows that match one entity's date and
 * operator. obtenerFechaMaxima returns the newest fecActualizacion. The SQL text is built by
 * concatenating the column and parameter name constants below.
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
    public class bsnHBrigadaPersonaEscuela :bsn
    {
        /// <summary>
        /// The table name has a space on each side because it is concatenated straight into the
        /// SQL; without them it would run into the adjoining keywords.
        /// </summary>
        private string TABLE = " HBrigadasPersonasEscuela ";
        private string COL_CVEESCUELA = "cveEscuela";
        private string COL_CVEOPERADOR = "cveOperador";
        private string COL_FECHA = "fechaInsertoHistorico";
        private string COL_CVEBRIGADA = "cveBrigada";
        private string COL_NOMBRE_BRIGADA = "nombre_brigada";
        private string COL_CVEESTATUSSYNC = "cveEstatusSync";
        private string COL_FECCAPTURA = "fecCaptura";
        private string COL_FECACTUALIZACION = "fecActualizacion";
        private string COL_FECSINCRONIZACION = "fecSincronizacion";

        /// <summary>
        /// Placeholder names, used both in the SQL text and as OleDbParameter names. OleDb still
        /// binds by position, so what counts is the order within each parameter array.
        /// </summary>
        private string PARAM_CVEESCUELA = "@PcveEscuela";
        private string PARAM_CVEOPERADOR = "@PcveOperador";
        private string PARAM_FECHA = "@PfechaInsertoHistorico";
        private string PARAM_CVEBRIGADA = "@PcveBrigada";
        private string PARAM_NOMBRE_BRIGADA = "@Pnombre_brigada";
        private string PARAM_CVEESTATUSSYNC = "@PcveEstatusSync";
        private string PARAM_FECCAPTURA = "@PfecCaptura";
        private string PARAM_FECACTUALIZACION = "@PfecActualizacion";
        private string PARAM_FECSINCRONIZACION = "@PfecSincronizacion";

        /// <summary>
        /// Returns the newest fecActualizacion, or 1 January 2014 when the table is empty or holds
        /// only NULL dates. Exceptions are not caught and reach the caller.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime result = new DateTime(2014, 01, 01);
            StringBuilder bSelect = new StringBuilder();
            datacon = new DataConexion();
            bSelect.Append("select max(" + COL_FECACTUALIZACION + ") as fecha from " + TABLE + "  ");
            DataTable dtResult = datacon.EjecutaSPConsulta(bSelect.ToString());
            if (dtResult != null && dtResult.Rows.Count > 0 &&
                !dtResult.Rows[0]["fecha"].ToString().Equals(""))
            {
                result = DateTime.Parse(dtResult.Rows[0]["fecha"].ToString());
            }
            return result;
        }

        /// <summary>
        /// Sets cveEstatusSync to 10 on each row whose fechaInsertoHistorico and cveOperador equal
        /// the entity's. School and brigade are not part of the filter, so all rows that share that
        /// date and operator are marked together. Returns the result of UpdateQueryparams, or false
        /// on any exception.
        /// </summary>
        public bool actualizarHbrigadaEscuelaPersona(Ent_HBrigadaPersonaEscuela hbrigada)
        {
            try
            {
                StringBuilder bInsert = new StringBuilder();
                datacon = new DataConexion();
                bInsert.Append("UPDATE  "+TABLE+" ");
                bInsert.Append(" SET    ");
                bInsert.Append("    cveEstatusSync = 10  ");
                bInsert.Append(" WHERE      ");
                bInsert.Append("    " + COL_FECHA + "  =  " + PARAM_FECHA + "   AND ");
                bInsert.Append("    " + COL_CVEOPERADOR + "  =  " + PARAM_CVEOPERADOR + "   ");

                // fecha comes first and cveOperador second, matching the placeholder order in the
                // WHERE clause. fecha is passed as the entity's date value, not as formatted text.
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter(PARAM_FECHA, hbrigada.fecha );
                parametersOleDb[1] = new OleDbParameter(PARAM_CVEOPERADOR, hbrigada.cveOperador );

                bool result = datacon.UpdateQueryparams(bInsert.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception er) { er.Message.ToString(); return false; }
        }

        /// <summary>
        /// Returns the rows still to upload. The list is empty when there are none, and the result
        /// is null when the query or the mapping of any row fails. Rows with a NULL cveEstatusSync
        /// are not selected.
        /// </summary>
        public List<Ent_HBrigadaPersonaEscuela> obtenerBrigadistasSubir()
        {
            try
            {
                StringBuilder bQuery = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstAll = new List<OleDbParameter[]>();
                bQuery.Append("select * from   " + TABLE + " ");
                bQuery.Append("WHERE      cveEstatusSync  <> 10  ");

                DataTable dtResult = datacon.EjecutaSPConsulta(bQuery.ToString());

                return TransformaHBrigadaPerosnaEscuela(dtResult);
            }
            catch (Exception er) { er.Message.ToString(); return null; }
        }

        /// <summary>
        /// Text columns are copied through ToString, so a NULL becomes an empty string. Each date
        /// column is parsed only when its text is not empty, and otherwise the property keeps its
        /// default. DateTime.Parse follows the current culture, and an unreadable date throws out
        /// of this method.
        /// </summary>
        private List<Ent_HBrigadaPersonaEscuela> TransformaHBrigadaPerosnaEscuela(DataTable sqlDT)
        {
            List<Ent_HBrigadaPersonaEscuela> lHbrigada = new List<Ent_HBrigadaPersonaEscuela>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                Ent_HBrigadaPersonaEscuela current = new Ent_HBrigadaPersonaEscuela();
                current.cveOperador = dr[COL_CVEOPERADOR].ToString();
                current.cveEscuela = dr[COL_CVEESCUELA].ToString();
                current.cveBrigada = dr[COL_CVEBRIGADA].ToString();
                current.nombre_brigada = dr[COL_NOMBRE_BRIGADA].ToString();
                
                if (dr[COL_FECCAPTURA] != null && !dr[COL_FECCAPTURA].ToString().Equals(""))
                {
                    current.fecCaptura =  DateTime.Parse(dr[COL_FECCAPTURA].ToString());
                }
                if (dr[COL_FECHA] != null && !dr[COL_FECHA].ToString().Equals(""))
                {
                    current.fecha = DateTime.Parse(dr[COL_FECHA].ToString());
                }                
                if (dr[COL_FECACTUALIZACION] != null && !dr[COL_FECACTUALIZACION].ToString().Equals(""))
                {
                    current.fecActualizacion = DateTime.Parse(dr[COL_FECACTUALIZACION].ToString());
                }
                if (dr[COL_FECSINCRONIZACION] != null && !dr[COL_FECSINCRONIZACION].ToString().Equals(""))
                {
                    current.fecSincronizacion = DateTime.Parse(dr[COL_FECSINCRONIZACION].ToString());
                }
                lHbrigada.Add(current);
            }
            return lHbrigada;
        }
    }
}
