/*
 * A modal exit prompt that takes its title, body and profile text from the shared
 * MensajePersonalizado instance and shows one panel chosen from the Escuela role flags or the
 * UnidadSalud clues value. It reports the user's answer by setting aceptar and cancelar on that
 * same instance before closing, and callers read that answer.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using wpf_DORTANOR_escolar.App_Code.Entidades;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
namespace wpf_DORTANOR_escolar {
	public partial class MessageBoxDortanorSalir : Window {

		UnidadSalud um = UnidadSalud.getInstance ();
		/// <summary>
		/// Both instances are read when the window is created, so the caller must fill the message
		/// before constructing the window.
		/// </summary>
		MensajePersonalizado msj = MensajePersonalizado.getInstance();

		public MessageBoxDortanorSalir () {
			InitializeComponent ();
			lblTitulo.Content = msj.titulo;
			txtOperador.Text = msj.operador.ToString();
			lblPerfil.Content = msj.perfil;

			Escuela esc = Escuela.getInstance ();
			// The flags are tested in order and the first true one wins. With none set, a
			// non-empty clues shows the unidad panel, and otherwise the director panel is shown.
			if (esc.esDirector) {
				director.Visibility = Visibility.Visible;
				docente.Visibility = Visibility.Hidden;
				dr.Visibility = Visibility.Hidden;
			} else if (esc.esDocente) {
				director.Visibility = Visibility.Hidden;
				docente.Visibility = Visibility.Visible;
				dr.Visibility = Visibility.Hidden;
			} else if (esc.esMedico) {
				director.Visibility = Visibility.Hidden;
				docente.Visibility = Visibility.Hidden;
				dr.Visibility = Visibility.Visible;
			} else {
				if (!String.IsNullOrEmpty (um.clues)) {
					unidad.Visibility = Visibility.Visible;
					director.Visibility = Visibility.Hidden;
					docente.Visibility = Visibility.Hidden;
					dr.Visibility = Visibility.Hidden;
				}else{
					unidad.Visibility = Visibility.Hidden;
					director.Visibility = Visibility.Visible;
					docente.Visibility = Visibility.Hidden;
					dr.Visibility = Visibility.Hidden;
				}
			}

		}

		private void btnAceptar_Click(object sender, RoutedEventArgs e){
			MensajePersonalizado msj = MensajePersonalizado.getInstance ();
			msj.aceptar = true;
			msj.cancelar = false;
			Close ();
		}

		private void btnRegresarDORTANOR_Click (object sender, RoutedEventArgs e) {
			MensajePersonalizado msj = MensajePersonalizado.getInstance ();
			msj.cancelar = true;
			msj.aceptar = false;
			Close ();
		}

	}
}
