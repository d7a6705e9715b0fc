/*
 * Drives the director's main menu window. It shows user and school data from the Escuela singleton
 * and checks connectivity and pending uploads once a second on a background thread to set the view
 * model's status code. It hides itself before opening child windows modally. Synchronization uses
 * two threads: one runs the sync service and reports the result, and the other animates the
 * progress bar until the first sets IsCanceled. The shared Sincronizacion singleton carries
 * progress (avance) and counters between them. Changes to controls from those threads are posted
 * through Dispatcher.BeginInvoke.
 */
namespace wpf_DORTANOR_escolar {
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using wpf_DORTANOR_escolar.App_Code.Business_Sync;
    using wpf_DORTANOR_escolar.App_Code.Conexiones;
    using wpf_DORTANOR_escolar.App_Code.Entidades;
    using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
    using wpf_DORTANOR_escolar.Reportes;
    
    
    /// <summary>
    /// menu_director
    /// </summary>
    public partial class menu_director : Window {
        
        /// <summary>
        /// Command identifier for the Close entry of the window's system menu. It is passed to
        /// DeleteMenu with flags 0, so the entry is looked up by command rather than by position.
        /// </summary>
        private const uint SC_CLOSE = 61536u;
        
        private static int countText;
        
        /// <summary>
        /// Set as the window's DataContext. Its onConection value is written from the polling
        /// thread rather than the UI thread.
        /// </summary>
        private MainWindowViewModel viewModelBase;
        
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        
        [DllImport("user32.dll", EntryPoint = "DeleteMenu")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        
        /// <summary>
        /// Reused for every synchronization result and cleared before each new message is built.
        /// </summary>
        private StringBuilder mensaje = new StringBuilder();
        
        /// <summary>
        /// Holds progress and counters for the current run. After each run it is reset and replaced
        /// with a fresh instance.
        /// </summary>
        private Sincronizacion s = Sincronizacion.objSincronizacion();
        
        private Escuela esc = Escuela.getInstance();
        
        /// <summary>
        /// Stop signal from the sync thread to the animation thread. The sync thread sets it to
        /// true when it finishes, and the animation loop sets it back to false before exiting, so
        /// the next run starts with false.
        /// </summary>
        private bool IsCanceled = false;
        
        public menu_director() {
            InitializeComponent();
            lblUnidadMed.Content = esc.nombreUsuario;
            lblValorNombreUnidad.Content = esc.nombreEscuela;
            lblEntidad.Content = esc.entidad;
            lblJurisdiccion.Content = esc.jurisdiccion;
            viewModelBase = new MainWindowViewModel();
            this.DataContext = viewModelBase;
            // Reset to zero each time a menu window is constructed.
            countText = 0;
            try {
                // One polling thread is started per window, and its loop has no exit condition.
                Thread hiloPendiente = new Thread(new ThreadStart(informacionPendiente));
                hiloPendiente.Start();
            } catch (Exception ex) {
                ex.Message.ToString();
            }
        }
        
        /// <summary>
        /// Recomputes the connection status code every second, combining the internet check with
        /// whether brigade data is still waiting to be uploaded. Errors are swallowed, so the loop
        /// keeps running and the previous code stays in place.
        /// </summary>
        private void informacionPendiente() {
            while (true) {
                try {
                    bool hayConexion = verificarConexionInternet();
                    bool hayPendientes = new bsnSincronizar().informacionPendientePorSubirBrigadas();
                    if (hayConexion) {
                        // Codes: connected with pending data gives "3" and connected with nothing
                        // pending gives "1". Offline gives "4" with pending data and "2" without,
                        // so a value above 2 always means pending data.
                        viewModelBase.onConection = hayPendientes ? "3" : "1";
                    } else {
                        viewModelBase.onConection = hayPendientes ? "4" : "2";
                    }
                } catch (Exception ex) {
                    ex.Message.ToString();
                }
                Thread.Sleep(1000);
            }
        }
        
        /// <summary>
        /// Runs on Loaded, once the native window handle exists. It removes the Close entry from
        /// the system menu, leaving btnSalir as the exit path this class provides.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e) {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr menu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(menu, SC_CLOSE, 0u);
        }
        
        /// <summary>
        /// Shows the exit confirmation through the MensajePersonalizado singleton, which the dialog
        /// reads. The dialog records the user's answer in aceptar.
        /// </summary>
        private void btnSalir_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            MensajePersonalizado mensajeSalir = MensajePersonalizado.getInstance();
            mensajeSalir.titulo = "Salir de DORTANOR Escolares";
            mensajeSalir.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de algún escolar, o bien estás llevando a cabo alguna valoración, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            mensajeSalir.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorSalir ventana = new MessageBoxDortanorSalir();
            ventana.ShowDialog();
            // On acceptance, clears the school, child and message singletons. It then shuts the
            // application down and kills the current process.
            if (mensajeSalir.aceptar) {
                Escuela.reset();
                Niño.reset();
                MensajePersonalizado.reset();
                Application.Current.Shutdown();
                Process.GetCurrentProcess().Kill();
            }
        }
        
        /// <summary>
        /// Builds the backup message into the singleton, which the short dialog then shows.
        /// Resetting first keeps text from an earlier message from being appended to.
        /// </summary>
        private void btnGeneraRespaldo_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            try {
                GeneraRespaldo respaldo = GeneraRespaldo.getInstance();
                // Result codes 0 and 1 produce a message, and so does a failed copy; a cancelled
                // dialog closes silently.
                switch (respaldo.generaRespaldoBD()) {
                case 0:
                    MensajePersonalizado mensajeExito = MensajePersonalizado.getInstance();
                    mensajeExito.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                    mensajeExito.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                    mensajeExito.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizado();
                    break;
                case 1:
                    MensajePersonalizado mensajeExiste = MensajePersonalizado.getInstance();
                    mensajeExiste.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                    mensajeExiste.operador.Append("Ya existe un respaldo de la base de datos DORTANOR Escolares en la carpeta o ruta seleccionada. Por favor elige otra carpeta o ruta.");
                    mensajeExiste.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizado();
                    break;
                }
            } catch (Exception ex) {
                // Any exception from the backup ends up here, and its message is appended to the
                // explanation shown to the user.
                MensajePersonalizado mensajeError = MensajePersonalizado.getInstance();
                mensajeError.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                mensajeError.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(ex.Message);
                mensajeError.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizado();
            }
        }
        
        /// <summary>
        /// Shows the short dialog, which takes its title, text and profile from the
        /// MensajePersonalizado singleton filled by the caller.
        /// </summary>
        private void mostrarMessageBoxPersonalizado() {
            MessageBoxDortanorCorto ventana = new MessageBoxDortanorCorto();
            ventana.ShowDialog();
        }
        
        /// <summary>
        /// Hides the menu, then blocks in this handler until the modal brigade registration window
        /// closes. The menu is not shown again here.
        /// </summary>
        private void btn_registro_brigadas_Click(object sender, RoutedEventArgs e) {
            Hide();
            registro_brigada ventana = new registro_brigada();
            ventana.ShowDialog();
        }
        
        private void btn_asignacion_roles_Click(object sender, RoutedEventArgs e) {
            Hide();
            registro_roles_brigadistas ventana = new registro_roles_brigadistas();
            ventana.ShowDialog();
        }
        
        private void btn_baja_usuarios_Click(object sender, RoutedEventArgs e) {
            Hide();
            baja_capturistas ventana = new baja_capturistas();
            ventana.ShowDialog();
        }
        
        private void btn_recupera_password_Click(object sender, RoutedEventArgs e) {
            Hide();
            recuperar_contraseña ventana = new recuperar_contraseña();
            ventana.ShowDialog();
        }
        
        /// <summary>
        /// Only starts synchronization if the connection check succeeds. Otherwise it fills the
        /// singleton with the no-connection explanation and shows the long dialog.
        /// </summary>
        private void btnSincronizar_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            if (verificarConexionInternet()) {
                btn_registro_brigadas.IsEnabled = false;
                btn_asignacion_roles.IsEnabled = false;
                btn_recupera_password.IsEnabled = false;
                btn_baja_usuarios.IsEnabled = false;
                btnDxAtencion.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;
                pbSincronizar.Visibility = Visibility.Visible;
                lbl_progressBar.Visibility = Visibility.Visible;
                // The animation thread and the sync thread start independently. The animation
                // stops only when Sincronizar sets IsCanceled.
                Action proceso = new Action(() => DoLongRunningProcess());
                Thread hiloProgreso = new Thread(new ThreadStart(proceso.Invoke));
                hiloProgreso.Start();
                Thread hiloSincronizar = new Thread(new ThreadStart(Sincronizar));
                hiloSincronizar.Start();
            } else {
                MensajePersonalizado mensajeSinConexion = MensajePersonalizado.getInstance();
                mensajeSinConexion.titulo = "Sin conexión de Internet";
                mensajeSinConexion.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                mensajeSinConexion.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por Fundación Ejemplo), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                mensajeSinConexion.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoLargo();
            }
        }
        
        /// <summary>
        /// Runs the sync service, then checks whether anything is still pending to choose between
        /// the success message and the retry message. Both messages report s.brigadistaEnviados.
        /// </summary>
        private void Sincronizar() {
            try {
                s.fecSincronizacion = DateTime.Now;
                SyncService servicio = new SyncService();
                servicio.ProcesosSync();
                mensaje.Clear();
                // Checked after ProcesosSync, so it reflects what remains once the upload has been
                // attempted.
                if (!new bsnSincronizar().informacionPendientePorSubirBrigadas()) {
                    mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");
                    mensaje.Append("\n - Se subió información de ").Append(s.brigadistaEnviados.ToString()).Append(" brigadistas y/o brigadas.");
                } else {
                    mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");
                    mensaje.Append("\n - Se subió información de ").Append(s.brigadistaEnviados.ToString()).Append(" brigadistas y/o brigadas.");
                    mensaje.Append("\n - Por favor vuelve a sincronizar.");
                }
                // Setting avance to 100 makes the progress label show the download text (above 80)
                // while the result box is open.
                s.avance = 100;
                // The message box blocks this thread, so the counters are reset and the animation
                // stops only after the user clicks OK.
                MessageBox.Show(mensaje.ToString(), "Resultado de la sincronización DORTANOR Escolares", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
            } catch (Exception ex) {
                ex.Message.ToString();
            }
            // Runs whether or not the sync threw, so every counter returns to zero before the
            // singleton is replaced.
            s.fecSincronizacion = default(DateTime);
            s.avance = 0;
            s.brigadistaTotal = 0;
            s.brigadistaEnviados = 0;
            s.tutorTotal = 0;
            s.tutorEnviados = 0;
            s.niñosTotal = 0;
            s.niñosEnviados = 0;
            s.valoracionTotal = 0;
            s.valoracionEnviados = 0;
            s.resultadosTotal = 0;
            s.resultadosEnviados = 0;
            Sincronizacion.reset();
            s = Sincronizacion.objSincronizacion();
            // Set last, after the reset, which ends the loop in DoLongRunningProcess.
            IsCanceled = true;
        }
        
        /// <summary>
        /// Cycles the bar value every 50 ms until IsCanceled is set, then re-enables the buttons
        /// and hides the bar and label.
        /// </summary>
        private void DoLongRunningProcess() {
            DisableBeginButton();
            int valor = 0;
            while (!IsCanceled) {
                UpdateProgressBar(valor);
                valor++;
                // Example: the value runs 0, 1, … 99 and then wraps to 0, so one full sweep takes
                // about 100 × 50 ms = 5 s.
                if (valor == 100) valor = 0;
                Thread.Sleep(50);
            }
            IsCanceled = false;
            EnableBeginButton();
            HideProgressBar();
        }
        
        private void HideProgressBar() {
            // Background-priority post, so it runs on the UI thread after pending updates to the
            // bar value.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(estado => {
                pbSincronizar.SetValue(UIElement.VisibilityProperty, Visibility.Collapsed);
                lbl_progressBar.SetValue(UIElement.VisibilityProperty, Visibility.Collapsed);
            }), null);
        }
        
        private void EnableBeginButton() {
            // Re-enables all seven buttons that the click handler disabled, including backup and
            // exit.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(estado => {
                btn_registro_brigadas.IsEnabled = true;
                btn_asignacion_roles.IsEnabled = true;
                btn_recupera_password.IsEnabled = true;
                btn_baja_usuarios.IsEnabled = true;
                btnDxAtencion.IsEnabled = true;
                btnGeneraRespaldo.IsEnabled = true;
                btnSalir.IsEnabled = true;
            }), null);
        }
        
        /// <summary>
        /// Posted from the animation thread. The click handler has already disabled these buttons
        /// on the UI thread before the threads start.
        /// </summary>
        private void DisableBeginButton() {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(estado => {
                btn_registro_brigadas.IsEnabled = false;
                btn_asignacion_roles.IsEnabled = false;
                btn_recupera_password.IsEnabled = false;
                btn_baja_usuarios.IsEnabled = false;
                btnDxAtencion.IsEnabled = false;
                btnSalir.IsEnabled = false;
            }), null);
        }
        
        /// <summary>
        /// Posts two updates per tick, one for the bar value and one for the label text chosen from
        /// s.avance.
        /// </summary>
        private void UpdateProgressBar(double value) {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(estado => {
                pbSincronizar.SetValue(RangeBase.ValueProperty, value);
            }), null);
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(estado => {
                // Example: avance 0 shows the catalog text, 20 shows the brigadista text, and 90
                // shows the download text. A value such as 50 leaves the previous label in place.
                if (s.avance == 0) {
                    lbl_progressBar.SetValue(ContentControl.ContentProperty, "Actualización de catálogos");
                } else if (s.avance == 20) {
                    lbl_progressBar.SetValue(ContentControl.ContentProperty, "Enviando información de brigadistas");
                } else if (s.avance > 80) {
                    lbl_progressBar.SetValue(ContentControl.ContentProperty, "Descarga de información de la nube");
                }
            }), null);
        }
        
        /// <summary>
        /// Reports a connection as available only if a stream to the configured check URL opens.
        /// Any exception, including timeouts, yields false. The method is static and is called both
        /// by the polling thread and before synchronizing.
        /// </summary>
        public static bool verificarConexionInternet() {
            try {
                using (WebClient cliente = new WebClient()) {
                    using (cliente.OpenRead(variablesGlobales.urlVerificaConexion)) {
                        return true;
                    }
                }
            } catch (Exception ex) {
                ex.Message.ToString();
                return false;
            }
        }
        
        /// <summary>
        /// Long variant of the message dialog, used for the longer no-connection explanation.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoLargo() {
            MessageBoxDortanor ventana = new MessageBoxDortanor();
            ventana.ShowDialog();
        }
        
        /// <summary>
        /// Same hide-then-modal pattern as the other menu buttons, used here to open the nominal
        /// list report.
        /// </summary>
        private void btnDxAtencion_Click(object sender, RoutedEventArgs e) {
            Hide();
            reporte_lista_nominal ventana = new reporte_lista_nominal();
            ventana.ShowDialog();
        }
    }
}
