using System;
using System.Drawing;
using System.Windows.Forms;
using EvlaRex.Components.Localization;

namespace SYVITO
{
    /// <summary>
    /// Aviso de que el firmware del sistema es anterior al que admite mensajes directos (2.1) y
    /// hay que actualizarlo. Lo abre DialogNavigator.ConfiguracionMensajeDirecto en lugar de la
    /// ventana del mensaje directo.
    /// </summary>
    public class AvisoActualizacionDlg : Form
    {
        private Label m_lbTexto;
        private Button m_btAceptar;

        private StringResourceManager _stringManager;

        public AvisoActualizacionDlg()
        {
            m_lbTexto = new Label();
            m_btAceptar = new Button();
            SuspendLayout();

            m_lbTexto.Location = new Point(12, 12);
            m_lbTexto.Size = new Size(300, 60);
            m_lbTexto.Name = "m_lbTexto";
            m_btAceptar.Location = new Point(125, 80);
            m_btAceptar.Size = new Size(75, 23);
            m_btAceptar.DialogResult = DialogResult.OK;
            m_btAceptar.Name = "m_btAceptar";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(324, 115);
            Controls.Add(m_lbTexto);
            Controls.Add(m_btAceptar);
            AcceptButton = m_btAceptar;
            CancelButton = m_btAceptar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AvisoActualizacionDlg";
            ResumeLayout(false);

            Text = GetString("AVISOACT_FRM_TITULO");
            m_lbTexto.Text = GetString("AVISOACT_LBL_TEXTO");
            m_btAceptar.Text = GetString("bt_aceptar");
        }

        private string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name);
        }
    }
}
