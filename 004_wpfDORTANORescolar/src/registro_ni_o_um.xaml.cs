/*
 * Registers a child for a health unit, or edits an existing child, covering capture date,
 * affiliation, birth data, names, CURP, school level, grade and group, and consent. The
 * constructor fills the catalog combos through bsnNiño and, when the shared Niño singleton already
 * carries a key, loads that child's row and may lock fields whose record is synchronised.
 * LostFocus and Checked handlers validate and normalise each field, derive the age, and build a
 * CURP once names, birth date, entity and sex are all present. The save buttons run
 * validaCamposRegistro, copy the form into Niño, insert or update through bsnNiño, and then move
 * to the tutor screen, a fresh registration window or the previous menu. Dialog text is staged in
 * the MensajePersonalizado singleton before a modal MessageBoxDortanor window opens, and the
 * Acciones variant reports the user's choice back through its aceptar flag.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Media;
using System.Windows.Controls.Primitives;
using utileriaFechas;
using System.Windows.Interop;
using System.Runtime.InteropServices;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_niño_um.xaml
    /// </summary>
    public partial class registro_niño_um : Window
    {

        /// <summary>
        /// user32 imports used only by Window_Loaded, to take the Close command out of this
        /// window's system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// Command identifier of the system-menu Close item, passed to DeleteMenu as a command id
        /// rather than a menu position.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Shared singletons: um supplies the jurisdiction and unit name for the header labels and
        /// the operator lookup in llenarCamposNiño; niño is the child being edited and is read by
        /// the constructor, sincronizacion and dpFecCaptura_LostFocus.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();

        public registro_niño_um()
        {
            InitializeComponent();
            // The age is derived from the birth date in dPFecNacimiento_LostFocus and
            // cargaRegistro, so the user cannot type into the age box.
            txtEdad.IsEnabled = false;
            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = (um.nombre_unidad);
            // The capture date defaults to today as dd/MM/yyyy, which dpFecCaptura_LostFocus later
            // checks against the 15-day window.
            dpFecCaptura.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // All catalog combos are bound before any record is loaded, so the SelectedValue
            // assignments in cargaRegistro can find matching items.
            obtieneInstitucion(cmbInstitucion);
            obtieneEntidad(cmbEntidad);
            obtieneNivelEscolar(cmbNivelEscolar);
            obtieneGradoEscolar(cmbGradoEscolar);
            obtieneGrupoEscolar(cmbGrupo);
            // Runs with whatever level is selected at this moment; when no level is selected, it
            // leaves the grade list that obtieneGradoEscolar just bound.
            cargarComboGradoEscolar();

            // Names already held in the Niño singleton pre-fill the text boxes, and a null or
            // empty value becomes empty text.
            txtNombre.Text = !string.IsNullOrEmpty(niño.nombre) ? niño.nombre : String.Empty;
            txtPaterno.Text = !string.IsNullOrEmpty(niño.aPaterno) ? niño.aPaterno : String.Empty;
            txtMaterno.Text = !string.IsNullOrEmpty(niño.aMaterno) ? niño.aMaterno : String.Empty;

            // A stored key means an existing child: the full row is loaded, the record is marked
            // as existing, the data and consent groups are enabled, and synchronised records are
            // locked. A null table clears the screen, while a table with no rows leaves the
            // pre-filled names as they are.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                DataTable dt = new bsnNiño().obtenerDatosNiño(niño);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        cargaRegistro(dt);
                        niño.existeNiño = true;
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
        /// Locks the identity and school fields when bsnNiño reports a synchronisation status above
        /// 1. Because limpiarPantalla skips disabled controls, these values survive a clear.
        /// Capture date, institution, affiliation number and consent stay editable.
        /// </summary>
        void sincronizacion()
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
        /// Each catalog loader binds a DataTable view: the combo displays descripcion, and its
        /// SelectedValue is the key column, which the save and validation code read with
        /// Convert.ToInt32.
        /// </summary>
        private void obtieneGrupoEscolar(ComboBox cmbGrupo)
        {
            bsnNiño irABs = new bsnNiño();
            DataTable msEntidad = irABs.obtenerGrupoEscolar();

            cmbGrupo.ItemsSource = msEntidad.DefaultView;
            cmbGrupo.DisplayMemberPath = "descripcion";
            cmbGrupo.SelectedValuePath = "cveGrupo";
        }

        /// <summary>
        /// Only ASCII letters plus code points 209 and 241 get through. Convert.ToChar throws if
        /// the input text is not exactly one character.
        /// </summary>
        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((tecla >= 65 && tecla <= 90) || (tecla >= 97 && tecla <= 122) || tecla == 209 || tecla == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Applies the same letter filter as txtNombre_PreviewTextInput to the paternal surname.
        /// </summary>
        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((tecla >= 65 && tecla <= 90) || (tecla >= 97 && tecla <= 122) || tecla == 209 || tecla == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Applies the same letter filter as txtNombre_PreviewTextInput to the maternal surname.
        /// </summary>
        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((tecla >= 65 && tecla <= 90) || (tecla >= 97 && tecla <= 122) || tecla == 209 || tecla == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Only the ASCII digits 48–57 pass, so the age box accepts typed digits and nothing else.
        /// </summary>
        private void txtEdad_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if (tecla >= 48 && tecla <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Runs once the window has a native handle, which GetSystemMenu needs. A DeleteMenu flag
        /// of 0 makes SC_CLOSE count as a command identifier, so the Close item is removed from the
        /// system menu and the caption close button can no longer close the window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Quita botón(X) cerrar desde sistema autoamtico
            var helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);

            dpFecCaptura.Focus();

            // The calendar offers only the last 15 days up to today. Typed dates are still checked
            // in dpFecCaptura_LostFocus, which applies the 15-day limit to new records only.
            dpFecCaptura.DisplayDateEnd = DateTime.Now;
            dpFecCaptura.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        private void dPFecNacimiento_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Binds the birth-entity catalog; its numeric key feeds generaClaveEntidad for the CURP
        /// and the required-field check in validaCamposRegistro.
        /// </summary>
        void obtieneEntidad(ComboBox cmb)
        {
            bsnNiño irABS = new bsnNiño();
            DataTable dt = irABS.obtieneEntidad();

            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveEntidad";
        }

        void obtieneInstitucion(ComboBox cmbInstitucion)
        {
            bsnNiño irABs = new bsnNiño();
            DataTable msEntidad = irABs.obtenerInstitucion();

            cmbInstitucion.ItemsSource = msEntidad.DefaultView;
            cmbInstitucion.DisplayMemberPath = "descripcion";
            cmbInstitucion.SelectedValuePath = "cveInstitucion";
        }

        /// <summary>
        /// Binds the full grade catalog; cargarComboGradoEscolar later replaces this list according
        /// to the selected level.
        /// </summary>
        void obtieneGradoEscolar(ComboBox cmbGradoEscolar)
        {
            bsnNiño irABs = new bsnNiño();
            DataTable msEntidad = irABs.obtenerGradoEscolar();

            cmbGradoEscolar.ItemsSource = msEntidad.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }

        void obtieneNivelEscolar(ComboBox cmbNivelEscolar)
        {
            bsnNiño irABs = new bsnNiño();
            DataTable msEntidad = irABs.obtenerNivelEscolar();

            cmbNivelEscolar.ItemsSource = msEntidad.DefaultView;
            cmbNivelEscolar.DisplayMemberPath = "descripcion";
            cmbNivelEscolar.SelectedValuePath = "cveNivelEscolar";
        }

        private void txtEdad_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // The class [0-99] matches the single digits 0–9, so the pattern accepts one or two
            // digits. Anything else, including text that is empty after trimming, clears the box.
            string patternEdad = @"^[0-99]{1,2}$";
            Regex rEdad = new Regex(patternEdad);
            if (!rEdad.IsMatch(txtEdad.Text.Trim()))
            {
                txtEdad.Text = string.Empty;
            }
            else
            {
                // Ages 5 to 19 pass. Outside that range the long dialog is shown, and both the age
                // and the birth date are cleared so that the two cannot disagree.
                if (!string.IsNullOrEmpty(txtEdad.Text))
                {
                    Int16 edad = Convert.ToInt16(txtEdad.Text);
                    if (edad < 5 || edad > 19)
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Fecha inválida";
                        mp.operador.Append("Esta valoración aplica sólo para niños(as) mayores de 4 años y menor a 20 años.\r" +
                                    "Por favor revisa la fecha de nacimiento.");
                        mp.educacion.Append("Para las personas mayores de 19 años, existe una clasificación diferente para determinar si la persona tiene o no obesidad. Por ello, en DORTANOR Escolares sólo se pueden ingresar a personas mayores de 4 años y menores de 20 años.");
                        mp.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        dPFecNacimiento.Text = string.Empty;
                        txtEdad.Text = string.Empty;
                        // Focus is queued on the dispatcher so that it runs after the current
                        // focus change finishes; a direct Focus() call inside a LostFocus handler
                        // would be overtaken by the move already under way.
                        dPFecNacimiento.Dispatcher.BeginInvoke((Action)(() => { dPFecNacimiento.Focus(); }));
                        // Clearing the text is followed by loadFec, which sets the picker's
                        // internal watermark to "fecha" again.
                        loadFec(dPFecNacimiento);
                    }
                }
            }
        }

        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            string patronNombre = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex rNombre = new Regex(patronNombre);
            // Text that fails the pattern is erased. Text that passes has its uppercase accented
            // vowels and Ü replaced by plain letters, so "JOSÉ" becomes "JOSE"; lowercase accented
            // letters are not touched.
            if (!rNombre.IsMatch(txtNombre.Text.Trim()))
                txtNombre.Text = string.Empty;
            else
                txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");

            txtNombre.Text = txtNombre.Text.Trim();

            // A CURP is generated only while the CURP box is empty. Once it holds a value, later
            // edits to the name, date, sex or entity do not regenerate it unless the box is
            // cleared first.
            if (string.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            // Each edit re-evaluates whether the Cancel and Clear buttons should be enabled.
            verificarCancelar();
        }

        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // Applies the same validation and accent normalisation as txtNombre_LostFocus to the
            // paternal surname.
            string patronNombre = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex rNombre = new Regex(patronNombre);
            if (!rNombre.IsMatch(txtPaterno.Text.Trim()))
                txtPaterno.Text = string.Empty;
            else
                txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");

            txtPaterno.Text = txtPaterno.Text.Trim();

            if (string.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty maternal surname becomes "X" before validation. That value passes the
            // pattern, satisfies the required check in validaCamposRegistro, and is doubled to
            // "XX" inside generaCURP.
            txtMaterno.Text = string.IsNullOrEmpty(txtMaterno.Text) ? "X" : txtMaterno.Text;
            string patronNombre = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            Regex rNombre = new Regex(patronNombre);
            if (!rNombre.IsMatch(txtMaterno.Text.Trim()))
                txtMaterno.Text = string.Empty;
            else
                txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");

            txtMaterno.Text = txtMaterno.Text.Trim();

            if (string.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        private void dPFecNacimiento_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado mp = MensajePersonalizado.getInstance();

            if (!string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                // fechaMayorQue from utileriaFechas compares the typed birth date with today, both
                // as DD/MM/AAAA. Only the negated result goes on to compute the age, so the else
                // branch handles a date the library rejects against today.
                if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dPFecNacimiento.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                {
                    DateTime Hoy = DateTime.Today;
                    DateTime dna = Convert.ToDateTime(dPFecNacimiento.Text);
                    // The age counts completed years: the year difference is reduced by one when
                    // this year's birthday is still ahead. Example: with a birthday on the 10th
                    // and today the 1st of the same month ten years later, the difference is 10
                    // and the result is 9.
                    int edad = Hoy.Year - dna.Year;
                    if (dna > Hoy.AddYears(-edad)) edad--;

                    // Ages 5 through 19 are accepted, the same bounds that txtEdad_LostFocus and
                    // calculaEdad use.
                    if (edad >= 5 && edad < 20)
                    {
                        txtEdad.Text = edad.ToString();

                        if (string.IsNullOrEmpty(txtCURP.Text))
                        {
                            txtCURP.Text = generaCURP();
                        }
                    }
                    else
                    {
                        // The out-of-range and future-date branches use the short dialog, then
                        // clear both the date and the age, refocus the picker and restore its
                        // watermark.
                        mp.titulo = "Fecha de nacimiento inválida";
                        mp.operador.Append("DORTANOR Escolares está dirigido a niñas(os) mayores de 4 años y menores de 20 años. Por favor revisa la fecha de nacimiento.");
                        mp.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizadoCorto();
                        dPFecNacimiento.Text = string.Empty;
                        txtEdad.Text = string.Empty;
                        dPFecNacimiento.Dispatcher.BeginInvoke((Action)(() => { dPFecNacimiento.Focus(); }));
                        loadFec(dPFecNacimiento);
                    }
                }
                else
                {
                    mp.titulo = "Fecha inválida";
                    mp.operador.Append("La fecha de nacimiento del niño es igual o mayor a la fecha de hoy. Por favor verifique e ingrese nuevamente una fecha de nacimiento válida.");
                    mp.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                    dPFecNacimiento.Text = string.Empty;
                    txtEdad.Text = string.Empty;
                    dPFecNacimiento.Dispatcher.BeginInvoke((Action)(() => { dPFecNacimiento.Focus(); }));
                    loadFec(dPFecNacimiento);
                }
            }
            else
            {
                // An empty picker resets the age and restores the watermark without showing any
                // dialog.
                dPFecNacimiento.Text = string.Empty;
                txtEdad.Text = string.Empty;
                loadFec(dPFecNacimiento);
            }
            // Runs on every path, so clearing or rejecting a date never disables the Cancel and
            // Clear buttons again.
            verificarCancelar();
        }

        /// <summary>
        /// Opens the full dialog, which reads the titulo, operador, educacion and perfil values
        /// staged in MensajePersonalizado.
        /// </summary>
        void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor mb = new MessageBoxDortanor();
            mb.ShowDialog();
        }

        /// <summary>
        /// Builds the CURP from the form fields. It returns an empty string when any name, the
        /// birth date or the entity is missing, or when no sex is checked. Exceptions are caught:
        /// one thrown before construyeCURP returns the empty string, and one thrown after it
        /// returns the value built up to that point.
        /// </summary>
        string generaCURP()
        {
            string curp = string.Empty;

            try
            {
                // cmbEntidad.SelectedValue is dereferenced here, so when no entity is selected the
                // call throws and the catch returns an empty CURP; for this reason every handler
                // can call generaCURP at any moment.
                if (!string.IsNullOrEmpty(txtPaterno.Text) && !string.IsNullOrEmpty(txtMaterno.Text) && !string.IsNullOrEmpty(txtNombre.Text)
                    && !string.IsNullOrEmpty(dPFecNacimiento.Text) && !string.IsNullOrEmpty(cmbEntidad.SelectedValue.ToString()))
                {
                    // Name prefixes are removed longest first, so "MA. DE LOS" is taken out whole
                    // before the shorter "MA DE" or "MA " could match part of it. Replace acts
                    // anywhere in the text. Example: "MA DE LOS ANGELES" loses "MA DE LOS" on the
                    // second step and trims to "ANGELES".
                    String nombres = txtNombre.Text.Replace("MA. DE LOS", "");
                    String nombres2 = nombres.Replace("MA DE LOS", "");
                    String nombres3 = nombres2.Replace("MA DE", "");
                    String nombres4 = nombres3.Replace("MA ", "");
                    String nombres5 = nombres4.Trim();

                    // A leading Ñ in each part is swapped for X and the rest is kept; any Ñ
                    // further in is replaced below. Example: "ÑUÑEZ" becomes "XUÑEZ" here and
                    // "XUXEZ" after the replacements.
                    string paterno = txtPaterno.Text.Substring(0, 1) == "Ñ" ? "X" + txtPaterno.Text.Substring(1, txtPaterno.Text.Length - 1) : txtPaterno.Text;
                    string materno = txtMaterno.Text.Substring(0, 1) == "Ñ" ? "X" + txtMaterno.Text.Substring(1, txtMaterno.Text.Length - 1) : txtMaterno.Text;
                    string nombre = nombres5.Substring(0, 1) == "Ñ" ? "X" + nombres5.Substring(1, nombres5.Trim().Length - 1) : nombres5;

                    // Two-letter surnames are padded to three letters with X, so "LI" becomes
                    // "LIX".
                    if (paterno.Length == 2)
                    {
                        paterno += "X";
                    }
                    if (materno.Length == 2)
                    {
                        materno += "X";
                    }

                    // Surnames of three or four letters that end in a vowel get a trailing X, so
                    // "ROA" becomes "ROAX"; "LIX" from the step above ends in X and is left alone.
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

                    // The separators '/', '-' and '.' and any remaining Ñ all become X, so the
                    // parts passed on contain none of these characters.
                    String pAux1 = paterno.Replace('/', 'X');
                    String pAux2 = pAux1.Replace('-', 'X');
                    String pAux3 = pAux2.Replace('.', 'X');
                    String pAux4 = pAux3.Replace("Ñ", "X");

                    String mAux1 = materno.Replace('/', 'X');
                    String mAux2 = mAux1.Replace('-', 'X');
                    String mAux3 = mAux2.Replace('.', 'X');
                    String mAux4 = mAux3.Replace("Ñ", "X");
                    // An "X" here comes from an empty maternal surname that txtMaterno_LostFocus
                    // filled in; it is doubled to "XX".
                    if (mAux4 == "X")
                        mAux4 += "X";

                    String nAux1 = nombre.Replace('/', 'X');
                    String nAux2 = nAux1.Replace('-', 'X');
                    String nAux3 = nAux2.Replace(".", "X");
                    String nAux4 = nAux3.Replace("Ñ", "X");

                    // Counts the checked sex buttons. With neither checked, no CURP is built and
                    // the empty string is returned.
                    if (((rbHombre.IsChecked == true ? 1 : 0) + (rbMujer.IsChecked == true ? 1 : 0)) > 0)
                    {
                        // A name that is exactly MARIA or JOSE after prefix stripping, in any
                        // letter case, becomes "XX"; longer names that merely contain these words
                        // are kept.
                        nAux4 = nAux4.ToUpper() == "MARIA" || nAux4.ToUpper() == "JOSE" ? "XX" : nAux4;
                        // The birth date goes to construyeCURP as yy/MM/dd, and in a custom format
                        // the slash is the current culture's date separator. Sex comes from
                        // generaSexo and the two-letter entity code from generaClaveEntidad.
                        curp = new bsnNiño().construyeCURP(pAux4, mAux4, nAux4, DateTime.Parse(dPFecNacimiento.Text).ToString("yy/MM/dd"), generaSexo(), generaClaveEntidad(cmbEntidad.SelectedValue.ToString()));

                        //Caso especial: segundo carácter del apellido paterno es '/'
                        if (txtPaterno.Text.Substring(1, 1) == "/")
                        {
                            // Index 1 of the result becomes X and the length is kept. The test
                            // reads the raw paternal text, in which a '/' at index 1 has already
                            // been turned into X inside pAux4.
                            string d1 = curp.Substring(0, 1);
                            string d2 = curp.Substring(2, curp.Length - 2);
                            curp = d1 + 'X' + d2;
                        }

                        // Caso apellido paterno sin vocales después de la primera letra
                        string nombreSinPrimerCaracter = pAux4.Substring(1, pAux4.Length - 1);
                        // Only uppercase A, E, I, O and U are counted, across every character
                        // after the first one of the adjusted paternal surname.
                        int encuentra = 0;

                        for (int ind_nom = 0; ind_nom < nombreSinPrimerCaracter.Length; ind_nom++)
                        {
                            string carcater = nombreSinPrimerCaracter.Substring(ind_nom, 1);

                            if (carcater == "A" || carcater == "E" || carcater == "I" || carcater == "O" || carcater == "U")
                            {
                                encuentra++;
                            }
                        }
                        // When the adjusted paternal surname has no A/E/I/O/U after its first
                        // letter, X replaces the character at index 1, keeping the length.
                        // Example: "BRWN…" becomes "BXWN…".
                        if (encuentra == 0)
                        {
                            string d1 = curp.Substring(0, 1) + "X" + curp.Substring(2, 2);
                            string d2 = curp.Substring(4, curp.Length - 4);
                            curp = d1 + d2;
                        }
                        // Fin caso apellido paterno sin vocales

                        //Validación de palabras inconvenientes
                        string PI = new PalabrasIncovenientes().obtenerPalabraSustituida(txtPaterno.Text.Substring(0, 2) + txtMaterno.Text.Substring(0, 1) + txtNombre.Text.Substring(0, 1));
                        // The lookup key uses the raw field text, not the adjusted pAux4/mAux4/nAux4.
                        // A non-empty substitute replaces the first four characters of the key.
                        if (!string.IsNullOrEmpty(PI))
                        {
                            // A non-empty substitute replaces the first four characters, and the
                            // rest of curp from index 4 is kept, so the total length does not
                            // change. The lookup key takes two characters of the raw paternal
                            // text, so a one-letter paternal surname throws there and the value
                            // built so far is returned.
                            curp = PI + curp.Substring(4, curp.Length - 4);
                        }
                        //Fin validación palabras inconvenientes

                        if (curp.Length > 18)
                        {
                            // A result longer than 18 characters is rebuilt by verificaErrorCURP
                            // from the adjusted surname and name parts.
                            curp = verificaErrorCURP(curp, pAux4, mAux4, nAux4);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is swallowed, and the caller receives curp as it stood when the
                // exception occurred.
                ex.Message.ToString();
            }

            return curp;
        }

        /// <summary>
        /// Returns true when the last character is an unaccented vowel in either case; an accented
        /// ending such as "É" returns false.
        /// </summary>
        private bool terminarEnVocal(string p)
        {
            bool termina = false;
            if (p.EndsWith("A") || p.EndsWith("a") || p.EndsWith("E") || p.EndsWith("e") || p.EndsWith("I") || p.EndsWith("i") || p.EndsWith("O") || p.EndsWith("o") || p.EndsWith("U") || p.EndsWith("u"))
            {
                termina = true;
            }

            return termina;
        }

        /// <summary>
        /// Returns H for rbHombre, M for rbMujer and X when neither is checked. generaCURP calls it
        /// only after confirming that one of the two is checked.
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
        /// Maps the entity keys 1–33 to two-letter CURP codes. Any other number gives an empty
        /// string. Text that is not numeric makes Convert.ToInt32 throw, and generaCURP's catch
        /// turns that into an empty result.
        /// </summary>
        private string generaClaveEntidad(String cveEntidad)
        {
            String claveEntidad = String.Empty;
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
                    claveEntidad = "NE";//No especificado.
                    break;
            }
            return claveEntidad;
        }

        /// <summary>
        /// Rebuilds an overlong CURP as 18 characters: two letters of the paternal part, one each
        /// of the maternal part and the name, then 14 characters of curp starting at index 5.
        /// Example: for a 19-character curp with parts "PEREZ", "LOPEZ" and "JUAN", the result is
        /// "PELJ" followed by characters 5 to 18.
        /// </summary>
        private string verificaErrorCURP(string curp, string paterno, string materno, string nombre)
        {
            string curpr = string.Empty;
            curpr = paterno.Substring(0, 2) + materno.Substring(0, 1) + nombre.Substring(0, 1);
            return curpr + curp.Substring(5, 14);
        }

        /// <summary>
        /// Uses reflection to reach the DatePicker's non-public "_textBox" field and its non-public
        /// Watermark property, and sets the watermark to "fecha". If either member is absent,
        /// nothing changes, and any exception is swallowed.
        /// </summary>
        private void loadFec(DatePicker dp)
        {
            try
            {
                FieldInfo f1 = dp.GetType().GetField("_textBox", BindingFlags.NonPublic | BindingFlags.Instance);
                if (f1 != null)
                {
                    DatePickerTextBox dtp = (DatePickerTextBox)f1.GetValue(dp);
                    if (dtp != null)
                    {
                        PropertyInfo info = dtp.GetType().GetProperty("Watermark", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (info != null)
                        {
                            info.SetValue(dtp, "fecha", null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// Enables Cancel and Clear as soon as any birth date, name or sex value is present. It
        /// never disables them.
        /// </summary>
        void verificarCancelar()
        {
            if (!string.IsNullOrEmpty(dPFecNacimiento.Text) || !string.IsNullOrEmpty(txtNombre.Text) || !string.IsNullOrEmpty(txtPaterno.Text)
                || !string.IsNullOrEmpty(txtMaterno.Text) || rbHombre.IsChecked == true || rbMujer.IsChecked == true)
            {
                btnCancelarSalir.IsEnabled = true;
                btnLimpiar.IsEnabled = true;
            }
        }

        /// <summary>
        /// Checking a sex can complete the data the CURP needs, so a missing CURP is generated at
        /// this point.
        /// </summary>
        private void rbHombre_Checked(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        private void rbMujer_Checked(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtCURP.Text))
            {
                txtCURP.Text = generaCURP();
            }
            verificarCancelar();
        }

        /// <summary>
        /// Passes tipo 1, which moves on to the next screen after a successful save; btnGrabarSalir
        /// passes 2 to leave the registration instead.
        /// </summary>
        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            grabarNiño(1);
        }

        /// <summary>
        /// Validates, then either inserts a new child or updates an existing one, and navigates
        /// only when the storage call reports success. A failed validation or save leaves the
        /// window as it is.
        /// </summary>
        private void grabarNiño(int tipo)
        {
            Niño niño = Niño.getInstance();
            if (validaCamposRegistro())
            {
                // The insert path is taken when the child has no key or is not marked as existing.
                if (string.IsNullOrEmpty(niño.cveNino) || !niño.existeNiño)
                {
                    llenarCamposNiño(niño, tipo);
                    // llenarCamposNiño sets niñoExistente when the same child is already stored
                    // and loads that record instead; in that case the insert is skipped.
                    if (!niño.niñoExistente)
                    {
                        // New records start with sync status 1.
                        niño.cveEstatusSync = 1;
                        // Round-tripping Now through a string drops fractions of a second.
                        // ToString and ParseExact both use the current culture's '/' and ':'
                        // separators, so the parse matches the text it was given.
                        niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                        // The && short-circuits: the second store is written only after the first
                        // succeeds, and existeNiño is set only when both report success.
                        if (new bsnNiño().grabarRegistroNiño(niño) && new bsnUnidadSalud().grabarRegistroEnR(niño))
                        {
                            niño.existeNiño = true;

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
                else
                {
                    if (niño.existeNiño)
                    {
                        niño.existeNiño = true;
                        llenarCamposActualizacion(niño);
                        // A synchronisation status of exactly 10 is stored as 3 on update; every
                        // other status is set back to 1.
                        if (new bsnNiño().verificarEstatusSincronizacion(niño) == 10)
                        {
                            niño.cveEstatusSync = 3;
                        }
                        else
                        {
                            niño.cveEstatusSync = 1;
                        }
                        niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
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
        }

        /// <summary>
        /// Shows the partial-registration notice, resets the Niño singleton, closes this window and
        /// opens an empty registration window modally. The reset comes before the constructor call
        /// because the new window's constructor reads Niño.getInstance().
        /// </summary>
        void salirRegistro()
        {
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Registro de información parcial";
            mp.perfil = "Unidad de salud";
            mp.operador.Append("Deberá de continuar con el registro del niño(a).");
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
            Niño.reset();
            Close();
            registro_niño_um registro = new registro_niño_um();
            registro.ShowDialog();
        }

        /// <summary>
        /// Copies the editable fields into niño for an update. Unlike llenarCamposNiño, it leaves
        /// the capture date, the operator and the key untouched. Convert.ToInt32 of a null
        /// SelectedValue is 0, so an empty combo is stored as -1.
        /// </summary>
        private void llenarCamposActualizacion(Niño niño)
        {
            niño.nombre = txtNombre.Text;
            niño.aPaterno = txtPaterno.Text;
            niño.aMaterno = txtMaterno.Text;
            niño.fecNacimiento = DateTime.Parse(dPFecNacimiento.Text);
            niño.cveEntidadNacimiento = Convert.ToInt32(cmbEntidad.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbEntidad.SelectedValue);
            niño.cveAfiliacion = Convert.ToInt32(cmbInstitucion.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbInstitucion.SelectedValue);
            niño.numAfiliacion = txtNumAfiliacion.Text;
            niño.cveSexo = asignaCveRdBtn(rbMujer, rbHombre);
            niño.BConsentimiento = (asignaCveRdBtn(rbSiConsetimiento, rbNoConsetimiento));
            niño.curp = txtCURP.Text;
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            niño.cveNivelEscolar = Convert.ToInt32(cmbNivelEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbNivelEscolar.SelectedValue);
            niño.cveGradoEscolar = Convert.ToInt32(cmbGradoEscolar.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGradoEscolar.SelectedValue);
            niño.cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGrupo.SelectedValue);
        }

        /// <summary>
        /// With consent given, the tutor screen opens next. Otherwise the form is cleared and a new
        /// registration window opens. This window is only hidden while the modal window is shown.
        /// </summary>
        void siguientePagina()
        {
            if (rbSiConsetimiento.IsChecked == true)
            {
                Hide();
                registro_tutor_um r = new registro_tutor_um();
                r.ShowDialog();
            }
            else
            {
                limpiarPantalla();
                Hide();
                registro_niño_um rn = new registro_niño_um();
                rn.ShowDialog();
            }
        }

        private void llenarCamposNiño(Niño niño, int tipo)
        {
            // The picker date parses to midnight, and the string round trip keeps it at midnight
            // with the current culture's separators.
            niño.fecCaptura = DateTime.ParseExact(DateTime.Parse(dpFecCaptura.Text).ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            // As in llenarCamposActualizacion, a combo with no selection or a key of 0 or less is
            // stored as -1.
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
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            niño.BConsentimiento = asignaCveRdBtn(rbSiConsetimiento, rbNoConsetimiento);
            niño.cveOperador = new bsnUnidadSalud().obtenerUsuarioJurisdiccion(um);
            niño.cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbGrupo.SelectedValue);

            // A new key is requested only for a child not yet marked as existing.
            if (!niño.existeNiño)
            {
                niño.cveNino = new bsnNiño().generaIdPaciente(niño);
            }

            // A positive count means the same child is already stored. The stored key replaces the
            // new one, the dialog explains this, and the stored row is loaded into the form.
            int existePaciente = new bsnNiño().existePaciente_um(niño);

            if (existePaciente > 0)
            {
                niño.cveNino = new bsnNiño().obtieneDatosNiñoExistente_um(niño);
                MensajePersonalizado.reset();
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Niño(a) registrado(a)";
                mp.operador.Append("En DORTANOR Escolares ya se encuentra registrado(a) un niño(a) con los nombres, apellidos, fecha y entidad de nacimiento que acabas de ingresar. ");
                mp.operador.Append("Se cargará la información del niño(a) registrado(a) previamente.");
                mp.perfil = "Unidad de salud";

                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                // The id is taken again from the loaded row. That value overrides the one from
                // obtieneDatosNiñoExistente_um.
                DataTable dt = new bsnNiño().obtenerDatosNiñoExistente(niño);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The key read from the loaded row overrides the one returned by
                        // obtieneDatosNiñoExistente_um.
                        niño.cveNino = dt.Rows[0]["cveNiño"].ToString();
                        cargaRegistro(dt);
                        niño.existeNiño = true;
                        habilitaDeshabilitaBotones(true, 2);
                        sincronizacion();
                    }
                }
                // niñoExistente makes grabarNiño skip the insert. It is set even when the existing
                // row could not be loaded.
                niño.niñoExistente = true;
            }
        }

        string generaRandomUltimoDigito(Niño niño)
        {
            string valorCifrado = string.Empty;
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                Escuela esc = Escuela.getInstance();
                String clave = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
                var random = new Random();
                var random10 = new string(Enumerable.Repeat(clave, 1)
                                                    .Select(s => s[random.Next(s.Length)]).ToArray());

                String datosConcatenados = esc.cveEscuela + niño.nombre + niño.aPaterno + niño.fecNacimiento + random10;
                System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.HashAlgorithm.Create("SHA-256");
                byte[] data = Encoding.UTF8.GetBytes(datosConcatenados);
                byte[] result = hashAlgorithm.ComputeHash(data);
                valorCifrado = Convert.ToBase64String(result);
            }
            return valorCifrado;
        }

        /// <summary>
        /// Always sets the Clear button. When numCarga is 2, it also enables or disables the
        /// child-data and consent groups; any other value leaves them as they are.
        /// </summary>
        void habilitaDeshabilitaBotones(bool habilitado, int numCarga)
        {
            btnLimpiar.IsEnabled = habilitado;

            if (numCarga == 2)
            {
                gbDatosNiños.IsEnabled = habilitado;
                gbConsentimiento.IsEnabled = habilitado;
            }
        }

        /// <summary>
        /// Fills the form from the first row. Empty keys are written as the string "-1" so that the
        /// combos show no valid choice. The birth date is set before calculaEdad reads it, and the
        /// level is set before cargarComboGradoEscolar rebuilds the grade list that the grade value
        /// is then chosen from.
        /// </summary>
        void cargaRegistro(DataTable dt)
        {
            cmbInstitucion.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveAfiliacion"].ToString()) ? "-1" : dt.Rows[0]["cveAfiliacion"].ToString();
            txtNumAfiliacion.Text = dt.Rows[0]["numAfiliacion"].ToString();
            cmbEntidad.SelectedValue = string.IsNullOrEmpty(dt.Rows[0]["cveEntidadNacimiento"].ToString()) ? "-1" : dt.Rows[0]["cveEntidadNacimiento"].ToString();
            dPFecNacimiento.Text = dt.Rows[0]["fecNacimiento"].ToString();
            txtEdad.Text = calculaEdad();
            // Sex is stored as 1 or 0. Passing rbMujer first mirrors asignaCveRdBtn(rbMujer,
            // rbHombre) in the save code, so 1 checks rbMujer and 0 checks rbHombre.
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
            // The capture date of a loaded record is shown without time and disabled, so
            // limpiarPantalla leaves it in place and the 15-day check is not re-run on it.
            dpFecCaptura.Text = DateTime.Parse(dt.Rows[0]["fecCaptura"].ToString()).ToString("dd/MM/yyyy");
            dpFecCaptura.IsEnabled = false;
        }

        /// <summary>
        /// Computes completed years from the birth date text in the same way as
        /// dPFecNacimiento_LostFocus, and returns an empty string for ages outside 5–19.
        /// </summary>
        private string calculaEdad()
        {
            string edad = string.Empty;
            DateTime Hoy = DateTime.Today;
            DateTime dna = Convert.ToDateTime(dPFecNacimiento.Text);

            int edadd = Hoy.Year - dna.Year;
            if (dna > Hoy.AddYears(-edadd)) edadd--;

            if (edadd >= 5 && edadd < 20)
            {
                edad = edadd.ToString();
            }
            return edad;
        }

        /// <summary>
        /// Sets the pair from a stored flag: 1 checks the first button, 0 the second, and -1 clears
        /// both. Any other value leaves both buttons as they are.
        /// </summary>
        void habilitaRbtn(RadioButton rbSi, RadioButton rbNo, int valor)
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

        int recuperaEdad(TextBox txtEdad)
        {
            int val = -1;
            if (!String.IsNullOrEmpty(txtEdad.Text))
            {
                if (!(Convert.ToInt32(txtEdad.Text) > 110))
                {
                    val = Convert.ToInt32(txtEdad.Text);
                }
            }
            return val;
        }

        /// <summary>
        /// Encodes a button pair as 1 when the first is checked, 0 when the second is checked, and
        /// -1 when neither is; habilitaRbtn reverses this mapping.
        /// </summary>
        int asignaCveRdBtn(RadioButton rd1, RadioButton rd2)
        {
            int cve = 0;
            if (rd1.IsChecked == true)
            {
                cve = 1;
            }
            else if (rd2.IsChecked == true)
            {
                cve = 0;
            }
            else
            {
                cve = -1;
            }

            return cve;
        }

        /// <summary>
        /// Checks the required fields in screen order and stops at the first one that is missing,
        /// showing the short dialog and moving focus to that field. A null combo SelectedValue
        /// converts to 0, so an unselected combo counts as missing just like one with key 0 or
        /// less.
        /// </summary>
        Boolean validaCamposRegistro()
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(dpFecCaptura.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Fecha de captura” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecCaptura.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbInstitucion.SelectedValue) <= 0)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Institución de derechohabiencia o afiliación” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbInstitucion.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbEntidad.SelectedValue) <= 0)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Entidad de nacimiento” es obligatorio. Por favor selecciona el estado de nacimiento del niño(a), por ejemplo: Chiapas, Ciudad de México, Sonora, etc. esto para garantizar que la identidad del niño(a) no está duplicada con la de alguien más.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbEntidad.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(dPFecNacimiento.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Fecha de nacimiento” es obligatorio. Por favor ingresa la fecha de nacimiento del niño(a) en el formato dd/mm/aaaa, o bien selecciona su fecha de nacimiento usando el calendario.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                dPFecNacimiento.Focus();
                return false;
            }
            else if (rbHombre.IsChecked == false && rbMujer.IsChecked == false)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Sexo” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                rbHombre.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Nombre(s)” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtNombre.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Apellido Paterno” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtPaterno.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Apellido Materno” es obligatoria. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtMaterno.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbNivelEscolar.SelectedValue) <= 0)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Nivel escolar” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbNivelEscolar.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbGradoEscolar.SelectedValue) <= 0)
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Grado escolar” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbGradoEscolar.Focus();
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Opens the short dialog, which reads the text staged in MensajePersonalizado.
        /// </summary>
        void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
        }

        /// <summary>
        /// Choosing an entity can complete the CURP inputs, so a missing CURP is generated here.
        /// The null check skips the event raised when the selection is cleared.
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
        /// Clears the Homonimo selection flag and asks for confirmation; the Acciones dialog sets
        /// mp.aceptar, and the screen is cleared only when the user accepts.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            Homonimo hm = Homonimo.getInstance();
            hm.selecciono = false;
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. " +
                                "\n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario " +
                                "da clic en “Cancelar” y continúa con el alta del niño.");
            mp.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp.aceptar)
            {
                limpiarPantalla();
            }
        }

        void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mb = new MessageBoxDortanorAcciones();
            mb.ShowDialog();
        }

        /// <summary>
        /// Clears only the controls that are enabled, so fields locked by sincronizacion and the
        /// disabled capture date of a loaded record keep their values. It then resets the buttons
        /// and the Niño singleton, so that later saves go through the insert path.
        /// </summary>
        void limpiarPantalla()
        {
            if (dpFecCaptura.IsEnabled)
            {
                dpFecCaptura.Text = string.Empty;
            }
            if (cmbInstitucion.IsEnabled)
            {
                cmbInstitucion.SelectedValue = -1;
            }
            if (txtNumAfiliacion.IsEnabled)
            {
                txtNumAfiliacion.Text = string.Empty;
                txtNumAfiliacion.IsEnabled = true;
            }
            if (txtCURP.IsEnabled)
            {
                txtCURP.Text = string.Empty;
            }
            if (cmbEntidad.IsEnabled)
            {
                // The entity combo is cleared by index; the other combos are set to the value -1.
                cmbEntidad.SelectedIndex = -1;
            }
            if (txtNombre.IsEnabled)
            {
                txtNombre.Text = string.Empty;
            }
            if (txtPaterno.IsEnabled)
            {
                txtPaterno.Text = string.Empty;
            }
            if (txtMaterno.IsEnabled)
            {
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
            // The reset runs last, so the handlers fired by the clearing above still see the
            // previous singleton state.
            Niño.reset();
        }

        /// <summary>
        /// Applies the capture-date checks in order: not empty, parseable, not before 01/01/1900,
        /// not after today, and, for a new child only, not more than 15 days old. Each failure
        /// shows the full dialog, clears the date and refocuses the picker through the dispatcher.
        /// </summary>
        private void dpFecCaptura_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(dpFecCaptura.Text))
            {
                if (esFechaValida(dpFecCaptura.Text))
                {
                    if (!operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecCaptura.Text, "01/01/1900"))
                    {
                        if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecCaptura.Text, DateTime.Now.ToString("dd/MM/yyyy")))//Validación fecha de alta para agregar o actualizar niños
                        {
                            // A loaded record may keep an older capture date; only new
                            // registrations must fall within the last 15 days.
                            if (!niño.existeNiño)
                            {
                                if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecCaptura.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                {
                                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                                    mp.titulo = "Fecha inválida";
                                    mp.operador.Append("La fecha de la captura no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    mp.educacion.Append("La valoración nos otorga resultados inmediatos que nos pueden ayudar a mejorar tu salud y a prevenir enfermedades.\r¡Aprovéchalo!");
                                    mp.perfil = "Unidad de salud";
                                    mostrarMessageBoxPersonalizado();
                                    dpFecCaptura.Text = string.Empty;
                                    dpFecCaptura.Dispatcher.BeginInvoke((Action)(() => { dpFecCaptura.Focus(); }));
                                }
                            }
                        }
                        else
                        {
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.titulo = "Fecha inválida";
                            mp.operador.Append("Estás ingresando una fecha de captura posterior a la fecha de hoy. Por favor revísalo.");
                            mp.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones futuras.");
                            mp.perfil = "Unidad de salud";
                            mostrarMessageBoxPersonalizado();
                            dpFecCaptura.Text = string.Empty;
                            dpFecCaptura.Dispatcher.BeginInvoke((Action)(() => { dpFecCaptura.Focus(); }));
                        }
                    }
                    else
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Fecha inválida";
                        mp.operador.Append("Estás ingresando una fecha de captura inválida. Por favor revísalo.");
                        mp.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones subsecuentes.");
                        mp.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        dpFecCaptura.Text = string.Empty;
                        dpFecCaptura.Dispatcher.BeginInvoke((Action)(() => { dpFecCaptura.Focus(); }));
                    }
                }
                else
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Fecha inválida";
                    mp.operador.Append("La fecha de captura está en un formato incorrecto. Por favor ingresa la fecha de captura en el formato dd/mm/aaaa, o selecciona su fecha de captura usando el calendario.");
                    mp.educacion.Append("La fecha en que se lleva a cabo la captura es importante, porque a partir de ella se pueden programar fechas para seguimiento y valoraciones futuras.");
                    mp.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    dpFecCaptura.Text = string.Empty;
                    dpFecCaptura.Dispatcher.BeginInvoke((Action)(() => { dpFecCaptura.Focus(); }));
                }
            }
        }



        /// <summary>
        /// Returns whether DateTime.Parse accepts the text under the current culture; the parse
        /// exception is caught and reported as false.
        /// </summary>
        bool esFechaValida(string text)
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
        /// After confirmation, leaves through paginaAnterior, which resets the Niño singleton and
        /// opens the submenu.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. " +
                                 "\n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario " +
                                 "da clic en “Cancelar” y continúa con el registro del niño(a).");
            mp.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp.aceptar)
            {
                paginaAnterior();
            }
        }

        private void btnBuscar_Click(object sender, RoutedEventArgs e)
        {
            buscarNiños();
        }

        /// <summary>
        /// Copies the trimmed names into the Niño singleton and then calls buscarNiñoTotal. When
        /// rows come back, this window hides while the results window is shown modally.
        /// </summary>
        void buscarNiños()
        {
            MensajePersonalizado.reset();
            Niño niño = Niño.getInstance();
            niño.nombre = txtNombre.Text.Trim();
            niño.aPaterno = txtPaterno.Text.Trim();
            niño.aMaterno = txtMaterno.Text.Trim();

            DataTable dt = new bsnUnidadSalud().buscarNiñoTotal();
            if (dt.Rows.Count > 0)
            {
                Hide();
                resultadoBusqueda_um rb = new resultadoBusqueda_um();
                rb.ShowDialog();
                Homonimo hm = Homonimo.getInstance();
                // If no child was chosen in the results window, this same window is shown again
                // modally; otherwise it stays hidden.
                if (!hm.selecciono)
                {
                    ShowDialog();
                }
            }
            else
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Niño(a) no existe";
                mp.perfil = "Unidad de salud";
                mp.operador.Append("No se tiene un registro de niños(as) con los datos que ingresaste. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
            }
        }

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
        /// Resets the Niño singleton before hiding, so the submenu and any later registration
        /// window start without the current child.
        /// </summary>
        void paginaAnterior()
        {
            Niño.reset();
            this.Hide();
            submenu_dx_atencion submenuDx = new submenu_dx_atencion();
            submenuDx.ShowDialog();
        }

        /// <summary>
        /// Moving on is allowed only once the Niño singleton holds a key, which a save or a loaded
        /// record provides.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            Niño niño = Niño.getInstance();
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                siguientePagina();
            }
        }

        /// <summary>
        /// A positive institution key enables the affiliation-number box, while the keys 1, 99 and
        /// 88 disable and clear it. Text that is not numeric makes Convert.ToInt32 throw.
        /// </summary>
        private void cmbInstitucion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbInstitucion.SelectedValue != null)
            {
                String cveTipoAfil = cmbInstitucion.SelectedValue.ToString();
                if (Convert.ToInt32(cveTipoAfil) > 0)
                {
                    txtNumAfiliacion.IsEnabled = true;
                }

                if (Convert.ToInt32(cveTipoAfil) == 1 || Convert.ToInt32(cveTipoAfil) == 99 || Convert.ToInt32(cveTipoAfil) == 88)
                {
                    txtNumAfiliacion.IsEnabled = false;
                    txtNumAfiliacion.Text = string.Empty;
                }
            }
        }

        private void txtNumAfiliacion_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtNumAfiliacion.Text))
            {
                String cveTipoAfil = Convert.ToString(cmbInstitucion.SelectedValue);
                // For key "7", a non-empty affiliation number must have at least 10 characters; a
                // shorter one triggers a warning and focus returns to the box, but the text is
                // kept.
                if (cveTipoAfil == "7")//Seguro Popular
                {
                    if (txtNumAfiliacion.Text.Length < 10)
                    {
                        MensajePersonalizado.reset();
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Valor inválido";
                        mp.operador.Append("El número de afiliación al Seguro Popular debe tener al menos 10 caracteres. Por favor captúralo de nuevo con toda la información.");
                        mp.educacion.Append("El número de afiliación al Seguro Popular es muy relevante para conocer si todas las personas que son afiliadas están siendo valoradas para detectar una enfermedad crónica.");
                        mp.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtNumAfiliacion.Dispatcher.BeginInvoke((Action)(() => { txtNumAfiliacion.Focus(); }));
                    }
                }
            }
            else
            {
                // An empty number asks whether to capture it. Accepting refocuses the box, and
                // cancelling leaves it empty; exceptions from the dialog are swallowed.
                try
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "DORTANOR Escolares";
                    mp.operador.Append("El número de afiliación no ha sido capturado.\n\nSi deseas capturarlo, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro del niño(a).");
                    mp.educacion.Append("El número de afiliación es muy relevante para conocer si todas las personas que son afiliadas están siendo valoradas para detectar una enfermedad crónica.");
                    mp.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoAcciones();
                    if (mp.aceptar)
                    {
                        txtNumAfiliacion.Text = string.Empty;
                        txtNumAfiliacion.Dispatcher.BeginInvoke((Action)(() => { txtNumAfiliacion.Focus(); }));
                    }
                }
                catch (Exception ex) { ex.Message.ToString(); }
            }
        }

        private void cmbNivelEscolar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cargarComboGradoEscolar();
        }

        /// <summary>
        /// Chooses the grade list by level key: "2" or "3" loads the overload called with 2, and
        /// "12" loads the full list. Any other key, or no selection, keeps the list already bound.
        /// </summary>
        private void cargarComboGradoEscolar()
        {
            if (cmbNivelEscolar.SelectedValue != null)
            {
                DataTable dt = null;
                string nivel = cmbNivelEscolar.SelectedValue.ToString();
                if (nivel == "2" || nivel == "3")
                {
                    dt = new bsnNiño().obtenerGradoEscolar(2);
                }
                else if (nivel == "12")
                {
                    dt = new bsnNiño().obtenerGradoEscolar();
                }
                if (dt == null)
                    return;
                cmbGradoEscolar.ItemsSource = dt.DefaultView;
                cmbGradoEscolar.DisplayMemberPath = "descripcion";
                cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
            }
        }

        /// <summary>
        /// Allows the ASCII codes 47 through 57, that is the slash and the digits, so a date can be
        /// typed as dd/mm/aaaa.
        /// </summary>
        private void dpFecCaptura_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if (tecla >= 47 && tecla <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Each filter button requires its own field before it runs the shared search; an empty
        /// field shows the short dialog and moves focus to that field.
        /// </summary>
        private void btnBuscarFiltroNombre_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido para búsqueda";
                mp.operador.Append("El campo “Nombre(s)” es obligatorio para realizar una búsqueda por filtro de nombre(s). Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtNombre.Focus();
            }
            else
            {
                buscarNiños();
            }
        }

        private void btnBuscarFiltroPaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido para búsqueda";
                mp.operador.Append("El campo “Apellido Paterno” es obligatorio para realizar una búsqueda por filtro de Apellido paterno. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtPaterno.Focus();
            }
            else
            {
                buscarNiños();
            }
        }

        private void btnBuscarFiltroMaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido para búsqueda";
                mp.operador.Append("El campo “Apellido Materno” es obligatoria para realizar una búsqueda por filtro de Apellido materno. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtMaterno.Focus();
            }
            else
            {
                buscarNiños();
            }
        }

        /// <summary>
        /// Allows the same slash and digit characters as the capture-date filter.
        /// </summary>
        private void dPFecNacimiento_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int tecla = Convert.ToInt32(Convert.ToChar(e.Text));
            if (tecla >= 47 && tecla <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }
    }
}
