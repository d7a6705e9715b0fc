/*
 * Drives a one-time activation window that ties this installation to a school. On load it either
 * forwards to the login window, when a jurisdiction is already validated, or fills a cascading
 * pick list of entity, jurisdiction and school. Choosing an entity loads its jurisdictions, and
 * choosing a jurisdiction loads its schools. Validation checks the AES-encrypted activation code
 * against the selected entity and jurisdiction through bsnAcceso. It then builds a device key from
 * the school and the current time, saves it with the database path, and closes the window once
 * both saves report success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Cifrado;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using wpf_DORTANOR_escolar.App_Code.Business;
using System.Xml.Serialization;
using wpf_DORTANOR_escolar.App_Code.EntidadesSync;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Conexiones;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Interaction logic for activador.xaml
    /// </summary>
    public partial class activador : Window
    {
        #region constructor
        public activador()
        {
            InitializeComponent();
        }
        #endregion

        #region eventos

        private void cmbEntidad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbEntidad.SelectedValue != null)
            {
                // Only positive keys trigger a reload; a zero or negative value leaves the
                // dependent lists as they are.
                if (Convert.ToInt32(cmbEntidad.SelectedValue.ToString()) > 0)
                {
                    cargaJurisdiccionesxEntidad(cmbEntidad.SelectedValue.ToString());
                    // Clearing the jurisdiction raises its SelectionChanged with a null value,
                    // which loads nothing, so the school list keeps the previous jurisdiction's
                    // items until a new jurisdiction is picked.
                    cmbJurisdiccion.SelectedIndex = -1;
                    cmbEscuela.SelectedIndex = -1;
                    txtCodigo.Text = string.Empty;
                }
            }
        }

        private void cargaJurisdiccionesxEntidad(string v)
        {
            try
            {
                // The view is bound to "descripcion" for display and "cveJurisdiccion" for
                // SelectedValue, and those values are later parsed as integers; if the query
                // throws, the exception is caught and the combo keeps its earlier items.
                DataTable dtJurisdicciones = new bsnAcceso().cargaJurisdiccionesxEntidad(v);
                cmbJurisdiccion.ItemsSource = dtJurisdicciones.DefaultView;
                cmbJurisdiccion.DisplayMemberPath = "descripcion";
                cmbJurisdiccion.SelectedValuePath = "cveJurisdiccion";
            }
            catch (System.Exception ex)
            {
                ex.Message.ToString();
            }
        }


        private void cmbJurisdiccion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both the entity and the jurisdiction must hold positive values, because the school
            // query needs both keys.
            if (cmbEntidad.SelectedValue != null)
            {
                if (Convert.ToInt32(cmbEntidad.SelectedValue.ToString()) > 0)
                {
                    if (cmbJurisdiccion.SelectedValue != null)
                    {
                        if (Convert.ToInt32(cmbJurisdiccion.SelectedValue.ToString()) > 0)
                        {
                            cargarEscuelaxJurisdiccion(cmbEntidad.SelectedValue.ToString(), cmbJurisdiccion.SelectedValue.ToString());
                            cmbEscuela.SelectedIndex = -1;
                        }
                    }
                }
            }
           
        }

        private void cargarEscuelaxJurisdiccion(string cveEntidad, string cveJurisdiccion)
        {
            try
            {
                // Schools are shown by "nombre_escuela" and selected by "cveEscuela", the key that
                // validar later uses to form the device key.
                DataTable dtJurisdicciones = new bsnAcceso().cargaEscuelasxJurisdiccion(cveEntidad, cveJurisdiccion);
                cmbEscuela.ItemsSource = dtJurisdicciones.DefaultView;
                cmbEscuela.DisplayMemberPath = "nombre_escuela";
                cmbEscuela.SelectedValuePath = "cveEscuela";
            }
            catch (System.Exception ex)
            {
                ex.Message.ToString();
            }
        }

        private void cmbEscuela_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return in the code box runs the same validation as the Validate button.
            if (e.Key == Key.Return)
            {
                validar();
            } 
        }
       
        #endregion

        #region metodos
        private void validar()
        {
            try
            {
                string clave = String.Empty;
                
                // All four conditions must hold: a code of exactly 20 characters, a selection in
                // each of the three combos, and a non-empty database path. Otherwise only the
                // "Campo inválido" message is shown.
                if (txtCodigo.Text.Length == 20 
                    && cmbEntidad.SelectedIndex  > -1 
                    && cmbJurisdiccion.SelectedIndex > -1 
                    && cmbEscuela.SelectedIndex > -1 
                    && !string.IsNullOrEmpty(txtAcceso.Text))
                {

                    clave = txtCodigo.Text;
                    // The code is sent encrypted and Base64-encoded rather than as typed, so the
                    // check compares it in that form.
                    byte[] arrbyte = Crypto.encripta_AES(clave, variablesGlobales.claveAES);
                    string claveAcceso = Crypto.convierteByteToBase64String(arrbyte);
                    string cveEntidad = cmbEntidad.SelectedValue.ToString();
                    string cveJurisdiccion = cmbJurisdiccion.SelectedValue.ToString();

                    //Valida que el codigo de acceso corresponda con la info seleccionada
                    DataTable dtAcceso = new bsnAcceso().activaSoftware(int.Parse(cveEntidad), int.Parse(cveJurisdiccion), claveAcceso);

                    //Si existe forma la llave del dispositivo
                    if (int.Parse(dtAcceso.Rows[0]["existe"].ToString()) > 0)
                    {
                        // The date part, fechaInst, is four digits of year, five two-digit fields
                        // from month to second, and four digits of milliseconds, 18 characters in
                        // total.
                        syncDispositivo dispositivo = new syncDispositivo();

                        //Forma la llave del dispositivo.
                        string fechaInst = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00")
                            + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + DateTime.Now.Millisecond.ToString("0000");
                        // The school key is prefixed to the timestamp, so two activations differ
                        // by school and by the instant they ran.
                        string value = cmbEscuela.SelectedValue.ToString() + fechaInst;
                        string cveDispositivo = Crypto.cifraInstalacion(Crypto.convierteStringtoStringBase64(value));

                        dispositivo.cveDispositivo = cveDispositivo;
                        dispositivo.cveEscuela = cmbEscuela.SelectedValue.ToString();

                        // Parses fechaInst back at offsets 0, 4, 6, 8, 10, 12 and 14, with lengths
                        // 4, 2, 2, 2, 2, 2 and 4. The stored fechaInstalacion therefore carries
                        // the same instant that went into cveDispositivo.
                        DateTime fechaInstalacion = new DateTime(Convert.ToInt32(fechaInst.Substring(0, 4)), Convert.ToInt32(fechaInst.Substring(4, 2)), Convert.ToInt32(fechaInst.Substring(6, 2))
                          , Convert.ToInt32(fechaInst.Substring(8, 2)), Convert.ToInt32(fechaInst.Substring(10, 2)), Convert.ToInt32(fechaInst.Substring(12, 2)), Convert.ToInt32(fechaInst.Substring(14, 4)));

                        dispositivo.fechaInstalacion = fechaInstalacion;

                        //Actualiza el estatus de la jurisdiccion y se guarda la cveDispositivo en la base de datos, para ser sincronizada despues.
                        if (new bsnAcceso().actualizarJurisdiccion(int.Parse(cveEntidad), int.Parse(cveJurisdiccion), dispositivo))
                        {
                            int accesoLocal = 0;

                            //convierte el valor a que tipo de acceso es: 0. Local acceso/ 1 Red acceso 
                            accesoLocal = (txtAcceso.Text.Trim() == "C:\\DORTANOR_ESCOLAR\\dortanor_escolar.mdb") ? 0 : 1;

                            // The window closes only when the path is saved too; if this save
                            // returns false, the window stays open and no message is shown.
                            if (new bsnAcceso().actualizarRutaBd(txtAcceso.Text.Trim(), accesoLocal))
                            {
                                this.Close();
                            }
                        }
                        else {
                            // The same "Código inválido" message is shown whether the code matched
                            // no record or the jurisdiction update failed.
                            enviarMsj();
                        }                       

                    }
                    else {                       
                        enviarMsj();
                    }

                }
                else 
                {

                    // The shared instance from getInstance is filled before the dialog opens; each
                    // call appends to operador rather than replacing its text.
                    MensajePersonalizado mensaje = MensajePersonalizado.getInstance();

                    mensaje.titulo = "Campo inválido";
                    mensaje.operador.Append("Favor de capturar los campos requeridos.");
                    mensaje.perfil = "Para el operador DORTANOR Escolares";
                    mostrarMessageBoxPersonalizado();
                }
            }
            catch (Exception ex)
            {
                // Any exception in validation, such as an empty result table or a non-numeric key,
                // is caught here and nothing is shown.
                ex.Message.ToString();
            }
        }

        private void enviarMsj() {
            MensajePersonalizado mensaje = MensajePersonalizado.getInstance();

            mensaje.titulo = "Código inválido";
            mensaje.operador.Append("El código de activación ingresado no es correcto. Por favor revisa de nuevo.");
            mensaje.perfil = "Para el operador DORTANOR Escolares";
            mostrarMessageBoxPersonalizado();
        }

        private void mostrarMessageBoxPersonalizado()
        {
            // Opens modally, so validation waits here until the user closes the message.
            MessageBoxDortanorCorto messageCorto = new MessageBoxDortanorCorto();
            messageCorto.ShowDialog();
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The first row's "validado" column decides the path: 1 skips activation, and any
            // other number loads the entity list. The login window is opened before this one
            // closes.
            DataTable dt = new bsnAcceso().existeJurisdiccionValidada();

            if (int.Parse(dt.Rows[0]["validado"].ToString()) == 1)
            {
                log_in log = new log_in();
                log.Show();
                this.Close();
            }
            else {
                cargaEntidades();
            }
        }

        private void cargaEntidades()
        {
            try
            {

                // Entities are shown by "descripcion" and selected by "cveEntidad", which starts
                // the entity, jurisdiction and school cascade.
                DataTable dtEntidades = new bsnAcceso().cargaEntidades();
                cmbEntidad.ItemsSource = dtEntidades.DefaultView;
                cmbEntidad.DisplayMemberPath = "descripcion";
                cmbEntidad.SelectedValuePath = "cveEntidad";
            }
            catch (System.Exception ex)
            {
                ex.Message.ToString();
            }
        }

        private void btnValidar_Click(object sender, RoutedEventArgs e)
        {
            validar();
        }

        private void btnLimpiar_Click(object sender, RoutedEventArgs e)
        {
            limpiaPantalla();
        }

        private void limpiaPantalla()
        {
            // Clearing the entity raises its handler with a null value, which reloads nothing. The
            // database path box is left as it was.
            cmbEntidad.SelectedIndex = -1;
            cmbJurisdiccion.SelectedIndex = -1;
            cmbEscuela.SelectedIndex = -1;
            txtCodigo.Text = string.Empty;
        }
    }
}
