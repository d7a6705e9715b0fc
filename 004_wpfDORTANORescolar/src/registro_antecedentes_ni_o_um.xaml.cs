/*
 * Captures a child's birth and early-health history (birth weight and length, breastfeeding
 * period, glasses, four ear questions, referral health unit) and saves it through the business
 * layer. The constructor fills each combo box from business-layer tables and shows header data
 * from the UnidadSalud and Niño objects. When the child already has a key, it loads the stored
 * values into the controls. On save, llenaObjetoAntecedentesTutor copies the controls into niño,
 * using -1 for unanswered and -2 for "don't know", and then bsnNiño.actualizarAntecedentesNiño
 * persists it. Each navigation step hides this window and opens the next one with ShowDialog, so
 * the calling handler blocks until that window closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_antecedentes_niño_um.xaml
    /// </summary>
    public partial class registro_antecedentes_niño_um : Window
    {
        /// <summary>
        /// Win32 imports used by Window_Loaded to remove the Close command from this window's
        /// system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Win32 system-command identifier for Close, passed to DeleteMenu.
        /// </summary>
        private const uint SC_CLOSE = 0xf060;

        /// <summary>
        /// Objects returned by getInstance. The window reads header data from um and niño, and
        /// writes the captured history into niño before saving.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();


        public registro_antecedentes_niño_um()
        {
            InitializeComponent();
            // The lists must be bound before cargarDatosAntecedentesNiños sets SelectedValue,
            // since a value only selects an item already in ItemsSource.
            obtienePeriodoLecheMaterna(cmbMesesLecheMaterna);
            // Initial referral-unit list. It is replaced by obtenerUnidadMedicasJur when a stored
            // record picks a jurisdiction.
            obtieneUnidadMedicasReferencia(cmbUnidadSalud);
            obtenerOpcionesSiNoNo_SeSabe(cmbInfeccionesOido);
            obtenerOpcionesSiNoNo_SeSabe(cmbPreguntas);
            obtenerOpcionesSiNoNo_SeSabe(cmbDeformidad);
            obtenerOpcionesSiNoNo_SeSabe(cmbVolumen);



            obtenerJurisdicciones(cmbJurisdiccion);
            // Defaults the jurisdiction to the logged-in health unit's own. A stored record may
            // overwrite it in cargarDatosAntecedentesNiños.
            cmbJurisdiccion.SelectedValue = um.cveJurisdiccion;


            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = um.nombre_unidad;
            lblNiño.Content = niño.nombre + " " + niño.aPaterno;
            lblEdad.Content = calcularAñosConMeses();

            dpFecCaptura.IsEnabled = false;
            // The capture date is shown read-only in day/month/year form.
            dpFecCaptura.Text = niño.fecCaptura.ToString("dd/MM/yyyy");

            lblPerfil.Content = "Jurisdicción ";
            // Only a child with a key has a stored record. A new child keeps the empty defaults.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                DataTable dt = new bsnNiño().obtenerDatosNiño(niño);
                if (dt != null && dt.Rows.Count > 0)
                {
                    cargarDatosAntecedentesNiños(dt);
                }
            }
        }

        /// <summary>
        /// Returns completed years plus the months since the last birthday. Example: birth month 8
        /// day 20, current month 3 day 10, nine calendar years apart. años = 9 - 1 = 8 because the
        /// birthday hasn't come yet; meses = 3 - 8 - 1 = -6, plus 12 = 6; the result is "8 años, 6
        /// mes(es)".
        /// </summary>
        private string calcularAñosConMeses()
        {
            DateTime fechaNacimiento = niño.fecNacimiento;
            DateTime fechaActual = DateTime.Now;

            // Cálculo de años
            int años = fechaActual.Year - fechaNacimiento.Year;

            // Ajuste si aún no ha llegado a su cumpleaños este año
            if (fechaActual.Month < fechaNacimiento.Month || (fechaActual.Month == fechaNacimiento.Month && fechaActual.Day < fechaNacimiento.Day))
                años--;

            // Cálculo de meses
            int meses = fechaActual.Month - fechaNacimiento.Month;

            // The current month isn't completed until the day reaches the birth day.
            if (fechaActual.Day < fechaNacimiento.Day)
                meses--;

            // Wraps the difference into 0..11. The lowest possible value, -12, becomes 0.
            if (meses < 0)
                meses += 12;

            return años + " años, " + meses + " mes(es)";
        }

        /// <summary>
        /// SelectedValuePath cveJurisdiccion is the key compared against um.cveJurisdiccion and the
        /// value returned by obtieneJurisdiccion_UM.
        /// </summary>
        private void obtenerJurisdicciones(ComboBox cmb)
        {
            DataTable dt = new bsnUnidadSalud().obtieneJurisdicciones();

            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveJurisdiccion";
        }

        /// <summary>
        /// Runs in Loaded because the HWND from WindowInteropHelper exists only once the window has
        /// a native source. Deleting SC_CLOSE by command (flags 0) disables the title-bar close, so
        /// the user leaves through the buttons, each of which confirms or saves.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr systemMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(systemMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// Validates birth weight when the field loses focus. A parsable value must lie in 1.5..10
        /// inclusive: "0.9" is rejected, "10" is accepted. A rejected value is cleared and focus
        /// returns to the box. An empty box is left for regresaPeso to map to -1 or -2.
        /// </summary>
        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clears the shared message object before a new message is composed.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                // Catches text that PreviewTextInput lets through but that isn't a number, such as
                // "1.2.3".
                if (tryToParseDouble(txtPeso.Text))
                {
                    if ((Convert.ToDouble(txtPeso.Text) < 1.5 || Convert.ToDouble(txtPeso.Text) > 10))
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Valor inválido";
                        mp.operador.Append("El valor del peso en kilogramos debe estar entre 1.5 y 10, y se acepta dos decimales, ej: 5.22. Por favor revisa el valor que ingresaste.");
                        mp.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto msb = new MessageBoxDortanorCorto();
                        msb.ShowDialog();
                        txtPeso.Text = String.Empty;
                        // The refocus is queued on the dispatcher because focus is still moving
                        // away while LostFocus runs, and a direct Focus call would be overridden.
                        txtPeso.Dispatcher.BeginInvoke(new Action(() => { txtPeso.Focus(); }));
                    }
                    else
                    {
                        // A valid typed weight cancels "don't know", keeping the two answers
                        // exclusive.
                        rbNoSeSabePesoNacer.IsChecked = false;
                    }

                }
                else
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Valor inválido";
                    mp.operador.Append("El valor del peso en kilogramos debe estar entre 1.5 y 10, y se acepta un decimal, ej: 5.2. Por favor revisa el valor que ingresaste.");
                    mp.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto msb = new MessageBoxDortanorCorto();
                    msb.ShowDialog();
                    txtPeso.Text = String.Empty;
                    txtPeso.Dispatcher.BeginInvoke(new Action(() => { txtPeso.Focus(); }));
                }
            }
        }

        /// <summary>
        /// Same check as txtPeso_LostFocus for birth length, with an inclusive range of 20..70:
        /// "19.5" is rejected and "70" accepted.
        /// </summary>
        private void txtTallaNacer_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTallaNacer.Text))
            {
                if (tryToParseDouble(txtTallaNacer.Text))
                {
                    if (Convert.ToDouble(txtTallaNacer.Text) < 20.0 || Convert.ToDouble(txtTallaNacer.Text) > 70.0)
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Valor inválido";
                        mp.operador.Append("El valor de la talla del niño al nacer en centimetros debe estar entre 20 y 70, y se aceptan dos decimales, ej: 25.22. Por favor revisa el valor que ingresaste.");
                        mp.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto msb = new MessageBoxDortanorCorto();
                        msb.ShowDialog();
                        txtTallaNacer.Text = String.Empty;
                        txtTallaNacer.Dispatcher.BeginInvoke(new Action(() => { txtTallaNacer.Focus(); }));
                    }
                    else
                    {
                        // A valid typed length cancels "don't know".
                        rbNoSeSabeTallaNacer.IsChecked = false;
                    }

                }
                else
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Valor inválido";
                    mp.operador.Append("El valor de la talla del niño al nacer en centimetros debe estar entre 20 y 70, y se acepta un decimal, ej: 25.2. Por favor revisa el valor que ingresaste.");
                    mp.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto msb = new MessageBoxDortanorCorto();
                    msb.ShowDialog();
                    txtTallaNacer.Text = String.Empty;
                    txtTallaNacer.Dispatcher.BeginInvoke(new Action(() => { txtTallaNacer.Focus(); }));
                }
            }
        }

        /// <summary>
        /// Encodes a yes/no radio pair as 1 for the first, 0 for the second and -1 when neither is
        /// checked. habilitaRbtn decodes the same codes.
        /// </summary>
        private int asignaCveRdBtn(RadioButton rd1, RadioButton rd2)
        {
            int cveSiNo = 0;
            if (rd1.IsChecked == true)
            {
                cveSiNo = 1;
            }
            else if (rd2.IsChecked == true)
            {
                cveSiNo = 0;
            }
            else
                cveSiNo = -1;
            return cveSiNo;
        }
        /// <summary>
        /// double.TryParse uses the current culture, so the accepted decimal separator follows the
        /// machine settings.
        /// </summary>
        private bool tryToParseDouble(string value)
        {
            double result;
            bool canBeParsed = double.TryParse(value, out result);
            if (canBeParsed)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true in every case after resetting the message, so saving is never blocked here.
        /// Range checks happen only in the LostFocus handlers.
        /// </summary>
        private bool validaCamposAntecedentesNiños()
        {
            MensajePersonalizado.reset();
            return true;
        }

        /// <summary>
        /// Loads row 0 of the child's stored record into the controls. For weight and length, -2
        /// means "don't know": the radio is checked and the text is empty. Any value of -1 or less
        /// leaves the text empty. Other values are shown with up to two decimals, so 3.456 becomes
        /// "3.46" and 3.5 becomes "3.5".
        /// </summary>
        private void cargarDatosAntecedentesNiños(DataTable dt)
        {
            txtPeso.Text = Convert.ToDouble(dt.Rows[0]["pesoNacer"]) <= -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["pesoNacer"]).ToString("0.##");
            rbNoSeSabePesoNacer.IsChecked = Convert.ToDouble(dt.Rows[0]["pesoNacer"]) == -2 ? true : false;
            txtTallaNacer.Text = Convert.ToDouble(dt.Rows[0]["tallaNacer"]) <= -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["tallaNacer"]).ToString("0.##");
            rbNoSeSabeTallaNacer.IsChecked = Convert.ToDouble(dt.Rows[0]["tallaNacer"]) == -2 ? true : false;

            // An empty stored key selects "-1", the same code llenaObjetoAntecedentesTutor writes
            // for an unanswered combo.
            cmbMesesLecheMaterna.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cvePeriodoLactancia"].ToString()) ? "-1" : dt.Rows[0]["cvePeriodoLactancia"].ToString();

            habilitaRbtn(rbSiLentes, rbNoLentes, Convert.ToInt32(dt.Rows[0]["BusaLentes"].ToString()));

            cmbInfeccionesOido.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoInfecciones"].ToString()) ? "-1" : dt.Rows[0]["cveOidoInfecciones"].ToString();
            cmbPreguntas.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoPreguntas"].ToString()) ? "-1" : dt.Rows[0]["cveOidoPreguntas"].ToString();
            cmbDeformidad.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoDeformacion"].ToString()) ? "-1" : dt.Rows[0]["cveOidoDeformacion"].ToString();
            cmbVolumen.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOidoVolumen"].ToString()) ? "-1" : dt.Rows[0]["cveOidoVolumen"].ToString();

            // A stored referral unit decides the jurisdiction through the business layer. Without
            // one, the user's own jurisdiction is kept.
            cmbJurisdiccion.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cluesReferencia"].ToString()) ? um.cveJurisdiccion : new bsnUnidadSalud().obtieneJurisdiccion_UM(dt.Rows[0]["cluesReferencia"].ToString());

            if (cmbJurisdiccion.SelectedValue != null)
            {
                // The unit list is reloaded for that jurisdiction before the stored clues is
                // selected, so the clues can match an item in the new list.
                obtenerUnidadMedicasJur(int.Parse(cmbJurisdiccion.SelectedValue.ToString()));
            }


            cmbUnidadSalud.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cluesReferencia"].ToString()) ? "-1" : dt.Rows[0]["cluesReferencia"].ToString();
        }

        /// <summary>
        /// Inverse of asignaCveRdBtn: 1 checks the first radio, 0 the second, -1 clears both. Any
        /// other value leaves the pair unchanged.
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

        private void obtienePeriodoLecheMaterna(ComboBox cmbMesesLecheMaterna)
        {

            DataTable dt = new bsnNiño().obtienePeriodoLecheMaterna();

            cmbMesesLecheMaterna.ItemsSource = dt.DefaultView;
            cmbMesesLecheMaterna.DisplayMemberPath = "descripcion";
            cmbMesesLecheMaterna.SelectedValuePath = "cvePeriodo";
        }

        /// <summary>
        /// Binds all referral units and appends a "No sabe / No recuerda" choice whose clues is
        /// "2". That value is saved as cluesReferencia when the choice is picked. The entity and
        /// jurisdiction of the extra row are copied from row 0, so an empty table makes Rows[0]
        /// throw.
        /// </summary>
        private void obtieneUnidadMedicasReferencia(ComboBox cmbUnidadSalud)
        {
            DataTable dt = new bsnUnidadSalud().obtieneUnidadSaludReferencia();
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

        private void obtenerOpcionesSiNoNo_SeSabe(ComboBox cmb)
        {

            DataTable dt = new bsnNiño().obtieneOpcionesNoSiNoSeSabe();

            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        /// <summary>
        /// v = 1 saves and moves to parents' history. v = 2 saves and returns to the submenu. Any
        /// other value saves and stays. niño is filled before the update call because the update
        /// reads it.
        /// </summary>
        private void grabarActualizarAntecedentesNiños(int v)
        {
            MensajePersonalizado.reset();
            if (validaCamposAntecedentesNiños())
            {
                llenaObjetoAntecedentesTutor();
                bsnNiño bsnNiño = new bsnNiño();

                bsnNiño.actualizarAntecedentesNiño(niño);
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

        private void salirRegistro()
        {

            // The window is hidden, not closed. ShowDialog keeps this handler waiting until the
            // opened window closes.
            this.Hide();
            submenu_dx_atencion regs = new submenu_dx_atencion();
            regs.ShowDialog();
        }

        private void siguientePagina()
        {
            this.Hide();
            registro_antecedentes_padres_um regs = new registro_antecedentes_padres_um();
            regs.ShowDialog();
        }

        /// <summary>
        /// Copies every control into niño. Unselected combos and unanswered radios become -1, and
        /// an unselected referral unit becomes an empty string.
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
            // Formatting and reparsing with the same culture drops the fraction of a second, so
            // the timestamp is stored in whole seconds.
            niño.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Gives precedence to typed text. -2 is returned only when the box is empty and "don't
        /// know" is checked. An empty box with the radio unchecked gives -1. Text that isn't a
        /// number makes Double.Parse throw.
        /// </summary>
        private double regresaTalla()
        {
            double talla = -1.0;
            if (String.IsNullOrEmpty(txtTallaNacer.Text) && rbNoSeSabeTallaNacer.IsChecked == true)
            {
                talla = -2.0;
            }
            else
                if (!String.IsNullOrEmpty(txtTallaNacer.Text))
                {
                    talla = Double.Parse(txtTallaNacer.Text);
                }
            return talla;
        }
        /// <summary>
        /// Same rules as regresaTalla for birth weight: typed value, otherwise -2 for "don't know",
        /// otherwise -1.
        /// </summary>
        private double regresaPeso()
        {
            double peso = -1.0;
            if (String.IsNullOrEmpty(txtPeso.Text) && rbNoSeSabePesoNacer.IsChecked == true)
            {
                peso = -2.0;
            }
            else
              if (!String.IsNullOrEmpty(txtPeso.Text))
              {
                  peso = Double.Parse(txtPeso.Text);
              }
            return peso;
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor msb = new MessageBoxDortanor();
            msb.ShowDialog();
        }
        /// <summary>
        /// Callers fill MensajePersonalizado before calling these helpers and read mp.aceptar once
        /// the dialog closes. The short and long variants differ only in the dialog class shown.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto msb = new MessageBoxDortanorAccionesCorto();
            msb.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoAccionesLarga()
        {
            MessageBoxDortanorAcciones msb = new MessageBoxDortanorAcciones();
            msb.ShowDialog();
        }
        /// <summary>
        /// Asks for confirmation, then leaves without saving. A child registered from the unit goes
        /// back to tutor registration. Any other child goes back to the follow-up search results.
        /// </summary>
        private void anteriorPagina()
        {



            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Regresar a la pantalla previa";
            mp.operador.Append("Has elegido regresar a la pantalla “Búsqueda de niños(as) para seguimiento”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Unidad de salud";
            this.mostrarMessageBoxPersonalizadoAcciones();
            if (mp.aceptar)
            {
                if (niño.registro_niño_desde_unidad)
                {
                    this.Hide();
                    registro_tutor_um regs = new registro_tutor_um();
                    regs.ShowDialog();
                }
                else
                {
                    this.Hide();
                    resultadoBusquedaValoraciones_UM regs = new resultadoBusquedaValoraciones_UM();
                    regs.ShowDialog();
                }

            }
        }

        /// <summary>
        /// Lets through only digits (codes 48-57) and the dot (46). Several dots can still be
        /// typed; LostFocus then rejects the text because it doesn't parse.
        /// </summary>
        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int charValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if (!(charValue < 48 || charValue > 57) || charValue == 46)
                e.Handled = false;

            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-dot filter as txtPeso_PreviewTextInput.
        /// </summary>
        private void txtTallaNacer_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int charValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if (!(charValue < 48 || charValue > 57) || charValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }
        /// <summary>
        /// Saves, then opens the parents' history screen.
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
        /// Clears the captured fields only after the user accepts the long confirmation dialog.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de la información del niño(a).");
            mp.perfil = "Unidad de salud";
            this.mostrarMessageBoxPersonalizadoAccionesLarga();
            if (mp.aceptar)
            {
                limpiarDatosEnPantalla();
            }
        }

        /// <summary>
        /// The jurisdiction combo is left unchanged, so the unit list stays filtered to it.
        /// Unselected combos then read back as -1 when saved.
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
        /// Saves, then returns to the submenu.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabarActualizarAntecedentesNiños(2);
        }

        /// <summary>
        /// Discards the captured data without saving after confirmation and returns to the search
        /// results.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la captura de antecedentes del niño(a).");
            mp.perfil = "Unidad de salud";
            this.mostrarMessageBoxPersonalizadoAccionesLarga();
            if (mp.aceptar)
            {
                this.Hide();
                resultadoBusquedaValoraciones_UM regs = new resultadoBusquedaValoraciones_UM();
                regs.ShowDialog();
            }
        }

        /// <summary>
        /// Moves to the next screen without saving.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            siguientePagina();
        }

        /// <summary>
        /// Checking "don't know" empties the length box, so regresaTalla returns -2.
        /// </summary>
        private void rbNoSeSabeTallaNacer_Checked(object sender, RoutedEventArgs e)
        {
            if (rbNoSeSabeTallaNacer.IsChecked == true)
            {
                txtTallaNacer.Text = String.Empty;
            }
        }

        /// <summary>
        /// Checking "don't know" empties the weight box, so regresaPeso returns -2.
        /// </summary>
        private void rbNoSeSabePesoNacer_Checked(object sender, RoutedEventArgs e)
        {
            if (rbNoSeSabePesoNacer.IsChecked == true)
            {
                txtPeso.Text = String.Empty;
            }
        }

        /// <summary>
        /// Reloads the referral units each time a jurisdiction is chosen.
        /// </summary>
        private void cmbJurisdiccion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbJurisdiccion.SelectedValue != null)
            {
                obtenerUnidadMedicasJur(int.Parse(cmbJurisdiccion.SelectedValue.ToString()));
            }
        }
        /// <summary>
        /// Same as obtieneUnidadMedicasReferencia but limited to jurisdiction v, again appending
        /// the "2" / "No sabe / No recuerda" choice. Row 0 must exist.
        /// </summary>
        private void obtenerUnidadMedicasJur(int v)
        {
            DataTable dt = new bsnUnidadSalud().obtieneUnidadSaludReferencia(v);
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
