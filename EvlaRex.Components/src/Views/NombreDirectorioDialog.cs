using System.Windows.Forms;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Pide un nombre de carpeta; Aceptar solo se habilita con un nombre no vacío.
    /// </summary>
    public class NombreDirectorioDialog : DialogBase
    {
        private readonly TextBox _txNombre = new TextBox { Left = 12, Top = 12, Width = 260 };
        private readonly Button _btAceptar = new Button { Left = 116, Top = 44, Width = 75, DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button _btCancelar = new Button { Left = 197, Top = 44, Width = 75, DialogResult = DialogResult.Cancel };

        public NombreDirectorioDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(284, 78);
            Controls.AddRange(new Control[] { _txNombre, _btAceptar, _btCancelar });
            AcceptButton = _btAceptar;
            CancelButton = _btCancelar;
            _txNombre.TextChanged += (s, e) => _btAceptar.Enabled = !string.IsNullOrWhiteSpace(_txNombre.Text);
        }

        public string NombreDirectorio
        {
            get { return _txNombre.Text; }
            set { _txNombre.Text = value; }
        }

        protected override void LoadCultureResources()
        {
            _btAceptar.Text = GetString("bt_aceptar");
            _btCancelar.Text = GetString("bt_cancelar");
        }
    }
}
