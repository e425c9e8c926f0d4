/*
 * Wraps a designer's default view in a bottom-aligned tab control and lets further designers be
 * added as extra tabs, each held in a descriptor stored in a list sorted by tab name. The
 * constructor subscribes to the designer host, component change and selection services. Their
 * events are passed on to the registered designers through PerformAction; component and selection
 * events are filtered by exact component type. Activation and tab-switch notices are held back
 * until the host raises LoadComplete. Callers place View in their UI, call AddDesigner for each
 * extra tab, and call Dispose to unhook the host events and destroy every registered designer.
 */
namespace ObroVik.Design
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;
    using System.Reflection;
    #endregion

    /// <summary>
    /// Owns the tab control, the first "Module" page and one descriptor per added designer, and
    /// routes designer-host events to those designers.
    /// </summary>
    internal class ADXTabSupportImpl : IDisposable
    {
        private bool disposed = false;
        private FlatTabControl flatTabControl;
        private TabPage moduleTabPage;

        private IDesignerHost designerHost;
        /// <summary>
        /// Set only by host_LoadComplete; until then tab changes and activations are not forwarded,
        /// so designers never see them during loading.
        /// </summary>
        private bool loaded;
        private ISelectionService selectionService;
        private IComponentChangeService componentChangeService;
        private ImageList imageList;
        private Control defaultView;
        /// <summary>
        /// Keyed by tab name, so GetValueList returns descriptors in sorted name order rather than
        /// insertion order, and that is the order in which every notification loop calls the
        /// designers.
        /// </summary>
        private SortedList tabList = new SortedList();
        private bool firstStart = true;

        /// <summary>
        /// Events are wired before the controls are built, so the host must be fully usable at
        /// construction; defaultView is moved into the Module page and docked to fill it.
        /// </summary>
        public ADXTabSupportImpl(IDesignerHost designerHost, Control defaultView)
		{
            this.defaultView = defaultView;
            this.designerHost = designerHost;
            this.designerHost.LoadComplete +=new EventHandler(host_LoadComplete);
            this.designerHost.Activated +=new EventHandler(host_Activated);
            this.designerHost.Deactivated +=new EventHandler(host_Deactivated);
            this.designerHost.TransactionOpened += new EventHandler(designerHost_TransactionOpened);
            this.designerHost.TransactionClosed += new DesignerTransactionCloseEventHandler(designerHost_TransactionClosed);
            // Subscribes to component-change and selection events; either service may be absent,
            // in which case those notifications simply never arrive.
            this.InitializeServices();

            flatTabControl = new FlatTabControl();
            moduleTabPage = new TabPage();
            imageList = new ImageList();

            flatTabControl.Alignment = TabAlignment.Bottom;
            flatTabControl.Controls.Add(this.moduleTabPage);
            flatTabControl.Location = new Point(75, 36);
            flatTabControl.Name = "flatTabControl";
            // Selecting index 0 here can raise SelectedIndexChanged, but loaded is still false, so
            // nothing is forwarded.
            flatTabControl.SelectedIndex = 0;
            flatTabControl.Size = new Size(282, 279);
            flatTabControl.TabIndex = 0;
            // Fill docking makes the Location and Size set above irrelevant once the control is
            // placed in a parent.
            flatTabControl.Dock = DockStyle.Fill;
            flatTabControl.ImageList = this.imageList;
            flatTabControl.SelectedIndexChanged +=new EventHandler(flatTabControl_SelectedIndexChanged);

            // Loads the tab icon strip from the resource set embedded in this assembly; page
            // ImageIndex values, including the image argument of AddDesigner, index into this
            // list.
            ResourceManager resources = 
                new ResourceManager("ObroVik.Design.EmbeddedResources", this.GetType().Assembly);
            imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("TabImages")));
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            imageList.Images.SetKeyName(1, "");
            imageList.Images.SetKeyName(2, "12.bmp");

            moduleTabPage.BackColor = this.defaultView.BackColor;
            moduleTabPage.Name = "moduleTabPage";
            moduleTabPage.Padding = new Padding(3, 3, 3, 3);
            moduleTabPage.TabIndex = 0;
            moduleTabPage.Text = "Module";
            moduleTabPage.ImageIndex = 0;
            moduleTabPage.UseVisualStyleBackColor = false;
            // The default view becomes the content of the first tab, so View replaces it in the
            // caller's layout.
            moduleTabPage.Controls.Add(this.defaultView);
            this.defaultView.Dock = DockStyle.Fill;
		}

        public IDesignerHost DesignerHost
        {
            get { return this.designerHost; }
        }

        /// <summary>
        /// The tab control is what callers host; the default view is reached only through its first
        /// page.
        /// </summary>
        public Control View
        {
            get { return flatTabControl; }
        }

        /// <summary>
        /// After loading, tells every registered designer which page is now selected, whether or
        /// not it is that designer's own page.
        /// </summary>
        private void flatTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loaded)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null)
                    {
                        desc.Designer.PerformAction(ActionNames.anActiveTabChanged, this.flatTabControl.SelectedTab,
                            null, null, null);
                    }
                }
            }
        }

        private void designerHost_TransactionClosed(object sender, DesignerTransactionCloseEventArgs e)
        {
        }

        private void designerHost_TransactionOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The disposed flag makes repeated calls a no-op.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                this.disposed = true;

                // Unregister these event handlers from the Designer.
                if (this.designerHost != null)
                {
                    // Removing a new delegate instance works because delegates compare equal by
                    // target and method.
                    this.designerHost.LoadComplete -= new EventHandler(this.host_LoadComplete);
                    this.designerHost.Activated -= new EventHandler(this.host_Activated);
                    this.designerHost.Deactivated -= new EventHandler(this.host_Deactivated);
                    this.designerHost.TransactionOpened -= new EventHandler(designerHost_TransactionOpened);
                    this.designerHost.TransactionClosed -= new DesignerTransactionCloseEventHandler(designerHost_TransactionClosed);

                    // Each designer is destroyed through its descriptor before the list is
                    // emptied, so no descriptor outlives the wrapper.
                    for (int i = 0; i < this.tabList.Count; i++)
                    {
                        (this.tabList.GetValueList()[i] as DesignerDescriptor).Disconnet();
                    }
                    this.tabList.Clear();
                }
            }
        }

        /// <summary>
        /// Both lookups go through the host; the handlers registered here are the only path by
        /// which component and selection changes reach the designers.
        /// </summary>
        private void InitializeServices()
        {
            this.componentChangeService = designerHost.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (this.componentChangeService != null)
            {
                this.componentChangeService.ComponentAdded +=
                    new ComponentEventHandler(this.componentChangeService_ComponentAdded);
                this.componentChangeService.ComponentAdding +=
                    new ComponentEventHandler(this.componentChangeService_ComponentAdding); 
                this.componentChangeService.ComponentChanged +=
                    new ComponentChangedEventHandler(this.componentChangeService_ComponentChanged); 
                this.componentChangeService.ComponentChanging +=
                    new ComponentChangingEventHandler(this.componentChangeService_ComponentChanging); 
                this.componentChangeService.ComponentRemoved +=
                    new ComponentEventHandler(this.componentChangeService_ComponentRemoved); 
                this.componentChangeService.ComponentRemoving +=
                    new ComponentEventHandler(this.componentChangeService_ComponentRemoving);
                this.componentChangeService.ComponentRename +=
                    new ComponentRenameEventHandler(this.componentChangeService_ComponentRename); 
            }

            this.selectionService = designerHost.GetService(typeof(ISelectionService)) as ISelectionService;
            if (this.selectionService != null)
            {
                this.selectionService.SelectionChanged += new EventHandler(this.selectionService_SelectionChanged);
                this.selectionService.SelectionChanging += new EventHandler(this.selectionService_SelectionChanging);
            }
        }

        private void selectionService_SelectionChanging(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the primary selection is considered; a multi-selection is reported as that single
        /// component, and only to designers whose BaseTypes list its exact type.
        /// </summary>
        private void selectionService_SelectionChanged(object sender, EventArgs e)
        {
            object comp = this.selectionService.PrimarySelection;
            if (comp is IComponent)
            {
                IComponent component = comp as IComponent;
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null && IsSupportedType(desc, component))
                    {
                        desc.Designer.PerformAction(ActionNames.anSelectionChanged, component,
                            null, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Designers receive the component with its old and new names as the two extra arguments.
        /// </summary>
        private void componentChangeService_ComponentRename(object sender, ComponentRenameEventArgs e)
        {
            if (e.Component is IComponent)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null && IsSupportedType(desc, e.Component as IComponent))
                    {
                        desc.Designer.PerformAction(ActionNames.anComponentRenamed, e.Component as IComponent,
                            e.OldName, e.NewName, null);
                    }
                }
            }
        }

        private void componentChangeService_ComponentRemoving(object sender, ComponentEventArgs e)
        {
        }

        /// <summary>
        /// Forwarded after the component has left the container, only to designers that support its
        /// exact type.
        /// </summary>
        private void componentChangeService_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            if (e.Component != null)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null && IsSupportedType(desc, e.Component))
                    {
                        desc.Designer.PerformAction(ActionNames.anComponentRemoved, e.Component,
                            null, null, null);
                    }
                }
            }
        }

        private void componentChangeService_ComponentChanging(object sender, ComponentChangingEventArgs e)
        {
        }

        /// <summary>
        /// Changes with no Member are skipped, so designers only see property-level changes,
        /// receiving the old value, the new value and the member descriptor.
        /// </summary>
        private void componentChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (e.Component is IComponent && e.Member != null)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null && IsSupportedType(desc, e.Component as IComponent))
                    {
                        desc.Designer.PerformAction(ActionNames.anComponentChanged, e.Component as IComponent, 
                            e.OldValue, e.NewValue, e.Member);
                    }
                }
            }
        }

        private void componentChangeService_ComponentAdding(object sender, ComponentEventArgs e)
        {
        }

        /// <summary>
        /// Forwarded after the component is in the container, only to designers that support its
        /// exact type.
        /// </summary>
        private void componentChangeService_ComponentAdded(object sender, ComponentEventArgs e)
        {
            if (e.Component != null)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null && IsSupportedType(desc, e.Component))
                    {
                        desc.Designer.PerformAction(ActionNames.anComponentAdded, e.Component,
                            null, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a page for the designer, records it under tabName, adds it to the tab control
        /// and then connects the designer to the page's window.
        /// </summary>
        public void AddDesigner(string tabName, int image, IAldaLixerInstance designer)
        {
            TabPage page = new TabPage();
            page.BackColor = this.defaultView.BackColor;
            // Spaces are removed for the control name, so "My Tab" gets the Name "MyTab" while the
            // visible text stays "My Tab".
            page.Name = tabName.Replace(" ", string.Empty);
            page.Padding = new Padding(3, 3, 3, 3);
            page.TabIndex = 0;
            page.Text = tabName;
            page.ImageIndex = image;
            page.UseVisualStyleBackColor = false;
            DesignerDescriptor desc = new DesignerDescriptor(designer, page, designerHost);
            // Assigning through the indexer replaces any descriptor already stored under the same
            // name, so only the latest one receives notifications and is destroyed by Dispose.
            this.tabList[tabName] = desc;
            this.flatTabControl.Controls.Add(page);
            // Connect runs after the page is in the tab control so the designer is attached to a
            // page that is already part of the visible control tree.
            desc.Connect();
        }

        /// <summary>
        /// Matches exact runtime types only: if BaseTypes holds typeof(Button) and the component is
        /// a class derived from Button, IndexOf returns -1 and the designer is not notified.
        /// </summary>
        private bool IsSupportedType(DesignerDescriptor desc, IComponent component)
        {
            if (Array.IndexOf(desc.Designer.BaseTypes, component.GetType()) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the gate checked by the activation and tab-change handlers.
        /// </summary>
        private void host_LoadComplete(object sender, EventArgs e)
        {
            this.loaded = true;
        }

        /// <summary>
        /// Each activation after loading sends anDesignerActivated with no arguments to every
        /// designer, in sorted tab-name order.
        /// </summary>
        private void host_Activated(object sender, EventArgs e)
        {
            if (this.firstStart)
            {
                this.firstStart = false;
            }

            if (this.loaded)
            {
                for (int i = 0; i < this.tabList.Count; i++)
                {
                    DesignerDescriptor desc = this.tabList.GetValueList()[i] as DesignerDescriptor;
                    if (desc != null)
                    {
                        desc.Designer.PerformAction(ActionNames.anDesignerActivated, null, null,
                            null, null);
                    }
                }
            }
        }

        private void host_Deactivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pairs one designer instance with the tab page it draws into.
        /// </summary>
        private class DesignerDescriptor
        {
            private TabPage tabPage;
            private IDesignerHost designerHost;
            private IAldaLixerInstance designer;

            public DesignerDescriptor(IAldaLixerInstance designer, TabPage page, IDesignerHost designerHost)
            {
                this.designer = designer;
                this.tabPage = page;
                this.designerHost = designerHost;
            }

            public void Connect()
            {
                if (this.tabPage != null)
                {
                    // Reading Handle forces creation of the page's native window, so the designer
                    // always receives a live window handle.
                    this.designer.Connect(this.tabPage.Handle);
                    this.InitializeCallbacks();
                }
            }

            /// <summary>
            /// Destroys the designer instance; the tab page itself is left in the tab control.
            /// </summary>
            public void Disconnet()
            {
                if (this.designer != null)
                {
                    this.designer.Destroy();
                }
            }

            private void InitializeCallbacks()
            {
            }

            public TabPage Page
            {
                get { return this.tabPage; }
            }

            public IAldaLixerInstance Designer
            {
                get { return this.designer; }
            }
        }
        
    }
}
