/*
 * Shows a one-button information dialog filled from MensajePersonalizado. The role panels are
 * chosen the same way as in the confirmation dialog, and the persona panel is always made visible.
 * Accepting calls MensajePersonalizado.reset() instead of setting aceptar or cancelar, so the
 * window records no answer and only clears the message state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxDortanorCorto.xaml
    /// </summary>
    public partial class MessageBoxDortanorCorto : Window
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these three instances are already
        /// available when the labels and panels are filled.
        /// </summary>
        private UnidadSalud um = UnidadSalud.getInstance();
        private Escuela esc = Escuela.getInstance();
        private MensajePersonalizado msj = MensajePersonalizado.getInstance();

        public MessageBoxDortanorCorto()
        {
            InitializeComponent();
            
            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            // Unlike the confirmation dialog, perfil is assigned as it is, with no ToString() or
            // Trim().
            lblPerfil.Content = msj.perfil; 

            this.persona.Visibility = Visibility.Visible;

            // The first true flag wins, in the order director, docente, esMedico. The unidad panel
            // needs both no school role and a non-empty clues. When nothing matches, the three
            // role panels keep their XAML visibility.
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
            } else if (!String.IsNullOrEmpty(um.clues)) {
                this.unidad.Visibility = Visibility.Visible;
                this.director.Visibility = Visibility.Hidden;
                this.docente.Visibility = Visibility.Hidden;
                this.dr.Visibility = Visibility.Hidden;
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            // No flag is written here, so this dialog leaves no accept or cancel answer behind.
            MensajePersonalizado.reset();
            this.Close();
        }
     

    }
}
