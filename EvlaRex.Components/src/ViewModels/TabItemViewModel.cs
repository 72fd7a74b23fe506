/*
 * A tab item with a fixed Name given at construction and a TabName that subclasses set, which
 * raises change notification through SetProperty.
 */
namespace EvlaRex.Components.ViewModels
{
    public class TabItemViewModel : BaseViewModel
    {
        private string _tabName;
        public TabItemViewModel(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string TabName
        {
            get { return _tabName; }
            protected set { SetProperty(ref _tabName, value); }
        }
    }
}
