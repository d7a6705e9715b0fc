/*
 * Reads and writes rows of the CEscuela table through a DataConexion created fresh on each call,
 * passing every value as an OleDb parameter taken from an Ent_Cat_Escuela. existeEscuela looks a
 * school up by its key. insertarEscuela adds a school and actualizarEscuela rewrites every column
 * but the key, and both leave cveEstatusSync at 10. obtenerFechaMaxima returns the latest
 * fechaActualizacion, or 1 January 2014 when there is none. Every method except obtenerFechaMaxima
 * catches any exception and reports it as false.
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
    /// Every method overwrites the inherited datacon and parametersOleDb fields before using them,
    /// so two calls running at once on one instance would overwrite each other's command state.
    /// </summary>
    public class BsnEscuela : bsn
    { 
        //variables utilizadas a lo largo de las consultas
        string TABLE = " CEscuela ";
        /// <summary>
        /// The queries take each column name from these constants. TABLE above is padded with
        /// spaces so it can be concatenated straight between SQL keywords.
        /// </summary>
        string COL_CVEESCUELA = "cveEscuela";
        string COL_NOMBRE = "nombre";
        string COL_CVETURNO = "cveTurno";
        string COL_CVEUSUARIO = "cveUsuario";
        string COL_CONTRASENA = "contraseña";
        string COL_NOMBRE_RESPONSABLE = "nombre_responsable";
        string COL_FECHA_ACTUALIZACION = "fechaActualizacion";
        string COL_CVEJURISDICCION = "cveJurisdiccion";
        string COL_CVEENTIDAD = "cveEntidad";
        string COL_CVEMUNICIPIO = "cveMunicipio";
        string COL_DOMICILIO = "domicilio";
        string COL_CP = "cp";
        string COL_FECHACREACION = "fechaCreacion";

        /// <summary>
        /// These placeholder names go into the SQL text. OleDb binds parameters by position, not by
        /// name, so the order of the parameter array is what has to match the order of the
        /// placeholders.
        /// </summary>
        string PARAM_CVEESCUELA = "@PcveEscuela";
        string PARAM_NOMBRE = "@Pnombre";
        string PARAM_CVETURNO = "@PcveTurno";
        string PARAM_CVEUSUARIO = "@PcveUsuario";
        string PARAM_CONTRASENA = "@Pcontraseña";
        string PARAM_NOMBRE_RESPONSABLE = "@Pnombre_responsable";
        string PARAM_FECHA_ACTUALIZACION = "@PfechaActualizacion";
        string PARAM_CVEJURISDICCION = "@PcveJurisdiccion";
        string PARAM_CVEENTIDAD = "@PcveEntidad";
        string PARAM_CVEMUNICIPIO = "@PcveMunicipio";
        string PARAM_DOMICILIO = "@Pdomicilio";
        string PARAM_CP = "@Pcp";
        string PARAM_FECHACREACION = "@PfechaCreacion";

        /// <summary>
        /// Metodo que actualiza los datos y el estatus de una escuela
        /// </summary>
        /// <param name="escuela"></param>
        /// <returns></returns>
        public bool actualizarEscuela(Model.Entities.Ent_Cat_Escuela escuela)
        {
            try
            {
                // The SET list and the WHERE clause follow the same order as the parameter array
                // below: ten column values at indexes 0 to 9, then the key at index 10.
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE  " + TABLE + " ");
                consulta.Append(" SET    ");
                consulta.Append("    " + COL_NOMBRE + "  =  " + PARAM_NOMBRE + "  ,");
                consulta.Append("    " + COL_CVETURNO + "  =  " + PARAM_CVETURNO + "   ,");
                consulta.Append("    " + COL_CVEUSUARIO + "  =  " + PARAM_CVEUSUARIO + "   ,");
                consulta.Append("   " + COL_CONTRASENA + "   =  " + PARAM_CONTRASENA + "   ,");
                consulta.Append("   " + COL_NOMBRE_RESPONSABLE + "   =  " + PARAM_NOMBRE_RESPONSABLE + "   ,");
                consulta.Append("    " + COL_FECHA_ACTUALIZACION + "  =  " + PARAM_FECHA_ACTUALIZACION + "   ,");
                consulta.Append("    " + COL_CVEJURISDICCION + "  =  " + PARAM_CVEJURISDICCION + "   ,");
                consulta.Append("   " + COL_CVEENTIDAD + "   =  " + PARAM_CVEENTIDAD + "   ,");
                consulta.Append("    " + COL_CVEMUNICIPIO + "  =  " + PARAM_CVEMUNICIPIO + "   ,");
                consulta.Append("    " + COL_CP + "  =  " + PARAM_CP + "   ,");
                // The status is a literal rather than a parameter, so it adds no entry to the
                // array, and every row this method matches ends with cveEstatusSync 10.
                consulta.Append("    cveEstatusSync = 10  ");
                consulta.Append("WHERE      " + COL_CVEESCUELA + " = " + PARAM_CVEESCUELA + " ");

                parametersOleDb = new OleDbParameter[11];

                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, escuela.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_CVETURNO, escuela.cveTurno);
                parametersOleDb[2] = new OleDbParameter(PARAM_CVEUSUARIO, escuela.cveUsuario);
                parametersOleDb[3] = new OleDbParameter(PARAM_CONTRASENA, escuela.contrasena);
                parametersOleDb[4] = new OleDbParameter(PARAM_NOMBRE_RESPONSABLE, escuela.nombre_responsable);
                parametersOleDb[5] = new OleDbParameter(PARAM_FECHA_ACTUALIZACION, escuela.fechaActualizacion);
                parametersOleDb[6] = new OleDbParameter(PARAM_CVEJURISDICCION, escuela.cveJurisdiccion);
                parametersOleDb[7] = new OleDbParameter(PARAM_CVEENTIDAD, escuela.cveEntidad);
                // A null cveMunicipio is sent as DBNull, so the column becomes NULL. The other
                // values are passed unchanged.
                parametersOleDb[8] = new OleDbParameter(PARAM_CVEMUNICIPIO, escuela.cveMunicipio == null ? System.DBNull.Value : (Object)escuela.cveMunicipio);
                parametersOleDb[9] = new OleDbParameter(PARAM_CP, escuela.cp);
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEESCUELA, escuela.cveEscuela);

                // The bool comes straight from UpdateQueryparams, and this method adds nothing to
                // it.
                bool result = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while building the parameters, ends here. It
                // is reported only as false, and the message stays in this local variable.
                string error = (ex.Message).ToString();
                return false;
            }
        }

        /// <summary>
        /// Metodo que te obtiene la fecha maxima en que actualizaston las escuelas 
        /// </summary>
        /// <returns></returns>
        public DateTime obtenerFechaMaxima()
        {
            // This default is returned when there is nothing to compare, as with an empty table or
            // one whose fechaActualizacion values are all NULL.
            DateTime fecha = new DateTime(2014, 1, 1);
            StringBuilder consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select max(" + COL_FECHA_ACTUALIZACION + ") as fecha from " + TABLE + " ");
            DataTable dtfecha = datacon.EjecutaSPConsulta(consulta.ToString());
            // A NULL maximum arrives as DBNull, whose ToString is empty, so this test catches it
            // along with a missing or empty result. For example, rows dated 2015-03-01, 2016-07-12
            // and NULL yield 2016-07-12, while a table holding only NULLs keeps 2014-01-01.
            if (dtfecha != null && dtfecha.Rows.Count > 0 && !dtfecha.Rows[0]["fecha"].ToString().Equals(""))
            {
                // DateTime.Parse reads the text under the current culture. This method has no try
                // block, so a parse failure reaches the caller.
                fecha = DateTime.Parse(dtfecha.Rows[0]["fecha"].ToString());
            }
            return fecha;
        }


        /// <summary>
        /// Metodo que indica si existe la escuela por clave
        /// </summary>
        /// <param name="cveEscuela"></param>
        /// <returns></returns>
        public bool existeEscuela(string cveEscuela)
        {
            // Returns true when at least one row carries the key. A query that throws is also
            // reported as false, the same as no match.
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                List<OleDbParameter[]> parametroslist = new List<OleDbParameter[]>();

                consulta.Append("select * from    " + TABLE + " ");
                consulta.Append("WHERE      " + COL_CVEESCUELA + " =  " + PARAM_CVEESCUELA + " ");

                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter(PARAM_CVEESCUELA, cveEscuela);
                // The whole row is fetched, but only the row count is used.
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
        /// The column list and the VALUES list both end with cveEscuela and then the literal status
        /// 10. This matches the parameter array, where the key sits at index 10.
        /// </summary>
        internal bool insertarEscuela(Model.Entities.Ent_Cat_Escuela escuela)
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();
                
                consulta.Append("INSERT INTO " + TABLE + " ( ");
                consulta.Append("    " + COL_NOMBRE + "   ,");
                consulta.Append("    " + COL_CVETURNO + "     ,");
                consulta.Append("    " + COL_CVEUSUARIO + "     ,");
                consulta.Append("   " + COL_CONTRASENA + "      ,");
                consulta.Append("   " + COL_NOMBRE_RESPONSABLE + "    ,");
                consulta.Append("    " + COL_FECHA_ACTUALIZACION + "      ,");
                consulta.Append("    " + COL_CVEJURISDICCION + "   ,");
                consulta.Append("   " + COL_CVEENTIDAD + "     ,");
                consulta.Append("    " + COL_CVEMUNICIPIO + "     ,");
                consulta.Append("    " + COL_CP + "    ,");
                consulta.Append("    " + COL_CVEESCUELA + "    ,");
                consulta.Append("    cveEstatusSync  ) VALUES ( ");
                consulta.Append("    " + PARAM_NOMBRE + "  ,");
                consulta.Append("    " + PARAM_CVETURNO + "   ,");
                consulta.Append("    " + PARAM_CVEUSUARIO + "  , ");
                consulta.Append("   " + PARAM_CONTRASENA + "   ,");
                consulta.Append("   " + PARAM_NOMBRE_RESPONSABLE + "   ,");
                consulta.Append("    " + PARAM_FECHA_ACTUALIZACION + "   ,");
                consulta.Append("    " + PARAM_CVEJURISDICCION + "   ,");
                consulta.Append("   " + PARAM_CVEENTIDAD + "   ,");
                consulta.Append("    " + PARAM_CVEMUNICIPIO + "   ,");
                consulta.Append("    " + PARAM_CP + "   ,");
                consulta.Append("    " + PARAM_CVEESCUELA + "   ,");
                consulta.Append("    10 )  ");

                parametersOleDb = new OleDbParameter[11];
                parametersOleDb[0] = new OleDbParameter(PARAM_NOMBRE, escuela.nombre);
                parametersOleDb[1] = new OleDbParameter(PARAM_CVETURNO, escuela.cveTurno);
                parametersOleDb[2] = new OleDbParameter(PARAM_CVEUSUARIO, escuela.cveUsuario);
                parametersOleDb[3] = new OleDbParameter(PARAM_CONTRASENA, escuela.contrasena);
                parametersOleDb[4] = new OleDbParameter(PARAM_NOMBRE_RESPONSABLE, escuela.nombre_responsable);
                // Here a null fechaActualizacion becomes DBNull, while a null cveMunicipio is
                // stored as -1 rather than NULL, unlike in actualizarEscuela.
                parametersOleDb[5] = new OleDbParameter(PARAM_FECHA_ACTUALIZACION,escuela.fechaActualizacion == null ? System.DBNull.Value : (Object)escuela.fechaActualizacion);
                parametersOleDb[6] = new OleDbParameter(PARAM_CVEJURISDICCION, escuela.cveJurisdiccion);
                parametersOleDb[7] = new OleDbParameter(PARAM_CVEENTIDAD, escuela.cveEntidad);
                parametersOleDb[8] = new OleDbParameter(PARAM_CVEMUNICIPIO, escuela.cveMunicipio == null ? -1 :escuela.cveMunicipio);
                parametersOleDb[9] = new OleDbParameter(PARAM_CP, escuela.cp);
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEESCUELA, escuela.cveEscuela);
                // The outcome of EjecutaSPconParametros is not examined, so true means only that
                // no exception was thrown on the way.
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                string error = (ex.Message).ToString();
                return false;
            }
        }

    }
}
