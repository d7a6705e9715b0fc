/*
 * Reads, inserts, deletes and flags rows of the RBrigadasPersonasEscuela table, which links an
 * operator, a school and a brigade, through an OleDb DataConexion. obtenerBrigadistasSubir selects
 * the rows whose cveEstatusSync is not 10 and turns them into entities with
 * TransformaRBrigadaPersonasEscuela. Insertar_RBrigadaPersonaEscuela writes new rows with status
 * 10, and actualizarRbrigadaEscuelaPersona sets status 10 on all of an operator's rows, so both
 * keep those rows out of that selection. obtenerFechaMaxima returns the latest fecActualizacion,
 * or a fixed default when there is none. Each method builds its SQL in a StringBuilder and assigns
 * a new DataConexion to datacon before it runs.
 */
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Windows;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnRBrigadaPersonaEscuela : bsn
    {
        

        /// <summary>
        /// The table name has spaces on both sides, so it can be joined straight into the SQL text
        /// without adding separators.
        /// </summary>
        private string TABLE = " RBrigadasPersonasEscuela ";
        /// <summary>
        /// These column names are used both to read DataRow cells in the mapper and to build WHERE
        /// clauses. They must match the table's columns exactly, because the DataRow indexer throws
        /// on an unknown column.
        /// </summary>
        private string COL_CVEESCUELA = "cveEscuela";
        private string COL_CVEOPERADOR = "cveOperador";
        private string COL_CVEBRIGADA = "cveBrigada";
        private string COL_NOMBRE_BRIGADA = "nombre_brigada";
        private string COL_CVEESTATUSSYNC = "cveEstatusSync";
        private string COL_FECCAPTURA = "fecCaptura";
        private string COL_FECACTUALIZACION = "fecActualizacion";
        private string COL_FECSINCRONIZACION = "fecSincronizacion";

        /// <summary>
        /// Placeholders for the DELETE and UPDATE statements. OleDb binds parameters by position,
        /// so the names only need to be distinct, and the array order must follow their order in
        /// the SQL.
        /// </summary>
        private string PARAM_CVEESCUELA = "@PcveEscuela";
        private string PARAM_CVEOPERADOR = "@PcveOperador";
        private string PARAM_CVEBRIGADA = "@PcveBrigada";
        private string PARAM_NOMBRE_BRIGADA = "@Pnombre_brigada";
        private string PARAM_CVEESTATUSSYNC = "@PcveEstatusSync";
        private string PARAM_FECCAPTURA = "@PfecCaptura";
        private string PARAM_FECACTUALIZACION = "@PfecActualizacion";
        private string PARAM_FECSINCRONIZACION = "@PfecSincronizacion";

        /// <summary>
        /// Returns the rows whose cveEstatusSync differs from 10, or an empty list when none match.
        /// It returns null when the query or the mapping throws, so callers must check for null
        /// before they iterate. Rows with a NULL status are not returned, because a comparison with
        /// NULL is never true.
        /// </summary>
        internal List<Ent_RBrigadaPersonaEscuela> obtenerBrigadistasSubir()
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();
                List<OleDbParameter[]> lstParameters = new List<OleDbParameter[]>();

                consulta.Append("select * from   " + TABLE + " ");
                consulta.Append("WHERE cveEstatusSync  <> 10  ");

                DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());
                return TransformaRBrigadaPersonasEscuela(sqlDT);
            }
            catch (Exception Ex)
            {
                // The message is read and then discarded, so the caller sees only the null result.
                Ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Copies the key and name columns as strings and parses the three date columns.
        /// cveEstatusSync is not copied, so the entities built here carry no status.
        /// </summary>
        private List<Ent_RBrigadaPersonaEscuela> TransformaRBrigadaPersonasEscuela(DataTable sqlDT)
        {
            List<Ent_RBrigadaPersonaEscuela> lstPais = new List<Ent_RBrigadaPersonaEscuela>();
            foreach (DataRow currRow in sqlDT.Rows)
            {
                Ent_RBrigadaPersonaEscuela current = new Ent_RBrigadaPersonaEscuela();
                // A NULL cell comes back as DBNull, whose ToString is an empty string, so missing
                // keys become empty strings rather than null.
                current.cveOperador = currRow[COL_CVEOPERADOR].ToString();
                current.cveEscuela = currRow[COL_CVEESCUELA].ToString();
                current.cveBrigada = currRow[COL_CVEBRIGADA].ToString();
                current.nombre_brigada = currRow[COL_NOMBRE_BRIGADA].ToString();
               
                // The indexer never returns null for a NULL cell; the empty-string test is what
                // catches DBNull and leaves the date unset. DateTime.Parse uses the current
                // culture, so text in another format throws and aborts the whole mapping.
                if (currRow[COL_FECCAPTURA] != null && !currRow[COL_FECCAPTURA].ToString().Equals(""))
                {
                    current.fecCaptura = DateTime.Parse(currRow[COL_FECCAPTURA].ToString());
                }
                if (currRow[COL_FECACTUALIZACION] != null && !currRow[COL_FECACTUALIZACION].ToString().Equals(""))
                {
                    current.fecActualizacion = DateTime.Parse(currRow[COL_FECACTUALIZACION].ToString());
                }
                if (currRow[COL_FECSINCRONIZACION] != null && !currRow[COL_FECSINCRONIZACION].ToString().Equals(""))
                {
                    current.fecSincronizacion = DateTime.Parse(currRow[COL_FECSINCRONIZACION].ToString());
                }

                lstPais.Add(current);
            }

            return lstPais;
        }


        /// <summary>
        /// Inserts one row and returns the helper's result, or false if any step throws. The status
        /// is written as 10, so the new row is not returned by obtenerBrigadistasSubir.
        /// </summary>
        internal bool Insertar_RBrigadaPersonaEscuela(Ent_RBrigadaPersonaEscuela current)
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();


                consulta.Append("INSERT INTO RBrigadasPersonasEscuela ");
                consulta.Append("(cveEscuela, cveBrigada, cveOperador, nombre_brigada, cveEstatusSync, fecCaptura, fecActualizacion, fecSincronizacion)");
               
                // Only seven parameters fill eight columns, because the status is a literal. OleDb
                // matches the parameters by position, so the array below must keep the order of
                // these placeholders.
                consulta.Append("values (@cveEscuela, @cveBrigada, @cveOperador, @nombre_brigada, 10, @fecCaptura, @fecActualizacion, @fecSincronizacion )");
                
                parametersOleDb = new OleDbParameter[7];
                
                // Trim on a null key or name throws NullReferenceException, and the catch turns
                // that into false.
                parametersOleDb[0] = new OleDbParameter("@cveEscuela", current.cveEscuela.Trim());
                parametersOleDb[1] = new OleDbParameter("@cveBrigada", current.cveBrigada.Trim());
                parametersOleDb[2] = new OleDbParameter("@cveOperador", current.cveOperador.Trim());
                parametersOleDb[3] = new OleDbParameter("@nombre_brigada", current.nombre_brigada.Trim());
                // Dates are sent as text in variablesGlobales.formatoFechaAcces. A missing date is
                // sent as DBNull, so that column stays NULL.
                parametersOleDb[4] = new OleDbParameter("@fecCaptura", current.fecCaptura.HasValue ? current.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);
                parametersOleDb[5] = new OleDbParameter("@fecActualizacion", current.fecActualizacion.HasValue ? current.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);
                parametersOleDb[6] = new OleDbParameter("@fecSincronizacion", current.fecSincronizacion.HasValue ? current.fecSincronizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value);

                bool inserto = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);

                return inserto;

            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes by school and brigade only, so every operator's row for that pair is removed,
        /// not just the row for current.cveOperador.
        /// </summary>
        internal bool eliminarBrigada(Ent_RBrigadaPersonaEscuela current)
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();
                
                consulta.Append("DELETE FROM  " + TABLE + " ");
                consulta.Append(" WHERE      ");
                consulta.Append("    " + COL_CVEESCUELA + "  =  " + PARAM_CVEESCUELA + " AND  ");
                consulta.Append("    " + COL_CVEBRIGADA + "  =  " + PARAM_CVEBRIGADA + "   ");


                parametersOleDb = new OleDbParameter[2];
                parametersOleDb[0] = new OleDbParameter(PARAM_CVEESCUELA, current.cveEscuela);
                parametersOleDb[1] = new OleDbParameter(PARAM_CVEBRIGADA, current.cveBrigada);

                bool eliminado = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);

                return eliminado;

            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the latest fecActualizacion, or the default set below when the table is empty or
        /// every value is NULL. In both cases MAX gives NULL, which reads back as an empty string.
        /// There is no try block, so connection and parse errors reach the caller.
        /// </summary>
        internal DateTime obtenerFechaMaxima()
        {
            DateTime fecha = new DateTime (2014,1,1);

            StringBuilder consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select max(" + COL_FECACTUALIZACION + ") as fecha from " + TABLE + "  ");

            DataTable sqlDT = datacon.EjecutaSPConsulta(consulta.ToString());

            // The null check handles a helper that returns no table. The empty-string check
            // handles a MAX taken over no dates that are set.
            if (sqlDT != null && sqlDT.Rows.Count > 0 && !sqlDT.Rows[0]["fecha"].ToString().Equals(""))
            {
                fecha = DateTime.Parse(sqlDT.Rows[0]["fecha"].ToString());
            }

            return fecha;
        }

        /// <summary>
        /// Sets cveEstatusSync to 10 on every row whose cveOperador matches, across all schools and
        /// brigades, which drops those rows from obtenerBrigadistasSubir's result. The dates and
        /// all other columns are left unchanged.
        /// </summary>
        internal bool actualizarRbrigadaEscuelaPersona(Ent_RBrigadaPersonaEscuela current)
        {
            try
            {
                StringBuilder consulta = new StringBuilder();
                datacon = new DataConexion();

                consulta.Append("UPDATE  " + TABLE + " ");
                consulta.Append(" SET    ");
                consulta.Append(" cveEstatusSync = 10  ");
                consulta.Append(" WHERE      ");
                consulta.Append("    " + COL_CVEOPERADOR + "  =  " + PARAM_CVEOPERADOR + "   ");


                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter(PARAM_CVEOPERADOR, current.cveOperador);

                bool actualizar = datacon.UpdateQueryparams(consulta.ToString(), parametersOleDb);

                return actualizar;

            }
            catch (Exception Ex)
            {
                Ex.Message.ToString();
                return false;
            }
        }
    }
}
