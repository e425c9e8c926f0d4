/*
 * Provides the dialog for the editor: a TreeView of items on the left feeds a PropertyGrid on the
 * right. Selecting a node calls UpdateEnabled, which loads the node's ListItem into the grid. Grid
 * edits and external changes to original items set dirty, and OK writes the child nodes of the
 * first root back through the Items setter, which calls the editor's SetItems between changing and
 * changed notifications. Dragging within the tree uses native image-list drag helpers, a timer for
 * auto-scroll, and overridable hooks that decide drop effects and perform the drop. Size and
 * position are stored per DesignerID under the current user's registry key when the form closes
 * and are read back by RestoreSize.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Reflection;
using System.Drawing.Design;
using System.Collections;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Resources;
namespace ObroVik.Design
{
    partial class ADXCustomTreeViewCollectionEditor
    {
        [ComVisible(false)]
        public class ADXCustomCollectionForm : Form
        {
            /// <summary>
            /// Three-state flag for CollectionEditable: Dynamic works the answer out from the
            /// collection each time, while Yes and No are fixed once the setter has run.
            /// </summary>
            private const short EditableDynamic = 0;
            private const short EditableNo = 2;
            private const short EditableYes = 1;
            private short editableState = EditableDynamic;
            /// <summary>
            /// Null when the parameterless constructor is used; most members of this form pass
            /// through it and rely on it being set.
            /// </summary>
            private ADXCustomTreeViewCollectionEditor editor;
            private object value;

            /// <summary>
            /// Set true in the finally of okButton_Click whatever the outcome.
            /// </summary>
            protected bool collectionUpdated = false;
            /// <summary>
            /// Cleared by okButton_Click after a successful write-back.
            /// </summary>
            protected ArrayList createdItems;
            /// <summary>
            /// Set by grid edits or by a change to an original item; OK writes items back only when
            /// this is true and the collection is editable.
            /// </summary>
            protected bool dirty = false;
            /// <summary>
            /// Read by OnComponentChanged by reference to decide whether an external change counts
            /// as dirty, and cleared on OK.
            /// </summary>
            protected ArrayList originalItems;
            /// <summary>
            /// Together with the next three fields, records the table panel's resource position and
            /// height before InitializeComponent shifts it down, plus its width after it is
            /// widened.
            /// </summary>
            protected int originalTableShift;
            protected int originalTableShift2;
            protected int originalTableHeight;
            protected int originalTableWidth;
            /// <summary>
            /// True during a drag, so that moving the selection while hovering does not reload the
            /// grid through AfterSelect.
            /// </summary>
            protected bool lockUpdates = false;
            /// <summary>
            /// Drives auto-scroll during a drag; it is enabled on DragEnter and stopped on mouse
            /// up, drop, leave and OK.
            /// </summary>
            Timer timer = new Timer();

            protected Button addButton;
            protected Button cancelButton;
            protected Button addDownButton;
            /// <summary>
            /// A TreeView in spite of its name; OK reads the items from the children of its first
            /// root node.
            /// </summary>
            protected TreeView listBox;
            protected PropertyGrid propertyBrowser;
            protected Button downButton;
            protected Button okButton;
            protected Button helpButton;
            protected Label membersLabel;
            protected Label propertiesLabel;
            protected Button upButton;
            protected Button removeButton;

            protected GroupBox groupBox1;
            protected GroupBox groupBox2;

            protected TableLayoutPanel addRemoveTableLayoutPanel;
            protected TableLayoutPanel okCancelTableLayoutPanel;
            protected TableLayoutPanel overArchingTableLayoutPanel;

            protected Panel topPanel;
            protected Panel leftPanel;

            /// <summary>
            /// The node being dragged; it is set in ItemDrag and cleared after a drop.
            /// </summary>
            protected TreeNode dragNode;
            /// <summary>
            /// The last node hovered in a move drag, so the selection changes only when the cursor
            /// reaches a different node.
            /// </summary>
            protected TreeNode tempDropNode;
            /// <summary>
            /// Holds the single drag bitmap; it is cleared and resized for each drag.
            /// </summary>
            protected ImageList imageListDrag;

            public ADXCustomCollectionForm()
            {
                this.InitializeComponent();
            }

            /// <summary>
            /// InitializeComponent has to run before HookEvents, because the handlers attach to the
            /// controls it creates.
            /// </summary>
            public ADXCustomCollectionForm(ADXCustomTreeViewCollectionEditor editor)
            {
                this.editor = editor;
                this.InitializeComponent();
                this.HookEvents();

                this.Load += new System.EventHandler(this.Form_Load);
                this.VisibleChanged += new EventHandler(Form_VisibleChanged);
                this.FormClosed += new FormClosedEventHandler(Form_FormClosed);

                this.timer.Interval = 200;
                this.timer.Tick += new System.EventHandler(this.timer_Tick);

                // Sets the tree row height from the form font; OnFontChanged repeats this.
                AdjustListBoxItemHeight();
            }

            /// <summary>
            /// Loads the standard collection editor resources, then widens the layout: the tree
            /// grows by half its resource width, while the table and client area grow by the full
            /// width and move down by the hidden top panel's 120 pixels. For example, a 200-pixel
            /// tree gives widthdiv2 = 100, so the tree becomes 300 wide and the client area becomes
            /// 200 wider and 120 taller. Add, remove, cancel and help are hidden.
            /// </summary>
            private void InitializeComponent()
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(CollectionEditor));
                this.membersLabel = new System.Windows.Forms.Label();
                this.listBox = new System.Windows.Forms.TreeView();
                this.upButton = new System.Windows.Forms.Button();
                this.downButton = new System.Windows.Forms.Button();
                this.propertiesLabel = new System.Windows.Forms.Label();
                this.propertyBrowser = new System.Windows.Forms.PropertyGrid();
                this.addButton = new System.Windows.Forms.Button();
                this.removeButton = new System.Windows.Forms.Button();
                this.addDownButton = new System.Windows.Forms.Button();
                this.okButton = new System.Windows.Forms.Button();
                this.cancelButton = new System.Windows.Forms.Button();
                this.helpButton = new System.Windows.Forms.Button();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.topPanel = new System.Windows.Forms.Panel();
                this.leftPanel = new System.Windows.Forms.Panel();
                this.propertyBrowser.SuspendLayout();
                this.groupBox2 = new System.Windows.Forms.GroupBox();
                this.okCancelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.overArchingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.addRemoveTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.imageListDrag = new System.Windows.Forms.ImageList();
                this.okCancelTableLayoutPanel.SuspendLayout();
                this.overArchingTableLayoutPanel.SuspendLayout();
                this.SuspendLayout();

                topPanel.Location = new System.Drawing.Point(0, 0);
                topPanel.Name = "topPanel";
                topPanel.Size = new System.Drawing.Size(100, 120);
                topPanel.TabIndex = 1;
                topPanel.Dock = System.Windows.Forms.DockStyle.Top;
                topPanel.Visible = false;

                leftPanel.Location = new System.Drawing.Point(0, 0);
                leftPanel.Name = "leftPanel";
                leftPanel.Size = new System.Drawing.Size(200, 120);
                leftPanel.TabIndex = 1;
                leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
                leftPanel.Visible = false;

                // imageListDrag
                this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
                this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;

                // membersLabel
                resources.ApplyResources(this.membersLabel, "membersLabel");
                this.membersLabel.Name = "membersLabel";
                // listbox
                resources.ApplyResources(this.listBox, "listbox");
                this.listBox.Name = "listbox";
                this.listBox.HideSelection = false;
                this.listBox.AllowDrop = true;
                this.overArchingTableLayoutPanel.SetRowSpan(this.listBox, 2);
                {
                    // width of listBox/2
                    int widthdiv2 = this.listBox.Width / 2;

                    // upButton
                    resources.ApplyResources(this.upButton, "upButton");
                    this.upButton.Name = "upButton";
                    // downButton
                    resources.ApplyResources(this.downButton, "downButton");
                    this.downButton.Name = "downButton";
                    // propertiesLabel
                    resources.ApplyResources(this.propertiesLabel, "propertiesLabel");
                    this.propertiesLabel.AutoEllipsis = true;
                    this.propertiesLabel.AutoSize = true;
                    this.propertiesLabel.Name = "propertiesLabel";
                    // propertyBrowser
                    resources.ApplyResources(this.propertyBrowser, "propertyBrowser");
                    this.propertyBrowser.CommandsVisibleIfAvailable = false;
                    this.propertyBrowser.Name = "propertyBrowser";
                    this.propertyBrowser.ToolbarVisible = true;
                    // listbox resize
                    this.listBox.Size = new Size(this.listBox.Width + widthdiv2, this.propertyBrowser.Height);

                    this.overArchingTableLayoutPanel.SetRowSpan(this.propertyBrowser, 3);
                    // addButton
                    resources.ApplyResources(this.addButton, "addButton");
                    this.addButton.Name = "addButton";
                    this.addButton.Visible = false;
                    // removeButton
                    resources.ApplyResources(this.removeButton, "removeButton");
                    this.removeButton.Visible = false;
                    this.removeButton.Name = "removeButton";
                    // okButton
                    resources.ApplyResources(this.okButton, "okButton");
                    this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.okButton.Name = "okButton";
                    this.okButton.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left)); //anchor to top left 
                    this.okButton.MinimumSize = new Size(okButton.Width, okButton.Height); //lock the minimum size
                    // cancelButton
                    resources.ApplyResources(this.cancelButton, "cancelButton");
                    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.cancelButton.Name = "cancelButton";
                    this.cancelButton.Visible = false;
                    // okCancelTableLayoutPanel
                    resources.ApplyResources(this.okCancelTableLayoutPanel, "okCancelTableLayoutPanel");
                    this.overArchingTableLayoutPanel.SetColumnSpan(this.okCancelTableLayoutPanel, 3);
                    this.okCancelTableLayoutPanel.Controls.Add(this.cancelButton, 0, 0);
                    this.okCancelTableLayoutPanel.Controls.Add(this.okButton, 1, 0);
                    this.okCancelTableLayoutPanel.Name = "okCancelTableLayoutPanel";
                    // overArchingTableLayoutPanel
                    resources.ApplyResources(this.overArchingTableLayoutPanel, "overArchingTableLayoutPanel");
                    this.originalTableShift = overArchingTableLayoutPanel.Location.Y;
                    this.originalTableShift2 = overArchingTableLayoutPanel.Location.X;
                    this.originalTableHeight = overArchingTableLayoutPanel.Size.Height;
                    {
                        Point p = overArchingTableLayoutPanel.Location;
                        Point p1 = new Point(p.X, overArchingTableLayoutPanel.Location.Y + topPanel.Height);

                        overArchingTableLayoutPanel.Location = p1;

                        Size s1 = new Size(overArchingTableLayoutPanel.Width + 2 * widthdiv2, overArchingTableLayoutPanel.Height);
                        overArchingTableLayoutPanel.Size = s1;

                        this.originalTableWidth = overArchingTableLayoutPanel.Size.Width;

                        this.overArchingTableLayoutPanel.Controls.Add(this.downButton, 1, 2);
                        this.overArchingTableLayoutPanel.Controls.Add(this.propertiesLabel, 2, 0);
                        this.overArchingTableLayoutPanel.Controls.Add(this.membersLabel, 0, 0);
                        this.overArchingTableLayoutPanel.Controls.Add(this.listBox, 0, 1);
                        this.overArchingTableLayoutPanel.Controls.Add(this.propertyBrowser, 2, 1);
                        this.overArchingTableLayoutPanel.Controls.Add(this.okCancelTableLayoutPanel, 0, 4);
                        this.overArchingTableLayoutPanel.Controls.Add(this.upButton, 1, 1);
                        this.overArchingTableLayoutPanel.Name = "overArchingTableLayoutPanel";
                        // addRemoveTableLayoutPanel
                        resources.ApplyResources(this.addRemoveTableLayoutPanel, "addRemoveTableLayoutPanel");
                        this.addRemoveTableLayoutPanel.Controls.Add(this.addButton, 0, 0);
                        this.addRemoveTableLayoutPanel.Controls.Add(this.removeButton, 2, 0);
                        this.addRemoveTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
                        this.addRemoveTableLayoutPanel.Name = "addRemoveTableLayoutPanel";
                        // ADXCustomCollectionForm
                        this.AcceptButton = this.okButton;
                        resources.ApplyResources(this, "$this");
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                        this.ClientSize = new Size(this.ClientSize.Width + 2 * widthdiv2,this.ClientSize.Height+ topPanel.Height);
                        this.CancelButton = this.cancelButton;
                        this.Controls.Add(this.topPanel);
                        this.Controls.Add(this.leftPanel);
                        this.Controls.Add(this.overArchingTableLayoutPanel);
                        this.HelpButton = false;
                        this.MaximizeBox = false;
                        this.MinimizeBox = false;
                        this.Name = "CollectionEditor";
                        this.ShowIcon = true;
                        this.ShowInTaskbar = false;
                        this.okCancelTableLayoutPanel.ResumeLayout(false);
                        this.okCancelTableLayoutPanel.PerformLayout();
                        this.overArchingTableLayoutPanel.ResumeLayout(false);
                        this.overArchingTableLayoutPanel.PerformLayout();
                        this.ResumeLayout(false);
                    }
                }
            }

            /// <summary>
            /// Lets code outside the form reach the grid.
            /// </summary>
            internal PropertyGrid PropertyBrowser
            {
                get
                {
                    return this.propertyBrowser;
                }
            }

            /// <summary>
            /// Empty hook that EditValue calls before assigning the value; DestroyDesigner is its
            /// counterpart and runs in EditValue's finally before disposal.
            /// </summary>
            internal virtual void CreateDesigner()
            {
            }

            internal virtual void DestroyDesigner()
            {
            }

            /// <summary>
            /// Names the registry value that holds this form's saved layout, so each derived
            /// designer keeps its own entry.
            /// </summary>
            internal virtual string DesignerID()
            {
                return "Default";
            }

            internal virtual void DoBarResize(int width, int height)
            {
            }

            internal virtual void DoControlSelect(string controlID)
            {
            }

            // Called when the list item selection changes
            protected virtual void UpdateEnabled()
            {
                // With no selection the grid is emptied. Otherwise the selected node's Tag must be
                // a ListItem; an immutable item type is wrapped in a SelectionWrapper so the grid
                // edits through it. An inherited read-only item disables the grid and the remove,
                // up and down buttons, while the other branch re-enables only the grid.
                if (listBox.SelectedNode == null)
                {
                    this.propertiesLabel.Text = "Properties:";
                    propertyBrowser.SelectedObject = null;
                }
                else
                {
                    object[] items;
                    if (this.IsImmutable)
                        items = new object[] { new SelectionWrapper(this.CollectionType, this.CollectionItemType, this.listBox, (ListItem)listBox.SelectedNode.Tag) };
                    else
                        items = new object[] { ((ListItem)listBox.SelectedNode.Tag).Value };
                    this.propertiesLabel.Text = this.GetDisplayText((ListItem)this.listBox.SelectedNode.Tag);
                    if (this.editor.IsAnyObjectInheritedReadOnly(items))
                    {
                        this.propertyBrowser.SelectedObjects = null;
                        this.propertyBrowser.Enabled = false;
                        this.removeButton.Enabled = false;
                        this.upButton.Enabled = false;
                        this.downButton.Enabled = false;
                    }
                    else
                    {
                        this.propertyBrowser.Enabled = true;
                        this.propertyBrowser.SelectedObjects = items;
                    }
                }
            }

            /// <summary>
            /// This and the next three members pass straight to the editor, so they need the editor
            /// constructor.
            /// </summary>
            protected bool CanRemoveInstance(object value)
            {
                return this.editor.CanRemoveInstance(value);
            }

            protected virtual bool CanSelectMultipleInstances()
            {
                return this.editor.CanSelectMultipleInstances();
            }

            protected object CreateInstance(Type itemType)
            {
                return this.editor.CreateInstance(itemType);
            }

            protected void DestroyInstance(object instance)
            {
                this.editor.DestroyInstance(instance);
            }

            /// <summary>
            /// True when the item type's converter can create instances. Otherwise it is true only
            /// if every property of the item type is read-only, and the first writable property
            /// returns false. For example, a type whose converter cannot create instances but which
            /// has one settable property is edited directly, not through SelectionWrapper.
            /// </summary>
            protected bool IsImmutable
            {
                get
                {
                    bool res = true;
                    if (!TypeDescriptor.GetConverter(this.CollectionItemType).GetCreateInstanceSupported())
                    {
                        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this.CollectionItemType);
                        foreach (PropertyDescriptor prop in props)
                        {
                            if (!prop.IsReadOnly)
                                return false;
                        }
                    }
                    return res;
                }
            }

            /// <summary>
            /// Prefers the designer's IUIService. Without it, a message box shows the exception
            /// message, or the full ToString when the message is empty.
            /// </summary>
            protected virtual void DisplayError(Exception e)
            {
                IUIService uiservice = (IUIService)this.GetService(typeof(IUIService));
                if (uiservice != null)
                {
                    uiservice.ShowError(e);
                }
                else
                {
                    string message = e.Message;
                    if ((message == null) || (message.Length == 0))
                    {
                        message = e.ToString();
                    }
                    MessageBox.Show(message, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            /// <summary>
            /// Routes lookups through the editor's context, so designer services are reachable only
            /// while the editor's dialog is running; without an editor it falls back to the form's
            /// own lookup.
            /// </summary>
            protected override object GetService(Type serviceType)
            {
                if (this.editor != null)
                    return this.editor.GetService(serviceType);
                else
                    return base.GetService(serviceType);
            }

            protected virtual void OnEditValueChanged()
            {
            }

            /// <summary>
            /// In Dynamic state the collection type must implement IList. If the current value is
            /// an IList, its IsReadOnly decides; otherwise the type test alone decides. For
            /// example, a read-only list value of an IList type gives false.
            /// </summary>
            internal virtual bool CollectionEditable
            {
                get
                {
                    if (this.editableState == EditableDynamic)
                    {
                        bool value = typeof(System.Collections.IList).IsAssignableFrom(this.editor.CollectionType);
                        
                        if (value)
                        {
                            IList testList = this.EditValue as IList;
                            
                            if (testList != null)
                                return !testList.IsReadOnly;
                        }
                        
                        return value;
                    }

                    return this.editableState == EditableYes;
                }
                // Any assignment fixes the state at Yes or No; nothing here returns it to Dynamic.
                set 
                {
                    if (value)
                        this.editableState = EditableYes;
                    else
                        this.editableState = EditableNo;
                }
            }

            protected Type CollectionItemType
            {
                get
                {
                    return this.editor.CollectionItemType;
                }
            }

            protected Type CollectionType
            {
                get
                {
                    return this.editor.CollectionType;
                }
            }

            protected ITypeDescriptorContext Context
            {
                get
                {
                    return this.editor.Context;
                }
            }

            /// <summary>
            /// The setter raises OnEditValueChanged on every assignment, even when the value is the
            /// same object or null.
            /// </summary>
            public object EditValue
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                    this.OnEditValueChanged();
                }
            }

            /// <summary>
            /// Each read returns a new snapshot from the editor's GetItems, so changing the
            /// returned array does not change the collection.
            /// </summary>
            protected object[] Items
            {
                get
                {
                    return this.editor.GetItems(this.EditValue);
                }
                set
                {
                    // If the context vetoes the change, nothing is written. Otherwise SetItems
                    // runs, EditValue is replaced only if a different object comes back, and the
                    // changed notification follows. Context is the editor's, so it is only set
                    // while a dialog is open.
                    if (this.Context.OnComponentChanging())
                    {
                        // if setting the items changes the value of EditValue...
                        object newEditValue = this.editor.SetItems(this.EditValue, value);
                        if (newEditValue != this.EditValue)
                            // ...then update it.
                            this.EditValue = newEditValue;
                        this.Context.OnComponentChanged();
                    }
                }
            }

            protected Type[] NewItemTypes
            {
                get
                {
                    return this.editor.NewItemTypes;
                }
            }

            //  Event wire-up
            private void HookEvents()
            {
                // AfterSelect is routed to listBox_SelectedIndexChanged.
                this.listBox.KeyDown += new KeyEventHandler(this.listBox_KeyDown);
                this.listBox.AfterSelect += new TreeViewEventHandler(this.listBox_SelectedIndexChanged);

                this.listBox.MouseDown += new MouseEventHandler(this.listBox_MouseDown);
                this.listBox.MouseUp += new MouseEventHandler(this.listBox_MouseUp);

                this.listBox.DragOver += new DragEventHandler(this.listBox_DragOver);
                this.listBox.DragEnter += new DragEventHandler(this.listBox_DragEnter);
                this.listBox.ItemDrag += new ItemDragEventHandler(this.listBox_ItemDrag);
                this.listBox.DragLeave += new EventHandler(this.listBox_DragLeave);
                this.listBox.DragDrop += new DragEventHandler(this.listBox_DragDrop);
                this.listBox.GiveFeedback += new GiveFeedbackEventHandler(this.listBox_GiveFeedback);

                this.upButton.Click += new EventHandler(this.UpButtonClick);
                this.downButton.Click += new EventHandler(this.DownButtonClick);

                this.propertyBrowser.PropertyValueChanged += new PropertyValueChangedEventHandler(this.PropertyGrid_propertyValueChanged);

                this.addButton.Click += new EventHandler(this.addButton_Click);
                this.removeButton.Click += new EventHandler(this.RemoveButtonClick);
                this.okButton.Click += new EventHandler(this.okButton_Click);
                this.cancelButton.Click += new EventHandler(this.CancelButtonClick);

                this.Closing += new CancelEventHandler(this.ADXCustomEditorForm_Closing);
            }

            private void Form_Load(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Receives the split registry fields, including any extras beyond the first four;
            /// returning true tells RestoreSize that the override has handled a missing entry.
            /// </summary>
            protected virtual bool OnLoadSetting(string[] settings)
            {
            
                return false;
            }

            protected virtual void RestoreSettings()
            {
            }

            /// <summary>
            /// Runs each time the form becomes visible, not only the first time.
            /// </summary>
            private void Form_VisibleChanged(object sender, EventArgs e)
            {
                if (this.Visible)
                {
                    this.RestoreSettings();
                }
            }

            /// <summary>
            /// Fills the rectangle from the development environment's main window through the
            /// ProjectItem service; without that service it stays empty. RestoreSize and
            /// Form_FormClosed compare its Width and Height as right and bottom edges.
            /// </summary>
            private Rectangle GetMainWindowRect()
            {
                Rectangle rc = new Rectangle();
                EnvDTE.ProjectItem pi= (GetService(typeof(EnvDTE.ProjectItem)) as EnvDTE.ProjectItem);
                if (null!=pi)
                    Win32.GetWindowRect((System.IntPtr)pi.DTE.MainWindow.HWnd, ref rc);
                return rc;
            }

            /// <summary>
            /// Returns true only when a layout was applied; any failure reading the registry is
            /// swallowed and gives false.
            /// </summary>
            protected bool RestoreSize()
            {
                try 
                {
                        using (ObroVik.Projects.Common.ADXRegistry reg = ObroVik.Projects.Common.ADXRegistry.CurrentUser.CreateKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\"))
                        {
                            if (reg.CurrentKey != null)
                            {


                                // The stored value has the form "width,height,left,top",
                                // optionally followed by extra fields from OnSaveSetting.
                                string settings = (string)reg.CurrentKey.GetValue(this.DesignerID(), string.Empty);
                            
                                if (settings != string.Empty)
                                {
                                    string[] setting = settings.Split(new char[] { ',' });
                                    // Fewer than four fields is treated like an unusable entry,
                                    // and the method returns false.
                                    if (setting.Length >= 4)
                                    {
                                        try 
                                        {
                                            Rectangle rcMain = this.GetMainWindowRect();
                                            int nLeft = Convert.ToInt32(setting[2].Trim());
                                            int nTop = Convert.ToInt32(setting[3].Trim());
                                            int nWidth = Convert.ToInt32(setting[0].Trim());
                                            int nHeight = Convert.ToInt32(setting[1].Trim());
                                            
                                            // A saved position lying wholly outside the main
                                            // window is moved to its midpoint. For example, with
                                            // edges 0 and 1600, a saved left of 2000 exceeds 1600,
                                            // so nLeft becomes 0 + (1600 - 0) / 2 = 800.
                                            if ( nLeft > rcMain.Width || nLeft + nWidth < rcMain.Left)
                                            {
                                                nLeft = rcMain.Left+(rcMain.Width-rcMain.Left)/2;
                                            }
                                            if ( nTop > rcMain.Height || nTop + nHeight < rcMain.Top)
                                            {
                                                nTop = rcMain.Top+(rcMain.Height-rcMain.Top)/2;
                                            }
                                            this.Location = new System.Drawing.Point(nLeft,nTop);
                                            this.Size = new System.Drawing.Size(nWidth, nHeight);
                                            
                                            // Passes every field on, so derived forms can read
                                            // their extra settings; the return value is ignored on
                                            // this path.
                                            OnLoadSetting(setting);
                                            return true;
                                        }
                                        catch (Exception ex)
                                        {
                                            // A field that fails to parse shows its error, and the
                                            // method then falls through and returns false.
                                            MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no stored entry, the override may fill this four-field
                                    // array; if it returns true, the first two fields become the
                                    // form size and the location is left alone.
                                    string[] setting = { "0", "0", "0", "0" };
                                    if (OnLoadSetting(setting)) 
                                    {
                                        this.Size = new System.Drawing.Size(Convert.ToInt32(setting[0].Trim()), Convert.ToInt32(setting[1].Trim()));
                                        return true;
                                    }
                                }
                        }
 
                        }
             }
            catch {
                }
                // Also reached after a parse error, and after an entry with fewer than four
                // fields.
                return false;
            }

            protected override void OnSizeChanged(EventArgs e) 
            {
                base.OnSizeChanged(e);
            }

            /// <summary>
            /// Extra text appended after the four layout fields; null means that only the four are
            /// stored.
            /// </summary>
            protected virtual string OnSaveSetting()
            {
                return null;
            }

            /// <summary>
            /// If the form ends up outside the main window, horizontally or vertically, the stored
            /// value is deleted so that the next RestoreSize finds nothing. Otherwise it writes,
            /// for example, "600,400,120,80", or "600,400,120,80,extra" when OnSaveSetting returns
            /// text.
            /// </summary>
            private void Form_FormClosed(object sender, FormClosedEventArgs e)
            {
                bool fDestroy = false;

                                using (ObroVik.Projects.Common.ADXRegistry reg = ObroVik.Projects.Common.ADXRegistry.CurrentUser.CreateKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\"))
                                {
                                    if (reg.CurrentKey != null)
                                    {
                                        string strExtraSetting = this.OnSaveSetting();

                                        Rectangle rcMain = this.GetMainWindowRect();
                                        if (this.Left > rcMain.Width ||
                                            this.Left + this.Width < rcMain.Left)
                                        {
                                            fDestroy = true;
                                        }

                                        if (this.Top > rcMain.Height ||
                                           this.Top + this.Height < rcMain.Top)
                                        {
                                            fDestroy = true;
                                        }

                                        if (fDestroy)
                                        {
                                            // Passing false means that a value which is already
                                            // missing raises no exception.
                                            reg.CurrentKey.DeleteValue(this.DesignerID(), false);
                                        }
                                        else
                                        {
                                            if (strExtraSetting == null)
                                                reg.CurrentKey.SetValue(this.DesignerID(), this.Size.Width.ToString() + "," + this.Size.Height.ToString() + "," + (Convert.ToInt32(this.Left).ToString() + "," + Convert.ToInt32(this.Top).ToString()));
                                            else
                                                reg.CurrentKey.SetValue(this.DesignerID(), this.Size.Width.ToString() + "," + this.Size.Height.ToString() + "," + (Convert.ToInt32(this.Left).ToString() + "," + Convert.ToInt32(this.Top).ToString() + "," + strExtraSetting));
                                        }

                                    }
                                }

            }

            /// <summary>
            /// Gates the Delete key in listBox_KeyDown.
            /// </summary>
            protected virtual bool IsRemoveItemAllowed()
            {
                return true;
            }

            private void ADXCollectionEditorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
            {
                this.editor.ShowHelp();
            }

            private void helpButton_Click(object sender, EventArgs e)
            {
                this.editor.ShowHelp();
            }

            /// <summary>
            /// Switches on KeyData, which includes modifiers. Plain Delete removes if allowed, and
            /// Insert does nothing. Ctrl+Up and Ctrl+Down act only when their button is enabled,
            /// while Ctrl+Left and Ctrl+Right always call their hooks with a null sender.
            /// </summary>
            private void listBox_KeyDown(object sender, KeyEventArgs e)
            {
                switch (e.KeyData)
                 {
                    case Keys.Insert:
                        break;
                    case Keys.Delete:
                        if (this.IsRemoveItemAllowed())
                            {
                                this.RemoveButtonClick(this.removeButton, EventArgs.Empty);
                            }
                        break;
                    default:
                        if (e.Modifiers == Keys.Control)
                        {
                            if (e.KeyCode == Keys.Up && this.upButton.Enabled)
                            {
                                this.UpButtonClick(this.upButton, EventArgs.Empty);
                                e.Handled = true;
                            }
                            else if (e.KeyCode == Keys.Down && this.downButton.Enabled)
                            {
                                this.DownButtonClick(this.downButton, EventArgs.Empty);
                                e.Handled = true;
                            }
                            else if (e.KeyCode == Keys.Left)
                            {
                                this.LeftButtonClick(null, EventArgs.Empty);
                                e.Handled = true;
                            }
                            else if (e.KeyCode == Keys.Right)
                            {
                                this.RightButtonClick(null, EventArgs.Empty);
                                e.Handled = true;
                            }
                        }
                        break;
                }
            }

            private void listBox_SelectedIndexChanged(object sender, TreeViewEventArgs e)
            {
                // Skipped during a drag, so hovering selections do not refill the grid.
                if ((e.Node != null)&&(!this.lockUpdates))
                    this.UpdateEnabled();
            }

            private void ADXCustomEditorForm_Closing(object sender, CancelEventArgs e)
            {
            }

            /// <summary>
            /// When nothing changed or the collection is fixed, the result becomes Cancel.
            /// Otherwise the child nodes of the first root are written back in tree order, so
            /// reordering children A,B,C into C,A,B refills the list as C,A,B. An exception sets
            /// DialogResult to None, which keeps the dialog open, and shows the error.
            /// </summary>
            private void okButton_Click(object sender, EventArgs e)
            {
                try
                {
                    this.timer.Enabled = false;
                    if(!this.dirty || !this.CollectionEditable)
                    {
                        this.dirty = false;
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        if (this.EditValue != null)
                        {
                            if (this.dirty)
                            {
                                // Needs at least one root node, and each child's Tag must be a
                                // ListItem.
                                object[] item = new object[listBox.Nodes[0].Nodes.Count];
                                for (int i = 0; i < item.Length; i++)
                                    item[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
                                this.Items = item;
                            }
                        }

                        if (this.createdItems != null)
                            this.createdItems.Clear();
                        if (this.originalItems != null)
                            this.originalItems.Clear();
                        // The tree is cleared only after a successful write-back.
                        listBox.Nodes.Clear();
                        this.dirty = false;
                    }

                }
                catch (Exception ex)
                {
                    this.DialogResult = DialogResult.None;
                    this.DisplayError(ex);
                }
                finally
                {
                    this.collectionUpdated = true;
                }
            }

            /// <summary>
            /// Any grid edit marks the form dirty and refreshes the label from the selected node,
            /// so a node must be selected.
            /// </summary>
            private void PropertyGrid_propertyValueChanged(object s , PropertyValueChangedEventArgs e)
            {
                        this.dirty = true;
           
                        // Invalidate cached displayed text for specific item
                        this.listBox.Invalidate();

                        this.propertiesLabel.Text = this.GetDisplayText((ListItem)this.listBox.SelectedNode.Tag);

                        Cursor.Current = Cursors.Default;
            }

            /// <summary>
            /// The base version only refreshes the grid; derived forms do the removal and then call
            /// this.
            /// </summary>
            protected virtual void RemoveButtonClick(object sender, EventArgs e)
            {
                this.UpdateEnabled();

            }

            protected virtual void UpButtonClick(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// A right-click selects the node under the cursor, so later actions apply to it.
            /// </summary>
            private void listBox_MouseDown(object sender, MouseEventArgs e)
            {
                if (MouseButtons.Right == e.Button) 
                {
                    TreeNode node = listBox.GetNodeAt(e.X, e.Y);
                    if (node != null) {listBox.SelectedNode = node;}
                }
            }

            private void listBox_MouseUp(object sender, MouseEventArgs e)
            {
                this.timer.Enabled = false;
            }

            protected void AdjustListBoxItemHeight()
            {
                // For example, a 13-pixel font with a 1-pixel border gives rows 13 + 2 = 15 pixels
                // high.
                this.listBox.ItemHeight = Font.Height + SystemInformation.BorderSize.Width * 2;       
            }

            private void addButton_Click(object sender, EventArgs e)
            {
            }

            private void addDownButton_Click(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// listBox_ItemDrag draws the icon from this list by the node's ImageIndex, so dragging
            /// depends on an override returning one.
            /// </summary>
            protected virtual ImageList GetImages()
            {
                return null;
            }

            /// <summary>
            /// Builds a bitmap of the node's icon and label, one indent wider than the node, and
            /// starts the native drag image with the hotspot at the cursor's offset. For example, a
            /// cursor at x = 50, an indent of 19 and a node left of 40 give dragArrowX = 29.
            /// DoDragDrop blocks until the drop completes.
            /// </summary>
            private void listBox_ItemDrag(object sender, ItemDragEventArgs e)
            {

                lockUpdates = true;

                dragNode = (TreeNode)e.Item;
                listBox.SelectedNode = dragNode;

                imageListDrag.Images.Clear();
                imageListDrag.ImageSize = new System.Drawing.Size(dragNode.Bounds.Size.Width + listBox.Indent, dragNode.Bounds.Height);
                
                Rectangle itemBounds = dragNode.Bounds;
                Bitmap bmp = new Bitmap(itemBounds.Width + listBox.Indent, dragNode.Bounds.Height);
                
                Graphics gr = Graphics.FromImage(bmp);

                // Draw the node icon into the drag image
                gr.DrawImage(GetImages().Images[dragNode.ImageIndex], 0, 0);
                
                // Draw the node label
                gr.DrawString(dragNode.Text, listBox.Font, new SolidBrush(listBox.ForeColor), listBox.Indent, 1);


                // Create a new ImageList with this drag Bitmap
                imageListDrag.Images.Add(bmp);
                
                Point cursorLocation = listBox.PointToClient(Control.MousePosition);
                int dragArrowX = cursorLocation.X + listBox.Indent - dragNode.Bounds.Left;
                int dragArrowY = cursorLocation.Y - dragNode.Bounds.Top;

                if (DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, dragArrowX, dragArrowY))
                {
                    listBox.DoDragDrop(bmp, DragDropEffects.Move);
                    DragHelper.ImageList_EndDrag();
                }

            }

            /// <summary>
            /// Overrides set e.Effect; only Move turns on the hover selection and the ancestor
            /// check in listBox_DragOver.
            /// </summary>
            protected virtual void DragOverCondition(TreeNode dropNode, DragEventArgs e)
            {
            }

            /// <summary>
            /// Starts with no effect, moves the drag image, and lets the hook decide about the node
            /// under the cursor. A new target is selected with the drag image hidden around the
            /// change. Dropping a node into its own subtree is then refused.
            /// </summary>
            private void listBox_DragOver(object sender, DragEventArgs e)
            {
                // Default - drop can't be processed here
                e.Effect = DragDropEffects.None;
                
                // Retrieve the client coordinates of the mouse position.
                Point cursor = this.listBox.PointToClient(new Point(e.X, e.Y));

                DragHelper.ImageList_DragMove(cursor.X, cursor.Y);

                // Lookup the node that the mouse is now directly over.
                TreeNode dropNode = this.listBox.GetNodeAt(listBox.PointToClient(new Point(e.X, e.Y)));

                if (dropNode == null || dragNode == null)
                    return;

                DragOverCondition(dropNode, e);

                if (e.Effect == DragDropEffects.Move)
                {
                    // If we are hovering over a new node...
                    if (this.tempDropNode != dropNode)
                    {
                        // IMPORTANT! Without this call you may get painting problems.
                        DragHelper.ImageList_DragShowNolock(false);

                        // Select and show the node we are now hovering over.
                        // This will cause the treeview to scroll automatically if
                        // this node happens to be near the top or bottom edge.

                        listBox.SelectedNode = dropNode;

                        // Show the drag image again
                        DragHelper.ImageList_DragShowNolock(true);

                        tempDropNode = dropNode;
                    }

                    // Walks up from the target: dragging A over A > B > C reaches B, whose parent
                    // is A, so the effect becomes None.
                    for (TreeNode node = dropNode; node.Parent != null; node = node.Parent)
                    {
                        if (node.Parent == this.dragNode)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    
                }
            }

            protected virtual void DragDropCondition(TreeNode dropNode, DragEventArgs e)
            {
            }

            /// <summary>
            /// Hides the drag image, then, when the target differs from the dragged node, runs the
            /// drop hook and reselects the dragged node. Drag state is then reset in every case and
            /// the grid refreshed.
            /// </summary>
            private void listBox_DragDrop(object sender, DragEventArgs e)
            {
                DragHelper.ImageList_DragLeave(listBox.Handle);

                TreeNode dropNode = this.listBox.GetNodeAt(this.listBox.PointToClient(new Point(e.X, e.Y)));

                // Select drop node if it is not current dragNode
                if (this.dragNode != dropNode)
                {
                    // Captured before the hook runs, so a previously expanded node is fully
                    // expanded again after the drop.
                    bool expanded = this.dragNode.IsExpanded;

                    this.DragDropCondition(dropNode, e);

                    this.listBox.SelectedNode = this.dragNode;
                    if (expanded)
                        this.dragNode.ExpandAll();

                }

                this.dragNode = null;

                this.timer.Enabled = false;

                lockUpdates = false;
                this.UpdateEnabled();

            }

            private void listBox_DragEnter(object sender, DragEventArgs e)
            {
                // Shows the drag image, suppresses selection updates and starts auto-scroll.
                DragHelper.ImageList_DragEnter(listBox.Handle, e.X - listBox.Left, e.Y - listBox.Top);
                lockUpdates = true;
                this.timer.Enabled = true;
            }

            private void listBox_DragLeave(object sender, EventArgs e)
            {
                DragHelper.ImageList_DragLeave(listBox.Handle);

                this.timer.Enabled = false;
                lockUpdates = false;
                this.UpdateEnabled();

            }

            /// <summary>
            /// During a move the default cursor is shown, since the drag image already marks the
            /// drag; other effects keep the system cursors.
            /// </summary>
            private void listBox_GiveFeedback(object sender, GiveFeedbackEventArgs e)
            {
                if (e.Effect == DragDropEffects.Move)
                {
                    e.UseDefaultCursors = false;
                    listBox.Cursor = Cursors.Default;
                }
                else
                    e.UseDefaultCursors = true;

            }

            /// <summary>
            /// Every 200 ms during a drag, a cursor within 30 pixels of the top reveals the
            /// previous visible node, and one within 30 pixels of the bottom reveals the next. For
            /// example, with a 300-pixel tree, Y &lt; 30 scrolls up and Y &gt; 270 scrolls down.
            /// Nothing happens when no node is under the cursor.
            /// </summary>
            private void timer_Tick(object sender, EventArgs e)
            {
                Point cursor = listBox.PointToClient(Control.MousePosition);
                TreeNode node = listBox.GetNodeAt(cursor);
                if (node == null)
                    return;
                if (cursor.Y < 30)
                {
                    if (node.PrevVisibleNode != null) 
                    {
                        node = node.PrevVisibleNode;
                        DragHelper.ImageList_DragShowNolock(false); 
                        node.EnsureVisible();
                        listBox.Refresh();
                        DragHelper.ImageList_DragShowNolock(true); 
                    }
                }
                else if (cursor.Y > listBox.Size.Height - 30)
                {
                    if (node.NextVisibleNode != null)
                    {
                        node = node.NextVisibleNode;
                        DragHelper.ImageList_DragShowNolock(false);
                        node.EnsureVisible();
                        listBox.Refresh();
                        DragHelper.ImageList_DragShowNolock(true);
                    }
                }
            }

            // DownButtonClick
            protected virtual void DownButtonClick(object sender, EventArgs e)
            {
            }

            protected virtual void LeftButtonClick(object sender, EventArgs e)
            {
            }

            protected virtual void RightButtonClick(object sender, EventArgs e)
            {
            }

            protected virtual void CancelButtonClick(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Tries, in order: the item's non-empty Name, the collection type's default string
            /// property read from EditValue, then the converter's text. Each is suffixed with the
            /// item's type name, so a Button named okBtn shows "okBtn [Button]". If all are empty,
            /// only the type name is shown.
            /// </summary>
            protected string GetDisplayText(ListItem item)
            {
                if (item == null)
                    return string.Empty;

                string result;
                object itemValue= item.Value;

                if (itemValue == null)
                    return String.Empty;

                PropertyDescriptor nameProp = TypeDescriptor.GetProperties(itemValue)["Name"];

                if (nameProp != null)
                {
                    result = (string) nameProp.GetValue(itemValue);
                    if (result != null && result.Length > 0)
                        return result + " [" + itemValue.GetType().Name + "]";

                     
                }

                nameProp = TypeDescriptor.GetDefaultProperty(this.CollectionType);
                if (nameProp != null && nameProp.PropertyType == typeof(string))
                {
                    result = (string) nameProp.GetValue(this.EditValue);

                    if (result != null && result.Length > 0)
                        return result + " [" + itemValue.GetType().Name + "]";
                }

                result = item.Converter.ConvertToString(itemValue);

                if (result != null && result.Length != 0)
                    return result + " [" + itemValue.GetType().Name + "]";
                
                return itemValue.GetType().Name;


            }

            /// <summary>
            /// Same order as GetDisplayText but with no type suffix, and the first two sources are
            /// returned even when null or empty.
            /// </summary>
            protected string GetDisplayShortText(ListItem item)
            {
                if (item == null)
                    return string.Empty;

                string result;

                object itemValue = item.Value;
                if (itemValue == null)
                    return String.Empty;

                PropertyDescriptor nameProp = TypeDescriptor.GetProperties(itemValue)["Name"];

                if (nameProp != null)
                {
                    result = (string)nameProp.GetValue(itemValue);
                    return result;
                }

                nameProp = TypeDescriptor.GetDefaultProperty(this.CollectionType);
                if (nameProp != null && nameProp.PropertyType == typeof(string))
                {
                    result = (string)nameProp.GetValue(this.EditValue);
                    return result;
                }

                result = item.Converter.ConvertToString(itemValue);

                if (result != null && result.Length != 0)
                    return result;

                return itemValue.GetType().Name;
            }

            private static readonly double LOG10 = Math.Log(10.0);

            /// <summary>
            /// The indent allows for the digit count of the root node count, with zero treated as
            /// one to avoid the log of zero. For example, 12 roots give 2 digits; with a 13-pixel
            /// font and a 1-pixel border, the indent is 4 + 2 * 6 + 4 = 20. 21 pixels are added
            /// when the item's editor paints values, plus the text width and four border widths.
            /// </summary>
            private int CalcItemWidth(Graphics g, ListItem item)
            {
                int index = listBox.Nodes.Count;
                if (index == 0)
                    index = 1;

                int digits = (int)(Math.Log(index) / LOG10) + 1;

                int indent= 4 + digits * (this.Font.Height / 2) + SystemInformation.BorderSize.Width * 4;
                System.Drawing.SizeF dimensions = g.MeasureString(GetDisplayText(item), this.listBox.Font);
                int expectedWidth = 0;
                if ((item.Editor != null) && item.Editor.GetPaintValueSupported())
                    expectedWidth = 21;
                return (int) Math.Ceiling(dimensions.Width) + indent + expectedWidth + SystemInformation.BorderSize.Width * 4;
            }

            /// <summary>
            /// Keeps the tree row height in step with the new font.
            /// </summary>
            protected override void OnFontChanged(EventArgs e)
            {
                base.OnFontChanged(e);
                this.AdjustListBoxItemHeight();
            }

            /// <summary>
            /// Called only for change notifications that name a member.
            /// </summary>
            protected virtual void ComponentChanged(ComponentChangedEventArgs e)
            {
            }

            /// <summary>
            /// Marks the form dirty when the changed component is one of originalItems, compared by
            /// reference; once dirty, the scan is skipped. It needs originalItems to be set before
            /// any change arrives.
            /// </summary>
            private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
            {
                if(!dirty)
                {
                    foreach(object o in originalItems)
                        if (o == e.Component)
                        {
                            dirty = true;
                            break;
                        }
                }
                if (e.Member != null)
                {
                    this.ComponentChanged(e);
                }
            }

            /// <summary>
            /// Listens for component changes only while the dialog is shown, focuses the tree, and
            /// blocks until the dialog closes. The finally detaches the handler on every exit, and
            /// the result is returned to EditValue, which ignores it.
            /// </summary>
            protected internal virtual DialogResult ShowEditorDialog(IWindowsFormsEditorService edSvc)
            {
                IComponentChangeService change = null;
                DialogResult res = DialogResult.OK;
                try
                {
                    change = (IComponentChangeService)this.editor.Context.GetService(typeof(IComponentChangeService));
                    if (change != null)
                    {
                        change.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                    }
                    this.ActiveControl = this.listBox;
                    res = edSvc.ShowDialog(this);
                }
                finally
                {
                    if (change != null)
                    {
                        change.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                    }
                }
                return res;
            }
        }
	}
}
#pragma warning restore 1591
