/*
 * Keeps the local CJurisdiccion table in step with jurisdiction records identified by the
 * (cveJurisdiccion, cveEntidad) pair. existeJurisdiccion checks whether that pair is present;
 * actualizarJurisdiccion and insertaJurisdiccion write the same seven fields; obtenerFechaMaxima
 * returns the latest stored fechaActualizacion. Every method puts a new DataConexion into the
 * inherited datacon field, and the writers and the existence check also refill the inherited
 * parametersOleDb array. Two calls running at once on one instance would therefore share both
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using Model.Entities;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnCatJurisdiccion : bsn
    {
        public Boolean existeJurisdiccion(Ent_Cat_Jurisdiccion jurisdiccion)
        {
            try
            {
                StringBuilder sel = new StringBuilder();
                datacon = new DataConexion();

                sel.Append("select * from   CJurisdiccion ");
                sel.Append(" WHERE cveJurisdiccion  = @cveJurisdiccion AND   cveEntidad = @cveEntidad  ;");
                

                // The array is filled out of order, but positions are what count: OleDb binds
                // parameters by position. Index 0 must hold cveJurisdiccion and index 1
                // cveEntidad, matching their order in the WHERE clause.
                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[1] = new OleDbParameter("@cveEntidad", (object)jurisdiccion.cveEntidad);
                parametersOleDb[0] = new OleDbParameter("@cveJurisdiccion", (object)jurisdiccion.cveJurisdiccion);
               

                Boolean resultado = datacon.ExisteReistroEjecutaSPconParametros1(sel.ToString(), parametersOleDb);

                return resultado;
            }

            catch (Exception ex)
            {
                ex.Message.ToString();
                // Any exception gives false, the same answer as a missing row.
                return false;

            }
        }
        public Boolean actualizarJurisdiccion(Ent_Cat_Jurisdiccion jurisdiccion)
        {
            try
            {

                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                strSQL.Append("UPDATE  CJurisdiccion ");
                strSQL.Append(" SET    ");
                strSQL.Append("    cveUsuario = @cveUsuario  ,");
                strSQL.Append("    contraseña = @contra  ,");
                strSQL.Append("    descripcion = @descripcion  ,");
                strSQL.Append("    nombre_responsable = @nombre_responsable  ,");                              
                strSQL.Append("    fechaActualizacion = @fechaActualizacion  ");
                strSQL.Append("WHERE cveJurisdiccion  = @cveJurisdiccion AND   cveEntidad = @cveEntidad  ;");
                //Ejecuta la sentencia sql
                parametersOleDb = new OleDbParameter[7];
                // The array follows the order the placeholders appear in the statement: the five
                // SET values first, then the two WHERE keys. Reordering it would write values into
                // the wrong columns.
                parametersOleDb[0] = new OleDbParameter("@cveUsuario",  (object)jurisdiccion.cveUsuario);
                parametersOleDb[1] = new OleDbParameter("@contra", (object)jurisdiccion.contrasena);
                parametersOleDb[2] = new OleDbParameter("@descripcion", (object)jurisdiccion.descripcion);
                parametersOleDb[3] = new OleDbParameter("@nombre_responsable", (object)jurisdiccion.nombre_responsable);
                parametersOleDb[4] = new OleDbParameter("@fechaActualizacion", (object)jurisdiccion.fechaActualizacion);
                parametersOleDb[5] = new OleDbParameter("@cveJurisdiccion", (object)jurisdiccion.cveJurisdiccion);
                parametersOleDb[6] = new OleDbParameter("@cveEntidad", (object)jurisdiccion.cveEntidad);

                // The Boolean returned is whatever UpdateQueryparams reports for the statement.
                Boolean result = datacon.UpdateQueryparams(strSQL.ToString(), parametersOleDb);

                return result;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        public Boolean insertaJurisdiccion(Ent_Cat_Jurisdiccion jurisdiccion)
        {
            try
            {

                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();
                
                // The column list follows the same field order as actualizarJurisdiccion, so the
                // parameter array below can match the VALUES placeholders one for one.
                strSQL.Append("INSERT INTO  CJurisdiccion (cveUsuario,contraseña,descripcion,nombre_responsable,fechaActualizacion,cveJurisdiccion,cveEntidad ) values (@cveUsuario  ,@contra ,@descripcion ,@nombre_responsable  ,@fechaActualizacion  ,@cveJurisdiccion  ,@cveEntidad )");
                //Ejecuta la sentencia sql
                parametersOleDb = new OleDbParameter[7];
                parametersOleDb[0] = new OleDbParameter("@cveUsuario", (object)jurisdiccion.cveUsuario);
                parametersOleDb[1] = new OleDbParameter("@contra", (object)jurisdiccion.contrasena);
                parametersOleDb[2] = new OleDbParameter("@descripcion", (object)jurisdiccion.descripcion);
                parametersOleDb[3] = new OleDbParameter("@nombre_responsable", (object)jurisdiccion.nombre_responsable);
                parametersOleDb[4] = new OleDbParameter("@fechaActualizacion", (object)jurisdiccion.fechaActualizacion);
                parametersOleDb[5] = new OleDbParameter("@cveJurisdiccion", (object)jurisdiccion.cveJurisdiccion);
                parametersOleDb[6] = new OleDbParameter("@cveEntidad", (object)jurisdiccion.cveEntidad);

                // The insert runs through the same UpdateQueryparams call as the update, and its
                // Boolean is returned unchanged.
                Boolean result = datacon.UpdateQueryparams(strSQL.ToString(), parametersOleDb);

                return result;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }


        public DateTime obtenerFechaMaxima()
        {
            // This fixed default is returned when the table holds no dated rows.
            DateTime fechaMax = new DateTime(2014, 1, 1);
            StringBuilder strSQL = new StringBuilder();
            datacon = new DataConexion();
            strSQL.Append("select max( fechaActualizacion  ) as fecha from CJurisdiccion ");
            DataTable dt = datacon.EjecutaSPConsulta(strSQL.ToString());
             // MAX over an empty table, or over only NULL dates, still returns one row whose value
             // reads as an empty string. That case keeps the default.
             if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["fecha"].ToString().Equals(""))
            {
                // The stored value is turned back into a DateTime with the current culture's
                // parsing rules.
                fechaMax = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }
             return fechaMax;
        }


        /// <summary>
        /// Maps each row to an Ent_Cat_Jurisdiccion, skipping the key and date columns when they
        /// are empty.
        /// </summary>
        private List<Ent_Cat_Jurisdiccion> TransformaEntidad(DataTable sqlDT)
        {

            List<Ent_Cat_Jurisdiccion> entidades = new List<Ent_Cat_Jurisdiccion>();

            foreach (DataRow row in sqlDT.Rows)
            {
                Ent_Cat_Jurisdiccion ent = new Ent_Cat_Jurisdiccion();

                if (row["cveEntidad"] != null && !row["cveEntidad"].ToString().Equals(""))
                {
                    // short.Parse throws on keys outside -32768..32767, for example "40000".
                    // Nothing in this method catches that, so the exception reaches the caller.
                    ent.cveEntidad = (int)short.Parse(row["cveEntidad"].ToString());
                }
              
                if (row["cveJurisdiccion"] != null && !row["cveJurisdiccion"].ToString().Equals(""))
                {
                    ent.cveJurisdiccion = (int)short.Parse(row["cveJurisdiccion"].ToString());
                }

                ent.cveUsuario = row["cveUsuario"].ToString();
                // The column contraseña maps to the property contrasena.
                ent.contrasena = row["contraseña"].ToString();
                ent.descripcion = row["descripcion"].ToString();
                ent.nombre_responsable = row["nombre_responsable"].ToString();
              
                if (!String.IsNullOrEmpty(row["fechaActualizacion"].ToString()))
                    ent.fechaActualizacion = DateTime.Parse(row["fechaActualizacion"].ToString());

                entidades.Add(ent);
            }


            return entidades;
        }


    }
}
