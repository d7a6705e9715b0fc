/*
 * Checks, against one BaseDatos fixture shared by all three tests, that the validado flag read
 * through bsnAcceso follows rows in CJurisdiccionActivador, that every view created by the schema
 * statements can be queried, and that both DataConexion reader methods return the expected
 * CEntidad descriptions.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Capa_de_datos;
using wpf_DORTANOR_escolar.App_Code.Business;
using Xunit;

namespace DORTANOR.Tests
{
    public class InicioTests : IClassFixture<BaseDatos>
    {
        private readonly BaseDatos bd;
        public InicioTests(BaseDatos bd) { this.bd = bd; }

        [Fact]
        public void ElInicioAbreElActivadorHastaQueElDispositivoSeValida()
        {
            // App.Application_Startup opens activador while validado is 0, log_in_principal at 1.
            Assert.Equal(0, int.Parse(new bsnAcceso().existeJurisdiccionValidada().Rows[0]["validado"].ToString()));

            // Adding one row with validado '1' is expected to move the read flag from 0 to 1.
            bd.Ejecuta("INSERT INTO CJurisdiccionActivador (cveEntidad, cveJurisdiccion, clave, validado, accion) VALUES (9, 1, 'clave', '1', 1)");
            Assert.Equal(1, int.Parse(new bsnAcceso().existeJurisdiccionValidada().Rows[0]["validado"].ToString()));
            // Emptying the table restores the state the first assertion relies on, because the
            // fixture is shared.
            bd.Ejecuta("DELETE FROM CJurisdiccionActivador");
        }

        [Fact]
        public void CadaVistaDelEsquemaSeConsulta()
        {
            // Takes the token after CREATE VIEW at a statement's start, so "CREATE VIEW v AS ..."
            // yields v.
            string[] vistas = BaseDatos.Sentencias()
                .Select(s => Regex.Match(s, @"^CREATE\s+VIEW\s+(\S+)", RegexOptions.IgnoreCase))
                .Where(m => m.Success).Select(m => m.Groups[1].Value).ToArray();
            // Without this check, matching nothing would let the loop pass with no queries.
            Assert.NotEmpty(vistas);
            foreach (string vista in vistas)
                bd.Consulta("SELECT * FROM " + vista);
        }

        [Fact]
        public void LosLectoresDeDataConexionAbrenLaBaseJet()
        {
            // The Jet string carries a Provider keyword: both readers open it through OleDb.
            using (OleDbDataReader dr = new DataConexion().TraeDatosQueryDataReader("SELECT descripcion FROM CEntidad WHERE cveEntidad = 1"))
                Assert.True(dr.Read() && dr.GetString(0) == "Aguascalientes");
            OleDbDataReader lector = null;
            new DataConexion().EjecutarParameterDr("SELECT descripcion FROM CEntidad WHERE cveEntidad = @cveEntidad", new[] { new SqlParameter("@cveEntidad", 2) }, ref lector);
            Assert.True(lector.Read() && lector.GetString(0) == "Baja California");
            // The reader comes back through ref outside a using block, so it is closed here.
            lector.Close();
        }
    }
}
