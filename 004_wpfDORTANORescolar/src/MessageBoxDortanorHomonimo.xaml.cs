/*
 * Shows a dialog filled from MensajePersonalizado with a title, operator text and educacion text,
 * and has no role panels. Each of its two buttons records a choice in the flags and then closes
 * the window: continuing sets cancelar to true, and loading the existing record sets aceptar to
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxDortanorHomonimo.xaml
    /// </summary>
    public partial class MessageBoxDortanorHomonimo : Window
    {
        private MensajePersonalizado msj = MensajePersonalizado.getInstance();

        public MessageBoxDortanorHomonimo()
        {
            InitializeComponent();

            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            txtEducacion.Text = msj.educacion.ToString();
         
        }

        private void btnContinuarHomonimo_Click(object sender, RoutedEventArgs e)
        {
            // This local variable shadows the msj field; the choice to continue is stored as
            // cancelar, not as a separate flag.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.cancelar = true;
            msj.aceptar = false;
            this.Close();
        }

        private void btnCargarExistente_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.aceptar = true;
            msj.cancelar = false;
            this.Close();
        }

     

    }
}
