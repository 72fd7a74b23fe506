/*
 * View model for one named action: Text, Icon and Command notify on change through SetProperty,
 * and the collection finds actions by their fixed Name.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    public class ActionViewModel : ModeloNotificable
    {
        private string _text;
        private string _icon;
        private RelayCommand _command;
        
        /// <summary>
        /// Set only at construction, so it stays a stable lookup key for ByName.
        /// </summary>
        public readonly string Name;
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, "Text"); }
        }
        
        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value, "Icon"); }
        }
        
        public RelayCommand Command
        {
            get { return _command; }
            set { SetProperty(ref _command, value, "Command"); }
        }

        public ActionViewModel(string name)
        {
            Name = name;
        }
    }

    public class ActionViewModelCollection : List<ActionViewModel>
    {
        public ActionViewModel ByName(string name)
        {
            // Single throws InvalidOperationException when no action or more than one action has
            // this name.
            return this.Single(a => a.Name == name);
        }
    }
}
