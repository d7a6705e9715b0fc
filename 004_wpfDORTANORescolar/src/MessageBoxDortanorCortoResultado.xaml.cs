/*
 * Shows a result summary filled from the MensajePersonalizado_resultado instance and paints four
 * indicator shapes from its numeric risk codes. Each indicator gets a new SolidColorBrush whose
 * color is picked by an if/else chain. A code that matches no branch leaves that brush at its
 * default color. Accepting calls MensajePersonalizado_resultado.reset() and closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxDortanorCortoResultado.xaml
    /// </summary>
    public partial class MessageBoxDortanorCortoResultado : Window
    {
        private Escuela esc = Escuela.getInstance();
        private MensajePersonalizado_resultado msj = MensajePersonalizado_resultado.getInstance();

        public MessageBoxDortanorCortoResultado()
        {
            InitializeComponent();
            
            lblTitulo.Content = msj.titulo;
            txtOperador.Text = msj.operador.ToString();
            lblPerfil.Content = msj.perfil;

            SolidColorBrush scb = new SolidColorBrush();
            // riesgo_imc_ice runs on a five-step scale: 1 blue, 2 lime green, 3 yellow, 4 orange,
            // 5 red. For example, a value of 4 fills imcice orange, while 0 or 6 matches no branch
            // and leaves the fill at its default.
            if (msj.riesgo_imc_ice == 1)
            {
                scb.Color = Colors.Blue;
            }
            else if (msj.riesgo_imc_ice == 2)
            {
                scb.Color = Colors.LimeGreen;
            }
            else if (msj.riesgo_imc_ice == 3)
            {
                scb.Color = Colors.Yellow;
            }
            else if (msj.riesgo_imc_ice == 4)
            {
                scb.Color = Colors.Orange;
            }
            else if (msj.riesgo_imc_ice == 5)
            {
                scb.Color = Colors.Red;
            }

            // Every indicator is given an outline thickness of 1 just before its fill, so all four
            // shapes are drawn the same way.
            imcice.StrokeThickness = 1;
            imcice.Fill = scb;

            SolidColorBrush scb_talla_edad = new SolidColorBrush();
            // riesgo_talla_edad has two codes, where 0 is red and 1 is lime green; any other value
            // keeps the default brush color.
            if (msj.riesgo_talla_edad == 0)
            {
                scb_talla_edad.Color = Colors.Red;
            } 
            else if (msj.riesgo_talla_edad == 1)
            {
                scb_talla_edad.Color = Colors.LimeGreen;
            }

            tallaEdad.StrokeThickness = 1;
            tallaEdad.Fill = scb_talla_edad;

            SolidColorBrush scb_agudeza_visual = new SolidColorBrush();
            if (msj.riesgo_agudeza_visual == 0)
            {
                scb_agudeza_visual.Color = Colors.Red;
            }
            else if (msj.riesgo_agudeza_visual == 1)
            {
                scb_agudeza_visual.Color = Colors.LimeGreen;
            }

            agudezaVisual.StrokeThickness = 1;
            agudezaVisual.Fill = scb_agudeza_visual;

            // riesgo_agudeza_auditiva is the only indicator with four codes, adding 2 (white) and
            // -1 (light gray) to the usual 0 red and 1 lime green.
            SolidColorBrush scb_agudeza_auditiva = new SolidColorBrush();
            if (msj.riesgo_agudeza_auditiva == 0)
            {
                scb_agudeza_auditiva.Color = Colors.Red;
            }
            else if (msj.riesgo_agudeza_auditiva == 1)
            {
                scb_agudeza_auditiva.Color = Colors.LimeGreen;
            }
            else if (msj.riesgo_agudeza_auditiva == 2)
            {
                scb_agudeza_auditiva.Color = Colors.White;
            }
            else if (msj.riesgo_agudeza_auditiva == -1)
            {
                scb_agudeza_auditiva.Color = Colors.LightGray;
            }

            agudezaAuditiva.StrokeThickness = 1;
            agudezaAuditiva.Fill = scb_agudeza_auditiva;
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            // This resets MensajePersonalizado_resultado, not the MensajePersonalizado object that
            // the other dialogs reset.
            MensajePersonalizado_resultado.reset();
            this.Close();
        }
    }
}
