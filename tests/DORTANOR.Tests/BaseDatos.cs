/*
 * Builds a throwaway Jet database from the program's SQL schema for each test class, and points
 * DataConexion's two static connection strings at it. The schema runs once per process into a
 * template file, and each fixture copies that template. Ejecuta and Consulta open a new connection
 * on the current string for each call. Because those strings are process-wide statics, parallel
 * test runs are turned off for the assembly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Capa_de_datos;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DORTANOR.Tests
{
    /// <summary>
    /// A fresh database made from the program's schema (db/dortanor_escolar.sql) for one test class;
    /// DataConexion's connection strings point at it while the class runs.
    /// </summary>
    public class BaseDatos : IDisposable
    {
        /// <summary>
        /// Lazy, so the schema runs only once however many fixtures are created.
        /// </summary>
        private static readonly Lazy<string> plantilla = new Lazy<string>(CreaPlantilla);
        public string Archivo { get; }

        public BaseDatos()
        {
            Archivo = Path.Combine(Path.GetTempPath(), "dortanor_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(plantilla.Value, Archivo);
            // Both connection strings are set, so code using either one reaches this file.
            DataConexion.oldbCon = DataConexion.oldbCon1 = Cadena(Archivo);
        }

        /// <summary>Points DataConexion at this database again (a test with two devices switches between them).</summary>
        public void Usa() { DataConexion.oldbCon = DataConexion.oldbCon1 = Cadena(Archivo); }

        private static string Cadena(string archivo)
        {
            // The Jet 4.0 provider with a database password. The template and its copies share
            // that password, since the copy keeps it.
            return "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + archivo + "; Jet OLEDB:Database Password=prueba;";
        }

        /// <summary>The statements of the schema file, split as its header says.</summary>
        public static string[] Sentencias()
        {
            string sql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "db", "dortanor_escolar.sql"));
            // Statements are split where a line ends in ';' followed only by spaces or tabs, with
            // \r? covering CRLF files. Lines starting with "--" are dropped, and pieces left empty
            // are skipped.
            return Regex.Split(sql, @";[ \t]*\r?$", RegexOptions.Multiline)
                .Select(s => string.Join("\n", s.Split('\n').Where(l => !l.TrimStart().StartsWith("--"))).Trim())
                .Where(s => s.Length > 0).ToArray();
        }

        private static string CreaPlantilla()
        {
            string archivo = Path.Combine(Path.GetTempPath(), "dortanor_plantilla_" + Guid.NewGuid().ToString("N") + ".mdb");
            // The template is deleted when the process exits, and each fixture's copy is deleted
            // in Dispose.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(archivo);
            using (OleDbConnection con = new OleDbConnection(Cadena(archivo)))
            {
                con.Open();
                foreach (string sentencia in Sentencias())
                    new OleDbCommand(sentencia, con).ExecuteNonQuery();
            }
            return archivo;
        }

        /// <summary>Runs a test's own statement, with positional values.</summary>
        public int Ejecuta(string sql, params object[] valores)
        {
            using (OleDbConnection con = new OleDbConnection(DataConexion.oldbCon))
            {
                con.Open();
                // Returns the number of rows affected.
                return Comando(con, sql, valores).ExecuteNonQuery();
            }
        }

        public DataTable Consulta(string sql, params object[] valores)
        {
            using (OleDbConnection con = new OleDbConnection(DataConexion.oldbCon))
            {
                con.Open();
                DataTable dt = new DataTable();
                dt.Load(Comando(con, sql, valores).ExecuteReader());
                return dt;
            }
        }

        private static OleDbCommand Comando(OleDbConnection con, string sql, object[] valores)
        {
            OleDbCommand cmd = new OleDbCommand(sql, con);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.Add(new OleDbParameter("@p" + i, valores[i] ?? DBNull.Value));
            return cmd;
        }

        public void Dispose()
        {
            File.Delete(Archivo);
        }
    }
}
