/*
 * Lists a child's assessments from two sources, school and health unit, and lets the user view
 * one, start a new one or go back. The Niño, Escuela and UnidadSalud singletons are captured as
 * fields at construction. The constructor fills the headers, the age label and two pairs of grids,
 * each pair bound to one shared collection. The selection handlers copy the chosen row's keys into
 * the Niño singleton and set niñoEscuela to record which source the row came from. The consult
 * button reads that flag to pick the loader and window. Navigation hides this window before
 * opening the next one modally.
 */
namespace wpf_DORTANOR_escolar {
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using wpf_DORTANOR_escolar.App_Code.Business;
    using wpf_DORTANOR_escolar.App_Code.Entidades;
    
    
    /// <summary>
    /// resultadoBusquedaValoraciones_UM
    /// </summary>
    public partial class resultadoBusquedaValoraciones_UM : Window {
        
        /// <summary>
        /// Command id of the system menu's Close item; Window_Loaded removes that item so the title
        /// bar offers no close command.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll", EntryPoint = "DeleteMenu")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        
        /// <summary>
        /// Captured once when the window is constructed; every handler below reads and writes this
        /// same instance.
        /// </summary>
        private Niño niño = Niño.getInstance();
        
        private Escuela esc = Escuela.getInstance();
        
        private UnidadSalud um = UnidadSalud.getInstance();
        
        public resultadoBusquedaValoraciones_UM() {
            InitializeComponent();
            txtTituloUnidadSalud.Text = um.nombre_unidad;
            // Cleared before any grid selection, so the consult button treats the school grid as
            // unchosen until its handler sets the flag.
            niño.niñoEscuela = false;
            txtTituloEscuela_.Text = new bsnUnidadSalud().obtenerDatosEscuela(niño);
            txtNiñoDatos.Text = niño.nombre + " " + niño.aPaterno + " " + niño.aMaterno;
            DataTable valoracionesEscuela = new bsnValoracion().obtenerResumenValoracion(niño);
            lblEdad.Content = calcularAñosConMeses();
            // When school assessments exist, the button that opens the child's record is hidden;
            // it is shown only for a child with none.
            if (valoracionesEscuela.Rows.Count > 0) {
                btnVerInformacionNiño.Visibility = Visibility.Hidden;
                ObservableCollection<Busqueda_Valoraciones> lista = crearListaValoraciones(valoracionesEscuela);
                // Both grids of a pair share one collection, so they show the same rows.
                dataGridBusqueda.DataContext = lista;
                dataGridBusquedaColor.DataContext = lista;
            } else {
                btnVerInformacionNiño.Visibility = Visibility.Visible;
            }

            DataTable valoracionesUnidad = new bsnValoracion().obtenerResumenValoracionUnidadSalud(niño);
            if (valoracionesUnidad.Rows.Count > 0) {
                ObservableCollection<Busqueda_Valoraciones> listaUM = crearListaValoraciones(valoracionesUnidad);
                dataGridBusquedaUM.DataContext = listaUM;
                dataGridBusquedaColorUM.DataContext = listaUM;
            }
        }

        /// <summary>
        /// Maps each summary row to a Busqueda_Valoraciones. The risk code fills three fields: the
        /// raw code as color, and the weight result and color name looked up from it. A non-numeric
        /// cveValoracion makes int.Parse throw, and a missing column makes the row indexer throw.
        /// </summary>
        private ObservableCollection<Busqueda_Valoraciones> crearListaValoraciones(DataTable tabla) {
            ObservableCollection<Busqueda_Valoraciones> lista = new ObservableCollection<Busqueda_Valoraciones>();
            foreach (DataRow fila in tabla.Rows) {
                string riesgo = fila["cveRiesgoValoracion"].ToString();
                Busqueda_Valoraciones valoracion = new Busqueda_Valoraciones();
                valoracion.cveNiño = fila["cveNiño"].ToString();
                valoracion.cveValoracion = int.Parse(fila["cveValoracion"].ToString());
                valoracion.fecValNutricional = fila["fecVal"].ToString();
                valoracion.fecValAgudezaVisual = fila["fecAgudezaVisual"].ToString();
                valoracion.IMC = fila["dIMC"].ToString();
                valoracion.ICE = fila["dICE"].ToString();
                valoracion.agudezaVisual = fila["agudeza"].ToString();
                valoracion.izquierdo = fila["izquierdo"].ToString();
                valoracion.derecho = fila["derecho"].ToString();
                valoracion.estatusSincronizacion = fila["estatus"].ToString();
                valoracion.resultado = regresaDescripcionResultado(riesgo);
                valoracion.color = riesgo;
                valoracion.descripcion_color = regresaDescripcionColor(riesgo);
                lista.Add(valoracion);
            }
            return lista;
        }

        /// <summary>
        /// Whole years drop by one if this year's birthday has not yet come, and months are counted
        /// from the last monthly anniversary. Example with birth month 8 day 20 and today month 3
        /// day 10: years lose one; months are 3-8 = -5, then -6 because day 10 &lt; 20, then +12
        /// gives 6 mes(es).
        /// </summary>
        private string calcularAñosConMeses() {
            DateTime nacimiento = niño.fecNacimiento;
            DateTime hoy = DateTime.Now;
            int años = hoy.Year - nacimiento.Year;
            if (hoy.Month < nacimiento.Month || (hoy.Month == nacimiento.Month && hoy.Day < nacimiento.Day)) {
                años--;
            }
            int meses = hoy.Month - nacimiento.Month;
            if (hoy.Day < nacimiento.Day) {
                meses--;
            }
            if (meses < 0) {
                meses += 12;
            }
            return años + " años, " + meses + " mes(es)";
        }

        /// <summary>
        /// Codes 1 to 5 map to color names; a non-numeric value or any other number returns an
        /// empty string.
        /// </summary>
        private string regresaDescripcionColor(string valor) {
            string descripcion = string.Empty;
            int clave;
            if (int.TryParse(valor, out clave)) {
                switch (clave) {
                    case 1:
                        descripcion = "Azul";
                        break;
                    case 2:
                        descripcion = "Verde";
                        break;
                    case 3:
                        descripcion = "Amarillo";
                        break;
                    case 4:
                        descripcion = "Mostaza";
                        break;
                    case 5:
                        descripcion = "Rojo";
                        break;
                }
            }
            return descripcion;
        }

        /// <summary>
        /// Uses the same codes 1 to 5 as regresaDescripcionColor, so each code's color and weight
        /// result line up; anything else gives an empty string.
        /// </summary>
        private string regresaDescripcionResultado(string valor) {
            string descripcion = string.Empty;
            int clave;
            if (int.TryParse(valor, out clave)) {
                switch (clave) {
                    case 1:
                        descripcion = "Bajo peso";
                        break;
                    case 2:
                        descripcion = "Peso normal";
                        break;
                    case 3:
                        descripcion = "Peso normal y cintura grande";
                        break;
                    case 4:
                        descripcion = "Sobrepeso";
                        break;
                    case 5:
                        descripcion = "Obesidad";
                        break;
                }
            }
            return descripcion;
        }

        private void Window_Closed(object sender, EventArgs e) {
            Homonimo homonimo = Homonimo.getInstance();
            // The reset runs before the selection check, in both branches; only the school grid's
            // selection is consulted here.
            Niño.reset();
            if (dataGridBusqueda.SelectedIndex > -1) {
                homonimo.selecciono = true;
                registro_niño registro = new registro_niño();
                registro.ShowDialog();
            } else {
                homonimo.selecciono = false;
                homonimo.generaNuevoPaciente = true;
            }
        }

        /// <summary>
        /// Opens the chosen assessment. The grid selected last wins, as recorded in niñoEscuela by
        /// the selection handlers, and each source loads through its own business class and
        /// window. With neither selected, or no child key, a message is shown instead.
        /// </summary>
        private void btnConsultarValoracion_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            niño.registro_niño_desde_unidad = false;
            niño.nuevaValoracion = false;
            // Only a status of exactly 10 sets consulta_grafica; any other status leaves the flag
            // with its earlier value.
            if (new bsnUnidadSalud().verificarEstatusSincronizacionPorEstatus(niño) == 10) {
                niño.consulta_grafica = true;
            }
            if (dataGridBusqueda.SelectedIndex > -1 && niño.niñoEscuela && !string.IsNullOrEmpty(niño.cveNino)) {
                DataTable datos = new bsnValoracion().obtenerDatosValoracionNiño(niño);
                // If the loader returns null or no rows, nothing happens: no window opens and no
                // message is shown.
                if (datos != null && datos.Rows.Count > 0) {
                    // Hide does not raise Closed, so Window_Closed does not run while the next
                    // dialog is open.
                    Hide();
                    valoracion_nutricional_seguimiento seguimiento = new valoracion_nutricional_seguimiento();
                    seguimiento.ShowDialog();
                }
            } else if (dataGridBusquedaUM.SelectedIndex > -1 && !string.IsNullOrEmpty(niño.cveNino)) {
                DataTable datos = new bsnUnidadSalud().obtenerDatosValoracionNiño(niño);
                if (datos != null && datos.Rows.Count > 0) {
                    Hide();
                    seguimiento_habitos_saludables seguimiento = new seguimiento_habitos_saludables();
                    seguimiento.ShowDialog();
                }
            } else {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Selección de valoración inválido";
                mensaje.operador.Append("Por favor seleccione una valoración de la lista haciendo clic en la fecha de la valoración.");
                mensaje.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizado();
            }
        }

        private void mostrarMessageBoxPersonalizado() {
            MessageBoxDortanorCorto mensaje = new MessageBoxDortanorCorto();
            mensaje.ShowDialog();
        }

        /// <summary>
        /// Prepares the singleton for a fresh assessment: the consult and from-unit flags go off,
        /// the new flag goes on, and no first part is recorded. It then opens the antecedents
        /// window.
        /// </summary>
        private void btnNuevaValoracion_Click(object sender, RoutedEventArgs e) {
            niño.registro_niño_desde_unidad = false;
            niño.consulta_grafica = false;
            niño.nuevaValoracion = true;
            niño.existePrimerParteValoracion = false;
            Hide();
            registro_antecedentes_niño_um antecedentes = new registro_antecedentes_niño_um();
            antecedentes.ShowDialog();
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e) {
            // Clears the child before returning to the submenu, so the next screen starts with no
            // selected child.
            Niño.reset();
            Hide();
            submenu_dx_atencion submenu = new submenu_dx_atencion();
            submenu.ShowDialog();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr menu = GetSystemMenu(helper.Handle, false);
            // With flags 0, DeleteMenu treats the value as a command id and removes Close from the
            // system menu; by Loaded the window handle exists.
            DeleteMenu(menu, SC_CLOSE, 0);
        }

        private void dataGridBusqueda_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                DataGrid grid = sender as DataGrid;
                // A cleared selection leaves SelectedValue null. The cast or property access then
                // throws, and the empty catch ignores it, so the singleton keeps the previous
                // pick.
                Busqueda_Valoraciones seleccion = (Busqueda_Valoraciones)grid.SelectedValue;
                if (!string.IsNullOrEmpty(seleccion.cveNiño)) {
                    Niño actual = Niño.getInstance();
                    actual.cveNino = seleccion.cveNiño;
                    actual.cveValoracion = seleccion.cveValoracion;
                    actual.niñoExistente = true;
                    actual.existePrimerParteValoracion = true;
                    // Marks the pick as coming from the school grid; btnConsultarValoracion_Click
                    // requires this flag for its school branch.
                    actual.niñoEscuela = true;
                }
            } catch (Exception) {
            }
        }

        private void dataGridBusquedaUM_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                DataGrid grid = sender as DataGrid;
                Busqueda_Valoraciones seleccion = (Busqueda_Valoraciones)grid.SelectedValue;
                if (!string.IsNullOrEmpty(seleccion.cveNiño)) {
                    Niño actual = Niño.getInstance();
                    actual.cveNino = seleccion.cveNiño;
                    actual.cveValoracion = seleccion.cveValoracion;
                    actual.niñoExistente = true;
                    actual.existePrimerParteValoracion = true;
                    // Clearing the flag sends the consult button to the unit branch even if the
                    // school grid still has a selection.
                    actual.niñoEscuela = false;
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Visible only when the school summary was empty; opens the child's registration window
        /// over this hidden one.
        /// </summary>
        private void btnVerInformacionNiño_Click(object sender, RoutedEventArgs e) {
            Hide();
            registro_niño_um registro = new registro_niño_um();
            registro.ShowDialog();
        }
    }
}
