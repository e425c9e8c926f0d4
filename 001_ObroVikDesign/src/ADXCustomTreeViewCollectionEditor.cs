/*
 * Implements a modal property editor that opens a tree-based collection dialog inside a Windows
 * Forms designer and returns the edited collection. EditValue does the work in a fixed order: it
 * blocks re-entry, gets the dialog service and the form from CreateCollectionForm, stores the
 * context, and opens a designer transaction. It then listens for component change notifications
 * while the dialog is shown, and undoes all of this in nested finally blocks. The nested form
 * calls back into the protected members here (GetItems, SetItems, CreateInstance, DestroyInstance,
 * CanRemoveInstance) through its editor reference. Context and the services reached through it are
 * only set while EditValue is running.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace ObroVik.Design
{
    /// <summary>
    /// Provides a modal tree view editor for collections of design-time components. 
    /// </summary>
    [ComVisible(false)]
    public partial class ADXCustomTreeViewCollectionEditor : UITypeEditor
    {
        /// <summary>
        /// Returned unchanged by CreateNewItemTypes; NewItemTypes caches the first non-null value
        /// it sees, so later changes to this array are not picked up.
        /// </summary>
        protected System.Type[] types;
        /// <summary>
        /// Created fresh on each EditValue call and disposed and cleared in its finally, so it is
        /// null between dialogs.
        /// </summary>
        private ADXCustomCollectionForm collectionForm;
        /// <summary>
        /// Filled lazily by CollectionItemType on first read and kept for the life of the editor.
        /// </summary>
        private System.Type collectionItemType;
        /// <summary>
        /// Set at the start of a dialog and cleared in the finally; while it is null, GetService
        /// returns null and no designer services are reachable.
        /// </summary>
        private ITypeDescriptorContext context;
        /// <summary>
        /// Reset to false before each dialog and set true after the first forwarded changed event,
        /// so the context is notified at most once per dialog.
        /// </summary>
        private bool ignoreChangedEvents;
        /// <summary>
        /// Same one-shot rule as ignoreChangedEvents, applied to changing events.
        /// </summary>
        private bool ignoreChangingEvents;
        /// <summary>
        /// Cache for NewItemTypes; it stays null, and is asked for again, as long as
        /// CreateNewItemTypes returns null.
        /// </summary>
        private System.Type[] newItemTypes;
        /// <summary>
        /// Collection type given to the constructor; CollectionType returns it and
        /// CreateCollectionItemType reflects over it.
        /// </summary>
        private System.Type type;
        /// <summary>
        /// Re-entry guard: while a dialog is open, a nested EditValue call returns the value
        /// untouched.
        /// </summary>
        private bool opened;

        /// <summary>
        /// Static and shared by every editor instance: it holds the open form from just before
        /// ShowEditorDialog until the finally clears it.
        /// </summary>
        internal static ADXCustomCollectionForm ActiveInstance;

        /// <summary>
        ///     Post message
        /// </summary>
        [DllImport("user32", CharSet=CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        ///     Calls the window procedure for a specified window and does not return until the window procedure has processed the message.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        ///     ADXCustomTreeViewCollectionEditor constructor
        /// </summary>
        public ADXCustomTreeViewCollectionEditor(System.Type type)
        {
            this.ignoreChangedEvents = false;
            this.ignoreChangingEvents = false;
            // Only the collection type is fixed at construction; the item type and new-item types
            // are resolved lazily on first use.
            this.type = type;
        }
        /// <summary>
        ///     Called to retrieve the value of the New Item Types.
        /// </summary>
        protected System.Type[] CreateNewItemTypes()
        {
            // Passes the types field through as is, so a derived editor sets that field to control
            // which item types can be added.
            return  types;
        }

        /// <summary>
        ///     Returns a value indicating whether the specified object can be removed.
        /// </summary>
        protected virtual bool CanRemoveInstance(object value)
        {
            // Returns false when the item carries an InheritanceAttribute at any level other than
            // NotInherited; otherwise it returns true, including for a null value.
            IComponent comp = value as IComponent;
            if (value != null)
            {
                InheritanceAttribute attribute = (InheritanceAttribute)TypeDescriptor.GetAttributes(comp)[typeof(InheritanceAttribute)];
                if ((attribute != null) && (attribute.InheritanceLevel != InheritanceLevel.NotInherited))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        ///     Returns a value indicating whether multiple selection can be used.
        /// </summary>
        protected virtual bool CanSelectMultipleInstances()
        {
            // The base editor always allows multi-selection; the form reads this through its own
            // CanSelectMultipleInstances.
            return true;
        }
        /// <summary>
        ///     Creates a form to display the editor.
        /// </summary>
        protected virtual ADXCustomCollectionForm CreateCollectionForm()
        {
            // EditValue calls CreateDesigner and other members on the result directly, so a
            // derived editor overrides this to supply its form.
            return null;
        }
        /// <summary>
        ///     Gets the type of collection item.
        /// </summary>
        protected virtual System.Type CreateCollectionItemType()
        {
            // Takes the type of the first public property named Item or Items. For example, a
            // collection whose indexer returns Foo yields Foo. Without such a property the item
            // type falls back to object.
            PropertyInfo[] items = this.CollectionType.GetProperties();
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Name.Equals("Item") || items[i].Name.Equals("Items"))
                {
                    return items[i].PropertyType;
                }
            }
            return typeof(object);
        }
        /// <summary>
        ///     Creates an instance of the specified type.
        /// </summary>
        protected virtual object CreateInstance(System.Type itemType)
        {
            // Takes the host from the current context; outside EditValue the context is null, so
            // the static overload falls back to reflection.
            return CreateInstance(itemType, (IDesignerHost)GetService(typeof(IDesignerHost)), null);
        }

        /// <summary>
        ///     Creates an instance of the specified type.
        /// </summary>
        internal static object CreateInstance(System.Type itemType, IDesignerHost host, string name)
        {
            // Component types are created through the host, which sites them under the given name
            // (or a generated one when name is null), and their ComponentDesigner is initialised
            // with default values. Non-component types, or a null result from the host, go to the
            // public parameterless constructor.
            object obj2 = null;
            if (typeof(IComponent).IsAssignableFrom(itemType) && (host != null))
            {
                obj2 = host.CreateComponent(itemType, name);
                IDesigner designer = host.GetDesigner((IComponent)obj2);
                if (designer is ComponentDesigner)
                {
                    ((ComponentDesigner)designer).InitializeNewComponent(null);
                }
            }
            if (obj2 == null)
            {
                obj2 = Activator.CreateInstance(itemType, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public, null, null, null);
            }
            return obj2;
        }

        /// <summary>
        ///     Destroys the specified instance of the object.
        /// </summary>
        protected virtual void DestroyInstance(object instance)
        {
            // Only components are destroyed. With a host, they are removed through
            // DestroyComponent; without one they are simply disposed. Non-component values are
            // ignored.
            if (instance is IComponent)
            {
                IDesignerHost service = (IDesignerHost)this.GetService(typeof(IDesignerHost));
                if (service != null)
                {
                    service.DestroyComponent((IComponent)instance);
                }
                else
                {
                    ((IComponent)instance).Dispose();
                }
            }
        }
        /// <summary>
        ///      Handles the changed event of a component.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // Forwards only the first change made to some component other than the edited
            // instance, so the property's owner is marked changed once per dialog.
            if (!this.ignoreChangedEvents)
            {
                // Guard against the first changed event that the form itself generates. 
                if (sender == this.Context.Instance) return;
                
                this.ignoreChangedEvents = true;
                this.Context.OnComponentChanged();
            }

        }
        /// <summary>
        ///     Handles the changing event of a component.
        /// </summary>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
        {
            // Mirrors OnComponentChanged for the changing notification, again once per dialog and
            // ignoring the edited instance itself.
            if (!this.ignoreChangingEvents)
            {
                // Guard against the first changing event that the form itself generates. 
                if (sender == this.Context.Instance) return;

                this.ignoreChangingEvents = true;
                this.Context.OnComponentChanging();
            }

        }

        /// <summary>
        ///     Edits the specified value.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Declared outside the try blocks so the outermost finally can reach the root designer
            // again after the dialog closes.
            IDesignerHost _host = null;
            // With no provider, or while a dialog is already open, the value is returned
            // unchanged.
            if ((provider != null) && !this.opened)
            {
                try
                {
                    this.opened = true;
                    // Without the dialog service nothing can be shown; the outer finally still
                    // clears opened on this early return.
                    IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (service == null)
                    {
                        return value;
                    }
                    this.collectionForm = this.CreateCollectionForm();
                    try
                    {
                        // Stored before any service lookup, because GetService, and the form's
                        // services that go through it, read this field.
                        this.context = context;
                        _host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
                        //to prevent from displaying its own smart tag designer at this moment
                        if (_host != null && _host.GetDesigner(_host.RootComponent) is System.Windows.Forms.Design.ComponentDocumentDesigner)
                        {
                            System.Windows.Forms.Design.ComponentDocumentDesigner cdd = _host.GetDesigner(_host.RootComponent) as System.Windows.Forms.Design.ComponentDocumentDesigner;
                            if (cdd.Control != null && cdd.Control.Parent is DesignerSurface)
                            {
                                DesignerSurface ds = cdd.Control.Parent as DesignerSurface;
                                // SendMessage is synchronous, so the designer surface handles the
                                // message before the dialog appears.
                                SendMessage(ds.Handle, 0x0496, IntPtr.Zero, IntPtr.Zero);
                            }
                        }

                        // The designer hook runs before the value is assigned, so derived forms
                        // can prepare before OnEditValueChanged fires.
                        this.collectionForm.CreateDesigner();

                        // Assigning EditValue raises the form's OnEditValueChanged, which lets it
                        // load the collection.
                        this.collectionForm.EditValue = value;
                        // Re-armed for each dialog, so the first external change made during this
                        // session is forwarded to the context.
                        this.ignoreChangingEvents = false;
                        this.ignoreChangedEvents = false;
                        DesignerTransaction transaction = null;
                        IComponentChangeService service2 = null;
                        try
                        {
                            try
                            {
                                if (_host != null)
                                {
                                    // Groups every designer change made while the dialog is open
                                    // into one transaction, which the finally commits whether the
                                    // dialog ended with OK or Cancel.
                                    transaction = _host.CreateTransaction("Creating an instance of the  '" + this.CollectionItemType.Name + "' type.");
                                }
                            }
                            catch (CheckoutException exception)
                            {
                                // A cancelled checkout aborts the edit and returns the original
                                // value; any other checkout failure propagates.
                                if (exception == CheckoutException.Canceled)
                                {
                                    return value;
                                }
                                throw exception;
                            }
                            service2 = (_host != null) ? ((IComponentChangeService)_host.GetService(typeof(IComponentChangeService))) : null;
                            if (service2 != null)
                            {
                                // Both handlers are attached only when the host offers the change
                                // service, and the finally detaches them under the same null
                                // check.
                                service2.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
                                service2.ComponentChanging += new ComponentChangingEventHandler(this.OnComponentChanging);
                            }
                            ActiveInstance = this.collectionForm;
                            // Blocks until the dialog closes and ignores its result; the caller
                            // receives whatever EditValue holds, which the form's Items setter may
                            // have replaced.
                            this.collectionForm.ShowEditorDialog(service);
                            return this.collectionForm.EditValue;
                        }
                        finally
                        {
                            // Runs even after an exception or early return: it clears the context
                            // and ActiveInstance, drops the form's value, commits the transaction
                            // and detaches the handlers.
                            this.context = null;
                            ActiveInstance = null;
                            this.collectionForm.EditValue = null;
                            if (transaction != null)
                            {
                                transaction.Commit();
                            }
                            if (service2 != null)
                            {
                                service2.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
                                service2.ComponentChanging -= new ComponentChangingEventHandler(this.OnComponentChanging);
                            }
                        }
                    }
                    finally
                    {
                        // Disposes the form on every path out, including a failed transaction or
                        // an exception thrown by the dialog.
                        if (this.collectionForm != null)
                        {
                            this.collectionForm.DestroyDesigner();
                            this.collectionForm.Dispose();
                            this.collectionForm = null;
                        }
                    }

                }
                finally
                {
                    // Cleared on every exit, including the early returns, so the editor can be
                    // opened again.
                    this.opened = false;

                    //to restore smart tags after collection editor closed
                    if (_host != null && _host.GetDesigner(_host.RootComponent) is System.Windows.Forms.Design.ComponentDocumentDesigner)
                    {
                        System.Windows.Forms.Design.ComponentDocumentDesigner cdd = _host.GetDesigner(_host.RootComponent) as System.Windows.Forms.Design.ComponentDocumentDesigner;
                        if (cdd.Control != null && cdd.Control.Parent is DesignerSurface)
                        {
                            DesignerSurface ds = cdd.Control.Parent as DesignerSurface;
                            // PostMessage only queues the message, so it is handled after
                            // EditValue has returned.
                            PostMessage(ds.Handle, 0x0482, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                }
            }
            // Reached only when there was no provider or a dialog was already open.
            return value;
        }

        /// <summary>
        ///     Gets the edit style.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        ///     Gets the collection items that are referenced by the property value. 
        /// </summary>
        protected virtual object[] GetItems(object editValue)
        {
            // Returns a new array holding the collection's current elements in enumeration order,
            // so later changes to the collection do not affect it. Null or a non-ICollection value
            // yields an empty array.
            if ((editValue == null) || !(editValue is ICollection))
            {
                return new object[0];
            }
            ArrayList list = new ArrayList();
            ICollection is2 = (ICollection)editValue;
            foreach (object obj2 in is2)
            {
                list.Add(obj2);
            }
            Array array = new object[list.Count];
            list.CopyTo(array, 0);
            return (object[])array;
        }
        /// <summary>
        ///     Gets an object representing a service provided by the component or by its Site. 
        /// </summary>
        protected object GetService(System.Type serviceType)
        {
            // Returns null whenever no dialog is open, because the context is only stored during
            // EditValue.
            if (this.Context != null)
            {
                return this.Context.GetService(serviceType);
            }
            return null;
        }
        /// <summary>
        ///     Returns a value indicating whether any of the objects is inherited read-only.
        /// </summary>
        private bool IsAnyObjectInheritedReadOnly(object[] items)
        {
            // Only unsited components are checked. The inheritance service is fetched once, at the
            // first such component, and the method returns true at the first item marked
            // InheritedReadOnly. Sited components and non-components are skipped.
            bool retVal = false;
            IInheritanceService service = null;
            foreach (object obj2 in items)
            {
                IComponent comp = obj2 as IComponent;
                if ((comp != null) && (comp.Site == null))
                {
                    if (!retVal)
                    {
                        retVal = true;
                        if (this.Context != null)
                        {
                            service = (IInheritanceService)this.Context.GetService(typeof(IInheritanceService));
                        }
                    }
                    if ((service != null) && service.GetInheritanceAttribute(comp).Equals(InheritanceAttribute.InheritedReadOnly))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        ///     Sets the specified collection items in the property value. 
        /// </summary>
        protected virtual object SetItems(object editValue, object[] value)
        {
            // For an IList, the list is cleared and refilled in the given order; for example,
            // [A,B,C] with value [C,A] leaves [C,A]. The same object is always returned, so the
            // form's Items setter never swaps EditValue. A non-list or null value is returned
            // untouched.
            if (editValue != null)
            {
               this.GetItems(editValue);


                if (!(editValue is IList))
                {
                    return editValue;
                }
                IList is2 = (IList)editValue;
                is2.Clear();
                for (int i = 0; i < value.Length; i++)
                {
                    is2.Add(value[i]);
                }
            }
            return editValue;
        }
        /// <summary>
        ///     Displays the Help for this editor.
        /// </summary>
        protected virtual void ShowHelp()
        {
            // Does nothing when the help service is unavailable.
            IHelpService service = this.GetService(typeof(IHelpService)) as IHelpService;
            if (service != null)
            {
                service.ShowHelpFromKeyword(this.HelpTopic);
            }
        }

        /// <summary>
        ///     Gets the type of the collection item.
        /// </summary>
        protected System.Type CollectionItemType
        {
            get
            {
                // Resolved once per editor, on first use.
                if (this.collectionItemType == null)
                {
                    this.collectionItemType = this.CreateCollectionItemType();
                }
                return this.collectionItemType;
            }
        }
        /// <summary>
        ///     Gets the type of the collection.
        /// </summary>
        protected System.Type CollectionType
        {
            get
            {
                return this.type;
            }
        }
        /// <summary>
        ///     Gets the current ITypeDescriptorContext for this editor instance.
        /// </summary>
        protected ITypeDescriptorContext Context
        {
            get
            {
                return this.context;
            }
        }
        /// <summary>
        ///     Gets the Help topic to display for the editor's dialog.
        /// </summary>
        protected virtual string HelpTopic
        {
            get
            {
                // The base editor passes an empty keyword to the help service.
                return "";
            }
        }
        /// <summary>
        ///     Gets the data types that this collection editor can contain.
        /// </summary>
        protected System.Type[] NewItemTypes
        {
            get
            {
                // Only a non-null result is cached.
                if (this.newItemTypes == null)
                {
                    this.newItemTypes = this.CreateNewItemTypes();
                }
                return this.newItemTypes;
            }
        }
    }
}
