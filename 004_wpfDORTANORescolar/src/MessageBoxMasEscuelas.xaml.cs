/*
 * Lets a user linked to several schools pick one from a combo box and then runs the login checks
 * for that school. The constructor fills the combo from the schools of esc.cveUsuario, and
 * choosing an item drives the whole flow: it stores the school on the shared Escuela object, loads
 * the user's row, and checks jurisdiction, deactivation, password and role in that order. Each
 * failed check fills the MensajePersonalizado instance, shows the short dialog and hides this
 * window. A passing role 5 user goes on to the doctor menu. The accept button records acceptance
 * and closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Conexiones;


namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Lógica de interacción para MessageBoxMasEscuelas.xaml
    /// </summary>
    public partial class MessageBoxMasEscuelas : Window
    {
        private UnidadSalud um = UnidadSalud.getInstance();
        /// <summary>
        /// Shared school and session data that this window reads (cveUsuario, localidad) and writes
        /// once a school is chosen.
        /// </summary>
        private Escuela esc = Escuela.getInstance();
        private MensajePersonalizado msj = MensajePersonalizado.getInstance();

        public MessageBoxMasEscuelas()
        {
            InitializeComponent();

            // The combo is filled only when this table has two or more rows; with one or none it
            // stays empty, so the selection handler never fires.
            DataTable escuelas = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares(esc.cveUsuario);

            if (escuelas.Rows.Count > 1)
            {
                cmbEscuela.ItemsSource = escuelas.DefaultView;
                // Rows show nombreEscuela, and SelectedValue returns the matching cveEscuela that
                // the selection handler stores.
                this.cmbEscuela.DisplayMemberPath = "nombreEscuela";
                this.cmbEscuela.SelectedValuePath = "cveEscuela";
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            MensajePersonalizado msj = MensajePersonalizado.getInstance();
            // Marks the dialog as accepted on the instance from getInstance, so code reading that
            // instance after Close sees aceptar true and cancelar false.
            msj.aceptar = true;
            msj.cancelar = false;
            this.Close();
        }

        private void cmbEscuela_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!String.IsNullOrEmpty(cmbEscuela.SelectedValue.ToString())) {
                // The school key and name must be stored before the user lookup and the
                // jurisdiction check, because those parameterless calls run after it.
                esc.cveEscuela = cmbEscuela.SelectedValue.ToString();
                esc.nombreEscuela = new bsnEscuela().obtenerDatosEscuelaDescripcion(esc.cveEscuela);
                
                // Every later read uses Rows[0], so this table is expected to hold at least one
                // row for the chosen school.
                DataTable usuario = new bsnUsuario().obtenerDatosUsuarioDortanorEscolares();
                if (new bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion()){
                    esc.cveBrigada = usuario.Rows[0]["cveBrigada"].ToString();
                    esc.cveEntidad = int.Parse(usuario.Rows[0]["cveEntidad"].ToString());
                    esc.entidad = usuario.Rows[0]["entidad"].ToString();
                    esc.cveJurisdiccion = int.Parse(usuario.Rows[0]["cveJurisdiccion"].ToString());
                    esc.jurisdiccion = usuario.Rows[0]["jurisdiccion"].ToString();


                        
                     // Any value above zero marks the user as deactivated: the message is shown
                     // and the method returns before the password is checked.
                     int motivobaja = Convert.ToInt32(usuario.Rows[0]["cveMotivoBaja"]);
                     if (motivobaja > 0)
                     {
                            
                         MensajePersonalizado msj2 = MensajePersonalizado.getInstance();
                            msj2.operador.Append("Ha ingresado con un usuario que ya fue dado de baja. Por favor contacte a su director de la Escuela.");
                            msj2.educacion.Append(@"Cada Usuario DORTANOR Escolares tiene una contraseña única, lo que permite proteger la información de los niños(as) valorados.");
                            msj2.titulo = "Usuario dado de baja";
                            msj2.perfil = "Para el Usuario";
                            mostrarMessageBoxPersonalizado();
                            Hide();

                         return;
                     }

                     // The stored password is compared in encoded form: the upper-cased
                     // esc.localidad is converted to Base64, AES-encrypted with
                     // variablesGlobales.claveAES, and the bytes are turned back into a Base64
                     // string.
                     byte[] contrasenaDescencriptada = Crypto.encripta_AES(Crypto.convierteStringtoStringBase64(esc.localidad.ToUpper()), variablesGlobales.claveAES);
                     string cadContrasenaOriginal = Crypto.convierteByteToBase64String(contrasenaDescencriptada);

                    // Operator and user name are copied only after the encoded text matches the
                    // stored contrasena column.
                    if(cadContrasenaOriginal == usuario.Rows[0]["contrasena"].ToString()){
                        int rol = int.Parse(usuario.Rows[0]["cveRol"].ToString());
                        esc.cveOperador = usuario.Rows[0]["cveOperador"].ToString();
                        esc.nombreUsuario = usuario.Rows[0]["nombreUsuario"].ToString();
                        // Only role 5 is let in. It gets the doctor flags, and every other role
                        // falls through to the invalid access message.
                        if(rol == 5){
                            esc.esUsuarioGenerico = false;
                            esc.esDirector = false;
                            esc.esDocente = false;
                            esc.esMedico = true;
                            // Clearing localidad after a successful match means the typed value no
                            // longer stays on the shared object while the doctor menu is open.
                            esc.localidad = String.Empty;
                            Hide();
                            menu_medico medico = new menu_medico();
                            // ShowDialog blocks, so this handler resumes only after the doctor
                            // menu is closed.
                            medico.ShowDialog();
                        } //HASTA AQUÍ VA EL MANEJO DE USUARIOS ROL MÉDICO
                        else {
                            MensajePersonalizado msj2 = MensajePersonalizado.getInstance();
                            msj2.operador.Append("Ha ingresado con un usuario que no tiene el rol de capturista. Por favor contacte a su director de la Escuela.");
                            msj2.titulo = "Acceso inválido";
                            msj2.perfil = "Para el Usuario";
                            mostrarMessageBoxPersonalizado();
                            Hide();
                        }
                    } else {
                        MensajePersonalizado msj2 = MensajePersonalizado.getInstance();
                        msj2.operador.Append("Ha ingresado una contraseña incorrecta. Por favor intenta de nuevo.");
                        msj2.educacion.Append(@"Cada Usuario DORTANOR Escolares tiene una contraseña única, lo que permite proteger la información de los niños(as) valorados.");
                        msj2.titulo = "Contraseña inválida";
                        msj2.perfil = "Para el Usuario";
                        mostrarMessageBoxPersonalizado();
                        Hide();
                    }
                } else {
                    MensajePersonalizado msj2 = MensajePersonalizado.getInstance();
                    // Reached when the chosen school fails the jurisdiction or delegation check.
                    // No user data is copied to esc in this case.
                    msj2.operador.Append("La Escuela que estás intentando ingresar no pertenece a la jurisdicción y/o delegación donde opera DORTANOR Escolares. Por favor revisa la información e intenta de nuevo.");
                    msj2.titulo = "Acceso inválido";
                    msj2.perfil = "Para el Usuario";
                    mostrarMessageBoxPersonalizado();
                    Hide();
                }
            }
        }
     

        private void mostrarMessageBoxPersonalizado()
        {
            // Opens a new short dialog each time and waits modally, so the caller's Hide runs only
            // after the user dismisses it.
            MessageBoxDortanorCorto mg = new MessageBoxDortanorCorto();
            mg.ShowDialog();
        }
    }
}
