/*
 * Keeps the RNiñoUnidadSalud table, which pairs a child key with a clues value, in step through
 * OleDb. existeRelNinoCLUES tests whether a pair exists. actualizaRelNinoCLUES stamps
 * fecActualizacion on a pair and sets its cveEstatusSync to 10, and insertaRelNinoEscuelan adds a
 * pair that is also written with status 10. ObtenerRelEscuelaNiñoParaSincronizar lists the pairs
 * whose status is not 10, using TransformaRelNinoUnidadSalud, and obtenerFechaMaxima reports the
 * latest fecActualizacion. Each method assigns a new DataConexion before it runs its SQL.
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
    public class BsnRelNinoUnidadSalud : bsn
    {
        /// <summary>
        /// Matches on both keys, so a child linked only to a different clues value gives false. Any
        /// exception also gives false, so false covers both a missing pair and a failed query.
        /// </summary>
        public bool existeRelNinoCLUES(Ent_RelNinoUnidadSalud obj)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                datacon = new DataConexion();

                strSQL.Append("select * from RNiñoUnidadSalud ");
                strSQL.Append(" WHERE cveNiño  = @cveNino AND clues = @clues ");

                parametersOleDb = new OleDbParameter[2];
                // The Ñ column name appears only in the SQL. Parameters are bound by position, so
                // the plain name used here does not need to match it.
                parametersOleDb[0] = new OleDbParameter("@cveNino", obj.cveNino);
                parametersOleDb[1] = new OleDbParameter("@clues", obj.clues);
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
        /// Its boolean result comes from ExisteReistroEjecutaSPconParametros1, the same helper the
        /// existence check uses, or is false when something throws.
        /// </summary>
        public bool actualizaRelNinoCLUES(Ent_RelNinoUnidadSalud obj)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                strSQL.Append(" UPDATE RNiñoUnidadSalud  set  fecActualizacion = @fecActualizacion ,   cveEstatusSync = 10 ");
                strSQL.Append(" WHERE cveNiño  = @cveNino AND   clues = @clues ;");

                parametersOleDb = new OleDbParameter[3];
                // A missing date is sent as DBNull, so the column is cleared rather than kept at
                // its old value. The three parameters follow the order of the placeholders: date,
                // child, then clues.
                parametersOleDb[0] = new OleDbParameter("@fecActualizacion", obj.fecActualizacion.HasValue ? obj.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);
                parametersOleDb[1] = new OleDbParameter("@cveNino", obj.cveNino);
                parametersOleDb[2] = new OleDbParameter("@clues", obj.clues);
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
        /// Inserts the pair with status 10. All three dates take fecActualizacion, so the capture,
        /// sync and update times start out equal. The keys are trimmed, and a null key throws
        /// inside the try, so the method returns false.
        /// </summary>
        public bool insertaRelNinoEscuelan(Ent_RelNinoUnidadSalud obj)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                strSQL.Append("INSERT INTO  RNiñoUnidadSalud (cveNiño, clues, fecCaptura, fecSincronizacion, fecActualizacion, cveEstatusSync)");
                strSQL.Append(" values (@cveNiño, @clues, @fecCaptura, @fecSincronizacion, @fecActualizacion, 10  )");
                parametersOleDb = new OleDbParameter[5];
                parametersOleDb[0] = new OleDbParameter("@cveNiño", obj.cveNino.Trim());
                parametersOleDb[1] = new OleDbParameter("@clues", obj.clues.Trim());
                // Unlike in the update, the nullable date is passed as it is rather than formatted
                // with formatoFechaAcces.
                parametersOleDb[2] = new OleDbParameter("@fecCaptura", obj.fecActualizacion);
                parametersOleDb[3] = new OleDbParameter("@fecSincronizacion", obj.fecActualizacion);
                parametersOleDb[4] = new OleDbParameter("@fecActualizacion", obj.fecActualizacion);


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
        /// Returns the latest fecActualizacion. When MAX gives NULL, the empty-string check keeps
        /// the default set below. Exceptions are not caught here.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime fecha = new DateTime(2014, 1, 1);

            StringBuilder consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select max(fecActualizacion) as fecha from  RNiñoUnidadSalud ");

            DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

            if (sqlDT != null && sqlDT.Rows.Count > 0 && !sqlDT.Rows[0]["fecha"].ToString().Equals(""))
            {
                fecha = DateTime.Parse(sqlDT.Rows[0]["fecha"].ToString());
            }

            return fecha;
        }

        /// <summary>
        /// Maps only clues and cveNiño, the two columns the pending query selects, so the dates and
        /// the status stay unset.
        /// </summary>
        private List<Ent_RelNinoUnidadSalud> TransformaRelNinoUnidadSalud(DataTable sqlDT)
        {
            List<Ent_RelNinoUnidadSalud> lstCedis = new List<Ent_RelNinoUnidadSalud>();
            foreach (DataRow currRow in sqlDT.Rows)
            {
                Ent_RelNinoUnidadSalud current = new Ent_RelNinoUnidadSalud();
                current.clues = currRow["clues"].ToString();
                current.cveNino = currRow["cveNiño"].ToString();
                lstCedis.Add(current);
            }

            return lstCedis;
        }

        /// <summary>
        /// Returns the pairs whose status is not 10, or null if the query or the mapping throws.
        /// That also happens when the helper returns no table, because Rows is then read from null.
        /// </summary>
        public List<Ent_RelNinoUnidadSalud> ObtenerRelEscuelaNiñoParaSincronizar()
        {
            List<Ent_RelNinoUnidadSalud> banderas;
            try
            {

                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> lstParameters = new List<OleDbParameter[]>();


                consulta.Append(" SELECT clues, cveNiño from RNiñoUnidadSalud where cveEstatusSync <> 10 ");


                DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

                banderas = TransformaRelNinoUnidadSalud(sqlDT);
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
