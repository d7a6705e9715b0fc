/*
 * Reads and updates the activation data in CJurisdiccionActivador, plus the lists of entities,
 * jurisdictions and schools, the CBaseDatos path and the cveNiño keys in tabla. Each query method
 * builds its SQL in consulta, creates a new DataConexion, fills the inherited parametersOleDb
 * array and stores the result in the inherited sqlDT field, which it also returns, so each call
 * overwrites what the previous call left there. The checks
 * escuelaPerteneceALaJurisdiccionOdelegacion and esLaJurisdiccionQueSeActivo take the first
 * validated activator row and compare its jurisdiction with the school's or with a given code.
 * Most methods catch and discard exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar.App_Code.Business
{
    public class bsnAcceso : bsn
    {
        #region variables
        /// <summary>
        /// School object whose cveEscuela is read each time
        /// escuelaPerteneceALaJurisdiccionOdelegacion runs, not copied when this object is built.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Shared SQL builder; every method replaces it with a new instance before appending, so
        /// text from one call never carries into the next.
        /// </summary>
        StringBuilder consulta;
        #endregion variables

        #region metodos locales
        /// <summary>
        /// Returns the validated activator rows with cveEntidad and cveJurisdiccion. If the query
        /// throws, the exception is discarded and the method returns sqlDT as it stood, which can
        /// be null or a table left by an earlier call.
        /// </summary>
        internal DataTable obtieneDatosActivacion()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT cveEntidad, cveJurisdiccion FROM CJurisdiccionActivador WHERE validado = '1'");
                sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Looks up the jurisdiction of school p and returns 0 when the result is null or has no
        /// rows, so 0 also stands for a missing school. A non-numeric value makes Convert.ToInt32
        /// throw, and with no try block the exception reaches the caller.
        /// </summary>
        private int obtieneJurEscuela(string p)
        {
            int cveJur = 0;
            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("select cveJurisdiccion from CEscuela where cveEscuela = @cveEscuela ");
            parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
            parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEscuela", p);
            sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            if (sqlDT != null)
            {
                if (sqlDT.Rows.Count > 0)
                {
                    cveJur = Convert.ToInt32(sqlDT.Rows[0][0].ToString());
                }
            }
            return cveJur;
        }
        
        /// <summary>
        /// Compares the jurisdiction of the first validated activator row with that of the school
        /// in esc. Example: activator 5 and school 5 gives true; activator 5 and school 7 gives
        /// false; a school absent from CEscuela reads as 0, so the result is then true only if the
        /// activator row holds 0. Null or empty activation data gives false.
        /// </summary>
        internal bool escuelaPerteneceALaJurisdiccionOdelegacion()
        {
            bool existe = false;
            int cveJurisdiccion=0;
            // The local dt keeps this result even though obtieneJurEscuela reassigns the shared
            // sqlDT on the next line.
            DataTable dt = this.obtieneDatosActivacion();
            cveJurisdiccion = this.obtieneJurEscuela(esc.cveEscuela);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    //NOTA: SOLO DEBE HABER UN REGISTRO PORQUE UNA BD SOLO PERTENECE A UNA JURISDICCION POR FAVOR.
                    //      NOS SIRVE EL DATATABLE PARA LA INFORMACION QUE TIENE ADENTRO
                    int cveJur = int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
                    // The int.Parse above throws on a non-numeric jurisdiction, and nothing in
                    // this method catches it.
                    if (cveJur == cveJurisdiccion)
                    {
                        existe = true;
                    }
                    else
                    {
                        existe = false;
                    }
                }
                else
                {
                    existe = false;
                }
            }
            return existe;
        }

        /// <summary>
        /// Returns the cveDispositivo of the first validated activator row. It expects at least one
        /// such row: with none, Rows[0] throws, and there is no catch here.
        /// </summary>
        internal string obtenerDispositivo()
        {
            string dispositivo = string.Empty;

            consulta = new StringBuilder();
            datacon = new DataConexion();
            consulta.Append("SELECT cveDispositivo FROM CJurisdiccionActivador where validado = '1'");
            sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

            dispositivo = sqlDT.Rows[0][0].ToString();
            return dispositivo;
        }

        /// <summary>
        /// Same comparison as escuelaPerteneceALaJurisdiccionOdelegacion but against the code jur
        /// passed in, parsed as an integer so "07" matches a stored 7; a non-numeric jur throws
        /// FormatException to the caller.
        /// </summary>
        internal bool esLaJurisdiccionQueSeActivo(string jur)
        {
            bool existe = false;
            DataTable dt = this.obtieneDatosActivacion();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    //NOTA: SOLO DEBE HABER UN REGISTRO PORQUE UNA BD SOLO PERTENECE A UNA JURISDICCION POR FAVOR.
                    //      NOS SIRVE EL DATATABLE PARA LA INFORMACION QUE TIENE ADENTRO
                    int cveJur = int.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
                    if (cveJur == int.Parse(jur))
                    {
                        existe = true;
                    }
                    else
                    {
                        existe = false;
                    }
                }
                else
                {
                    existe = false;
                }
            }
            return existe;
        }

        /// <summary>
        /// Counts validated activator rows; the single result row carries the count in column
        /// validado, 0 when nothing has been activated.
        /// </summary>
        internal DataTable existeJurisdiccionValidada()
        {
            try
            {
                datacon = new DataConexion();
                consulta = new StringBuilder();
                consulta.Append("SELECT COUNT(*) AS validado FROM CJurisdiccionActivador WHERE validado = '1' ");
                sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Lists the jurisdictions of one entity ordered by code, always leaving out jurisdiction
        /// 88.
        /// </summary>
        internal DataTable cargaJurisdiccionesxEntidad(string cveEntidad)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select cveJurisdiccion, descripcion from cjurisdiccion where cvejurisdiccion <> 88 and cveEntidad = @cveEntidad ORDER BY cveJurisdiccion");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[1];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEntidad", cveEntidad);
                sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Lists every entity ordered by cveEntidad; it takes no parameters.
        /// </summary>
        internal DataTable cargaEntidades()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT cveEntidad, descripcion FROM CEntidad order by cveEntidad");
                sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        internal DataTable cargaEscuelasxJurisdiccion(string cveEntidad, string cveJurisdiccion)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                // Builds a display label by joining code and name, so cveEscuela 123 with nombre
                // Norte gives 123-Norte.
                consulta.Append("select cveEscuela, cveEscuela + '-' + nombre as nombre_escuela from ");
                consulta.Append("cescuela where cveEntidad = @cveEntidad and cveJurisdiccion = @cveJurisdiccion");
                // OLE DB binds parameters by position, so entity must come before jurisdiction to
                // match the placeholders in the SQL.
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEntidad", cveEntidad);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveJurisdiccion", cveJurisdiccion);
                sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Checks an activation key without changing data: counts activator rows matching entity,
        /// jurisdiction and clave and returns that number in column existe, 0 when the key does not
        /// match.
        /// </summary>
        internal DataTable activaSoftware(int cveEntidad, int cveJuridiccion, string clave)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("SELECT COUNT(*) AS existe FROM CJurisdiccionActivador ");
                consulta.Append("WHERE cveEntidad = @cveEntidad and cveJurisdiccion = @cveJurisdiccion and clave = @clave");

                parametersOleDb = new System.Data.OleDb.OleDbParameter[3];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveEntidad", cveEntidad);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveJurisdiccion", cveJuridiccion);
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@clave", clave);
                sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Marks the activator row of the given entity and jurisdiction as validated (validado = 1,
        /// accion = 1) and records device, school and install time from objDisp. Returns true
        /// whenever the statement runs without throwing, even if no row matched; false only after
        /// an exception.
        /// </summary>
        internal bool actualizarJurisdiccion(int cveEntidad, int cveJuridiccion, EntidadesSync.syncDispositivo objDisp)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE CJurisdiccionActivador SET cveDispositivo = @cveDispositivo, validado = 1, ");
                consulta.Append("cveEscuela = @cveEscuela, fechaInstalacion = @fechaInstalacion, accion = 1 ");
                consulta.Append("WHERE cveEntidad = @cveEntidad and cveJurisdiccion = @cveJurisdiccion");

                // OLE DB binds parameters by position, so this array follows the placeholder order
                // in the SQL: the three SET values first, the two WHERE keys last.
                parametersOleDb = new System.Data.OleDb.OleDbParameter[5];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveDispositivo", objDisp.cveDispositivo);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@cveEscuela", objDisp.cveEscuela);
                // The install time is sent as day-first text with a 24-hour clock rather than as a
                // DateTime value.
                parametersOleDb[2] = new System.Data.OleDb.OleDbParameter("@fechaInstalacion", objDisp.fechaInstalacion.ToString("dd/MM/yyyy HH:mm:ss"));
                parametersOleDb[3] = new System.Data.OleDb.OleDbParameter("@cveEntidad", cveEntidad);
                parametersOleDb[4] = new System.Data.OleDb.OleDbParameter("@cveJurisdiccion", cveJuridiccion);
                // The result of the update is discarded; success is judged only by the absence of
                // an exception.
                datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Stores the database path and server value; with no WHERE clause the update applies to
        /// every row of CBaseDatos. Returns false only when an exception is thrown.
        /// </summary>
        internal bool actualizarRutaBd(string acceso, int servidor)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE CBaseDatos SET acceso = @acceso, servidor = @servidor ");

                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@acceso", acceso);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@servidor", servidor);
                datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns school, name, surname, birth date and CURP of the rows in tabla whose cveniño is
        /// still null.
        /// </summary>
        internal DataTable obtenerdatosparallaves()
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("select cveEscuela, nombre, apaterno, fecNacimiento, curp from tabla where cveniño is null ");
                sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }

        /// <summary>
        /// Writes id_niño into cveNiño of every row whose curp matches, so rows sharing a CURP all
        /// receive the same value. Returns whatever the data layer hands back for the update,
        /// stored in sqlDT.
        /// </summary>
        internal DataTable actualizarNiño(string curp, string id_niño)
        {
            try
            {
                consulta = new StringBuilder();
                datacon = new DataConexion();
                consulta.Append("UPDATE tabla set cveNiño = @cveNiño ");
                consulta.Append("WHERE curp = @curp ");
                parametersOleDb = new System.Data.OleDb.OleDbParameter[2];
                parametersOleDb[0] = new System.Data.OleDb.OleDbParameter("@cveNiño", id_niño);
                parametersOleDb[1] = new System.Data.OleDb.OleDbParameter("@curp", curp);
                sqlDT = datacon.EjecutaSPconParametros1(consulta.ToString(), parametersOleDb);
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return sqlDT;
        }
        #endregion metodos locales
    }
}
