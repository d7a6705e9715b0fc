/*
 * Shows a child's valuation results in an embedded report viewer and can email that report to the
 * guardian as a PDF. Construction loads the report at once, gated by the child key in the shared
 * Niño instance. verReporteResultadoNiño fills two named data sources, adds the child's current
 * age to the first table and picks a layout by sex. enviarCorreo renders whatever the viewer then
 * holds, so it has something to send only after a report was loaded. Errors while loading are
 * absorbed silently.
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
    /// Interaction logic for reporte_resultados_niño.xaml
    /// </summary>
    public partial class reporte_resultados_niño : Window
    {
        /// <summary>
        /// Shared child instance from Niño.getInstance(). Its cveNino decides whether a report
        /// loads, its cveSexo is overwritten from the report data, and its tutor email is the
        /// recipient.
        /// </summary>
        Niño niño = Niño.getInstance();
        Escuela escuela = Escuela.getInstance();
        /// <summary>
        /// The report is built during construction, so it is ready before the window is shown or
        /// enviarCorreo is called.
        /// </summary>
        public reporte_resultados_niño()
        {
            InitializeComponent();
            verReporteResultadoNiño();
        }

        private void verReporteResultadoNiño()
        {
            // With no child key nothing is loaded and the viewer stays empty.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                try
                {
                    // Clears all the data sources binded in report viewer every time the method get fired.
                    rptRepResultados.LocalReport.DataSources.Clear();
                    // Only row 0 of this table is read below; any further rows get no age values.
                    DataTable myDT = new bsnReportes().reporteResultadosValoracion();
                    niño.cveSexo = int.Parse(myDT.Rows[0]["cveSexo"].ToString());
                    // Called before the age columns are added, so it receives the table with only
                    // its original columns.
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

                        // Age is measured against today, not against the valuation date. Born
                        // 2010-05-20 and viewed on 2018-03-10 gives 8-1 = 7 years, and 3-5-1 = -3
                        // months, plus 12 = 9 months.
                        int edad = now.Year - fecNac.Year;
                        if (now.Month < fecNac.Month || (now.Month == fecNac.Month && now.Day < fecNac.Day)) edad--;

                        int edadMeses = now.Month - fecNac.Month;
                        if (now.Day < fecNac.Day) edadMeses--;
                        if (edadMeses < 0) edadMeses += 12;
                        int edad_años = edad;
                        int edad_meses = edadMeses;
                        // Adding the columns changes myDT itself, and only row 0 receives values;
                        // any later rows hold DBNull in them.
                        myDT.Columns.Add("edad_años", typeof(int));
                        myDT.Columns.Add("edad_meses", typeof(int));
                        myDT.Rows[0]["edad_años"] = edad_años;
                        myDT.Rows[0]["edad_meses"] = edad_meses;
                    }

                    // "dortanor" and "detalles" must match the dataset names defined in the rdlc
                    // layouts.
                    ReportDataSource reportDataSource = new ReportDataSource("dortanor", myDT);
                    ReportDataSource reportDataSource2 = new ReportDataSource("detalles", dtDetalle);
                    rptRepResultados.LocalReport.DataSources.Add(reportDataSource);
                    rptRepResultados.LocalReport.DataSources.Add(reportDataSource2);

                    // "0" selects the niño layout, as in the _um window.
                    if (myDT.Rows[0]["cveSexo"].ToString() == "0")
                    {
                        rptRepResultados.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño.rdlc";
                    }
                    else
                    {
                        rptRepResultados.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_resultados_niña.rdlc";
                    }

                    // Built from the child's full name and school key; a DBNull cell becomes empty
                    // text, which leaves a doubled space.
                    rptRepResultados.LocalReport.DisplayName = myDT.Rows[0]["nombre_niño"].ToString() + " " + myDT.Rows[0]["apaterno"].ToString()
                        + " " + myDT.Rows[0]["amaterno"].ToString() + " "
                        + myDT.Rows[0]["cveEscuela"].ToString();

                    rptRepResultados.LocalReport.Refresh();
                    rptRepResultados.RefreshReport();
                    rptRepResultados.ZoomPercent = 100;
                    rptRepResultados.Visible = true;

                }
                catch (Exception e)
                {
                    // Any exception from the steps above ends here and is discarded, so the window
                    // opens with no report and no message.
                    e.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Emails the current report as a PDF to the guardian. Failures are shown to the user
        /// in a message box.
        /// </summary>
        internal void enviarCorreo(string fecValoracion, string nombre)
        {
            try
            {
                // The recipient is read when the method runs, so it follows the shared child's
                // tutor at call time.
                string DestinatarioMail = niño.objTutor.email;
                string nombreVal = nombre;
                string fecVal = fecValoracion;
                MailMessage mensaje = new MailMessage();
                SmtpClient servidor = new SmtpClient("mail.correo-escolar.example");

                mensaje.From = new MailAddress("MIDOESCOLARES@correo-escolar.example", "Consulte los resultados de la valoración del niño(a) en DORTANOR Escolares", System.Text.Encoding.UTF8);
                mensaje.Subject = "Dortanor Escolares";
                mensaje.IsBodyHtml = true;

                StringBuilder mensajeHTML = new StringBuilder();

                // Each ContentId matches a cid: reference in the HTML below, so mail clients show
                // the image inline. A missing image file throws here and ends in the catch.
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
                mensajeHTML.AppendLine("<div style= \"width: 700px; text-align: justify; border:2; \"> A través de este medio les informamos los resultados de la valoración del estado nutricional y de salud que se realizó al niño(a) <b>")
                           .Append(nombreVal)
                           .Append(" </b>el día <b>").Append(fecVal)
                           .Append("</b> a la vez que agradecemos su activa participación en la iniciativa <b> Salud en tu Escuela. </b>");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("El archivo anexo contiene una descripción a detalle de dichos resultados y las recomendaciones específicas. ");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("Ahí se les indicará si tu hijo(a) requiere una valoración nutricional en su unidad de salud en los próximos días. De ser así, no dejen de acudir con los resultados y regresarlos con firma y sello de la Unidad de Salud a los maestros.");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("También es importante acudir a las pláticas informativas que dará la escuela a todos los padres de familia durante el ciclo escolar.");
                mensajeHTML.AppendLine("<br/><br/>");
                mensajeHTML.AppendLine("Y no olvides visitar la Guía <b>Niños y niñas creciendo sanos y listos, 7 sencillos pasos para padres y maestros </b> en www.aprende.org ");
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
                // An empty or malformed address makes To.Add throw, which the catch turns into a
                // message box.
                mensaje.To.Add(DestinatarioMail);

                Warning[] warnings;
                string[] streamids;
                string mimeType = string.Empty;
                string encoding = string.Empty;
                string extension = string.Empty;

                // Renders the report currently loaded in the viewer, with its data sources, so it
                // depends on verReporteResultadoNiño having run with a child key.
                byte[] bytesReporte = this.rptRepResultados.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                MemoryStream msReport = new MemoryStream(bytesReporte);

                // Slashes in the date are replaced because a file name cannot contain them; a date
                // of 10/03/2018 becomes 10_03_2018 in the attachment name.
                System.Net.Mail.Attachment att_report = new System.Net.Mail.Attachment(msReport, "DORTANOR_" + nombreVal + "_" + fecVal.Replace("/","_") +".pdf");
                mensaje.Attachments.Add(att_report);

                // With EnableSsl on port 587, SmtpClient upgrades the connection with STARTTLS
                // before it authenticates as the sender account with the password from
                // variablesGlobales.
                servidor.Port = 587;
                servidor.UseDefaultCredentials = false;
                servidor.Credentials = new NetworkCredential("MIDOESCOLARES@correo-escolar.example", App_Code.Conexiones.variablesGlobales.contrasenaCorreoResultados);
                servidor.EnableSsl = true;
                servidor.Send(mensaje);

            }
            catch (Exception e)
            {
                // Unlike the _um window, the error is only shown and not rethrown, so the caller
                // continues as if nothing failed.
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Empty handler; all loading happens in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
