/*
 * Main menu window for a health-unit user: it shows the unit's data, polls connectivity and
 * pending uploads every second into the view model, and opens the other screens as modal dialogs
 * while hidden. The sync button starts two threads: one animates the progress bar, and the other
 * runs the synchronization and shows its result. They coordinate only through the IsCanceled flag,
 * which Sincronizar sets to stop the animation. Messages go through the MensajePersonalizado
 * singleton, which is reset, filled and then read by whichever dialog window is opened.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using wpf_DORTANOR_escolar.Reportes;
using System.Runtime.InteropServices;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para menu_unidad_salud.xaml
    /// </summary>
    public partial class menu_unidad_salud : Window
    {
        #region Código disable close (X) window
        /// <summary>
        /// Win32 imports used only to remove the Close command from this window's system menu,
        /// which disables the title-bar X so the user must leave through btnSalir.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll", EntryPoint = "DeleteMenu")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);
        /// <summary>
        /// Standard Win32 system-command id for Close. With flags 0 (by command) DeleteMenu treats
        /// the position argument as this id rather than an index.
        /// </summary>
        private const uint SC_CLOSE = 0xf060;

        /// <summary>
        /// Runs on Loaded because the native window handle exists by then; before the window is
        /// shown, WindowInteropHelper would give no usable handle.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
            var hMenu = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }
        #endregion

        /// <summary>
        /// View Model-Binding
        /// </summary>
        private MainWindowViewModel viewModelBase;


        /// <summary>
        /// variable para el contador del mensaje
        /// </summary>
        private static int countText;


        /// <summary>
        /// Shared synchronization state object; Sincronizar replaces it with a fresh instance after
        /// each run.
        /// </summary>
        private Sincronizacion s = Sincronizacion.objSincronizacion();


        /// <summary>
        /// variable para almacenar el resultado de la sincronizacion
        /// </summary>
        StringBuilder mensaje = new StringBuilder();
        /// <summary>
        /// Variable para indicarle al hilo que ya termino
        /// </summary>

        private bool IsCanceled = false;
        /// <summary>
        /// Volatile because the polling thread reads it while the UI thread sets it in the Closed
        /// handler.
        /// </summary>
        private volatile bool ventanaCerrada = false;
        private UnidadSalud um = UnidadSalud.getInstance();

        /// <summary>
        /// Fills the header labels from the UnidadSalud singleton, so that singleton must already
        /// be populated before this window is built.
        /// </summary>
        public menu_unidad_salud()
        {
            InitializeComponent();
            lblUnidadMed.Content = um.nombre_unidad;
            lblJurisdiccion.Content = um.jurisdiccion;
            lblEntidad.Content = um.entidad;
            lblCLUES.Content = um.clues;

            viewModelBase = new MainWindowViewModel();
            DataContext = viewModelBase;
            // countText is static, so this resets it for every instance of the window, not just
            // this one.
            menu_unidad_salud.countText = 0;
            try
            {
                System.Threading.Thread InitThread = new System.Threading.Thread(new System.Threading.ThreadStart(informacionPendiente));
                // A background thread does not keep the process alive once the foreground threads
                // end.
                InitThread.IsBackground = true;
                // Subscribed before Start so the loop has a way to stop for any close that happens
                // after start.
                this.Closed += (o, ev) => { ventanaCerrada = true; };
                InitThread.Start();
            }
            catch (Exception e1) { e1.Message.ToString(); }
        }
        /// <summary>
        /// Worker-thread loop that publishes a state code to the bound onConection property. A true
        /// result from informacionPendientePorSubirUM means data is still waiting to be uploaded.
        /// Online with pending data gives "3" and online with none gives "1"; offline with pending
        /// data gives "4" and offline with none gives "2".
        /// </summary>
        private void informacionPendiente()
        {
            // This loop polls once a second until the window is closed.
            while (!ventanaCerrada)
            {
                try
                {
                    // Makes a real network request on every pass, so one pass can take as long as
                    // that request plus the one-second sleep.
                    bool conneccion = verificarConexionInternet();
                    bool sinCambios = new bsnSincronizar().informacionPendientePorSubirUM();//verifica que toda la información haya sido subida al servidor =false o con cambios pendientes de subir a la nube = true

                    if (conneccion == true)
                    {
                        viewModelBase.onConection = (sinCambios == true) ? "3" : "1";
                    }
                    else
                    {
                        viewModelBase.onConection = (sinCambios == true) ? "4" : "2";
                    }
                }
                catch (Exception ex)
                {
                    // Errors are swallowed so that one failed check does not end the loop; the
                    // previous onConection value stays until a later pass succeeds.
                    ex.Message.ToString();
                }
                System.Threading.Thread.Sleep(1000);

            }
        }
        /// <summary>
        /// ShowDialog blocks until the submenu closes, and this window stays hidden meanwhile.
        /// </summary>
        private void btnSeguimiento_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            submenu_dx_atencion o = new submenu_dx_atencion();
            o.ShowDialog();
        }

        /// <summary>
        /// Metodo para salir de la aplicacion 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
            // Reset first because operador is appended to; without it, text from an earlier
            // message would be added in front of this one.
            MensajePersonalizado.reset();
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.titulo = "Salir de DORTANOR Escolares";
            msj.operador.Append("Has seleccionado salir de DORTANOR Escolares. Si estás registrando la información de algún escolar, o bien estás llevando a cabo alguna valoración, y no has guardado la información, dicha información se perderá y no podrás recuperarla. ¿Deseas continuar?");
            msj.perfil = "Unidad de salud";
            MessageBoxDortanorSalir w5 = new MessageBoxDortanorSalir();
            w5.ShowDialog();
            // aceptar is read from the singleton after the modal dialog has closed, so it reflects
            // the user's choice in that dialog.
            if (msj.aceptar)
            {
                // Clears the logged-in unit data along with the message before the menu hides.
                UnidadSalud.reset();
                MensajePersonalizado.reset();
                this.Hide();
            }
        }

        /// <summary>
        /// Metodo para redirigir a los reportes de la unidad de salud
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportes_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
            reporte_lista_nominal_um o = new Reportes.reporte_lista_nominal_um();
            o.ShowDialog();
        }




        /// <summary>
        /// Metodo que ejecuta la barra de avance
        /// </summary>
        private void DoLongRunningProcess()
        {
            DisableBeginButton();
            int currentValue = 0;
            while (!IsCanceled)
            {
                UpdateProgressBar(currentValue);
                currentValue++;
                if (currentValue == 100)
                    currentValue = 0;
                System.Threading.Thread.Sleep(50);

            }
            IsCanceled = false;
            EnableBeginButton();
            HideProgressBar();
        }

        /// <summary>
        /// Metodo para actualizar el dialogo de sincronizacion
        /// </summary>
        /// <param name="value"></param>
        private void UpdateProgressBar(double value)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                            (Action)((Action)(() =>
                                            {
                                                pbSincronizar.SetValue(ProgressBar.ValueProperty, value);
                                            })));
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                            (Action)((Action)(() =>
                                            {
                                                // The label follows the sync stage in s.avance: 0
                                                // shows catalog update, 80 shows sending, and above
                                                // 80 shows download. Values from 1 to 79 leave the
                                                // last text in place.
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
                                            })));
        }

        /// <summary>
        /// Metodo para habilitar los botones cuando termina la sincronizacion
        /// </summary>
        private void EnableBeginButton()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                       (Action)((Action)delegate { ;
                                        btnSeguimiento.IsEnabled = true;
                                        btnEntregaResultados.IsEnabled = true;
                                        btnReportes.IsEnabled = true;
                                        btnSincronizar.IsEnabled = true;
                                        btnGeneraRespaldo.IsEnabled = true;
                                        btnSalir.IsEnabled = true;
                                       }));
        }

        /// <summary>
        /// Metodo para ocultar la barra de avance
        /// </summary>
        private void HideProgressBar()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                       (Action)((Action)delegate
                                       {
                                           pbSincronizar.SetValue(ProgressBar.VisibilityProperty, Visibility.Collapsed);
                                           lbl_progressBar.SetValue(Label.VisibilityProperty, Visibility.Collapsed);
                                       }));
        }

        /// <summary>
        /// Metodo que deshabilita los botones cuando inicia la sincronizacion
        /// </summary>
        private void DisableBeginButton()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                       (Action)((Action)delegate
                                       {
                                           btnSeguimiento.IsEnabled = false;
                                           btnEntregaResultados.IsEnabled = false;
                                           btnReportes.IsEnabled = false;
                                           btnSincronizar.IsEnabled = false;
                                           btnGeneraRespaldo.IsEnabled = false;
                                           btnSalir.IsEnabled = false;

                                       }));
        }

        /// <summary>
        /// Metodo para sincronizar la informacion entre la base de datos en la nube y local
        /// </summary>
        private void Sincronizar()
        {
            s.fecSincronizacion = DateTime.Now;
            SyncService _SyncService = new SyncService();
            _SyncService.ProcesosSync();
            mensaje.Clear();

            if (!new bsnSincronizar().informacionPendientePorSubirUM())
            {
                mensaje.Append("Se realizó exitosamente el proceso de sincronización, con el siguiente resultado: \n");
                mensaje.Append("\n - Se subió información de ").Append(s.valoracionEnviadosSeguimiento.ToString()).Append(" valoraciones realizadas en la unidad de salud.");
                mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaValoracionSeguimiento.ToString()).Append(" valoraciones.");
            }
            else
            {
                mensaje.Append("El proceso de sincronización terminó, pero aún queda información pendiente por subir, con el siguiente resultado: \n");
                mensaje.Append("\n - Se subió información de ").Append(s.valoracionEnviadosSeguimiento.ToString()).Append(" valoraciones realizadas en la unidad de salud.");
                mensaje.Append("\n - Se realizó la descarga de información de ").Append(s.descargaValoracionSeguimiento.ToString()).Append(" valoraciones.");
                mensaje.Append("\n - Por favor vuelve a sincronizar.");
            }
            // Set before the result box so the label shows the download stage while the box is
            // open.
            s.avance = 100;
            
            // MessageBox.Show blocks this sync thread until the user clicks OK, so the progress
            // animation keeps running until then, because IsCanceled is set only afterward.
            MessageBoxResult result = MessageBox.Show(mensaje.ToString(), "Resultado de la sincronización DORTANOR Escolares", MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, MessageBoxOptions.None);
            // Zeroes every counter before the singleton is reset and fetched again, so the next
            // run starts from clean totals.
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
            s.valoracionEnviadosSeguimiento = 0;
            s.valoracionTotalSeguimiento = 0;
            s.descargaValoracionSeguimiento = 0;
            Sincronizacion.reset();
            s = Sincronizacion.objSincronizacion();
            // Set last, after the reset, so the animation loop ends and restores the buttons only
            // once all sync state has been cleared.
            IsCanceled = true;
        }

        private void btnSincronizar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            // The connectivity check runs synchronously on the UI thread before anything starts.
            if (verificarConexionInternet())
            {
                // Buttons are disabled immediately rather than through the Dispatcher, so a second
                // click cannot start another sync before the posted disable runs.
                btnSeguimiento.IsEnabled = false;
                btnEntregaResultados.IsEnabled = false;
                btnReportes.IsEnabled = false;
                btnSincronizar.IsEnabled = false;
                btnGeneraRespaldo.IsEnabled = false;
                btnSalir.IsEnabled = false;
                pbSincronizar.Visibility = Visibility.Visible;
                lbl_progressBar.Visibility = Visibility.Visible;

                // Two threads are started: the first animates until the second, Sincronizar, sets
                // IsCanceled.
                System.Action a = () => this.DoLongRunningProcess();
                System.Threading.Thread InitThread = new System.Threading.Thread(new System.Threading.ThreadStart(a));
                InitThread.Start();
                System.Threading.Thread InitThread2 = new System.Threading.Thread(new System.Threading.ThreadStart(Sincronizar));
                InitThread2.Start();
            }
            else
            {
                // The singleton was reset at the start of the handler, so this message starts
                // empty.
                MensajePersonalizado msj = MensajePersonalizado.getInstance();
                msj.titulo = "Sin conexión de Internet";
                msj.operador.Append("No puede llevarse a cabo la sincronización porque tu computadora no cuenta con conexión a internet. ");
                msj.operador.Append("Por favor conéctate a una red, ya sea desde tu computadora con la Banda Ancha (entregada sin costo por Fundación Ejemplo), o si no existe buena señal de internet en tu unidad de salud, deberás hacerlo desde otra computadora.");
                msj.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizadoLargo();
            }

        }
        /// <summary>
        /// Metodo para el mensaje personalizado en los mensajes flotantes
        /// </summary>
        private void mostrarMessageBoxPersonalizadoLargo()
        {
            MessageBoxDortanor w5 = new MessageBoxDortanor();
            w5.ShowDialog();
        }

        /// <summary>
        /// Metodo para verificar si hay conexion en internet
        /// </summary>
        /// <returns>boleano indicando si hay conexion</returns>
        public static bool verificarConexionInternet()
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = client.OpenRead(variablesGlobales.urlVerificaConexion))
                {
                    return true;
                }
            }
            catch (Exception e) { e.Message.ToString(); return false; }
        }

        /// <summary>
        /// Metodo para redirigir a generar el respaldo de la bd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGeneraRespaldo_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            try
            {
                GeneraRespaldo respaldo1 = GeneraRespaldo.getInstance();
                // Result 0 means success and 1 means a backup already exists at the chosen
                // location; any other value shows no message.
                int resultado = respaldo1.generaRespaldoBD();
                switch (resultado)
                {
                    case 0:
                        MensajePersonalizado msj = MensajePersonalizado.getInstance();
                        msj.titulo = "Respaldo exitoso de la base datos de DORTANOR Escolares";
                        msj.operador.Append("Se ha generado exitosamente el respaldo de la base de datos.");
                        msj.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        break;
                    case 1:
                        MensajePersonalizado msj2 = MensajePersonalizado.getInstance();
                        msj2.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                        msj2.operador.Append("Ya existe un respaldo de la base de datos DORTANOR Escolares en la carpeta o ruta seleccionada. Por favor elige otra carpeta o ruta.");
                        msj2.perfil = "Unidad de salud";
                        mostrarMessageBoxPersonalizado();
                        break;
                }
            }
            catch (Exception e1)
            {
                // Reset again because a partly filled message may already be in the singleton when
                // the exception is raised.
                MensajePersonalizado.reset();
                MensajePersonalizado msj3 = MensajePersonalizado.getInstance();
                msj3.titulo = "Respaldo no generado de la base de datos de DORTANOR Escolares";
                msj3.operador.Append("No se pudo generar el respaldo de la base de datos. ").Append(e1.Message);
                msj3.perfil = "Unidad de salud";
                mostrarMessageBoxPersonalizado();
            }
        }
        /// <summary>
        /// Metodo para el mensaje personalizado corto
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            // The short dialog reads its title and text from the MensajePersonalizado singleton,
            // so callers fill it before calling this.
            MessageBoxDortanorCorto w5 = new MessageBoxDortanorCorto();
            w5.ShowDialog();

        }

        /// <summary>
        /// Metodo para redirigir a entregar resultados 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEntregaResultados_Click(object sender, RoutedEventArgs e)
        {
            // Same hide-then-modal pattern as the other navigation buttons.
            this.Hide();
            entrega_resultados_um o = new entrega_resultados_um();
            o.ShowDialog();
        }
    }

}
