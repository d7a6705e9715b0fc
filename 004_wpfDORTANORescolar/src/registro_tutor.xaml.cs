/*
 * Runs the form that registers or edits the guardian ("tutor") of the child currently held in the
 * shared Niño object, then saves it through bsnTutor. On open it fills the two combo boxes from
 * bsnNiño and, when the child already has a key and a stored guardian row, loads that row and
 * marks niño.existeTutor. Keystroke filters and LostFocus handlers clean each field as it is left,
 * and most of them rebuild the CURP text through generaCURP from the names, birth date, sex and
 * birth entity. All dialogs take their title and text from the MensajePersonalizado singleton,
 * which handlers reset and fill before showing a box, and confirm boxes report the choice back
 * through its aceptar flag. Saving validates required fields first, then either inserts a new
 * guardian (and links it to the child) or updates the existing one, and moves to the next screen
 * or back to the menu.
 */
using System;
using System.Linq;

using System.Media;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for registro_tutor.xaml
    /// </summary>
    public partial class registro_tutor : System.Windows.Window
    {

        /// <summary>
        /// Win32 call that returns the handle of this window's system menu; with revert set to
        /// false the menu can be changed in place.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, Boolean revert);


        /// <summary>
        /// Win32 call that removes an item from a menu; with flags 0 the position argument is read
        /// as a command identifier rather than an index.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern Boolean DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);
        /// <summary>
        /// Command identifier of the system-menu Close item, passed to DeleteMenu in Window_Loaded.
        /// </summary>
        private const UInt32 SC_CLOSE = 0xF060;

        /// <summary>
        /// Child being registered, taken from Niño.getInstance; the constructor reads its key and
        /// capture date, and saving writes the guardian into niño.objTutor and existeTutor.
        /// </summary>
        private Niño niño = Niño.getInstance();
        /// <summary>
        /// Session data from Escuela.getInstance, used for the labels at the top and for the
        /// operator key stored with the guardian.
        /// </summary>
        private Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Builds the window, binds both combo boxes, locks the age and capture-date fields and, if
        /// the child has a key and bsnTutor finds a row, loads it for editing.
        /// </summary>
        public registro_tutor()
        {
            InitializeComponent();
            txtEdad.IsEnabled = false;
            obtieneEntidad(cmbEntidad);
            obtieneRelacionNiño(cmbParentesco);
            dpFecCaptura.IsEnabled = false;
            // Shows the child's capture date until a stored guardian row replaces it in
            // cargarDatosTutor.
            dpFecCaptura.Text = niño.fecCaptura.ToString("dd/MM/yyyy");
            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;
            // A child without a key cannot have a stored guardian, so the database lookup is
            // skipped and the form starts empty.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                DataTable dt = new bsnTutor().obtenerDatosTutor(niño);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Setting this flag makes a later save go through the update path instead of
                    // inserting a second guardian.
                    niño.existeTutor = true;
                    cargarDatosTutor(dt);
                }
            }
        }

        /// <summary>
        /// Copies the first row of the guardian table into the controls; an empty entity or
        /// relationship key selects -1, leaving the combo with no matching item.
        /// </summary>
        private void cargarDatosTutor(DataTable dt)
        {
            // Choosing the entity raises cmbEntidad_SelectionChanged, which calls generaCURP; with
            // the names still empty it yields an empty string.
            cmbEntidad.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveEntidadNacimiento"].ToString()) ? "-1" : dt.Rows[0]["cveEntidadNacimiento"].ToString();
            // The birth date must be in the picker before the next line, because calcularEdad
            // reads it from dPFecNacimiento.Text.
            dPFecNacimiento.Text = dt.Rows[0]["fecNacimiento"].ToString();
            txtEdad.Text = calcularEdad();
            txtNombre.Text = dt.Rows[0]["nombre"].ToString();
            txtPaterno.Text = dt.Rows[0]["aPaterno"].ToString();
            txtMaterno.Text = dt.Rows[0]["aMaterno"].ToString();
            // Mujer is passed first, matching asignaCveRdBtn on save: 1 checks Mujer, 0 checks
            // Hombre, -1 clears both. An empty cveSexo makes Convert.ToInt32 throw
            // FormatException. Checking a button raises its Checked handler, which regenerates the
            // CURP from the fields set so far.
            habilitaRbtn(rbMujer, rbHombre, Convert.ToInt32(dt.Rows[0]["cveSexo"].ToString()));
            // Written after the sex is set so the stored CURP replaces the one regenerated by the
            // Checked handler above.
            txtCURP.Text = dt.Rows[0]["curp"].ToString();
            cmbParentesco.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveParentesco"].ToString()) ? "-1" : dt.Rows[0]["cveParentesco"].ToString();
            txtDireccionTutor.Text = dt.Rows[0]["direccion"].ToString();
            txtTelefonoRecados.Text = dt.Rows[0]["telefonoCasa"].ToString();
            txtTelefonoCelular.Text = dt.Rows[0]["telefonoCelular"].ToString();
            txtEmail.Text = dt.Rows[0]["email"].ToString();
            // The stored capture date is parsed with the current culture and shown again as
            // day/month/year.
            dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Returns the age in whole years from the birth date in the picker. Example: born 20 Oct
        /// 1980, today 15 Mar 2024 gives 2024 - 1980 = 44; today minus 44 years is 15 Mar 1980,
        /// earlier than the birth date, so the result drops to 43.
        /// </summary>
        private string calcularEdad()
        {
            string edad = string.Empty;
            DateTime hoy = DateTime.Today;
            // Convert.ToDateTime parses with the current culture and throws on empty or unreadable
            // text.
            DateTime fNacimiento = Convert.ToDateTime(dPFecNacimiento.Text);
            int edadCalculada = hoy.Year - fNacimiento.Year;
            if (fNacimiento > hoy.AddYears(-edadCalculada)) edadCalculada--;
            edad = edadCalculada.ToString();
            return edad;
        }

        /// <summary>
        /// Sets a pair of radio buttons from a stored code: 1 checks the first, 0 checks the
        /// second, -1 clears both; any other value leaves them as they were.
        /// </summary>
        private void habilitaRbtn(System.Windows.Controls.RadioButton rbSi, System.Windows.Controls.RadioButton rbNo, int valor)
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
        /// Lets through only ASCII letters, Ñ (209) and ñ (241). Convert.ToChar throws if e.Text
        /// is longer than one character.
        /// </summary>
        private void txtNombre_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 65 && chr <= 90) || (chr >= 97 && chr <= 122) || (chr == 209) || chr == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same letter-only filter as txtNombre for the paternal surname; a space cannot be typed,
        /// although the LostFocus pattern would accept one.
        /// </summary>
        private void txtPaterno_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 65 && chr <= 90) || (chr >= 97 && chr <= 122) || (chr == 209) || chr == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same letter-only filter as txtNombre for the maternal surname.
        /// </summary>
        private void txtMaterno_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 65 && chr <= 90) || (chr >= 97 && chr <= 122) || (chr == 209) || chr == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 (codes 48 to 57); Convert.ToChar throws if more than
        /// one character arrives at once.
        /// </summary>
        private void txtTelefonoCelular_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 48 && chr <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-only filter as the mobile phone field.
        /// </summary>
        private void txtTelefonoRecados_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 48 && chr <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-only filter, for the age field that the constructor disables.
        /// </summary>
        private void txtEdad_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 48 && chr <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Removes Close from the window's system menu once the handle exists, which also greys the
        /// title-bar close button, so the window is left through its own buttons.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var helper = new System.Windows.Interop.WindowInteropHelper(this);
            var hwnd = helper.Handle;
            var hMenu = GetSystemMenu(hwnd, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// Clears the age unless it is one or two digits; a numeric age outside 20 to 100 shows the
        /// "Fecha inválida" box and empties both the birth date and the age.
        /// </summary>
        private void txtEdad_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // The class [0-99] is just the digits 0 to 9 plus a repeated 9, so with {1,2} the
            // pattern accepts one or two digits, which caps a valid entry at 99.
            string patt = "^[0-99]{1,2}$";
            Regex reg = new Regex(patt);

            if (!reg.IsMatch(txtEdad.Text.Trim()))
            {
                txtEdad.Text = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(txtEdad.Text))
                {
                    short edad = Convert.ToInt16(txtEdad.Text);
                    if (edad < 20 || edad > 100)
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Fecha inválida";
                        mp.operador.Append("Este registro aplica sólo para personas mayores de 19 años y menor a 101 años.\rPor favor revisa la fecha de nacimiento.");
                        mp.educacion.Append("Para las personas menores de 20 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 19 años y menores de 101 años.");
                        mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        dPFecNacimiento.Text = string.Empty;
                        txtEdad.Text = string.Empty;
                        // Focus is queued on the dispatcher so it runs after the current focus
                        // change ends, instead of being overridden by it inside LostFocus.
                        dPFecNacimiento.Dispatcher.BeginInvoke(new Action(delegate ()
                        {
                            dPFecNacimiento.Focus();
                        }));
                    }
                }
            }
        }

        #region LostFocus

        /// <summary>
        /// Empties the name if it holds anything other than letters, letters in U+00C0 to U+01FF,
        /// spaces and a few punctuation marks; otherwise removes the accent from uppercase Á, É, Í,
        /// Ó, Ú and Ü only, trims, and rebuilds the CURP.
        /// </summary>
        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            string patt = "^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex reg = new Regex(patt);

            // The pattern is tested on the trimmed text, so text made only of spaces fails and is
            // cleared.
            if (!reg.IsMatch(txtNombre.Text.Trim()))
            {
                txtNombre.Text = string.Empty;
            }
            else txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtNombre.Text = txtNombre.Text.Trim();
            txtCURP.Text = generaCURP();
            verificarCancelar();
        }

        /// <summary>
        /// Same cleaning as txtNombre_LostFocus, applied to the paternal surname.
        /// </summary>
        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            string patt = "^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex reg = new Regex(patt);

            if (!reg.IsMatch(txtPaterno.Text.Trim()))
            {
                txtPaterno.Text = string.Empty;
            }
            else txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtPaterno.Text = txtPaterno.Text.Trim();
            txtCURP.Text = generaCURP();
            verificarCancelar();
        }

        /// <summary>
        /// Same cleaning as txtNombre_LostFocus for the maternal surname, except that an empty
        /// field becomes "X" first, so leaving it blank still passes validation and feeds "X" into
        /// generaCURP.
        /// </summary>
        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            txtMaterno.Text = string.IsNullOrEmpty(txtMaterno.Text) ? "X" : txtMaterno.Text;
            string patt = "^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex reg = new Regex(patt);

            if (!reg.IsMatch(txtMaterno.Text.Trim()))
            {
                txtMaterno.Text = string.Empty;
            }
            else txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtMaterno.Text = txtMaterno.Text.Trim();
            txtCURP.Text = generaCURP();
            verificarCancelar();
        }

        /// <summary>
        /// Checks the typed birth date: a date that fechaMayorQue reports as later than today, or
        /// an age outside 20 to 100 inclusive, shows a dialog and empties date and age; a valid one
        /// fills the age and rebuilds the CURP.
        /// </summary>
        private void dPFecNacimiento_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            if (!string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                // The pattern string and today's date are both passed in day/month/year form for
                // fechaMayorQue to compare against the typed text.
                bool esMayor = utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dPFecNacimiento.Text, DateTime.Now.ToString("dd/MM/yyyy"));
                if (!esMayor)
                {
                    DateTime hoy = DateTime.Today;
                    DateTime fNacimiento = Convert.ToDateTime(dPFecNacimiento.Text);
                    // Same whole-year age calculation as calcularEdad, done inline on the parsed
                    // date.
                    int edadCalculada = hoy.Year - fNacimiento.Year;
                    if (fNacimiento > hoy.AddYears(-edadCalculada)) edadCalculada--;
                    if (edadCalculada >= 20 && edadCalculada <= 100)
                    {
                        txtEdad.Text = edadCalculada.ToString();
                        txtCURP.Text = generaCURP();
                    }
                    else
                    {
                        mp.titulo = "Fecha inválida";
                        mp.operador.Append("Este registro aplica sólo para personas mayores de 19 años y menor a 101 años.\rPor favor revisa la fecha de nacimiento.");
                        mp.educacion.Append("Para las personas menores de 20 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 19 años y menores de 101 años.");
                        mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        mostrarMessageBoxPersonalizado();
                        dPFecNacimiento.Text = string.Empty;
                        txtEdad.Text = string.Empty;
                        dPFecNacimiento.Dispatcher.BeginInvoke(new Action(delegate ()
                        {
                            dPFecNacimiento.Focus();
                        }));
                    }
                }
                else
                {
                    // Reached when fechaMayorQue returns true; the message tells the operator the
                    // date is today or later.
                    mp.titulo = "Fecha inválida";
                    mp.operador.Append("La fecha de nacimiento del tutor es igual o mayor a la fecha de hoy. Por favor verifique e ingrese nuevamente una fecha de nacimiento válida.");
                    mp.educacion.Append("La fecha de nacimiento es una variable requerida para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    dPFecNacimiento.Text = string.Empty;
                    txtEdad.Text = string.Empty;
                    dPFecNacimiento.Dispatcher.BeginInvoke(new Action(delegate ()
                    {
                        dPFecNacimiento.Focus();
                    }));
                }
            }
            else
            {
                // Empty input clears the age too, so it never shows a value for a date that is
                // gone.
                dPFecNacimiento.Text = string.Empty;
                txtEdad.Text = string.Empty;
            }
            // Runs on every path, so the Cancel and Clear buttons turn on as soon as any tracked
            // field has content.
            verificarCancelar();
        }

        /// <summary>
        /// An empty email is allowed here; a non-empty one that fails validacionEmail shows a
        /// dialog, is cleared and takes focus back.
        /// </summary>
        private void txtEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtEmail.Text))
            {
                if (!validacionEmail(txtEmail.Text))
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de Correo Electrónico";
                    mp.operador.Append("La información capturada en el campo de correo electrónico es inválido. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
                    mp.educacion.Append("El correo electrónico es un campo opcional pero importante ya que por este medio el tutor podrá recibir los resultados de su valoración.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    txtEmail.Text = string.Empty;
                    txtEmail.Dispatcher.BeginInvoke(new Action(delegate ()
                    {
                        txtEmail.Focus();
                    }));
                }
            }
        }

        /// <summary>
        /// Warns when a non-empty home or message phone is shorter than 10 characters; unlike the
        /// email case the text stays so the operator can finish typing.
        /// </summary>
        private void txtTelefonoRecados_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtTelefonoRecados.Text))
            {
                if (txtTelefonoRecados.Text.Length < 10)
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de teléfono de casa o recados";
                    mp.operador.Append("El número de teléfono de casa o para recados debe tener 10 caracteres, incluyendo el código o lada de la ciudad.");
                    mp.educacion.Append("El teléfono de casa o para recados es muy importante para localizar a la persona, mantener contacto y darle seguimiento a su diagnóstico.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    txtTelefonoRecados.Dispatcher.BeginInvoke(new Action(delegate ()
                    {
                        txtTelefonoRecados.Focus();
                    }));
                }
            }
        }


        /// <summary>
        /// Same length check as the home phone, applied to the mobile number.
        /// </summary>
        private void txtTelefonoCelular_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtTelefonoCelular.Text))
            {
                if (txtTelefonoCelular.Text.Length < 10)
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de teléfono celular";
                    mp.operador.Append("El número de teléfono celular debe tener 10 caracteres, incluyendo el código o lada de la ciudad.");
                    mp.educacion.Append("El teléfono celular es muy importante para localizar a la persona, mantener contacto y darle seguimiento a su diagnóstico.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                    txtTelefonoCelular.Dispatcher.BeginInvoke(new Action(delegate ()
                    {
                        txtTelefonoCelular.Focus();
                    }));
                }
            }
        }

        #endregion

        private bool validacionEmail(string email)
        {
            string patt = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (Regex.IsMatch(email, patt))
            {
                if (Regex.Replace(email, patt, String.Empty).Length == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the CURP text once surnames, name, birth date and entity are filled and a sex is
        /// chosen; otherwise it returns an empty string. Any exception inside, including Substring
        /// on too-short text or a null entity value, ends the method and returns whatever curp held
        /// at that point.
        /// </summary>
        private string generaCURP()
        {
            string curp = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(txtPaterno.Text) &&
                    !string.IsNullOrEmpty(txtMaterno.Text) &&
                    !string.IsNullOrEmpty(txtNombre.Text) &&
                    !string.IsNullOrEmpty(dPFecNacimiento.Text) &&
                    !string.IsNullOrEmpty(cmbEntidad.SelectedValue.ToString()))
                {
                    // Removes the Spanish "MA. DE LOS", "MA DE LOS", "MA DE" and "MA " sequences,
                    // case-sensitively and wherever they occur. Example: "MA DE LOS ANGELES"
                    // becomes " ANGELES", then "ANGELES" after Trim.
                    string nombreUpper = txtNombre.Text.Replace("MA. DE LOS", "");
                    nombreUpper = nombreUpper.Replace("MA DE LOS", "");
                    nombreUpper = nombreUpper.Replace("MA DE", "");
                    nombreUpper = nombreUpper.Replace("MA ", "");
                    nombreUpper = nombreUpper.Trim();

                    // A leading Ñ becomes X in each part; Ñ anywhere else is replaced further
                    // down.
                    string paterno = txtPaterno.Text.Substring(0, 1) == "Ñ" ? "X" + txtPaterno.Text.Substring(1, txtPaterno.Text.Length - 1) : txtPaterno.Text;
                    string materno = txtMaterno.Text.Substring(0, 1) == "Ñ" ? "X" + txtMaterno.Text.Substring(1, txtMaterno.Text.Length - 1) : txtMaterno.Text;
                    // If the name held only a removed sequence, such as "MA DE", nombreUpper is
                    // empty, Substring throws and the catch returns an empty CURP.
                    string nombre = nombreUpper.Substring(0, 1) == "Ñ" ? "X" + nombreUpper.Substring(1, nombreUpper.Trim().Length - 1) : nombreUpper;

                    // A two-letter surname is padded to three characters with X; a one-letter
                    // surname is left as is.
                    if (paterno.Length == 2)
                    {
                        paterno += "X";
                    }

                    if (materno.Length == 2)
                    {
                        materno += "X";
                    }

                    // Slash, hyphen, period and Ñ become X in each part before it is passed to
                    // construyeCURP.
                    string pAux = paterno.Replace('/', 'X');
                    string pAux2 = pAux.Replace('-', 'X');
                    string pAux3 = pAux2.Replace('.', 'X');
                    string pAux4 = pAux3.Replace("Ñ", "X");

                    string mAux = materno.Replace('/', 'X');
                    string mAux2 = mAux.Replace('-', 'X');
                    string mAux3 = mAux2.Replace('.', 'X');
                    string mAux4 = mAux3.Replace("Ñ", "X");
                    // A maternal surname reduced to a lone "X" (the value set for an empty field)
                    // is sent as "XX".
                    if (mAux4 == "X") mAux4 += "X";
                    
                    string nAux = nombre.Replace('/', 'X');
                    string nAux2 = nAux.Replace('-', 'X');
                    string nAux3 = nAux2.Replace('.', 'X');
                    string nAux4 = nAux3.Replace("Ñ", "X");

                    // Counts checked sex buttons; with neither checked no CURP is built.
                    int cont = 0;
                    cont += rbHombre.IsChecked == true ? 1 : 0;
                    cont += rbMujer.IsChecked == true ? 1 : 0;

                    if (cont > 0)
                    {
                        // A first name of exactly MARIA or JOSE, after the sequence removal above,
                        // is sent as "XX".
                        nAux4 = nAux4.ToUpper() == "MARIA" || nAux4.ToUpper() == "JOSE" ? "XX" : nAux4;
                        // The birth date goes as two-digit year, month and day, the sex as H or M
                        // from generaSexo, and the entity as the two-letter code from
                        // generaClaveEntidad.
                        curp = new bsnNiño().construyeCURP(pAux4, mAux4,
                                                nAux4,
                                                DateTime.Parse(dPFecNacimiento.Text).ToString("yy/MM/dd"),
                                                generaSexo(),
                                                generaClaveEntidad(cmbEntidad.SelectedValue.ToString()));

                        // When the typed paternal surname has "/" as its second character, the
                        // CURP's second character is forced to X. A one-letter surname makes
                        // Substring throw here.
                        if (txtPaterno.Text.Substring(1, 1) == "/")
                        {
                            string primerCaracter = curp.Substring(0, 1);
                            string resto = curp.Substring(2, curp.Length - 2);
                            curp = primerCaracter + "X" + resto;
                        }

                        string[] valores = { "A", "E", "I", "O", "U" };
                        // Holds the cleaned paternal surname after its first letter; only
                        // uppercase A, E, I, O and U are counted.
                        string apMternoContVocal = pAux4.Substring(1, pAux4.Length - 1);
                        int vocales = 0;
                        for (int i = 0; i < apMternoContVocal.Length; i++)
                        {
                            string unCaracter = apMternoContVocal.Substring(i, 1);
                            if (unCaracter == "A" || unCaracter == "E" || unCaracter == "I" || unCaracter == "O" || unCaracter == "U")
                            {
                                vocales++;
                            }
                        }
                        // When no internal vowel is found, an "X" replaces the second character
                        // and the others stay in place, keeping 18 characters. Example: "AB" +
                        // "CD…" becomes "AXCD…".
                        if (vocales == 0)
                        {
                            string first4Characters = curp.Substring(0, 1) + "X" + curp.Substring(2, 2);
                            string resto4Characters = curp.Substring(4, curp.Length - 4);
                            curp = first4Characters + resto4Characters;
                        }

                        // The lookup key comes from the raw field text: first two letters of the
                        // paternal surname, first of the maternal and first of the name. A
                        // non-empty result replaces the first four CURP characters, keeping the
                        // rest.
                        string palabraInc = new PalabrasIncovenientes().obtenerPalabraSustituida(txtPaterno.Text.Substring(0, 2) + txtMaterno.Text.Substring(0, 1) + txtNombre.Text.Substring(0, 1));
                        if (!string.IsNullOrEmpty(palabraInc))
                        {
                            curp = palabraInc + curp.Substring(4, curp.Length - 4);
                        }

                        // Anything longer than 18 characters is rebuilt by verificaErrorCURP to
                        // exactly 18.
                        if (curp.Length > 18)
                        {
                            curp = verificaErrorCURP(curp, pAux4, mAux4, nAux4);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
            return curp;
        }

        /// <summary>
        /// Returns H for Hombre, M for Mujer and X when neither is checked.
        /// </summary>
        private string generaSexo()
        {
            string sexo = string.Empty;
            if (rbHombre.IsChecked == true)
            {
                sexo = "H";
            }
            else if (rbMujer.IsChecked == true)
            {
                sexo = "M";
            }
            else
            {
                sexo = "X";
            }
            return sexo;
        }

        /// <summary>
        /// Maps the numeric entity key 1 to 33 to its two-letter code for the CURP. Any other
        /// number returns an empty string, and text that is not a number makes Convert.ToInt32
        /// throw FormatException, which generaCURP catches.
        /// </summary>
        private string generaClaveEntidad(string cveEntidad)
        {
            string cveEstado = string.Empty;
            switch (Convert.ToInt32(cveEntidad))
            {
                case 1: cveEstado = "AS"; break;
                case 2: cveEstado = "BC"; break;
                case 3: cveEstado = "BS"; break;
                case 4: cveEstado = "CC"; break;
                case 5: cveEstado = "CL"; break;
                case 6: cveEstado = "CM"; break;
                case 7: cveEstado = "CS"; break;
                case 8: cveEstado = "CH"; break;
                case 9: cveEstado = "DF"; break;
                case 10: cveEstado = "DG"; break;
                case 11: cveEstado = "GT"; break;
                case 12: cveEstado = "GR"; break;
                case 13: cveEstado = "HG"; break;
                case 14: cveEstado = "JC"; break;
                case 15: cveEstado = "MC"; break;
                case 16: cveEstado = "MN"; break;
                case 17: cveEstado = "MS"; break;
                case 18: cveEstado = "NT"; break;
                case 19: cveEstado = "NL"; break;
                case 20: cveEstado = "OC"; break;
                case 21: cveEstado = "PL"; break;
                case 22: cveEstado = "QT"; break;
                case 23: cveEstado = "QR"; break;
                case 24: cveEstado = "SP"; break;
                case 25: cveEstado = "SL"; break;
                case 26: cveEstado = "SR"; break;
                case 27: cveEstado = "TC"; break;
                case 28: cveEstado = "TS"; break;
                case 29: cveEstado = "TL"; break;
                case 30: cveEstado = "VZ"; break;
                case 31: cveEstado = "YN"; break;
                case 32: cveEstado = "ZS"; break;
                case 33: cveEstado = "NE"; break;
            }
            return cveEstado;
        }

        /// <summary>
        /// Rebuilds an over-long CURP as the first two letters of the paternal part, the first of
        /// the maternal and the first of the name, followed by the 14 characters starting at index
        /// 5. The result is always 4 + 14 = 18 characters; input shorter than 19 makes Substring
        /// throw.
        /// </summary>
        private string verificaErrorCURP(string curp, string paterno, string materno, string nombre)
        {
            string CURPCorrectaLetrasNoVocales = string.Empty;
            string cadena = curp.Substring(0, 5);
            CURPCorrectaLetrasNoVocales = paterno.Substring(0, 2) + materno.Substring(0, 1) + nombre.Substring(0, 1);
            return CURPCorrectaLetrasNoVocales + curp.Substring(5, 14);
        }

        /// <summary>
        /// Turns the Cancel and Clear buttons on when the birth date, any name field or a sex
        /// button has a value; this method only enables them.
        /// </summary>
        private void verificarCancelar()
        {
            if (!string.IsNullOrEmpty(dPFecNacimiento.Text) ||
                !string.IsNullOrEmpty(txtNombre.Text) ||
                !string.IsNullOrEmpty(txtPaterno.Text) ||
                !string.IsNullOrEmpty(txtMaterno.Text) ||
                rbHombre.IsChecked == true ||
                rbMujer.IsChecked == true)
            {
                btnCancelarSalir.IsEnabled = true;
                btnLimpiar.IsEnabled = true;
            }
        }

        /// <summary>
        /// Empties every field and selection. Setting the combos to -1 leaves them with no matching
        /// item, so cmbEntidad_SelectionChanged sees null and skips the CURP. Focus then goes back
        /// to the first field.
        /// </summary>
        private void limpiarDatosEnPantalla()
        {
            cmbEntidad.SelectedValue = -1;
            dPFecNacimiento.Text = string.Empty;
            txtEdad.Text = string.Empty;
            txtNombre.Text = string.Empty;
            txtPaterno.Text = string.Empty;
            txtMaterno.Text = string.Empty;
            rbHombre.IsChecked = false;
            rbMujer.IsChecked = false;
            txtCURP.Text = string.Empty;
            cmbParentesco.SelectedValue = -1;
            txtDireccionTutor.Text = string.Empty;
            txtTelefonoRecados.Text = string.Empty;
            txtTelefonoCelular.Text = string.Empty;
            txtEmail.Text = string.Empty;
            cmbEntidad.Focus();
        }

        /// <summary>
        /// Shows the short confirm dialog; it blocks until closed, and callers then read
        /// MensajePersonalizado.aceptar.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto ma = new MessageBoxDortanorAccionesCorto();
            ma.ShowDialog();
        }

        /// <summary>
        /// Shows the long confirm dialog; like the short one it blocks, and callers read aceptar
        /// afterwards.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            MessageBoxDortanorAcciones ma = new MessageBoxDortanorAcciones();
            ma.ShowDialog();
        }

        /// <summary>
        /// Shows the information-only dialog built from the current MensajePersonalizado contents.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor mm = new MessageBoxDortanor();
            mm.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation and, on Aceptar, hides this window and opens the child
        /// registration screen modally, so this window stays hidden, not closed.
        /// </summary>
        private void anteriorPagina()
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Regresar a la pantalla previa";
            mp.operador.Append("Has elegido regresar a la pantalla “Registro del niño(a)”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp.aceptar)
            {
                this.Hide();
                registro_niño registroTutor = new registro_niño();
                registroTutor.ShowDialog();
            }
        }

        /// <summary>
        /// Binds the entity combo to the table from bsnNiño: it shows the descripcion column, and
        /// SelectedValue returns cveEntidad.
        /// </summary>
        private void obtieneEntidad(System.Windows.Controls.ComboBox cmb)
        {
            System.Data.DataTable objTable = new bsnNiño().obtieneEntidad();
            cmb.ItemsSource = objTable.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveEntidad";
        }

        /// <summary>
        /// Binds the relationship combo the same way, with cveParentesco as the selected value.
        /// </summary>
        private void obtieneRelacionNiño(System.Windows.Controls.ComboBox cmb)
        {
            System.Data.DataTable objTable = new bsnNiño().obtieneRelacionNiño();
            cmb.ItemsSource = objTable.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveParentesco";
        }

        #region Eventos pantalla

        /// <summary>
        /// Choosing a sex completes one of the CURP inputs, so the CURP is rebuilt and the exit
        /// buttons are checked.
        /// </summary>
        private void rbHombre_Checked(object sender, RoutedEventArgs e)
        {
            txtCURP.Text = generaCURP();
            verificarCancelar();
        }

        private void rbMujer_Checked(object sender, RoutedEventArgs e)
        {
            txtCURP.Text = generaCURP();
            verificarCancelar();
        }

        /// <summary>
        /// A cleared selection gives a null value, which generaCURP cannot convert, so rebuilding
        /// is skipped then.
        /// </summary>
        private void cmbEntidad_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbEntidad.SelectedValue != null)
            {
                txtCURP.Text = generaCURP();
            }
        }

        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarDatosTutor(1);
        }

        /// <summary>
        /// Validates, copies the form into niño.objTutor, then updates or inserts. After saving, 1
        /// opens the next screen and 2 returns to the menu; any other value only saves.
        /// </summary>
        private void grabarActualizarDatosTutor(int v) //1 grabar continuar, 2 grabar salir
        {
            MensajePersonalizado.reset();
            if (validaCamposRegistroTutor())
            {
                // Must run before the branch below, because it replaces niño.objTutor and sets
                // cveTutor that the save calls use.
                llenaObjetoTutor();
                if (niño.existeTutor)
                {
                    // Sync status becomes 1 when verificarEstatusSincronizacion returns null or
                    // empty, and 3 otherwise.
                    niño.objTutor.cveEstatusSync = string.IsNullOrEmpty(new bsnTutor().verificarEstatusSincronizacion(niño)) ? 1 : 3;
                    new bsnTutor().actualizarTutor(niño);
                }
                else
                {
                    // New guardians are inserted, linked to the child with actualizarTutorEnDNiño,
                    // and then flagged as existing so a second save updates instead of inserting
                    // again.
                    niño.objTutor.cveEstatusSync = 1;
                    new bsnTutor().grabarTutor(niño);
                    new bsnTutor().actualizarTutorEnDNiño(niño);
                    niño.existeTutor = true;
                }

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
        /// Clears the shared child data before closing, then opens the jurisdiction menu modally.
        /// </summary>
        private void salirRegistro()
        {
            wpf_DORTANOR_escolar.App_Code.Entidades.Niño.reset();
            Close();
            menu_jurisdiccion menuJurisdiccion = new menu_jurisdiccion();
            menuJurisdiccion.ShowDialog();
        }

        /// <summary>
        /// Builds a new Tutor from the controls and stores it in niño.objTutor. An entity key of 0
        /// or less is stored as -1, and a null relationship value (which Convert.ToInt32 turns into
        /// 0) also ends as -1.
        /// </summary>
        private void llenaObjetoTutor()
        {
            Tutor tutor = new Tutor();
            tutor.nombre = txtNombre.Text;
            tutor.aPaterno = txtPaterno.Text;
            tutor.aMaterno = txtMaterno.Text;
            tutor.cveEntidadNacimiento = Convert.ToInt32(cmbEntidad.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbEntidad.SelectedValue); ;
            // DateTime.Parse throws on an empty birth date, so validaCamposRegistroTutor must pass
            // first.
            tutor.fecNacimiento = DateTime.Parse(dPFecNacimiento.Text);
            tutor.cveSexo = asignaCveRdBtn(rbMujer, rbHombre);
            tutor.curp = txtCURP.Text;
            tutor.cveParentesco = Convert.ToInt32(cmbParentesco.SelectedValue) >= 0 && cmbParentesco.SelectedValue != null ? Convert.ToInt32(cmbParentesco.SelectedValue) : -1;
            tutor.direccion = txtDireccionTutor.Text.Trim();
            tutor.telefonoCasa = txtTelefonoRecados.Text.Trim();
            tutor.telefonoCelular = txtTelefonoCelular.Text.Trim();
            tutor.email = txtEmail.Text.Trim();
            // Formatting to whole seconds and parsing back drops fractions of a second, e.g.
            // 10:15:30.742 becomes 10:15:30; since the picker holds only a date, the capture time
            // is midnight.
            tutor.fecCaptura = DateTime.ParseExact(DateTime.Parse(dpFecCaptura.Text).ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            tutor.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            tutor.cveOperador = esc.cveOperador;

            // A new guardian gets a key from generaIdTutor; an existing one keeps the key read
            // back by obtieneClaveTutor.
            if (!niño.existeTutor)
            {
                tutor.cveTutor = new bsnTutor().generaIdTutor(tutor);
            }
            else
            {
                tutor.cveTutor = new bsnTutor().obtieneClaveTutor(niño);
            }

            niño.objTutor = tutor;
        }

        /// <summary>
        /// Returns the typed age, or -1 when the field is empty or above 110; text that is not a
        /// number makes Convert.ToInt32 throw.
        /// </summary>
        private int recuperaEdad(System.Windows.Controls.TextBox txtEdad)
        {
            int valor = -1;
            if (!string.IsNullOrEmpty(txtEdad.Text))
            {
                if (Convert.ToInt32(txtEdad.Text) <= 110)
                {
                    valor = Convert.ToInt32(txtEdad.Text);
                }
            }
            return valor;
        }

        /// <summary>
        /// Turns a radio pair into a code: 1 if the first is checked, 0 if the second is, -1 if
        /// neither. Called with Mujer first, so 1 means Mujer.
        /// </summary>
        private int asignaCveRdBtn(System.Windows.Controls.RadioButton rd1, System.Windows.Controls.RadioButton rd2)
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
        /// Hides this window and opens the child background screen modally; it neither validates
        /// nor saves.
        /// </summary>
        private void siguientePagina()
        {
            this.Hide();
            registro_antecedentes_niño registroAntecedentes = new registro_antecedentes_niño();
            registroAntecedentes.ShowDialog();
        }

        /// <summary>
        /// Checks required fields in order (entity, birth date, name, paternal surname, maternal
        /// surname, sex); the first one missing shows a dialog, takes focus and returns false.
        /// </summary>
        private bool validaCamposRegistroTutor()
        {
            MensajePersonalizado.reset();
            if (Convert.ToInt32(cmbEntidad.SelectedValue) <= 0)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Entidad de nacimiento” es obligatorio. Por favor selecciona el estado de nacimiento del tutor, por ejemplo: Chiapas, Ciudad de México, Sonora, etc.\r\r Esto para garantizar que la identidad del tutor no está duplicada con la de alguien más.");
                mp.educacion.Append("La entidad de nacimiento es un dato muy importante para poder generar la CURP del tutor.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                cmbEntidad.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Fecha de nacimiento” es obligatorio. Por favor ingresa la fecha de nacimiento del tutor en el formato dd/mm/aaaa, o bien selecciona su fecha de nacimiento usando el calendario.");
                mp.educacion.Append("La fecha de nacimiento es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                dPFecNacimiento.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Nombre(s)” es obligatorio. Por favor ingrésalo.");
                mp.educacion.Append("El nombre del tutor es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                txtNombre.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Apellido Paterno” es obligatorio. Por favor ingrésalo.");
                mp.educacion.Append("El apellido paterno es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                txtPaterno.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Apellido Materno” es obligatorio. Por favor ingrésalo.");
                mp.educacion.Append("El apellido materno es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                txtMaterno.Focus();
                return false;
            }
            else if (rbHombre.IsChecked == false && rbMujer.IsChecked == false){
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Sexo” es obligatorio. Por favor ingrésalo.");
                mp.educacion.Append("El sexo es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
                rbHombre.Focus();
                return false;
            }
            
            else
            {
                // Optional fields come next: for each empty one the operator chooses Aceptar to go
                // back and fill it (returns false) or Cancelar to skip it and go on to the next
                // check.
                if (string.IsNullOrEmpty(txtTelefonoRecados.Text))
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "DORTANOR Escolares: Información Faltante";
                    mp.operador.Append("El número de Teléfono de casa o para recados no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                    mp.operador.Append("\n\nEl Teléfono de casa o para recados del tutor es muy relevante, porque nos permitirá localizar la persona.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                    mostrarMessageBoxPersonalizadoAccionesLarga();
                    if (mp.aceptar)
                    {
                        txtTelefonoRecados.Dispatcher.BeginInvoke(new Action(delegate ()
                        {
                            txtTelefonoRecados.Focus();
                        }));
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(txtTelefonoCelular.Text))
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "DORTANOR Escolares: Información Faltante";
                    mp.operador.Append("El número de teléfono celular no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                    mp.operador.Append("\n\nEl teléfono celular del tutor es muy relevante, porque nos permitirá localizar la persona.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                    mostrarMessageBoxPersonalizadoAccionesLarga();
                    if (mp.aceptar)
                    {
                        txtTelefonoCelular.Dispatcher.BeginInvoke(new Action(delegate ()
                        {
                            txtTelefonoCelular.Focus();
                        }));
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(txtEmail.Text))
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "DORTANOR Escolares: Información Faltante";
                    mp.operador.Append("El correo electrónico no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                    mp.operador.Append("\n\nEl correo electrónico es una variable muy relevante, porque la persona recibirá los resultados de su valoración DORTANOR Escolares. Por ello, es importante verificar que se escribió adecuadamente.");
                    mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                    mostrarMessageBoxPersonalizadoAccionesLarga();
                    if (mp.aceptar)
                    {
                        // The field is already empty here, so clearing it only resets it before
                        // focus is queued.
                        txtEmail.Text=string.Empty;
                        txtEmail.Dispatcher.BeginInvoke(new Action(delegate ()
                        {
                            txtEmail.Focus();
                        }));
                        return false;
                    }
                }
                // Reached when every required field is filled and each empty optional field was
                // skipped with Cancelar.
                return true;
            }
        }

        /// <summary>
        /// Asks for confirmation before clearing the form; on Cancelar nothing changes.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el alta del tutor.");
            mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

            mostrarMessageBoxPersonalizadoAccionesLarga();
            if (mp.aceptar)
            {
                limpiarDatosEnPantalla();
            }
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        /// <summary>
        /// On confirmation follows the same steps as salirRegistro without saving: resets the
        /// shared child, closes and opens the menu.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el alta del tutor.");
            mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

            mostrarMessageBoxPersonalizadoAccionesLarga();
            if (mp.aceptar)
            {
                wpf_DORTANOR_escolar.App_Code.Entidades.Niño.reset();
                Close();
                menu_jurisdiccion menuJurisdiccion = new menu_jurisdiccion();
                menuJurisdiccion.ShowDialog();
            }
        }

        /// <summary>
        /// Saves, then returns to the jurisdiction menu if validation passes.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            grabarActualizarDatosTutor(2);
        }

        /// <summary>
        /// Moves on without validating or saving the form.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            siguientePagina();
        }

        /// <summary>
        /// Allows "/" (code 47) and the digits, so a date can be typed as day/month/year.
        /// </summary>
        private void dPFecNacimiento_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int chr = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((chr >= 47 && chr <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }

        #endregion

    }
}
