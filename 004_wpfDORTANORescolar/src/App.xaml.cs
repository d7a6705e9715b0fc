/*
 * At startup, forces a dd/MM/yyyy short date on the current thread, then opens the login window if
 * the business layer reports a validated jurisdiction, otherwise the activation window.
 */
using System.Data;
using System.Windows;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Built from the current culture's name so only the date format changes.
            System.Globalization.CultureInfo culturaFecha = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            culturaFecha.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            culturaFecha.DateTimeFormat.DateSeparator = "/";
            System.Threading.Thread.CurrentThread.CurrentCulture = culturaFecha;

            wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso bsnAcc = new wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso();
            System.Data.DataTable dtValidado = bsnAcc.existeJurisdiccionValidada();

            // Reads the first row's validado: 1 opens login and any other integer opens
            // activation, while an empty table or a non-numeric value throws.
            if (int.Parse(dtValidado.Rows[0]["validado"].ToString()) == 1)
            {
                log_in_principal login = new log_in_principal();
                login.Show();
            }
            else
            {
                activador activation = new activador();
                activation.Show();
            }
        }
    }
}
