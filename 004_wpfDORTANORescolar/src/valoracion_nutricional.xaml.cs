/*
 * Code-behind for a WPF window that captures a child's nutritional measurements (date, peso,
 * talla, cc and, optionally, the parents' heights), derives IMC, ICE and height-for-age
 * classifications from them, and stores the result through bsnValoracion. State is shared through
 * singletons: Escuela supplies the operator and school labels, Niño carries the child, the
 * assessment being built and navigation flags such as fromDX, and MensajePersonalizado holds the
 * text that each custom message box shows. The peso, talla and cc LostFocus handlers validate
 * their field, clear and refocus it on bad input, then re-run the calculators, which recolour the
 * semáforo shapes and rewrite derived text boxes as side effects. Reference cut-offs come from
 * tables queried by the child's age in years and months and by cveSexo. Saving checks required
 * fields, builds a Valoracion, inserts or updates it, then hides this window and opens the next or
 * previous screen modally.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para valoracion_nutricional.xaml
    /// </summary>
    public partial class valoracion_nutricional : Window
    {
        /// <summary>
        /// Win32 system-menu command identifier for Close, passed to DeleteMenu in Window_Loaded so
        /// the window's system menu loses its Close entry.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Imported from user32 to get the window's system-menu handle; Window_Loaded passes false
        /// for revert so the current menu is returned for editing instead of being reset.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// Removes one item from a system menu; Window_Loaded passes flags 0, so position is read
        /// as a command identifier (SC_CLOSE) rather than as an index.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        //Declaracion de brocha que utilizaremos en los marcos de los semaforos
        private SolidColorBrush brocha;
        /// <summary>
        /// Shared session singleton; this window only reads it, for the operator name, school,
        /// jurisdiction, profile flags and cveOperador.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Shared singleton for the current child and the assessment in progress; this window reads
        /// its identity, birth date, cveSexo and flow flags, and writes objValoracion,
        /// cveValoracion and existePrimerParteValoracion, which the save calls and later screens
        /// then receive.
        /// </summary>
        Niño niño = Niño.getInstance();

        public valoracion_nutricional()
        {
            InitializeComponent();
            // In this code only inhabilitarMediciones enables Siguiente; otherwise the way forward
            // is btnGrabarContinuar, which saves before moving on.
            btnSiguiente.IsEnabled = false;
            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;

            // The focus request is queued on the dispatcher so it runs after construction and
            // layout, when the date picker can actually take keyboard focus.
            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
            // The default date is written as dd/MM/yyyy text; the later DateTime.Parse calls on
            // this text use the current culture, so that culture must read day-first dates.
            dpFecValoracion.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // The parent-height inputs start hidden; calcularTallaParaEdad later changes only
            // their IsEnabled and keeps them hidden in both of its outcomes.
            lblTallaMadre.Visibility = Visibility.Hidden;
            lblTallaPadre.Visibility = Visibility.Hidden;
            txtTallaMadre.Visibility = Visibility.Hidden;
            txtTallaPadre.Visibility = Visibility.Hidden;


            lblNombre_jurisdiccion.Content = esc.jurisdiccion;
            // esDocente is checked first, so with both flags true the label shows "Docente"; with
            // neither flag set the label keeps whatever content the XAML gave it.
            if (esc.esDocente == true)
            {
                lblPerfil.Content = "Docente";
            }
            else if (esc.esMedico == true)
            {
                lblPerfil.Content = "Brigadista/Capturista";
            }

            lblNiño.Content = (niño.nombre + " " + niño.aPaterno + " " + niño.aMaterno);
            // The age label is computed once here from fecNacimiento and the current clock; it is
            // not refreshed while the window stays open.
            lblEdad.Content = calcularAñosConMeses();

            // Lights must be reset to white before cargaDatosValoracionNutricional may recolour
            // them from stored data.
            cargaDefectosSemaforos();

            // Stored data is loaded only when the child has a cveNino and a positive
            // cveValoracion: an existing assessment (nuevaValoracion false) is reopened, and a new
            // one started from the diagnosis flow (fromDX) is prefilled from the same query. A new
            // assessment outside that flow starts blank.
            if (!String.IsNullOrEmpty(niño.cveNino))
            {
                if (niño.cveValoracion > 0)
                {
                    if (!niño.nuevaValoracion)
                    {
                        DataTable _dtDatosValoracionNiño = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                        // A null or empty result leaves the form with its defaults, and no error
                        // is shown.
                        if (_dtDatosValoracionNiño != null && _dtDatosValoracionNiño.Rows.Count > 0)
                        {
                            cargaDatosValoracionNutricional(_dtDatosValoracionNiño);
                        }
                    }
                    else
                    {
                        if (niño.fromDX == true)
                        {
                            DataTable _dtDatosValoracionNiño_DX = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                            if (_dtDatosValoracionNiño_DX != null && _dtDatosValoracionNiño_DX.Rows.Count > 0)
                            {
                                cargaDatosValoracionNutricional(_dtDatosValoracionNiño_DX);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the scatter chart shown in the popup: X is age in months from 24 to 240 with a
        /// tick every 12, Y runs from 8 to 38 in steps of 2. Point data comes from a CDFViewModel
        /// built from edad, IMC and cveNino; the items in its CDFPlotCollection must expose X and Y
        /// properties because the series binds to those paths.
        /// </summary>
        private void cargaGraficaIMC_para_la_edad(double IMC, double edad)
        {
            lbledadgraficaUser.Content = calcularAñosConMeses();
            // The label value is recomputed from the text boxes, and calcularIMC_Edad also
            // rewrites txtIMC as a side effect.
            lblIMCedadgrafica.Content = calcularIMC_Edad().ToString("##.00");
            CDFViewModel vm = new CDFViewModel(edad, IMC, niño.cveNino);
            System.Windows.Controls.DataVisualization.Charting.ScatterSeries SeriePlot = new System.Windows.Controls.DataVisualization.Charting.ScatterSeries()
            {
                DependentValuePath = "Y",
                IndependentValuePath = "X",
                IndependentAxis = new System.Windows.Controls.DataVisualization.Charting.LinearAxis()
                {
                    ShowGridLines = false,
                    Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.X,
                    Location = System.Windows.Controls.DataVisualization.Charting.AxisLocation.Bottom,
                    Title = "Edad del niño(a) en meses",
                    Minimum = 24,
                    Maximum = 240,
                    Interval = 12,
                },
                DependentRangeAxis = new System.Windows.Controls.DataVisualization.Charting.LinearAxis()
                {
                    Orientation = System.Windows.Controls.DataVisualization.Charting.AxisOrientation.Y,
                    Title = "IMC (Kg/m^2)",
                    Minimum = 8,
                    Maximum = 38,
                    Interval = 2,

                },
                ItemsSource = vm.CDFPlotCollection,
            };
            // The caller, btnVerGrafica_Click, clears Series before calling, so each opening of
            // the popup shows a single series.
            grafica_talla_para_la_edad.Series.Add(SeriePlot);
            grafica_talla_para_la_edad.FontSize = 14;
            grafica_talla_para_la_edad.FontFamily = new FontFamily("Segoe UI");
            grafica_talla_para_la_edad.Foreground = Brushes.Black;
            ImageBrush ib = new ImageBrush();
            // The chart background is loaded from a fixed absolute path on the local disk, so the
            // chart depends on that image file existing there.
            ib.ImageSource = new BitmapImage(new Uri(@"C:\DORTANOR_ESCOLARv1.0\DORTANORLogoMail\grafica.png", UriKind.Absolute));
            grafica_talla_para_la_edad.Background = ib;
        }

        /// <summary>
        /// Reloads a stored assessment from the first row of the table. A stored value of -1 means
        /// not captured and becomes empty text. Formats differ per field: talla uses "0.##", so 1.5
        /// shows as "1.5"; cc uses "00.##", so 8 shows as "08" and 65.25 as "65.25"; imc uses
        /// "00.##".
        /// </summary>
        private void cargaDatosValoracionNutricional(DataTable dt)
        {
            dpFecValoracion.Text = dt.Rows[0]["fecValoracion"].ToString();
            // The date is locked so a reopened assessment keeps the date it was stored with.
            dpFecValoracion.IsEnabled = false;
            txtPeso.Text = Convert.ToDouble(dt.Rows[0]["peso"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["peso"]).ToString();
            txtTalla.Text = Convert.ToDouble(dt.Rows[0]["talla"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["talla"]).ToString("0.##");
            txtcc.Text = Convert.ToDouble(dt.Rows[0]["cc"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["cc"]).ToString("00.##");
            // The stored height-for-age code is turned into text here; calcularTallaParaEdad at
            // the end of this method overwrites it whenever txtTalla holds a parseable value.
            txtTallaParaEdad.Text = calcularTallaParaLaEdad(dt.Rows[0]["BtallaParaEdad"].ToString());
            txtTallaMadre.Text = Convert.ToDouble(dt.Rows[0]["tallaMadre"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["tallaMadre"]).ToString("0.##");
            txtTallaPadre.Text = Convert.ToDouble(dt.Rows[0]["tallaPadre"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["tallaPadre"]).ToString("0.##");
            txtIMC.Text = Convert.ToDouble(dt.Rows[0]["imc"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["imc"]).ToString("00.##");
            txtICE.Text = Convert.ToDouble(dt.Rows[0]["ICE"]) == -1 ? String.Empty : Convert.ToDouble(dt.Rows[0]["ICE"]).ToString("0.##");

            // The order is height-for-age, then ICE, then the combined light;
            // calcularSemaforoIMC_ICE recomputes ICE again itself before reading txtICE.
            calcularTallaParaEdad();
            calcularIndiceCinturaEstatura();
            calcularSemaforoIMC_ICE();

            // When the status check returns 10, every measurement input and every save button is
            // locked and only Siguiente stays usable.
            if (new bsnValoracion().verificarEstatusSincronizacionPorEstatus(niño) == 10)
            {
                inhabilitarMediciones();
            }
        }

        /// <summary>
        /// Locks the inputs together with Limpiar and both save buttons, and enables Siguiente as
        /// the only way forward. It also recomputes IMC, ICE and the classification light, so the
        /// read-only view still shows coloured lights and the referral text.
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
        /// Converts a stored BtallaParaEdad value to display text: "0" gives "Talla Baja" and "1"
        /// gives "Talla Normal"; any other number, such as "-1", or non-numeric text gives an empty
        /// string.
        /// </summary>
        private string calcularTallaParaLaEdad(string v)
        {
            string _clasificacion = string.Empty;
            int test;

            if (Int32.TryParse(v, out test))
            {
                int _val = Int32.Parse(v);
                if (_val == 0)
                {
                    _clasificacion = ("Talla Baja");
                }
                else if (_val == 1)
                {
                    _clasificacion = ("Talla Normal");
                }
            }

            return _clasificacion;
        }

        /// <summary>
        /// Restores all four lights to white fill and stroke with thickness 1, using one shared
        /// brush. Sharing it is enough because later code assigns new brushes to Fill rather than
        /// changing this brush's colour, so the strokes stay white. sICE is hidden here and
        /// calcularIndiceCinturaEstatura keeps it hidden.
        /// </summary>
        private void cargaDefectosSemaforos()
        {
            brocha = new SolidColorBrush();
            brocha.Color = Colors.White;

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
        /// Age as whole years and months, e.g. birthday on day 15 of month 8, checked on day 10 of
        /// month 3 eight calendar years later: años = 8 - 1 = 7; meses = 3 - 8 = -5, minus 1 for
        /// the day = -6, plus 12 = 6, giving "7 AÑOS, 6 MES(ES)".
        /// </summary>
        private string calcularAñosConMeses()
        {
            DateTime nacimiento = niño.fecNacimiento;
            DateTime fechaHoy = DateTime.Now;
            int años = fechaHoy.Year - nacimiento.Year;
            if (fechaHoy.Month < nacimiento.Month ||
                (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
            int meses = fechaHoy.Month - nacimiento.Month;
            if (fechaHoy.Day < nacimiento.Day) meses--;
            if (meses < 0) meses += 12;
            return (años + " AÑOS, " + meses.ToString() + " MES(ES)");
        }

        /// <summary>
        /// Same age rule, returned as total months in text: 7 years and 6 months gives "90", which
        /// btnVerGrafica_Click parses back into a number. The identical years/months block also
        /// appears in four calculators below, so a change to it must be made in each to keep labels
        /// and table lookups consistent.
        /// </summary>
        private string calcularAñosConMesesGrafica()
        {
            DateTime nacimiento = niño.fecNacimiento;
            DateTime fechaHoy = DateTime.Now;
            int años = fechaHoy.Year - nacimiento.Year;
            if (fechaHoy.Month < nacimiento.Month ||
                (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
            int meses = fechaHoy.Month - nacimiento.Month;
            if (fechaHoy.Day < nacimiento.Day) meses--;
            if (meses < 0) meses += 12;
            return ((años * 12) + meses).ToString();
        }

        private bool tryToParseDouble(string value)
        {
            double myInt;
            bool _result = Double.TryParse(value, out myInt);
            if (_result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows MessageBoxDortanor modally; callers fill MensajePersonalizado before calling. Only
        /// the parent-height handlers use this variant.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanor _mbm = new MessageBoxDortanor();
            _mbm.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation and returns to the screen that led here, chosen by fromDX. Outside
        /// that flow it uses the short dialog and, on Aceptar, resets Niño before opening
        /// submenu_valoracion_integral; inside it the child is kept and submenu_dx_atencion opens.
        /// ShowDialog blocks, so this method resumes only after the next window closes, with this
        /// one still hidden.
        /// </summary>
        private void anteriorPagina()
        {
            // Reset comes first because operador is appended to; without it, text from earlier
            // messages would appear ahead of this one.
            MensajePersonalizado.reset();
            MensajePersonalizado _mp = MensajePersonalizado.getInstance();
            _mp.titulo = "Regresar a la pantalla previa";
            if (niño.fromDX == false)
            {
                _mp.operador.Append(
                    "Has elegido regresar a la pantalla “Submenú Valoración Integral”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
                _mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                MessageBoxDortanorAccionesCorto _mbmac = new MessageBoxDortanorAccionesCorto();
                _mbmac.ShowDialog();
                // The answer is read from the shared instance after the modal dialog has closed;
                // if it is not aceptar, the user stays on this screen.
                if (_mp.aceptar)
                {
                    Niño.reset();
                    this.Hide();
                    submenu_valoracion_integral sv = new submenu_valoracion_integral();
                    sv.ShowDialog();
                }
            }
            else if (niño.fromDX == true)
            {
                _mp.operador.Append(
                    "Has elegido regresar a la pantalla “Submenú Diagnóstico y Atención”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
                _mp.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoAcciones();
                if (_mp.aceptar)
                {
                    this.Hide();
                    submenu_dx_atencion sda = new submenu_dx_atencion();
                    sda.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Computes peso / talla² from the text boxes, writes it to txtIMC as "##.00" and returns
        /// it, e.g. 45.2 / (1.5 × 1.5) = 20.088…, shown as "20.09". It returns -1 when either box
        /// is empty or unparseable, leaving txtIMC as it was.
        /// </summary>
        private double calcularIMC_Edad()
        {
            double _result = -1;
            if (!String.IsNullOrEmpty(txtPeso.Text) && !String.IsNullOrEmpty(txtTalla.Text))
            {
                double myInt;
                double myInt2;
                bool _test_peso = double.TryParse(txtPeso.Text, out myInt);
                bool _test_talla = double.TryParse(txtTalla.Text, out myInt2);
                if (_test_peso == true && _test_talla == true)
                {
                    double _peso_value = double.Parse(txtPeso.Text);
                    double _talla_value = double.Parse(txtTalla.Text);
                    _result = _peso_value / (_talla_value * _talla_value);
                    txtIMC.Text = _result.ToString("##.00");
                }
            }
            return _result;
        }

        /// <summary>
        /// Shows the short modal message box used for result messages; mensaje fills
        /// MensajePersonalizado first.
        /// </summary>
        private void mostrarMessageBoxResultados()
        {
            MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
            _mbmc.ShowDialog();
        }

        /// <summary>
        /// Computes cc divided by talla converted to centimetres, e.g. 60 / (1.5 × 100) = 0.40,
        /// written to txtICE as "0.40". A value below 0.5 paints sICE green and returns 1; 0.5 or
        /// more paints it red and returns 2. With either input missing or unparseable it returns -1
        /// and repaints nothing. sICE stays hidden in both branches. llenaObjetoValoracion stores
        /// the return value as riesgoICE.
        /// </summary>
        private int calcularIndiceCinturaEstatura()
        {
            SolidColorBrush miSemaforoEdo = new SolidColorBrush();
            int _resultado = -1;
            if (!String.IsNullOrEmpty(txtcc.Text) && !String.IsNullOrEmpty(txtTalla.Text))
            {
                double myInt;
                double myInt2;
                bool _test_cc = double.TryParse(txtcc.Text, out myInt);
                bool _test_talla = double.TryParse(txtTalla.Text, out myInt2);
                if (_test_cc == true && _test_talla == true)
                {
                    double _cc = double.Parse(txtcc.Text);
                    double _talla = double.Parse(txtTalla.Text);

                    double _result = _cc / ((_talla * 100.0d) / 1.0d);
                    txtICE.Text = _result.ToString("0.00");

                    if (_result < 0.5)
                    {
                        sICE.Visibility = Visibility.Hidden;
                        miSemaforoEdo.Color = Colors.LimeGreen;
                        sICE.StrokeThickness = 1;
                        sICE.Fill = miSemaforoEdo;
                        _resultado = 1;
                    }
                    else if (_result >= 0.5)
                    {
                        sICE.Visibility = Visibility.Hidden;
                        miSemaforoEdo.Color = Colors.Red;
                        sICE.StrokeThickness = 1;
                        sICE.Fill = miSemaforoEdo;
                        _resultado = 2;
                    }
                }
            }
            return _resultado;
        }

        /// <summary>
        /// Combined IMC/ICE light with codes 1 to 5, painted into sIMC and returned. It first
        /// refreshes txtICE so the ICE it reads matches the current cc and talla. Both values are
        /// read back from their text boxes, so they are already rounded to two decimals. Cut-offs
        /// come from obtenerValoresDesviacionEstandar for the child's age and cveSexo. It returns
        /// -1 when either box is empty or unparseable.
        /// </summary>
        private int calcularSemaforoIMC_ICE()
        {
            calcularIndiceCinturaEstatura();
            int _resultado = -1;
            SolidColorBrush miSemaforoEdo2 = new SolidColorBrush();
            
            if (!String.IsNullOrEmpty(txtIMC.Text) && !String.IsNullOrEmpty(txtICE.Text))
            {
                double myInt;
                double myInt2;
                bool _test_IMC = Double.TryParse(txtIMC.Text, out myInt);
                bool _test_ICE = Double.TryParse(txtICE.Text, out myInt2);
                if (_test_IMC == true && _test_ICE == true)
                {
                    double _imc = Double.Parse(txtIMC.Text);
                    double _ice = Double.Parse(txtICE.Text);

                    DateTime nacimiento = niño.fecNacimiento;
                    DateTime fechaHoy = DateTime.Now;
                    int años = fechaHoy.Year - nacimiento.Year;
                    if (fechaHoy.Month < nacimiento.Month ||
                        (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
                    int meses = fechaHoy.Month - nacimiento.Month;
                    if (fechaHoy.Day < nacimiento.Day) meses--;
                    if (meses < 0) meses += 12;

                    // The table must return at least one row in which all seven columns parse as
                    // numbers, otherwise Double.Parse or Rows[0] throws; the result depends on the
                    // menos_2DE, unoDE and dosDE values.
                    DataTable dtDesviaEstandar = new bsnValoracion().obtenerValoresDesviacionEstandar(años, meses, niño.cveSexo);

                    double _menos3DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_3DE"].ToString());
                    double _menos2DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_2DE"].ToString());
                    double _menos1DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_1DE"].ToString());
                    double _mediana = Double.Parse(dtDesviaEstandar.Rows[0]["mediana"].ToString());
                    double _mas1DE = Double.Parse(dtDesviaEstandar.Rows[0]["unoDE"].ToString());
                    double _mas2DE = Double.Parse(dtDesviaEstandar.Rows[0]["dosDE"].ToString());
                    double _mas3DE = Double.Parse(dtDesviaEstandar.Rows[0]["tresDE"].ToString());

                    // With IMC of 0 or less no colour is chosen, but sIMC still receives the new
                    // brush, and the result stays -1.
                    if (_imc > 0)
                    {
                        // Bands are checked from the top: IMC ≥ +2DE is red (5), +1DE to below
                        // +2DE is orange (4), -2DE to below +1DE splits on ICE, and below -2DE is
                        // blue (1).
                        if (_imc >= _mas2DE)
                        {
                            miSemaforoEdo2.Color = Colors.Red;
                            _resultado = 5;
                        }
                        else if (_imc >= _mas1DE && _imc < _mas2DE)
                        {
                            miSemaforoEdo2.Color = Colors.Orange;
                            _resultado = 4;
                        }
                        else if (_imc >= _menos2DE && _imc < _mas1DE)
                        {
                            // Inside the middle band, ICE above 0.5 gives yellow (3) and 0.5 or
                            // less gives green (2); so exactly 0.50 counts as green here, while
                            // calcularIndiceCinturaEstatura treats 0.50 as its red case.
                            if (_ice > 0.5)
                            {
                                miSemaforoEdo2.Color = Colors.Yellow;
                                _resultado = 3;
                            }
                            else if (_ice <= 0.5)
                            {
                                miSemaforoEdo2.Color = Colors.LimeGreen;
                                _resultado = 2;
                            }
                        }
                        else if (_imc < _menos2DE)
                        {
                            miSemaforoEdo2.Color = Colors.Blue;
                            _resultado = 1;
                        }
                    }
                    sIMC.StrokeThickness = 1;
                    sIMC.Fill = miSemaforoEdo2;
                }
            }
            return _resultado;
        }

        /// <summary>
        /// IMC-for-age risk code on the same cut-off table: below -2DE gives 1, -2DE to below +1DE
        /// gives 2, +1DE to below +2DE gives 3, and +2DE or above gives 4; a value of 0 or less
        /// gives -1. For example, with cut-offs of 13, 19 and 22, an IMC of 20.09 gives 3. Unlike
        /// the other calculators it paints nothing.
        /// </summary>
        private int calcularSemaforoIMC_Edad(double iMC_Edad)
        {
            DateTime nacimiento = niño.fecNacimiento;
            DateTime fechaHoy = DateTime.Now;
            int años = fechaHoy.Year - nacimiento.Year;
            if (fechaHoy.Month < nacimiento.Month ||
                (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
            int meses = fechaHoy.Month - nacimiento.Month;
            if (fechaHoy.Day < nacimiento.Day) meses--;
            if (meses < 0) meses += 12;

            DataTable dtDesviaEstandar = new bsnValoracion().obtenerValoresDesviacionEstandar(años, meses, niño.cveSexo);
            int _resultado = -1;

            double _menos3DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_3DE"].ToString());
            double _menos2DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_2DE"].ToString());
            double _menos1DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_1DE"].ToString());
            double _mediana = Double.Parse(dtDesviaEstandar.Rows[0]["mediana"].ToString());
            double _mas1DE = Double.Parse(dtDesviaEstandar.Rows[0]["unoDE"].ToString());
            double _mas2DE = Double.Parse(dtDesviaEstandar.Rows[0]["dosDE"].ToString());
            double _mas3DE = Double.Parse(dtDesviaEstandar.Rows[0]["tresDE"].ToString());

            if (iMC_Edad > 0)
            {
                if (iMC_Edad < _menos2DE)
                {
                    _resultado = 1;
                }
                else if (iMC_Edad >= _menos2DE && (iMC_Edad) < _mas1DE)
                {
                    _resultado = 2;
                }
                else if (iMC_Edad >= _mas1DE && iMC_Edad < _mas2DE)
                {
                    _resultado = 3;
                }
                else if (iMC_Edad >= _mas2DE)
                {
                    _resultado = 4;
                }
            }

            return _resultado;
        }

        /// <summary>
        /// Classification light and referral text derived from calcularSemaforoIMC_ICE, which also
        /// repaints sIMC and txtICE. Codes 1 to 5 get the same colours as the combined light. Code
        /// 2 writes "No se refiere" and returns 0; codes 1 and 3 to 5 write "Si se refiere" and
        /// return 1. With no combined result it returns -1 and leaves the label as it was.
        /// </summary>
        private int calcularSemaforoEdoNutricional()
        {
            int _resultado = -1;
            SolidColorBrush miSemaforoEdo = new SolidColorBrush();
            int _resultado_semaforo = calcularSemaforoIMC_ICE();
            if (_resultado_semaforo > 0)
            {
                if (_resultado_semaforo == 1)
                {
                    miSemaforoEdo.Color = Colors.Blue;
                }
                else if (_resultado_semaforo == 2)
                {
                    miSemaforoEdo.Color = Colors.LimeGreen;
                }
                else if (_resultado_semaforo == 3)
                {
                    miSemaforoEdo.Color = Colors.Yellow;
                }
                else if (_resultado_semaforo == 4)
                {
                    miSemaforoEdo.Color = Colors.Orange;
                }
                else if (_resultado_semaforo == 5)
                {
                    miSemaforoEdo.Color = Colors.Red;
                }

                if (_resultado_semaforo == 2)
                {
                    txtClasificacionNutricional.Content = ("No se refiere a unidad de salud");
                    _resultado = 0;
                }
                else if (_resultado_semaforo == 1 || (_resultado_semaforo >= 3 && _resultado_semaforo <= 5))
                {
                    txtClasificacionNutricional.Content = ("Si se refiere a unidad de salud");
                    _resultado = 1;
                }
            }
            // sClasificacionEdoNutricional is refilled even when no colour was chosen, so an
            // earlier colour does not stay on screen.
            sClasificacionEdoNutricional.StrokeThickness = 1;
            sClasificacionEdoNutricional.Fill = miSemaforoEdo;
            return _resultado;
        }

        /// <summary>
        /// Keeps only the digits 0–9 (ASCII 48–57) and the dot (46); every other character is
        /// marked handled so it never reaches the box. More than one dot can still be typed, and
        /// the LostFocus handler rejects text that does not parse.
        /// </summary>
        private void txtPeso_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((asciiValue >= 48 && asciiValue <= 57) || asciiValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }



        /// <summary>
        /// Same digit-and-dot filter, applied to talla.
        /// </summary>
        private void txtTalla_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((asciiValue >= 48 && asciiValue <= 57) || asciiValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-dot filter, applied to cc.
        /// </summary>
        private void txtcc_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((asciiValue >= 48 && asciiValue <= 57) || asciiValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-dot filter, applied to the mother's height.
        /// </summary>
        private void txtTallaMadre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((asciiValue >= 48 && asciiValue <= 57) || asciiValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Same digit-and-dot filter, applied to the father's height.
        /// </summary>
        private void txtTallaPadre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((asciiValue >= 48 && asciiValue <= 57) || asciiValue == 46)
                e.Handled = false;
            else
                e.Handled = true;
        }

        //Configuración cuando el textbox de peso pierde el foco-verifica que este dentro de los valores un rango de  10 a 149
        private void txtPeso_LostFocus(object sender, RoutedEventArgs e)
        {
            // The shared message is reset before any text is appended, so only this field's
            // message appears.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtPeso.Text))
            {
                if (tryToParseDouble(txtPeso.Text))
                {
                    // Both bounds are inclusive: 10 and 149 are accepted, while 9.5 or 149.5 are
                    // rejected, cleared and refocused.
                    if (Convert.ToDouble(txtPeso.Text) < 10 || Convert.ToDouble(txtPeso.Text) > 149)
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Valor inválido";
                        _mp.operador.Append(
                            "El valor del peso en kilogramos debe estar entre 10 y 149, y se acepta ingresar la información con hasta dos decimales, ej: 45.2 o 45.20. Por favor revisa el valor que ingresaste.");
                        _mp.perfil = "Brigadista/Capturista";
                        MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                        _mbmc.ShowDialog();
                        txtPeso.Text = string.Empty;
                        // Focus is queued on the dispatcher so it takes effect after the focus
                        // change that raised LostFocus has finished; an immediate Focus call here
                        // would be undone by that move.
                        txtPeso.Dispatcher.BeginInvoke(new Action(() => txtPeso.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Valor inválido";
                    _mp.operador.Append(
                        "El valor del peso en kilogramos debe estar entre 10 y 149, y se acepta ingresar la información con hasta dos decimales, ej: 45.2 o 45.20. Por favor revisa el valor que ingresaste.");
                    _mp.perfil = "Brigadista/Capturista";
                    MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                    _mbmc.ShowDialog();
                    txtPeso.Text = string.Empty;
                    txtPeso.Dispatcher.BeginInvoke(new Action(() => txtPeso.Focus()));
                }
            }
            // IMC and the combined light are recomputed on every exit from the field, including
            // when the value was just cleared or did not change.
            calcularIMC_Edad();
            calcularSemaforoIMC_ICE();
        }

        /// <summary>
        /// After talla is entered, shows a message with the height-for-age result; it calls
        /// calcularTallaParaEdad again, which repaints sTallaEdad. It appends to the shared message
        /// without resetting it, so it relies on its caller having reset it. A result of -1 shows
        /// nothing.
        /// </summary>
        private void mensaje()
        {
            int _talla_para_la_edad = calcularTallaParaEdad();

            if (_talla_para_la_edad == 0)
            {
                MensajePersonalizado _mp2 = MensajePersonalizado.getInstance();
                _mp2.titulo = "Talla para la edad";
                _mp2.operador.Append(
                   "La estatura del escolar se encuentra por debajo de la esperada para su edad.");
                _mp2.perfil = "Para el Brigadista/Capturista";
                mostrarMessageBoxResultados();
            }
            else if (_talla_para_la_edad == 1)
            {
                MensajePersonalizado _mp2 = MensajePersonalizado.getInstance();
                _mp2.titulo = "Talla para la edad";
                _mp2.operador.Append(
                   "La estatura del escolar está dentro de límites normales para su edad.");
                _mp2.perfil = "Para el Brigadista/Capturista";
                mostrarMessageBoxResultados();
            }
        }

        //Configuración cuando el textbox de talla pierde el foco--se verifica que este entre los rangos de 0.9 a 1.85
        private void txtTalla_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reset first, so a range message and the later mensaje text do not pile up with
            // earlier messages.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTalla.Text))
            {
                if (tryToParseDouble(txtTalla.Text) == true)
                {
                    // Talla is in metres with inclusive bounds 0.9 and 1.85; for example 1.86 or
                    // 0.85 is rejected, cleared and refocused.
                    if (Convert.ToDouble(txtTalla.Text) < 0.9 || Convert.ToDouble(txtTalla.Text) > 1.85)
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Valor inválido";
                        _mp.operador.Append(
                            "El valor de la talla del niño en metros debe estar entre 0.9 y 1.85, y se acepta dos decimales, ej: 1.20. Por favor revisa el valor que ingresaste.");
                        _mp.perfil = "Brigadista/Capturista";
                        MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                        _mbmc.ShowDialog();
                        txtTalla.Text = string.Empty;
                        txtTalla.Dispatcher.BeginInvoke(new Action(() => txtTalla.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Valor inválido";
                    _mp.operador.Append(
                        "El valor de la talla del niño en metros debe estar entre 0.9 y 1.85, y se acepta dos decimales, ej: 1.20. Por favor revisa el valor que ingresaste.");
                    _mp.perfil = "Brigadista/Capturista";
                    MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                    _mbmc.ShowDialog();
                    txtTalla.Text = string.Empty;
                    txtTalla.Dispatcher.BeginInvoke(new Action(() => txtTalla.Focus()));
                }
            }
            // Order matters only for display: height-for-age, IMC and the combined light are
            // refreshed before mensaje shows its message, so the lights behind the dialog are
            // current.
            calcularTallaParaEdad();
            calcularIMC_Edad();
            calcularSemaforoIMC_ICE();
            mensaje();
        }
        
        //Configuración cuando se necesita evaluar talla para la edad
        private int calcularTallaParaEdad()
        {
            SolidColorBrush miSemaforoEdo = new SolidColorBrush();
            int _resultado = -1;

            if (!String.IsNullOrEmpty(txtTalla.Text))
            {
                double myInt;
                if (double.TryParse(txtTalla.Text, out myInt) == true)
                {
                    double _talla = double.Parse(txtTalla.Text);
                    double _result = _talla * 100 / 1.0d;
                    DateTime nacimiento = niño.fecNacimiento;
                    DateTime fechaHoy = DateTime.Now;
                    int años = fechaHoy.Year - nacimiento.Year;
                    if (fechaHoy.Month < nacimiento.Month ||
                        (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
                    int meses = fechaHoy.Month - nacimiento.Month;
                    if (fechaHoy.Day < nacimiento.Day) meses--;
                    if (meses < 0) meses += 12;

                    // As in the other lookups, the table must return a row whose seven columns all
                    // parse as numbers.
                    DataTable dtDesviaEstandar = new bsnValoracion().obtenerValoresDesviacionEstandarTallaParaEdad(años, meses, niño.cveSexo);

                    double _menos3DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_3DE"].ToString());
                    double _menos2DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_2DE"].ToString());
                    double _menos1DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_1DE"].ToString());
                    double _mediana = Double.Parse(dtDesviaEstandar.Rows[0]["mediana"].ToString());
                    double _mas1DE = Double.Parse(dtDesviaEstandar.Rows[0]["unoDE"].ToString());
                    double _mas2DE = Double.Parse(dtDesviaEstandar.Rows[0]["dosDE"].ToString());
                    double _mas3DE = Double.Parse(dtDesviaEstandar.Rows[0]["tresDE"].ToString());

                    if (_result < _menos2DE)
                    {
                        txtTallaParaEdad.Text = ("Talla Baja");
                        miSemaforoEdo.Color = Colors.Red;
                        _resultado = 0;
                        // Only a low result enables the parent-height boxes; a normal result
                        // disables them. Both leave them hidden.
                        txtTallaMadre.IsEnabled = true;
                        txtTallaPadre.IsEnabled = true;
                        lblTallaMadre.Visibility = Visibility.Hidden;
                        lblTallaPadre.Visibility = Visibility.Hidden;
                        txtTallaMadre.Visibility = Visibility.Hidden;
                        txtTallaPadre.Visibility = Visibility.Hidden;
                    }
                    else if (_result >= _menos2DE)
                    {
                        txtTallaParaEdad.Text = ("Talla Normal");
                        miSemaforoEdo.Color = Colors.LimeGreen;
                        _resultado = 1;
                        txtTallaMadre.IsEnabled = false;
                        txtTallaPadre.IsEnabled = false;
                        lblTallaMadre.Visibility = Visibility.Hidden;
                        lblTallaPadre.Visibility = Visibility.Hidden;
                        txtTallaMadre.Visibility = Visibility.Hidden;
                        txtTallaPadre.Visibility = Visibility.Hidden;
                    }
                    sTallaEdad.StrokeThickness = 1;
                    sTallaEdad.Fill = miSemaforoEdo;
                }
            }
            return _resultado;
        }

        //Configuración cuando se pierde el focus en el campo de circunferencia de cintura
        private void txtcc_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reset first, so the message box shows only this field's text.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtcc.Text))
            {
                if (tryToParseDouble(txtcc.Text))
                {
                    // Waist circumference is in centimetres with inclusive bounds 20 and 150.
                    if (Convert.ToDouble(txtcc.Text) < 20 || Convert.ToDouble(txtcc.Text) > 150)
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Valor inválido";
                        _mp.operador.Append(
                             "El valor de la circunferencia de cintura en centímetros debe estar entre 20 y 150, y se acepta ingresar la información con hasta dos decimales, ej: 45.22. Por favor revisa el valor que ingresaste.");
                        _mp.perfil = "Brigadista/Capturista";
                        MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                        _mbmc.ShowDialog();
                        txtcc.Text = string.Empty;
                        txtcc.Dispatcher.BeginInvoke(new Action(() => txtcc.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Valor inválido";
                    _mp.operador.Append(
                        "El valor de la circunferencia de cintura en centímetros debe estar entre 20 y 150, y se acepta ingresar la información con hasta dos decimales, ej: 45.22. Por favor revisa el valor que ingresaste.");
                    _mp.perfil = "Brigadista/Capturista";
                    MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                    _mbmc.ShowDialog();
                    txtcc.Text = string.Empty;
                    txtcc.Dispatcher.BeginInvoke(new Action(() => txtcc.Focus()));
                }
            }
            // Only the combined light is re-run here; it recomputes ICE first, so txtICE and sICE
            // are refreshed as well.
            calcularSemaforoIMC_ICE();
        }

        //Configuración cuando se pierde el focus en el campo de talla de la madre
        private void txtTallaMadre_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reset before composing the message, as in the other field handlers.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTallaMadre.Text))
            {
                if (tryToParseDouble(txtTallaMadre.Text))
                {
                    // Mother's height is in metres with inclusive bounds 1.3 and 2.1. This handler
                    // triggers no recalculation; the family target height is computed only when
                    // saving, in llenaObjetoValoracion.
                    if (Convert.ToDouble(txtTallaMadre.Text) < 1.3 || Convert.ToDouble(txtTallaMadre.Text) > 2.1)
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Valor inválido";
                        _mp.operador.Append(
                          "El valor de la talla de la madre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                        _mp.perfil = "Brigadista/Capturista";
                        mostrarMessageBoxPersonalizado();
                        txtTallaMadre.Text = string.Empty;
                        txtTallaMadre.Dispatcher.BeginInvoke(new Action(() => txtTallaMadre.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Valor inválido";
                    _mp.operador.Append(
                        "El valor de la talla de la madre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                    _mp.perfil = "Brigadista/Capturista";
                    mostrarMessageBoxPersonalizado();
                    txtTallaMadre.Text = string.Empty;
                    txtTallaMadre.Dispatcher.BeginInvoke(new Action(() => txtTallaMadre.Focus()));
                }
            }
        }

        //Configuración cuando se pierde el focus en el campo de talla del padre
        private void txtTallaPadre_LostFocus(object sender, RoutedEventArgs e)
        {
            // Reset before composing the message, as in the other field handlers.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(txtTallaPadre.Text))
            {
                if (tryToParseDouble(txtTallaPadre.Text))
                {
                    // Father's height uses the same inclusive 1.3 to 2.1 metre range and, like the
                    // mother's, triggers no recalculation on exit.
                    if (Convert.ToDouble(txtTallaPadre.Text) < 1.3 || Convert.ToDouble(txtTallaPadre.Text) > 2.1)
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Valor inválido";
                        _mp.operador.Append(
                              "El valor de la talla del padre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                        _mp.perfil = "Brigadista/Capturista";
                        mostrarMessageBoxPersonalizado();
                        txtTallaPadre.Text = string.Empty;
                        txtTallaPadre.Dispatcher.BeginInvoke(new Action(() => txtTallaPadre.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Valor inválido";
                    _mp.operador.Append(
                        "El valor de la talla del padre en metros debe estar entre 1.3 y 2.10, y se acepta dos decimales, ej: 1.60. Por favor revisa el valor que ingresaste.");
                    _mp.perfil = "Brigadista/Capturista";
                    mostrarMessageBoxPersonalizado();
                    txtTallaPadre.Text = string.Empty;
                    txtTallaPadre.Dispatcher.BeginInvoke(new Action(() => txtTallaPadre.Focus()));
                }
            }
        }

        /// <summary>
        /// Family target height in centimetres: the average of both parents' heights, minus 6.5
        /// when cveSexo is 1 and plus 6.5 when it is 0. Example: mother 1.60 and father 1.75 give
        /// (175 + 160) / 2 = 167.5, so 161.0 or 174.0. Any other cveSexo, or a missing or
        /// unparseable height, returns -1.
        /// </summary>
        private double calcular_Tall_Blanco_Familiar()
        {
            double _resultado = -1;
            if (!String.IsNullOrEmpty(txtTallaMadre.Text) && !String.IsNullOrEmpty(txtTallaPadre.Text))
            {
                double myInt;
                double myInt2;
                if ((double.TryParse(txtTallaMadre.Text, out myInt)) && (double.TryParse(txtTallaPadre.Text, out myInt2)))
                {
                    //Se convierten los metros a centímetros.
                    double _tallaMad = (double.Parse(txtTallaMadre.Text) * 100.0d) / 1.0d;
                    double _tallaPad = (double.Parse(txtTallaPadre.Text) * 100.0d) / 1.0d;

                    //Si es niña
                    if (niño.cveSexo == 1)
                    {
                        _resultado = ((_tallaPad + _tallaMad) / 2) - 6.50d;
                    }
                    //Si es niño
                    else if (niño.cveSexo == 0)
                    {
                        _resultado = ((_tallaPad + _tallaMad) / 2) + 6.50d;
                    }
                }
            }
            return _resultado;
        }

        /// <summary>
        /// Compares the family target height with menos_2DE from the height-for-age table for the
        /// child's current age and cveSexo: at or below it gives 1, above it gives 2, and no target
        /// height gives -1. For example, a target of 161.0 against a cut-off of 110 gives 2.
        /// </summary>
        private int Evaluar_Talla_Blanco_Familiar()
        {
            int _resultado = -1;
            double talla_blanco_fam = calcular_Tall_Blanco_Familiar();

            if (talla_blanco_fam > 0)
            {
                DateTime nacimiento = niño.fecNacimiento;
                DateTime fechaHoy = DateTime.Now;
                int años = fechaHoy.Year - nacimiento.Year;
                if (fechaHoy.Month < nacimiento.Month ||
                    (fechaHoy.Month == nacimiento.Month && fechaHoy.Day < nacimiento.Day)) años--;
                int meses = fechaHoy.Month - nacimiento.Month;
                if (fechaHoy.Day < nacimiento.Day) meses--;
                if (meses < 0) meses += 12;

                DataTable dtDesviaEstandar = new bsnValoracion().obtenerValoresDesviacionEstandarTallaParaEdad(años, meses, niño.cveSexo);

                double _menos3DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_3DE"].ToString());
                double _menos2DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_2DE"].ToString());
                double _menos1DE = Double.Parse(dtDesviaEstandar.Rows[0]["menos_1DE"].ToString());
                double _mediana = Double.Parse(dtDesviaEstandar.Rows[0]["mediana"].ToString());
                double _mas1DE = Double.Parse(dtDesviaEstandar.Rows[0]["unoDE"].ToString());
                double _mas2DE = Double.Parse(dtDesviaEstandar.Rows[0]["dosDE"].ToString());
                double _mas3DE = Double.Parse(dtDesviaEstandar.Rows[0]["tresDE"].ToString());

                if (talla_blanco_fam <= _menos2DE)
                {
                    _resultado = 1;
                }
                else if (talla_blanco_fam > _menos2DE)
                {
                    _resultado = 2;
                }
            }
            return _resultado;
        }

        /// <summary>
        /// Shows the two-button action dialog; callers read aceptar from MensajePersonalizado after
        /// it closes.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones _mess = new MessageBoxDortanorAcciones();
            _mess.ShowDialog();
        }

        /// <summary>
        /// On load, removes Close from the system menu so the window has to be left through its own
        /// buttons, focuses the date picker and limits the calendar to the last 15 days through
        /// today. Typed dates are checked separately in dpFecValoracion_LostFocus.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var interopHelper = new System.Windows.Interop.WindowInteropHelper(this);
            var hMenu = GetSystemMenu(interopHelper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
            dpFecValoracion.Focus();
            dpFecValoracion.DisplayDateEnd = DateTime.Now;
            dpFecValoracion.DisplayDateStart = DateTime.Now.AddDays(-15);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            anteriorPagina();
        }

        private void btnSiguiente_Click(object sender, RoutedEventArgs e)
        {
            siguientePagina();
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            // The confirmation is composed on a freshly reset message, and the screen is cleared
            // only when the user accepts.
            MensajePersonalizado.reset();
            MensajePersonalizado _mp = MensajePersonalizado.getInstance();
            _mp.titulo = "Limpiar Pantalla";
            _mp.operador.Append(
                "Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            _mp.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();
            if (_mp.aceptar == true)
            {
                limpiarPantalla();
            }
        }

        //limpia la pantalla cuando se ocupa terminar con limpieza de la pantalla
        public void limpiarPantalla()
        {
            if (!niño.fromDX)
            {
                dpFecValoracion.Text = (dpFecValoracion.IsEnabled == true) ? string.Empty : dpFecValoracion.Text;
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
            // Lights return to white and sICE is hidden again, matching the state right after
            // construction.
            cargaDefectosSemaforos();
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Closing takes two confirmations: this dialog, then the one in anteriorPagina before
            // the previous screen actually opens.
            MensajePersonalizado.reset();
            MensajePersonalizado _mp = MensajePersonalizado.getInstance();
            _mp.titulo = "Cerrar Pantalla";
            _mp.operador.Append(
                "Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con el registro de las mediciones.");
            _mp.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();
            if (_mp.aceptar == true)
            {
                anteriorPagina();
            }
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Saves and then offers to leave for the search-results screen.
            grabar(2);
        }

        private void btnGrabarContinuar_Click(object sender, RoutedEventArgs e)
        {
            // Saves and then moves to the next screen in the current flow.
            grabar(1);
        }

        /// <summary>
        /// Save pipeline: validate required fields, build objValoracion, update or insert the first
        /// part of the assessment, store the child's result, refresh the consultation hash in the
        /// diagnosis flow, then navigate according to tipo (1 continue, 2 save and exit). Any other
        /// tipo saves without navigating.
        /// </summary>
        private void grabar(int tipo)
        {
            MensajePersonalizado.reset();
            if (validaCamposRegistro() == true)
            {
                llenaObjetoValoracion();
                // When a first part already exists, it is updated instead of inserted;
                // cveEstatusSync becomes 1 when verificarEstatusSincronizacion returns null or
                // empty, and 3 otherwise.
                if (niño.existePrimerParteValoracion == true && niño.cveValoracion > 0)
                {
                    niño.objValoracion.cveEstatusSync = string.IsNullOrEmpty(new bsnValoracion().verificarEstatusSincronizacion(niño)) ? 1 : 3;
                    new bsnValoracion().actualizarPrimerParteValoracion(niño);
                }
                else
                {
                    // The new consecutive is stored on niño before the insert, because
                    // grabarPrimerParteValoracion receives the whole niño object.
                    niño.cveValoracion = new bsnValoracion().obtenerConsecutivo(niño);
                    niño.objValoracion.cveEstatusSync = 1;
                    // Formatting the current time and parsing it back with the same pattern cuts
                    // it to whole seconds before it is stored as fecCaptura.
                    niño.objValoracion.fecCaptura = DateTime.ParseExact(System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);

                    if (new bsnValoracion().grabarPrimerParteValoracion(niño))
                    {
                        // Setting this flag sends a second save from this screen down the update
                        // path instead of inserting again.
                        niño.existePrimerParteValoracion = true;
                    }
                    else
                    {
                        MensajePersonalizado.reset();
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Error al grabar";
                        _mp.operador.Append(
                            "No fue posible grabar la valoración. Por favor intenta nuevamente.");
                        _mp.perfil = "Brigadista/Capturista";
                        mostrarMessageBoxPersonalizadoCorto();
                        // On a failed insert the method stops here, before the child's result is
                        // stored or any navigation happens.
                        return;
                    }
                }
                // Inserts or updates the child's result row, depending on whether one already
                // exists.
                grabarResultadoNiño();
                if (niño.fromDX)
                {
                    // In the diagnosis flow a hash of the assessment is generated and the
                    // consultation is updated only when that hash is not already stored.
                    niño.objValoracion.hashValoracion = new bsnValoracion().generaHashValoracion(niño);
                    if (!new bsnValoracion().existeHashValoracion(niño))
                    {
                        new bsnValoracion().actualizarHashConsulta(niño);
                    }
                }
                if (tipo == 1)
                {
                    siguientePagina();
                }
                else if (tipo == 2)
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Registro de información parcial";
                    mp.perfil = "Brigadista/Capturista";
                    mp.operador.Append("Deberá de continuar con el registro de la valoración posteriormente.");
                    MessageBoxDortanorAccionesCorto _mbmc = new MessageBoxDortanorAccionesCorto();
                    _mbmc.ShowDialog();
                    // Aceptar hides this window and opens the search results modally; Cancelar
                    // leaves the user on this screen with the data already saved.
                    if (mp.aceptar == true)
                    {
                        this.Hide();
                        resultadoBusquedaValoraciones rbv = new resultadoBusquedaValoraciones();
                        rbv.ShowDialog();
                    }
                    else if (mp.cancelar)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Upsert of the child's result: grabarResultadoNiño when none exists,
        /// actualizarResultadoNiño otherwise.
        /// </summary>
        private void grabarResultadoNiño()
        {
            bsnValoracion bsnV = new bsnValoracion();
            if (!bsnV.existeResultadoParaNiño(niño))
            {
                bsnV.grabarResultadoNiño(niño);
            }
            else
            {
                bsnV.actualizarResultadoNiño(niño);
            }
        }

        /// <summary>
        /// Next screen depends on the flow: seguimiento_laboratorio in the diagnosis flow,
        /// valoracion_agudeza_visual otherwise. This window is hidden, and ShowDialog blocks until
        /// the next one closes.
        /// </summary>
        private void siguientePagina()
        {
            if (niño.fromDX)
            {
                this.Hide();
                seguimiento_laboratorio dx = new seguimiento_laboratorio();
                dx.ShowDialog();
            }
            else if (!niño.fromDX)
            {
                this.Hide();
                valoracion_agudeza_visual dx = new valoracion_agudeza_visual();
                dx.ShowDialog();
            }
        }

        private void llenaObjetoValoracion()
        {
            Valoracion _objValoracion = new Valoracion()
            {
                fecValoracion = DateTime.Parse(dpFecValoracion.Text).AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute).AddMilliseconds(DateTime.Now.Millisecond),
                peso = Convert.ToDouble(txtPeso.Text),
                talla = Convert.ToDouble(txtTalla.Text),
                cc = Convert.ToDouble(txtcc.Text),
                BtallaParaEdad = calcularTallaParaEdad(),
                tallaMadre = String.IsNullOrEmpty(txtTallaMadre.Text) ? -1 : Convert.ToDouble(txtTallaMadre.Text),
                tallaPadre = String.IsNullOrEmpty(txtTallaPadre.Text) ? -1 : Convert.ToDouble(txtTallaPadre.Text),
                tallaBlancoFam = (calcular_Tall_Blanco_Familiar() > 0 ? calcular_Tall_Blanco_Familiar() / 100 : -1),
                tallaEvalBlancoFam = Evaluar_Talla_Blanco_Familiar(),
                imc = string.IsNullOrEmpty(txtIMC.Text) ? -1 : Convert.ToDouble(txtIMC.Text),
                riesgoIMCparaEdad = calcularSemaforoIMC_Edad(calcularIMC_Edad()),
                ICE = string.IsNullOrEmpty(txtICE.Text) ? -1 : Convert.ToDouble(txtICE.Text),
                riesgoICE = calcularIndiceCinturaEstatura(),
                BclasifEdoNutricional = calcularSemaforoEdoNutricional(),
                cveOperador = esc.cveOperador,
                cveResultadoValoracion = calcularSemaforoIMC_ICE()
            };
            niño.objValoracion = _objValoracion;
        }

        private bool validaCamposRegistro()
        {
            // Required fields are checked in this order: date, peso, talla, cc. The first empty
            // one gets a message and focus, and false is returned. The parents' heights are
            // optional.
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(dpFecValoracion.Text))
            {
                MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                _mp.titulo = "Campo requerido";
                _mp.operador.Append(
                    "El campo “Fecha de valoración nutricional” es obligatorio. Por favor ingrésalo.");
                _mp.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                dpFecValoracion.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtPeso.Text))
            {
                MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                _mp.titulo = "Campo requerido";
                _mp.operador.Append(
                    "El campo “Peso” es obligatorio. Por favor ingrésalo.");
                _mp.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                txtPeso.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtTalla.Text))
            {
                MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                _mp.titulo = "Campo requerido";
                _mp.operador.Append(
                    "El campo “Estatura” es obligatorio. Por favor ingresa la estatura en metros, ej: 1.65");
                _mp.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                txtTalla.Focus();
                return false;
            }
            else if (string.IsNullOrEmpty(txtcc.Text))
            {
                MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                _mp.titulo = "Campo requerido";
                _mp.operador.Append(
                    "El campo “Circunferencia de cintura” es obligatorio. Por favor ingrésalo.");
                _mp.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizadoCorto();
                txtcc.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the short single-button message box, which reads the MensajePersonalizado composed
        /// just before.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
            _mbmc.ShowDialog();
        }

        // actúa con la configuración de píerdida del focus en el campo de dpFecValoracion 
        //verifica que la fecha ingresada no sea mayor ala fecha actual y no tenga una antigüedad mayor a los 15 días
        private void dpFecValoracion_LostFocus(object sender, RoutedEventArgs e)
        {
            // Checks, in order: that the text parses as a date, that it is not before the fixed
            // lower bound, and that it is not after today. For a new assessment (no first part
            // saved, or nuevaValoracion) it must also be no more than 15 days old. Each failure
            // shows its own message, clears the date and refocuses; empty text passes without a
            // message and is caught later by validaCamposRegistro.
            MensajePersonalizado.reset();
            if (!String.IsNullOrEmpty(dpFecValoracion.Text))
            {
                if (esFechaValida(dpFecValoracion.Text))
                {
                    if (!(utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA",
                            dpFecValoracion.Text, "01/01/1900")))
                    {
                        if (!(utileriaFechas.operacionesFechas.getInstance().fechaMayorQue("DD/MM/AAAA",
                                 dpFecValoracion.Text, (DateTime.Now.ToString("dd/MM/yyyy")))))
                        {
                            // Reopened assessments skip the 15-day limit, so their stored date
                            // stays valid even when it is older.
                            if (niño.existePrimerParteValoracion == false || niño.nuevaValoracion == true)
                            {
                                if (utileriaFechas.operacionesFechas.getInstance().fechaMenorQue("DD/MM/AAAA",
                                    dpFecValoracion.Text, ((DateTime.Now).AddDays(-15).ToString("dd/MM/yyyy"))))
                                {
                                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                                    _mp.titulo = "Fecha inválida";
                                    _mp.operador.Append(
                                        "La fecha de la valoración no debe ser de una antigüedad mayor a 15 días a la fecha de hoy. Por favor revisa la fecha que ingresaste.");
                                    _mp.perfil = "Brigadista/Capturista";
                                    MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                                    _mbmc.ShowDialog();
                                    dpFecValoracion.Text = string.Empty;
                                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                                }
                            }
                        }
                        else
                        {
                            MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                            _mp.titulo = "Fecha inválida";
                            _mp.operador.Append(
                                "Estás ingresando una fecha de valoración posterior a la fecha de hoy. Por favor revísalo.");
                            _mp.perfil = "Brigadista/Capturista";
                            MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                            _mbmc.ShowDialog();
                            dpFecValoracion.Text = string.Empty;
                            dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                        }
                    }
                    else
                    {
                        MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                        _mp.titulo = "Fecha inválida";
                        _mp.operador.Append(
                            "Estás ingresando una fecha de valoración inválida. Por favor revísalo.");
                        _mp.perfil = "Brigadista/Capturista";
                        MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                        _mbmc.ShowDialog();
                        dpFecValoracion.Text = string.Empty;
                        dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                    }
                }
                else
                {
                    MensajePersonalizado _mp = MensajePersonalizado.getInstance();
                    _mp.titulo = "Fecha inválida";
                    _mp.operador.Append(
                        "La fecha de la valoración está en un formato incorrecto. Por favor ingresa la fecha en el formato dd/mm/aaaa, o selecciona su fecha de valoración usando el calendario.");
                    _mp.perfil = "Brigadista/Capturista";
                    MessageBoxDortanorCorto _mbmc = new MessageBoxDortanorCorto();
                    _mbmc.ShowDialog();
                    dpFecValoracion.Text = string.Empty;
                    dpFecValoracion.Dispatcher.BeginInvoke(new Action(() => dpFecValoracion.Focus()));
                }
            }
        }

        /// <summary>
        /// Returns true when DateTime.Parse accepts the text under the current culture, and false
        /// on any exception.
        /// </summary>
        private bool esFechaValida(string fecha)
        {
            try
            {
                DateTime test = DateTime.Parse(fecha);
                return true;
            }
            catch (Exception e)
            {
                String emsg = e.Message.ToString();
                return false;
            }
        }
        
        //Configuración para mostrar mensaje de color en caso de que
        //se necesite ver la grafica de indice de masa corporal por edad
        private void btnVerGrafica_Click(object sender, RoutedEventArgs e)
        {
            // Previous series are removed so repeated clicks do not stack several series on the
            // chart.
            grafica_talla_para_la_edad.Series.Clear();
            string _edad_en_Meses = calcularAñosConMesesGrafica();

            double _edad = Double.Parse(_edad_en_Meses);
            double _iMC_Edad = calcularIMC_Edad();
            // The chart opens only when IMC could be computed (peso and talla present and
            // parseable) and the age is over 0 months; otherwise the click does nothing.
            if (_iMC_Edad > 0 && _edad > 0)
            {
                cargaGraficaIMC_para_la_edad(_iMC_Edad, _edad);
                // The classification light is refreshed before the popup opens, so the window
                // behind it matches the values being plotted.
                calcularSemaforoEdoNutricional();
                popupIMC_para_la_edad.IsOpen = true;
            }
        }

        private void dpFecValoracion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The date box accepts only digits (ASCII 48–57) and '/' (47), the characters of a
            // dd/MM/yyyy date.
            int asciiValue = Convert.ToInt32(Convert.ToChar(e.Text));
            if (asciiValue >= 47 && asciiValue <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void btnCerrarPopup_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the popup; the plotted series stays until the next btnVerGrafica click
            // clears it.
            popupIMC_para_la_edad.IsOpen = false;
        }
    }
}
