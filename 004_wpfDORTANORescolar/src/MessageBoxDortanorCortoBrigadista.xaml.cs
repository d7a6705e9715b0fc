/*
 * Shows a dialog filled from MensajePersonalizado that offers three exits: plain accept, cancel,
 * and a brigadista sign-up. Plain accept clears the message with reset(). Cancel and sign-up
 * instead leave an answer in the cancelar and aceptar flags, and the sign-up button is the one
 * that sets aceptar to true. Role panels depend only on the Escuela flags; there is no UnidadSalud
 * fallback here, so with no role set the panels keep their XAML visibility.
 */
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxDortanorCortoBrigadista.xaml
    /// </summary>
    public partial class MessageBoxDortanorCortoBrigadista : Window
    {
        private Escuela esc = Escuela.getInstance();
        private MensajePersonalizado msj = MensajePersonalizado.getInstance();

        public MessageBoxDortanorCortoBrigadista()
        {
            InitializeComponent();
            
            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            lblPerfil.Content = msj.perfil;

            this.persona.Visibility = Visibility.Visible;

            // Order matters here: if several flags are true, director takes precedence over
            // docente, and docente over esMedico.
            if (esc.esDirector)
            {
                this.director.Visibility = Visibility.Visible;
                this.docente.Visibility = Visibility.Hidden;
                this.dr.Visibility = Visibility.Hidden;
            }
            else if (esc.esDocente)
            {
                this.director.Visibility = Visibility.Hidden;
                this.docente.Visibility = Visibility.Visible;
                this.dr.Visibility = Visibility.Hidden;
            }
            else if (esc.esMedico)
            {
                this.director.Visibility = Visibility.Hidden;
                this.docente.Visibility = Visibility.Hidden;
                this.dr.Visibility = Visibility.Visible;
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            // This handler clears the message instead of setting aceptar, which is what
            // distinguishes it from btnAltaBrigadista_Click.
            MensajePersonalizado.reset();
            this.Close();
        }

        private void btnCancelar_Click(object sender, RoutedEventArgs e)
        {
            // This local variable shadows the msj field of the same name.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.cancelar = true;
            msj.aceptar = false;
            this.Close();
        }

        private void btnAltaBrigadista_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.cancelar = false;
            // aceptar true with cancelar false is the only state in this dialog that marks the
            // sign-up choice.
            msj.aceptar = true;
            this.Close();
        }

     

    }
}
