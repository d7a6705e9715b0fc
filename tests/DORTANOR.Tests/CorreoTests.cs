/*
 * Runs bsnUsuario.enviarCorreo against a local SMTP server object that records each message it
 * receives, and checks the recipient, sign-in account, inline logo part and HTML body. The
 * constructor starts the server, limits certificate checks to that server's certificate, puts the
 * logo at the fixed path if it is absent, and adds the school. Dispose undoes each of these steps
 * in turn: it empties the tables, resets the singletons, restores the callback, stops the server,
 * and deletes the logo and any empty folders only if it created them. Each test seeds volunteers
 * and roles, sends through the business methods, then decodes the HTML part with Cuerpo.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using SmtpStandIn;
using wpf_DORTANOR_escolar;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Xunit;

// System.Net.Mail.SmtpClient still takes its server-certificate check from ServicePointManager.
#pragma warning disable SYSLIB0014

namespace DORTANOR.Tests
{
    /// <summary>
    /// The access-data e-mails (bsnUsuario.enviarCorreo), received by the mail server stand-in on
    /// 127.0.0.1:587 (servidorCorreo in the tests' App.config; the port is fixed in the code).
    /// </summary>
    public class CorreoTests : IClassFixture<BaseDatos>, IDisposable
    {
        /// <summary>
        /// The account the server expects; the first test checks every message authenticated with
        /// it.
        /// </summary>
        private const string Cuenta = "midoescolares@proveedor.example";
        // enviarCorreo reads the logo from this path; on Linux it is relative to the current directory.
        private const string Logo = "C:/DORTANOR_ESCOLARv1.0/DORTANORLogoMail/logo_ss.jpg";

        private readonly BaseDatos bd;
        private readonly ServidorCorreo servidor;
        /// <summary>
        /// ServicePointManager is process-wide, so the previous callback is kept and put back in
        /// Dispose.
        /// </summary>
        private readonly RemoteCertificateValidationCallback validacionAnterior;
        /// <summary>
        /// True only when this instance copied the logo, so Dispose never deletes a logo it did not
        /// create.
        /// </summary>
        private readonly bool logoPuesto;

        public CorreoTests(BaseDatos bd)
        {
            this.bd = bd;
            // A new server for each test, since xUnit builds a new instance per test, so Recibidos
            // starts empty; the tests rely on that for Single and Empty.
            servidor = new ServidorCorreo(587, Cuenta, variablesGlobales.contrasenaCorreo);
            // Only the stand-in's own certificate is trusted, and only while the test runs.
            validacionAnterior = ServicePointManager.ServerCertificateValidationCallback;
            // The hash string and the thumbprint are both the certificate's SHA-1 in hex; a
            // missing certificate is rejected.
            ServicePointManager.ServerCertificateValidationCallback = (s, cert, cadena, errores) =>
                cert != null && cert.GetCertHashString() == servidor.Certificado.Thumbprint;
            logoPuesto = !File.Exists(Logo);
            if (logoPuesto)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Logo));
                File.Copy(Path.Combine(AppContext.BaseDirectory, "DORTANORLogoMail", "logo_ss.jpg"), Logo);
            }
            Escuela.getInstance().cveEscuela = "09DPR0001A";
            // Dispose deletes every CEscuela row, so each test inserts this school again without a
            // key clash.
            bd.Ejecuta("INSERT INTO CEscuela (cveEscuela, nombre) VALUES ('09DPR0001A', 'Escuela de prueba')");
        }

        public void Dispose()
        {
            bd.Ejecuta("DELETE FROM CEscuela");
            bd.Ejecuta("DELETE FROM DBrigadista");
            bd.Ejecuta("DELETE FROM DBrigadista_Roles");
            bd.Ejecuta("DELETE FROM RBrigadasPersonasEscuela");
            Escuela.reset();
            Brigadista.reset();
            ServicePointManager.ServerCertificateValidationCallback = validacionAnterior;
            servidor.Dispose();
            if (logoPuesto)
            {
                File.Delete(Logo);
                // Climbs while folders are empty. On Linux the path is relative: the logo folder,
                // then the version folder, then "C:", and then GetDirectoryName gives "", which
                // ends the loop.
                for (string d = Path.GetDirectoryName(Logo); d != "" && !Directory.EnumerateFileSystemEntries(d).Any(); d = Path.GetDirectoryName(d))
                    Directory.Delete(d);
            }
        }

        /// <summary>A volunteer of brigade B1 in the school.</summary>
        private void AltaBrigadista(string cveOperador, string nombre, string aPaterno, string email)
        {
            // email may be null, as in the no-mail test; every volunteer joins brigade B1.
            bd.Ejecuta("INSERT INTO DBrigadista (cveOperador, nombre, aPaterno, aMaterno, email) VALUES (?, ?, ?, 'Ruiz', ?)",
                cveOperador, nombre, aPaterno, email);
            bd.Ejecuta("INSERT INTO RBrigadasPersonasEscuela (cveEscuela, cveBrigada, cveOperador, nombre_brigada) VALUES ('09DPR0001A', 'B1', ?, 'Brigada 1')",
                cveOperador);
        }

        private static string Cifra(string texto)
        {
            // Mirrors how stored passwords are formed: text to base64, AES with claveAES, then
            // bytes to base64. Descifra reverses it.
            return Crypto.convierteByteToBase64String(Crypto.encripta_AES(Crypto.convierteStringtoStringBase64(texto), variablesGlobales.claveAES));
        }

        private static string Descifra(string cifrado)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(Crypto.desencripta_AES(cifrado, variablesGlobales.claveAES)));
        }

        /// <summary>registro_roles_brigadistas.procesar_rol_usuario for a member with no role yet.</summary>
        private Brigadista AsignaRol(string cveOperador, string rol)
        {
            // Single fails if the folio is missing from the role grid or listed twice.
            DataRow fila = new bsnBrigadista().buscarBrigadistaParaAsignarRol("B1", "09DPR0001A").Rows.Cast<DataRow>()
                .Single(r => r["cveOperador"].ToString() == cveOperador);
            Brigadista b = new Brigadista
            {
                cveOperador = fila["cveOperador"].ToString(), cveEscuela = fila["cveEscuela"].ToString(),
                nombre = fila["nombre"].ToString(), aPaterno = fila["apaterno"].ToString(), aMaterno = fila["amaterno"].ToString(),
                email = fila["email"].ToString(), Status = rol, usuario = fila["usuario"].ToString(), contrasena = fila["contrasena"].ToString()
            };
            // Covers only a first assignment; a member who already has a role would need the
            // update branch.
            Assert.False(new bsnBrigadista().existeBrigadistaEnRol(b));
            Brigadista_Roles br = new Brigadista_Roles();
            br.usuario = new bsnUsuario().generaNombreDeUsuario(b);
            br.contrasena = new bsnUsuario().generaContraseña();
            br.cveProfesion = -1;
            br.pasante = -1;
            br.cveRol = rol == "Capturista" ? 5 : 6;
            br.cveMotivoBaja = -1;
            br.observaciones = string.Empty;
            br.cveEstatusSync = 1;
            // The format round trip cuts DateTime.Now to whole seconds; both steps use
            // CurrentCulture, so the separators agree.
            br.fecCaptura = br.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            br.cveUsuario = b.cveOperador;
            br.clues = string.Empty;
            Assert.True(new bsnUsuario().insertaUsuario(br));
            // Only capturistas are mailed; a "Brigadista otro" gets a role and no message.
            if (rol == "Capturista")
                new bsnUsuario().enviarCorreo(b, br);
            return b;
        }

        /// <summary>The HTML part's text (System.Net.Mail sends it in base64), after checking the logo goes inline.</summary>
        private static string Cuerpo(MensajeRecibido mensaje)
        {
            Assert.Contains("Content-Disposition: inline\r\nContent-ID: <dortanor_login>", mensaje.Texto);
            // Captures the transfer encoding and the body up to the next boundary line; Singleline
            // lets the body span lines.
            Match html = Regex.Match(mensaje.Texto, @"Content-Type: text/html[^\r\n]*\r\nContent-Transfer-Encoding: (\S+)\r\n\r\n(.*?)\r\n--", RegexOptions.Singleline);
            Assert.True(html.Success);
            return html.Groups[1].Value == "base64" ? Encoding.UTF8.GetString(Convert.FromBase64String(html.Groups[2].Value)) : html.Groups[2].Value;
        }

        [Fact]
        public void LosDatosDeAccesoLleganAlCorreoDeCadaUsuario()
        {
            AltaBrigadista("ABC123456", "Ana", "López", "ana@correo.example");
            AltaBrigadista("JKL123456", "Beto", "Soto", "beto@correo.example");
            // The passwords are stored encrypted, and the body must show the decrypted text.
            bd.Ejecuta("INSERT INTO DBrigadista_Roles (cveOperador, usuario, contrasena, cveRol, cveMotivoBaja, Bhabilitado) VALUES ('ABC123456', 'Ana.López.X1Z', ?, 5, -1, 1)",
                Cifra("Ana.López.X1Z.Q7W"));
            bd.Ejecuta("INSERT INTO DBrigadista_Roles (cveOperador, usuario, contrasena, cveRol, cveMotivoBaja, Bhabilitado) VALUES ('JKL123456', 'Beto.Soto.K2M', ?, 5, -1, 1)",
                Cifra("Beto.Soto.K2M.P4R"));

            // recuperar_contraseña: the list filtered by e-mail, then the row's send button; two users
            // one after the other, through the same running server.
            foreach (string email in new[] { "ana@correo.example", "beto@correo.example" })
            {
                Brigadista.getInstance().cveOperador = "";
                Brigadista.getInstance().email = email;
                DataRow fila = new bsnUsuario().obtenerUsuariosxEscuela().Rows.Cast<DataRow>().Single();
                Assert.Equal("ACTIVO", fila["motivo"].ToString());
                Brigadista brigadista = new Brigadista { nombre = fila["nombre"].ToString(), aPaterno = fila["apaterno"].ToString(), email = fila["email"].ToString() };
                Brigadista_Roles rol = new Brigadista_Roles { usuario = fila["usuario"].ToString(), contrasena = fila["contrasena"].ToString() };
                new bsnUsuario().enviarCorreo(brigadista, rol);
            }

            // Messages arrive in send order: Ana first, then Beto.
            Assert.Equal(2, servidor.Recibidos.Count);
            MensajeRecibido mensaje = servidor.Recibidos[0];
            Assert.Equal(Cuenta, mensaje.Usuario);
            Assert.Equal(new[] { "ana@correo.example" }, mensaje.Para);
            string cuerpo = Cuerpo(mensaje);
            Assert.Contains("Hola Ana López,", cuerpo);
            // Each line of the body ends with \n.
            Assert.Contains("<b> Usuario: </b>Ana.López.X1Z\n", cuerpo);
            Assert.Contains("<b> Contraseña:  </b>Ana.López.X1Z.Q7W\n", cuerpo);
            mensaje = servidor.Recibidos[1];
            Assert.Equal(new[] { "beto@correo.example" }, mensaje.Para);
            cuerpo = Cuerpo(mensaje);
            Assert.Contains("Hola Beto Soto,", cuerpo);
            Assert.Contains("<b> Contraseña:  </b>Beto.Soto.K2M.P4R\n", cuerpo);
        }

        [Fact]
        public void UnCapturistaNuevoRecibeSusCredenciales()
        {
            AltaBrigadista("DEF123456", "Luis Miguel", "Pérez", "luis@correo.example");

            Brigadista b = AsignaRol("DEF123456", "Capturista");

            DataRow rol = bd.Consulta("SELECT usuario, contrasena, cveRol FROM DBrigadista_Roles WHERE cveOperador = 'DEF123456'").Rows[0];
            Assert.Equal(5, Convert.ToInt32(rol["cveRol"]));
            // Upper case with the accent kept: "Luis Miguel" gives LUISM and "Pérez" gives PÉREZ.
            Assert.Matches(@"^LUISM\.PÉREZ\.[A-Z0-9]{3}$", rol["usuario"].ToString());
            MensajeRecibido mensaje = Assert.Single(servidor.Recibidos);
            Assert.Equal(new[] { b.email }, mensaje.Para);
            string cuerpo = Cuerpo(mensaje);
            Assert.Contains("Hola Luis Miguel Pérez,", cuerpo);
            Assert.Contains("<b> Usuario: </b>" + rol["usuario"] + "\n", cuerpo);
            // The e-mail carries the decrypted password, not the stored cipher text.
            Assert.Contains("<b> Contraseña:  </b>" + Descifra(rol["contrasena"].ToString()) + "\n", cuerpo);
        }

        [Fact]
        public void SinCorreoNoSeEnviaNadaYElRolQuedaAsignado()
        {
            // With a null e-mail the role is still written, and neither the insert nor the send
            // throws.
            AltaBrigadista("GHI123456", "Rosa", "Díaz", null);

            AsignaRol("GHI123456", "Capturista");

            Assert.Equal(1, bd.Consulta("SELECT * FROM DBrigadista_Roles WHERE cveOperador = 'GHI123456' AND cveRol = 5").Rows.Count);
            Assert.Empty(servidor.Recibidos);
        }
    }
}
