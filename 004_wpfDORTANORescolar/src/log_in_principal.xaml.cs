/*
 * Main window of the school application. Three role buttons each open the same modal login dialog,
 * the exit button asks for confirmation before ending the process, and the restore button rebuilds
 * the database and reports the result. On load the window removes the Close item from its system
 * menu. Another button recomputes a SHA-256 key for each record returned by the business layer and
 * saves it by CURP. Each custom dialog takes its text from MensajePersonalizado, which is reset
 * and filled before the dialog opens, and the answer is read back after it closes.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for log_in_principal.xaml
    /// </summary>
    public partial class log_in_principal : Window
    {
        Escuela esc = Escuela.getInstance();

        public log_in_principal()
        {
            InitializeComponent();
        }

        
        private void btnJurisdiccion_Click(object sender, RoutedEventArgs e)
        {
            log_in log = new log_in();
            // ShowDialog blocks until the login dialog closes, and its result is not read here.
            log.ShowDialog();
        }

        private void btnEscuela_Click(object sender, RoutedEventArgs e)
        {
            log_in log = new log_in();
            log.ShowDialog();
        }

        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {

        }

     
        private void btnAceptarrr_Click(object sender, RoutedEventArgs e)
        {
            // Reset comes first because operador is appended to rather than assigned, so the
            // message must start from a fresh state.
            MensajePersonalizado.reset();
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            msj.titulo = "Salir de menú principal de DORTANOR Escolares";
            msj.operador.Append("Has seleccionado salir del menú principal de DORTANOR Escolares.\n\n¿Deseas continuar?");
            msj.perfil = "DORTANOR Escolares";

            MessageBoxDortanorSalir msjBox = new MessageBoxDortanorSalir();
            msjBox.ShowDialog();

            // aceptar is read only after the modal dialog has closed. If the user declines, the
            // window stays open.
            if (msj.aceptar)
            {
                Application.Current.Shutdown();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                System.Environment.Exit(0);
            }
            else {
            }            
        }

        

       
        


        //SE PUSO EL CODIGO PARA QUITAR BOTON ALT + F4
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        /// <summary>
        /// System command id of the Close item. DeleteMenu with flags 0 (MF_BYCOMMAND) finds the
        /// item by this id rather than by its position.
        /// </summary>
        private const uint SC_CLOSE = 0xf060;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists only once the window is created, which is why this runs in
            // Loaded rather than in the constructor.
            WindowInteropHelper interop = new WindowInteropHelper(this); 
            IntPtr menu = GetSystemMenu(interop.Handle, false);
            DeleteMenu(menu, SC_CLOSE, 0); //Aqui se desabilita la opcion de cerrar
        }

        private void btnRestauraBD_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            try
            {
                entGeneraBD conn = entGeneraBD.getInstance();
                // Return codes: 0 is a fresh restore, 1 means a database already exists and needs
                // confirmation, and -1 shows nothing. Any other code is reported as success.
                switch (conn.restauraBDSincronizada())
                {
                    case 0:
                        MensajePersonalizado msjCorto = MensajePersonalizado.getInstance();
                        msjCorto.titulo = "Restauración realizada";
                        msjCorto.operador.Append("¡La restauración se ha realizado exitosamente!");
                        msjCorto.perfil = "Para el operador DORTANOR Escolares";

                        mostrarMessageBoxPersonalizadoCorto();
                        break;

                    case 1:
                        MensajePersonalizado msjRestaurar = MensajePersonalizado.getInstance();
                        msjRestaurar.titulo = "Base de datos DORTANOR Escolares";
                        msjRestaurar.operador.Append("¡Ya existe una base de datos de DORTANOR Escolares!. ¿Desea reemplazarla?");

                        // The answer from the confirmation dialog decides whether to overwrite. A
                        // non-zero result from sobreescribirBD shows no message.
                        mostrarMessageBoxPersonalizadoAcciones();
                        if (msjRestaurar.aceptar)
                        {
                            int res = conn.sobreescribirBD();
                            if (res == 0)
                            {
                                MensajePersonalizado msj = MensajePersonalizado.getInstance();
                                msj.titulo = "Restauración realizada";
                                msj.operador.Append("¡La restauración se ha realizado exitosamente!");
                                mostrarMessageBoxPersonalizadoCorto();
                            }
                        }
                        break;

                    case -1:
                        break;

                    default:
                        MensajePersonalizado msj1 = MensajePersonalizado.getInstance();
                        msj1.titulo = "Restauración realizada";
                        msj1.operador.Append("¡La restauración se ha realizado exitosamente!");
                        mostrarMessageBoxPersonalizadoCorto();
                        break;

                }
            }
            catch (Exception ex)
            {
                // Any exception from the restore or the overwrite ends up here as a standard error
                // box.
                MessageBox.Show(ex.Message, "Restauración no realizada", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto msjCorto = new MessageBoxDortanorCorto();
            msjCorto.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones msjAcciones = new MessageBoxDortanorAcciones();
            msjAcciones.ShowDialog();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Each row needs cveEscuela, nombre, apaterno, curp and fecNacimiento columns. A
            // missing column throws, and nothing here catches it.
            DataTable db = new bsnAcceso().obtenerdatosparallaves();
            foreach (DataRow dr in db.Rows)
	        {
                string cct = dr["cveEscuela"].ToString();
                string nombre = dr["nombre"].ToString();
                string apaterno = dr["apaterno"].ToString();
                string curp = dr["curp"].ToString();
                // A row with an empty or unparsable birth date is skipped and keeps its current key.
                DateTime fechanac;
                if (!DateTime.TryParse(dr["fecNacimiento"].ToString(), out fechanac))
                    continue;
                // The date is turned into text with the current culture's default format, time
                // part included. The same birth date can therefore give a different string, and so
                // a different key, under another culture.
                string cadenaConcatenada = cct + nombre + apaterno + fechanac;

                HashAlgorithm hash = HashAlgorithm.Create("SHA-256");
                byte[] bytes = Encoding.UTF8.GetBytes(cadenaConcatenada); 
                // SHA-256 always gives 32 bytes, which encode to 44 Base64 characters: 30 bytes
                // make 40 characters, and the last 2 bytes make 4 characters ending in one '='.
                byte[] hashBytes = hash.ComputeHash(bytes);

                // Obtener el hash en Base64
                string hashBase64 = Convert.ToBase64String(hashBytes);

                // The key is written against the CURP. If rows share a CURP, the last one
                // processed sets the stored value.
                new bsnAcceso().actualizarNiño(curp, hashBase64);
	        }
        }

        private void btnUnidadSalud_Click(object sender, RoutedEventArgs e)
        {
            // This opens the same login dialog as the jurisdiction and school buttons.
            log_in log = new log_in();
            log.ShowDialog();
        }


    }
}
