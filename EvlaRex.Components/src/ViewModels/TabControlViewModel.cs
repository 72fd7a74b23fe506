/*
 * Holds the tabs of a tab control and, when it closes, asks each tab that implements IClose to
 * close before running the base closing logic.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace EvlaRex.Components.ViewModels
{
    public class TabControlViewModel : BaseViewModel
    {
        public TabControlViewModel()
        {
            Items = new ObservableCollection<TabItemViewModel>();
        }

        public ObservableCollection<TabItemViewModel> Items { get; private set; }

        protected override void OnClosing()
        {
            foreach (var item in Items.OfType<IClose>())
                item.TryClose();
            base.OnClosing();
        }
    }
}
