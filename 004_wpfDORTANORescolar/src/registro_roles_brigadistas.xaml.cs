/*
 * Lets a coordinator pick one of the school's brigades and give each of its brigadistas a role,
 * which creates, changes or revokes their access. When the window loads, it fills the brigade
 * combo. A change of selection queries that brigade's brigadistas into the grid. Each row's button
 * selects its row and runs procesar_rol_usuario, which acts on the row's Status label and then
 * re-queries the grid. Dialogs share state through the MensajePersonalizado singleton: a handler
 * resets it, fills titulo, perfil and operador, shows a modal dialog and reads aceptar once it
 * returns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Business;
using globalAlta;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para registro_roles_brigadistas.xaml
    /// </summary>
    public partial class registro_roles_brigadistas : Window
    {
        #region Constantes Level Unlocked
        /// <summary>
        /// Command identifier of the system menu's Close item, which Window_Loaded removes.
        /// </summary>
        private const UInt32 SC_CLOSE = 0xF060;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);
        #endregion

        #region Datos brigadista logeado
        /// <summary>
        /// Shared school session; its name, key and user name feed the labels and every query in
        /// this window.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        #endregion Datos brigadista logeado


        #region Constructor
        public registro_roles_brigadistas()
        {
            InitializeComponent();
            lblExperto.Content = esc.nombreUsuario;
        }
        #endregion Constructor

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cargarListadoBrigadas();
            // The native handle already exists by the time Loaded fires, so it can be used to
            // reach the system menu.
            WindowInteropHelper wih = new WindowInteropHelper(this);
            IntPtr hmenu = GetSystemMenu(wih.Handle, false);
            // With flags 0, DeleteMenu treats SC_CLOSE as a command identifier rather than a
            // position, so the Close item and the title-bar close button disappear and the window
            // is left through its own buttons.
            DeleteMenu(hmenu, SC_CLOSE, 0);
            lblEscuelaCS.Content = esc.nombreEscuela;
        }

        private void cargarListadoBrigadas()
        {
            DataTable dtBrigadas = new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, string.Empty);
            cmbBrigada.ItemsSource = dtBrigadas.DefaultView;
            // Both paths are cveBrigada, so SelectedValue is the brigade key string that
            // obtenerListaBrigadistasParaAsignarRol passes to the query.
            cmbBrigada.DisplayMemberPath = "cveBrigada";
            cmbBrigada.SelectedValuePath = "cveBrigada";
        }

        /// <summary>
        /// Also runs when limpiarPantalla clears a selection; the null SelectedValue then binds an
        /// empty list.
        /// </summary>
        private void cmbBrigada_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            obtenerListaBrigadistasParaAsignarRol();
        }

        private void obtenerListaBrigadistasParaAsignarRol()
        {
            // Starts empty so that a null selection, a null table or zero rows all bind an empty
            // list instead of leaving the previous brigade's rows in the grid.
            List<Brigadista> brigadistas = new List<Brigadista>();
            if (cmbBrigada.SelectedValue != null)
            {
                string selectedBrigada = cmbBrigada.SelectedValue.ToString();
                DataTable dtBrigadistasRol = new bsnBrigadista().buscarBrigadistaParaAsignarRol(selectedBrigada, esc.cveEscuela);
                if (dtBrigadistasRol != null && dtBrigadistasRol.Rows.Count > 0)
                {
                    // The grid is only ever made visible here, never hidden, so an empty result
                    // keeps it visible with no rows.
                    dgData.Visibility = System.Windows.Visibility.Visible;
                    foreach (DataRow row in dtBrigadistasRol.Rows)
                    {
                        // Status holds the label from obtieneRol, and that label is what
                        // procesar_rol_usuario later compares to decide what to store.
                        brigadistas.Add(new Brigadista()
                        { 
                            cveOperador = row["cveOperador"].ToString(),
                            cveEscuela = row["cveEscuela"].ToString(),
                            nombre = row["nombre"].ToString(),
                            aPaterno = row["apaterno"].ToString(),
                            aMaterno = row["amaterno"].ToString(),
                            email = row["email"].ToString(),
                            Status = obtieneRol(row["rol"].ToString()),
                            usuario = row["usuario"].ToString(),
                            contrasena = row["contrasena"].ToString()
                        });
                    }
                }
            }
            dgData.ItemsSource = brigadistas;
        }
        
        /// <summary>
        /// Turns the stored rol value into the labels that procesar_rol_usuario and
        /// obtenerCvePerfil compare against, so these strings must stay identical in all three
        /// methods.
        /// </summary>
        private string obtieneRol(string v)
        {
            string opcion = "Seleccione Rol...";
            int perfilRol;
            // An empty or non-numeric value fails TryParse and leaves perfilRol at 0; that, like
            // any number equal to neither enum member, yields the placeholder, which
            // procesar_rol_usuario ignores.
            Int32.TryParse(v, out perfilRol);
            if (perfilRol == (int)tBrigadista.capturista)
            {
                opcion = "Capturista";
            }
            else if (perfilRol == (int)tBrigadista.otro)
            {
                opcion = "Brigadista otro";
            }
            return opcion;
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            // operador is appended to rather than assigned, so the shared message is reset before
            // new text is built.
            MensajePersonalizado.reset();
            MensajePersonalizado mensajePersonalizado = MensajePersonalizado.getInstance();            
            mensajePersonalizado.titulo = "Limpiar Pantalla";
            mensajePersonalizado.operador.Append("Has dado clic en limpiar. Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la asignación de roles para los brigadistas.");
            mensajePersonalizado.perfil = "Para el Coordinador de Brigada";
            mostrarMessageBoxPersonalizadoAcciones();
            // The answer is read from the shared instance after the modal dialog has returned.
            if (mensajePersonalizado.aceptar)
            {
                limpiarPantalla();
            }
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones correcto = new MessageBoxDortanorAcciones();
            correcto.ShowDialog();
        }

        private void limpiarPantalla()
        {
            cmbBrigada.SelectedValue =-1;
            // Dropping the source after the combo change leaves the grid empty whatever the
            // selection event bound.
            dgData.ItemsSource = null;
        }
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado message = MensajePersonalizado.getInstance();
            message.titulo = "Cancelar y salir de DORTANOR Escolares";
            message.operador.Append("Has seleccionado cancelar y salir de DORTANOR Escolares. Si estás asignando el rol de algún brigadista, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            message.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorAccionesCorto corto = new MessageBoxDortanorAccionesCorto();
            corto.ShowDialog();
            if (message.aceptar)
            {
                // The window is hidden, not closed, and the handler resumes only after the modal
                // menu closes.
                Hide();
                menu_jurisdiccion menu = new menu_jurisdiccion();
                menu.ShowDialog();
            }
        }

        private void anteriorPagina()
        {            
            Close();
        }

        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado message = MensajePersonalizado.getInstance();
            message.titulo = "Regresar a la pantalla previa";
            message.operador.Append("Has elegido regresar a la pantalla “Menú principal”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            message.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorAccionesCorto corto = new MessageBoxDortanorAccionesCorto();
            corto.ShowDialog();
            if (message.aceptar)
            {
                Hide();
                menu_jurisdiccion menu = new menu_jurisdiccion();
                menu.ShowDialog();
            }
        }
        
        private void btnGrabarSalir_Click(object sender, RoutedEventArgs e)
        {
        }
        
        private void procesar_rol_usuario()
        {
            // Cleared once here; each branch below only fetches the instance and appends, so at
            // most one message text is built per call.
            MensajePersonalizado.reset();
            dgData.Visibility = System.Windows.Visibility.Visible;
            string query = string.Empty;
            // Acts on the grid's selected row. The click handler selects the row that owns the
            // clicked button before this runs.
            Brigadista b = (Brigadista)dgData.SelectedItem;
            string rol_sel = b.Status;
            // Rows still showing "Seleccione Rol..." skip every storage call and only reload the
            // grid.
            if (rol_sel == "Capturista" || rol_sel == "Brigadista otro")
            {
                // A brigadista who already has a role record takes this path: the stored role is
                // compared with the chosen label to pick one of four outcomes.
                bool ya_existe_en_rol = new bsnBrigadista().existeBrigadistaEnRol(b);
                if (ya_existe_en_rol)
                {
                    int perfilRol = new bsnBrigadista().obtenerRolBrigadista(b);
                    // Formatting and parsing with the same pattern and culture drops the
                    // sub-second part, so 14:03:27.845 becomes 14:03:27.
                    b.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    // The email is updated for every existing record, even when the stored role
                    // matches neither branch below.
                    new bsnBrigadista().actualizarCorreoElectronicoBrigadista(b);
                    if (perfilRol == (int)tBrigadista.capturista)
                    {
                        if (rol_sel == "Brigadista otro")
                        {
                            // Demotion from capturista: the role is changed to otro first, then
                            // the capturista access is revoked and the baja notice shown.
                            new bsnBrigadista().actualizarRolBrigadista(b, (int)tBrigadista.otro);
                            new bsnBrigadista().bajaBrigadistaRolCapturista(b);
                            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                            mensaje.titulo = "Baja del brigadista";
                            mensaje.perfil = "Para el Coordinador de Brigada";
                            mensaje.operador.Append("El acceso del brigadista " + b.aPaterno + " " + b.aMaterno + " " + b.nombre + " se ha dado de baja.");
                            mostrarMessageBoxPersonalizado();
                        }
                        else
                        {
                            // Capturista kept as capturista: the username and password already
                            // loaded into the row are emailed again.
                            Brigadista_Roles br = new Brigadista_Roles();
                            br.usuario = b.usuario;
                            br.contrasena = b.contrasena;
                            new bsnUsuario().enviarCorreo(b, br);
                            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                            mensaje.titulo = "Datos del brigadista enviado por correo electrónico";
                            mensaje.perfil = "Para el Coordinador de Brigada";
                            mensaje.operador.Append("Los datos de acceso del brigadista para DORTANOR Escolares han sido enviados a los correo electrónico: " + b.email);
                            mostrarMessageBoxPersonalizado();
                        }
                    }
                    else if (perfilRol == (int)tBrigadista.otro)
                    {
                        if (rol_sel == "Capturista")
                        {
                            // Promotion from otro: the stored role is updated, then the existing
                            // credentials are emailed.
                            new bsnBrigadista().actualizarRolBrigadista(b, (int)tBrigadista.capturista);
                            Brigadista_Roles br = new Brigadista_Roles();
                            br.usuario = b.usuario;
                            br.contrasena = b.contrasena;
                            new bsnUsuario().enviarCorreo(b, br);
                            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                            mensaje.titulo = "Datos del brigadista enviado por correo electrónico";
                            mensaje.perfil = "Para el Coordinador de Brigada";
                            mensaje.operador.Append("Los datos de acceso del brigadista para DORTANOR Escolares han sido enviados a los correo electrónico: " + b.email);
                            mostrarMessageBoxPersonalizado();
                        }
                        else {
                            // Otro kept as otro: no further storage call is made, only the baja
                            // notice is shown.
                            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                            mensaje.titulo = "Baja del brigadista";
                            mensaje.perfil = "Para el Coordinador de Brigada";
                            mensaje.operador.Append("El acceso del brigadista " + b.aPaterno + " " + b.aMaterno + " " + b.nombre + " se ha dado de baja.");
                            mostrarMessageBoxPersonalizado();
                        }
                    }
                }
                else 
                {
                    // No role record yet: a fresh username and password are generated and a new
                    // record is built around them.
                    Brigadista_Roles br = new Brigadista_Roles();                    
                    br.usuario = new bsnUsuario().generaNombreDeUsuario(b);
                    br.contrasena = new bsnUsuario().generaContraseña();
                    br.cveProfesion = -1;//llenado manual
                    br.pasante = -1;//llenado manual
                    // rol_sel is always one of the two labels on this path, so obtenerCvePerfil
                    // never returns -1 here.
                    br.cveRol = obtenerCvePerfil(rol_sel);
                    br.cveMotivoBaja = -1;//llenado manual
                    br.observaciones = string.Empty;
                    br.cveEstatusSync = 1;
                    br.fecCaptura = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    br.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    br.cveUsuario = b.cveOperador;
                    br.clues = string.Empty;
                    // If the insert reports failure, no message is shown and the grid is simply
                    // reloaded; on success, only a capturista gets credentials by email, while
                    // otro is stored without notice.
                    if (new bsnUsuario().insertaUsuario(br))
                    {
                        if (rol_sel == "Capturista")
                        {
                            new bsnUsuario().enviarCorreo(b, br);
                            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();
                            mensaje.titulo = "Datos del brigadista enviado por correo electrónico";
                            mensaje.perfil = "Para el Coordinador de Brigada";
                            mensaje.operador.Append("Los datos de acceso del brigadista para DORTANOR Escolares han sido enviados a los correo electrónico: " + b.email);
                            mostrarMessageBoxPersonalizado();
                        };
                    } 
                }
            }
            // Re-querying makes the grid show the roles and credentials as now stored.
            limpiarDatosPantalla();
        }

        private void email_LostFocus(object sender, RoutedEventArgs e)
        {
            btnGrabarSalir.Focus();
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto correcto = new MessageBoxDortanorCorto();
            correcto.ShowDialog();
        }

        private void limpiarDatosPantalla()
        {
            dgData.Visibility = System.Windows.Visibility.Visible;
            obtenerListaBrigadistasParaAsignarRol();
        }
        /// <summary>
        /// Reverse of obtieneRol; any label other than the two role names gives -1.
        /// </summary>
        private int obtenerCvePerfil(string perfil)
        {
            int perfilID = -1;
            
            if (perfil == "Capturista")
            {
                perfilID = (int)tBrigadista.capturista;
            }
            else if (perfil == "Brigadista otro")
            {
                perfilID = (int)tBrigadista.otro;
            }
            
            return perfilID;
        }


        private void btn_procesar_rol_Click(object sender, RoutedEventArgs e)
        {
            btnLimpiar.Focus();
            // When the sender is not an element bound to a Brigadista, the grid keeps its current
            // selection and that row is processed.
            FrameworkElement origen = sender as FrameworkElement;
            if (origen != null && origen.DataContext is Brigadista)
            {
                dgData.SelectedItem = origen.DataContext;
            }
            procesar_rol_usuario();
        }
    }
}
