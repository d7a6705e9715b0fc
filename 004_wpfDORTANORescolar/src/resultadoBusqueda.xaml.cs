/*
 * Lists the children found by a search and opens the registration form for the one the user picks.
 * The constructor chooses between the homonym search and the full search using the shared Niño
 * instance. It numbers the rows it gets back and binds them to dataGridBusqueda. Picking a row
 * loads that child's full record into the shared Niño, hides this window and opens registro_niño
 * modally. Closing the window records in the shared Homonimo whether a row was chosen.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para resultadoBusqueda.xaml
    /// </summary>
    public partial class resultadoBusqueda : Window
    {
        public resultadoBusqueda()
        {
            InitializeComponent();

            Niño niño = Niño.getInstance();

            DataTable tabla = null;

            // The homonimo flag on the shared Niño decides which business query fills the grid.
            if (niño.homonimo)
            {
                tabla = new bsnNiño().buscarNiñoHomonimo();  
            }
            else
            {
                tabla = new bsnNiño().buscarNiñoTotal();
            }


                // When no rows come back, DataContext is never assigned and the grid stays empty.
                if (tabla.Rows.Count > 0)
            {
                // The consecutivo column is added before Load, so the reader's columns are
                // appended after it and every loaded row gets the next auto-increment value. For
                // example, three result rows are numbered 1, 2 and 3.
                DataTable enumerada = new DataTable(tabla.TableName);
                DataColumn column = new DataColumn("consecutivo");
                column.AutoIncrement = true; column.AutoIncrementSeed = 1; column.AutoIncrementStep = 1;
                column.DataType = typeof(int); enumerada.Columns.Add(column);
                enumerada.BeginLoadData();
                DataTableReader leerDatos = new DataTableReader(tabla);
                enumerada.Load(leerDatos);
                enumerada.EndLoadData();

                ObservableCollection<Busqueda> busqueda = new ObservableCollection<Busqueda>();

                foreach (DataRow fila in enumerada.Rows)
                {
                    Busqueda paciente = new Busqueda();

                    // consecutivo is always filled by the auto-increment column, so int.Parse gets
                    // a whole number here.
                    paciente.consecutivo = int.Parse(fila["consecutivo"].ToString());
                    paciente.cveNiño = fila["cveNiño"].ToString();
                    paciente.nombre = fila["nombre"].ToString();
                    paciente.paterno = fila["aPaterno"].ToString();
                    paciente.materno = fila["aMaterno"].ToString();
                    paciente.fecNacimiento = fila["fecNac"].ToString();
                    paciente.numAfiliacion = fila["numAfiliacion"].ToString();
                    paciente.curp = fila["curp"].ToString();
                    paciente.estatus = fila["estatus"].ToString();

                    busqueda.Add(paciente);
                }
                // The ObservableCollection becomes the grid's DataContext, and the XAML binding
                // draws the rows from it.
                dataGridBusqueda.DataContext = busqueda;
            }
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mensaje = new MessageBoxDortanorAcciones();
            mensaje.ShowDialog();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Homonimo homonimo = Homonimo.getInstance();

            // Niño.reset() runs before the selection check, so a registro_niño opened from here
            // starts after the shared Niño has been reset.
            Niño.reset();

            // SelectedIndex is -1 when no row is selected, which marks that a new patient should
            // be generated.
            if (dataGridBusqueda.SelectedIndex > -1)
            {
                homonimo.selecciono = true;
                registro_niño registro = new registro_niño();
                registro.ShowDialog();
            }
            else
            {
                homonimo.selecciono = false;
                homonimo.generaNuevoPaciente =  true;
            }
        }

        private void dataGridBusqueda_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                System.Windows.Controls.DataGrid grid = sender as System.Windows.Controls.DataGrid;
                // With no row selected, SelectedValue is null and reading cveNiño throws. The
                // catch below absorbs that, and the handler then does nothing.
                Busqueda selectedCell = (Busqueda)grid.SelectedValue;
                if (!string.IsNullOrEmpty(selectedCell.cveNiño))
                {
                    Niño paciente = Niño.getInstance();
                    // Storing the key and niñoExistente on the shared instance is how the
                    // registration form knows which existing child to work on.
                    paciente.cveNino = selectedCell.cveNiño;
                    paciente.niñoExistente = true;
                    // Se obtienen los datos
                    DataTable tabla = new bsnNiño().obtenerDatosNiño(paciente);
                    if (tabla != null && tabla.Rows.Count > 0)
                    {
                        paciente.nombre = tabla.Rows[0]["nombre"].ToString();
                        paciente.aPaterno = tabla.Rows[0]["aPaterno"].ToString();
                        paciente.aMaterno = tabla.Rows[0]["aMaterno"].ToString();
                        // The date and numeric fields are parsed from their text form. A value
                        // that does not parse throws and lands in the catch, and the form is then
                        // not opened.
                        paciente.fecNacimiento = DateTime.Parse(tabla.Rows[0]["fecNacimiento"].ToString());
                        paciente.curp = tabla.Rows[0]["curp"].ToString();
                        paciente.cveSexo = Convert.ToInt32(tabla.Rows[0]["cveSexo"].ToString());
                        paciente.cveAfiliacion = Convert.ToInt32(tabla.Rows[0]["cveAfiliacion"].ToString());
                        paciente.fecCaptura = DateTime.Parse(tabla.Rows[0]["fecCaptura"].ToString());


                        Homonimo homonimo = Homonimo.getInstance();
                        homonimo.selecciono = true;
                        // The window is hidden, not closed, so Window_Closed does not run at this
                        // point. Because ShowDialog blocks, this handler waits until registro_niño
                        // is closed.
                        Hide();
                        registro_niño registro = new registro_niño();
                        registro.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is swallowed here, and nothing is shown to the user.
                ex.Message.ToString();
            }
        }
    }
}
