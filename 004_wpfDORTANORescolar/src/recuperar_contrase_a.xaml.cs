/*
 * A window that lists the users returned by bsnUsuario in a grid and emails a chosen user's stored
 * user name and password. buscarUsuariosSistema fills the grid when the window is built and again
 * on each search button. The send handler takes the row from the clicked element or the grid
 * selection, checks its email and motivo, and then calls enviarCorreo. Prompts go through the
 * shared MensajePersonalizado instance: most handlers reset it, set titulo, perfil and operador,
 * open a modal message window, and for confirmations read aceptar once that window closes. On load
 * the window removes Close from its system menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Data;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar
{
	/// <summary>
	/// Interaction logic for recuperar_contraseña.xaml
	/// </summary>
	public partial class recuperar_contraseña : Window
	{

		/// <summary>
		/// These shared instances are captured when the window is built. esc supplies the two
		/// header labels, and brigadista receives the trimmed filter text before each query.
		/// </summary>
		Escuela esc = Escuela.getInstance();
		Brigadista brigadista = Brigadista.getInstance();

		/// <summary>
		/// SC_CLOSE is the Win32 system-command id of the Close item, passed to DeleteMenu in
		/// Window_Loaded.
		/// </summary>
		private const UInt32 SC_CLOSE = 0xF060;

		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

		[DllImport("user32.dll")]
		private static extern bool DeleteMenu(IntPtr hMenu, UInt32 position, UInt32 flags);



		public recuperar_contraseña()
		{
			InitializeComponent();

			// The query runs while both filter boxes are still empty, so the first load stores
			// empty folio and email on the brigadista instance.
			buscarUsuariosSistema();
			lblEscuelaCS.Content = esc.nombreEscuela;
			lblExperto.Content = esc.nombreUsuario;
		}

		/// <summary>
		/// Resets the shared message, copies the trimmed folio and email into brigadista, then asks
		/// bsnUsuario for a DataTable. Each row becomes one Busqueda_Usuarios, with column
		/// "contrasena" mapped to contraseña. A null or empty table shows "Usuario no existe" and
		/// leaves the grid's ItemsSource unchanged.
		/// </summary>
		private void buscarUsuariosSistema()
		{

			MensajePersonalizado.reset();
			brigadista.cveOperador = txtFolioBrigadista.Text.Trim();
			brigadista.email = txtEmail.Text.Trim();

			DataTable dt = new bsnUsuario().obtenerUsuariosxEscuela();

			if (dt != null && dt.Rows.Count > 0)
			{

				List<Busqueda_Usuarios> listaBusqueda = new List<Busqueda_Usuarios>();
				dataGridBusquedaUsuarios.ItemsSource = null;

				foreach (DataRow row in dt.Rows)
				{

					listaBusqueda.Add(new Busqueda_Usuarios()
					{
						cveOperador = row["cveOperador"].ToString(),
						nombre = row["nombre"].ToString(),
						apaterno = row["apaterno"].ToString(),
						amaterno = row["amaterno"].ToString(),
						fecNac = row["fecNac"].ToString(),
						usuario = row["usuario"].ToString(),
						email = row["email"].ToString(),
						motivo = row["motivo"].ToString(),
						rol = row["rol"].ToString(),
						contraseña = row["contrasena"].ToString()
					});

				}

				// A new list is assigned rather than edited in place, because List<T> raises no
				// change notifications the grid could follow.
				dataGridBusquedaUsuarios.ItemsSource = listaBusqueda;


			}
			else
			{

				MensajePersonalizado msj = MensajePersonalizado.getInstance();
				msj.titulo = "Usuario no existe";
				msj.perfil = "Para el Coordinador de Brigada";
				// operador is appended to rather than assigned, so its text accumulates unless
				// reset runs first; here reset ran at the top of the method.
				msj.operador.Append("No se tiene un registro de usuario con los datos que ingresaste. Por favor revisa que los datos sean correctos, e inténtalo nuevamente.");
				MessageBoxDortanorCorto mbox = new MessageBoxDortanorCorto();
				mbox.ShowDialog();

			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// By Loaded the window has its HWND. Passing false to GetSystemMenu returns the
			// window's own menu instead of restoring the default one.
			var hwnd = new WindowInteropHelper(this);
			var hMenu = GetSystemMenu(hwnd.Handle, false);
			// Flag 0 selects the item by command id. Removing SC_CLOSE also disables the title-bar
			// close button.
			DeleteMenu(hMenu, SC_CLOSE, 0);
		}

		//se restringe el campo folio para permitir solo números y letras
		private void txtFolioBrigadista_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// e.Text is read as a single char and its code is compared with the ranges 48–57,
			// 65–90 and 97–122 plus the single codes 164 and 165; for example 'A' is 65 and
			// passes.
			Int32 ASCIICode = System.Convert.ToInt32(System.Convert.ToChar(e.Text));
			if ((ASCIICode >= 48 && ASCIICode <= 57) || (ASCIICode >= 65 && ASCIICode <= 90) || (ASCIICode >= 97 && ASCIICode <= 122) || ASCIICode == 164 || ASCIICode == 165)
				// Validacion de números y letras minúsculas y mayúsculas; e.handled = false permitimos el ingreso al texbox de los caracteres validos
				e.Handled = false;
			else
				e.Handled = true;
		}
		/// <summary>
		/// Only a non-empty folio is checked. Any length other than 9, such as 8 characters, shows
		/// the message and puts focus back in the box.
		/// </summary>
		private void txtFolioBrigadista_LostFocus(object sender, RoutedEventArgs e)
		{
			if (!String.IsNullOrEmpty(txtFolioBrigadista.Text))
			{
				if (txtFolioBrigadista.Text.Length != 9)
				{
					MensajePersonalizado msj = MensajePersonalizado.getInstance();
					msj.titulo = "Campo invalido";
					msj.operador.Append("El campo FOLIO Brigadista debe tener un longitud de 9 caracteres alfanuméricos.");
					msj.perfil = "Para el Coordinador de Brigada";
					mostrarMessageBoxPersonalizadoCorto();
					// Focus is requested through the dispatcher so the call runs after the current
					// LostFocus handling has finished.
					txtFolioBrigadista.Dispatcher.BeginInvoke(new Action(() => txtFolioBrigadista.Focus()));
				}
			}

		}

		private void mostrarMessageBoxPersonalizadoCorto()
		{
			MessageBoxDortanorCorto mbox = new MessageBoxDortanorCorto();
			mbox.ShowDialog();
		}

		/// <summary>
		/// An empty address is accepted here. A non-empty one must pass validoEmail, or the format
		/// message is shown.
		/// </summary>
		private void txtEmail_LostFocus(object sender, RoutedEventArgs e)
		{

			if (!String.IsNullOrEmpty(txtEmail.Text))
			{
				if (!validoEmail(txtEmail.Text))
				{
					MensajePersonalizado.reset();
					MensajePersonalizado msj = MensajePersonalizado.getInstance();
					msj.titulo = "Campo incorrecto de Correo Electrónico";
					msj.perfil = "Para el Coordinador de Brigada";
					msj.operador.Append("La información capturada en el campo de correo electrónico es incorrecta. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
					mostrarMessageBoxPersonalizado();
					
				}
			}
		}

		private void btnAnterior_Click(object sender, RoutedEventArgs e)
		{
			MensajePersonalizado.reset();
			MensajePersonalizado msj = MensajePersonalizado.getInstance();
			msj.titulo = "Regresar a la pantalla previa";
			msj.operador.Append("Has elegido regresar a la pantalla “Menú principal”. ¿Deseas continuar?");
			msj.perfil = "Para el Coordinador de Brigada";
			mostrarMessageBoxPersonalizadoAcciones();
			// aceptar is read only after ShowDialog returns, so it holds the choice made in the
			// modal window opened just above.
			if (msj.aceptar)
			{
				paginaAnterior();
			}
		}

		/// <summary>
		/// Hides this window and opens menu_jurisdiccion modally. ShowDialog blocks here until that
		/// menu closes, and this window stays hidden afterwards.
		/// </summary>
		private void paginaAnterior()
		{
			Hide();
			menu_jurisdiccion mj = new menu_jurisdiccion();
			mj.ShowDialog();
		}

		private void mostrarMessageBoxPersonalizadoAcciones()
		{
			MessageBoxDortanorAccionesCorto mbox = new MessageBoxDortanorAccionesCorto();
			mbox.ShowDialog();
		}

		private void btnCancelarSalir_Click(object sender, RoutedEventArgs e)
		{
			MensajePersonalizado.reset();
			MensajePersonalizado msj = MensajePersonalizado.getInstance();
			msj.titulo = "Cancelar y salir de DORTANOR Escolares";
			msj.operador.Append("Has seleccionado cancelar y salir de DORTANOR Escolares. ¿Deseas continuar?");
			msj.perfil = "Para el Coordinador de Brigada";
			MessageBoxDortanorAccionesCorto mbox = new MessageBoxDortanorAccionesCorto();
			mbox.ShowDialog();
			if (msj.aceptar)
			{
				anteriorPagina();
			}
		}

		/// <summary>
		/// Performs the same steps as paginaAnterior: it hides this window, then opens
		/// menu_jurisdiccion modally.
		/// </summary>
		private void anteriorPagina()
		{
			Hide();
			menu_jurisdiccion mj = new menu_jurisdiccion();
			mj.ShowDialog();

		}

		private void btnLimpiarConsulta_Click(object sender, RoutedEventArgs e)
		{
			MensajePersonalizado.reset();
			MensajePersonalizado msj = MensajePersonalizado.getInstance();
			msj.titulo = "Limpiar Pantalla";
			msj.operador.Append("Has dado clic en limpiar. Si deseas limpiar la pantalla, da clic en “Aceptar”, o de lo contrario da clic en “Cancelar” y continúa con la búsqueda de usuarios.");
			msj.perfil = "Para el Coordinador de Brigada";
			MessageBoxDortanorAccionesCorto mbox = new MessageBoxDortanorAccionesCorto();
			mbox.ShowDialog();
			if (msj.aceptar)
			{
				// Only the two filter boxes are cleared; the grid keeps its rows until the next
				// search.
				limpiarDatosPantalla();
			}
		}

		private void btn_mostrar_brigadistas_Click(object sender, RoutedEventArgs e)
		{
			buscarUsuariosSistema();
		}

		private void btn_enviar_contraseña_Click(object sender, RoutedEventArgs e)
		{
			btnLimpiarConsulta.Focus();
			FrameworkElement origen = sender as FrameworkElement;
			// A button inside a grid row has that row's Busqueda_Usuarios as its DataContext. When
			// the sender provides none, the grid's selected item is used, and if neither exists
			// the method returns without a message.
			Busqueda_Usuarios busqueda = (origen != null ? origen.DataContext as Busqueda_Usuarios : null) ?? (Busqueda_Usuarios)dataGridBusquedaUsuarios.SelectedItem;
			if (busqueda == null)
			{
				return;
			}
			if (!String.IsNullOrEmpty(busqueda.email))
			{

				if (validoEmail(busqueda.email))
				{

					// The comparison is exact and case-sensitive, so only motivo "INACTIVO" blocks
					// sending. Any other value, including an empty one, goes on to enviarCorreo.
					if (busqueda.motivo == "INACTIVO")
					{
						MensajePersonalizado.reset();
						MensajePersonalizado msj = MensajePersonalizado.getInstance();
						msj.titulo = "Recuperación de contraseña";
						msj.perfil = "Para el Coordinador de Brigada";
						msj.operador.Append("Los datos de acceso no han sido enviado al correo electrónico debido a que el brigadista se encuentra inactivo.");
						mostrarMessageBoxPersonalizado();
					}
					else
					{
						// A fresh Brigadista is built instead of using the shared instance, so the
						// filter values stored there by buscarUsuariosSistema stay as they are.
						Brigadista brigadista = new Brigadista();
						brigadista.nombre = busqueda.nombre;
						brigadista.aPaterno = busqueda.apaterno;
						brigadista.email = busqueda.email;
						Brigadista_Roles rol = new Brigadista_Roles();
						rol.usuario = busqueda.usuario;
						rol.contrasena = busqueda.contraseña;

						// The row's stored usuario and contraseña are passed in Brigadista_Roles
						// together with the name and address.
						new bsnUsuario().enviarCorreo(brigadista, rol);

						MensajePersonalizado.reset();
						MensajePersonalizado msj = MensajePersonalizado.getInstance();
						msj.titulo = "Recuperación de contraseña";
						msj.perfil = "Para el Coordinador de Brigada";
						msj.operador.Append("Los datos de acceso han sido enviado al correo electrónico: " + busqueda.email + ".");
						mostrarMessageBoxPersonalizado();

						// After a send, the filter boxes are cleared but the grid still lists the
						// same rows.
						limpiarDatosPantalla();
					}
				}
				else
				{
					MensajePersonalizado.reset();
					MensajePersonalizado msj = MensajePersonalizado.getInstance();
					msj.titulo = "Campo incorrecto de Correo Electrónico";
					msj.perfil = "Para el Coordinador de Brigada";
					msj.operador.Append("La información capturada en el campo de correo electrónico es incorrecta. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
					mostrarMessageBoxPersonalizado();
				}

			}
			else
			{
				MensajePersonalizado.reset();
				MensajePersonalizado msj = MensajePersonalizado.getInstance();
				msj.titulo = "Campo incorrecto de Correo Electrónico";
				msj.perfil = "Para el Coordinador de Brigada";
				msj.operador.Append("La información capturada en el campo de correo electrónico es incorrecta. Por favor captura un correo electrónico válido con el siguiente formato: persona@correo.com");
				mostrarMessageBoxPersonalizado();
			}

		}

		private void mostrarMessageBoxPersonalizado()
		{
			MessageBoxDortanorCorto mbox = new MessageBoxDortanorCorto();
			mbox.ShowDialog();
		}

		private void limpiarDatosPantalla()
		{
			txtFolioBrigadista.Text = string.Empty;
			txtEmail.Text = string.Empty;
		}


		/// <summary>
		/// IsMatch alone would accept an address found anywhere inside the text. The second test
		/// rejects any input that holds anything besides matches of the pattern.
		/// </summary>
		private bool validoEmail(string email)
		{

			string pattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
			if (System.Text.RegularExpressions.Regex.IsMatch(email, pattern))
			{
				if (System.Text.RegularExpressions.Regex.Replace(email, pattern, string.Empty).Length == 0)
				{
					return true;
				}

				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Text made only of spaces passes this emptiness check, then becomes empty after the trim
		/// in buscarUsuariosSistema.
		/// </summary>
		private void btnBuscarFiltroFolio_Click(object sender, RoutedEventArgs e)
		{
			MensajePersonalizado.reset();

			if (String.IsNullOrEmpty(txtFolioBrigadista.Text))
			{
				MensajePersonalizado msj = MensajePersonalizado.getInstance();
				msj.titulo = "Campo requerido para búsqueda";
				msj.operador.Append("El campo “FOLIO Brigadista” es obligatorio para realizar una búsqueda. Por favor ingrésalo.");
				msj.perfil = "Para el Coordinador de Brigada";
				MessageBoxDortanorCorto mbox = new MessageBoxDortanorCorto();
				mbox.ShowDialog();
				txtFolioBrigadista.Focus();
			}
			else
			{
				buscarUsuariosSistema();
			}

		}

		/// <summary>
		/// Works like the folio search but requires the email box. Only emptiness is checked here,
		/// not validoEmail.
		/// </summary>
		private void btnBuscarFiltroEmail_Click(object sender, RoutedEventArgs e)
		{
			MensajePersonalizado.reset();

			if (String.IsNullOrEmpty(txtEmail.Text))
			{
				MensajePersonalizado msj = MensajePersonalizado.getInstance();
				msj.titulo = "Campo requerido para búsqueda";
				msj.operador.Append("El campo “Correo electrónico” es obligatorio para realizar una búsqueda. Por favor ingrésalo.");
				msj.perfil = "Para el Coordinador de Brigada";
				MessageBoxDortanorCorto mbox = new MessageBoxDortanorCorto();
				mbox.ShowDialog();
				txtEmail.Focus();
			}
			else
			{
				buscarUsuariosSistema();
			}
		}

	}
}
