/*
 * Runs the login window. ingresar first checks that both boxes are filled. It then tries the typed
 * user as a health unit key, then as a jurisdiction user, and last as a school user; the first
 * match decides which menu opens. Each path encrypts the typed password with Crypto and
 * variablesGlobales.claveAES and compares the Base64 text with a stored value. The Escuela and
 * UnidadSalud objects from getInstance are filled with device, user and location data before the
 * matching menu opens as a modal dialog while this window is hidden. A second button restores the
 * database, and Window_Loaded removes Close from the system menu.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using wpf_DORTANOR_escolar.App_Code;
using wpf_DORTANOR_escolar.App_Code.Business;
using wpf_DORTANOR_escolar.App_Code.Conexiones;
using globalAlta;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for log_in.xaml
    /// </summary>
    /// 
    

    public partial class log_in : Window
    {
        /// <summary>
        /// GetSystemMenu with revert set to false returns the window's own copy of the system menu,
        /// which DeleteMenu can then change.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);
        /// <summary>
        /// Delete menu item by command.
        /// </summary>
        /// <param name="hMenu">Handle of the menu.</param>
        /// <param name="position">Item ID or position.</param>
        /// <param name="flags">Optional flags.</param>
        /// <returns>If the function succeeds, the return value is true.</returns>
        [DllImport("user32.dll")]
        static extern bool DeleteMenu(IntPtr hMenu, uint position, uint flags);

        /// <summary>
        /// Win32 command ID of the Close item in a window's system menu. DeleteMenu looks it up by
        /// command because the flags passed are 0 (MF_BYCOMMAND).
        /// </summary>
        private const uint SC_CLOSE = 0xF060;


        /// <summary>
        /// Both objects are fetched once, when the window is built. Every login branch writes into
        /// them, and they keep what was written after the menu dialogs close.
        /// </summary>
        Escuela esc = Escuela.getInstance();
        UnidadSalud um = UnidadSalud.getInstance();

        /// <summary>
        /// The user box gets focus at start, so typing goes straight into it.
        /// </summary>
        public log_in()
        {

            InitializeComponent();
            txtUsuario.Focus();
        }

        /// <summary>
        /// Enter in the password box starts the same login as the Ingresar button.
        /// </summary>
        private void pswContrasena_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.ingresar();
            }


        }

        /// <summary>
        /// Shows the same dialog type as mostrarMessageBoxPersonalizadoCorto. It passes nothing to
        /// the dialog, so the MensajePersonalizado fields must be set before this is called.
        /// </summary>
        private void mostrarMessageBoxPersonalizado()
        {
            MessageBoxDortanorCorto ms = new MessageBoxDortanorCorto();
            ms.ShowDialog();
        }

        /// <summary>
        /// Validates the inputs and authenticates in three tiers. A match opens a menu with
        /// ShowDialog, which blocks until that menu closes. Every rejection shows a message and
        /// returns. Niño.reset runs only when no return happened.
        /// </summary>
        private void ingresar()
        {
            // Clears the shared message once per attempt, before any branch appends text to it.
            MensajePersonalizado.reset();
            // The user box is checked before the password box, so with both empty only the user
            // message is shown.
            if (String.IsNullOrEmpty(this.txtUsuario.Text))
            {
                MensajePersonalizado mo = MensajePersonalizado.getInstance();
                mo.titulo = "Campo requerido";
                mo.operador.Append("Es necesario ingresar un Usuario para poder acceder a DORTANOR Escolares. \nPor favor ingresa la información.");
                mo.perfil = "Para el operador";
                mostrarMessageBoxPersonalizado();

                this.txtUsuario.Focus();


            }
            else if (String.IsNullOrEmpty(this.pswContrasena.Password))
            {
                MensajePersonalizado mo = MensajePersonalizado.getInstance();
                mo.titulo = "Campo requerido";
                mo.operador.Append("Es necesario ingresar una Contraseña para poder acceder a DORTANOR Escolares. \nPor favor ingresa la información.");
                mo.perfil = "Para el operador";
                mostrarMessageBoxPersonalizado();
                this.pswContrasena.Focus();

            }
            else
            {
                // The device key is read once and written to both objects, because at this point
                // it is not yet known which login path will apply.
                wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso bsnAcc = new wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso();
                string dispositivo = bsnAcc.obtenerDispositivo();
                esc.cveDispositivo = dispositivo;
                um.cveDispositivo = dispositivo;

                // The user key is trimmed and upper-cased before every lookup. For example, "
                // esc01 " becomes "ESC01".
                string usuario = txtUsuario.Text.Trim().ToUpper();
                esc.cveUsuario = usuario;
                um.cveUsuario = usuario;


                //Existe Unidad Salud
                wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud bsnUm = new wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud();
                // A count above zero means the user key names a health unit. Zero sends the
                // attempt on to the jurisdiction and school checks.
                Int32 existe = bsnUm.existeUnidadSalud(um.cveUsuario);
                if (existe > 0)
                {
                    // For a health unit, the user key itself becomes the unit's clues. It is
                    // stored before umPerteneceALaJurisdiccion, which receives no arguments.
                    um.clues = esc.cveUsuario;

                    if (bsnUm.umPerteneceALaJurisdiccion())
                    {
                        // The health unit password is lower-cased before encryption, while the
                        // other two paths upper-case it. For example, " Abc " is encrypted as
                        // "abc" here. The result is compared with a single global value, not with
                        // a per-unit column.
                        byte[] bytesPass = wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.encripta_AES(wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteStringtoStringBase64(this.pswContrasena.Password.Trim().ToLower()), variablesGlobales.claveAES);
                        if(variablesGlobales.contrasenaUnidadSalud == wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteByteToBase64String(bytesPass))
                        {
                            wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud bsn = new wpf_DORTANOR_escolar.App_Code.Business.bsnUnidadSalud();
                            System.Data.DataTable dt;
                            dt = bsn.obtenerDatosUnidadMedica();
                            // A null or empty table shows no message. The code then falls through
                            // to Niño.reset, and the login window stays visible.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                um.nombre_unidad = dt.Rows[0]["descripcion"].ToString();
                                // Int32.Parse throws if these columns hold text that is not a
                                // number. ingresar has no try block around them.
                                um.cveEntidad = Int32.Parse(dt.Rows[0]["cveEntidad"].ToString());
                                um.cveJurisdiccion = Int32.Parse(dt.Rows[0]["cveJurisdiccion"].ToString());
                                um.entidad = dt.Rows[0]["entidad"].ToString();
                                um.jurisdiccion = dt.Rows[0]["jurisdiccion"].ToString();
                                um.nombre_responsable = dt.Rows[0]["nombre_responsable"].ToString();

                                // The login window is hidden, not closed, and nothing here shows
                                // it again after the menu returns.
                                this.Hide();
                                menu_unidad_salud m = new menu_unidad_salud();
                                m.ShowDialog();

                            }
                        }
                        else
                        {
                            MensajePersonalizado me = MensajePersonalizado.getInstance();
                            me.operador.Append("Ha ingresado una contraseña incorrecta. Por favor intenta de nuevo.");
                            me.titulo = "Contraseña inválida";
                            me.perfil = "Para el Usuario";
                            mostrarMessageBoxPersonalizado();
                            // A wrong password clears only the password box, so the user can retry
                            // without retyping the user key.
                            this.pswContrasena.Clear();
                            this.pswContrasena.Focus();
                            return;
                        }

                    }
                    else
                    {
                        MensajePersonalizado me = MensajePersonalizado.getInstance();
                        me.operador.Append("La unidad de salud que estás intentando ingresar no pertenece a la jurisdicción donde opera DORTANOR Escolares. Por favor revisa la información e intenta de nuevo.");
                        me.titulo = "Acceso inválido";
                        me.perfil = "Para el Usuario";
                        mostrarMessageBoxPersonalizado();

                        // A unit outside the jurisdiction clears both boxes. Unlike the
                        // empty-field cases, no box gets focus here.
                        this.txtUsuario.Text = String.Empty;
                        this.pswContrasena.Clear();
                        return;
                    }
                }

                else
                {
                    wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario bsnUser = new wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario();
                    // The jurisdiction user check only runs when the key is not a health unit.
                    var existeUsuario = bsnUser.existeUsuarioJurisdiccion(esc.cveUsuario);
                    if (existeUsuario == true)
                    {
                        System.Data.DataTable dtUsuario = new wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario().obtenerDatosUsuarioJurisdiccion(esc.cveUsuario);
                        // An empty result shows no message and falls through to Niño.reset.
                        if (dtUsuario.Rows.Count > 0)
                        {
                            // The jurisdiction key from the user row is passed as text to decide
                            // whether this installation's active jurisdiction matches.
                            if (new wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso().esLaJurisdiccionQueSeActivo(dtUsuario.Rows[0]["cveJurisdiccion"].ToString()))
                            {
                                esc.cveEntidad = Int32.Parse(dtUsuario.Rows[0]["cveEntidad"].ToString());
                                esc.entidad = dtUsuario.Rows[0]["entidad"].ToString();
                                esc.cveJurisdiccion = Int32.Parse(dtUsuario.Rows[0]["cveJurisdiccion"].ToString());
                                // The "descripcion" column feeds both esc.jurisdiccion here and
                                // esc.nombreUsuario further down.
                                esc.jurisdiccion = dtUsuario.Rows[0]["descripcion"].ToString();


                                // The password is trimmed and upper-cased, converted to Base64,
                                // encrypted with AES and Base64-encoded again. This text form is
                                // compared with the stored "contraseña" column.
                                byte[] bytesPass = wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.encripta_AES(wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteStringtoStringBase64(this.pswContrasena.Password.Trim().ToUpper()), variablesGlobales.claveAES);
                                string passwordBase64 = wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteByteToBase64String(bytesPass);

                                if (passwordBase64 == dtUsuario.Rows[0]["contraseña"].ToString())
                                {
                                    esc.cveOperador = dtUsuario.Rows[0]["cveUsuario"].ToString();
                                    esc.nombreUsuario = dtUsuario.Rows[0]["descripcion"].ToString();
                                    // Exactly one role flag is true after a login: a jurisdiction
                                    // user is marked as docente.
                                    esc.esUsuarioGenerico = false;
                                    esc.esDirector = false;
                                    esc.esDocente = true;
                                    esc.esMedico = false;
                                    this.Hide();
                                    menu_jurisdiccion m = new menu_jurisdiccion();
                                    m.ShowDialog();
                                }
                                else
                                {
                                    MensajePersonalizado me = MensajePersonalizado.getInstance();
                                    me.operador.Append("Ha ingresado una contraseña incorrecta. Por favor intenta de nuevo.");
                                    // Unlike the health unit path, this rejection also appends an
                                    // educational text to the message.
                                    me.educacion.Append("Cada Usuario DORTANOR Escolares tiene una contraseña única, lo que permite proteger la información de los niños(as) valorados.");
                                    me.titulo = "Contraseña inválida";
                                    me.perfil = "Para el Usuario";
                                    mostrarMessageBoxPersonalizado();
                                    this.pswContrasena.Clear();
                                    this.pswContrasena.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                // A jurisdiction mismatch clears both boxes and returns without
                                // setting focus.
                                MensajePersonalizado me = MensajePersonalizado.getInstance();
                                me.operador.Append("El usuario de jurisdicción que estás intentando ingresar no pertenece a la jurisdicción donde opera DORTANOR Escolares. Por favor revisa la información e intenta de nuevo.");
                                me.titulo = "Acceso inválido";
                                me.perfil = "Para el Usuario";
                                mostrarMessageBoxPersonalizado();

                                this.txtUsuario.Text = String.Empty;
                                this.pswContrasena.Clear();
                                return;
                            }
                        }
                    }
                    else
                    {
                        wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario bsnUsuario = new wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario();
                        // The school user lookup is the last tier and is reached only when the key
                        // matched neither a health unit nor a jurisdiction user.
                        var existeUser = bsnUsuario.existeUsuarioDortanorEscolare(esc.cveUsuario);

                        if (existeUser == true)
                        {
                            System.Data.DataTable dtUsuario = new wpf_DORTANOR_escolar.App_Code.Business.bsnUsuario().obtenerDatosUsuarioDortanorEscolares(esc.cveUsuario);
                            // Only a single row leads to a menu. Any other count, including zero,
                            // goes to the MessageBoxMasEscuelas branch below.
                            if (dtUsuario.Rows.Count == 1)
                            {
                                // cveEscuela is stored on esc before
                                // escuelaPerteneceALaJurisdiccionOdelegacion runs, and that check
                                // takes no arguments.
                                esc.cveEscuela = dtUsuario.Rows[0]["cveEscuela"].ToString();
                                if (new wpf_DORTANOR_escolar.App_Code.Business.bsnAcceso().escuelaPerteneceALaJurisdiccionOdelegacion())
                                {
                                    esc.cveBrigada = dtUsuario.Rows[0]["cveBrigada"].ToString();
                                    esc.nombreEscuela = dtUsuario.Rows[0]["nombreEscuela"].ToString();
                                    esc.cveEntidad = Int32.Parse(dtUsuario.Rows[0]["cveEntidad"].ToString());
                                    esc.entidad = dtUsuario.Rows[0]["entidad"].ToString();
                                    esc.cveJurisdiccion = Int32.Parse(dtUsuario.Rows[0]["cveJurisdiccion"].ToString());
                                    esc.jurisdiccion = dtUsuario.Rows[0]["jurisdiccion"].ToString();

                                    // cveMotivoBaja of zero counts as active. Any positive value
                                    // means the user has been withdrawn, and the password is not
                                    // checked at all.
                                    int usuarioActivo = Convert.ToInt32(dtUsuario.Rows[0]["cveMotivoBaja"]);
                                    if (usuarioActivo > 0)
                                    {
                                        MensajePersonalizado me = MensajePersonalizado.getInstance();
                                        me.operador.Append("Ha ingresado con un usuario que ya fue dado de baja. Por favor contacte a su director de la Escuela.");
                                        me.educacion.Append("Cada Usuario DORTANOR Escolares tiene una contraseña única, lo que permite proteger la información de los niños(as) valorados.");
                                        me.titulo = "Usuario dado de baja";
                                        me.perfil = "Para el Usuario";
                                        mostrarMessageBoxPersonalizado();
                                        this.pswContrasena.Clear();
                                        this.pswContrasena.Focus();
                                        return;
                                    }

                                    byte[] bytesPass = wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.encripta_AES(wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteStringtoStringBase64(this.pswContrasena.Password.Trim().ToUpper()), variablesGlobales.claveAES);
                                    string passwordBase64 = wpf_DORTANOR_escolar.App_Code.Cifrado.Crypto.convierteByteToBase64String(bytesPass); 
                                    // This table's password column is spelled "contrasena",
                                    // without the ñ used in the jurisdiction table.
                                    if (passwordBase64 == dtUsuario.Rows[0]["contrasena"].ToString())
                                    {
                                        // cveRol, cveOperador and nombreUsuario are read only
                                        // after the password matches.
                                        int cveRol = Int32.Parse(dtUsuario.Rows[0]["cveRol"].ToString());
                                        esc.cveOperador = dtUsuario.Rows[0]["cveOperador"].ToString();
                                        esc.nombreUsuario = dtUsuario.Rows[0]["nombreUsuario"].ToString();
                                        // Only the capturista role of tBrigadista is admitted, and
                                        // it opens the medical menu with esMedico set. Any other
                                        // role is rejected, although cveOperador and nombreUsuario
                                        // have already been written.
                                        if (cveRol == (int)tBrigadista.capturista)
                                        { //Medico
                                            esc.esUsuarioGenerico = false;
                                            esc.esDirector = false;
                                            esc.esDocente = false;
                                            esc.esMedico = true;
                                            this.Hide();
                                            menu_medico m = new menu_medico();
                                            m.ShowDialog();
                                        }
                                        else
                                        {
                                            // A rejected role keeps the user box, clears the
                                            // password and focuses it.
                                            MensajePersonalizado me = MensajePersonalizado.getInstance();
                                            me.operador.Append("Ha ingresado con un usuario que no tiene el rol de capturista. Por favor contacte a su director de la Escuela.");
                                            me.titulo = "Acceso inválido";
                                            me.perfil = "Para el Usuario";
                                            mostrarMessageBoxPersonalizado();
                                            this.pswContrasena.Clear();
                                            this.pswContrasena.Focus();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MensajePersonalizado me = MensajePersonalizado.getInstance();
                                        me.operador.Append("Ha ingresado una contraseña incorrecta. Por favor intenta de nuevo.");
                                        me.educacion.Append("Cada Usuario DORTANOR Escolares tiene una contraseña única, lo que permite proteger la información de los niños(as) valorados.");
                                        me.titulo = "Contraseña inválida";
                                        me.perfil = "Para el Usuario";
                                        mostrarMessageBoxPersonalizado();
                                        this.pswContrasena.Clear();
                                        this.pswContrasena.Focus();
                                        return;
                                    }
                                }
                                else
                                {
                                    // A school outside the jurisdiction or delegation clears both
                                    // boxes. esc.cveEscuela keeps the value written above.
                                    MensajePersonalizado me = MensajePersonalizado.getInstance();
                                    me.operador.Append("La Escuela que estás intentando ingresar no pertenece a la jurisdicción y/o delegación donde opera DORTANOR Escolares. Por favor revisa la información e intenta de nuevo.");
                                    me.titulo = "Acceso inválido";
                                    me.perfil = "Para el Usuario";
                                    mostrarMessageBoxPersonalizado();

                                    this.txtUsuario.Text = String.Empty;
                                    this.pswContrasena.Clear();
                                    return;
                                }
                            }
                            else
                            {
                                // When the row count is not one, the trimmed password is stored in
                                // esc.localidad and MessageBoxMasEscuelas opens modally instead of
                                // a menu. Afterwards control reaches Niño.reset.
                                esc.localidad = this.pswContrasena.Password.Trim();
                                MessageBoxMasEscuelas masEscuelas = new MessageBoxMasEscuelas();
                                masEscuelas.ShowDialog();
                            }

                        }

                        else
                        {
                            // An unknown user key clears both boxes and focuses the user box for a
                            // fresh entry.
                            MensajePersonalizado me = MensajePersonalizado.getInstance();
                            me.operador.Append("El usuario DORTANOR Escolares que estás intentando ingresar no existe. Por favor revísala e intenta de nuevo.");
                            me.titulo = "Usuario DORTANOR Escolares no registrado";
                            me.perfil = "Para el Usuario";
                            mostrarMessageBoxPersonalizado();
                            this.txtUsuario.Text = String.Empty;
                            this.pswContrasena.Clear();
                            this.txtUsuario.Focus();
                            return;

                        }
                    }
                }
                // Reached after a menu or the multi-school dialog closes, or when a data lookup
                // returned no rows. Every rejection path returns earlier and skips this.
                Niño.reset();
            }
        }

        /// <summary>
        /// Restores the database and picks a message from the return code. 0 shows success. 1 asks
        /// whether to replace an existing database. -1 shows nothing. Any other code also shows the
        /// success message.
        /// </summary>
        private void btnRestauraBD_Click(object sender, RoutedEventArgs e)
        {
            // Clears the shared message so that only text from this restore appears in the
            // dialogs.
            MensajePersonalizado.reset();
            try {

                

                App_Code.Entidades.entGeneraBD generaBD = App_Code.Entidades.entGeneraBD.getInstance();
                switch (generaBD.restauraBDSincronizada())
                {

                    case 0:
                        MensajePersonalizado msj = MensajePersonalizado.getInstance();
                        msj.titulo = "Restauración realizada";
                        msj.operador.Append("¡La restauración se ha realizado exitosamente!");
                        msj.perfil = "Para el operador DORTANOR Escolares";
                        // Only case 0 sets the perfil field before showing the success dialog.
                        mostrarMessageBoxPersonalizadoCorto();

                        break;
                    case 1:

                        MensajePersonalizado msjAcciones = MensajePersonalizado.getInstance();
                        msjAcciones.titulo = "Base de datos DORTANOR Escolares";
                        msjAcciones.operador.Append("¡Ya existe una base de datos de DORTANOR Escolares!. ¿Desea reemplazarla?");
                        // The actions dialog is modal, so aceptar is read only after the user has
                        // answered it.
                        mostrarMessageBoxPersonalizadoAcciones();

                        if (msjAcciones.aceptar)
                        {
                            // The success message appears only when sobreescribirBD returns 0. Any
                            // other result ends the case silently.
                            if (generaBD.sobreescribirBD() == 0)
                            {

                                MensajePersonalizado msj1 = MensajePersonalizado.getInstance();
                                msj1.titulo = "Restauración realizada";
                                msj1.operador.Append("¡La restauración se ha realizado exitosamente!");
                                mostrarMessageBoxPersonalizadoCorto();

                            }
                        }

                        break;

                    // -1 ends the handler without any dialog.
                    case -1:

                        break;
                    // Codes other than 0, 1 and -1 show the same success text as case 0, without a
                    // perfil.
                    default:
                        MensajePersonalizado msjdefault = MensajePersonalizado.getInstance();
                        msjdefault.titulo = "Restauración realizada";
                        msjdefault.operador.Append("¡La restauración se ha realizado exitosamente!");
                        mostrarMessageBoxPersonalizadoCorto();
                        break;
                }


            }catch(Exception ex)
            {
                ex.Message.ToString();
                
            }
        }

        /// <summary>
        /// Opens the two-choice dialog used to confirm replacing the database. Its answer comes
        /// back through MensajePersonalizado.aceptar.
        /// </summary>
        private void mostrarMessageBoxPersonalizadoAcciones()
        {
            MessageBoxDortanorAcciones ms = new MessageBoxDortanorAcciones();
            ms.ShowDialog();
        }

        private void mostrarMessageBoxPersonalizadoCorto()
        {
            MessageBoxDortanorCorto ms = new MessageBoxDortanorCorto();
            ms.ShowDialog();
        }

        /// <summary>
        /// The button and the Enter key in the password box both go through ingresar, so the
        /// validation and branching are the same for either.
        /// </summary>
        private void btnIngresar_Click(object sender, RoutedEventArgs e)
        {
            this.ingresar();
        }

        /// <summary>
        /// Because Close is removed from the system menu, this button is the window's own way to
        /// close it.
        /// </summary>
        private void btnAnterior_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The window handle exists by the time Loaded fires, so the handle used here is valid. In
        /// the constructor it would still be zero.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            var helper = new WindowInteropHelper(this);
            IntPtr hMenu = GetSystemMenu(helper.Handle, false);
            // Deleting SC_CLOSE from the system menu also disables the title-bar close button for
            // this window.
            DeleteMenu(hMenu, SC_CLOSE, 0);
        }
    }
}
