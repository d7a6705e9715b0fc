/*
 * Code-behind for a WPF data-entry window that records a child's birth and early-history data and
 * saves it through bsnNiño. The data covers birth weight and length, breastfeeding period, glasses
 * use, four ear-related questions and a reference health unit. The constructor fills every lookup
 * combo box first. Then, when the shared Niño instance already has a key, it reloads the stored
 * values into the controls. Weight and length are stored as doubles, where -1 means blank and -2
 * means the matching "no se sabe" radio was chosen. Save buttons copy the controls into Niño,
 * persist it, and then navigate according to role flags on the shared Escuela instance, opening
 * the next window modally.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Newtonsoft.Json;
using System.Data;
using wpf_DORTANOR_escolar.App_Code;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_antecedentes_niño.xaml
    /// </summary>
    public partial class registro_antecedentes_niño : Window
    {
        // Removes the close option from the window's system menu.
        const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Win32 call that returns the handle of this window's system menu; passing false for
        /// revert returns the live menu so that changes to it take effect.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        /// <summary>
        /// Win32 call that removes an item from a menu; Window_Loaded uses it with SC_CLOSE to drop
        /// the close entry.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Shared Escuela instance; the form reads the user name, school name, default jurisdiction
        /// and the esDocente/esMedico role flags that decide navigation.
        /// </summary>
        private Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Shared Niño instance; it is both the source for reloading and the object that
        /// llenaObjetoAntecedentesTutor fills before bsnNiño persists it. Niño.reset() is called on
        /// the paths that return to the jurisdiction menu.
        /// </summary>
        private Niño niño = Niño.getInstance();
        public registro_antecedentes_niño()
        {
            // The lookup lists are filled before any data is loaded, because the SelectedValue
            // assignments in cargarDatosAntecedentesNiños only match items that already exist in
            // each combo.
            InitializeComponent();
            obtienePeriodoLecheMaterna(cmbMesesLecheMaterna);
            obtieneUnidadMedicasReferencia(cmbUnidadSalud);

            obtenerOpcionesSiNoNo_SeSabe(cmbInfeccionesOido);
            obtenerOpcionesSiNoNo_SeSabe(cmbPreguntas);
            obtenerOpcionesSiNoNo_SeSabe(cmbDeformidad);
            obtenerOpcionesSiNoNo_SeSabe(cmbVolumen);

            obtenerJurisdicciones(cmbJurisdiccion);
            // Preselects the user's jurisdiction; the unit list loaded just above covers the
            // default reference query until a jurisdiction reload replaces it.
            cmbJurisdiccion.SelectedValue = esc.cveJurisdiccion;

            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;
            dpFecCaptura.IsEnabled = false;
            // The capture date comes from the shared child and is shown read-only in
            // day/month/year form.
            dpFecCaptura.Text = niño.fecCaptura.ToString("dd/MM/yyyy");
            lblPerfil.Content = "Jurisdicción ";

            // A non-empty cveNino means the child already exists, so its stored antecedents are
            // fetched; a new child keeps the blank form. Nothing is loaded if the query returns
            // null or no rows.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                bsnNiño bsnN = new bsnNiño();
                DataTable dtNiño = bsnN.obtenerDatosNiño(niño);
                if (dtNiño != null && dtNiño.Rows.Count > 0)
                {
                    cargarDatosAntecedentesNiños(dtNiño);
                }
            }
            // The required-field markers start hidden.
            lblasterisco.Visibility = System.Windows.Visibility.Hidden;
            lblCmpoObligatorio.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Binds a combo to the jurisdiction table: it shows the descripcion column, and
        /// SelectedValue yields cveJurisdiccion, which the SelectionChanged handler parses as an
        /// int.
        /// </summary>
        private void obtenerJurisdicciones(ComboBox cmb)
        {
            bsnNiño bsn = new bsnNiño();
            DataTable dt = bsn.obtieneJurisdicciones();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveJurisdiccion";
        }

        /// <summary>
        /// The system menu is changed in Loaded rather than in the constructor because the window's
        /// native handle only exists once the window has been created. Flag 0 tells DeleteMenu that
        /// the position argument is a command id, not an index.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0x0);
        }

        /// <summary>
        /// Validates birth weight when the box loses focus. An empty box is accepted as blank. A
        /// number from 1.5 to 10 inclusive unchecks "no se sabe", so the value and that radio are
        /// not both set. Any other text shows an error, clears the box and returns focus to it. For
        /// example, "0.8" is rejected and "3.25" is kept.
        /// </summary>
        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                if (tryToParseDouble(txtPeso.Text))
                {
                    if (Convert.ToDouble(txtPeso.Text) < 1.5 || Convert.ToDouble(txtPeso.Text) > 10)
                    {
                        MensajePersonalizado msj = MensajePersonalizado.getInstance();
                        msj.titulo = "Valor inválido";
                        msj.operador.Append("El valor del peso en kilogramos debe estar entre 1.5 y 10, y se acepta dos decimales, ej: 5.22. Por favor revisa el valor que ingresaste.");
                        msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        txtPeso.Text = String.Empty;
                        // Focus is queued on the dispatcher rather than set directly, because a
                        // Focus call made inside LostFocus would be overridden by the focus move
                        // that is still in progress.
                        txtPeso.Dispatcher.BeginInvoke((Action)(() => { txtPeso.Focus(); }));
                    }
                    else
                    {
                        rbNoSeSabePesoNacer.IsChecked = false;
                    }
                }
                else
                {
                    MensajePersonalizado msj = MensajePersonalizado.getInstance();
                    msj.titulo = "Valor inválido";
                    msj.operador.Append("El valor del peso en kilogramos debe estar entre 1.5 y 10, y se acepta un decimal, ej: 5.2. Por favor revisa el valor que ingresaste.");
                    msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    txtPeso.Text = String.Empty;
                    txtPeso.Dispatcher.BeginInvoke((Action)(() => { txtPeso.Focus(); }));
                }
            }
        }

        /// <summary>
        /// Same flow as txtPeso_LostFocus, with an inclusive range of 20 to 70 for birth length.
        /// For example, "15" is cleared with a message, while "48.5" is kept and unchecks
        /// rbNoSeSabeTallaNacer.
        /// </summary>
        private void txtTallaNacer_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTallaNacer.Text))
            {
                if (tryToParseDouble(txtTallaNacer.Text))
                {
                    if (Convert.ToDouble(txtTallaNacer.Text) < 20 || Convert.ToDouble(txtTallaNacer.Text) > 70)
                    {
                        MensajePersonalizado msj = MensajePersonalizado.getInstance();
                        msj.titulo = "Valor inválido";
                        msj.operador.Append("El valor de la talla del niño al nacer en centimetros debe estar entre 20 y 70, y se aceptan dos decimales, ej: 25.22. Por favor revisa el valor que ingresaste.");
                        msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        txtTallaNacer.Text = String.Empty;
                        txtTallaNacer.Dispatcher.BeginInvoke((Action)(() => { txtTallaNacer.Focus(); }));
                    }
                    else
                    {
                        rbNoSeSabeTallaNacer.IsChecked = false;
                    }
                }
                else
                {
                    MensajePersonalizado msj = MensajePersonalizado.getInstance();
                    msj.titulo = "Valor inválido";
                    msj.operador.Append("El valor de la talla del niño al nacer en centimetros debe estar entre 20 y 70, y se acepta un decimal, ej: 25.2. Por favor revisa el valor que ingresaste.");
                    msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    txtTallaNacer.Text = String.Empty;
                    txtTallaNacer.Dispatcher.BeginInvoke((Action)(() => { txtTallaNacer.Focus(); }));
                }
            }
        }

        /// <summary>
        /// Maps a yes/no radio pair to a stored code: 1 when the first is checked, 0 when the
        /// second is, and -1 when neither is. The first radio wins if both report checked.
        /// habilitaRbtn performs the reverse mapping.
        /// </summary>
        private int asignaCveRdBtn(RadioButton rd1, RadioButton rd2)
        {
            int valor = 0;
            if (rd1.IsChecked == true)
            {
                valor = 1;
            }
            else if (rd2.IsChecked == true)
            {
                valor = 0;
            }
            else
            {
                valor = -1;
            }
            return valor;
        }

        /// <summary>
        /// Reports only whether the text parses as a double under the current culture; the parsed
        /// number is discarded, and callers convert the text again.
        /// </summary>
        private bool tryToParseDouble(string value)
        {
            double numbertest;
            bool isnumber = double.TryParse(value, out numbertest);
            if (isnumber) { return true; } else { return false; }
        }

        /// <summary>
        /// Resets the shared message and returns true without checking any field, so saving always
        /// goes ahead with whatever is on screen.
        /// </summary>
        private bool validaCamposAntecedentesNiños()
        {
            MensajePersonalizado.reset();
            return true;
        }

        /// <summary>
        /// Fills the controls from the first row of the child's data. Weight and length are shown
        /// with at most two decimals, so 3.456 becomes "3.46" and 3.50 becomes "3.5". Any value of
        /// -1 or lower leaves the box empty, and exactly -2 also checks the "no se sabe" radio.
        /// Empty combo codes are turned into "-1".
        /// </summary>
        private void cargarDatosAntecedentesNiños(DataTable dt)
        {
            txtPeso.Text = Convert.ToDouble(dt.Rows[0]["pesoNacer"]) <= -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["pesoNacer"]).ToString("0.##");
            rbNoSeSabePesoNacer.IsChecked = Convert.ToDouble(dt.Rows[0]["pesoNacer"]) == -2 ? true : false;
            txtTallaNacer.Text = Convert.ToDouble(dt.Rows[0]["tallaNacer"]) <= -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["tallaNacer"]).ToString("0.##");
            rbNoSeSabeTallaNacer.IsChecked = Convert.ToDouble(dt.Rows[0]["tallaNacer"]) == -2 ? true : false;
            cmbMesesLecheMaterna.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cvePeriodoLactancia"].ToString()) ? "-1" : dt.Rows[0]["cvePeriodoLactancia"].ToString();

            // BusaLentes is expected to hold 1, 0 or -1; any other integer leaves both radios as
            // they are.
            habilitaRbtn(rbSiLentes, rbNoLentes, Convert.ToInt32(dt.Rows[0]["BusaLentes"].ToString()));

            cmbInfeccionesOido.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoInfecciones"].ToString()) ? "-1" : dt.Rows[0]["cveOidoInfecciones"].ToString();
            cmbPreguntas.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoPreguntas"].ToString()) ? "-1" : dt.Rows[0]["cveOidoPreguntas"].ToString();
            cmbDeformidad.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoDeformacion"].ToString()) ? "-1" : dt.Rows[0]["cveOidoDeformacion"].ToString();
            cmbVolumen.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoVolumen"].ToString()) ? "-1" : dt.Rows[0]["cveOidoVolumen"].ToString();

            // When a reference unit is stored, its jurisdiction is looked up so that the
            // jurisdiction combo matches the unit. Otherwise the user's own jurisdiction is used.
            cmbJurisdiccion.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cluesReferencia"].ToString()) ? esc.cveJurisdiccion : new bsnNiño().obtieneJurisdiccion_UM(dt.Rows[0]["cluesReferencia"].ToString());
            if (cmbJurisdiccion.SelectedValue != null)
            {
                // The unit list is rebuilt for the chosen jurisdiction before the unit is selected
                // below. Without this, the stored clues might not be among the items and the
                // selection would not match.
                obtenerUnidadMedicasJur(Int32.Parse(cmbJurisdiccion.SelectedValue.ToString()));
            }
            cmbUnidadSalud.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cluesReferencia"].ToString()) ? "-1" : dt.Rows[0]["cluesReferencia"].ToString();
        }

        /// <summary>
        /// Sets a yes/no radio pair from a code: 1 checks yes, 0 checks no, -1 clears both. Any
        /// other value changes nothing.
        /// </summary>
        private void habilitaRbtn(RadioButton rbSi, RadioButton rbNo, int valor)
        {
            if (valor == 1)
            {
                rbSi.IsChecked = true;
                rbNo.IsChecked = false;
            }
            else if (valor == 0)
            {
                rbSi.IsChecked = false;
                rbNo.IsChecked = true;
            }
            else if (valor == -1)
            {
                rbSi.IsChecked = false;
                rbNo.IsChecked = false;
            }
        }

        /// <summary>
        /// Binds the breastfeeding-period lookup; SelectedValue yields cvePeriodo, which
        /// llenaObjetoAntecedentesTutor converts to an int.
        /// </summary>
        private void obtienePeriodoLecheMaterna(ComboBox cmbMesesLecheMaterna)
        {
            bsnNiño bsn = new bsnNiño();
            DataTable dt = bsn.obtienePeriodoLecheMaterna();
            cmbMesesLecheMaterna.ItemsSource = dt.DefaultView;
            cmbMesesLecheMaterna.DisplayMemberPath = "descripcion";
            cmbMesesLecheMaterna.SelectedValuePath = "cvePeriodo";
        }

        /// <summary>
        /// Loads the default reference units and appends an extra "No sabe / No recuerda" item with
        /// clues "2". That item copies cveEntidad and cveJurisdiccion from the first row, so the
        /// query must return at least one row or Rows[0] throws. Because the item is added to the
        /// table itself, it appears after the queried units in the bound view.
        /// </summary>
        private void obtieneUnidadMedicasReferencia(ComboBox cmbUnidadSalud)
        {
            bsnNiño bsn = new bsnNiño();
            DataTable dt = bsn.obtieneUnidadSaludReferencia();

            DataRow dr = dt.NewRow();
            dr["cveEntidad"] = Int16.Parse(dt.Rows[0]["cveEntidad"].ToString());
            dr["cveJurisdiccion"] = Int16.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
            dr["clues"] = "2";
            dr["campo"] = "No sabe / No recuerda";
            dt.Rows.Add(dr);

            cmbUnidadSalud.ItemsSource = dt.DefaultView;
            cmbUnidadSalud.DisplayMemberPath = "campo";
            cmbUnidadSalud.SelectedValuePath = "clues";
        }

        /// <summary>
        /// Shared binding for the four ear questions: each combo gets its own query result, shows
        /// descripcion and yields cveOpcion.
        /// </summary>
        private void obtenerOpcionesSiNoNo_SeSabe(ComboBox cmb)
        {
            bsnNiño bsn = new bsnNiño();
            DataTable dt = bsn.obtieneOpcionesNoSiNoSeSabe();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        /// <summary>
        /// Save sequence: reset the message, validate, copy the controls into the shared Niño,
        /// persist it, then navigate. v = 1 goes to the next page and v = 2 exits by role. Any
        /// other value saves without navigating.
        /// </summary>
        private void grabarActualizarAntecedentesNiños(int v)
        {
            MensajePersonalizado.reset();
            if (validaCamposAntecedentesNiños())
            {
                llenaObjetoAntecedentesTutor();
                new bsnNiño().actualizarAntecedentesNiño(niño);
                if (v == 1)
                {
                    siguientePagina();
                }
                else if (v == 2)
                {
                    salirRegistro();
                }
            }
        }

        /// <summary>
        /// For the docente role, the child is reset and this window is closed before the
        /// jurisdiction menu opens. For the medico role, the window is only hidden and Niño is
        /// kept. If neither flag is set, nothing happens after saving.
        /// </summary>
        private void salirRegistro()
        {
            if (esc.esDocente == true)
            {
                Niño.reset();
                this.Close();
                menu_jurisdiccion menu = new menu_jurisdiccion();
                menu.ShowDialog();
            }
            else if (esc.esMedico == true)
            {
                this.Hide();
                submenu_dx_atencion dx = new submenu_dx_atencion();
                dx.ShowDialog();
            }
        }

        /// <summary>
        /// Hides rather than closes this window, then opens the parents' antecedents screen
        /// modally, so this call does not return until that dialog closes. The shared Niño is
        /// carried over unchanged.
        /// </summary>
        private void siguientePagina()
        {
            this.Hide();
            registro_antecedentes_padres regPer = new registro_antecedentes_padres();
            regPer.ShowDialog();
        }

        /// <summary>
        /// Copies every control into the shared Niño. A missing combo selection becomes -1 and a
        /// missing unit becomes an empty string. Weight and length use the -1/-2 encoding from
        /// regresaPeso and regresaTalla.
        /// </summary>
        private void llenaObjetoAntecedentesTutor()
        {
            niño.pesoNacer = regresaPeso();
            niño.tallaNacer = regresaTalla();
            niño.cvePeriodoLactancia = cmbMesesLecheMaterna.SelectedValue == null ? -1 : Convert.ToInt32(cmbMesesLecheMaterna.SelectedValue);
            niño.BusaLentes = asignaCveRdBtn(rbSiLentes, rbNoLentes);
            niño.cveOidoInfecciones = cmbInfeccionesOido.SelectedValue == null ? -1 : Convert.ToInt32(cmbInfeccionesOido.SelectedValue);
            niño.cveOidoPreguntas = cmbPreguntas.SelectedValue == null ? -1 : Convert.ToInt32(cmbPreguntas.SelectedValue);
            niño.cveOidoDeformacion = cmbDeformidad.SelectedValue == null ? -1 : Convert.ToInt32(cmbDeformidad.SelectedValue);
            niño.cveOidoVolumen = cmbVolumen.SelectedValue == null ? -1 : Convert.ToInt32(cmbVolumen.SelectedValue);
            niño.cluesReferencia = cmbUnidadSalud.SelectedValue == null ? String.Empty : cmbUnidadSalud.SelectedValue.ToString();
        }

        /// <summary>
        /// Returns the length to store. If the box is empty and "no se sabe" is checked, it returns
        /// -2. If the box has text, it returns the parsed number, so "48.5" gives 48.5 even if the
        /// radio is checked. If the box is empty and the radio is unchecked, it returns -1.
        /// </summary>
        private double regresaTalla()
        {
            double talla = -1;
            if (String.IsNullOrEmpty(txtTallaNacer.Text) && rbNoSeSabeTallaNacer.IsChecked == true)
            {
                talla = -2;
            }
            else if (!String.IsNullOrEmpty(txtTallaNacer.Text))
            {
                talla = Double.Parse(txtTallaNacer.Text);
            }
            return talla;
        }

        /// <summary>
        /// Same encoding as regresaTalla, applied to weight: -2 for "no se sabe" with an empty box,
        /// the parsed value when there is text, otherwise -1.
        /// </summary>
        private double regresaPeso()
        {
            double peso = -1;
            if (String.IsNullOrEmpty(txtPeso.Text) && rbNoSeSabePesoNacer.IsChecked == true)
            {
                peso = -2;
            }
            else if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                peso = Double.Parse(txtPeso.Text);
            }
            return peso;
        }

        /// <summary>
        /// No arguments are passed to these dialogs. The caller fills the shared
        /// MensajePersonalizado instance beforehand and, for the action variants, reads its aceptar
        /// flag after the modal dialog closes.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor msj = new MessageBoxDortanor();
            msj.ShowDialog();
        }

        /// <summary>
        /// Short confirmation dialog with accept and cancel; anteriorPagina uses it.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto msj = new MessageBoxDortanorAccionesCorto();
            msj.ShowDialog();
        }

        /// <summary>
        /// Long-text confirmation dialog used for the clear and close prompts.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            MessageBoxDortanorAcciones msj = new MessageBoxDortanorAcciones();
            msj.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation before going back; the target screen and wording depend on the
        /// role. On accept, this window is hidden and the previous screen opens modally. The shared
        /// Niño is not reset here. With neither role flag set, no dialog is shown.
        /// </summary>
        private void anteriorPagina()
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.titulo = "Regresar a la pantalla previa";
            if (esc.esDocente == true)
            {
                msj.operador.Append("Has elegido regresar a la pantalla “Registro del tutor”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
                msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoAcciones();
                if (msj.aceptar)
                {
                    this.Hide();
                    registro_tutor regTut = new registro_tutor();
                    regTut.ShowDialog();
                }
            }
            else if (esc.esMedico == true)
            {
                msj.operador.Append("Has elegido regresar a la pantalla “Búsqueda de niños(as) para seguimiento”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
                msj.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoAcciones();
                if (msj.aceptar)
                {
                    this.Hide();
                    submenu_dx_atencion submDX = new submenu_dx_atencion();
                    submDX.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Lets through only the characters 0–9 and '.'. A text such as "1.2.3" can still be typed
        /// this way, and it is caught later by tryToParseDouble in txtPeso_LostFocus.
        /// </summary>
        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int val = Convert.ToInt32(Convert.ToChar(e.Text));
            // desde el cero al nueve y el punto
            if (val >= 48 && val <= 57 || val == 46)
                e.Handled = false;
            else
                e.Handled = true; // prevent non-digits
        }

        /// <summary>
        /// Same character filter as txtPeso_PreviewTextInput, applied to the birth length box.
        /// </summary>
        private void txtTallaNacer_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int val = Convert.ToInt32(Convert.ToChar(e.Text));
            // desde el cero al nueve y el punto
            if (val >= 48 && val <= 57 || val == 46)
                e.Handled = false;
            else
                e.Handled = true; // prevent non-digits
        }

        /// <summary>
        /// Saves, then continues to the parents' antecedents screen.
        /// </summary>
        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesNiños(1);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        /// <summary>
        /// Clears the form only after the user accepts the confirmation. Cancelling leaves every
        /// control unchanged.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.titulo = "Limpiar Pantalla";
            msj.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de la información del niño(a).");
            msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mostrarMessageBoxPersonalizadoAccionesLarga();
            if (msj.aceptar)
            {
                limpiarDatosEnPantalla();
            }
        }

        /// <summary>
        /// Resets the controls only; the shared Niño and the stored record stay as they are until
        /// the next save. The jurisdiction combo is not reset, so the current unit list remains
        /// bound. Focus returns to the weight box.
        /// </summary>
        private void limpiarDatosEnPantalla()
        {
            rbNoSeSabePesoNacer.IsChecked = false;
            rbNoSeSabeTallaNacer.IsChecked = false;
            txtPeso.Text = String.Empty;
            txtTallaNacer.Text = String.Empty;
            cmbMesesLecheMaterna.SelectedValue = -1;
            rbSiLentes.IsChecked = false;
            rbNoLentes.IsChecked = false;
            cmbInfeccionesOido.SelectedValue = -1;
            cmbPreguntas.SelectedValue = -1;
            cmbDeformidad.SelectedValue = -1;
            cmbVolumen.SelectedValue = -1;
            cmbUnidadSalud.SelectedValue = -1;
            txtPeso.Focus();
        }

        /// <summary>
        /// Saves, then leaves by role through salirRegistro.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesNiños(2);
        }

        /// <summary>
        /// Discards the capture after confirmation. Both roles reset the shared Niño here. The
        /// docente role closes this window and opens the jurisdiction menu, while the medico role
        /// hides it and opens the diagnosis submenu.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.titulo = "Cerrar Pantalla";
            if (esc.esDocente == true)
            {
                msj.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de información del niño(a).");
                msj.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoAccionesLarga();
                if (msj.aceptar)
                {
                    Niño.reset();
                    this.Close();
                    menu_jurisdiccion menu = new menu_jurisdiccion();
                    menu.ShowDialog();
                }
            }
            else if (esc.esMedico == true)
            {
                msj.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda de seguimiento.");
                msj.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoAccionesLarga();
                if (msj.aceptar)
                {
                    Niño.reset();
                    this.Hide();
                    submenu_dx_atencion dx = new submenu_dx_atencion();
                    dx.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Moves to the next screen without saving; any unsaved changes on this form are not
        /// written to Niño.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            siguientePagina();
        }

        /// <summary>
        /// Checking "no se sabe" empties the length box. Together with txtTallaNacer_LostFocus,
        /// which unchecks the radio for a valid value, this keeps the two choices from being set at
        /// the same time.
        /// </summary>
        private void rbNoSeSabeTallaNacer_Checked(object sender, RoutedEventArgs e)
        {
            if (rbNoSeSabeTallaNacer.IsChecked == true)
            {
                txtTallaNacer.Text = String.Empty;
            }
        }

        /// <summary>
        /// Counterpart for weight: checking "no se sabe" clears txtPeso, so regresaPeso returns -2.
        /// </summary>
        private void rbNoSeSabePesoNacer_Checked(object sender, RoutedEventArgs e)
        {
            if (rbNoSeSabePesoNacer.IsChecked == true)
            {
                txtPeso.Text = String.Empty;
            }
        }

        /// <summary>
        /// Each change of jurisdiction rebuilds the unit list for that jurisdiction. Because the
        /// items source is replaced, any previously selected unit is dropped.
        /// </summary>
        private void cmbJurisdiccion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbJurisdiccion.SelectedValue != null)
            {
                obtenerUnidadMedicasJur(Int32.Parse(cmbJurisdiccion.SelectedValue.ToString()));
            }
        }

        /// <summary>
        /// Same as obtieneUnidadMedicasReferencia, but the query is filtered by the jurisdiction
        /// key v. It likewise needs at least one returned row to copy into the appended "No sabe /
        /// No recuerda" item.
        /// </summary>
        private void obtenerUnidadMedicasJur(int v)
        {
            bsnNiño bsn = new bsnNiño();
            DataTable dt = bsn.obtieneUnidadSaludReferencia(v);

            DataRow dr = dt.NewRow();
            dr["cveEntidad"] = Int16.Parse(dt.Rows[0]["cveEntidad"].ToString());
            dr["cveJurisdiccion"] = Int16.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
            dr["clues"] = "2";
            dr["campo"] = "No sabe / No recuerda";
            dt.Rows.Add(dr);

            cmbUnidadSalud.ItemsSource = dt.DefaultView;
            cmbUnidadSalud.DisplayMemberPath = "campo";
            cmbUnidadSalud.SelectedValuePath = "clues";
        }
    }
}
