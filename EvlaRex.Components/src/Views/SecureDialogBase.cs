using System;
using System.Windows.Forms;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.Views
{
    public class SecureDialogBase : DialogBase
    {
        /// <summary>
        /// True by default; a subclass sets it false to open without the access check.
        /// </summary>
        protected bool AutentificarAlMostrar { get; set; } = true;
        /// <summary>
        /// Form.ShowDialog is not virtual, so the access check runs when a modal dialog loads: it
        /// also applies when the dialog is shown through a Form reference. When access is denied
        /// the form closes before it is seen and the caller gets Cancel.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Modal && AutentificarAlMostrar && !Autentificar())
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Resolves the access control on every call; on failure it shows the translated error
        /// message before returning false.
        /// </summary>
        public Boolean Autentificar()
        {
            if (!ServiceLocator.Resolve<IControlAcceso>().Autentificar())
            {
                //Error de acceso
                MessageBox.Show(GetString("ACCESO_ERROR_TEXTO"), GetString("ACCESO_ERROR_TITULO"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

    }
}
