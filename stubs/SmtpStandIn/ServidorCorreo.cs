// Stand-in for the mail server (settings servidorCorreo / contrasenaCorreo), which cannot be had here.
// The SmtpServer package speaks SMTP; this starts it on a loopback port with STARTTLS (a self-signed
// certificate made here), takes only the login it is given, and keeps each message received: the
// envelope recipients and the raw MIME text.
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace SmtpStandIn
{
    public sealed class MensajeRecibido
    {
        public string Usuario { get; internal set; }
        public IReadOnlyList<string> Para { get; internal set; }
        public string Texto { get; internal set; }
    }

    /// <summary>
    /// The message store: it only keeps what it receives. It is not the server, because the package
    /// disposes the store it resolves at the end of each session.
    /// </summary>
    internal sealed class Buzon : MessageStore
    {
        internal readonly List<MensajeRecibido> recibidos = new List<MensajeRecibido>();

        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            MensajeRecibido mensaje = new MensajeRecibido
            {
                Usuario = context.Authentication.User,
                Para = transaction.To.Select(m => m.User + "@" + m.Host).ToList(),
                Texto = Encoding.UTF8.GetString(buffer.ToArray())
            };
            lock (recibidos) recibidos.Add(mensaje);
            return Task.FromResult(SmtpResponse.Ok);
        }
    }

    public sealed class ServidorCorreo : IDisposable
    {
        private readonly Buzon buzon = new Buzon();
        private readonly CancellationTokenSource fin = new CancellationTokenSource();
        private readonly SmtpServer.SmtpServer servidor;
        private readonly Task tarea;

        /// <summary>The server's certificate, for the client to trust alone.</summary>
        public X509Certificate2 Certificado { get; }

        public ServidorCorreo(int puerto, string usuario, string contrasena)
        {
            using (RSA rsa = RSA.Create(2048))
            {
                CertificateRequest solicitud = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                using (X509Certificate2 efimero = solicitud.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddDays(1)))
                    Certificado = X509CertificateLoader.LoadPkcs12(efimero.Export(X509ContentType.Pfx), null);
            }
            ISmtpServerOptions opciones = new SmtpServerOptionsBuilder()
                .ServerName("127.0.0.1")
                .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, puerto)).Certificate(Certificado)
                    .AuthenticationRequired().AllowUnsecureAuthentication(false))
                .Build();
            SmtpServer.ComponentModel.ServiceProvider servicios = new SmtpServer.ComponentModel.ServiceProvider();
            servicios.Add(buzon);
            servicios.Add(new DelegatingUserAuthenticator((u, c) => u == usuario && c == contrasena));
            servidor = new SmtpServer.SmtpServer(opciones, servicios);
            tarea = servidor.StartAsync(fin.Token);
            // StartAsync binds the listener on its own; wait (bounded) until the port listens.
            for (int i = 0; i < 100 && !IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(p => p.Port == puerto); i++)
            {
                if (tarea.IsFaulted) tarea.GetAwaiter().GetResult();
                Thread.Sleep(50);
            }
        }

        public IReadOnlyList<MensajeRecibido> Recibidos
        {
            get { lock (buzon.recibidos) return buzon.recibidos.ToList(); }
        }

        public void Dispose()
        {
            fin.Cancel();
            servidor.Shutdown();
            try { servidor.ShutdownTask.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
            Certificado.Dispose();
        }
    }
}
