/*
 * Builds and runs the tree-based designer pane for a backstage view. CreateUIElements fills the
 * inherited context menu and main tool strip with matching pairs of add, delete, move and
 * properties commands, and creates the panel that hosts the visual designer. SetImage turns a
 * type-name string into each command's image index. When the selection changes, UpdateUI turns
 * every command off and then turns back on only those that the selected node's type, its parent
 * and its child limit allow. DragOverCondition and DragDropCondition apply similar nesting rules
 * to a dragged tree node, choosing a destination parent and index before ProcessToolClick performs
 * the move. DesignerImpl and DoControlSelect link the pane to a lazily created BackstageViewImpl,
 * which reports selections by string id.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace ObroVik.Design
{
    /// <summary>
    /// Specialises the inherited tree-view pane for backstage content. Several members come from
    /// the base class: Tree, TreeContextMenu, MainToolStrip, DesignerPanel, TreePanel, AXPanel,
    /// ImageList, designerPane, srcNode, destNode and destIndex. The overrides here only decide
    /// which commands and drops are valid and which image each type shows. The base class performs
    /// the actual adding, moving and deleting of controls.
    /// </summary>
    internal class BackstagePane : TreeViewUIPane
    {
        /// <summary>
        /// Only Dispose reads this container. It is disposed there when it is non-null and disposal
        /// is explicit.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cache behind DesignerImpl. It stays null until that property is first read, and
        /// afterwards every read returns this same instance.
        /// </summary>
        private BackstageViewImpl designerImpl;

        /// <summary>
        /// Toolbar buttons in the same order as the context-menu items below. Each button shares
        /// its image key with one menu item, and UpdateUI sets the Enabled state of a button and
        /// its menu twin in the same steps.
        /// </summary>
        private ToolStripButton backstageTabButton;
        private ToolStripButton backstageFastCommandButtonButton;
        /// <summary>
        /// Six toolbar separators split the strip into seven runs: tab and fast command, the
        /// column-content groups, the menu types, the plain controls, delete, move up/down, and
        /// properties.
        /// </summary>
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton backstageTaskFormGroupButton;
        private ToolStripButton backstageTaskFormGroupCategoryButton;
        private ToolStripButton backstageTaskFormGroupTaskButton;
        private ToolStripButton backstageGroupButton;
        private ToolStripButton backstageTaskGroupButton;
        private ToolStripButton backstageTaskGroupCategoryButton;
        private ToolStripButton backstageTaskGroupTaskButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton backstagePrimaryMenuButton;
        private ToolStripButton backstageSubMenuButton;
        private ToolStripButton backstageMenuGroupButton;
        private ToolStripButton backstageMenuButtonButton;
        private ToolStripButton backstageMenuCheckBoxButton;
        private ToolStripButton backstageMenuToggleButtonButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton backstageRegularButtonButton;
        private ToolStripButton backstageCheckBoxButton;
        private ToolStripButton backstageGroupButtonButton;
        private ToolStripButton backstageEditBoxButton;
        private ToolStripButton backstageComboBoxButton;
        private ToolStripButton backstageDropDownButton;
        private ToolStripButton backstageRadioGroupButton;
        private ToolStripButton backstageHyperlinkButton;
        private ToolStripButton backstageLabelControlButton;
        private ToolStripButton backstageImageControlButton;
        private ToolStripButton backstageGroupBoxButton;
        private ToolStripButton backstageLayoutContainerButton;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Commands that act on the selected node rather than adding a child. Their menu
        /// counterparts are deleteToolStripMenuItem, upToolStripMenuItem, downToolStripMenuItem and
        /// propertiesToolStripMenuItem.
        /// </summary>
        private ToolStripButton toolStripDelete;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripMoveUp;
        private ToolStripButton toolStripMoveDown;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripProperties;

        /// <summary>
        /// Context-menu entries. Each one is wired through InitMenuItem to
        /// MainToolStripMenuItem_Click, and their declaration order matches the AddRange array in
        /// CreateUIElements.
        /// </summary>
        private ToolStripMenuItem backstageTabMenuItem;
        private ToolStripMenuItem backstageFastCommandButtonMenuItem;
        /// <summary>
        /// Menu separators follow the same grouping as toolStripSeparator1 to 6 on the tool strip,
        /// so both surfaces show the commands in identical sections.
        /// </summary>
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem backstageTaskFormGroupMenuItem;
        private ToolStripMenuItem backstageTaskFormGroupCategoryMenuItem;
        private ToolStripMenuItem backstageTaskFormGroupTaskMenuItem;
        private ToolStripMenuItem backstageGroupMenuItem;
        private ToolStripMenuItem backstageTaskGroupMenuItem;
        private ToolStripMenuItem backstageTaskGroupCategoryMenuItem;
        private ToolStripMenuItem backstageTaskGroupTaskMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem backstagePrimaryMenuMenuItem;
        private ToolStripMenuItem backstageSubMenuMenuItem;
        private ToolStripMenuItem backstageMenuGroupMenuItem;
        private ToolStripMenuItem backstageMenuButtonMenuItem;
        private ToolStripMenuItem backstageMenuCheckBoxMenuItem;
        private ToolStripMenuItem backstageMenuToggleButtonMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem backstageRegularButtonMenuItem;
        private ToolStripMenuItem backstageCheckBoxMenuItem;
        private ToolStripMenuItem backstageGroupButtonMenuItem;
        private ToolStripMenuItem backstageEditBoxMenuItem;
        private ToolStripMenuItem backstageComboBoxMenuItem;
        private ToolStripMenuItem backstageDropDownMenuItem;
        private ToolStripMenuItem backstageRadioGroupMenuItem;
        private ToolStripMenuItem backstageHyperlinkMenuItem;
        private ToolStripMenuItem backstageLabelControlMenuItem;
        private ToolStripMenuItem backstageImageControlMenuItem;
        private ToolStripMenuItem backstageGroupBoxMenuItem;
        private ToolStripMenuItem backstageLayoutContainerMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem propertiesToolStripMenuItem;

        /// <summary>
        /// Adds nothing to base construction. The menu items, buttons and AXPanel assigned in
        /// CreateUIElements stay null until that method runs, and UpdateUI dereferences all of them
        /// without null checks.
        /// </summary>
        public BackstagePane() : base()
        {
        }

        /// <summary>
        /// The local container is disposed only on an explicit dispose (disposing true) and only if
        /// it exists. The flag is then passed to the base class on every path, so finalizer-driven
        /// calls still reach the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Returns one fixed string for every instance, independent of the class name.
        /// </summary>
        public override string DesignerName
        {
            get { return "BackstageViewPane"; }
        }

        /// <summary>
        /// On the first read, creates BackstageViewImpl from this pane and whatever AXPanel holds
        /// at that moment, then keeps it in designerImpl. Later reads return the cached object even
        /// if AXPanel is replaced afterwards. For the impl to receive the panel built in
        /// CreateUIElements, that method has to run before the first read.
        /// </summary>
        protected override PresentationLayer DesignerImpl
        {
            get
            {
                if (designerImpl == null)
                    designerImpl = new BackstageViewImpl(this, this.AXPanel);
                return designerImpl;
            }
        }

        /// <summary>
        /// Builds both command surfaces in two mirrored halves. First come 37 context-menu entries
        /// (31 commands plus 6 separators), then 37 toolbar entries in the same order. Each command
        /// is a menu item and a button that share one image key. Layout is suspended on the context
        /// menu, tree panel, designer panel, tool strip and the pane itself before any items are
        /// added, and resumed once at the end. Finally AXPanel, the host panel for the designer, is
        /// created inside DesignerPanel.
        /// </summary>
        protected override void CreateUIElements()
        {
            // Every menu item and separator is constructed before the AddRange below, so the array
            // passed to it holds live references rather than nulls.
            this.backstageTabMenuItem = new ToolStripMenuItem();
            this.backstageFastCommandButtonMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.backstageTaskFormGroupMenuItem = new ToolStripMenuItem();
            this.backstageTaskFormGroupCategoryMenuItem = new ToolStripMenuItem();
            this.backstageTaskFormGroupTaskMenuItem = new ToolStripMenuItem();
            this.backstageGroupMenuItem = new ToolStripMenuItem();
            this.backstageTaskGroupMenuItem = new ToolStripMenuItem();
            this.backstageTaskGroupCategoryMenuItem = new ToolStripMenuItem();
            this.backstageTaskGroupTaskMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.backstagePrimaryMenuMenuItem = new ToolStripMenuItem();
            this.backstageSubMenuMenuItem = new ToolStripMenuItem();
            this.backstageMenuGroupMenuItem = new ToolStripMenuItem();
            this.backstageMenuButtonMenuItem = new ToolStripMenuItem();
            this.backstageMenuCheckBoxMenuItem = new ToolStripMenuItem();
            this.backstageMenuToggleButtonMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.backstageRegularButtonMenuItem = new ToolStripMenuItem();
            this.backstageCheckBoxMenuItem = new ToolStripMenuItem();
            this.backstageGroupButtonMenuItem = new ToolStripMenuItem();
            this.backstageEditBoxMenuItem = new ToolStripMenuItem();
            this.backstageComboBoxMenuItem = new ToolStripMenuItem();
            this.backstageDropDownMenuItem = new ToolStripMenuItem();
            this.backstageRadioGroupMenuItem = new ToolStripMenuItem();
            this.backstageHyperlinkMenuItem = new ToolStripMenuItem();
            this.backstageLabelControlMenuItem = new ToolStripMenuItem();
            this.backstageImageControlMenuItem = new ToolStripMenuItem();
            this.backstageGroupBoxMenuItem = new ToolStripMenuItem();
            this.backstageLayoutContainerMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.upToolStripMenuItem = new ToolStripMenuItem();
            this.downToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.propertiesToolStripMenuItem = new ToolStripMenuItem();
            // These five SuspendLayout calls are paired with the five ResumeLayout calls at the
            // end of this method. Any new container that gains items here needs the same pairing.
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.TreeContextMenu.Items.AddRange(new ToolStripItem[] {
            this.backstageTabMenuItem,
            this.backstageFastCommandButtonMenuItem,
            this.toolStripMenuItem1,
            this.backstageTaskFormGroupMenuItem,
            this.backstageTaskFormGroupCategoryMenuItem,
            this.backstageTaskFormGroupTaskMenuItem,
            this.backstageGroupMenuItem,
            this.backstageTaskGroupMenuItem,
            this.backstageTaskGroupCategoryMenuItem,
            this.backstageTaskGroupTaskMenuItem,
            this.toolStripMenuItem2,
            this.backstagePrimaryMenuMenuItem,
            this.backstageSubMenuMenuItem,
            this.backstageMenuGroupMenuItem,
            this.backstageMenuButtonMenuItem,
            this.backstageMenuCheckBoxMenuItem,
            this.backstageMenuToggleButtonMenuItem,
            this.toolStripMenuItem3,
            this.backstageRegularButtonMenuItem,
            this.backstageCheckBoxMenuItem,
            this.backstageGroupButtonMenuItem,
            this.backstageEditBoxMenuItem,
            this.backstageComboBoxMenuItem,
            this.backstageDropDownMenuItem,
            this.backstageRadioGroupMenuItem,
            this.backstageHyperlinkMenuItem,
            this.backstageLabelControlMenuItem,
            this.backstageImageControlMenuItem,
            this.backstageGroupBoxMenuItem,
            this.backstageLayoutContainerMenuItem,
            this.toolStripMenuItem4,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem5,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.toolStripMenuItem6,
            this.propertiesToolStripMenuItem});
            // 
            // backstageTabMenuItem
            // 
            this.InitMenuItem(this.backstageTabMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTab")],
                "backstageTabMenuItem",
                    "Add Tab",
                    "ADXBackstageTab",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageFastCommandButtonMenuItem
            // 
            this.InitMenuItem(this.backstageFastCommandButtonMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageFastCommandButton")],
                "backstageFastCommandButtonMenuItem",
                    "Add Fast Command Button",
                    "ADXBackstageFastCommandButton",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // Menu separators are 192 wide and 6 high. In the surrounding InitMenuItem calls the
            // type key appears twice: once inside SetImage to pick the icon, and once as the last
            // string argument. The matching InitToolButton call later uses that same key. For
            // example, "ADXBackstageTab" gives both the "Add Tab" menu entry and
            // backstageTabButton the same image and the same key. SetImage returns -1 for any key
            // it does not list.
            this.toolStripMenuItem1.Size = new Size(192, 6);
            // 
            // backstageTaskFormGroupMenuItem
            // 
            this.InitMenuItem(this.backstageTaskFormGroupMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroup")],
                "backstageTaskFormGroupMenuItem",
                    "Add Task Form Group",
                    "ADXBackstageTaskFormGroup",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageTaskFormGroupCategoryMenuItem
            // 
            this.InitMenuItem(this.backstageTaskFormGroupCategoryMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroupCategory")],
                "backstageTaskFormGroupCategoryMenuItem",
                    "Add Task Form Group Category",
                    "ADXBackstageTaskFormGroupCategory",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageTaskFormGroupTaskMenuItem
            // 
            this.InitMenuItem(this.backstageTaskFormGroupTaskMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroupTask")],
                "backstageTaskFormGroupTaskMenuItem",
                    "Add Task Form Group Task",
                    "ADXBackstageTaskFormGroupTask",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageGroupMenuItem
            // 
            this.InitMenuItem(this.backstageGroupMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageGroup")],
                "backstageGroupMenuItem",
                    "Add Group",
                    "ADXBackstageGroup",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageTaskGroupMenuItem
            // 
            this.InitMenuItem(this.backstageTaskGroupMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroup")],
                "backstageTaskGroupMenuItem",
                    "Add Task Group",
                    "ADXBackstageTaskGroup",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageTaskGroupCategoryMenuItem
            // 
            this.InitMenuItem(this.backstageTaskGroupCategoryMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroupCategory")],
                "backstageTaskGroupCategoryMenuItem",
                    "Add Task Group Category",
                    "ADXBackstageTaskGroupCategory",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageTaskGroupTaskMenuItem
            // 
            this.InitMenuItem(this.backstageTaskGroupTaskMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroupTask")],
                "backstageTaskGroupTaskMenuItem",
                    "Add Task Group Task",
                    "ADXBackstageTaskGroupTask",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // Separates the column-content commands (task form groups, groups, task groups and
            // their categories and tasks) from the menu commands that follow.
            this.toolStripMenuItem2.Size = new Size(192, 6);
            // 
            // backstagePrimaryMenuMenuItem
            // 
            this.InitMenuItem(this.backstagePrimaryMenuMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstagePrimaryMenu")],
                "backstagePrimaryMenuMenuItem",
                    "Add Primary Menu",
                    "ADXBackstagePrimaryMenu",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageSubMenuMenuItem
            // 
            this.InitMenuItem(this.backstageSubMenuMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageSubMenu")],
                "backstageSubMenuMenuItem",
                    "Add Sub Menu",
                    "ADXBackstageSubMenu",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageMenuGroupMenuItem
            // 
            this.InitMenuItem(this.backstageMenuGroupMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuGroup")],
                "backstageMenuGroupMenuItem",
                    "Add Menu Group",
                    "ADXBackstageMenuGroup",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageMenuButtonMenuItem
            // 
            this.InitMenuItem(this.backstageMenuButtonMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuButton")],
                "backstageMenuButtonMenuItem",
                    "Add Menu Button",
                    "ADXBackstageMenuButton",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageMenuCheckBoxMenuItem
            // 
            this.InitMenuItem(this.backstageMenuCheckBoxMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuCheckBox")],
                "backstageMenuCheckBoxMenuItem",
                    "Add Menu Check Box",
                    "ADXBackstageMenuCheckBox",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageMenuToggleButtonMenuItem
            // 
            this.InitMenuItem(this.backstageMenuToggleButtonMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuToggleButton")],
                "backstageMenuToggleButtonMenuItem",
                    "Add Menu Toggle Button",
                    "ADXBackstageMenuToggleButton",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // Separates the menu-related commands from the plain backstage controls, which
            // UpdateUI offers under TopItems, BottomItems, group boxes and layout containers.
            this.toolStripMenuItem3.Size = new Size(192, 6);
            // 
            // backstageRegularButtonMenuItem
            // 
            this.InitMenuItem(this.backstageRegularButtonMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageRegularButton")],
                "backstageRegularButtonMenuItem",
                    "Add Regular Button",
                    "ADXBackstageRegularButton",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageCheckBoxMenuItem
            // 
            this.InitMenuItem(this.backstageCheckBoxMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageCheckBox")],
                "backstageCheckBoxMenuItem",
                    "Add Check Box",
                    "ADXBackstageCheckBox",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageGroupButtonMenuItem
            // 
            this.InitMenuItem(this.backstageGroupButtonMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageGroupButton")],
                "backstageGroupButtonMenuItem",
                    "Add Group Button",
                    "ADXBackstageGroupButton",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageEditBoxMenuItem
            // 
            this.InitMenuItem(this.backstageEditBoxMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageEditBox")],
                "backstageEditBoxMenuItem",
                    "Add Edit Box",
                    "ADXBackstageEditBox",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageComboBoxMenuItem
            // 
            this.InitMenuItem(this.backstageComboBoxMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageComboBox")],
                "backstageComboBoxMenuItem",
                    "Add Combo Box",
                    "ADXBackstageComboBox",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageDropDownMenuItem
            // 
            this.InitMenuItem(this.backstageDropDownMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageDropDown")],
                "backstageDropDownMenuItem",
                    "Add Drop Down",
                    "ADXBackstageDropDown",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageRadioGroupMenuItem
            // 
            this.InitMenuItem(this.backstageRadioGroupMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageRadioGroup")],
                "backstageRadioGroupMenuItem",
                    "Add Radio Group",
                    "ADXBackstageRadioGroup",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageHyperlinkMenuItem
            // 
            this.InitMenuItem(this.backstageHyperlinkMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageHyperlink")],
                "backstageHyperlinkMenuItem",
                    "Add Hyperlink",
                    "ADXBackstageHyperlink",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageLabelControlMenuItem
            // 
            this.InitMenuItem(this.backstageLabelControlMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageLabelControl")],
                "backstageLabelControlMenuItem",
                    "Add Label Control",
                    "ADXBackstageLabelControl",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageImageControlMenuItem
            // 
            this.InitMenuItem(this.backstageImageControlMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageImageControl")],
                "backstageImageControlMenuItem",
                    "Add Image Control",
                    "ADXBackstageImageControl",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageGroupBoxMenuItem
            // 
            this.InitMenuItem(this.backstageGroupBoxMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageGroupBox")],
                "backstageGroupBoxMenuItem",
                    "Add Group Box",
                    "ADXBackstageGroupBox",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // backstageLayoutContainerMenuItem
            // 
            this.InitMenuItem(this.backstageLayoutContainerMenuItem,
                false,
                ImageList.Images[SetImage("ADXBackstageLayoutContainer")],
                "backstageLayoutContainerMenuItem",
                    "Add Layout Container",
                    "ADXBackstageLayoutContainer",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // Separates the add commands from Delete. Delete, Move Up, Move Down and Properties
            // use plain strings as image keys, and SetImage maps those to dedicated indices.
            this.toolStripMenuItem4.Size = new Size(192, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.InitMenuItem(this.deleteToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Delete")],
                "deleteToolStripMenuItem",
                    "Delete",
                    "Delete",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // Separates Delete from the two move commands, which UpdateUI enables only for nodes
            // that have a neighbouring sibling.
            this.toolStripMenuItem5.Size = new Size(192, 6);
            // 
            // upToolStripMenuItem
            // 
            this.InitMenuItem(this.upToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Up")],
                "upToolStripMenuItem",
                    "Move Up",
                    "Move Up",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // downToolStripMenuItem
            // 
            this.InitMenuItem(this.downToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Down")],
                "downToolStripMenuItem",
                    "Move Down",
                    "Move Down",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // Last menu separator, placed before Properties. UpdateUI enables Properties for every
            // selected node that is not a collection item.
            this.toolStripMenuItem6.Size = new Size(192, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.InitMenuItem(this.propertiesToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Properties")],
                "propertiesToolStripMenuItem",
                    "Properties",
                    "Properties",
                    new EventHandler(this.MainToolStripMenuItem_Click));
            // Toolbar buttons are created only after the menu is fully populated. Unlike
            // InitMenuItem, InitToolButton receives no click handler among the arguments passed
            // here.
            this.backstageTabButton = new ToolStripButton();
            this.backstageFastCommandButtonButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.backstageTaskFormGroupButton = new ToolStripButton();
            this.backstageTaskFormGroupCategoryButton = new ToolStripButton();
            this.backstageTaskFormGroupTaskButton = new ToolStripButton();
            this.backstageGroupButton = new ToolStripButton();
            this.backstageTaskGroupButton = new ToolStripButton();
            this.backstageTaskGroupCategoryButton = new ToolStripButton();
            this.backstageTaskGroupTaskButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.backstagePrimaryMenuButton = new ToolStripButton();
            this.backstageSubMenuButton = new ToolStripButton();
            this.backstageMenuGroupButton = new ToolStripButton();
            this.backstageMenuButtonButton = new ToolStripButton();
            this.backstageMenuCheckBoxButton = new ToolStripButton();
            this.backstageMenuToggleButtonButton = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.backstageRegularButtonButton = new ToolStripButton();
            this.backstageCheckBoxButton = new ToolStripButton();
            this.backstageGroupButtonButton = new ToolStripButton();
            this.backstageEditBoxButton = new ToolStripButton();
            this.backstageComboBoxButton = new ToolStripButton();
            this.backstageDropDownButton = new ToolStripButton();
            this.backstageRadioGroupButton = new ToolStripButton();
            this.backstageHyperlinkButton = new ToolStripButton();
            this.backstageLabelControlButton = new ToolStripButton();
            this.backstageImageControlButton = new ToolStripButton();
            this.backstageGroupBoxButton = new ToolStripButton();
            this.backstageLayoutContainerButton = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripDelete = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripMoveUp = new ToolStripButton();
            this.toolStripMoveDown = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripProperties = new ToolStripButton();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new ToolStripItem[] {
            this.backstageTabButton,
            this.backstageFastCommandButtonButton,
            this.toolStripSeparator1,
            this.backstageTaskFormGroupButton,
            this.backstageTaskFormGroupCategoryButton,
            this.backstageTaskFormGroupTaskButton,
            this.backstageGroupButton,
            this.backstageTaskGroupButton,
            this.backstageTaskGroupCategoryButton,
            this.backstageTaskGroupTaskButton,
            this.toolStripSeparator2,
            this.backstagePrimaryMenuButton,
            this.backstageSubMenuButton,
            this.backstageMenuGroupButton,
            this.backstageMenuButtonButton,
            this.backstageMenuCheckBoxButton,
            this.backstageMenuToggleButtonButton,
            this.toolStripSeparator3,
            this.backstageRegularButtonButton,
            this.backstageCheckBoxButton,
            this.backstageGroupButtonButton,
            this.backstageEditBoxButton,
            this.backstageComboBoxButton,
            this.backstageDropDownButton,
            this.backstageRadioGroupButton,
            this.backstageHyperlinkButton,
            this.backstageLabelControlButton,
            this.backstageImageControlButton,
            this.backstageGroupBoxButton,
            this.backstageLayoutContainerButton,
            this.toolStripSeparator4,
            this.toolStripDelete,
            this.toolStripSeparator5,
            this.toolStripMoveUp,
            this.toolStripMoveDown,
            this.toolStripSeparator6,
            this.toolStripProperties});
            // 
            // backstageTabButton
            // 
            this.InitToolButton(
                this.backstageTabButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTab")],
                "backstageTabButton",
                    "ADXBackstageTab");
            // 
            // backstageFastCommandButtonButton
            // 
            this.InitToolButton(
                this.backstageFastCommandButtonButton,
                false,
                ImageList.Images[SetImage("ADXBackstageFastCommandButton")],
                "backstageFastCommandButtonButton",
                    "ADXBackstageFastCommandButton");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // Toolbar separators are 6 wide and 25 high, drawn as vertical bars on the horizontal
            // strip, compared with 192 by 6 in the menu.
            this.toolStripSeparator1.Size = new Size(6, 25);
            // Separators are disabled once here, and UpdateUI never touches them.
            this.toolStripSeparator1.Enabled = false;
            // 
            // backstageTaskFormGroupButton
            // 
            this.InitToolButton(
                this.backstageTaskFormGroupButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroup")],
                "backstageTaskFormGroupButton",
                    "ADXBackstageTaskFormGroup");
            // 
            // backstageTaskFormGroupCategoryButton
            // 
            this.InitToolButton(
                this.backstageTaskFormGroupCategoryButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroupCategory")],
                "backstageTaskFormGroupCategoryButton",
                    "ADXBackstageTaskFormGroupCategory");
            // 
            // backstageTaskFormGroupTaskButton
            // 
            this.InitToolButton(
                this.backstageTaskFormGroupTaskButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskFormGroupTask")],
                "backstageTaskFormGroupTaskButton",
                    "ADXBackstageTaskFormGroupTask");
            // 
            // backstageGroupButton
            // 
            this.InitToolButton(
                this.backstageGroupButton,
                false,
                ImageList.Images[SetImage("ADXBackstageGroup")],
                "backstageGroupButton",
                    "ADXBackstageGroup");
            // 
            // backstageTaskGroupButton
            // 
            this.InitToolButton(
                this.backstageTaskGroupButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroup")],
                "backstageTaskGroupButton",
                    "ADXBackstageTaskGroup");
            // 
            // backstageTaskGroupCategoryButton
            // 
            this.InitToolButton(
                this.backstageTaskGroupCategoryButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroupCategory")],
                "backstageTaskGroupCategoryButton",
                    "ADXBackstageTaskGroupCategory");
            // 
            // backstageTaskGroupTaskButton
            // 
            this.InitToolButton(
                this.backstageTaskGroupTaskButton,
                false,
                ImageList.Images[SetImage("ADXBackstageTaskGroupTask")],
                "backstageTaskGroupTaskButton",
                    "ADXBackstageTaskGroupTask");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // Same 6 by 25 separator, placed between the column-content buttons and the menu
            // buttons.
            this.toolStripSeparator2.Size = new Size(6, 25);
            // Disabled like every other toolbar separator in this method.
            this.toolStripSeparator2.Enabled = false;
            // 
            // backstagePrimaryMenuButton
            // 
            this.InitToolButton(
                this.backstagePrimaryMenuButton,
                false,
                ImageList.Images[SetImage("ADXBackstagePrimaryMenu")],
                "backstagePrimaryMenuButton",
                    "ADXBackstagePrimaryMenu");
            // 
            // backstageSubMenuButton
            // 
            this.InitToolButton(
                this.backstageSubMenuButton,
                false,
                ImageList.Images[SetImage("ADXBackstageSubMenu")],
                "backstageSubMenuButton",
                    "ADXBackstageSubMenu");
            // 
            // backstageMenuGroupButton
            // 
            this.InitToolButton(
                this.backstageMenuGroupButton,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuGroup")],
                "backstageMenuGroupButton",
                    "ADXBackstageMenuGroup");
            // 
            // backstageMenuButtonButton
            // 
            this.InitToolButton(
                this.backstageMenuButtonButton,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuButton")],
                "backstageMenuButtonButton",
                    "ADXBackstageMenuButton");
            // 
            // backstageMenuCheckBoxButton
            // 
            this.InitToolButton(
                this.backstageMenuCheckBoxButton,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuCheckBox")],
                "backstageMenuCheckBoxButton",
                    "ADXBackstageMenuCheckBox");
            // 
            // backstageMenuToggleButtonButton
            // 
            this.InitToolButton(
                this.backstageMenuToggleButtonButton,
                false,
                ImageList.Images[SetImage("ADXBackstageMenuToggleButton")],
                "backstageMenuToggleButtonButton",
                    "ADXBackstageMenuToggleButton");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // Separator between the menu-type buttons and the plain control buttons.
            this.toolStripSeparator3.Size = new Size(6, 25);
            // Kept disabled like its siblings.
            this.toolStripSeparator3.Enabled = false;
            // 
            // backstageRegularButtonButton
            // 
            this.InitToolButton(
                this.backstageRegularButtonButton,
                false,
                ImageList.Images[SetImage("ADXBackstageRegularButton")],
                "backstageRegularButtonButton",
                    "ADXBackstageRegularButton");
            // 
            // backstageCheckBoxButton
            // 
            this.InitToolButton(
                this.backstageCheckBoxButton,
                false,
                ImageList.Images[SetImage("ADXBackstageCheckBox")],
                "backstageCheckBoxButton",
                    "ADXBackstageCheckBox");
            // 
            // backstageGroupButtonButton
            // 
            this.InitToolButton(
                this.backstageGroupButtonButton,
                false,
                ImageList.Images[SetImage("ADXBackstageGroupButton")],
                "backstageGroupButtonButton",
                    "ADXBackstageGroupButton");
            // 
            // backstageEditBoxButton
            // 
            this.InitToolButton(
                this.backstageEditBoxButton,
                false,
                ImageList.Images[SetImage("ADXBackstageEditBox")],
                "backstageEditBoxButton",
                    "ADXBackstageEditBox");
            // 
            // backstageComboBoxButton
            // 
            this.InitToolButton(
                this.backstageComboBoxButton,
                false,
                ImageList.Images[SetImage("ADXBackstageComboBox")],
                "backstageComboBoxButton",
                    "ADXBackstageComboBox");
            // 
            // backstageDropDownButton
            // 
            this.InitToolButton(
                this.backstageDropDownButton,
                false,
                ImageList.Images[SetImage("ADXBackstageDropDown")],
                "backstageDropDownButton",
                    "ADXBackstageDropDown");
            // 
            // backstageRadioGroupButton
            // 
            this.InitToolButton(
                this.backstageRadioGroupButton,
                false,
                ImageList.Images[SetImage("ADXBackstageRadioGroup")],
                "backstageRadioGroupButton",
                    "ADXBackstageRadioGroup");
            // 
            // backstageHyperlinkButton
            // 
            this.InitToolButton(
                this.backstageHyperlinkButton,
                false,
                ImageList.Images[SetImage("ADXBackstageHyperlink")],
                "backstageHyperlinkButton",
                    "ADXBackstageHyperlink");
            // 
            // backstageLabelControlButton
            // 
            this.InitToolButton(
                this.backstageLabelControlButton,
                false,
                ImageList.Images[SetImage("ADXBackstageLabelControl")],
                "backstageLabelControlButton",
                    "ADXBackstageLabelControl");
            // 
            // backstageImageControlButton
            // 
            this.InitToolButton(
                this.backstageImageControlButton,
                false,
                ImageList.Images[SetImage("ADXBackstageImageControl")],
                "backstageImageControlButton",
                    "ADXBackstageImageControl");
            // 
            // backstageGroupBoxButton
            // 
            this.InitToolButton(
                this.backstageGroupBoxButton,
                false,
                ImageList.Images[SetImage("ADXBackstageGroupBox")],
                "backstageGroupBoxButton",
                    "ADXBackstageGroupBox");
            // 
            // backstageLayoutContainerButton
            // 
            this.InitToolButton(
                this.backstageLayoutContainerButton,
                false,
                ImageList.Images[SetImage("ADXBackstageLayoutContainer")],
                "backstageLayoutContainerButton",
                    "ADXBackstageLayoutContainer");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // Separator before the Delete button.
            this.toolStripSeparator4.Size = new Size(6, 25);
            // Kept disabled like its siblings.
            this.toolStripSeparator4.Enabled = false;
            // 
            // toolStripDelete
            // 
            this.InitToolButton(
                this.toolStripDelete,
                false,
                ImageList.Images[SetImage("Delete")],
                "toolStripDelete",
                    "Delete");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // Separator between Delete and the move buttons.
            this.toolStripSeparator5.Size = new Size(6, 25);
            // Kept disabled like its siblings.
            this.toolStripSeparator5.Enabled = false;
            // 
            // toolStripMoveUp
            // 
            this.InitToolButton(
                this.toolStripMoveUp,
                false,
                ImageList.Images[SetImage("Move Up")],
                "toolStripMoveUp",
                    "Move Up");
            // 
            // toolStripMoveDown
            // 
            this.InitToolButton(
                this.toolStripMoveDown,
                false,
                ImageList.Images[SetImage("Move Down")],
                "toolStripMoveDown",
                    "Move Down");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // Separator before Properties, the last button on the strip.
            this.toolStripSeparator6.Size = new Size(6, 25);
            // Kept disabled like its siblings.
            this.toolStripSeparator6.Enabled = false;
            // 
            // toolStripProperties
            // 
            this.InitToolButton(
                this.toolStripProperties,
                false,
                ImageList.Images[SetImage("Properties")],
                "toolStripProperties",
                    "Properties");
            // 
            // AXPanel
            // 
            this.AXPanel = new Panel();
            // The designer host panel is created and parented here. DesignerImpl passes this same
            // object to BackstageViewImpl on its first read.
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            // Dock Fill makes the panel take up DesignerPanel's client area, so the Location set
            // next is overridden by docking layout and does not decide where the panel appears.
            this.AXPanel.Dock = DockStyle.Fill;
            this.AXPanel.Location = new System.Drawing.Point(5, 5);
            this.AXPanel.Margin = new Padding(0);
            this.AXPanel.Name = "AXPanel";
            // Subscribes to client-size changes of the host panel, using the handler defined just
            // below this method.
            this.AXPanel.ClientSizeChanged += new EventHandler(this.AXPanel_ClientSizeChanged);
            // 
            // BackstagePane
            // 
            this.TreeContextMenu.ResumeLayout(false);
            // Resumes layout without an immediate pass on the containers whose layout had no
            // further changes. The explicit PerformLayout calls that follow trigger the single
            // pass needed now that every item is in place.
            this.TreePanel.ResumeLayout(false);
            this.DesignerPanel.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            // Lays out the tool strip with all 37 entries present. This step is needed because its
            // ResumeLayout was called with false.
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            // Final layout of the pane itself, after all child containers have been resumed.
            this.PerformLayout();
        }

        private void AXPanel_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes which commands are available for the current tree selection. Every command is
        /// first switched off, so anything not switched back on below stays disabled. If nothing is
        /// selected, or the selected node has no ControlInfo, everything stays off. Then typeName
        /// picks a rule: container types enable the add commands for the children they may hold,
        /// and deletable types enable Delete.
        /// </summary>
        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            // Reset pass over every menu command. Separators are not included.
            this.backstageTabMenuItem.Enabled = false;
            this.backstageFastCommandButtonMenuItem.Enabled = false;
            this.backstageTaskFormGroupMenuItem.Enabled = false;
            this.backstageTaskFormGroupCategoryMenuItem.Enabled = false;
            this.backstageTaskFormGroupTaskMenuItem.Enabled = false;
            this.backstageGroupMenuItem.Enabled = false;
            this.backstageTaskGroupMenuItem.Enabled = false;
            this.backstageTaskGroupCategoryMenuItem.Enabled = false;
            this.backstageTaskGroupTaskMenuItem.Enabled = false;
            this.backstagePrimaryMenuMenuItem.Enabled = false;
            this.backstageSubMenuMenuItem.Enabled = false;
            this.backstageMenuGroupMenuItem.Enabled = false;
            this.backstageMenuButtonMenuItem.Enabled = false;
            this.backstageMenuCheckBoxMenuItem.Enabled = false;
            this.backstageMenuToggleButtonMenuItem.Enabled = false;
            this.backstageRegularButtonMenuItem.Enabled = false;
            this.backstageCheckBoxMenuItem.Enabled = false;
            this.backstageGroupButtonMenuItem.Enabled = false;
            this.backstageEditBoxMenuItem.Enabled = false;
            this.backstageComboBoxMenuItem.Enabled = false;
            this.backstageDropDownMenuItem.Enabled = false;
            this.backstageRadioGroupMenuItem.Enabled = false;
            this.backstageHyperlinkMenuItem.Enabled = false;
            this.backstageLabelControlMenuItem.Enabled = false;
            this.backstageImageControlMenuItem.Enabled = false;
            this.backstageGroupBoxMenuItem.Enabled = false;
            this.backstageLayoutContainerMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Enabled = false;
            this.upToolStripMenuItem.Enabled = false;
            this.downToolStripMenuItem.Enabled = false;
            this.propertiesToolStripMenuItem.Enabled = false;

            // Reset pass over the matching toolbar buttons, in the same order as the menu reset
            // above.
            backstageTabButton.Enabled = false;
            backstageFastCommandButtonButton.Enabled = false;
            backstageTaskFormGroupButton.Enabled = false;
            backstageTaskFormGroupCategoryButton.Enabled = false;
            backstageTaskFormGroupTaskButton.Enabled = false;
            backstageGroupButton.Enabled = false;
            backstageTaskGroupButton.Enabled = false;
            backstageTaskGroupCategoryButton.Enabled = false;
            backstageTaskGroupTaskButton.Enabled = false;
            backstagePrimaryMenuButton.Enabled = false;
            backstageSubMenuButton.Enabled = false;
            backstageMenuGroupButton.Enabled = false;
            backstageMenuButtonButton.Enabled = false;
            backstageMenuCheckBoxButton.Enabled = false;
            backstageMenuToggleButtonButton.Enabled = false;
            backstageRegularButtonButton.Enabled = false;
            backstageCheckBoxButton.Enabled = false;
            backstageGroupButtonButton.Enabled = false;
            backstageEditBoxButton.Enabled = false;
            backstageComboBoxButton.Enabled = false;
            backstageDropDownButton.Enabled = false;
            backstageRadioGroupButton.Enabled = false;
            backstageHyperlinkButton.Enabled = false;
            backstageLabelControlButton.Enabled = false;
            backstageImageControlButton.Enabled = false;
            backstageGroupBoxButton.Enabled = false;
            backstageLayoutContainerButton.Enabled = false;
            this.toolStripDelete.Enabled = false;
            this.toolStripMoveUp.Enabled = false;
            this.toolStripMoveDown.Enabled = false;
            this.toolStripProperties.Enabled = false;

            // With no selection the method stops here, so every command remains disabled.
            if (Tree.SelectedNode == null)
                return;

            // The selected node is turned into a key by GetControlInfoKey and looked up in
            // designerPane.ControlList. When that lookup gives null, the check below ends the
            // method with everything still disabled.
            ControlInfo ci = (ControlInfo)this.designerPane.ControlList[GetControlInfoKey(Tree.SelectedNode)];
            if (ci == null)
                return;

            // Collection items never get the move or Properties commands. Other nodes can move up
            // only if they have a previous sibling and down only if they have a next one. For
            // example, with three siblings the first enables only Move Down, the middle one
            // enables both, and the last enables only Move Up.
            if (!ci.IsCollectionItem)
            {
                if (Tree.SelectedNode.PrevNode != null)
                {
                    this.toolStripMoveUp.Enabled = true;
                    this.upToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // Repeats the false set in the reset pass, so the enabled state is explicit on
                    // both branches.
                    this.toolStripMoveUp.Enabled = false;
                    this.upToolStripMenuItem.Enabled = false;
                }
                if (Tree.SelectedNode.NextNode != null)
                {
                    this.toolStripMoveDown.Enabled = true;
                    this.downToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.toolStripMoveDown.Enabled = false;
                    this.downToolStripMenuItem.Enabled = false;
                }

                // Properties is tied to the same condition as the move commands: any node that is
                // not a collection item gets it.
                this.propertiesToolStripMenuItem.Enabled = true;
                this.toolStripProperties.Enabled = true;
            }

            // ControlsRestricted is a child limit where 0 means unlimited. With a limit of 3, a
            // node with 2 child nodes still gets its add commands, but one with 3 does not. For
            // deletable types Delete is enabled whatever the limit. Type names with no case fall
            // to default.
            switch (typeName)
            {
                // The view root accepts tabs and fast command buttons as children.
                case "ADXBackstageView":
                    {
                        // Compares the child nodes in the tree, not the ControlInfo's own Controls
                        // list, with the limit.
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageTabMenuItem.Enabled = true;
                            this.backstageFastCommandButtonMenuItem.Enabled = true;

                            this.backstageTabButton.Enabled = true;
                            this.backstageFastCommandButtonButton.Enabled = true;
                        }
                        // Enabled on the root as well, outside the limit check, so a full view can
                        // still be deleted.
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                    #region Column
                // A first column is limited by its parent, which must be an ADXBackstageTab. The
                // parent is found through ci.ParentId, and the selected column's child count is
                // compared with the parent tab's ControlsRestricted, not the column's own limit.
                case "FirstColumn":            //Impl
                    {
                        // A failed lookup gives null here, and the following check then skips
                        // every add command for the column.
                        ControlInfo col = (ControlInfo)this.designerPane.ControlList[ci.ParentId];
                        if (col as ControlInfo != null)
                        {
                            // Both conditions must hold: the parent is a tab, and the parent's
                            // limit (0 meaning unlimited) is above the column's current child
                            // count.
                            if (col.TypeName.Equals("ADXBackstageTab") &&
                                (col.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < col.ControlsRestricted))
                            {
                                // All three kinds of column content are enabled first and then
                                // narrowed by what the column already contains.
                                this.backstageTaskFormGroupMenuItem.Enabled = true;
                                this.backstageTaskFormGroupButton.Enabled = true;
                                this.backstageGroupMenuItem.Enabled = true;
                                this.backstageTaskGroupMenuItem.Enabled = true;

                                this.backstageGroupButton.Enabled = true;
                                this.backstageTaskGroupButton.Enabled = true;

                                string typ;
                                // Scans the existing children in order, and the first child of a
                                // listed type decides. A task form group disables all three adds,
                                // so such a column holds that one group alone. A Group or
                                // TaskGroup disables only the task form group add. For example,
                                // with children [Group, TaskGroup] the Group and TaskGroup adds
                                // stay on while TaskFormGroup is off. Children of other types
                                // change nothing.
                                for (int i = 0; i < ci.Controls.Count; i++)
                                {
                                    // Each entry of ci.Controls is a child id cast to int and used
                                    // as a ControlList key. TypeName is read without a null check,
                                    // so every child id is expected to be present in the list.
                                    typ = ((ControlInfo)this.designerPane.ControlList[(int)ci.Controls[i]]).TypeName;
                                    if (typ.Equals("ADXBackstageTaskFormGroup"))
                                    {
                                        this.backstageGroupMenuItem.Enabled = false;
                                        this.backstageTaskGroupMenuItem.Enabled = false;
                                        this.backstageGroupButton.Enabled = false;
                                        this.backstageTaskGroupButton.Enabled = false;
                                        this.backstageTaskFormGroupMenuItem.Enabled = false;
                                        this.backstageTaskFormGroupButton.Enabled = false;

                                        // This return ends UpdateUI itself. Nothing follows the
                                        // switch, so no later step is skipped.
                                        return;
                                    }
                                    else if (typ.Equals("ADXBackstageGroup") || typ.Equals("ADXBackstageTaskGroup"))
                                    {
                                        this.backstageTaskFormGroupMenuItem.Enabled = false;
                                        this.backstageTaskFormGroupButton.Enabled = false;
                                        // A group or task group is already present. Further groups
                                        // and task groups remain allowed, but a task form group is
                                        // not.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // A second column has the same parent-tab and parent-limit checks as the first
                // column, but only groups and task groups can be added. It never offers a task
                // form group and does not scan its existing children.
                case "SecondColumn":           //Impl
                    {
                        ControlInfo col = (ControlInfo)this.designerPane.ControlList[ci.ParentId];
                        if (col as ControlInfo != null)
                        {
                            if (col.TypeName.Equals("ADXBackstageTab") &&
                                (col.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < col.ControlsRestricted))
                            {
                                this.backstageGroupMenuItem.Enabled = true;
                                this.backstageTaskGroupMenuItem.Enabled = true;

                                this.backstageGroupButton.Enabled = true;
                                this.backstageTaskGroupButton.Enabled = true;
                            }
                        }
                    }
                    break;
                    #endregion Column

                    #region Backstage Task Form Group
                // A task form group takes categories, within its own limit.
                case "ADXBackstageTaskFormGroup":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageTaskFormGroupCategoryMenuItem.Enabled = true;
                            this.backstageTaskFormGroupCategoryButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                // A task form group category takes tasks, within its own limit.
                case "ADXBackstageTaskFormGroupCategory":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageTaskFormGroupTaskMenuItem.Enabled = true;
                            this.backstageTaskFormGroupTaskButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                // A task form group task takes ordinary backstage groups, so groups can appear
                // both directly in a column and inside a task.
                case "ADXBackstageTaskFormGroupTask":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageGroupMenuItem.Enabled = true;
                            this.backstageGroupButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                    #endregion Task Form
                    #region Backstage Task Group
                // A task group takes task group categories, within its own limit.
                case "ADXBackstageTaskGroup":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageTaskGroupCategoryMenuItem.Enabled = true;
                            this.backstageTaskGroupCategoryButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                // A task group category takes task group tasks. No case enables children under a
                // task group task, so such a node gets only Delete through default, and only when
                // it is not a collection item.
                case "ADXBackstageTaskGroupCategory":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageTaskGroupTaskMenuItem.Enabled = true;
                            this.backstageTaskGroupTaskButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                    #endregion Backstage Task Group

                    #region Backstage Menu
                // The primary item slot belongs to an ADXBackstageGroup and is limited by that
                // group's ControlsRestricted. Beyond that limit, it holds at most one child, which
                // can be a primary menu or a regular button.
                case "PrimaryItem":
                    {
                        // Looks up the parent group by ci.ParentId. A null result leaves both adds
                        // off.
                        ControlInfo col = (ControlInfo)this.designerPane.ControlList[ci.ParentId];
                        if (col as ControlInfo != null)
                        {
                            if (col.TypeName.Equals("ADXBackstageGroup") &&
                                (col.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < col.ControlsRestricted))
                            {
                                // For example, an empty slot enables both commands, while a slot
                                // with one child disables both, even if the parent's limit would
                                // allow more.
                                if (ci.Controls.Count == 0)
                                {
                                    this.backstagePrimaryMenuMenuItem.Enabled = true;
                                    this.backstagePrimaryMenuButton.Enabled = true;
                                    this.backstageRegularButtonMenuItem.Enabled = true;
                                    this.backstageRegularButtonButton.Enabled = true;
                                }
                                else
                                {
                                    // Repeats the values from the reset pass so both outcomes are
                                    // set explicitly.
                                    this.backstagePrimaryMenuMenuItem.Enabled = false;
                                    this.backstagePrimaryMenuButton.Enabled = false;
                                    this.backstageRegularButtonMenuItem.Enabled = false;
                                    this.backstageRegularButtonButton.Enabled = false;
                                }
                            }
                        }
                    }
                    break;
                // TopItems and BottomItems share one rule through the case fall-through, and both
                // are bounded by their parent group's limit. They accept eleven control types.
                // Regular buttons and menu types are not among them.
                case "TopItems":               //Impl
                case "BottomItems":            //Impl
                    {
                        // The parent group is found through ParentId, as for PrimaryItem. A
                        // missing parent leaves the eleven adds off.
                        ControlInfo col = (ControlInfo)this.designerPane.ControlList[ci.ParentId];
                        if (col as ControlInfo != null)
                        {
                            if (col.TypeName.Equals("ADXBackstageGroup") &&
                                (col.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < col.ControlsRestricted))
                            {
                                this.backstageCheckBoxMenuItem.Enabled = true;
                                this.backstageGroupButtonMenuItem.Enabled = true;
                                this.backstageEditBoxMenuItem.Enabled = true;
                                this.backstageComboBoxMenuItem.Enabled = true;
                                this.backstageDropDownMenuItem.Enabled = true;
                                this.backstageRadioGroupMenuItem.Enabled = true;
                                this.backstageHyperlinkMenuItem.Enabled = true;
                                this.backstageLabelControlMenuItem.Enabled = true;
                                this.backstageImageControlMenuItem.Enabled = true;
                                this.backstageGroupBoxMenuItem.Enabled = true;
                                this.backstageLayoutContainerMenuItem.Enabled = true;

                                this.backstageCheckBoxButton.Enabled = true;
                                this.backstageGroupButtonButton.Enabled = true;
                                this.backstageEditBoxButton.Enabled = true;
                                this.backstageComboBoxButton.Enabled = true;
                                this.backstageDropDownButton.Enabled = true;
                                this.backstageRadioGroupButton.Enabled = true;
                                this.backstageHyperlinkButton.Enabled = true;
                                this.backstageLabelControlButton.Enabled = true;
                                this.backstageImageControlButton.Enabled = true;
                                this.backstageGroupBoxButton.Enabled = true;
                                this.backstageLayoutContainerButton.Enabled = true;
                            }
                        }
                    }
                    break;
                // Group boxes and layout containers accept the same eleven control types as the
                // item slots, including each other, so the two can nest. Unlike the slots they use
                // their own limit and can be deleted.
                case "ADXBackstageGroupBox":
                case "ADXBackstageLayoutContainer":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageCheckBoxMenuItem.Enabled = true;
                            this.backstageGroupButtonMenuItem.Enabled = true;
                            this.backstageEditBoxMenuItem.Enabled = true;
                            this.backstageComboBoxMenuItem.Enabled = true;
                            this.backstageDropDownMenuItem.Enabled = true;
                            this.backstageRadioGroupMenuItem.Enabled = true;
                            this.backstageHyperlinkMenuItem.Enabled = true;
                            this.backstageLabelControlMenuItem.Enabled = true;
                            this.backstageImageControlMenuItem.Enabled = true;
                            this.backstageGroupBoxMenuItem.Enabled = true;
                            this.backstageLayoutContainerMenuItem.Enabled = true;

                            this.backstageCheckBoxButton.Enabled = true;
                            this.backstageGroupButtonButton.Enabled = true;
                            this.backstageEditBoxButton.Enabled = true;
                            this.backstageComboBoxButton.Enabled = true;
                            this.backstageDropDownButton.Enabled = true;
                            this.backstageRadioGroupButton.Enabled = true;
                            this.backstageHyperlinkButton.Enabled = true;
                            this.backstageLabelControlButton.Enabled = true;
                            this.backstageImageControlButton.Enabled = true;
                            this.backstageGroupBoxButton.Enabled = true;
                            this.backstageLayoutContainerButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                // Primary menus and sub menus take only menu groups, within their own limit.
                case "ADXBackstagePrimaryMenu":
                case "ADXBackstageSubMenu":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageMenuGroupMenuItem.Enabled = true;
                            this.backstageMenuGroupButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                // A menu group takes menu buttons, menu check boxes, menu toggle buttons and sub
                // menus. Because a sub menu in turn takes menu groups, menus can nest to any depth
                // this code allows.
                case "ADXBackstageMenuGroup":
                    {
                        if (ci.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < ci.ControlsRestricted)
                        {
                            this.backstageMenuButtonMenuItem.Enabled = true;
                            this.backstageMenuCheckBoxMenuItem.Enabled = true;
                            this.backstageMenuToggleButtonMenuItem.Enabled = true;
                            this.backstageSubMenuMenuItem.Enabled = true;

                            this.backstageMenuButtonButton.Enabled = true;
                            this.backstageMenuCheckBoxButton.Enabled = true;
                            this.backstageMenuToggleButtonButton.Enabled = true;
                            this.backstageSubMenuButton.Enabled = true;
                        }
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
                    #endregion Backstage Menu

                // Covers leaf controls and any type without a case of its own. For example,
                // ADXBackstageTab has no case, so a selected tab gets Delete (when it is not a
                // collection item) and never an add command. The column and item-slot cases above
                // never reach this branch, so those nodes never get Delete.
                default:
                    if (!ci.IsCollectionItem)
                    {
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                    }
                    break;
            }
        }
        
        #region Menu

        /// <summary>
        /// Maps a type name or command key to an ImageList index through ADXImageListIndex.
        /// Matching is exact and case-sensitive through string.Equals, and any string not listed
        /// returns -1. A null typeName throws at the first Equals call. Some keys map to enum
        /// members with different names; for example ADXBackstageTaskFormGroup gives
        /// ADXBackstageColumnGroup and ADXBackstageTaskGroup gives ADXBackstageColumn. Every key
        /// passed in CreateUIElements has to appear in this chain.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            // The chain runs in three blocks: control types first, then the column and item-slot
            // names plus the view root, and finally the command keys Move Up, Move Down,
            // Properties and Delete.
            if (typeName.Equals("ADXBackstageTab"))
                return ((int)ADXImageListIndex.ADXBackstageTab);
            else if (typeName.Equals("ADXBackstageFastCommandButton"))
                return ((int)ADXImageListIndex.ADXBackstageFastCommandButton);
            else if (typeName.Equals("ADXBackstageTaskFormGroup"))
                return ((int)ADXImageListIndex.ADXBackstageColumnGroup);
            else if (typeName.Equals("ADXBackstageTaskFormGroupCategory"))
                return ((int)ADXImageListIndex.ADXBackstageColumnGroupCategory);
            else if (typeName.Equals("ADXBackstageTaskFormGroupTask"))
                return ((int)ADXImageListIndex.ADXBackstageColumnGroupTask);
            else if (typeName.Equals("ADXBackstageGroup"))
                return ((int)ADXImageListIndex.ADXBackstageGroup);
            else if (typeName.Equals("ADXBackstageTaskGroup"))
                return ((int)ADXImageListIndex.ADXBackstageColumn);
            else if (typeName.Equals("ADXBackstageTaskGroupCategory"))
                return ((int)ADXImageListIndex.ADXBackstageColumnAction);
            else if (typeName.Equals("ADXBackstageTaskGroupTask"))
                return ((int)ADXImageListIndex.ADXBackstageColumnTask);
            else if (typeName.Equals("ADXBackstagePrimaryMenu"))
                return ((int)ADXImageListIndex.ADXBackstagePrimaryMenu);
            else if (typeName.Equals("ADXBackstageSubMenu"))
                return ((int)ADXImageListIndex.ADXBackstageSubMenu);
            else if (typeName.Equals("ADXBackstageMenuGroup"))
                return ((int)ADXImageListIndex.ADXBackstageMenuGroup);
            else if (typeName.Equals("ADXBackstageMenuButton"))
                return ((int)ADXImageListIndex.ADXBackstageMenuButton);
            else if (typeName.Equals("ADXBackstageMenuCheckBox"))
                return ((int)ADXImageListIndex.ADXBackstageMenuCheckBox);
            else if (typeName.Equals("ADXBackstageMenuToggleButton"))
                return ((int)ADXImageListIndex.ADXBackstageMenuToggleButton);
            else if (typeName.Equals("ADXBackstageRegularButton"))
                return ((int)ADXImageListIndex.ADXBackstageRegularButton);
            else if (typeName.Equals("ADXBackstageCheckBox"))
                return ((int)ADXImageListIndex.ADXBackstageCheckBox);
            else if (typeName.Equals("ADXBackstageGroupButton"))
                return ((int)ADXImageListIndex.ADXBackstageGroupButton);
            else if (typeName.Equals("ADXBackstageEditBox"))
                return ((int)ADXImageListIndex.ADXBackstageEditBox);
            else if (typeName.Equals("ADXBackstageComboBox"))
                return ((int)ADXImageListIndex.ADXBackstageComboBox);
            else if (typeName.Equals("ADXBackstageDropDown"))
                return ((int)ADXImageListIndex.ADXBackstageDropDown);
            else if (typeName.Equals("ADXBackstageRadioGroup"))
                return ((int)ADXImageListIndex.ADXBackstageRadioGroup);
            else if (typeName.Equals("ADXBackstageHyperlink"))
                return ((int)ADXImageListIndex.ADXBackstageHyperlink);
            else if (typeName.Equals("ADXBackstageLabelControl"))
                return ((int)ADXImageListIndex.ADXBackstageLabelControl);
            else if (typeName.Equals("ADXBackstageImageControl"))
                return ((int)ADXImageListIndex.ADXBackstageImageControl);
            else if (typeName.Equals("ADXBackstageGroupBox"))
                return ((int)ADXImageListIndex.ADXBackstageGroupBox);
            else if (typeName.Equals("ADXBackstageLayoutContainer"))
                return ((int)ADXImageListIndex.ADXBackstageLayoutContainer);

            else if (typeName.Equals("FirstColumn"))
                return ((int)ADXImageListIndex.FirstColumn);
            else if (typeName.Equals("SecondColumn"))
                return ((int)ADXImageListIndex.SecondColumn);
            else if (typeName.Equals("PrimaryItem"))
                return ((int)ADXImageListIndex.ADXBackstagePrimaryItem);
            else if (typeName.Equals("TopItems"))
                return ((int)ADXImageListIndex.ADXBackstageTopItems);
            else if (typeName.Equals("BottomItems"))
                return ((int)ADXImageListIndex.ADXBackstageBottomItems);

            else if (typeName.Equals("ADXBackstageView"))
                return ((int)ADXImageListIndex.ADXBackstageView);

            else if (typeName.Equals("Move Up"))
                return ((int)ADXImageListIndex.MoveUp);
            else if (typeName.Equals("Move Down"))
                return ((int)ADXImageListIndex.MoveDown);
            else if (typeName.Equals("Properties"))
                return ((int)ADXImageListIndex.Properties);
            else if (typeName.Equals("Delete"))
                return ((int)ADXImageListIndex.Delete);
            else return -1;
        }

        #endregion Menu

        #region Drag And Drop

        /// <summary>
        /// Runs while srcNode is dragged over dropNode and decides whether the drop is allowed. A
        /// drop is allowed only by setting e.Effect to Move; every refusing path returns or falls
        /// through without assigning e.Effect. The view root, both columns and the three item slots
        /// are never given Move as a source. Other nodes are checked against the drop node's type:
        /// as a container they may become its child, and otherwise they may join its parent.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
        {
            //search type of child(source control)
            int nodeKey = GetControlInfoKey(srcNode);
            // Type names are looked up by ControlInfo key for the source, its parent, the drop
            // node and the drop node's parent, and every later comparison uses these strings.
            string curTypeName = GetControlTypeName(nodeKey);

            //RefuseDrag for backstageview controls
            if (!curTypeName.Equals("ADXBackstageView") &&
                !curTypeName.Equals("FirstColumn") && !curTypeName.Equals("SecondColumn") &&
                !curTypeName.Equals("PrimaryItem") && !curTypeName.Equals("TopItems") && !curTypeName.Equals("BottomItems"))
            {
                //search type of parent(source control)
                int parentkey = GetControlInfoKey(this.srcNode.Parent);
                // The source's current parent key is used below to recognise a drop that only
                // reorders siblings.
                string parentTypeName = GetControlTypeName(parentkey);

                //search type of destination control
                int dropNodeKey = GetControlInfoKey(dropNode);
                // The drop node's own key and type decide whether it is treated as a container.
                string dropNodeTypeName = GetControlTypeName(dropNodeKey);

                //search type of the parent of destination control
                int nodeParentkey = GetControlInfoKey(dropNode.Parent);
                // The drop node's parent key and type are used when the dragged node would become
                // a sibling of the drop node.
                string nodeParentTypeName = GetControlTypeName(nodeParentkey);

                // These eighteen type names count as containers. The same list appears in
                // DragDropCondition, and the two lists must match so that a drop allowed here
                // lands where this check assumed. ADXBackstageTaskGroupTask and the leaf controls
                // are not in the list, so dropping on them targets their parent.
                if (dropNodeTypeName.Equals("ADXBackstageView") || dropNodeTypeName.Equals("ADXBackstageTab") ||
                    dropNodeTypeName.Equals("ADXBackstageGroup") || dropNodeTypeName.Equals("ADXBackstageTaskFormGroup") ||
                    dropNodeTypeName.Equals("ADXBackstageTaskGroup") || dropNodeTypeName.Equals("ADXBackstageSubMenu") || 
                    dropNodeTypeName.Equals("ADXBackstageTaskFormGroupCategory") ||
                    dropNodeTypeName.Equals("ADXBackstageTaskFormGroupTask") || 
                    dropNodeTypeName.Equals("ADXBackstageGroupBox") || dropNodeTypeName.Equals("ADXBackstageTaskGroupCategory") || 
                    dropNodeTypeName.Equals("ADXBackstagePrimaryMenu") || dropNodeTypeName.Equals("ADXBackstageLayoutContainer") || 
                    dropNodeTypeName.Equals("ADXBackstageMenuGroup") || 
                    dropNodeTypeName.Equals("FirstColumn") || dropNodeTypeName.Equals("SecondColumn") ||
                    dropNodeTypeName.Equals("PrimaryItem") || dropNodeTypeName.Equals("TopItems") || 
                    dropNodeTypeName.Equals("BottomItems"))
                {
                    //if control allowed
                    if (IsControlAllowed(dropNodeKey, curTypeName))
                    {
                        // When the keys are equal, Move is set without consulting
                        // IsExceededControlsCount.
                        if (dropNodeKey == nodeParentkey)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                        else
                        {
                            //if the count of contols has not exceeded the controls restriction
                            if (!IsExceededControlsCount(dropNodeKey))
                            {
                                // Repeats the first-column content rules from UpdateUI, in a
                                // stricter form for a task form group: it is refused if the column
                                // already holds any Group, TaskGroup or task form group.
                                if (dropNodeTypeName.Equals("FirstColumn"))
                                {
                                    if (curTypeName.Equals("ADXBackstageTaskFormGroup"))
                                    {
                                        // A null lookup skips the scan and allows the drop.
                                        ControlInfo col = designerPane.ControlList[dropNodeKey] as ControlInfo;
                                        if (col as ControlInfo != null)
                                        {
                                            string typ;
                                            // For example, a column holding [TaskGroup] refuses a
                                            // dragged task form group at its first child, while an
                                            // empty column accepts it.
                                            for (int i = 0; i < col.Controls.Count; i++)
                                            {
                                                // Child ids are read from col.Controls and looked up
                                                // without a null check, as in UpdateUI.
                                                typ = ((ControlInfo)this.designerPane.ControlList[(int)col.Controls[i]]).TypeName;
                                                if (typ.Equals("ADXBackstageGroup") || typ.Equals("ADXBackstageTaskGroup") || 
                                                    typ.Equals("ADXBackstageTaskFormGroup"))
                                                    return;
                                            }
                                        }
                                    }
                                    else if (curTypeName.Equals("ADXBackstageGroup") || curTypeName.Equals("ADXBackstageTaskGroup"))
                                    {
                                        // A group or task group is refused only if the column
                                        // already holds a task form group. Other existing children
                                        // do not matter.
                                        ControlInfo col = designerPane.ControlList[dropNodeKey] as ControlInfo;
                                        if (col as ControlInfo != null)
                                        {
                                            string typ;
                                            for (int i = 0; i < col.Controls.Count; i++)
                                            {
                                                typ = ((ControlInfo)this.designerPane.ControlList[(int)col.Controls[i]]).TypeName;
                                                if (typ.Equals("ADXBackstageTaskFormGroup"))
                                                    return;
                                            }
                                        }
                                    }
                                }
                                else if (dropNodeTypeName.Equals("PrimaryItem"))
                                {
                                    // Repeats the one-child rule of the primary item slot: a
                                    // primary menu or regular button is refused when the slot is
                                    // not empty. Other types are not checked here and go on to
                                    // Move once IsControlAllowed and the limit check have passed.
                                    if (curTypeName.Equals("ADXBackstagePrimaryMenu"))
                                    {
                                        ControlInfo col = designerPane.ControlList[dropNodeKey] as ControlInfo;
                                        if (col as ControlInfo != null)
                                        {
                                            // For example, a slot with one child gives a count of
                                            // 1, so the method returns without allowing the drop.
                                            if (col.Controls.Count > 0)
                                                return;
                                        }
                                    }
                                    else if (curTypeName.Equals("ADXBackstageRegularButton"))
                                    {
                                        // Same emptiness check as for a primary menu.
                                        ControlInfo col = designerPane.ControlList[dropNodeKey] as ControlInfo;
                                        if (col as ControlInfo != null)
                                        {
                                            if (col.Controls.Count > 0)
                                                return;
                                        }
                                    }
                                }
                                // Reached only after IsControlAllowed, the limit check and any
                                // column or slot rule have all passed.
                                e.Effect = DragDropEffects.Move;
                            }
                        }
                    }
                    else
                    {
                        // The container does not accept this type as a child. The drop is still
                        // allowed when the container and the dragged node share a parent, which
                        // makes it a reorder. DragDropCondition then inserts the node at the
                        // container's own index.
                        if (nodeParentkey == parentkey)
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
                else if (!String.IsNullOrEmpty(nodeParentTypeName) && IsControlAllowed(nodeParentkey, curTypeName))
                {
                    // The drop node is not a container, so it is the drop node's parent that must
                    // accept the type. An empty parent type name, where the parent has no type,
                    // refuses the drop.
                    if (nodeParentkey == parentkey)
                    {
                        // Same parent means reordering among existing siblings. The child count
                        // does not change, so the limit is not checked.
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        //if the count of contols has not exceeded the controls restriction
                        if (!IsExceededControlsCount(nodeParentkey))
                        {
                            // Moving to a different parent also requires that parent to have room
                            // under its ControlsRestricted.
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the accepted drop into destNode and destIndex for the shared move command. A
        /// container that accepts the dragged type receives the node as its last child. In every
        /// other case the node is inserted into the drop node's parent at the drop node's position.
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
        {
            //search type of child(source control)
            int nodeKey = GetControlInfoKey(srcNode);
            // The source type is needed to ask whether the drop node accepts it as a child.
            string curTypeName = GetControlTypeName(nodeKey);

            //search type of destination control
            int dropNodeKey = GetControlInfoKey(dropNode);
            // The drop node's type is read with the TreeNode overload of GetControlTypeName, while
            // the source uses the key-based overload.
            string dropNodeTypeName = GetControlTypeName(dropNode);

            // This must stay the same eighteen-name container list as in DragOverCondition.
            if (dropNodeTypeName.Equals("ADXBackstageView") || dropNodeTypeName.Equals("ADXBackstageTab") ||
                dropNodeTypeName.Equals("ADXBackstageGroup") || dropNodeTypeName.Equals("ADXBackstageTaskFormGroup") ||
                dropNodeTypeName.Equals("ADXBackstageTaskGroup") || dropNodeTypeName.Equals("ADXBackstageSubMenu") || 
                dropNodeTypeName.Equals("ADXBackstageTaskFormGroupCategory") ||
                dropNodeTypeName.Equals("ADXBackstageTaskFormGroupTask") || 
                dropNodeTypeName.Equals("ADXBackstageGroupBox") || dropNodeTypeName.Equals("ADXBackstageTaskGroupCategory") || 
                dropNodeTypeName.Equals("ADXBackstagePrimaryMenu") || dropNodeTypeName.Equals("ADXBackstageLayoutContainer") || 
                dropNodeTypeName.Equals("ADXBackstageMenuGroup") || 
                dropNodeTypeName.Equals("FirstColumn") || dropNodeTypeName.Equals("SecondColumn") ||
                dropNodeTypeName.Equals("PrimaryItem") || dropNodeTypeName.Equals("TopItems") || 
                dropNodeTypeName.Equals("BottomItems"))
            {
                // Only acceptance is checked here. The child limit and the column and primary-item
                // rules are not repeated, and only DragOverCondition applies them.
                if (IsControlAllowed(dropNodeKey, curTypeName))
                {
                    destNode = dropNode;
                    // Appends after the existing children. For example, a container with 4 child
                    // nodes gives destIndex 4.
                    destIndex = dropNode.Nodes.Count;
                }
                else
                {
                    destNode = dropNode.Parent;
                    // Inserts at the drop node's place among its siblings. For example, dropping
                    // on the third child of a parent (Index 2) gives destIndex 2.
                    destIndex = dropNode.Index;
                }
            }
            else
            {
                destNode = dropNode.Parent;
                // Non-container targets always give a position in their parent, just before the
                // node that was dropped on.
                destIndex = dropNode.Index;
            }

            // destNode and destIndex are set first because the move performed under the "DragDrop"
            // command reads them.
            this.ProcessToolClick("DragDrop");
        }

        #endregion

        /// <summary>
        /// Receives a selection reported by the designer, with the control id as a string, and
        /// forwards it to SelectiontChanged only when the id is a positive integer. The collection
        /// name, index and mode are passed through unchanged.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {
            // 0 is the fallback for ids that cannot be used. The positive-id check below filters
            // out that value.
            int id = 0;
            try
            {
                // Convert.ToInt32 returns 0 for a null string. Non-numeric or out-of-range text
                // throws, and the empty catch swallows the exception, leaving id at 0.
                id = Convert.ToInt32(controlID);
            }
            catch { }
            // For example, "42" gives 42 and is forwarded, while "0", "-3" and "abc" are ignored,
            // so no selection change happens for them.
            if (id > 0)
                this.SelectiontChanged(id, collectionName, index, mode);
        }
    }
}
