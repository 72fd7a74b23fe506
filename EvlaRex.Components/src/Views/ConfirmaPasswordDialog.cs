using System.Windows.Forms;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Pide la contraseña de administrador; Password es lo escrito al pulsar Aceptar.
    /// </summary>
    public class ConfirmaPasswordDialog : DialogBase
    {
        private readonly Label _lbDescripcion = new Label { AutoSize = true, Left = 12, Top = 12 };
        private readonly TextBox _txPassword = new TextBox { Left = 12, Top = 40, Width = 260, UseSystemPasswordChar = true };
        private readonly Button _btAceptar = new Button { Left = 116, Top = 72, Width = 75, DialogResult = DialogResult.OK };
        private readonly Button _btCancelar = new Button { Left = 197, Top = 72, Width = 75, DialogResult = DialogResult.Cancel };

        public ConfirmaPasswordDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(284, 106);
            Controls.AddRange(new Control[] { _lbDescripcion, _txPassword, _btAceptar, _btCancelar });
            AcceptButton = _btAceptar;
            CancelButton = _btCancelar;
        }

        public string Titulo
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Descripcion
        {
            get { return _lbDescripcion.Text; }
            set { _lbDescripcion.Text = value; }
        }

        public string Password
        {
            get { return _txPassword.Text; }
        }

        protected override void LoadCultureResources()
        {
            _btAceptar.Text = GetString("bt_aceptar");
            _btCancelar.Text = GetString("bt_cancelar");
        }
    }
}
