/*
 * Toolbar whose Select all, Clear and Invert buttons write a boolean property, named by
 * SelectMember, on the items of a bound list. DataSource and SelectMember resolve a
 * CurrencyManager through BindingContext. Each item is then watched either through
 * INotifyPropertyChanged or through a "<SelectMember>Changed" event, and list changes rewire the
 * items. This keeps SelectedCount and the visibility of the buttons current. The Ignoring event
 * lets the host exclude items from both the bulk changes and the count.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using EvlaRex.Components.Localization;

#endregion

namespace EvlaRex.Components.UI {
    public class SelectionToolbar : UserControl {
        private CurrencyManager _currencyManager;
        private object _dataSource;
        private int _selectedCount;
        private string _selectMember;
        private Delegate _selectMemberChangedHandler;
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button _btSelectAll;
        private Button _btCleanSelection;
        private Button _btInvertSelection;

        public SelectionToolbar() {
            InitializeComponent();
            // The handler is bound by name as a plain EventHandler so it can be attached to an
            // event found at runtime by reflection; keeping this one instance lets
            // RemoveEventHandler detach it later.
            _selectMemberChangedHandler = Delegate.CreateDelegate(typeof(EventHandler), this, "Item_SelectedChanged");
            var stringManager = new StringResourceManager();
            _btSelectAll.Text = stringManager.GetString("selectiontoolbar_selectall");
            _btCleanSelection.Text = stringManager.GetString("selectiontoolbar_selectnone");
            _btInvertSelection.Text = stringManager.GetString("selectiontoolbar_invert");
        }

        /// <summary>
        /// Raised per item before it is changed or counted, and setting Ignore skips that item.
        /// </summary>
        public event IgnoreSelectionEventHandler Ignoring;

        public object DataSource {
            get { return _dataSource; }
            set {
                if (_dataSource == value) {
                    return;
                }
                _dataSource = value;
                TryBinding();
            }
        }

        public int SelectedCount {
            get { return _selectedCount; }
        }

        public string SelectMember {
            get { return _selectMember; }
            set {
                if (_selectMember == value) {
                    return;
                }
                // Items are unwired while the old member name is still set, because UnwireItem
                // looks up "<old>Changed"; they are then rewired under the new name.
                OnCurrencyManagerChanging();
                _selectMember = value;
                OnCurrencyManagerChanged();
                TryBinding();
                InvalidateCounters();
            }
        }

        /// <summary>
        /// Returns 0 while no currency manager is bound.
        /// </summary>
        public int TotalCount {
            get {
                if (_currencyManager == null) {
                    return 0;
                }
                return _currencyManager.List.Count;
            }
        }

        private void _btInvertSelection_Click(object sender, EventArgs e) {
            if (_currencyManager == null) {
                return;
            }

            foreach (var item in _currencyManager.List) {
                if (IgnoreItem(item)) {
                    continue;
                }
                var pi = GetSelectPropertyInfo(item);
                if (pi == null) {
                    continue;
                }
                // Each item's value is flipped on its own. Counters are not refreshed here; they
                // update only when the item raises a change notification.
                pi.SetValue(item, !Convert.ToBoolean(pi.GetValue(item, null)), null);
            }
        }

        private void _btCleanSelection_Click(object sender, EventArgs e) {
            SetAllSelectMemberValue(false);
        }

        private void _btSelectAll_Click(object sender, EventArgs e) {
            SetAllSelectMemberValue(true);
        }

        private void CurrencyManager_ListChanged(object sender, ListChangedEventArgs e) {
            // While binding is suspended, list changes are skipped, and so is the counter refresh.
            if (_currencyManager.IsBindingSuspended) {
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged) {
                return;
            }

            // ItemAdded wires only the new item. Reset unwires and rewires every item, so no item
            // ends up subscribed twice. Other change types go straight to the counter refresh.
            switch (e.ListChangedType) {
                case ListChangedType.ItemChanged:
                    return;
                case ListChangedType.ItemAdded:
                    WireItem(_currencyManager.List[e.NewIndex]);
                    break;
                case ListChangedType.Reset:
                    foreach (var item in _currencyManager.List) {
                        UnwireItem(item);
                        WireItem(item);
                    }
                    break;
            }

            InvalidateCounters();
        }

        private PropertyInfo GetSelectPropertyInfo(object item) {
            // Only a property of type bool named SelectMember matches, and the callers skip items
            // that return null.
            return item.GetType().GetProperty(SelectMember, typeof (bool));
        }

        private bool IgnoreItem(object item) {
            // A fresh args object per item, so one item's answer does not carry over to the next.
            var ignoreSelectionEventArgs = new IgnoreSelectionEventArgs(item);
            OnIgnoring(ignoreSelectionEventArgs);
            return ignoreSelectionEventArgs.Ignore;
        }

        private void InvalidateCounters() {
            UpdateSelectedCount();
            UpdateButtons();
        }

        private void OnCurrencyManagerChanged() {
            if (_currencyManager == null) {
                return;
            }
            _currencyManager.ListChanged += CurrencyManager_ListChanged;
            foreach (var item in _currencyManager.List) {
                WireItem(item);
            }
        }

        private void OnCurrencyManagerChanging() {
            if (_currencyManager == null) {
                return;
            }
            _currencyManager.ListChanged -= CurrencyManager_ListChanged;
            foreach (var item in _currencyManager.List) {
                UnwireItem(item);
            }
        }

        private void OnIgnoring(IgnoreSelectionEventArgs e) {
            Ignoring?.Invoke(this, e);
        }

        private void WireItem(object item) {
            // Items implementing INotifyPropertyChanged use that event alone, even if they also
            // declare a "<member>Changed" event.
            var inpc = item as INotifyPropertyChanged;
            if (inpc != null) {
                inpc.PropertyChanged += Item_PropertyChanged;
                return;
            }
            // This is the fallback for other items: SelectMember "Selected" looks for an event
            // named "SelectedChanged".
            var ei = item.GetType().GetEvent(SelectMember + "Changed");
            if (ei != null) {
                ei.AddEventHandler(item, _selectMemberChangedHandler);
            }
        }

        private void UnwireItem(object item) {
            var inpc = item as INotifyPropertyChanged;
            if (inpc != null) {
                inpc.PropertyChanged -= Item_PropertyChanged;
                return;
            }
            var ei = item.GetType().GetEvent(SelectMember + "Changed");
            if (ei != null) {
                ei.RemoveEventHandler(item, _selectMemberChangedHandler);
            }
        }

        private void SetAllSelectMemberValue(bool value) {
            if (_currencyManager == null) {
                return;
            }

            foreach (var item in _currencyManager.List) {
                if (IgnoreItem(item)) {
                    continue;
                }
                var pi = GetSelectPropertyInfo(item);
                if (pi == null) {
                    continue;
                }
                pi.SetValue(item, value, null);
            }
        }

        private void TryBinding() {
            // Without a BindingContext no currency manager can be resolved, so nothing changes.
            if (BindingContext == null) {
                return;
            }
            CurrencyManager currencyManager = null;
            try {
                if (DataSource != null) {
                    // An ArgumentException from the lookup leaves the current manager in place and
                    // only refreshes the counters.
                    currencyManager = (CurrencyManager) BindingContext[DataSource];
                }
            } catch (ArgumentException) {
                InvalidateCounters();
                return;
            }
            // The managers are swapped only when a different one results, and a null DataSource
            // yields null, which detaches the old manager.
            if (currencyManager != _currencyManager) {
                OnCurrencyManagerChanging();
                _currencyManager = currencyManager;
                OnCurrencyManagerChanged();
                InvalidateCounters();
            }
        }

        private void UpdateButtons() {
            // With 3 of 5 selected both buttons show, 5 of 5 hides Select all, and 0 selected
            // hides Clear; Invert is never hidden here.
            _btSelectAll.Visible = SelectedCount < TotalCount;
            _btCleanSelection.Visible = SelectedCount > 0;
        }

        private void UpdateSelectedCount() {
            // Without a manager or member, the previous count stays unchanged.
            if (_currencyManager == null || string.IsNullOrWhiteSpace(_selectMember)) {
                return;
            }
            var count = 0;
            foreach (var item in _currencyManager.List) {
                var pi = GetSelectPropertyInfo(item);
                if (pi == null) {
                    continue;
                }
                // Because && stops early, Ignoring is raised only for items whose value is true.
                if (Convert.ToBoolean(pi.GetValue(item, null)) && IgnoreItem(item) == false) {
                    count++;
                }
            }
            _selectedCount = count;
        }

        private void Item_SelectedChanged(object sender, EventArgs e) {
            InvalidateCounters();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only changes to the select member refresh the counters.
            if (e.PropertyName != SelectMember) {
                return;
            }
            InvalidateCounters();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            flowLayoutPanel1 = new FlowLayoutPanel();
            _btSelectAll = new Button();
            _btCleanSelection = new Button();
            _btInvertSelection = new Button();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // flowLayoutPanel1
            flowLayoutPanel1.Controls.Add(_btSelectAll);
            flowLayoutPanel1.Controls.Add(_btCleanSelection);
            flowLayoutPanel1.Controls.Add(_btInvertSelection);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(447, 33);
            flowLayoutPanel1.TabIndex = 0;
            // _btSelectAll
            _btSelectAll.Location = new Point(3, 3);
            _btSelectAll.Name = "_btSelectAll";
            _btSelectAll.Size = new Size(75, 23);
            _btSelectAll.TabIndex = 0;
            _btSelectAll.Text = "TODOS";
            _btSelectAll.UseVisualStyleBackColor = true;
            _btSelectAll.Click += _btSelectAll_Click;
            // _btCleanSelection
            _btCleanSelection.Location = new Point(84, 3);
            _btCleanSelection.Name = "_btCleanSelection";
            _btCleanSelection.Size = new Size(75, 23);
            _btCleanSelection.TabIndex = 1;
            _btCleanSelection.Text = "LIMPIAR";
            _btCleanSelection.UseVisualStyleBackColor = true;
            _btCleanSelection.Click += _btCleanSelection_Click;
            // _btInvertSelection
            _btInvertSelection.Location = new Point(165, 3);
            _btInvertSelection.Name = "_btInvertSelection";
            _btInvertSelection.Size = new Size(75, 23);
            _btInvertSelection.TabIndex = 3;
            _btInvertSelection.Text = "INVERTIR";
            _btInvertSelection.UseVisualStyleBackColor = true;
            _btInvertSelection.Click += _btInvertSelection_Click;
            // SelectionToolbar
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Name = "SelectionToolbar";
            Size = new Size(447, 33);
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
