/*
 * Runs a window that records two parent yes/no/unknown choices and the mother's pregnancy weight
 * for the child held in the shared Niño instance. The constructor fills the combos, shows user and
 * school data from the shared Escuela instance, and reloads any stored row from bsnTutor when the
 * child already has a key. Saving copies the screen values into the Niño instance, hands it to
 * bsnTutor, resets it and opens the next window. Each confirmation dialog works through the
 * MensajePersonalizado singleton: reset it, fill its title, text and profile, show a dialog, then
 * read its aceptar flag.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Runtime.InteropServices;
using System.Windows.Controls.DataVisualization.Charting;
using utileriaFechas;

namespace wpf_DORTANOR_escolar
{
    public partial class registro_antecedentes_padres : System.Windows.Window
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Both fields come from getInstance, so this window reads and writes the same school and
        /// child objects as the other windows in the flow.
        /// </summary>
        private wpf_DORTANOR_escolar.App_Code.Entidades.Escuela esc = wpf_DORTANOR_escolar.App_Code.Entidades.Escuela.getInstance();
        private wpf_DORTANOR_escolar.App_Code.Entidades.Niño niño = wpf_DORTANOR_escolar.App_Code.Entidades.Niño.getInstance();
        private const UInt32 SC_CLOSE = 0xF060;

        public registro_antecedentes_padres()
        {
            // The combos get their ItemsSource before cargarDatosAntecedentesTutor runs, so the
            // stored keys assigned to SelectedValue can match a row.
            InitializeComponent();

            obtenerOpcionesSiNoNo_SeSabe(cmbDM_mama);
            obtenerOpcionesSiNoNo_SeSabe(cmbDM_papa);

            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;

            dpFecCaptura.IsEnabled = false;
            // This is only a default. It is overwritten when a stored tutor row with its own
            // capture date is loaded below.
            dpFecCaptura.Text = niño.fecCaptura.ToString("dd/MM/yyyy");

            lblPerfil.Content = "Jurisdicción ";

            if (esc.esDocente == true)
            {
                //Botones visibles
                btnGrabarSalir.Visibility = Visibility.Visible;
                btnGrabarContinuar.Visibility = Visibility.Hidden;
                btnSiguiente.Visibility = Visibility.Hidden;
            }
            else if (esc.esMedico == true)
            {

            }

            // A child with no key has nothing stored yet, so the form starts empty.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                System.Data.DataTable dt = new bsnTutor().obtenerDatosTutor(niño);

                if (dt != null && dt.Rows.Count > 0)
                {
                    cargarDatosAntecedentesTutor(dt);
                }
            }

            this.lblCampoObligatorio.Visibility = Visibility.Hidden;
            this.lblAsterisco.Visibility = Visibility.Hidden;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists only once the window is loaded, which is why this runs in
            // Loaded and not in the constructor.
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var menu = GetSystemMenu(hwnd, false);

            // Removing the system-menu close command makes the user leave through the form's own
            // buttons, which reset the shared child data.
            DeleteMenu(menu, SC_CLOSE, 0x0);
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor modal = new MessageBoxDortanor();
            modal.ShowDialog();
        }

        #region Combos

        private void obtenerOpcionesSiNoNo_SeSabe(ComboBox cmb)
        {
            // The descripcion column is shown, and the cveOpcion column becomes SelectedValue,
            // which later flows into cveDMmadre and cveDMpadre.
            DataTable dt = new bsnNiño().obtieneOpcionesNoSiNoSeSabe();

            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        #endregion

        #region Validaciones

        private void anteriorPagina()
        {

            // The singleton's operador text is appended to, not replaced, so it must be reset
            // first or the previous message would stay in front of this one.
            MensajePersonalizado.reset();

            MensajePersonalizado msgperson = MensajePersonalizado.getInstance();

            msgperson.titulo = "Regresar a la pantalla previa";
            msgperson.operador.Append("Has elegido regresar a la pantalla “Registro de información del niño(a)”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            msgperson.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mostrarMessageBoxPersonalizadoAcciones();

            if (msgperson.aceptar)
            {
                // The window is hidden, not closed, and the previous form then runs as a modal
                // dialog on top of it.
                Hide();
                registro_antecedentes_niño formulario_niño = new registro_antecedentes_niño();
                formulario_niño.ShowDialog();
            }
        }

        #endregion

        #region MessgaBox

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto mguardoPerson = new MessageBoxDortanorAccionesCorto();
            mguardoPerson.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            MessageBoxDortanorAcciones mguardoPerson = new MessageBoxDortanorAcciones();
            mguardoPerson.ShowDialog();
        }

        #endregion

        #region Encuesta Encuesta

        private void grabarActualizarAntecedentesPadre()
        {
            MensajePersonalizado.reset();

            // validaCamposAntecedentesNiños clears the shared message and returns true, so saving
            // always goes ahead. Weight range checks happen earlier, when the text box loses
            // focus.
            if (validaCamposAntecedentesNiños() == true)
            {

                llenaObjetoAntecedentesPadres();
                new bsnTutor().actualizarAntecedentesPadres(niño);

                siguientePagina();

            }
        }

        private void siguientePagina()
        {
            // The shared child is cleared before the next window opens, so that window does not
            // start with this child's data.
            Niño.reset();
            Hide();
            registro_niño siguiente = new registro_niño();
            siguiente.ShowDialog();

        }

        #endregion

        #region metodos

        private void llenaObjetoAntecedentesPadres()
        {
            // An empty combo is stored as -1, the same value cargarDatosAntecedentesTutor restores
            // when the stored key is empty.
            niño.cveDMmadre = cmbDM_mama.SelectedValue == null ? -1 : Convert.ToInt32(cmbDM_mama.SelectedValue);
            niño.cveDMpadre = cmbDM_papa.SelectedValue == null ? -1 : Convert.ToInt32(cmbDM_papa.SelectedValue);
            niño.pesoMadreEmbarazo = regresaPesoMadre();
        }

        /// <summary>
        /// Encodes three states in one number. An empty box with "unknown" checked gives -2, an
        /// empty box otherwise gives -1, and typed digits give their value, for example "12" gives
        /// 12.
        /// </summary>
        private double regresaPesoMadre()
        {
            double peso = -1;

            if(String.IsNullOrEmpty(txtPeso.Text) && rbNoSeSabeKgEmbarazo.IsChecked == true)
            {
                peso = -2;
            }
            else if(!String.IsNullOrEmpty(txtPeso.Text))
            {
                peso = int.Parse(txtPeso.Text);
            }

            return peso;
        }

        private void cargarDatosAntecedentesTutor(DataTable dt)
        {
            // Only the first row is read. An empty stored key becomes "-1" before it is assigned
            // to SelectedValue.
            cmbDM_mama.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveDMmadre"].ToString()) ? "-1" : dt.Rows[0]["cveDMmadre"].ToString();
            cmbDM_papa.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveDMpadre"].ToString()) ? "-1" : dt.Rows[0]["cveDMpadre"].ToString();
            // Any stored weight of -1 or lower shows an empty box. For example, 25 shows "25",
            // while both -1 and -2 show nothing.
            txtPeso.Text = Convert.ToInt32(dt.Rows[0]["pesoMadreEmbarazo"]) <= -1 ? String.Empty : Convert.ToInt32(dt.Rows[0]["pesoMadreEmbarazo"]).ToString();
            // Only -2 checks the "unknown" button, so a stored -1 leaves both the box and the
            // button empty.
            rbNoSeSabeKgEmbarazo.IsChecked = Convert.ToDouble(dt.Rows[0]["pesoMadreEmbarazo"]) == -2 ? true : false;

            // The stored capture date replaces the default date set in the constructor.
            dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
        }

        #region Validaciones peso

        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();

            // An empty box passes validaPeso, so leaving the field blank shows no message.
            if (validaPeso() == false)
            {
                //Asignación del mensaje al msgpersonalizado.
                MensajePersonalizado msgperson = MensajePersonalizado.getInstance();

                msgperson.titulo = "Valor inválido";
                msgperson.operador.Append("El valor del peso en kilogramos debe estar entre 0 y 39. Por favor revisa el valor que ingresaste.");
                msgperson.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                mostrarMessageBoxPersonalizado();

                //Limpieza de texbox Dentro
                txtPeso.Text = String.Empty;

                //Establece el foco al texbox
                txtPeso.Dispatcher.BeginInvoke(
                        (Action)(() =>
                        {
                            // Focus is queued through the dispatcher so that it runs after the
                            // current focus change ends, not during LostFocus.
                            txtPeso.Focus();
                        }));

            }
            else if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                // A valid typed weight unchecks "unknown"; an empty box leaves it as it is.
                rbNoSeSabeKgEmbarazo.IsChecked = false;
            }
        }

        /// <summary>
        /// Empty text is valid. Text that is not an Int32, such as "4.5", is invalid, and integers
        /// outside 0 to 39 are invalid. For example, "39" passes and "40" fails.
        /// </summary>
        private bool validaPeso()
        {
            if (!(String.IsNullOrEmpty(txtPeso.Text)))
            {
                if (this.tryToParseInt(txtPeso.Text))
                {
                    if (Convert.ToDouble(txtPeso.Text) < 0 || Convert.ToDouble(txtPeso.Text) > 39)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        private bool tryToParseInt(string value)
        {
            int number;

            // Only whether the text parses matters. The parsed number is thrown away, and the
            // range test converts the text again.
            bool canBeParcedInt = Int32.TryParse(value, out number);

            if(canBeParcedInt)
            {
                return true;
            }

            return false;
        }

        #endregion

        private bool validaCamposAntecedentesNiños()
        {

            MensajePersonalizado.reset();

            return true;
        }

        #endregion

        #region texbox

        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each typed character is checked by its code. Only 48 to 57, the digits '0' to '9',
            // pass through to the box.
            Int32 asciiCode = Convert.ToInt32(Convert.ToChar(e.Text));

            if (asciiCode >= 48 && asciiCode <= 57)
                e.Handled = false;                  //Permitir
            else
                e.Handled = true;

        }

        #endregion

        #region botones acciones

        /// <summary>
        /// Clic en el botón Anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        /// <summary>
        /// Clic en el botón Guardar y salir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesPadre();
        }

        /// <summary>
        /// Clic en el botón Cerrar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();

            MensajePersonalizado msgperson = MensajePersonalizado.getInstance();

            msgperson.titulo = "Cerrar Pantalla";

            // When the user is neither docente nor medico, the message is filled in but no dialog
            // is shown and nothing happens.
            if (esc.esDocente == true)
            {
                msgperson.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de la información de los padres.");
                msgperson.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                mostrarMessageBoxPersonalizadoAccionesLarga();

                if (msgperson.aceptar)
                {
                    // The shared child is reset before the menu opens, so the discarded capture
                    // does not carry over.
                    Niño.reset();
                    // This branch closes the window, while the medico branch below only hides it
                    // before opening its submenu.
                    this.Close();
                    menu_jurisdiccion menu = new menu_jurisdiccion();
                    menu.ShowDialog();
                }
            }
            else if (esc.esMedico == true)
            {
                msgperson.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda de seguimiento.");
                msgperson.perfil = "Brigadista/Capturista";

                mostrarMessageBoxPersonalizadoAccionesLarga();

                if (msgperson.aceptar)
                {
                    Niño.reset();
                    this.Hide();
                    submenu_dx_atencion submenu_dxAtencion = new submenu_dx_atencion();
                    submenu_dxAtencion.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Clic en el botón Limpiar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();

            MensajePersonalizado msgperson = MensajePersonalizado.getInstance();

            msgperson.titulo = "Limpiar Pantalla";
            msgperson.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de la información de los padres.");
            msgperson.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

            mostrarMessageBoxPersonalizadoAccionesLarga();

            if (msgperson.aceptar)
            {
                limpiarDatosEnPantalla();
            }

        }

        private void limpiarDatosEnPantalla()
        {
            // Two lookups are needed: first the tutor key for the current child, then that tutor's
            // sync status.
            string cveTutor = new bsnTutor().obtieneClaveTutor(niño);
            int estatusSincronizacionTutor = new bsnTutor().obtenerEstatusSincronizacionTutor(cveTutor);

            // With a status of 10 the fields are left as they are. Any other status clears both
            // combos and the weight, but not the "unknown" button.
            if (estatusSincronizacionTutor != 10)
            {
                cmbDM_mama.SelectedValue = -1;
                cmbDM_papa.SelectedValue = -1;
                txtPeso.Text = string.Empty;

                cmbDM_mama.Focus();
            }
        }

        /// <summary>
        /// Clic en el botón Guardar y continuar          
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Clic en el botón Siguiente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region RadioButtons
        private void rbNoSeSabeKgEmbarazo_Checked(object sender, RoutedEventArgs e)
        {
            // Choosing "unknown" empties the weight box, and typing a valid weight unchecks the
            // button in txtPeso_LostFocus, so the two never both hold a value.
            if(rbNoSeSabeKgEmbarazo.IsChecked == true)
            {
                txtPeso.Text = string.Empty;
            }
        }
        #endregion

    }

}
