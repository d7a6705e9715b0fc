/*
 * Follow-up version of the visual acuity screen for a health unit. Labels come from
 * UnidadSalud.getInstance(), and the child's stored valuation is read through bsnValoracion when
 * niño.niñoEscuela is true and through bsnUnidadSalud otherwise. Each eye's combo key paints a
 * green or red indicator and shows a notice. Saving validates the date and both eyes, writes them
 * into niño.objValoracion, persists them through bsnUnidadSalud and clears nuevaValoracion. It
 * then shows a combined weight, height, sight and hearing summary before reopening
 * resultadoBusquedaValoraciones_UM. A loaded school valuation leaves save and clear disabled, and
 * the date is validated whenever its field loses focus.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Windows.Controls;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para valoracion_agudeza_visual_seguimiento.xaml
    /// </summary>
    public partial class valoracion_agudeza_visual_seguimiento : Window
    {
        #region "Configura interface"
        //Codigo para eliminar el cerrar de la ventana
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// With flags 0, DeleteMenu looks up the item by its command identifier, here SC_CLOSE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// Command identifier of the system menu's Close item; removing it disables the title-bar
        /// X.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        //Carga VISTA
        private void cargaDefectosSemaforos()
        {
            // A single white brush paints stroke and fill of both eye shapes. The indicator
            // methods later replace only Fill, so this outline survives a coloured result.
            brocha = new SolidColorBrush();
            brocha.Color = Colors.White;

            sOjoDerecho.StrokeThickness = 1;
            sOjoDerecho.Stroke = brocha;
            sOjoDerecho.Fill = brocha;

            sOjoIzquierda.StrokeThickness = 1;
            sOjoIzquierda.Stroke = brocha;
            sOjoIzquierda.Fill = brocha;
        }

        /// <summary>
        /// Holds the white brush from cargaDefectosSemaforos; the indicator methods build local
        /// brushes rather than reuse it.
        /// </summary>
        SolidColorBrush brocha;
        #endregion "Configura interface"

        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();
        /// <summary>
        /// Supplies the jurisdiction and unit name shown in the header labels.
        /// </summary>
        UnidadSalud um = UnidadSalud.getInstance();

        #region "AUXILIARES"
        //Inicializar Componentes
        public valoracion_agudeza_visual_seguimiento()
        {
            // Runs before anything else, since every following call reaches a control defined in
            // the XAML.
            InitializeComponent();
            cargaDefectosSemaforos();

            //DERECHO
            obtieneOpcionesOjo(cmbOjoDerecho);
            //IZQUIERDO
            obtieneOpcionesOjo(cmbOjoIzquierdo);


            //Pone datos del niño
            lblNiño.Content = niño.nombre + " " + niño.aPaterno;
            // The child's name label uses first name and paternal surname only, followed by the
            // age text from calcularAñosConMeses.
            lblEdad.Content = calcularAñosConMeses();

            // lblExperto receives the jurisdiction and lblEscuelaCS the health unit name from um.
            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = um.nombre_unidad;

            //pone la fecha hoy
            dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // Today's date is the default; cargaDatosValoracionAgudezaVisual overwrites it when a
            // stored valuation exists.
            dpFecValoracion.Focus();

            //revisa si es nuevo o antiguo un rezago, revisa que el niño contenga un id.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                // en caso de no ser una nueva valoracion realyza la busqueda de la ultima
                if (!niño.nuevaValoracion)
                {
                    // The data source depends on niñoEscuela: school children are read through
                    // bsnValoracion, all others through bsnUnidadSalud.
                    DataTable dt = null;
                    if (niño.niñoEscuela)
                    {
                        dt = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                    }
                    else
                    {
                        dt = new bsnUnidadSalud().obtenerDatosValoracionNiño(niño);
                    }

                    //en caso de encontrarla carga los datos de visual.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Only the first row is used. For a school child, save and clear are then
                        // disabled regardless of sync status, so the school's valuation can be
                        // viewed but not changed here.
                        cargaDatosValoracionAgudezaVisual(dt);
                        if (niño.niñoEscuela)
                        {
                            btnGrabarSalir.IsEnabled = false;
                            btnLimpiar.IsEnabled = false;
                        }
                    }

                }
            }
        }

        //Si encuentra una valoracion previa, carga la ultima medida por el niño  
        private void cargaDatosValoracionAgudezaVisual(DataTable dt)
        {
            //Si la medida esta vacia habilita la fecha para poder ser capturada, de lo contrario la fecha queda bloqueada 
            dpFecValoracion.Text = dt.Rows[0]["fecAgudeza"].ToString();
            // The date remains editable only when the stored agudeza date is empty.
            dpFecValoracion.IsEnabled = String.IsNullOrEmpty(dpFecValoracion.Text) ? true : false;

            // An empty key selects "-1", and any other key goes through calcularRiesgo: a stored 2
            // selects "2" and a stored 4 selects "3". A selection change fires the
            // SelectionChanged handler, which may show a notice during construction.
            cmbOjoIzquierdo.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOjoIzq"].ToString()) ? "-1" : calcularRiesgo(dt.Rows[0]["cveOjoIzq"].ToString());
            cmbOjoDerecho.SelectedValue = String.IsNullOrEmpty(dt.Rows[0]["cveOjoDer"].ToString()) ? "-1" : calcularRiesgo(dt.Rows[0]["cveOjoDer"].ToString());
            txtValoracionAgudeza.Text = dt.Rows[0]["resumenAgudezaVisual"].ToString();

            calcularSemaforoOjoDerecho();
            calcularSemaforoOjoIzquierdo();

            // The status check always goes through
            // bsnUnidadSalud.verificarEstatusSincronizacionPorEstatusVal, also for school
            // children; a result of 10 locks all inputs.
            if (new bsnUnidadSalud().verificarEstatusSincronizacionPorEstatusVal(niño) == 10)
            {
                InhabilitarMediciones();
            }

        }

        /// <summary>
        /// Values below 3, negative ones included, give "2", and 3 or above give "3": "-1" gives
        /// "2" and "7" gives "3". int.Parse throws on non-numeric text; the caller only screens out
        /// empty strings.
        /// </summary>
        private string calcularRiesgo(string v)
        {
            String resultado = string.Empty;

            if (int.Parse(v) < 3)
            {
                resultado = "2";
            }
            else if (int.Parse(v) >= 3)
            {
                resultado = "3";
            }


            return resultado;
        }

        //Si el niño ya esta sincronizado, solo le permite consultar 
        private void InhabilitarMediciones()
        {
            
            // Cancel and Back are left enabled, so a locked screen can still be left.
            dpFecValoracion.IsEnabled = false;
            cmbOjoIzquierdo.IsEnabled = false;
            cmbOjoDerecho.IsEnabled = false;
            
            btnLimpiar.IsEnabled = false;
            btnGrabarSalir.IsEnabled = false;
            txtValoracionAgudeza.IsEnabled = false;

        }

        //Catalogos
        private void obtieneOpcionesOjo(ComboBox cmb)
        {
            // Both kinds of child use the same catalogue from bsnValoracion. SelectedValue comes
            // from "cveAgudezaVisual", the key the indicators and validation parse as an int.
            bsnValoracion objBsn = new bsnValoracion();
            DataTable dt = objBsn.obtenerOpcionesOjos();

            cmb.ItemsSource = dt.DefaultView;
            cmb.DisplayMemberPath = "descripcion";
            cmb.SelectedValuePath = "cveAgudezaVisual";
        }

        //Edad
        private String calcularAñosConMeses()
        {
            // Example: birth month 2, day 28 and today month 4, day 1. The month is past, so years
            // are not reduced; months = 4 − 2 = 2, and day 1 before day 28 gives 1, so the result
            // reads "N años, 1 mes(es)".
            String resultFecha = String.Empty;
            DateTime fechaNac = niño.fecNacimiento;
            DateTime fechaActual = DateTime.Now;

            //Calcula años
            int edad = fechaActual.Year - fechaNac.Year;

            //Validar si la fecha actual es anterior en año a la de nac
            if (fechaActual.Month < fechaNac.Month
                || (fechaActual.Month == fechaNac.Month
                && fechaActual.Day < fechaNac.Day))
            { edad--; }

            //Calculo los meses
            int meses = fechaActual.Month - fechaNac.Month;

            //Validar si el día actual es igual o mayor al de nac
            if (fechaActual.Day < fechaNac.Day)
            { meses--; }
            //si el número es negativo sumo 12 meses
            if (meses < 0) { meses += 12; }

            resultFecha = edad + " años, " + meses + " mes(es)";
            return resultFecha;
        }

        #endregion

        #region "Permiso ingreso"
        //Quitar el círculo de la X de la ventana
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Here the window already has a native handle, which WindowInteropHelper cannot
            // provide in the constructor, so the Close item can be removed.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);

            dpFecValoracion.Focus();

            // These settings only limit what the calendar shows to the last 15 days through today;
            // typed dates are checked in dpFecValoracion_LostFocus.
            dpFecValoracion.DisplayDateEnd = DateTime.Now;
            dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);


        }

        //Metodos Barra de Accion Inferior
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {

            // reset() precedes getInstance() and Append because operador accumulates text. The
            // dialog is modal, so msg.aceptar holds the user's answer when it is read.
            App_Code.Entidades.MensajePersonalizado.reset();
            App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
            msg.titulo = "Limpiar Pantalla";
            msg.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            msg.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (msg.aceptar)
            {
                limpiarPantalla();
            }
        }


        private void limpiarPantalla()
        {
            
            // Keeps the current date text whether or not it is empty, so clearing does not reset
            // the valuation date.
            dpFecValoracion.Text = string.IsNullOrEmpty(dpFecValoracion.Text) ? string.Empty : dpFecValoracion.Text;
            
            // −1 is not a key the save validation accepts, so both eyes must be chosen again
            // before saving.
            cmbOjoDerecho.SelectedValue = -1;
            cmbOjoIzquierdo.SelectedValue = -1;
            
            txtValoracionAgudeza.Text = String.Empty;
            
            // Restores the white indicators after the selection changes, overriding any colour the
            // SelectionChanged handlers applied.
            cargaDefectosSemaforos();
        }



        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Same confirmation pattern as clearing; accepting returns to the health-unit search
            // without saving.
            App_Code.Entidades.MensajePersonalizado.reset();
            App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
            msg.titulo = "Cerrar Pantalla";
            msg.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            msg.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (msg.aceptar)
            {
                anteriorPaginaVal();
            }
        }
        private void anteriorPaginaVal()
        {
            // The window is hidden, not closed, and ShowDialog blocks until
            // resultadoBusquedaValoraciones_UM closes.
            this.Hide();
            resultadoBusquedaValoraciones_UM buscavValoraciones = new resultadoBusquedaValoraciones_UM();
            buscavValoraciones.ShowDialog();

        }


        private void anteriorPagina()
        {
            // The flags are cleared before valoracion_nutricional_seguimiento is constructed, so
            // that screen sees both as false.
            niño.agudeza = false;
            niño.nuevaValoracion = false;
            this.Hide();
            valoracion_nutricional_seguimiento izq = new valoracion_nutricional_seguimiento();
            izq.ShowDialog();
        }


        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // The result message is reset before anything is appended; nothing is saved unless
            // validaCamposRegistro returns true.
            App_Code.Entidades.MensajePersonalizado_resultado.reset();

            if (validaCamposRegistro())
            {
                // One bsnUnidadSalud instance serves both the sync check and the update, for
                // school and non-school children alike.
                bsnUnidadSalud objBsnUnidadSal = new bsnUnidadSalud();

                this.llenaObjetoValoracion();
                // cveEstatusSync is 1 when the sync query returns null or an empty string, and 3
                // otherwise. It is set after llenaObjetoValoracion because that call may create
                // objValoracion.
                this.niño.objValoracion.cveEstatusSync = String.IsNullOrEmpty(objBsnUnidadSal.verificarEstatusSincronizacion(this.niño)) ? 1 : 3;
                
                objBsnUnidadSal.actualizarSegundaParteValoracion(this.niño);
                // After saving, the child is no longer flagged as new, so a later LostFocus on
                // this instance takes the existing-valuation branch.
                this.niño.nuevaValoracion = false;

                App_Code.Entidades.MensajePersonalizado_resultado msg_res = App_Code.Entidades.MensajePersonalizado_resultado.getInstance();
                msg_res.titulo = "Resultado de la valoración";


                //Riesgo IMC + ICE
                int riesgoIMC_ICE = this.niño.objValoracion.cveResultadoValoracion;
                // cveResultadoValoracion is not computed here. Values 1–5 add a sentence; any
                // other value leaves the heading alone.
                msg_res.riesgo_imc_ice = riesgoIMC_ICE;

                msg_res.operador.Append("Índice de Masa Corporal + Índice Cintura Estatura");
                if (riesgoIMC_ICE == 1)
                {
                    msg_res.operador.Append("\nEl resultado de la valoración muestra que el niño(a) tiene bajo peso.");
                }
                else if (riesgoIMC_ICE == 2)
                {
                    msg_res.operador.Append("\n¡Felicidades! El niño(a) tiene un peso adecuado.");
                }
                else if (riesgoIMC_ICE == 3)
                {
                    msg_res.operador.Append("\nEl niño(a) tiene un peso adecuado, sin embargo la medición de su cintura está por arriba de lo esperado.");
                }
                else if (riesgoIMC_ICE == 4)
                {
                    msg_res.operador.Append("\nEl resultado la valoración muestra que el niño(a) tiene sobrepeso.");
                }
                else if (riesgoIMC_ICE == 5)
                {
                    msg_res.operador.Append("\nEl resultado la valoración muestra que el niño(a) tiene obesidad.");
                }

                //Riesgo Talla
                msg_res.operador.Append("\n\nEstatura (Talla)");
                // A BtallaParaEdad of 0 adds the below-expected sentence and 1 the normal one;
                // other values add nothing beyond the heading.
                msg_res.riesgo_talla_edad = this.niño.objValoracion.BtallaParaEdad;
                if (this.niño.objValoracion.BtallaParaEdad == 0)
                {
                    msg_res.operador.Append("\nLa estatura del niño(a) se encuentra por debajo de la esperada para su edad.");
                }
                else if (this.niño.objValoracion.BtallaParaEdad == 1)
                {
                    msg_res.operador.Append("\nLa estatura del niño(a) está dentro de límites normales para su edad.");
                }


                //Riesgo Agudeza Visual
                msg_res.riesgo_agudeza_visual = this.niño.objValoracion.BcveClasifAgudezaVisual;
                msg_res.operador.Append("\n\nAgudeza visual");
                // calcularReferenciaUnidadSalud has just set this to 0 or 1, so exactly one
                // sentence follows the heading.
                if (this.niño.objValoracion.BcveClasifAgudezaVisual == 0)
                {
                    msg_res.operador.Append("\nLa agudeza visual del niño(a) está por debajo de lo esperado.");
                }
                else if (this.niño.objValoracion.BcveClasifAgudezaVisual == 1)
                {
                    msg_res.operador.Append("\nLa agudeza visual del niño(a) se encuentra en los parámetros de agudeza visual normal.");
                }


                //Riesgo Agudeza Auditiva
                msg_res.operador.Append("\n\nAgudeza auditiva");
                bsnNiño objNiño = new bsnNiño();
                // The hearing answers always come from bsnNiño, whatever niñoEscuela says. Only
                // the first row is read, and each of the four columns must parse as an int.
                DataTable datTaNiño = objNiño.obtenerDatosNiño(this.niño);
                int cveOidoIfeecciones = int.Parse(datTaNiño.Rows[0]["cveOidoInfecciones"].ToString());
                int cveOidoPreguntas = int.Parse(datTaNiño.Rows[0]["cveOidoPreguntas"].ToString());
                int cveOidoDeformacion = int.Parse(datTaNiño.Rows[0]["cveOidoDeformacion"].ToString());
                int cveOidoVolumen = int.Parse(datTaNiño.Rows[0]["cveOidoVolumen"].ToString());

                // Order matters in this chain: a 1 anywhere wins over every later test. Examples:
                // 1,2,2,2 gives 0; 2,2,2,2 gives 2; 2,0,−1,2 gives 1; −1,−1,2,−1 reaches the final
                // test and gives 2. A mix with no 1, 0 or 2 that is not all −1 sets no riesgo and
                // adds only the heading.
                if (cveOidoIfeecciones == 1 || cveOidoPreguntas == 1 || cveOidoDeformacion == 1 || cveOidoVolumen == 1)
                {
                    msg_res.riesgo_agudeza_auditiva = 0;
                    msg_res.operador.Append("\nLa agudeza auditiva del niño(a) puede requerir una valoración.");
                }

                else if (cveOidoIfeecciones == 2 && cveOidoPreguntas == 2 && cveOidoDeformacion == 2 && cveOidoVolumen == 2)
                {
                    msg_res.riesgo_agudeza_auditiva = 2;
                    msg_res.operador.Append("\nNo sabe / No recuerda");
                }

                else if (cveOidoIfeecciones == -1 && cveOidoPreguntas == -1 && cveOidoDeformacion == -1 && cveOidoVolumen == -1)
                {
                    msg_res.riesgo_agudeza_auditiva = -1;
                    msg_res.operador.Append("\nSin dato");

                }

                else if (cveOidoIfeecciones == 0 || cveOidoPreguntas == 0 || cveOidoDeformacion == 0 || cveOidoVolumen == 0)
                {
                    msg_res.riesgo_agudeza_auditiva = 1;
                    msg_res.operador.Append("\nLa agudeza auditiva del niño(a) se encuentra en los parámetros de agudeza auditiva normal.");
                }

                else if (cveOidoIfeecciones == 2 || cveOidoPreguntas == 2 || cveOidoDeformacion == 2 || cveOidoVolumen == 2)
                {
                    msg_res.riesgo_agudeza_auditiva = 2;
                    msg_res.operador.Append("\nNo sabe / No recuerda");
                }


                msg_res.perfil = "Unidad de salud";
                // Modal, so the return to the search screen waits until the summary is dismissed.
                mostrarMessageBoxResultados();

                anteriorPaginaVal();
            }
        }

        private void mostrarMessageBoxResultados()
        {
            MessageBoxDortanorCortoResultado box = new MessageBoxDortanorCortoResultado();
            box.ShowDialog();
        }


        private void llenaObjetoValoracion()
        {
            // A new Valoracion is created only when the child has none. Otherwise only the agudeza
            // fields are overwritten, keeping cveResultadoValoracion, BtallaParaEdad and the other
            // values already held.
            if (this.niño.objValoracion == null)
            {
                Valoracion objVal = new Valoracion();
                // The chosen day is combined with the current hour, minute and millisecond, but
                // not seconds: at 09:05:48.250 the stored time is 09:05:00.250.
                objVal.fecAgudeza = DateTime.Parse(this.dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond);
                // Keys of 0 or below are stored as −1, and so is a null selection, which
                // Convert.ToInt32 turns into 0.
                objVal.cveOjoDer = Convert.ToInt32(this.cmbOjoDerecho.SelectedValue) <= 0 ? -1 : Convert.ToInt32(this.cmbOjoDerecho.SelectedValue);
                objVal.cveOjoIzq = Convert.ToInt32(this.cmbOjoIzquierdo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(this.cmbOjoIzquierdo.SelectedValue);
                // The classification receives the normalised keys, so a −1 behaves like a key of 2
                // or less.
                objVal.BcveClasifAgudezaVisual = calcularReferenciaUnidadSalud(objVal.cveOjoDer,objVal.cveOjoIzq);
                objVal.resumenAgudezaVisual = this.txtValoracionAgudeza.Text;
                // The indicator methods repaint the shapes as a side effect; their 1, 2 or −1
                // result is stored per eye.
                objVal.rCveOjoDer = calcularSemaforoOjoDerecho();
                objVal.rCveOjoIzq = calcularSemaforoOjoIzquierdo();
                this.niño.objValoracion = objVal;
            }
            else
            {
                this.niño.objValoracion.fecAgudeza = DateTime.Parse(this.dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond);
                this.niño.objValoracion.cveOjoDer = Convert.ToInt32(this.cmbOjoDerecho.SelectedValue) <= 0 ? -1 : Convert.ToInt32(this.cmbOjoDerecho.SelectedValue);
                this.niño.objValoracion.cveOjoIzq = Convert.ToInt32(this.cmbOjoIzquierdo.SelectedValue) <= 0 ? -1 : Convert.ToInt32(this.cmbOjoIzquierdo.SelectedValue);
                this.niño.objValoracion.BcveClasifAgudezaVisual = calcularReferenciaUnidadSalud(this.niño.objValoracion.cveOjoDer, this.niño.objValoracion.cveOjoIzq);
                this.niño.objValoracion.resumenAgudezaVisual = this.txtValoracionAgudeza.Text;
                this.niño.objValoracion.rCveOjoDer = calcularSemaforoOjoDerecho();
                this.niño.objValoracion.rCveOjoIzq = calcularSemaforoOjoIzquierdo();
            }
        }

        /// <summary>
        /// Examples: right 1 and left 3 give 0; both 2 give 1; right −1 and left 2 give 1, because
        /// −1 is 2 or less.
        /// </summary>
        private int calcularReferenciaUnidadSalud(int cveOjoDer, int cveOjoIzq)
        {
            //-1 null
            //0 riesgo
            // 1 normal
            int cveRefUnidadSalud = -1;
            if (cveOjoIzq <= 2 && cveOjoDer <= 2)
            {
                cveRefUnidadSalud = 1;
            }
            else if (cveOjoIzq > 2 || cveOjoDer > 2)
            {
                cveRefUnidadSalud = 0;
            }

            return cveRefUnidadSalud;
        }

        private bool validaCamposRegistro()
        {
            // The checks run in order: date, left eye, right eye. The first failure shows one
            // message, takes focus and stops the save.
            App_Code.Entidades.MensajePersonalizado.reset();

            if (string.IsNullOrEmpty(dpFecValoracion.Text))
            {
                App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                msg.titulo = "Campo requerido";
                msg.operador.Append("El campo “Fecha de valoración de agudeza visual” es obligatorio. Por favor ingrésalo.");
                msg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecValoracion.Focus();
                return false;
            }
            else if (Convert.ToInt32(cmbOjoIzquierdo.SelectedValue) <= 0)
            {
                App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                msg.titulo = "Campo requerido";
                msg.operador.Append("El campo “Ojo izquierdo” es obligatorio. Por favor ingrésalo.");
                msg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbOjoIzquierdo.Focus();
                return false;
            }


            else if (Convert.ToInt32(cmbOjoDerecho.SelectedValue) <= 0)
            {
                App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                msg.titulo = "Campo requerido";
                msg.operador.Append("El campo “Ojo derecho” es obligatorio. Por favor ingrésalo.");
                msg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                cmbOjoDerecho.Focus();
                return false;
            }

            return true;
        }


         


        #endregion

        #region "Funciones de validación"

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty field passes and is caught at save time. Otherwise the text must parse,
            // must be no earlier than 01/01/1900 and no later than today. A new valuation must
            // also be within 15 days; an existing one is held to that limit only when no agudeza
            // date is stored yet. Each rejection clears the text.
            App_Code.Entidades.MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(dpFecValoracion.Text))
                {
                    if (!utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, "01/01/1900"))
                    {
                        if (!utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                            // A new valuation is always held to the 15-day window, whatever the
                            // child's origin.
                            if (this.niño.nuevaValoracion)
                            {
                                //buscar la diferencia de 15 dias exactos 
                                if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                {
                                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                                    msg.titulo = "Fecha inválida";
                                    msg.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    msg.perfil = "Unidad de salud";
                                    MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                                    popup.ShowDialog();
                                    dpFecValoracion.Text = string.Empty;
                                    // Focus is deferred through the dispatcher so it is applied
                                    // after the focus change that raised LostFocus has finished.
                                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); })); 
                                }

                            }
                            else
                            {
                                // The stored agudeza date is looked up through bsnValoracion for a
                                // school child and through bsnUnidadSalud otherwise. The 15-day
                                // limit applies only when that lookup finds none.
                                if (niño.niñoEscuela)
                                {
                                    //rezago escolar 
                                    bsnValoracion objBsn = new bsnValoracion();
                                    if (!objBsn.existe_fecha_valoracion_agudeza_visual(niño))
                                    {
                                        if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                        {
                                            App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                                            msg.titulo = "Fecha inválida";
                                            msg.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                            msg.perfil = "Unidad de salud";
                                            MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                                            popup.ShowDialog();
                                            dpFecValoracion.Text = string.Empty;
                                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); }));
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    //revisa fechas de uidad de salud
                                    bsnUnidadSalud objBsn = new bsnUnidadSalud();
                                    if (!objBsn.existe_fecha_valoracion_agudeza_visual(niño))
                                    {
                                        if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                        {
                                            App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                                            msg.titulo = "Fecha inválida";
                                            msg.operador.Append("La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                            msg.perfil = "Unidad de salud";
                                            MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                                            popup.ShowDialog();
                                            dpFecValoracion.Text = string.Empty;
                                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); }));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                            msg.titulo = "Fecha inválida";
                            msg.operador.Append("Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            msg.perfil = "Unidad de salud";
                            MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                            popup.ShowDialog();
                            dpFecValoracion.Text = string.Empty;
                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); }));
                        }
                    }
                    else
                    {
                        App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                        msg.titulo = "Fecha inválida";
                        msg.operador.Append("Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        msg.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                        popup.ShowDialog();
                        dpFecValoracion.Text = string.Empty;
                        dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); }));
                    }
                }
                else
                {
                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                    msg.titulo = "Fecha inválida";
                    msg.operador.Append("La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    msg.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
                    popup.ShowDialog();
                    dpFecValoracion.Text = string.Empty;
                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => { dpFecValoracion.Focus(); }));
                }
            }
        }

        /// <summary>
        /// Modal confirmation; callers read MensajePersonalizado.aceptar after it returns.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones popup = new MessageBoxDortanorAcciones();
            popup.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor popup = new MessageBoxDortanor();
            popup.ShowDialog();
        }

        /// <summary>
        /// Modal notice; callers fill the MensajePersonalizado instance before calling.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto popup = new MessageBoxDortanorCorto();
            popup.ShowDialog();
        }

        private bool esFechaValida(String fecha)
        {
            try
            {
                // DateTime.Parse follows the current culture; any exception makes the method
                // return false.
                DateTime.Parse(fecha);
                return true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
                return false;
            }
        }
        #endregion

        #region "Escritura campos"
        private void txtValoracionAgudeza_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Allowed codes: 46–57 ('.', '/' and the digits), 65–90 and 97–122 (Latin letters),
            // 241 and 209 (ñ, Ñ), plus 164 and 165. Every other character, spaces included, is
            // blocked through Handled.
            int key = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((key >= 46 && key <= 57) || (key >= 65 && key <= 90) || (key >= 97 && key <= 122) || key == 164 || key == 165 || key == 241 || key == 209)
                e.Handled = false;
            else
                e.Handled = true;
        }
        #endregion

        /// <summary>
        /// The indicator is repainted first; mensajeIzquierdo computes the same result again to
        /// pick its notice.
        /// </summary>
        private void cmbOjoIzquierdo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //calcula semaforo 
            calcularSemaforoOjoIzquierdo();

            //mensaje preventivo 

            mensajeIzquierdo();
        }

        private void mensajeIzquierdo()
        {
            // A result of −1 (no selection, or a key outside 1–8) shows nothing; 1 and 2 each
            // reset the message and show their notice.
            int semaforo = calcularSemaforoOjoIzquierdo();
            if (semaforo > -1)
            {
                App_Code.Entidades.MensajePersonalizado.reset();
                if (semaforo == 1)
                {
                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                    msg.titulo = "Valoración de agudeza visual";
                    msg.operador.Append("La agudeza visual del escolar se encuentra en los parámetros de agudeza normal.");
                    msg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                }
                else if (semaforo == 2)
                {
                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                    msg.titulo = "Valoración de agudeza visual";
                    msg.operador.Append("La agudeza visual del escolar está por debajo de lo esperado.");
                    msg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                }
            }
        }

        /// <summary>
        /// Keys 1–2 paint green and return 1, and keys 3–8 paint red and return 2. Null or any
        /// other key keeps a new brush at its default colour and returns −1. Only Fill is replaced,
        /// so the white stroke stays.
        /// </summary>
        private int calcularSemaforoOjoDerecho()
        {
            int semaforo = -1;

            SolidColorBrush brocha = new SolidColorBrush();
            if (cmbOjoDerecho.SelectedValue != null)
            {
                int cveOjoDer = int.Parse(cmbOjoDerecho.SelectedValue.ToString());

                if (cveOjoDer >= 1 && cveOjoDer <= 2)
                {
                    brocha.Color = Colors.LimeGreen;
                    semaforo = 1;
                }
                else if (cveOjoDer >= 3 && cveOjoDer <= 8)
                {
                    brocha.Color = Colors.Red;
                    semaforo = 2;
                }
            }

            sOjoDerecho.StrokeThickness = 1;
            sOjoDerecho.Fill = brocha;

            return semaforo;
        }

        /// <summary>
        /// Same mapping as calcularSemaforoOjoDerecho, applied to cmbOjoIzquierdo and the
        /// sOjoIzquierda shape.
        /// </summary>
        private int calcularSemaforoOjoIzquierdo()
        {

            int semaforo = -1;
            SolidColorBrush brocha = new SolidColorBrush();
            if (cmbOjoIzquierdo.SelectedValue != null)
            {
                int cveOjoIzq = int.Parse(cmbOjoIzquierdo.SelectedValue.ToString());

                if (cveOjoIzq >= 1 && cveOjoIzq <= 2)
                {
                    brocha.Color = Colors.LimeGreen;
                    semaforo = 1;
                }
                else if (cveOjoIzq >= 3 && cveOjoIzq <= 8)
                {
                    brocha.Color = Colors.Red;
                    semaforo = 2;
                }
            }
            sOjoIzquierda.StrokeThickness = 1;
            sOjoIzquierda.Fill = brocha;

            return semaforo;
        }

        /// <summary>
        /// Repaint, then notice; mensajeDerecho recomputes the indicator to choose between the
        /// normal and below-expected texts.
        /// </summary>
        private void cmbOjoDerecho_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //semaforo 
            calcularSemaforoOjoDerecho();
            //mensaje preventivo
            mensajeDerecho();
        }

        private void mensajeDerecho()
        {
            int semaforo = calcularSemaforoOjoDerecho();
            if (semaforo > -1)
            {
                App_Code.Entidades.MensajePersonalizado.reset();
                if (semaforo == 1)
                {
                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                    msg.titulo = "Valoración de agudeza visual";
                    msg.operador.Append("La agudeza visual del escolar se encuentra en los parámetros de agudeza normal.");
                    msg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                }
                else if (semaforo == 2)
                {
                    App_Code.Entidades.MensajePersonalizado msg = App_Code.Entidades.MensajePersonalizado.getInstance();
                    msg.titulo = "Valoración de agudeza visual";
                    msg.operador.Append("La agudeza visual del escolar está por debajo de lo esperado.");
                    msg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                }
            }
        }

        private void dpFecValoracion_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Only codes 47–57, '/' and the digits, are let through to the date box.
            int key = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((key >= 47 && key <= 57))
                e.Handled = false;
            else
                e.Handled = true;
        }
    }
}
