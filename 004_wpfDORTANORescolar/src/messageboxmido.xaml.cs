/*
 * Modal message window that shows the title, text, profile and optional education text currently
 * held in the MensajePersonalizado singleton, along with an icon for the current role. Callers
 * fill the singleton before constructing it, and its Accept button resets the singleton.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para messageboxmido.xaml
    /// </summary>
    public partial class MessageBoxDortanor : Window
    {
        /// <summary>
        /// Read once when the window is constructed, so later changes to the singleton are not
        /// shown.
        /// </summary>
        MensajePersonalizado msj = MensajePersonalizado.getInstance();
        public MessageBoxDortanor()
        {
            InitializeComponent();
            UnidadSalud um = UnidadSalud.getInstance();
            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            lblPerfil.Content = msj.perfil.ToString().Trim();
            // With no education text, its label and image are hidden and the operator text box
            // grows to 230 to use the space.
            if (msj.educacion.Length > 0)
            {
                txtEducacion.Text = msj.educacion.ToString();
            }
            else
            {
                txtEducacion.Text = String.Empty;
                label3.Visibility = Visibility.Hidden;
                image2.Visibility = Visibility.Hidden;
                txtOperador.Height = 230;
            }
            Escuela o = Escuela.getInstance();
            // Role icon priority is director, docente, médico, then a health unit with a non-empty
            // CLUES. If none applies, the icons keep their XAML defaults.
            if (o.esDirector)
            {
                director.Visibility = Visibility.Visible;
                docente.Visibility = Visibility.Hidden;
                dr.Visibility = Visibility.Hidden;
            }
            else if (o.esDocente)
            {
                director.Visibility = Visibility.Hidden;
                docente.Visibility = Visibility.Visible;
                dr.Visibility = Visibility.Hidden;
            }
            else if (o.esMedico)
            {
                director.Visibility = Visibility.Hidden;
                docente.Visibility = Visibility.Hidden;
                dr.Visibility = Visibility.Visible;
            }
            else if (!String.IsNullOrEmpty(um.clues))
            {
                unidad.Visibility = Visibility.Visible;
                director.Visibility = Visibility.Hidden;
                docente.Visibility = Visibility.Hidden;
                dr.Visibility = Visibility.Hidden;
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            // Reset so the next message does not inherit this one's appended text.
            MensajePersonalizado.reset();
            this.Close();
        }

    }
}
