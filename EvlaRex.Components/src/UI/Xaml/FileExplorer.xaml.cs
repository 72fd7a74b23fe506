/*
 * Lists a collection of remote entries and shows the selection operations panel only while at
 * least one entry is selected. When Entries is set, the control subscribes to the collection's
 * change notifications and to each entry's PropertyChanged, and keeps those per-item subscriptions
 * in step as items are added or removed. The select-all and cancel-selection buttons change every
 * entry under the _changingSelection flag, so the panel visibility is recomputed once rather than
 * once per entry. Command properties are exposed for the view to bind.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Models;
using IxneVia.Controls;

namespace EvlaRex.Components.UI.Xaml
{
	/// <summary>
	/// Interaction logic for FileExplorer.xaml
	/// </summary>
	public partial class FileExplorer : UserControl
	{
		/// <summary>
		/// Each change of Entries runs entriesPropertyChanged, which moves the subscriptions from
		/// the old collection to the new one.
		/// </summary>
		public static readonly DependencyProperty EntriesProperty = DependencyProperty.Register("Entries", typeof(RemoteEntriesCollection), typeof(FileExplorer), new PropertyMetadata(entriesPropertyChanged));
		public static readonly DependencyProperty AddTrackCommandProperty = DependencyProperty.Register("AddTrackCommand", typeof(ICommand), typeof(FileExplorer), new PropertyMetadata(null));
		public static readonly DependencyProperty DeleteFolderCommandProperty = DependencyProperty.Register("DeleteFolderCommand", typeof(ICommand), typeof(FileExplorer), new PropertyMetadata(null));
		public static readonly DependencyProperty DeleteFolderFilesCommandProperty = DependencyProperty.Register("DeleteFolderFilesCommand", typeof(ICommand), typeof(FileExplorer), new PropertyMetadata(null));
		public static readonly DependencyProperty RenameCommandProperty = DependencyProperty.Register("RenameCommand", typeof(ICommand), typeof(FileExplorer), new PropertyMetadata(null));

		/// <summary>
		/// True while the button handlers change IsSelected in bulk; Entry_PropertyChanged ignores
		/// notifications while it is set.
		/// </summary>
		bool _changingSelection = false;

		public FileExplorer()
		{
			this.InitializeComponent();

			// Asks WPF to re-evaluate CanExecute on commands once the control is loaded, so
			// buttons bound to the command properties show their current enabled state.
			Loaded += (s, e) => CommandManager.InvalidateRequerySuggested();
		}

		public RemoteEntriesCollection Entries
		{
			get { return (RemoteEntriesCollection)GetValue(EntriesProperty); }
			set { SetValue(EntriesProperty, value); }
		}

		private static void entriesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var c = (FileExplorer)d;

			var oldValue = (RemoteEntriesCollection)e.OldValue;
			var newValue = (RemoteEntriesCollection)e.NewValue;

			// Unsubscribing the old collection and its items stops a replaced collection from
			// still driving this control.
			if (oldValue != null)
			{
				oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(c.Entries_CollectionChanged);
				c.DeattachSelectedChangedEvent(oldValue);
			}

			if (newValue != null)
			{
				newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(c.Entries_CollectionChanged);
				c.AttachSelectedChangedEvent(newValue);
				// Runs only for a non-null collection, because the visibility check enumerates
				// Entries.
				c.UpdateSelectionOperationsVisibility();
			}
		}

		private void DeattachSelectedChangedEvent(IEnumerable<RemoteEntry> remoteEntries)
		{
			foreach (var it in remoteEntries)
			{
				it.PropertyChanged -= new PropertyChangedEventHandler(Entry_PropertyChanged);
			}
		}

		private void Entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only IsSelected changes affect the panel; every other property change is ignored.
			if (e.PropertyName != "IsSelected") return;

			if (_changingSelection) return;

			UpdateSelectionOperationsVisibility();
		}

		private void UpdateSelectionOperationsVisibility()
		{
			var entries = Entries;

			// All returns true on an empty collection, so with no entries the panel is collapsed.
			var noneSelected = entries.All(it => it.IsSelected == false);

			selectionOperationsPanel.Visibility = noneSelected ? Visibility.Collapsed : Visibility.Visible;
		}

		private void AttachSelectedChangedEvent(IEnumerable<RemoteEntry> remoteEntries)
		{
			foreach (var it in remoteEntries)
			{
				it.PropertyChanged += new PropertyChangedEventHandler(Entry_PropertyChanged);
			}
		}

		private void Entries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Removed items lose the handler and added items gain it; a Replace notification
			// carries both lists and so does both.
			if (e.OldItems != null)
			{
				DeattachSelectedChangedEvent(e.OldItems.Cast<RemoteEntry>());
			}
			if (e.NewItems != null)
			{
				AttachSelectedChangedEvent(e.NewItems.Cast<RemoteEntry>());
			}
		}

		public ICommand AddTrackCommand
		{
			get { return (ICommand)GetValue(AddTrackCommandProperty); }
			set { SetValue(AddTrackCommandProperty, value); }
		}

		public ICommand DeleteFolderCommand
		{
			get { return (ICommand)GetValue(DeleteFolderCommandProperty); }
			set { SetValue(DeleteFolderCommandProperty, value); }
		}

		public ICommand DeleteFolderFilesCommand
		{
			get { return (ICommand)GetValue(DeleteFolderFilesCommandProperty); }
			set { SetValue(DeleteFolderFilesCommandProperty, value); }
		}

		public ICommand RenameCommand
		{
			get { return (ICommand)GetValue(RenameCommandProperty); }
			set { SetValue(RenameCommandProperty, value); }
		}

		private void AwesomeButton_Click(object sender, RoutedEventArgs e)
		{
			// Opens the clicked element's own context menu, anchored below it; nothing happens if
			// the element has none.
			var control = (FrameworkElement)sender;

			if (control.ContextMenu != null)
			{
				control.ContextMenu.PlacementTarget = control;
				control.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

				control.ContextMenu.IsOpen = true;
			}
		}

		private void selectAllButton_Click(object sender, RoutedEventArgs e)
		{
			// Suppresses the per-entry visibility updates during the loop; the single call after
			// the flag is reset updates the panel once.
			_changingSelection = true;

			foreach (var it in Entries)
			{
				it.IsSelected = true;
			}

			_changingSelection = false;

			UpdateSelectionOperationsVisibility();

		}

		private void cancelSelectionButton_Click(object sender, RoutedEventArgs e)
		{
			// Same pattern as selectAllButton_Click; after the loop no entry is selected, so the
			// panel ends collapsed.
			_changingSelection = true;

			foreach (var it in Entries)
			{
				it.IsSelected = false;
			}

			_changingSelection = false;

			UpdateSelectionOperationsVisibility();

		}

		
	}
}
