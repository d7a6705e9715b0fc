/*
 * Moves tutor records between Ent_DTutor objects and the DTutor table using parameterised OleDb
 * commands on a DataConexion created per call. Insertartutor and actualizartutor write a tutor
 * with cveEstatusSync set to 10. obtenerTutoresSubir returns the rows whose status is some other
 * non-NULL value, mapped back to objects by TransformaDtutor. existetutor checks a key, and
 * obtenerFechaMaxima gives the newest fecActualizacion or 1 January 2014. Null short codes are
 * written as -1, and every method but obtenerFechaMaxima turns exceptions into false or null.
 */
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using wpf_DORTANOR_escolar;
using Model.Entities;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    /// <summary>
    /// Every method replaces the datacon and parametersOleDb fields inherited from bsn, so
    /// concurrent calls on one instance would overwrite each other's command state.
    /// </summary>
    public class bsnDTutor : bsn
    { 
        /// <summary>
        /// TransformaDtutor uses these names both to build SQL and to read DataRow columns, so a
        /// misspelt name breaks reading as well as writing.
        /// </summary>
        string COL_CVETUTOR = "cveTutor";
        string COL_NOMBRE = "nombre";
        string COL_APATERNO = "aPaterno";
        string COL_AMATERNO = "aMaterno";
        string COL_CVEENTIDADNACIMIENTOE = "cveEntidadNacimiento";
        string COL_FECNACIMIENTO = "fecNacimiento";
        string COL_CVESEXO = "cveSexo";
        string COL_CURP = "curp";
        string COL_CVEPARENTESCO = "cveParentesco";
        string COL_DIRECCION = "direccion";
        string COL_TELEFONOCASA = "telefonoCasa";
        string COL_TELEFONOCELULAR = "telefonoCelular";
        string COL_EMAIL = "email";
        string COL_CVEOPERADOR = "cveOperador";
        string COL_FECCAPTURA = "fecCaptura";
        string COL_FECACTUALIZACION = "fecActualizacion";
        string COL_FECSINCRONIZACION = "fecSincronizacion";
        /// <summary>
        /// These placeholders go into the SQL text. actualizartutor and existetutor name their
        /// OleDbParameter objects differently, and the values still land correctly because OleDb
        /// binds by position. Reordering either the SQL or the array therefore shifts values into
        /// the wrong columns.
        /// </summary>
        string PARAM_CVETUTOR = "@PcveTutor";
        string PARAM_NOMBRE = "@Pnombre";
        string PARAM_APATERNO = "@PaPaterno";
        string PARAM_AMATERNO = "@PaMaterno";
        string PARAM_CVEENTIDADNACIMIENTOE = "@PcveEntidadNacimiento";
        string PARAM_FECNACIMIENTO = "@PfecNacimiento";
        string PARAM_CVESEXO = "@PcveSexo";
        string PARAM_CURP = "@Pcurp";
        string PARAM_CVEPARENTESCO = "@PcveParentesco";
        string PARAM_DIRECCION = "@Pdireccion";
        string PARAM_TELEFONOCASA = "@PtelefonoCasa";
        string PARAM_TELEFONOCELULAR = "@PtelefonoCelular";
        string PARAM_EMAIL = "@Pemail";
        string PARAM_CVEOPERADOR = "@PcveOperador";
        string PARAM_FECCAPTURA = "@PfecCaptura";
        string PARAM_FECACTUALIZACION = "@PfecActualizacion";
        string PARAM_FECSINCRONIZACION = "@PfecSincronizacion";

        
        /// <summary>
        /// Metodo que actualiza los datos de un tutor
        /// </summary>
        /// <param name="tutor"></param>
        /// <returns></returns>
        public bool actualizartutor(Model.Entities.Ent_DTutor tutor)
        {
            try
            {
                // The sixteen SET assignments run in the same order as parameters 0 to 15, and the
                // key used in WHERE is last, at index 16.
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE  DTutor ");
                consulta.Append(" SET    ");
                consulta.Append("    " + COL_NOMBRE + "  = " + PARAM_NOMBRE + "  ,");
                consulta.Append("    " + COL_APATERNO + "  =  " + PARAM_APATERNO + " ,");
                consulta.Append("    " + COL_AMATERNO + "  = " + PARAM_AMATERNO + " ,");
                consulta.Append("    " + COL_CVEENTIDADNACIMIENTOE + " = " + PARAM_CVEENTIDADNACIMIENTOE + "   ,");
                consulta.Append("    " + COL_FECNACIMIENTO + " = " + PARAM_FECNACIMIENTO + "  ,");
                consulta.Append("    " + COL_CVESEXO + "  = " + PARAM_CVESEXO + "  ,");
                consulta.Append("    " + COL_CURP + "  = " + PARAM_CURP + "  ,");
                consulta.Append("    " + COL_CVEPARENTESCO + " = " + PARAM_CVEPARENTESCO + "   ,");
                consulta.Append("    " + COL_DIRECCION + "  =  " + PARAM_DIRECCION + "  ,");
                consulta.Append("    " + COL_TELEFONOCASA + "   = " + PARAM_TELEFONOCASA + "  ,");
                consulta.Append("    " + COL_TELEFONOCELULAR + " = " + PARAM_TELEFONOCELULAR + " ,");
                consulta.Append("    " + COL_EMAIL + "   =  " + PARAM_EMAIL + "  ,");
                consulta.Append("    " + COL_CVEOPERADOR + "  = " + PARAM_CVEOPERADOR + "  ,");
                consulta.Append("    " + COL_FECCAPTURA + "  = " + PARAM_FECCAPTURA + "  ,");
                consulta.Append("     " + COL_FECACTUALIZACION + "  = " + PARAM_FECACTUALIZACION + "  ,");
                consulta.Append("     " + COL_FECSINCRONIZACION + "  = " + PARAM_FECSINCRONIZACION + "  ,");
                // Because the status is a literal, it takes no slot in the parameter array. After
                // an update, the tutor no longer appears in obtenerTutoresSubir.
                consulta.Append("    cveEstatusSync = 10  ");
                consulta.Append("  WHERE      " + COL_CVETUTOR + " = " + PARAM_CVETUTOR + " ");

                parametersOleDb = new OleDbParameter[17];
                
                parametersOleDb[0] = new OleDbParameter("@nombre", tutor.nombre);
                parametersOleDb[1] = new OleDbParameter("@aPaterno", tutor.aPaterno);
                parametersOleDb[2] = new OleDbParameter("@aMaterno", tutor.aMaterno);
                // The three short codes fall back to -1 when null, so the column receives -1
                // instead of NULL. Strings and fecNacimiento pass through as they are.
                parametersOleDb[3] = new OleDbParameter("@cveEntidadNacimiento", tutor.cveEntidadNacimiento == null ?-1: tutor.cveEntidadNacimiento);
                parametersOleDb[4] = new OleDbParameter("@fecNacimiento", tutor.fecNacimiento);
                parametersOleDb[5] = new OleDbParameter("@cveSexo", tutor.cveSexo == null ? -1 : tutor.cveSexo);
                parametersOleDb[6] = new OleDbParameter("@curp", tutor.curp);
                parametersOleDb[7] = new OleDbParameter("@cveParentesco", tutor.cveParentesco == null ? -1 : tutor.cveParentesco);
                parametersOleDb[8] = new OleDbParameter("@direccion", tutor.direccion);
                parametersOleDb[9] = new OleDbParameter("@telefonoCasa", tutor.telefonoCasa);
                parametersOleDb[10] = new OleDbParameter("@telefonoCelular", tutor.telefonoCelular);
                parametersOleDb[11] = new OleDbParameter("@email", tutor.email);
                parametersOleDb[12] = new OleDbParameter("@cveOperador", tutor.cveOperador);
                // fecCaptura and fechaActualizacion must be set, because .Value on a null throws
                // and the catch below turns that into false. These dates are sent as text
                // formatted with variablesGlobales.formatoFechaAcces, not as DateTime values.
                parametersOleDb[13] = new OleDbParameter("@fecCaptura", tutor.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[14] = new OleDbParameter("@fecActualizacion", tutor.fechaActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[15] = new OleDbParameter("@fecSincronizacion", tutor.fechaActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces));
                parametersOleDb[16] = new OleDbParameter("@cveTutor", tutor.cveTutor);

                // The bool returned by UpdateQueryparams is passed back unchanged.
                bool result = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null date above, is reduced to false, and the message
                // is kept only in this local variable.
                string error = (ex.Message).ToString();
                return false;
            }
        }

        /// <summary>
        /// Metodo que te obtiene la fecha maxima en que actualizaston los tutores 
        /// </summary>
        /// <returns></returns>
        public DateTime obtenerFechaMaxima()
        {
            // This default is returned for an empty table or when every fecActualizacion is NULL.
            DateTime fecha = new DateTime(2014,1,1);
            StringBuilder consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select max(" + COL_FECACTUALIZACION + ") as fecha from dtutor");
           DataTable dtfecha= datacon.EjecutaSPConsulta(consulta.ToString());
            // A NULL maximum comes back as DBNull, whose text is empty, so it keeps the default.
            // For example, values of 2018-05-02 and NULL give 2018-05-02.
            if (dtfecha != null && dtfecha.Rows.Count > 0 && !dtfecha.Rows[0]["fecha"].ToString().Equals(""))
           {
               // Parsed under the current culture. Nothing here catches a failure, so a bad value
               // reaches the caller.
               fecha = DateTime.Parse(dtfecha.Rows[0]["fecha"].ToString());
           }
            return fecha;
        }


        /// <summary>
        /// Metodo que indica si existe el tutor por clave
        /// </summary>
        /// <param name="cveTutor"></param>
        /// <returns></returns>
       public bool existetutor(string cveTutor)
        {
            // The placeholder is @cveTutor and the parameter is named @tutor, but the single value
            // fills it by position. One or more matching rows give true; no rows or any exception
            // give false.
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> parametroslist = new List<OleDbParameter[]>();

                consulta.Append("select * from   dtutor ");
                consulta.Append("WHERE      cveTutor = @cveTutor ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@tutor", cveTutor);
                DataTable dtResultado = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);

                if (dtResultado.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                string error = (ex.Message).ToString();
                return false;
            }
        }

        /// <summary>
        /// NULL &lt;&gt; 10 is not true in SQL, so rows with a NULL status are left out along with
        /// those at 10. Since both write methods here set 10, only rows whose status is some other
        /// value are returned.
        /// </summary>
        public List<Model.Entities.Ent_DTutor> obtenerTutoresSubir()
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> parametroslist = new List<OleDbParameter[]>();

                consulta.Append("select * from   dtutor ");
                consulta.Append(" WHERE cveEstatusSync  <> 10 ; ");
                DataTable dtResultado = datacon.EjecutaSPConsulta(consulta.ToString());

              // On an exception, including one thrown while mapping rows, the method returns null
              // instead of a list. Callers must therefore check for null as well as for an empty
              // list.
              return  TransformaDtutor(dtResultado);
            }
            catch (Exception ex)
            {
                string error = (ex.Message).ToString();
                return null;
            }
        }
        
         public bool Insertartutor(Model.Entities.Ent_DTutor tutor)
        {
            try
            {
                // The column list and the VALUES list follow the array order: the key first at
                // index 0, fecSincronizacion at 15 before fecActualizacion at 16, then the literal
                // status 10.
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append(" insert into DTutor ");
                consulta.Append(" ( ");
                consulta.Append("    " + COL_CVETUTOR + "    ," );
                consulta.Append("    " + COL_NOMBRE + "    ," );
                consulta.Append("    " + COL_APATERNO + "    ," );
                consulta.Append("    " + COL_AMATERNO + "   ," );
                consulta.Append("    " + COL_CVEENTIDADNACIMIENTOE + "    ," );
                consulta.Append("    " + COL_FECNACIMIENTO + "   ," );
                consulta.Append("    " + COL_CVESEXO + "   ," );
                consulta.Append("    " + COL_CURP + "   ," );
                consulta.Append("    " + COL_CVEPARENTESCO + "   ," );
                consulta.Append("    " + COL_DIRECCION + "   ,");
                consulta.Append("    " + COL_TELEFONOCASA + "    ,");
                consulta.Append("    " + COL_TELEFONOCELULAR + "  ,");
                consulta.Append("    " + COL_EMAIL + "    ,");
                consulta.Append("    " + COL_CVEOPERADOR + "   ,");
                consulta.Append("    " + COL_FECCAPTURA + "    ,");
                consulta.Append("    " + COL_FECSINCRONIZACION + "    ," );
                consulta.Append("    " + COL_FECACTUALIZACION + "    ,");
                consulta.Append("  cveEstatusSync   ");
                consulta.Append("    )    ");
                consulta.Append(" VALUES  (   ");
                consulta.Append(" " + PARAM_CVETUTOR + " ,");
                consulta.Append("  " + PARAM_NOMBRE + "  ,");
                consulta.Append("  " + PARAM_APATERNO + "  ,");
                consulta.Append(" " + PARAM_AMATERNO + "  ,");
                consulta.Append(" " + PARAM_CVEENTIDADNACIMIENTOE + "  ,");
                consulta.Append(" " + PARAM_FECNACIMIENTO + "  ,");
                consulta.Append(" " + PARAM_CVESEXO + "  ,");
                consulta.Append(" " + PARAM_CURP + "  ,");
                consulta.Append(" " + PARAM_CVEPARENTESCO + "  ,");
                consulta.Append("  " + PARAM_DIRECCION + "  ,");
                consulta.Append(" " + PARAM_TELEFONOCASA + "  ,");
                consulta.Append(" " + PARAM_TELEFONOCELULAR + "  ,");
                consulta.Append(" " + PARAM_EMAIL + "  ,");
                consulta.Append(" " + PARAM_CVEOPERADOR + "  ,");
                consulta.Append(" " + PARAM_FECCAPTURA + "  ,");
                consulta.Append(" " + PARAM_FECSINCRONIZACION + "  ,");
                consulta.Append(" " + PARAM_FECACTUALIZACION + "  ,");
                consulta.Append(" 10   )    ");

                parametersOleDb = new OleDbParameter[17];
                parametersOleDb[0] = new OleDbParameter(PARAM_CVETUTOR, tutor.cveTutor);
                parametersOleDb[1] = new OleDbParameter(PARAM_NOMBRE, tutor.nombre);
                parametersOleDb[2] = new OleDbParameter(PARAM_APATERNO, tutor.aPaterno);
                parametersOleDb[3] = new OleDbParameter(PARAM_AMATERNO, tutor.aMaterno);
                // As in actualizartutor, a null entity, sex or relationship code is stored as -1
                // rather than NULL.
                parametersOleDb[4] = new OleDbParameter(PARAM_CVEENTIDADNACIMIENTOE, tutor.cveEntidadNacimiento == null ? -1 : tutor.cveEntidadNacimiento);
                parametersOleDb[5] = new OleDbParameter(PARAM_FECNACIMIENTO, tutor.fecNacimiento);
                parametersOleDb[6] = new OleDbParameter(PARAM_CVESEXO, tutor.cveSexo == null ? -1 : tutor.cveSexo);
                parametersOleDb[7] = new OleDbParameter(PARAM_CURP, tutor.curp);
                parametersOleDb[8] = new OleDbParameter(PARAM_CVEPARENTESCO, tutor.cveParentesco == null ? -1 : tutor.cveParentesco);
                parametersOleDb[9] = new OleDbParameter(PARAM_DIRECCION, tutor.direccion);
                parametersOleDb[10] = new OleDbParameter(PARAM_TELEFONOCASA, tutor.telefonoCasa);
                parametersOleDb[11] = new OleDbParameter(PARAM_TELEFONOCELULAR, tutor.telefonoCelular);
                parametersOleDb[12] = new OleDbParameter(PARAM_EMAIL, tutor.email);
                parametersOleDb[13] =  new OleDbParameter(PARAM_CVEOPERADOR, tutor.cveOperador);
                // The cast throws when fecCaptura is null, and the catch turns that into false.
                // Unlike actualizartutor, dates go in as DateTime values rather than formatted
                // text.
                parametersOleDb[14] = new OleDbParameter(PARAM_FECCAPTURA, (DateTime)tutor.fecCaptura);
                // A null fecSincronizacion is sent as DBNull, so the column is left NULL.
                // fechaActualizacion below is passed as it is.
                parametersOleDb[15] = new OleDbParameter(PARAM_FECSINCRONIZACION, (object)tutor.fecSincronizacion ?? DBNull.Value);
                parametersOleDb[16] = new OleDbParameter(PARAM_FECACTUALIZACION, tutor.fechaActualizacion);
          
                // The INSERT also runs through UpdateQueryparams, and its bool is returned as the
                // result.
                bool result = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception ex)
            {
                string error = (ex.Message).ToString();
                return false;
            }
        }

        /// <summary>
        /// Builds one Ent_DTutor per row in table order, and an empty table gives an empty list.
        /// DBNull turns into empty text, so each optional date or code is assigned only when its
        /// column is non-empty and otherwise keeps its default.
        /// </summary>
        private List<Model.Entities.Ent_DTutor> TransformaDtutor(DataTable sqlDT)
        {
            List<Model.Entities.Ent_DTutor> dtutors = new List<Model.Entities.Ent_DTutor>();

            foreach (DataRow reader in sqlDT.Rows)
            {
                Model.Entities.Ent_DTutor dtutor = new Model.Entities.Ent_DTutor(); 
                // Text columns are copied with ToString, so a NULL column becomes an empty string
                // rather than null.
                dtutor.nombre = reader[COL_NOMBRE].ToString();
                dtutor.aPaterno = reader[COL_APATERNO].ToString();
                dtutor.aMaterno = reader[COL_AMATERNO].ToString();
                dtutor.direccion = reader[COL_DIRECCION].ToString();
                dtutor.telefonoCasa = reader[COL_TELEFONOCASA].ToString();
                dtutor.telefonoCelular = reader[COL_TELEFONOCELULAR].ToString();
                dtutor.email = reader[COL_EMAIL].ToString();

                dtutor.curp = reader[COL_CURP].ToString();
                dtutor.cveOperador = reader[COL_CVEOPERADOR].ToString();
                // DateTime.Parse uses the current culture. A value it cannot read throws out to
                // obtenerTutoresSubir, which then returns null for the whole batch.
                if (reader[COL_FECNACIMIENTO] != null && !reader[COL_FECNACIMIENTO].ToString().Equals(""))
                {
                    dtutor.fecNacimiento = DateTime.Parse(reader[COL_FECNACIMIENTO].ToString());
                }
                if (reader[COL_FECCAPTURA] != null && !reader[COL_FECCAPTURA].ToString().Equals(""))
                {
                    dtutor.fecCaptura = DateTime.Parse(reader[COL_FECCAPTURA].ToString());
                }
                if (reader[COL_FECACTUALIZACION] != null && !reader[COL_FECACTUALIZACION].ToString().Equals(""))
                {
                    dtutor.fechaActualizacion = DateTime.Parse(reader[COL_FECACTUALIZACION].ToString());
                }
                if (reader[COL_FECSINCRONIZACION] != null && !reader[COL_FECSINCRONIZACION].ToString().Equals(""))
                {
                    dtutor.fecSincronizacion = DateTime.Parse(reader[COL_FECSINCRONIZACION].ToString());
                }
                dtutor.cveTutor = reader[COL_CVETUTOR].ToString();
               
                // short.Parse turns "3" into 3, and a -1 stored for a null code comes back as -1,
                // not as null.
                if (reader[COL_CVEENTIDADNACIMIENTOE] != null && !reader[COL_CVEENTIDADNACIMIENTOE].ToString().Equals(""))
                    dtutor.cveEntidadNacimiento = short.Parse(reader[COL_CVEENTIDADNACIMIENTOE].ToString());
                if (reader[COL_CVESEXO] != null && !reader[COL_CVESEXO].ToString().Equals(""))
                    dtutor.cveSexo = short.Parse(reader[COL_CVESEXO].ToString());
                // Like the two codes above, cveParentesco stays unset when the column is empty.
                if (reader[COL_CVEPARENTESCO] != null && !reader[COL_CVEPARENTESCO].ToString().Equals(""))
                    dtutor.cveParentesco = short.Parse(reader[COL_CVEPARENTESCO].ToString());
                // The tutor is added only after all fields are set, so a row that fails to parse
                // adds nothing.
                dtutors.Add(dtutor);
            }
            return dtutors;
        }
        
    }
}
