/*
 * Keeps the local CUnidadMedica table in step with medical unit records identified by clues.
 * existeUnidadMeedica checks whether a clues value is present; actualizarUnidadMedica and
 * insertarUnidadMedica write the same ten fields; obtenerFechaMaxima returns the latest stored
 * fechaActualizacion. TransformaEntidad maps query rows back into Ent_Cat_UnidadMedica objects.
 * Every method puts a new DataConexion into the inherited datacon field, and all except
 * obtenerFechaMaxima refill the inherited parametersOleDb array.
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
    public class bsnCatUnidadMedica : bsn
    {

        public Boolean actualizarUnidadMedica(Ent_Cat_UnidadMedica unidad)
        {
            try
            {

                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> parVector = new List<OleDbParameter[]>();
                strSQL.Append("UPDATE  CUnidadMedica ");
                strSQL.Append(" SET   cveInstitucion = @cveInstitucion  ,");
                strSQL.Append("    cveEntidad = @cveEntidad  ,");
                strSQL.Append("    cveJurisdiccion = @cveJurisdiccion , ");
                strSQL.Append("    cveMunicipio = @cveMunicipio  ,");
                strSQL.Append("    cveLocalidad = @cveLocalidad , ");              
                strSQL.Append("    contra = @contra  ,");
                strSQL.Append("    descripcion = @descripcion  ,");
                strSQL.Append("    nombre_responsable = @nombre_responsable  ,");
                strSQL.Append("    fechaActualizacion = @fechaActualizacion  ");
                // Only clues identifies the row. Every other column, including cveEntidad and
                // cveJurisdiccion, is overwritten from the record.
                strSQL.Append("WHERE clues  = @clues ;");
                //Ejecuta la sentencia sql
                parametersOleDb = new OleDbParameter[10];
                // The array follows the order the placeholders appear in the statement: nine SET
                // values, then clues for the WHERE clause. OleDb binds parameters by that
                // position, so both lists must change together.
                parametersOleDb[0] = new OleDbParameter("@cveInstitucion", (object)unidad.cveInstitucion);
                parametersOleDb[1] = new OleDbParameter("@cveEntidad", (object)unidad.cveEntidad);
                parametersOleDb[2] = new OleDbParameter("@cveJurisdiccion", (object)unidad.cveJurisdiccion);
                parametersOleDb[3] = new OleDbParameter("@cveMunicipio", (object)unidad.cveMunicipio);
                parametersOleDb[4] = new OleDbParameter("@cveLocalidad", (object)unidad.cveLocalidad);
                parametersOleDb[5] = new OleDbParameter("@contra",  (object)unidad.contrasena);
                parametersOleDb[6] = new OleDbParameter("@descripcion", (object)unidad.descripcion);
                parametersOleDb[7] = new OleDbParameter("@nombre_responsable", (object)unidad.nombre_responsable);
                parametersOleDb[8] = new OleDbParameter("@fechaActualizacion", (object)unidad.fechaActualizacion);
                parametersOleDb[9] = new OleDbParameter("@clues", (object)unidad.clues);

                // The Boolean returned comes straight from UpdateQueryparams.
                Boolean result = datacon.UpdateQueryparams(strSQL.ToString(), parametersOleDb);

                return result;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        internal bool insertarUnidadMedica(Ent_Cat_UnidadMedica um)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                datacon = new DataConexion();

                // The column order here differs from the update statement: clues sits sixth and
                // contra ninth. The parameter array below is built to match this order, not the
                // update's.
                strSQL.Append("INSERT INTO CUnidadMedica(cveInstitucion, cveEntidad, cveJurisdiccion, ");
                strSQL.Append("cveMunicipio, cveLocalidad, clues, descripcion, fechaActualizacion, contra,nombre_responsable) ");
                strSQL.Append("values(@cveInstitucion, @cveEntidad, @cveJurisdiccion, ");
                strSQL.Append("@cveMunicipio, @cveLocalidad, @clues, @descripcion, @fechaActualizacion, @contra,@nombre_responsable)");


                parametersOleDb = new OleDbParameter[10];
                parametersOleDb[0] = new OleDbParameter("@cveInstitucion", (object)um.cveInstitucion);
                parametersOleDb[1] = new OleDbParameter("@cveEntidad", (object)um.cveEntidad);
                parametersOleDb[2] = new OleDbParameter("@cveJurisdiccion", (object)um.cveJurisdiccion);
                parametersOleDb[3] = new OleDbParameter("@cveMunicipio", (object)um.cveMunicipio);
                parametersOleDb[4] = new OleDbParameter("@cveLocalidad", (object)um.cveLocalidad);
                parametersOleDb[5] = new OleDbParameter("@clues", (object)um.clues);
                parametersOleDb[6] = new OleDbParameter("@descripcion", (object)um.descripcion);
                parametersOleDb[7] = new OleDbParameter("@fechaActualizacion", (object)um.fechaActualizacion);
                parametersOleDb[8] = new OleDbParameter("@contra", (object)um.contrasena);
                parametersOleDb[9] = new OleDbParameter("@nombre_responsable", (object)um.nombre_responsable);

                // The returned DataTable is ignored. True only means no exception was thrown; no
                // row count is checked.
                datacon.EjecutaSPconParametros(strSQL.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// A medical unit counts as present when at least one CUnidadMedica row has the given
        /// clues.
        /// </summary>
        public Boolean existeUnidadMeedica(Ent_Cat_UnidadMedica unidad)
        {
            try
            {
                StringBuilder sel = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> parVector = new List<OleDbParameter[]>();

                sel.Append("select * from    CUnidadMedica ");
                sel.Append("WHERE clues  = @clues ;");
                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@clues", (object)unidad.clues);
                // Unlike the jurisdiction check, this check runs the query through
                // EjecutaSPconParametros and counts the rows it returns.
                DataTable dtdatos = datacon.EjecutaSPconParametros(sel.ToString(), parametersOleDb);

                if (dtdatos.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                // Any exception also gives false, which reads the same as a missing row.
                return false;
              
            }
        }



        /// <summary>
        /// Maps each row to an Ent_Cat_UnidadMedica. The five numeric keys and the date are skipped
        /// when the column is empty, and the text columns are copied as they are.
        /// </summary>
        private List<Ent_Cat_UnidadMedica> TransformaEntidad(DataTable sqlDT)
        {

            List<Ent_Cat_UnidadMedica> entidades = new List<Ent_Cat_UnidadMedica>();

            foreach (DataRow row in sqlDT.Rows)
            {
                Ent_Cat_UnidadMedica ent = new Ent_Cat_UnidadMedica();

                if (row["cveInstitucion"] != null && !row["cveInstitucion"].ToString().Equals(""))
                {
                    // Each key goes through short.Parse, so a value outside -32768..32767 (for
                    // example "40000") throws an OverflowException. Nothing here catches it, so it
                    // reaches the caller.
                    ent.cveInstitucion = (int)short.Parse(row["cveInstitucion"].ToString());
                }
                if (row["cveEntidad"] != null && !row["cveEntidad"].ToString().Equals(""))
                {
                    ent.cveEntidad = (int)short.Parse(row["cveEntidad"].ToString());
                }
                if (row["cveJurisdiccion"] != null && !row["cveJurisdiccion"].ToString().Equals(""))
                {
                    ent.cveJurisdiccion = (int)short.Parse(row["cveJurisdiccion"].ToString());
                }
                if (row["cveMunicipio"] != null && !row["cveMunicipio"].ToString().Equals(""))
                {
                    ent.cveMunicipio = (int)short.Parse(row["cveMunicipio"].ToString());
                }
                if (row["cveLocalidad"] != null && !row["cveLocalidad"].ToString().Equals(""))
                {
                    ent.cveLocalidad = (int)short.Parse(row["cveLocalidad"].ToString());
                }

                // The contra column maps to the contrasena property.
                ent.contrasena = row["contra"].ToString();
                ent.descripcion = row["descripcion"].ToString();
                ent.nombre_responsable = row["nombre_responsable"].ToString();

                if (!String.IsNullOrEmpty(row["fechaActualizacion"].ToString()))
                    ent.fechaActualizacion = DateTime.Parse(row["fechaActualizacion"].ToString());

                ent.clues = row["clues"].ToString();


                entidades.Add(ent);
            }


            return entidades;
        }

        public DateTime obtenerFechaMaxima()
        {
            // This fixed default is returned when no row has a date.
            DateTime fechaMax = new DateTime(2014, 1, 1);
            StringBuilder strSQL = new StringBuilder();
            datacon = new DataConexion();
            strSQL.Append("select max(fechaActualizacion) as fecha from CUnidadMedica");
            DataTable dt = datacon.EjecutaSPConsulta(strSQL.ToString());
            // MAX over an empty table, or over only NULL dates, yields one row whose value reads
            // as an empty string. That case keeps the default.
            if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0]["fecha"].ToString().Equals(""))
            {
                // The latest date is parsed with the current culture's rules.
                fechaMax = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }

            return fechaMax; 
        }
    }
}
