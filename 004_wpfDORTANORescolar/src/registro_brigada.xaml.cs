/*
 * Lists the brigades of the current school in a grid and, when one is picked, shows its members in
 * a list box, marking those for whom folioPendientePorValidar returns true. The school comes from
 * the Escuela instance, and the picked brigade's key and description are copied into the Brigada
 * object held in b. The generate and edit buttons set b.tipoMovimiento before opening
 * registro_brigadista. Back, Close and Clear first fill the MensajePersonalizado instance, show a
 * modal dialog and then act only if its aceptar flag is true. Both navigation paths hide this
 * window and open the next one modally rather than closing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code.util;
using System.Runtime.InteropServices;

namespace wpf_DORTANOR_escolar {
    /// <summary>
    /// Interaction logic for registro_brigada.xaml
    /// </summary>
    public partial class registro_brigada : Window{
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// System-menu command id for Close, passed to DeleteMenu with flags 0, which means the
        /// position is read as a command id rather than an index.
        /// </summary>
        const uint SC_CLOSE = 0xF060;

        Escuela esc = Escuela.getInstance();
        Brigada b = Brigada.getInstance();
        /// <summary>
        /// The list button starts disabled because Window_Loaded already fills the grid;
        /// limpiarPantalla is what enables it again.
        /// </summary>
        public registro_brigada() {
            InitializeComponent();
            
            btn_mostrar_listado.IsEnabled = false;
            
            lblExperto.Content = esc.nombreUsuario;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // The system menu's Close item is removed, so the window is meant to be left through
            // its own buttons, which ask for confirmation first.
            cargarListadoBrigadas();
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            DeleteMenu(hMenu, SC_CLOSE, 0);

           

            lblEscuelaCS.Content = esc.nombreEscuela;

            aprende_1.Visibility = Visibility.Hidden;
            aprende_2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// An empty string is passed as the second filter argument. A null or empty table binds an
        /// empty list, which clears the grid. int.Parse throws on a numBrigadistas value that is
        /// not an integer, and nothing here catches it.
        /// </summary>
        private void cargarListadoBrigadas() {

            List<Brigada> bList = new List<Brigada>();
            DataTable dt = new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, String.Empty);

            if (dt != null && dt.Rows.Count > 0) {
                foreach (DataRow dr in dt.Rows) {
                    bList.Add(new Brigada {
                        cveBrigada = dr["cveBrigada"].ToString(),
                        desc_brigada = dr["nombre_brigada"].ToString(),
                        numBrigadistas = int.Parse(dr["numBrigadistas"].ToString())
                    
                    });
                    
                }
            }
            dgBrigada.ItemsSource = bList;

        }

        /// <summary>
        /// The confirmation flow starts with reset, so text appended by an earlier message is not
        /// carried over into this one.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();

            mp.titulo = "Regresar a la pantalla previa";
            mp.operador.Append("Has elegido regresar a la pantalla “Menú principal”. Si das clic en “Aceptar”, se perderá toda la información registrada hasta ahora, y no podrás recuperarla. ¿Deseas continuar?");
            mp.perfil = "Para el Coordinador de Brigada";

            mostrarMessageBoxPersonalizadoAcciones();

            // aceptar is read only after ShowDialog has returned, so the value the modal dialog
            // leaves there decides whether to navigate.
            if (mp.aceptar) {
                paginaAnterior();
            }
                      
        }

        private void mostrarMessageBoxPersonalizadoAcciones() {
            MessageBoxDortanorAccionesCorto mbc = new MessageBoxDortanorAccionesCorto();
            mbc.ShowDialog();
        }

        private void dgBrigada_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try{
                // ItemsSource is cleared before Items.Clear because WPF allows direct changes to
                // Items only when no ItemsSource is bound.
                lb_brigadistas.ItemsSource = null;
                DataGrid dg = sender as DataGrid;
                // When the selection is cleared, for example after the grid is emptied, bs is
                // null. The exception from reading it lands in the catch below and is ignored.
                Brigada bs = (Brigada)dg.SelectedValue;
                
                    if (!string.IsNullOrEmpty(bs.cveBrigada)) {
                        //mostramos la brigada seleccionada.
                        b.cveBrigada = bs.cveBrigada;
                        b.desc_brigada = bs.desc_brigada;
                        lb_brigadistas.Items.Clear();

                        // The lookup receives the selected grid row itself, not the shared b
                        // object.
                        bsnBrigadista bnsB = new bsnBrigadista();
                        DataTable dt = bnsB.obtieneBrigadistas_por_brigada_escuela(bs);
                        inserta_brigadistas_en_lista(dt);
                    }
                
            }
            catch (Exception ex) {
                ex.Message.ToString();
            }
                
        }

        /// <summary>
        /// Each row costs one extra folioPendientePorValidar call. For example, with 3 members of
        /// whom 1 is pending, the counter ends at 1, both aprende hints become visible, and that
        /// member's entry has IsOccupied set to true.
        /// </summary>
        private void inserta_brigadistas_en_lista(DataTable dt) {
            int siBrigadistaPendiente = 0;
            List<ListBoxPintados> lista_consulta = new List<ListBoxPintados>();
            if (dt != null && dt.Rows.Count > 0) {
                foreach (DataRow dr in dt.Rows) {
                    String cve_operador = dr["cveOperador"].ToString();
                    // Builds the display name as first name, paternal surname and maternal
                    // surname, separated by single spaces.
                    String cadena_nombre_operador = dr["nombre"] + " "
                                                                                                    + dr["apaterno"].ToString() + " "
                                                                                                    + dr["aMaterno"].ToString();

                    bool brigadistaVal = new bsnBrigadista().folioPendientePorValidar(cve_operador);

                    if (brigadistaVal) {
                        siBrigadistaPendiente++;
                    }

                    lista_consulta.Add(

                        new ListBoxPintados {
                            IsOccupied = brigadistaVal, // el operador que ya cuya información se cargo.
                            nombre = cadena_nombre_operador
                        }

                        );
                }
            }

            if (siBrigadistaPendiente > 0) {
                aprende_1.Visibility = System.Windows.Visibility.Visible;
                aprende_2.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                aprende_1.Visibility = System.Windows.Visibility.Hidden;
                aprende_2.Visibility = System.Windows.Visibility.Hidden;
            }


            this.lb_brigadistas.ItemsSource = lista_consulta;
        }


        /// <summary>
        /// Uses the longer MessageBoxDortanorAcciones dialog, while the Back button uses the short
        /// variant.
        /// </summary>
        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();

            mp.titulo = "Cerrar Pantalla";
            mp.operador.Append("Has dado clic en Cerrar, por lo que la pantalla en la que estabas trabajando se borrará, y se perderá la información capturada. \n\n"
                + "Si deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de brigadas.");
            mp.perfil = "Para el Coordinador de Brigada";




            mostrarMessageBoxPersonalizado();

            if (mp.aceptar) {

                paginaAnterior();
            }
        }

        private void mostrarMessageBoxPersonalizado() {
            MessageBoxDortanorAcciones mba = new MessageBoxDortanorAcciones();
            mba.ShowDialog();
        }

        /// <summary>
        /// The current window is only hidden, and ShowDialog blocks here until the menu window
        /// closes.
        /// </summary>
        private void paginaAnterior() {                    

            this.Hide();
            menu_jurisdiccion m = new menu_jurisdiccion();
            m.ShowDialog();

        }

        private void btnLimpiarConsulta_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            MensajePersonalizado mp = MensajePersonalizado.getInstance();

            mp.titulo = "Limpiar Pantalla";
            mp.operador.Append("Has dado clic en “Limpiar”, por lo que se borrarán los datos de la pantalla que estabas registrando. \n\n"
                + " Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la consulta de las brigadas.");
            mp.perfil = "Para el Coordinador de Brigada";

            mostrarMessageBoxPersonalizado();

            if (mp.aceptar) {
                limpiarPantalla();
            }
        }

        /// <summary>
        /// After clearing, b is fetched again from Brigada.getInstance, because reset may hand back
        /// a different object. The edit button checks cveBrigada on whatever b now holds.
        /// </summary>
        private void limpiarPantalla() {
            btn_mostrar_listado.IsEnabled = true;

            dgBrigada.ItemsSource = null;

            this.lb_brigadistas.Items.Clear();

            Brigada.reset();
            b = Brigada.getInstance();
            
        }

        /// <summary>
        /// An edit is allowed only when a grid selection has already copied a key into b. Otherwise
        /// a short dialog asks the user to pick a brigade.
        /// </summary>
        private void btnEditar_brigada_Click(object sender, RoutedEventArgs e) {
            MensajePersonalizado.reset();
            //verficar si la brigada esta seleccionada
            if (!(string.IsNullOrEmpty(b.cveBrigada))) {

                    // tipoMovimiento uses 2 for edit and 1 for generate, and is set on b before
                    // the next window opens.
                    b.tipoMovimiento = 2; //editar

                    siguiente_pagina();                   

            }
            else {

                MensajePersonalizado mes = MensajePersonalizado.getInstance();
                mes.titulo = "Selección inválida de una brigada";
                mes.operador.Append("Es necesario que selecciones una brigada de la lista, haciendo clic en la clave de la brigada.");
                mes.perfil = "Para el Coordinador de Brigada";

                 MessageBoxDortanorCorto m = new MessageBoxDortanorCorto();
                        m.ShowDialog();
            }
        }

        private void siguiente_pagina() {

            this.Hide();
            registro_brigadista rb = new registro_brigadista();
            rb.ShowDialog();
        }

        /// <summary>
        /// Generate does not check for a selection, so any key left in b from an earlier click
        /// stays in place.
        /// </summary>
        private void btn_generar_brigada_Click(object sender, RoutedEventArgs e) {
            b.tipoMovimiento = 1; //generar

            siguiente_pagina();
        }

        /// <summary>
        /// Reloads the grid from the data source, so brigades are shown again after the screen has
        /// been cleared.
        /// </summary>
        private void btn_mostrar_listado_Click(object sender, RoutedEventArgs e) {
            cargarListadoBrigadas();
        }

        
    }
}
