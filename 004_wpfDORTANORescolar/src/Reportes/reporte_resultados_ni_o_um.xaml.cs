/*
 * Shows a child's valuation results, built from bsnUnidadSalud data, in a report viewer and can
 * email that report to the guardian as a PDF. The constructor loads the report right away: it adds
 * the current age to the first row, chooses a layout by sex and ends the display name with the
 * clues value. If the tutor has an email and the shared Niño instance has enviarCorreoResultado
 * set, it clears the flag, sends the PDF through enviarCorreo and shows a confirmation dialog.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data;
using System.Net.Mail;
using Microsoft.Reporting.WinForms;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Net;
using System.IO;



namespace wpf_DORTANOR_escolar.Reportes
{
    /// <summary>
    /// Interaction logic for reporte_resultados_niño_um.xaml
    /// </summary>
    public partial class reporte_resultados_niño_um : Window
    {
        /// <summary>
        /// Shared child instance. Its cveNino gates loading, and its cveSexo is set from the report
        /// data and then drives the wording. Its tutor email and its enviarCorreoResultado flag
        /// control the automatic send.
        /// </summary>
        Niño niño = Niño.getInstance();
        Escuela escuela = Escuela.getInstance();
        /// <summary>
        /// Loading and any automatic email both happen during construction, before the window is
        /// shown.
        /// </summary>
        public reporte_resultados_niño_um()
        {
            InitializeComponent();
            verReporteResultadoNiño();
        }

        private void verReporteResultadoNiño()
        {
            // Without a child key the viewer stays empty and no email is sent.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                try
                {
                    // Clears all the data sources binded in report viewer every time the method get fired.
                    rptRepResultados.LocalReport.DataSources.Clear();
                    DataTable myDT = new bsnUnidadSalud().reporteResultadosValoracionUM();
                    // cveSexo is stored on the shared child before the rest of the work, so the
                    // confirmation text and enviarCorreo below both see the value from this
                    // report.
                    niño.cveSexo = int.Parse(myDT.Rows[0]["cveSexo"].ToString());
                    DataTable dtDetalle = new bsnUnidadSalud().obtieneRecomendaciones(myDT);
                    if (myDT.Rows.Count == 0)
                    {
                        rptRepResultados.Clear();
                        return;
                    }
                    else
                    {
                        DateTime fecNac = DateTime.Parse(myDT.Rows[0]["fecNacimiento"].ToString());
                        DateTime now = DateTime.Now;

                        // Age at today's date, not at fecValoracion. Born 2012-11-05 and viewed
                        // 2019-11-04 gives 7-1 = 6 years, and 0-1 = -1 months, plus 12 = 11
                        // months.
                        int edad = now.Year - fecNac.Year;
                        if (now.Month < fecNac.Month || (now.Month == fecNac.Month && now.Day < fecNac.Day)) edad--;

                        int edadMeses = now.Month - fecNac.Month;
                        if (now.Day < fecNac.Day) edadMeses--;
                        if (edadMeses < 0) edadMeses += 12;
                        int edad_años = edad;
                        int edad_meses = edadMeses;
                        // The columns go onto myDT itself and only row 0 gets values; dtDetalle
                        // was already built from the table before this.
                        myDT.Columns.Add("edad_años", typeof(int));
                        myDT.Columns.Add("edad_meses", typeof(int));
                        myDT.Rows[0]["edad_años"] = edad_años;
                        myDT.Rows[0]["edad_meses"] = edad_meses;
                    }

                    // The names "dortanor" and "detalles" must match the dataset names inside the rdlc
                    // files.
                    ReportDataSource reportDataSource = new ReportDataSource("dortanor", myDT);
                    ReportDataSource reportDataSource2 = new ReportDataSource("detalles", dtDetalle);
                    rptRepResultados.LocalReport.DataSources.Add(reportDataSource);
                    rptRepResultados.LocalReport.DataSources.Add(reportDataSource2);

                    // cveSexo "0" selects the niño layout, as in the other window.
                    if (myDT.Rows[0]["cveSexo"].ToString() == "0")
                    {
                        rptRepResultados.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño_um.rdlc";
                    }
                    else
                    {
                        rptRepResultados.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_resultados_niña_um.rdlc";
                    }

                    // Unlike the other window, the name ends with the clues column instead of
                    // cveEscuela; DBNull cells become empty text.
                    rptRepResultados.LocalReport.DisplayName = myDT.Rows[0]["nombre_niño"].ToString() + " " + myDT.Rows[0]["apaterno"].ToString()
                        + " " + myDT.Rows[0]["amaterno"].ToString() + " "
                        + myDT.Rows[0]["clues"].ToString();

                    rptRepResultados.LocalReport.Refresh();
                    rptRepResultados.RefreshReport();
                    rptRepResultados.ZoomPercent = 100;
                    rptRepResultados.Visible = true;

                    // Si el campo email_tutor tiene algún
                    // correo capturado entonces se dispara la siguiente
                    // función para enviarlo.
                    if (!String.IsNullOrEmpty(niño.objTutor.email))
                    {
                        // ToShortDateString uses the current culture, so its separators vary;
                        // enviarCorreo later replaces any slash in it for the attachment name.
                        string cadenaFecha = DateTime.Parse(myDT.Rows[0]["fecValoracion"].ToString()).ToShortDateString();
                        // Surnames come first here, while the display name above starts with the
                        // given name.
                        string nombre = myDT.Rows[0]["apaterno"].ToString() + " " + myDT.Rows[0]["amaterno"].ToString() + " " + myDT.Rows[0]["nombre_niño"].ToString() ;

                        // Se enviará un correo automático si la pregunta 
                        // previa quedó en SI.
                        if (niño.enviarCorreoResultado)
                        {
                            // The flag is cleared before sending, so it stays cleared even when
                            // the send fails and the rethrown exception skips the rest of this
                            // block.
                            niño.enviarCorreoResultado = false;
                            enviarCorreo(cadenaFecha, nombre);

                            // The confirmation fields are filled on the object that getInstance
                            // returns after reset, before the dialog is opened.
                            MensajePersonalizado.reset();
                            MensajePersonalizado objMensaje = MensajePersonalizado.getInstance();
                            objMensaje.titulo = "Envió de resultados";
                            objMensaje.perfil = "Brigadista/Capturista";
                            // A cveSexo of 0 gives "del niño"; any other value gives "de la niña".
                            objMensaje.operador.Append("Se enviaron los resultados ")
                                               .Append(niño.cveSexo == 0 ? "del niño" : "de la niña")
                                               .Append(" ")
                                               .Append(nombre + " al correo electrónico: " + niño.objTutor.email + ".");
                            MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                            popup.ShowDialog();
                        }
                    }

                }
                catch (Exception e)
                {
                    // Catches loading errors and the exception rethrown by enviarCorreo alike.
                    // Both end here with no message from this method, though enviarCorreo has
                    // already shown a send failure.
                    e.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Sends the rendered report as a PDF, along with two inline logos, to the guardian's
        /// email. A failure is shown to the user and rethrown, so the caller does not report the
        /// message as sent.
        /// </summary>
        internal void enviarCorreo(string fecValoracion, string nombre)
        {
            try
            {
                // Read at call time from the shared child's tutor; an empty or malformed address
                // makes To.Add below throw.
                string DestinatarioMail = niño.objTutor.email;
                string nombreVal = nombre;
                string fecVal = fecValoracion;
                MailMessage mensaje = new MailMessage();
                SmtpClient servidor = new SmtpClient("mail.correo-escolar.example");

                mensaje.From = new MailAddress("MIDOESCOLARES@correo-escolar.example", "Consulte los resultados de la valoración del niño(a) en DORTANOR Escolares", System.Text.Encoding.UTF8);
                mensaje.Subject = "Dortanor Escolares";
                mensaje.IsBodyHtml = true;

                StringBuilder mensajeHTML = new StringBuilder();

                // Each ContentId matches a cid: reference in the HTML, so mail clients show the
                // image inline. The logo files are read from fixed paths on the local disk, and a
                // missing one throws into the catch.
                string contentLogo = "dortanor_login";
                System.Net.Mail.Attachment inlineLogo = new System.Net.Mail.Attachment(@"C:/DORTANOR_ESCOLARv1.0/DORTANORLogoMail/logo_saludentuescuela.jpg");
                inlineLogo.ContentId = contentLogo;
                inlineLogo.ContentDisposition.Inline = true;

                string contentLogo2 = "primer_login";
                System.Net.Mail.Attachment inlineLogo2 = new System.Net.Mail.Attachment(@"C:/DORTANOR_ESCOLARv1.0/DORTANORLogoMail/logo_ss.jpg");
                inlineLogo2.ContentId = contentLogo2;
                inlineLogo2.ContentDisposition.Inline = true;

                mensajeHTML.AppendLine("<img src=\"cid:" + contentLogo2 + "\">");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("Estimados padres de familia,");
                mensajeHTML.AppendLine("<br/><br/>");
                // A cveSexo of 1 gives hija and any other value gives hijo, here and in the two
                // paragraphs below.
                mensajeHTML.AppendLine("<div style= \"width: 700px; text-align: justify; border:2; \">Por este medio, te informamos los resultados de la valoración del estado de salud y nutricional que se le realizó a tu ")
                           .Append(niño.cveSexo == 1 ? "hija" : "hijo")
                           .Append("<b> ").Append(nombreVal)
                           .Append("</b> el día <b>").Append(fecVal)
                           .Append("</b>, agradeciendo tu participación en el programa <b> Salud en tu Escuela. </b>");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("El archivo adjunto contiene una descripción detallada de esos resultados y las recomendaciones específicas para tu ")
                           .Append(niño.cveSexo == 1 ? "hija" : "hijo")
                           .Append(".");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("En la hoja se te indicará si debe ser llevado a su unidad de salud en los próximos días. Si es así, no olvides llevar estos resultados a la Unidad de Salud y regresárselos al maestro de tu ")
                           .Append(niño.cveSexo == 1 ? "hija" : "hijo")
                           .Append(" con firma y sello de la unidad.");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("También es importante acudir a las pláticas informativas que dará la escuela a todos los padres de familia durante el ciclo escolar.");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("No olvides visitar la Guía <b><i>Niños y niñas creciendo sanos y listos, 7 sencillos pasos para padres y maestros</i></b> en www.aprende.org ");
                mensajeHTML.AppendLine("<br/><br/><br/>");
                mensajeHTML.AppendLine("Atentamente");
                mensajeHTML.AppendLine("<br/><br/>");

                mensaje.IsBodyHtml = true;
                mensaje.Attachments.Add(inlineLogo);
                mensaje.Attachments.Add(inlineLogo2);
                mensajeHTML.AppendLine("<br/>");
                mensajeHTML.AppendLine("<img src=\"cid:" + contentLogo + "\">");
                mensajeHTML.AppendLine("<br/>");

                mensaje.Body = mensajeHTML.ToString();
                mensaje.To.Add(DestinatarioMail);

                Warning[] warnings;
                string[] streamids;
                string mimeType = string.Empty;
                string encoding = string.Empty;
                string extension = string.Empty;

                // Renders whatever the viewer holds; during the automatic send,
                // verReporteResultadoNiño has just loaded and refreshed it.
                byte[] bytesReporte = this.rptRepResultados.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                MemoryStream msReport = new MemoryStream(bytesReporte);

                // A date such as 04/11/2019 becomes 04_11_2019 in the attachment name, since a
                // file name cannot contain a slash.
                System.Net.Mail.Attachment att_report = new System.Net.Mail.Attachment(msReport, "DORTANOR_" + nombreVal + "_" + fecVal.Replace("/","_") +".pdf");
                mensaje.Attachments.Add(att_report);

                // With EnableSsl on port 587, SmtpClient upgrades the connection with STARTTLS,
                // then authenticates as the sender account with the password held in
                // variablesGlobales.
                servidor.Port = 587;
                servidor.UseDefaultCredentials = false;
                servidor.Credentials = new NetworkCredential("MIDOESCOLARES@correo-escolar.example", App_Code.Conexiones.variablesGlobales.contrasenaCorreoResultados);
                servidor.EnableSsl = true;
                servidor.Send(mensaje);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                throw;
            }

        }

        /// <summary>
        /// Empty handler; loading and sending happen in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
