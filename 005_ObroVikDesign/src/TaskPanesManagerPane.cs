/*
 * Configures a designer pane, derived from TreeViewUIPane, for managing task-pane collections
 * under one of four Office hosts chosen at construction. The base class drives it through
 * overrides: CreateUIElements builds a context menu and a toolbar with matching Add, Delete, Move
 * Up, Move Down and Properties commands, all routed to one click handler, and UpdateUI enables
 * them from the current tree selection and records whether adding should target the selected
 * node's parent. DesignerImpl lazily creates and caches a TaskPanesManagerImpl bound to the panel,
 * the context menu and an Outlook flag. The host value also picks the Add command's image and type
 * name and the namespace prefix returned by GetTypeNamespace.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;



namespace ObroVik.Design
{
    /// <summary>
    /// Each command exists twice, as a context-menu item and as a toolbar button, and UpdateUI
    /// keeps both copies enabled or disabled together.
    /// </summary>
    internal class TaskPanesManagerPane : TreeViewUIPane
    {
        /// <summary>
        /// Created on the first read of DesignerImpl and kept for the pane's lifetime; it stays
        /// null until then, which OnUserPreferenceChanged checks.
        /// </summary>
        private TaskPanesManagerImpl designerImpl;
        /// <summary>
        /// Set by UpdateUI (false for a manager node, true for any other) and reported to the base
        /// class through TakeParentWhenAdding; it keeps its last value when nothing usable is
        /// selected.
        /// </summary>
        private bool takeParentWhenAdding;
        /// <summary>
        /// Fixed at construction; selects the Add command's image and type name, the namespace
        /// prefix and the Outlook flag passed to the implementation.
        /// </summary>
        private Host host;
        private ToolStripMenuItem itemToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripButton toolStripItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripDelete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripMoveUp;
        private ToolStripButton toolStripMoveDown;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripProperties;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The host is stored before InitializeComponent runs; every later host-dependent choice
        /// reads this field.
        /// </summary>
        public TaskPanesManagerPane(Host host)
        {
            this.host = host;
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose call, not from a finalizer, then lets
        /// the base class release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.SuspendLayout();
            // 
            // ExcelManagerPane
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ExcelManagerPane";
            this.Size = new System.Drawing.Size(305, 143);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Fixed identifier the base class gets for this pane, the same for every host.
        /// </summary>
        public override string DesignerName
        {
            get
            {
                return "TaskPanesManagerPane";
            }
        }

        protected override PresentationLayer DesignerImpl
        {
            get
            {
                // Lazy creation means the implementation captures AXPanel and TreeContextMenu as
                // they are at the first read; if that read came before CreateUIElements assigned
                // AXPanel, the cached object would keep the earlier value.
                if (designerImpl == null)
                {
                    // The last argument is true only when the host is Outlook, and false for
                    // Excel, Word and PowerPoint.
                    designerImpl = new TaskPanesManagerImpl(this, this.AXPanel, this.TreeContextMenu, this.host == Host.Outlook);
                }
                return designerImpl;
            }
        }

        /// <summary>
        /// Base handling runs first; the notice is forwarded only when the implementation already
        /// exists, so a preference change never creates it.
        /// </summary>
        protected override void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            base.OnUserPreferenceChanged(sender, e);
            if (designerImpl != null)
                designerImpl.UserPreferenceChanged();
        }

        /// <summary>
        /// Builds both command surfaces in the same order: Add, separator, Delete, separator, Move
        /// Up, Move Down, separator, Properties. Layout is suspended on the menu, both panels, the
        /// toolbar and the pane while items are added and configured, then resumed together at the
        /// end.
        /// </summary>
        protected override void CreateUIElements()
        {

            itemToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            upToolStripMenuItem = new ToolStripMenuItem();
            downToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            propertiesToolStripMenuItem = new ToolStripMenuItem(); 
            TreeContextMenu.SuspendLayout();
            TreePanel.SuspendLayout();
            DesignerPanel.SuspendLayout();
            MainToolStrip.SuspendLayout();

            this.SuspendLayout();

            // Items are added before they are configured; AddRange fixes their order in the menu.
            TreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem4,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.toolStripMenuItem5,
            this.propertiesToolStripMenuItem});

            // Only the Add entry depends on the host: its image and the type name passed with it
            // are the host's collection item type; all four enum values are covered, so exactly
            // one branch runs.
            if (host == Host.Excel)
            {
            InitMenuItem(itemToolStripMenuItem, false, ImageList.Images[SetImage("ADXExcelTaskPanesCollectionItem")], "itemToolStripMenuItem", "Add", "ADXExcelTaskPanesCollectionItem", new System.EventHandler(this.MainToolStripMenuItem_Click));
            }
            else if (host == Host.Outlook)
            {
                InitMenuItem(itemToolStripMenuItem, false, ImageList.Images[SetImage("ADXOlFormsCollectionItem")], "itemToolStripMenuItem", "Add", "ADXOlFormsCollectionItem", new System.EventHandler(this.MainToolStripMenuItem_Click));
            }
            else if (host == Host.PowerPoint)
            {
                InitMenuItem(itemToolStripMenuItem, false, ImageList.Images[SetImage("ADXPowerPointTaskPanesCollectionItem")], "itemToolStripMenuItem", "Add", "ADXPowerPointTaskPanesCollectionItem", new System.EventHandler(this.MainToolStripMenuItem_Click));
            }
            else if (host == Host.Word)
            {
                InitMenuItem(itemToolStripMenuItem, false, ImageList.Images[SetImage("ADXWordTaskPanesCollectionItem")], "itemToolStripMenuItem", "Add", "ADXWordTaskPanesCollectionItem", new System.EventHandler(this.MainToolStripMenuItem_Click));
            }

            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // Menu separators are 192 by 6 pixels; the toolbar separators below are 6 by 25 and
            // disabled.
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);

            // Every command starts disabled (the false argument) and uses the same click handler;
            // UpdateUI enables them later.
            InitMenuItem(deleteToolStripMenuItem, false, ImageList.Images[SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));

            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);

            InitMenuItem(upToolStripMenuItem, false, ImageList.Images[SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
            InitMenuItem(downToolStripMenuItem, false, ImageList.Images[SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));

            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);

            InitMenuItem(propertiesToolStripMenuItem, false, ImageList.Images[SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));

            
            // The toolbar buttons mirror the menu items one for one, so an enable change in
            // UpdateUI has to touch both.
            toolStripItem = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripDelete = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripMoveUp = new ToolStripButton();
            toolStripMoveDown = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripProperties = new ToolStripButton();

            MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripItem,
            this.toolStripSeparator3,
            this.toolStripDelete,
            this.toolStripSeparator4,
            this.toolStripMoveUp,
            this.toolStripMoveDown,
            this.toolStripSeparator5,
            this.toolStripProperties});

            // Same host choice as for the menu; the Add button uses InitToolButton2, which also
            // receives the collection item type name, while the other buttons use InitToolButton.
            if (host == Host.Excel)
            {
                InitToolButton2(toolStripItem, false, ImageList.Images[SetImage("ADXExcelTaskPanesCollectionItem")], "toolStripItem", "ADXExcelTaskPanesCollectionItem", "Add");
            }
            else if (host == Host.Outlook)
            {
                InitToolButton2(toolStripItem, false, ImageList.Images[SetImage("ADXOlFormsCollectionItem")], "toolStripItem", "ADXOlFormsCollectionItem", "Add");
            }
            else if (host == Host.PowerPoint)
            {
                InitToolButton2(toolStripItem, false, ImageList.Images[SetImage("ADXPowerPointTaskPanesCollectionItem")], "toolStripItem", "ADXPowerPointTaskPanesCollectionItem", "Add");
            }
            else if (host == Host.Word)
            {
                InitToolButton2(toolStripItem, false, ImageList.Images[SetImage("ADXWordTaskPanesCollectionItem")], "toolStripItem", "ADXWordTaskPanesCollectionItem", "Add");
            }

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Enabled = false;

            InitToolButton(toolStripDelete, false, ImageList.Images[SetImage("Delete")], "toolStripDelete", "Delete");

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.Enabled = false;

            InitToolButton(toolStripMoveUp, false, ImageList.Images[SetImage("Move Up")], "toolStripMoveUp", "Move Up");
            InitToolButton(toolStripMoveDown, false, ImageList.Images[SetImage("Move Down")], "toolStripMoveDown", "Move Down");

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Enabled = false;

            InitToolButton(toolStripProperties, false, ImageList.Images[SetImage("Properties")], "toolStripProperties", "Properties");


            // AXPanel is created here and docked to fill DesignerPanel; it is the panel handed to
            // the implementation through DesignerImpl.
            AXPanel = new Panel();
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            this.AXPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AXPanel.Location = new System.Drawing.Point(0, 0);
            this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AXPanel.Name = "AXPanel";
            // Initial size is the pane's current size; DoBarResize later sets it explicitly.
            this.AXPanel.Size = new System.Drawing.Size(Width, Height);

            // Resumed without immediate layout, then the toolbar and the pane are laid out once
            // each with PerformLayout.
            TreeContextMenu.ResumeLayout(false);
            TreePanel.ResumeLayout(false);
            DesignerPanel.ResumeLayout(false);
            MainToolStrip.ResumeLayout(false);
            MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Prefix, ending in a dot, for the host's types, e.g. Word gives ObroVik.WD.; a value
        /// outside the four enum members gives an empty string.
        /// </summary>
        protected override string GetTypeNamespace()
        {
            switch (host)
            {
                case Host.Excel:
                    return "ObroVik.XL.";
                case Host.Outlook:
                    return "ObroVik.OL.";
                case Host.PowerPoint:
                    return "ObroVik.PP.";
                case Host.Word:
                    return "ObroVik.WD.";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Read by the base class; the value is whatever the last UpdateUI call with a resolved
        /// selection stored.
        /// </summary>
        protected override bool TakeParentWhenAdding()
        {
            return takeParentWhenAdding;
        }

        /// <summary>
        /// Tells the base class not to show the tree view; Tree and its selected node are still
        /// read by UpdateUI to decide what is enabled.
        /// </summary>
        protected override bool ShowTreeView()
        {
            return false;
        }

        /// <summary>
        /// Resets all ten commands to disabled, then enables some only when a tree node is selected
        /// and has a ControlInfo entry; with no selection or no entry everything stays disabled and
        /// takeParentWhenAdding is left unchanged.
        /// </summary>
        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            itemToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;
            upToolStripMenuItem.Enabled = false;
            downToolStripMenuItem.Enabled = false;
            propertiesToolStripMenuItem.Enabled = false;
            toolStripItem.Enabled = false;
            toolStripDelete.Enabled = false;
            toolStripMoveUp.Enabled = false;
            toolStripMoveDown.Enabled = false;
            toolStripProperties.Enabled = false;

            if (Tree.SelectedNode != null)
            {
                // The entry is looked up under the key GetControlInfoKey builds for the selected
                // node; a missing entry yields null and is handled below.
                ControlInfo info = (ControlInfo)designerPane.ControlList[GetControlInfoKey(Tree.SelectedNode)];
                if (info != null)
                {
                    // Move Up needs a previous sibling and a Replace selection; any other mode
                    // keeps it disabled even when a sibling exists. Move Down below uses the next
                    // sibling the same way.
                    if (Tree.SelectedNode.PrevNode != null)
                    {
                        toolStripMoveUp.Enabled = (mode == SelectionTypes.Replace);
                        upToolStripMenuItem.Enabled = (mode == SelectionTypes.Replace);
                    }
                    else
                    {
                        toolStripMoveUp.Enabled = false;
                        upToolStripMenuItem.Enabled = false;
                    }

                    if (Tree.SelectedNode.NextNode != null)
                    {
                        toolStripMoveDown.Enabled = (mode == SelectionTypes.Replace);
                        downToolStripMenuItem.Enabled = (mode == SelectionTypes.Replace);
                    }
                    else
                    {
                        toolStripMoveDown.Enabled = false;
                        downToolStripMenuItem.Enabled = false;
                    }

                    // The four manager type names get only Add, and only below their child limit;
                    // every other type gets Add, Delete and Properties.
                    switch (typeName)
                    {
                        case "ADXExcelTaskPanesManager":
                        case "ADXOlFormsManager":
                        case "ADXPowerPointTaskPanesManager":
                        case "ADXWordTaskPanesManager":
                            // A ControlsRestricted of 0 means no limit here; otherwise Add is
                            // allowed while the child count is below it, e.g. a limit of 3 allows
                            // Add with 2 children and blocks it with 3.
                            if ((info.ControlsRestricted == 0) ||
                            (Tree.SelectedNode.Nodes.Count < info.ControlsRestricted))
                            {
                                itemToolStripMenuItem.Enabled = true;
                                toolStripItem.Enabled = true;
                            }
                            // Adding from a manager node targets that node itself, so the parent
                            // is not taken.
                            takeParentWhenAdding = false;
                            break;
                        // Any non-manager node, such as a collection item, can be deleted and
                        // edited, and adding from it sets takeParentWhenAdding so the base class
                        // is asked to use the node's parent.
                        default:
                            itemToolStripMenuItem.Enabled = true;
                            toolStripItem.Enabled = true;
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            propertiesToolStripMenuItem.Enabled = true;
                            toolStripProperties.Enabled = true;
                            takeParentWhenAdding = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a type or command name to an index in ImageList; names are compared exactly and
        /// case-sensitively, so delete in lower case does not match Delete.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            // The four manager types each have their own image (66 to 69), while all four
            // collection item types share index 74.
            if (typeName.Equals("ADXExcelTaskPanesManager"))
                return 69;
            else if (typeName.Equals("ADXOlFormsManager"))
                return 66;
            else if (typeName.Equals("ADXWordTaskPanesManager"))
                return 68;
            else if (typeName.Equals("ADXPowerPointTaskPanesManager"))
                return 67;
            else if (typeName.Equals("ADXExcelTaskPanesCollectionItem"))
                return 74;
            else if (typeName.Equals("ADXOlFormsCollectionItem"))
                return 74;
            else if (typeName.Equals("ADXPowerPointTaskPanesCollectionItem"))
                return 74;
            else if (typeName.Equals("ADXWordTaskPanesCollectionItem"))
                return 74;
            else if (typeName.Equals("Move Up"))
                return 8;
            else if (typeName.Equals("Move Down"))
                return 9;
            else if (typeName.Equals("Properties"))
                return 11;
            else if (typeName.Equals("Delete"))
                return 7;
            // Any unlisted name gives -1.
            return -1;
        }

        /// <summary>
        /// Resizes only AXPanel to the given width and height; the pane itself is not resized here.
        /// </summary>
        internal override void DoBarResize(int width, int height)
        {
            AXPanel.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Turns the string controlID into an index and passes it to SelectiontChanged with the
        /// other arguments unchanged.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {
            // Starts at 0, so a controlID that fails to convert selects index 0: "5" gives 5,
            // "abc" gives 0.
            int iindex = 0;
            try
            {
                // Convert.ToInt32 throws on text that is not a number or is outside the Int32
                // range; the empty catch swallows that and keeps the 0.
                iindex = Convert.ToInt32(controlID);
            }
            catch
            { }
            // Only a negative parsed value, such as "-1", skips the selection call.
            if (iindex >= 0)
            {
                this.SelectiontChanged(iindex, collectionName, index, mode);
            }
        }

		#region inner Host
		/// <summary>
		/// The default value is Excel, the first member, so an unset Host value means Excel.
		/// </summary>
		public enum Host		
		{
			Excel, Word, PowerPoint, Outlook
		}

		#endregion
    }
}
