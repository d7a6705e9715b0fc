/*
 * Runs the nutritional follow-up screen for one child. The user enters a valuation date, weight,
 * height and waist, and each field is checked when it loses focus. From these the screen derives
 * BMI and a waist-to-height index, compares them with standard-deviation rows looked up by age and
 * sex, and paints colored indicators and result dialogs. The calculation methods read the text
 * boxes rather than taking arguments, so a box must hold its current value before a classifier
 * runs. Messages go through the MensajePersonalizado singleton: reset it, set its title, text and
 * profile, open a modal dialog, then read aceptar after it closes. Saving copies the values and
 * derived codes into niño.objValoracion, stores them through bsnUnidadSalud and can continue to
 * the visual acuity screen.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows.Threading;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Windows.Controls.DataVisualization.Charting;
using System.Data;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para valoracion_nutricional_seguimiento.xaml
    /// </summary>
    public partial class valoracion_nutricional_seguimiento : Window
    {

        /// <summary>
        /// Command identifier of the Close entry in the Win32 window system menu. Window_Loaded
        /// passes it to DeleteMenu, which removes Close from that menu and disables the title-bar
        /// close button, so the user leaves through the screen's own buttons.
        /// </summary>
        const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Win32 call that returns the handle of the window's system menu. With revert false it
        /// returns the existing menu, so it can be edited in place.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// Win32 call that removes an item from a menu. A flags value of 0 makes position be read
        /// as a command identifier rather than an index.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// White brush built by cargaDefectosSemaforos and shared by four indicators. The
        /// classifiers assign new brushes of their own instead of recoloring this one, so changing
        /// one indicator does not repaint the others.
        /// </summary>
        private System.Windows.Media.SolidColorBrush brocha;

        /// <summary>
        /// Created afresh each time the height chart is built and set as the window's DataContext;
        /// every plotted point collection is also added to its MyList.
        /// </summary>
        private MyViewModel2 viewModel;

        App_Code.Entidades.UnidadSalud um = UnidadSalud.getInstance();
        /// <summary>
        /// Its cveOperador is copied into the valuation when saving.
        /// </summary>
        App_Code.Entidades.Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Child object obtained from Niño.getInstance(). This screen reads birth date, sex, keys
        /// and flags from it, writes the valuation into its objValoracion, and grabar sets flags on
        /// it that the date check later reads.
        /// </summary>
        App_Code.Entidades.Niño niño = Niño.getInstance();

        /// <summary>
        /// Hides the parents' height inputs until a low height-for-age result asks for them, fills
        /// the header labels, defaults the date to today and whitens the indicators. When the child
        /// has a key, a valuation number above zero and nuevaValoracion is false, the stored
        /// valuation is read and loaded. For a school child, Grabar y continuar and Limpiar are
        /// then disabled.
        /// </summary>
        public valoracion_nutricional_seguimiento()
        {
            InitializeComponent();
            btnSiguiente.IsEnabled = true;

            #region ocultaTallaParaFamiliares
            lblTallaMadre.Visibility = System.Windows.Visibility.Hidden;
            lblTallaPadre.Visibility = System.Windows.Visibility.Hidden;
            txtTallaMadre.Visibility = System.Windows.Visibility.Hidden;
            txtTallaPadre.Visibility = System.Windows.Visibility.Hidden;   
            #endregion

            lblExperto.Content = um.jurisdiccion;
            lblEscuelaCS.Content = um.nombre_unidad;
            // SE INICIALIZA FOCUS EN DPFECHA
            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
            // Pre-filled with today as day/month/year. The date is validated only when focus
            // leaves the picker, and Window_Loaded limits the calendar to the last 15 days.
            dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");
            lblNiño.Content = niño.nombre + " " + niño.aPaterno;
            // Age from birth date to now, not to the chosen valuation date.
            lblEdad.Content = calcularAñosConMeses();

            // Must run before stored data is loaded, because loading recolors the same indicators
            // and a later reset would whiten them again.
            cargaDefectosSemaforos();

            
            // A missing key or a cveValoracion of zero or less means there is nothing stored, so
            // the form starts blank.
            if (!string.IsNullOrEmpty(niño.cveNino) && niño.cveValoracion > 0)
            {
                // SI ES NUEVA VALORACION INVOCANDO DESDE UN DX NO DEBE CARGAR INFORMACION DE LA OTRA VALORACION
                if (!niño.nuevaValoracion)
                {
                    DataTable dt;
                    // niñoEscuela picks which business class holds the record. Both return a
                    // DataTable whose first row cargaDatosValoracionNutricional reads.
                    if (niño.niñoEscuela)
                    {
                        dt = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                    }
                    else
                    {
                        dt = new bsnUnidadSalud().obtenerDatosValoracionNiño(niño);
                    }
                    
                    // A null or empty table leaves the form blank, as for a new valuation.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        cargaDatosValoracionNutricional(dt);

                        if (niño.niñoEscuela)
                        {
                            btnGrabarContinuar.IsEnabled = false;
                            btnLimpiar.IsEnabled = false;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Builds the BMI-for-age popup. A scatter series is bound to CDFViewModel's points, built
        /// from age in months, BMI and the child's key, over fixed axes and an image background.
        /// The IMC argument goes only to the view model; the label uses a fresh calcularIMC_Edad
        /// call, which also rewrites txtIMC. Each call adds one more series, so callers clear
        /// Series first.
        /// </summary>
        private void cargaGraficaIMC_para_la_edad(double IMC, double edad) 
        {
            lbledadgraficaUser.Content = calcularAñosConMeses();
            lblIMCedadgrafica.Content = calcularIMC_Edad().ToString("##.00");

            // The view model, not this method, turns age, BMI and key into the plotted point
            // collection.
            CDFViewModel viewModel = new CDFViewModel(edad, IMC,niño.cveNino);

            ScatterSeries dataSeries = new ScatterSeries
            {
                DependentValuePath = "Y",
                IndependentValuePath = "X",
            };


            // X axis spans 24 to 240 months in 12-month steps; an age outside that range falls
            // outside the visible plot.
            LinearAxis paxis = new LinearAxis
            {
                ShowGridLines = false,
                Orientation = AxisOrientation.X,
                Location = AxisLocation.Bottom,
                Title = "Edad del niño(a) en meses",
                Minimum = 24,
                Maximum = 240,
                Interval = 12
            };

            dataSeries.IndependentAxis = paxis;


            // Y axis is fixed at 8 to 38 kg/m² in steps of 2, so a BMI outside that band is not
            // visible.
            LinearAxis laxis = new LinearAxis
            {
                Orientation = AxisOrientation.Y,
                Title = "IMC (Kg/m^2)",
                Minimum = 8,
                Maximum = 38,
                Interval = 2

            };
            dataSeries.DependentRangeAxis = laxis;
            dataSeries.ItemsSource = viewModel.CDFPlotCollection;

            // Add series to the grafica_talla_para_la_edad
            grafica_talla_para_la_edad.Series.Add(dataSeries);
            //Set Chart Area Font Attributes
            grafica_talla_para_la_edad.FontSize = 14;
            grafica_talla_para_la_edad.FontFamily = new FontFamily("Segoe UI");
            grafica_talla_para_la_edad.Foreground = System.Windows.Media.Brushes.Black;
            var brush = new ImageBrush();
            // The background is an image read from an absolute path on the local disk, so the
            // chart depends on that file being installed at that location.
            brush.ImageSource = new BitmapImage(new Uri(@"C:\DORTANOR_ESCOLARv1.0\DORTANORLogoMail\grafica.png", UriKind.Absolute));
            grafica_talla_para_la_edad.Background = brush;
        }



        /// <summary>
        /// Copies the first row of a stored valuation into the form. Numeric columns use -1 for
        /// "not captured", which becomes empty text. The formats drop trailing zeros: talla 1.2
        /// shows as "1.2", and cc 5.5 with "00.##" shows as "05.5". The classifiers then re-derive
        /// height-for-age, ICE and the combined semaphore from the text, so the indicators reflect
        /// the loaded numbers. A sync status of 10 locks the measurements.
        /// </summary>
        private void cargaDatosValoracionNutricional(DataTable dt)
        {
            dpFecValoracion.Text = dt.Rows[0]["fecValoracion"].ToString();
            // A stored valuation's date is not editable here, which also stops limpiarPantalla
            // from clearing it, since that method clears only an enabled picker.
            dpFecValoracion.IsEnabled = false;
            txtPeso.Text = Convert.ToDouble(dt.Rows[0]["peso"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["peso"]).ToString();
            txtTalla.Text = Convert.ToDouble(dt.Rows[0]["talla"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["talla"]).ToString("0.##");
            txtcc.Text = Convert.ToDouble(dt.Rows[0]["cc"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["cc"]).ToString("00.##");
            // calcularTallaParaLaEdad maps the stored code "0" or "1" to its label. The
            // calcularTallaParaEdad call a few lines below then rewrites the same box from the
            // loaded height.
            txtTallaParaEdad.Text = calcularTallaParaLaEdad(dt.Rows[0]["BtallaParaEdad"].ToString());
            txtTallaMadre.Text = Convert.ToDouble(dt.Rows[0]["tallaMadre"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["tallaMadre"]).ToString("0.##");
            txtTallaPadre.Text = Convert.ToDouble(dt.Rows[0]["tallaPadre"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["tallaPadre"]).ToString("0.##");
            txtIMC.Text = Convert.ToDouble(dt.Rows[0]["imc"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["imc"]).ToString("00.##");
            txtICE.Text = Convert.ToDouble(dt.Rows[0]["ICE"]) == -1 ? string.Empty : Convert.ToDouble(dt.Rows[0]["ICE"]).ToString("0.##");
            calcularTallaParaEdad();
            calcularIndiceCinturaEstatura();
            calcularSemaforoIMC_ICE(); 

            // For a school child the parents' height inputs are hidden again, even if
            // calcularTallaParaEdad has just shown them for a low height.
            if (niño.niñoEscuela)
            {
                if (new bsnValoracion().verificarEstatusSincronizacionPorEstatus(niño) == 10)
                {
                    inhabilitarMediciones();
                }
                #region ocultaTallaParaFamiliares
                lblTallaMadre.Visibility = System.Windows.Visibility.Hidden;
                lblTallaPadre.Visibility = System.Windows.Visibility.Hidden;
                txtTallaMadre.Visibility = System.Windows.Visibility.Hidden;
                txtTallaPadre.Visibility = System.Windows.Visibility.Hidden;   
                #endregion
            }
            else
            {
                if (new bsnUnidadSalud().verificarEstatusSincronizacionPorEstatusVal(niño) == 10)
                {
                    inhabilitarMediciones();
                }
            }
        }

        /// <summary>
        /// Disables the measurement inputs, the clear button and both save buttons, and enables
        /// Siguiente, so a record with sync status 10 can be viewed and passed through. The
        /// calculation calls mixed in refresh txtIMC, txtICE and the nutritional-state label and
        /// color from the loaded text; disabling a box does not change its text.
        /// </summary>
        private void inhabilitarMediciones()
        {
            dpFecValoracion.IsEnabled = false;
            txtPeso.IsEnabled = false;
            txtTalla.IsEnabled = false;
            txtcc.IsEnabled = false;
            txtTallaParaEdad.IsEnabled = false;
            txtTallaMadre.IsEnabled = false;
            txtTallaPadre.IsEnabled = false;
            txtIMC.IsEnabled = false;
            calcularIMC_Edad();
            txtICE.IsEnabled = false;
            calcularIndiceCinturaEstatura();
            calcularSemaforoEdoNutricional();

            btnLimpiar.IsEnabled = false;
            btnGrabarContinuar.IsEnabled = false;
            btnGrabarSalir.IsEnabled = false;
            btnSiguiente.IsEnabled = true;
        }

        /// <summary>
        /// Maps a stored height-for-age code to its label. "0" gives Talla Baja and "1" gives Talla
        /// Normal. Any other number, non-numeric text or an empty string gives an empty label.
        /// </summary>
        private string calcularTallaParaLaEdad(string v)
        {
            string vClasificacionTalla = string.Empty;
            int num;
            if (int.TryParse(v,out num))
            {
                int vtalla = int.Parse(v);
                if (vtalla == 0) { vClasificacionTalla = "Talla Baja"; }
                else if (vtalla == 1) { vClasificacionTalla = "Talla Normal"; }    
            }  
            return vClasificacionTalla;
        }

        /// <summary>
        /// Returns the four main indicators to a white fill and outline using the shared brocha.
        /// sICE is also hidden here, and calcularIndiceCinturaEstatura keeps it hidden, so the
        /// waist risk appears through txtICE and the combined semaphore. limpiarPantalla reuses
        /// this as its reset.
        /// </summary>
        private void cargaDefectosSemaforos()
        {
            brocha = new System.Windows.Media.SolidColorBrush();
            brocha.Color = System.Windows.Media.Colors.White;

            sTallaEdad.StrokeThickness = 1;
            sTallaEdad.Stroke = brocha;
            sTallaEdad.Fill = brocha;


            sClasificacionEdoNutricional.StrokeThickness = 1;
            sClasificacionEdoNutricional.Stroke = brocha;
            sClasificacionEdoNutricional.Fill = brocha;

            sIMC.StrokeThickness = 1;
            sIMC.Stroke = brocha;
            sIMC.Fill = brocha;

            sICE.StrokeThickness = 1;
            sICE.Stroke = brocha;
            sICE.Fill = brocha;
            sICE.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Counts completed years and leftover months from birth to now. A year is taken off while
        /// this year's birthday is still ahead, and a month is taken off while the day of the month
        /// hasn't arrived; negative months wrap by 12. Example: birthday day 15 of month 3, today
        /// day 10 of month 2 nine calendar years later. Years 9 becomes 8; months 2−3 = −1, day 10
        /// &lt; 15 makes it −2, plus 12 gives 10, so "8 años, 10 mes(es)".
        /// </summary>
        private string calcularAñosConMeses()
        {
            DateTime startDate = niño.fecNacimiento;
            DateTime now = DateTime.Now;
            int years = now.Year - startDate.Year;
            if (now.Month < startDate.Month || (now.Month == startDate.Month && now.Day < startDate.Day))
                years--;

            int months = now.Month - startDate.Month;
            if (now.Day < startDate.Day)
                months--;

            if (months < 0)
                months += 12;

            return years + " años, " + months.ToString() + " mes(es)";
        }



        /// <summary>
        /// Same age arithmetic as calcularAñosConMeses, returned as a total month count in text.
        /// The example there gives 8·12+10 = "106". The chart buttons parse it back to double for
        /// the X axis.
        /// </summary>
        private string calcularAñosConMesesGrafica()
        {
            DateTime startDate = niño.fecNacimiento;
            DateTime now = DateTime.Now;
            int years = now.Year - startDate.Year;
            if (now.Month < startDate.Month || (now.Month == startDate.Month && now.Day < startDate.Day))
                years--;

            int months = now.Month - startDate.Month;
            if (now.Day < startDate.Day)
                months--;

            if (months < 0)
                months += 12;



            return ((years*12 + months)).ToString();
        }

        /// <summary>
        /// True when the text parses as a double under the current culture. The parsed value is
        /// discarded, and callers convert the text again.
        /// </summary>
        private bool tryToParseDouble(string value) {
            double number;
            bool result = Double.TryParse(value, out number);
            if (result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor mContainer = new MessageBoxDortanor();
            mContainer.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation before leaving. If confirmed, this screen is hidden and either the
        /// valuation search window (school child) or the laboratory follow-up window opens. Nothing
        /// captured here is saved on this path.
        /// </summary>
        private void anteriorPagina() {
            MensajePersonalizado.reset();
            MensajePersonalizado messg = MensajePersonalizado.getInstance();
            messg.titulo = "Regresar a la pantalla previa";
            messg.operador.Append(@"Has elegido regresar a la pantalla “Estudio de laboratorio y signos vitales”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            messg.perfil = "Unidad de salud";
            MessageBoxDortanorAccionesCorto mmessg = new MessageBoxDortanorAccionesCorto();
            mmessg.ShowDialog();

            // aceptar is read only after the modal confirmation dialog has closed; cancelling
            // leaves this screen as it was.
            if (messg.aceptar)
            {
                // The screen is hidden, not closed. The next window opens with ShowDialog, so this
                // call blocks until that window closes, and this one stays in memory meanwhile.
                this.Hide();
                if(niño.niñoEscuela){
                resultadoBusquedaValoraciones_UM ventanaREgresar = new resultadoBusquedaValoraciones_UM();
                ventanaREgresar.ShowDialog();
                }else{
                   seguimiento_laboratorio ventanaPrincipal = new seguimiento_laboratorio();
                ventanaPrincipal.ShowDialog();
                }
            }
        }




        /// <summary>
        /// Computes BMI as peso / talla² from the text boxes and writes it back to txtIMC with two
        /// decimals. For example, 30 kg and 1.25 m give 30 / 1.5625 = 19.2, shown as "19.20".
        /// Returns -1 when either box is empty or unparsable, and then txtIMC is left as it was.
        /// </summary>
        private double calcularIMC_Edad() {
            double imc_edad = -1;
            if (!string.IsNullOrEmpty(txtPeso.Text) && !string.IsNullOrEmpty(txtTalla.Text))
            {
                double peso;
                double talla;
                bool resultpeso = Double.TryParse(txtPeso.Text, out peso);
                bool resulttalla = Double.TryParse(txtTalla.Text, out talla);
                if (resultpeso && resulttalla)
                {
                    double var_peso = double.Parse(txtPeso.Text);
                    double var_talla = double.Parse(txtTalla.Text);
                    imc_edad = var_peso / (var_talla * var_talla);
                    txtIMC.Text = imc_edad.ToString("##.00");
                }

            }
            return imc_edad;
        }

        /// <summary>
        /// Opens the short message dialog modally for the message already placed in
        /// MensajePersonalizado.
        /// </summary>
        private void mostrarMessageBoxResultados()
        {          
            MessageBoxDortanorCorto mContainer = new MessageBoxDortanorCorto();
            mContainer.ShowDialog();
        }


        /// <summary>
        /// Computes the waist-to-height index as cc in centimetres over talla converted to
        /// centimetres, and writes it to txtICE. For example, cc 60 and talla 1.25 give 60/125 =
        /// 0.48 and risk 1; cc 70 gives 0.56 and risk 2. An index of exactly 0.50 counts as risk 2.
        /// Returns -1 and leaves txtICE as it was when either input is missing or unparsable. The
        /// brush colors sICE, which stays hidden in both branches.
        /// </summary>
        private int calcularIndiceCinturaEstatura()
        {
            SolidColorBrush brocha = new System.Windows.Media.SolidColorBrush();
            int valorParameG = -1;
            if (!string.IsNullOrEmpty(txtcc.Text) && !string.IsNullOrEmpty(txtTalla.Text))
            {
                double cc;
                double talla;
                bool resultcc = Double.TryParse(txtcc.Text, out cc);
                bool resulttalenEntero = Double.TryParse(txtTalla.Text, out talla);
                if (resultcc && resulttalenEntero)
                {
                    double var_cc = double.Parse(txtcc.Text);
                    double var_talla = double.Parse(txtTalla.Text);
                    double var_ICE = (var_cc / (var_talla * 100 / 1));
                    txtICE.Text = var_ICE.ToString("0.00");
                    if (var_ICE < 0.5)
                    {
                        sICE.Visibility = System.Windows.Visibility.Hidden;
                        brocha.Color = System.Windows.Media.Colors.LimeGreen;
                        sICE.StrokeThickness = 1;
                        sICE.Fill = brocha;
                        valorParameG = 1;
                    }
                    else if (var_ICE >= 0.5)
                    {
                        sICE.Visibility = System.Windows.Visibility.Hidden;
                        brocha.Color = System.Windows.Media.Colors.Red;
                        sICE.StrokeThickness = 1;
                        sICE.Fill = brocha;
                        valorParameG = 2;
                    }

                }

            }

            return valorParameG;
        }


        /// <summary>
        /// Derives the five-level nutritional result used by the messages, the next-appointment
        /// date and the saved result code. It first refreshes txtICE, then reads BMI and ICE back
        /// from the boxes and fetches the BMI reference row for the child's current age and sex.
        /// Returns -1 without recoloring when either box is empty or unparsable. When BMI is zero
        /// or less, it paints sIMC with an uncolored brush and still returns -1.
        /// </summary>
        private int calcularSemaforoIMC_ICE()
        {
            calcularIndiceCinturaEstatura();
            int resultSemaforo = -1;
            SolidColorBrush brocha = new System.Windows.Media.SolidColorBrush();
            if (!string.IsNullOrEmpty(txtIMC.Text) && !string.IsNullOrEmpty(txtICE.Text))
            {
                double imc;
                double ice;
                bool result_imc = Double.TryParse(txtIMC.Text, out imc);
                bool result_ice = Double.TryParse(txtICE.Text, out ice);
                if (result_imc && result_ice)
                {
                    double var_imc = double.Parse(txtIMC.Text);
                    double var_ice = double.Parse(txtICE.Text);

                    DateTime startDate = niño.fecNacimiento;
                    DateTime now = DateTime.Now;
                    int years = now.Year - startDate.Year;
                    if (now.Month < startDate.Month || (now.Month == startDate.Month && now.Day < startDate.Day))
                        years--;

                    int months = now.Month - startDate.Month;
                    if (now.Day < startDate.Day)
                        months--;

                    if (months < 0)
                        months += 12;
                    bsnValoracion bvl = new bsnValoracion();
                    // Rows[0] is read directly, so the lookup has to return a row for each age and
                    // sex this screen can reach.
                    DataTable dtDEST_meses = bvl.obtenerValoresDesviacionEstandar(years, months, niño.cveSexo);
                    double menos_3DE = double.Parse(dtDEST_meses.Rows[0]["menos_3DE"].ToString());
                    double menos_2DE = double.Parse(dtDEST_meses.Rows[0]["menos_2DE"].ToString());
                    double menos_1DE = double.Parse(dtDEST_meses.Rows[0]["menos_1DE"].ToString());
                    double mediana = double.Parse(dtDEST_meses.Rows[0]["mediana"].ToString());
                    double une = double.Parse(dtDEST_meses.Rows[0]["unoDE"].ToString());
                    double dosDE = double.Parse(dtDEST_meses.Rows[0]["dosDE"].ToString());
                    double tresDE = double.Parse(dtDEST_meses.Rows[0]["tresDE"].ToString());
                    if (var_imc > 0) {

                        // Bands are tested from the top down: BMI ≥ dosDE gives 5 (red), ≥ une
                        // gives 4 (orange), ≥ menos_2DE gives 2 or 3 by ICE, and below menos_2DE
                        // gives 1 (blue). Example with menos_2DE 13.5, une 18.0 and dosDE 21.0:
                        // BMI 19.20 gives 4; BMI 16.0 gives 3 with ICE 0.56 and 2 with ICE 0.48.
                        if (var_imc >= dosDE)
                        {
                            brocha.Color = System.Windows.Media.Colors.Red;
                            resultSemaforo = 5;
                        }
                        else if (var_imc >= une && var_imc < dosDE)
                        {
                            brocha.Color = System.Windows.Media.Colors.Orange;
                            resultSemaforo = 4;
                        }
                        else if (var_imc >= menos_2DE && var_imc < une)
                        {
                            //se agrega con ICE
                            if (var_ice > 0.5)
                            {
                                // Within the normal BMI band, ICE above 0.5 is yellow (3) and ICE
                                // of 0.5 or less is green (2), so an ICE of exactly 0.50 counts as
                                // green here.
                                brocha.Color = System.Windows.Media.Colors.Yellow;
                                resultSemaforo = 3;
                            }
                            else if (var_ice <= 0.5)
                            {
                                brocha.Color = System.Windows.Media.Colors.LimeGreen;
                                resultSemaforo = 2;
                            }

                        } 
                        else if (var_imc < menos_2DE)
                        {
                            brocha.Color = System.Windows.Media.Colors.Blue;
                            resultSemaforo = 1;
                        }
                    
                    }
                    // sIMC is recolored whenever both boxes parse, including with the uncolored
                    // brush when BMI is not positive.
                    sIMC.StrokeThickness = 1;
                    sIMC.Fill = brocha;
                }
            }

            return resultSemaforo;
        }

        

        /// <summary>
        /// Computes the four-level BMI-for-age code saved as riesgoIMCparaEdad. It uses the same
        /// reference row as the five-level result but has no waist split: below menos_2DE gives 1,
        /// below une gives 2, below dosDE gives 3, otherwise 4. With the example row above, BMI
        /// 19.20 gives 3 here but 4 on the five-level scale. A BMI of -1 returns -1, though the
        /// table lookup still runs first.
        /// </summary>
        private int calcularSemaforoIMC_Edad(double iMC_Edad)
        {
            DateTime startDate = niño.fecNacimiento;
            DateTime now = DateTime.Now;
            int years = now.Year - startDate.Year;
            if (now.Month < startDate.Month || (now.Month == startDate.Month && now.Day < startDate.Day))
                years--;

            int months = now.Month - startDate.Month;
            if (now.Day < startDate.Day)
                months--;

            if (months < 0)
                months += 12;
            bsnValoracion bvl = new bsnValoracion();
            // Same Rows[0] precondition as in calcularSemaforoIMC_ICE: the lookup must yield a row
            // for the current age and sex.
            DataTable dtDEST_meses = bvl.obtenerValoresDesviacionEstandar(years, months, niño.cveSexo);
            int semaforo = -1;
            double menos_3DE = double.Parse(dtDEST_meses.Rows[0]["menos_3DE"].ToString());
            double menos_2DE = double.Parse(dtDEST_meses.Rows[0]["menos_2DE"].ToString());
            double menos_1DE = double.Parse(dtDEST_meses.Rows[0]["menos_1DE"].ToString());
            double mediana = double.Parse(dtDEST_meses.Rows[0]["mediana"].ToString());
            double une = double.Parse(dtDEST_meses.Rows[0]["unoDE"].ToString());
            double dosDE = double.Parse(dtDEST_meses.Rows[0]["dosDE"].ToString());
            double tresDE = double.Parse(dtDEST_meses.Rows[0]["tresDE"].ToString());
            if (iMC_Edad > 0) {

                if (iMC_Edad < menos_2DE)
                {
                    semaforo = 1;
                }
                else if (iMC_Edad >= menos_2DE && iMC_Edad < une)
                {
                    semaforo = 2;
                }
                else if (iMC_Edad >= une && iMC_Edad < dosDE)
                {
                    semaforo = 3;
                }
                else if (iMC_Edad >= dosDE)
                {
                    semaforo = 4;
                }
            }
            return semaforo;
        }

        /// <summary>
        /// Paints sClasificacionEdoNutricional and sets its label from the five-level result, then
        /// collapses that result to a flag. The flag is 0 for normal weight (2), 1 for results 1,
        /// 3, 4 or 5, and -1 when nothing could be classified. In the -1 case the indicator gets an
        /// uncolored brush and the label keeps its previous text. The call also recolors sIMC and
        /// rewrites txtICE through calcularSemaforoIMC_ICE.
        /// </summary>
        private int calcularSemaforoEdoNutricional()
        {
            int semaforo = -1;
            SolidColorBrush brocha = new System.Windows.Media.SolidColorBrush();
            int result = calcularSemaforoIMC_ICE();
            if (result > 0)
            {
                if (result == 1)
                {
                    brocha.Color = System.Windows.Media.Colors.Blue;
                    txtClasificacionNutricional.Content = "Bajo Peso";
                }

                else if (result == 2)
                {
                    brocha.Color = System.Windows.Media.Colors.LimeGreen;                    
                    txtClasificacionNutricional.Content = "Peso normal";
                }
                else if (result == 3)
                {
                    brocha.Color = System.Windows.Media.Colors.Yellow;
                    txtClasificacionNutricional.Content = "Peso normal y cintura grande";
                }
                else if (result == 4)
                {
                    brocha.Color = System.Windows.Media.Colors.Orange;
                    txtClasificacionNutricional.Content = "Sobrepeso";
                }
                else if (result == 5)
                {
                    brocha.Color = System.Windows.Media.Colors.Red;
                    txtClasificacionNutricional.Content = "Obesidad";
                }
                if (result == 2)
                {
                    semaforo = 0;
                }
                else if (result == 1 || (result >= 3 && result <= 5))
                {
                    semaforo = 1;
                }
            }
            sClasificacionEdoNutricional.StrokeThickness = 1;
            sClasificacionEdoNutricional.Fill = brocha;
            return semaforo;
        }





        /// <summary>
        /// Lets through only the digits 0–9 (ASCII 48–57) and the period (46); any other typed
        /// character is marked handled and never reaches the box. Several periods can still be
        /// typed, which is why txtPeso_LostFocus parses and range-checks again.
        /// </summary>
        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((ascii >= 48 && ascii <= 57) || (ascii == 46)) e.Handled = false; else e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-period filter as for the weight box.
        /// </summary>
        private void txtTalla_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((ascii >= 48 && ascii <= 57) || (ascii == 46)) e.Handled = false; else e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-period filter, for the waist box.
        /// </summary>
        private void txtcc_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((ascii >= 48 && ascii <= 57) || (ascii == 46)) e.Handled = false; else e.Handled = true;
        }
        /// <summary>
        /// Same digit-and-period filter, for the mother's height.
        /// </summary>
        private void txtTallaMadre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((ascii >= 48 && ascii <= 57) || (ascii == 46)) e.Handled = false; else e.Handled = true; 
        }

        /// <summary>
        /// Same digit-and-period filter, for the father's height.
        /// </summary>
        private void txtTallaPadre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if ((ascii >= 48 && ascii <= 57) || (ascii == 46)) e.Handled = false; else e.Handled = true; 
        }




        /// <summary>
        /// Checks the weight when focus leaves. Empty text is allowed. Text that doesn't parse or
        /// lies outside 10–149 kg shows a message, is cleared and gets focus back; 9.5 is rejected
        /// and 149 is accepted. Focus is queued on the dispatcher so it takes effect after the
        /// current focus change completes. BMI and the combined result are then recomputed and
        /// announced when classifiable.
        /// </summary>
        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            // Empties the message singleton so the text appended below starts clean.
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtPeso.Text))
            {
                if (tryToParseDouble(txtPeso.Text))
                {
                    if (Convert.ToDouble(txtPeso.Text) < 10 || Convert.ToDouble(txtPeso.Text) > 149)
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Valor inválido";
                        messg.operador.Append(@"El valor del peso en kilogramos debe estar entre 10 y 149, y se acepta ingresar la información con hasta dos decimales, ej: 45.2 o 45.20. Por favor revisa el valor que ingresaste.");
                        messg.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                        mmessg.ShowDialog();
                        txtPeso.Text = string.Empty;
                        txtPeso.Dispatcher.BeginInvoke(new Action(() => txtPeso.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Valor inválido";
                    messg.operador.Append(@"El valor del peso en kilogramos debe estar entre 10 y 149, y se acepta ingresar la información con hasta dos decimales, ej: 45.2 o 45.20. Por favor revisa el valor que ingresaste.");
                    messg.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                    mmessg.ShowDialog();
                    txtPeso.Text = string.Empty;
                    txtPeso.Dispatcher.BeginInvoke(new Action(() => txtPeso.Focus()));
                }
            }      
            // BMI is computed first so txtIMC holds the new value that the classifier reads.
            // mensaje_imc_ice then classifies again to choose its text.
            calcularIMC_Edad();
            calcularSemaforoIMC_ICE();
            mensaje_imc_ice();
        }




        /// <summary>
        /// Shows the result dialog for the five-level classification, with a follow-up
        /// recommendation. It resets the singleton itself, and opens no dialog when the result is
        /// -1 (BMI or ICE missing or unparsable). The classification call also recolors sIMC.
        /// </summary>
        private void mensaje_imc_ice()
        {
            MensajePersonalizado.reset();
            // ESTRUCTURA SEMAFORO
            // 1 bajo peso
            // 2 peso normal
            // 3 peso normal con cintura grande
            // 4 sobrepeso 
            // 5 obesidad
            int semaforoEdoNutricional = calcularSemaforoIMC_ICE();
            if (semaforoEdoNutricional > 0)
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Resultado de la valoración";
                messg.perfil = "Unidad de salud";
                switch (semaforoEdoNutricional)
                {
                    case 1:
                        {
                            messg.operador.Append(@"El resultado de la valoración muestra que el niño(a) tiene bajo peso. Es recomendable llevar un seguimiento mensual durante los próximos meses. En caso de no ver mejoría se deberá referir con el especialista.");
                            break;
                        }
                    case 2:
                        {
                            messg.operador.Append(@"El resultado de la valoración muestra que el niño(a) tiene un peso normal. Es recomendable llevar un seguimiento al menos una vez al año.");
                            break;
                        }
                    case 3:
                        {
                            messg.operador.Append(@"El resultado de la valoración muestra que el niño(a) tiene un peso normal y cintura grande. Es recomendable llevar un seguimiento al menos una vez al año.");
                            break;
                        }
                    case 4:
                        {
                            messg.operador.Append(@"El resultado de la valoración muestra que el niño(a) tiene sobrepeso. Es recomendable llevar un seguimiento mensual durante los próximos meses. En caso de no ver mejoría se deberá referir con el especialista.");
                            break;
                        }
                    case 5:
                        {
                            messg.operador.Append(@"El resultado de la valoración muestra que el niño(a) tiene obesidad. Es recomendable llevar un seguimiento mensual durante los próximos meses. En caso de no ver mejoría se deberá referir con el especialista.");
                            break;
                        }
                }

                mostrarMessageBoxResultados();
            }
        }




        /// <summary>
        /// Announces the height-for-age result. Code 0 asks for the parents' heights, which
        /// calcularTallaParaEdad has just made visible; code 1 confirms a normal height; -1 shows
        /// nothing. It does not reset MensajePersonalizado, so it relies on the caller's reset.
        /// </summary>
        private void mensaje()
        {
            int TallaEdad = calcularTallaParaEdad();

            if (TallaEdad == 0)
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Talla para la edad";
                messg.operador.Append(@"La estatura del escolar se encuentra por debajo de la esperada para su edad. Es recomendable medir la talla de los padres para que el sistema calcule la talla blanco familiar.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxResultados();
            }
            else if (TallaEdad == 1)
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Talla para la edad";
                messg.operador.Append(@"La estatura del escolar está dentro de límites normales para su edad.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxResultados();
            }
        }


        /// <summary>
        /// Height must be 0.9–1.85 metres: 1.20 passes and 120 typed as centimetres is rejected.
        /// Height-for-age is classified first so the parents' inputs are shown or hidden, then BMI
        /// and the combined semaphore are refreshed. Only the height message is shown here, not the
        /// BMI result.
        /// </summary>
        private void txtTalla_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtTalla.Text))
            {
                if (tryToParseDouble(txtTalla.Text))
                {
                    if (Convert.ToDouble(txtTalla.Text) < 0.9 || Convert.ToDouble(txtTalla.Text) > 1.85)
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Valor inválido";
                        messg.operador.Append(@"El valor de la talla del niño en metros debe estar entre 0.9 y 1.85, y se acepta dos decimales, ej: 1.20. Por favor revisa el valor que ingresaste.");
                        messg.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                        mmessg.ShowDialog();
                        txtTalla.Text = string.Empty;
                        txtTalla.Dispatcher.BeginInvoke(new Action(() => txtTalla.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Valor inválido";
                    messg.operador.Append(@"El valor de la talla del niño en metros debe estar entre 0.9 y 1.85, y se acepta dos decimales, ej: 1.20. Por favor revisa el valor que ingresaste.");
                    messg.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                    mmessg.ShowDialog();
                    txtTalla.Text = string.Empty;
                    txtTalla.Dispatcher.BeginInvoke(new Action(() => txtTalla.Focus()));
                }
            }  
            calcularTallaParaEdad();
            calcularIMC_Edad();
            // SEMAFORO
            calcularSemaforoIMC_ICE();
            mensaje();
        }





        /// <summary>
        /// Classifies height for age against the height reference row for the child's current age
        /// and sex, comparing in centimetres. Example: talla 1.20 becomes 120; with menos_2DE at
        /// 121.3 that is Talla Baja (0, red), otherwise Talla Normal (1, green). A low result
        /// enables and shows the parents' height inputs; a normal one disables and hides them,
        /// leaving any typed values in place. Returns -1 and changes nothing when the height is
        /// empty or unparsable.
        /// </summary>
        private int calcularTallaParaEdad()
        {
            SolidColorBrush brocha = new System.Windows.Media.SolidColorBrush();
            int resultado = -1;
            if (!string.IsNullOrEmpty(txtTalla.Text))
            {
                double talla;
                bool resulttalla_entero = Double.TryParse(txtTalla.Text, out talla);
                if (resulttalla_entero)
                {
                    double var_talla = double.Parse(txtTalla.Text);
                    //convierte la talla de M a C
                    double var_talla_M_C = var_talla * 100 / 1;

                    DateTime startDate = niño.fecNacimiento;
                    DateTime now = DateTime.Now;
                    int years = now.Year - startDate.Year;
                    if (now.Month < startDate.Month || (now.Month == startDate.Month && now.Day < startDate.Day))
                        years--;

                    int months = now.Month - startDate.Month;
                    if (now.Day < startDate.Day)
                        months--;

                    if (months < 0)
                        months += 12;
                    bsnValoracion bvl = new bsnValoracion();
                    // Uses a height-specific lookup, separate from the BMI lookup used by the
                    // nutritional classifiers.
                    DataTable dtDEST_meses = bvl.obtenerValoresDesviacionEstandarTallaParaEdad(years, months, niño.cveSexo);
                    double menos_3DE = double.Parse(dtDEST_meses.Rows[0]["menos_3DE"].ToString());
                    double menos_2DE = double.Parse(dtDEST_meses.Rows[0]["menos_2DE"].ToString());
                    double menos_1DE = double.Parse(dtDEST_meses.Rows[0]["menos_1DE"].ToString());
                    double mediana = double.Parse(dtDEST_meses.Rows[0]["mediana"].ToString());
                    double une = double.Parse(dtDEST_meses.Rows[0]["unoDE"].ToString());
                    double dosDE = double.Parse(dtDEST_meses.Rows[0]["dosDE"].ToString());
                    double tresDE = double.Parse(dtDEST_meses.Rows[0]["tresDE"].ToString());
                    //se manda el valor de la talla en centimetros 
                    if (var_talla_M_C < menos_2DE)
                    {
                        txtTallaParaEdad.Text = "Talla Baja";
                        txtClasificacionGrafica.Content = "Talla Baja";
                        brocha.Color = System.Windows.Media.Colors.Red;
                        resultado = 0;
                        //haz visible las cajas de texto de talla madre y talla padre
                        #region muestraTallaParaFamiliares
                        txtTallaMadre.IsEnabled = true;
                        txtTallaPadre.IsEnabled = true; 
                        lblTallaMadre.Visibility = System.Windows.Visibility.Visible;
                        lblTallaPadre.Visibility = System.Windows.Visibility.Visible;
                        txtTallaMadre.Visibility = System.Windows.Visibility.Visible;
                        txtTallaPadre.Visibility = System.Windows.Visibility.Visible;
                        #endregion
                    }
                    else if (var_talla_M_C >= menos_2DE)
                    {
                        txtTallaParaEdad.Text = "Talla Normal";
                        txtClasificacionGrafica.Content = "Talla Normal";
                        brocha.Color = System.Windows.Media.Colors.LimeGreen;
                        resultado = 1;
                        
                        //haz invisible las cajas de texto de talla madre y talla padre
                        #region ocultaTallaParaFamiliares
                        txtTallaMadre.IsEnabled = false;
                        txtTallaPadre.IsEnabled = false; 
                        lblTallaMadre.Visibility = System.Windows.Visibility.Hidden;
                        lblTallaPadre.Visibility = System.Windows.Visibility.Hidden;
                        txtTallaMadre.Visibility = System.Windows.Visibility.Hidden;
                        txtTallaPadre.Visibility = System.Windows.Visibility.Hidden;
                        #endregion
                    }

                    // The form indicator and the one inside the height chart popup get the same
                    // color.
                    sTallaEdad.StrokeThickness = 1;
                    sTallaEdad.Fill = brocha;
                    sTallaEdadSemaforo.StrokeThickness = 1;
                    sTallaEdadSemaforo.Fill = brocha;

                }
            }

            return resultado;
        }


        /// <summary>
        /// Waist must be 20–150 cm, checked the same way as weight. The combined result is then
        /// recomputed and announced, because ICE depends on both waist and height.
        /// </summary>
        private void txtcc_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtcc.Text))
            {
                if (tryToParseDouble(txtcc.Text))
                {
                    if (Convert.ToDouble(txtcc.Text) < 20 || Convert.ToDouble(txtcc.Text) > 150)
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Valor inválido";
                        messg.operador.Append(@"El valor de la circunferencia de cintura en centímetros debe estar entre 20 y 150, y se acepta ingresar la información con hasta dos decimales, ej: 45.22. Por favor revisa el valor que ingresaste.");
                        messg.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                        mmessg.ShowDialog();
                        txtcc.Text = string.Empty;
                        txtcc.Dispatcher.BeginInvoke(new Action(() => txtcc.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Valor inválido";
                    messg.operador.Append(@"El valor de la circunferencia de cintura en centímetros debe estar entre 20 y 150, y se acepta ingresar la información con hasta dos decimales, ej: 45.22. Por favor revisa el valor que ingresaste.");
                    messg.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                    mmessg.ShowDialog();
                    txtcc.Text = string.Empty;
                    txtcc.Dispatcher.BeginInvoke(new Action(() => txtcc.Focus()));
                }
            }
            //SEMAFORO
            calcularSemaforoIMC_ICE();
            mensaje_imc_ice();
        }

        /// <summary>
        /// Mother's height must be 1.3–2.1 metres. Whatever the outcome, mensajeTallaBlancoFamiliar
        /// runs, but it shows a verdict only once both parents' heights are present and parse, so
        /// the first parent entered produces no result.
        /// </summary>
        private void txtTallaMadre_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtTallaMadre.Text))
            {
                if (tryToParseDouble(txtTallaMadre.Text))
                {
                    if (Convert.ToDouble(txtTallaMadre.Text) < 1.3 || Convert.ToDouble(txtTallaMadre.Text) > 2.1)
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Valor inválido";
                        messg.operador.Append(@"El valor de la talla de la madre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                        messg.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizadoCorto();
                        txtTallaMadre.Text = string.Empty;
                        txtTallaMadre.Dispatcher.BeginInvoke(new Action(() => txtTallaMadre.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Valor inválido";
                    messg.operador.Append(@"El valor de la talla de la madre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                    messg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtTallaMadre.Text = string.Empty;
                    txtTallaMadre.Dispatcher.BeginInvoke(new Action(() => txtTallaMadre.Focus()));
                }

            } 
            mensajeTallaBlancoFamiliar();
        }

        /// <summary>
        /// Same checks as for the mother, applied to the father's height, with the same 1.3–2.1
        /// metre range and the same follow-up.
        /// </summary>
        private void txtTallaPadre_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtTallaPadre.Text))
            {
                if (tryToParseDouble(txtTallaPadre.Text))
                {
                    if (Convert.ToDouble(txtTallaPadre.Text) < 1.3 || Convert.ToDouble(txtTallaPadre.Text) > 2.1)
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Valor inválido";
                        messg.operador.Append(@"El valor de la talla del padre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                        messg.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizadoCorto();
                        txtTallaPadre.Text = string.Empty;
                        txtTallaPadre.Dispatcher.BeginInvoke(new Action(() => txtTallaPadre.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Valor inválido";
                    messg.operador.Append(@"El valor de la talla del padre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                    messg.perfil = "Unidad de salud";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtTallaPadre.Text = string.Empty;
                    txtTallaPadre.Dispatcher.BeginInvoke(new Action(() => txtTallaPadre.Focus()));
                }

            } 
            mensajeTallaBlancoFamiliar();
        }

        /// <summary>
        /// Shows the family target height verdict: 1 says the child's height fits it, 2 recommends
        /// referral, and -1 shows nothing. Each branch resets the singleton itself, so text left by
        /// the lost-focus validation is not mixed in.
        /// </summary>
        private void mensajeTallaBlancoFamiliar()
        {
            // Clasificacion talla blanco familiar
            // mandar llamar esta funcion pues necesita la evaluacion del 
            // metodo calcular_Tall_Blanco_Familiar() de tal manera que la 
            // ultima evaluacion es esta
            int resultTallaBlancoFam = Evaluar_Talla_Blanco_Familiar();
            if (resultTallaBlancoFam == 1)
            {
                MensajePersonalizado.reset();
                MensajePersonalizado messg = MensajePersonalizado.getInstance();

                messg.titulo = "Evaluación de la Talla Blanco Familiar";
                messg.operador.Append(@"La talla del niño(a) está acorde a la talla blanco familiar. Es recomendable llevar un seguimiento en la unidad.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxResultados();
            }
            else if (resultTallaBlancoFam == 2)
            {
                MensajePersonalizado.reset();
                MensajePersonalizado messg = MensajePersonalizado.getInstance();

                messg.titulo = "Evaluación de la Talla Blanco Familiar";
                messg.operador.Append(@"La talla del niño(a) está por debajo a la talla blanco familiar. Es recomendable referirlo con el especialista.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxResultados();
            }
        }

        /// <summary>
        /// Computes the family target height in centimetres: the mean of both parents' heights,
        /// minus 6.5 when cveSexo is 1 and plus 6.5 when it is 0. Example: mother 1.60 and father
        /// 1.72 give (160+172)/2 = 166, so 159.5 or 172.5. Returns -1 when either box is empty or
        /// unparsable, or when cveSexo has another value.
        /// </summary>
        private double calcular_Tall_Blanco_Familiar()
        {
            double Var_Blanco_Familiar = -1;
            if (!string.IsNullOrEmpty(txtTallaMadre.Text) && !string.IsNullOrEmpty(txtTallaPadre.Text))
            {
                double talMadre;
                double talPadre;
                bool result_talMadre = Double.TryParse(txtTallaMadre.Text, out talMadre);
                bool result_talPadre = Double.TryParse(txtTallaPadre.Text, out talPadre);
                if (result_talMadre && result_talPadre)
                {
                    double var_talla_madre = double.Parse(txtTallaMadre.Text);
                    double var_talla_madre_cent = var_talla_madre * 100 / 1;

                    double var_talla_padre = double.Parse(txtTallaPadre.Text);
                    double var_talla_padre_cent = var_talla_padre * 100 / 1;
                    if (niño.cveSexo == 1)
                    {
                        Var_Blanco_Familiar = ((var_talla_padre_cent + var_talla_madre_cent) / 2) - 6.5;
                    }
                    else if (niño.cveSexo == 0)
                    {
                        Var_Blanco_Familiar = ((var_talla_padre_cent + var_talla_madre_cent) / 2) + 6.5;
                    }
                }
            }
            return Var_Blanco_Familiar;
        }

        /// <summary>
        /// Compares the family target height, not the child's measured height, with the height
        /// reference row for 18 years 0 months and the child's sex. At or below menos_2DE gives 2,
        /// above it gives 1. A target of -1 returns -1 without the lookup.
        /// </summary>
        private int Evaluar_Talla_Blanco_Familiar()
        {
            // el resultado de la evaluación recibe un valor
            // 1 si la talla del niño(a) es acorde a la talla blanco familiar.
            // 2 si la  talla del niño(a) es por debajo a la talla blanco familiar.
            // en cualquier otro caso recibe un -1; 
            int result = -1;
            double la_Talla_Blanco_Fam = calcular_Tall_Blanco_Familiar();
            if (la_Talla_Blanco_Fam > 0)
            {

                bsnValoracion bvl = new bsnValoracion();
                DataTable dtDEST_meses = bvl.obtenerValoresDesviacionEstandarTallaParaEdad(18, 0, niño.cveSexo);
                double menos_3DE = double.Parse(dtDEST_meses.Rows[0]["menos_3DE"].ToString());
                double menos_2DE = double.Parse(dtDEST_meses.Rows[0]["menos_2DE"].ToString());
                double menos_1DE = double.Parse(dtDEST_meses.Rows[0]["menos_1DE"].ToString());
                double mediana = double.Parse(dtDEST_meses.Rows[0]["mediana"].ToString());
                double une = double.Parse(dtDEST_meses.Rows[0]["unoDE"].ToString());
                double dosDE = double.Parse(dtDEST_meses.Rows[0]["dosDE"].ToString());
                double tresDE = double.Parse(dtDEST_meses.Rows[0]["tresDE"].ToString());

                // se evalúa la talla blanco familiar de acuerdo con la Desviación Estandar
                if (la_Talla_Blanco_Fam <= menos_2DE)
                {
                    result = 2;

                }
                else if (la_Talla_Blanco_Fam > menos_2DE)
                {
                    result = 1;
                }
                
    
            }
            return result;
        
        }

        #region "VENTANA DE EMERGENCIA și MENSAJES"
        /// <summary>
        /// Opens the accept/cancel dialog modally; callers read aceptar once it closes.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mContainer = new MessageBoxDortanorAcciones();
            mContainer.ShowDialog();
        }
        #endregion
        /// <summary>
        /// The window handle exists only once the window has loaded, so the Close command is
        /// removed from the system menu here rather than in the constructor. The calendar is then
        /// limited to the last 15 days up to today. That limit affects only what the calendar
        /// shows; typed dates are checked in dpFecValoracion_LostFocus.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0x0);

            dpFecValoracion.Focus();
            dpFecValoracion.DisplayDateEnd = DateTime.Now;
            dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            // Leaves through the confirmation in anteriorPagina.
            anteriorPagina();
        }

        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            // Moves on without saving anything.
            siguientePagina();
        }

        /// <summary>
        /// Asks for confirmation with the accept/cancel dialog, and clears the form only when
        /// aceptar is set after the dialog closes.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado messg = MensajePersonalizado.getInstance();
            messg.titulo = "Limpiar Pantalla";
            messg.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            messg.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (messg.aceptar)
            {
               limpiarPantalla();
            }
        }

        /// <summary>
        /// Empties the measurement and result fields and whitens the indicators. The date is
        /// cleared only when fromDX is false and the picker is still enabled, so a loaded or locked
        /// date stays. The parents' height boxes are emptied but keep their current visibility.
        /// </summary>
        public void limpiarPantalla()
        {
            if (!niño.fromDX)
            {
                dpFecValoracion.Text = dpFecValoracion.IsEnabled ? string.Empty : dpFecValoracion.Text;
            }
            txtPeso.Text = string.Empty;
            txtTalla.Text = string.Empty;
            txtcc.Text = string.Empty;
            txtTallaMadre.Text = string.Empty;
            txtTallaPadre.Text = string.Empty;
            txtTallaParaEdad.Text = string.Empty;
            txtIMC.Text = string.Empty;
            txtICE.Text = string.Empty;
            txtClasificacionNutricional.Content = string.Empty;
            cargaDefectosSemaforos();
        }

        /// <summary>
        /// After confirmation, the screen is hidden and the valuation search window opens modally;
        /// nothing captured here is saved.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado messg = MensajePersonalizado.getInstance();
            messg.titulo = "Cerrar Pantalla";
            messg.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            messg.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (messg.aceptar)
            {
                this.Hide();
                resultadoBusquedaValoraciones_UM ventanaPrincipal = new resultadoBusquedaValoraciones_UM();
                ventanaPrincipal.ShowDialog();
            }
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Saves and stays on this screen (tipo 2).
            grabar(2);
        }

        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            // Saves and, if the save gets through, continues to the next screen (tipo 1).
            grabar(1);
        }

        /// <summary>
        /// Saves the first part of the valuation. It checks required fields, copies the form into
        /// niño.objValoracion, updates or inserts through bsnUnidadSalud, then records the child's
        /// result. A failed field check returns after its own message. A failed insert shows an
        /// error and returns before the result is written. tipo 1 then moves to the next screen;
        /// other values stay here.
        /// </summary>
        private void grabar(int tipo)
        {
            MensajePersonalizado.reset();
            if (validaCamposRegistro())
            {
                llenaObjetoValoracion();
                if (new bsnUnidadSalud().existeDatosValoracion(niño))
                {
                    // For an existing record, the sync status becomes 1 when
                    // verificarEstatusSincronizacionVal returns empty text and 3 otherwise.
                    // fecCaptura is assigned only on the insert path.
                    niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnUnidadSalud().verificarEstatusSincronizacionVal(niño)) ? 1 : 3;

                    new bsnUnidadSalud().actualizarPrimerParteValoracion(niño);
                }
                else
                {
                    niño.objValoracion.cveEstatusSync = 1;
                    // Round-tripping the current time through "dd/MM/yyyy HH:mm:ss" drops
                    // fractions of a second. Both directions use the current culture's separators,
                    // so the parse matches the text just produced.
                    niño.objValoracion.fecCaptura = DateTime.ParseExact(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    if (new bsnUnidadSalud().grabarPrimerParteValoracion(niño))
                    {
                        // These flags mark the first part as stored and the valuation as new;
                        // dpFecValoracion_LostFocus reads them to decide whether the 15-day limit
                        // applies.
                        niño.existePrimerParteValoracion = true;
                        niño.nuevaValoracion = true;
                    }
                    else
                    {
                        MensajePersonalizado.reset();
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Error al grabar";
                        messg.operador.Append("No fue posible grabar la valoración. Por favor intenta nuevamente.");
                        messg.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizadoCorto();
                        return;
                    }
                }

                // The child's result is saved once the assessment is stored.
                grabarResultadoNiño();

                if (tipo == 1)
                {
                    siguientePagina();
                }
            }
        }

        /// <summary>
        /// Inserts the child's result when none exists yet, and otherwise updates it, so a second
        /// save goes through the update path.
        /// </summary>
        private void grabarResultadoNiño()
        {
            if (!new bsnUnidadSalud().existeResultadoParaNiño(niño))
            {
                new bsnUnidadSalud().grabarResultadoNiño(niño);
            }
            else
            {
                new bsnUnidadSalud().actualizarResultadoNiño(niño);
            }
        }

        /// <summary>
        /// Hides this screen and opens the visual acuity follow-up modally; this method returns
        /// only when that window closes.
        /// </summary>
        private void siguientePagina()
        {
            this.Hide();

            valoracion_agudeza_visual_seguimiento vas = new valoracion_agudeza_visual_seguimiento();
            vas.ShowDialog();

        }


        /// <summary>
        /// Fills niño.objValoracion from the form. peso, talla and cc are converted without checks,
        /// so validaCamposRegistro must have passed first. Derived codes are recomputed here, which
        /// also repaints indicators and rewrites txtIMC and txtICE. Stored codes: BtallaParaEdad
        /// 0/1, riesgoIMCparaEdad 1–4, riesgoICE 1/2, BclasifEdoNutricional 0/1 and
        /// cveResultadoValoracion 1–5, each -1 when not computable. Missing parents' heights are
        /// stored as -1.
        /// </summary>
        private void llenaObjetoValoracion()
        {
            Valoracion val = niño.objValoracion;
            // ADD HOY O FECHA SELECCIONADA EN SU CAPTURA Y LA HORA Y LOS MINUTOS EXACTOS
            DateTime fecValoracion = DateTime.Parse(dpFecValoracion.Text);
            // The current hour, minute and millisecond are added to the chosen day, but seconds
            // are not. A day picked at 14:37:12.250 becomes that day at 14:37:00.250.
            fecValoracion = fecValoracion.AddHours(DateTime.Now.Hour);
            fecValoracion = fecValoracion.AddMinutes(DateTime.Now.Minute);
            val.fecValoracion = fecValoracion.AddMilliseconds(DateTime.Now.Millisecond);
            niño.objValoracion.peso = Convert.ToDouble(txtPeso.Text);
            niño.objValoracion.talla = Convert.ToDouble(txtTalla.Text);
            niño.objValoracion.cc = Convert.ToDouble(txtcc.Text);
             niño.objValoracion.BtallaParaEdad = calcularTallaParaEdad();
            niño.objValoracion.tallaMadre = string.IsNullOrEmpty(txtTallaMadre.Text) ? -1 : Convert.ToDouble(txtTallaMadre.Text);  
            niño.objValoracion.tallaPadre = string.IsNullOrEmpty(txtTallaPadre.Text) ? -1 : Convert.ToDouble(txtTallaPadre.Text);
            double tallaBlancoFam = calcular_Tall_Blanco_Familiar();     
            // Target height is stored in metres like the other heights, so 159.5 cm becomes 1.595;
            // -1 stays -1.
            niño.objValoracion.tallaBlancoFam = tallaBlancoFam > 0 ? tallaBlancoFam / 100 : -1;
            niño.objValoracion.tallaEvalBlancoFam = Evaluar_Talla_Blanco_Familiar();
            niño.objValoracion.imc = string.IsNullOrEmpty(txtIMC.Text) ? -1 : Convert.ToDouble(txtIMC.Text);
            niño.objValoracion.riesgoIMCparaEdad = calcularSemaforoIMC_Edad(calcularIMC_Edad());
            niño.objValoracion.ICE = string.IsNullOrEmpty(txtICE.Text) ? -1 : Convert.ToDouble(txtICE.Text);
            niño.objValoracion.riesgoICE = calcularIndiceCinturaEstatura();
            niño.objValoracion.BclasifEdoNutricional = calcularSemaforoEdoNutricional();
            niño.objValoracion.cveOperador = esc.cveOperador;
            niño.objValoracion.cveResultadoValoracion = calcularSemaforoIMC_ICE();
            // The next appointment follows from the five-level result stored on the line above.
            niño.objValoracion.fecProximaCita = obtieneFechaProximaCita(niño.objValoracion.cveResultadoValoracion, niño.objValoracion.fecValoracion);
            /*
             fecha de valoración:
Prox vval: segun el semaforo = 
          si es 1 (bajo peso mes)
          si es 2 (peso normal 1 año)
          si es 3 peso normal y cintura grande (1 año) 
          si es 4 (sobrepeso 1 mes)
          si es 5 (obesidad 1 mes)   
             */
        }


        /// <summary>
        /// Sets the next appointment one month after the valuation for results 1, 4 and 5, and one
        /// year after for 2 and 3. AddMonths keeps the day or falls back to the month's last day,
        /// so the 31st plus one month can land on the 30th. Any other code, including -1, returns
        /// the default DateTime, its minimum value.
        /// </summary>
        private DateTime obtieneFechaProximaCita(int cveResultadoValoracion, DateTime fechaValoracion)
        {
            DateTime proximaFecha;
            proximaFecha = new DateTime();
            switch (cveResultadoValoracion)
            {
                case 1:
                    proximaFecha = fechaValoracion.AddMonths(1);
                    break;
                case 2:
                    proximaFecha = fechaValoracion.AddYears(1);
                    break;
                case 3:
                    proximaFecha = fechaValoracion.AddYears(1);
                    break;
                case 4:
                    proximaFecha = fechaValoracion.AddMonths(1);
                    break;
                case 5:
                    proximaFecha = fechaValoracion.AddMonths(1);
                    break;
                default:
                    break;
            }
            return proximaFecha;
        }

        /// <summary>
        /// Checks, in screen order, that the date, weight, height and waist are present. The first
        /// empty one gets a message and focus, and the method returns false at once, so one message
        /// shows per attempt. Ranges are not rechecked here: the lost-focus handlers empty
        /// out-of-range values, which then fail this presence check.
        /// </summary>
        private bool validaCamposRegistro()
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(dpFecValoracion.Text))
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Campo requerido";
                messg.operador.Append(@"El campo “Fecha de valoración nutricional” es obligatorio. Por favor ingrésalo.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecValoracion.Focus();
                return false;
            }

            else if (string.IsNullOrEmpty(txtPeso.Text))
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Campo requerido";
                messg.operador.Append(@"El campo “Peso” es obligatorio. Por favor ingrésalo.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtPeso.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtTalla.Text))
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Campo requerido";
                messg.operador.Append(@"El campo “Estatura” es obligatorio. Por favor ingresa la estatura en metros, ej: 1.65");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtTalla.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtcc.Text))
            {
                MensajePersonalizado messg = MensajePersonalizado.getInstance();
                messg.titulo = "Campo requerido";
                messg.operador.Append(@"El campo “Circunferencia de cintura” es obligatorio. Por favor ingrésalo.");
                messg.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoCorto();
                txtcc.Focus();
                return false;
            }
            else
            {
                return true;
            }
        }

        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto mContainer = new MessageBoxDortanorCorto();
            mContainer.ShowDialog();
        }

        /// <summary>
        /// Validates the date in steps. It must parse, must not fall before the fixed lower bound
        /// passed to the date utility, and must not be after today. While the valuation is new
        /// (first part not stored yet, or nuevaValoracion set), it must also be no older than 15
        /// days. Each failure shows its own message, clears the picker and queues focus back. An
        /// empty picker passes here and is caught by validaCamposRegistro on save.
        /// </summary>
        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(dpFecValoracion.Text))
                {
                    if (!utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, "01/01/1900"))
                    {
                        if (!utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.ToString("dd/MM/yyyy")))
                        {
                            //agregar validacion -15 dias solo si es una consulta inicial
                            if (!niño.existePrimerParteValoracion || niño.nuevaValoracion)
                            {
                                // The cut-off is today minus 15 days, formatted as day/month/year
                                // text like the picker value it is compared with.
                                if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA", dpFecValoracion.Text, DateTime.Now.AddDays(-15).ToString("dd/MM/yyyy")))
                                {
                                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                                    messg.titulo = "Fecha inválida";
                                    messg.operador.Append(@"La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    messg.perfil = "Unidad de salud";
                                    MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                                    mmessg.ShowDialog();
                                    dpFecValoracion.Text = string.Empty;
                                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                                }
                            }
                        }
                        else
                        {
                            MensajePersonalizado messg = MensajePersonalizado.getInstance();
                            messg.titulo = "Fecha inválida";
                            messg.operador.Append(@"Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            messg.perfil = "Unidad de salud";
                            MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                            mmessg.ShowDialog();
                            dpFecValoracion.Text = string.Empty;
                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                        }
                    }
                    else
                    {
                        MensajePersonalizado messg = MensajePersonalizado.getInstance();
                        messg.titulo = "Fecha inválida";
                        messg.operador.Append(@"Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        messg.perfil = "Unidad de salud";
                        MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                        mmessg.ShowDialog();
                        dpFecValoracion.Text = string.Empty;
                        dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado messg = MensajePersonalizado.getInstance();
                    messg.titulo = "Fecha inválida";
                    messg.operador.Append(@"La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    messg.perfil = "Unidad de salud";
                    MessageBoxDortanorCorto mmessg = new MessageBoxDortanorCorto();
                    mmessg.ShowDialog();
                    dpFecValoracion.Text = string.Empty;
                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                }
            }
        }

        /// <summary>
        /// True when DateTime.Parse accepts the text under the current culture; any exception,
        /// including a format error, becomes false.
        /// </summary>
        private bool esFechaValida(string fecha) {
            try {
                DateTime.Parse(fecha);
                return true;
            }catch(Exception){                
                return false;
            }
        }

        /// <summary>
        /// Opens the BMI-for-age popup only when a BMI can be computed and the age in months is
        /// above zero. Old series are removed first so repeated clicks do not stack series. It also
        /// refreshes the nutritional-state indicator. Age runs from the birth date to today.
        /// </summary>
        private void btnVerGrafica_Click(object sender, RoutedEventArgs e)
        {
            grafica_talla_para_la_edad.Series.Clear();
            string años_meses = calcularAñosConMesesGrafica();
            double edad = double.Parse(años_meses);
            double IMC_Edad = calcularIMC_Edad();
            if (IMC_Edad > 0 && edad > 0)
            {
                cargaGraficaIMC_para_la_edad(IMC_Edad, edad);
                calcularSemaforoEdoNutricional();
                popupIMC_para_la_edad.IsOpen = true;
            }
        }


        /// <summary>
        /// Date typing filter: only the characters from '/' through '9' (ASCII 47–57), that is the
        /// slash and the digits.
        /// </summary>
        private void dpFecValoracion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int ascii = Convert.ToInt32(Convert.ToChar(e.Text));

            if((ascii >=47 && ascii <= 57)) e.Handled = false; else e.Handled = true;
        }

        private void btnCerrarPopup_Click(object sender, RoutedEventArgs e)
        {
            popupIMC_para_la_edad.IsOpen = false;
        }



        /// <summary>
        /// Opens the height-for-age popup only when a height is present and it and the age in
        /// months are above zero. Old series are cleared first, and calcularTallaParaEdad recolors
        /// the popup's indicator.
        /// </summary>
        private void btnVerGraficaTallaEdad_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtTalla.Text)) 
            {
                grafica_talla_para_la_edad_.Series.Clear();
                string años_meses = calcularAñosConMesesGrafica();
                double edad = double.Parse(años_meses);
                double talla = double.Parse(txtTalla.Text);

                if (talla > 0 && edad > 0)
                {
                    cargar_grafica_talla_para_la_edad( talla, edad);
                    calcularTallaParaEdad();
                    popupIMC_para_la_edad_.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Builds the height-for-age popup. Each stored valuation, from both queries, becomes one
        /// single-point line series titled with its valuation date, and the height being captured
        /// is added last. Heights are plotted in centimetres against age in months at each
        /// valuation. The background image is picked by cveSexo 0 or 1; any other value leaves the
        /// brush without an image. tallGrafica holds the last plotted height.
        /// </summary>
        private void cargar_grafica_talla_para_la_edad(double talla, double edad)
        {
            double tallGrafica = 0;
            lbledadgraficaUser_.Content = calcularAñosConMeses();
            // The label shows the captured height in centimetres, so 1.35 m appears as 135.
            lblIMCedadgrafica_.Content = (talla * 100).ToString();
            grafica_talla_para_la_edad_.LegendTitle = new TextBlock { Text = "Fecha \r de valoración", Foreground = System.Windows.Media.Brushes.Black, FontSize = 12 };
            var brush = new ImageBrush();
            if (niño.cveSexo == 0)
            {
                brush.ImageSource = new BitmapImage(new Uri(@"C:\DORTANOR_ESCOLARv1.0\DORTANORLogoMail\grafica_estatura_ninos.png", UriKind.Absolute));
            }
            else if (niño.cveSexo == 1)
            {
                brush.ImageSource = new BitmapImage(new Uri(@"C:\DORTANOR_ESCOLARv1.0\DORTANORLogoMail\grafica_estatura_ninas.png", UriKind.Absolute));
            }
            grafica_talla_para_la_edad_.Background = brush;

            viewModel = new MyViewModel2();
            // A new view model replaces the DataContext on each build, dropping points collected
            // on a previous opening.
            this.DataContext = viewModel;

            DataTable dthistorico;
            // Historical rows come from the business layer without passing the child; each row
            // must carry talla, fecNacimiento and fecValoracion.
            dthistorico = new bsnUnidadSalud().obtenerDatosHistoricosEscuela();
            if (dthistorico != null && dthistorico.Rows.Count > 0)
            {
                foreach (DataRow dr in dthistorico.Rows)
                {
                    double tallacent;
                    double tallaMtsen;
                    tallaMtsen = double.Parse(dr["talla"].ToString()) * 100; //convierte metros a centimetros
                    tallGrafica = tallaMtsen;
                    DateTime fechanacimientousuario = DateTime.Parse(dr["fecNacimiento"].ToString());
                    DateTime fecvaloracion = DateTime.Parse(dr["fecValoracion"].ToString());
                    // Age at that valuation, using the same year-and-month arithmetic as
                    // calcularAñosConMeses but ending at fecValoracion; 8 years 10 months becomes
                    // X = 106.
                    int años = fecvaloracion.Year - fechanacimientousuario.Year;
                    if (fecvaloracion.Month < fechanacimientousuario.Month || (fecvaloracion.Month == fechanacimientousuario.Month && fecvaloracion.Day < fechanacimientousuario.Day))
                        años--;
                    int meses = fecvaloracion.Month - fechanacimientousuario.Month;
                    if (fecvaloracion.Day < fechanacimientousuario.Day)
                        meses--;

                    if (meses < 0)
                        meses += 12;

                    tallacent = años * 12 + meses; //la edad se manda en meses

                    // SINTAXIS PARA LINEA QUEBRADA
                    PointCollection points02 = new PointCollection();
                    // With one point per series, each valuation appears as its own marker and
                    // legend entry and is not joined to the others.
                    points02.Add(new Point { X = tallacent, Y = tallaMtsen });
                    LineSeries dataSeries = new LineSeries
                    {
                        DependentValuePath = "Y",
                        IndependentValuePath = "X",
                        ItemsSource = points02,
                        Title = fecvaloracion.ToString("dd/MM/yyyy"),  // mostrar x fecha de valoracion
                        Foreground = System.Windows.Media.Brushes.Black,
                    };

                    grafica_talla_para_la_edad_.Series.Add(dataSeries);
                    viewModel.MyList.Add(points02);


                }
            }

            DataTable dtlastrecord;
            // Rows from this second query are plotted the same way, and the last row read sets
            // tallGrafica.
            dtlastrecord = new bsnUnidadSalud().obtenerDatosUM_talla();
            if (dtlastrecord != null && dtlastrecord.Rows.Count > 0)
            {
                foreach (DataRow dr in dtlastrecord.Rows)
                {
                    double tallacent;
                    double tallaMtsen;
                    tallaMtsen = double.Parse(dr["talla"].ToString()) * 100; //convierte metros a centimetros
                    tallGrafica = tallaMtsen;                    // mandar la grafica en centimetros
                    DateTime fechanacimientousuario = DateTime.Parse(dr["fecNacimiento"].ToString());
                    DateTime fecvaloracion = DateTime.Parse(dr["fecValoracion"].ToString());
                    int años = fecvaloracion.Year - fechanacimientousuario.Year;
                    if (fecvaloracion.Month < fechanacimientousuario.Month || (fecvaloracion.Month == fechanacimientousuario.Month && fecvaloracion.Day < fechanacimientousuario.Day))
                        años--;
                    int meses = fecvaloracion.Month - fechanacimientousuario.Month;
                    if (fecvaloracion.Day < fechanacimientousuario.Day)
                        meses--;

                    if (meses < 0)
                        meses += 12;

                    tallacent = años * 12 + meses;


                    PointCollection points03 = new PointCollection();
                    points03.Add(new Point { X = tallacent, Y = tallaMtsen });


                    LineSeries dataSeries = new LineSeries
                    {
                        DependentValuePath = "Y",
                        IndependentValuePath = "X",
                        ItemsSource = points03,
                        Title = fecvaloracion.ToString("dd/MM/yyyy"),  // mostrar x fecha de valoracion
                        Foreground = System.Windows.Media.Brushes.Black,
                    };

                    grafica_talla_para_la_edad_.Series.Add(dataSeries);
                    viewModel.MyList.Add(points03);



                }
            }

            // las mediciones historicas mas lo que se captura
            if (!niño.consulta_grafica)
            {
                // When consulta_grafica is false, the captured height is plotted unless it equals
                // the last plotted one. Example: a last record of 1.32 m (132) and a current 1.35
                // m add a point at 135, titled with the picker's date. With no stored rows
                // tallGrafica is still 0, so the current height is plotted.
                if (tallGrafica != (talla * 100))
                { // muestra lo nuevo cuando la talla del ultimo punto es diferente al actual
                    PointCollection points01 = new PointCollection();
                    points01.Add(new Point { X = edad, Y = talla * 100 });
                    LineSeries dataSeries = new LineSeries
                    {
                        DependentValuePath = "Y",
                        IndependentValuePath = "X",
                        ItemsSource = points01,
                        Title = dpFecValoracion.Text,
                        Foreground = System.Windows.Media.Brushes.Black,
                    };
                    grafica_talla_para_la_edad_.Series.Add(dataSeries);
                    viewModel.MyList.Add(points01);
                }
            }
        }

        private void btnCerrarPopup__Click(object sender, RoutedEventArgs e)
        {
            // Closes the height popup; its series stay until the next build clears them.
            popupIMC_para_la_edad_.IsOpen = false;
        }

    }
}
