using System;

namespace EvlaRex.Components.UI
{
    /// <summary>
    /// Pregunta a quien escucha si un elemento debe quedar fuera de la selección.
    /// </summary>
    public class IgnoreSelectionEventArgs : EventArgs
    {
        public IgnoreSelectionEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }

        public bool Ignore { get; set; }
    }
}
