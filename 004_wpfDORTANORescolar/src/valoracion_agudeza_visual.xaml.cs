/*
 * Records the visual acuity of the child held by Niño.getInstance(): each eye gets a key from a
 * combo box, which paints a green or red indicator, and the form also takes a date and a free-text
 * summary. The constructor fills both combos from obtenerOpcionesOjos and shows user, school and
 * child details from the Escuela and Niño instances. For an existing child that is not a new
 * valuation, it also loads the stored row and may lock the inputs. Saving validates the form,
 * writes the eye values into niño.objValoracion and persists them with
 * actualizarSegundaParteValoracion. It then shows a summary of weight, height, sight and hearing
 * results before returning to the search screen. The date is checked when it loses focus, and Back
 * reopens the nutrition screen instead.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System;
using System.Data;
using utileriaFechas;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para valoracion_agudeza_visual.xaml
    /// </summary>
    public partial class valoracion_agudeza_visual : Window
    {
        /// <summary>
        /// Win32 system-command identifier of the window menu's Close item; Window_Loaded passes it
        /// to DeleteMenu.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// With revert false, GetSystemMenu returns the handle of the window's existing system menu
        /// so it can be edited in place.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool revert);

        /// <summary>
        /// With flags 0 the position argument is read as a command identifier, so passing SC_CLOSE
        /// removes the Close entry, which also disables the title-bar X.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// White brush created by cargaDefectosSemaforos; the indicator methods paint with their
        /// own local brushes instead of this field.
        /// </summary>
        private SolidColorBrush brocha;

        //Metodo que carga los defectos del semaforo (Color Blanco)
        private void cargaDefectosSemaforos()
        {
            // One brush serves as stroke and fill for both shapes. The indicator methods later
            // replace only Fill, so the white outline set here stays after a result is shown.
            brocha = new SolidColorBrush();
            brocha.Color = Colors.White;

            //Defectos agudeza visual ojo derecho.
            sOjoDerecho.StrokeThickness = 1;
            sOjoDerecho.Stroke = brocha;
            sOjoDerecho.Fill = brocha;

            //Defectos agudeza visual ojo izquierdo.
            sOjoIzquierda.StrokeThickness = 1;
            sOjoIzquierda.Stroke = brocha;
            sOjoIzquierda.Fill = brocha;
        }

        //Objeto de tipo escuela que se utiliza para guardar los datos del curp capturado  
        private Escuela esc = Escuela.getInstance();
        /// <summary>
        /// The window reads the child's name, birth date, cveNino and flags from this instance and
        /// writes objValoracion, agudeza and nuevaValoracion back into it.
        /// </summary>
        private Niño niño = Niño.getInstance();

        //Metodo constructor
        public valoracion_agudeza_visual()
        {
            // Must run first: every later call touches sOjoDerecho, the combos or the labels,
            // which exist only after the XAML is loaded.
            InitializeComponent();
            cargaDefectosSemaforos();
            // Both combos receive the catalogue before any stored value is loaded, because
            // cargaDatosValoracionAgudezaVisual selects items by key and needs ItemsSource in
            // place.
            obtieneOpcionesOjo(cmbOjoDerecho);
            obtieneOpcionesOjo(cmbOjoIzquierdo);

            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;
            lblNombre_jurisdiccion.Content = esc.jurisdiccion;
            // Today's date in dd/MM/yyyy is the default; a stored agudeza date replaces it when a
            // valuation is loaded.
            dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");
            dpFecValoracion.Focus();

            //CARGAR OPCIONES DE COMBOBOX CON RESPECTO A LA VALORACION A PERFIL
            if (esc.esDocente)
            {
                // Docente takes precedence when both esDocente and esMedico are true; when neither
                // is set, lblPerfil keeps whatever content the XAML gives it.
                lblPerfil.Content = "Docente";
            }
            else if (esc.esMedico)
            {
                lblPerfil.Content = "Brigadista/Capturista";
            }

            //CARGA DE DATOS DEL NIÑO(A) EN PANTALLAS
            lblNiño.Content = niño.nombre + " " + niño.aPaterno + " " + niño.aMaterno;
            lblEdad.Content = calcularAñosConMeses();
            // Stored data is loaded only for a child with a non-empty cveNino that is not flagged
            // as a new valuation; otherwise the form starts blank with today's date.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                if (!niño.nuevaValoracion)
                {
                    // Only the first row of the returned table is read; a null or empty table
                    // leaves the defaults in place.
                    DataTable datos = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                    if (datos != null && datos.Rows.Count > 0)
                    {
                        cargaDatosValoracionAgudezaVisual(datos);
                    }
                }
            }
        }

        #region CARGA DATOS ALUMNO A LA VALORACIÓN
        private void cargaDatosValoracionAgudezaVisual(DataTable dt)
        {
            // The picker stays editable only when the stored date is empty, so an agudeza date
            // already saved cannot be changed here.
            dpFecValoracion.Text = dt.Rows[0]["fecAgudeza"].ToString();
            dpFecValoracion.IsEnabled = String.IsNullOrEmpty(dpFecValoracion.Text) ? true : false;
            // Empty keys select "-1", and other keys pass through calcularRiesgo, so a stored 1
            // selects "2" and a stored 5 selects "3". If the selection actually changes, the
            // SelectionChanged handler runs and can show its message box while the window is still
            // being built.
            cmbOjoIzquierdo.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOjoIzq"].ToString()) ? "-1" : calcularRiesgo(dt.Rows[0]["cveOjoIzq"].ToString());
            cmbOjoDerecho.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOjoDer"].ToString()) ? "-1" : calcularRiesgo(dt.Rows[0]["cveOjoDer"].ToString());
            txtValoracionAgudeza.Text = dt.Rows[0]["resumenAgudezaVisual"].ToString();

            //Recalculo del semaforo agudeza visial ojo derecho.
            calcularSemaforoOjoDerecho();
            //Recalculo del semaforo agudeza visial ojo izquierdo.
            calcularSemaforoOjoIzquierdo();

            // When the status query returns 10, every input plus the save and clear buttons are
            // disabled, leaving the loaded valuation read-only.
            if (new bsnValoracion().verificarEstatusSincronizacionPorEstatus(niño) == 10)
                InhabilitarMediciones();
        }

        //Calcula resultado valoración
        private String calcularRiesgo(String v)
        {
            // Maps a numeric key string to "2" when it is below 3 and to "3" otherwise: "0" gives
            // "2" and "3" gives "3". int.Parse throws on non-numeric text; the caller screens out
            // only empty values.
            String resul = String.Empty;
            if (int.Parse(v) < 3)
                resul = "2";
            else if (!(int.Parse(v) < 3))
                resul = "3";
            return resul;
        }

        //Inhabilita componentes de agudeza visual
        private void InhabilitarMediciones()
        {
            // Cancel and Back are not touched, so the user can still leave a locked screen.
            dpFecValoracion.IsEnabled = false;
            cmbOjoIzquierdo.IsEnabled = false;
            cmbOjoDerecho.IsEnabled = false;
            //Boton de Limpiar pantalla   
            btnLimpiar.IsEnabled = false;
            //Boton de Grabar y Salir   
            btnGrabarSalir.IsEnabled = false;
            txtValoracionAgudeza.IsEnabled = false;
        }
        #endregion

        private void obtieneOpcionesOjo(ComboBox cmb)
        {
            // Each combo queries the catalogue separately. Display text comes from "descripcion",
            // and SelectedValue from "cveAgudezaVisual", the key that the indicator and validation
            // methods parse as an int.
            DataTable datos = new bsnValoracion().obtenerOpcionesOjos();

            cmb.ItemsSource = datos.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveAgudezaVisual";
        }

        //Regresa el calculo de de las edades (años y meses).
        private String calcularAñosConMeses()
        {
            // Years drop by one when this year's birthday has not arrived, and months are counted
            // the same way and wrapped into 0–11. Example with birth month 8, day 20 and today
            // month 3, day 10: months = 3 − 8 = −5, the earlier day takes it to −6, and adding 12
            // gives 6.
            DateTime start = niño.fecNacimiento;
            DateTime end = DateTime.Now;

            int years = end.Year - start.Year;

            if (end.Month < start.Month || (end.Month == start.Month && end.Day < start.Day))
                years--;

            int months = end.Month - start.Month;

            if (end.Day < start.Day)
                months--;

            if (months < 0)
                months += 12;

            return years + " años, " + months.ToString() + " mes(es)";
        }

        #region Formato de la página

        /// <summary>
        /// The window handle exists only once the window is shown, and WindowInteropHelper.Handle
        /// is zero in the constructor, so the Close item is removed here.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Hide close button.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0x0);
            //dirección al componente que tiene foco en cuanto inicia.
            dpFecValoracion.Focus();

            // These settings only limit what the calendar shows, from 15 days back through today;
            // typed dates are checked in dpFecValoracion_LostFocus.
            dpFecValoracion.DisplayDateEnd = DateTime.Now;
            dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            // reset() comes before getInstance() and Append because operador is appended to rather
            // than assigned. The confirmation dialog is modal, so men.aceptar is read only after
            // the user answers.
            MensajePersonalizado.reset();
            MensajePersonalizado men = MensajePersonalizado.getInstance();
            men.titulo = "Limpiar Pantalla";
            men.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            men.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();

            if (men.aceptar)
            {
                limpiarPantalla();
            }
        }

        private void limpiarPantalla()
        {
            // Leaves the date as it is, empty or not, so clearing the screen keeps the chosen
            // valuation date.
            dpFecValoracion.Text = String.IsNullOrEmpty(dpFecValoracion.Text) ? string.Empty : dpFecValoracion.Text;
            // −1 is below every key the save validation accepts, so saving after a clear asks for
            // both eyes again.
            cmbOjoDerecho.SelectedValue = -1;
            cmbOjoIzquierdo.SelectedValue = -1;
            txtValoracionAgudeza.Text = string.Empty;
            // Repaints both indicators white after the selections change, covering any colour the
            // SelectionChanged handlers just set.
            cargaDefectosSemaforos();
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Same confirmation pattern as clearing; accepting returns to the search screen
            // without saving anything.
            MensajePersonalizado.reset();
            MensajePersonalizado men = MensajePersonalizado.getInstance();
            men.titulo = "Cerrar Pantalla";
            men.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            men.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();

            if (men.aceptar)
            {
                anteriorPaginaVal();
            }
        }

        private void anteriorPaginaVal()
        {
            // The window is hidden, not closed, and ShowDialog blocks here until the search window
            // closes.
            this.Hide();
            resultadoBusquedaValoraciones frm = new resultadoBusquedaValoraciones();
            frm.ShowDialog();
        }

        private void anteriorPagina()
        {
            // Both flags on the child are cleared before the nutrition screen is created, so its
            // constructor sees them as false.
            this.niño.agudeza = false;
            this.niño.nuevaValoracion = false;
            this.Hide();
            valoracion_nutricional frm = new valoracion_nutricional();
            frm.ShowDialog();
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // The result message is reset before anything is appended; nothing is written unless
            // validaCamposRegistro returns true.
            MensajePersonalizado_resultado.reset();
            if (validaCamposRegistro())
            {
                llenaObjetoValoracion();
                // cveEstatusSync is 1 when the sync-status query returns null or an empty string,
                // and 3 otherwise. It must be set after llenaObjetoValoracion, which may be what
                // creates objValoracion.
                niño.objValoracion.cveEstatusSync = String.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;

                new bsnValoracion().actualizarSegundaParteValoracion(niño);

                //PARA DESPRENDIBLE: Resultados valoración
                MensajePersonalizado_resultado resultado = MensajePersonalizado_resultado.getInstance();
                resultado.titulo = "Resultado de la valoración";
                // cveResultadoValoracion is not set on this screen; it is read as objValoracion
                // already holds it. Values 1–5 add a sentence, and any other value leaves only the
                // heading.
                int imc_ice = niño.objValoracion.cveResultadoValoracion;
                resultado.riesgo_imc_ice = imc_ice;
                resultado.operador.Append("Índice de Masa Corporal + Índice Cintura Estatura");
                if (imc_ice == 1)
                {
                    resultado.operador.Append("\nEl resultado de la valoración muestra que el niño(a) tiene bajo peso.");
                }
                else if (imc_ice == 2)
                {
                    resultado.operador.Append("\n¡Felicidades! El niño(a) tiene un peso adecuado.");
                }
                else if (imc_ice == 3)
                {
                    resultado.operador.Append("\nEl niño(a) tiene un peso adecuado, sin embargo la medición de su cintura está por arriba de lo esperado.");
                }
                else if (imc_ice == 4)
                {
                    resultado.operador.Append("\nEl resultado de la valoración muestra que el niño(a) tiene sobrepeso.");
                }
                else if (imc_ice == 5)
                {
                    resultado.operador.Append("\nEl resultado de la valoración muestra que el niño(a) tiene obesidad.");
                }
                resultado.operador.Append("\n\nEstatura (Talla)");
                resultado.riesgo_talla_edad = niño.objValoracion.BtallaParaEdad;
                // A BtallaParaEdad of 0 or 1 adds a sentence; any other value leaves only the
                // heading.
                if (niño.objValoracion.BtallaParaEdad == 0)
                {
                    resultado.operador.Append("\nLa estatura del niño(a) se encuentra por debajo de la esperada para su edad.");
                }
                else if (niño.objValoracion.BtallaParaEdad == 1)
                {
                    resultado.operador.Append("\nLa estatura del niño(a) está dentro de límites normales para su edad.");
                }
                resultado.riesgo_agudeza_visual = niño.objValoracion.BcveClasifAgudezaVisual;
                resultado.operador.Append("\n\nAgudeza visual");
                // BcveClasifAgudezaVisual was just set by calcularReferenciaUnidadSalud, which
                // returns only 0 or 1, so one of these sentences is always added.
                if (niño.objValoracion.BcveClasifAgudezaVisual == 0)
                {
                    resultado.operador.Append("\nLa agudeza visual del niño(a) está por debajo de lo esperado.");
                }
                else if (niño.objValoracion.BcveClasifAgudezaVisual == 1)
                {
                    resultado.operador.Append("\nLa agudeza visual del niño(a) se encuentra en los parámetros de agudeza visual normal.");
                }
                resultado.operador.Append("\n\nAgudeza auditiva");
                // The hearing answers are reread from the child's record. Only the first row is
                // used, and each of the four columns must parse as an int.
                DataTable dtDatosNino = new bsnNiño().obtenerDatosNiño(niño);

                int inf_oido = int.Parse(dtDatosNino.Rows[0]["cveOidoInfecciones"].ToString());
                int pre_oido = int.Parse(dtDatosNino.Rows[0]["cveOidoPreguntas"].ToString());
                int def_oido = int.Parse(dtDatosNino.Rows[0]["cveOidoDeformacion"].ToString());
                int vol_oido = int.Parse(dtDatosNino.Rows[0]["cveOidoVolumen"].ToString());

                // A 1 in any answer flags the child (riesgo 0). Otherwise, all four at 2 gives "No
                // sabe" (2), all four at −1 gives "Sin dato" (−1), then any 0 gives normal (1),
                // then any 2 gives 2. Example: 0,2,2,−1 has no 1, is not uniform and has a 0, so
                // it is normal. A mix such as −1,−1,−1,5 sets no riesgo and adds only the heading.
                if (((inf_oido == 1 || pre_oido == 1) || (def_oido == 1)) || (vol_oido == 1))
                {
                    resultado.riesgo_agudeza_auditiva = 0;
                    resultado.operador.Append("\nLa agudeza auditiva del niño(a) puede requerir una valoración.");
                }
                else
                {
                    if (((inf_oido == 2) && (pre_oido == 2) && (def_oido == 2)) && (vol_oido == 2))
                    {
                        resultado.riesgo_agudeza_auditiva = 2;
                        resultado.operador.Append("\nNo sabe / No recuerda");
                    }
                    else if (((inf_oido == -1) && (pre_oido == -1) && (def_oido == -1)) && (vol_oido == -1))
                    {
                        resultado.riesgo_agudeza_auditiva = -1;
                        resultado.operador.Append("\nSin dato");
                    }
                    else
                    {
                        if (((inf_oido == 0) || (pre_oido == 0) || (def_oido == 0)) || (vol_oido == 0))
                        {
                            resultado.riesgo_agudeza_auditiva = 1;
                            resultado.operador.Append("\nLa agudeza auditiva del niño(a) se encuentra en los parámetros de agudeza auditiva normal.");
                        }
                        else if (((inf_oido == 2) || (pre_oido == 2) || (def_oido == 2)) || (vol_oido == 2))
                        {
                            resultado.riesgo_agudeza_auditiva = 2;
                            resultado.operador.Append("\nNo sabe / No recuerda");
                        }
                    }
                }
                resultado.perfil = "Para el Brigadista/Capturista";
                // The results dialog is modal, so the return to the search screen happens only
                // after it closes.
                mostrarMessageBoxResultados();

                anteriorPaginaVal();
            }
        }

        private void mostrarMessageBoxResultados()
        {
            MessageBoxDortanorCortoResultado msj = new MessageBoxDortanorCortoResultado();
            msj.ShowDialog();
        }

        //Método que llena el objeto de tipo valoración que necesitaremos para
        //comparar los datos recibidos en la pantalla y los que contiene el objeto valoración
        private void llenaObjetoValoracion()
        {
            // A new Valoracion is built only when the child has none. Otherwise only the agudeza
            // fields are overwritten, keeping values held elsewhere such as
            // cveResultadoValoracion.
            if (niño.objValoracion == null)
            {
                Valoracion val = new Valoracion();
                // The stored value is the chosen day plus the current hour, minute and
                // millisecond; seconds are not added, so at 14:37:22.500 the time becomes
                // 14:37:00.500.
                val.fecAgudeza = DateTime.Parse(dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond);
                // Keys of 0 or below are stored as −1; so is a null selection, which
                // Convert.ToInt32 reads as 0.
                val.cveOjoDer = Convert.ToInt32(cmbOjoDerecho.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbOjoDerecho.SelectedValue);
                val.cveOjoIzq = Convert.ToInt32(cmbOjoIzquierdo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbOjoIzquierdo.SelectedValue);
                // The classification uses the normalised keys, so a −1 counts as 2 or less.
                val.BcveClasifAgudezaVisual = calcularReferenciaUnidadSalud(val.cveOjoDer, val.cveOjoIzq);
                val.resumenAgudezaVisual = txtValoracionAgudeza.Text;
                // The indicator methods also repaint the shapes; their 1, 2 or −1 result is what
                // is stored for each eye.
                val.rCveOjoDer = calcularSemaforoOjoDerecho();
                val.rCveOjoIzq = calcularSemaforoOjoIzquierdo();

                this.niño.objValoracion = val;
            }
            else
            {
                this.niño.objValoracion.fecAgudeza = DateTime.Parse(dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond);
                niño.objValoracion.cveOjoDer = Convert.ToInt32(cmbOjoDerecho.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbOjoDerecho.SelectedValue);
                niño.objValoracion.cveOjoIzq = Convert.ToInt32(cmbOjoIzquierdo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(cmbOjoIzquierdo.SelectedValue);
                niño.objValoracion.BcveClasifAgudezaVisual = calcularReferenciaUnidadSalud(niño.objValoracion.cveOjoDer, niño.objValoracion.cveOjoIzq);
                niño.objValoracion.resumenAgudezaVisual = txtValoracionAgudeza.Text;
                niño.objValoracion.rCveOjoDer = calcularSemaforoOjoDerecho();
                niño.objValoracion.rCveOjoIzq = calcularSemaforoOjoIzquierdo();
            }
        }
        /// <summary>
        /// Returns 1 when both keys are 2 or less, and 0 when either exceeds 2. Example: right 2
        /// and left 5 give 0; right −1 and left 1 give 1.
        /// </summary>
        int calcularReferenciaUnidadSalud(int cveOjoDer, int cveOjoIzq)
        {
            int resul = -1;
            if (cveOjoIzq <= 2 && cveOjoDer <= 2)
            {
                resul = 1;
            }
            else if (cveOjoIzq > 2 || cveOjoDer > 2)
            {
                resul = 0;
            }
            return resul;
        }
        //Método que valida los campos de registro, que estén correctamente llenos
        private bool validaCamposRegistro()
        {
            // The fields are checked in order: date, left eye, right eye. Only the first failure
            // is reported and focused.
            MensajePersonalizado.reset();

            if (String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Campo requerido";
                men.operador.Append("El campo “Fecha de valoración de agudeza visual” es obligatorio. Por favor ingrésalo.");
                men.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecValoracion.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbOjoIzquierdo.SelectedValue) <= 0)
            {
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Campo requerido";
                men.operador.Append("El campo “Ojo izquierdo” es obligatorio. Por favor ingrésalo.");
                men.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                cmbOjoIzquierdo.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbOjoDerecho.SelectedValue) <= 0)
            {
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Campo requerido";
                men.operador.Append("El campo “Ojo derecho” es obligatorio. Por favor ingrésalo.");
                men.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                cmbOjoDerecho.Focus();
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Back goes to the nutrition screen without saving what was entered here.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        //Evento al perder el foco a la caja de fecha de la valoración
        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty field passes here and is caught at save. Otherwise the text must parse,
            // must be no earlier than 01/01/1900 and no later than today. A new valuation must
            // also fall within 15 days; an existing one is held to that limit only when no agudeza
            // date is stored yet. Each rejection shows one message and clears the text.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(dpFecValoracion.Text))
                {
                    if (!operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, "01/01/1900"))
                    {
                        if (!operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {

                            if (niño.nuevaValoracion)
                            {
                                // The cut-off is today minus 15 days in dd/MM/yyyy, the format
                                // described to fechaMenorQue as DD/MM/AAAA.
                                if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                {
                                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                                    men.titulo = "Fecha inválida";
                                    men.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    men.perfil = "Brigadista/Capturista";
                                    MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
                                    msj.ShowDialog();
                                    dpFecValoracion.Text = string.Empty;
                                    // Focus is queued with BeginInvoke so that it runs after the
                                    // current focus change finishes; a direct Focus call inside
                                    // LostFocus could be undone as focus moves on.
                                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                                }

                            }
                            else
                            {
                                // For an existing valuation, the 15-day rule applies only when
                                // existe_fecha_valoracion_agudeza_visual reports no stored date;
                                // otherwise any past date up to today is accepted.
                                if (!new bsnValoracion().existe_fecha_valoracion_agudeza_visual(niño))
                                {

                                    if (operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                    {
                                        MensajePersonalizado men = MensajePersonalizado.getInstance();
                                        men.titulo = "Fecha inválida";
                                        men.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                        men.perfil = "Brigadista/Capturista";
                                        MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
                                        msj.ShowDialog();
                                        dpFecValoracion.Text = string.Empty;
                                        dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                                    }
                                }
                            }
                        }
                        else
                        {
                            MensajePersonalizado men = MensajePersonalizado.getInstance();
                            men.titulo = "Fecha inválida";
                            men.operador.Append("Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            men.perfil = "Brigadista/Capturista";
                            MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
                            msj.ShowDialog();
                            dpFecValoracion.Text = string.Empty;
                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                        }
                    }
                    else
                    {
                        MensajePersonalizado men = MensajePersonalizado.getInstance();
                        men.titulo = "Fecha inválida";
                        men.operador.Append("Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        men.perfil = "Brigadista/Capturista";
                        MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
                        msj.ShowDialog();
                        dpFecValoracion.Text = string.Empty;
                        dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                    men.titulo = "Fecha inválida";
                    men.operador.Append("La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    men.perfil = "Brigadista/Capturista";
                    MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
                    msj.ShowDialog();
                    dpFecValoracion.Text = string.Empty;
                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                }
            }
        }

        /// <summary>
        /// Modal confirmation; callers read MensajePersonalizado.aceptar after it returns.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones msj = new MessageBoxDortanorAcciones();
            msj.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor msj = new MessageBoxDortanor();
            msj.ShowDialog();
        }

        /// <summary>
        /// Modal notice; callers fill the MensajePersonalizado instance before calling.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto msj = new MessageBoxDortanorCorto();
            msj.ShowDialog();
        }

        //Metodo para validar si una cadena es fecha
        private bool esFechaValida(string fecha)
        {
            try
            {
                // DateTime.Parse uses the current culture; any exception, whether from format or
                // range, makes the method return false.
                DateTime tempDate = DateTime.Parse(fecha);
                return true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }
        #endregion

        private void txtValoracionAgudeza_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Allowed codes: 46–57 ('.', '/' and the digits), 65–90 and 97–122 (Latin letters),
            // 241 and 209 (ñ, Ñ), plus 164 and 165. Anything else, spaces included, is blocked by
            // setting Handled.
            int codigoAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (((codigoAscii >= 46 && codigoAscii <= 57) || (codigoAscii >= 65 && codigoAscii <= 90) || (codigoAscii >= 97 && codigoAscii <= 122) || (codigoAscii == 164 ||
                codigoAscii == 165 || codigoAscii == 241 || codigoAscii == 209)))
                e.Handled = false;
            else
                e.Handled = true;
        }


        #region Métodos componentes
        private void cmbOjoIzquierdo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The indicator is repainted first; mensajeIzquierdo then recalculates it to decide
            // which notice to show.
            calcularSemaforoOjoIzquierdo();
            mensajeIzquierdo();
        }

        private void mensajeIzquierdo()
        {
            // A result of −1 (no selection, or a key outside 1–8) shows nothing; 1 shows the
            // normal notice and 2 the below-expected one.
            int resul = calcularSemaforoOjoIzquierdo();
            if (resul > -1)
            {
                MensajePersonalizado.reset();
                if (resul == 1)
                {
                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                    men.titulo = "Valoración de agudeza visual";
                    men.operador.Append("La agudeza visual del escolar se encuentra en los parámetros de agudeza normal.");
                    men.perfil = "Para el Brigadista/Capturista";
                    mostrarMessageBoxPersonalizadoCorto();

                }
                else if (resul == 2)
                {
                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                    men.titulo = "Valoración de agudeza visual";
                    men.operador.Append("La agudeza visual del escolar está por debajo de lo esperado.");
                    men.perfil = "Para el Brigadista/Capturista";
                    mostrarMessageBoxPersonalizadoCorto();

                }
            }
        }

        /// <summary>
        /// Keys 1–2 paint green and return 1, and keys 3–8 paint red and return 2. A null selection
        /// or any other key leaves a new brush at its default colour and returns −1. Only Fill
        /// changes, so the white stroke stays.
        /// </summary>
        private int calcularSemaforoOjoDerecho()
        {
            int resul = -1;
            SolidColorBrush brocha = new SolidColorBrush();
            if (cmbOjoDerecho.SelectedValue != null)
            {
                int agudezaVisual = int.Parse(cmbOjoDerecho.SelectedValue.ToString());
                if ((agudezaVisual >= 1) && (agudezaVisual <= 2))
                {
                    brocha.Color = Colors.LimeGreen;
                    resul = 1;
                }
                else if ((agudezaVisual >= 3) && (agudezaVisual <= 8))
                {
                    brocha.Color = Colors.Red;
                    resul = 2;
                }
            }

            sOjoDerecho.StrokeThickness = 1;
            sOjoDerecho.Fill = brocha;
            return resul;
        }

        //Recalculo del semaforo agudeza visial ojo izquierdo.
        private int calcularSemaforoOjoIzquierdo()
        {
            // Same mapping as calcularSemaforoOjoDerecho, applied to the left combo and the
            // sOjoIzquierda shape.
            int resul = -1;
            SolidColorBrush brocha = new SolidColorBrush();
            if (cmbOjoIzquierdo.SelectedValue != null)
            {
                int agudezaVisual = int.Parse(cmbOjoIzquierdo.SelectedValue.ToString());
                if ((agudezaVisual >= 1) && (agudezaVisual <= 2))
                {
                    brocha.Color = Colors.LimeGreen;
                    resul = 1;
                }
                else if ((agudezaVisual >= 3) && (agudezaVisual <= 8))
                {
                    brocha.Color = Colors.Red;
                    resul = 2;
                }
            }
            sOjoIzquierda.StrokeThickness = 1;
            sOjoIzquierda.Fill = brocha;
            return resul;
        }

        private void cmbOjoDerecho_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Repaint first, then the notice; mensajeDerecho recomputes the same result to choose
            // its message.
            calcularSemaforoOjoDerecho();
            mensajeDerecho();
        }

        private void mensajeDerecho()
        {
            int resul = calcularSemaforoOjoDerecho();
            if (resul > -1)
            {
                MensajePersonalizado.reset();
                if (resul == 1)
                {
                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                    men.titulo = "Valoración de agudeza visual";
                    men.operador.Append("La agudeza visual del escolar se encuentra en los parámetros de agudeza normal.");
                    men.perfil = "Para el Brigadista/Capturista";
                    mostrarMessageBoxPersonalizadoCorto();

                }
                else if (resul == 2)
                {
                    MensajePersonalizado men = MensajePersonalizado.getInstance();
                    men.titulo = "Valoración de agudeza visual";
                    men.operador.Append("La agudeza visual del escolar está por debajo de lo esperado.");
                    men.perfil = "Para el Brigadista/Capturista";
                    mostrarMessageBoxPersonalizadoCorto();

                }
            }
        }

        private void dpFecValoracion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only codes 47–57, '/' and the digits, reach the date box; letters and '.' are
            // blocked.
            int codigoAscii = Convert.ToInt32(Convert.ToChar(e.Text));
            if (((codigoAscii >= 47 && codigoAscii <= 57)))
                e.Handled = false;
            else
                e.Handled = true; // si es un caracter no numerico
        }

        #endregion
    }
}
