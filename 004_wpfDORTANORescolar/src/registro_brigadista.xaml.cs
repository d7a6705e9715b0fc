/*
 * Lets a coordinator choose the people (brigadistas) who make up a school's brigade, either for a
 * new brigade or to edit an existing one, depending on the shared Brigada's tipoMovimiento.
 * Candidates appear in the grid dgBrigadista with a checkbox each, and the chosen ones are kept in
 * the list box lbBrigradistas, keyed by cveOperador. Saving writes every list-box entry through
 * bsnBrigadista. Searching tries the local data first, then a remote certificate portal, and may
 * open the new-brigadista form before the grid is reloaded. State passes between windows through
 * the singletons Escuela, Brigada, Brigadista and MensajePersonalizado, and the message singleton
 * is reset before each dialog is filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Newtonsoft.Json;
using System.Globalization;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_brigadista.xaml
    /// </summary>
    public partial class registro_brigadista : Window
    {
        /// <summary>
        /// Win32 system-command id of the window menu's Close item, removed in Window_Loaded.
        /// </summary>
        private const UInt32 SC_CLOSE = 0xF060;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, Boolean revert);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern Boolean DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);
        /// <summary>
        /// Shared singletons: esc supplies the school key and labels, brigada carries the mode and
        /// the brigade being built, and brigadista holds the current search filters, so what one
        /// window writes here the next window reads.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        Brigada brigada = Brigada.getInstance();
        Brigadista brigadista = Brigadista.getInstance();

        public registro_brigadista()
        {
            InitializeComponent();
            // Mode 1 builds a new brigade, so no brigade key exists yet and its label stays
            // hidden; mode 2 preloads the members already saved and shows the key.
            if (brigada.tipoMovimiento == 1)
            {
                gbEdita.Header = "REGISTRO DE LA BRIGADA";
                lblBrigada.Visibility = Visibility.Hidden;
                lblBrigadaValor.Visibility = Visibility.Hidden;
            }
            else if (brigada.tipoMovimiento == 2)
            {
                gbEdita.Header = "EDICIÓN DE LA BRIGADA EXISTENTE";
                cargarListadoBrigadistas();
                lblBrigada.Visibility = Visibility.Visible;
                lblBrigadaValor.Visibility = Visibility.Visible;
                lblBrigadaValor.Content = brigada.cveBrigada;
            }
            lblEscuelaCS.Content = esc.nombreEscuela;
            lblExperto.Content = esc.nombreUsuario;
        }

        /// <summary>
        /// Fills the grid according to the mode and pre-adds the checked rows to the list box; any
        /// other mode, or an empty result, leaves the grid bound to an empty list.
        /// </summary>
        private void cargarListadoBrigadistas()
        {
            List<Brigadista> listadoB = new List<Brigadista>();
            if (brigada.tipoMovimiento == 2)
            {
                DataTable dt = new bsnBrigadista().obtieneBrigadistas_para_editar_por_escuela(brigada.cveBrigada, esc.cveEscuela);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        listadoB.Add(new Brigadista()
                        {
                            cveOperador = dr["cveOperador"].ToString(),
                            nombre = dr["nombre"].ToString(),
                            aPaterno = dr["aPaterno"].ToString(),
                            aMaterno = dr["aMaterno"].ToString(),
                            cveEscuela = dr["cveEscuela"].ToString(),
                            IsSelected = int.Parse(dr["seleccionado"].ToString()) == 1 ? true : false
                        });

                        // A row flagged seleccionado = 1 is already a member of the brigade being
                        // edited, so it also goes into the list box, where duplicates by
                        // cveOperador are skipped.
                        if (int.Parse(dr["seleccionado"].ToString()) == 1)
                        {
                            Brigadista_List_Box b = new Brigadista_List_Box();
                            b.cveOperador = dr["cveOperador"].ToString();
                            b.nombre_brigadista = dr["nombre"].ToString() + " " + dr["apaterno"].ToString() + " " + dr["aMaterno"].ToString();
                            if (!item_existe_en_lista(b))
                            {
                                lbBrigradistas.Items.Add(b);
                            }
                        }
                    }
                }
            }
            else if (brigada.tipoMovimiento == 1)
            {
                // The folio is saved before the shared filters are cleared, so the search below
                // runs without the last typed folio and email, while the saved folio can still
                // mark and add the matching row.
                string cveOp = brigadista.cveOperador;
                brigadista.cveOperador = string.Empty;
                brigadista.email = string.Empty;
                DataTable dt = new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista);
                if (dt != null && dt.Rows.Count > 0)
                {
                    dgBrigadista.ItemsSource = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A row comes back checked if the data flags it, if the list box already
                        // holds it, or if it matches the saved folio; this keeps earlier picks
                        // checked after the grid is rebuilt.
                        listadoB.Add(new Brigadista()
                        {
                            cveOperador = dr["cveOperador"].ToString(),
                            nombre = dr["nombre"].ToString(),
                            aPaterno = dr["aPaterno"].ToString(),
                            aMaterno = dr["aMaterno"].ToString(),
                            IsSelected = (int.Parse(dr["seleccionado"].ToString()) == 1 || (seEncuentraEnListBox(dr["cveOperador"].ToString())) || cveOp == dr["cveOperador"].ToString()) ? true : false
                        });
                        if (cveOp == dr["cveOperador"].ToString())
                        {
                            Brigadista_List_Box b = new Brigadista_List_Box();
                            b.cveOperador = cveOp;
                            b.nombre_brigadista = dr["nombre"].ToString() + " " + dr["apaterno"].ToString() + " " + dr["aMaterno"].ToString();
                            if (!item_existe_en_lista(b))
                            {
                                lbBrigradistas.Items.Add(b);
                            }
                        }
                    }
                }
            }
            // Rebinding replaces the grid's whole content; rows from an earlier search are gone,
            // but the list box keeps its selections.
            dgBrigadista.ItemsSource = listadoB;
        }

        /// <summary>
        /// Only cveOperador matters for the match, so the name on the temporary item is left empty.
        /// </summary>
        private bool seEncuentraEnListBox(string cveOperador)
        {
            bool flag = false;

            Brigadista_List_Box b = new Brigadista_List_Box();
            b.cveOperador = cveOperador;
            flag = item_existe_en_lista(b);
            return flag;
        }

        /// <summary>
        /// Taking Close off the system menu disables the title-bar close, so the window is left
        /// through the buttons, each of which asks for confirmation first.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr systemMenuHandle = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(systemMenuHandle, SC_CLOSE, 0x0);
        }

        /// <summary>
        /// Accepts only A–Z, a–z and the codes 209 and 241; every other character is dropped before
        /// it reaches the box.
        /// </summary>
        private void txtNombre_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The typed text is turned into one character's UTF-16 code; setting Handled to true
            // cancels the input so it never reaches the box.
            int code = Convert.ToInt32(Convert.ToChar(e.Text));

            if (!(((code >= 65 && code <= 90) || (code >= 97 && code <= 122) || code == 209) || code == 241))
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Same filter as txtNombre_PreviewTextInput: letters A–Z, a–z and the codes 209 and 241.
        /// </summary>
        private void txtPaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int code = Convert.ToInt32(Convert.ToChar(e.Text));

            if (!(((code >= 65 && code <= 90) || (code >= 97 && code <= 122) || code == 209) || code == 241))
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Same filter as the other two name boxes.
        /// </summary>
        private void txtMaterno_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int code = Convert.ToInt32(Convert.ToChar(e.Text));

            if (!(((code >= 65 && code <= 90) || (code >= 97 && code <= 122) || code == 209) || code == 241))
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Goes back to registro_brigada after confirmation; the choice is read from mp.aceptar
        /// once the modal dialog has closed.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Regresar a la pantalla previa";
            mp.operador.Append("Has elegido regresar a la pantalla “Registro de brigada”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizadoAcciones();
            if (mp.aceptar)
            {
                // Clearing the shared brigade drops the current mode and key, so the previous
                // screen starts fresh.
                Brigada.reset();
                paginaAnterior();
            }
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAccionesCorto mb = new MessageBoxDortanorAccionesCorto();
            mb.ShowDialog();
        }

        /// <summary>
        /// The window is hidden, not closed, and ShowDialog blocks, so this method only returns
        /// once registro_brigada is closed.
        /// </summary>
        private void paginaAnterior()
        {
            Hide();
            registro_brigada rb = new registro_brigada();
            rb.ShowDialog();
        
        }

        /// <summary>
        /// The checkbox's DataContext is the grid row's Brigadista; its IsSelected value at click
        /// time decides whether the person is added to the list box or removed from it.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            Brigadista b = (sender as FrameworkElement).DataContext as Brigadista;
            string nom_brigadista = b.nombre + " " + b.aPaterno + " " + b.aMaterno;
            Brigadista_List_Box b_l_b = new Brigadista_List_Box();
            b_l_b.cveOperador = b.cveOperador;
            b_l_b.nombre_brigadista = nom_brigadista;
            if (b.IsSelected)
            {
                if (!item_existe_en_lista(b_l_b))
                {
                    lbBrigradistas.Items.Add(b_l_b);
                }
            }
            else
            {
                eliminar_item_en_lista(b_l_b);
            }
        }

        /// <summary>
        /// Linear scan comparing only cveOperador; an empty list box returns false.
        /// </summary>
        private bool item_existe_en_lista(Brigadista_List_Box b)
        {
            bool flag = false;
            foreach (Brigadista_List_Box bb in lbBrigradistas.Items)
            {
                if (bb.cveOperador == b.cveOperador)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Removes the first entry with the same cveOperador and stops; if there is none, nothing
        /// changes. Adds skip duplicates, so at most one entry can match.
        /// </summary>
        private void eliminar_item_en_lista(Brigadista_List_Box b)
        {
            for (int i = 0; i < lbBrigradistas.Items.Count; i++)
            {
                Brigadista_List_Box bb = (Brigadista_List_Box)lbBrigradistas.Items[i];
                if (b.cveOperador == bb.cveOperador)
                {
                    lbBrigradistas.Items.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as btnAnterior_Click but with the longer dialog; on accept the shared brigade
        /// is reset and the previous screen opens.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\nSi deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la edición de la brigada.");
            mp.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizado();
            if (mp.aceptar)
            {
                Brigada.reset();
                paginaAnterior();
            }
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorAcciones mb = new MessageBoxDortanorAcciones();
            mb.ShowDialog();
        }
        
        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
        }

        private void btnLimpiarConsulta_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en “Limpiar”, por lo que se borrarán los datos de la pantalla que estabas registrando. \n\n Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la edición de la brigada.");
            mp.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizado();
            if (mp.aceptar)
            {
                limpiarPantalla();
            }
        }

        /// <summary>
        /// Clears only the two search fields; the grid and the chosen brigadistas in the list box
        /// stay as they are.
        /// </summary>
        private void limpiarPantalla()
        {
            txtFolioBrigadista.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtFolioBrigadista.Focus();
        }

        /// <summary>
        /// Saves the brigade only when at least one brigadista is in the list box; otherwise it
        /// shows a message and writes nothing.
        /// </summary>
        private void btn_grabar_brigada_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (lbBrigradistas.Items.Count > 0)
            {
                if (brigada.tipoMovimiento == 2)
                {
                    // Editing writes a history record first and then deletes the school's
                    // brigadistas, so the loop below can insert the current list-box contents as
                    // the complete new membership.
                    new bsnBrigadista().generarHistorico();
                    new bsnBrigadista().eliminarBrigadistaPorEscuela();

                    // Sync status becomes 1 when the check returns null or empty text, and 3
                    // otherwise.
                    brigada.cveEstatusSync = string.IsNullOrEmpty( new bsnBrigadista().verificarEstatusSincronizacion()) ? 1 : 3;
                }
                else
                {
                    // Any mode other than 2 creates a new brigade named from the school's
                    // consecutive number; for example 4 gives "Brigada 4".
                    int num = new bsnBrigadista().obtieneConsecutivoBrigadaPorEscuela(esc.cveEscuela);
                    brigada.cveBrigada = "Brigada " + num.ToString();
                    brigada.desc_brigada = "brigada creada el día: "+DateTime.Now.ToShortDateString();
                    brigada.cveEstatusSync = 1;
                }

                // Formatting and parsing back with the same pattern and culture drops fractions of
                // a second: 10:15:30.742 becomes 10:15:30.000.
                brigada.fecCaptura = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                brigada.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);
                // One insert per list-box entry, each with the school, the brigade fields set
                // above and that entry's key and name.
                foreach (Brigadista_List_Box bb in lbBrigradistas.Items)
                {
                    new bsnBrigadista().insertarBrigadista(esc,brigada,bb);
                }
                
                siguientePagina();
            }
            else
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance(); 
                mp.titulo = "Selección de brigadistas";
                mp.perfil = "Para el Coordinador de Brigada";
                mp.operador.Append("La brigada debe estar integrada por al menos una persona. Por favor verifica tu selección de brigadistas.");
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
            }
        }

        /// <summary>
        /// Resets the shared brigade after saving, then hides this window and opens
        /// registro_brigada modally.
        /// </summary>
        private void siguientePagina()
        {
            Brigada.reset();
            Hide();
            registro_brigada rb = new registro_brigada();
            rb.ShowDialog();
        
        }

        private void btn_mostrar_brigadistas_Click(object sender, RoutedEventArgs e)
        {
            buscar_brigadistas();
        }

        /// <summary>
        /// Search flow: folio format check, then a check whether the folio is already in some
        /// brigade, then a local search, and finally the remote portal when nothing is found
        /// locally.
        /// </summary>
        private void buscar_brigadistas()
        {
            MensajePersonalizado.reset();
            // The trimmed inputs are written onto the shared brigadista, which is the filter
            // passed to every bsnBrigadista call below.
            brigadista.cveOperador = txtFolioBrigadista.Text.Trim();
            brigadista.email = txtEmail.Text.Trim();
            if (validarCampos())
            {
                if (new  bsnBrigadista().existeBrigadistaEnBrigada(brigadista))
                {
                    string nombreBrigada = new bsnBrigadista().obtieneNombreBrigadaxFolio(brigadista);
                    MensajePersonalizado mp = MensajePersonalizado.getInstance(); 
                    mp.titulo = "Brigadista asignado previamente";
                    mp.operador.Append("El brigadista ya se encuentra asignado a la brigada " +nombreBrigada+ ". Para poder asignar al brigadista a esta brigada, primero deberás darlo de baja de la brigada que se encuentra actualmente: "+ nombreBrigada + ".");
                    mp.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtFolioBrigadista.Text = string.Empty;
                    // Focus is queued through the dispatcher so it is applied after the closed
                    // dialog has given focus back to this window.
                    txtFolioBrigadista.Dispatcher.BeginInvoke((Action)(() => txtFolioBrigadista.Focus()));
                }
                else
                {
                    DataTable dt = new bsnBrigadista().buscarBrigadistaParaSeleccion(brigadista);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<Brigadista> listadoB = new List<Brigadista>();
                        dgBrigadista.ItemsSource = null;
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The shared brigadista's folio is overwritten for each row so the
                            // membership check runs for that row; after the loop it holds the last
                            // row's folio.
                            brigadista.cveOperador =  dr["cveOperador"].ToString();
                            // A person already in some brigade is hidden unless this screen's list
                            // box already holds them, so current picks stay visible.
                            if (!new bsnBrigadista().existeBrigadistaEnBrigada(brigadista) || seEncuentraEnListBox(dr["cveOperador"].ToString()))
                            {
                                listadoB.Add(new Brigadista()
                                {
                                    cveOperador = dr["cveOperador"].ToString(),
                                    nombre = dr["nombre"].ToString(),
                                    aPaterno = dr["aPaterno"].ToString(),
                                    aMaterno = dr["aMaterno"].ToString(),
                                    IsSelected = (int.Parse(dr["seleccionado"].ToString()) == 1 || seEncuentraEnListBox(dr["cveOperador"].ToString())) ? true : false
                                });
                            }
                        }
                        dgBrigadista.ItemsSource = listadoB;
                    }
                    else
                    {
                        try
                        {
                            // The folio and the lower-cased email go escaped in the query string
                            // of a POST to the certificate portal; the body is left empty.
                            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(variablesGlobales.portalCertificados + "api.php?resource=validate_cert&cert=" + Uri.EscapeDataString(brigadista.cveOperador) + "&mail=" + Uri.EscapeDataString(brigadista.email.ToLower()));
                            req.Method = "POST";
                            req.ContentType = "application/json";
                            
                            string respuestaJson;
                            // GetResponse throws a WebException for HTTP error status codes as
                            // well as for network failures; both land in the catch below.
                            using (WebResponse respuesta = req.GetResponse())
                            using (System.IO.StreamReader lector = new System.IO.StreamReader(respuesta.GetResponseStream()))
                            {
                                respuestaJson = lector.ReadToEnd();
                            }
                            
                            Brigadista_JSON  bri = JsonConvert.DeserializeObject<Brigadista_JSON>(respuestaJson);
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.perfil = "Para el Coordinador de Brigada";
                            // Status 200 means the portal knows the person: their birth entity is
                            // resolved from stateID, BAprendeOrg is set to true, and the
                            // new-brigadista form opens before the grid is reloaded.
                            if (bri.status == 200)
                            {
                                brigadista.cveEntidadNacimiento = new bsnBrigadista().obtenerEntidad(bri.stateID);
                                brigadista.BAprendeOrg = true;
                                mp.titulo = "Captura datos del brigadista";
                                mp.operador.Append("El brigadista ya existe en la base de datos productiva, favor de capturar los datos faltantes.");
                                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                                mb.ShowDialog();
                                registro_nuevo_brigadista nb = new registro_nuevo_brigadista();
                                nb.ShowDialog();
                                cargarListadoBrigadistas();

                            }
                            else if(bri.status == 400 || bri.status == 404)
                            {
                                
                                // For 400 or 404, accepting opens the registration form and
                                // cancelling returns without a reload; if neither flag is set, the
                                // grid is still reloaded.
                                brigadista.BAprendeOrg = false;
                                mp.titulo = "El brigadista no existe";
                                mp.operador.Append("No se tiene un registro de brigadista(s) con los datos que ingresaste. Si deseas dar de alta un nuevo brigadista, da clic en “Dar de alta brigadista”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de los brigadistas ya existentes.");
                                MessageBoxDortanorCortoBrigadista mb = new MessageBoxDortanorCortoBrigadista();
                                mb.ShowDialog();
                                if (mp.aceptar)
                                {
                                    registro_nuevo_brigadista rb = new registro_nuevo_brigadista();
                                    rb.ShowDialog();
                                }
                                else if (mp.cancelar)
                                {
                                    return;
                                }
                                cargarListadoBrigadistas();
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception from the request, the read or the JSON handling ends
                            // here with BAprendeOrg false and the offer to register a new
                            // brigadista.
                            brigadista.BAprendeOrg = false;
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.perfil = "Para el Coordinador de Brigada";
                            mp.titulo = "El brigadista no existe";
                            mp.operador.Append("No se tiene un registro de brigadista(s) con los datos que ingresaste en la base de datos local. Si deseas dar de alta un nuevo brigadista, da clic en “Dar de alta brigadista”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de los brigadistas ya existentes.");
                            MessageBoxDortanorCortoBrigadista mb = new MessageBoxDortanorCortoBrigadista();
                            mb.ShowDialog();
                            if (mp.aceptar)
                            {
                                registro_nuevo_brigadista rb = new registro_nuevo_brigadista();
                                rb.ShowDialog();
                            }
                            else if (mp.cancelar)
                            {
                                return;
                            }
                            cargarListadoBrigadistas();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the folio is checked, and only when it is not empty: an empty folio passes, and any
        /// other length than 9 stops the search.
        /// </summary>
        private bool validarCampos()
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtFolioBrigadista.Text))
            {
                if (txtFolioBrigadista.Text.Length != 9)
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de Folio";
                    mp.operador.Append("El campo “Folio” del brigadista debe tener un longitud de 9 caracteres, incluyendo letras, números y símbolos. Por favor revisa la información ingresada.");
                    mp.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtFolioBrigadista.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An email that fails validation is cleared and focus goes back to the box, so a bad
        /// address never stays in the field.
        /// </summary>
        private void txtEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (!string.IsNullOrEmpty(txtEmail.Text))
            {
                if (!validacionEmail(txtEmail.Text))
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de Correo Electrónico";
                    mp.operador.Append("La información capturada en el campo de correo electrónico es incorrecta. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
                    mp.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtEmail.Text = string.Empty;
                    txtEmail.Dispatcher.BeginInvoke((Action)(() => txtEmail.Focus()));
                }
            }

        }

        /// <summary>
        /// The pattern has no anchors, so IsMatch alone would accept any text that merely contains
        /// an address.
        /// </summary>
        private bool validacionEmail(string email)
        {
            string patronEmail = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (System.Text.RegularExpressions.Regex.IsMatch(email, patronEmail))
            {
                if (System.Text.RegularExpressions.Regex.Replace(email, patronEmail, String.Empty).Length == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same length rule as validarCampos, but the text is kept and only focus is sent back to
        /// the box.
        /// </summary>
        private void txtFolioBrigadista_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtFolioBrigadista.Text))
            {
                if (txtFolioBrigadista.Text.Length != 9)
                {
                    MensajePersonalizado mp = MensajePersonalizado.getInstance();
                    mp.titulo = "Campo incorrecto de Folio";
                    mp.operador.Append("El campo “Folio” del brigadista debe tener un longitud de 9 caracteres, incluyendo letras, números y símbolos. Por favor revisa la información ingresada.");
                    mp.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizadoCorto();
                    txtFolioBrigadista.Dispatcher.BeginInvoke((Action)(() => txtFolioBrigadista.Focus()));
                }
            }
        }

        private void txtFolioBrigadista_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int code = Convert.ToInt32(Convert.ToChar(e.Text));

            // Folio characters allowed: digits 0–9, letters A–Z and a–z, and the codes 164 and
            // 165; anything else is cancelled.
            if (!(((code >= 48 && code <= 57) || (code >= 65 && code <= 90) || (code >= 97 && code <= 122) || code == 164) || code == 165))
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Unlike btn_mostrar_brigadistas_Click, which searches with whatever is typed, this button
        /// requires both folio and email before calling buscar_brigadistas.
        /// </summary>
        private void btnBuscarFiltroFolioEmail_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (string.IsNullOrEmpty(txtFolioBrigadista.Text) || string.IsNullOrEmpty(txtEmail.Text))
            {
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Campos requeridos para búsqueda";
                mp.operador.Append("Los campos “FOLIO Brigadista” y “Correo electrónico” son obligatorios para realizar una búsqueda. Por favor ingrésalos.");
                mp.perfil = "Para el Coordinador de Brigada";
                MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
                mb.ShowDialog();
                txtFolioBrigadista.Focus();
            }
            else
            {
                buscar_brigadistas();
            }
        }
    }
}
