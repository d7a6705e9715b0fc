/*
 * Lets the user deactivate members of the current school's brigades. On load it fills the brigade
 * combo from the Escuela singleton's school. Picking a brigade rebuilds the grid of active
 * members, each with the deactivation-reason placeholder. The deactivate button needs a reason
 * chosen, calls bsnUsuario.bajaBrigadista and reloads the grid. A second routine syncs a member's
 * role (Capturista or Brigadista otro) with the stored role record, emailing credentials where it
 * applies. All dialogs use the MensajePersonalizado singleton: reset it, fill title, profile and
 * text, show a modal window, and for confirmations read aceptar.
 */
using System;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Security.Cryptography;
using System.Windows.Interop;
using System.Windows.Forms;
using Newtonsoft.Json;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Data;
using System.Collections.Generic;
using globalAlta;
using System.Runtime.InteropServices;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para baja_capturistas.xaml
    /// </summary>
    public partial class baja_capturistas : System.Windows.Window
    {
        /// <summary>
        /// Shared school/session singleton; it supplies the user name, school name and cveEscuela
        /// used by every query here.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        /// <summary>
        /// System command ID of Close in the window's system menu; passed to DeleteMenu with flags
        /// 0 (MF_BYCOMMAND), so it is matched as a command ID, not a position.
        /// </summary>
        private const UInt32 SC_CLOSE = 0xF060; //Closes the window
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        [DllImport("user32.dll")]
        private static extern bool DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);





        public baja_capturistas()
        {
            InitializeComponent();
            // Set in the constructor, so the user label is filled before the window is shown.
            lblExperto.Content = esc.nombreUsuario;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The combo's ItemsSource is set before anything is picked, so no member list is
            // loaded at this point.
            cargarListadoBrigadas();

            // The HWND exists by the Loaded event, so the helper returns a usable handle here.
            var helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            // Removing SC_CLOSE disables the title-bar close button and Alt+F4. The user must
            // leave through the confirmed Cancel or Back buttons.
            DeleteMenu(hMenu, SC_CLOSE, 0x0);

            lblEscuelaCS.Content = esc.nombreEscuela;
        }



        private void cargarListadoBrigadas()
        {
            DataTable dt;
            // Brigades are fetched for the session's school. The combo both shows and returns the
            // cveBrigada column, so SelectedValue is the brigade key later passed to the member
            // query.
            dt = new bsnBrigadista().obtenerListadoBrigadaxEscuela(esc, string.Empty);
            cmbBrigada.ItemsSource = dt.DefaultView;
            cmbBrigada.DisplayMemberPath = "cveBrigada";
            cmbBrigada.SelectedValuePath = "cveBrigada";
        }

        private void cmbBrigada_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Also fires when the selection is changed in code, such as by limpiarPantalla. The
            // grid is then rebuilt for whatever value the combo holds.
            obtenerListaBrigadistasActivosParaBaja();

        }

        private void obtenerListaBrigadistasActivosParaBaja()
        {

            // A fresh list on each call; if no brigade is selected or the query returns no rows,
            // the grid is bound to this empty list.
            List<Brigadista> lstOperadores = new List<Brigadista>();
            if (cmbBrigada.SelectedValue != null)
            {
                string cveBrigada = cmbBrigada.SelectedValue.ToString();
                DataTable dt;
                dt = new bsnBrigadista().buscarBrigadistaActivosParaBaja(cveBrigada, esc.cveEscuela);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Visibility is only set to Visible here; on an empty result it keeps whatever
                    // state it had before.
                    dgData.Visibility = System.Windows.Visibility.Visible;
                    foreach (DataRow dr in dt.Rows)
                    {
                        lstOperadores.Add(new Brigadista() {
                            cveOperador = dr["cveOperador"].ToString(),
                            cveEscuela = dr["cveEscuela"].ToString(),
                            nombre = dr["nombre"].ToString(),
                            aPaterno = dr["apaterno"].ToString(),
                            aMaterno = dr["amaterno"].ToString(),
                            email = dr["email"].ToString(),
                            Status = obtieneRol(dr["rol"].ToString()),
                            usuario = dr["usuario"].ToString(),
                            contrasena = dr["contrasena"].ToString(),
                            motivo_baja = "Seleccione un motivo de baja..."
                        });
                    }

                }
            }

            dgData.ItemsSource = lstOperadores;
        }


        private string obtieneRol(string v)
        {
            // Any key other than capturista or otro keeps this placeholder. int.Parse throws if
            // the rol text is not an integer.
            string tipoBrigadista = "Seleccione Rol...";
            int cveRol = int.Parse(v);
            if (cveRol == (int)tBrigadista.capturista)
            {
                tipoBrigadista = "Capturista";
            }
            else if (cveRol == (int)tBrigadista.otro)
            {
                tipoBrigadista = "Brigadista otro";
            }
            return tipoBrigadista;
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e) {


            // The message singleton is reset before it is filled; operador is appended to, not
            // assigned.
            MensajePersonalizado.reset();
            MensajePersonalizado msgq = MensajePersonalizado.getInstance();
            msgq.titulo = "Limpiar Pantalla";
            msgq.operador.Append("Has dado clic en limpiar. Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la baja de los brigadistas.");
            msgq.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorAccionesCorto objMensajeq = new MessageBoxDortanorAccionesCorto();
            objMensajeq.ShowDialog();
            // aceptar is read from the singleton after the modal dialog closes; if it is false the
            // screen is left unchanged.
            if (msgq.aceptar) {
                limpiarPantalla();
            }


        }

        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones ventana = new MessageBoxDortanorAcciones();
            ventana.ShowDialog();
        }

        private void limpiarPantalla() {
        // Setting SelectedValue raises SelectionChanged, which reloads the grid from whatever
        // value the combo then holds. The next line then unbinds the grid.
        cmbBrigada.SelectedValue = -1;
        dgData.ItemsSource = null;

        }

        private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado.reset();
            MensajePersonalizado msgq = MensajePersonalizado.getInstance();
            msgq.titulo = "Cerrar Pantalla";
            msgq.operador.Append("Has dado clic en Cerrar. Si deseas continuar con el cierre de la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la baja de los brigadistas.");
            msgq.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorAccionesCorto objMensajeq = new MessageBoxDortanorAccionesCorto();
            objMensajeq.ShowDialog();
            if (msgq.aceptar)
            {
                // The window is hidden, not closed, while the menu runs modally; control returns
                // here only after the menu window closes.
                this.Hide();

                menu_jurisdiccion objInicio = new menu_jurisdiccion();
                objInicio.ShowDialog();
            }
        }

        private void anteriorPagina()
        {

            this.Close();

        }

        /// <summary>
        /// Same confirm-then-open-menu flow as the Cancel button, with different dialog text.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {

            MensajePersonalizado.reset();
            MensajePersonalizado msgq = MensajePersonalizado.getInstance();
            msgq.titulo = "Regresar a la pantalla previa";
            msgq.operador.Append("Has elegido regresar a la pantalla “Menú principal”. ¿Deseas continuar?");
            msgq.perfil = "Para el Coordinador de Brigada";
            MessageBoxDortanorAccionesCorto objMensajeq = new MessageBoxDortanorAccionesCorto();
            objMensajeq.ShowDialog();
            if (msgq.aceptar)
            {
                this.Hide();

                menu_jurisdiccion objInicio = new menu_jurisdiccion();
                objInicio.ShowDialog();
            }
        }



        private void procesar_rol_usuario()
        {
            MensajePersonalizado.reset();

            dgData.Visibility = System.Windows.Visibility.Visible;

            String usr = String.Empty;

            String currentValue;



            Brigadista obtrg = (Brigadista)dgData.SelectedItem;
            // Status holds role text from obtieneRol, possibly edited in the grid. Only the two
            // known role names lead to any change; the placeholder skips straight to the reload.
            currentValue = obtrg.Status;
            if (currentValue == "Capturista" || currentValue == "Brigadista otro")
            {
                if (new bsnBrigadista().existeBrigadistaEnRol(obtrg))
                {
                    // The stored role key is compared with the role chosen in the grid. The email
                    // is updated first, whichever branch follows.
                    int cveRol = new bsnBrigadista().obtenerRolBrigadista(obtrg);
                    obtrg.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    new bsnBrigadista().actualizarCorreoElectronicoBrigadista(obtrg); // se agrega la actualizaciòn del correo_electrónico de la tabla operador
                    if (cveRol == (int)tBrigadista.capturista)
                    { // rol capturista 5
                        if (currentValue == "Brigadista otro")
                        {
                            // Stored capturista, chosen otro: the role is switched to otro and the
                            // capturista access is deactivated, so the member loses login access.
                            new bsnBrigadista().actualizarRolBrigadista(obtrg, (int)tBrigadista.otro);
                            new bsnBrigadista().bajaBrigadistaRolCapturista(obtrg);
                            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                            MsjPrs.titulo = "Baja del brigadista";
                            MsjPrs.perfil = "Para el Coordinador de Brigada";
                            MsjPrs.operador.Append("El acceso del brigadista " + obtrg.aPaterno+" "+obtrg.aMaterno +" "+ obtrg.nombre+ " se ha dado de baja.");
                            mostrarMessageBoxPersonalizado();
                        }
                        else
                        {
                            Brigadista_Roles rolBrigadista=new Brigadista_Roles();
                            rolBrigadista.usuario = obtrg.usuario;
                            rolBrigadista.contrasena = obtrg.contrasena;
                            // Stored and chosen role are both capturista: nothing is written, and
                            // the stored username and password from the grid row are emailed
                            // again.
                            new bsnUsuario().enviarCorreo(obtrg, rolBrigadista);
                            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                            MsjPrs.titulo = "Datos del brigadista enviado por Email";
                            MsjPrs.perfil = "Para el Coordinador de Brigada";
                            MsjPrs.operador.Append("Los datos de acceso han sido enviado al correo electrónico " + obtrg.email);
                            mostrarMessageBoxPersonalizado();
                        }
                    }
                    else if (cveRol == (int)tBrigadista.otro)
                    { // rol otro 6
                        if (currentValue == "Capturista")
                        {
                            // Stored otro, chosen Capturista: the role becomes capturista and the
                            // existing credentials from the grid row are emailed.
                            new bsnBrigadista().actualizarRolBrigadista(obtrg, (int)tBrigadista.capturista);
                            Brigadista_Roles rolBrigadista = new Brigadista_Roles();
                            rolBrigadista.usuario = obtrg.usuario;
                            rolBrigadista.contrasena = obtrg.contrasena;
                            new bsnUsuario().enviarCorreo(obtrg, rolBrigadista);
                            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                            MsjPrs.titulo = "Datos del brigadista enviado por Email";
                            MsjPrs.perfil = "Para el Coordinador de Brigada";
                            MsjPrs.operador.Append("Los datos de acceso han sido enviado al correo electrónico " + obtrg.email);
                            mostrarMessageBoxPersonalizado();
                        }
                        else
                        {
                            // Stored and chosen role are both otro: no role write happens here,
                            // only the notice is shown.
                            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                            MsjPrs.titulo = "Baja del brigadista";
                            MsjPrs.perfil = "Para el Coordinador de Brigada";
                            MsjPrs.operador.Append("El acceso del brigadista " + obtrg.aPaterno + " " + obtrg.aMaterno + " " + obtrg.nombre + " se ha dado de baja.");
                            mostrarMessageBoxPersonalizado();
                        }
                    }
                }
                else
                {
                    Brigadista_Roles usuarios = new Brigadista_Roles();
                    // With no role record, a username and password are generated. The -1 values
                    // act as "not set" markers for profession, intern flag and deactivation
                    // reason.
                    usuarios.usuario = new bsnUsuario().generaNombreDeUsuario(obtrg);
                    usuarios.contrasena = new bsnUsuario().generaContraseña();
                    usuarios.cveProfesion = -1;
                    usuarios.pasante = -1;
                    // The grid text is turned back into the role key, so a Capturista row is
                    // stored with the capturista key.
                    usuarios.cveRol = obtenerCvePerfil(currentValue);
                    usuarios.cveMotivoBaja = -1;
                    usuarios.observaciones = string.Empty;
                    usuarios.cveEstatusSync = 1;
                    usuarios.fecCaptura = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    usuarios.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    // The user record is keyed by the operator's key, which links the new
                    // credentials to this member.
                    usuarios.cveUsuario = obtrg.cveOperador;
                    usuarios.clues = string.Empty;
                    if (new bsnUsuario().insertaUsuario(usuarios))
                    {
                        // Only a new Capturista gets credentials by email. A new Brigadista otro
                        // is inserted silently, and a failed insert shows nothing.
                        if (currentValue == "Capturista")
                        {
                            new bsnUsuario().enviarCorreo(obtrg, usuarios);
                            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                            MsjPrs.titulo = "Datos del brigadista enviado por Email";
                            MsjPrs.perfil = "Para el Coordinador de Brigada";
                            MsjPrs.operador.Append("Los datos de acceso han sido enviado al correo electrónico " + obtrg.email);
                            mostrarMessageBoxPersonalizado();
                        }
                    }
                }
            }
            // The grid is reloaded from the database, so members whose role or status changed drop
            // out or show their new values.
            limpiarDatosPantalla();
        }

        private void email_LostFocus(object sender, RoutedEventArgs e)
        {
            // Moves focus from the email editor to the Clear button. Focus leaves the edited field
            // without running the Clear action, which needs a click.
            btnLimpiar.Focus();
        }

        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto ventana = new MessageBoxDortanorCorto();
            ventana.ShowDialog();
        }

        private void limpiarDatosPantalla()
        {

            // Forces the grid visible before reloading, since the reload itself only sets Visible
            // when rows come back.
            dgData.Visibility = System.Windows.Visibility.Visible;
            obtenerListaBrigadistasActivosParaBaja();
        }






        private int obtenerCvePerfil(string perfil)
        {
            // Inverse of obtieneRol: "Capturista" and "Brigadista otro" map to their keys, and any
            // other text, including the role placeholder, gives -1.
            int cveRol = -1;
            if (perfil == "Capturista")
            {
                cveRol = (int)tBrigadista.capturista;
            }
            else if (perfil == "Brigadista otro")
            {
                cveRol = (int)tBrigadista.otro;
            }

            return cveRol;
        }

        private void btn_baja_brigadista_Click(object sender, RoutedEventArgs e)
        {
            // Focus is moved off the grid before the selected row is read.
            btnLimpiar.Focus();
            procesar_baja_brigadista();
        }

        private void procesar_baja_brigadista()
        {
            MensajePersonalizado.reset();

            dgData.Visibility = System.Windows.Visibility.Visible;

            // The selected grid item is the same Brigadista object built in
            // obtenerListaBrigadistasActivosParaBaja, so reason edits made in the grid are visible
            // here.
            Brigadista objBrig = (Brigadista)dgData.SelectedItem;

            // Formatting the time and parsing it back drops the sub-second part.
            objBrig.fecActualizacion = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);

            // Trim makes the check ignore leading and trailing spaces. Any other reason text, even
            // text not from a list, passes.
            if (objBrig.motivo_baja.Trim()=="Seleccione un motivo de baja...")
            {
                MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
                MsjPrs.titulo = "Motivo de baja requerido";
                MsjPrs.perfil = "Para el Coordinador de Brigada";
                MsjPrs.operador.Append("Debe seleccionar el motivo de baja.");
                mostrarMessageBoxPersonalizado();
                return;
            }
            else {
            
            // The result is not shown. The confirmation below is displayed whatever the
            // business layer reports.
            bool mensaje = new bsnUsuario().bajaBrigadista(objBrig);

            MensajePersonalizado MsjPrs = MensajePersonalizado.getInstance();
            MsjPrs.titulo = "Baja usuario brigadista";
            MsjPrs.perfil = "Para el Coordinador de Brigada";
            MsjPrs.operador.Append("Se ha dado de baja el usuario del brigadista DORTANOR");
            mostrarMessageBoxPersonalizado();

            // The reload after deactivation lets the member drop out of the active-members list if
            // the business layer changed their status.
            limpiarDatosPantalla();
            
            }
        }
    }

}
