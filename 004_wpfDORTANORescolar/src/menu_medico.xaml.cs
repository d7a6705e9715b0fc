/*
 * Shows a menu window that fills its labels from the Escuela singleton and opens other windows as
 * modal dialogs, hiding itself first. It can also write a database backup or run a
 * synchronization. A background thread checks connectivity and pending uploads once per second and
 * writes a status code into the view model's onConection. Pressing the sync button starts two
 * threads. One runs SyncService and, when done, sets IsCanceled. The other animates pbSincronizar
 * through the Dispatcher until it sees that flag, then re-enables the six buttons and hides the
 * bar. The label beside the bar is chosen from the shared Sincronizacion object's avance field.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Utils;
using System.Windows.Media.Animation;
using wpf_DORTANOR_escolar.App_Code.Business;

using Newtonsoft.Json;

using System.Windows.Markup;
using System.Threading;
using wpf_DORTANOR_escolar.Reportes;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using System.Net;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    public partial class menu_medico : Window
    {
        /// <summary>
        /// Passed to DeleteMenu with flags 0, which treats it as a command identifier, so the Close
        /// entry is removed from the window's system menu.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        
        /// <summary>
        /// Result text for the synchronization dialog; Sincronizar clears it before building each
        /// new message.
        /// </summary>
        StringBuilder mensaje = new StringBuilder();
        /// <summary>
        /// Static, so every instance shares it; the constructor sets it back to 0.
        /// </summary>
        private static int countText;
        MainWindowViewModel viewModelBase;

        /// <summary>
        /// Shared synchronization state. Sincronizar refetches it, and UpdateProgressBar reads its
        /// avance field to pick the label text.
        /// </summary>
        App_Code.EntidadesSync.Sincronizacion s = App_Code.EntidadesSync.Sincronizacion.objSincronizacion();
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// Written by the Sincronizar thread when the sync ends and read by the animation loop in
        /// DoLongRunningProcess, which sets it back to false on exit.
        /// </summary>
        bool IsCanceled = false;
        /// <summary>
        /// Written on the UI thread by the Closed handler and read by the polling thread; volatile
        /// makes the loop see the change without caching the value.
        /// </summary>
        volatile bool ventanaCerrada = false;

        public menu_medico()
        {
            InitializeComponent();
            lblUnidadMed.Content = esc.nombreUsuario;
            lblValorNombreUnidad.Content = esc.nombreEscuela;
            lblEntidad.Content = esc.entidad;
            lblJurisdiccion.Content = esc.jurisdiccion;

            // Bindings read onConection from this object, which informacionPendiente updates once
            // per second.
            viewModelBase = new MainWindowViewModel();
            this.DataContext = viewModelBase;
            countText = 0;
            try
            {
                // IsBackground lets the process exit even if the loop is still sleeping or waiting
                // on a network call.
                System.Threading.Thread thread = new System.Threading.Thread(informacionPendiente);
                thread.IsBackground = true;
                // Subscribed before Start so closing the window at any point ends the polling loop
                // on its next check.
                this.Closed += (o, a) => ventanaCerrada = true;
                thread.Start();  
            }
            catch (Exception ex) 
            {
                String error = ex.Message.ToString();
            }
                         
        }
        
        /// <summary>
        /// Runs on its own thread and loops once per second until the window is closed. It encodes status in
        /// onConection: 1 means online with nothing pending, 3 online with pending uploads, 2
        /// offline with nothing pending, 4 offline with pending uploads.
        /// </summary>
        void informacionPendiente()
        {
            while (!ventanaCerrada)
            {
                try
                {
                    // Both checks run on every pass, so the status follows changes in connectivity
                    // and in the pending queue.
                    bool conectado = verificarConexionInternet();
                    bool pendientePorSubir = new bsnSincronizar().informacionPendientePorSubirCapturista();

                    if (conectado)
                    {
                        if (pendientePorSubir)
                            viewModelBase.onConection = "3";
                        else
                            viewModelBase.onConection = "1";
                    }
                    else
                    {
                        if (pendientePorSubir)
                            viewModelBase.onConection = "4";
                        else
                            viewModelBase.onConection = "2";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure leaves onConection at its previous value for this pass.
                    ex.Message.ToString();
                }
                // Runs after a failed pass too, so errors do not make the loop spin.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Returns true only if a stream to variablesGlobales.urlVerificaConexion opens; any
        /// exception returns false. The call blocks its caller until the request finishes or fails,
        /// and btnSincronizar_Click calls it on the UI thread.
        /// </summary>
        public static bool verificarConexionInternet()
        {
            try
            {
                // Both using blocks dispose the response stream and then the client as soon as the
                // open succeeds.
                using (WebClient wclient = new WebClient())
                using (wclient.OpenRead(variablesGlobales.urlVerificaConexion))
                    return true;
            }
            catch (Exception error)
            {
                string msj = error.Message.ToString();
                return false;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists once Loaded fires, so the system menu can be fetched here.
            var helper = new System.Windows.Interop.WindowInteropHelper(this);
            var hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        private void btnTutor_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks this handler until the child window closes; nothing here shows the
            // menu again.
            this.Hide();
            registro_niño registroNiño = new registro_niño();
            registroNiño.ShowDialog();
        }


        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
            // The singleton builds its text with Append, so it is reset first to keep text from an
            // earlier message out of this one.
            wpf_DORTANOR_escolar.App_Code.Entidades.MensajePersonalizado.reset();
            MensajePersonalizado m = MensajePersonalizado.getInstance();
            m.titulo = "Salir de DORTANOR Escolares";
            m.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de algún escolar, o bien estás llevando a cabo alguna valoración, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            m.perfil = "Brigadista/Capturista";
            MessageBoxDortanorSalir message = new MessageBoxDortanorSalir();
            message.ShowDialog();
            // aceptar is set by MessageBoxDortanorSalir. Only when it is true is the singleton cleared
            // and the menu hidden.
            if (m.aceptar)
            {
                // Cleared again so the next message starts empty.
                wpf_DORTANOR_escolar.App_Code.Entidades.MensajePersonalizado.reset();
                this.Hide();
            }
        }


        private void btnValoracionIntegral_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            submenu_valoracion_integral submenuValoracionIntegral = new submenu_valoracion_integral();
            submenuValoracionIntegral.ShowDialog();
        }

        private void btnGeneraRespaldo_Click(object sender, RoutedEventArgs e)
        {
            // Every branch below appends to operador, so the singleton is cleared first.
            wpf_DORTANOR_escolar.App_Code.Entidades.MensajePersonalizado.reset();
            try
            {
                GeneraRespaldo respaldo = GeneraRespaldo.getInstance();
                // 0 means the backup was written and 1 means one already exists at the chosen
                // path. A cancelled dialog shows no message; a failed copy is reported below.
                int opc = respaldo.generaRespaldoBD();
                // Return values other than 0 and 1 fall through without a message.
                switch (opc)
                {
                    case 0:

                        MensajePersonalizado m = MensajePersonalizado.getInstance();
                        m.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                        m.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                        m.perfil = "Brigadista/Capturista";
                        mostrarMessageBoxPersonalizado();

                        break;
                    case 1:

                        MensajePersonalizado m1 = MensajePersonalizado.getInstance();
                        m1.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                        m1.operador.Append("Ya existe un respaldo de la base de datos DORTANOR Escolares en la carpeta o ruta seleccionada. Por favor elige otra carpeta o ruta.");
                        m1.perfil = "Brigadista/Capturista";
                        mostrarMessageBoxPersonalizado();

                        break;
                }
            }
            catch (Exception ex)
            {
                MensajePersonalizado m2 = MensajePersonalizado.getInstance();
                m2.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                // The exception text is added after the fixed sentence, so the user sees why the
                // copy failed.
                m2.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(ex.Message);
                m2.perfil = "Brigadista/Capturista";
                mostrarMessageBoxPersonalizado();
            }
        }

        private void mostrarMessageBoxPersonalizado()
        {
            // Modal, so the caller waits until the message is dismissed.
            MessageBoxDortanorCorto message = new MessageBoxDortanorCorto();
            message.ShowDialog();
        }

        private void btnEntregaResultados_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            entrega_resultados entre = new entrega_resultados();
            entre.ShowDialog();
        }

        private void btnReportes_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            reporte_lista_nominal reporte = new reporte_lista_nominal();
            reporte.ShowDialog();
        }

        /// <summary>
        /// Called from the animation thread. Both updates are posted to the UI thread with
        /// BeginInvoke at Background priority, so this call does not wait for them.
        /// </summary>
        private void UpdateProgressBar(double value)
        {
            // Update the Progressbar
            Dispatcher.BeginInvoke(
                           System.Windows.Threading.DispatcherPriority.Background,
                           new System.Threading.SendOrPostCallback(delegate
                           {
                               pbSincronizar.SetValue(ProgressBar.ValueProperty, value);
                           }), null);
            Dispatcher.BeginInvoke(
                           System.Windows.Threading.DispatcherPriority.Background,
                           new System.Threading.SendOrPostCallback(delegate
                           {
                               // The label follows s.avance, not value. 0 selects the catalog
                               // text, exactly 80 the sending text, and anything above 80 the
                               // download text. For example, avance 50 leaves whatever text was
                               // shown before.
                               if (s.avance == 0)
                               {
                                   lbl_progressBar.SetValue(Label.ContentProperty, "Actualización de catálogos");
                               }
                               else if (s.avance == 80)
                               {
                                   lbl_progressBar.SetValue(Label.ContentProperty, "Enviando información de valoraciones");
                               }
                               else if (s.avance > 80)
                               {
                                   lbl_progressBar.SetValue(Label.ContentProperty, "Descarga de información de la nube");
                               }

                           }), null);
        }
        /// <summary>
        /// Runs on its own thread and fakes progress. The value advances by 1 every 50 ms and
        /// wraps, so the bar sweeps once about every 5 seconds until Sincronizar sets IsCanceled.
        /// </summary>
        private void DoLongRunningProcess()
        {
            DisableBeginButton();
            int value = 0;

            while (!IsCanceled)
            {
                UpdateProgressBar(value);

                value += 1;

                // From 99 the value becomes 100 and is reset here before it is drawn, so the bar
                // shows 0 to 99.
                if (value == 100)
                    value = 0;
                Thread.Sleep(50);
            }

            // Reset so the next sync's animation loop does not end at once.
            IsCanceled = false;
            EnableBeginButton();
            HideProgressBar();
        }

        private void HideProgressBar()
        {
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                   new System.Threading.SendOrPostCallback(delegate
                                   {
                                       pbSincronizar.SetValue(ProgressBar.VisibilityProperty, Visibility.Collapsed);
                                       // VisibilityProperty is inherited from UIElement, so the
                                       // same property also applies to the label.
                                       lbl_progressBar.SetValue(ProgressBar.VisibilityProperty, Visibility.Collapsed);
                                   }), null);
        }

        private void EnableBeginButton()
        {
            // Posted at Background priority, so the buttons come back only after higher-priority
            // UI work already queued.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                           new System.Threading.SendOrPostCallback(delegate
                           {
                               btnSincronizar.IsEnabled = true;
                               btnValoracionIntegral.IsEnabled = true;
                               btnEntregaResultados.IsEnabled = true;
                               btnReportes.IsEnabled = true;
                               btnGeneraRespaldo.IsEnabled = true;
                               btnSalir.IsEnabled = true;
                           }), null);
        }

        private void DisableBeginButton()
        {
            // Repeats the disabling done in btnSincronizar_Click, this time from the animation
            // thread through the Dispatcher.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                   new System.Threading.SendOrPostCallback(delegate
                                   {
                                       btnSincronizar.IsEnabled = false;
                                       btnValoracionIntegral.IsEnabled = false;
                                       btnEntregaResultados.IsEnabled = false;
                                       btnReportes.IsEnabled = false;
                                       btnGeneraRespaldo.IsEnabled = false;
                                       btnSalir.IsEnabled = false;
                                   }), null);
        }

        private void btnSincronizar_Click(object sender, RoutedEventArgs e)
        {
            // Cleared so the no-connection message below starts from empty text.
            MensajePersonalizado.reset(); 
            
            // The connection check blocks the UI thread until the request finishes or fails.
            if (verificarConexionInternet())
            {
                // Disabled directly here on the UI thread so the user cannot start a second sync
                // before the threads run.
                btnSincronizar.IsEnabled = false;
                btnValoracionIntegral.IsEnabled = false;
                btnEntregaResultados.IsEnabled = false;
                btnReportes.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;
                pbSincronizar.Visibility = System.Windows.Visibility.Visible;
                lbl_progressBar.Visibility = System.Windows.Visibility.Visible;

                // Neither thread is a background thread, so both keep the process alive until the
                // sync and the animation finish.
                Action action = () => DoLongRunningProcess();
                Thread thread = new Thread(action.Invoke);
                thread.Start();

                Thread threadSync = new Thread(Sincronizar);
                threadSync.Start();

            } 
            else 
            {
                MensajePersonalizado m = MensajePersonalizado.getInstance();
                m.titulo = "Sin conexión de Internet";
                m.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                m.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por la Organización Patrocinadora), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                m.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoLargo();
            }
        }

        private void mostrarMessageBoxPersonalizadoLargo()
        {
            MessageBoxDortanor message = new MessageBoxDortanor();
            message.ShowDialog();
        }

        private void Sincronizar()
        {
            // Refetched on the sync thread and stored in the same field the progress label reads.
            s = App_Code.EntidadesSync.Sincronizacion.objSincronizacion();
            s.fecSincronizacion = DateTime.Now;
            SyncService ss = new SyncService();
            // Runs the whole synchronization on this thread, so the UI stays responsive while the
            // bar animates.
            ss.ProcesosSync();
            mensaje.Clear();

            // Pending data is checked again after the sync, so the message says whether another
            // run is needed.
            if (!new bsnSincronizar().informacionPendientePorSubirCapturista())
            {
                mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");
                mensaje.Append("\n - Se subió información de ").Append(s.valoracionEnviados.ToString()).Append(" valoraciones.");
            }

            else
            {
                mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");
                mensaje.Append("\n - Se subió información de ").Append(s.valoracionEnviados.ToString()).Append(" valoraciones.");
                mensaje.Append("\n - Por favor vuelve a sincronizar.");
            }

            // A value above 80 switches the progress label to the download text while the result
            // dialog is open.
            s.avance = 100;
            // Called from the worker thread, so this thread blocks until the user presses OK. The
            // bar keeps animating in the meantime.
            MessageBoxResult result = MessageBox.Show(mensaje.ToString(), "Resultado de la sincronización DORTANOR Escolares", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);

            // The counters on the object held in s are zeroed before reset is called. s still
            // points to this object afterwards, so its avance reads 0.
            s.fecSincronizacion = new DateTime();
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

            App_Code.EntidadesSync.Sincronizacion.reset();
            // Set last, so the animation thread re-enables the buttons and hides the bar only
            // after the result dialog is dismissed and the state is cleared.
            IsCanceled = true;
        }
    }
}
