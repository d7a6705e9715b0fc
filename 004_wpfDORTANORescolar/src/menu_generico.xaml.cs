/*
 * Runs a simpler menu window that shows the user and school name from the shared Escuela object,
 * removes the window's Close command, and opens registro_niño modally after hiding itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;

using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using wpf_DORTANOR_escolar.App_Code.Business_Sync;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using wpf_DORTANOR_escolar.Reportes;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for menu_generico.xaml
    /// </summary>
    /// 
    public partial class menu_generico : Window
    {

       
        
        /// <summary>
        /// Shared school data; the constructor reads its user and school name into the labels.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        private bool IsCanceled = false;
        
        static int countText = 0;
        

        public menu_generico()
        {
            InitializeComponent();
            lblUnidadMed.Content = esc.nombreUsuario;
            lblValorNombreUnidad.Content = esc.nombreEscuela;
          
        }

        /// <summary>
        /// Command identifier that Window_Loaded removes from the system menu with flags 0, meaning
        /// by command rather than by position.
        /// </summary>
        const uint SC_CLOSE = 0xF060;

        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this);
            var hMenu = GetSystemMenu(hwnd.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }

        /// <summary>
        /// The menu is hidden rather than closed, and ShowDialog blocks until registro_niño closes.
        /// </summary>
        private void btnTutor_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();

            registro_niño window = new registro_niño();
            window.ShowDialog();
        }

      

     

        private void btnSalir_Click(object sender, RoutedEventArgs e)
        {
          
        }
    }
}
