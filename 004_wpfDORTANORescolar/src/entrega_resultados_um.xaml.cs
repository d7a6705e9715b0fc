/*
 * Lets a health unit load its children's results into a grid, record whether each tutor attended
 * the delivery and which health institution they belong to, save those choices, and open a report
 * for one child. Loading pulls rows from bsnUnidadSalud, numbers them, and turns attendance and
 * affiliation codes into the text shown in the grid. Saving turns that text back into codes
 * through the same institution table and the Si/No mapping, so the two directions must stay in
 * step. Report buttons pass the chosen row through the shared Niño singleton, and each message
 * dialog reads its text from the shared MensajePersonalizado instance, which is reset before a new
 * message is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Runtime.InteropServices;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para entrega_resultados_um.xaml
    /// </summary>
    public partial class entrega_resultados_um : Window
    {
        /// <summary>
        /// System-menu command id for Close, passed to DeleteMenu when the window loads.
        /// </summary>
        const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Single lookup table used both to show an affiliation code as text and to turn the chosen
        /// text back into a code; keys are not contiguous (no 9, then 10, 88, 99), so lookups go by
        /// key or value, never by index.
        /// </summary>
        private static List<KeyValuePair<int, string>> instituciones = new List<KeyValuePair<int, string>> {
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
                new KeyValuePair<int, string>(99, "SE IGNORA"),
            };
        /// <summary>
        /// Win32 imports used only by Window_Loaded to strip Close from the window's system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        public entrega_resultados_um()
        {
            InitializeComponent();
            // Field initializers run before the constructor body, so um already holds the shared
            // health-unit instance here.
            lblEscuelaCS.Content = um.nombre_unidad;
        }

        /// <summary>
        /// Shared singletons; niño is the channel through which the report buttons pass the chosen
        /// child to the report window.
        /// </summary>
        private wpf_DORTANOR_escolar.App_Code.Entidades.Niño niño = wpf_DORTANOR_escolar.App_Code.Entidades.Niño.getInstance();
        private wpf_DORTANOR_escolar.App_Code.Entidades.UnidadSalud um = wpf_DORTANOR_escolar.App_Code.Entidades.UnidadSalud.getInstance();
        private wpf_DORTANOR_escolar.App_Code.Entidades.Escuela esc = wpf_DORTANOR_escolar.App_Code.Entidades.Escuela.getInstance();

        #region insert código dx

        private void obtieneGradoEscolar(ComboBox cmbGradoEscolar)
        {
            // The ComboBox shows the descripcion column while SelectedValue yields the
            // cveGradoEscolar key of the chosen DataRowView.
            DataTable gradoEscolar = new bsnNiño().obtenerGradoEscolar();
            cmbGradoEscolar.ItemsSource = gradoEscolar.DefaultView;
            cmbGradoEscolar.DisplayMemberPath = "descripcion";
            cmbGradoEscolar.SelectedValuePath = "cveGradoEscolar";
        }

        private void obtieneNivelEscolar(ComboBox cmbNivelEscolar)
        {
            // Same binding pattern as the grade list, keyed by cveNivelEscolar.
            DataTable nivelEscolar = new bsnNiño().obtenerNivelEscolar();
            cmbNivelEscolar.ItemsSource = nivelEscolar.DefaultView;
            cmbNivelEscolar.DisplayMemberPath = "descripcion";
            cmbNivelEscolar.SelectedValuePath = "cveNivelEscolar";
        }
        
        #endregion


        private void cargarEntregaResultados()
        {
            // Starts empty, so when no rows come back the grid is still bound, to an empty list,
            // and any earlier results disappear.
            List<Entrega_Resultados> resultados = new List<Entrega_Resultados>();
            DataTable resultadosTemporal = new bsnUnidadSalud().obtenerResultadosNiños();

            if (resultadosTemporal != null && resultadosTemporal.Rows.Count > 0)
            {
                dataGridBusqueda.Visibility = System.Windows.Visibility.Visible;

                // The copy starts with only the consecutivo column; Load adds the source's other
                // columns from the reader's schema while the auto-increment fills consecutivo with
                // 1, 2, 3… in row order.
                DataTable clonResultadosTemporal = new DataTable(resultadosTemporal.TableName);
                System.Data.DataColumn myDataColumn = new System.Data.DataColumn("consecutivo");
                myDataColumn.AutoIncrement = true;
                myDataColumn.AutoIncrementSeed = 1;
                myDataColumn.AutoIncrementStep = 1;
                myDataColumn.DataType = typeof(System.Int32);
                clonResultadosTemporal.Columns.Add(myDataColumn);
                clonResultadosTemporal.BeginLoadData(); // Turns off notifications, index maintenance, and constraints while loading data
                System.Data.DataTableReader dtrResultados = new DataTableReader(resultadosTemporal);
                clonResultadosTemporal.Load(dtrResultados); // Use DataTable.Load to add DataTable Rows to the one with the AutoIncrement column
                clonResultadosTemporal.EndLoadData();

                foreach (DataRow item in clonResultadosTemporal.Rows)
                {
                    // consecutivo and cveValoracion go through Int32.Parse, so each row must hold
                    // integer text there; an empty email becomes the "Sin email" placeholder that
                    // the save step recognises and skips.
                    resultados.Add(new Entrega_Resultados {
                        
                        cveNiño = item["cveNiño"].ToString(),
                        consecutivo = Int32.Parse(item["consecutivo"].ToString()),
                        nombre_niño = item["nombre"].ToString(),
                        apaterno = item["apaterno"].ToString(),
                        amaterno = item["amaterno"].ToString(),
                        asistencia = obtiene_descripcion_asistencia(item["Basistencia"].ToString()),
                        institucion = obtiene_descripcion_afiliacion(item["cveAfiliacion"].ToString()),
                        email = String.IsNullOrEmpty(item["email"].ToString()) ? "Sin email" : item["email"].ToString(),
                        cveValoracion = Int32.Parse(item["cveValoracion"].ToString()),
                        cveTutor = item["cveTutor"].ToString()
                    });
                }
            }
            else
            {
                // The message instance is shared, so it is reset before the title and text are
                // set; operador is appended to, and without the reset earlier text would remain.
                MensajePersonalizado.reset();
                MensajePersonalizado cp = MensajePersonalizado.getInstance();
                cp.titulo = "Sin resultados";
                cp.perfil = "Unidad de salud";
                cp.operador.Append("No se tiene un registro de resultados.");
                MessageBoxDortanorCorto mpc = new MessageBoxDortanorCorto();
                mpc.ShowDialog();
            }
            // Each Entrega_Resultados in this list is also what the save and report handlers read
            // back from the grid.
            dataGridBusqueda.ItemsSource = resultados;
        }

        /// <summary>
        /// Turns an affiliation code into its display text, e.g. "6" gives "SEMAR"; a code absent
        /// from the table, such as "9", keeps "Seleccione...". Int32.Parse throws on empty or
        /// non-numeric text, which is what a DBNull value becomes through ToString.
        /// </summary>
        private string obtiene_descripcion_afiliacion(string v)
        {
            string descripcionInstitucion = "Seleccione...";
            int afiliacion = Int32.Parse(v);

            List<string> institucionesOrdenada = instituciones.Where(kvp => kvp.Key == afiliacion).Select(kvp => kvp.Value).ToList();
            if (institucionesOrdenada.Count > 0)
            {
                descripcionInstitucion = institucionesOrdenada[0].ToString();
            }
            return descripcionInstitucion;
        }

        private void Qty_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the quantity cell moves focus to the save button.
            btnGrabarSalir.Focus();
        }
        private void DataGridTextColumn_TargetUpdated(object sender, DataTransferEventArgs e)
        {
        }
        /// <summary>
        /// Code 0 shows "No", 1 shows "Si", any other integer "Seleccione...";
        /// obtenerValorAsistencia reverses this, so "Seleccione..." maps to -1 and that row is not
        /// saved.
        /// </summary>
        private string obtiene_descripcion_asistencia(string v)
        {
            string descripcionAsistencia = "Seleccione...";
            int asistencia = Int32.Parse(v);
            if (asistencia == 0)
            {
                descripcionAsistencia = "No";
            }
            else if (asistencia == 1)
            {
                descripcionAsistencia = "Si";
            }
            return descripcionAsistencia;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists once Loaded fires; flag 0 tells DeleteMenu that SC_CLOSE is
            // a command id rather than a position, which removes the title-bar close button so the
            // window is left through its own buttons.
            var hwnd = new WindowInteropHelper(this).Handle;
            var menu = GetSystemMenu(hwnd, false);
            DeleteMenu(menu, SC_CLOSE, 0x0);
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado cp = MensajePersonalizado.getInstance();
            cp.titulo = "Cerrar Pantalla";
            cp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la asignación de roles para los brigadistas.");
            cp.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();

            // aceptar is read only after the modal dialog has returned, which is when the dialog
            // has had its chance to set it on the shared instance.
            if (cp.aceptar)
            {
                anteriorPagina();
            }
        }
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mpc = new MessageBoxDortanorAcciones();
            mpc.ShowDialog();
        }
        private void anteriorPagina()
        {
            // ShowDialog blocks, so the calling handler does not return until the menu window
            // closes; this window stays hidden meanwhile.
            this.Hide();
            menu_unidad_salud mus = new menu_unidad_salud();
            mus.ShowDialog();
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado cp = MensajePersonalizado.getInstance();
            cp.titulo = "Limpiar Pantalla";
            cp.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la entrega de resultados.");
            cp.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (cp.aceptar)
            {
                limpiarPantalla();
            }
        }

        private void limpiarPantalla()
        {
            // Only the grid binding is dropped; nothing already saved is undone.
            dataGridBusqueda.ItemsSource = null;
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado cp = MensajePersonalizado.getInstance();
            cp.titulo = "Cerrar Pantalla";
            cp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la entrega de resultados.");
            cp.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();

            if (cp.aceptar)
            {
                anteriorPagina();
            }
        }

        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
            // Reset happens before the loop so that the message built after it starts from cleared
            // text.
            MensajePersonalizado.reset();
            int registrosActualizados = 0;
            dataGridBusqueda.Visibility = System.Windows.Visibility.Visible;
            string pesoActual = string.Empty;
            foreach (var item in dataGridBusqueda.Items)
            {
                Entrega_Resultados resultados = new Entrega_Resultados();
                try
                {
                    // Any grid item that is not an Entrega_Resultados makes the cast throw;
                    // resultados then stays the freshly built object and the cveNiño check decides
                    // whether it is processed.
                    resultados = (Entrega_Resultados)item;
                }
                catch (Exception ex) {
                    ex.Message.ToString();
                }
                if (!String.IsNullOrEmpty(resultados.cveNiño))
                {
                    resultados.cveAsistencia = obtenerValorAsistencia(resultados.asistencia);
                    // Only attendance 0 or 1 passes, e.g. "Si" gives 1 and is saved, while
                    // "Seleccione..." gives -1 and the row is skipped.
                    if (resultados.cveAsistencia > -1 && resultados.cveAsistencia < 2)
                    {
                        resultados.cveInstitucion = obtenerValorInstitucion(resultados.institucion);
                        // The "Sin email" placeholder from loading is not sent as a tutor email.
                        if (!String.IsNullOrEmpty(resultados.email) && resultados.email != "Sin email")
                        {
                            new bsnTutor().actualizarCorreoTutor(resultados);
                        }
                        // A row is counted only when the update reports true.
                        if (new bsnUnidadSalud().actualizarEntregaResultados(resultados)){
                            registrosActualizados++;
                        }
                    }
                }
            }

            // Any saved row gives the success message and clears the grid; the attendance prompt
            // also shows when every update returned false.
            if (registrosActualizados > 0)
            {
                MensajePersonalizado cp = MensajePersonalizado.getInstance();
                cp.titulo = "Datos grabados";
                cp.perfil = "Brigadista/Capturista";
                cp.operador.Append("Se ha grabado los datos correctamente.");
                mostrarMessageBoxPersonalizado();
                limpiarPantalla();
            }
            else
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Sin asignación de asistencia";
                mp.perfil = "Brigadista/Capturista";
                mp.operador.Append("Debe capturar la asistencia a la entrega de resultados.");
                mostrarMessageBoxPersonalizado();
            }
        }
        private int obtenerValorInstitucion(string institucion)
        {
            int valorInstitucion = -1;
            // Find returns default(KeyValuePair), key 0, when no value matches, so unmatched text
            // such as "Seleccione..." yields -1, while "SEMAR" yields 6.
            KeyValuePair<int, string> resultado = instituciones.Find(v => v.Value == institucion);
            valorInstitucion = resultado.Key > 0 ? resultado.Key : -1;
            return valorInstitucion;
        }

        private int obtenerValorAsistencia(string asistencia)
        {
            int valorAsistencia = -1;
            // Exact, case-sensitive match on the same strings obtiene_descripcion_asistencia
            // produces.
            if (asistencia == "No")
            {
                valorAsistencia = 0;
            }
            else if (asistencia == "Si")
            {
                valorAsistencia = 1;
            }
            return valorAsistencia;
        }
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto mpc = new MessageBoxDortanorCorto();
            mpc.ShowDialog();
        }

        private void btnImprimir_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement boton = sender as FrameworkElement;
            // A button inside a row carries that row's item as its DataContext; a button outside
            // the rows falls back to the grid's selected item, and with neither the click does
            // nothing.
            Entrega_Resultados seleccionado = (boton != null ? boton.DataContext as Entrega_Resultados : null) ?? dataGridBusqueda.SelectedItem as Entrega_Resultados;
            if (seleccionado == null) return;
            // The clicked row, or else the selected one, is handed to the report through the shared
            // Niño instance. These fields must be set before the report window is created.
            niño.cveNino = seleccionado.cveNiño;
            niño.cveValoracion = seleccionado.cveValoracion;
            niño.objTutor = new Tutor();
            niño.objTutor.email = seleccionado.email;

            wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño_um rrn = new wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño_um();
            rrn.ShowDialog();
        }


        private void btnBuscarResultados_Click(object sender, RoutedEventArgs e)
        {
            // Each search reloads from the data source, replacing any unsaved edits in the grid.
            cargarEntregaResultados();
        }

        private void btn_enviar_resultado_Click(object sender, RoutedEventArgs e)
        {
            Entrega_Resultados seleccionado = dataGridBusqueda.SelectedItem as Entrega_Resultados;
            if (seleccionado == null) return;
            // Same hand-off through the shared Niño instance as the print button, plus the
            // enviarCorreoResultado flag; the report window is constructed with these set and then
            // hidden rather than shown as a dialog.
            niño.cveNino = seleccionado.cveNiño;
            niño.cveValoracion = seleccionado.cveValoracion;
            niño.objTutor = new Tutor();
            niño.objTutor.email = seleccionado.email;
            niño.enviarCorreoResultado = true;

            wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño_um rrn = new wpf_DORTANOR_escolar.Reportes.reporte_resultados_niño_um();
            rrn.Hide();
        }
    }
}
