/*
 * Shows import progress in a dialog with no control box, so the Cancel button is the only way for
 * the user to dismiss it. The caller updates the two labels as work advances. Cancel ends the
 * dialog with Abort and closes it, while Cerrar ends it with OK and only hides the form.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SYVITO
{
    public partial class InfoImportandoFrm : Form
    {
        #region Public methods
        public InfoImportandoFrm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            m_btCancelar.Click += new EventHandler(m_btCancelar_Click);
            this.Text = GetString("INFOIMP_FRM_TITULO");
            m_btCancelar.Text = GetString("bt_cancelar");
        }
        #region Idioma
        EvlaRex.Components.Localization.StringResourceManager _stringManager;

        /// <summary>
        /// The resource manager is created on the first lookup and reused for later lookups by this
        /// form.
        /// </summary>
        string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion
        private void m_btCancelar_Click(object sender, EventArgs e)
        {
            OnCancelar();
        }

        private void OnCancelar()
        {
            
            // Abort lets the caller tell a user cancel apart from the OK result set by Cerrar.
            DialogResult = System.Windows.Forms.DialogResult.Abort;
            Close();
        }

        public void SetTextoImportando(string texto)
        {
            m_lbItem.Text = texto;
        }

        public void SetTipoImportando(string texto)
        {
            m_lbTipo.Text = texto;
        }
        #endregion

        /// <summary>
        /// Unlike OnCancelar, this does not call Close; it sets OK and hides the form.
        /// </summary>
        public void Cerrar()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Visible = false;
        }
    }
}
