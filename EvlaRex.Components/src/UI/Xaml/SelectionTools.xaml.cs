/*
 * Offers select-all, select-none and invert-selection actions in a user control that holds no
 * selection logic of its own. It only exposes three command properties, and the owner supplies
 * ICommand implementations that do the work on its own data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaRex.Components.UI.Xaml
{
	/// <summary>
	/// Interaction logic for SelectionTools.xaml
	/// </summary>
	public partial class SelectionTools : UserControl
	{
		#region Dependency properties
		/// <summary>
		/// None of the three commands has a default value, so each reads as null until the owner
		/// sets or binds it.
		/// </summary>
		public static readonly DependencyProperty SelectAllCommandProperty = DependencyProperty.Register("SelectAllCommand", typeof(ICommand), typeof(SelectionTools));

		public static readonly DependencyProperty SelectNoneCommandProperty = DependencyProperty.Register("SelectNoneCommand", typeof(ICommand), typeof(SelectionTools));

		public static readonly DependencyProperty InvertSelectionCommandProperty = DependencyProperty.Register("InvertSelectionCommand", typeof(ICommand), typeof(SelectionTools));
		#endregion Dependency properties

		#region Propedades
		public ICommand SelectAllCommand
		{
			get { return (ICommand)GetValue(SelectAllCommandProperty); }
			set { SetValue(SelectAllCommandProperty, value); }
		}

		public ICommand SelectNoneCommand
		{
			get { return (ICommand)GetValue(SelectNoneCommandProperty); }
			set { SetValue(SelectNoneCommandProperty, value); }
		}

		public ICommand InvertSelectionCommand
		{
			get { return (ICommand)GetValue(InvertSelectionCommandProperty); }
			set { SetValue(InvertSelectionCommandProperty, value); }
		}		
		#endregion Propedades

		#region Constructor
		/// <summary>
		/// Loads the control's markup. The commands can be assigned before or after this call,
		/// since they are ordinary dependency properties.
		/// </summary>
		public SelectionTools()
		{
			this.InitializeComponent();
		}
		#endregion Constructor
	}
}
