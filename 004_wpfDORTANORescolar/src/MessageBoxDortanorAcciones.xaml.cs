/*
 * Shows a confirmation dialog whose title, operator text and profile label come from the
 * MensajePersonalizado instance, and stores the user's answer in that object's aceptar and
 * cancelar flags. The constructor also picks which role panel to show from the Escuela flags, and
 * uses UnidadSalud only when no school role is set. Both button handlers set the two flags to
 * opposite values and then close the window, so after either click exactly one of them is true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxDortanorConAcciones.xaml
    /// </summary>
    public partial class MessageBoxDortanorAcciones : Window
    {
        public MessageBoxDortanorAcciones()
        {
            InitializeComponent();

            // The labels get the current values once here; reassigning msj's fields after the
            // window is built does not change what is shown.
            MensajePersonalizado msj = MensajePersonalizado.getInstance();

            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            // Profile text is converted and trimmed, so surrounding spaces in perfil do not show
            // in the label.
            lblPerfil.Content = msj.perfil.ToString().Trim();

            UnidadSalud um = UnidadSalud.getInstance();
            Escuela esc = Escuela.getInstance();

            // The checks run in the order director, docente, esMedico, so if several flags are
            // true only the first one wins. The unidad panel is considered only when no school
            // role is set and clues is non-empty. If nothing matches, every panel keeps the
            // visibility set in the XAML.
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
            else if (!String.IsNullOrEmpty(um.clues))
            {
                this.unidad.Visibility = Visibility.Visible;
                this.director.Visibility = Visibility.Hidden;
                this.docente.Visibility = Visibility.Hidden;
                this.dr.Visibility = Visibility.Hidden;
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
                MensajePersonalizado msj = MensajePersonalizado.getInstance();
                // Setting cancelar to false as well matters because the flags are not cleared
                // anywhere else in this class, so a value from an earlier dialog would otherwise
                // remain.
                msj.aceptar = true;
                msj.cancelar = false;
                this.Close();
        }

        private void btnCancelar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.cancelar = true;
            msj.aceptar = false;
            this.Close();
        }

     

    }
}
