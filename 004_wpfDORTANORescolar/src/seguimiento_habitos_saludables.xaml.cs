/*
 * Runs the healthy-habits follow-up screen, where a health-unit user records a child's eating,
 * drinking, screen-time and activity habits with a capture date. The constructor fills eight
 * option combo boxes from bsnValoracion tables and labels them from the shared UnidadSalud and
 * Niño singletons. If the child already has a key and this is not a new assessment, it loads the
 * saved answers and may lock the form. grabar validates the date, builds a Valoracion into
 * niño.objValoracion, then updates or inserts through the business classes before moving to
 * another window. Every dialog reads its text from the MensajePersonalizado singleton, which each
 * caller resets and fills before showing it, and the choice is read back from mp.aceptar
 * afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Globalization;
using wpf_DORTANOR_escolar.App_Code.Business;
namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para seguimiento_habitos_saludables.xaml
    /// </summary>
    public partial class seguimiento_habitos_saludables : Window
    {

        //Eliminar cerrar
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        /// <summary>
        /// A flags value of 0 makes Win32 treat the position argument as a command identifier, so
        /// SC_CLOSE is found by its id rather than by its index in the menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        private const uint SC_CLOSE = 0xF060;//Elimina cerrar y la X

        /// <summary>
        /// Shared singleton of the logged-in health unit; only its jurisdiccion and nombre_unidad
        /// are read here, to fill the header labels.
        /// </summary>
        private UnidadSalud um = UnidadSalud.getInstance();
        private Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Singleton that carries the selected child between screens; this window reads its data
        /// and flags and leaves the new assessment in its objValoracion field for the business
        /// layer.
        /// </summary>
        private Niño niño = Niño.getInstance();

        public seguimiento_habitos_saludables()
        {
            InitializeComponent();

            //IMPORTANTE Se carga el experto que ha iniciado sesión
            this.lblExperto.Content = um.jurisdiccion;
            this.lblEscuelaCS.Content = um.nombre_unidad;
            //Para establecer el foco en la primera pregunta, luego de que la ventana ya se ha cargado completa
            this.dpFecValoracion.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.dpFecValoracion.Focus();
            }), null);

            this.lblNiño.Content = niño.nombre + " " + niño.aPaterno;
            // Shows the child's age as years plus months, computed from fecNacimiento against the
            // current date.
            this.lblEdad.Content = calcularAñosConMeses();

            // Each call runs its own option query, so all four frequency combos get separate
            // copies of the same option list.
            obtenerOpcionesNumeroDeVeces(cmbFrutas);
            obtenerOpcionesNumeroDeVeces(cmbVerduras);
            obtenerOpcionesNumeroDeVeces(cmbComeMesa);
            obtenerOpcionesNumeroDeVeces(cmbChatarra);

            obtenerOpcionesNumeroDeHoras(cmbTelevision);
            obtenerOpcionesNumeroDeHoras(cmbActividadFisica);

            obtenerOpcionesNumeroDeVasos(cmbRefresco);
            obtenerOpcionesNumeroDeVasos(cmbAguaSimple);

            // The date defaults to today; cargaDatosValoracionHabitos may overwrite it below, so
            // this line must stay before the load.
            this.dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // Saved data is loaded only for an existing child (non-empty cveNino) whose current
            // visit is not flagged as a new assessment; all combo boxes must already have their
            // ItemsSource so the SelectedValue assignments can match an option.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                if (!niño.nuevaValoracion)
                {
                    // A null or empty result leaves today's date and empty selections in place, so
                    // the screen behaves as a fresh capture.
                    DataTable dt = new bsnUnidadSalud().obtenerDatosValoracionHabitos(niño);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        cargaDatosValoracionHabitos(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the first row of the saved assessment into the form, matching each combo's
        /// SelectedValue against its cveOpcion column; any extra rows are ignored.
        /// </summary>
        private void cargaDatosValoracionHabitos(DataTable dt)
        {
            this.dpFecValoracion.Text = dt.Rows[0]["fecCaptura"].ToString();
            // The stored capture date is kept fixed for an existing assessment, which is also why
            // limpiarPantalla leaves a disabled date untouched.
            this.dpFecValoracion.IsEnabled = false;

            this.cmbFrutas.SelectedValue = dt.Rows[0]["cveComeFrutas"].ToString();
            this.cmbVerduras.SelectedValue = dt.Rows[0]["cveComeVerduras"].ToString();
            this.cmbComeMesa.SelectedValue = dt.Rows[0]["cveComeCasa"].ToString();
            this.cmbRefresco.SelectedValue = dt.Rows[0]["cveBebidasDulces"].ToString();
            this.cmbAguaSimple.SelectedValue = dt.Rows[0]["cveBebeAgua"].ToString();
            this.cmbChatarra.SelectedValue = dt.Rows[0]["cveComeChatarra"].ToString();
            this.cmbTelevision.SelectedValue = dt.Rows[0]["cveHrsTelevision"].ToString();
            this.cmbActividadFisica.SelectedValue = dt.Rows[0]["cveHrsActividadFis"].ToString();

            // The lock is applied only after the values are loaded, so a record with a sync status
            // is still shown in full but as read-only.
            if (!string.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacion(niño)) )//Quiere decir que está sincronizado
            {
                inhabilitarMediciones();
            }

        }

        /// <summary>
        /// Disables the date, the clear button, both save buttons and all eight answers, but leaves
        /// the back, next and cancel buttons enabled so the user can still leave the screen.
        /// </summary>
        private void inhabilitarMediciones()
        {
            this.dpFecValoracion.IsEnabled = false;
            this.btnLimpiar.IsEnabled = false;
            this.btnGrabarContinuar.IsEnabled = false;
            this.btnGrabarSalir.IsEnabled = false;

            this.cmbFrutas.IsEnabled = false;
            this.cmbVerduras.IsEnabled = false;
            this.cmbComeMesa.IsEnabled = false;
            this.cmbRefresco.IsEnabled = false;
            this.cmbAguaSimple.IsEnabled = false;
            this.cmbChatarra.IsEnabled = false;
            this.cmbTelevision.IsEnabled = false;
            this.cmbActividadFisica.IsEnabled = false;
        }

        /// <summary>
        /// Binds a combo to the drink-glass options: descripcion is what the user sees and
        /// cveOpcion is the value that is saved. The hours and times loaders below are the same
        /// apart from their query.
        /// </summary>
        private void obtenerOpcionesNumeroDeVasos(ComboBox cmb)
        {
            DataTable dt = new bsnValoracion().obtieneOpcionesNumeroDeVasos();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        private void obtenerOpcionesNumeroDeHoras(ComboBox cmb)
        {
            DataTable dt = new bsnValoracion().obtieneOpcionesNumeroDeHrs();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        private void obtenerOpcionesNumeroDeVeces(ComboBox cmb)
        {
            DataTable dt = new bsnValoracion().obtieneOpcionesNumeroDeVeces();
            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveOpcion";
        }

        /// <summary>
        /// Counts whole years and then the extra months since the last birthday. Example: born
        /// 20/08/2015, today 10/03/2024 gives años = 9, reduced to 8 because March is before
        /// August; meses = 3 - 8 = -5, then -6 because day 10 &lt; 20, then +12 = 6, giving "8
        /// años, 6 mes(es)".
        /// </summary>
        private String calcularAñosConMeses()
        {
            DateTime nacimiento = niño.fecNacimiento;
            DateTime hoy = DateTime.Now;
            int años = hoy.Year - nacimiento.Year;
            if ((hoy.Month < nacimiento.Month) || ((hoy.Month == nacimiento.Month) && hoy.Day < nacimiento.Day)) años--;

            //calcular la cantidad de meses
            int meses = hoy.Month - nacimiento.Month;
            if (hoy.Day < nacimiento.Day) meses--;
            // Wraps a negative month difference into 0–11; when the birthday month is this month
            // but its day has not come yet, -1 becomes 11.
            if (meses < 0) meses += 12;

            return años + " años, " + meses.ToString() + " mes(es)";
        }

        /// <summary>
        /// Asks for confirmation and, if accepted, returns to the parents' background screen
        /// without saving anything.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\n" +
                "Si deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de los hábitos.");
            mp.perfil = "Unidad de salud";
            // The modal dialog blocks until it closes, so mp.aceptar is only read after the user
            // has answered.
            this.mostrarMessageBoxPersonalizadoAcciones();

            if (mp.aceptar)
            {
                anteriorPagina();
            }
        }

        /// <summary>
        /// Moves to the laboratory screen with no confirmation and no save; unsaved answers are not
        /// stored.
        /// </summary>
        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            // The window is hidden rather than closed, and ShowDialog does not return here until
            // the next window closes.
            this.Hide();
            seguimiento_laboratorio wind = new seguimiento_laboratorio();
            wind.ShowDialog();
        }

        /// <summary>
        /// Clears the answers only after the user accepts the confirmation dialog.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\n" +
                "Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de los hábitos.");
            mp.perfil = "Unidad de salud";
            this.mostrarMessageBoxPersonalizadoAcciones();

            if (mp.aceptar)
            {
                limpiarPantalla();
            }
        }

        /// <summary>
        /// The date is cleared only while it is editable, so a capture date loaded from a saved
        /// assessment is kept; every combo is set to -1.
        /// </summary>
        private void limpiarPantalla()
        {
            if(dpFecValoracion.IsEnabled)
            {
                this.dpFecValoracion.Text = string.Empty;
            }
            this.cmbFrutas.SelectedValue = -1;
            this.cmbVerduras.SelectedValue = -1;
            this.cmbComeMesa.SelectedValue = -1;
            this.cmbChatarra.SelectedValue = -1;
            this.cmbRefresco.SelectedValue = -1;
            this.cmbAguaSimple.SelectedValue = -1;
            this.cmbTelevision.SelectedValue = -1;
            this.cmbActividadFisica.SelectedValue = -1;
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mb = new MessageBoxDortanorAcciones();
            mb.ShowDialog();
        }

        /// <summary>
        /// Uses the same confirmation text as btnAnterior_Click, but if accepted it goes back to
        /// the search-results window instead.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\n" +
                "Si deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de los hábitos.");
            mp.perfil = "Unidad de salud";
            this.mostrarMessageBoxPersonalizadoAcciones();

            if (mp.aceptar)
            {
                anteriorPaginaCancelar();
            }
        }

        private void anteriorPaginaCancelar()
        {
            this.Hide();
            resultadoBusquedaValoraciones_UM wind = new resultadoBusquedaValoraciones_UM();
            wind.ShowDialog();
        }

        /// <summary>
        /// Mode 2 saves and then returns to the search results.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            grabar(2);
        }

        /// <summary>
        /// Mode 1 saves and then continues to the laboratory screen.
        /// </summary>
        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            grabar(1);
        }

        /// <summary>
        /// v chooses where to go after a successful save: 1 goes to the next screen, 2 goes back to
        /// the results, and any other value saves but stays here. Nothing is saved if validation
        /// fails.
        /// </summary>
        private void grabar(int v)
        {
            MensajePersonalizado.reset();
            if(validaCamposRegistro())
            {
                llenaObjetoValoracion();
                // If the first part of the assessment already exists, only the habits are updated;
                // otherwise the first part is created first and the habits are recorded after it.
                if (niño.existePrimerParteValoracion)
                {
                    niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;//Si el estatus actual en sincronización es nulo, quiere decir que no se ha sincronizado, por lo que el estatus de sincronización debe continuar en 1, por el contrario, si tiene algún estatus diferente de null, quiere decir que ya se ha sincronizado, por lo que el estatus de sincronización cambiará a 3
                    new bsnValoracion().actualizarHabitosNiño(niño);
                }
                else
                {
                    niño.objValoracion.cveEstatusSync = 1;
                    // The format-then-parse round trip sets the capture time to now with any
                    // fraction of a second dropped.
                    niño.objValoracion.fecCaptura = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                    // The habits are recorded only after the first part was stored; setting
                    // existePrimerParteValoracion afterwards makes a later save in the same
                    // session take the update branch.
                    if (new bsnValoracion().grabarPrimerParteValoracionDesdeHabitos(niño))
                    {
                        new bsnUnidadSalud().grabarHabitosNiño(niño);
                        niño.existePrimerParteValoracion = true;
                    }
                    else
                    {
                        // On failure an error dialog is shown and the method returns early, so
                        // neither navigation below runs and the user stays on the filled form.
                        MensajePersonalizado.reset();
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Error al grabar";
                        mp.operador.Append("No fue posible grabar la valoración. Por favor intenta nuevamente.");
                        mp.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        return;
                    }
                }

                if (v == 1)
                {
                    siguientePagina();
                }
                else if (v == 2)
                {
                    anteriorPaginaCancelar();
                }
            }
        }

        private void anteriorPagina()
        {
            this.Hide();
            registro_antecedentes_padres_um wind = new registro_antecedentes_padres_um();
            wind.ShowDialog();
        }

        private void siguientePagina()
        {
            this.Hide();
            seguimiento_laboratorio wind = new seguimiento_laboratorio();
            wind.ShowDialog();
        }

        /// <summary>
        /// Builds a new Valoracion on each call and replaces niño.objValoracion with it, so nothing
        /// from a previous object is carried over.
        /// </summary>
        private void llenaObjetoValoracion()
        {
            Valoracion val = new Valoracion();

            //IMPORTANTE: Para poder registrar los datos con la misma hora de la valoracion que aparece en la pantalla de resultados_valoracion, es necesario cambia la hora Registrarla con la hora actual pero en la fecha que el usuario selecciono, esto bsicamente para que la hora aparezca correctamente
            val.fecValoracion = DateTime.Parse(dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond);

            // An unselected answer is stored as -1; a selected one is its cveOpcion converted to
            // int.
            val.cveComeFrutas = (cmbFrutas.SelectedValue == null) ? -1 : Convert.ToInt32(cmbFrutas.SelectedValue);
            val.cveComeVerduras = (cmbVerduras.SelectedValue == null) ? -1 : Convert.ToInt32(cmbVerduras.SelectedValue);
            val.cveComeCasa = (cmbComeMesa.SelectedValue == null) ? -1 : Convert.ToInt32(cmbComeMesa.SelectedValue);
            val.cveBebidasDulces = (cmbRefresco.SelectedValue == null) ? -1 : Convert.ToInt32(cmbRefresco.SelectedValue);
            val.cveBebeAgua = (cmbAguaSimple.SelectedValue == null) ? -1 : Convert.ToInt32(cmbAguaSimple.SelectedValue);
            val.cveComeChatarra = (cmbChatarra.SelectedValue == null) ? -1 : Convert.ToInt32(cmbChatarra.SelectedValue);
            val.cveHrsTelevision = (cmbTelevision.SelectedValue == null) ? -1 : Convert.ToInt32(cmbTelevision.SelectedValue);
            val.cveHrsActividadFis = (cmbActividadFisica.SelectedValue == null) ? -1 : Convert.ToInt32(cmbActividadFisica.SelectedValue);

            niño.objValoracion = val;
        }

        /// <summary>
        /// Only the capture date is mandatory; the habit combos may be left empty and are saved as
        /// -1.
        /// </summary>
        private Boolean validaCamposRegistro()
        {
            MensajePersonalizado.reset();

            if (String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                //IMPORTANTE... A este Singleton se le envían los datos que queremos mostrar en el mensaje personalizado
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campo requerido";
                mp.operador.Append("El campo “Fecha de captura” es obligatorio. Por favor ingrésalo.");
                mp.perfil = "Unidad de salud";
                this.mostrarMessageBoxPersonalizado();

                //Se enfoca el control al que le falta datos
                this.dpFecValoracion.Focus();

                return false;
            }
            else
                return true;

        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor mb = new MessageBoxDortanor();
            mb.ShowDialog();
        }

        /// <summary>
        /// When the date box loses focus, a non-empty text goes through four checks in order: it
        /// must parse, must not be before 01/01/1900, must not be after today, and must not be more
        /// than 15 days old. Any failure shows a short dialog, empties the field and queues a
        /// refocus.
        /// </summary>
        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // An empty date is not checked here; validaCamposRegistro rejects it when the user
            // saves.
            if (!String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(this.dpFecValoracion.Text))
                {
                    // The date helpers take the pattern string "DD/MM/AAAA" as the format of both
                    // dates being compared.
                    if (!utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, "01/01/1900"))
                    {
                        if (!utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                            // Example: today 20/03/2024 makes the limit 05/03/2024, so 01/03/2024
                            // is rejected here while 10/03/2024 is accepted.
                            if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                            {
                                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                                mp.titulo = "Fecha inválida";
                                mp.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                mp.perfil = "Unidad de salud";
                                MessageBoxDortanorCorto mboma = new MessageBoxDortanorCorto();
                                mboma.ShowDialog();
                                this.dpFecValoracion.Text = string.Empty;
                                // Focus is queued through the Dispatcher so it is applied after
                                // the current focus change ends, rather than being overridden by
                                // it.
                                this.dpFecValoracion.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    this.dpFecValoracion.Focus();
                                }), null);
                            }
                        }
                        else
                        {
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.titulo = "Fecha inválida";
                            mp.operador.Append("Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            mp.perfil = "Unidad de salud";
                            MessageBoxDortanorCorto mboma = new MessageBoxDortanorCorto();
                            mboma.ShowDialog();
                            this.dpFecValoracion.Text = string.Empty;
                            this.dpFecValoracion.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                this.dpFecValoracion.Focus();
                            }), null);
                        }
                    }
                    else
                    {
                        MensajePersonalizado mp = MensajePersonalizado.getInstance();
                        mp.titulo = "Fecha inválida";
                        mp.operador.Append("Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        mp.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto mboma = new MessageBoxDortanorCorto();
                        mboma.ShowDialog();
                        this.dpFecValoracion.Text = string.Empty;
                        this.dpFecValoracion.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.dpFecValoracion.Focus();
                        }), null);
                    }
                }
                else
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Fecha inválida";
                    mp.operador.Append("La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    mp.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto mboma = new MessageBoxDortanorCorto();
                    mboma.ShowDialog();
                    this.dpFecValoracion.Text = string.Empty;
                    this.dpFecValoracion.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.dpFecValoracion.Focus();
                    }), null);
                }
            }
        }

        /// <summary>
        /// Returns whether DateTime.Parse accepts the text under the current culture; any parse
        /// exception is caught and turned into false.
        /// </summary>
        private bool esFechaValida(string fecha)
        {
            DateTime dt;

            try
            {
                dt = System.DateTime.Parse(fecha);
                return true; // si se ejecuta es un valor correcto
            }
            catch (Exception ex)
            {
                string c = ex.Message.ToString();
                return false; // entrará al catch en caso de que no sea un valor correcto
            }
        }

        /// <summary>
        /// Runs on Loaded, where the native window handle exists, so the system menu can be fetched
        /// and its close entry removed.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Delegado que nos indica cuando carga la ventana llamamos a el metodo Windowsloader_Loaded (Nota: Esta metodo se manda llama al evento Loaded de la ventana)
            WindowInteropHelper windowHelper = new WindowInteropHelper(this);

            //Optenemos el menu de sistema de la ventana
            var menu = GetSystemMenu(windowHelper.Handle, false);

            //Llamamos a el metodo que se encarga de deshabilitar el boton cerrar de la ventana
            DeleteMenu(menu, SC_CLOSE, 0);//Eliminar cerrar

            this.dpFecValoracion.Focus();
            // DisplayDateStart and DisplayDateEnd limit the calendar to the last 15 days up to
            // today, the same window enforced in dpFecValoracion_LostFocus for typed dates.
            this.dpFecValoracion.DisplayDateEnd = DateTime.Now;
            this.dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        /// <summary>
        /// Filters typed characters before they reach the date box: codes 48–57 are the digits 0–9
        /// and 47 is '/', and setting Handled to true drops any other character.
        /// </summary>
        private void dpFecValoracion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int key = Convert.ToInt32(Convert.ToChar(e.Text));

            //Números del 0 al 9, o el símbolo pleca "/"
            if ((key >= 47 && key <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }
    }
}
