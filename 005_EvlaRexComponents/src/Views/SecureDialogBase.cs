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
        public DialogResult ShowDialog()
        {
            // When access is denied the form is never shown and the caller gets Cancel.
            if (AutentificarAlMostrar && !Autentificar())
            {
                return DialogResult.Cancel;
            }

            return base.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            if (AutentificarAlMostrar && !Autentificar())
            {
                return DialogResult.Cancel;
            }

            return base.ShowDialog(owner);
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
