/*
 * Drives a WPF data-entry window that captures a pupil's identity, schooling and consent data,
 * builds a CURP-style key from the typed names, birth date, sex and birth-state code, and saves or
 * updates the record through bsnNiño. State is shared through the Niño, Escuela,
 * MensajePersonalizado and Homonimo singletons. The constructor fills the combos and reloads a
 * pupil when Niño already holds a key. LostFocus and Checked handlers normalize input and fill
 * txtCURP once all its parts are present. The save buttons validate, insert or update, then open
 * the tutor window, a fresh copy of this window, or the jurisdiction menu. Message boxes are
 * driven by filling the shared MensajePersonalizado before a modal dialog opens.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Data;
using System.Security.Cryptography;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Text.RegularExpressions;
using CURPLib;
using utileriaFechas;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for registro_niño.xaml
    /// </summary>
    public partial class registro_niño : Window
    {
        /// <summary>
        /// Win32 system-menu command identifier for Close; Window_Loaded deletes this item so the
        /// title-bar close button is unavailable and the window is left through its own buttons.
        /// </summary>
        const UInt32 SC_CLOSE = 0xF060;
        /// <summary>
        /// Shared school and user data from the Escuela singleton; the constructor copies the user
        /// and school names from it into the header labels.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Captured once at construction; the constructor and dpFecCaptura_LostFocus read it, while
        /// grabarNiño, buscarNiños and btnSiguiente_Click fetch Niño.getInstance() again at call
        /// time.
        /// </summary>
        Niño niño = Niño.getInstance();

        /// <summary>
        /// Returns the handle of the window's system menu; revert false asks for the current menu,
        /// which DeleteMenu then edits in place.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// Removes a system-menu item; it is called with flags 0, which selects the item by command
        /// identifier (SC_CLOSE) rather than by position.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);

        /// <summary>
        /// Builds the form in a fixed order: combos get their data sources before any SelectedValue
        /// is assigned, and cmbNivelEscolar is set to 12 before cargarComboGradoEscolar because the
        /// grade list is chosen from the level's value. When the shared Niño already carries a key,
        /// for example after a pick in the search results, the pupil is reloaded, the form locked
        /// if synchronized, and the data group boxes enabled.
        /// </summary>
        public registro_niño()
        {
            InitializeComponent();
            // Age is derived from the birth date by dPFecNacimiento_LostFocus and cargaRegistro,
            // so this box is not typed into.
            txtEdad.IsEnabled = false;
            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;
            // Capture date defaults to today in dd/MM/yyyy, the same layout dpFecCaptura_LostFocus
            // hands to operacionesFechas.
            dpFecCaptura.Text = DateTime.Now.ToString("dd/MM/yyyy");
            obtieneInstitucion(cmbInstitucion);
            obtieneEntidad(cmbEntidad);
            obtieneNivelEscolar(cmbNivelEscolar);
            obtieneGrupoEscolar(cmbGrupo);
            // Level is fixed to the value 12 and the combo disabled, so cargarComboGradoEscolar
            // loads the parameterless grade list.
            cmbNivelEscolar.SelectedValue = 12;
            cmbNivelEscolar.IsEnabled = false;
            cargarComboGradoEscolar();
            // A key on the shared Niño means an existing pupil to show; an empty key leaves the
            // blank form.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                DataTable dt = new bsnNiño().obtenerDatosNiño(niño);
                // A null table clears the form and resets Niño; a table with zero rows leaves the
                // form as built, without a reset.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        cargaRegistro(dt);
                        // Marks the pupil as stored so grabarNiño takes the update branch instead
                        // of inserting again.
                        niño.existeNiño = true;
                        // Passing 2 enables btnLimpiar and both data group boxes.
                        habilitaDeshabilitaBotones(true, 2);
                        sincronizacion();
                    }
                }
                else
                {
                    limpiarPantalla();
                }
            }
        }

        /// <summary>
        /// Asks bsnNiño for the pupil's sync status; any value above 1 disables the identity and
        /// schooling fields, so later edits through this form leave them as loaded. limpiarPantalla
        /// skips disabled controls, so these values also survive Limpiar. Statuses of 1 or less
        /// leave everything editable.
        /// </summary>
        private void sincronizacion()
        {
            if (new bsnNiño().verificarEstatusSincronizacion(niño) > 1)
            {
                cmbEntidad.IsEnabled = false;
                dPFecNacimiento.IsEnabled = false;
                rbHombre.IsEnabled = false;
                rbMujer.IsEnabled = false;
                txtEdad.IsEnabled = false;
                txtNombre.IsEnabled = false;
                txtPaterno.IsEnabled = false;
                txtMaterno.IsEnabled = false;
                txtCURP.IsEnabled = false;
                cmbNivelEscolar.IsEnabled = false;
                cmbGradoEscolar.IsEnabled = false;
                cmbGrupo.IsEnabled = false;
            }
        }

        /// <summary>
        /// Binds the group combo to the table's default view: rows show "descripcion" and
        /// SelectedValue yields "cveGrupo". The other obtiene... methods follow the same pattern,
        /// and the save code treats a value of 0 or less as no selection.
        /// </summary>
        private void obtieneGrupoEscolar(ComboBox cmbGrupo)
        {
            DataTable dt = new bsnNiño().obtenerGrupoEscolar();
            cmbGrupo.ItemsSource = dt.DefaultView;
            cmbGrupo.DisplayMemberPath = "descripcion";
            cmbGrupo.SelectedValuePath = "cveGrupo";
        }

        /// <summary>
        /// PreviewTextInput fires before the character reaches the box, so setting Handled to true
        /// drops it. Convert.ToChar expects e.Text to hold exactly one character.
        /// </summary>
        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            // Allows only ASCII letters (65-90, 97-122) and the codes 209 ('Ñ') and 241 ('ñ').
            // Spaces typed from the keyboard are not text input events and are not filtered here.
            if ((valor >= 65 && valor <= 90) || (valor >= 97 && valor <= 122) || (valor == 209) || (valor == 241))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same filter as txtNombre: only ASCII letters plus Ñ and ñ get through to the paternal
        /// surname.
        /// </summary>
        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((valor >= 65 && valor <= 90) || (valor >= 97 && valor <= 122) || (valor == 209) || (valor == 241))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same letter filter for the maternal surname; a blank box is turned into "X" later by
        /// txtMaterno_LostFocus.
        /// </summary>
        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((valor >= 65 && valor <= 90) || (valor >= 97 && valor <= 122) || (valor == 209) || (valor == 241))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Digits only (ASCII 48–57); range and length checks happen in txtEdad_LostFocus.
        /// </summary>
        private void txtEdad_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            if (((valor >= 48 && valor <= 57)))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Runs after the window has a native handle, which WindowInteropHelper needs to find the
        /// system menu; in the constructor the handle does not exist yet. The capture date picker's
        /// calendar is limited to the last 15 days up to today, the same span
        /// dpFecCaptura_LostFocus enforces for new pupils.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            var menu = GetSystemMenu(hwnd, false);
            DeleteMenu(menu, SC_CLOSE, 0);
            dpFecCaptura.Focus();
            dpFecCaptura.DisplayDateEnd = DateTime.Now;
            dpFecCaptura.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        private void dPFecNacimiento_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Fills the birth-state combo; its SelectedValue (cveEntidad) feeds generaClaveEntidad, so
        /// values 1 to 33 put a state code in the CURP and any other number puts none.
        /// </summary>
        private void obtieneEntidad(ComboBox cmb)
        {
            DataTable dt = new bsnNiño().obtieneEntidad();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveEntidad";
        }

        /// <summary>
        /// Institution combo; cmbInstitucion_SelectionChanged enables or clears the
        /// affiliation-number box depending on the chosen value.
        /// </summary>
        private void obtieneInstitucion(ComboBox cmbInstitucion)
        {
            DataTable dt = new bsnNiño().obtenerInstitucion();
            cmbInstitucion.ItemsSource = dt.DefaultView;
            cmbInstitucion.DisplayMemberPath = "descripcion";
            cmbInstitucion.SelectedValuePath = "cveInstitucion";
        }

        private void obtieneGradoEscolar(ComboBox cmbGradoEscolar)
        {
            DataTable dt = new bsnNiño().obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = dt.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }

        /// <summary>
        /// Level combo; SelectedValuePath "cveNivelEscolar" supplies the string that
        /// cargarComboGradoEscolar compares with "2", "3" and "12".
        /// </summary>
        private void obtieneNivelEscolar(ComboBox cmbNivelEscolar)
        {
            DataTable dt = new bsnNiño().obtenerNivelEscolar();
            cmbNivelEscolar.ItemsSource = dt.DefaultView;
            cmbNivelEscolar.DisplayMemberPath = "descripcion";
            cmbNivelEscolar.SelectedValuePath = "cveNivelEscolar";
        }

        /// <summary>
        /// Checks a typed age. The class [0-99] holds only the digits 0 to 9, so the pattern
        /// accepts one or two digits; anything else clears the box silently. An age outside 5 to 19
        /// shows the message, clears both age and birth date, and sends focus back to the birth
        /// date. Example: "4" matches the pattern, 4 is below 5, so the dialog appears and both
        /// fields are emptied.
        /// </summary>
        private void txtEdad_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clears the shared message first, since the dialog text is built with Append and
            // would otherwise carry earlier text.
            MensajePersonalizado.reset();
            string patron = @"^[0-99]{1,2}$";
            Regex expresion = new Regex(patron);
            if (!expresion.IsMatch(txtEdad.Text.Trim()))
            {
                txtEdad.Text = string.Empty;
                return;
            }
            
            if (!String.IsNullOrEmpty(txtEdad.Text))
            {
                short edad = Convert.ToInt16(txtEdad.Text);
                if (edad < 5 || edad > 19)
                {
                    MensajePersonalizado mp_ = MensajePersonalizado.getInstance();
                    mp_.titulo = "Fecha inválida";
                    mp_.operador.Append("Esta valoración aplica sólo para niños(as) mayores de 4 años y menor a 20 años.\rPor favor revisa la fecha de nacimiento.");
                    mp_.educacion.Append("Para las personas mayores de 19 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 4 años y menores de 20 años.");
                    mp_.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    dPFecNacimiento.Text = String.Empty;
                    txtEdad.Text = string.Empty;
                    // Focus is queued with BeginInvoke so it runs after the current focus change
                    // finishes; calling Focus directly inside LostFocus would compete with the
                    // control that is receiving focus.
                    dPFecNacimiento.Dispatcher.BeginInvoke(new Action(() => { dPFecNacimiento.Focus(); }));
                    // loadFec sets the picker's placeholder back to "fecha" after its text has
                    // been cleared.
                    loadFec(dPFecNacimiento);
                }
            }
        }


        /// <summary>
        /// Normalizes the given name: text that fails the pattern is wiped; otherwise uppercase Á,
        /// É, Í, Ó, Ú and Ü become plain A, E, I, O, U and the text is trimmed. Lowercase accented
        /// letters stay as typed. The CURP is built only while txtCURP is empty, so a CURP already
        /// shown is not recomputed when the name changes later.
        /// </summary>
        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            // Accepts ASCII letters, the U+00C0–U+01FF block of accented letters, spaces and the
            // punctuation listed in the class, one or more of them and nothing else. An empty or
            // all-space entry fails and ends up empty.
            string patron = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex expresion = new Regex(patron);
            if (!expresion.IsMatch(txtNombre.Text.Trim()))
                txtNombre.Text = string.Empty;
            else
                txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            // Trimming after the replacements removes outer spaces before generaCURP takes the
            // first character with Substring(0,1).
            txtNombre.Text = txtNombre.Text.Trim();

            if (String.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Same normalization as txtNombre_LostFocus for the paternal surname; generaCURP later
        /// takes its first one or two letters.
        /// </summary>
        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            string patron = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex expresion = new Regex(patron);
            if (!expresion.IsMatch(txtPaterno.Text.Trim()))
                txtPaterno.Text = string.Empty;
            else
                txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtPaterno.Text = txtPaterno.Text.Trim();

            if (String.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Same as the other name handlers, except that a blank maternal surname is first replaced
        /// by "X". Example: left blank, it becomes "X", passes the pattern, and generaCURP turns it
        /// into "XX"; a box left blank this way passes the required-field check in
        /// validaCamposRegistro once it has lost focus.
        /// </summary>
        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            txtMaterno.Text = String.IsNullOrEmpty(txtMaterno.Text) ? "X" : txtMaterno.Text;
            string patron = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex expresion = new Regex(patron);
            if (!expresion.IsMatch(txtMaterno.Text.Trim()))
                txtMaterno.Text = string.Empty;
            else
                txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtMaterno.Text = txtMaterno.Text.Trim();

            if (String.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Validates the birth date: when the operacionesFechas helper does not report it as later
        /// than today, the age must be 5 to 19, and then txtEdad is filled and, if txtCURP is
        /// empty, the CURP built. Any other outcome shows a message, clears date and age, and
        /// queues focus back. An empty picker only clears the age and restores the placeholder.
        /// verificarCancelar runs on every path.
        /// </summary>
        private void dPFecNacimiento_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado mp_ = MensajePersonalizado.getInstance();
            if (!string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                // Today is formatted as dd/MM/yyyy to match the "DD/MM/AAAA" format tag given to
                // the helper.
                if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dPFecNacimiento.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                {
                    DateTime today = DateTime.Today;
                    DateTime a = Convert.ToDateTime(dPFecNacimiento.Text);
                    // Whole years: subtract the years, then one more if this year's birthday is
                    // still ahead. Example: born in August of year Y and today in May of year Y+9,
                    // age starts at 9; the birth date is after today minus 9 years, so age becomes
                    // 8.
                    int age = today.Year - a.Year;
                    if (a > today.AddYears(-age)) age--;

                    // Accepts 5 to 19 years, the same range txtEdad_LostFocus and calculaEdad use.
                    if (age >= 5 && age < 20)
                    {
                        txtEdad.Text = age.ToString();
                        if (string.IsNullOrEmpty(txtCURP.Text))
                        {
                            txtCURP.Text = generaCURP();
                        }
                    }
                    else
                    {
                        MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                        mp_a.titulo = "Fecha de nacimiento inválida";
                        mp_a.operador.Append("DORTANOR Escolares está dirigido a niñas(os) mayores de 4 años y menores de 20 años. Por favor revisa la fecha de nacimiento.");
                        mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        dPFecNacimiento.Text = String.Empty;
                        txtEdad.Text = string.Empty;
                        dPFecNacimiento.Dispatcher.BeginInvoke(new Action(() => { dPFecNacimiento.Focus(); }));
                        loadFec(dPFecNacimiento);
                    }

                }
                else
                {
                    MensajePersonalizado mp_b = MensajePersonalizado.getInstance();
                    mp_b.titulo = "Fecha inválida";
                    mp_b.operador.Append("La fecha de nacimiento del niño es igual o mayor a la fecha de hoy. Por favor verifique e ingrese nuevamente una fecha de nacimiento válida.");
                    mp_b.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    dPFecNacimiento.Text = String.Empty;
                    txtEdad.Text = string.Empty;
                    dPFecNacimiento.Dispatcher.BeginInvoke(new Action(() => { dPFecNacimiento.Focus(); }));
                    loadFec(dPFecNacimiento);
                }
            }
            else
            {
                dPFecNacimiento.Text = String.Empty;
                txtEdad.Text = string.Empty;
                loadFec(dPFecNacimiento);
            }
            verificarCancelar();
        }

        /// <summary>
        /// Opens the long modal dialog; callers fill the shared MensajePersonalizado (titulo,
        /// operador, educacion, perfil) beforehand, and ShowDialog blocks until it closes.
        /// </summary>
        private void mostrarMessageBoxPersonalizado() {
            MessageBoxDortanor mb = new MessageBoxDortanor();
            mb.ShowDialog();
        }

        /// <summary>
        /// Builds the CURP once both surnames, the given name, the birth date, a birth state and a
        /// sex are present; otherwise returns an empty string. Names are cleaned, padded and their
        /// punctuation and Ñ turned into X, bsnNiño.construyeCURP assembles the key, and the result
        /// is patched: the second letter may become X, PalabrasIncovenientes may replace the first
        /// four letters, and a key longer than 18 is rebuilt by verificaErrorCURP. Any exception is
        /// caught and the value cURP held at that moment is returned.
        /// </summary>
        private string generaCURP() {
            string cURP = string.Empty;
            try {
                // cmbEntidad.SelectedValue.ToString() throws when no state is selected; the catch
                // then returns the empty string, so no CURP appears until a state is chosen.
                if (!string.IsNullOrEmpty(txtPaterno.Text) && !string.IsNullOrEmpty(txtMaterno.Text)
                    && !string.IsNullOrEmpty(txtNombre.Text) && !string.IsNullOrEmpty(dPFecNacimiento.Text) && !string.IsNullOrEmpty(cmbEntidad.SelectedValue.ToString()))
                {
                    // quitar MA DE LOS del nombre
                    string nombre = txtNombre.Text.Replace("MA. DE LOS", "");
                    // Longer forms are removed first; if "MA " were stripped first, "MA DE LOS
                    // ANGELES" would leave "DE LOS ANGELES". In this order it becomes " ANGELES"
                    // after the second Replace and "ANGELES" after Trim. Replace removes matches
                    // anywhere in the name, not only at its start.
                    string nombreNuevo = nombre.Replace("MA DE LOS", "");
                    string nombreNuevo_ = nombreNuevo.Replace("MA DE", "");
                    string nombreNuevo_2 = nombreNuevo_.Replace("MA ", "");
                    string nombreLimpio = nombreNuevo_2.Trim();

                    // A leading Ñ becomes X and the rest is kept; example "ÑUÑEZ" becomes "XUÑEZ"
                    // here and "XUXEZ" after the Ñ replacements below.
                    string paterno = txtPaterno.Text.Substring(0,1) == "Ñ" ? "X" + txtPaterno.Text.Substring(1, (txtPaterno.Text.Length - 1)) : txtPaterno.Text;
                    string materno = txtMaterno.Text.Substring(0,1) == "Ñ" ? "X" + txtMaterno.Text.Substring(1, (txtMaterno.Text.Length - 1)) : txtMaterno.Text;
                    // The length passed to Substring comes from the trimmed name; nombreLimpio is
                    // already trimmed, so it equals the remaining length.
                    string nombre_ = nombreLimpio.Substring(0,1) == "Ñ" ? "X" + nombreLimpio.Substring(1, (nombreLimpio.Trim().Length - 1)) : nombreLimpio;
                    // A two-letter surname gets an X appended, so "LI" becomes "LIX".
                    if (paterno.Length == 2)
                    {
                        paterno = paterno + "X";
                    }
                    if (materno.Length == 2)
                    {
                        materno = materno + "X";
                    }
                    // Three- or four-letter surnames ending in a vowel of either case also get an
                    // X; example "ROA" becomes "ROAX", while "RUIZ" stays.
                    if (paterno.Length == 3 || paterno.Length == 4)
                    {
                        if (terminarEnVocal(paterno))
                        {
                            paterno += "X";
                        }
                    }
                    if (materno.Length == 3 || materno.Length == 4)
                    {
                        if (terminarEnVocal(materno))
                        {
                            materno += "X";
                        }
                    }

                    // Slashes, hyphens, dots and any remaining Ñ become X, one Replace per
                    // character.
                    string paterno_final = paterno.Replace('/', 'X');
                    string paterno_final_ = paterno_final.Replace('-', 'X');
                    string paterno_final_2 = paterno_final_.Replace('.', 'X');
                    string paterno_final_3 = paterno_final_2.Replace("Ñ", "X");

                    string materno_final = materno.Replace('/', 'X');
                    string materno_final_ = materno_final.Replace('-', 'X');
                    string materno_final_2 = materno_final_.Replace('.', 'X');
                    string materno_final_3 = materno_final_2.Replace("Ñ", "X");
                    // A maternal surname that is just "X", as txtMaterno_LostFocus sets for a
                    // blank box, becomes "XX".
                    if (materno_final_3 == "X") materno_final_3 += "X";

                    string nombre_final = nombre_.Replace('/', 'X');
                    string nombre_final_ = nombre_final.Replace('-', 'X');
                    string nombre_final_2 = nombre_final_.Replace('.', 'X');
                    string nombre_final_3 = nombre_final_2.Replace("Ñ", "X");

                    // Counts the checked sex buttons; the CURP is built only when at least one is
                    // checked.
                    int selectedSexo = 0;
                    if (rbHombre.IsChecked == true)
                        selectedSexo++;
                    if(rbMujer.IsChecked == true)
                        selectedSexo++;
                    if (selectedSexo > 0)
                    {
                        // Given names exactly "MARIA" or "JOSE", in any case, are replaced by "XX"
                        // before being passed to construyeCURP.
                        nombre_final_3 = ((nombre_final_3.ToUpper() == "MARIA") || (nombre_final_3.ToUpper() == "JOSE") ? "XX" : nombre_final_3);
                        // The birth date is reformatted as yy/MM/dd, where each '/' in a .NET
                        // custom format becomes the current culture's date separator. The sex
                        // letter comes from generaSexo and the two-letter state code from
                        // generaClaveEntidad.
                        cURP = new bsnNiño().construyeCURP(paterno_final_3, materno_final_3, nombre_final_3, DateTime.Parse(dPFecNacimiento.Text).ToString("yy/MM/dd"), generaSexo(), generaClaveEntidad(cmbEntidad.SelectedValue.ToString()));

                        // Uses the raw paternal text: a slash in its second position puts X in the
                        // CURP's second position, keeping the first character and everything from
                        // index 2 on. A one-character surname makes Substring(1,1) throw, and the
                        // catch returns the CURP built so far without the later adjustments.
                        if (txtPaterno.Text.Substring(1,1) == "/")
                        {
                            string primeraPosicionCurp = cURP.Substring(0, 1);
                            string resto = cURP.Substring(2, cURP.Length - 2);
                            cURP = primeraPosicionCurp + "X" + resto;
                        }

                        string[] vocales = { "A", "E", "I", "O", "U" };

                        // Counts vowels in the cleaned paternal surname after its first letter;
                        // only uppercase A, E, I, O and U match.
                        string segundosCaracteres = paterno_final_3.Substring(1, paterno_final_3.Length - 1);
                        int cantVocales = 0;
                        for (int i = 0; i < segundosCaracteres.Length; i++)
                        {
                            string caracter = segundosCaracteres.Substring(i, 1);
                            if (caracter == "A" || caracter == "E" || caracter == "I" || caracter == "O" || caracter == "U")
                            {
                                cantVocales++;
                            }
                        }
                        // With no inner vowel, X replaces the second character and the others stay
                        // in place. Example: "BRXL050101..." becomes "B"+"X"+"XL"+"050101...",
                        // giving "BXXL050101...". The length stays the same.
                        if (cantVocales == 0)
                        {
                            string parteInicial = cURP.Substring(0, 1) + "X" + cURP.Substring(2, 2);
                            string resto = cURP.Substring(4, cURP.Length - 4);
                            cURP = parteInicial + resto;
                        }

                        // The lookup key is the first two characters of the raw paternal text plus
                        // the first of the maternal and of the given name. When
                        // PalabrasIncovenientes returns a replacement, it takes the place of the
                        // first four CURP characters and everything from index 4 on is kept.
                        string palabraInconveniente = new PalabrasIncovenientes().obtenerPalabraSustituida(txtPaterno.Text.Substring(0,2) + txtMaterno.Text.Substring(0, 1) + txtNombre.Text.Substring(0, 1));
                        if (!string.IsNullOrEmpty(palabraInconveniente))
                        {
                            cURP = palabraInconveniente + cURP.Substring(4, cURP.Length - 4);
                        }

                        // verificaErrorCURP reads 14 characters from index 5, so it needs at least
                        // 19; this check guarantees that length.
                        if (cURP.Length > 18)
                        {
                            cURP = verificaErrorCURP(cURP, paterno_final_3, materno_final_3, nombre_final_3);
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                _e.Message.ToString();
            }
            return cURP;
        }

        /// <summary>
        /// True when the string ends in a, e, i, o or u in either case; accented vowels do not
        /// count. generaCURP calls it only on three- and four-letter surnames.
        /// </summary>
        private bool terminarEnVocal(string p) {
            bool terminaEnVocal = false;
            if (p.EndsWith("A") || p.EndsWith("a") ||
                p.EndsWith("E") || p.EndsWith("e") ||
                p.EndsWith("I") || p.EndsWith("i") ||
                p.EndsWith("O") || p.EndsWith("o") ||
                p.EndsWith("U") || p.EndsWith("u"))
            {
                terminaEnVocal = true;
            }
            return terminaEnVocal;
        }

        /// <summary>
        /// Sex letter for construyeCURP: "H" when rbHombre is checked, "M" for rbMujer, "X" when
        /// neither is. generaCURP calls it only after confirming that one button is checked.
        /// </summary>
        private string generaSexo()
        {
            string cveSexo = string.Empty;
            if (rbHombre.IsChecked == true)
            {
                cveSexo = "H";
            }
            else if (rbMujer.IsChecked == true)
            {
                cveSexo = "M";
            }
            else
            {
                cveSexo = "X";
            }
            return cveSexo;
        }

        /// <summary>
        /// Maps the numeric birth-state key from cmbEntidad to a two-letter code, for example 9
        /// gives "DF" and 33 gives "NE". Values outside 1 to 33 return an empty string, and text
        /// that is not a number makes Convert.ToInt32 throw, which generaCURP's catch absorbs.
        /// </summary>
        private string generaClaveEntidad(string cveEntidad)
        {
            string claveEntidad = string.Empty;
            switch (Convert.ToInt32(cveEntidad))
            {
                case 1:
                    claveEntidad = "AS";
                    break;
                case 2:
                    claveEntidad = "BC";
                    break;
                case 3:
                    claveEntidad = "BS";
                    break;
                case 4:
                    claveEntidad = "CC";
                    break;
                case 5:
                    claveEntidad = "CL";
                    break;
                case 6:
                    claveEntidad = "CM";
                    break;
                case 7:
                    claveEntidad = "CS";
                    break;
                case 8:
                    claveEntidad = "CH";
                    break;
                case 9:
                    claveEntidad = "DF";
                    break;
                case 10:
                    claveEntidad = "DG";
                    break;
                case 11:
                    claveEntidad = "GT";
                    break;
                case 12:
                    claveEntidad = "GR";
                    break;
                case 13:
                    claveEntidad = "HG";
                    break;
                case 14:
                    claveEntidad = "JC";
                    break;
                case 15:
                    claveEntidad = "MC";
                    break;
                case 16:
                    claveEntidad = "MN";
                    break;
                case 17:
                    claveEntidad = "MS";
                    break;
                case 18:
                    claveEntidad = "NT";
                    break;
                case 19:
                    claveEntidad = "NL";
                    break;
                case 20:
                    claveEntidad = "OC";
                    break;
                case 21:
                    claveEntidad = "PL";
                    break;
                case 22:
                    claveEntidad = "QT";
                    break;
                case 23:
                    claveEntidad = "QR";
                    break;
                case 24:
                    claveEntidad = "SP";
                    break;
                case 25:
                    claveEntidad = "SL";
                    break;
                case 26:
                    claveEntidad = "SR";
                    break;
                case 27:
                    claveEntidad = "TC";
                    break;
                case 28:
                    claveEntidad = "TS";
                    break;
                case 29:
                    claveEntidad = "TL";
                    break;
                case 30:
                    claveEntidad = "VZ";
                    break;
                case 31:
                    claveEntidad = "YN";
                    break;
                case 32:
                    claveEntidad = "ZS";
                    break;
                case 33:
                    claveEntidad = "NE";
                    break;
            }
            return claveEntidad;
        }

        /// <summary>
        /// Rebuilds an overlong key from the first two letters of the cleaned paternal surname and
        /// the first letter of the maternal surname and of the given name, followed by 14
        /// characters starting at index 5. Example: a 19-character key loses its first five
        /// characters and gains four new letters, giving 4 + 14 = 18 characters; anything after
        /// index 18 is dropped.
        /// </summary>
        private string verificaErrorCURP(string curp, string paterno, string materno, string nombre){
            string letrasIniciales = string.Empty;
            string caracteresIniciales = curp.Substring(0, 5);
            letrasIniciales = paterno.Substring(0, 2) + materno.Substring(0, 1) + nombre.Substring(0, 1);
            return (letrasIniciales + curp.Substring(5, 14));
        }

        /// <summary>
        /// Reaches the DatePicker's private "_textBox" field and that text box's non-public
        /// "Watermark" property by reflection and sets the placeholder to "fecha". When either
        /// member is not found nothing changes, and exceptions are caught and ignored.
        /// </summary>
        private void loadFec(DatePicker dp) {
            try
            {
                FieldInfo f_textBox = dp.GetType().GetField("_textBox", BindingFlags.Instance | BindingFlags.NonPublic);
                if (f_textBox != null)
                {
                    DatePickerTextBox dpTxtBox = (DatePickerTextBox)f_textBox.GetValue(dp);
                    if (dpTxtBox != null)
                    {
                        PropertyInfo pinfo = dpTxtBox.GetType().GetProperty("Watermark", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (pinfo != null)
                        {
                            pinfo.SetValue(dpTxtBox, "fecha", null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// Enables Cerrar and Limpiar once the birth date, the given name or a surname holds text,
        /// or a sex button is checked. It only enables; emptying the fields does not disable the
        /// buttons again.
        /// </summary>
        private void verificarCancelar() {
            if (!(string.IsNullOrEmpty(dPFecNacimiento.Text) && string.IsNullOrEmpty(txtNombre.Text) && string.IsNullOrEmpty(txtPaterno.Text) && string.IsNullOrEmpty(txtMaterno.Text)) || rbHombre.IsChecked == true || rbMujer.IsChecked == true)
            {
                btnCancelarSalir.IsEnabled = true;
                btnLimpiar.IsEnabled = true;
            }
        }
        
        /// <summary>
        /// Checking a sex may complete the CURP inputs, so the key is built here while the box is
        /// still empty.
        /// </summary>
        private void rbHombre_Checked(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Same as rbHombre_Checked for the other sex button.
        /// </summary>
        private void rbMujer_Checked(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Type 1 means save and continue: after a successful save siguientePagina opens the tutor
        /// window or a blank form.
        /// </summary>
        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            grabarNiño(1);
        }

        /// <summary>
        /// Saves after validaCamposRegistro passes. An unsaved pupil is filled by llenarCamposNiño
        /// and inserted; a stored one is refilled by llenarCamposActualizacion and updated. tipo
        /// then picks the next screen: 1 goes to siguientePagina, 2 to salirRegistro, and any other
        /// value saves and stays. A save that returns false leaves the form open with no message
        /// from this method.
        /// </summary>
        private void grabarNiño(int tipo) {
            // Reads the current shared instance rather than the field captured at construction.
            Niño niño = Niño.getInstance();
            if (validaCamposRegistro())
            {
                // An empty key, or one not yet saved, means a new pupil. llenarCamposNiño assigns
                // the key and may discover a duplicate, and a duplicate skips the insert.
                if (string.IsNullOrEmpty(niño.cveNino) || !niño.existeNiño)
                {
                    llenarCamposNiño(niño, tipo);

                    // niñoExistente is set by llenarCamposNiño when a matching pupil is found;
                    // that pupil is then shown instead of being inserted.
                    if (!niño.niñoExistente)
                    {
                        // Status 1 is the value written for every newly inserted record.
                        niño.cveEstatusSync = 1;
                        // Formats now to whole seconds and parses it back, dropping fractions of a
                        // second; both steps use the current culture, whose date separator stands
                        // in for each '/'.
                        niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                        // && short-circuits: grabarRegistroEnR runs only after grabarRegistroNiño
                        // returns true, and the next screen opens only when both succeed.
                        if (new bsnNiño().grabarRegistroNiño(niño) && new bsnNiño().grabarRegistroEnR(niño))
                        {
                            niño.existeNiño = true;
                            if (tipo == 1) {
                                siguientePagina();
                            }
                            else if (tipo == 2)
                            {
                                salirRegistro();
                            }
                        }
                    }
                }
                else if (niño.existeNiño)
                {
                    niño.existeNiño = true;
                    llenarCamposActualizacion(niño);
                    // Status 10 from bsnNiño becomes 3 on update; every other status becomes 1.
                    if (new bsnNiño().verificarEstatusSincronizacion(niño) == 10)
                    {
                        niño.cveEstatusSync = 3;
                    }
                    else
                    {
                        niño.cveEstatusSync = 1;
                    }
                    niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                    
                    if (new bsnNiño().actualizarRegistroNiño(niño))
                    {
                        if (tipo == 1)
                        {
                            siguientePagina();
                        }
                        else if (tipo == 2)
                        {
                            salirRegistro();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type-2 exit: shows the partial-registration notice, clears the shared Niño, closes this
        /// window and opens a blank registro_niño modally. ShowDialog blocks, so this handler
        /// returns only after that new window closes.
        /// </summary>
        private void salirRegistro() {
            MensajePersonalizado mp_b = MensajePersonalizado.getInstance();
            mp_b.titulo = "Registro de información parcial";
            mp_b.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mp_b.operador.Append("Deberá de continuar con el registro del niño(a).");
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
            Niño.reset();
            this.Close();
            registro_niño rN = new registro_niño();
            rN.ShowDialog();
        }

        /// <summary>
        /// Copies the editable fields onto a stored pupil for actualizarRegistroNiño. Combo values
        /// of 0 or less become -1, and the radio pairs become 1, 0 or -1 through asignaCveRdBtn.
        /// Capture date, operator and key are left as loaded.
        /// </summary>
        private void llenarCamposActualizacion(Niño niño) {
            niño.nombre = txtNombre.Text;
            niño.aPaterno = txtPaterno.Text;
            niño.aMaterno = txtMaterno.Text;
            // DateTime.Parse reads the picker's text under the current culture.
            niño.fecNacimiento = DateTime.Parse(dPFecNacimiento.Text);
            niño.cveEntidadNacimiento = Convert.ToInt32(cmbEntidad.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbEntidad.SelectedValue);
            niño.cveAfiliacion = Convert.ToInt32(cmbInstitucion.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbInstitucion.SelectedValue);
            niño.numAfiliacion = txtNumAfiliacion.Text;
            // rbMujer is passed first, so a girl is stored as 1 and a boy as 0; cargaRegistro
            // reads the value back with the same button order.
            niño.cveSexo = asignaCveRdBtn(rbMujer, rbHombre);
            niño.BConsentimiento = asignaCveRdBtn(rbSiConsetimiento, rbNoConsetimiento);
            niño.curp = txtCURP.Text;
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            
            niño.cveNivelEscolar = Convert.ToInt32(cmbNivelEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbNivelEscolar.SelectedValue);
            niño.cveGradoEscolar = Convert.ToInt32(cmbGradoEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGradoEscolar.SelectedValue);
            niño.cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGrupo.SelectedValue);
        }

        /// <summary>
        /// With consent "Sí" checked, this window is hidden and the tutor window opens modally;
        /// otherwise the form is cleared, Niño reset, and a blank registro_niño opens modally. Hide
        /// keeps this window alive behind the new one.
        /// </summary>
        private void siguientePagina() {
            if (rbSiConsetimiento.IsChecked == true)
            {
                Hide();
                registro_tutor rT = new registro_tutor();
                rT.ShowDialog();
            }
            else {
                limpiarPantalla();
                Hide();
                registro_niño rN = new registro_niño();
                rN.ShowDialog();
            }
        }

        /// <summary>
        /// Fills a new pupil from the form, generates a key when the pupil is not yet stored, then
        /// asks bsnNiño whether a matching pupil already exists. On a match the user is told, the
        /// stored pupil's key and data replace the form, the form is locked if synchronized, and
        /// niñoExistente is set so grabarNiño skips the insert.
        /// </summary>
        private void llenarCamposNiño(Niño niño, int tipo)
        {
            Escuela esc = Escuela.getInstance();
            // The capture date is parsed, written out to seconds and parsed back; it comes from a
            // date-only picker text, so its time part is midnight.
            niño.fecCaptura = DateTime.ParseExact(DateTime.Parse(dpFecCaptura.Text).ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            niño.cveAfiliacion = Convert.ToInt32(cmbInstitucion.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbInstitucion.SelectedValue);
            niño.numAfiliacion = txtNumAfiliacion.Text;
            niño.cveEntidadNacimiento = Convert.ToInt32(cmbEntidad.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbEntidad.SelectedValue);
            niño.fecNacimiento = DateTime.Parse(dPFecNacimiento.Text);
            niño.cveSexo = asignaCveRdBtn(rbMujer, rbHombre);
            niño.nombre = txtNombre.Text;
            niño.aPaterno = txtPaterno.Text;
            niño.aMaterno = txtMaterno.Text;
            niño.curp = txtCURP.Text;
            niño.cveNivelEscolar = Convert.ToInt32(cmbNivelEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbNivelEscolar.SelectedValue);
            niño.cveGradoEscolar = Convert.ToInt32(cmbGradoEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGradoEscolar.SelectedValue);
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            
            niño.BConsentimiento = asignaCveRdBtn(rbSiConsetimiento, rbNoConsetimiento);
            // Records the operator key from the shared Escuela data.
            niño.cveOperador = esc.cveOperador;
            niño.cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGrupo.SelectedValue);
            // A key is generated only for pupils not yet stored, so an existing key is kept.
            if (!niño.existeNiño)
            {
                niño.cveNino = new bsnNiño().generaIdPaciente(niño);
            }
            
            // The message below describes the match as covering names, surnames, birth date and
            // state of birth; any count above zero is treated as a duplicate.
            int cExistenNiños = new bsnNiño().existePaciente_(niño);
            if (cExistenNiños > 0)
            {
                niño.cveNino = new bsnNiño().obtieneDatosNiñoExistente(niño);
                MensajePersonalizado.reset();
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Niño(a) registrado(a)";
                mp_a.operador.Append("En DORTANOR Escolares ya se encuentra registrado(a) un niño(a) con los nombres, apellidos, fecha y entidad de nacimiento que acabas de ingresar. ");
                mp_a.operador.Append("Se cargará la información del niño(a) registrado(a) previamente.");
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                DataTable dtNino_ = new bsnNiño().obtenerDatosNiñoExistente(niño);
                if (dtNino_ != null)
                {
                    if (dtNino_.Rows.Count > 0)
                    {
                        // The key is taken from the "cveNiño" column of the reloaded row,
                        // replacing the one from obtieneDatosNiñoExistente.
                        niño.cveNino = dtNino_.Rows[0]["cveNiño"].ToString();
                        cargaRegistro(dtNino_);
                        niño.existeNiño = true;
                        habilitaDeshabilitaBotones(true, 2);
                        sincronizacion();
                    }
                }
                // Set even when the reloaded table is null or empty, so grabarNiño skips the
                // insert for any found duplicate.
                niño.niñoExistente = true;
            }
        }

        private string generaRandomUltimoDigito(Niño niño)
        {
            string randomUltimoDigito = string.Empty;
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                Escuela esc = Escuela.getInstance();
                const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
                Random random = new Random();
                string temporal = new string(Enumerable.Repeat(chars, 1).Select(s => s[random.Next(s.Length)]).ToArray());
                string cadena = esc.cveEscuela + niño.nombre + niño.aPaterno + niño.fecNacimiento + temporal;
                HashAlgorithm hashAlgo = HashAlgorithm.Create("SHA-256");
                byte[] bytContraseña = Encoding.UTF8.GetBytes(cadena);
                byte[] bytHash = hashAlgo.ComputeHash(bytContraseña);
                randomUltimoDigito = Convert.ToBase64String(bytHash);
            }
            return randomUltimoDigito;
        }
        
        /// <summary>
        /// Sets btnLimpiar to habilitado; numCarga 2 also sets the pupil-data and consent group
        /// boxes, and any other value leaves them alone.
        /// </summary>
        private void habilitaDeshabilitaBotones(bool habilitado, int numCarga) {
            btnLimpiar.IsEnabled = habilitado;
            if (numCarga == 2)
            {
                gbDatosNiños.IsEnabled = habilitado;
                gbConsentimiento.IsEnabled = habilitado;
            }
        }

        /// <summary>
        /// Copies the first row of a pupil table into the form. Empty keys become "-1" so the
        /// combos show no choice. The birth date is set before calculaEdad, which reads it, and the
        /// level before cargarComboGradoEscolar, so the grade list matches the level before the
        /// grade is selected. The capture date is shown and locked.
        /// </summary>
        private void cargaRegistro(DataTable dt) {
             cmbInstitucion.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveAfiliacion"].ToString()) ? "-1" : dt.Rows[0]["cveAfiliacion"].ToString();
             txtNumAfiliacion.Text = dt.Rows[0]["numAfiliacion"].ToString();
            cmbEntidad.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveEntidadNacimiento"].ToString()) ? "-1" : dt.Rows[0]["cveEntidadNacimiento"].ToString();
            dPFecNacimiento.Text = dt.Rows[0]["fecNacimiento"].ToString();
            txtEdad.Text = calculaEdad();
            // cveSexo 1 checks rbMujer and 0 checks rbHombre, matching asignaCveRdBtn(rbMujer,
            // rbHombre) on save; -1 clears both.
            habilitaRbtn(rbMujer, rbHombre, Convert.ToInt32(dt.Rows[0]["cveSexo"].ToString()));
            txtNombre.Text = dt.Rows[0]["nombre"].ToString();
            txtPaterno.Text = dt.Rows[0]["aPaterno"].ToString();
            txtMaterno.Text = dt.Rows[0]["aMaterno"].ToString();
            txtCURP.Text = dt.Rows[0]["curp"].ToString();
            cmbNivelEscolar.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveNivelEscolar"].ToString()) ? "-1" : dt.Rows[0]["cveNivelEscolar"].ToString();
            cargarComboGradoEscolar();
            cmbGradoEscolar.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveGradoEscolar"].ToString()) ? "-1" : dt.Rows[0]["cveGradoEscolar"].ToString();
            cmbGrupo.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveGrupo"].ToString()) ? "-1" : dt.Rows[0]["cveGrupo"].ToString();
            habilitaRbtn(rbSiConsetimiento, rbNoConsetimiento, Convert.ToInt32(dt.Rows[0]["BConsentimiento"].ToString()));
            dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
            dpFecCaptura.IsEnabled = false; // Sólo lo deshabilito porque está preestablecido
        }

        /// <summary>
        /// Same whole-year calculation as dPFecNacimiento_LostFocus; returns the age as text when
        /// it is 5 to 19, otherwise an empty string.
        /// </summary>
        private string calculaEdad() {
            string anios = string.Empty;
            DateTime today = DateTime.Today;
            DateTime a = Convert.ToDateTime(dPFecNacimiento.Text);
            int age = today.Year - a.Year;
            if (a > today.AddYears(-age)) age--;
            if (age >= 5 && age < 20)
            {
                anios = age.ToString();
            }
            return anios;
        }
        
        /// <summary>
        /// 1 checks the first button, 0 the second, -1 neither; any other value leaves both as they
        /// were.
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

        private int recuperaEdad(TextBox txtEdad) {
            int edad = -1;
            if (!String.IsNullOrEmpty(txtEdad.Text))
            {
                if (Convert.ToInt32(txtEdad.Text) <= 110)
                {
                    edad = Convert.ToInt32(txtEdad.Text);
                }
            }
            return edad;
        }

        /// <summary>
        /// Inverse of habilitaRbtn: first button checked gives 1, second gives 0, neither gives -1.
        /// The first button wins if both are checked.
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
        /// Checks required fields in screen order and stops at the first gap, showing a short
        /// dialog, focusing the field and returning false. Combo checks rely on Convert.ToInt32
        /// returning 0 for a null SelectedValue, so no selection fails like -1. An empty CURP fails
        /// with focus only and no message. The affiliation number and group are not checked here.
        /// </summary>
        private bool validaCamposRegistro() 
        {
            // Resets the message before any branch appends to it.
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(dpFecCaptura.Text))
            {
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Campo requerido";
                mp_a.operador.Append("El campo “Fecha de captura” es obligatorio. Por favor ingrésalo.");
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecCaptura.Focus();
                return false;
            }
            if (Convert.ToInt32(cmbInstitucion.SelectedValue) <= 0)
            {
                MensajePersonalizado mp_b= MensajePersonalizado.getInstance();
                mp_b.titulo = "Campo requerido";
                mp_b.operador.Append("El campo “Institución de derechohabiencia o afiliación” es obligatorio. Por favor ingrésalo.");
                mp_b.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                cmbInstitucion.Focus();
                return false;
            }
            if (Convert.ToInt32(cmbEntidad.SelectedValue) <= 0)
            {
                MensajePersonalizado mp_c = MensajePersonalizado.getInstance();
                mp_c.titulo = "Campo requerido";
                mp_c.operador.Append("El campo “Entidad de nacimiento” es obligatorio. Por favor selecciona el estado de nacimiento del niño(a), por ejemplo: Chiapas, Ciudad de México, Sonora, etc. esto para garantizar que la identidad del niño(a) no está duplicada con la de alguien más.");
                mp_c.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                cmbEntidad.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                MensajePersonalizado mp_d = MensajePersonalizado.getInstance();
                mp_d.titulo = "Campo requerido";
                mp_d.operador.Append("El campo “Fecha de nacimiento” es obligatorio. Por favor ingresa la fecha de nacimiento del niño(a) en el formato dd/mm/aaaa, o bien selecciona su fecha de nacimiento usando el calendario.");
                mp_d.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                dPFecNacimiento.Focus();
                return false;
            }
            if (rbHombre.IsChecked == false && rbMujer.IsChecked == false)
            {
                MensajePersonalizado mp_e = MensajePersonalizado.getInstance();
                mp_e.titulo = "Campo requerido";
                mp_e.operador.Append("El campo “Sexo” es obligatorio. Por favor ingrésalo.");
                mp_e.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                rbHombre.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mp_e = MensajePersonalizado.getInstance();
                mp_e.titulo = "Campo requerido";
                mp_e.operador.Append("El campo “Nombre(s)” es obligatorio. Por favor ingrésalo.");
                mp_e.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                txtNombre.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mp_f = MensajePersonalizado.getInstance();
                mp_f.titulo = "Campo requerido";
                mp_f.operador.Append("El campo “Apellido Paterno” es obligatorio. Por favor ingrésalo.");
                mp_f.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                txtPaterno.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mp_g = MensajePersonalizado.getInstance();
                mp_g.titulo = "Campo requerido";
                mp_g.operador.Append("El campo “Apellido Materno” es obligatoria. Por favor ingrésalo.");
                mp_g.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                txtMaterno.Focus();
                return false;
            }
            if (Convert.ToInt32(cmbNivelEscolar.SelectedValue) <= 0)
            {
                MensajePersonalizado mp_h = MensajePersonalizado.getInstance();
                mp_h.titulo = "Campo requerido";
                mp_h.operador.Append("El campo “Nivel escolar” es obligatorio. Por favor ingrésalo.");
                mp_h.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                cmbNivelEscolar.Focus();
                return false;
            }
            if (Convert.ToInt32(cmbGradoEscolar.SelectedValue) <= 0)
            {
                MensajePersonalizado mp_i = MensajePersonalizado.getInstance();
                mp_i.titulo = "Campo requerido";
                mp_i.operador.Append("El campo “Grado escolar” es obligatorio. Por favor ingrésalo.");
                mp_i.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoCorto();
                cmbGradoEscolar.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtCURP.Text)) {
                txtCURP.Focus();
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Opens the short modal dialog variant with the shared message the caller filled.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
        }

        /// <summary>
        /// A newly chosen state may complete the CURP inputs; limpiarPantalla setting SelectedIndex
        /// to -1 raises this event with a null value, which is skipped.
        /// </summary>
        private void cmbEntidad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbEntidad.SelectedValue != null)
            {
                if (string.IsNullOrEmpty(txtCURP.Text))
                {
                    txtCURP.Text = generaCURP();
                }
            }
        }

        /// <summary>
        /// Clears the search-selection flag on Homonimo, asks for confirmation in the two-button
        /// dialog, and clears the form only when the user accepts.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            Homonimo hmn = Homonimo.getInstance();
            hmn.selecciono = false;
            MensajePersonalizado.reset();
            MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
            mp_a.titulo = "Limpiar Pantalla";
            mp_a.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el alta del niño.");
            mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp_a.aceptar)
            {
                limpiarPantalla();
            }
        }
        
        /// <summary>
        /// Two-button dialog; callers read aceptar on the shared message after it closes to learn
        /// the choice.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mb = new MessageBoxDortanorAcciones();
            mb.ShowDialog();
        }

        /// <summary>
        /// Clears only enabled controls, so fields locked by sincronizacion or a capture date
        /// locked by cargaRegistro keep their values. Combos are reset with SelectedValue -1,
        /// except the state combo, which uses SelectedIndex -1. Finally both save buttons are
        /// enabled, btnSiguiente disabled, and the shared Niño reset.
        /// </summary>
        private void limpiarPantalla() {
            if (dpFecCaptura.IsEnabled) {
                dpFecCaptura.Text = string.Empty;
            }
            if (cmbInstitucion.IsEnabled)
            {
                cmbInstitucion.SelectedValue = -1;
            }
            if (txtNumAfiliacion.IsEnabled) {
                txtNumAfiliacion.Text = string.Empty;
                txtNumAfiliacion.IsEnabled = true;
            }
            if (txtCURP.IsEnabled) {
                txtCURP.Text = string.Empty;
            }
            if (cmbEntidad.IsEnabled) {
                cmbEntidad.SelectedIndex = -1;
            }
            if (txtNombre.IsEnabled) {
                txtNombre.Text = string.Empty;
            }
            if (txtPaterno.IsEnabled) {
                txtPaterno.Text = string.Empty;
            }
            if (txtMaterno.IsEnabled) {
                txtMaterno.Text = string.Empty;
            }
            if (dPFecNacimiento.IsEnabled)
            {
                dPFecNacimiento.Text = string.Empty;
                txtEdad.Text = string.Empty;
            }
            if (rbHombre.IsEnabled)
            {
                rbHombre.IsChecked = false;
            }
            if (rbMujer.IsEnabled)
            {
                rbMujer.IsChecked = false;
            }
            if (cmbNivelEscolar.IsEnabled)
            {
                cmbNivelEscolar.SelectedValue = -1;
            }
            if (cmbGradoEscolar.IsEnabled)
            {
                cmbGradoEscolar.SelectedValue = -1;
            }
            if (rbSiConsetimiento.IsEnabled)
            {
                rbSiConsetimiento.IsChecked = false;
            }
            if (rbNoConsetimiento.IsEnabled)
            {
                rbNoConsetimiento.IsChecked = false;
            }
            btnSiguiente.IsEnabled = false;
            btnGrabarContinuar.IsEnabled = true;
            btnGrabarSalir.IsEnabled = true;
            Niño.reset();
        }

        /// <summary>
        /// Checks the capture date in order: it must parse, must not be before the fixed lower
        /// bound, must not be after today, and for a pupil not yet stored must not be more than 15
        /// days old. Each failure shows its message, clears the date and queues focus back. A
        /// stored pupil's capture date, loaded by cargaRegistro, skips the 15-day rule.
        /// </summary>
        private void dpFecCaptura_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(dpFecCaptura.Text))
            {
                if (esFechaValida(dpFecCaptura.Text)) {
                    if (!operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecCaptura.Text, "01/01/1900"))
                    {
                        if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecCaptura.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                                if (!niño.existeNiño)
                                {
                                    // The limit is today minus 15 days, formatted dd/MM/yyyy; the
                                    // picker's calendar shows the same span from Window_Loaded.
                                    if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecCaptura.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                    {
                                        MensajePersonalizado mp_d = MensajePersonalizado.getInstance();
                                        mp_d.titulo = "Fecha inválida";
                                        mp_d.operador.Append("La fecha de la captura no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                        mp_d.educacion.Append("La valoración nos otorga resultados inmediatos que nos pueden ayudar a mejorar tu salud y a prevenir enfermedades.\r¡Aprovéchalo!");
                                        mp_d.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                                        mostrarMessageBoxPersonalizado();
                                        dpFecCaptura.Text = String.Empty;
                                        dpFecCaptura.Dispatcher.BeginInvoke(new Action(() => { dpFecCaptura.Focus(); }));
                                    }
                                }
                        }
                        else
                        {
                            MensajePersonalizado mp_b = MensajePersonalizado.getInstance();
                            mp_b.titulo = "Fecha inválida";
                            mp_b.operador.Append("Estás ingresando una fecha de captura posterior a la fecha de hoy. Por favor revísalo.");
                            mp_b.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones futuras.");
                            mp_b.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                            mostrarMessageBoxPersonalizado();
                            dpFecCaptura.Text = String.Empty;
                            dpFecCaptura.Dispatcher.BeginInvoke(new Action(() => { dpFecCaptura.Focus(); }));
                        }
                    }
                    else
                    {
                        MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                        mp_a.titulo = "Fecha inválida";
                        mp_a.operador.Append("Estás ingresando una fecha de captura inválida. Por favor revísalo.");
                        mp_a.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones subsecuentes.");
                        mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        dpFecCaptura.Text = String.Empty;
                        dpFecCaptura.Dispatcher.BeginInvoke(new Action(() => { dpFecCaptura.Focus(); }));
                    }
                }else{
                    MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                    mp_a.titulo = "Fecha inválida";
                    mp_a.operador.Append("La fecha de captura está en un formato incorrecto. Por favor ingresa la fecha de captura en el formato dd/mm/aaaa, o selecciona su fecha de captura usando el calendario.");
                    mp_a.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones futuras.");
                    mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    dpFecCaptura.Text = String.Empty;
                    dpFecCaptura.Dispatcher.BeginInvoke(new Action(() => { dpFecCaptura.Focus(); }));
                }
            }
        }

        /// <summary>
        /// True when DateTime.Parse reads the text under the current culture; any exception, such
        /// as a malformed date, returns false.
        /// </summary>
        private bool esFechaValida(string text)
        {
            try
            {
                DateTime.Parse(text);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then on acceptance resets Niño, hides this window and opens the
        /// jurisdiction menu through paginaAnterior.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
            mp_a.titulo = "Cerrar Pantalla";
            mp_a.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del niño(a).");
            mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp_a.aceptar)
            {
                paginaAnterior();
            }
        }

        /// <summary>
        /// Runs the search without checking any field; buscarNiños uses whatever names are typed.
        /// </summary>
        private void btnBuscar_Click(object sender, RoutedEventArgs e)
        {
            buscarNiños();
        }

        /// <summary>
        /// Puts the trimmed name and surnames on the shared Niño, then calls buscarNiñoTotal with
        /// no arguments. With results, this window hides and resultadoBusqueda opens modally; if
        /// Homonimo.selecciono is still false when it closes, this window is shown again modally.
        /// With no rows, a short message is shown and the form stays.
        /// </summary>
        private void buscarNiños() {
            MensajePersonalizado.reset();
            Niño niño = Niño.getInstance();
            niño.nombre = txtNombre.Text.Trim();
            niño.aPaterno = txtPaterno.Text.Trim();
            niño.aMaterno = txtMaterno.Text.Trim();
            DataTable dt = new bsnNiño().buscarNiñoTotal();
            if (dt.Rows.Count > 0)
            {
                Hide();
                resultadoBusqueda rb = new resultadoBusqueda();
                rb.ShowDialog();
                Homonimo hmn = Homonimo.getInstance();
                if (!hmn.selecciono)
                {
                    ShowDialog();
                }
            }
            else
            {
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Niño(a) no existe";
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mp_a.operador.Append("No se tiene un registro de niños(as) con los datos que ingresaste. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
            }
        }

        /// <summary>
        /// Type 2: save, then salirRegistro shows a notice and opens a blank form.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            grabarNiño(2);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            paginaAnterior();
        }

        /// <summary>
        /// Clears the shared pupil, hides this window and opens menu_jurisdiccion modally; the call
        /// returns only when the menu closes.
        /// </summary>
        private void paginaAnterior() {
            Niño.reset();
            Hide();
            menu_jurisdiccion mT = new menu_jurisdiccion();
            mT.ShowDialog();
        }

        /// <summary>
        /// Moves on only when the shared pupil has a key, which a save or a reload provides.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            Niño niño = Niño.getInstance();
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                siguientePagina();
            }
        }

        /// <summary>
        /// Enables the affiliation-number box for any value above 0, then disables and clears it
        /// for 1, 88 and 99. Example: 5 leaves it enabled; 99 enables it and then disables it
        /// again. A null selection is ignored, and a value of 0 or less leaves the box as it was.
        /// </summary>
        private void cmbInstitucion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((cmbInstitucion.SelectedValue != null) && ((cmbInstitucion.SelectedValue) != null))
            {
                string selVal = cmbInstitucion.SelectedValue.ToString();
                if (Convert.ToInt32(selVal) > 0)
                {
                    txtNumAfiliacion.IsEnabled = true;
                }
                if ((Convert.ToInt32(selVal) == 1 || Convert.ToInt32(selVal) == 99) || Convert.ToInt32(selVal) == 88)
                {
                    txtNumAfiliacion.IsEnabled = false;
                    txtNumAfiliacion.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// When the box has text and the institution value is "7", fewer than 10 characters brings
        /// up a message and focus is queued back. An empty box opens a two-button prompt; accepting
        /// queues focus back so the number can be typed, cancelling moves on.
        /// </summary>
        private void txtNumAfiliacion_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtNumAfiliacion.Text))
            {
                string selVal = Convert.ToString(cmbInstitucion.SelectedValue);
                if (selVal == "7")
                {
                    if (txtNumAfiliacion.Text.Length < 10)
                    {
                        MensajePersonalizado.reset();
                        MensajePersonalizado mp_g = MensajePersonalizado.getInstance();
                        mp_g.titulo = "Valor inválido";
                        mp_g.operador.Append("El número de afiliación al Seguro Popular debe tener al menos 10 caracteres. Por favor captúralo de nuevo con toda la información.");
                        mp_g.educacion.Append("El número de afiliación al Seguro Popular es muy relevante para conocer si todas las personas que son afiliadas están siendo valoradas para detectar una enfermedad crónica.");
                        mp_g.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        txtNumAfiliacion.Dispatcher.BeginInvoke(new Action(() => { txtNumAfiliacion.Focus(); }));
                    }
                }
            }
            else
            {
                try
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp_d = MensajePersonalizado.getInstance();
                    mp_d.titulo = "DORTANOR Escolares";
                    mp_d.operador.Append("El número de afiliación no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del niño(a).");
                    mp_d.educacion.Append("El número de afiliación es muy relevante para conocer si todas las personas que son afiliadas están siendo valoradas para detectar una enfermedad crónica.");
                    mp_d.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizadoAcciones();
                    if (mp_d.aceptar)
                    {
                        txtNumAfiliacion.Text = string.Empty;
                        txtNumAfiliacion.Dispatcher.BeginInvoke(new Action(() => { txtNumAfiliacion.Focus(); }));
                    }
                }
                catch (Exception _e)
                {
                    _e.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Reloads the grade list each time the level changes.
        /// </summary>
        private void cmbNivelEscolar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cargarComboGradoEscolar();
        }

        /// <summary>
        /// Level "2" or "3" loads obtenerGradoEscolar(2); level "12" loads the parameterless list.
        /// Any other value, or a null selection, keeps whatever list the grade combo already has.
        /// </summary>
        private void cargarComboGradoEscolar() {
            if (cmbNivelEscolar.SelectedValue != null)
            {
                DataTable dt = null;
                string selVal = cmbNivelEscolar.SelectedValue.ToString();
                if (selVal == "2" || selVal == "3")
                {
                    dt = new bsnNiño().obtenerGradoEscolar(2);
                }
                else if (selVal == "12")
                {
                    dt = new bsnNiño().obtenerGradoEscolar();
                }
                if (dt != null)
                {
                    cmbGradoEscolar.ItemsSource = dt.DefaultView;
                    cmbGradoEscolar.DisplayMemberPath = "descripcion";
                    cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
                }
            }
        }

        /// <summary>
        /// Digits and the slash (ASCII 47–57) may be typed into the capture date; whether the text
        /// forms a valid date is checked in dpFecCaptura_LostFocus.
        /// </summary>
        private void dpFecCaptura_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            if (((valor >= 47 && valor <= 57)))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Search by given name: requires txtNombre, then runs the same buscarNiños search as
        /// btnBuscar.
        /// </summary>
        private void btnBuscarFiltroNombre_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Campo requerido para búsqueda";
                mp_a.operador.Append("El campo “Nombre(s)” es obligatorio para realizar una búsqueda por filtro de nombre(s). Por favor ingrésalo.");
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtNombre.Focus();
            }
            else {
                buscarNiños();
            }
        }

        /// <summary>
        /// Search by paternal surname: requires txtPaterno, then runs buscarNiños with all three
        /// name boxes as typed.
        /// </summary>
        private void btnBuscarFiltroPaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Campo requerido para búsqueda";
                mp_a.operador.Append("El campo “Apellido Paterno” es obligatorio para realizar una búsqueda por filtro de Apellido paterno. Por favor ingrésalo.");
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtPaterno.Focus();
            }
            else {
                buscarNiños();
            }
        }

        /// <summary>
        /// Search by maternal surname: requires txtMaterno, then runs buscarNiños with all three
        /// name boxes as typed.
        /// </summary>
        private void btnBuscarFiltroMaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mp_a = MensajePersonalizado.getInstance();
                mp_a.titulo = "Campo requerido para búsqueda";
                mp_a.operador.Append("El campo “Apellido Materno” es obligatoria para realizar una búsqueda por filtro de Apellido materno. Por favor ingrésalo.");
                mp_a.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtMaterno.Focus();
            }
            else {
                buscarNiños();
            }
        }

        /// <summary>
        /// Same digit-and-slash filter for the birth date; dPFecNacimiento_LostFocus validates the
        /// result.
        /// </summary>
        private void dPFecNacimiento_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int valor = Convert.ToInt32(Convert.ToChar(e.Text));
            if (((valor >= 47 && valor <= 57)))
                e.Handled = false;
            else
                e.Handled = true;
        }
        
    }
}
