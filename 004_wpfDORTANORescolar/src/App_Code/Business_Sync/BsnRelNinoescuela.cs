/*
 * Keeps the RNiñoEscuela table, which pairs a child key with a school key, in step through OleDb.
 * existeRelNinoEscuelan tests whether a pair exists. actualizaRelNinoEscuelan stamps
 * fecActualizacion on a pair and sets its cveEstatusSync to 10, and insertaRelNinoEscuelan adds a
 * pair that is also written with status 10. ObtenerRelEscuelaNiñoParaSincronizar returns the pairs
 * whose status is not 10, mapped by TransformaRelNinoEscuela, and obtenerFechaMaxima gives the
 * latest fecActualizacion or a fixed default. Each method assigns a new DataConexion before it
 * runs its SQL.
 */
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class BsnRelNinoEscuela :bsn
    {
        /// <summary>
        /// True only when a row matches both the child and the school. A failed query also returns
        /// false, so false does not show whether the pair is missing or the lookup failed.
        /// </summary>
        public bool existeRelNinoEscuelan(Ent_RelNinoEscuela relninoescuela)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                datacon = new DataConexion();

                strSQL.Append("select * from   RNiñoEscuela ");
                strSQL.Append(" WHERE cveNiño  = @cveNino AND   cveEscuela = @cveEscuela ;");
                parametersOleDb = new OleDbParameter[2];
                // OleDb binds by position, so the child must come before the school, as in the
                // WHERE clause. The plain parameter name does not need to match the Ñ column.
                parametersOleDb[0] = new OleDbParameter("@cveNino", relninoescuela.cveNino);
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", relninoescuela.cveEscuela);
                bool ban;

                ban = datacon.ExisteReistroEjecutaSPconParametros1(strSQL.ToString(), parametersOleDb);
                return ban;
            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Stamps the pair's fecActualizacion and sets its status to 10, which removes the pair
        /// from the pending list. The result is whatever ExisteReistroEjecutaSPconParametros1
        /// reports for this statement, or false when something throws.
        /// </summary>
        public bool actualizaRelNinoEscuelan(Ent_RelNinoEscuela relninoescuela)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                strSQL.Append(" UPDATE RNiñoEscuela  set  fecActualizacion = @fecActualizacion ,   cveEstatusSync = 10 ");
                strSQL.Append(" WHERE cveNiño  = @cveNino AND   cveEscuela = @cveEscuela ;");
                parametersOleDb = new OleDbParameter[3];
                // A null date is sent as DBNull and clears the stored value. A date that is set is
                // sent as text in formatoFechaAcces. The date is listed first because it is the
                // first placeholder.
                parametersOleDb[0] = new OleDbParameter("@fecActualizacion", relninoescuela.fecActualizacion.HasValue ? relninoescuela.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);
                parametersOleDb[1] = new OleDbParameter("@cveNino", relninoescuela.cveNino);
                parametersOleDb[2] = new OleDbParameter("@cveEscuela", relninoescuela.cveEscuela);
                bool ban;

                ban = datacon.ExisteReistroEjecutaSPconParametros1(strSQL.ToString(), parametersOleDb);
                return ban;
            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Writes the pair with status 10, so it does not appear in the pending list until its
        /// status changes. Keys are trimmed, so a padded key is stored without the padding, and a
        /// null key throws, which returns false.
        /// </summary>
        public bool insertaRelNinoEscuelan(Ent_RelNinoEscuela relninoescuela)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                strSQL.Append("INSERT INTO  RNiñoEscuela (cveNiño,cveEscuela, fecCaptura, fecSincronizacion, fecActualizacion, cveEstatusSync) values (@cveNino, @cveEscuela, @fecCaptura, @fecSincronizacion, @fecActualizacion, 10  )");
                parametersOleDb = new OleDbParameter[5];
                parametersOleDb[0] = new OleDbParameter("@cveNino", relninoescuela.cveNino.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveEscuela", relninoescuela.cveEscuela.Trim());
                // All three date columns receive fecActualizacion, passed as the nullable value
                // itself rather than as formatted text.
                parametersOleDb[2] = new OleDbParameter("@fecCaptura", relninoescuela.fecActualizacion);
                parametersOleDb[3] = new OleDbParameter("@fecSincronizacion", relninoescuela.fecActualizacion);
                parametersOleDb[4] = new OleDbParameter("@fecActualizacion", relninoescuela.fecActualizacion);


                bool ban;

                ban = datacon.UpdateQueryparams(strSQL.ToString(), parametersOleDb);
                return ban;
            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }


        /// <summary>
        /// Starts from a fixed default and replaces it only when MAX returns a value. An empty
        /// table and an all-NULL column both leave the default. Nothing here catches exceptions.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime fecha = new DateTime(2014, 1, 1);

            StringBuilder consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select max(fecActualizacion) as fecha from  RniñoEscuela ");

            DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

            if (sqlDT != null && sqlDT.Rows.Count > 0 && !sqlDT.Rows[0]["fecha"].ToString().Equals(""))
            {
                fecha = DateTime.Parse(sqlDT.Rows[0]["fecha"].ToString());
            }

            return fecha;
        }

        /// <summary>
        /// Reads only cveEscuela and cveNiño, the columns the pending query selects. Dates and
        /// status stay unset in the returned entities.
        /// </summary>
        private List<Ent_RelNinoEscuela> TransformaRelNinoEscuela(DataTable sqlDT)
        {
            List<Ent_RelNinoEscuela> lstCedis = new List<Ent_RelNinoEscuela>();
            foreach (DataRow currRow in sqlDT.Rows)
            {
                Ent_RelNinoEscuela current = new Ent_RelNinoEscuela();
                current.cveEscuela = currRow["cveEscuela"].ToString();
                current.cveNino = currRow["cveNiño"].ToString();
                lstCedis.Add(current);
            }

            return lstCedis;
        }

        /// <summary>
        /// Returns the pairs whose status differs from 10. Rows with a NULL status fail the
        /// comparison and are left out. Any exception, including a null table from the helper,
        /// gives null instead of a list.
        /// </summary>
        public List<Ent_RelNinoEscuela> ObtenerRelEscuelaNiñoParaSincronizar()
        {
            List<Ent_RelNinoEscuela> banderas;
            try
            {

                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> lstParameters = new List<OleDbParameter[]>();


                consulta.Append(" SELECT cveEscuela ,cveNiño   from RNiñoEscuela where cveEstatusSync  <> 10 ;");


                DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

                banderas = TransformaRelNinoEscuela(sqlDT);
            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return null;

            }
            return banderas;
        }
    }
}
