/*
 * Two-button confirmation window that shows the message held in the MensajePersonalizado singleton
 * with a role icon. It records the user's choice back into the singleton as complementary aceptar
 * and cancelar flags. It does not reset the singleton, so the caller can read the choice after
 * ShowDialog returns and is responsible for resetting it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para messageboxmidoconaccionescorto.xaml
    /// </summary>
    public partial class MessageBoxDortanorAccionesCorto : Window
    {
        public MessageBoxDortanorAccionesCorto()
        {
            InitializeComponent();
            // Fetched in the constructor, so the caller must fill the singleton before creating
            // the window.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            lblPerfil.Content = msj.perfil.ToString().Trim();
            UnidadSalud um = UnidadSalud.getInstance();
            Escuela o = Escuela.getInstance();
            // The role icon follows the same priority order as MessageBoxDortanor: director, docente,
            // médico, then a health unit with a non-empty CLUES.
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
            // Both flags are set so that neither keeps a value left from an earlier dialog.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.aceptar = true;
            msj.cancelar = false;
            this.Close();
        }

        private void btnCancelar_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors Accept, setting the opposite values for the caller to read after ShowDialog
            // returns.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.cancelar = true;
            msj.aceptar = false;
            this.Close();
        }

    }
}
