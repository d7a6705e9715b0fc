/*
 * A WPF window that gathers report filters, fetches rows through bsnReportes, adds computed
 * columns and shows them in an embedded RDLC local report in rptReporte. The constructor fills the
 * combo boxes from the business layer. btnVerReporte_Click turns the current selections into the
 * filter fields and passes them to one of three builders, chosen by the report title. Each builder
 * clears the old data sources and returns early with a modal message when no rows come back.
 * Otherwise it enriches the DataTable and binds it under the dataset name that its .rdlc file
 * expects.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Microsoft.Reporting.WinForms;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.Reportes;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace wpf_DORTANOR_escolar.Reportes
{
    /// <summary>
    /// Interaction logic for reporte_lista_nominal_um.xaml
    /// </summary>
    public partial class reporte_lista_nominal_um : Window
    {
        /// <summary>
        /// Win32 system-command id for Close, removed from the window menu in Window_Loaded.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Instances obtained from getInstance; escuela.cveEscuela gates the nominal-list report.
        /// </summary>
        private Niño niño = Niño.getInstance();
        private Escuela escuela = Escuela.getInstance();
        /// <summary>
        /// Title of the chosen report, used by btnVerReporte_Click to pick the builder.
        /// </summary>
        private string cita;
        /// <summary>
        /// Both dates hold dd/MM/yyyy text, or an empty string when either picker was blank at the
        /// last click.
        /// </summary>
        private string fecInicio;
        private string fecFin;
        /// <summary>
        /// When true, the results report is asked for the current day, and the date range is still
        /// passed but set aside by the choice of this flag.
        /// </summary>
        private bool hoy = false;
        /// <summary>
        /// The filter keys start at -1 and are set only when the combo's value is above zero.
        /// btnLimpiar_Click puts cveGrado, cveGrupo and tipoConsulta back to -1.
        /// </summary>
        private int cveGrado = -1;
        private int cveGrupo = -1;
        /// <summary>
        /// 0 means without a valuation and 1 means with one, taken from the cmbValoracion text in
        /// btnVerReporte_Click.
        /// </summary>
        private int cveTipoValoracion = -1;
        private int tipoConsulta = -1;

        public reporte_lista_nominal_um()
        {
            // InitializeComponent must run first because every following line uses the controls it
            // creates.
            InitializeComponent();
            cmbReportes.Items.Add("Registro de infantes según resultado de la valoración");
            // Selecting index 0 raises cmbReportes_SelectionChanged, which shows the date range
            // group for this report title.
            cmbReportes.SelectedIndex = 0;
            // The item source is bound before SelectedValue is set, because the value is matched
            // against the bound rows' cveTipo.
            obtieneTipoConsulta(cmbTipoConsulta);
            cmbTipoConsulta.SelectedValue = "1";
            obtieneGrupoEscolar(cmbGrupo);
            obtieneGradoEscolar(cmbGrado);
            // These items are plain strings with no SelectedValuePath, so SelectedValue returns
            // the text itself. btnVerReporte_Click compares it against these exact literals.
            cmbValoracion.Items.Add("Con valoración");
            cmbValoracion.Items.Add("Sin valoración");
        }

        /// <summary>
        /// Binds the DataView of the consultation-type table, showing the descripcion column and
        /// using cveTipo as the selected value.
        /// </summary>
        private void obtieneTipoConsulta(System.Windows.Controls.ComboBox cmbTipoConsulta)
        {
            DataTable dt = new bsnUnidadSalud().obtieneTipoConsulta();
            cmbTipoConsulta.ItemsSource = dt.DefaultView;
            cmbTipoConsulta.DisplayMemberPath = "descripcion";
            cmbTipoConsulta.SelectedValuePath = "cveTipo";
        }

        /// <summary>
        /// Same binding pattern for groups, with the value taken from cveGrupo.
        /// </summary>
        private void obtieneGrupoEscolar(System.Windows.Controls.ComboBox cmbGrupo)
        {
            DataTable dt = new bsnNiño().obtenerGrupoEscolar();
            cmbGrupo.ItemsSource = dt.DefaultView;
            cmbGrupo.DisplayMemberPath = "descripcion";
            cmbGrupo.SelectedValuePath = "cveGrupo";
        }

        /// <summary>
        /// Same binding pattern for grades, with the value taken from cveGradoEscolar.
        /// </summary>
        private void obtieneGradoEscolar(System.Windows.Controls.ComboBox cmbGradoEscolar)
        {
            DataTable dt = new bsnNiño().obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = dt.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The native handle exists by the time Loaded fires, which is why this runs here
            // rather than in the constructor.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            // Flags 0 means by-command removal of SC_CLOSE, which disables the title-bar close.
            // Leaving then goes through btnCancelarSalir_Click.
            DeleteMenu(hMenu, SC_CLOSE, 0x0);
        }

        private void btnVerReporte_Click(object sender, RoutedEventArgs e)
        {
            if (cmbReportes.SelectedValue != null)
            {
                cita = cmbReportes.SelectedValue.ToString();

                // With "today" checked, the date fields are not read, and fecInicio and fecFin
                // keep whatever they held before.
                if (chkHoy.IsChecked == true)
                {
                    hoy = true;
                }
                else
                {
                    // The range is used only when both pickers have text. DateTime.Parse reads
                    // each one with the current culture and the result is reformatted as
                    // dd/MM/yyyy.
                    if (!String.IsNullOrEmpty(dPFecInicio.Text) && !string.IsNullOrEmpty(dPFecFin.Text))
                    {
                        fecInicio = DateTime.Parse(dPFecInicio.Text).ToString("dd/MM/yyyy");
                        fecFin = DateTime.Parse(dPFecFin.Text).ToString("dd/MM/yyyy");
                        hoy = false;
                    }
                    else
                    {
                        fecInicio = String.Empty;
                        fecFin = String.Empty;
                        hoy = false;
                    }
                }

                // Convert.ToInt32 turns a null SelectedValue into 0, so an empty combo fails the >
                // 0 test and leaves the field unchanged.
                if (Convert.ToInt32(cmbGrado.SelectedValue) > 0)
                {
                    cveGrado = Convert.ToInt32(cmbGrado.SelectedValue);
                }
                if (Convert.ToInt32(cmbGrupo.SelectedValue) > 0)
                {
                    cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue);
                }
                if (Convert.ToInt32(cmbTipoConsulta.SelectedValue) > 0)
                {
                    tipoConsulta = Convert.ToInt32(cmbTipoConsulta.SelectedValue);
                }

                // Neither literal matching leaves cveTipoValoracion at its previous value.
                string tipoValoracion = cmbValoracion.SelectedValue == null ? String.Empty : cmbValoracion.SelectedValue.ToString();
                if (!String.IsNullOrEmpty(tipoValoracion))
                {
                    if (tipoValoracion == "Sin valoración")
                    {
                        cveTipoValoracion = 0;
                    }
                    else if (tipoValoracion == "Con valoración")
                    {
                        cveTipoValoracion = 1;
                    }
                }

                // The dispatch compares exact title strings, so these must stay identical to the
                // text added to cmbReportes.
                if (cita == "Registro de escolares según información adicional")
                {
                    verReporteListaNominal(cveGrado, cveGrupo, cveTipoValoracion);
                }
                else if(cita == "Registro de infantes según resultado de la valoración")
                {
                    verReporteResultados(hoy, fecInicio, fecFin, cveGrado, cveGrupo, cveTipoValoracion, tipoConsulta);
                }
                else if (cita == "Registro de escolares según consentimiento informado")
                {
                    verReporteConsentimiento(cveGrado, cveGrupo, cveTipoValoracion);
                }
            }
        }

        /// <summary>
        /// Builds the school nominal list. It runs only when the school key is non-empty, numbers
        /// the rows, adds age columns and places summary values on the first row.
        /// </summary>
        private void verReporteListaNominal(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            if (!String.IsNullOrEmpty(this.escuela.cveEscuela))
            {
                try
                {
                    // Clearing first stops a previous report's data source from staying bound next
                    // to the new one.
                    rptReporte.LocalReport.DataSources.Clear();

                    DataTable dt = new bsnReportes().reporteListadoNominal(cveGrado, cveGrupo, cveTipoValoracion);
                    if (dt.Rows.Count == 0)
                    {
                        // The message object is reset and refilled before the short modal opens.
                        // The viewer is then cleared so no earlier report stays visible.
                        MensajePersonalizado.reset();
                        MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                        mensaje.titulo = "Registro de escolares según información adicional";
                        mensaje.perfil = "Registro de escolares según información adicional";
                        mensaje.operador.Append("No se tiene un registro de niños con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                        MessageBoxDortanorCorto modal = new MessageBoxDortanorCorto();
                        modal.ShowDialog();
                        rptReporte.Clear();
                        return;
                    }
                    
                    // An empty copy is given an auto-increment column before loading, and the
                    // reader supplies every other column. The copy keeps the table name.
                    DataTable dtCopia = new DataTable(dt.TableName);
                    // The reader has no consecutivo column, so the load fills it from seed 1 with
                    // step 1, and rows are numbered 1, 2, 3 in load order.
                    DataColumn column = new DataColumn("consecutivo");
                    column.AutoIncrement = true;
                    column.AutoIncrementSeed = 1;
                    column.AutoIncrementStep = 1;
                    column.DataType = typeof(int);
                    dtCopia.Columns.Add(column);
                    dtCopia.BeginLoadData();
                    DataTableReader dtReader = new DataTableReader(dt);
                    dtCopia.Load(dtReader);
                    dtCopia.EndLoadData();

                    dtCopia.Columns.Add("edad_años", typeof(int));
                    dtCopia.Columns.Add("edad_meses", typeof(int));
                    dtCopia.Columns.Add("total_niños", typeof(int));
                    foreach (DataRow drCopia in dtCopia.Rows)
                    {
                        // Age in whole years and leftover months, measured against the machine
                        // clock. For birth month 8 day 20, current month 3 day 10 and a year
                        // difference of 9, the years drop to 8 and the months go -5, -6, then +12
                        // to give 6.
                        DateTime fec_naci = DateTime.Parse(drCopia["fecNacimiento"].ToString());
                        DateTime now = DateTime.Now;

                        int years = now.Year - fec_naci.Year;
                        if (now.Month < fec_naci.Month || (now.Month == fec_naci.Month && now.Day < fec_naci.Day)) years--;

                        int months = now.Month - fec_naci.Month;
                        if (now.Day < fec_naci.Day) months--;
                        if (months < 0) months += 12;

                        drCopia["edad_años"] = years;
                        drCopia["edad_meses"] = months;
                    }

                    // Counts distinct children rather than rows. Field<string> needs cveNiño to be
                    // stored as a string.
                    int total_niños = dtCopia.AsEnumerable().Select(r => r.Field<string>("cveNiño")).Distinct().Count();
                    // Summary values are written only on row 0, and every other row leaves these
                    // columns null. The report has to read them from the first row.
                    dtCopia.Rows[0]["total_niños"] = total_niños;

                    dtCopia.Columns.Add("grados_escolares", typeof(int));
                    int selected_grados_escolares = cveGrado;
                    // Stores the grade key as passed to this method, -1 included, so the report
                    // can show which filter applied.
                    dtCopia.Rows[0]["grados_escolares"] = selected_grados_escolares;

                    dtCopia.Columns.Add("grupo_escolares", typeof(int));
                    int selected_grupo_escolares = cveGrupo;
                    dtCopia.Rows[0]["grupo_escolares"] = selected_grupo_escolares;
                    
                    // "dtLista" must match the dataset name defined inside
                    // reporte_lista_nominal.rdlc.
                    ReportDataSource fichaTecnicaMedidas = new ReportDataSource("dtLista", dtCopia);
                    rptReporte.LocalReport.DataSources.Add(fichaTecnicaMedidas);
                    rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_lista_nominal.rdlc";
                    // The export name is built from the first row's escuela value.
                    rptReporte.LocalReport.DisplayName = "Registro de escolares según información adicional" + "_" + "ESCUELA: " + dt.Rows[0]["escuela"].ToString();
                    // LocalReport.Refresh reprocesses the data, and RefreshReport redraws the
                    // viewer.
                    rptReporte.LocalReport.Refresh();
                    rptReporte.RefreshReport();
                    rptReporte.ZoomPercent = 100;
                    rptReporte.Visible = true;
                }
                catch(Exception e)
                {
                    // On an exception, the viewer keeps whatever state it reached before the
                    // failure.
                    e.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Builds the valuation-results report from the date or today selection and the filter
        /// keys. It works directly on the returned table instead of a copy.
        /// </summary>
        private void verReporteResultados(bool hoy, String fecha_inicio, String fecha_fin, int cveGrado, int cveGrupo, int cveTipoValoracion, int tipoConsulta)
        {
            try
            {
                rptReporte.LocalReport.DataSources.Clear();

                // hoy, the two date strings and the filter keys are passed unchanged, so -1 and
                // empty strings reach bsnReportes as they are.
                DataTable dt = new bsnReportes().reporteResultadosUM(hoy, fecha_inicio, fecha_fin, cveGrado, cveGrupo, cveTipoValoracion, tipoConsulta);

                if (dt.Rows.Count == 0)
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Registro de escolares según resultado de la valoración";
                    mensaje.perfil = "Registro de escolares según resultado de la valoración";
                    mensaje.operador.Append("No se tiene un registro de niños valorados con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                    MessageBoxDortanorCorto modal = new MessageBoxDortanorCorto();
                    modal.ShowDialog();
                    rptReporte.Clear();
                    return;
                }

                dt.Columns.Add("edad_años", typeof(int));
                dt.Columns.Add("edad_meses", typeof(int));
                dt.Columns.Add("consecutivo", typeof(int));
                dt.Columns.Add("total_niños", typeof(int));
                // Rows for the same child share a number, and the counter goes up only when
                // cveNiño differs from the previous row. Keys A, A, B give 1, 1, 2, so this relies
                // on the rows arriving grouped by child.
                string consecutivo = String.Empty;
                int index = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    if(consecutivo != dr["cveNiño"].ToString())
                    {
                        ++index;
                        consecutivo = dr["cveNiño"].ToString();
                    }
                    dr["consecutivo"] = index;

                    // Same years-and-months age calculation as in the nominal list.
                    DateTime fec_naci = DateTime.Parse(dr["fecNacimiento"].ToString());
                    DateTime now = DateTime.Now;

                    int years = now.Year - fec_naci.Year;
                    if (now.Month < fec_naci.Month || (now.Month == fec_naci.Month && now.Day < fec_naci.Day)) years--;

                    int months = now.Month - fec_naci.Month;
                    if (now.Day < fec_naci.Day) months--;
                    if (months < 0) months += 12;

                    dr["edad_años"] = years;
                    dr["edad_meses"] = months;
                }

                // Distinct count of cveNiño, written only on the first row.
                int total_niños = dt.AsEnumerable().Select(r => r.Field<string>("cveNiño")).Distinct().Count();
                dt.Rows[0]["total_niños"] = total_niños;

                dt.Columns.Add("grados_escolares", typeof(int));
                int selected_grados_escolares = cveGrado;
                dt.Rows[0]["grados_escolares"] = selected_grados_escolares;

                dt.Columns.Add("grupo_escolares", typeof(int));
                int selected_grupo_escolares = cveGrupo;
                dt.Rows[0]["grupo_escolares"] = selected_grupo_escolares;

                // "resultados" must match the dataset name in reporte_lista_resultados_um.rdlc.
                ReportDataSource fichaTecnicaMedidas = new ReportDataSource("resultados", dt);
                rptReporte.LocalReport.DataSources.Add(fichaTecnicaMedidas);
                rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_lista_resultados_um.rdlc";
                // The display name uses the first row's descripcion column, labelled as the health
                // unit.
                rptReporte.LocalReport.DisplayName = "Registro de escolares según resultado de la valoración" + "_" + "UNIDAD_DE_SALUD: " + dt.Rows[0]["descripcion"].ToString();
                rptReporte.LocalReport.Refresh();
                rptReporte.RefreshReport();
                rptReporte.ZoomPercent = 100;
                rptReporte.Visible = true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// Builds the informed-consent list. It uses the same auto-numbered copy as the nominal
        /// list but adds no age columns, and unlike that report it does not check the school key.
        /// </summary>
        private void verReporteConsentimiento(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                rptReporte.LocalReport.DataSources.Clear();

                DataTable dt = new bsnReportes().reporteConsentimiento(cveGrado, cveGrupo, cveTipoValoracion);

                if (dt.Rows.Count == 0)
                {
                    MensajePersonalizado.reset();
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Registro de escolares según consentimiento informado";
                    mensaje.perfil = "Registro de escolares según consentimiento informado";
                    mensaje.operador.Append("No se tiene un registro de niños con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                    MessageBoxDortanorCorto modal = new MessageBoxDortanorCorto();
                    modal.ShowDialog();
                    rptReporte.Clear();
                    return;
                }

                // Inserting the auto-increment column before Load numbers the rows 1, 2, 3 in load
                // order.
                DataTable dtCopia = new DataTable(dt.TableName);
                DataColumn column = new DataColumn("consecutivo");
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AutoIncrementStep = 1;
                column.DataType = typeof(int);
                dtCopia.Columns.Add(column);
                dtCopia.BeginLoadData();
                DataTableReader dtReader = new DataTableReader(dt);
                dtCopia.Load(dtReader);
                dtCopia.EndLoadData();

                dtCopia.Columns.Add("total_niños", typeof(int));

                // Number of distinct children, stored only on row 0 along with the grade and group
                // keys.
                int total_niños = dtCopia.AsEnumerable().Select(r => r.Field<string>("cveNiño")).Distinct().Count();
                dtCopia.Rows[0]["total_niños"] = total_niños;

                dtCopia.Columns.Add("grados_escolares", typeof(int));
                int selected_grados_escolares = cveGrado;
                dtCopia.Rows[0]["grados_escolares"] = selected_grados_escolares;

                dtCopia.Columns.Add("grupo_escolares", typeof(int));
                int selected_grupo_escolares = cveGrupo;
                dtCopia.Rows[0]["grupo_escolares"] = selected_grupo_escolares;

                // "dtListaConsentimiento" must match the dataset name in
                // reporte_consentimiento.rdlc.
                ReportDataSource dsLista = new ReportDataSource("dtListaConsentimiento", dtCopia);
                rptReporte.LocalReport.DataSources.Add(dsLista);
                rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_consentimiento.rdlc";
                rptReporte.LocalReport.DisplayName = "Registro de escolares según consentimiento informado" + "_" + "ESCUELA: " + dt.Rows[0]["escuela"].ToString();
                rptReporte.LocalReport.Refresh();
                rptReporte.RefreshReport();
                rptReporte.ZoomPercent = 100;
                rptReporte.Visible = true;
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// Unchecking "today" turns the date pickers back on.
        /// </summary>
        private void chkHoy_Unchecked(object sender, RoutedEventArgs e)
        {
            dPFecInicio.IsEnabled = true;
            dPFecFin.IsEnabled = true;
        }

        /// <summary>
        /// Either picker holding text disables the "today" checkbox, and clearing it enables the
        /// checkbox again. Each handler looks only at its own picker.
        /// </summary>
        private void dPFecInicio_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(dPFecInicio.Text))
            {
                chkHoy.IsEnabled = false;
            }
            else
            {
                chkHoy.IsEnabled = true;
            }
        }

        private void dPFecFin_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(dPFecFin.Text))
            {
                chkHoy.IsEnabled = false;
            }
            else
            {
                chkHoy.IsEnabled = true;
            }
        }

        /// <summary>
        /// Checking "today" disables both pickers. Text already in them stays, but
        /// btnVerReporte_Click ignores it while the box is checked.
        /// </summary>
        private void chkHoy_Checked(object sender, RoutedEventArgs e)
        {
            if (chkHoy.IsChecked == true)
            {
                dPFecInicio.IsEnabled = false;
                dPFecFin.IsEnabled = false;
            }
        }

        /// <summary>
        /// Asks for confirmation through the shared message object. ShowDialog blocks, so
        /// mensaje.aceptar is read only after the modal has closed.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
            mensaje.titulo = "Cerrar Pantalla";
            mensaje.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se cerrará. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de reportes.");
            mensaje.perfil = "Reportes";

            mostrarMessageBoxPersonalizadoAcciones();

            if (mensaje.aceptar)
            {
                anteriorPagina();
            }
        }

        /// <summary>
        /// Hides this window rather than closing it and opens the menu window modally, so this
        /// method returns only when that menu closes.
        /// </summary>
        private void anteriorPagina()
        {
            this.Hide();
            menu_unidad_salud ventana = new menu_unidad_salud();
            ventana.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones modal = new MessageBoxDortanorAcciones();
            modal.ShowDialog();
        }

        /// <summary>
        /// The results report shows the date range and disables the valuation combo. Any other
        /// title hides the range and enables the combo.
        /// </summary>
        private void cmbReportes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbReportes.SelectedValue != null)
            {
                if (cmbReportes.SelectedValue.ToString() == "Registro de infantes según resultado de la valoración")
                {
                    gbRangoFechas.Visibility = System.Windows.Visibility.Visible;
                    cmbValoracion.IsEnabled = false;
                }
                else
                {
                    gbRangoFechas.Visibility = System.Windows.Visibility.Hidden;
                    cmbValoracion.IsEnabled = true;
                }
            }
        }

        //VALIDAR INPUTS(fechas) INTEGER
        private void dPFecInicio_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Convert.ToChar needs e.Text to be exactly one character. Codes 47 to 57 are '/' and
            // the digits 0 to 9, so only those keystrokes reach the date picker.
            int charASCII = Convert.ToInt32(Convert.ToChar(e.Text));

            if (charASCII >= 47 && charASCII <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        //VALIDAR INPUTS(fechas) INTEGER
        private void dPFecFin_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same filter as the start-date picker: only '/' and digits get through.
            int charASCII = Convert.ToInt32(Convert.ToChar(e.Text));

            if (charASCII >= 47 && charASCII <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Sets the combo values to -1 to clear the selections, and resets the stored grade, group
        /// and consultation-type keys to their initial -1.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            cmbReportes.SelectedValue = -1;
            cmbGrado.SelectedValue = -1;
            cmbGrupo.SelectedValue = -1;
            cmbValoracion.SelectedValue = -1;
            cveGrado = -1;
            cveGrupo = -1;
            tipoConsulta = -1;
            cmbTipoConsulta.SelectedValue = -1;
        }
    }
}
