/*
 * Runs a WPF window for handing out results. The user picks a school level and grade and searches,
 * and the grid lists the rows returned by bsnNiño.obtenerResultadosNiñosConRiesgo, each with a
 * running number. Attendance and affiliation codes are shown as text in the grid and turned back
 * into codes on save. On save, each row whose attendance is Si or No is written through bsnNiño,
 * and its tutor email through bsnTutor when one is present. Notices and confirmations are written
 * into the MensajePersonalizado instance before a modal dialog opens. The title-bar Close entry is
 * removed, so the window is left through its own buttons, which ask for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using DataTable = System.Data.DataTable;
using System.Runtime.InteropServices;
using wpf_DORTANOR_escolar.App_Code;
using System.Data;
using wpf_DORTANOR_escolar.Reportes;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para entrega_resultados.xaml
    /// </summary>
    public partial class entrega_resultados : Window
    {
        //dll para quitar boton close from titlebar
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu
            (IntPtr hwnd, bool revert);

        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Windows system-command id for Close. Window_Loaded deletes the menu entry with this id,
        /// and passes 0 as flags so the position argument is read as a command id rather than a
        /// menu index.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// btnImprimir_Click writes the chosen row's keys into this instance before it opens the
        /// report window.
        /// </summary>
        private Niño niño = Niño.getInstance();
        /// <summary>
        /// Supplies the user name and school name shown in the header labels.
        /// </summary>
        private Escuela esc = Escuela.getInstance();

        /// <summary>
        /// Two-way table between affiliation codes and their names. obtiene_descripcion_afiliacion
        /// maps a code to a name when rows are loaded, and obtenerValorInstitucion maps the name
        /// back to a code on save. The keys are not contiguous, so lookups search the list by
        /// value. The names must stay unique, or the reverse lookup returns the first match.
        /// </summary>
        private static List<KeyValuePair<int, string>> instituciones = new List<KeyValuePair<int, string>>{
                new KeyValuePair<int, string>(1, "NINGUNA"),
                new KeyValuePair<int, string>(2, "IMSS"),
                new KeyValuePair<int, string>(3, "ISSSTE"),
                new KeyValuePair<int, string>(4, "PEMEX"),
                new KeyValuePair<int, string>(5, "SEDENA"),
                new KeyValuePair<int, string>(6, "SEMAR"),
                new KeyValuePair<int, string>(7, "SEGURO POPULAR"),
                new KeyValuePair<int, string>(8, "OTRA"),
                new KeyValuePair<int, string>(10, "IMSS OPORTUNIDADES"),
                new KeyValuePair<int, string>(88, "NO ESPECIFICADO"),
                new KeyValuePair<int, string>(99, "SE IGNORA")
               };

        public entrega_resultados()
        {
            InitializeComponent();

            lblExperto.Content = esc.nombreUsuario;
            lblEscuelaCS.Content = esc.nombreEscuela;
            // The level combo is filled, locked and fixed to 12. The grade combo gets the
            // unfiltered grade list and is left editable, so a search needs only a grade choice.
            obtieneNivelEscolar(cmbNivelEscolar);

            cmbNivelEscolar.IsEnabled = false;
            cmbNivelEscolar.SelectedValue = 12;

            DataTable dtGradoEscolar = new bsnNiño().obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = dtGradoEscolar.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
            cmbGradoEscolar.IsEnabled = true;
        }

        #region manejo_combobox
        private void obtieneGradoEscolar(ComboBox cmbGradoEscolar)
        {
            DataTable dtGradoEscolar = new bsnNiño().obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = dtGradoEscolar.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }

        private void obtieneNivelEscolar(ComboBox cmbNivelEscolar)
        {
            DataTable dtNivelEscolar = new bsnNiño().obtenerNivelEscolar();
            cmbNivelEscolar.ItemsSource = dtNivelEscolar.DefaultView;
            cmbNivelEscolar.DisplayMemberPath = "descripcion";
            cmbNivelEscolar.SelectedValuePath = "cveNivelEscolar";
        }
        #endregion

        /// <summary>
        /// Only levels 1, 2 and 3 reload the grade list. Levels 2 and 3 share the filtered list
        /// from obtenerGradoEscolar(2), and level 1 gets the unfiltered list. Any other level, such
        /// as the 12 set in the constructor, leaves dtGradoEscolar null, so the current grade list
        /// stays as it is.
        /// </summary>
        private void cmbNivelEscolar_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbNivelEscolar.SelectedValue != null)
            {
                DataTable dtGradoEscolar = null;
                string nivelEscolar = cmbNivelEscolar.SelectedValue.ToString();

                if (nivelEscolar == "2" || nivelEscolar == "3")
                {//SECUDARIA
                    dtGradoEscolar = new bsnNiño().obtenerGradoEscolar(2);
                }
                else if (nivelEscolar == "1")
                {//PRIMARIA
                    dtGradoEscolar = new bsnNiño().obtenerGradoEscolar();
                }

                if (dtGradoEscolar != null)
                {
                    cmbGradoEscolar.ItemsSource = dtGradoEscolar.DefaultView;
                    cmbGradoEscolar.DisplayMemberPath = "descripcion";
                    cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
                    cmbGradoEscolar.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Runs the query for the chosen level and grade and turns each row into an
        /// Entrega_Resultados for the grid. An empty or null result shows a notice and binds an
        /// empty list, which clears any rows from an earlier search.
        /// </summary>
        private void cargarEntregaResultados(int cveNivelEscolar, int cveGradoEscolar)
        {
            List<Entrega_Resultados> listaResultados = new List<Entrega_Resultados>();

            DataTable dtResultadoEntrega = new bsnNiño().obtenerResultadosNiñosConRiesgo(cveNivelEscolar, cveGradoEscolar);

            if (dtResultadoEntrega != null && dtResultadoEntrega.Rows.Count > 0)
            {
                dataGridBusqueda.Visibility = Visibility.Visible;

                // The auto-increment column is added before the rows are loaded, so the rows get
                // 1, 2, 3 and so on in query order. For example, a three-row result is numbered 1
                // to 3.
                DataTable dtConsecutivo = new DataTable(dtResultadoEntrega.TableName);
                DataColumn column = new DataColumn("consecutivo");
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AutoIncrementStep = 1;
                column.DataType = typeof(int);
                dtConsecutivo.Columns.Add(column);

                // BeginLoadData suspends notifications, index upkeep and constraints while the
                // reader copies the query's columns and rows in. EndLoadData turns them back on.
                dtConsecutivo.BeginLoadData();
                DataTableReader dataTableReader = new DataTableReader(dtResultadoEntrega);
                dtConsecutivo.Load(dataTableReader);
                dtConsecutivo.EndLoadData();

                foreach (DataRow row in dtConsecutivo.Rows)
                {
                    listaResultados.Add(new Entrega_Resultados()
                    {
                        cveNiño = row["cveNiño"].ToString(),
                        consecutivo = int.Parse(row["consecutivo"].ToString()),
                        nombre_niño = row["nombre"].ToString(),
                        apaterno = row["apaterno"].ToString(),
                        amaterno = row["amaterno"].ToString(),
                        asistencia = obtiene_descripcion_asistencia(row["Basistencia"].ToString()),
                        institucion = obtiene_descripcion_afiliacion(row["cveAfiliacion"].ToString()),
                        email = string.IsNullOrEmpty(row["email"].ToString()) ? "Sin email" : row["email"].ToString(),
                        cveValoracion = int.Parse(row["cveValoracion"].ToString()),
                        cveTutor = row["cveTutor"].ToString()
                    });
                }
            }
            else
            {
                // MensajePersonalizado is not reset here. btnBuscarResultados_Click resets it
                // before calling this method, so the text appended here starts fresh.
                MensajePersonalizado mss = MensajePersonalizado.getInstance();
                mss.titulo = "Sin resultados";
                mss.perfil = "Brigadista/Capturista";
                mss.operador.Append("No se tiene un registro de resultados con los datos que ingresaste del nivel escolar, grado escolar y ciclo escolar.");

                MessageBoxDortanorCorto mss_window = new MessageBoxDortanorCorto();
                mss_window.ShowDialog();
            }
            dataGridBusqueda.ItemsSource = listaResultados;
        }

        /// <summary>
        /// Turns a numeric code into its institution name. For example, 2 gives IMSS. A code
        /// missing from instituciones, such as 9, keeps the default Seleccione..., and saving later
        /// maps that text to -1.
        /// </summary>
        private string obtiene_descripcion_afiliacion(string v)
        {
            string descripcion = "Seleccione...";
            int afiliacion = int.Parse(v);

            List<string> instituciones_funciones = instituciones.Where(kvp => kvp.Key == afiliacion).Select(kvp => kvp.Value).ToList();
            if (instituciones_funciones.Count > 0)
            {
                descripcion = instituciones_funciones[0].ToString();
            }

            return descripcion;
        }

        /// <summary>
        /// Moves focus to the save button when the quantity editor loses it.
        /// </summary>
        private void Qty_LostFocus(object sender, RoutedEventArgs e)
        {
            btnGrabarSalir.Focus();
        }

        private void DataGridTextColumn_TargetUpdated(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Maps 0 to No and 1 to Si. Any other number yields Seleccione..., which
        /// obtenerValorAsistencia turns into -1, so that row is skipped on save.
        /// </summary>
        private string obtiene_descripcion_asistencia(string v)
        {
            string descripcion = "Seleccione...";
            int asistencia = int.Parse(v);

            if (asistencia == 0)
            {
                descripcion = "No";
            }
            else if (asistencia == 1)
            {
                descripcion = "Si";
            }
            return descripcion;
        }

        /// <summary>
        /// This runs at Loaded because the window handle exists by then. Deleting SC_CLOSE from the
        /// system menu removes the title-bar close action, so leaving the window goes through the
        /// confirmed buttons.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //quitar close del title bar
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
            var hMenu = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        #region barra_mantenimiento_antencion
        /// <summary>
        /// Hides this window rather than closing it, then opens menu_medico modally, so this method
        /// does not return until that menu closes.
        /// </summary>
        private void anteriorPagina()
        {
            this.Hide();
            var anterior = new menu_medico();
            anterior.ShowDialog();
        }
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones dialog = new MessageBoxDortanorAcciones();
            dialog.ShowDialog();
        }
        #endregion

        /// <summary>
        /// The shared message is reset before it is filled, and aceptar is read only after the
        /// modal dialog closes. Navigation happens only when it is true.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            //regresa a la pantalla anterior
            MensajePersonalizado.reset();
            MensajePersonalizado aviso = MensajePersonalizado.getInstance();

            aviso.titulo = "Cerrar Pantalla";
            aviso.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la asignación de roles para los brigadistas.");
            aviso.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();

            if (aviso.aceptar)
            {
                anteriorPagina();
            }
        }

        /// <summary>
        /// Same confirm pattern as btnAnterior_Click, but an accepted answer clears the grid and
        /// filters instead of leaving the window.
        /// </summary>
        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado aviso = MensajePersonalizado.getInstance();

            aviso.titulo = "Limpiar Pantalla";
            aviso.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la entrega de resultados.");
            aviso.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();

            if (aviso.aceptar)
            {
                limpiarPantalla();
            }
        }

        private void limpiarPantalla()
        {
            // Dropping ItemsSource empties the grid, which means unsaved edits in it are lost.
            dataGridBusqueda.ItemsSource = null;

            // The grade is given -1 and the level is set back to the fixed 12 from the
            // constructor.
            cmbGradoEscolar.SelectedValue = -1;
            cmbNivelEscolar.SelectedValue = 12;
        }

        /// <summary>
        /// Same flow and target as btnAnterior_Click. Only the message wording differs.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            //cancelar los cambios 
            MensajePersonalizado.reset();
            MensajePersonalizado aviso = MensajePersonalizado.getInstance();

            aviso.titulo = "Cerrar Pantalla";
            aviso.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la entrega de resultados.");
            aviso.perfil = "Brigadista/Capturista";
            mostrarMessageBoxPersonalizadoAcciones();

            if (aviso.aceptar)
            {
                anteriorPagina();
            }
        }

        /// <summary>
        /// Walks every grid item and converts its attendance text back to 0 or 1. Only those rows
        /// are saved, with the institution name mapped back to its code. registros_guardados counts
        /// the rows bsnNiño reports as updated. For example, rows with Si, No and Seleccione...
        /// give two save attempts. If none succeed, the attendance-required notice is shown instead
        /// of the success one.
        /// </summary>
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            //guarda los cambios en la lista
            MensajePersonalizado.reset();
            int registros_guardados = 0;
            dataGridBusqueda.Visibility = Visibility.Visible;

            string nombre_niño = string.Empty;

            // Saving walks the grid's items and reads each bound item directly, so rows that have
            // no generated container, such as rows scrolled out of view under virtualization, are
            // saved too.
            foreach (var item in dataGridBusqueda.Items)
            {
                // If the cast fails, fila stays the newly built instance and the cveNiño check
                // decides whether it is used.
                Entrega_Resultados fila = new Entrega_Resultados();
                try
                {
                    fila = (Entrega_Resultados)item;
                }
                catch (Exception ex)
                {
                    string stack_trace = ex.Message.ToString();
                }

                if (!string.IsNullOrEmpty(fila.cveNiño))
                {
                    fila.cveAsistencia = obtenerValorAsistencia(fila.asistencia);

                    // Only 0 (No) and 1 (Si) pass, and the -1 from an unrecognized text is
                    // skipped.
                    if (fila.cveAsistencia > -1 && fila.cveAsistencia < 2)
                    {
                        // An unmatched institution name becomes -1, not an error.
                        fila.cveInstitucion = obtenerValorInstitucion(fila.institucion);
                        // cargarEntregaResultados turns a blank value into "Sin email", so that
                        // placeholder is not passed on to actualizarCorreoTutor.
                        if (!string.IsNullOrEmpty(fila.email) && fila.email != "Sin email")
                        {
                            new bsnTutor().actualizarCorreoTutor(fila);
                        }

                        //update datos
                        if (new bsnNiño().actualizarEntregaResultados(fila))
                        {
                            registros_guardados++;
                        }
                    }
                }
            }

            if (registros_guardados > 0)
            {
                // MensajePersonalizado was reset at the start of this handler, so this notice
                // holds only this text.
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Datos grabados";
                men.perfil = "Brigadista/Capturista";
                men.operador.Append("Se ha grabado los datos correctamente.");
                mostrarMessageBoxPersonalizado();
                // After a successful save the grid is cleared, and a new search is needed to see
                // the updated data.
                limpiarPantalla();
            }
            else
            {
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Sin asignación de asistencia";
                men.perfil = "Brigadista/Capturista";
                men.operador.Append("Debe capturar la asistencia a la entrega de resultados.");
                mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// List.Find returns default(KeyValuePair), whose key is 0, when no name matches. Every
        /// real key is positive, so the ternary maps that case to -1.
        /// </summary>
        private int obtenerValorInstitucion(string institucion)
        {
            //busca el valor en la lista cargada de las instituciones
            int registro = -1;

            KeyValuePair<int, string> vvSelecc = instituciones.Find(v => v.Value == institucion);
            registro = vvSelecc.Key > 0 ? vvSelecc.Key : -1;

            return registro;
        }

        /// <summary>
        /// Exact, case-sensitive match against the two texts obtiene_descripcion_asistencia
        /// produces. Anything else returns -1.
        /// </summary>
        private int obtenerValorAsistencia(string asistencia)
        {
            //convierte la descripcion de la asistencia en su valor
            int registro = -1;
            if (asistencia == "No")
            {
                registro = 0;
            }
            else if (asistencia == "Si")
            {
                registro = 1;
            }

            return registro;
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto dialog = new MessageBoxDortanorCorto();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Reads the row whose button was clicked, or the grid's selected item otherwise. With
        /// neither available, nothing is printed.
        /// </summary>
        private void btnImprimir_Click(object sender, RoutedEventArgs e)
        {
            // When the button sits inside a row template its DataContext is that row's item.
            // Otherwise the grid's selected item is used.
            FrameworkElement boton = sender as FrameworkElement;
            var row = (boton != null ? boton.DataContext as Entrega_Resultados : null) ?? dataGridBusqueda.SelectedItem as Entrega_Resultados;
            if (row == null)
            {
                return;
            }
            // The chosen row's keys, the current level and grade, and a new Tutor carrying the
            // row's email are stored on the Niño instance before the report window is built. Both
            // combo values must be set, because they are parsed with int.Parse.
            niño.cveNino = row.cveNiño;
            niño.cveValoracion = row.cveValoracion;
            niño.cveNivelEscolar = int.Parse(cmbNivelEscolar.SelectedValue.ToString());
            niño.cveGradoEscolar = int.Parse(cmbGradoEscolar.SelectedValue.ToString());
            niño.objTutor = new Tutor();
            niño.objTutor.email = row.email;

            var reporte = new reporte_resultados_niño();
            reporte.ShowDialog();
        }

        /// <summary>
        /// Both combos must have a value before searching. The values are parsed as integers and
        /// passed to cargarEntregaResultados. Otherwise a notice names the missing filters.
        /// </summary>
        private void btnBuscarResultados_Click(object sender, RoutedEventArgs e)
        {
            // The reset comes first because both the notice below and the one inside
            // cargarEntregaResultados append to the shared message.
            MensajePersonalizado.reset();

            if (cmbNivelEscolar.SelectedValue != null && cmbGradoEscolar.SelectedValue != null)
            {
                int cveNivelEscolar = int.Parse(cmbNivelEscolar.SelectedValue.ToString());
                int cveGradoEscolar = int.Parse(cmbGradoEscolar.SelectedValue.ToString());

                cargarEntregaResultados(cveNivelEscolar, cveGradoEscolar);
            }
            else
            {
                MensajePersonalizado men = MensajePersonalizado.getInstance();
                men.titulo = "Filtros de búsqueda requeridos";
                men.perfil = "Brigadista/Capturista";
                men.operador.Append("Debe seleccionar un nivel escolar y un grado escolar para realizar la búsqueda de resultados.");

                MessageBoxDortanorCorto mss_window = new MessageBoxDortanorCorto();
                mss_window.ShowDialog();
            }
        }

        private void btnImprimirTodos_Click(object sender, RoutedEventArgs e)
        {
            // Checks for the same two filters that the search requires.
            if (cmbNivelEscolar.SelectedValue != null && cmbGradoEscolar.SelectedValue != null)
            {
            }
        }
    }

}
