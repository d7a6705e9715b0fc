/*
 * Shows the candidate children returned by a health-unit search and turns a pick into the shared
 * child record. The constructor reads the homonimo flag on the Niño singleton to choose between
 * the homonym search and the full search. It then numbers the rows and binds them to the grid.
 * Picking a row loads that child's details into the same singleton, marks the Homonimo singleton
 * as chosen and opens the registration window modally. When the window closes, the Homonimo flags
 * record whether a row was still selected or a new patient should be generated.
 */
namespace wpf_DORTANOR_escolar {
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using wpf_DORTANOR_escolar.App_Code.Entidades;
    using wpf_DORTANOR_escolar.App_Code.Business;
    
    
    /// <summary>
    /// resultadoBusqueda
    /// </summary>
    public partial class resultadoBusqueda_um : Window {
        
        public resultadoBusqueda_um() {
            InitializeComponent();
            Niño niño = Niño.getInstance();
            DataTable resultados = null;
            if (niño.homonimo) {
                resultados = new bsnUnidadSalud().buscarNiñoHomonimo();
            } else {
                resultados = new bsnUnidadSalud().buscarNiñoTotal();
            }
            // With zero rows the grid's DataContext is left unset here.
            if (resultados.Rows.Count > 0) {
                // Copies the results into a new table whose first column is an auto-numbered int.
                // Loading through a DataTableReader adds the remaining columns from the source
                // schema, so three result rows get consecutivo 1, 2 and 3.
                DataTable tabla = new DataTable(resultados.TableName);
                DataColumn columnaConsecutivo = new DataColumn("consecutivo");
                columnaConsecutivo.AutoIncrement = true;
                columnaConsecutivo.AutoIncrementSeed = 1;
                columnaConsecutivo.AutoIncrementStep = 1;
                columnaConsecutivo.DataType = typeof(int);
                tabla.Columns.Add(columnaConsecutivo);
                // BeginLoadData suspends notifications, index upkeep and constraints until
                // EndLoadData, so the rows are loaded as one batch.
                tabla.BeginLoadData();
                tabla.Load(new DataTableReader(resultados));
                tabla.EndLoadData();

                ObservableCollection<Busqueda> lista = new ObservableCollection<Busqueda>();
                foreach (DataRow fila in tabla.Rows) {
                    Busqueda busqueda = new Busqueda();
                    // Each column name must exist in the search result; a missing one makes the
                    // row indexer throw.
                    busqueda.consecutivo = int.Parse(fila["consecutivo"].ToString());
                    busqueda.cveNiño = fila["cveNiño"].ToString();
                    busqueda.nombre = fila["nombre"].ToString();
                    busqueda.paterno = fila["aPaterno"].ToString();
                    busqueda.materno = fila["aMaterno"].ToString();
                    busqueda.fecNacimiento = fila["fecNac"].ToString();
                    busqueda.numAfiliacion = fila["numAfiliacion"].ToString();
                    busqueda.curp = fila["curp"].ToString();
                    busqueda.estatus = fila["estatus"].ToString();
                    lista.Add(busqueda);
                }
                dataGridBusqueda.DataContext = lista;
            }
        }

        private void Window_Closed(object sender, EventArgs e) {
            Homonimo homonimo = Homonimo.getInstance();
            // The child singleton is reset before the branch, whether or not a row was chosen.
            Niño.reset();
            // Hide in the selection handler does not raise Closed, so this runs only on a real
            // close. A selection still present then marks the choice and opens registro_niño.
            if (dataGridBusqueda.SelectedIndex > -1) {
                homonimo.selecciono = true;
                registro_niño registro = new registro_niño();
                registro.ShowDialog();
            } else {
                homonimo.selecciono = false;
                homonimo.generaNuevoPaciente = true;
            }
        }

        private void dataGridBusqueda_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                DataGrid grid = sender as DataGrid;
                // SelectedValue is null when the selection is cleared. The resulting exception,
                // like any parse failure below, is swallowed by the empty catch, which keeps
                // whatever fields were already assigned.
                Busqueda seleccion = (Busqueda)grid.SelectedValue;
                if (!string.IsNullOrEmpty(seleccion.cveNiño)) {
                    Niño niño = Niño.getInstance();
                    niño.cveNino = seleccion.cveNiño;
                    niño.niñoExistente = true;
                    DataTable datos = new bsnNiño().obtenerDatosNiño(niño);
                    if (datos != null && datos.Rows.Count > 0) {
                        DataRow fila = datos.Rows[0];
                        niño.nombre = fila["nombre"].ToString();
                        niño.aPaterno = fila["aPaterno"].ToString();
                        niño.aMaterno = fila["aMaterno"].ToString();
                        niño.fecNacimiento = DateTime.Parse(fila["fecNacimiento"].ToString());
                        niño.curp = fila["curp"].ToString();
                        niño.cveSexo = Convert.ToInt32(fila["cveSexo"].ToString());
                        niño.cveAfiliacion = Convert.ToInt32(fila["cveAfiliacion"].ToString());
                        niño.fecCaptura = DateTime.Parse(fila["fecCaptura"].ToString());
                        Homonimo homonimo = Homonimo.getInstance();
                        homonimo.selecciono = true;
                        // The window is hidden rather than closed, so it stays alive beneath the
                        // modal registration dialog.
                        Hide();
                        registro_niño_um registro = new registro_niño_um();
                        registro.ShowDialog();
                    }
                }
            } catch (Exception) {
            }
        }
    }
}
