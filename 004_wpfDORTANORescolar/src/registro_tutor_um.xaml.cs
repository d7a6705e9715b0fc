/*
 * Captures or edits the tutor of the child held in the shared Niño instance, and derives the
 * tutor's CURP from the names, birth date, sex and birth state typed on screen. The constructor
 * fills both combos and the header labels from UnidadSalud. When the child already has a key, it
 * loads the stored tutor row and marks existeTutor. Keystroke filters and lost-focus handlers
 * validate each field, and every change to a name, the birth date, the sex or the state rebuilds
 * the CURP through generaCURP. Saving runs validaCamposRegistroTutor, then llenaObjetoTutor places
 * a new Tutor in _niño.objTutor, and bsnTutor then updates or inserts it before moving forward or
 * back to the submenu. Every message goes through the MensajePersonalizado singleton, which is
 * reset, filled, shown in a modal dialog, and then read for aceptar.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Globalization;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for registro_tutor_um.xaml
    /// </summary>
    public partial class registro_tutor_um : Window
    {
        // Constante que indica el cierre de la ventana, según la ayuda de MSDN
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// DLL de windows que sirve para obtener acceso a los menus del sistema Windows, entre ellos, el cerrar una ventana
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="revert"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// DLL de windows que sirve para obtener acceso a los menus del sistema Windows, entre ellos, el cerrar una ventana
        /// </summary>
        /// <param name="hMenu"></param>
        /// <param name="position"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Referencia a la instancia de la Unidad de Salud
        /// </summary>
        private UnidadSalud _um = UnidadSalud.getInstance();

        /// <summary>
        /// Referencia a la instsancia de la clase Niño
        /// </summary>
        private Niño _niño = Niño.getInstance();

        /// <summary>
        /// Referencia a la instsancia de la clase Escuela
        /// </summary>
        private Escuela _esc = Escuela.getInstance();

        /// <summary>
        /// Initializes a new instance of the registro_tutor_um class.
        /// </summary>
        public registro_tutor_um()
        {
            // InitializeComponent must run first because every following line uses the named XAML
            // controls. The age box is disabled because its value is always derived from the birth
            // date picker.
            this.InitializeComponent();
            this.txtEdad.IsEnabled = false;

            // The combos are filled before any stored data is loaded, since cargarDatosTutor sets
            // SelectedValue and that only selects an item once ItemsSource holds the rows.
            this.obtieneEntidad(this.cmbEntidad);
            this.obtieneRelacionNiño(this.cmbParentesco);
            this.dpFecCaptura.IsEnabled = false;
            // The capture date is read-only and starts as the child's capture date.
            // cargarDatosTutor replaces it with the tutor's stored date, and llenaObjetoTutor
            // parses this text back when saving.
            this.dpFecCaptura.Text = this._niño.fecCaptura.ToString("dd/MM/yyyy");
            this.lblExperto.Content = this._um.jurisdiccion;
            this.lblEscuelaCS.Content = this._um.nombre_unidad;

            // With an empty child key the form stays blank and existeTutor is left untouched, so
            // saving follows whatever path that flag already selects.
            if (!string.IsNullOrEmpty(this._niño.cveNino))
            {
                System.Data.DataTable dtTutor = new App_Code.Business.bsnTutor().obtenerDatosTutor(this._niño);
                if (dtTutor != null && dtTutor.Rows.Count > 0)
                {
                    // The flag is set before the row is loaded so that saving takes the update
                    // branch and llenaObjetoTutor reads the existing tutor key instead of
                    // generating a new one.
                    this._niño.existeTutor = true;
                    this.cargarDatosTutor(dtTutor);
                }
            }
        }

        #region Metodos Load Pantalla
        /// <summary>
        /// Método que carga los datos del tutor en pantalla
        /// </summary>
        /// <param name="dt">Datatable con los datos del tutor</param>
        private void cargarDatosTutor(System.Data.DataTable dt)
        {
            // Only the first row of the table is read. An empty state key becomes "-1", which
            // matches no combo item; validaCamposRegistroTutor rejects any value of 0 or less.
            // Setting SelectedValue raises cmbEntidad_SelectionChanged, but the names are still
            // empty here, so generaCURP returns an empty string.
            this.cmbEntidad.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveEntidadNacimiento"].ToString()) ? "-1" : dt.Rows[0]["cveEntidadNacimiento"].ToString();
            // The birth date must be in the picker before calcularEdad runs, because that method
            // parses the picker's text.
            this.dPFecNacimiento.Text = dt.Rows[0]["fecNacimiento"].ToString();
            this.txtEdad.Text = this.calcularEdad();

            this.txtNombre.Text = dt.Rows[0]["nombre"].ToString();
            this.txtPaterno.Text = dt.Rows[0]["aPaterno"].ToString();
            this.txtMaterno.Text = dt.Rows[0]["aMaterno"].ToString();
            // The column must hold an integer text: 1 checks rbMujer, 0 checks rbHombre, and -1
            // clears both. Checking a radio raises its Checked handler, which builds a CURP from
            // the names, date and state already loaded; the next line then overwrites it with the
            // stored CURP.
            this.habilitaRbtn(this.rbMujer, this.rbHombre, Convert.ToInt32(dt.Rows[0]["cveSexo"].ToString()));
            this.txtCURP.Text = dt.Rows[0]["curp"].ToString();
            // An empty relationship key is mapped to "-1" the same way as the state, leaving the
            // combo without a selection.
            this.cmbParentesco.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveParentesco"].ToString()) ? "-1" : dt.Rows[0]["cveParentesco"].ToString();

            this.txtDireccionTutor.Text = dt.Rows[0]["direccion"].ToString();
            this.txtTelefonoRecados.Text = dt.Rows[0]["telefonoCasa"].ToString();
            this.txtTelefonoCelular.Text = dt.Rows[0]["telefonoCelular"].ToString();
            this.txtEmail.Text = dt.Rows[0]["email"].ToString();

            // The stored capture timestamp is cut down to its date and replaces the child's date
            // set in the constructor.
            this.dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Método para calcular la edad a partir de la fecha de nacimiento
        /// </summary>
        /// <returns>Devuelve la edad del pequeño</returns>
        private string calcularEdad()
        {
            string str = string.Empty;
            DateTime dtaHoy = DateTime.Today;
            // The picker text is parsed with the current culture, so it must hold a date in a form
            // that culture accepts.
            DateTime dtaFechaNacimiento = System.Convert.ToDateTime(this.dPFecNacimiento.Text);

            // Whole years between the dates, minus one if this year's birthday has not arrived
            // yet. Example: born 15/08/1980, today 10/03/2024: 2024 - 1980 = 44, and today minus
            // 44 years is 10/03/1980. The birth date is later than that, so the age is 43.
            int age = dtaHoy.Year - dtaFechaNacimiento.Year;
            if (dtaFechaNacimiento > dtaHoy.AddYears(-age)) 
                age--;
            str = age.ToString();

            return str;
        }

        /// <summary>
        /// Método que permite habilitar los radiobuttons en pantalla
        /// </summary>
        /// <param name="rbSi">radiobutton de opción si</param>
        /// <param name="rbNo">radiobutton de opción no</param>
        /// <param name="valor">Valor obtenido de la base de datos</param>
        private void habilitaRbtn(RadioButton rbSi, RadioButton rbNo, int valor) 
        {
            // Values 1, 0 and -1 set the pair as shown; any other value leaves both radios as they
            // were. Callers pass rbMujer as rbSi, which mirrors the mapping asignaCveRdBtn uses
            // when saving.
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
        #endregion

        // Valida que la información capturada en este campo sea un texto
        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Convert.ToChar needs e.Text to be exactly one character. Setting Handled to true
            // stops the character from reaching the box, so only the accepted codes are ever
            // inserted by typing.
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));

            // Only ASCII letters, code 0xD1 (Ñ) and code 241 (ñ) get through. Spaces and accented
            // letters are rejected as they are typed, although the lost-focus pattern would accept
            // them.
            if ((caracter >= 0x41 && caracter <= 0x5A) || (caracter >= 0x61 && caracter <= 0x7A) || caracter == 0xD1 || caracter == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        // Valida que la información capturada en este campo sea un texto
        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Uses the same letter filter as the first name: ASCII letters, Ñ and ñ.
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((caracter >= 0x41 && caracter <= 0x5A) || (caracter >= 0x61 && caracter <= 0x7A) || caracter == 0xD1 || caracter == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Uses the same letter filter for the second surname. Pasted text does not raise this
        /// event, so it is only checked by the lost-focus pattern.
        /// </summary>
        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((caracter >= 0x41 && caracter <= 0x5A) || (caracter >= 0x61 && caracter <= 0x7A) || caracter == 0xD1 || caracter == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Only the digits 0–9 are let through. The 10-digit length is checked only when the box
        /// loses focus.
        /// </summary>
        private void txtTelefonoCelular_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));
            if (caracter >= 0x30 && caracter <= 0x39)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Uses the same digit-only filter as the mobile phone box.
        /// </summary>
        private void txtTelefonoRecados_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));
            if (caracter >= 0x30 && caracter <= 0x39)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Uses a digit-only filter, although the constructor disables this box, so it normally
        /// receives no typing.
        /// </summary>
        private void txtEdad_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));
            if (caracter >= 0x30 && caracter <= 0x39)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Quita la opción de cerrar la ventana
        /// </summary>
        /// <param name="sender">remitente</param>
        /// <param name="e">evento</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //// Ya que no quiero que se utilice el ALT F4 para cerrar esa ventana
            //// será necesario obtener las siguientes referencias y declarar las siguientes DLLs
            System.Windows.Interop.WindowInteropHelper windowInterop = new System.Windows.Interop.WindowInteropHelper(this);
            // The window handle only exists once the window is loaded, which is why this runs here
            // and not in the constructor. Passing false returns the live system menu. Flags 0
            // means the position is taken as a command id, so removing SC_CLOSE disables the
            // title-bar close button and Alt+F4.
            IntPtr hMenu = GetSystemMenu(windowInterop.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// Método que recibe la edad y formateta para poder mostrarla en pantalla
        /// Válida que la edad no sea mayor a 110 años
        /// </summary>
        /// <param name="txtEdad"></param>
        /// <returns></returns>
        private int recuperaEdad(TextBox txtEdad)
        {
            // Returns -1 when the box is empty or holds more than 110. Example: "45" gives 45 and
            // "120" gives -1. The text must be numeric for Convert.ToInt32.
            int age = -1;

            if (!string.IsNullOrEmpty(txtEdad.Text))
            {
                if (Convert.ToInt32(txtEdad.Text) <= 110)
                {
                    age = Convert.ToInt32(txtEdad.Text);
                }
            }

            return age;
        }

        private void txtEdad_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // The pattern accepts one or two digits only. Any other text, including an empty box,
            // clears the age.
            string patternEdad = @"^[0-99]{1,2}$";
            System.Text.RegularExpressions.Regex regexEdad = new System.Text.RegularExpressions.Regex(patternEdad);
            if (!regexEdad.IsMatch(this.txtEdad.Text.Trim()))
            {
                this.txtEdad.Text = string.Empty;
            }
            else
            {
                //// Mensaje de alerta
                if (!string.IsNullOrEmpty(this.txtEdad.Text))
                {
                    int edad = System.Convert.ToInt16(this.txtEdad.Text);
                    // Ages 20 to 100 pass without a message. Example: 19 or 101 shows the message,
                    // then clears both the birth date and the age.
                    if (edad < 20 || edad > 100)
                    {
                        MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                        mensaje.titulo = "Fecha inválida";
                        mensaje.operador.Append("Este registro aplica sólo para personas mayores de 19 años y menor a 101 años.\rPor favor revisa la fecha de nacimiento.");
                        mensaje.educacion.Append("Para las personas menores de 20 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 19 años y menores de 101 años.");
                        mensaje.perfil = "Unidad de salud";

                        this.mostrarMessageBoxPersonalizado();

                        this.dPFecNacimiento.Text = string.Empty;
                        // After the clear, focus is sent back through Dispatcher.BeginInvoke so it
                        // runs once the current focus change has finished; a direct Focus call
                        // inside LostFocus could be undone by the move still in progress.
                        this.txtEdad.Text = string.Empty;
                        //// Regresamos el foco al campo
                        this.dPFecNacimiento.Dispatcher.BeginInvoke(
                                                       new System.Action(() => { this.dPFecNacimiento.Focus(); })
                                                   );
                    }
                }
            }
        }

        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            // The whole trimmed text must consist of ASCII letters, the characters from U+00C0 to
            // U+01FF, spaces and a few punctuation marks. Otherwise the box is cleared.
            string pattern = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            ////Se validará el campo del nombre del tutor si no es un valor valido devolvera en blanco el valor ingresado
            if (!regex.IsMatch(this.txtNombre.Text.Trim()))
            {
                this.txtNombre.Text = string.Empty;
            }
            else
            {
                // Only uppercase accented vowels and Ü are replaced; lowercase accents stay.
                // Example: "JOSÉ ÁNGEL" becomes "JOSE ANGEL".
                this.txtNombre.Text = this.txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            }

            // The text is trimmed after validation. Because generaCURP needs a non-empty name, a
            // cleared box makes the CURP box empty too.
            this.txtNombre.Text = this.txtNombre.Text.Trim();
            this.txtCURP.Text = this.generaCURP();
            this.verificarCancelar();
        }

        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            string pattern = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            ////Se validará el campo del apellido paterno si no es un valor valido devolvera en blanco el valor ingresado
            if (!regex.IsMatch(this.txtPaterno.Text.Trim()))
            {
                this.txtPaterno.Text = string.Empty;
            }
            else
            {
                // Applies the same uppercase accent removal as the first name, so the CURP gets
                // plain vowels.
                this.txtPaterno.Text = this.txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            }

            this.txtPaterno.Text = this.txtPaterno.Text.Trim();
            this.txtCURP.Text = this.generaCURP();
            this.verificarCancelar();
        }

        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            ////El Apellido materno se considerará condicionado, si se deja en blanco, se pondra una 'X' de manera automatica
            this.txtMaterno.Text = string.IsNullOrEmpty(this.txtMaterno.Text) ? "X" : this.txtMaterno.Text;

            string pattern = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            ////Se validará el campo del apellido materno si no es un valor valido devolvera en blanco el valor ingresado
            if (!regex.IsMatch(this.txtMaterno.Text.Trim()))
            {
                this.txtMaterno.Text = string.Empty;
            }
            else
            {
                this.txtMaterno.Text = this.txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            }

            this.txtMaterno.Text = this.txtMaterno.Text.Trim();
            this.txtCURP.Text = this.generaCURP();
            this.verificarCancelar();
        }

        /// <summary>
        /// Validates the birth date, fills the age when it lies in the 20–100 range, and otherwise
        /// warns, clears both fields and returns focus to the picker.
        /// </summary>
        private void dPFecNacimiento_LostFocus(object sender, RoutedEventArgs e)
        {
            //// Instanciamos la referencia a la clase para mensajes
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();

            if (!string.IsNullOrEmpty(this.dPFecNacimiento.Text))
            {
                // The check passes the format "DD/MM/AAAA", the picker text and today as
                // dd/MM/yyyy to the shared date helper. Its true branch below shows the message
                // that the date is today or later.
                if (!utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", this.dPFecNacimiento.Text, System.DateTime.Now.ToString("dd/MM/yyyy")))
                {
                    DateTime dtaHoy = DateTime.Today;
                    // Uses the same age formula as calcularEdad: the year difference, reduced by
                    // one if the birthday is still ahead this year.
                    DateTime dtaFechaNacimiento = System.Convert.ToDateTime(this.dPFecNacimiento.Text);

                    int age = dtaHoy.Year - dtaFechaNacimiento.Year;
                    if (dtaFechaNacimiento > dtaHoy.AddYears(-age))
                    {
                        age--;
                    }

                    //// Mensaje de alerta que no deja pasar a una persona menor a 20 años
                    if (age >= 20 && age <= 100)
                    {
                        this.txtEdad.Text = age.ToString();
                        this.txtCURP.Text = this.generaCURP();
                    }
                    else
                    {
                        MensajePersonalizado mensajeFecNacimientoInvalida = MensajePersonalizado.getInstance();
                        mensajeFecNacimientoInvalida.titulo = "Fecha inválida";
                        mensajeFecNacimientoInvalida.operador.Append("Este registro aplica sólo para personas mayores de 19 años y menor a 101 años.\rPor favor revisa la fecha de nacimiento.");
                        mensajeFecNacimientoInvalida.educacion.Append("Para las personas menores de 20 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 19 años y menores de 101 años.");
                        mensajeFecNacimientoInvalida.perfil = "Unidad de salud";

                        this.mostrarMessageBoxPersonalizado();

                        this.dPFecNacimiento.Text = string.Empty;
                        this.txtEdad.Text = string.Empty;
                        //// Regresamos el foco al campo
                        this.dPFecNacimiento.Dispatcher.BeginInvoke(
                                                       new System.Action(() => { this.dPFecNacimiento.Focus(); })
                                                   );
                    }
                }
                else
                {
                    MensajePersonalizado mensajeFecNacimientoMayor = MensajePersonalizado.getInstance();
                    mensajeFecNacimientoMayor.titulo = "Fecha inválida";
                    mensajeFecNacimientoMayor.operador.Append("La fecha de nacimiento del tutor es igual o mayor a la fecha de hoy. Por favor verifique e ingrese nuevamente una fecha de nacimiento válida.");
                    mensajeFecNacimientoMayor.educacion.Append("La fecha de nacimiento es una variable requerida para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                    mensajeFecNacimientoMayor.perfil = "Unidad de salud";

                    this.mostrarMessageBoxPersonalizado();
                    this.dPFecNacimiento.Text = string.Empty;
                    this.txtEdad.Text = string.Empty;
                    //// Regresamos el foco al campo
                    this.dPFecNacimiento.Dispatcher.BeginInvoke(
                                                   new System.Action(() => { this.dPFecNacimiento.Focus(); })
                                               );
                }
            }
            else
            {
                // An empty picker also empties the age, so the two stay consistent.
                this.dPFecNacimiento.Text = string.Empty;
                this.txtEdad.Text = string.Empty;
            }

            // Runs on every path, including rejected dates, because the names or sex may already
            // hold data.
            this.verificarCancelar();
        }

        private void txtEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            // The message is reset before it might be filled, so text from an earlier alert is not
            // carried over.
            MensajePersonalizado.reset();
            
            if (!string.IsNullOrEmpty(this.txtEmail.Text))
            {
                // Only a non-empty address is checked here. An empty one is handled by the
                // optional prompt in validaCamposRegistroTutor when saving.
                if (!this.validacionEmail(this.txtEmail.Text))
                {
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Campo incorrecto de Correo Electrónico";
                    mensaje.operador.Append("La información capturada en el campo de correo electrónico es inválido. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
                    mensaje.educacion.Append("El correo electrónico es un campo opcional pero importante ya que por este medio el tutor podrá recibir los resultados de su valoración.");
                    mensaje.perfil = "Unidad de salud";

                    this.mostrarMessageBoxPersonalizado();

                    this.txtEmail.Text = string.Empty;
                    this.txtEmail.Dispatcher.BeginInvoke(
                                               new System.Action(() => { this.txtEmail.Focus(); })
                                           );
                }
            }
        }

        private void txtTelefonoRecados_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(this.txtTelefonoRecados.Text))
            {
                // A number shorter than 10 digits raises a warning and focus is returned, but the
                // text is kept, unlike the email box, which is cleared. Longer numbers are not
                // limited here.
                if (this.txtTelefonoRecados.Text.Length < 10)
                {
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Campo incorrecto de teléfono de casa o recados";
                    mensaje.operador.Append(@"El número de teléfono de casa o para recados debe tener 10 caracteres, incluyendo el código o lada de la ciudad.");
                    mensaje.educacion.Append("El teléfono de casa o para recados es muy importante para localizar a la persona, mantener contacto y darle seguimiento a su diagnóstico.");
                    mensaje.perfil = "Unidad de salud";

                    this.mostrarMessageBoxPersonalizado();

                    this.txtTelefonoRecados.Dispatcher.BeginInvoke(
                                               new System.Action(() => { this.txtTelefonoRecados.Focus(); })
                                           );
                }
            }
        }

        private void txtTelefonoCelular_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(this.txtTelefonoCelular.Text))
            {
                // Uses the same 10-digit minimum as the home phone; the short text is kept and
                // focus is returned through the dispatcher.
                if (this.txtTelefonoCelular.Text.Length < 10)
                {
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Campo incorrecto de teléfono celular";
                    mensaje.operador.Append("El número de teléfono celular debe tener 10 caracteres, incluyendo el código o lada de la ciudad.");
                    mensaje.educacion.Append("El teléfono celular es muy importante para localizar a la persona, mantener contacto y darle seguimiento a su diagnóstico.");
                    mensaje.perfil = "Unidad de salud";

                    this.mostrarMessageBoxPersonalizado();

                    this.txtTelefonoCelular.Dispatcher.BeginInvoke(
                                               new System.Action(() => { this.txtTelefonoCelular.Focus(); })
                                           );
                }
            }
        }

        /// <summary>
        /// Método que valida el email con una expresion regular
        /// </summary>
        /// <param name="email">The email to match</param>
        /// <returns>Booleano indicando si la expresion es correcta o no</returns>
        private bool validacionEmail(string email)
        {
            // The pattern needs word characters, an @, and at least one dot-separated part after
            // it. It is not anchored, so on its own it can match just part of the text.
            string email_regex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

            if (System.Text.RegularExpressions.Regex.IsMatch(email, email_regex))
            {
                if (System.Text.RegularExpressions.Regex.Replace(email, email_regex, string.Empty).Length == 0)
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
        /// Metodo que genera la curp del tutor, con base en su Nombre, Apellidos, fecha nacimiento, sexo y estado de nacimiento
        /// </summary>
        /// <returns>Devuelve la curp del tutor</returns>
        private string generaCURP()
        {
            // Returns an empty string until all the inputs are present. Any exception is caught
            // below, and the method then returns whatever str held at that moment.
            string str = string.Empty;

            try
            {
                // The first name, both surnames, the birth date and a state selection are
                // required. With no state selected, SelectedValue is null, the ToString call
                // throws, and the catch returns an empty result.
                if (!string.IsNullOrEmpty(this.txtPaterno.Text) && !string.IsNullOrEmpty(this.txtMaterno.Text) && !string.IsNullOrEmpty(this.txtNombre.Text) && !string.IsNullOrEmpty(this.dPFecNacimiento.Text) && !string.IsNullOrEmpty(this.cmbEntidad.SelectedValue.ToString()))
                {
                    //// Nombre de la persona
                    string strNombre = this.txtNombre.Text.Replace("MA. DE LOS", "");
                    // The prefixes are removed from anywhere in the name, not just the start, and
                    // the longer forms are removed first. Example: "MA DE LOS ANGELES" becomes "
                    // ANGELES", which the trim turns into "ANGELES".
                    strNombre = strNombre.Replace("MA DE LOS", "");
                    strNombre = strNombre.Replace("MA DE", "");
                    strNombre = strNombre.Replace("MA ", "");
                    strNombre = strNombre.Trim();

                    // A leading Ñ becomes X. Substring(0, 1) is safe because the check above
                    // guarantees the fields are not empty.
                    string strPaterno = this.txtPaterno.Text.Substring(0, 1) == "Ñ" ? "X" + this.txtPaterno.Text.Substring(1, this.txtPaterno.Text.Length - 1) : this.txtPaterno.Text;
                    string strMaterno = this.txtMaterno.Text.Substring(0, 1) == "Ñ" ? "X" + this.txtMaterno.Text.Substring(1, this.txtMaterno.Text.Length - 1) : this.txtMaterno.Text;
                    // strNombre was already trimmed, so Trim here does not change the length used
                    // for the substring.
                    string strNombreMujer = strNombre.Substring(0, 1) == "Ñ" ? "X" + strNombre.Substring(1, strNombre.Trim().Length - 1) : strNombre;
                    // A two-letter surname is padded to three letters. Example: "NU" becomes
                    // "NUX".
                    if (strPaterno.Length == 2)
                    {
                        strPaterno = strPaterno + "X";
                    }

                    if (strMaterno.Length == 2)
                    {
                        strMaterno = strMaterno + "X";
                    }

                    // Slashes, hyphens, dots and any remaining Ñ inside the surname become X.
                    strPaterno = strPaterno.Replace('/', 'X');
                    strPaterno = strPaterno.Replace('-', 'X');
                    strPaterno = strPaterno.Replace('.', 'X');
                    strPaterno = strPaterno.Replace("Ñ", "X");

                    strMaterno = strMaterno.Replace('/', 'X');
                    strMaterno = strMaterno.Replace('-', 'X');
                    strMaterno = strMaterno.Replace('.', 'X');
                    strMaterno = strMaterno.Replace("Ñ", "X");
                    // The "X" stored for a blank second surname becomes "XX", so later code still
                    // sees two characters.
                    if (strMaterno == "X")
                        strMaterno += "X";

                    strNombreMujer = strNombreMujer.Replace('/', 'X');
                    strNombreMujer = strNombreMujer.Replace('-', 'X');
                    strNombreMujer = strNombreMujer.Replace(".", "X");
                    strNombreMujer = strNombreMujer.Replace("Ñ", "X");

                    // The CURP is built only when one of the sex radios is checked; with neither
                    // checked, str stays empty.
                    int count = 0;
                    count += (this.rbHombre.IsChecked == true) ? 1 : 0;
                    count += (this.rbMujer.IsChecked == true) ? 1 : 0;

                    if (count > 0)
                    {
                        // Only a cleaned name that is exactly MARIA or JOSE, in any case, becomes
                        // "XX". Compound names such as "MARIA ELENA" are passed unchanged.
                        strNombreMujer = (strNombreMujer.ToUpper() == "MARIA" || strNombreMujer.ToUpper() == "JOSE") ? "XX" : strNombreMujer;
                        // The birth date is formatted as yy/MM/dd; the "/" in a .NET custom format
                        // becomes the culture's date separator. Example: 15/08/1980 gives
                        // "80/08/15" in a culture that uses "/". str is assigned here, so a throw
                        // in the steps below still returns this value.
                        str = new App_Code.Business.bsnNiño().construyeCURP(strPaterno, strMaterno, strNombreMujer, DateTime.Parse(this.dPFecNacimiento.Text).ToString("yy/MM/dd"), this.generaSexo(), this.generaClaveEntidad(this.cmbEntidad.SelectedValue.ToString()));

                        // Reads the raw surname text, so a one-letter surname makes this Substring
                        // throw, and the catch returns the value from construyeCURP unchanged.
                        // When the second typed character is "/", the character at index 1 of the
                        // result becomes X.
                        if (this.txtPaterno.Text.Substring(1, 1) == "/")
                        {
                            string curpPrimeraLetra = str.Substring(0, 1);
                            string curpSegundaLetra = str.Substring(2, str.Length - 2);
                            str = curpPrimeraLetra + "X" + curpSegundaLetra;
                        }

                        ////Cuando el apellido paterno no tenga vocales después de la primera letra se pondrá una X
                        string[] vocales = { "A", "E", "I", "O", "U" };
                        // Counts vowels after the first letter of the cleaned surname. Only the
                        // uppercase letters A, E, I, O and U count, so a surname typed in
                        // lowercase counts as having none.
                        string apellido = strPaterno.Substring(1, strPaterno.Length - 1);
                        int countVocales = 0;
                        for (int i = 0; i < apellido.Length; i++)
                        {
                            string letra = apellido.Substring(i, 1);
                            if (letra == "A" || letra == "E" || letra == "I" || letra == "O" || letra == "U")
                            {
                                countVocales += 1;
                            }
                        }

                        // Example: the surname "CRZ" has no vowel after the C, so whatever
                        // construyeCURP put at index 1 is replaced by X.
                        if (countVocales == 0)
                        {
                            // The first character is kept, X replaces character 1, and characters
                            // 2..3 are kept. For "SXXX..." built from "S" + "X" + str[2..3] +
                            // str[4..], the total length stays the same.
                            string curpPrimeraLetra = str.Substring(0, 1) + "X" + str.Substring(2, 2);
                            string curpSegundaLetra = str.Substring(4, str.Length - 4);
                            str = curpPrimeraLetra + curpSegundaLetra;
                        }

                        // The four-letter key comes from the raw typed fields, not the cleaned
                        // ones: two letters of the first surname and one each of the second
                        // surname and the first name. An empty return means no substitution; a
                        // surname shorter than two letters throws here.
                        string palabraSustituir = new App_Code.Entidades.PalabrasIncovenientes().obtenerPalabraSustituida(this.txtPaterno.Text.Substring(0, 2) + this.txtMaterno.Text.Substring(0, 1) + this.txtNombre.Text.Substring(0, 1));

                        if (!string.IsNullOrEmpty(palabraSustituir))
                        {
                            // When a word is returned, it replaces the first four characters of
                            // the result.
                            str = palabraSustituir + str.Substring(4, str.Length - 4);
                        }

                        // Only a result longer than the standard 18 characters of a CURP is passed
                        // to verificaErrorCURP.
                        if (str.Length > 18)
                        {
                            str = this.verificaErrorCURP(str, strPaterno, strMaterno, strNombreMujer);
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // The exception is only read and then dropped; no message is shown, and the caller
                // gets the partial or empty str.
                ex.Message.ToString();
            }

            return str;
        }

        /// <summary>
        /// Método que Obtiene el sexo De acuerdo a la selección del usuario
        /// </summary>
        /// <returns>Cadena con la letra del sexo del tutor</returns>
        private string generaSexo()
        {
            // Obtenemos el sexo de la persona 
            string sexo = string.Empty;
            // Gives H for rbHombre, M for rbMujer and X when neither is checked. generaCURP only
            // calls this with a radio checked, so X does not reach the CURP from there.
            if (this.rbHombre.IsChecked == true)
            {
                sexo = "H";
            }
            else if (this.rbMujer.IsChecked == true)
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
        /// Método que obtiene la clave de la entidad para generar la CURP
        /// </summary>
        /// <returns>Cadena con la clave de la entidad</returns>
        private string generaClaveEntidad(string cveEntidad)
        {
            string claveEntidad = string.Empty;

            // The key must be numeric text. Keys 1 to 33 map to a two-letter code, and any other
            // number, such as -1, returns an empty string. Example: "9" gives "DF".
            switch (Convert.ToInt32(cveEntidad))
            {
                case 1: claveEntidad = "AS"; // AGUASCALIENTES
                    break;
                case 2: claveEntidad = "BC"; // BAJA CALIFORNIA NORTE
                    break;
                case 3: // BAJA CALIFORNIA SUR
                    claveEntidad = "BS";
                    break;
                case 4: // CAMPECHE
                    claveEntidad = "CC";
                    break;
                case 5: // COAHUILA DE ZARAGOZA
                    claveEntidad = "CL";
                    break;
                case 6: // COLIMA
                    claveEntidad = "CM";
                    break;
                case 7: // CHIAPAS
                    claveEntidad = "CS";
                    break;
                case 8: // CHIHUAHUA
                    claveEntidad = "CH";
                    break;
                case 9: // DISTRITO FEDERAL
                    claveEntidad = "DF";
                    break;
                case 10: // DURANGO
                    claveEntidad = "DG";
                    break;
                case 11: // GUANAJUATO
                    claveEntidad = "GT";
                    break;
                case 12: // GUERRERO
                    claveEntidad = "GR";
                    break;
                case 13: // HIDALGO
                    claveEntidad = "HG";
                    break;
                case 14: // JALISCO
                    claveEntidad = "JC";
                    break;
                case 15: // MÉXICO
                    claveEntidad = "MC";
                    break;
                case 16: // MICHOACÁN DE OCAMPO
                    claveEntidad = "MN";
                    break;
                case 17: // MORELOS
                    claveEntidad = "MS";
                    break;
                case 18: // NAYARIT
                    claveEntidad = "NT";
                    break;
                case 19: // NUEVO LEÓN
                    claveEntidad = "NL";
                    break;
                case 20: // OAXACA
                    claveEntidad = "OC";
                    break;
                case 21: // PUEBLA
                    claveEntidad = "PL";
                    break;
                case 22: // QUERÉTARO DE ARTEAGA
                    claveEntidad = "QT";
                    break;
                case 23: // QUINTANA ROO
                    claveEntidad = "QR";
                    break;
                case 24: // SAN LUIS POTOSÍ
                    claveEntidad = "SP";
                    break;
                case 25: // SINALOA
                    claveEntidad = "SL";
                    break;
                case 26: // SONORA
                    claveEntidad = "SR";
                    break;
                case 27: // TABASCO
                    claveEntidad = "TC";
                    break;
                case 28: // TAMPAULIPAS
                    claveEntidad = "TS";
                    break;
                case 29: // TLAXCALA
                    claveEntidad = "TL";
                    break;
                case 30: // VERACRUZ
                    claveEntidad = "VZ";
                    break;
                case 31: // YUCATÁN
                    claveEntidad = "YN";
                    break;
                case 32: // ZACATECAS
                    claveEntidad = "ZS";
                    break;
                case 33: claveEntidad = "NE"; // NACIDO EN EL EXTRANJERO
                    break;
            }

            return claveEntidad;
        }

        private string verificaErrorCURP(string curp, string paterno, string materno, string nombre)
        {
            string strCURP = string.Empty;
            // The first four characters are rebuilt from the cleaned surnames and name, followed
            // by the 14 characters starting at index 5, for 18 in total. Example: a 19-character
            // input loses its character at index 4. The caller only passes inputs longer than 18,
            // so Substring(5, 14) stays in range.
            string strFinalCurp = curp.Substring(0, 5);
            strCURP = paterno.Substring(0, 2) + materno.Substring(0, 1) + nombre.Substring(0, 1);
            return strCURP + curp.Substring(5, 14);
        }

        private void verificarCancelar()
        {
            //// Si hay algún dato de la persona capturado, habilitamos los botones de cancelar y limpiar
            if (!string.IsNullOrEmpty(this.dPFecNacimiento.Text) || !string.IsNullOrEmpty(this.txtNombre.Text)
                || !string.IsNullOrEmpty(this.txtPaterno.Text) || !string.IsNullOrEmpty(this.txtMaterno.Text)
                || this.rbHombre.IsChecked == true || this.rbMujer.IsChecked == true)
            {
                // This method only ever enables the two buttons and never disables them, so
                // clearing the screen leaves them enabled.
                this.btnCancelarSalir.IsEnabled = true;
                this.btnLimpiar.IsEnabled = true;
            }
        }

        private void limpiarDatosEnPantalla()
        {
            // -1 matches no item, so the selection is cleared. This raises SelectionChanged, while
            // clearing text and radios raises neither the lost-focus nor the Checked handlers.
            this.cmbEntidad.SelectedValue = -1;
            this.dPFecNacimiento.Text = string.Empty;
            this.txtEdad.Text = string.Empty;
            this.txtNombre.Text = string.Empty;
            this.txtPaterno.Text = string.Empty;
            this.txtMaterno.Text = string.Empty;
            this.rbHombre.IsChecked = false;
            this.rbMujer.IsChecked = false;
            this.txtCURP.Text = string.Empty;
            this.cmbParentesco.SelectedValue = -1;
            
            this.txtDireccionTutor.Text = string.Empty;
            this.txtTelefonoRecados.Text = string.Empty;
            this.txtTelefonoCelular.Text = string.Empty;
            this.txtEmail.Text = string.Empty;

            // After clearing, focus returns to the first field of the form.
            this.cmbEntidad.Focus();
        }

        /// <summary>
        /// Metodo que llama al messagebox Personalizado en su version acciones corta
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            // The dialog is modal, so aceptar can be read as soon as ShowDialog returns.
            MessageBoxDortanorAccionesCorto msgDortanor = new MessageBoxDortanorAccionesCorto();
            msgDortanor.ShowDialog();
        }

        /// <summary>
        /// Metodo que llama al messagebox Personalizado en su version acciones larga
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            // This is the long version of the accept/cancel dialog, used by clearing, closing and
            // the optional-field prompts.
            MessageBoxDortanorAcciones msgDortanor = new MessageBoxDortanorAcciones();
            msgDortanor.ShowDialog();
        }

        /// <summary>
        /// Método que llama al messagebox dortanor personalizado
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            // This is the information-only dialog; callers do not read aceptar after it closes.
            MessageBoxDortanor msgDortanor = new MessageBoxDortanor();
            msgDortanor.ShowDialog();
        }

        private void anteriorPagina()
        {
            // Clears the message, fills it, and shows the accept/cancel dialog. Only on accept is
            // this window hidden, not closed, before the child registration window opens modally,
            // and ShowDialog blocks until that window closes.
            MensajePersonalizado.reset();
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
            mensaje.titulo = "Regresar a la pantalla previa";
            mensaje.operador.Append(@"Has elegido regresar a la pantalla “Registro del niño(a)”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?" );
            mensaje.perfil = "Unidad de salud";

            this.mostrarMessageBoxPersonalizadoAcciones();

            if (mensaje.aceptar)
            {
                this.Hide();
                registro_niño_um _pAntes = new registro_niño_um();
                _pAntes.ShowDialog();
            }
        }
        #region Agregando Combobox Dinamicos
        /// <summary>
        /// Método que carga las entidades federativas en el combobox
        /// </summary>
        /// <param name="cmb">Referencia al Combobox</param>
        private void obtieneEntidad(ComboBox cmb)
        {
            // The combo is bound to the table's default view, showing descripcion and using
            // cveEntidad as the value. Those values are what cargarDatosTutor sets and what
            // generaClaveEntidad converts.
            System.Data.DataTable comboDt = new App_Code.Business.bsnNiño().obtieneEntidad();
            cmb.ItemsSource = comboDt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveEntidad";
        }

        /// <summary>
        /// Método que carga el combo con las relacions del niño con el tutor
        /// </summary>
        /// <param name="cmb">referencia al control combobox</param>
        private void obtieneRelacionNiño(ComboBox cmb)
        {
            // Uses the same binding pattern as the state combo, with cveParentesco as the value
            // read by llenaObjetoTutor.
            System.Data.DataTable comboDt = new App_Code.Business.bsnNiño().obtieneRelacionNiño();
            cmb.ItemsSource = comboDt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveParentesco";
        }
        #endregion

        private void rbHombre_Checked(object sender, RoutedEventArgs e)
        {
            // Checked also fires when habilitaRbtn sets the radio from code, so loading a stored
            // tutor also rebuilds the CURP here.
            this.txtCURP.Text = this.generaCURP();
            this.verificarCancelar();
        }

        private void rbMujer_Checked(object sender, RoutedEventArgs e)
        {
            // Rebuilds the CURP for the female sex letter, just as rbHombre_Checked does for the
            // male one.
            this.txtCURP.Text = this.generaCURP();
            this.verificarCancelar();
        }

        private void cmbEntidad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedValue, such as when no item is selected, skips the rebuild, and the
            // CURP box keeps its previous text.
            if (cmbEntidad.SelectedValue != null)
            {
                this.txtCURP.Text = this.generaCURP();
            }
        }

        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            // Mode 1 saves and then opens the next window; btnGrabarSalir passes 2 to save and
            // return to the submenu.
            this.grabarActualizarDatosTutor(1);
        }

        private void grabarActualizarDatosTutor(int v)
        {
            MensajePersonalizado.reset();
            
            // When validation fails, nothing is saved and the window stays on screen.
            if (this.validaCamposRegistroTutor())
            {
                // This must run before the branch. It replaces _niño.objTutor with a new Tutor
                // that already holds the key the update or insert needs.
                this.llenaObjetoTutor();

                if (this._niño.existeTutor)
                {
                    // The update sets the sync status to 1 when verificarEstatusSincronizacion
                    // returns an empty string, and to 3 otherwise.
                    this._niño.objTutor.cveEstatusSync = string.IsNullOrEmpty(new App_Code.Business.bsnTutor().verificarEstatusSincronizacion(this._niño)) ? 1 : 3;
                    new App_Code.Business.bsnTutor().actualizarTutor(this._niño);
                }
                else
                {
                    // A new tutor is inserted with sync status 1 and then linked to the child
                    // record. The order matters because the link uses the key generated in
                    // llenaObjetoTutor.
                    this._niño.objTutor.cveEstatusSync = 1;
                    new App_Code.Business.bsnTutor().grabarTutor(this._niño);
                    new App_Code.Business.bsnTutor().actualizarTutorEnDNiño(this._niño);
                    // After the first insert, any later save of this window takes the update
                    // branch instead of inserting again.
                    this._niño.existeTutor = true;
                }

                // Values other than 1 and 2 save without moving to another window.
                if (v == 1)
                {
                    this.siguientePagina();
                }
                else if (v == 2)
                {
                    this.salirRegistro();
                }
            }
        }

        private void salirRegistro()
        {
            // The shared Niño instance is reset before this window closes, and the submenu then
            // opens modally.
            Niño.reset();
            this.Close();
            submenu_dx_atencion _subatencion = new submenu_dx_atencion();
            _subatencion.ShowDialog();
        }

        /// <summary>
        /// Método que llena el objeto del tutor con los datos capturados en pantalla
        /// </summary>
        private void llenaObjetoTutor()
        {
            // A new Tutor is built on every save, so no field from an earlier object is carried
            // over.
            Tutor tuto = new Tutor();
            tuto.nombre = this.txtNombre.Text;
            tuto.aPaterno = this.txtPaterno.Text;
            tuto.aMaterno = this.txtMaterno.Text;
            // Convert.ToInt32 turns a null SelectedValue into 0, so having no state selected is
            // stored as -1, just like any value of 0 or less.
            tuto.cveEntidadNacimiento = Convert.ToInt32(this.cmbEntidad.SelectedValue) <= 0 ? -1 : Convert.ToInt32(this.cmbEntidad.SelectedValue);
            // Parsed with the current culture, the same way as in calcularEdad and the birth date
            // handler.
            tuto.fecNacimiento = DateTime.Parse(this.dPFecNacimiento.Text);
            // Stores 1 for rbMujer, 0 for rbHombre and -1 for neither, the same mapping
            // habilitaRbtn reads back.
            tuto.cveSexo = this.asignaCveRdBtn(this.rbMujer, this.rbHombre);
            tuto.curp = this.txtCURP.Text;
            // A null selection converts to 0 but fails the null check, so it becomes -1, as does
            // any negative value.
            tuto.cveParentesco = Convert.ToInt32(this.cmbParentesco.SelectedValue) >= 0 && this.cmbParentesco.SelectedValue != null ? Convert.ToInt32(this.cmbParentesco.SelectedValue) : -1;
            tuto.direccion = this.txtDireccionTutor.Text.Trim();
            tuto.telefonoCasa = this.txtTelefonoRecados.Text.Trim();
            tuto.telefonoCelular = this.txtTelefonoCelular.Text.Trim();
            tuto.email = this.txtEmail.Text.Trim();
            // Formatting and then parsing with the same pattern and culture keeps only the date at
            // midnight, because the picker text holds no time.
            tuto.fecCaptura = DateTime.ParseExact(DateTime.Parse(this.dpFecCaptura.Text).ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            // The round trip through the format trims the current time to whole seconds. Example:
            // 14:05:33.789 becomes 14:05:33.
            tuto.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            tuto.cveOperador = new App_Code.Business.bsnUnidadSalud().obtenerUsuarioJurisdiccion(this._um);

            // A new tutor gets an id generated from the filled object, so every field above must
            // be set first. An existing tutor reuses its stored key.
            if (!this._niño.existeTutor)
            {
                tuto.cveTutor = new App_Code.Business.bsnTutor().generaIdTutor(tuto);
            }
            else
            {
                tuto.cveTutor = new App_Code.Business.bsnTutor().obtieneClaveTutor(this._niño);
            }

            this._niño.objTutor = tuto;
        }

        /// <summary>
        /// Método que asigna la clave según el radiobutton seleccionado
        /// </summary>
        /// <param name="rd1">radiobutton que vale 1</param>
        /// <param name="rd2">radiobutton que vale 0</param>
        /// <returns>1, 0 o -1 si no hay selección</returns>
        private int asignaCveRdBtn(RadioButton rd1, RadioButton rd2)
        {
            // rd1 checked gives 1, otherwise rd2 checked gives 0, and neither gives -1.
            int cveRdBtn = 0;
            if (rd1.IsChecked == true)
            {
                cveRdBtn = 1;
            }
            else if (rd2.IsChecked == true)
            {
                cveRdBtn = 0;
            }
            else
            {
                cveRdBtn = -1;
            }

            return cveRdBtn;
        }

        /// <summary>
        /// Método que nos lleva a la siguiente página
        /// </summary>
        private void siguientePagina()
        {
            // This window is hidden, not closed, and ShowDialog blocks until the next window
            // closes.
            this.Hide();
            registro_antecedentes_niño_um pAntecedNiño = new registro_antecedentes_niño_um();
            pAntecedNiño.ShowDialog();
        }

        private bool validaCamposRegistroTutor()
        {
            MensajePersonalizado.reset();
            // Checks run in a fixed order: state, birth date, name, both surnames, then sex. The
            // first failure shows its message, moves focus there and returns false.
            // Convert.ToInt32 turns no selection (null) into 0, which fails this check.
            if (Convert.ToInt32(cmbEntidad.SelectedValue) <= 0)
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Entidad de nacimiento” es obligatorio. Por favor selecciona el estado de nacimiento del tutor, por ejemplo: Chiapas, Ciudad de México, Sonora, etc.\r\r Esto para garantizar que la identidad del tutor no está duplicada con la de alguien más.");
                mensaje.educacion.Append("La entidad de nacimiento es un dato muy importante para poder generar la CURP del tutor.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();

                this.cmbEntidad.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(this.dPFecNacimiento.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Fecha de nacimiento” es obligatorio. Por favor ingresa la fecha de nacimiento del tutor en el formato dd/mm/aaaa, o bien selecciona su fecha de nacimiento usando el calendario.");
                mensaje.educacion.Append("La fecha de nacimiento es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();
                this.dPFecNacimiento.Focus();
                return false;
            }
            // Only empty text is tested here. Format was already checked by the lost-focus
            // handlers, which clear invalid text.
            if (string.IsNullOrEmpty(this.txtNombre.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Nombre(s)” es obligatorio. Por favor ingrésalo.");
                mensaje.educacion.Append("El nombre del tutor es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();

                this.txtNombre.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(this.txtPaterno.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Apellido Paterno” es obligatorio. Por favor ingrésalo.");
                mensaje.educacion.Append("El apellido paterno es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();

                this.txtPaterno.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(this.txtMaterno.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Apellido Materno” es obligatorio. Por favor ingrésalo.");
                mensaje.educacion.Append("El apellido materno es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();

                this.txtMaterno.Focus();
                return false;
            }

            // Requires one sex radio to be checked; generaCURP also skips building the CURP
            // without one.
            if (this.rbHombre.IsChecked == false && this.rbMujer.IsChecked == false)
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido";
                mensaje.operador.Append("El campo “Sexo” es obligatorio. Por favor ingrésalo.");
                mensaje.educacion.Append("El sexo es un campo requerido para poder generar la CURP del tutor, lo que garantiza confiabilidad de que la identidad del tutor no está duplicada.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizado();
                
                this.rbHombre.Focus();
                return false;
            }
                        
            // The phone and email prompts are optional. Accepting returns false and sends focus to
            // the field to fill it in; cancelling moves on to the next check.
            if (string.IsNullOrEmpty(this.txtTelefonoRecados.Text))
            {
                MensajePersonalizado.reset();
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "DORTANOR Escolares: Información Faltante";
                mensaje.operador.Append("El número de Teléfono de casa o para recados no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                mensaje.operador.Append("\n\nEl Teléfono de casa o para recados del tutor es muy relevante, porque nos permitirá localizar la persona.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizadoAccionesLarga();

                // aceptar is read after the modal dialog closes, which is why the message is reset
                // and refilled before each prompt.
                if (mensaje.aceptar)
                {
                    this.txtTelefonoRecados.Dispatcher.BeginInvoke(
                                              new System.Action(() => { this.txtTelefonoRecados.Focus(); })
                                          );
                    return false;
                }
            }

            if (string.IsNullOrEmpty(this.txtTelefonoCelular.Text))
            {
                MensajePersonalizado.reset();
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "DORTANOR Escolares: Información Faltante";
                mensaje.operador.Append("El número de teléfono celular no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                mensaje.operador.Append("\n\nEl teléfono celular del tutor es muy relevante, porque nos permitirá localizar la persona.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizadoAccionesLarga();

                if (mensaje.aceptar)
                {
                    this.txtTelefonoCelular.Dispatcher.BeginInvoke(
                                              new System.Action(() => { this.txtTelefonoCelular.Focus(); })
                                          );
                    return false;
                }
            }

            // This follows the same optional prompt as the phones. The box is already empty, so
            // clearing it on accept only moves the focus there.
            if (string.IsNullOrEmpty(this.txtEmail.Text))
            {
                MensajePersonalizado.reset();
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "DORTANOR Escolares: Información Faltante";
                mensaje.operador.Append("El correo electrónico no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del tutor.");
                mensaje.operador.Append("\n\nEl correo electrónico es una variable muy relevante, porque la persona recibirá los resultados de su valoración DORTANOR Escolares. Por ello, es importante verificar que se escribió adecuadamente.");
                mensaje.perfil = "Unidad de salud";

                this.mostrarMessageBoxPersonalizadoAccionesLarga();

                if (mensaje.aceptar)
                {
                    this.txtEmail.Text = string.Empty;
                    this.txtEmail.Dispatcher.BeginInvoke(
                                              new System.Action(() => { this.txtEmail.Focus(); })
                                          );
                    return false;
                }
            }

            // This point is reached only when every required field is present and each empty
            // optional field was filled or its prompt cancelled.
            return true;
        }

        #region Metodos Generales
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            // Asks for confirmation before clearing, since the cleared fields cannot be recovered.
            MensajePersonalizado.reset();
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
            mensaje.titulo = "Limpiar Pantalla";
            mensaje.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el alta del tutor.");
            mensaje.perfil = "Unidad de salud";

            this.mostrarMessageBoxPersonalizadoAccionesLarga();

            // Only accepting clears the fields; cancelling leaves the form as it is.
            if (mensaje.aceptar)
            {
                this.limpiarDatosEnPantalla();
            }
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            this.anteriorPagina();
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Asks for confirmation before closing without saving.
            MensajePersonalizado.reset();
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
            mensaje.titulo = "Cerrar Pantalla";
            mensaje.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el alta del tutor.");
            mensaje.perfil = "Unidad de salud";

            this.mostrarMessageBoxPersonalizadoAccionesLarga();
            if (mensaje.aceptar)
            {
                // Leaves like salirRegistro does, resetting the shared Niño, closing and opening
                // the submenu, but without saving.
                Niño.reset();
                this.Close();
                submenu_dx_atencion _subatencion = new submenu_dx_atencion();
                _subatencion.ShowDialog();
            }
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // grabarActualizarDatosTutor resets the message again, so this call only makes sure it
            // starts empty.
            MensajePersonalizado.reset();
            this.grabarActualizarDatosTutor(2);
        }

        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            // Moves on without validating or saving, unlike btnGrabarContinuar_Click, so unsaved
            // data on this screen is not stored.
            this.siguientePagina();
        }

        private void dPFecNacimiento_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Lets through 0x2F through 0x39, which covers the slash and the digits, so a date can
            // be typed in dd/mm/yyyy form.
            int caracter = Convert.ToInt32(Convert.ToChar(e.Text));
            if (caracter >= 0x2F && caracter <= 0x39)
                e.Handled = false;
            else
                e.Handled = true;
        }
        #endregion
    }
}
