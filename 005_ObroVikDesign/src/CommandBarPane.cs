/*
 * Builds and drives a tree-based designer pane for command bars. It fills the inherited tree
 * context menu and main toolbar with matching add, delete, move and properties commands, and hosts
 * a panel whose rendering goes to a lazily created MSOCommandBarImpl. Each command's icon comes
 * from SetImage, which turns a type or action name into an index of the inherited image list. When
 * the selection changes, UpdateUI enables or disables each toolbar button and its menu twin from
 * the selected node's type name and its position among siblings. Dragging in the tree is gated by
 * DragOverCondition, and DragDropCondition records the target parent and index before handing the
 * move to ProcessToolClick.
 */
namespace ObroVik.Design
{
    /// <summary>
    /// Relies on inherited members it fills or reads but does not declare: TreeContextMenu,
    /// MainToolStrip, DesignerPanel, TreePanel, ImageList, Tree, AXPanel, srcNode, destNode and
    /// destIndex.
    /// </summary>
    internal class CommandBarPane : TreeViewUIPane
    {
        /// <summary>
        /// Context-menu items for tree nodes. Each has a toolbar button below with the same image
        /// key, and every branch of UpdateUI gives an item and its button the same Enabled value.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem addButtonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addComboBoxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addDropDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPopupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addAdvancedControlToolStripMenuItem;
        /// <summary>
        /// Menu separators split the context menu into add, delete, move and properties groups and
        /// carry no command.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// Toolbar buttons mirror the context-menu items in the same order. Unlike the menu items,
        /// they get no event handler when they are set up, only an image and a final string passed
        /// to InitToolButton.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripComboBox;
        private System.Windows.Forms.ToolStripButton toolStripDropDown;
        private System.Windows.Forms.ToolStripButton toolStripEdit;
        private System.Windows.Forms.ToolStripButton toolStripPopup;
        private System.Windows.Forms.ToolStripButton toolStripControl;
        private System.Windows.Forms.ToolStripButton toolStripAdvancedControl;
        /// <summary>
        /// Toolbar separators mark the same four groups as the menu separators.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripMoveUp;
        private System.Windows.Forms.ToolStripButton toolStripMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripProperties;

        /// <summary>
        /// Stays null in this class because InitializeComponent adds no components, which is why
        /// Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets only the pane's own margin, name and size. The menus, buttons and hosted panel are
        /// built separately in CreateUIElements.
        /// </summary>
        public CommandBarPane()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both paths so the base pane can release its own resources whether or not
            // disposing is true.
            base.Dispose(disposing);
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
            // CommandBarPane
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CommandBarPane";
            this.Size = new System.Drawing.Size(305, 143);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Fixed name reported for this pane. It matches the Name assigned in InitializeComponent.
        /// </summary>
        public override string DesignerName
        {
            get { return "CommandBarPane"; }
        }
        #region ImplementationMethods

        #region Create UI
        /// <summary>
        /// Backing field for DesignerImpl. It stays null until the property is first read.
        /// </summary>
        MSOCommandBarImpl designerImpl = null;
        protected override PresentationLayer DesignerImpl
        {
            get
            {
                // Created once, on the first read, and bound to this pane and to whatever
                // base.AXPanel holds at that moment. Later reads return the same instance even if
                // AXPanel is replaced, so a first read before CreateUIElements assigns the panel
                // binds it to the earlier value.
                if (designerImpl == null)
                    designerImpl = new MSOCommandBarImpl(this, base.AXPanel);
                return designerImpl;
            }
        }
        /// <summary>
        /// Builds the tree's context menu and the main toolbar as two parallel command sets, then
        /// creates and docks the hosted AXPanel. Layout of every affected container is suspended
        /// first and resumed at the end, so the many additions cause one layout pass instead of one
        /// per item.
        /// </summary>
        protected override void CreateUIElements()
        {
            // Every menu item and separator is constructed before AddRange below, which needs the
            // instances to exist when they are placed into the menu.
            this.addButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addComboBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addDropDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPopupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAdvancedControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // Suspends the context menu, both panels, the toolbar and the pane itself, matching
            // the ResumeLayout calls at the end of the method.
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // Items are added in display order, and the three separators fall between the add,
            // delete, move and properties groups.
            this.TreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                this.addButtonToolStripMenuItem,
                                this.addComboBoxToolStripMenuItem,
                                this.addDropDownToolStripMenuItem,
                                this.addEditToolStripMenuItem,
                                this.addPopupToolStripMenuItem,
                                this.addControlToolStripMenuItem,
                                this.addAdvancedControlToolStripMenuItem,
                                this.toolStripMenuItem1,
                                this.deleteToolStripMenuItem,
                                this.toolStripMenuItem2,
                                this.upToolStripMenuItem,
                                this.downToolStripMenuItem,
                                this.toolStripMenuItem3,
                                this.propertiesToolStripMenuItem});
            // Each add item receives an icon from the image list chosen through SetImage, a
            // caption, and a final string equal to the type name given to SetImage. All of them
            // share MainToolStripMenuItem_Click, so the items differ only in these arguments. For
            // example, the button item passes "ADXCommandBarButton", which SetImage maps to index
            // 0.
            this.InitMenuItem(this.addButtonToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarButton")], "addButtonToolStripMenuItem", "Add Button", "ADXCommandBarButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addComboBoxToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarComboBox")], "addComboBoxToolStripMenuItem", "Add ComboBox", "ADXCommandBarComboBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addDropDownToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarDropDownList")], "addDropDownToolStripMenuItem", "Add DropDown List", "ADXCommandBarDropDownList", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addEditToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarEdit")], "addEditToolStripMenuItem", "Add EditBox", "ADXCommandBarEdit", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addPopupToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarPopup")], "addPopupToolStripMenuItem", "Add Popup", "ADXCommandBarPopup", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addControlToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarControl")], "addControlToolStripMenuItem", "Add Control", "ADXCommandBarControl", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.addAdvancedControlToolStripMenuItem, false, base.ImageList.Images[this.SetImage("ADXCommandBarAdvancedControl")], "addAdvancedControlToolStripMenuItem", "Add Advanced Control", "ADXCommandBarAdvancedControl", new System.EventHandler(this.MainToolStripMenuItem_Click));
            //
            // toolStripMenuItem1
            //
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // Separators are sized directly rather than through InitMenuItem because they have no
            // image, caption or handler. The width of 192 keeps them as wide as the menu column.
            this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
            //
            // deleteToolStripMenuItem
            //
            this.InitMenuItem(this.deleteToolStripMenuItem, false, base.ImageList.Images[this.SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
            //
            // toolStripMenuItem2
            //
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
            //
            // upToolStripMenuItem
            //
            this.InitMenuItem(this.upToolStripMenuItem, false, base.ImageList.Images[this.SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
            //
            // downToolStripMenuItem
            //
            this.InitMenuItem(this.downToolStripMenuItem, false, base.ImageList.Images[this.SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
            //
            // toolStripMenuItem3
            //
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            //
            // propertiesToolStripMenuItem
            //
            this.InitMenuItem(this.propertiesToolStripMenuItem, false, base.ImageList.Images[this.SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // Toolbar buttons are created only after the context menu is filled. Their order and
            // image keys repeat those of the menu items.
            this.toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripPopup = new System.Windows.Forms.ToolStripButton();
            this.toolStripControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripAdvancedControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProperties = new System.Windows.Forms.ToolStripButton();

            // Buttons go in the same order as the menu items. Each InitToolButton call below
            // passes the same image key and final string as its menu twin; for example,
            // toolStripDelete and the Delete item both pass "Delete".
            MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                    this.toolStripButton,
                                    this.toolStripComboBox,
                                    this.toolStripDropDown,
                                    this.toolStripEdit,
                                    this.toolStripPopup,
                                    this.toolStripControl,
                                    this.toolStripAdvancedControl,
                                    this.toolStripSeparator1,
                                    this.toolStripDelete,
                                    this.toolStripSeparator2,
                                    this.toolStripMoveUp,
                                    this.toolStripMoveDown,
                                    this.toolStripSeparator3,
                                    this.toolStripProperties});
            //
            // toolStripButton
            //
            this.InitToolButton(this.toolStripButton, false, base.ImageList.Images[this.SetImage("ADXCommandBarButton")], "toolStripButton", "ADXCommandBarButton");
            //
            // toolStripComboBox
            //
            this.InitToolButton(this.toolStripComboBox, false, base.ImageList.Images[this.SetImage("ADXCommandBarComboBox")], "toolStripComboBox", "ADXCommandBarComboBox");
            //
            // toolStripDropDown
            //
            this.InitToolButton(this.toolStripDropDown, false, base.ImageList.Images[this.SetImage("ADXCommandBarDropDownList")], "toolStripDropDown", "ADXCommandBarDropDownList");
            //
            // toolStripEdit
            //
            this.InitToolButton(this.toolStripEdit, false, base.ImageList.Images[this.SetImage("ADXCommandBarEdit")], "toolStripEdit", "ADXCommandBarEdit");
            //
            // toolStripPopup
            //
            this.InitToolButton(this.toolStripPopup, false, base.ImageList.Images[this.SetImage("ADXCommandBarPopup")], "toolStripPopup", "ADXCommandBarPopup");
            //
            // toolStripControl
            //
            this.InitToolButton(this.toolStripControl, false, base.ImageList.Images[this.SetImage("ADXCommandBarControl")], "toolStripControl", "ADXCommandBarControl");
            //
            // toolStripAdvancedControl
            //
            this.InitToolButton(this.toolStripAdvancedControl, false, base.ImageList.Images[this.SetImage("ADXCommandBarAdvancedControl")], "toolStripAdvancedControl", "ADXCommandBarAdvancedControl");
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // Toolbar separators are 6 wide and 25 high to suit a horizontal strip, unlike the
            // 192-wide menu separators.
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // UpdateUI never touches the separators, so they stay disabled for the life of the
            // pane.
            this.toolStripSeparator1.Enabled = false;
            //
            // toolStripDelete
            //
            this.InitToolButton(this.toolStripDelete, false, base.ImageList.Images[this.SetImage("Delete")], "toolStripDelete", "Delete");
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Enabled = false;
            //
            // toolStripMoveUp
            //
            this.InitToolButton(this.toolStripMoveUp, false, base.ImageList.Images[this.SetImage("Move Up")], "toolStripMoveUp", "Move Up");
            //
            // toolStripMoveDown
            //
            this.InitToolButton(this.toolStripMoveDown, false, base.ImageList.Images[this.SetImage("Move Down")], "toolStripMoveDown", "Move Down");
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Enabled = false;
            //
            // toolStripProperties
            //
            this.InitToolButton(this.toolStripProperties, false, base.ImageList.Images[this.SetImage("Properties")], "toolStripProperties", "Properties");
            //
            // AXPanel
            // 
            base.AXPanel = new System.Windows.Forms.Panel();
            // The panel is created and added to DesignerPanel before its properties are set. It is
            // the panel DesignerImpl hands to MSOCommandBarImpl if that property is first read
            // after this point.
            this.DesignerPanel.Controls.Add(base.AXPanel);
            base.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            // Top docking makes the layout engine set the panel's position and width from
            // DesignerPanel, so the Location below is replaced at layout and only the height is
            // kept.
            base.AXPanel.Dock = System.Windows.Forms.DockStyle.Top;
            base.AXPanel.Location = new System.Drawing.Point(5, 5);
            base.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            base.AXPanel.Name = "AXPanel";
            // The width starts at the pane's current Width and the height at 26. DoBarResize later
            // assigns both dimensions from the size it is given.
            base.AXPanel.Size = new System.Drawing.Size(Width, 26);

            // Resuming with false runs no layout per container. The PerformLayout calls on the
            // toolbar and on the pane then lay everything out once, with all items in place.
            this.TreeContextMenu.ResumeLayout(false);
            this.TreePanel.ResumeLayout(false);
            this.DesignerPanel.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            //
            // CommandBarPane
            //
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Update UI
        /// <summary>
        /// Sets the Enabled state of every toolbar button and its menu twin from the selection's
        /// type name and the selected node's siblings. With no selected node, everything is
        /// disabled. A type name that no case lists leaves every state as it was.
        /// </summary>
        protected override void UpdateUI(string typeName, System.ComponentModel.Design.SelectionTypes mode)
        {
            if (base.Tree.SelectedNode != null)
            {
                switch (typeName)
                {
                    // A command bar accepts every kind of child, so all add commands are on.
                    // Moving is always off for a bar, whatever its siblings.
                    case "ADXCommandBar":
                    case "ADXOlExplorerCommandBar":
                    case "ADXOlInspectorCommandBar":
                        {
                            this.toolStripButton.Enabled = true;
                            this.toolStripComboBox.Enabled = true;
                            this.toolStripDropDown.Enabled = true;
                            this.toolStripEdit.Enabled = true;
                            this.toolStripPopup.Enabled = true;
                            this.toolStripControl.Enabled = true;
                            this.toolStripAdvancedControl.Enabled = true;
                            this.toolStripDelete.Enabled = true;
                            this.toolStripMoveUp.Enabled = false;
                            this.toolStripMoveDown.Enabled = false;
                            this.toolStripProperties.Enabled = true;

                            this.addButtonToolStripMenuItem.Enabled = true;
                            this.addComboBoxToolStripMenuItem.Enabled = true;
                            this.addDropDownToolStripMenuItem.Enabled = true;
                            this.addEditToolStripMenuItem.Enabled = true;
                            this.addPopupToolStripMenuItem.Enabled = true;
                            this.addControlToolStripMenuItem.Enabled = true;
                            this.addAdvancedControlToolStripMenuItem.Enabled = true;
                            this.deleteToolStripMenuItem.Enabled = true;
                            this.upToolStripMenuItem.Enabled = false;
                            this.downToolStripMenuItem.Enabled = false;
                            this.propertiesToolStripMenuItem.Enabled = true;
                            break;
                        }
                    // Leaf controls take no children, so all add commands are off, while delete
                    // and properties stay on.
                    case "ADXCommandBarButton":
                    case "ADXCommandBarComboBox":
                    case "ADXCommandBarDropDownList":
                    case "ADXCommandBarEdit":
                    case "ADXCommandBarControl":
                    case "ADXCommandBarAdvancedControl":
                        {
                            this.toolStripButton.Enabled = false;
                            this.toolStripComboBox.Enabled = false;
                            this.toolStripDropDown.Enabled = false;
                            this.toolStripEdit.Enabled = false;
                            this.toolStripPopup.Enabled = false;
                            this.toolStripControl.Enabled = false;
                            this.toolStripAdvancedControl.Enabled = false;
                            this.toolStripDelete.Enabled = true;
                            this.toolStripProperties.Enabled = true;

                            this.addButtonToolStripMenuItem.Enabled = false;
                            this.addComboBoxToolStripMenuItem.Enabled = false;
                            this.addDropDownToolStripMenuItem.Enabled = false;
                            this.addEditToolStripMenuItem.Enabled = false;
                            this.addPopupToolStripMenuItem.Enabled = false;
                            this.addControlToolStripMenuItem.Enabled = false;
                            this.addAdvancedControlToolStripMenuItem.Enabled = false;
                            this.deleteToolStripMenuItem.Enabled = true;
                            this.propertiesToolStripMenuItem.Enabled = true;

                            // Move Up needs a previous sibling, and Move Down below needs a next
                            // one. For example, with three buttons under one bar, selecting the
                            // first enables only Move Down, the second enables both, and the third
                            // enables only Move Up.
                            if (base.Tree.SelectedNode.PrevNode != null)
                            {
                                this.toolStripMoveUp.Enabled = true;
                                this.upToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                this.toolStripMoveUp.Enabled = false;
                                this.upToolStripMenuItem.Enabled = false;
                            }

                            // A lone child has neither sibling, so both of its move commands end
                            // up off.
                            if (base.Tree.SelectedNode.NextNode != null)
                            {
                                this.toolStripMoveDown.Enabled = true;
                                this.downToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                this.toolStripMoveDown.Enabled = false;
                                this.downToolStripMenuItem.Enabled = false;
                            }
                            break;
                        }
                    // A popup takes the same children as a bar except advanced controls, whose add
                    // commands stay off here. Unlike a bar, a popup can be moved among its
                    // siblings.
                    case "ADXCommandBarPopup":
                        {
                            this.toolStripButton.Enabled = true;
                            this.toolStripComboBox.Enabled = true;
                            this.toolStripDropDown.Enabled = true;
                            this.toolStripEdit.Enabled = true;
                            this.toolStripPopup.Enabled = true;
                            this.toolStripControl.Enabled = true;
                            this.toolStripAdvancedControl.Enabled = false;
                            this.toolStripDelete.Enabled = true;
                            this.toolStripProperties.Enabled = true;

                            this.addButtonToolStripMenuItem.Enabled = true;
                            this.addComboBoxToolStripMenuItem.Enabled = true;
                            this.addDropDownToolStripMenuItem.Enabled = true;
                            this.addEditToolStripMenuItem.Enabled = true;
                            this.addPopupToolStripMenuItem.Enabled = true;
                            this.addControlToolStripMenuItem.Enabled = true;
                            this.addAdvancedControlToolStripMenuItem.Enabled = false;
                            this.deleteToolStripMenuItem.Enabled = true;
                            this.propertiesToolStripMenuItem.Enabled = true;
                            // Same sibling test as for leaf controls, with the null check written
                            // first.
                            if (base.Tree.SelectedNode.PrevNode == null)
                            {
                                this.toolStripMoveUp.Enabled = false;
                                this.upToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                this.toolStripMoveUp.Enabled = true;
                                this.upToolStripMenuItem.Enabled = true;
                            }

                            if (base.Tree.SelectedNode.NextNode != null)
                            {
                                this.toolStripMoveDown.Enabled = true;
                                this.downToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                this.toolStripMoveDown.Enabled = false;
                                this.downToolStripMenuItem.Enabled = false;
                            }
                            break;
                        }
                }
            }
            else
            {
                // With nothing selected no command has a target, so every button and menu item is
                // disabled.
                this.toolStripButton.Enabled = false;
                this.toolStripComboBox.Enabled = false;
                this.toolStripDropDown.Enabled = false;
                this.toolStripEdit.Enabled = false;
                this.toolStripPopup.Enabled = false;
                this.toolStripControl.Enabled = false;
                this.toolStripAdvancedControl.Enabled = false;
                this.toolStripDelete.Enabled = false;
                this.toolStripMoveUp.Enabled = false;
                this.toolStripMoveDown.Enabled = false;
                this.toolStripProperties.Enabled = false;

                this.addButtonToolStripMenuItem.Enabled = false;
                this.addComboBoxToolStripMenuItem.Enabled = false;
                this.addDropDownToolStripMenuItem.Enabled = false;
                this.addEditToolStripMenuItem.Enabled = false;
                this.addPopupToolStripMenuItem.Enabled = false;
                this.addControlToolStripMenuItem.Enabled = false;
                this.addAdvancedControlToolStripMenuItem.Enabled = false;
                this.deleteToolStripMenuItem.Enabled = false;
                this.upToolStripMenuItem.Enabled = false;
                this.downToolStripMenuItem.Enabled = false;
                this.propertiesToolStripMenuItem.Enabled = false;
            }
        }
        #endregion

        #region set images
        /// <summary>
        /// Maps a type or action name to an index in the inherited image list. It compares with
        /// string.Equals, which is ordinal and case-sensitive, so "delete" does not match "Delete".
        /// A null name throws, since Equals is called on it. Every name passed in CreateUIElements
        /// is listed here.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            // The names are distinct, so the order of these checks does not change the result.
            if (typeName.Equals("ADXCommandBar"))
                return 10;
            if (typeName.Equals("ADXOlExplorerCommandBar"))
                return 78;
            if (typeName.Equals("ADXOlInspectorCommandBar"))
                return 80;
            if (typeName.Equals("ADXCommandBarButton"))
                return 0;
            if (typeName.Equals("ADXCommandBarComboBox"))
                return 1;
            if (typeName.Equals("ADXCommandBarDropDownList"))
                return 2;
            if (typeName.Equals("ADXCommandBarEdit"))
                return 3;
            if (typeName.Equals("ADXCommandBarPopup"))
                return 4;
            if (typeName.Equals("ADXCommandBarControl"))
                return 5;
            if (typeName.Equals("ADXCommandBarAdvancedControl"))
                return 6;
            if (typeName.Equals("Move Up"))
                return 8;
            if (typeName.Equals("Move Down"))
                return 9;
            if (typeName.Equals("Properties"))
                return 11;
            if (typeName.Equals("Delete"))
                return 7;
            // An unknown name gives -1, which would be out of range if used to index
            // ImageList.Images.
            return -1;
        }
        #endregion

        #region Drag&Drop
        /// <summary>
        /// Decides whether the dragged node srcNode may land on dropNode by setting e.Effect to
        /// Move. Every refused case returns without assigning e.Effect, which keeps whatever value
        /// it already had.
        /// </summary>
        protected override void DragOverCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            // The source type is read from the inherited srcNode, which holds the node being
            // dragged.
            string srcType = GetControlTypeName(this.srcNode);
            // A whole command bar is never accepted as a drag source. Any type other than the
            // advanced control is accepted on any node.
            if (!srcType.Equals("ADXCommandBar"))
            {
                string dstType = GetControlTypeName(dropNode);
                // An advanced control may land on a bar, or on a node whose parent is not a popup,
                // but never on a popup itself. For example, dropping it on a button directly under
                // a bar is allowed, while dropping it on a button inside a popup is refused.
                if (srcType.Equals("ADXCommandBarAdvancedControl"))
                {
                    // The else below binds to the inner test on ADXCommandBar, so a drop onto a
                    // popup skips both branches and sets nothing.
                    if (!dstType.Equals("ADXCommandBarPopup"))
                        if (dstType.Equals("ADXCommandBar"))
                        {
                            e.Effect = System.Windows.Forms.DragDropEffects.Move;
                            return;
                        }
                        else
                        {
                            // Dropping on a non-container node places the control beside it, as
                            // DragDropCondition shows, so the target's parent decides whether the
                            // control would end up inside a popup.
                            string parentType = GetControlTypeName(dropNode.Parent);
                            if (!parentType.Equals("ADXCommandBarPopup"))
                            {
                                e.Effect = System.Windows.Forms.DragDropEffects.Move;
                                return;
                            }
                        }
                }
                else
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Turns the drop target into the inherited destNode and destIndex fields, then runs the
        /// shared "DragDrop" command. Both fields are assigned before ProcessToolClick, so the
        /// command sees this drop's values.
        /// </summary>
        protected override void DragDropCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            string dstType = GetControlTypeName(dropNode);
            // Bars and popups are containers, so a node dropped on one is appended after the last
            // child. For example, a popup with three children gives destIndex 3.
            if (dstType.Equals("ADXCommandBar") || (dstType.Equals("ADXCommandBarPopup")))
            {
                this.destNode = dropNode;
                this.destIndex = dropNode.Nodes.Count;
            }
            else
            {
                // Any other target is treated as a sibling position under the target's parent,
                // taking the target's index. For example, dropping on the node at index 2 gives
                // destIndex 2.
                this.destNode = dropNode.Parent;
                this.destIndex = dropNode.Index;
            }
            ProcessToolClick("DragDrop");
        }
        #endregion

        #region Reaction on DoBarResize
        /// <summary>
        /// Sizes the hosted panel to the width and height it is given. Because the panel is docked
        /// to the top, its height is what the layout keeps.
        /// </summary>
        internal override void DoBarResize(int width, int height)
        {
            AXPanel.Size = new System.Drawing.Size(width, height);
        }
        #endregion

        #region Reaction on DoControlSelect
        /// <summary>
        /// Turns a control ID string into a number and requests a selection change only for
        /// positive values. Text that Convert.ToInt32 cannot parse, or that overflows an int,
        /// throws inside the try and is swallowed, leaving id at 0. A null ID also converts to 0.
        /// So "12" selects control 12, while "abc", "0" and "-5" are ignored.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, System.ComponentModel.Design.SelectionTypes mode)
        {
            int id = 0;
            try
            {
                id = System.Convert.ToInt32(controlID);
            }
            catch { }
            // Zero and negative IDs, including every failed parse, never reach SelectiontChanged,
            // which receives the collection name, index and mode unchanged.
            if (id > 0)
                SelectiontChanged(id, collectionName, index, mode);
        }
        #endregion
        #endregion
    }
}
