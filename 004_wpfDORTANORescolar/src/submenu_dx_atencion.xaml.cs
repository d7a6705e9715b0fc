/*
 * Runs a search window for a health unit that finds children to follow up and sends the user
 * either to the selected child's assessments or to new-child registration. A search reads the
 * three name boxes into the Niño instance, queries a school source and a health-unit source
 * through bsnUnidadSalud, merges both results and numbers the rows for the grid. Every
 * confirmation works the same way: reset MensajePersonalizado, fill its title, text and profile,
 * show a modal box, then read its aceptar flag. Navigation hides this window and opens the next
 * one modally, so the call blocks until that dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Data;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Interop;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para submenu_dx_atencion.xaml
    /// </summary>
    public partial class submenu_dx_atencion : Window
    {
        /// <summary>
        /// Win32 call that returns the window's system menu; the false argument asks for the menu
        /// in use rather than resetting it to the default.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        /// <summary>
        /// Win32 call that removes one item from a menu; Window_Loaded uses it to take Close out of
        /// the system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Standard Win32 command id for the system menu's Close item.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// Instance from Niño.getInstance(); this window writes the search terms and the chosen
        /// child into it instead of passing them to the next window's constructor.
        /// </summary>
        private Niño niño = Niño.getInstance();
        /// <summary>
        /// Health unit obtained through getInstance; only its clues and nombre_unidad are read, for
        /// the header labels.
        /// </summary>
        private UnidadSalud um = UnidadSalud.getInstance();

        public submenu_dx_atencion()
        {
            InitializeComponent();
            lblCLUES.Content = um.clues;
            lbl_nombre_clues.Content = um.nombre_unidad;
            // Runs an unfiltered search (mode 0) while the name boxes are still empty. If it finds
            // nothing, the "does not exist" dialog appears while the window is still being built.
            buscarNiñosSeguimiento(0);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The native handle only exists once the window has loaded, which is why this runs
            // here and not in the constructor.
            var hwnd = new WindowInteropHelper(this);
            var systemMenu = GetSystemMenu(hwnd.Handle, false);
            // With SC_CLOSE deleted, the title-bar close button is disabled, so the user leaves
            // through the buttons and their confirmation dialogs. Flag 0 makes the position
            // argument a command id.
            DeleteMenu(systemMenu, SC_CLOSE, 0x0);
        }

        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Letter filter applied as the user types. The codes are A–Z (65–90), a–z (97–122), Ñ
            // (209) and ñ (241). Anything else is marked handled, so spaces, digits and accented
            // vowels never reach the box.
            int num = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((num >= 65 && num <= 90) || (num >= 97 && num <= 122) || num == 209 || num == 241)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same letter filter as txtNombre.
            int num = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((num >= 65 && num <= 90) || (num >= 97 && num <= 122) || num == 209 || num == 241)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same letter filter as txtMaterno.
            int num = Convert.ToInt32(Convert.ToChar(e.Text));
            if ((num >= 65 && num <= 90) || (num >= 97 && num <= 122) || num == 209 || num == 241)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtNombre_LostFocus(object sender, RoutedEventArgs e)
        {
            // Vula si es solo texto y puede tener guiones
            string regex = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            // The pattern allows letters, spaces, the characters U+00C0 to U+01FF and a few
            // punctuation marks. Pasted text that fails it empties the box. An empty box also
            // fails, because of the +.
            Regex re = new Regex(regex);
            // When the text passes, only uppercase accented vowels and Ü are folded, so "José
            // Ángel" becomes "José Angel". Lowercase accents are kept.
            if (!re.IsMatch(txtNombre.Text.Trim()))
                txtNombre.Text = string.Empty;
            else
                txtNombre.Text = txtNombre.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            // The trim comes after the replacements, so stored text has no surrounding spaces
            // whichever branch ran.
            txtNombre.Text = txtNombre.Text.Trim();
        }

        private void txtPaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // Vula si es solo texto y puede tener guiones
            string regex = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            // Same validation and folding as txtNombre_LostFocus, applied to the paternal surname.
            Regex re = new Regex(regex);
            if (!re.IsMatch(txtPaterno.Text.Trim()))
                txtPaterno.Text = string.Empty;
            else
                txtPaterno.Text = txtPaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtPaterno.Text = txtPaterno.Text.Trim();
        }

        private void txtMaterno_LostFocus(object sender, RoutedEventArgs e)
        {
            // Vula si es solo texto y puede tener guiones
            string regex = @"^([ \u00c0-\u01ffa-zA-Z-./'])+$";
            // Same validation and folding as txtNombre_LostFocus, applied to the maternal surname.
            Regex re = new Regex(regex);
            if (!re.IsMatch(txtMaterno.Text.Trim()))
                txtMaterno.Text = string.Empty;
            else
                txtMaterno.Text = txtMaterno.Text.Replace("Á", "A").Replace("É", "E").Replace("Í", "I").Replace("Ó", "O").Replace("Ú", "U").Replace("Ü", "U");
            txtMaterno.Text = txtMaterno.Text.Trim();
        }

        private void dataGridBusqueda_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var dg = sender as DataGrid;
                // The grid rows are Busqueda objects built in buscarNiñosSeguimiento. When the
                // selection is cleared, SelectedValue is null and the next line throws.
                Busqueda niñoselected = (Busqueda)dg.SelectedValue;

                // A row without a child key is ignored, so no copy is made and the window does not
                // change.
                if (!String.IsNullOrEmpty(niñoselected.cveNiño))
                {
                    niño.cveNino = niñoselected.cveNiño;
                    niño.nombre = niñoselected.nombre;
                    niño.aPaterno = niñoselected.paterno;
                    niño.aMaterno = niñoselected.materno;
                    // fecNacimiento was stored as text, so it is parsed back here; a string that
                    // cannot be parsed ends up in the catch below.
                    niño.fecNacimiento = DateTime.Parse(niñoselected.fecNacimiento);
                    niño.cveSexo = niñoselected.cveSexo;
                    niño.fecCaptura = niñoselected.fecCaptura;

                    // The chosen child is copied into the Niño instance before the results window
                    // opens, so that window can read it from there.
                    this.Hide();
                    resultadoBusquedaValoraciones_UM r = new resultadoBusquedaValoraciones_UM();
                    r.ShowDialog();
                }
            }
            catch (Exception m)
            {
                // Any failure in the block is caught here and only the message is kept in a local,
                // so the user sees nothing and stays on this window.
                var mensaje = m.Message.ToString();
            }
        }

        private void btnBuscar_Click(object sender, RoutedEventArgs e)
        {
            //invocar busqueda
            buscarNiñosSeguimiento(0);
        }

        /// <summary>
        /// The busqueda argument goes unchanged to both queries. Mode 0 comes from the constructor
        /// and btnBuscar, and mode 1 from the three filter buttons. The name terms reach the
        /// queries only through the Niño instance set just below.
        /// </summary>
        private void buscarNiñosSeguimiento(int busqueda)
        {
            // Clears any earlier dialog state before this search may build its own message.
            MensajePersonalizado.reset();
            niño.nombre = txtNombre.Text.Trim();
            niño.aPaterno = txtPaterno.Text.Trim();
            niño.aMaterno = txtMaterno.Text.Trim();

            //buscar si hay en escuela
            DataTable dtNiñosSeguimiento_escuela = new wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud().buscarNiñoParaSeguimiento(busqueda);
            //buscar si hay en unidad de salud
            DataTable dtNiñosSeguimiento_um = new wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud().buscarNiñoParaSeguimiento_um(busqueda);
            // Merge adds the health-unit rows to the school table, so the school rows come first
            // in the grid.
            dtNiñosSeguimiento_escuela.Merge(dtNiñosSeguimiento_um);

            if (dtNiñosSeguimiento_escuela.Rows.Count > 0)
            {
                // The copy starts with only the auto-numbered column. Load then adds the remaining
                // columns from the reader's schema and fills consecutivo 1, 2, 3 and so on. For
                // example, two school rows and one unit row get 1, 2 and 3.
                DataTable dtCopiaNiñosSeguimiento = new DataTable(dtNiñosSeguimiento_escuela.TableName);
                DataColumn dtColumn = new DataColumn("consecutivo");
                dtColumn.AutoIncrement = true;
                dtColumn.AutoIncrementSeed = 1;
                dtColumn.AutoIncrementStep = 1;
                dtColumn.DataType = typeof(int);
                dtCopiaNiñosSeguimiento.Columns.Add(dtColumn);
                // BeginLoadData pauses notifications and constraint checks during the bulk load;
                // EndLoadData turns them back on.
                dtCopiaNiñosSeguimiento.BeginLoadData();
                DataTableReader dtReader = new DataTableReader(dtNiñosSeguimiento_escuela);
                dtCopiaNiñosSeguimiento.Load(dtReader);
                dtCopiaNiñosSeguimiento.EndLoadData();
                ObservableCollection<Busqueda> ListaNiñosSeguimiento = new ObservableCollection<Busqueda>();
                foreach (DataRow row in dtCopiaNiñosSeguimiento.Rows)
                {
                    // This local Busqueda hides the niño field inside the loop only. The niño used
                    // later, in the no-results branch, is the field.
                    Busqueda niño = new Busqueda();
                    niño.consecutivo = int.Parse(row["consecutivo"].ToString());
                    //resto de datos
                    niño.cveNiño = row["cveniño"].ToString();
                    niño.nombre = row["nombre"].ToString();
                    niño.paterno = row["aPaterno"].ToString();
                    niño.materno = row["aMaterno"].ToString();
                    niño.fecNacimiento = row["fecNac"].ToString();
                    niño.numAfiliacion = row["numAfiliacion"].ToString();
                    niño.curp = row["curp"].ToString();
                    // cveSexo and fecCaptura are parsed from the row's text, so a null value in
                    // either column throws out of the search.
                    niño.cveSexo = int.Parse(row["cveSexo"].ToString());
                    niño.fecCaptura = DateTime.Parse(row["fecCaptura"].ToString());

                    // A row with a school key is labelled as coming from a school. A null key
                    // gives an empty string and falls through to the health-unit label.
                    if (!String.IsNullOrEmpty(row["cveEscuela"].ToString()))
                    {
                        niño.tipo_ingreso = "Escuela";
                    }
                    else
                    {
                        niño.tipo_ingreso = "Unidad de Salud";
                    }

                    ListaNiñosSeguimiento.Add(niño);
                }

                // The grid binds through DataContext to a fresh collection, which replaces any
                // earlier results.
                dataGridBusqueda.DataContext = ListaNiñosSeguimiento;
                dataGridBusqueda.Visibility = Visibility.Visible;
            }
            else
            {
                //poner msge de alerta diciendo que no existe el niño
                MensajePersonalizado mje = MensajePersonalizado.getInstance();
                mje.titulo = "Niño(a) no existe";
                // operador is appended to, not set, so the reset at the top of this method keeps
                // old text out of the message.
                mje.operador.Append("No se tiene un registro de niños(as) con los datos que ingresaste. Si das clic en “Aceptar”, se dará de alta el registro de un nuevo niño(a). ¿Deseas continuar?");
                mje.perfil = "Unidad de salud";
                MessageBoxDortanorAccionesCorto mdmjcrt = new MessageBoxDortanorAccionesCorto();
                mdmjcrt.ShowDialog();
                if (mje.aceptar)
                {
                    this.Hide();
                    // Marks the registration as started from the health unit before the
                    // registration window opens.
                    niño.registro_niño_desde_unidad = true;
                    registro_niño_um r_niño = new registro_niño_um();
                    r_niño.ShowDialog();
                }
            }
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto mmc = new MessageBoxDortanorCorto();
            mmc.ShowDialog();
        }

        /// <summary>
        /// Shares its message and flow with btnCancelarSalir_Click: the window is left only if the
        /// user accepts in the dialog.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mje = MensajePersonalizado.getInstance();
            mje.titulo = "Cerrar Pantalla";
            mje.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda.");
            mje.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mje.aceptar)
            {
                anteriorPagina();
            }
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            // ShowDialog blocks, so the caller's following check of mje.aceptar sees the user's
            // choice.
            MessageBoxDortanorAcciones mmc = new MessageBoxDortanorAcciones();
            mmc.ShowDialog();
        }

        private void anteriorPagina()
        {
            this.Hide();
            // Opens a new menu window each time instead of returning to an existing one; this
            // window stays hidden.
            menu_unidad_salud r_salud = new menu_unidad_salud();
            r_salud.ShowDialog();
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mje = MensajePersonalizado.getInstance();
            mje.titulo = "Limpiar Pantalla";
            mje.operador.Append("Has dado clic en limpiar, por lo que se borrarán los datos que has capturado hasta el momento en la pantalla, y deberás volver a comenzar. \n\nSi deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda.");
            mje.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mje.aceptar)
            {
                limpiarPantalla();
            }
        }

        private void limpiarPantalla()
        {
            // Clears the search terms and hides the grid; the Niño instance is left as it was.
            dataGridBusqueda.Visibility = Visibility.Hidden;
            txtNombre.Text = String.Empty;
            txtPaterno.Text = String.Empty;
            txtMaterno.Text = String.Empty;
        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mje = MensajePersonalizado.getInstance();
            mje.titulo = "Cerrar Pantalla";
            mje.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda.");
            mje.perfil = "Unidad de salud";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mje.aceptar)
            {
                anteriorPagina();
            }
        }

        private void btnBuscarFiltroNombre_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // IsNullOrEmpty does not trim, but the LostFocus handlers have normally trimmed the
            // text already. A box emptied by failed validation also lands here.
            if (String.IsNullOrEmpty(txtNombre.Text))
            {
                MensajePersonalizado mje = MensajePersonalizado.getInstance();
                mje.titulo = "Campo requerido para búsqueda";
                mje.operador.Append("El campo “Nombre(s)” es obligatorio para realizar una búsqueda por filtro de nombre(s). Por favor ingrésalo.");
                mje.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mmc = new MessageBoxDortanorCorto();
                mmc.ShowDialog();
                txtNombre.Focus();
            }
            else
            {
                // All three filter buttons run the same mode-1 search with all three boxes. The
                // button pressed only decides which box must be non-empty.
                buscarNiñosSeguimiento(1);
            }
        }

        private void btnBuscarFiltroPaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (String.IsNullOrEmpty(txtPaterno.Text))
            {
                MensajePersonalizado mje = MensajePersonalizado.getInstance();
                mje.titulo = "Campo requerido para búsqueda";
                mje.operador.Append("El campo “Apellido Paterno” es obligatorio para realizar una búsqueda por filtro de Apellido paterno. Por favor ingrésalo.");
                mje.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mmc = new MessageBoxDortanorCorto();
                mmc.ShowDialog();
                txtPaterno.Focus();
            }
            else
            {
                // Same mode-1 search as the name filter, but here the paternal surname box must be
                // filled.
                buscarNiñosSeguimiento(1);
            }
        }

        private void btnBuscarFiltroMaterno_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (String.IsNullOrEmpty(txtMaterno.Text))
            {
                MensajePersonalizado mje = MensajePersonalizado.getInstance();
                mje.titulo = "Campo requerido para búsqueda";
                mje.operador.Append("El campo “Apellido Materno” es obligatoria para realizar una búsqueda por filtro de Apellido materno. Por favor ingrésalo.");
                mje.perfil = "Unidad de salud";
                MessageBoxDortanorCorto mmc = new MessageBoxDortanorCorto();
                mmc.ShowDialog();
                txtMaterno.Focus();
            }
            else
            {
                // Same mode-1 search as the name filter, but here the maternal surname box must be
                // filled.
                buscarNiñosSeguimiento(1);
            }
        }

        private void btnNuevoNiño_Click(object sender, RoutedEventArgs e)
        {
            // Direct registration skips the search and its confirmation, but sets the same flag as
            // the no-results branch.
            niño.registro_niño_desde_unidad = true;
            this.Hide();
            registro_niño_um r_niño = new registro_niño_um();
            r_niño.ShowDialog();
        }
    }
}
