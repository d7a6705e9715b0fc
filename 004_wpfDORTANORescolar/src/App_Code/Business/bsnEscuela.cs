/*
 * Answers queries about a school and its user: whether a user, or a user and password pair, exists
 * in CEscuela, whether a user appears in DBrigadista_Roles, whether a school has a row in
 * DAccesos, and reads of a school's periods and data, jurisdiction roles and a jurisdiction's
 * schools. Each method builds SQL in consulta, opens a new DataConexion, fills the inherited
 * parametersOleDb and stores the result in the inherited sqlDT. Some take keys from arguments,
 * others from the Escuela object esc, read at call time. The count methods turn the first cell
 * into an int and fall back to 0 on an empty cell or an exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    public class bsnEscuela : bsn
    {
        #region variables
        private StringBuilder consulta;
        /// <summary>
        /// Source of cveEscuela, cveEntidad and cveJurisdiccion for the methods that take no
        /// arguments.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        #endregion variables

        #region metodos globales
        /// <summary>
        /// Counts CEscuela rows for cveUsuario. An empty first cell gives 0, and any exception,
        /// including a null sqlDT reaching Rows, is caught and also leaves 0.
        /// </summary>
        internal int existeEscuelaRegistrada(string cveUsuario)
        {
            int existe = 0;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select count(*) as existe From CEscuela where cveUsuario = @cveUsuario");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveUsuario", cveUsuario);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                if (sqlDT.Rows.Count > 0)
                {
                    // The count is read as text; IsNullOrEmpty covers a DBNull cell, whose
                    // ToString is empty.
                    existe = string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()) ? 0 : Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return existe;
        }

        /// <summary>
        /// Periods of the school in esc from OBTIENE_PERIODOS_CAPTURA; on an exception it returns
        /// sqlDT as it stood.
        /// </summary>
        internal DataTable obtenerPeriodosxEscuela()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select * From OBTIENE_PERIODOS_CAPTURA where cveEscuela = @cveEscuela ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Returns the school's nombre, or an empty string when the table is null; an empty table
        /// makes Rows[0] throw, and the catch turns that into an empty string as well.
        /// </summary>
        internal string obtenerDatosEscuelaDescripcion(string cveEscuela)
        {
            string descripcion = string.Empty;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select nombre from cescuela where cveEscuela = @cveEscuela");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                descripcion = sqlDT == null ? string.Empty : sqlDT.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return descripcion;
        }

        /// <summary>
        /// Reads all of OBTIENE_ROL_JUR without a filter, through EjecutaSPConsulta rather than the
        /// parameter variant.
        /// </summary>
        internal DataTable obtenerPerfilesJurisdiccion()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select * From OBTIENE_ROL_JUR ");
                sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Schools of the entity and jurisdiction held in esc; the two parameters are added in the
        /// order of their placeholders, which OLE DB binds by position.
        /// </summary>
        internal DataTable obtenerEscuelasPorJurisdiccion()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select * From OBTIENE_ESCUELAS_POR_JURISDICCION where cveEntidad = @cveEntidad and cveJurisdiccion = @cveJurisdiccion");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEntidad", esc.cveEntidad);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveJurisdiccion", esc.cveJurisdiccion);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Counts DAccesos rows for e.cveEscuela, with 0 on an empty cell or an exception.
        /// </summary>
        internal int existeDPersonalizar(Escuela e)
        {
            int existe = 0;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select count(*) as existe From DAccesos where cveEscuela = @cveEscuela");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", e.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                if (sqlDT.Rows.Count > 0)
                {
                    existe = string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()) ? 0 : Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return existe;
        }

        /// <summary>
        /// Inserts a DAccesos row for e.cveEscuela with cveEstatusSync 1 and the current local time
        /// as day-first text. It does not look for an existing row; existeDPersonalizar gives that
        /// count. Returns true if no exception was thrown, whatever the data layer returned.
        /// </summary>
        internal bool insertaEscuelaEnTablaDPersonalizar(Escuela e)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("insert into DAccesos(cveEscuela, cveEstatusSync, fechaActualizacion) ");
                consulta.Append("values(@cveEscuela, @cveEstatusSync, @fechaActualizacion) ");

                parametersOleDb = new System.Data.OleDb.OleDbParameter[3];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", e.cveEscuela);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEstatusSync", 1);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@fechaActualizacion", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Reads OBTENER_DATOS_ESCUELA by the user key of e. Unlike most readers here it returns
        /// null on an exception instead of the previous sqlDT.
        /// </summary>
        internal DataTable obtenerDatosEscuela(Escuela e)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select * From OBTENER_DATOS_ESCUELA where cveUsuario = @cveUsuario");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveUsuario", e.cveUsuario);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Same source as obtenerDatosEscuela but filtered by the school key in esc, also returning
        /// null on an exception.
        /// </summary>
        internal DataTable obtenerDatosEscuelaDesdeJurisdiccion()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select * From OBTENER_DATOS_ESCUELA where cveEscuela = @cveEscuela");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", esc.cveEscuela);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
                return sqlDT;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Takes password first and user second, and passes them swapped to existeDatosUsario so
        /// each reaches its own placeholder. True when at least one CEscuela row matches both;
        /// exceptions from the query are not caught here.
        /// </summary>
        internal bool esUsuarioDirector(string contraseña, string cveUsuario)
        {
            int existe = this.existeDatosUsario(cveUsuario, contraseña);
            if (existe > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion metodos globales

        #region metodos locales
        /// <summary>
        /// Counts CEscuela rows matching user and password. COUNT(*) yields one row, which is read
        /// directly without checks; a null or empty table throws to the caller.
        /// </summary>
        private int existeDatosUsario(string cveUsuario, string contraseña)
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select count(*) as existe From CEscuela where cveUsuario = @cveUsuario and contraseña = @contraseña ");
            parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveUsuario", cveUsuario);
            parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@contraseña", contraseña);
            sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);
            return Convert.ToInt32(sqlDT.Rows[0][0].ToString());
        }

        /// <summary>
        /// Counts DBrigadista_Roles rows for usuario, with the same 0 fallbacks as
        /// existeEscuelaRegistrada.
        /// </summary>
        internal int existeEnTablaDeRoles(string usuario)
        {
            int existe = 0;
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select count(*) as existe From DBrigadista_Roles where usuario = @usuario");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@usuario", usuario);
                sqlDT = datacon.EjecutaSPconParametros(consulta.ToString(), parametersOleDb);

                if (sqlDT.Rows.Count > 0)
                {
                    existe = string.IsNullOrEmpty(sqlDT.Rows[0][0].ToString()) ? 0 : Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return existe;
        }
        #endregion metodos locales
    }
}
