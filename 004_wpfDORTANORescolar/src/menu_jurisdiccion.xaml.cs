/*
 * This window's code-behind lets a user, acting in one of two profiles, pick a school and then
 * open other windows, run a sync with the server, or write a database backup. The constructor
 * fills the school and profile combos, shows one of two panels from flags on the shared Escuela
 * instance, and starts two background threads that report connection and pending-upload status to
 * the view model every second. Each sync button starts two threads: one runs SyncService and shows
 * the result, and the other animates a progress bar until the first sets IsCanceled. The message
 * windows read the shared MensajePersonalizado instance, so handlers reset it and fill titulo,
 * operador and perfil before showing one. Methods whose names end in an underscore drive the
 * brigade panel, and their unsuffixed twins drive the jurisdiction panel.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Net;
using System.Threading;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using Microsoft.Win32;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;

using wpf_DORTANOR_escolar.Reportes;
using Utils;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para menu_jurisdiccion.xaml
    /// </summary>
    public partial class menu_jurisdiccion : Window
    {
        /// <summary>
        /// System-menu command id for Close, used by Window_Loaded to remove that item from the
        /// window's system menu.
        /// </summary>
        private const UInt32 SC_CLOSE = 0xF060;
        
        /// <summary>
        /// Result text built by Sincronizar or SincronizarBrigada; each clears it first, so text
        /// from an earlier sync never carries over.
        /// </summary>
        StringBuilder mensaje = new StringBuilder();
        /// <summary>
        /// Set as the DataContext in the constructor; the polling threads write status codes "1" to
        /// "4" into its onConection and onConection_ properties.
        /// </summary>
        MainWindowViewModel_ viewModelBase;
        /// <summary>
        /// Refers to the Sincronizacion singleton whose counters SyncService fills; both sync
        /// methods reset the singleton and fetch it again, so this field is reassigned after every
        /// sync.
        /// </summary>
        Sincronizacion s = Sincronizacion.objSincronizacion();
        Escuela esc = Escuela.getInstance();
        Niño niño = Niño.getInstance();
        /// <summary>
        /// Handshake between a sync thread and its progress loop: the sync thread sets it to true
        /// when it finishes, and the loop ends and sets it back to false so the next sync starts
        /// with the loop running.
        /// </summary>
        private bool IsCanceled = false;
        /// <summary>
        /// Volatile because the Closed handler writes it on the UI thread while both polling
        /// threads read it; hiding the window does not set it, so polling goes on while the window
        /// is hidden.
        /// </summary>
        private volatile bool ventanaCerrada = false;
      
        public menu_jurisdiccion()
        {
            InitializeComponent();
            
            lblEntidad.Content = esc.entidad;
            lblJurisdiccion.Content = esc.jurisdiccion;
            // The combos are filled before the profile check below, so the SelectedValue
            // assignments can match loaded rows.
            cargarEscuelaPorJurisdiccion();
            cargarPerfiles();

            // Profile 1 is shown when esDocente is set and profile 2 when esDirector is set; if
            // neither is set, both panels keep their XAML visibility and no profile is selected.
            // When the value exists among the cveRol rows, the selection raises
            // cmbPerfil_SelectionChanged, which applies the same panel, flags and label again.
            if(esc.esDocente) { 
                gbJur.Visibility = Visibility.Visible;
                gbBrigada.Visibility = Visibility.Hidden;
                cmbPerfil.SelectedValue = 1;
                lblPerfil.Content = "Bienvenido, Responsable jurisdiccional SSA";
            }
            else if(esc.esDirector)
            {
                gbJur.Visibility = Visibility.Hidden;
                gbBrigada.Visibility = Visibility.Visible;
                cmbPerfil.SelectedValue = 2;
                lblPerfil.Content = "Bienvenido, Coordinador de Brigada";
            }

            // Preselects the school stored on the shared Escuela; if no row has that cveEscuela,
            // the combo stays empty and the school checks in the click handlers report an invalid
            // selection.
            cmbEscuela.SelectedValue = esc.cveEscuela;

            // Created before the threads start, because both threads write to it on their first
            // pass.
            viewModelBase = new MainWindowViewModel_();
            this.DataContext = viewModelBase;
            try
            {

                // The handler is attached before the threads start, so a close at any point ends
                // both loops. IsBackground lets the process exit without waiting for them.
                Closed += (sender, e) => ventanaCerrada = true;
                Thread pulsoBackgrounThread = new Thread(informacionPendiente);
                pulsoBackgrounThread.IsBackground = true;
                pulsoBackgrounThread.Start();
                Thread pulsoBackgrounThreadBrigada = new Thread(informacionPendienteBrigada);
                pulsoBackgrounThreadBrigada.IsBackground = true;
                pulsoBackgrounThreadBrigada.Start();
            }
            catch (Exception ex)
            {
                // The message is read and discarded, so a failure to start a thread leaves the
                // window open without status updates.
                ex.Message.ToString();
            }
            
        }

        /// <summary>
        /// Polls for the brigade panel: online with pending data gives "3", online with nothing
        /// pending "1", offline with pending data "4", offline with nothing pending "2". Each pass
        /// waits on a web request and a query before sleeping one second, so a pass lasts longer
        /// than a second whenever the check is slow.
        /// </summary>
        private void informacionPendienteBrigada()
        {
            while (!ventanaCerrada)
            {
                try
                {
                    bool validaConexion = verificarConexionInternet();
                    bsnSincronizar bsn = new bsnSincronizar();

                    // The pending check runs even when offline, so that "2" and "4" can be told
                    // apart.
                    bool infPend = bsn.informacionPendientePorSubirBrigadas();

                    if (validaConexion)
                    {
                        viewModelBase.onConection_ = infPend ? "3" : "1";
                    }
                    else
                    {
                        viewModelBase.onConection_ = infPend ? "4" : "2";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is swallowed: onConection_ keeps its last value and the loop
                    // tries again after the sleep.
                    ex.Message.ToString();
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Rows show descripcion and carry cveRol as the value; cmbPerfil_SelectionChanged parses
        /// that value as an int and acts only on 1 and 2.
        /// </summary>
        private void cargarPerfiles()
        {
           
            App_Code.Business.bsnEscuela n = new App_Code.Business.bsnEscuela();
            DataTable dtPerfiles = n.obtenerPerfilesJurisdiccion();

            
            cmbPerfil.ItemsSource = dtPerfiles.DefaultView;
            cmbPerfil.DisplayMemberPath = "descripcion";
            cmbPerfil.SelectedValuePath = "cveRol";
        }

        /// <summary>
        /// Same loop as informacionPendienteBrigada, but it checks jurisdiction uploads and writes
        /// onConection, which serves the jurisdiction panel.
        /// </summary>
        private void informacionPendiente()
        {
            while (!ventanaCerrada)
            {
                try
                {
                    bool validaConexion = verificarConexionInternet();
                    bsnSincronizar bsn = new bsnSincronizar();

                    bool infPend = bsn.informacionPendientePorSubirJurisdiccion();

                    if (validaConexion)
                    {
                        viewModelBase.onConection = infPend ? "3" : "1";
                    }
                    else
                    {
                        viewModelBase.onConection = infPend ? "4" : "2";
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
        /// Rows show nombre_escuela; their cveEscuela value is what the click handlers copy into
        /// esc.cveEscuela before opening other windows.
        /// </summary>
        private void cargarEscuelaPorJurisdiccion()
        {
            
            bsnEscuela n = new bsnEscuela();
            DataTable dtEscuelas = n.obtenerEscuelasPorJurisdiccion();

            
            cmbEscuela.ItemsSource = dtEscuelas.DefaultView;
            cmbEscuela.DisplayMemberPath = "nombre_escuela";
            cmbEscuela.SelectedValuePath = "cveEscuela";
        }

        /// <summary>
        /// Runs on Loaded and not in the constructor, because the window handle exists only once
        /// the window has been shown. Flags 0 makes DeleteMenu treat SC_CLOSE as a command id, not
        /// a position.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var helper = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// Win32 imports; with revert set to false, GetSystemMenu returns the handle of this
        /// window's own copy of the system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);

        /// <summary>
        /// Opens child registration for the chosen school. The window hides first and ShowDialog
        /// blocks until registro_niño closes; nothing here shows this window again.
        /// </summary>
        private void btnRegistroNiñoTutor_Click(object sender, RoutedEventArgs e)
        {
            
            MensajePersonalizado.reset();

            if (cmbEscuela.SelectedValue != null)
            {
                this.Hide();
                // Clears the shared child instance, so the registration window does not start with
                // data from an earlier child.
                Niño.reset();
                // Must come before obtenerDatosEscuelaDesdeJurisdiccion, which takes no argument,
                // so the school it loads depends on this field being set first.
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                bsnEscuela ne = new bsnEscuela();
                DataTable dtEscuela = ne.obtenerDatosEscuelaDesdeJurisdiccion();

                // With no row returned, nombreEscuela keeps whatever value it held before.
                if (dtEscuela != null && dtEscuela.Rows.Count > 0)
                {
                    esc.nombreEscuela = dtEscuela.Rows[0]["nombre"].ToString();
                }
                registro_niño rn = new registro_niño();
                rn.ShowDialog();
            }
            else
            {

                // The reset at the top of the handler matters here, because operador is appended
                // to and would otherwise keep text from an earlier message.
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Selección de escuela invalida";
                mp.operador.Append("Debe de seleccionar al menos una escuela para continuar.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
            }
        }

        

        /// <summary>
        /// Asks for confirmation in MessageBoxDortanorSalir, which reads the shared message and
        /// sets mp.aceptar. On acceptance the shared Escuela, Niño and message are cleared and the
        /// window hides. Hiding does not raise Closed, so the polling threads keep running.
        /// </summary>
        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
            

            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Salir de DORTANOR Escolares";
            mp.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de algún escolar, o bien estás llevando a cabo alguna valoración, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";

            MessageBoxDortanorSalir mb = new MessageBoxDortanorSalir();
            mb.ShowDialog();
            
            if (mp.aceptar)
            {
                Escuela.reset();
                Niño.reset();
                MensajePersonalizado.reset();
                this.Hide();
            }
            else
            {

            }
        }

        /// <summary>
        /// Starts a jurisdiction sync. The connection check runs on the UI thread and blocks it
        /// until the request completes or fails.
        /// </summary>
        private void btnSincronizar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (verificarConexionInternet())
            {
                // Buttons are disabled right away here, since the queued calls in
                // DisableBeginButton run only when the dispatcher processes them and a second
                // click could start another sync first.
                btnSincronizar.IsEnabled = false;
                btnRegistroNiñoTutor.IsEnabled = false;
                btnDxAtencion.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;

                pbSincronizar.Visibility = Visibility.Visible;
                lbl_progressBar.Visibility = Visibility.Visible;

                // Neither thread is marked IsBackground, so both keep the process alive until they
                // end: the progress loop ends after Sincronizar sets IsCanceled.
                Action action = () => DoLongRunningProcess();
                Thread longRunningThread = new Thread(action.Invoke);
                longRunningThread.Start();

                Thread pulsoBackgrounThread = new Thread(Sincronizar);
                pulsoBackgrounThread.Start();
            }
            else
            {
                MensajePersonalizado.reset();
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Sin conexión de Internet";
                mp.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                mp.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por Fundación AlsaLia), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                // The long-message window reads the shared message just filled in above.
                mostrarMessageBoxPersonalizadoLargo();
            }

        }

        /// <summary>
        /// Runs on a worker thread. ProcesosSync fills the counters in s, then a fresh pending
        /// check picks between the success text and the text that asks the user to sync again. Both
        /// texts report niñosEnviados, tutorEnviados and descargaNiños.
        /// </summary>
        private void Sincronizar()
        {
            s.fecSincronizacion = DateTime.Now;
            SyncService sync = new SyncService();
            sync.ProcesosSync();
            mensaje.Clear();

             bsnSincronizar bsn = new bsnSincronizar();
             bool infPend = bsn.informacionPendientePorSubirJurisdiccion();   
          

            if (!infPend)
            {
                mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");

                mensaje.Append("\n - Se subió información de ").Append(s.niñosEnviados.ToString()).Append(" niños.");
               
                mensaje.Append("\n - Se subió información de ").Append(s.tutorEnviados.ToString()).Append(" tutores.");

                mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaNiños.ToString()).Append(" niños.");
            }
            else
            {
                mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");

                mensaje.Append("\n - Se subió información de ").Append(s.niñosEnviados.ToString()).Append(" niños.");

                mensaje.Append("\n - Se subió información de ").Append(s.tutorEnviados.ToString()).Append(" tutores.");
                
                mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaNiños.ToString()).Append(" niños.");
                mensaje.Append("\n - Por favor vuelve a sincronizar.");
            }
            

            // Any value above 80 makes UpdateProgressBar show the download label while the result
            // box is open; the progress loop keeps running until IsCanceled is set below.
            s.avance = 100;

            // Blocks this worker thread until the user presses OK, so the counter reset below
            // waits for the dialog.
            MessageBoxResult dlgResult = MessageBox.Show(mensaje.ToString(), "Resultado de la sincronización DORTANOR Escolares", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);
            
            // The counters are zeroed on the current instance, then the singleton is reset and
            // fetched again so that s refers to the instance objSincronizacion now returns.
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
            s = Sincronizacion.objSincronizacion();
            // Set last, so the progress bar hides and the buttons are enabled again only after the
            // result has been dismissed and the state cleared.
            IsCanceled = true;

        }

       

        /// <summary>
        /// Progress animation for the brigade sync: every 50 ms the bar gets the next value from 0
        /// to 99, and at 100 it wraps to 0, so one sweep takes about five seconds. The value tracks
        /// time, not sync progress. When IsCanceled turns true, the loop resets it, enables the
        /// buttons and hides the bar.
        /// </summary>
        private void DoLongRunningProcess_()
        {
           
            DisableBeginButton_();
            int i = 0;
            while (!IsCanceled)
            {
                UpdateProgressBar_(i);
                i++;
                if (i == 100)
                    i = 0;
                Thread.Sleep(50);
            }
            IsCanceled = false;
            EnableBeginButton_();
            HideProgressBar_();
        }

        /// <summary>
        /// Called from the worker thread, so the change is queued on the Dispatcher.
        /// Label.VisibilityProperty is the visibility property every element inherits from
        /// UIElement, so it applies to the progress bar as well.
        /// </summary>
        private void HideProgressBar_()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               pbSincronizar_.SetValue(Label.VisibilityProperty, System.Windows.Visibility.Collapsed);
               lbl_progressBar_.SetValue(Label.VisibilityProperty, System.Windows.Visibility.Collapsed);
           }), null);
        }

        /// <summary>
        /// Queued on the Dispatcher from the progress thread; it repeats the disabling done in
        /// btnSincronizar__Click.
        /// </summary>
        private void DisableBeginButton_()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
              
               btnSincronizar_.IsEnabled = false;
               btn_registro_brigadas.IsEnabled = false;
               btn_asignacion_roles.IsEnabled = false;
               btn_recupera_password.IsEnabled = false;
               btn_baja_usuarios.IsEnabled = false;
               btnDxAtencion.IsEnabled = false;
               btnSalir.IsEnabled = false;
           }), null);

        }

        /// <summary>
        /// Queued the same way once the loop in DoLongRunningProcess_ has ended.
        /// </summary>
        private void EnableBeginButton_()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
              
               btnSincronizar_.IsEnabled = true;
               btn_registro_brigadas.IsEnabled = true;
               btn_asignacion_roles.IsEnabled = true;
               btn_recupera_password.IsEnabled = true;
               btn_baja_usuarios.IsEnabled = true;
               btnDxAtencion.IsEnabled = true;
               btnSalir.IsEnabled = true; 
           }), null);

        }

        /// <summary>
        /// Queues two updates per tick: the bar value and the step label. The label reads s.avance
        /// when the dispatcher runs it: 0 and exactly 20 choose a text, and anything above 80
        /// chooses the download text. Any other value, such as 40, leaves the previous text in
        /// place.
        /// </summary>
        private void UpdateProgressBar_(double value)
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               pbSincronizar_.SetValue(ProgressBar.ValueProperty, value);
           }), null);

            Dispatcher.BeginInvoke(
             System.Windows.Threading.DispatcherPriority.Background,
             new SendOrPostCallback(delegate (object state)
             {
                 if (s.avance == 0)
                 {
                     lbl_progressBar_.SetValue(ContentControl.ContentProperty, "Actualización de catálogos");
                 }
                 else if (s.avance == 20)
                 {
                     lbl_progressBar_.SetValue(ContentControl.ContentProperty, "Enviando información de brigadistas");
                 }
                 else if (s.avance > 80)
                 {
                     lbl_progressBar_.SetValue(ContentControl.ContentProperty, "Descarga de información de la nube");
                 }
             }), null);

        }

        /// <summary>
        /// Jurisdiction twin of DoLongRunningProcess_, driving pbSincronizar and the jurisdiction
        /// buttons until Sincronizar sets IsCanceled.
        /// </summary>
        private void DoLongRunningProcess()
        {
           
            DisableBeginButton();
            int i = 0;
            while (!IsCanceled)
            {
                UpdateProgressBar(i);
                i++;
                if (i == 100)
                    i = 0;
                Thread.Sleep(50);
            }
            IsCanceled = false;
            EnableBeginButton();
            HideProgressBar();
        }

        /// <summary>
        /// Queued on the Dispatcher because it runs on the progress thread.
        /// </summary>
        private void HideProgressBar()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               pbSincronizar.SetValue(Label.VisibilityProperty, System.Windows.Visibility.Collapsed);
               lbl_progressBar.SetValue(Label.VisibilityProperty, System.Windows.Visibility.Collapsed);
           }), null);
        }


        /// <summary>
        /// Enables again the five jurisdiction buttons that btnSincronizar_Click disabled.
        /// </summary>
        private void EnableBeginButton()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               btnSincronizar.IsEnabled = true;
               btnRegistroNiñoTutor.IsEnabled = true;
               btnDxAtencion.IsEnabled = true;
               btnGeneraRespaldo.IsEnabled = true;
               btnSalir.IsEnabled = true;
           }), null);

        }

        /// <summary>
        /// Queued the same way; it repeats the disabling already done in btnSincronizar_Click.
        /// </summary>
        private void DisableBeginButton()
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               btnSincronizar.IsEnabled = false;
               btnRegistroNiñoTutor.IsEnabled = false;
               btnDxAtencion.IsEnabled = false;
               btnGeneraRespaldo.IsEnabled = false;
               btnSalir.IsEnabled = false;
           }), null);

        }

        /// <summary>
        /// Label steps for the jurisdiction sync: avance 0, exactly 40 and exactly 60 choose a
        /// text, and anything above 80 shows the download text, so the 100 set before the result
        /// box shows it. A value such as 20 keeps the previous text.
        /// </summary>
        private void UpdateProgressBar(double value)
        {
            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
               pbSincronizar.SetValue(ProgressBar.ValueProperty, value);
           }), null);

            Dispatcher.BeginInvoke(
           System.Windows.Threading.DispatcherPriority.Background,
           new SendOrPostCallback(delegate (object state)
           {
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
        /// Counts as connected when a stream to the configured URL opens without an exception; the
        /// stream is closed without being read. Any exception gives false. Each call uses its own
        /// WebClient, so the UI thread and both polling threads can call it at the same time.
        /// </summary>
        public static bool verificarConexionInternet()
        {
            try
            {
                using (var client = new WebClient())
                using (client.OpenRead(variablesGlobales.urlVerificaConexion))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                return false;
            }
        }

        

        /// <summary>
        /// Modal window that shows the shared message in its long layout.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoLargo()
        {
            MessageBoxDortanor mb = new MessageBoxDortanor();
            mb.ShowDialog();
        }

        /// <summary>
        /// Backup from the jurisdiction panel. seleccionaEscuela also switches the role flags to
        /// the director profile and shows any error with the brigade perfil text.
        /// </summary>
        private void btnGeneraRespaldo_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                // Clears the message seleccionaEscuela left behind before a result message is
                // built.
                MensajePersonalizado.reset();

                try
                {
                    GeneraRespaldo generaRespaldoBD = GeneraRespaldo.getInstance();
                    // 0 (backup written) and 1 (a backup already exists at the chosen path)
                    // produce a message, and so does a failed copy. A cancelled dialog closes
                    // silently.
                    int result = generaRespaldoBD.generaRespaldoBD();
                    switch (result)
                    {
                        case 0:
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                            mp.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                            mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                            mostrarMessageBoxPersonalizado();
                            break;
                        case 1:
                            MensajePersonalizado mp2 = MensajePersonalizado.getInstance();
                            mp2.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                            mp2.operador.Append("Ya existe un respaldo de la base de datos DORTANOR Escolares en la carpeta o ruta seleccionada. Por favor elige otra carpeta o ruta.");
                            mp2.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                            mostrarMessageBoxPersonalizado();
                            break;
                    }

                }
                catch (Exception ex)
                {
                    // The exception text is added after the fixed sentence, so the user sees the
                    // cause of the failure.
                    MensajePersonalizado mp3 = MensajePersonalizado.getInstance();
                    mp3.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                    mp3.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(ex.Message);
                    mp3.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                }

            }
        }

        /// <summary>
        /// Modal window that shows the shared message in its short layout.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto mb = new MessageBoxDortanorCorto();
            mb.ShowDialog();
        }

        /// <summary>
        /// Opens the nominal list report for the chosen school. Unlike seleccionaEscuela, it leaves
        /// the role flags and nombreEscuela as they are.
        /// </summary>
        private void btnDxAtencion_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (cmbEscuela.SelectedValue != null)
            {
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                this.Hide();
                reporte_lista_nominal rln = new reporte_lista_nominal();
                rln.ShowDialog();
            }
            else
            {

                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Selección de escuela invalida";
                mp.operador.Append("Debe de seleccionar al menos una escuela para continuar.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizado();
            }
        }

        /// <summary>
        /// Applies the chosen profile. The flags are written to the shared Escuela instance, so
        /// code that reads esDocente or esDirector later sees this choice. int.Parse throws if a
        /// cveRol value is not integer text, and values other than 1 and 2 change nothing.
        /// </summary>
        private void cmbPerfil_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbPerfil.SelectedValue != null) { 
                if(int.Parse(cmbPerfil.SelectedValue.ToString())== 1)
                {
                    gbJur.Visibility = Visibility.Visible;
                    gbBrigada.Visibility = Visibility.Hidden;

                    esc.esDocente = true;
                    esc.esDirector = false;
                    lblPerfil.Content = "Bienvenido, Responsable jurisdiccional SSA";
                }
                else if(int.Parse(cmbPerfil.SelectedValue.ToString()) == 2)
                {
                    gbJur.Visibility = Visibility.Hidden;
                    gbBrigada.Visibility = Visibility.Visible;

                    esc.esDocente = false;
                    esc.esDirector = true;
                    lblPerfil.Content = "Bienvenido, Coordinador de Brigada";
                }
            }

          
        }

        /// <summary>
        /// Opens brigade registration once a school is selected; the window hides while the modal
        /// dialog is open.
        /// </summary>
        private void btn_registro_brigadas_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                this.Hide();
                registro_brigada rb = new registro_brigada();
                rb.ShowDialog();
            }
        }

        /// <summary>
        /// School check used by every brigade handler and both backup handlers. On success it
        /// stores the school key, sets the director flags and loads nombreEscuela; on failure it
        /// shows the error and returns false.
        /// </summary>
        private bool seleccionaEscuela()
        {
            MensajePersonalizado.reset();
            if (cmbEscuela.SelectedValue == null)
            {

                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Selección de escuela invalida";
                mp.operador.Append("Debe de seleccionar al menos una escuela para continuar.");
                mp.perfil = "Para el Coordinador de Brigada";
                mostrarMessageBoxPersonalizado();
                return false;
            }
            else
            {
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                esc.esDirector = true;
                esc.esDocente = false;

                // Runs after cveEscuela is stored, because the query takes its school from the
                // shared instance.
                bsnEscuela ne = new bsnEscuela();
                DataTable dtEscuela = ne.obtenerDatosEscuelaDesdeJurisdiccion();

                if (dtEscuela != null && dtEscuela.Rows.Count > 0)
                {
                    esc.nombreEscuela = dtEscuela.Rows[0]["nombre"].ToString();
                }
                return true;
            }
        }

        /// <summary>
        /// Same pattern as the brigade registration handler, opening role assignment.
        /// </summary>
        private void btn_asignacion_roles_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                this.Hide();
                registro_roles_brigadistas rb = new registro_roles_brigadistas();
                rb.ShowDialog();
            }
        }

        /// <summary>
        /// Same pattern, opening password recovery.
        /// </summary>
        private void btn_recupera_password_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                this.Hide();
                recuperar_contraseña rb = new recuperar_contraseña();
                rb.ShowDialog();
            }
        }

        /// <summary>
        /// Same pattern, opening the removal of data-entry users.
        /// </summary>
        private void btn_baja_usuarios_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                this.Hide();
                baja_capturistas rb = new baja_capturistas();
                rb.ShowDialog();
            }
        }

        /// <summary>
        /// Brigade-panel twin of btnDxAtencion_Click; going through seleccionaEscuela also sets the
        /// director flags and nombreEscuela before the report opens.
        /// </summary>
        private void btnDxAtencionn_Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            { 
                this.Hide();
                reporte_lista_nominal rln = new reporte_lista_nominal();
                rln.ShowDialog();
            }
                
        }

        /// <summary>
        /// Same steps as btnGeneraRespaldo_Click; only the perfil text differs.
        /// </summary>
        private void btnGeneraRespaldo__Click(object sender, RoutedEventArgs e)
        {
            if (seleccionaEscuela())
            {
                MensajePersonalizado.reset();

                try
                {
                    GeneraRespaldo generaRespaldoBD = GeneraRespaldo.getInstance();
                    int result = generaRespaldoBD.generaRespaldoBD();
                    switch (result)
                    {
                        case 0:
                            MensajePersonalizado mp = MensajePersonalizado.getInstance();
                            mp.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                            mp.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                            mp.perfil = "Para el Coordinador de Brigada";
                            mostrarMessageBoxPersonalizado();
                            break;
                        case 1:
                            MensajePersonalizado mp2 = MensajePersonalizado.getInstance();
                            mp2.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                            mp2.operador.Append("Ya existe un respaldo de la base de datos DORTANOR Escolares en la carpeta o ruta seleccionada. Por favor elige otra carpeta o ruta.");
                            mp2.perfil = "Para el Coordinador de Brigada";
                            mostrarMessageBoxPersonalizado();
                            break;
                    }

                }
                catch (Exception ex)
                {
                    MensajePersonalizado mp3 = MensajePersonalizado.getInstance();
                    mp3.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                    mp3.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(ex.Message);
                    mp3.perfil = "Para el Coordinador de Brigada";
                    mostrarMessageBoxPersonalizado();
                }

            }
        }

        /// <summary>
        /// Brigade-panel twin of btnSalir_Click, with wording about unsaved brigade data.
        /// </summary>
        private void btnSalir__Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();
            mp.titulo = "Salir de DORTANOR Escolares";
            mp.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de alguna brigada, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Para el Coordinador de Brigada";

            MessageBoxDortanorSalir mb = new MessageBoxDortanorSalir();
            mb.ShowDialog();

            if (mp.aceptar)
            {
                Escuela.reset();
                Niño.reset();
                MensajePersonalizado.reset();
                this.Hide();
            }
            else
            {

            }
        }

        /// <summary>
        /// Starts a brigade sync: DoLongRunningProcess_ animates pbSincronizar_ while
        /// SincronizarBrigada does the work. Like btnSincronizar_Click, it checks the connection on
        /// the UI thread first.
        /// </summary>
        private void btnSincronizar__Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            if (verificarConexionInternet())
            {
                btnSincronizar_.IsEnabled = false;
                btn_registro_brigadas.IsEnabled = false;
                btn_asignacion_roles.IsEnabled = false;
                btn_recupera_password.IsEnabled = false;
                btn_baja_usuarios.IsEnabled = false;
                btnDxAtencion.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;

                pbSincronizar_.Visibility = Visibility.Visible;
                lbl_progressBar_.Visibility = Visibility.Visible;

                Action action = () => DoLongRunningProcess_();
                Thread longRunningThread = new Thread(action.Invoke);
                longRunningThread.Start();

                Thread pulsoBackgrounThread = new Thread(SincronizarBrigada);
                pulsoBackgrounThread.Start();
            }
            else
            {
                MensajePersonalizado.reset();
                MensajePersonalizado mp = MensajePersonalizado.getInstance();
                mp.titulo = "Sin conexión de Internet";
                mp.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                mp.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por Fundación AlsaLia), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                mp.perfil = "Para el responsable jurisdiccional de DORTANOR Escolares";
                mostrarMessageBoxPersonalizadoLargo();
            }

        }

        /// <summary>
        /// Uses the same SyncService run as Sincronizar, but it decides on the brigade pending
        /// check and reports only brigadistaEnviados. It then clears the counters and the singleton
        /// and sets IsCanceled last, so the progress loop ends after the result box is dismissed.
        /// </summary>
        private void SincronizarBrigada()
        {
            s.fecSincronizacion = DateTime.Now;
            SyncService sync = new SyncService();
            sync.ProcesosSync();
            mensaje.Clear();

            bsnSincronizar bsn = new bsnSincronizar();
            bool infPend = bsn.informacionPendientePorSubirBrigadas();

            if (!infPend)
            {
                mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");

                mensaje.Append("\n - Se subió información de ").Append(s.brigadistaEnviados.ToString()).Append(" brigadistas y/o brigadas.");
             
            }
            else
            {
                mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");

                mensaje.Append("\n - Se subió información de ").Append(s.brigadistaEnviados.ToString()).Append(" brigadistas y/o brigadas.");
                mensaje.Append("\n - Por favor vuelve a sincronizar.");
            }
            

            s.avance = 100;


            MessageBoxResult dlgResult = MessageBox.Show(mensaje.ToString(),"Resultado de la sincronización DORTANOR Escolares",MessageBoxButton.OK,MessageBoxImage.Information, MessageBoxResult.OK, MessageBoxOptions.None);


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
            Sincronizacion.reset();
            s = Sincronizacion.objSincronizacion();
            IsCanceled = true;
        }
    }
}
