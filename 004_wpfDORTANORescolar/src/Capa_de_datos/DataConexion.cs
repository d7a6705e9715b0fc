/*
 * Routes the program's database calls through one class. Most methods build their own
 * OleDbConnection from a static connection string, run the given SQL text or procedure name, and
 * return a row count, a reader, a DataSet, a DataTable or a flag. Methods taking OleDbParameter
 * arrays add them directly. Methods taking SqlParameter arrays copy each name and value into an
 * OLE DB parameter. One overload runs on a SqlConnection that the caller supplies. Ejecutar and
 * TraeDatosQueryDataReader return error text or null on failure, while the other methods rethrow a
 * plain Exception; the exito flag is the only state kept between calls.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Capa_de_datos
{
    public class DataConexion
    {
        /// <summary>
        /// Both strings hold the same text, so methods reading oldbCon or oldbCon1 reach the same
        /// database; being public static, a change to either affects every later call on every
        /// instance.
        /// </summary>
        public static string oldbCon = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\\DORTANOR_ESCOLAR\\dortanor_escolar.mdb; Jet OLEDB:Database Password=<password>;";
        public static string oldbCon1 = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=C:\\DORTANOR_ESCOLAR\\dortanor_escolar.mdb; Jet OLEDB:Database Password=<password>;";
        /// <summary>
        /// Set true at the start of the SqlConnection overload of EjecutaSPconParametros and false
        /// just before it rethrows, so it reflects that method's latest call on this instance.
        /// </summary>
        public bool exito;
        // Constructor
        public DataConexion()
        { 
        }

        /// <summary>
        /// Ejecutar una Sentencia SQL que no devuelve nada
        /// </summary>

        public string Ejecutar(string sQuery)
        {
            // The Jet string carries a Provider keyword, so it is opened through OleDbConnection.
            OleDbConnection con = new OleDbConnection(oldbCon);
            try
            {
                string numRegRegistrados;
                OleDbCommand cInsert = new OleDbCommand(sQuery, con);
                con.Open();
                // The affected-row count comes back as text, e.g. an UPDATE touching 3 rows
                // returns "3"; on failure the catch returns the exception's full text instead, so
                // callers receive a string either way and must look at its content to tell them
                // apart.
                numRegRegistrados = cInsert.ExecuteNonQuery().ToString();//En este tipo de consultas me regresa un bool o el numero de registros añadidos
                con.Close();
                return numRegRegistrados;
            }
            catch (Exception e)
            {
                con.Close();
                return e.ToString(); // OJO ...
            }
        }

        public OleDbDataReader TraeDatosQueryDataReader(string sQuery)
        {
            OleDbConnection con = new OleDbConnection(oldbCon);
            try
            {
                OleDbCommand cmd = new OleDbCommand(sQuery, con);
                con.Open();
                // CommandBehavior.CloseConnection ties the connection to the reader: it stays open
                // until the caller closes the returned reader, which then closes it too; on any
                // failure null is returned, so callers must check before reading.
                OleDbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return dr;
            }
            catch
            {
                con.Close();
                return null;
            }
        }


        /// <summary>
        /// Reports whether the query returned at least one row: 0 rows gives false, 1 or more gives
        /// true; all rows are loaded into a DataTable only to be counted.
        /// </summary>
        public bool ExisteReistroEjecutaSPconParametros1(string consulta, OleDbParameter[] Parameters)
        {
            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon1);
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 100;
                cmd.CommandText = consulta;
                //agregamos el parametro a la cominacion
                foreach (OleDbParameter parameter in Parameters)
                {
                    // OLE DB binds text-command parameters by position to the ? markers, so the
                    // array order must match the markers' order; a parameter already held by
                    // another command's collection cannot be added, so callers need fresh
                    // parameter objects for each call.
                    cmd.Parameters.Add(parameter);
                }

                dtbl.Load(cmd.ExecuteReader());

            }
            catch (Exception Error)
            {
                // The rethrown Exception carries only the message, not the original type or stack
                // trace; the finally block still closes the connection first.
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }

            if (dtbl.Rows.Count > 0)
                return true;
            else
                return false;
        }

        public DataSet TraeDatosQueryDataSet(string sQuery)
        {
            OleDbConnection con = new OleDbConnection(oldbCon);
            try
            {
                DataSet ds = new DataSet("DS");
                OleDbDataAdapter da = new OleDbDataAdapter(sQuery, con);
                // Fill opens and closes the connection itself when it starts closed, so no
                // explicit Open is needed; rows land in a table named TablaFuente inside the
                // DataSet named DS, and callers find them by that name.
                da.Fill(ds, "TablaFuente");                
                return ds; 
            }
            catch (Exception Error)
            {
                con.Close();
                throw new Exception(Error.Message.ToString());
            }
        }

        /// <summary>
        /// Ejecutar Procedimientos que no devuelven nada
        /// </summary>

        public string EjecutarParameter(string sQuery, SqlParameter[] Parameters)
        {
            string numRegRegistrados = "";
            OleDbConnection sqlCon = new OleDbConnection(oldbCon);
            try
            {
                sqlCon.Open();
                OleDbCommand cmd = new OleDbCommand(sQuery, sqlCon);
                // OLE DB matches these parameters by position, not by the SqlParameter names, so
                // the array must follow the procedure's parameter order; only name and value are
                // copied, so AddWithValue infers each type from the value and direction stays
                // Input.
                cmd.CommandType = CommandType.StoredProcedure;
                // Aniadimos los parametros a la consulta

                foreach (SqlParameter parameter in Parameters)
                {
                    // OleDbParameterCollection accepts only OleDbParameter objects, so each
                    // SqlParameter's name and value are copied into one.
                    cmd.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
                }

                // Ejecutamos

                numRegRegistrados = cmd.ExecuteNonQuery().ToString();//En este tipo de consultas me regresa un bool o el numero de registros añadidos
                sqlCon.Close();
            }
            catch (Exception Error)
            {
                sqlCon.Close();
                throw new Exception(Error.Message.ToString());
                
            }

            return numRegRegistrados;

        }

        /// <summary>
        /// Hands the reader back through the ref argument and leaves the connection open for it to
        /// read from; the connection is closed here only when opening or executing fails, before
        /// the message is rethrown.
        /// </summary>
        public void EjecutarParameterDr(string sQuery, SqlParameter[] Parameters, ref OleDbDataReader LocalReader)
        {

            OleDbConnection sqlCon = new OleDbConnection(oldbCon);

            try
            {
                sqlCon.Open();
                OleDbCommand cmd = new OleDbCommand(sQuery, sqlCon);
                cmd.CommandType = CommandType.StoredProcedure;

                // Aniadimos los parametros a la consulta

                foreach (SqlParameter parameter in Parameters)
                {
                    cmd.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
                }

                // Ejecutamos

                LocalReader = cmd.ExecuteReader();
            }
            catch (Exception Error)
            {
                sqlCon.Close();                
                throw new Exception(Error.Message.ToString());
                
            }

        }
        /// <summary>
        /// Runs the same text command once per parameter array in the list, e.g. a list of 3 arrays
        /// gives 3 executions; the first failure stops the loop and is rethrown, and rows changed
        /// by earlier executions are not undone here.
        /// </summary>
        public bool UpdateQueryparams(string consulta, List<OleDbParameter[]> array)
        {

            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon);
            bool resultado = true;
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 100;
                cmd.CommandText = consulta;
                //agregamos el parametro a la cominacion

                foreach (OleDbParameter[] Parameters in array)
                {
                    // Clearing detaches the previous run's parameters so each execution binds only
                    // its own array; without it earlier parameters would stay in the collection
                    // ahead of the new ones.
                    cmd.Parameters.Clear();
                    foreach (OleDbParameter parameter in Parameters)
                    {
                        cmd.Parameters.Add(parameter);
                    }

                    cmd.ExecuteNonQuery();

                }
            }
            catch (Exception Error)
            {
                resultado = false;
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return resultado;
        }//UpdateQueryparams

        /// <summary>
        /// Hace la consulta de las tabla general
        /// con parametros
        /// </summary>
        /// <param name="consulta"></param>
        /// <returns></returns>
        public bool UpdateQueryparams(string consulta, OleDbParameter[] Parameters)
        {
            
            OleDbCommand cmd = new OleDbCommand();            

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon);
            bool resultado = true;
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 100;
                cmd.CommandText = consulta;
                //agregamos el parametro a la cominacion
                

                foreach (OleDbParameter parameter in Parameters)
                {
                    cmd.Parameters.Add(parameter);
                }

                cmd.ExecuteReader();
                
            }
            catch (Exception Error)
            {
                resultado = false;
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return resultado;
        }//UpdateQueryparams

        /// <summary>
        /// Hace la consulta de las tablas y vistas del sistema
        /// con parametros
        /// </summary>
        /// <param name="consulta"></param>
        /// <returns></returns>
        public DataTable EjecutaSPconParametros(string consulta, OleDbParameter[] Parameters)
        {
            
            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon1);
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 100;
                cmd.CommandText = consulta;
                //agregamos el parametro a la cominacion
                foreach (OleDbParameter parameter in Parameters)
                {
                    cmd.Parameters.Add(parameter);
                }

                // Every returned row is loaded into a new DataTable; a query with no rows yields
                // an empty table, not null.
                dtbl.Load(cmd.ExecuteReader());
                
            }
            catch (Exception Error)
            {
                throw new Exception(Error.Message.ToString());                
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return dtbl;
        }//EjecutaSPconParametros


        /// <summary>
        /// Hace la consulta de las tabla general
        /// con parametros
        /// </summary>
        /// <param name="consulta"></param>
        /// <returns></returns>
        public DataTable EjecutaSPconParametros1(string consulta, OleDbParameter[] Parameters)
        {

            // Same steps as the OleDb EjecutaSPconParametros, with the same oldbCon1 string and
            // 100-second timeout.
            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon1);
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 100;
                cmd.CommandText = consulta;
                //agregamos el parametro a la cominacion
                foreach (OleDbParameter parameter in Parameters)
                {
                    cmd.Parameters.Add(parameter);
                }

                dtbl.Load(cmd.ExecuteReader());

            }
            catch (Exception Error)
            {
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return dtbl;
        }//EjecutaSPconParametros1

        /// <summary>
        /// Hace la consulta de las tablas y vistas del sistema
        /// con parametros
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool EjecutaSPconParametros(string sp, SqlParameter[] Parameters, SqlConnection sqlCon)
        {   
            // The connection comes from the caller and is never opened or closed here, so it must
            // already be open; the timeout is 10 seconds, against 100 in the OLE DB parameter
            // methods.
            SqlCommand cmd = new SqlCommand();
            DataTable dtbl = new DataTable();
            this.exito = true;
            try
            {
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 10;
                cmd.CommandText = sp;
                //agregamos el parametro a la cominacion
                foreach (SqlParameter parameter in Parameters)
                {
                    cmd.Parameters.Add(parameter);
                }

                // The loaded rows stay in the local table and are not returned; the caller
                // receives only exito, which is true whenever this line completes.
                dtbl.Load(cmd.ExecuteReader());

            }
            catch (Exception Error)
            {
                this.exito = false;
                throw new Exception(Error.Message.ToString());
            }

            return exito;
        }//EjecutaSPconParametros

        /// <summary>
        /// Runs a text query without parameters on oldbCon1 with a 10-second timeout and returns
        /// all its rows; the SQL string is executed exactly as passed in.
        /// </summary>
        public DataTable EjecutaSPConsulta1(string consulta)
        {

            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon1);
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 10;
                cmd.CommandText = consulta;


                dtbl.Load(cmd.ExecuteReader());

            }
            catch (Exception Error)
            {
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return dtbl;
        }//EjecutaSPConsulta1

        /// <summary>
        /// Same as EjecutaSPConsulta1 except that it reads oldbCon; with both strings identical,
        /// both reach the same database.
        /// </summary>
        public DataTable EjecutaSPConsulta(string consulta)
        {

            OleDbCommand cmd = new OleDbCommand();

            DataTable dtbl = new DataTable();
            OleDbConnection sqlCon = new OleDbConnection(oldbCon);
            try
            {
                sqlCon.Open();
                cmd.Connection = sqlCon;
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = 10;
                cmd.CommandText = consulta;


                dtbl.Load(cmd.ExecuteReader());

            }
            catch (Exception Error)
            {
                throw new Exception(Error.Message.ToString());
            }
            finally
            {
                if (sqlCon.State == System.Data.ConnectionState.Open) sqlCon.Close();
            }


            return dtbl;
        }//EjecutaSPConsulta
    }
}
