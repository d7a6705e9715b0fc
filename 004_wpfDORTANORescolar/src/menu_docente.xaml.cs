/*
 * Runs the jurisdiction-level main menu: it shows user, entity and jurisdiction from the shared
 * Escuela object, fills a school combo box, and starts a thread that once a second publishes a
 * connection/pending-data status code through the bound MainWindowViewModel. The registration and
 * report buttons store the chosen school key in Escuela, hide this window and open the next one
 * modally. A sync click disables the buttons and starts two threads that share IsCanceled and the
 * Sincronizacion counters: Sincronizar does the work and reports it, while DoLongRunningProcess
 * animates the progress bar until Sincronizar sets IsCanceled. The backup, exit and validation
 * paths fill the MensajePersonalizado singleton before showing one of the custom message windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using System.Net;
using System.Threading;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using System.Text;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using wpf_DORTANOR_escolar.Reportes;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for menu_docente.xaml
    /// </summary>
    /// 
    public partial class menu_docente : Window
    {

        /// <summary>
        /// System-menu command identifier that Window_Loaded deletes, which also disables the
        /// title-bar close button, so btnSalir is the exit path.
        /// </summary>
        const uint SC_CLOSE = 0xF060;
        /// <summary>
        /// Holds the sync summary text; Sincronizar clears and rebuilds it on each run.
        /// </summary>
        StringBuilder mensaje = new StringBuilder();
        /// <summary>
        /// Shared sync counters that Sincronizar reads for its summary; after
        /// Sincronizacion.reset() the field is reassigned so later reads use the instance
        /// objSincronizacion returns then.
        /// </summary>
        Sincronizacion s = Sincronizacion.objSincronizacion();
        /// <summary>
        /// Shared school data: the labels read from it, and both school-dependent buttons write the
        /// selected cveEscuela into it before opening their window.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();
        /// <summary>
        /// Handshake between the two sync threads: Sincronizar sets it to true as its last step,
        /// and DoLongRunningProcess polls it every 50 ms, then sets it back to false so the next
        /// sync starts cleared.
        /// </summary>
        private bool IsCanceled = false;
        MainWindowViewModel viewModelBase;

        /// <summary>
        /// Win32 imports used only by Window_Loaded to remove the Close command.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);


        /// <summary>
        /// The view model is assigned before the monitoring thread starts because that thread
        /// writes viewModelBase.onConection on every pass.
        /// </summary>
        public menu_docente()
        {
            InitializeComponent();
            lblUnidadMed.Content = esc.nombreUsuario;
            lblEntidad.Content = esc.entidad;
            lblJurisdiccion.Content = esc.jurisdiccion;

            cargarEscuelaPorJurisdiccion();

            viewModelBase = new MainWindowViewModel();
            this.DataContext = viewModelBase;

            try
            {
                // The thread is a foreground thread and its loop never ends, so btnSalir ends the
                // process with Kill after Shutdown.
                Thread mi_hilo = new Thread(informacionPendiente);
                mi_hilo.Start();
            }
            catch (Exception mi_error)
            {
                mi_error.Message.ToString();
            }
        }

        /// <summary>
        /// Publishes one of four status codes each second: online with nothing pending is "1",
        /// offline with nothing pending is "2", online with pending data is "3", and offline with
        /// pending data is "4". For example, no connection plus pending data gives "4". Exceptions
        /// are swallowed so the loop keeps running.
        /// </summary>
        private void informacionPendiente()
        {
            while (true)
            {
                try
                {
                    // The connection check is a blocking web request, so each pass takes the
                    // request time plus the 1 s sleep.
                    bool conexionResult = verificarConexionInternet();
                    bsnSincronizar bsnSincronizar = new bsnSincronizar();
                    bool pendiente = bsnSincronizar.informacionPendientePorSubirJurisdiccion();
                    if (conexionResult)
                    {
                        viewModelBase.onConection = pendiente ? "3" : "1";
                    }
                    else
                    {
                        viewModelBase.onConection = pendiente ? "4" : "2";
                    }
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// The combo box displays the nombre_escuela column and returns cveEscuela as
        /// SelectedValue, which is the key both school buttons copy into esc.cveEscuela.
        /// </summary>
        private void cargarEscuelaPorJurisdiccion()
        {
            bsnEscuela bsnEscuela = new bsnEscuela();
            DataTable dataTable = bsnEscuela.obtenerEscuelasPorJurisdiccion();
            cmbEscuela.ItemsSource = dataTable.DefaultView;
            cmbEscuela.DisplayMemberPath = "nombre_escuela";
            cmbEscuela.SelectedValuePath = "cveEscuela";
        }

        /// <summary>
        /// The window handle exists once the window has loaded. GetSystemMenu with false returns
        /// the window's own menu, and DeleteMenu with flags 0 treats SC_CLOSE as a command
        /// identifier rather than a position.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this);
            var hMenu = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        private void btnRegistroNiñoTutor_Click(object sender, RoutedEventArgs e)
        {
            // Reset first because every path here only appends to operador.
            MensajePersonalizado.reset();
            if (cmbEscuela.SelectedValue != null)
            {
                // The menu is hidden, not closed; ShowDialog blocks until registro_niño closes,
                // and nothing here shows the menu again.
                this.Hide();

                Niño.reset();
                // The key is stored before the lookup, which is called without arguments.
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                bsnEscuela bsnEscuela = new bsnEscuela();
                DataTable dataTable = bsnEscuela.obtenerDatosEscuelaDesdeJurisdiccion(); 
                // A null or empty result leaves esc.nombreEscuela unchanged.
                if (null != dataTable && dataTable.Rows.Count > 0)
                {
                    esc.nombreEscuela = dataTable.Rows[0]["nombre"].ToString();
                }
                registro_niño window = new registro_niño();
                window.ShowDialog();
            }
            else
            {
                MensajePersonalizado messageBoxPersonalizado = MensajePersonalizado.getInstance();
                messageBoxPersonalizado.titulo = "Selección de escuela invalida";
                messageBoxPersonalizado.operador.Append("Debe de seleccionar al menos una escuela para continuar.");
                messageBoxPersonalizado.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                this.mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// MessageBoxDortanorSalir is shown modally, and its aceptar flag is read after it closes.
        /// Shutdown alone would not end the process while the foreground monitoring and sync
        /// threads run, so Kill follows it.
        /// </summary>
        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado messageBoxPersonalizado = MensajePersonalizado.getInstance();
            messageBoxPersonalizado.titulo = "Salir de "+"DORTANOR Escolares";
            messageBoxPersonalizado.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de algún escolar, o bien estás llevando a cabo alguna valoración, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            messageBoxPersonalizado.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

            MessageBoxDortanorSalir window = new MessageBoxDortanorSalir();
            window.ShowDialog();

            if (messageBoxPersonalizado.aceptar)
            {
                Escuela.reset();
                Niño.reset();
                MensajePersonalizado.reset();
                Application.Current.Shutdown();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                
            }

        }

        /// <summary>
        /// The connection check runs synchronously on the UI thread, so the click blocks until the
        /// request finishes or fails.
        /// </summary>
        private void btnSincronizar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (verificarConexionInternet())
            {
                
                // btnSincronizar is disabled too, so a second click cannot start another sync
                // while one is running.
                btnSincronizar.IsEnabled = false;
                // These buttons are disabled right away on the UI thread; DisableBeginButton
                // repeats this later through the dispatcher.
                btnRegistroNiñoTutor.IsEnabled = false;
                btnDxAtencion.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;

                pbSincronizar.Visibility = Visibility.Visible;
                lbl_progressBar.Visibility = Visibility.Visible;

                // Two threads run side by side: this one animates the progress bar and the next
                // one does the work. They interact only through IsCanceled and s.avance.
                Action doProcessAction = () => DoLongRunningProcess();
                Thread mi_hilo = new Thread(doProcessAction.Invoke);
                mi_hilo.Start();

                Thread sync = new Thread(Sincronizar);
                sync.Start();
            }
            else
            {
                MensajePersonalizado messageBoxPersonalizado = MensajePersonalizado.getInstance();
                messageBoxPersonalizado.titulo = "Sin conexión de Internet";
                messageBoxPersonalizado.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                messageBoxPersonalizado.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por Organización Horizonte Abierto), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                messageBoxPersonalizado.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                this.mostrarMessageBoxPersonalizadoLargo();
            }
        }

        /// <summary>
        /// Runs on a worker thread. fecSincronizacion is stamped before SyncService runs, and the
        /// counters it leaves in s are formatted into the summary. For example, niñosEnviados 12,
        /// tutorEnviados 5 and descargaNiños 30 give three lines reporting 12 children and 5 tutors
        /// uploaded and 30 children downloaded.
        /// </summary>
        private void Sincronizar()
        {
            s.fecSincronizacion = DateTime.Now;

            SyncService syncService = new SyncService();
            syncService.ProcesosSync();

            // Limpiar el buffer
            this.mensaje.Clear();
            bsnSincronizar bsnSincronizar = new bsnSincronizar();
            // Data still pending after the sync is reported, so a failed upload is not shown as a
            // success.
            if (!bsnSincronizar.informacionPendientePorSubirJurisdiccion())
            {
                this.mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");
                this.mensaje.Append("\n - Se subió información de ").Append(s.niñosEnviados).Append(" niños.");
                this.mensaje.Append("\n - Se subió información de ").Append(s.tutorEnviados).Append(" tutores.");
                this.mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaNiños).Append(" niños.");
            }
            else
            {
                this.mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");
                this.mensaje.Append("\n - Se subió información de ").Append(s.niñosEnviados).Append(" niños.");
                this.mensaje.Append("\n - Se subió información de ").Append(s.tutorEnviados).Append(" tutores.");
                this.mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaNiños).Append(" niños.");
                this.mensaje.Append("\n - Por favor vuelve a sincronizar.");
            }
            // Setting avance to 100 makes the label show the download stage, because
            // UpdateProgressBar treats any value above 80 that way.
            s.avance = 100;

            // MessageBox.Show blocks this worker thread until the user confirms, so the bar keeps
            // animating during that time because IsCanceled is only set afterwards.
            MessageBoxResult dialogResult = MessageBox.Show(this.mensaje.ToString(), "Resultado de la sincronización " + "DORTANOR Escolares", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // new DateTime() is DateTime.MinValue, which clears the timestamp.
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
            s.descargaNiños = 0;
            Sincronizacion.reset();
            // The field is reassigned because s still refers to the object that existed before
            // reset.
            s = Sincronizacion.objSincronizacion();

            // This is set last so the progress display stays up until the result dialog is
            // dismissed.
            IsCanceled = true;
        }

        /// <summary>
        /// The counter cycles from 0 to 99 and wraps, so one sweep takes about 100 × 50 ms = 5 s.
        /// Every UI change is queued through the Dispatcher because this runs off the UI thread.
        /// </summary>
        private void DoLongRunningProcess()
        {

            DisableBeginButton();
            int counter = 0;

            while ((!IsCanceled))
            {
                // updates the UI
                UpdateProgressBar(counter);
                counter++;
                if (counter == 100) counter = 0;
                // sleeps 50 ms between updates
                Thread.Sleep(50);
            }

            // cleans up after itself
            IsCanceled = false;

            // This also re-enables btnSincronizar, which the click handler disabled.
            EnableBeginButton();
            HideProgressBar();
        }

        // hide progress bar:
        private void HideProgressBar()
        {
            // Background priority queues the change behind pending layout and input work on the UI
            // thread.
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new SendOrPostCallback(delegate
                {
                    pbSincronizar.SetValue(
                        VisibilityProperty,
                        Visibility.Collapsed);
                    lbl_progressBar.SetValue(
                        VisibilityProperty,
                        Visibility.Collapsed);
                }), null);
        }

        private void EnableBeginButton()
        {
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new SendOrPostCallback(delegate
                {
                    btnRegistroNiñoTutor.IsEnabled = true;
                    btnDxAtencion.IsEnabled = true;
                    btnGeneraRespaldo.IsEnabled = true;
                    btnSalir.IsEnabled = true;
                    btnSincronizar.IsEnabled = true;
                }), null);
        }

        /// <summary>
        /// btnSincronizar is not listed here because the click handler has already disabled it.
        /// </summary>
        private void DisableBeginButton()
        {
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new SendOrPostCallback(delegate
                {
                    btnRegistroNiñoTutor.IsEnabled = false;
                    btnDxAtencion.IsEnabled = false;
                    btnGeneraRespaldo.IsEnabled = false;
                    btnSalir.IsEnabled = false;
                }), null);
        }


        // the method that is called when the value of the 
        // process changes; it uses the Dispatcher to update 
        // the UI elements from the worker thread

        private void UpdateProgressBar(double value)
        {
            // Two queued updates: the bar value, and a stage label chosen from s.avance. Only the
            // exact values 0, 40 and 60, or values above 80, change the label; any other value,
            // such as 50 or 80, leaves the previous text. For example, avance 100 shows the
            // download stage.
            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new SendOrPostCallback(delegate
                {
                    pbSincronizar.SetValue(ProgressBar.ValueProperty, value);
                }), null);

            this.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new SendOrPostCallback(delegate
                {
                    // s is read on the UI thread while Sincronizar may reassign it on the worker
                    // thread.
                    if (s.avance == 0)
                    {
                        lbl_progressBar.SetValue(ContentControl.ContentProperty, "Actualización de catálogos");
                    }
                    else if (s.avance == 40)
                    {
                        lbl_progressBar.SetValue(ContentControl.ContentProperty, "Enviando información de tutores");
                    }
                    else if (s.avance == 60)
                    {
                        lbl_progressBar.SetValue(ContentControl.ContentProperty, "Enviando información de niños");
                    }
                   
                    else if (s.avance > 80)
                    {
                        lbl_progressBar.SetValue(ContentControl.ContentProperty, "Descarga de información de la nube");
                    }
                }), null);
        }

        /// <summary>
        /// Success means only that OpenRead returned a stream for
        /// variablesGlobales.urlVerificaConexion; the body is never read. Any exception yields
        /// false. It is called from the UI thread and from the monitoring thread.
        /// </summary>
        public static bool verificarConexionInternet()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    using (var stream = client.OpenRead(variablesGlobales.urlVerificaConexion))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }


        /// <summary>
        /// Callers fill MensajePersonalizado before calling this; it is used for the long
        /// no-internet message.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoLargo()
        {
            MessageBoxDortanor messageBox = new MessageBoxDortanor();
            messageBox.ShowDialog();
        }

        private void btnGeneraRespaldo_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            try
            {
                GeneraRespaldo generaRespaldo = GeneraRespaldo.getInstance();
                // Return values other than 0 and 1 match no case and show nothing.
                int respuesta = generaRespaldo.generaRespaldoBD();
                // Return codes 0 (created) and 1 (a backup already exists at the chosen path) show
                // a message, and so does a failed copy; a cancelled dialog passes silently.
                switch (respuesta)
                {
                    case 0:
                        MensajePersonalizado mensajePersonalizadoResp = MensajePersonalizado.getInstance();
                        mensajePersonalizadoResp.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                        mensajePersonalizadoResp.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                        mensajePersonalizadoResp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                        this.mostrarMessageBoxPersonalizado();
                        break;
                    case 1:
                        MensajePersonalizado messageBoxPersonalizado = MensajePersonalizado.getInstance();
                        messageBoxPersonalizado.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                        messageBoxPersonalizado.operador.Append("Ya existe un respaldo de la base de datos "+"DORTANOR Escolares"+" en la carpeta o ruta seleccionada."+" Por favor elige otra carpeta o ruta.");
                        messageBoxPersonalizado.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                        this.mostrarMessageBoxPersonalizado();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended after the fixed explanation.
                MensajePersonalizado mensajeError = MensajePersonalizado.getInstance();
                mensajeError.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                mensajeError.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(ex.Message);
                mensajeError.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                this.mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// Short-message counterpart of mostrarMessageBoxPersonalizadoLargo; callers fill
        /// MensajePersonalizado first.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto messageBox = new MessageBoxDortanorCorto();
            messageBox.ShowDialog();
        }


        /// <summary>
        /// Unlike the registration button, this only stores the school key before hiding the menu;
        /// it does not reset Niño or look up the school name.
        /// </summary>
        private void btnDxAtencion_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (cmbEscuela.SelectedValue != null)
            {
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                this.Hide();
                reporte_lista_nominal window = new reporte_lista_nominal();
                window.ShowDialog();
            }
            else
            {
                MensajePersonalizado messageBoxPersonalizado = MensajePersonalizado.getInstance();
                messageBoxPersonalizado.titulo = "Selección de escuela invalida";
                messageBoxPersonalizado.operador.Append("Debe de seleccionar al menos una escuela para continuar.");
                messageBoxPersonalizado.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

                this.mostrarMessageBoxPersonalizado();
            }

            
        }
    }


    /// <summary>
    /// Bound as the menu's DataContext. The setter raises PropertyChanged on every assignment,
    /// including repeats of the same value, and it is written from the monitoring thread once a
    /// second.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        private string _onConection;
      
        public MainWindowViewModel()
        {
        }

        public string onConection
        {
            get
            {
                return _onConection;
            }

            set
            {
                _onConection = value;
                this.RaisePropertyChanged("onConection");
            }
        }
    }

    /// <summary>
    /// Two independent string properties, each raising PropertyChanged under its own name when set.
    /// </summary>
    public class MainWindowViewModel_ : ViewModelBase
    {
        private string _onConection;
        private string _onConection_;

        public MainWindowViewModel_()
        {
        }

        public string onConection
        {
            get
            {
                return _onConection;
            }

            set
            {
                _onConection = value;
                this.RaisePropertyChanged("onConection");
            }
        }

        public string onConection_
        {
            get
            {
                return _onConection_;
            }

            set
            {
                _onConection_ = value;
                this.RaisePropertyChanged("onConection_");
            }
        }
    }
}
