/*
 * Runs a WPF form where a coordinator captures a new brigadista, filters keystrokes and checks
 * fields on loss of focus, and saves the record through bsnBrigadista. The constructor reads three
 * shared singletons (Escuela, Brigada, Brigadista) to label the form, prefill folio, email and
 * birth entity, and fill the entity and profession combo boxes from DataTables. Prompts go through
 * the MensajePersonalizado singleton: a handler resets it, fills title, texts and profile, opens a
 * modal dialog window, and afterwards reads aceptar from the same instance. Saving runs
 * validaCamposRegistro first, inserts the catalog record only when existeBrigadista reports no
 * match, and also links it to the current brigade when the Brigada singleton's tipoMovimiento is
 * 2.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Net.Mail;

using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_nuevo_brigadista.xaml
    /// </summary>
    public partial class registro_nuevo_brigadista : System.Windows.Window
    {
        /// <summary>
        /// Win32 import that returns a handle to the window's system menu; with revert false the
        /// menu is not reset to its default, so the handle can be edited in place.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        /// <summary>
        /// Win32 import that removes an item from a menu; Window_Loaded passes flags 0, so position
        /// is read as a command id.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// Win32 system-command id of the Close item in a window's system menu.
        /// </summary>
        const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// Shared singleton for the current brigade; its tipoMovimiento decides whether a saved
        /// brigadista is also assigned, and cveBrigada is shown and used for that assignment.
        /// </summary>
        Brigada b = Brigada.getInstance();
        /// <summary>
        /// Shared singleton for the school; supplies the school and user labels and is passed to
        /// insertarBrigadista when assigning.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Shared singleton holding values captured earlier; only cveOperador, email,
        /// cveEntidadNacimiento and BAprendeOrg are read from it, and this window never writes back
        /// to it.
        /// </summary>
        Brigadista brigadista = Brigadista.getInstance();
        public registro_nuevo_brigadista()
        {
            // Controls must exist before any of the assignments below, so InitializeComponent
            // comes first.
            InitializeComponent();
            lblEscuelaCS.Content = esc.nombreEscuela;
            // The brigade key is shown only when tipoMovimiento is 2; any other value shows "Sin
            // asignar", matching the save path, which assigns only in that case.
            lblBrigada.Content = b.tipoMovimiento == 2 ? b.cveBrigada : "Sin asignar";
            lblBrigadaText.Visibility = System.Windows.Visibility.Visible;
            //asigna valores ya ingresados
            txtFolio.Text = String.IsNullOrEmpty(brigadista.cveOperador) ? String.Empty : brigadista.cveOperador;
            txtEmail.Text = String.IsNullOrEmpty(brigadista.email) ? String.Empty : brigadista.email;
            obtieneEntidad(cmbEntidad);
            lblExperto.Content = esc.nombreUsuario;
            obtenerProfesiones(cmbProfesion);
            // A stored entity key of 0 or less becomes -1, which validaCamposRegistro treats as no
            // selection because it rejects any key of 0 or less.
            cmbEntidad.SelectedValue = (brigadista.cveEntidadNacimiento > 0) ? brigadista.cveEntidadNacimiento : -1;
        }

        /// <summary>
        /// Binds the profession combo to the DefaultView of the DataTable from bsnUsuario, showing
        /// the descripcion column and using cveProfesion as SelectedValue.
        /// </summary>
        private void obtenerProfesiones(System.Windows.Controls.ComboBox cmb)
        {
            bsnUsuario bsn = new bsnUsuario();
            System.Data.DataTable dt = bsn.obtieneProfesiones();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveProfesion";
        }

        /// <summary>
        /// Binds the birth-entity combo to the DataTable from bsnNiño, showing descripcion and
        /// using cveEntidad as SelectedValue, which is later stored as cveEntidadNacimiento.
        /// </summary>
        private void obtieneEntidad(System.Windows.Controls.ComboBox cmb)
        {
            bsnNiño bsn = new bsnNiño();
            System.Data.DataTable dt = bsn.obtieneEntidad();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveEntidad";
        }
        /// <summary>
        /// Runs on Loaded, once the native window exists and WindowInteropHelper can return a valid
        /// handle.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr systemMenu = GetSystemMenu(helper.Handle, false);
            // Deleting SC_CLOSE from the system menu also disables the title-bar close button, so
            // the window is left through its own buttons.
            DeleteMenu(systemMenu, SC_CLOSE, 0x0);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            // Reset clears whatever the previous prompt left in the shared message before this one
            // is filled.
            MensajePersonalizado.reset();
            MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
            msgPersonalizado.titulo = "Regresar a la pantalla previa";
            msgPersonalizado.operador.Append("Has elegido regresar a la pantalla “Registro de brigadistas”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            msgPersonalizado.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizadoAcciones();
            // aceptar is read only after ShowDialog has returned, so it holds the choice made in
            // the dialog just closed.
            if (msgPersonalizado.aceptar)
            {
                // Leaves the form without saving; nothing in the shared Brigadista singleton is
                // changed here.
                Hide();
                Close();
            }
        }

        /// <summary>
        /// Opens MessageBoxDortanorAccionesCorto modally; the caller blocks until it closes and
        /// then reads aceptar from the message singleton.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto wondow = new MessageBoxDortanorAccionesCorto();
            wondow.ShowDialog();
        }

        /// <summary>
        /// Opens MessageBoxDortanorCorto modally; callers use it for notices and validation
        /// messages and do not read aceptar afterwards.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto wondow = new MessageBoxDortanorCorto();
            wondow.ShowDialog();
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
            msgPersonalizado.titulo = "Limpiar Pantalla";
            msgPersonalizado.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos del brigadista. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la captura del brigadista.");
            msgPersonalizado.perfil = "Para el Coordinador de Brigada";
            // This confirmation uses the MessageBoxDortanorAcciones dialog, not the short variant
            // used by btnAnterior_Click.
            mostrarMessageBoxPersonalizado();
            if (msgPersonalizado.aceptar)
            {
                limpiarPantalla();
            }
        }

        /// <summary>
        /// Empties every input; -1 leaves both combos with no valid key, and pasante goes back to
        /// "Sí" instead of being left blank.
        /// </summary>
        private void limpiarPantalla()
        {
            txtFolio.Text = String.Empty;
            dPFecNacimiento.Text = String.Empty;
            txtNombre.Text = String.Empty;
            txtPaterno.Text = String.Empty;
            txtMaterno.Text = String.Empty;
            txtEdad.Text = String.Empty;
            rbHombre.IsChecked = false;
            rbMujer.IsChecked = false;
            txtEmail.Text = String.Empty;
            cmbEntidad.SelectedValue = -1;
            cmbProfesion.SelectedValue = -1;
            rbNoPasante.IsChecked = false;
            // After clearing, asignaCveRdBtn(rbSiPasante, rbNoPasante) yields 1, so a cleared form
            // still saves with the pasante key set.
            rbSiPasante.IsChecked = true;
        }

        /// <summary>
        /// Opens MessageBoxDortanorAcciones modally; used for confirmations that read aceptar and
        /// for the birth-date error.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorAcciones wondow = new MessageBoxDortanorAcciones();
            wondow.ShowDialog();
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
            msgPersonalizado.titulo = "Cancelar y salir de DORTANOR Escolares";
            msgPersonalizado.operador.Append("Has seleccionado cancelar y salir de DORTANOR Escolares. Si estás registrando la información de algún brigadista, o bien estás llevando a cabo alguna captura, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            msgPersonalizado.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizado();
            // Only hides the window; unlike btnAnterior_Click it does not call Close.
            if (msgPersonalizado.aceptar)
            {
                Hide();
            }
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // If any required field fails, validaCamposRegistro has already shown a message and
            // moved focus, so nothing is built or saved.
            if (validaCamposRegistro())
            {
                // Builds the record from the form; the capture and update times are formatted to
                // text and parsed back, which drops fractions of a second, e.g. 10:15:30.734
                // becomes 10:15:30. An empty birth date becomes the default DateTime
                // (DateTime.MinValue), and an empty or over-110 age becomes -1. Sex uses
                // asignaCveRdBtn(rbMujer, rbHombre), so Mujer is 1 and Hombre 0, and BAprendeOrg
                // is copied from the shared singleton, not from the form.
                Brigadista brig = new Brigadista()
                {
                    cveOperador = txtFolio.Text,
                    fecNacimiento = (!String.IsNullOrEmpty(dPFecNacimiento.Text)) ? DateTime.Parse(dPFecNacimiento.Text) : new DateTime(),
                    edad = recuperaEdad(txtEdad),
                    nombre = txtNombre.Text,
                    aPaterno = txtPaterno.Text,
                    aMaterno = txtMaterno.Text,
                    cveSexo = asignaCveRdBtn(rbMujer, rbHombre),
                    email = txtEmail.Text,
                    fecCaptura = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture),
                    fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture),
                    cveEstatusSync = 1,
                    cveProfesion = Convert.ToInt32(cmbProfesion.SelectedValue),
                    cveEntidadNacimiento = Convert.ToInt32(cmbEntidad.SelectedValue),
                    Bpasante = asignaCveRdBtn(rbSiPasante, rbNoPasante),
                    BAprendeOrg = brigadista.BAprendeOrg
                };
                bsnBrigadista bsn = new bsnBrigadista();
                // The catalog insert happens only when existeBrigadista finds no match; otherwise
                // the duplicate notice below is shown and the window stays open for correction.
                if (!bsn.existeBrigadista(brig))
                {
                    bsn.insertarBrigadistaCatalogo(brig);

                    // With tipoMovimiento 2 the new folio is wrapped in a Brigadista_List_Box and
                    // linked to the current school and brigade; any other value leaves it
                    // registered but unassigned.
                    if (b.tipoMovimiento == 2)
                    {
                        Brigadista_List_Box br = new Brigadista_List_Box();
                        br.cveOperador = brig.cveOperador;
                        bsn.insertarBrigadista(esc, b, br);
                        MensajePersonalizado.reset();
                        MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                        msgPersonalizado.titulo = "Brigadista registrado y asignado";
                        // The brigade key is appended right after the sentence so the notice ends
                        // with the key it was assigned to.
                        msgPersonalizado.operador.Append("El brigadista se registró correctamente, y se asignó a la brigada. ").Append(b.cveBrigada);
                        msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                        mostrarMessageBoxPersonalizadoCorto();
                        // Closes only after the modal notice is dismissed, because ShowDialog
                        // blocks until then.
                        Close();
                    }
                    else
                    {
                        MensajePersonalizado.reset();
                        MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                        msgPersonalizado.titulo = "Brigadista registrado pendiente de asignación";
                        msgPersonalizado.operador.Append("El brigadista se registró correctamente, pero no se ha asignado a ninguna brigada.");
                        msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                        mostrarMessageBoxPersonalizadoCorto();
                        Close();
                    }
                }
                else
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                    msgPersonalizado.titulo = "El brigadista ya existe";
                    msgPersonalizado.operador.Append("Los datos del folio que ingresaste coinciden con un folio previamente asignado a un brigadista que ya existe en DORTANOR Escolares. Por favor verifica el folio ingresado.");
                    msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                    // The window stays open with the entered data so the folio can be changed and
                    // saved again.
                    mostrarMessageBoxPersonalizadoCorto();
                }
            }
        }

        /// <summary>
        /// Shows a short "Grabar brigadista" notice through the short dialog.
        /// </summary>
        private void siguientePagina()
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
            msgPersonalizado.titulo = "Grabar brigadista";
            msgPersonalizado.operador.Append("Se ha grabado el brigadista");
            msgPersonalizado.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizadoCorto();
        }

        /// <summary>
        /// Checks fields in a fixed order (folio, first name, paternal and maternal surnames, birth
        /// entity, sex, email, profession) and stops at the first gap: it shows one message,
        /// focuses that control and returns false. Birth date, age and pasante are not checked
        /// here. Reset runs once at the top because at most one branch fills the message.
        /// </summary>
        private bool validaCamposRegistro()
        {
            MensajePersonalizado.reset();
            if (String.IsNullOrEmpty(txtFolio.Text))
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “FOLIO” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("El FOLIO es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                txtFolio.Focus();
                return false;
            }
            else if (String.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Nombre(s)” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("El nombre del niño(a) es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                txtNombre.Focus();
                return false;
            }
            else if (String.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Apellido Paterno” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("El apellido paterno es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                txtPaterno.Focus();
                return false;
            }
            else if (String.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Apellido Materno” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("El apellido materno es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                txtMaterno.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbEntidad.SelectedValue) <= 0)
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Entidad de nacimiento” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("La entidad de nacimiento es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                cmbEntidad.Focus();
                return false;
            }
            else if (rbHombre.IsChecked == false && rbMujer.IsChecked == false)
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Sexo” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("El sexo es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                rbHombre.Focus();
                return false;
            }
            else if (String.IsNullOrEmpty(txtEmail.Text))
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El correo electrónico no ha sido capturado. Por favor ingrésalo.");
                msgPersonalizado.operador.Append("El correo electrónico es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                txtEmail.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbProfesion.SelectedValue) <= 0)
            {
                MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                msgPersonalizado.titulo = "Campo requerido";
                msgPersonalizado.operador.Append("El campo “Profesión” es obligatorio. Por favor ingrésalo.");
                msgPersonalizado.educacion.Append("La profesión es un campo requerido.");
                msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizadoCorto();
                cmbProfesion.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Maps a pair of radio buttons to a key: 1 when the first is checked, 0 when only the
        /// second is, and -1 when neither is. Since rd1 is tested first, it wins if both read as
        /// checked.
        /// </summary>
        private int asignaCveRdBtn(System.Windows.Controls.RadioButton rd1, System.Windows.Controls.RadioButton rd2)
        {
            int rd = 0;
            if (rd1.IsChecked == true)
            {
                rd = 1;
            }
            else if (rd2.IsChecked == true)
            {
                rd = 0;
            }
            else
            {
                rd = -1; //ninguno seleccionado
            }
            return rd;
        }

        /// <summary>
        /// Returns the typed age when it is 110 or less and -1 when the box is empty or above 110,
        /// e.g. "45" gives 45 and "120" gives -1. Convert.ToInt32 throws on non-digit text, which
        /// txtEdad_PreviewTextInput keeps from being typed.
        /// </summary>
        private int recuperaEdad(System.Windows.Controls.TextBox txtEdad)
        {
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
        /// Lets through only A–Z, a–z and code points 209 and 241 (Ñ and ñ); every other character
        /// is swallowed by setting Handled. Convert.ToChar needs e.Text to be exactly one
        /// character.
        /// </summary>
        private void txtNombre_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || ascii == 209 || ascii == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtPaterno_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || ascii == 209 || ascii == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtPaterno_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Accepts text made only of spaces, ASCII letters, the accented Latin range
            // U+00C0–U+01FF and a few punctuation marks; the + needs at least one character, so a
            // blank entry also fails.
            string expresionRegular = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex r = new Regex(expresionRegular);
            // A failing value is wiped, not corrected. A passing value has only the upper-case
            // accented vowels and Ü replaced, e.g. "ÁLVAREZ" becomes "ALVAREZ" while "Pérez" stays
            // as typed.
            if (!r.IsMatch(txtPaterno.Text.Trim()))
                txtPaterno.Text = String.Empty;
            else
                txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U"); 
            // Trim runs last, so surrounding spaces are removed in both branches, including those
            // left after replacement.
            txtPaterno.Text = txtPaterno.Text.Trim();
        }

        private void txtNombre_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            string expresionRegular = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex r = new Regex(expresionRegular);
            // Same check and accent handling as txtPaterno_LostFocus: an invalid name is cleared,
            // so validaCamposRegistro will then report it as missing.
            if (!r.IsMatch(txtNombre.Text.Trim()))
                txtNombre.Text = String.Empty;
            else
                txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtNombre.Text = txtNombre.Text.Trim();
        }

        private void txtMaterno_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            // Same keystroke filter as the name and paternal-surname boxes, limited to ASCII
            // letters plus Ñ and ñ.
            if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || ascii == 209 || ascii == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtMaterno_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            //Se revisa si está vacío
            txtMaterno.Text = String.IsNullOrEmpty(txtMaterno.Text) ? "X" : txtMaterno.Text;
            //Se revisan los caracteres
            string expresionRegular = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            // The "X" substitution above runs before the check, so leaving this box empty produces
            // "X", which passes both this pattern and the required-field check on save.
            Regex r = new Regex(expresionRegular);
            if (!r.IsMatch(txtMaterno.Text.Trim()))
                txtMaterno.Text = String.Empty;
            else
                txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtMaterno.Text = txtMaterno.Text.Trim();
        }

        /// <summary>
        /// Parses the birth date, derives the age and accepts it only between 19 and 100; otherwise
        /// it shows an error, clears both the date and the age, and refocuses the picker. Unlike
        /// the other handlers it does not call reset first, so its texts are appended to whatever
        /// the singleton already holds.
        /// </summary>
        private void dPFecNacimiento_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
            if (!String.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                // The result of fechaMayorQue, comparing the typed date with today in
                // day/month/year form, decides the path: false goes on to the age calculation,
                // true goes to the error branch.
                bool numeroMenor = utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dPFecNacimiento.Text, DateTime.Now.ToString("dd/MM/yyyy"));
                if (!numeroMenor)
                {
                    //calculo edad
                    DateTime today = DateTime.Today;
                    DateTime dt = Convert.ToDateTime(dPFecNacimiento.Text);
                    // Subtracts the years and then takes one off if this year's birthday has not
                    // come yet, e.g. born 15/08/2000 and checked on 01/03/2020 gives 20, but
                    // 15/08/2000 is later than 01/03/2000, so the age is 19.
                    int age = today.Year - dt.Year;
                    if (dt > today.AddYears(-age)) age--;

                    // Both limits are inclusive, so exactly 19 and exactly 100 are accepted and
                    // shown in txtEdad.
                    if (age >= 19 && age <= 100)
                    {
                        txtEdad.Text = age.ToString();
                    }
                    else
                    {
                        msgPersonalizado.titulo = "Fecha de nacimiento inválida";
                        msgPersonalizado.operador.Append("La fecha de nacimiento del brigadista es incorrecta.\r Por favor revísala.");
                        msgPersonalizado.educacion.Append("DORTANOR Escolares es operado por brigadistas que tienen al menor 19 años. Por favor revisa e ingresa los datos correctamente.");
                        msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                        mostrarMessageBoxPersonalizado();
                        dPFecNacimiento.Text = String.Empty;
                        txtEdad.Text = String.Empty;
                        // Focus is queued on the dispatcher so it runs after the current focus
                        // change finishes; calling Focus inside LostFocus would be overridden by
                        // the move already under way.
                        dPFecNacimiento.Dispatcher.BeginInvoke(new Action(() => { dPFecNacimiento.Focus(); }));
                    }
                }
                else
                {
                    msgPersonalizado.titulo = "Fecha de nacimiento inválida";
                    msgPersonalizado.operador.Append("La fecha de nacimiento del brigadista es incorrecta.\r Por favor revísala.");
                    msgPersonalizado.educacion.Append("DORTANOR Escolares es operado por brigadistas que tienen al menor 19 años. Por favor revisa e ingresa los datos correctamente.");
                    msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizado();
                    dPFecNacimiento.Text = String.Empty;
                    txtEdad.Text = String.Empty;
                    dPFecNacimiento.Dispatcher.BeginInvoke(new Action(() => { dPFecNacimiento.Focus(); }));
                }
            }
            else
            {
                // An empty picker also clears the age, so a stale age is never saved without a
                // date.
                dPFecNacimiento.Text = string.Empty;
                txtEdad.Text = string.Empty;
            }
        }

        private void rbHombre_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rbMujer_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Allows only the digits 0–9, which is what keeps recuperaEdad's Convert.ToInt32 from
        /// meeting letters.
        /// </summary>
        private void txtEdad_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (ascii >= 48 && ascii <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Allows digits, ASCII letters and code points 164 and 165; anything else, including
        /// spaces and hyphens, is blocked.
        /// </summary>
        private void txtFolio_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((ascii >= 48 && ascii <= 57) || (ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || ascii == 164 || ascii == 165)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Checks a non-empty email when the box loses focus; an invalid one is cleared and focus
        /// is returned through the dispatcher, the same way as for the birth date. An empty box is
        /// left for validaCamposRegistro to report on save.
        /// </summary>
        private void txtEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtEmail.Text))
            {
                if (!validacionEmail(txtEmail.Text))
                {
                    MensajePersonalizado msgPersonalizado = MensajePersonalizado.getInstance();
                    msgPersonalizado.titulo = "Valor inválido";
                    msgPersonalizado.operador.Append("La información capturada en el campo de correo electrónico es inválido. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
                    msgPersonalizado.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtEmail.Text = string.Empty;
                    txtEmail.Dispatcher.BeginInvoke(new Action(() => { txtEmail.Focus(); }));
                }
            }
        }

        private bool validacionEmail(string email)
        {
            string strRegex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

            if (System.Text.RegularExpressions.Regex.IsMatch(email, strRegex))
            {
                if (System.Text.RegularExpressions.Regex.Replace(email, strRegex, String.Empty).Length == 0)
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
        /// Allows code points 47 through 57, the slash and the digits, so a date can be typed as
        /// day/month/year.
        /// </summary>
        private void dPFecNacimiento_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (ascii >= 47 && ascii <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }
    }
}
