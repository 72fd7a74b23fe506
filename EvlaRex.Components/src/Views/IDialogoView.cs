using System;
using System.Windows.Forms;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// A dialog driven by a controller (see Controllers.BaseViewController).
    /// </summary>
    public interface IDialogoView
    {
        DialogResult ShowDialog();

        void Close();

        event EventHandler Closed;

        /// <summary>
        /// Detaches the view from its controller.
        /// </summary>
        void DisposeControlador();
    }
}
