/*
 * Holds a replaceable array of items and tracks selection on those that implement
 * IModeloSeleccionable. It offers select-all, select-none and invert commands over them. Item
 * SeleccionadoChanged events are wired when an array is assigned and unwired from the array it
 * replaces. Each change raises SelectedItemsChanged, which in turn refreshes the select-all and
 * select-none commands. Bulk operations set _selecting so per-item events are ignored and a single
 * SelectedItemsChanged fires at the end. Subclasses react to replacement through OnItemsChanging
 * and OnItemsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    public class ListBaseViewModel<T>: BaseViewModel, ISelectedListViewModel
    {
        /// <summary>
        /// Starts as an empty array, so SelectedItemsCount and the command predicates work before
        /// any assignment.
        /// </summary>
        private T[] _items = new T[] { };
        /// <summary>
        /// True only while SetAllItemsSelection or InvertItemsSelection is looping over the items.
        /// </summary>
        private bool _selecting;

        #region Eventos

        public event EventHandler SelectedItemsChanged;

        #endregion

        #region Propiedades

        public RelayCommand SelectAllCommand { get; private set; }
        public RelayCommand SelectNoneCommand { get; private set; }
        public RelayCommand InvertSelectionCommand { get; private set; }
        
        public int SelectedItemsCount
        {
            // Items that don't implement IModeloSeleccionable are skipped; with three selectable
            // items of which two are selected, the count is 2.
            get { return _items.OfType<IModeloSeleccionable>().Count(item => item.Seleccionado); }
        }

        #endregion

        public ListBaseViewModel()
        {
            // Select-all is enabled only while some item is unselected, and select-none only while
            // some item is selected. Invert has no predicate and is always enabled.
            SelectAllCommand = new RelayCommand((() => SetAllItemsSelection(true)), (() => Items.OfType<IModeloSeleccionable>().Any(item => !item.Seleccionado)));
            SelectNoneCommand = new RelayCommand((() => SetAllItemsSelection(false)), (() => Items.OfType<IModeloSeleccionable>().Any(item => item.Seleccionado)));
            InvertSelectionCommand = new RelayCommand((InvertItemsSelection));
            // Subscribing here means every selection change, single or bulk, refreshes both
            // predicates.
            SelectedItemsChanged += (s, e) =>
            {
                SelectAllCommand.RaiseCanExecuteChanged();
                SelectNoneCommand.RaiseCanExecuteChanged();
            };
        }

        public T[] Items
        {
            get { return _items; }
            set
            {
                // Reference comparison: assigning the same array instance again does nothing, not
                // even notification.
                if (_items == value)
                    return;

                // Unwiring happens before OnItemsChanging, and _items still holds the old array
                // while that hook runs.
                if(_items != null)
                    UnwireSelectionEvents(_items.OfType<IModeloSeleccionable>());
                OnItemsChanging();

                _items = value;

                if (_items != null)
                    WireSelectionEvents(_items.OfType<IModeloSeleccionable>());
                OnItemsChanged();
                SelectAllCommand.RaiseCanExecuteChanged();
                SelectNoneCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged("Items");
            }
        }

        protected virtual void OnItemsChanging()
        {
            
        }

        protected virtual void OnItemsChanged()
        {
            
        }

        protected override void OnClosing()
        {
            // Items implementing IClose are asked to close before the base closing logic runs.
            foreach (var item in Items.OfType<IClose>())
                item.TryClose();

            base.OnClosing();
        }

        #region Selección

        private void UnwireSelectionEvents(IEnumerable<IModeloSeleccionable> items)
        {
            foreach (var item in items)
                item.SeleccionadoChanged -= Item_SeleccionadoChanged;
        }

        private void WireSelectionEvents(IEnumerable<IModeloSeleccionable> items)
        {
            foreach (var item in items)
                item.SeleccionadoChanged += Item_SeleccionadoChanged;
        }

        private void Item_SeleccionadoChanged(object sender, EventArgs e)
        {
            // Per-item notifications are dropped during bulk changes, which raise one event
            // themselves when done.
            if (_selecting)
                return;
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SetAllItemsSelection(bool value)
        {
            _selecting = true;
            foreach (var item in Items.OfType<IModeloSeleccionable>())
                item.Seleccionado = value;
            // The flag is cleared before raising the event, so later single-item changes notify
            // again.
            _selecting = false;
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InvertItemsSelection()
        {
            _selecting = true;
            foreach (var item in Items.OfType<IModeloSeleccionable>())
                item.Seleccionado = !item.Seleccionado;
            _selecting = false;
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
