/*
 * Reads CJurisdiccionActivador rows whose accion is not 10 and sets accion to 10 for one
 * (cveJurisdiccion, cveEntidad) pair, so a handled row drops out of the next read.
 * TransformaActivaciones turns each DataRow into an Ent_ActivacionDsipositivo, skipping empty
 * numeric and date columns. Both public methods report failure by returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Entities;
using System.Data;
using System.Data.OleDb;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnActivaJurisdiccion : bsn
    {
        public List<Ent_ActivacionDsipositivo> ObtenerActivacionesParaSincronizar()
        {
            
            List<Ent_ActivacionDsipositivo> activacion;
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> parameters = new List<OleDbParameter[]>();
                // Rows with a NULL accion are left out as well, because a comparison with NULL is
                // not true in SQL.
                strSQL.Append(" SELECT cveJurisdiccion ,cveEntidad , clave,cveDispositivo,validado,cveEscuela,fechaInstalacion from CJurisdiccionActivador where accion  <> 10 ;");

                DataTable dt = datacon.EjecutaSPConsulta(strSQL.ToString());
                activacion = TransformaActivaciones(dt);
            }
            catch (Exception exp)
            {
                exp.Message.ToString();
                return null;
            }
            return activacion;
        }

        /// <summary>
        /// The row is identified only by the cveJurisdiccion and cveEntidad of the given record;
        /// its other fields are not written.
        /// </summary>
        public Ent_ActivacionDsipositivo ActualizarActivacion(Ent_ActivacionDsipositivo registro)
        {
             try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();
                OleDbParameter[] parameters = new OleDbParameter[2];
                                parameters[0] = new OleDbParameter("@cveJurisdiccion", (object)registro.cveJurisdiccion);
                                parameters[1] = new OleDbParameter("@cveEntidad", (object)registro.cveEntidad);
                              
                                strSQL.Append(" UPDATE  CJurisdiccionActivador SET  accion = 10 where  cveJurisdiccion = @cveJurisdiccion and cveEntidad = @cveEntidad;");

                // The update result is not checked, so the same registro comes back even when no
                // row matched. Only an exception produces null.
                datacon.UpdateQueryparams(strSQL.ToString(), parameters);


            }
            catch (Exception exp)
            {
                exp.Message.ToString();
                return null;
            }
            return registro;

        }

        private List<Ent_ActivacionDsipositivo> TransformaActivaciones(DataTable sqlDT)
        {

            List<Ent_ActivacionDsipositivo> usuarios = new List<Ent_ActivacionDsipositivo>();

            foreach (DataRow row in sqlDT.Rows)
            {
                Ent_ActivacionDsipositivo registro = new Ent_ActivacionDsipositivo();

                // Comparing ToString with "" skips DBNull values. short.Parse limits keys to
                // -32768..32767, so a value such as "40000" throws an OverflowException, and
                // ObtenerActivacionesParaSincronizar then returns null.
                if (row["cveEntidad"] != null && !row["cveEntidad"].ToString().Equals(""))
                {
                    registro.cveEntidad = (int)short.Parse(row["cveEntidad"].ToString());
                }
                if (row["cveJurisdiccion"] != null && !row["cveJurisdiccion"].ToString().Equals(""))
                {
                    registro.cveJurisdiccion = (int)short.Parse(row["cveJurisdiccion"].ToString());
                }

                if (row["validado"] != null && !row["validado"].ToString().Equals(""))
                {
                    // validado is parsed as an int, so any text that is not an integer throws a
                    // FormatException and fails the whole list.
                    registro.validado = int.Parse(row["validado"].ToString());
                }

                registro.clave = row["clave"].ToString();
                registro.cve_dispositivo = row["cveDispositivo"].ToString();
                registro.cveEscuela = row["cveEscuela"].ToString();
                
                // The installation date is left unset when the column is empty. Otherwise it is
                // parsed with the current culture's date rules.
                if (!String.IsNullOrEmpty(row["fechaInstalacion"].ToString()))
                    registro.fechaInstalacion = DateTime.Parse(row["fechaInstalacion"].ToString());

                usuarios.Add(registro);
            }


            return usuarios;
        }
    
    }
}
