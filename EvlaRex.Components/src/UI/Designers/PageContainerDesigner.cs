using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace EvlaRex.Components.UI.Designers
{
    /// <summary>
    /// Page container designer
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class PageContainerDesigner : ParentControlDesigner
    {
        #region Private fields
        private bool _inTransaction = false;
        private Page _designerSelectedPage = null;
        private DesignerVerbCollection _verbs;
        private DesignerVerb _addPageVerb;
        private DesignerVerb _removePageVerb;
        #endregion

        #region Public properties
        /// <summary>
        /// Designer verbs
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get { return _verbs; }
        }

        /// <summary>
        /// The pagecontainer that is being designed
        /// </summary>
        public PageContainer DesignedControl
        {
            // Valid only after Initialize, since Component is set by base.Initialize.
            get { return (PageContainer)Component; }
        }

        /// <summary>
        /// The current designer selected page
        /// </summary>
        public Page DesignedPage
        {
            get { return _designerSelectedPage; }
            // Only one page is visible on the design surface: the previous one is hidden before
            // the new one is shown. Assigning null hides the current page and shows none.
            set
            {
                if (_designerSelectedPage == value)
                    return;

                if (_designerSelectedPage != null)
                    _designerSelectedPage.Visible = false;

                _designerSelectedPage = value;

                if (_designerSelectedPage != null)
                    _designerSelectedPage.Visible = true;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Gets a designerhost service
        /// </summary>
        /// <typeparam name="T">host service interface</typeparam>
        /// <returns></returns>
        private T GetDesignerService<T>()
        {
            return (T)GetService(typeof(T));
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Called when a designer is instantiated
        /// </summary>
        /// <param name="component"></param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // Must run first so Component and GetService work in the steps below.
            base.Initialize(component);
            InitializeVerbs();
            
            ISelectionService select = GetDesignerService<ISelectionService>();
            if(select != null)
            {
                select.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);
            }

            IComponentChangeService change = GetDesignerService<IComponentChangeService>();
            if (change != null)
            {
                change.ComponentRemoving += new ComponentEventHandler(ChangeService_ComponentRemoving);
                change.ComponentChanged += new ComponentChangedEventHandler(ChangeService_ComponentChanged);
            }

            // Keeps the designer page in step when SelectedPage is set at runtime or through the
            // property grid.
            DesignedControl.SelectedPageChanged += new EventHandler(DesignedControl_SelectedPageChanged);
        }

        /// <summary>
        /// Called when a designer is being disposed
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ISelectionService select = GetDesignerService<ISelectionService>();
                if (select != null)
                {
                    select.SelectionChanged -= new EventHandler(SelectionService_SelectionChanged);
                }

                IComponentChangeService change = GetDesignerService<IComponentChangeService>();
                if (change != null)
                {
                    change.ComponentRemoving -= new ComponentEventHandler(ChangeService_ComponentRemoving);
                    change.ComponentChanged -= new ComponentChangedEventHandler(ChangeService_ComponentChanged);
                }

                // Unsubscribing with a new delegate works because delegate removal matches by
                // target and method.
                DesignedControl.SelectedPageChanged -= new EventHandler(DesignedControl_SelectedPageChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a page to the parent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Verbs_AddHandler(object sender, EventArgs e)
        {
            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host == null)
                return;

            // Tells ChangeService_ComponentRemoving that an outer transaction is already open, so
            // it must not open a nested one.
            _inTransaction = true;
            DesignerTransactionUtility.DoInTransaction(host, "PageContainerAddPage",
                new TransactionAwareParammedMethod(Transaction_AddPage), null);
            _inTransaction = false;
        }

        /// <summary>
        /// Removes a page from the page container
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Verbs_RemovePage(object sender, EventArgs e)
        {
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            if (host == null)
                return;

            _inTransaction = true;
            DesignerTransactionUtility.DoInTransaction(host, "PageContainerRemovePage",
                new TransactionAwareParammedMethod(Transaction_RemovePage), null);
            _inTransaction = false;
        }

        /// <summary>
        /// Transaction for adding a new page
        /// </summary>
        /// <param name="host"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private object Transaction_AddPage(IDesignerHost host, object param)
        {
            Page newPage = (Page)host.CreateComponent(typeof(Page));
            MemberDescriptor member = TypeDescriptor.GetProperties(DesignedControl)["Controls"];
            // The changing and changed notifications around the Controls edit let the serializer
            // and undo record the new page.
            RaiseComponentChanging(member);
            DesignedControl.Controls.Add(newPage);
            RaiseComponentChanged(member, null, null);

            return null;
        }

        /// <summary>
        /// Transaction for removing a page
        /// </summary>
        /// <param name="host"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private object Transaction_RemovePage(IDesignerHost host, object param)
        {
            MemberDescriptor member = TypeDescriptor.GetProperties(DesignedControl)["Controls"];
            RaiseComponentChanging(member);
            try
            {
                // Destroying the component raises ComponentRemoving, which picks a neighbour page
                // before the page leaves Controls. Exceptions here, including a null SelectedPage,
                // are ignored so the changed notification is still raised.
                host.DestroyComponent(DesignedControl.SelectedPage);
            }
            catch { }
            RaiseComponentChanged(member, null, null);

            return null;
        }

        /// <summary>
        /// Chooses the page to show after the page passed in param is removed: the next page, or the previous
        /// one when it was last. With one page left, the selection becomes null. For pages 0..2
        /// removing index 2 selects index 1, removing index 1 selects index 2.
        /// </summary>
        private object Transaction_UpdateSelectedPage(IDesignerHost host, object param)
        {
            Page page = (Page)param;
            int index = DesignedControl.Controls.IndexOf(page);
            // Only the runtime SelectedPage is a serialized property, so only that branch raises
            // change notifications; the other branch just moves the designer view.
            if (page == DesignedControl.SelectedPage)
            {
                MemberDescriptor member = TypeDescriptor.GetProperties(DesignedControl)["SelectedPage"];
                RaiseComponentChanging(member);
                if (DesignedControl.Controls.Count > 1)
                {
                    if (index == DesignedControl.Controls.Count - 1)
                        DesignedControl.SelectedPage = (Page)DesignedControl.Controls[index - 1];
                    else
                        DesignedControl.SelectedPage = (Page)DesignedControl.Controls[index + 1];
                }
                else
                {
                    DesignedControl.SelectedPage = null;
                }
                RaiseComponentChanged(member, null, null);
            }
            else
            {
                if (DesignedControl.Controls.Count > 1)
                {
                    if (index == DesignedControl.Controls.Count - 1)
                        DesignedPage = (Page)DesignedControl.Controls[index - 1];
                    else
                        DesignedPage = (Page)DesignedControl.Controls[index + 1];
                }
                else
                {
                    DesignedPage = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Called when selection is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            ISelectionService selectionService = GetDesignerService<ISelectionService>();
            if (selectionService == null)
                return;

            // look for a selected item that returns a valid page
            foreach (object item in selectionService.GetSelectedComponents())
            {
                Page page = GetPageOfComponent(item);
                // Pages nested inside another container are skipped, so only this container's own
                // page becomes visible.
                if (page != null && page.Parent == DesignedControl)
                {
                    DesignedPage = page;
                    return;
                }
            }
        }

        /// <summary>
        /// Gets the page of a component
        /// </summary>
        /// <param name="component"></param>
        /// <returns>component's page, or null if not found</returns>
        private Page GetPageOfComponent(object component)
        {
            if (!(component is System.Windows.Forms.Control))
                return null;
            System.Windows.Forms.Control ctrl = component as System.Windows.Forms.Control;
            // Walks up from the selected control to the nearest enclosing Page, so selecting a
            // child shows the page that holds it.
            while(ctrl != null && !(ctrl is Page))
                ctrl = ctrl.Parent;
            return (Page)ctrl;
        }

        /// <summary>
        /// Called when control changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            UpdateVerbsStatus();
        }

        private void UpdateVerbsStatus()
        {
            // Disabled when there are no pages, since removing needs a selected page.
            _removePageVerb.Enabled = DesignedControl.Controls.Count > 0;
        }

        /// <summary>
        /// event handler for removing component
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (!(e.Component is Page))
                return;

            Page page = (Page)e.Component;
            // Removal of pages belonging to other containers is ignored.
            if (!DesignedControl.Controls.Contains(page))
                return;

            IDesignerHost host = GetDesignerService<IDesignerHost>();
            // Removal started outside the verbs, such as pressing Delete, gets its own transaction
            // so the selection change is undone together with it.
            if (!_inTransaction)
            {
                _inTransaction = true;
                DesignerTransactionUtility.DoInTransaction(host, "PageContainerRemoveComponent",
                    new TransactionAwareParammedMethod(Transaction_UpdateSelectedPage), page);
                _inTransaction = false;
            }
            else
            {
                Transaction_UpdateSelectedPage(host, page);
            }
            // Runs during ComponentRemoving, so the count still includes the page being removed.
            UpdateVerbsStatus();
        }

        /// <summary>
        /// Event handler for designer selected page changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DesignedControl_SelectedPageChanged(object sender, EventArgs e)
        {
            DesignedPage = DesignedControl.SelectedPage;
        }

        private void InitializeVerbs()
        {
            // The verb texts are the labels shown in the designer menu and smart tag.
            _addPageVerb = new DesignerVerb("Add page", Verbs_AddHandler);
            _removePageVerb = new DesignerVerb("Remove page", Verbs_RemovePage);

            _verbs = new DesignerVerbCollection();
            _verbs.AddRange(new DesignerVerb[]{_addPageVerb, _removePageVerb});
        }
        #endregion
    }
}
