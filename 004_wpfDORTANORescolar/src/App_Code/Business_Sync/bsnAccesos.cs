/*
 * Lists the DAccesos rows whose cveEstatusSync is not 10 and sets that status to 10 for a single
 * school. ObtenerActivacionesParaSincronizar runs the selection and maps each row with
 * TransformaActivaciones. Actualizaracceso writes the new fechaActualizacion together with the
 * status, which takes that row out of the next selection. Each call puts a new DataConexion into
 * the inherited datacon field.
 */
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnAccesos : bsn
    {
        public List<Ent_DAccesos> ObtenerActivacionesParaSincronizar()
        {

            List<Ent_DAccesos> acceso;
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> parameters = new List<OleDbParameter[]>();
                // Rows whose cveEstatusSync is NULL are not returned either, because a SQL
                // comparison with NULL is never true.
                strSQL.Append(" SELECT cveEscuela,fechaActualizacion from DAccesos where cveEstatusSync  <> 10 ;");

                DataTable dt = datacon.EjecutaSPConsulta(strSQL.ToString());
                acceso = TransformaActivaciones(dt);
            }
            catch (Exception exp)
            {
                exp.Message.ToString();
                // A null result means the query or the row mapping threw, while an empty list
                // means no pending rows.
                return null;
            }
            return acceso;
        }

        public Boolean Actualizaracceso(Ent_DAccesos acceso)
        {
            Boolean status = false;
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();
                OleDbParameter[] parameters = new OleDbParameter[2];
                // A missing fecActualizacion is sent as DBNull. Otherwise the date is sent as text
                // in the formatoFechaAcces format, not as a DateTime value.
                parameters[0] = new OleDbParameter("@fechaActualizacion", acceso.fecActualizacion.HasValue == true ? acceso.fecActualizacion.Value.ToString(wpf_DORTANOR_escolar.App_Code.Conexiones.variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);
                parameters[1] = new OleDbParameter("@cveEscuela", (object)acceso.cveEscuela);

                strSQL.Append(" UPDATE  DAccesos SET  cveEstatusSync = 10,  fechaActualizacion = @fechaActualizacion where  cveEscuela = @cveEscuela ;");

                // The Boolean comes straight from UpdateQueryparams; any exception in building or
                // running the update yields false instead.
                status = datacon.UpdateQueryparams(strSQL.ToString(), parameters);


            }
            catch (Exception exp)
            {
                exp.Message.ToString();
                status = false;
            }
            return status;

        }


        private List<Ent_DAccesos> TransformaActivaciones(DataTable sqlDT)
        {

            List<Ent_DAccesos> acceso = new List<Ent_DAccesos>();

            foreach (DataRow row in sqlDT.Rows)
            {
                Ent_DAccesos registro = new Ent_DAccesos();

                registro.cveEscuela = row["cveEscuela"].ToString();


                // A NULL column reads back as DBNull, whose ToString is empty, so such rows leave
                // fecActualizacion unset. DateTime.Parse reads other values with the current
                // culture.
                if (!String.IsNullOrEmpty(row["fechaActualizacion"].ToString()))
                    registro.fecActualizacion = DateTime.Parse(row["fechaActualizacion"].ToString());

                acceso.Add(registro);
            }


            return acceso;
        }
    }
}
