/*
 * Shows a report window where the user picks one of three school-roster reports and optional
 * grade, group, assessment and date filters, then renders the chosen local RDLC report in the
 * rptReporte viewer. btnVerReporte_Click reads the controls into the window's fields and passes
 * them to one of three ver* methods. Each of those asks bsnReportes for a DataTable, adds the
 * computed columns the report layout needs, binds the table under a fixed data-source name and
 * refreshes the viewer. Empty results show a MessageBoxDortanorCorto dialog instead, configured
 * through the shared MensajePersonalizado singleton, which must be reset and filled before the
 * dialog is created.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar.Reportes
{
    /// <summary>
    /// Interaction logic for reporte_lista_nominal.xaml
    /// </summary>
    public partial class reporte_lista_nominal : Window
    {
        /// <summary>
        /// Win32 system-menu command id for Close, passed to DeleteMenu when the window loads.
        /// </summary>
        const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// Text of the selected report in cmbReportes; the report methods are chosen by comparing
        /// it with the same literal strings added in the constructor.
        /// </summary>
        private string cita;
        /// <summary>
        /// Start date as a dd/MM/yyyy string, filled only when both date pickers have text; used
        /// only by the results report.
        /// </summary>
        private string fecInicio;
        private string fecFin;
        /// <summary>
        /// True when chkHoy was checked on the last click of btnVerReporte; the date fields keep
        /// their earlier values in that case.
        /// </summary>
        private bool hoy;
        private App_Code.Entidades.Niño niño = App_Code.Entidades.Niño.getInstance();
        /// <summary>
        /// Shared school singleton; verReporteListaNominal runs only when its cveEscuela is
        /// non-empty.
        /// </summary>
        private App_Code.Entidades.Escuela escuela = App_Code.Entidades.Escuela.getInstance();
        //valores por default
        private int cveGrado = -1;
        /// <summary>
        /// Stays at -1 until a group with a key above zero is chosen, and keeps that key across
        /// later clicks until btnLimpiar sets it back.
        /// </summary>
        private int cveGrupo = -1;
        /// <summary>
        /// -1 while nothing is chosen in cmbValoracion, 0 for "Sin valoración", 1 for "Con
        /// valoración".
        /// </summary>
        private int cveTipoValoracion = -1;

        /// <summary>
        /// Fills the report and assessment combos with literal strings and binds grade and group to
        /// database tables; the report strings must match the comparisons in btnVerReporte_Click
        /// and cmbReportes_SelectionChanged exactly.
        /// </summary>
        public reporte_lista_nominal()
        {
            InitializeComponent();
            cmbReportes.Items.Add("Registro de escolares según consentimiento informado");
            cmbReportes.Items.Add("Registro de escolares según información adicional");
            cmbReportes.Items.Add("Registro de escolares según resultado de la valoración");
            obtieneGrupoEscolar(cmbGrupo);
            obtieneGradoEscolar(cmbGrado);
            cmbValoracion.Items.Add("Con valoración");
            cmbValoracion.Items.Add("Sin valoración");
        }
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        //obtiene los grupos
        private void obtieneGrupoEscolar(ComboBox cmbGrupo)
        {
            // Binds the combo to the table's DefaultView so SelectedValue returns the cveGrupo key
            // of the chosen row while descripcion is shown.
            bsnNiño bsn = new App_Code.Business.bsnNiño();
            System.Data.DataTable t = bsn.obtenerGrupoEscolar();
            cmbGrupo.ItemsSource = t.DefaultView;
            cmbGrupo.DisplayMemberPath = "descripcion";
            cmbGrupo.SelectedValuePath = "cveGrupo";
        }

        //obtiene los grados escolares
        private void obtieneGradoEscolar(ComboBox cmbGradoEscolar)
        {
            // Same binding as for groups, with cveGradoEscolar as the value column that
            // btnVerReporte_Click converts to an int.
            bsnNiño bsn = new App_Code.Business.bsnNiño();
            System.Data.DataTable t = bsn.obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = t.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Omitir la "x" para cerrar en la ventana
            WindowInteropHelper helper = new WindowInteropHelper(this);
            // The handle exists once the window is loaded, which is why the Close entry is removed
            // here and not in the constructor; flags 0 identify the entry by its command id.
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0x0);
        }
        private void btnVerReporte_Click(object sender, RoutedEventArgs e)
        {
            // With no report chosen the click does nothing, and no filter field is changed.
            if (cmbReportes.SelectedValue != null)
            {
                cita = cmbReportes.SelectedValue.ToString();
                //condición que checa que se seleccíone el rango de fechas
                if (chkHoy.IsChecked == true)
                {
                    hoy = true;
                }
                else
                {
                    //validación que checa que las fechas contengan información, si no lo tienen solo se jecutará el reporte de Hoy
                    if (!string.IsNullOrEmpty(dPFecInicio.Text) && !string.IsNullOrEmpty(dPFecFin.Text))
                    {
                        // DateTime.Parse reads the picker text in the current culture, and the
                        // result is rewritten as day/month/year.
                        fecInicio = DateTime.Parse(dPFecInicio.Text).ToString("dd/MM/yyyy");//convierte la fecha a un valor legible para el SQL
                        fecFin = DateTime.Parse(dPFecFin.Text).ToString("dd/MM/yyyy");//convierte la fecha a un valor legible para el SQL
                        hoy = false;
                    }
                    else
                    {
                        fecInicio = string.Empty;
                        fecFin = string.Empty;
                        hoy = false;
                    }
                }
                //valida la selección de de cmbGradoEscolar y le da un valor diferente a "-1"
                if (Convert.ToInt32(cmbGrado.SelectedValue) > 0)
                {
                    cveGrado = Convert.ToInt32(cmbGrado.SelectedValue);
                }
                //valida la selección de de cmbGrupoEscolar y le da un valor diferente a "-1"
                if (Convert.ToInt32(cmbGrupo.SelectedValue) > 0)
                {
                    cveGrupo = Convert.ToInt32(cmbGrupo.SelectedValue);
                }
                //Valida la seleción entre cmbValoracion
                string criterioValoracion = cmbValoracion.SelectedValue == null ? string.Empty : cmbValoracion.SelectedValue.ToString();
                if (!string.IsNullOrEmpty(criterioValoracion))
                {
                    if (criterioValoracion == "Sin valoración")
                    {
                        cveTipoValoracion = 0;
                    }
                    else if (criterioValoracion == "Con valoración")
                    {
                        cveTipoValoracion = 1;
                    }
                }
                //valida el tipo de reporte que se va utilizar
                if (cita == "Registro de escolares según información adicional")
                {
                    verReporteListaNominal(cveGrado, cveGrupo, cveTipoValoracion);

                }
                //valida el tipo de reporte que se va utilizar
                else if (cita == "Registro de escolares según resultado de la valoración")
                {
                    verReporteResultados(hoy, fecInicio, fecFin, cveGrado, cveGrupo, cveTipoValoracion);
                }
                //valida el tipo de reporte que se va utilizar
                else if (cita == "Registro de escolares según consentimiento informado")
                {
                    verReporteConsentimiento(cveGrado, cveGrupo, cveTipoValoracion);
                }
            }
        }
        /// <summary>
        /// Builds the "información adicional" roster: copies the query result into a new table with
        /// an auto-numbered consecutivo column, adds age in years and months per row, and stores
        /// the distinct child count and the grade and group filters in the first row only.
        /// </summary>
        private void verReporteListaNominal(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            if (!string.IsNullOrEmpty(escuela.cveEscuela))
            {
                try
                {
                    //limpía los DatSource
                    this.rptReporte.LocalReport.DataSources.Clear();

                    App_Code.Business.bsnReportes reportes = new App_Code.Business.bsnReportes();
                    // The filter arguments are -1 when the user left that filter unset.
                    System.Data.DataTable dt = reportes.reporteListadoNominal(cveGrado, cveGrupo, cveTipoValoracion);

                    // An empty result resets the shared message, fills it, shows the modal short
                    // message box and clears the viewer, so no stale report stays visible.
                    if (dt.Rows.Count == 0)
                    {
                        App_Code.Entidades.MensajePersonalizado.reset();
                        App_Code.Entidades.MensajePersonalizado message = App_Code.Entidades.MensajePersonalizado.getInstance();
                        message.titulo = "Registro de escolares según información adicional";
                        message.perfil = "Registro de escolares según información adicional";
                        message.operador.Append("No se tiene un registro de niños con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                        MessageBoxDortanorCorto DortanorMsg = new MessageBoxDortanorCorto();
                        DortanorMsg.ShowDialog();
                        rptReporte.Clear();
                    }
                    else
                    {//clonar la tabla para implementarel lambda
                        // The new table has only the consecutivo column before loading; Load adds
                        // the source columns, and rows that bring no consecutivo value get the
                        // auto-increment, numbering them 1, 2, 3 in read order.
                        System.Data.DataTable dt2 = new System.Data.DataTable(dt.TableName);
                        DataColumn dc = new DataColumn("consecutivo");
                        dc.AutoIncrement = true;
                        dc.AutoIncrementSeed = 1;
                        dc.AutoIncrementStep = 1;
                        dc.DataType = typeof(Int32);
                        dt2.Columns.Add(dc);
                        //Comienza la carga de los datos y deja un nuevo consecutivo
                        dt2.BeginLoadData();
                        DataTableReader reader = new DataTableReader(dt);
                        dt2.Load(reader);
                        dt2.EndLoadData();
                        //crea las columnas para los dataset
                        dt2.Columns.Add("edad_años", typeof(Int32));
                        dt2.Columns.Add("edad_meses", typeof(Int32));
                        dt2.Columns.Add("total_niños", typeof(Int32));

                        //recorre los registros de la tabla para obtener la edad del niño en año y mese, imprimír la columna en la posición del registro
                        foreach (DataRow row in dt2.Rows)
                        {
                            // fecNacimiento is read as text and parsed, so the column must hold a
                            // date the current culture can parse.
                            DateTime birthDate = DateTime.Parse(row["fecNacimiento"].ToString());
                            DateTime today = DateTime.Now;
                            int years = today.Year - birthDate.Year;
                            // Years are reduced by one when this year's birthday has not come yet,
                            // e.g. born on day 15 of month 5 and today is day 10 of month 3 gives
                            // one less year.
                            if (today.Month < birthDate.Month || (today.Month == birthDate.Month && today.Day < birthDate.Day)) years--;
                            int months = today.Month - birthDate.Month;
                            // Same example for months: 3 - 5 = -2, then -3 because day 10 is
                            // before day 15, then +12 below gives 9 months.
                            if (today.Day < birthDate.Day) months--;
                            // handles the case of birthdate being in later month than today
                            if (months < 0) months += 12;
                            // imprimir edad del niño
                            int edadNiño = years;
                            int edadNiñoMeses = months;

                            row["edad_años"] = edadNiño;
                            row["edad_meses"] = edadNiñoMeses;
                        }
                        // Counts distinct cveNiño values; Field<string> needs cveNiño to be a
                        // string column, so a child appearing in several rows is counted once.
                        var tot_niños = (from r in dt2.AsEnumerable() select r.Field<string>("cveNiño")).Distinct().Count();
                        // Only the first row carries the total; the other rows keep DBNull in
                        // total_niños, grados_escolares and grupo_escolares.
                        dt2.Rows[0]["total_niños"] = tot_niños;
                        dt2.Columns.Add("grados_escolares", typeof(Int32));
                        int ge = cveGrado;
                        dt2.Rows[0]["grados_escolares"] = ge;

                        dt2.Columns.Add("grupo_escolares", typeof(Int32));
                        int gp = cveGrupo;
                        dt2.Rows[0]["grupo_escolares"] = gp;
                        //agrega los DataSet
                        Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("dtLista", dt2);
                        this.rptReporte.LocalReport.DataSources.Add(rds);

                        // indica el reporte a utilizar
                        this.rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_lista_nominal.rdlc";
                        //Cambia el nombre de la pestaña con el nombre de la escuela
                        this.rptReporte.LocalReport.DisplayName = "Registro de escolares según información adicional_ESCUELA: " + dt.Rows[0]["escuela"].ToString();
                        // LocalReport.Refresh reprocesses the data sources, and RefreshReport then
                        // redraws the viewer with them.
                        this.rptReporte.LocalReport.Refresh();
                        //vuelve a cargar los datasource para el reporte
                        this.rptReporte.RefreshReport();
                        this.rptReporte.ZoomPercent = 100;//ajuste a 100% de zoom el reporte
                                                          //hace visible el reporte
                        this.rptReporte.Visible = true;
                    }
                }
                catch (Exception e)
                {
                    e.Message.ToString();
                }
            }
        }
        /// <summary>
        /// Builds the assessment-results report, the only one that uses the date range and hoy
        /// flag; it works on the query table itself instead of a copy.
        /// </summary>
        private void verReporteResultados(bool hoy, string fecha_inicio, string fecha_fin, int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                //limpía los DatSource
                this.rptReporte.LocalReport.DataSources.Clear();

                App_Code.Business.bsnReportes reportes = new App_Code.Business.bsnReportes();
                // hoy comes from chkHoy; when it is false and both dates were empty, the strings
                // passed here are empty.
                System.Data.DataTable dt = reportes.reporteResultados(hoy, fecha_inicio, fecha_fin, cveGrado, cveGrupo, cveTipoValoracion);

                if (dt.Rows.Count == 0)
                {
                    App_Code.Entidades.MensajePersonalizado.reset();
                    App_Code.Entidades.MensajePersonalizado message = App_Code.Entidades.MensajePersonalizado.getInstance();
                    message.titulo = "Registro de escolares según resultado de la valoración";
                    message.perfil = "Registro de escolares según resultado de la valoración";
                    message.operador.Append("No se tiene un registro de niños valorados con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                    MessageBoxDortanorCorto DortanorMsg = new MessageBoxDortanorCorto();
                    DortanorMsg.ShowDialog();
                    rptReporte.Clear();
                }
                else
                {
                    //recorre los registros de la tabla para obtener la edad del niño en año y mese, imprimír la columna en la posición del registro
                    dt.Columns.Add("edad_años", typeof(Int32));
                    dt.Columns.Add("edad_meses", typeof(Int32));
                    dt.Columns.Add("consecutivo", typeof(Int32));
                    dt.Columns.Add("total_niños", typeof(Int32));
                    // consecutivo is numbered per child, not per row: it increases whenever
                    // cveNiño differs from the previous row, so rows A, A, B, A get 1, 1, 2, 3;
                    // grouping depends on the query returning a child's rows together.
                    string cveActual = string.Empty;
                    int conscutivo = 0;
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        if (cveActual != row["cveNiño"].ToString())
                        {
                            conscutivo = conscutivo + 1;
                            cveActual = row["cveNiño"].ToString();
                        }
                        row["consecutivo"] = conscutivo;

                        // Same age-in-years-and-months calculation as in verReporteListaNominal,
                        // written into each row.
                        DateTime birthDate = DateTime.Parse(row["fecNacimiento"].ToString());
                        DateTime today = DateTime.Now;
                        int years = today.Year - birthDate.Year;
                        if (today.Month < birthDate.Month || (today.Month == birthDate.Month && today.Day < birthDate.Day)) years--;
                        int months = today.Month - birthDate.Month;
                        if (today.Day < birthDate.Day) months--;
                        // handles the case of birthdate being in later month than today
                        if (months < 0) months += 12;
                        int edadNiño = years;
                        int edadNiñoMeses = months;

                        row["edad_años"] = edadNiño;
                        row["edad_meses"] = edadNiñoMeses;
                    }
                    // Counts each cveNiño once even when a child has several result rows, and
                    // stores the count in the first row only.
                    var tot_niños = (from r in dt.AsEnumerable() select r.Field<string>("cveNiño")).Distinct().Count();
                    dt.Rows[0]["total_niños"] = tot_niños;

                    //agrega columna de grado y grupo escolar
                    dt.Columns.Add("grados_escolares", typeof(Int32));
                    int ge = cveGrado;
                    dt.Rows[0]["grados_escolares"] = ge;

                    dt.Columns.Add("grupo_escolares", typeof(Int32));
                    int gp = cveGrupo;
                    dt.Rows[0]["grupo_escolares"] = gp;

                    // "resultados" must match the dataset name in reporte_lista_resultados.rdlc.
                    Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("resultados", dt);
                    this.rptReporte.LocalReport.DataSources.Add(rds);

                    this.rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_lista_resultados.rdlc";
                    // This report reads the school name from a column called nombre instead of
                    // escuela.
                    this.rptReporte.LocalReport.DisplayName = "Registro de escolares según resultado de la valoración_ESCUELA: " + dt.Rows[0]["nombre"].ToString();
                    this.rptReporte.LocalReport.Refresh();
                    this.rptReporte.RefreshReport();
                    this.rptReporte.ZoomPercent = 100;//ajuste a 100% de zoom el reporte
                    this.rptReporte.Visible = true;

                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }
        /// <summary>
        /// Builds the informed-consent roster the same way as verReporteListaNominal, with
        /// auto-numbered rows and the count and filters in the first row, but without age columns.
        /// </summary>
        private void verReporteConsentimiento(int cveGrado, int cveGrupo, int cveTipoValoracion)
        {
            try
            {
                //limpía los DatSource
                this.rptReporte.LocalReport.DataSources.Clear();

                App_Code.Business.bsnReportes reportes = new App_Code.Business.bsnReportes();
                // The assessment key is sent here as well, since cmbValoracion stays enabled for
                // this report.
                System.Data.DataTable dt = reportes.reporteConsentimiento(cveGrado, cveGrupo, cveTipoValoracion);

                if (dt.Rows.Count == 0)
                {
                    App_Code.Entidades.MensajePersonalizado.reset();
                    App_Code.Entidades.MensajePersonalizado message = App_Code.Entidades.MensajePersonalizado.getInstance();
                    message.titulo = "Registro de escolares según consentimiento informado";
                    message.perfil = "Registro de escolares según consentimiento informado";
                    message.operador.Append("No se tiene un registro de niños con los datos que ingresaste y no se puede generar el reporte. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");

                    MessageBoxDortanorCorto DortanorMsg = new MessageBoxDortanorCorto();
                    DortanorMsg.ShowDialog();
                    rptReporte.Clear();
                }
                else
                {
                    //clonar la tabla para implementarel lambda
                    System.Data.DataTable dt2 = new System.Data.DataTable(dt.TableName);
                    DataColumn dc = new DataColumn("consecutivo");
                    dc.AutoIncrement = true;
                    dc.AutoIncrementSeed = 1;
                    dc.AutoIncrementStep = 1;
                    dc.DataType = typeof(Int32);
                    dt2.Columns.Add(dc);
                    dt2.BeginLoadData();
                    DataTableReader reader = new DataTableReader(dt);
                    dt2.Load(reader);
                    dt2.EndLoadData();

                    dt2.Columns.Add("total_niños", typeof(Int32));

                    // Field<string> requires cveNiño to be a string column in the consent query
                    // result.
                    var tot_niños = (from r in dt2.AsEnumerable() select r.Field<string>("cveNiño")).Distinct().Count();
                    dt2.Rows[0]["total_niños"] = tot_niños;

                    dt2.Columns.Add("grados_escolares", typeof(Int32));
                    int ge = cveGrado;
                    dt2.Rows[0]["grados_escolares"] = ge;

                    dt2.Columns.Add("grupo_escolares", typeof(Int32));
                    int gp = cveGrupo;
                    dt2.Rows[0]["grupo_escolares"] = gp;

                    // "dtListaConsentimiento" must match the dataset name in
                    // reporte_consentimiento.rdlc.
                    Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource("dtListaConsentimiento", dt2);
                    this.rptReporte.LocalReport.DataSources.Add(rds);

                    this.rptReporte.LocalReport.ReportEmbeddedResource = "wpf_DORTANOR_escolar.Reportes.reporte_consentimiento.rdlc";
                    // The school name in the title comes from the first row of the original table
                    // dt, not the copy.
                    this.rptReporte.LocalReport.DisplayName = "Registro de escolares según consentimiento informado_ESCUELA: " + dt.Rows[0]["escuela"].ToString();
                    this.rptReporte.LocalReport.Refresh();
                    this.rptReporte.RefreshReport();
                    this.rptReporte.ZoomPercent = 100;//ajuste a 100% de zoom el reporte
                    this.rptReporte.Visible = true;

                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// Unchecking "today" re-enables both date pickers, reversing chkHoy_Checked.
        /// </summary>
        private void chkHoy_Unchecked(object sender, RoutedEventArgs e)
        {
            dPFecInicio.IsEnabled = true;
            dPFecFin.IsEnabled = true;
        }

        /// <summary>
        /// Typing a start date disables chkHoy so the two date modes are not mixed; clearing it
        /// enables chkHoy again.
        /// </summary>
        private void dPFecInicio_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(dPFecInicio.Text))
            {
                chkHoy.IsEnabled = false;
            }
            else
            {
                chkHoy.IsEnabled = true;
            }
        }

        /// <summary>
        /// Same rule as for the start date, applied to the end date picker.
        /// </summary>
        private void dPFecFin_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(dPFecFin.Text))
            {
                chkHoy.IsEnabled = false;
            }
            else
            {
                chkHoy.IsEnabled = true;
            }
        }

        /// <summary>
        /// Checking "today" disables both pickers; any date text already in them stays but is
        /// ignored by btnVerReporte_Click while chkHoy is checked.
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
        /// Asks for confirmation before leaving: the shared message is reset and filled, the modal
        /// action dialog reads it, and the aceptar flag is checked only after that dialog closes.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            App_Code.Entidades.MensajePersonalizado.reset();
            App_Code.Entidades.MensajePersonalizado message = App_Code.Entidades.MensajePersonalizado.getInstance();
            message.titulo = "Cerrar Pantalla";
            message.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se cerrará. \n\n" +
            "Si deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de reportes.");
            message.perfil = "Reportes";
            mostrarMessageBoxPersonalizadoAcciones();
            if (message.aceptar)
            {
                anteriorPagina();
            }
        }
        /// <summary>
        /// Hides this window and opens a menu by role: docente or director get menu_jurisdiccion,
        /// medico gets menu_medico, and with no role set the window just stays hidden. ShowDialog
        /// blocks until that menu closes.
        /// </summary>
        private void anteriorPagina()
        {
            App_Code.Entidades.Escuela escuela = App_Code.Entidades.Escuela.getInstance();
            this.Hide();
            if (escuela.esDocente || escuela.esDirector)
            {
                menu_jurisdiccion menuJurisdiccion = new menu_jurisdiccion();
                menuJurisdiccion.ShowDialog();
            }
            else if (escuela.esMedico)
            {
                menu_medico menuMedico = new menu_medico();
                menuMedico.ShowDialog();
            }
        }
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            // Shown modally so the caller can read MensajePersonalizado.aceptar right after it
            // returns.
            MessageBoxDortanorAcciones mBoxPersonalizado = new MessageBoxDortanorAcciones();
            mBoxPersonalizado.ShowDialog();
        }

        /// <summary>
        /// The date-range group appears only for the results report, and the assessment combo is
        /// disabled there; cveTipoValoracion set earlier is still passed to that report.
        /// </summary>
        private void cmbReportes_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (cmbReportes.SelectedValue != null)
            {
                if (cmbReportes.SelectedValue.ToString() == "Registro de escolares según resultado de la valoración")
                {
                    gbRangoFechas.Visibility = Visibility.Visible;
                    cmbValoracion.IsEnabled = false;
                }
                else
                {
                    gbRangoFechas.Visibility = Visibility.Hidden;
                    cmbValoracion.IsEnabled = true;
                }
            }
        }

        private void dPFecInicio_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Allows only characters with codes 47 to 57, which are '/' and the digits, so the
            // date can be typed but letters are rejected; Handled true discards the key.
            int value = Convert.ToInt32(Convert.ToChar(e.Text));
            if (value >= 47 && value <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void dPFecFin_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Same filter as for the start date picker.
            int value = Convert.ToInt32(Convert.ToChar(e.Text));
            if (value >= 47 && value <= 57)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Resets the three filter fields to -1, the default meaning no filter; the date fields and
        /// hoy are left as they were.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            cmbReportes.SelectedValue = -1;
            cmbGrado.SelectedValue = -1;
            cmbGrupo.SelectedValue = -1;
            cmbValoracion.SelectedValue = -1;
            cveGrado = -1;
            cveGrupo = -1;
            cveTipoValoracion = -1;
        }
    }
}
