/*
 * Reads and writes rows of the DBrigadista_Roles table through OleDb SQL assembled from the column
 * and parameter name fields below. The UPDATE (keyed by cveOperador) and the INSERT both set
 * cveEstatusSync to 10, while obtenerBrigadistasSubir fetches rows whose status is not 10 and maps
 * them into Ent_DBrigadista_Roles objects through TransformaBrigadistaRol. existeOperador checks
 * whether a row exists for a given cveOperador, and obtenerFechaMaxima returns the latest
 * fecActualizacion or a fixed default date. Every method assigns a new DataConexion to datacon,
 * and the methods that send parameters build a new array in parametersOleDb. Errors become false
 * or null, except in obtenerFechaMaxima.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using System.Data;
using Model.Entities;
using System.Text;



namespace  wpf_DORTANOR_escolar.App_Code.Business_Sync
{
    public class bsnDBrigadistaRoles:bsn 
    {
        #region Parametros

        /// <summary>
        /// The leading and trailing spaces let TABLE be concatenated straight after keywords such
        /// as "from" or "UPDATE" without gluing tokens together.
        /// </summary>
        private string TABLE = " DBrigadista_Roles ";
        /// <summary>
        /// These names are used both to build SQL text and to index DataRow cells in
        /// TransformaBrigadistaRol, so each must match the real column name for both uses.
        /// </summary>
        private string COL_CVEOPERADOR = "cveOperador";
        private string COL_USUARIO = "usuario";
        private string COL_CONTRASENA = "contrasena";
        private string COL_CVEROL = "cveRol";
        private string COL_CVEMOTIVOBAJA = "cveMotivoBaja";
        private string COL_OBSERVACIONES = "observaciones";
        private string COL_FECCAPTURA = "fecCaptura";
        private string COL_FECACTUALIZACION = "fecActualizacion";
        private string COL_FECSINCRONIZACION = "fecSincronizacion";
        private string COL_CLUES = "clues";
        private string COL_BHABILITADO = "Bhabilitado";


        /// <summary>
        /// OleDb binds parameters by position, not by these names, so every parameter array must
        /// list its values in the order the placeholders appear in the SQL text.
        /// </summary>
        private String PARAM_CVEOPERADOR = "@PcveOperador";
        private string PARAM_USUARIO = "@Pusuario";
        private string PARAM_CONTRASENA = "@Pcontrasena";
        private string PARAM_CVEROL = "@PcveRol";
        private string PARAM_CVEMOTIVOBAJA = "@PcveMotivoBaja";
        private string PARAM_OBSERVACIONES = "@Pobservaciones";
        private string PARAM_FECCAPTURA = "@PfecCaptura";
        private string PARAM_FECACTUALIZACION = "@PfecActualizacion";
        private string PARAM_FECSINCRONIZACION = "@PfecSincronizacion";
        private string PARAM_CLUES = "@Pclues";
        private string PARAM_BHABILITADO = "@PBhabilitado";

        #endregion

        /// <summary>
        /// Overwrites every non-key column of the row whose cveOperador matches, and sets
        /// cveEstatusSync to 10. Returns what UpdateQueryparams reports, or false if anything
        /// throws.
        /// </summary>
        public Boolean actualizarBrigadistaTol(Ent_DBrigadista_Roles brigadista)
        {
            try
            {
                StringBuilder inserCadena = new StringBuilder();
                datacon = new DataConexion();
                inserCadena.Append("UPDATE  " + TABLE + " ");
                inserCadena.Append(" SET    ");
                inserCadena.Append("     " + COL_USUARIO + "  =  " + PARAM_USUARIO + "  ,");
                inserCadena.Append("     " + COL_CONTRASENA + "  =  " + PARAM_CONTRASENA + "   ,");
                inserCadena.Append("     " + COL_CVEROL + "  =  " + PARAM_CVEROL + "   ,");
                inserCadena.Append("     " + COL_CVEMOTIVOBAJA + "  =  " + PARAM_CVEMOTIVOBAJA + "   ,");
                inserCadena.Append("     " + COL_OBSERVACIONES + "  =  " + PARAM_OBSERVACIONES + "   ,");
                inserCadena.Append("     " + COL_CLUES + "  =  " + PARAM_CLUES + "   ,");
                inserCadena.Append("     " + COL_BHABILITADO + "  =  " + PARAM_BHABILITADO + "   ,");
                inserCadena.Append("     " + COL_FECCAPTURA + "  =  " + PARAM_FECCAPTURA + "   ,");
                inserCadena.Append("     " + COL_FECACTUALIZACION + "  =  " + PARAM_FECACTUALIZACION + "   ,");
                inserCadena.Append("     " + COL_FECSINCRONIZACION + "  =  " + PARAM_FECSINCRONIZACION + "   ,");
                // The literal 10 matches the one written by InsertarBrigadista, and
                // obtenerBrigadistasSubir skips rows with this value, so a row written here drops
                // out of that query.
                inserCadena.Append("    cveEstatusSync = 10  ");

                // The WHERE placeholder comes last in the text, so its value must be the last
                // array element, index 10.
                inserCadena.Append("WHERE      " + COL_CVEOPERADOR + " = " + PARAM_CVEOPERADOR + " ");

                // Eleven entries: the ten SET placeholders in SET order, then the WHERE key.
                parametersOleDb = new OleDbParameter[11];
                parametersOleDb[0] = new OleDbParameter(PARAM_USUARIO, brigadista.usuario);
                parametersOleDb[1] = new OleDbParameter(PARAM_CONTRASENA, brigadista.contrasena);
                // A null cveRol is sent as -1 rather than DBNull. Reading the row back through
                // TransformaBrigadistaRol then gives cveRol = -1, not null. cveMotivoBaja on the
                // next line behaves the same way.
                parametersOleDb[2] = new OleDbParameter(PARAM_CVEROL, ((brigadista.cveRol == null) ? -1 : brigadista.cveRol));
                parametersOleDb[3] = new OleDbParameter(PARAM_CVEMOTIVOBAJA, ((brigadista.cveMotivoBaja == null) ? -1 : brigadista.cveMotivoBaja));
                parametersOleDb[4] = new OleDbParameter(PARAM_OBSERVACIONES, brigadista.observaciones);
                parametersOleDb[5] = new OleDbParameter(PARAM_CLUES, brigadista.clues);
                parametersOleDb[6] = new OleDbParameter(PARAM_BHABILITADO, brigadista.Bhabilitado);
                // Dates are sent as text formatted with variablesGlobales.formatoFechaAcces, and a
                // missing date becomes DBNull so the column is stored as NULL. For example, a null
                // fecCaptura gives DBNull here.
                parametersOleDb[7] = new OleDbParameter(PARAM_FECCAPTURA, ((brigadista.fecCaptura.HasValue) ? brigadista.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[8] = new OleDbParameter(PARAM_FECACTUALIZACION, ((brigadista.fecActualizacion.HasValue) ? brigadista.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[9] = new OleDbParameter(PARAM_FECSINCRONIZACION, ((brigadista.fecActualizacion.HasValue) ? brigadista.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEOPERADOR, brigadista.cveOperador);

                Boolean ban = datacon.UpdateQueryparams(inserCadena.ToString(), parametersOleDb);

                 return ban;
            }
            catch (Exception ex)
            {
                // The message only reaches a local variable, so the caller sees plain false, the
                // same result as a failed update.
                string x = ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the largest fecActualizacion in the table, or 1 Jan 2014 when the table is empty
        /// or every fecActualizacion is NULL. There is no try block, so connection or parse errors
        /// propagate to the caller.
        /// </summary>
        public DateTime obtenerFechaMaxima()
        {
            DateTime hoy = new DateTime(2014, 1, 1);
            StringBuilder sqlBuilder = new StringBuilder();
            datacon = new DataConexion();
            sqlBuilder.Append("select max(" + COL_FECACTUALIZACION + ") as fecha from " + TABLE + "  ");
            DataTable sqlDT = datacon.EjecutaSPConsulta(sqlBuilder.ToString());
            // MAX over an empty table returns one row holding NULL. DBNull.ToString() yields "",
            // so that case keeps the default date.
            if (sqlDT != null && sqlDT.Rows.Count > 0 && !sqlDT.Rows[0]["fecha"].ToString().Equals(""))
            {


                // DateTime.Parse uses the current culture, so the text produced for the stored
                // date must be readable in that culture or a FormatException escapes.
                hoy = DateTime.Parse(sqlDT.Rows[0]["fecha"].ToString());
            }
            return hoy;
        }

        /// <summary>
        /// Returns true when at least one row has the given cveOperador. A failed query also
        /// returns false, so false does not tell a missing row apart from an error.
        /// </summary>
        public Boolean existeOperador(String cveOperador)
        {
            try
            {
                StringBuilder inserCadena = new StringBuilder();
                datacon = new DataConexion();
                inserCadena.Append("select * from  " + TABLE + " ");
                inserCadena.Append("WHERE      cveOperador = @cveOperador ");


                parametersOleDb = new OleDbParameter[1];
                parametersOleDb[0] = new OleDbParameter("@cveOperador", cveOperador);

                // select * fetches whole rows, but only the row count is used.
                DataTable sqlDT = datacon.EjecutaSPconParametros1(inserCadena.ToString(), parametersOleDb);

                if (sqlDT.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                string x = ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the rows whose cveEstatusSync is not 10, as entities in the order the query
        /// yields them. The result is an empty list when none match, and null on any exception,
        /// including parse failures inside TransformaBrigadistaRol.
        /// </summary>
        public List<Ent_DBrigadista_Roles> obtenerBrigadistasSubir()
        {
            try
            {
                StringBuilder inserCadena = new StringBuilder();
                datacon = new DataConexion();
                inserCadena.Append("  select * from   " + TABLE + " ");
                // In SQL, NULL <> 10 is not true, so rows whose cveEstatusSync is NULL are not
                // returned either.
                inserCadena.Append(" WHERE      cveEstatusSync  <> 10  ");


                DataTable sqlDT = datacon.EjecutaSPConsulta(inserCadena.ToString());

                return TransformaBrigadistaRol(sqlDT);
            }
            catch (Exception ex)
            {
                string x = ex.Message.ToString();
                return null;
            }

        }

        /// <summary>
        /// Inserts one row with every mapped column plus cveOperador, and sets cveEstatusSync to
        /// 10. Returns the UpdateQueryparams result, or false on exception.
        /// </summary>
        public bool InsertarBrigadista(Ent_DBrigadista_Roles brigadista)
        {
            try
            {
                StringBuilder inserCadena = new StringBuilder();
                datacon = new DataConexion();
                inserCadena.Append("insert into   " + TABLE + " ");
                inserCadena.Append(" (  ");
                inserCadena.Append("     " + COL_USUARIO + "  ,");
                inserCadena.Append("     " + COL_CONTRASENA + "   ,");
                inserCadena.Append("     " + COL_CVEROL + "   ,");
                inserCadena.Append("     " + COL_CVEMOTIVOBAJA + "   ,");
                inserCadena.Append("     " + COL_OBSERVACIONES + "   ,");
                inserCadena.Append("     " + COL_CLUES + "   ,");
                inserCadena.Append("     " + COL_BHABILITADO + "   ,");
                inserCadena.Append("     " + COL_FECCAPTURA + "   ,");
                inserCadena.Append("     " + COL_FECACTUALIZACION + "   ,");
                inserCadena.Append("     " + COL_FECSINCRONIZACION + "   ,");
                inserCadena.Append("     " + COL_CVEOPERADOR + "   ,");
                inserCadena.Append("  cveEstatusSync   ");
                inserCadena.Append("    )    ");
                inserCadena.Append(" VALUES  (   ");
                inserCadena.Append("     " + PARAM_USUARIO + "  ,");
                inserCadena.Append("     " + PARAM_CONTRASENA + "   ,");
                inserCadena.Append("     " + PARAM_CVEROL + "   ,");
                inserCadena.Append("     " + PARAM_CVEMOTIVOBAJA + "   ,");
                inserCadena.Append("     " + PARAM_OBSERVACIONES + "   ,");
                inserCadena.Append("     " + PARAM_CLUES + "   ,");
                inserCadena.Append("     " + PARAM_BHABILITADO + "   ,");
                inserCadena.Append("     " + PARAM_FECCAPTURA + "   ,");
                inserCadena.Append("     " + PARAM_FECACTUALIZACION + "   ,");
                inserCadena.Append("     " + PARAM_FECSINCRONIZACION + "   ,");
                // The VALUES list follows the column list one to one. cveEstatusSync gets the
                // literal 10, so there are only eleven placeholders.
                inserCadena.Append("     " + PARAM_CVEOPERADOR + "   ,");
                inserCadena.Append(" 10   )    ");

                // Same value layout as the UPDATE, with cveOperador last, because its placeholder
                // is last in VALUES.
                parametersOleDb = new OleDbParameter[11];
                parametersOleDb[0] = new OleDbParameter(PARAM_USUARIO, brigadista.usuario);
                parametersOleDb[1] = new OleDbParameter(PARAM_CONTRASENA, brigadista.contrasena);
                parametersOleDb[2] = new OleDbParameter(PARAM_CVEROL, ((brigadista.cveRol == null) ? -1 : brigadista.cveRol));
                parametersOleDb[3] = new OleDbParameter(PARAM_CVEMOTIVOBAJA, ((brigadista.cveMotivoBaja == null) ? -1 : brigadista.cveMotivoBaja));
                parametersOleDb[4] = new OleDbParameter(PARAM_OBSERVACIONES, brigadista.observaciones);
                parametersOleDb[5] = new OleDbParameter(PARAM_CLUES, brigadista.clues);
                parametersOleDb[6] = new OleDbParameter(PARAM_BHABILITADO, brigadista.Bhabilitado);
                parametersOleDb[7] = new OleDbParameter(PARAM_FECCAPTURA, ((brigadista.fecCaptura.HasValue) ? brigadista.fecCaptura.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[8] = new OleDbParameter(PARAM_FECACTUALIZACION, ((brigadista.fecActualizacion.HasValue) ? brigadista.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[9] = new OleDbParameter(PARAM_FECSINCRONIZACION, ((brigadista.fecActualizacion.HasValue) ? brigadista.fecActualizacion.Value.ToString(variablesGlobales.formatoFechaAcces) : (object)DBNull.Value));
                parametersOleDb[10] = new OleDbParameter(PARAM_CVEOPERADOR, brigadista.cveOperador);
                // The INSERT runs through UpdateQueryparams, the same call the UPDATE uses.
                Boolean ban = datacon.UpdateQueryparams(inserCadena.ToString(), parametersOleDb);
                return ban;
            }
            catch (Exception ex)
            {
                string x = ex.Message.ToString();
                return false;
            }
        }

        #region Utilerias

        /// <summary>
        /// Builds one entity per DataRow. Text columns are copied via ToString, so NULL cells
        /// become "". Numeric and date properties keep the entity's default whenever their cell is
        /// empty.
        /// </summary>
        private List<Ent_DBrigadista_Roles> TransformaBrigadistaRol(DataTable sqlDT)
        {
            List<Ent_DBrigadista_Roles> DBrigadistaRoles = new List<Ent_DBrigadista_Roles>();
            foreach (DataRow row in sqlDT.Rows)
            {
                var reporteCabeceraForestal = new Ent_DBrigadista_Roles();
                reporteCabeceraForestal.cveOperador = row[COL_CVEOPERADOR].ToString();
                reporteCabeceraForestal.usuario = row[COL_USUARIO].ToString();
                reporteCabeceraForestal.contrasena = row[COL_CONTRASENA].ToString();
                reporteCabeceraForestal.observaciones = row[COL_OBSERVACIONES].ToString();
                reporteCabeceraForestal.clues = row[COL_CLUES].ToString();

                // A DataRow returns DBNull rather than null for an empty cell, so the empty-string
                // test is the check that actually skips NULLs.
                if (row[COL_BHABILITADO] != null && !row[COL_BHABILITADO].ToString().Equals(""))
                {
                    // The value is parsed as Int16 and then widened. Text outside -32768..32767
                    // throws OverflowException and non-numeric text throws FormatException, either
                    // of which reaches obtenerBrigadistasSubir's catch and makes it return null.
                    reporteCabeceraForestal.Bhabilitado = (Int32)(Int16.Parse(row[COL_BHABILITADO].ToString()));
                }

                if (row[COL_CVEROL] != null && !row[COL_CVEROL].ToString().Equals(""))
                {
                    // A cveRol stored as -1 by the write methods parses back as -1 here.
                    reporteCabeceraForestal.cveRol = (Int32)(Int16.Parse(row[COL_CVEROL].ToString()));
                }

                if (row[COL_CVEMOTIVOBAJA] != null && !row[COL_CVEMOTIVOBAJA].ToString().Equals(""))
                {
                    reporteCabeceraForestal.cveMotivoBaja = (Int32)(Int16.Parse(row[COL_CVEMOTIVOBAJA].ToString()));
                }

                if (row[COL_FECCAPTURA] != null && !row[COL_FECCAPTURA].ToString().Equals(""))
                {
                    // Parsed with the current culture. Text that cannot be parsed throws and
                    // aborts the whole conversion, not just this row.
                    reporteCabeceraForestal.fecCaptura = DateTime.Parse(row[COL_FECCAPTURA].ToString());
                }

                if (row[COL_FECACTUALIZACION] != null && !row[COL_FECACTUALIZACION].ToString().Equals(""))
                {
                    reporteCabeceraForestal.fecActualizacion = DateTime.Parse(row[COL_FECACTUALIZACION].ToString());
                }

                if (row[COL_FECSINCRONIZACION] != null && !row[COL_FECSINCRONIZACION].ToString().Equals(""))
                {
                    reporteCabeceraForestal.fecSincronizacion = DateTime.Parse(row[COL_FECSINCRONIZACION].ToString());
                }

                // Rows are added in DataTable order, with no filtering or de-duplication.
                DBrigadistaRoles.Add(reporteCabeceraForestal);
            }
            return DBrigadistaRoles;
        }

        #endregion
    }
}
