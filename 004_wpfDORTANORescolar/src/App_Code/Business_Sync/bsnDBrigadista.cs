/*
 * Reads and writes rows of the DBRIGADISTA table through OleDb, mapping them to and from
 * Ent_DBrigadista objects. Inserts and updates both set cveEstatusSync to 10, while
 * obtenerBrigadistasSubir selects only rows whose cveEstatusSync differs from 10, so a row just
 * written by this class drops out of that list. obtenerFechaMaxima gives the latest
 * fecActualizacion or a fixed fallback, and existeOperador tests whether a key is present. Each
 * public method builds its SQL in a StringBuilder, assigns a fresh DataConexion to datacon and,
 * where needed, a new array to parametersOleDb, then hands both to datacon. TransformaBrigadista
 * turns the returned tables back into entities.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Model.Entities;
using System.Text;
using System.Data.OleDb;
namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnDBrigadista : bsn
    {
        /// <summary>
        /// Padded with spaces so it can be concatenated straight between SQL keywords; only the
        /// insert and the upload query use it, the other queries spell the table name inline.
        /// </summary>
        private string TABLE = " DBRIGADISTA ";
        /// <summary>
        /// Column names are shared by the SQL text and by TransformaBrigadista, which indexes
        /// DataRow columns by these same strings, so renaming one changes both the statement and
        /// the row lookup.
        /// </summary>
        private string COL_CVEOPERADOR = "cveOperador";
        private string COL_NOMBRE = "nombre";
        private string COL_APATERNO = "aPaterno";
        private string COL_AMATERNO = "aMaterno";
        private string COL_FECNACIMIENTO = "fecNacimiento";
        private string COL_CVEENTIDADNACIMEINTO = "cveEntidadNacimiento";
        private string COL_CVEJURISDICCIONDOMICILIO = "cveJurisdiccionDomicilio";
        private string COL_CVEENTIDADDOMICILIO = "cveEntidadDomicilio";
        private string COL_CVESEXO = "cveSexo";
        private string COL_EMAIL = "email";
        private string COL_CVEPROFESION = "cveProfesion";
        private string COL_BPASANTE = "Bpasante";
        private string COL_BAPRENDEORG = "BAprendeOrg";
        private string COL_FECCAPTURA = "fecCaptura";
        private string COL_FECACTUALIZACION = "fecActualizacion";
        private string COL_FECSINCRONIZACION = "fecSincronizacion";
        //parametros para metodos
        private string PARAM_CVEOPERADOR = "@PcveOperador";
        /// <summary>
        /// OleDb matches parameters to placeholders by position, not by name, so what counts is
        /// that each array slot follows the order in which its placeholder appears in the
        /// statement.
        /// </summary>
        private string PARAM_NOMBRE = "@Pnombre";
        private string PARAM_APATERNO = "@PaPaterno";
        private string PARAM_AMATERNO = "@PaMaterno";
        private string PARAM_FECNACIMIENTO = "@PfecNacimiento";
        private string PARAM_CVESEXO = "@PcveSexo";
        private string PARAM_EMAIL = "@Pemail";
        private string PARAM_FECCAPTURA = "@PfecCaptura";
        private string PARAM_FECACTUALIZACION = "@PfecActualizacion";
        private string PARAM_FECSINCRONIZACION = "@PfecSincronizacion";
        private string PARAM_CVEENTIDADDOMICILIO = "@PcveEntidadDomicilio";
        private string PARAM_CVEJURISDICCIONDOMICILIO = "@PcveJurisdiccionDomicilio";
        private string PARAM_CVEENTIDADNACIMEINTO = "@PcveEntidadNacimiento";
        private string PARAM_CVEPROFESION = "@PcveProfesion";
        private string PARAM_BPASANTE = "@PBpasante";
        private string PARAM_BAPRENDEORG = "@PBAprendeOrg";
        /// <summary>
        /// Overwrites the editable columns of the row whose cveOperador matches the entity and sets
        /// cveEstatusSync to 10, leaving fecSincronizacion untouched. Returns whatever
        /// UpdateQueryparams returns, or false if an exception is raised while building or running
        /// the statement.
        /// </summary>
        public bool actualizarBrigadista(Ent_DBrigadista brigadista)
        {


            try
            {

                StringBuilder sql = new StringBuilder();
                datacon = new DataConexion();

                sql.Append("UPDATE  DBrigadista ");
                sql.Append(" SET    ");
                sql.Append("    " + COL_NOMBRE + " =  " + PARAM_NOMBRE + "   ,");
                sql.Append("    " + COL_AMATERNO + "  =  " + PARAM_AMATERNO + "  ,");
                sql.Append("    " + COL_APATERNO + "  =  " + PARAM_APATERNO + "   ,");
                sql.Append("    " + COL_FECNACIMIENTO + "  =  " + PARAM_FECNACIMIENTO + "  , ");
                sql.Append("   " + COL_CVEENTIDADNACIMEINTO + "   =  " + PARAM_CVEENTIDADNACIMEINTO + "   ,");
                sql.Append("   " + COL_CVEJURISDICCIONDOMICILIO + "   =  " + PARAM_CVEJURISDICCIONDOMICILIO + "   ,");
                sql.Append("    " + COL_CVEENTIDADDOMICILIO + "  =  " + PARAM_CVEENTIDADDOMICILIO + "   ,");
                sql.Append("    " + COL_CVESEXO + "  =  " + PARAM_CVESEXO + "   ,");
                sql.Append("   " + COL_CVEPROFESION + "   =  " + PARAM_CVEPROFESION + "   ,");
                sql.Append("    " + COL_BPASANTE + "  =  " + PARAM_BPASANTE + "   ,");
                sql.Append("    " + COL_BAPRENDEORG + "  =  " + PARAM_BAPRENDEORG + "   ,");
                sql.Append("    " + COL_EMAIL + "  =  " + PARAM_EMAIL + "   ,");
                sql.Append("    " + COL_FECCAPTURA + "  =  " + PARAM_FECCAPTURA + "   ,");
                sql.Append("    " + COL_FECACTUALIZACION + "  =  " + PARAM_FECACTUALIZACION + "   ,");
                // The status is a literal in the SQL rather than a bound value, so it takes no
                // slot in the parameter array; 10 is the value obtenerBrigadistasSubir excludes.
                sql.Append("    cveEstatusSync = 10  ");
                // The key placeholder comes last in the text, which is why the key is bound in the
                // final slot, 14.
                sql.Append("WHERE      " + COL_CVEOPERADOR + " = " + PARAM_CVEOPERADOR + " ");

                // Fifteen slots, one per placeholder, filled in the same order as the SET list;
                // reordering either the SQL lines or these slots would bind values to the wrong
                // columns.
                parametersOleDb = new OleDbParameter[15];
                // Names and email are passed as they are, without the null-to-empty replacement
                // that InsertarBrigadista applies.
                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, brigadista.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_AMATERNO, brigadista.aMaterno);
                parametersOleDb[2] = new OleDbParameter(PARAM_APATERNO, brigadista.aPaterno);
                // A missing birth date is sent as DBNull, so the column is cleared rather than
                // given a default date.
                if (!brigadista.fecNacimiento.HasValue)
                {
                    parametersOleDb[3] = new OleDbParameter(PARAM_FECNACIMIENTO, DBNull.Value);
                }
                else
                {
                    parametersOleDb[3] = new OleDbParameter(PARAM_FECNACIMIENTO, brigadista.fecNacimiento);
                }
                // Each absent nullable key, the two B flags included, is sent as -1 instead of
                // NULL; an entity with cveSexo unset, for example, writes -1 into cveSexo.
                parametersOleDb[4] = new OleDbParameter(PARAM_CVEENTIDADNACIMEINTO, (!brigadista.cveEntidadNacimiento.HasValue) ? -1 : brigadista.cveEntidadNacimiento);
                parametersOleDb[5] = new OleDbParameter(PARAM_CVEJURISDICCIONDOMICILIO, (!brigadista.cveJurisdiccionDomicilio.HasValue) ? -1 : brigadista.cveJurisdiccionDomicilio);
                parametersOleDb[6] = new OleDbParameter(PARAM_CVEENTIDADDOMICILIO, (!brigadista.cveEntidadDomicilio.HasValue) ? -1 : brigadista.cveEntidadDomicilio);
                parametersOleDb[7] = new OleDbParameter(PARAM_CVESEXO, (!brigadista.cveSexo.HasValue) ? -1 : brigadista.cveSexo);
                parametersOleDb[8] = new OleDbParameter(PARAM_CVEPROFESION, (!brigadista.cveProfesion.HasValue) ? -1 : brigadista.cveProfesion);
                parametersOleDb[9] = new OleDbParameter(PARAM_BPASANTE, (!brigadista.Bpasante.HasValue) ? -1 : brigadista.Bpasante);
                parametersOleDb[10] = new OleDbParameter(PARAM_BAPRENDEORG, (!brigadista.BAprendeOrg.HasValue) ? -1 : brigadista.BAprendeOrg);
                parametersOleDb[11] = new OleDbParameter(PARAM_EMAIL, brigadista.email);
                // Capture and update dates are sent as text with a four-digit year, two-digit
                // month and day, then 24-hour time to the second, whereas InsertarBrigadista binds
                // DateTime values; absent dates become DBNull.
                parametersOleDb[12] = new OleDbParameter(PARAM_FECCAPTURA, (brigadista.fecCaptura.HasValue) ? (object)brigadista.fecCaptura.Value.ToString("yyyy-MM-dd HH:mm:ss") : System.DBNull.Value);
                parametersOleDb[13] = new OleDbParameter(PARAM_FECACTUALIZACION, (brigadista.fecActualizacion.HasValue) ? (object)brigadista.fecActualizacion.Value.ToString("yyyy-MM-dd HH:mm:ss") : System.DBNull.Value);
                // The key is bound as given, not trimmed as in InsertarBrigadista.
                parametersOleDb[14] = new OleDbParameter(PARAM_CVEOPERADOR, brigadista.cveOperador);


                bool dt = datacon.UpdateQueryparams(sql.ToString(), parametersOleDb);
                return dt;
            }
            catch (Exception e)
            {
                // The message is read and discarded; the caller only sees false.
                e.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the largest fecActualizacion in the table. When the query yields no table, no
        /// rows or a NULL maximum, the fixed fallback built on the first line is returned. There is
        /// no catch here, unlike the other methods, so a query exception or text DateTime.Parse
        /// cannot read propagates to the caller.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime maxima = new DateTime(2014, 1, 1);

            StringBuilder sql = new StringBuilder();
            datacon = new DataConexion();


            sql.Append("select max(" + COL_FECACTUALIZACION + ") as fecha from dbrigadista");

            DataTable dt = datacon.EjecutaSPConsulta(sql.ToString());

            // An empty table still gives one row whose fecha is DBNull, whose text is empty, so
            // the empty-text test is what routes that case to the fallback.
            if ((dt != null) && (dt.Rows.Count > 0) && (!dt.Rows[0]["fecha"].ToString().Equals("")))
            {
                // The value is round-tripped through its string form and parsed with the current
                // culture settings.
                maxima = DateTime.Parse(dt.Rows[0]["fecha"].ToString());
            }
            return maxima;
        }
        /// <summary>
        /// True when at least one row has the given cveOperador. Any exception, including one from
        /// reading Rows on a null table, is caught and reported as false, so false covers both an
        /// absent key and a failed lookup.
        /// </summary>
        public bool existeOperador(string cveOperador)
        {
            try
            {

                StringBuilder sql = new StringBuilder();
                datacon = new DataConexion();


                sql.Append("select * from   dbrigadista ");
                sql.Append("WHERE      cveOperador = @cveOperador ");

                parametersOleDb = new OleDbParameter[1];
                // The key is bound as given, without the Trim that InsertarBrigadista applies.
                parametersOleDb[0] = new OleDbParameter("@cveOperador", cveOperador);

                DataTable dt = datacon.EjecutaSPconParametros1(sql.ToString(), parametersOleDb);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }




            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;

            }


        }
        /// <summary>
        /// Lists every row whose status differs from the 10 that this class's insert and update
        /// write. Returns an empty list when nothing qualifies and null when the query or the row
        /// conversion throws, so callers must check for null apart from empty.
        /// </summary>
        public List<Ent_DBrigadista> obtenerBrigadistasSubir()
        {
            try
            {

                StringBuilder sql = new StringBuilder();
                datacon = new DataConexion();


                sql.Append("select * from   " + TABLE + " ");
                // Rows whose cveEstatusSync is NULL are not returned either, since NULL <> 10 is
                // not true in SQL.
                sql.Append("WHERE      cveEstatusSync  <> 10  ");

                DataTable dt = datacon.EjecutaSPConsulta(sql.ToString());

                // A null table would throw inside TransformaBrigadista and end up as the null
                // return below.
                return TransformaBrigadista(dt);



            }
            catch (Exception e)
            {
                e.Message.ToString();
                return null;

            }


        }
        /// <summary>
        /// Adds one row with cveEstatusSync fixed at 10 and returns the result of
        /// UpdateQueryparams, or false on any exception. Null strings become empty text, the key is
        /// trimmed, absent numeric keys become -1 and absent dates become DBNull.
        /// </summary>
        public bool InsertarBrigadista(Ent_DBrigadista brigadista)
        {
            try
            {

                StringBuilder sql = new StringBuilder();
                datacon = new DataConexion();


                sql.Append("insert into   " + TABLE + " ");
                sql.Append(" (  ");
                sql.Append("    " + COL_NOMBRE + "    ,");
                sql.Append("    " + COL_AMATERNO + "    ,");
                sql.Append("    " + COL_APATERNO + "    ,");
                sql.Append("    " + COL_BAPRENDEORG + "    ,");
                sql.Append("    " + COL_BPASANTE + "   ,");
                sql.Append("    " + COL_CVEENTIDADDOMICILIO + "  ,  ");
                sql.Append("    " + COL_CVEENTIDADNACIMEINTO + "   ,");
                sql.Append("    " + COL_CVEJURISDICCIONDOMICILIO + "   ,");
                sql.Append("    " + COL_CVEOPERADOR + "   ,");
                sql.Append("    " + COL_CVEPROFESION + "   ,");
                sql.Append("    " + COL_CVESEXO + "   ,");
                sql.Append("    " + COL_EMAIL + "    ,");
                sql.Append("    " + COL_FECACTUALIZACION + "  ,");
                sql.Append("    " + COL_FECCAPTURA + "    ,");
                sql.Append("    " + COL_FECNACIMIENTO + "   ,");
                // Last column; its value is the literal 10 closing the VALUES list, so it has no
                // parameter.
                sql.Append("  cveEstatusSync   ");//----10
                sql.Append("    )    ");
                sql.Append(" VALUES  (   ");
                sql.Append("   " + PARAM_NOMBRE + "   ,");
                sql.Append(" " + PARAM_AMATERNO + "   ,");
                sql.Append("   " + PARAM_APATERNO + "   ,");
                sql.Append("  " + PARAM_BAPRENDEORG + "   ,");
                sql.Append("  " + PARAM_BPASANTE + " , ");
                sql.Append(" " + PARAM_CVEENTIDADDOMICILIO + "   ,");
                sql.Append("  " + PARAM_CVEENTIDADNACIMEINTO + "  ,");
                sql.Append("  " + PARAM_CVEJURISDICCIONDOMICILIO + "   ,");
                sql.Append("  " + PARAM_CVEOPERADOR + "  ,");
                sql.Append("  " + PARAM_CVEPROFESION + "   ,");
                sql.Append("   " + PARAM_CVESEXO + "   ,");
                sql.Append("   " + PARAM_EMAIL + "   ,");
                sql.Append("   " + PARAM_FECACTUALIZACION + "   ,");
                sql.Append("   " + PARAM_FECCAPTURA + "   ,");
                sql.Append("  " + PARAM_FECNACIMIENTO + "   ,");
                sql.Append(" 10   )    ");

                // Slots follow the column list above, which differs from the SET order in
                // actualizarBrigadista, so the two arrays are not interchangeable.
                parametersOleDb = new OleDbParameter[15];
                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, (brigadista.nombre == null) ? "" : brigadista.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_AMATERNO, (brigadista.aMaterno == null) ? "" : brigadista.aMaterno);
                parametersOleDb[2] = new OleDbParameter(PARAM_APATERNO, (brigadista.aPaterno == null) ? "" : brigadista.aPaterno);
                // Bpasante is assigned before BAprendeOrg, but indices 4 and 3 still match the
                // column order, where BAprendeOrg comes first; the array index, not the order of
                // these statements, decides binding.
                parametersOleDb[4] = new OleDbParameter(PARAM_BPASANTE, (!brigadista.Bpasante.HasValue) ? -1 : brigadista.Bpasante);
                parametersOleDb[3] = new OleDbParameter(PARAM_BAPRENDEORG, (!brigadista.BAprendeOrg.HasValue) ? -1 : brigadista.BAprendeOrg);
                parametersOleDb[5] = new OleDbParameter(PARAM_CVEENTIDADDOMICILIO, (!brigadista.cveEntidadDomicilio.HasValue) ? -1 : brigadista.cveEntidadDomicilio);
                parametersOleDb[6] = new OleDbParameter(PARAM_CVEENTIDADNACIMEINTO, (!brigadista.cveEntidadNacimiento.HasValue) ? -1 : brigadista.cveEntidadNacimiento);
                parametersOleDb[7] = new OleDbParameter(PARAM_CVEJURISDICCIONDOMICILIO, (!brigadista.cveJurisdiccionDomicilio.HasValue) ? -1 : brigadista.cveJurisdiccionDomicilio);
                // The key is trimmed, so " A1 " is stored as "A1"; a null key becomes empty text.
                parametersOleDb[8] = new OleDbParameter(PARAM_CVEOPERADOR, (brigadista.cveOperador == null) ? "" : brigadista.cveOperador.Trim());
                parametersOleDb[9] = new OleDbParameter(PARAM_CVEPROFESION, (!brigadista.cveProfesion.HasValue) ? -1 : brigadista.cveProfesion);
                parametersOleDb[10] = new OleDbParameter(PARAM_CVESEXO, (!brigadista.cveSexo.HasValue) ? -1 : brigadista.cveSexo);
                parametersOleDb[11] = new OleDbParameter(PARAM_EMAIL, (brigadista.email == null) ? "" : brigadista.email);
                // Dates are bound as DateTime objects here, unlike the text form used by
                // actualizarBrigadista.
                parametersOleDb[12] = new OleDbParameter(PARAM_FECACTUALIZACION, (!brigadista.fecActualizacion.HasValue) ? System.DBNull.Value : (object)brigadista.fecActualizacion);
                parametersOleDb[13] = new OleDbParameter(PARAM_FECCAPTURA, (!brigadista.fecCaptura.HasValue) ? System.DBNull.Value : (object)brigadista.fecCaptura);
                if (!brigadista.fecNacimiento.HasValue)
                {
                    parametersOleDb[14] = new OleDbParameter(PARAM_FECNACIMIENTO, DBNull.Value);
                }
                else
                {
                    parametersOleDb[14] = new OleDbParameter(PARAM_FECNACIMIENTO, brigadista.fecNacimiento);
                }
                bool dt = datacon.UpdateQueryparams(sql.ToString(), parametersOleDb);
                return dt;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// Builds one entity per row, keeping row order. Text columns are copied with ToString, so
        /// a NULL cell becomes empty text rather than null. Each nullable column is parsed only
        /// when its text is non-empty; otherwise the property is left unassigned. A parse error, a
        /// value outside -32768 to 32767 for the short keys, or a missing column throws, and the
        /// exception reaches the caller.
        /// </summary>
        private List<Ent_DBrigadista> TransformaBrigadista(DataTable sqlDT)
        {

            List<Ent_DBrigadista> list = new List<Ent_DBrigadista>();
            foreach (DataRow dr in sqlDT.Rows)
            {
                Ent_DBrigadista brigadista = new Ent_DBrigadista();


                brigadista.nombre = dr[COL_NOMBRE].ToString();
                brigadista.aPaterno = dr[COL_APATERNO].ToString();
                brigadista.aMaterno = dr[COL_AMATERNO].ToString();
                brigadista.email = dr[COL_EMAIL].ToString();
                brigadista.cveOperador = dr[COL_CVEOPERADOR].ToString();
                // A DataRow yields DBNull for NULL cells and DBNull's text is empty, so the
                // empty-text test is what skips NULL dates.
                if ((dr[COL_FECNACIMIENTO] != null) && (!dr[COL_FECNACIMIENTO].ToString().Equals("")))
                {
                    // DateTime.Parse uses the current culture, so the stored date text must be
                    // readable in it.
                    brigadista.fecNacimiento = DateTime.Parse(dr[COL_FECNACIMIENTO].ToString());
                }
                if ((dr[COL_FECCAPTURA] != null) && (!dr[COL_FECCAPTURA].ToString().Equals("")))
                {
                    brigadista.fecCaptura = DateTime.Parse(dr[COL_FECCAPTURA].ToString());
                }
                if ((dr[COL_FECACTUALIZACION] != null) && (!dr[COL_FECACTUALIZACION].ToString().Equals("")))
                {
                    brigadista.fecActualizacion = DateTime.Parse(dr[COL_FECACTUALIZACION].ToString());
                }
                if ((dr[COL_FECSINCRONIZACION] != null) && (!dr[COL_FECSINCRONIZACION].ToString().Equals("")))
                {
                    brigadista.fecSincronizacion = DateTime.Parse(dr[COL_FECSINCRONIZACION].ToString());
                }
                else
                {

                    // Only this field is set to null explicitly when empty; the other nullable
                    // fields are simply left unassigned.
                    brigadista.fecSincronizacion = null;
                }
                // A stored -1, as written for absent keys by the insert and update, parses back to
                // -1 and is not turned into an unset value.
                if ((dr[COL_CVEENTIDADNACIMEINTO] != null) && (!dr[COL_CVEENTIDADNACIMEINTO].ToString().Equals("")))
                {
                    brigadista.cveEntidadNacimiento = short.Parse(dr[COL_CVEENTIDADNACIMEINTO].ToString());
                }
                if ((dr[COL_CVESEXO] != null) && (!dr[COL_CVESEXO].ToString().Equals("")))
                {
                    brigadista.cveSexo = short.Parse(dr[COL_CVESEXO].ToString());
                }
                if ((dr[COL_BAPRENDEORG] != null) && (!dr[COL_BAPRENDEORG].ToString().Equals("")))
                {
                    brigadista.BAprendeOrg = short.Parse(dr[COL_BAPRENDEORG].ToString());
                }
                if ((dr[COL_BPASANTE] != null) && (!dr[COL_BPASANTE].ToString().Equals("")))
                {
                    brigadista.Bpasante = short.Parse(dr[COL_BPASANTE].ToString());
                }
                if ((dr[COL_CVEENTIDADDOMICILIO] != null) && (!dr[COL_CVEENTIDADDOMICILIO].ToString().Equals("")))
                {
                    brigadista.cveEntidadDomicilio = short.Parse(dr[COL_CVEENTIDADDOMICILIO].ToString());
                }
                if ((dr[COL_CVEJURISDICCIONDOMICILIO] != null) && (!dr[COL_CVEJURISDICCIONDOMICILIO].ToString().Equals("")))
                {
                    brigadista.cveJurisdiccionDomicilio = short.Parse(dr[COL_CVEJURISDICCIONDOMICILIO].ToString());
                }
                if ((dr[COL_CVEPROFESION] != null) && (!dr[COL_CVEPROFESION].ToString().Equals("")))
                {
                    // cveProfesion is read as int while the other keys are short; a value such as
                    // 40000 parses here but would overflow short.Parse.
                    brigadista.cveProfesion = int.Parse(dr[COL_CVEPROFESION].ToString());
                }


                list.Add(brigadista);
            }
            return list;

        }
    }
}
