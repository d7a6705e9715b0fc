/*
 * Shows the shared child's name, age and a grid of past evaluations, and routes to the matching
 * evaluation form. The constructor reads the Niño singleton captured in a field, computes the age
 * text and binds the evaluation summary to dataGridBusqueda. Selecting a row writes the child key
 * and evaluation key back into the shared Niño. The buttons read those values to open an existing
 * evaluation, start a new one or go back. The fromDX flag switches between the diagnosis flow and
 * the integral-evaluation flow. The window's Close command is removed once the window has loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para resultadoBusquedaValoraciones.xaml
    /// </summary>
    public partial class resultadoBusquedaValoraciones : Window
    {
        [DllImport("user32.dll")] private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")] private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// SC_CLOSE is the Win32 system-command identifier of the Close menu item.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// This is captured once when the window is built, and all later reads and writes through
        /// niño go to this object.
        /// </summary>
        Niño niño = Niño.getInstance();

        Escuela esc = Escuela.getInstance();

        public resultadoBusquedaValoraciones()
        {
            InitializeComponent();

            txtNiñoDatos.Text = niño.nombre + " " + niño.aPaterno + " " + niño.aMaterno;
            lblEdad.Content = calcularAñosConMeses();

            // The summary query takes the whole shared Niño object as its argument.
            DataTable tabla = new bsnValoracion().obtenerResumenValoracion(niño);

            // When the summary has no rows, the grid is left unbound and shows nothing.
            if (tabla.Rows.Count > 0)
            {
                ObservableCollection<Busqueda_Valoraciones> busqueda = new ObservableCollection<Busqueda_Valoraciones>();
               
                foreach (DataRow fila in tabla.Rows)
                {
                    Busqueda_Valoraciones valohracion = new Busqueda_Valoraciones();

                    valohracion.cveNiño = fila["cveNiño"].ToString();
                    valohracion.cveValoracion = int.Parse(fila["cveValoracion"].ToString());
                    // Dates and measures are kept as text, so the grid shows them as the query
                    // returns them.
                    valohracion.fecValNutricional = fila["fecVal"].ToString();
                    valohracion.fecValAgudezaVisual = fila["fecAgudezaVisual"].ToString();
                    valohracion.IMC = fila["dIMC"].ToString();
                    valohracion.ICE = fila["dICE"].ToString();
                    valohracion.agudezaVisual = fila["agudeza"].ToString();
                    valohracion.izquierdo = fila["izquierdo"].ToString();
                    valohracion.derecho = fila["derecho"].ToString();
                    valohracion.estatusSincronizacion = fila["estatus"].ToString();

                    busqueda.Add(valohracion);
                }
                dataGridBusqueda.DataContext = busqueda;
            }
        }

        private string calcularAñosConMeses()
        {
            // Computes completed years and leftover months. For a birth in month 8, day 20 and
            // today in month 3, day 10 with a year difference of 9: the birthday has not come yet,
            // so years become 8. Months are 3 - 8 = -5, then -6 because day 10 < 20, then +12
            // gives 6. The result is "8 años, 6 mes(es)".
            DateTime nacimiento = niño.fecNacimiento;
            DateTime ahora = DateTime.Now;

            // Calcular diferencia en años
            int años = ahora.Year - nacimiento.Year;

            // Ajustar si el cumpleaños aún no ha ocurrido este año
            if (ahora.Month < nacimiento.Month ||
                (ahora.Month == nacimiento.Month && ahora.Day < nacimiento.Day))
            {
                años--;
            }

            // Calcular meses restantes
            int meses = ahora.Month - nacimiento.Month;
            if (ahora.Day < nacimiento.Day)
            {
                // A month only counts once the day of the month has reached the birth day.
                meses--;
            }

            // Ajustar meses negativos
            if (meses < 0)
            {
                meses += 12;
            }

            return $"{años} años, {meses} mes(es)";
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones mensaje = new MessageBoxDortanorAcciones();
            mensaje.ShowDialog();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Homonimo homonimo = Homonimo.getInstance();

            // The shared Niño is reset on every close, whether or not a row was selected.
            Niño.reset();

            if (dataGridBusqueda.SelectedIndex > -1)
            {
                homonimo.selecciono = true;
                registro_niño registro = new registro_niño();
                registro.ShowDialog();
            }
            else
            {
                homonimo.selecciono = false;
                homonimo.generaNuevoPaciente = true;
            }
        }

        private void btnConsultarValoracion_Click(object sender, RoutedEventArgs e)
        {
            // Limpiamos por si se quedó algún valor anterior
            MensajePersonalizado.reset();

            niño.nuevaValoracion = false;

            // The status returned here is checked against 10. consulta_grafica is only ever set to
            // true here, never cleared, so a true value left from earlier stays in place.
            int sincronizacion = new bsnValoracion().verificarEstatusSincronizacionPorEstatus(niño);


            if (sincronizacion == 10)
                niño.consulta_grafica = true;

            // Both conditions are needed: a selected row, and a child key that
            // dataGridBusqueda_SelectionChanged has written into the shared Niño.
            if ((dataGridBusqueda.SelectedIndex > -1) && !string.IsNullOrEmpty(niño.cveNino))
            {
                if (!niño.fromDX)
                {
                    // Only when this query returns rows does a form open. With an empty result,
                    // the click does nothing more.
                    DataTable tabla = new bsnValoracion().obtenerDatosValoracionNiño(niño);

                    if (tabla != null && tabla.Rows.Count > 0)
                    {
                        // The agudeza flag chooses the visual-acuity form over the nutritional
                        // one.
                        if (niño.agudeza)
                        {
                            Hide();

                            valoracion_agudeza_visual valoracion = new valoracion_agudeza_visual();
                            valoracion.ShowDialog();
                        }
                        else
                        {
                            Hide();
                            valoracion_nutricional val = new valoracion_nutricional();
                            val.ShowDialog();
                        }
                    }
                }
                else if (niño.fromDX)
                {
                    // In the diagnosis flow, the evaluation data is not loaded here. The user goes
                    // straight to the history form.
                    Hide();
                    registro_antecedentes_niño registro_Antecedentes_Niño = new registro_antecedentes_niño();
                    registro_Antecedentes_Niño.ShowDialog();
                }
            }
            else
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Selección de valoración inválido"; 
                mensaje.operador.Append("Por favor seleccione una valoración de la lista haciendo clic en la fecha de la valoración.");
                mensaje.perfil = "Brigadista/Capturista";
                // The message text, title and profile must be set on the shared
                // MensajePersonalizado before the dialog is created.
                mostrarMessageBoxPersonalizado();
            }
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto mensaje = new MessageBoxDortanorCorto();
            mensaje.ShowDialog();
        }

        private void btnNuevaValoracion_Click(object sender, RoutedEventArgs e)
        {
            // Hacemos los siguientes cambios por si se detectó que el niño después de seleccionar 
            // uno en la búsqueda previa quiso generar una nueva valoración
            niño.consulta_grafica = false;
            // These flags tell the next form to start a fresh evaluation rather than load one that
            // was selected earlier.
            niño.nuevaValoracion = true;
            niño.existePrimerParteValoracion = false;

            // When fromDX is true, this button does nothing.
            if (niño.fromDX)
            {
            }
            else
            {
                Hide();
                valoracion_nutricional val = new valoracion_nutricional();
                val.ShowDialog();
            }
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            // Going back to the diagnosis submenu keeps the shared Niño. Going back to the
            // integral submenu resets it first.
            if (niño.fromDX)
            {
                Hide();
                submenu_dx_atencion submenu_valoracion = new submenu_dx_atencion();
                submenu_valoracion.ShowDialog();
            }
            else if (!niño.fromDX)
            {
                Niño.reset();

                Hide();
                submenu_valoracion_integral submenu_valoracion =  new submenu_valoracion_integral();
                submenu_valoracion.ShowDialog();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle only exists once the window has a native source, which is why this
            // runs in Loaded and not in the constructor. The flags argument 0 makes DeleteMenu
            // treat SC_CLOSE as a command identifier, so the Close entry is removed from the
            // system menu.
            var hwnd = new WindowInteropHelper(this).Handle; var hMenu = GetSystemMenu(hwnd, false); DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// Unlike the search window, selecting a row here only records the keys and opens nothing.
        /// A button click does the navigation.
        /// </summary>
        private void dataGridBusqueda_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                System.Windows.Controls.DataGrid grid = sender as System.Windows.Controls.DataGrid;
                Busqueda_Valoraciones selectedCell = (Busqueda_Valoraciones)grid.SelectedValue;
                if (!string.IsNullOrEmpty(selectedCell.cveNiño))
                {
                    Niño paciente = Niño.getInstance();
                    paciente.cveNino = selectedCell.cveNiño;
                    paciente.cveValoracion = selectedCell.cveValoracion;
                    paciente.niñoExistente = true;
                    // Marking the first part of the evaluation as existing tells the later forms
                    // to load the selected evaluation instead of starting a new one.
                    paciente.existePrimerParteValoracion = true;
                }
            }
            catch (Exception ex)
            {
                // A null selection or a failed cast ends here silently. The keys from the previous
                // selection stay in the shared Niño.
                ex.Message.ToString();
            }
        }
    }
}
