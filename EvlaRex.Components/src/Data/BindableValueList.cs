using System.Collections;
using System.Collections.Generic;

namespace EvlaRex.Components.Data
{
    /// <summary>
    /// Pairs of (text, value) to use as the DataSource of a ComboBox or ListBox.
    /// </summary>
    public class BindableValueList<T>
    {
        private readonly List<BindableValue<T>> _items = new List<BindableValue<T>>();

        public void Add(string text, T value)
        {
            _items.Add(new BindableValue<T>(text, value));
        }

        /// <summary>
        /// A new list on every read: the same form binds one list to several combos, and combos
        /// sharing one list would share its current position.
        /// </summary>
        public IList List
        {
            get { return new List<BindableValue<T>>(_items); }
        }
    }
}
