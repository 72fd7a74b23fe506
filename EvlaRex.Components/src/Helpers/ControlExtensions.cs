using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Ayudas de los controles WinForms.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Primer hijo directo del tipo T, o null si no hay ninguno.
        /// </summary>
        public static T FirstChild<T>(this Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Coloca el control en el centro del área cliente de su padre.
        /// </summary>
        public static void CenterInParent(this Control control)
        {
            var area = control.Parent.ClientSize;
            control.Location = new Point((area.Width - control.Width) / 2, (area.Height - control.Height) / 2);
        }
    }
}
