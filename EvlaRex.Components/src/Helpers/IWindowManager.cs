using System.Collections.Generic;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers
{
    /// <summary>
    /// Gestor de ventanas MDI que permite hacer visibles u ocultar los
    /// mdis registrados. Sólo se puede añadir 1 mdi de un mismo tipo
    /// En caso de intentar añadir más de 1 de un tipo, al ocultar
    /// o mostrar dicho tipo todos saldrán en el mismo estado
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Raised when a form is registered with the manager.
        /// </summary>
        event FormAddedEventHandler FormAdded;

        /// <summary>
        /// Registers an MDI child; showNow also makes it visible.
        /// </summary>
        void AddMdi(Form mdiForm, bool showNow = false);

        void RemoveMdi(Form mdiForm);

        void CloseMdi(Form mdiForm);

        /// <summary>
        /// Forms of the same type share one state, so type-based calls affect every one of them.
        /// </summary>
        Form GetMdi<T>();

        void Hide(Form mdiForm);

        void Hide<T>() where T : Form;

        bool IsMdiChild<T>();

        IEnumerable<T> MdiOfType<T>();

        void Show(Form mdiForm);

        void Show<T>() where T : Form;

        void ToggleVisible(Form mdiForm);

        void ToggleVisible<T>()where T : Form;

    }

}
