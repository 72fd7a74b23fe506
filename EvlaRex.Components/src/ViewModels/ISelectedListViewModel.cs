using System;

namespace EvlaRex.Components.ViewModels
{
    public interface ISelectedListViewModel
    {
        event EventHandler SelectedItemsChanged;

        RelayCommand SelectAllCommand { get; }

        RelayCommand SelectNoneCommand { get; }

        RelayCommand InvertSelectionCommand { get; }

        int SelectedItemsCount { get; }
    }
}
