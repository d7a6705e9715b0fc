/*
 * Captures a child's vital signs and optional laboratory results for a follow-up valuation, and
 * colours four indicator shapes red or green against age-based ranges. The constructor fills
 * labels from the shared UnidadSalud and Niño singletons and, for an existing valuation, loads the
 * stored row through bsnValoracion, locking input when bsnUnidadSalud reports a synchronisation
 * status. Each numeric box filters keystrokes in PreviewTextInput and range-checks on LostFocus,
 * clearing and refocusing the box on rejection; the vital-sign boxes then recompute their
 * indicator. Saving copies the boxes into niño.objValoracion, using -1 for empty values, and
 * persists it through bsnUnidadSalud. Navigation hides this window and opens the next one with
 * ShowDialog, so that call returns only after the next window closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Runtime.InteropServices;
using wpf_DORTANOR_escolar.App_Code.Business;
using utileriaFechas;
using System.Text.RegularExpressions;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for seguimiento_laboratorio.xaml
    /// </summary>
    public partial class seguimiento_laboratorio : System.Windows.Window
    {
        /// <summary>
        /// White brush shared by all four indicator shapes as their default stroke and fill; it is
        /// created anew on each call to cargaDefectosSemaforos.
        /// </summary>
        SolidColorBrush brocha;

        /// <summary>
        /// Win32 call that returns the window's system menu handle; with revert false it returns
        /// the live menu, so changes made to it affect this window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// Win32 call that removes an item from a menu; Window_Loaded uses it with flags 0, so
        /// position is read as a command identifier rather than an index.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// Standard Win32 system command identifier for the Close item of the system menu.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Shared singletons read by the whole window; niño carries the child being assessed and
        /// its objValoracion, which grabar fills and hands to the business layer.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();
        /// <summary>
        /// Builds the screen for the child held in the Niño singleton, so that singleton must
        /// already be populated before this window is created.
        /// </summary>
        public seguimiento_laboratorio()
        {
            InitializeComponent();

            // The laboratory group starts disabled; only the checkbox handler or a loaded row with
            // a study date enables it.
            gbDatoLab.IsEnabled = false;
            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = um.nombre_unidad;

            // Focus is queued on the dispatcher because the window is not yet shown during
            // construction; running Focus immediately would have no visible target.
            this.dpFecValoracion.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            this.dpFecValoracion.Focus();
                        }));

            lblNiño.Content = niño.nombre + " " + niño.aPaterno;
            // Age label shows years and months computed from niño.fecNacimiento against the
            // current clock, for example "13 años, 6 mes(es)".
            lblEdad.Content = calcularAñosConMeses();

            // Indicators are painted white before any data is loaded, so a later load or recompute
            // overrides only those it can classify.
            cargaDefectosSemaforos();
            // Defaults the valuation date to today; cargaDatosLaboratorio replaces it when an
            // existing row is loaded.
            dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // Stored data is loaded only when the child has a key and the valuation is not new; a
            // null table or one without rows leaves the form at its defaults.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                if (!niño.nuevaValoracion)
                {
                    bsnValoracion val = new bsnValoracion();
                    DataTable dt = val.obtenerDatosSeguimientoLaboratorio(niño);
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            cargaDatosLaboratorio(dt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the four indicator shapes to a white outline and fill, the neutral look used
        /// before a value is entered and after limpiarPantalla.
        /// </summary>
        private void cargaDefectosSemaforos()
        {
            brocha = new SolidColorBrush();
            brocha.Color = System.Windows.Media.Colors.White;
            sFrecuenciaCardiaca.StrokeThickness = 1;
            sFrecuenciaCardiaca.Stroke = brocha;
            sFrecuenciaCardiaca.Fill = brocha;
            sFrecuenciaRespiratoria.StrokeThickness = 1;
            sFrecuenciaRespiratoria.Stroke = brocha;
            sFrecuenciaRespiratoria.Fill = brocha;
            sTemperatura.StrokeThickness = 1;
            sTemperatura.Stroke = brocha;
            sTemperatura.Fill = brocha;
            sPresionArterial.StrokeThickness = 1;
            sPresionArterial.Stroke = brocha;
            sPresionArterial.Fill = brocha;
        }

        /// <summary>
        /// Fills the form from the first row of a stored valuation; only row 0 is read, so any
        /// extra rows are ignored.
        /// </summary>
        private void cargaDatosLaboratorio(DataTable dt)
        {
            // An existing valuation's date is shown but locked, so the stored date cannot be
            // changed from this screen.
            dpFecValoracion.Text = dt.Rows[0]["fecvaloracion"].ToString();
            dpFecValoracion.IsEnabled = false;

            dpFecEstudioLab.Text = dt.Rows[0]["fecEstudioLaboratorio"].ToString();
            // The checkbox is set before the lab values are written below, so if its Unchecked
            // handler runs here it cannot wipe the values loaded afterwards.
            if (!String.IsNullOrEmpty(dpFecEstudioLab.Text))
            {
                gbDatoLab.IsEnabled = true;
                chkActivaEstudios.IsChecked = true;
            }
            else
            {
                gbDatoLab.IsEnabled = false;
                chkActivaEstudios.IsChecked = false;
            }

            // Stored -1 means the value was left empty when saved (see llenaObjetoValoracion), so
            // it is shown as an empty box; any other number is shown as is. Each column must hold
            // a parseable number, otherwise int.Parse throws.
            txtFrecuenciaCardiaca.Text = (int.Parse(dt.Rows[0]["frecuenciaCardiaca"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["frecuenciaCardiaca"].ToString()).ToString();
            txtFrecuenciaRespiratoria.Text = (int.Parse(dt.Rows[0]["frecuenciaRespiratoria"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["frecuenciaRespiratoria"].ToString()).ToString();
            // Temperature, creatinina and hemoglobina are stored as doubles, so they go through
            // double.Parse and are formatted with the current culture.
            txtTemperatura.Text = (double.Parse(dt.Rows[0]["temperatura"].ToString()) == -1 ? String.Empty : double.Parse(dt.Rows[0]["temperatura"].ToString()).ToString());
            txtSistolica.Text = (int.Parse(dt.Rows[0]["sistolica"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["sistolica"].ToString()).ToString();
            txtDiastolica.Text = (int.Parse(dt.Rows[0]["diastolica"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["diastolica"].ToString()).ToString();
            txtCTotal.Text = (int.Parse(dt.Rows[0]["cTotal"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["cTotal"].ToString()).ToString();
            txtCLDL.Text = (int.Parse(dt.Rows[0]["cLDL"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["cLDL"].ToString()).ToString();
            txtCHDL.Text = (int.Parse(dt.Rows[0]["cHDL"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["cHDL"].ToString()).ToString();
            txtTrigliceridos.Text = (int.Parse(dt.Rows[0]["trigliceridos"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["trigliceridos"].ToString()).ToString();
            txtCreatinina.Text = (double.Parse(dt.Rows[0]["creatinina"].ToString()) == -1) ? String.Empty : double.Parse(dt.Rows[0]["creatinina"].ToString()).ToString();
            txtGlucemia.Text = (int.Parse(dt.Rows[0]["glucemia"].ToString()) == -1) ? String.Empty : int.Parse(dt.Rows[0]["glucemia"].ToString()).ToString();
            // Recommendations are free text and are copied without the -1 translation.
            txtRecomendaciones.Text = dt.Rows[0]["recomendaciones"].ToString();
            txtHemoglobina.Text = (double.Parse(dt.Rows[0]["hemoglobina"].ToString()) == -1) ? String.Empty : double.Parse(dt.Rows[0]["hemoglobina"].ToString()).ToString();

            // Indicators are recomputed from the freshly loaded text so their colours match the
            // stored values; the blood pressure one also queries heights and percentile tables.
            calcularSemaforoFrecuenciaCardiaca();
            calcularSemaforoFrecuenciaRespiratorio();
            calcularSemaforoTemperatura();
            calcularSemaforoPresionArterial();

            // A non-empty status string from the synchronisation check locks the measurements;
            // grabar uses the same check to choose the status code it saves.
            string verificaEditarValoracion = new bsnUnidadSalud().verificarEstatusSincronizacion(niño);

            if (!String.IsNullOrEmpty(verificaEditarValoracion))
            {
                InhabilitarMediciones();
            }
        }

        /// <summary>
        /// Disables the date, the clear and save buttons and every measurement box so a
        /// synchronised valuation can be viewed but not edited; controls not listed here keep their
        /// current state.
        /// </summary>
        private void InhabilitarMediciones()
        {
            dpFecValoracion.IsEnabled = false;
            btnLimpiar.IsEnabled = false;
            btnGrabarSalir.IsEnabled = false;
            txtFrecuenciaCardiaca.IsEnabled = false;
            txtFrecuenciaRespiratoria.IsEnabled = false;
            txtTemperatura.IsEnabled = false;
            txtSistolica.IsEnabled = false;
            txtDiastolica.IsEnabled = false;
            txtRecomendaciones.IsEnabled = false;
            txtCTotal.IsEnabled = false;
            txtCHDL.IsEnabled = false;
            txtCLDL.IsEnabled = false;
            txtTrigliceridos.IsEnabled = false;
            txtCreatinina.IsEnabled = false;
            txtGlucemia.IsEnabled = false;
            txtHemoglobina.IsEnabled = false;
        }

        /// <summary>
        /// Returns the child's age as "N años, M mes(es)" using whole calendar years and months,
        /// not day counts.
        /// </summary>
        private String calcularAñosConMeses()
        {
            DateTime fecNac = niño.fecNacimiento;
            DateTime fechaActual = DateTime.Now;

            int años = fechaActual.Year - fecNac.Year;
            // A year is subtracted when this year's birthday has not arrived yet: born on the 15th
            // of month 8 and today the 10th of month 3 gives 14 calendar years minus 1, so 13.
            if (fechaActual.Month < fecNac.Month || (fechaActual.Month == fecNac.Month && fechaActual.Day < fecNac.Day))
            {
                años--;
            }

            // Months are the month difference, less one if today's day is before the birth day: 3
            // - 8 = -5, and 10 < 15 makes it -6.
            int meses = fechaActual.Month - fecNac.Month;
            if (fechaActual.Day < fecNac.Day)
            {
                meses--;
            }

            // A negative month count wraps into 0..11 by adding 12, so -6 becomes 6 and the
            // example reads "13 años, 6 mes(es)".
            if (meses < 0)
            {
                meses = meses + 12;
            }

            string textoAñosMeses = años + " años, " + meses + " mes(es)";

            return textoAñosMeses;
        }

        /// <summary>
        /// Binds a combo box to the option table from bsnNiño, showing the "descripcion" column and
        /// using "cveOpcion" as the selected value.
        /// </summary>
        private void obtenerOpcionesSiNoNo_SeSabe(ComboBox cmb)
        {
            bsnNiño n = new bsnNiño();

            DataTable dt = n.obtieneOpcionesNoSiNoSeSabe();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        /// <summary>
        /// Asks for confirmation through the action dialog and clears the form only when the user
        /// accepts.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            // The shared message object is reset before being filled, so the title, text and
            // profile set below are the ones the dialog receives.
            MensajePersonalizado.reset();
            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
            msgP.titulo = "Limpiar Pantalla";
            msgP.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. " +
                "\n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones de laboratorio.");
            msgP.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();

            // The aceptar flag is read from the shared message instance only after the modal
            // dialog has returned.
            if (msgP.aceptar)
            {
                limpiarPantalla();
            }
        }

        /// <summary>
        /// Empties every input, including the valuation date, unchecks the lab checkbox and
        /// restores the white indicators; nothing is written to storage.
        /// </summary>
        private void limpiarPantalla()
        {
            dpFecValoracion.Text = String.Empty;
            txtFrecuenciaCardiaca.Text = String.Empty;
            txtFrecuenciaRespiratoria.Text = String.Empty;
            txtTemperatura.Text = String.Empty;
            txtSistolica.Text = String.Empty;
            txtDiastolica.Text = String.Empty;
            txtRecomendaciones.Text = String.Empty;
            txtCTotal.Text = String.Empty;
            txtCHDL.Text = String.Empty;
            txtCLDL.Text = String.Empty;
            txtTrigliceridos.Text = String.Empty;
            txtCreatinina.Text = String.Empty;
            txtGlucemia.Text = String.Empty;
            txtHemoglobina.Text = String.Empty;
            chkActivaEstudios.IsChecked = false;
            dpFecEstudioLab.Text = String.Empty;
            // Indicators go back to white because the boxes they depend on are now empty.
            cargaDefectosSemaforos();
        }

        /// <summary>
        /// After confirmation, removes the follow-up record when no nutritional valuation exists
        /// for the child and then returns to the valuation search results.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
            msgP.titulo = "Cerrar Pantalla";
            msgP.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. " +
                "\n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones de laboratorio.");
            msgP.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (msgP.aceptar)
            {
                // The deletion runs only when bsnUnidadSalud reports no nutritional valuation for
                // the child; when one exists the record is kept.
                bool existeValoracion = new bsnUnidadSalud().existeValoracionNutricional(niño);

                if (!existeValoracion)
                {
                    bool flag = new bsnUnidadSalud().eliminaDValoracionSeguimiento(niño);
                }

                // The window is hidden, not closed, and ShowDialog blocks here until the results
                // window closes.
                this.Hide();
                resultadoBusquedaValoraciones_UM window = new resultadoBusquedaValoraciones_UM();
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Save button handler; all logic lives in grabar.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabar();
        }

        /// <summary>
        /// Validates, copies the form into niño.objValoracion, sets its synchronisation code and
        /// saves through bsnUnidadSalud, then opens the nutritional follow-up screen.
        /// </summary>
        private void grabar()
        {
            MensajePersonalizado.reset();
            // Only the valuation date is required; an empty date shows a message and nothing is
            // saved or navigated.
            if (validaCamposRegistro())
            {
                llenaObjetoValoracion();
                // The code is 1 when the synchronisation check returns an empty string and 3 when
                // it returns any text.
                niño.objValoracion.cveEstatusSync = String.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacion(niño)) ? 1 : 3;
                bsnUnidadSalud u = new bsnUnidadSalud();
                // The returned flag is kept in result and the code moves on to the next screen
                // after the call.
                bool result = u.actualizarSeguimientoValoracion(niño);

                // Hiding first and opening the next screen modally means this handler returns only
                // after that screen closes.
                this.Hide();
                valoracion_nutricional_seguimiento a = new valoracion_nutricional_seguimiento();
                a.ShowDialog();
            }

        }

        /// <summary>
        /// Copies the boxes into niño.objValoracion, creating a Valoracion when none exists and
        /// otherwise overwriting the fields of the existing one; both branches apply the same
        /// conversions.
        /// </summary>
        private void llenaObjetoValoracion()
        {
            if (niño.objValoracion == null)
            {
                Valoracion v = new Valoracion();
                // An entered study date keeps its calendar day and gains the current hour, minute
                // and millisecond; an empty box stores default(DateTime), the minimum DateTime
                // value.
                v.fecEstudioLaboratorio = !String.IsNullOrEmpty(dpFecEstudioLab.Text) ? DateTime.Parse(dpFecEstudioLab.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond) : new DateTime();
                // Empty boxes are stored as -1, the sentinel cargaDatosLaboratorio turns back into
                // an empty box; non-empty text must convert, or Convert.ToInt32 throws, so the
                // LostFocus range checks are relied on to clear bad input.
                v.frecuenciaCardiaca = String.IsNullOrEmpty(txtFrecuenciaCardiaca.Text) ? -1 : Convert.ToInt32(txtFrecuenciaCardiaca.Text);
                // Each indicator call returns 0 for red, 1 for green or -1 when no colour applies,
                // and also repaints its shape as a side effect.
                v.rFrecuenciaCardiaca = calcularSemaforoFrecuenciaCardiaca();
                v.frecuenciaRespiratoria = String.IsNullOrEmpty(txtFrecuenciaRespiratoria.Text) ? -1 : Convert.ToInt32(txtFrecuenciaRespiratoria.Text);
                v.rFrecuenciaRespiratoria = calcularSemaforoFrecuenciaRespiratorio();
                v.temperatura = String.IsNullOrEmpty(txtTemperatura.Text) ? -1 : Convert.ToDouble(txtTemperatura.Text);
                v.rTemperatura = calcularSemaforoTemperatura();
                v.sistolica = String.IsNullOrEmpty(txtSistolica.Text) ? -1 : Convert.ToInt32(txtSistolica.Text);
                v.diastolica = String.IsNullOrEmpty(txtDiastolica.Text) ? -1 : Convert.ToInt32(txtDiastolica.Text);
                // The blood pressure result needs both sistolica and diastolica filled; with
                // either empty it returns -1.
                v.rPresionArterial = calcularSemaforoPresionArterial();
                v.cTotal = String.IsNullOrEmpty(txtCTotal.Text) ? -1 : Convert.ToInt32(txtCTotal.Text);
                v.cLDL = String.IsNullOrEmpty(txtCLDL.Text) ? -1 : Convert.ToInt32(txtCLDL.Text);
                v.cHDL = String.IsNullOrEmpty(txtCHDL.Text) ? -1 : Convert.ToInt32(txtCHDL.Text);
                v.trigliceridos = String.IsNullOrEmpty(txtTrigliceridos.Text) ? -1 : Convert.ToInt32(txtTrigliceridos.Text);
                v.creatinina = String.IsNullOrEmpty(txtCreatinina.Text) ? -1 : Convert.ToDouble(txtCreatinina.Text);
                v.glucemia = String.IsNullOrEmpty(txtGlucemia.Text) ? -1 : Convert.ToInt32(txtGlucemia.Text);
                v.hemoglobina = String.IsNullOrEmpty(txtHemoglobina.Text) ? -1 : Convert.ToDouble(txtHemoglobina.Text);
                v.recomendaciones = txtRecomendaciones.Text;
                niño.objValoracion = v;
            }
            else
            {
                // Existing objValoracion is updated in place, so other fields already on it are
                // preserved.
                niño.objValoracion.fecEstudioLaboratorio = !String.IsNullOrEmpty(dpFecEstudioLab.Text) ? DateTime.Parse(dpFecEstudioLab.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond) : new DateTime();
                niño.objValoracion.frecuenciaCardiaca = String.IsNullOrEmpty(txtFrecuenciaCardiaca.Text) ? -1 : Convert.ToInt32(txtFrecuenciaCardiaca.Text);
                niño.objValoracion.rFrecuenciaCardiaca = calcularSemaforoFrecuenciaCardiaca();
                niño.objValoracion.frecuenciaRespiratoria = String.IsNullOrEmpty(txtFrecuenciaRespiratoria.Text) ? -1 : Convert.ToInt32(txtFrecuenciaRespiratoria.Text);
                niño.objValoracion.rFrecuenciaRespiratoria = calcularSemaforoFrecuenciaRespiratorio();
                niño.objValoracion.temperatura = String.IsNullOrEmpty(txtTemperatura.Text) ? -1 : Convert.ToDouble(txtTemperatura.Text);
                niño.objValoracion.rTemperatura = calcularSemaforoTemperatura();
                niño.objValoracion.sistolica = String.IsNullOrEmpty(txtSistolica.Text) ? -1 : Convert.ToInt32(txtSistolica.Text);
                niño.objValoracion.diastolica = String.IsNullOrEmpty(txtDiastolica.Text) ? -1 : Convert.ToInt32(txtDiastolica.Text);
                niño.objValoracion.rPresionArterial = calcularSemaforoPresionArterial();
                niño.objValoracion.cTotal = String.IsNullOrEmpty(txtCTotal.Text) ? -1 : Convert.ToInt32(txtCTotal.Text);
                niño.objValoracion.cLDL = String.IsNullOrEmpty(txtCLDL.Text) ? -1 : Convert.ToInt32(txtCLDL.Text);
                niño.objValoracion.cHDL = String.IsNullOrEmpty(txtCHDL.Text) ? -1 : Convert.ToInt32(txtCHDL.Text);
                niño.objValoracion.trigliceridos = String.IsNullOrEmpty(txtTrigliceridos.Text) ? -1 : Convert.ToInt32(txtTrigliceridos.Text);
                niño.objValoracion.creatinina = String.IsNullOrEmpty(txtCreatinina.Text) ? -1 : Convert.ToDouble(txtCreatinina.Text);
                niño.objValoracion.glucemia = String.IsNullOrEmpty(txtGlucemia.Text) ? -1 : Convert.ToInt32(txtGlucemia.Text);
                niño.objValoracion.hemoglobina = String.IsNullOrEmpty(txtHemoglobina.Text) ? -1 : Convert.ToDouble(txtHemoglobina.Text);
                niño.objValoracion.recomendaciones = txtRecomendaciones.Text;
            }
        }

        /// <summary>
        /// Returns false, with a message and focus moved to the date picker, when the valuation
        /// date is empty; otherwise true with no further checks.
        /// </summary>
        private bool validaCamposRegistro()
        {
            MensajePersonalizado.reset();
            if (String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                msgP.titulo = "Campo requerido";
                msgP.operador.Append("El campo “Fecha de valoración” es obligatorio. Por favor ingrésalo.");
                msgP.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizado();
                // Focus goes straight to the date picker here, not through the dispatcher as in
                // the LostFocus handlers.
                this.dpFecValoracion.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Resets the Niño singleton before opening the submenu, so the child selection does not
        /// carry into that screen.
        /// </summary>
        private void anteriorPaginaVal()
        {
            Niño.reset();
            this.Hide();
            submenu_dx_atencion window = new submenu_dx_atencion();
            window.ShowDialog();
        }

        /// <summary>
        /// Confirms with the action dialog and, if accepted, goes to seguimiento_habitos_saludables
        /// without saving the captured values.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
            msgP.titulo = "Cerrar Pantalla";
            msgP.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. " +
                "\n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones de laboratorio.");
            msgP.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (msgP.aceptar)
            {
                anteriorPagina();
            }
        }

        /// <summary>
        /// Shows the confirm/cancel dialog modally; callers read msgP.aceptar afterwards.
        /// </summary>
        private static void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones msgBox = new MessageBoxDortanorAcciones();
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Hides this window and blocks in ShowDialog until seguimiento_habitos_saludables closes.
        /// </summary>
        private void anteriorPagina()
        {
            this.Hide();
            seguimiento_habitos_saludables ventana_antes = new seguimiento_habitos_saludables();
            ventana_antes.ShowDialog();
        }

        /// <summary>
        /// Once the window has a native handle, removes Close from its system menu so it is left
        /// through the on-screen buttons, and limits the calendars' displayed ranges.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The handle exists only after the window is loaded, which is why this runs here and
            // not in the constructor.
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var menu = GetSystemMenu(hwnd, false);
            DeleteMenu(menu, SC_CLOSE, 0);

            this.dpFecValoracion.Focus();

            // The valuation calendar displays the last 15 days up to today; the study calendar
            // displays up to today with no lower display bound. Typed dates are checked separately
            // in the LostFocus handlers.
            dpFecValoracion.DisplayDateEnd = DateTime.Now;
            dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);
            dpFecEstudioLab.DisplayDateEnd = DateTime.Now;
        }

        /// <summary>
        /// Returns whether DateTime.Parse accepts the text under the current culture; any parse
        /// exception yields false.
        /// </summary>
        private Boolean esFechaValida(String fecha)
        {
            try
            {
                DateTime.Parse(fecha);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// Validates a typed valuation date in order: parseable, not before the 1900 bound, not
        /// after today, then the 15-day age limit. Each failure shows a message, clears the picker
        /// and queues focus back to it.
        /// </summary>
        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // An empty date is left alone here; validaCamposRegistro reports it when saving.
            if (!String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(dpFecValoracion.Text))
                {
                    // The date helper is given the "DD/MM/AAAA" pattern, so the comparisons rely
                    // on the picker text being day/month/year.
                    if (!operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, "01/01/1900"))
                    {
                        // Today is formatted as dd/MM/yyyy so both sides of the comparison share
                        // the pattern passed to the helper.
                        if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                            // New valuations always get the 15-day limit; existing ones get it
                            // only when the visual acuity check in the else branch returns false.
                            if (niño.nuevaValoracion)
                            {
                                // A date earlier than today minus 15 days is rejected; for example
                                // a date 20 days back fails while one 10 days back passes.
                                if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                {
                                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                                    msgP.titulo = "Fecha inválida";
                                    msgP.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    msgP.perfil = "Unidad de salud";
                                    MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                                    messageBoxMiso.ShowDialog();
                                    dpFecValoracion.Text = String.Empty;
                                    // Focus is queued through the dispatcher so it runs after the
                                    // current focus change has finished; a direct Focus call
                                    // inside LostFocus would be overridden.
                                    this.dpFecValoracion.Dispatcher.BeginInvoke(
                                              new Action(() =>
                                              {
                                                  this.dpFecValoracion.Focus();
                                              }));
                                }
                            }
                            else
                            {
                                // For an existing valuation, when bsnUnidadSalud reports that a
                                // visual acuity valuation date exists, the 15-day limit is
                                // skipped.
                                if (!(new bsnUnidadSalud()).existe_fecha_valoracion_agudeza_visual(niño))
                                {
                                    if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                    {
                                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                                        msgP.titulo = "Fecha inválida";
                                        msgP.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                        msgP.perfil = "Unidad de salud";
                                        MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                                        messageBoxMiso.ShowDialog();
                                        dpFecValoracion.Text = String.Empty;
                                        this.dpFecValoracion.Dispatcher.BeginInvoke(
                                                  new Action(() =>
                                                  {
                                                      this.dpFecValoracion.Focus();
                                                  }));
                                    }
                                }
                            }
                        }
                        else
                        {
                            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                            msgP.titulo = "Fecha inválida";
                            msgP.operador.Append("Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            msgP.perfil = "Unidad de salud";
                            MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                            messageBoxMiso.ShowDialog();
                            dpFecValoracion.Text = String.Empty;
                            this.dpFecValoracion.Dispatcher.BeginInvoke(
                                      new Action(() =>
                                      {
                                          this.dpFecValoracion.Focus();
                                      }));
                        }
                    }
                    else
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Fecha inválida";
                        msgP.operador.Append("Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        msgP.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                        messageBoxMiso.ShowDialog();
                        dpFecValoracion.Text = String.Empty;
                        this.dpFecValoracion.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.dpFecValoracion.Focus();
                                  }));
                    }
                }
                else
                {
                    // Text that DateTime.Parse rejects gets the format message.
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Fecha inválida";
                    msgP.operador.Append("La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    msgP.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                    messageBoxMiso.ShowDialog();
                    dpFecValoracion.Text = String.Empty;
                    this.dpFecValoracion.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.dpFecValoracion.Focus();
                                  }));
                }
            }
        }

        /// <summary>
        /// Shows the short informational dialog modally with whatever the shared message object
        /// currently holds.
        /// </summary>
        private static void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto msgBox = new MessageBoxDortanorCorto();
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Lets only the digits 0-9 (character codes 48-57) into the heart rate box by marking
        /// other input handled.
        /// </summary>
        private void txtFrecuenciaCardiaca_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Convert.ToChar needs a one-character string and throws for any other length, so this
            // handler assumes a single character per event.
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Checks the heart rate on leaving the box: non-integer text or values outside 40-150 show
        /// a message, clear the box and queue focus back, and the indicator is recomputed
        /// afterwards.
        /// </summary>
        private void txtFrecuenciaCardiaca_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtFrecuenciaCardiaca.Text))
            {
                if (tryToParseInt(txtFrecuenciaCardiaca.Text))
                {
                    if (Convert.ToDouble(txtFrecuenciaCardiaca.Text) < 40 || Convert.ToDouble(txtFrecuenciaCardiaca.Text) > 150)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Frecuencia cardiaca (lpm) debe estar entre 40 y 150. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        // Clearing happens before the indicator recompute below, so a rejected
                        // value leaves the heart rate indicator uncoloured.
                        txtFrecuenciaCardiaca.Text = String.Empty;
                        this.txtFrecuenciaCardiaca.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtFrecuenciaCardiaca.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Frecuencia cardiaca (lpm) debe estar entre 40 y 150. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtFrecuenciaCardiaca.Text = String.Empty;
                    this.txtFrecuenciaCardiaca.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtFrecuenciaCardiaca.Focus();
                              }));
                }
            }

            // Runs for empty, valid and rejected input alike, keeping the indicator in step with
            // the box.
            calcularSemaforoFrecuenciaCardiaca();
        }

        /// <summary>
        /// Classifies the heart rate for the child's whole-year age and paints the shape: 1 and
        /// green inside the band, 0 and red outside it, -1 and transparent when the box is empty,
        /// unparseable or the age is outside 2-18.
        /// </summary>
        private int calcularSemaforoFrecuenciaCardiaca()
        {
            // Stays -1 unless one of the age bands below assigns a colour.
            int result = -1;

            // A new SolidColorBrush has a transparent colour until set, so the shape shows no fill
            // when no band matches; later changes to Color repaint the shape because the brush is
            // already attached.
            SolidColorBrush myBrush = new SolidColorBrush();
            sFrecuenciaCardiaca.StrokeThickness = 1;
            sFrecuenciaCardiaca.Fill = myBrush;
            if (!String.IsNullOrEmpty(txtFrecuenciaCardiaca.Text))
            {
                int fc = 0;
                if (int.TryParse(txtFrecuenciaCardiaca.Text, out fc))
                {

                    // Same whole-year age rule as calcularAñosConMeses, recomputed here from
                    // niño.fecNacimiento.
                    DateTime fecNac = niño.fecNacimiento;
                    DateTime fechaActual = DateTime.Now;

                    int años = fechaActual.Year - fecNac.Year;
                    if (fechaActual.Month < fecNac.Month || (fechaActual.Month == fecNac.Month && fechaActual.Day < fecNac.Day))
                    {
                        años--;
                    }

                    // Green bands by age: 2-5 years 70-140, 6-10 years 65-125, 11-14 years 55-115,
                    // 15-18 years 50-100. For example a 7-year-old at 130 is above 125 and gets
                    // red, 0. Negative values fall in neither branch and keep -1.
                    if (años >= 2 && años <= 5)
                    {
                        if ((fc >= 0 && fc <= 69) || fc >= 141)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 70 && fc <= 140)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años >= 6 && años <= 10)
                    {
                        if ((fc >= 0 && fc <= 64) || fc >= 126)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 65 && fc <= 125)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años >= 11 && años <= 14)
                    {
                        if ((fc >= 0 && fc <= 54) || fc >= 116)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 55 && fc <= 115)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años >= 15 && años <= 18)
                    {
                        if ((fc >= 0 && fc <= 49) || fc >= 101)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 50 && fc <= 100)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Returns whether the text parses as a 32-bit integer; the parsed number is discarded.
        /// </summary>
        private bool tryToParseInt(String value)
        {
            int result;
            bool b = Int32.TryParse(value, out result);

            if (b)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether the text parses as a double under the current culture; the parsed number
        /// is discarded.
        /// </summary>
        private bool tryToParseDouble(String value)
        {
            double result;
            bool b = double.TryParse(value, out result);

            if (b)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same digit-only filter as the heart rate box, for respiratory rate.
        /// </summary>
        private void txtFrecuenciaRespiratoria_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer respiratory rates and values outside 10-30 with a message, clears
        /// and refocuses, then recomputes the indicator.
        /// </summary>
        private void txtFrecuenciaRespiratoria_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtFrecuenciaRespiratoria.Text))
            {
                if (tryToParseInt(txtFrecuenciaRespiratoria.Text))
                {
                    // The 10-30 range is a capture limit; the green bands in
                    // calcularSemaforoFrecuenciaRespiratorio are narrower and depend on age.
                    if (Convert.ToDouble(txtFrecuenciaRespiratoria.Text) < 10 || Convert.ToDouble(txtFrecuenciaRespiratoria.Text) > 30)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Frecuencia respiratoria (rpm) debe estar entre 10 y 30. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtFrecuenciaRespiratoria.Text = String.Empty;
                        this.txtFrecuenciaRespiratoria.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtFrecuenciaRespiratoria.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Frecuencia respiratoria (rpm) debe estar entre 10 y 30. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtFrecuenciaRespiratoria.Text = String.Empty;
                    this.txtFrecuenciaRespiratoria.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtFrecuenciaRespiratoria.Focus();
                              }));
                }
            }

            // Recomputes after any clearing so a rejected value leaves the indicator uncoloured.
            calcularSemaforoFrecuenciaRespiratorio();
        }

        /// <summary>
        /// Classifies the respiratory rate by whole-year age and paints its shape: 1 green, 0 red,
        /// -1 transparent when empty, unparseable or under 4 years.
        /// </summary>
        private int calcularSemaforoFrecuenciaRespiratorio()
        {
            int result = -1;

            SolidColorBrush myBrush = new SolidColorBrush();
            sFrecuenciaRespiratoria.StrokeThickness = 1;
            sFrecuenciaRespiratoria.Fill = myBrush;
            if (!String.IsNullOrEmpty(txtFrecuenciaRespiratoria.Text))
            {
                double fc = 0;
                // Parsed as a double although the box accepts only digits, so in practice the
                // value is a whole number.
                if (double.TryParse(txtFrecuenciaRespiratoria.Text, out fc))
                {

                    DateTime fecNac = niño.fecNacimiento;
                    DateTime fechaActual = DateTime.Now;

                    int años = fechaActual.Year - fecNac.Year;
                    if (fechaActual.Month < fecNac.Month || (fechaActual.Month == fecNac.Month && fechaActual.Day < fecNac.Day))
                    {
                        años--;
                    }

                    // Green bands: 4-6 years 20-25, 7-12 years 16-20, over 12 years 12-18. For
                    // example a 9-year-old at 22 is at least 21 and gets red, 0.
                    if (años >= 4 && años <= 6)
                    {
                        if ((fc >= 0 && fc <= 19) || fc >= 26)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 20 && fc <= 25)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años >= 7 && años <= 12)
                    {
                        if ((fc >= 0 && fc <= 15) || fc >= 21)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 16 && fc <= 20)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años > 12)
                    {
                        if ((fc >= 0 && fc <= 11) || fc >= 19)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 12 && fc <= 18)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Rejects unparseable temperatures and values outside 30-40 with a message, clears and
        /// refocuses, then recomputes the indicator.
        /// </summary>
        private void txtTemperatura_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTemperatura.Text))
            {
                // Parsing follows the current culture's number format, so the decimal point typed
                // in the box is read by that culture's rules.
                if (tryToParseDouble(txtTemperatura.Text))
                {
                    if (Convert.ToDouble(txtTemperatura.Text) < 30 || Convert.ToDouble(txtTemperatura.Text) > 40)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Temperatura (°C) debe estar entre 30 y 40. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtTemperatura.Text = String.Empty;
                        this.txtTemperatura.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtTemperatura.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Temperatura (°C) debe estar entre 30 y 40. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtTemperatura.Text = String.Empty;
                    this.txtTemperatura.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtTemperatura.Focus();
                              }));
                }
            }

            calcularSemaforoTemperatura();
        }

        /// <summary>
        /// Classifies the temperature by whole-year age and paints its shape: 1 green, 0 red, -1
        /// transparent when empty, unparseable or the age is outside 2-18.
        /// </summary>
        private int calcularSemaforoTemperatura()
        {
            int result = -1;

            SolidColorBrush myBrush = new SolidColorBrush();
            sTemperatura.StrokeThickness = 1;
            sTemperatura.Fill = myBrush;
            if (!String.IsNullOrEmpty(txtTemperatura.Text))
            {
                double fc = 0;
                if (double.TryParse(txtTemperatura.Text, out fc))
                {

                    DateTime fecNac = niño.fecNacimiento;
                    DateTime fechaActual = DateTime.Now;

                    int años = fechaActual.Year - fecNac.Year;
                    if (fechaActual.Month < fecNac.Month || (fechaActual.Month == fecNac.Month && fechaActual.Day < fecNac.Day))
                    {
                        años--;
                    }

                    // Ages 2-8: 36 to 37.7 is green; 35.9 or below, or above 37.8, is red. For
                    // example 38.0 gives red, 0.
                    if (años >= 2 && años <= 8)
                    {
                        if ((fc >= 0 && fc <= 35.9) || fc > 37.8)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc >= 36 && fc <= 37.7)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }
                    else if (años >= 9 && años <= 18)
                    {
                        // Ages 9-18: above 36 up to 37.9 is green; 36 or below, or 38 and above,
                        // is red. For example 36.0 gives red and 36.5 green.
                        if ((fc >= 0 && fc <= 36) || fc >= 38)
                        {
                            myBrush.Color = System.Windows.Media.Colors.Red;
                            result = 0;
                        }
                        else if (fc > 36 && fc <= 37.9)
                        {
                            myBrush.Color = System.Windows.Media.Colors.LimeGreen;
                            result = 1;
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Allows digits and the period (code 46) so decimal temperatures can be typed.
        /// </summary>
        private void txtTemperatura_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((codAscii < 48 || codAscii > 57) && codAscii != 46)//numeros y punto
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Digit-only filter for systolic pressure.
        /// </summary>
        private void txtSistolica_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer systolic values and values outside 50-300 with a message, clears and
        /// refocuses, then recomputes the blood pressure indicator.
        /// </summary>
        private void txtSistolica_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtSistolica.Text))
            {
                if (tryToParseInt(txtSistolica.Text))
                {
                    if (Convert.ToDouble(txtSistolica.Text) < 50 || Convert.ToDouble(txtSistolica.Text) > 300)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Presión arterial Sistólica (mmHg) debe estar entre 50 y 300. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtSistolica.Text = String.Empty;
                        this.txtSistolica.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtSistolica.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Presión arterial Sistólica (mmHg) debe estar entre 50 y 300. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtSistolica.Text = String.Empty;
                    this.txtSistolica.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtSistolica.Focus();
                              }));
                }
            }

            // The indicator needs both pressures, so until diastolica is also filled this
            // recompute leaves it transparent.
            calcularSemaforoPresionArterial();
        }

        /// <summary>
        /// Colours the blood pressure indicator by comparing both pressures with a percentile row
        /// chosen from the child's age, sex and height position in the height-for-age table;
        /// returns 1 green, 0 red or -1 transparent when either box is empty or unparseable.
        /// </summary>
        private int calcularSemaforoPresionArterial()
        {
            int response = -1;
            SolidColorBrush myBrush = new SolidColorBrush();
            sPresionArterial.StrokeThickness = 1;
            sPresionArterial.Fill = myBrush;
            // Both boxes must be filled; each LostFocus of either one ends here.
            if (!String.IsNullOrEmpty(txtSistolica.Text) && !String.IsNullOrEmpty(txtDiastolica.Text))
            {
                int iSistolica, iDiastolica;
                if (int.TryParse(txtSistolica.Text, out iSistolica) && int.TryParse(txtDiastolica.Text, out iDiastolica))
                {
                    // Each recompute queries both last heights from bsnUnidadSalud, so every
                    // change to a pressure box reaches the business layer.
                    double ultimaTallaEscuela = new bsnUnidadSalud().ultimaTallaEscuela(niño);
                    double ultimaTallaUnidad = new bsnUnidadSalud().ultimaTallaUnidad(niño);
                    // The unit's height wins when it exceeds 1, otherwise the school height is
                    // used; either is multiplied by 100, so a height of 1.32 becomes 132.
                    double talla = (ultimaTallaUnidad > 1) ? ((ultimaTallaUnidad * 100) / 1) : ((ultimaTallaEscuela * 100) / 1);
                    iSistolica = int.Parse(txtSistolica.Text);
                    iDiastolica = int.Parse(txtDiastolica.Text);


                    DateTime fechaActual = DateTime.Now;

                    DateTime fecNac = niño.fecNacimiento;
                    int años = fechaActual.Year - fecNac.Year;
                    if (fechaActual.Month < fecNac.Month || (fechaActual.Month == fecNac.Month && fechaActual.Day < fecNac.Day))
                    {
                        años--;
                    }

                    // Months use the same wrap rule as calcularAñosConMeses, giving a value from 0
                    // to 11 for the table lookup.
                    int meses = fechaActual.Month - fecNac.Month;
                    if (fechaActual.Day < fecNac.Day)
                    {
                        meses--;
                    }

                    if (meses < 0)
                    {
                        meses = meses + 12;
                    }

                    bsnValoracion bsnV = new bsnValoracion();
                    // The table for this age, months and sex is expected to return at least one
                    // row; row 0 is read without a count check, so an empty result throws here.
                    DataTable dt = bsnV.obtenerValoresDesviacionEstandarTallaParaEdad(años, meses, niño.cveSexo);

                    double menos_tres_DE = double.Parse(dt.Rows[0]["menos_3DE"].ToString());
                    double menos_dos_DE = double.Parse(dt.Rows[0]["menos_2DE"].ToString());
                    double menos_una_DE = double.Parse(dt.Rows[0]["menos_1DE"].ToString());
                    double mediana = double.Parse(dt.Rows[0]["mediana"].ToString());
                    double mas_una_DE = double.Parse(dt.Rows[0]["unoDE"].ToString());
                    double mas_dos_DE = double.Parse(dt.Rows[0]["dosDE"].ToString());
                    double mas_tres_DE = double.Parse(dt.Rows[0]["tresDE"].ToString());

                    // Height is placed in the first band it fits: at or below -3DE picks
                    // percentile 5, -2DE 10, -1DE 25, the median 50, +1DE 75, +2DE 90, above +2DE
                    // 95. For example 128 with -1DE 124 and median 130 picks 50.
                    DataTable percentil = null;
                    if (talla <= menos_tres_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 5, niño.cveSexo);
                    }
                    else if (talla <= menos_dos_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 10, niño.cveSexo);
                    }
                    else if (talla <= menos_una_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 25, niño.cveSexo);
                    }
                    else if (talla <= mediana)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 50, niño.cveSexo);
                    }
                    else if (talla <= mas_una_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 75, niño.cveSexo);
                    }
                    else if (talla <= mas_dos_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 90, niño.cveSexo);
                    }
                    else if (talla > mas_dos_DE)
                    {
                        percentil = new bsnUnidadSalud().obtienePercentilesPA(años, 95, niño.cveSexo);
                    }

                    // The chosen percentile row decides the colour through obtieneResultado.
                    int resultado = obtieneResultado(percentil, iSistolica, iDiastolica);

                    // Only 0 gives red; obtieneResultado returns 0 or 1 for any pair of numbers,
                    // so the green branch covers 1.
                    myBrush.Color = (resultado == 0) ? System.Windows.Media.Colors.Red : System.Windows.Media.Colors.LimeGreen;
                    response = resultado;
                }
            }
            return response;
        }

        /// <summary>
        /// Compares the pressures with the first row's columns 1 (systolic limit) and 2 (diastolic
        /// limit): reaching either limit gives 0, both below gives 1; the two conditions cover
        /// every pair of values.
        /// </summary>
        private int obtieneResultado(DataTable dt, int iSistolica, int iDiastolica)
        {
            int resultado = -1;

            int fila1_sistolica = int.Parse(dt.Rows[0][1].ToString());
            int fila1_diastolica = int.Parse(dt.Rows[0][2].ToString());

            // Example: limits 115 and 75 with readings 120 and 70 give 0, since 120 reaches 115
            // even though 70 is below 75; readings 110 and 70 give 1.
            if (iSistolica >= fila1_sistolica || iDiastolica >= fila1_diastolica)
            {
                resultado = 0;
            }
            else if (iSistolica < fila1_sistolica && iDiastolica < fila1_diastolica)
            {
                resultado = 1;
            }
            return resultado;
        }

        /// <summary>
        /// Digit-only filter for diastolic pressure.
        /// </summary>
        private void txtDiastolica_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer diastolic values and values outside 20-150 with a message, clears
        /// and refocuses, then recomputes the blood pressure indicator.
        /// </summary>
        private void txtDiastolica_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtDiastolica.Text))
            {
                if (tryToParseInt(txtDiastolica.Text))
                {
                    if (Convert.ToDouble(txtDiastolica.Text) < 20 || Convert.ToDouble(txtDiastolica.Text) > 150)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Presión arterial Diastólica (mmHg) debe estar entre 20 y 150. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtDiastolica.Text = String.Empty;
                        this.txtDiastolica.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtDiastolica.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Presión arterial Diastólica (mmHg) debe estar entre 20 y 150. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtDiastolica.Text = String.Empty;
                    this.txtDiastolica.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtDiastolica.Focus();
                              }));
                }
            }

            // Runs whether or not the value was cleared, so the blood pressure indicator reflects
            // the current pair of boxes.
            calcularSemaforoPresionArterial();
        }

        /// <summary>
        /// Digit-only filter for total cholesterol.
        /// </summary>
        private void txtCTotal_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer total cholesterol and values outside 10-2000; lab values have no
        /// indicator, so nothing is recomputed.
        /// </summary>
        private void txtCTotal_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtCTotal.Text))
            {
                if (tryToParseInt(txtCTotal.Text))
                {
                    if (Convert.ToDouble(txtCTotal.Text) < 10 || Convert.ToDouble(txtCTotal.Text) > 2000)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Colesterol total en mg/dL debe estar entre 10 y 2,000. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtCTotal.Text = String.Empty;
                        this.txtCTotal.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtCTotal.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Colesterol total en mg/dL debe estar entre 10 y 2,000. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtCTotal.Text = String.Empty;
                    this.txtCTotal.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtCTotal.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Digit-only filter for HDL cholesterol.
        /// </summary>
        private void txtCHDL_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer HDL values and values outside 10-200 with a message, clearing and
        /// refocusing the box.
        /// </summary>
        private void txtCHDL_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtCHDL.Text))
            {
                if (tryToParseInt(txtCHDL.Text))
                {
                    if (Convert.ToDouble(txtCHDL.Text) < 10 || Convert.ToDouble(txtCHDL.Text) > 200)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Colesterol HDL mg/dL debe estar entre 10 y 200. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtCHDL.Text = String.Empty;
                        this.txtCHDL.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtCHDL.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Colesterol HDL mg/dL debe estar entre 10 y 200. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtCHDL.Text = String.Empty;
                    this.txtCHDL.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtCHDL.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Digit-only filter for LDL cholesterol.
        /// </summary>
        private void txtCLDL_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer LDL values and values outside 10-500 with a message, clearing and
        /// refocusing the box.
        /// </summary>
        private void txtCLDL_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtCLDL.Text))
            {
                if (tryToParseInt(txtCLDL.Text))
                {
                    if (Convert.ToDouble(txtCLDL.Text) < 10 || Convert.ToDouble(txtCLDL.Text) > 500)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Colesterol LDL en mg/dL debe estar entre 10 y 500. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtCLDL.Text = String.Empty;
                        this.txtCLDL.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtCLDL.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Colesterol LDL en mg/dL debe estar entre 10 y 500. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtCLDL.Text = String.Empty;
                    this.txtCLDL.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtCLDL.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Digit-only filter for triglycerides.
        /// </summary>
        private void txtTrigliceridos_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer triglyceride values and values outside 10-2000 with a message,
        /// clearing and refocusing the box.
        /// </summary>
        private void txtTrigliceridos_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTrigliceridos.Text))
            {
                if (tryToParseInt(txtTrigliceridos.Text))
                {
                    if (Convert.ToDouble(txtTrigliceridos.Text) < 10 || Convert.ToDouble(txtTrigliceridos.Text) > 2000)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Triglicéridos mg/dL debe estar entre 10 y 2,000. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtTrigliceridos.Text = String.Empty;
                        this.txtTrigliceridos.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtTrigliceridos.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Triglicéridos mg/dL debe estar entre 10 y 2,000. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtTrigliceridos.Text = String.Empty;
                    this.txtTrigliceridos.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtTrigliceridos.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Allows digits and the period so decimal creatinina values can be typed.
        /// </summary>
        private void txtCreatinina_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((codAscii < 48 || codAscii > 57) && codAscii != 46)//numeros y punto
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects unparseable creatinina and values outside 0.2-9 with a message, clearing and
        /// refocusing the box; parsing follows the current culture.
        /// </summary>
        private void txtCreatinina_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtCreatinina.Text))
            {
                if (tryToParseDouble(txtCreatinina.Text))
                {
                    if (Convert.ToDouble(txtCreatinina.Text) < 0.2 || Convert.ToDouble(txtCreatinina.Text) > 9)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Creatinina debe estar entre 0.2 y 9.0. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtCreatinina.Text = String.Empty;
                        this.txtCreatinina.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtCreatinina.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Creatinina debe estar entre 0.2 y 9.0. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtCreatinina.Text = String.Empty;
                    this.txtCreatinina.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtCreatinina.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Digit-only filter for glucemia.
        /// </summary>
        private void txtGlucemia_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 48 || codAscii > 57)//numeros
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Rejects non-integer glucemia values; the numeric check accepts 20 through 999.
        /// </summary>
        private void txtGlucemia_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtGlucemia.Text))
            {
                if (tryToParseInt(txtGlucemia.Text))
                {
                    if (Convert.ToDouble(txtGlucemia.Text) < 20 || Convert.ToDouble(txtGlucemia.Text) > 999)
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Glucosa sérica en ayuno (mg/dL) debe estar entre 20 y 900. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtGlucemia.Text = String.Empty;
                        this.txtGlucemia.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtGlucemia.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Glucosa sérica en ayuno (mg/dL) debe estar entre 20 y 900. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtGlucemia.Text = String.Empty;
                    this.txtGlucemia.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtGlucemia.Focus();
                              }));
                }
            }
        }

        /// <summary>
        /// Filters the recommendations box: codes 46-57 (period, slash and digits) pass, as do A-Z
        /// (65-90), a-z (97-122) and four further codes; anything else is marked handled and
        /// dropped.
        /// </summary>
        private void txtRecomendaci_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 46 || codAscii > 57)//numeros 
            {
                // Character codes here are UTF-16 values, so 241 and 209 are ñ and Ñ.
                if ((codAscii >= 65 && codAscii <= 90) || (codAscii >= 97 && codAscii <= 122) || codAscii == 164 || codAscii == 165 || codAscii == 241 || codAscii == 209)//letras y acentos y ñ
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }

            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Moves to the nutritional follow-up screen without validating or saving this form.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            valoracion_nutricional_seguimiento ventana_sig = new valoracion_nutricional_seguimiento();
            ventana_sig.ShowDialog();
        }

        /// <summary>
        /// Allows the slash (code 47) and digits so a date can be typed as dd/mm/yyyy.
        /// </summary>
        private void dpFecValoracion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 47 || codAscii > 57)//numeros y diagonal
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Enables the lab group so its boxes and study date can be edited.
        /// </summary>
        private void chkActivaEstudios_Checked(object sender, RoutedEventArgs e)
        {
            gbDatoLab.IsEnabled = true;
        }

        /// <summary>
        /// Disables the lab group and empties the study date and all lab boxes, so a later save
        /// stores the study date as default(DateTime) and each lab value as -1.
        /// </summary>
        private void chkActivaEstudios_Unchecked(object sender, RoutedEventArgs e)
        {
            gbDatoLab.IsEnabled = false;
            dpFecEstudioLab.Text = String.Empty;
            txtCTotal.Text = String.Empty;
            txtCHDL.Text = String.Empty;
            txtCLDL.Text = String.Empty;
            txtTrigliceridos.Text = String.Empty;
            txtCreatinina.Text = String.Empty;
            txtGlucemia.Text = String.Empty;
            txtHemoglobina.Text = String.Empty;
        }

        /// <summary>
        /// Same slash-and-digit filter for the study date picker.
        /// </summary>
        private void dpFecEstudioLab_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (codAscii < 47 || codAscii > 57)//numeros y diagonal
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Validates the study date with the same chain as the valuation date, but the age limit is
        /// 6 months instead of 15 days; failures show a message, clear the picker and queue focus
        /// back.
        /// </summary>
        private void dpFecEstudioLab_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(dpFecEstudioLab.Text))
            {
                if (esFechaValida(dpFecEstudioLab.Text))
                {
                    if (!operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecEstudioLab.Text, "01/01/1900"))
                    {
                        if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecEstudioLab.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                            // New valuations always apply the 6-month limit; existing ones only
                            // when no visual acuity valuation date is reported.
                            if (niño.nuevaValoracion)
                            {
                                // A study date earlier than today minus 6 months is rejected;
                                // AddMonths keeps the day of month where it exists, so the limit
                                // is a calendar date, not a count of days.
                                if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecEstudioLab.Text, DateTime.Now.AddMonths(-6).ToString("dd/MM/yyyy")))
                                {
                                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                                    msgP.titulo = "Fecha inválida";
                                    msgP.operador.Append("La fecha de estudio de laboratorio no debe ser de una antigüedad mayor a 6 meses a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    msgP.perfil = "Unidad de salud";
                                    MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                                    messageBoxMiso.ShowDialog();
                                    dpFecEstudioLab.Text = String.Empty;
                                    this.dpFecEstudioLab.Dispatcher.BeginInvoke(
                                              new Action(() =>
                                              {
                                                  this.dpFecEstudioLab.Focus();
                                              }));
                                }
                            }
                            else
                            {
                                // For an existing valuation with a visual acuity valuation date,
                                // the 6-month limit is skipped.
                                if (!(new bsnUnidadSalud()).existe_fecha_valoracion_agudeza_visual(niño))
                                {
                                    if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecEstudioLab.Text, DateTime.Now.AddMonths(-6).ToString("dd/MM/yyyy")))
                                    {
                                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                                        msgP.titulo = "Fecha inválida";
                                        msgP.operador.Append("La fecha de estudio de laboratorio no debe ser de una antigüedad mayor a 6 meses a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                        msgP.perfil = "Unidad de salud";
                                        MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                                        messageBoxMiso.ShowDialog();
                                        dpFecEstudioLab.Text = String.Empty;
                                        this.dpFecEstudioLab.Dispatcher.BeginInvoke(
                                                  new Action(() =>
                                                  {
                                                      this.dpFecEstudioLab.Focus();
                                                  }));
                                    }
                                }
                            }

                        }
                        else
                        {
                            // A study date after today is rejected with the same message used for
                            // the valuation date.
                            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                            msgP.titulo = "Fecha inválida";
                            msgP.operador.Append("Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            msgP.perfil = "Unidad de salud";
                            MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                            messageBoxMiso.ShowDialog();
                            dpFecEstudioLab.Text = String.Empty;
                            this.dpFecEstudioLab.Dispatcher.BeginInvoke(
                                      new Action(() =>
                                      {
                                          this.dpFecEstudioLab.Focus();
                                      }));
                        }
                    }
                    else
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Fecha inválida";
                        msgP.operador.Append("Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        msgP.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                        messageBoxMiso.ShowDialog();
                        dpFecEstudioLab.Text = String.Empty;
                        this.dpFecEstudioLab.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.dpFecEstudioLab.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Fecha inválida";
                    msgP.operador.Append("La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    msgP.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto messageBoxMiso = new MessageBoxDortanorCorto();
                    messageBoxMiso.ShowDialog();
                    dpFecEstudioLab.Text = String.Empty;
                    this.dpFecEstudioLab.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.dpFecEstudioLab.Focus();
                                  }));
                }
            }
        }

        /// <summary>
        /// Returns true only for 1-3 digits optionally followed by a period and 1-3 digits; empty
        /// or null text gives false.
        /// </summary>
        private bool validaFormatoDecimal(string texto)
        {
            if (!String.IsNullOrEmpty(texto))
            {
                // Examples: "12.5" and "7" match; "12.", ".5", "1234" and "12.3456" do not. Only
                // the period is accepted as separator.
                string cadena = @"^[0-9]{1,3}([.][0-9]{1,3})?$";
                var miRegex = new Regex(cadena);
                var emparejar = miRegex.Match(texto);

                if (emparejar.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else { return false; }
        }

        /// <summary>
        /// Hemoglobina is checked in three steps, format, parse, then the 3-20 range; failing any
        /// of them shows the same message, clears the box and queues focus back.
        /// </summary>
        private void txtHemoglobina_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtHemoglobina.Text))
            {
                // The regex runs first, so a comma or more than three decimals is rejected even if
                // the current culture could parse it.
                if (validaFormatoDecimal(txtHemoglobina.Text))
                {
                    if (tryToParseDouble(txtHemoglobina.Text))
                    {
                        if (Convert.ToDouble(txtHemoglobina.Text) < 3 || Convert.ToDouble(txtHemoglobina.Text) > 20)
                        {
                            MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                            msgP.titulo = "Valor inválido";
                            msgP.operador.Append("El valor de Hemoglobina GR debe estar entre 3 y 20. Por favor revisa el valor que ingresaste.");
                            msgP.perfil = "Unidad de salud";
                            mostrarMessageBoxPersonalizado();
                            txtHemoglobina.Text = String.Empty;
                            this.txtHemoglobina.Dispatcher.BeginInvoke(
                                      new Action(() =>
                                      {
                                          this.txtHemoglobina.Focus();
                                      }));
                        }
                    }
                    else
                    {
                        MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                        msgP.titulo = "Valor inválido";
                        msgP.operador.Append("El valor de Hemoglobina GR debe estar entre 3 y 20. Por favor revisa el valor que ingresaste.");
                        msgP.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        txtHemoglobina.Text = String.Empty;
                        this.txtHemoglobina.Dispatcher.BeginInvoke(
                                  new Action(() =>
                                  {
                                      this.txtHemoglobina.Focus();
                                  }));
                    }
                }
                else
                {
                    MensajePersonalizado msgP = MensajePersonalizado.getInstance();
                    msgP.titulo = "Valor inválido";
                    msgP.operador.Append("El valor de Hemoglobina GR debe estar entre 3 y 20. Por favor revisa el valor que ingresaste.");
                    msgP.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizado();
                    txtHemoglobina.Text = String.Empty;
                    this.txtHemoglobina.Dispatcher.BeginInvoke(
                              new Action(() =>
                              {
                                  this.txtHemoglobina.Focus();
                              }));

                }
            }

        }

        /// <summary>
        /// Allows digits and the period so decimal hemoglobina values can be typed.
        /// </summary>
        private void txtHemoglobina_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int codAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((codAscii < 48 || codAscii > 57) && codAscii != 46)//numeros y punto
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }


    }
}
