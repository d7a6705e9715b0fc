/*
 * Provides a window where a user searches children by first name and both surnames, sees the
 * matches in a numbered grid, and picks one to open the nutritional or visual-acuity assessment
 * flow. Search criteria and the chosen child live in the shared Niño instance, and school data
 * comes from the shared Escuela instance; other windows read the same objects. Every user message
 * follows one order: MensajePersonalizado.reset, fill titulo, operador and perfil on the shared
 * instance, then open a MessageBoxDortanor dialog. Navigation hides this window and opens the next
 * one modally.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

namespace wpf_DORTANOR_escolar
{
    public partial class submenu_valoracion_integral : Window
    {
        /// <summary>
        /// Win32 system-menu command id for Close; Window_Loaded removes this entry from the
        /// window's system menu.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// user32 imports used only by Window_Loaded to edit the native system menu.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll", EntryPoint = "DeleteMenu")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Shared instances obtained through getInstance; niño carries the search criteria into
        /// bsnNiño and the selected child into the windows opened from here.
        /// </summary>
        private Escuela esc = Escuela.getInstance();
        private Niño niño = Niño.getInstance();

        /// <summary>
        /// The labels are filled once at construction from the shared Escuela, so later changes to
        /// it are not shown in this window.
        /// </summary>
        public submenu_valoracion_integral()
        {
            InitializeComponent();
            lblEscuelaCS.Content = esc.nombreEscuela;
            lblExperto.Content = esc.jurisdiccion;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The native handle exists once Loaded fires; flags 0 makes DeleteMenu look up
            // SC_CLOSE by command id rather than by position.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr menu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(menu, SC_CLOSE, 0);
        }

        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Convert.ToChar needs e.Text to be exactly one character; any other length throws.
            int codigo = Convert.ToInt32(Convert.ToChar(e.Text));
            // Allowed codes are A–Z (65–90), a–z (97–122), Ñ (209) and ñ (241); Handled = true
            // blocks the keystroke. Example: 'Ñ' makes the inner test false, so the character is
            // accepted; '5' (53) and 'á' (225) make it true and are blocked.
            if (!((codigo < 65 || codigo > 90) && (codigo < 97 || codigo > 122) && codigo != 209) || codigo == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same keystroke rule as txtNombre, applied to the paternal surname.
            int codigo = Convert.ToInt32(Convert.ToChar(e.Text));
            if (!((codigo < 65 || codigo > 90) && (codigo < 97 || codigo > 122) && codigo != 209) || codigo == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same keystroke rule as txtNombre, applied to the maternal surname.
            int codigo = Convert.ToInt32(Convert.ToChar(e.Text));
            if (!((codigo < 65 || codigo > 90) && (codigo < 97 || codigo > 122) && codigo != 209) || codigo == 241)
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            // The pattern accepts one or more characters from ASCII letters, the U+00C0–U+01FF
            // range, space and a few punctuation marks. Trimmed text that fails, including
            // whitespace-only text, clears the box. Text that passes has only uppercase accented
            // vowels and Ü replaced: "JOSÉ" becomes "JOSE", while "José" keeps its é.
            string patron = "^([ \\u00c0-\\u01ffa-zA-Z-./'])+$";
            Regex regex = new Regex(patron);
            if (!regex.IsMatch(txtNombre.Text.Trim()))
                txtNombre.Text = string.Empty;
            else
                txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            // Runs after either branch: the regex tested trimmed text, but the replacement worked
            // on the untrimmed text.
            txtNombre.Text = txtNombre.Text.Trim();
        }

        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same validation and accent replacement as txtNombre_LostFocus.
            string patron = "^([ \\u00c0-\\u01ffa-zA-Z-./'])+$";
            Regex regex = new Regex(patron);
            if (!regex.IsMatch(txtPaterno.Text.Trim()))
                txtPaterno.Text = string.Empty;
            else
                txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtPaterno.Text = txtPaterno.Text.Trim();
        }

        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // Same validation and accent replacement as txtNombre_LostFocus.
            string patron = "^([ \\u00c0-\\u01ffa-zA-Z-./'])+$";
            Regex regex = new Regex(patron);
            if (!regex.IsMatch(txtMaterno.Text.Trim()))
                txtMaterno.Text = string.Empty;
            else
                txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtMaterno.Text = txtMaterno.Text.Trim();
        }

        private void btnBuscar_Click(object sender, RoutedEventArgs e)
        {
            // No field is required on this path, so all three criteria may be empty when the
            // search runs.
            buscarNiñosParaValoracion();
        }

        /// <summary>
        /// Copies the trimmed criteria into the shared niño and calls bsnNiño.buscarNiño, which
        /// takes no arguments. It binds a numbered list of matches to the grid, or shows a
        /// not-found dialog and clears the grid.
        /// </summary>
        private void buscarNiñosParaValoracion()
        {
            // reset is called first because operador is appended to, not assigned.
            MensajePersonalizado.reset();
            niño.nombre = txtNombre.Text.Trim();
            niño.aPaterno = txtPaterno.Text.Trim();
            niño.aMaterno = txtMaterno.Text.Trim();
            DataTable resultado = new bsnNiño().buscarNiño();
            if (resultado.Rows.Count > 0)
            {
                // The table starts with only the auto-increment column, so Load adds the result
                // columns after it and numbers the rows in load order. Example: three rows get
                // consecutivo 1, 2 and 3.
                DataTable tabla = new DataTable(resultado.TableName);
                DataColumn columnaConsecutivo = new DataColumn("consecutivo");
                columnaConsecutivo.AutoIncrement = true;
                columnaConsecutivo.AutoIncrementSeed = 1L;
                columnaConsecutivo.AutoIncrementStep = 1L;
                columnaConsecutivo.DataType = typeof(int);
                tabla.Columns.Add(columnaConsecutivo);
                tabla.BeginLoadData();
                DataTableReader lector = new DataTableReader(resultado);
                tabla.Load(lector);
                tabla.EndLoadData();

                // int.Parse on consecutivo, cveSexo and cveGrupo needs digits in those columns; an
                // empty value throws. fecNac stays a string until a row is selected.
                ObservableCollection<Busqueda> lista = new ObservableCollection<Busqueda>();
                foreach (DataRow fila in tabla.Rows)
                {
                    Busqueda busqueda = new Busqueda();
                    busqueda.consecutivo = int.Parse(fila["consecutivo"].ToString());
                    busqueda.cveNiño = fila["cveNiño"].ToString();
                    busqueda.nombre = fila["nombre"].ToString();
                    busqueda.paterno = fila["aPaterno"].ToString();
                    busqueda.materno = fila["aMaterno"].ToString();
                    busqueda.fecNacimiento = fila["fecNac"].ToString();
                    busqueda.numAfiliacion = fila["numAfiliacion"].ToString();
                    busqueda.curp = fila["curp"].ToString();
                    busqueda.cveSexo = int.Parse(fila["cveSexo"].ToString());
                    busqueda.cveGrupo = int.Parse(fila["cveGrupo"].ToString());
                    lista.Add(busqueda);
                }
                // The grid binding reads this list from DataContext, so replacing the list
                // replaces every row shown.
                dataGridBusqueda.DataContext = lista;
            }
            else
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Niño(a) no existe";
                mensaje.operador.Append("No se tiene un registro de niños(as) con los datos que ingresaste. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");
                mensaje.perfil = "Para el Brigadista/Capturista";
                MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
                messageBox.ShowDialog();
                // Clearing DataContext removes results from an earlier search.
                dataGridBusqueda.DataContext = null;
            }
        }

        /// <summary>
        /// Requires a child already chosen, which means cveNino is set on the shared niño. If that
        /// child has any assessment, the results window opens; otherwise a new nutritional
        /// assessment opens. Hide and ShowDialog keep this window open but hidden while the next
        /// one runs.
        /// </summary>
        private void btnValoracionNutricional_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // Because niño is shared, cveNino holds whatever value was last assigned, which can be
            // from an earlier selection.
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                if (new bsnValoracion().niñoTieneAlMenosUnaValoracion(niño))
                {
                    Hide();
                    resultadoBusquedaValoraciones resultados = new resultadoBusquedaValoraciones();
                    resultados.ShowDialog();
                }
                else
                {
                    Hide();
                    valoracion_nutricional valoracion = new valoracion_nutricional();
                    valoracion.ShowDialog();
                }
            }
            else
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Selección de niño(a) inválido";
                mensaje.operador.Append("Por favor seleccione un niño(a) de la lista haciendo clic en el nombre del niño(a).");
                mensaje.perfil = "Para el Brigadista/Capturista";
                mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// Shows the short dialog, which displays the message just written to the shared
        /// MensajePersonalizado.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
            messageBox.ShowDialog();
        }

        private void btnAgudezaVisual_Click(object sender, RoutedEventArgs e)
        {
            // Set before the selection check, so the flag stays true even when no child is
            // selected.
            niño.agudeza = true;
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(niño.cveNino))
            {
                if (new bsnValoracion().niñoTieneAlMenosUnaValoracion(niño))
                {
                    Hide();
                    resultadoBusquedaValoraciones resultados = new resultadoBusquedaValoraciones();
                    resultados.ShowDialog();
                }
                else
                {
                    // With no assessment on record, the user is told and, after closing the
                    // dialog, is sent to the nutritional assessment.
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                    mensaje.titulo = "Niño(a) sin captura de valoración nutricional";
                    mensaje.operador.Append("El niño(a) no tiene captura de valoración nutricional, por lo que se debe de capturar primero la valoración nutricional.");
                    mensaje.perfil = "Para el Brigadista/Capturista";
                    mostrarMessageBoxPersonalizado();
                    Hide();
                    valoracion_nutricional valoracion = new valoracion_nutricional();
                    valoracion.ShowDialog();
                }
            }
            else
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Selección de niño(a) inválido";
                mensaje.operador.Append("Por favor seleccione un niño(a) de la lista haciendo clic en el nombre del niño(a).");
                mensaje.perfil = "Para el Brigadista/Capturista";
                mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// The Salir dialog records the answer in mensaje.aceptar, read after ShowDialog returns.
        /// On acceptance the message is reset again before menu_medico opens; otherwise this window
        /// stays as it is.
        /// </summary>
        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
            mensaje.titulo = "Salir de Submenú DORTANOR Escolares";
            mensaje.operador.Append("Has seleccionado salir del submenú DORTANOR Escolares. Si cuentas con alguna valoración en proceso, y no has guardado la información, se perderá y no podrás recuperarla. ¿Deseas continuar?");
            mensaje.perfil = "Para el Brigadista/Capturista";
            MessageBoxDortanorSalir messageBox = new MessageBoxDortanorSalir();
            messageBox.ShowDialog();
            if (mensaje.aceptar)
            {
                Hide();
                MensajePersonalizado.reset();
                menu_medico menu = new menu_medico();
                menu.ShowDialog();
            }
        }

        /// <summary>
        /// Choosing a row copies it into the shared niño and navigates at once: to the results
        /// window if tieneAlMenosUnaValoracion returns more than zero, otherwise to a new
        /// nutritional assessment marked with nuevaValoracion. SelectedValue is null when the
        /// selection is cleared, for example when the grid is emptied. The cast then yields null,
        /// and the exception is caught, so the handler ends without navigation or a message.
        /// </summary>
        private void dataGridBusqueda_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                DataGrid grid = sender as DataGrid;
                Busqueda seleccion = (Busqueda)grid.SelectedValue;
                if (!string.IsNullOrEmpty(seleccion.cveNiño))
                {
                    niño.cveNino = seleccion.cveNiño;
                    niño.nombre = seleccion.nombre;
                    niño.aPaterno = seleccion.paterno;
                    niño.aMaterno = seleccion.materno;
                    // The birth date goes back from its string form to DateTime through
                    // DateTime.Parse, using the current culture; an unparsable value throws and is
                    // caught below.
                    niño.fecNacimiento = DateTime.Parse(seleccion.fecNacimiento);
                    niño.cveSexo = seleccion.cveSexo;
                    niño.cveGrupo = seleccion.cveGrupo;
                    if (new bsnValoracion().tieneAlMenosUnaValoracion(niño) > 0)
                    {
                        Hide();
                        resultadoBusquedaValoraciones resultados = new resultadoBusquedaValoraciones();
                        resultados.ShowDialog();
                    }
                    else
                    {
                        niño.nuevaValoracion = true;
                        Hide();
                        valoracion_nutricional valoracion = new valoracion_nutricional();
                        valoracion.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }

        /// <summary>
        /// Only the first-name field must be non-empty here, but buscarNiñosParaValoracion still
        /// filters on all three fields.
        /// </summary>
        private void btnBuscarFiltroNombre_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido para búsqueda";
                mensaje.operador.Append("El campo “Nombre(s)” es obligatorio para realizar una búsqueda por filtro de nombre(s). Por favor ingrésalo.");
                mensaje.perfil = "Para el Brigadista/Capturista";
                MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
                messageBox.ShowDialog();
                // Puts the cursor back in the empty field after the dialog closes.
                txtNombre.Focus();
            }
            else
            {
                buscarNiñosParaValoracion();
            }
        }

        /// <summary>
        /// Same check as btnBuscarFiltroNombre_Click, requiring the paternal surname instead.
        /// </summary>
        private void btnBuscarFiltroPaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido para búsqueda";
                mensaje.operador.Append("El campo “Apellido Paterno” es obligatorio para realizar una búsqueda por filtro de Apellido paterno. Por favor ingrésalo.");
                mensaje.perfil = "Para el Brigadista/Capturista";
                MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
                messageBox.ShowDialog();
                txtPaterno.Focus();
            }
            else
            {
                buscarNiñosParaValoracion();
            }
        }

        /// <summary>
        /// Same check as btnBuscarFiltroNombre_Click, requiring the maternal surname instead.
        /// </summary>
        private void btnBuscarFiltroMaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                mensaje.titulo = "Campo requerido para búsqueda";
                mensaje.operador.Append("El campo “Apellido Materno” es obligatoria para realizar una búsqueda por filtro de Apellido materno. Por favor ingrésalo.");
                mensaje.perfil = "Para el Brigadista/Capturista";
                MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
                messageBox.ShowDialog();
                txtMaterno.Focus();
            }
            else
            {
                buscarNiñosParaValoracion();
            }
        }
    }
}
