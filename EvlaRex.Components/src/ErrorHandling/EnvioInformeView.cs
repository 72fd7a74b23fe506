/*
 * Shows an error report in a read-only text box inside a fixed dialog, passing close and save
 * actions to a controller and handling copy and continue itself. The constructor registers the
 * form as the controller's view. The form cancels any close attempt unless _esperandoCierre is set
 * first, so only TerminarAplicacion (Abort) and the continue button (Ignore) close it.
 */
using System;
using System.Windows.Forms;

namespace EvlaRex.Components.ErrorHandling
{
	public partial class EnvioInformeView : Form, IEnvioInformeView
	{
		private EnvioInformeController _controller;
		/// <summary>
		/// Set just before Close(); while it is false, EnvioInformeView_FormClosing cancels the
		/// close.
		/// </summary>
		private bool _esperandoCierre;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _btCerrar;
		private System.Windows.Forms.Button _btGuardarInforme;
		private System.Windows.Forms.TextBox _txInformeError;
		private System.Windows.Forms.Label _lbInformacion;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button _btIntentarContinuar;
		private System.Windows.Forms.Button _btCopiarPortapapeles;
		
		public EnvioInformeView(EnvioInformeController controller)
		{
			InitializeComponent();
			
			_controller = controller;
			controller.View = this;
		}

		public string TextoInforme
		{
			get
			{
				return _txInformeError.Text;
			}
			set
			{
				_txInformeError.Text = value;
			}
		}

		public string Titulo
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}

		public bool InformeEnviado
		{
			get;
			private set;
		}

		private void _btCerrar_Click(object sender, EventArgs e)
		{
			_controller.Cerrar();
		}

		private void _btGuardarInforme_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			// Adds .err when the user types a name without an extension.
			dialog.DefaultExt = "err";
			
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				_controller.GuardarInforme(dialog.FileName);
			}
		}

		public void TerminarAplicacion()
		{
			// Abort separates this close from the continue button's Ignore for the caller of
			// ShowDialog.
			this.DialogResult = DialogResult.Abort;
			_esperandoCierre = true;
			Close();
		}

		private void _btIntentarContinuar_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Ignore;
			_esperandoCierre = true;
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
		}

		private void EnvioInformeView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!_esperandoCierre)
			{
				e.Cancel = true;
			}
		}

		private void _btCopiarPortapapeles_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(_txInformeError.Text);
		}
	}
}
