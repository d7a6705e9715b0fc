/*
 * WPF window where a health unit records the parents' history for the child held in the shared
 * Niño singleton: two yes/no/unknown combos and the mother's weight during pregnancy. The
 * constructor fills the combos, shows header data from the UnidadSalud singleton and, for a child
 * that already has a key, loads the saved values through bsnTutor. Saving copies the controls into
 * Niño, persists them with bsnTutor.actualizarAntecedentesPadres, then hides this window and opens
 * seguimiento_habitos_saludables modally. Confirmation dialogs share the MensajePersonalizado
 * singleton: reset it, fill title, text and profile, show the dialog, then read aceptar. The
 * weight uses the sentinels -1 (blank) and -2 (not known).
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Globalization;
using Utils;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for registro_antecedentes_padres_um.xaml
    /// </summary>
    public partial class registro_antecedentes_padres_um : Window
    {
        
        /// <summary>
        /// Process-wide singletons shared with the other screens; values written into niño here are
        /// what the save call and later windows read.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();

        public registro_antecedentes_padres_um()
        {
            InitializeComponent();
            // The combos must have their items before cargarDatosAntecedentesTutor sets
            // SelectedValue further down, or the stored keys would have nothing to match.
            obtenerOpcionesSiNoNo_SeSabe(cmbDM_mama);
            obtenerOpcionesSiNoNo_SeSabe(cmbDM_papa);
            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = um.nombre_unidad;

            dpFecCaptura.IsEnabled = false;
            // Provisional capture date; it is replaced by the stored fecCaptura when a saved row
            // is loaded below.
            dpFecCaptura.Text = niño.fecCaptura.ToString("dd/MM/yyyy");
            lblPerfil.Content = "Jurisdicción ";
            lblEdad.Content = calcularAñosConMeses();
            lblNiño.Content = string.Concat(niño.nombre, " ", niño.aPaterno);

            btnGrabarContinuar.Visibility = Visibility.Visible;
            btnSiguiente.Visibility = Visibility.Visible;

            // Only a child that already has a key can have stored parent data; a new child keeps
            // empty controls.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                bsnTutor tutor = new bsnTutor();
                DataTable dt = tutor.obtenerDatosTutor(niño);

                // Only the first row of the result is used.
                if (dt != null && dt.Rows.Count > 0)
                {
                    cargarDatosAntecedentesTutor(dt);
                }
            }
        }

        /// <summary>
        /// Whole years and leftover months since birth. Example: a year difference of 9, current
        /// month 3 day 10, birth month 8 day 20: years drop to 8, months 3-8 = -5, then -6 for the
        /// earlier day, +12 gives 6, so "8 años, 6 mes(es)".
        /// </summary>
        private string calcularAñosConMeses()
        {
            DateTime fechaNacimiento = niño.fecNacimiento;
            DateTime fechaActual = DateTime.Now;

            int años = fechaActual.Year - fechaNacimiento.Year;
            if (fechaActual.Month < fechaNacimiento.Month || (fechaActual.Month == fechaNacimiento.Month && fechaActual.Day < fechaNacimiento.Day))
            {
                años--;
            }

            int meses = fechaActual.Month - fechaNacimiento.Month;
            if (fechaActual.Day < fechaNacimiento.Day)
            {
                meses--;
            }

            if (meses < 0)
            {
                meses += 12;
            }

            return $"{años} años, {meses} mes(es)";
        }

        #region Metodos genericos pantalla

        /// <summary>
        /// Win32 system-menu command for Close; deleting it removes the Close entry and disables
        /// the title-bar close button.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// Runs on Loaded rather than in the constructor because the native window handle exists
        /// only once the window is shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var menu = GetSystemMenu(hwnd, false);
            //// we remove the option from the system menu
            DeleteMenu(menu, SC_CLOSE, 0x0);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor v_mensaje = new MessageBoxDortanor();
            v_mensaje.ShowDialog();
        }


        /// <summary>
        /// Binds an option table whose "descripcion" column is displayed and whose "cveOpcion"
        /// column is the selected value.
        /// </summary>
        private void obtenerOpcionesSiNoNo_SeSabe(ComboBox cmb)
        {
            bsnNiño bsnNiño = new bsnNiño();
            DataTable dtOpciones = bsnNiño.obtieneOpcionesNoSiNoSeSabe();

            cmb.ItemsSource = dtOpciones.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";

        }

        /// <summary>
        /// Asks for confirmation, and only on Aceptar hides this window and opens the previous
        /// screen modally; the entered data is not saved.
        /// </summary>
        private void anteriorPagina()
        {
            MensajePersonalizado.reset();
            MensajePersonalizado v_msj = MensajePersonalizado.getInstance();
            v_msj.titulo = "Regresar a la pantalla previa";
            v_msj.operador.Append(@"Has elegido regresar a la pantalla “Registro de información del niño(a)”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            v_msj.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (v_msj.aceptar)
            {
                Hide();
                registro_antecedentes_niño_um v_escuela = new registro_antecedentes_niño_um();
                v_escuela.ShowDialog();
            }


        }


        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto v_mensaje = new MessageBoxDortanorAccionesCorto();
            v_mensaje.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            MessageBoxDortanorAcciones v_mensaje = new MessageBoxDortanorAcciones();
            v_mensaje.ShowDialog();
        }

        /// <summary>
        /// The database write happens before navigation, so the next screen opens only after
        /// actualizarAntecedentesPadres returns.
        /// </summary>
        private void grabarActualizarAntecedentesPadre()
        {
            MensajePersonalizado.reset();
            if (validaCamposAntecedentesNiños())
            {
                llenaObjetoAntecedentesPadres();

                bsnTutor bsnTutor = new bsnTutor();
                bsnTutor.actualizarAntecedentesPadres(niño);

                siguientePagina();
            }
        }

        private void siguientePagina()
        {
            Hide();
            seguimiento_habitos_saludables v_escuela = new seguimiento_habitos_saludables();
            v_escuela.ShowDialog();
        }

        private void llenaObjetoAntecedentesPadres()
        {
            // Formatting the current time to text and parsing it back with the same culture drops
            // the sub-second part.
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            // An unselected combo is stored as -1.
            niño.cveDMmadre = (cmbDM_mama.SelectedValue == null) ? -1 : Convert.ToInt32(cmbDM_mama.SelectedValue);
            niño.cveDMpadre = (cmbDM_papa.SelectedValue == null) ? -1 : Convert.ToInt32(cmbDM_papa.SelectedValue);
            niño.pesoMadreEmbarazo = regresaPesoMadre();
        }

        /// <summary>
        /// Typed text wins: a typed number is returned as is; -2 only when the box is empty and "No
        /// se sabe" is checked; -1 when both are empty.
        /// </summary>
        private double regresaPesoMadre()
        {
            var v_pesoMadre = -1.0;

            if (String.IsNullOrEmpty(txtPeso.Text) && rbNoSeSabeKgEmbarazo.IsChecked == true)
            {
                v_pesoMadre = -2.0;
            }
            else if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                v_pesoMadre = int.Parse(txtPeso.Text);
            }

            return v_pesoMadre;
        }

        private void cargarDatosAntecedentesTutor(DataTable dt)
        {
            // Empty database values select "-1".
            cmbDM_mama.SelectedValue = (string.IsNullOrEmpty(dt.Rows[0]["cveDMmadre"].ToString())) ? "-1" : dt.Rows[0]["cveDMmadre"].ToString();
            cmbDM_papa.SelectedValue = (string.IsNullOrEmpty(dt.Rows[0]["cveDMpadre"].ToString())) ? "-1" : dt.Rows[0]["cveDMpadre"].ToString();

            // Both sentinels (-1 and -2) leave the box empty; -2 also checks "No se sabe".
            // Example: -2 gives empty text with the radio checked; 12 gives "12" unchecked.
            txtPeso.Text = Convert.ToInt32(dt.Rows[0]["pesoMadreEmbarazo"]) <= -1 ? string.Empty : Convert.ToInt32(dt.Rows[0]["pesoMadreEmbarazo"]).ToString();
            rbNoSeSabeKgEmbarazo.IsChecked = Convert.ToDouble(dt.Rows[0]["pesoMadreEmbarazo"]) == -2.0;

            // The stored capture date overrides the one shown by the constructor.
            dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// On an invalid weight, shows the message, clears the box and queues a refocus through the
        /// Dispatcher so it runs after the focus change in progress has finished.
        /// </summary>
        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!validaPeso())
            {
                MensajePersonalizado v_msj = MensajePersonalizado.getInstance();
                v_msj.titulo = "Valor inválido";
                v_msj.operador.Append("El valor del peso en kilogramos debe estar entre 0 y 39. Por favor revisa el valor que ingresaste.");
                v_msj.perfil = "Unidad de salud";

                MessageBoxDortanorCorto v_msg = new MessageBoxDortanorCorto();
                v_msg.ShowDialog();

                txtPeso.Text = string.Empty;
                txtPeso.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtPeso.Focus();
                }));
            }
            else if (!string.IsNullOrEmpty(txtPeso.Text))
            {
                // A valid typed weight unchecks "No se sabe", so the two inputs never both look
                // selected.
                rbNoSeSabeKgEmbarazo.IsChecked = false;
            }
        }

        /// <summary>
        /// Blank counts as valid; otherwise the text must parse as an int between 0 and 39
        /// inclusive. Example: "40" and "abc" fail, "" and "39" pass.
        /// </summary>
        private bool validaPeso()
        {

            if (!string.IsNullOrEmpty(txtPeso.Text))
            {
                if (tryToParseInt(txtPeso.Text))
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

        /// <summary>
        /// Returns exactly what int.TryParse reports; the parsed number is discarded.
        /// </summary>
        private bool tryToParseInt(String value)
        {
            int number;
            bool canBeParsed = int.TryParse(value, out number);
            if (canBeParsed == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only resets the shared message and reports success; field checks happen earlier in the
        /// weight box handlers.
        /// </summary>
        private bool validaCamposAntecedentesNiños()
        {
            MensajePersonalizado.reset();

            return true;
        }

        /// <summary>
        /// Accepts a typed character only when its code is 48 to 57 (the digits 0 to 9); anything
        /// else is swallowed. Convert.ToChar expects e.Text to be a single character.
        /// </summary>
        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiCode = Convert.ToInt32(Convert.ToChar(e.Text));

            if (asciiCode >= 48 && asciiCode <= 57) e.Handled = false;
            else e.Handled = true;
        }

        #endregion

        #region Controles De pantalla

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesPadre();
        }

        /// <summary>
        /// Leaves for resultadoBusquedaValoraciones_UM without saving, only after the user
        /// confirms.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado v_msj = MensajePersonalizado.getInstance();
            v_msj.titulo = "Cerrar Pantalla";
            v_msj.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la captura de los antecedentes de los padres.");
            v_msj.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAccionesLarga();
            if (v_msj.aceptar)
            {
                Hide();
                resultadoBusquedaValoraciones_UM v_valoraciones = new resultadoBusquedaValoraciones_UM();
                v_valoraciones.ShowDialog();
            }
        }
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado v_msj = MensajePersonalizado.getInstance();
            v_msj.titulo = "Limpiar Pantalla";
            v_msj.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de la información de los padres.");
            v_msj.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAccionesLarga();
            if (v_msj.aceptar)
            {
                limpiarDatosEnPantalla();
            }

        }
        /// <summary>
        /// Resets both combos and the weight inputs, then puts focus on the first combo.
        /// </summary>
        private void limpiarDatosEnPantalla()
        {
            cmbDM_mama.SelectedValue = -1;
            cmbDM_papa.SelectedValue = -1;
            txtPeso.Text = string.Empty;

            rbNoSeSabeKgEmbarazo.IsChecked = false;

            cmbDM_mama.Focus();
        }

        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesPadre();
        }

        /// <summary>
        /// Moves forward without saving, the same way siguientePagina does.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            Hide();
            seguimiento_habitos_saludables v_escuela = new seguimiento_habitos_saludables();
            v_escuela.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Checking "No se sabe" clears any typed weight, and a valid typed weight unchecks it on
        /// LostFocus, so at most one of the two holds a value.
        /// </summary>
        private void rbNoSeSabeKgEmbarazo_Checked(object sender, RoutedEventArgs e)
        {
            if (rbNoSeSabeKgEmbarazo.IsChecked == true)
            {
                txtPeso.Text = string.Empty;
            }
        }
    }
}
