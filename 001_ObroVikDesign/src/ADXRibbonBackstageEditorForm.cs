/*
 * Lets the user view and edit a backstage view's control hierarchy as a tree, adding, deleting,
 * reordering, nesting and dragging its controls. OnEditValueChanged builds the tree from the
 * edited control and its Items, and ProcessSubNodes recurses into each control's Controls and adds
 * labelled pseudo-nodes for the FirstColumn, SecondColumn, PrimaryItem, TopItems and BottomItems
 * collections. Every node's ListItem tag holds the control as Value, and a NamedCollection marks
 * the pseudo-nodes; each edit handler reads these tags to pick the collection to change.
 * UpdateEnabled decides from the selected control's type and limits which creators are live.
 * Collections of owners other than the root are written back by setting the property to a copy.
 */
namespace ObroVik.Design
{
    using ObroVik.MSO;
    using ObroVik.Projects.Common;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
	using System.Collections;
    using ObroVik;

    /// <summary>
    /// The context menu and the toolbar list their entries in the same order, so a menu entry's
    /// Index is also the toolbar button index. The hard-coded indexes in UpdateEnabled,
    /// menuItem_Click and menuItem_DrawItem all depend on that: 0 to 29 are creators, 31 is delete,
    /// 33 and 34 are move up and down, and 2, 10, 17, 30 and 32 are separators.
    /// </summary>
    internal class ADXRibbonBackstageEditorForm : ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm
	{
		/// <summary>
		/// Shared by the toolbar, the tree and the owner-drawn menu. Indexes 0 to 2 are used by the
		/// delete and move buttons, and 3 to 29 by one creator button per control type in toolbar
		/// order. Indexes 30 to 34 go to the named-collection pseudo-nodes and 35 to the view root,
		/// as SetImage and ProcessSubNodes assign them.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Attached to the tree on load. Its 35 entries, separators included, line up one-to-one
		/// with the 35 buttons in topToolBar.Buttons.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem backstageTaskFormGroupCategoryMenuItem;
		private System.Windows.Forms.MenuItem backstageTaskGroupTaskMenuItem;
		private System.Windows.Forms.MenuItem deleteMenuItem;
		private System.Windows.Forms.MenuItem upMenuItem;
		private System.Windows.Forms.MenuItem downMenuItem;
		/// <summary>
		/// menuItem1, menuItem2, menuItem5, menuItem6 and menuItem8 are separators with text "-".
		/// They are not owner-drawn, have no click handler and stay disabled, but they hold the
		/// positions that keep the menu aligned with the toolbar's separator buttons.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.ToolBar topToolBar;
		private System.Windows.Forms.ToolBarButton deleteButton;
		private System.Windows.Forms.MenuItem backstagePrimaryMenuMenuItem;
		private System.Windows.Forms.MenuItem backstageMenuGroupMenuItem;
		/// <summary>
		/// toolBarButton1, toolBarButton4, toolBarButton15, toolBarButton19 and styleSepButton are
		/// separators. toolBarButton1 is hidden together with the two move buttons that follow it.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		/// <summary>
		/// Hidden in the designer code. Visible reordering goes through the base form's upButton
		/// and downButton, while this button's "up" tag is still reached through the Move Up menu
		/// entry at the same position.
		/// </summary>
		private System.Windows.Forms.ToolBarButton moveupButton;
		private System.Windows.Forms.ToolBarButton movedownButton;
		private System.Windows.Forms.ToolBarButton backstageTabButton;
		private System.Windows.Forms.ToolBarButton backstageFastCommandButtonButton;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton backstageTaskFormGroupCategoryButton;
		private System.Windows.Forms.ToolBarButton backstageTaskFormGroupTaskButton;
		private System.Windows.Forms.ToolBarButton backstageGroupButton;
		private System.Windows.Forms.ToolBarButton backstageTaskGroupButton;
		private System.Windows.Forms.ToolBarButton backstageTaskGroupCategoryButton;
		private System.Windows.Forms.ToolBarButton backstageTaskGroupTaskButton;
		private System.Windows.Forms.ToolBarButton backstagePrimaryMenuButton;
		private System.Windows.Forms.ToolBarButton backstageSubMenuButton;
		private System.Windows.Forms.ToolBarButton backstageMenuGroupButton;
		private System.Windows.Forms.ToolBarButton toolBarButton15;
		private System.Windows.Forms.ToolBarButton backstageMenuButtonButton;
		private System.Windows.Forms.ToolBarButton backstageMenuCheckBoxButton;
		private System.Windows.Forms.ToolBarButton backstageMenuToggleButtonButton;
		private System.Windows.Forms.ToolBarButton toolBarButton19;
		private System.Windows.Forms.ToolBarButton backstageTaskFormGroupButton;
		private System.Windows.Forms.ToolBarButton backstageCheckBoxButton;
		private System.Windows.Forms.ToolBarButton backstageGroupButtonButton;
		private System.Windows.Forms.ToolBarButton backstageEditBoxButton;
		private System.Windows.Forms.ToolBarButton backstageComboBoxButton;
		private System.Windows.Forms.ToolBarButton backstageDropDownButton;
		private System.Windows.Forms.ToolBarButton backstageRadioGroupButton;
		private System.Windows.Forms.ToolBarButton backstageHyperlinkButton;
		private System.Windows.Forms.ToolBarButton backstageLabelControlButton;
		private System.Windows.Forms.ToolBarButton backstageImageControlButton;
		private System.Windows.Forms.ToolBarButton backstageGroupBoxButton;
		private System.Windows.Forms.ToolBarButton backstageLayoutContainerButton;
		private System.Windows.Forms.MenuItem backstageTabMenuItem;
		private System.Windows.Forms.MenuItem backstageFastCommandButtonMenuItem;
		private System.Windows.Forms.MenuItem backstageTaskFormGroupMenuItem;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem backstageTaskFormGroupTaskMenuItem;
		private System.Windows.Forms.MenuItem backstageGroupMenuItem;
		private System.Windows.Forms.MenuItem backstageTaskGroupMenuItem;
		private System.Windows.Forms.MenuItem backstageTaskGroupCategoryMenuItem;
		private System.Windows.Forms.MenuItem backstageSubMenuMenuItem;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem backstageMenuButtonMenuItem;
		private System.Windows.Forms.MenuItem backstageMenuCheckBoxMenuItem;
		private System.Windows.Forms.MenuItem backstageMenuToggleButtonMenuItem;
		private System.Windows.Forms.MenuItem backstageRegularButtonMenuItem;
		private System.Windows.Forms.MenuItem backstageCheckBoxMenuItem;
		private System.Windows.Forms.MenuItem backstageGroupButtonMenuItem;
		private System.Windows.Forms.MenuItem backstageEditBoxMenuItem;
		private System.Windows.Forms.MenuItem backstageComboBoxMenuItem;
		private System.Windows.Forms.MenuItem backstageDropDownMenuItem;
		private System.Windows.Forms.MenuItem backstageRadioGroupMenuItem;
		private System.Windows.Forms.MenuItem backstageHyperlinkMenuItem;
		private System.Windows.Forms.MenuItem backstageLabelControlMenuItem;
		private System.Windows.Forms.MenuItem backstageImageControlMenuItem;
		private System.Windows.Forms.MenuItem backstageGroupBoxMenuItem;
		private System.Windows.Forms.MenuItem backstageLayoutContainerMenuItem;
		private System.Windows.Forms.ToolBarButton backstageRegularButtonButton;
		private System.Windows.Forms.ToolBarButton styleSepButton;
		/// <summary>
		/// Owns the image list, because the list is created with this container, so Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls. Unlike the editor constructor, it does not move the table
		/// layout or re-dock the toolbar.
		/// </summary>
		public ADXRibbonBackstageEditorForm() 
		{
			InitializeComponent();
		}

        /// <summary>
        /// Pulls the base form's main table layout up to sit just under the top panel that holds
        /// the toolbar, and grows it by the same amount so its bottom edge stays where it was.
        /// Example: Top 60, topPanel height 28 and originalTableShift 4 give an offset of 28, a new
        /// Top of 32 and a Height larger by 28.
        /// </summary>
        public ADXRibbonBackstageEditorForm(ADXCustomTreeViewCollectionEditor editor) : base(editor)
        {
            InitializeComponent();

            int offset = this.overArchingTableLayoutPanel.Top - (this.topPanel.Height + originalTableShift);
            this.overArchingTableLayoutPanel.Top = this.topPanel.Height + originalTableShift;
            this.overArchingTableLayoutPanel.Height += offset;
            // The designer code docks the toolbar to the bottom of its panel; at run time it is
            // moved to the top.
            this.topToolBar.Dock = DockStyle.Top;
        }

		/// <summary>
		/// The component container, and the image list with it, is disposed only on explicit
		/// disposal; the base form then releases the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout. Each creatable type gets an owner-drawn, initially disabled menu
		/// entry and a toolbar button with an image index and a tooltip. Every such entry shares
		/// menuItem_Click, menuItem_DrawItem and menuItem_MeasureItem. The menu order, spelled out
		/// both by the AddRange list and by the Index values, must keep matching the toolbar's
		/// Buttons order. Button tags are not set here but in ADXTreeViewEditorForm_Load.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ADXRibbonBackstageEditorForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.backstageTabMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageFastCommandButtonMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageTaskFormGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.backstageTaskFormGroupCategoryMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageTaskFormGroupTaskMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageTaskGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageTaskGroupCategoryMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageTaskGroupTaskMenuItem = new System.Windows.Forms.MenuItem();
            this.backstagePrimaryMenuMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageSubMenuMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageMenuGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.backstageMenuButtonMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageMenuCheckBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageMenuToggleButtonMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageRegularButtonMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageCheckBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageGroupButtonMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageEditBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageComboBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageDropDownMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageRadioGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageHyperlinkMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageLabelControlMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageImageControlMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageGroupBoxMenuItem = new System.Windows.Forms.MenuItem();
            this.backstageLayoutContainerMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.upMenuItem = new System.Windows.Forms.MenuItem();
            this.downMenuItem = new System.Windows.Forms.MenuItem();
            this.topToolBar = new System.Windows.Forms.ToolBar();
            this.backstageTabButton = new System.Windows.Forms.ToolBarButton();
            this.backstageFastCommandButtonButton = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskFormGroupButton = new System.Windows.Forms.ToolBarButton();
            this.backstageCheckBoxButton = new System.Windows.Forms.ToolBarButton();
            this.backstageGroupButtonButton = new System.Windows.Forms.ToolBarButton();
            this.backstageEditBoxButton = new System.Windows.Forms.ToolBarButton();
            this.backstageComboBoxButton = new System.Windows.Forms.ToolBarButton();
            this.backstageDropDownButton = new System.Windows.Forms.ToolBarButton();
            this.backstageRadioGroupButton = new System.Windows.Forms.ToolBarButton();
            this.backstageHyperlinkButton = new System.Windows.Forms.ToolBarButton();
            this.backstageLabelControlButton = new System.Windows.Forms.ToolBarButton();
            this.backstageImageControlButton = new System.Windows.Forms.ToolBarButton();
            this.backstageGroupBoxButton = new System.Windows.Forms.ToolBarButton();
            this.backstageLayoutContainerButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskFormGroupCategoryButton = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskFormGroupTaskButton = new System.Windows.Forms.ToolBarButton();
            this.backstageGroupButton = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskGroupButton = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskGroupCategoryButton = new System.Windows.Forms.ToolBarButton();
            this.backstageTaskGroupTaskButton = new System.Windows.Forms.ToolBarButton();
            this.backstagePrimaryMenuButton = new System.Windows.Forms.ToolBarButton();
            this.backstageSubMenuButton = new System.Windows.Forms.ToolBarButton();
            this.backstageMenuGroupButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
            this.backstageMenuButtonButton = new System.Windows.Forms.ToolBarButton();
            this.backstageMenuCheckBoxButton = new System.Windows.Forms.ToolBarButton();
            this.backstageMenuToggleButtonButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton19 = new System.Windows.Forms.ToolBarButton();
            this.deleteButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.moveupButton = new System.Windows.Forms.ToolBarButton();
            this.movedownButton = new System.Windows.Forms.ToolBarButton();
            this.styleSepButton = new System.Windows.Forms.ToolBarButton();
            this.backstageRegularButtonButton = new System.Windows.Forms.ToolBarButton();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Name = "addButton";
            // 
            // cancelButton
            // 
            this.cancelButton.Name = "cancelButton";
            // 
            // addDownButton
            // 
            this.addDownButton.Name = "addDownButton";
            // 
            // listBox
            // 
            this.listBox.Name = "listBox";
            // 
            // propertyBrowser
            // 
            this.propertyBrowser.Name = "propertyBrowser";
            // 
            // downButton
            // 
            this.downButton.Name = "downButton";
            // 
            // okButton
            // 
            this.okButton.Name = "okButton";
            // 
            // helpButton
            // 
            this.helpButton.Name = "helpButton";
            // 
            // membersLabel
            // 
            this.membersLabel.Name = "membersLabel";
            // 
            // propertiesLabel
            // 
            this.propertiesLabel.Name = "propertiesLabel";
            // 
            // upButton
            // 
            this.upButton.Name = "upButton";
            // 
            // removeButton
            // 
            this.removeButton.Name = "removeButton";
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.SystemColors.Control;
            this.topPanel.Controls.Add(this.topToolBar);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(665, 28);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.backstageTabMenuItem,
            this.backstageFastCommandButtonMenuItem,
            this.menuItem6,
            this.backstageTaskFormGroupMenuItem,
            this.backstageTaskFormGroupCategoryMenuItem,
            this.backstageTaskFormGroupTaskMenuItem,
            this.backstageGroupMenuItem,
            this.backstageTaskGroupMenuItem,
            this.backstageTaskGroupCategoryMenuItem,
            this.backstageTaskGroupTaskMenuItem,
            this.menuItem5,
            this.backstagePrimaryMenuMenuItem,
            this.backstageSubMenuMenuItem,
            this.backstageMenuGroupMenuItem,
            this.backstageMenuButtonMenuItem,
            this.backstageMenuCheckBoxMenuItem,
            this.backstageMenuToggleButtonMenuItem,
            this.menuItem1,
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
            this.menuItem8,
            this.deleteMenuItem,
            this.menuItem2,
            this.upMenuItem,
            this.downMenuItem});
            // 
            // backstageTabMenuItem
            // 
            this.backstageTabMenuItem.Enabled = false;
            this.backstageTabMenuItem.Index = 0;
            this.backstageTabMenuItem.OwnerDraw = true;
            this.backstageTabMenuItem.Text = "Tab";
            this.backstageTabMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTabMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTabMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageFastCommandButtonMenuItem
            // 
            this.backstageFastCommandButtonMenuItem.Enabled = false;
            this.backstageFastCommandButtonMenuItem.Index = 1;
            this.backstageFastCommandButtonMenuItem.OwnerDraw = true;
            this.backstageFastCommandButtonMenuItem.Text = "Fast Command Button";
            this.backstageFastCommandButtonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageFastCommandButtonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageFastCommandButtonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageTaskFormGroupMenuItem
            // 
            this.backstageTaskFormGroupMenuItem.Enabled = false;
            this.backstageTaskFormGroupMenuItem.Index = 3;
            this.backstageTaskFormGroupMenuItem.OwnerDraw = true;
            this.backstageTaskFormGroupMenuItem.Text = "Task Form Group";
            this.backstageTaskFormGroupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskFormGroupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskFormGroupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 2;
            this.menuItem6.Text = "-";
            // 
            // backstageTaskFormGroupCategoryMenuItem
            // 
            this.backstageTaskFormGroupCategoryMenuItem.Enabled = false;
            this.backstageTaskFormGroupCategoryMenuItem.Index = 4;
            this.backstageTaskFormGroupCategoryMenuItem.OwnerDraw = true;
            this.backstageTaskFormGroupCategoryMenuItem.Text = "Task Form Group Category";
            this.backstageTaskFormGroupCategoryMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskFormGroupCategoryMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskFormGroupCategoryMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageTaskFormGroupTaskMenuItem
            // 
            this.backstageTaskFormGroupTaskMenuItem.Enabled = false;
            this.backstageTaskFormGroupTaskMenuItem.Index = 5;
            this.backstageTaskFormGroupTaskMenuItem.OwnerDraw = true;
            this.backstageTaskFormGroupTaskMenuItem.Text = "Task Form Group Task";
            this.backstageTaskFormGroupTaskMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskFormGroupTaskMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskFormGroupTaskMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageGroupMenuItem
            // 
            this.backstageGroupMenuItem.Enabled = false;
            this.backstageGroupMenuItem.Index = 6;
            this.backstageGroupMenuItem.OwnerDraw = true;
            this.backstageGroupMenuItem.Text = "Group";
            this.backstageGroupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageGroupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageGroupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageTaskGroupMenuItem
            // 
            this.backstageTaskGroupMenuItem.Enabled = false;
            this.backstageTaskGroupMenuItem.Index = 7;
            this.backstageTaskGroupMenuItem.OwnerDraw = true;
            this.backstageTaskGroupMenuItem.Text = "Task Group";
            this.backstageTaskGroupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskGroupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskGroupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageTaskGroupCategoryMenuItem
            // 
            this.backstageTaskGroupCategoryMenuItem.Enabled = false;
            this.backstageTaskGroupCategoryMenuItem.Index = 8;
            this.backstageTaskGroupCategoryMenuItem.OwnerDraw = true;
            this.backstageTaskGroupCategoryMenuItem.Text = "Task Group Category";
            this.backstageTaskGroupCategoryMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskGroupCategoryMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskGroupCategoryMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageTaskGroupTaskMenuItem
            // 
            this.backstageTaskGroupTaskMenuItem.Enabled = false;
            this.backstageTaskGroupTaskMenuItem.Index = 9;
            this.backstageTaskGroupTaskMenuItem.OwnerDraw = true;
            this.backstageTaskGroupTaskMenuItem.Text = "Task Group Task";
            this.backstageTaskGroupTaskMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageTaskGroupTaskMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageTaskGroupTaskMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstagePrimaryMenuMenuItem
            // 
            this.backstagePrimaryMenuMenuItem.Enabled = false;
            this.backstagePrimaryMenuMenuItem.Index = 11;
            this.backstagePrimaryMenuMenuItem.OwnerDraw = true;
            this.backstagePrimaryMenuMenuItem.Text = "Primary Menu";
            this.backstagePrimaryMenuMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstagePrimaryMenuMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstagePrimaryMenuMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageSubMenuMenuItem
            // 
            this.backstageSubMenuMenuItem.Enabled = false;
            this.backstageSubMenuMenuItem.Index = 12;
            this.backstageSubMenuMenuItem.OwnerDraw = true;
            this.backstageSubMenuMenuItem.Text = "Sub Menu";
            this.backstageSubMenuMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageSubMenuMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageSubMenuMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageMenuGroupMenuItem
            // 
            this.backstageMenuGroupMenuItem.Enabled = false;
            this.backstageMenuGroupMenuItem.Index = 13;
            this.backstageMenuGroupMenuItem.OwnerDraw = true;
            this.backstageMenuGroupMenuItem.Text = "Menu Group";
            this.backstageMenuGroupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageMenuGroupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageMenuGroupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 10;
            this.menuItem5.Text = "-";
            // 
            // backstageMenuButtonMenuItem
            // 
            this.backstageMenuButtonMenuItem.Enabled = false;
            this.backstageMenuButtonMenuItem.Index = 14;
            this.backstageMenuButtonMenuItem.OwnerDraw = true;
            this.backstageMenuButtonMenuItem.Text = "Menu Button";
            this.backstageMenuButtonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageMenuButtonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageMenuButtonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageMenuCheckBoxMenuItem
            // 
            this.backstageMenuCheckBoxMenuItem.Enabled = false;
            this.backstageMenuCheckBoxMenuItem.Index = 15;
            this.backstageMenuCheckBoxMenuItem.OwnerDraw = true;
            this.backstageMenuCheckBoxMenuItem.Text = "Menu Check Box";
            this.backstageMenuCheckBoxMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageMenuCheckBoxMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageMenuCheckBoxMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageMenuToggleButtonMenuItem
            // 
            this.backstageMenuToggleButtonMenuItem.Enabled = false;
            this.backstageMenuToggleButtonMenuItem.Index = 16;
            this.backstageMenuToggleButtonMenuItem.OwnerDraw = true;
            this.backstageMenuToggleButtonMenuItem.Text = "Menu Toggle Button";
            this.backstageMenuToggleButtonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageMenuToggleButtonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageMenuToggleButtonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageRegularButtonMenuItem
            // 
            this.backstageRegularButtonMenuItem.Enabled = false;
            this.backstageRegularButtonMenuItem.Index = 18;
            this.backstageRegularButtonMenuItem.OwnerDraw = true;
            this.backstageRegularButtonMenuItem.Text = "Regular Button";
            this.backstageRegularButtonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageRegularButtonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageRegularButtonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageCheckBoxMenuItem
            // 
            this.backstageCheckBoxMenuItem.Enabled = false;
            this.backstageCheckBoxMenuItem.Index = 19;
            this.backstageCheckBoxMenuItem.OwnerDraw = true;
            this.backstageCheckBoxMenuItem.Text = "Check Box";
            this.backstageCheckBoxMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageCheckBoxMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageCheckBoxMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageGroupButtonMenuItem
            // 
            this.backstageGroupButtonMenuItem.Enabled = false;
            this.backstageGroupButtonMenuItem.Index = 20;
            this.backstageGroupButtonMenuItem.OwnerDraw = true;
            this.backstageGroupButtonMenuItem.Text = "Group Button";
            this.backstageGroupButtonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageGroupButtonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageGroupButtonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageEditBoxMenuItem
            // 
            this.backstageEditBoxMenuItem.Enabled = false;
            this.backstageEditBoxMenuItem.Index = 21;
            this.backstageEditBoxMenuItem.OwnerDraw = true;
            this.backstageEditBoxMenuItem.Text = "Edit Box";
            this.backstageEditBoxMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageEditBoxMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageEditBoxMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageComboBoxMenuItem
            // 
            this.backstageComboBoxMenuItem.Enabled = false;
            this.backstageComboBoxMenuItem.Index = 22;
            this.backstageComboBoxMenuItem.OwnerDraw = true;
            this.backstageComboBoxMenuItem.Text = "Combo Box";
            this.backstageComboBoxMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageComboBoxMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageComboBoxMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageDropDownMenuItem
            // 
            this.backstageDropDownMenuItem.Enabled = false;
            this.backstageDropDownMenuItem.Index = 23;
            this.backstageDropDownMenuItem.OwnerDraw = true;
            this.backstageDropDownMenuItem.Text = "Drop Down";
            this.backstageDropDownMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageDropDownMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageDropDownMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageRadioGroupMenuItem
            // 
            this.backstageRadioGroupMenuItem.Enabled = false;
            this.backstageRadioGroupMenuItem.Index = 24;
            this.backstageRadioGroupMenuItem.OwnerDraw = true;
            this.backstageRadioGroupMenuItem.Text = "Radio Group";
            this.backstageRadioGroupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageRadioGroupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageRadioGroupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageHyperlinkMenuItem
            // 
            this.backstageHyperlinkMenuItem.Enabled = false;
            this.backstageHyperlinkMenuItem.Index = 25;
            this.backstageHyperlinkMenuItem.OwnerDraw = true;
            this.backstageHyperlinkMenuItem.Text = "Hyperlink";
            this.backstageHyperlinkMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageHyperlinkMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageHyperlinkMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageLabelControlMenuItem
            // 
            this.backstageLabelControlMenuItem.Enabled = false;
            this.backstageLabelControlMenuItem.Index = 26;
            this.backstageLabelControlMenuItem.OwnerDraw = true;
            this.backstageLabelControlMenuItem.Text = "Label Control";
            this.backstageLabelControlMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageLabelControlMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageLabelControlMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageImageControlMenuItem
            // 
            this.backstageImageControlMenuItem.Enabled = false;
            this.backstageImageControlMenuItem.Index = 27;
            this.backstageImageControlMenuItem.OwnerDraw = true;
            this.backstageImageControlMenuItem.Text = "Image Control";
            this.backstageImageControlMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageImageControlMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageImageControlMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageGroupBoxMenuItem
            // 
            this.backstageGroupBoxMenuItem.Enabled = false;
            this.backstageGroupBoxMenuItem.Index = 28;
            this.backstageGroupBoxMenuItem.OwnerDraw = true;
            this.backstageGroupBoxMenuItem.Text = "Group Box";
            this.backstageGroupBoxMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageGroupBoxMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageGroupBoxMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // backstageLayoutContainerMenuItem
            // 
            this.backstageLayoutContainerMenuItem.Enabled = false;
            this.backstageLayoutContainerMenuItem.Index = 29;
            this.backstageLayoutContainerMenuItem.OwnerDraw = true;
            this.backstageLayoutContainerMenuItem.Text = "Layout Container";
            this.backstageLayoutContainerMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.backstageLayoutContainerMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.backstageLayoutContainerMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 17;
            this.menuItem1.Text = "-";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Enabled = false;
            this.deleteMenuItem.Index = 31;
            this.deleteMenuItem.OwnerDraw = true;
            this.deleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.deleteMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.deleteMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 32;
            this.menuItem2.Text = "-";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 30;
            this.menuItem8.Text = "-";
            // 
            // upMenuItem
            // 
            this.upMenuItem.Enabled = false;
            this.upMenuItem.Index = 33;
            this.upMenuItem.OwnerDraw = true;
            this.upMenuItem.Text = "Move Up";
            this.upMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.upMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.upMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // downMenuItem
            // 
            this.downMenuItem.Enabled = false;
            this.downMenuItem.Index = 34;
            this.downMenuItem.OwnerDraw = true;
            this.downMenuItem.Text = "Move Down";
            this.downMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.downMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.downMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // 
            // topToolBar
            // 
            this.topToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.topToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.backstageTabButton,
            this.backstageFastCommandButtonButton,
            this.toolBarButton4,
            this.backstageTaskFormGroupButton,
            this.backstageTaskFormGroupCategoryButton,
            this.backstageTaskFormGroupTaskButton,
            this.backstageGroupButton,
            this.backstageTaskGroupButton,
            this.backstageTaskGroupCategoryButton,
            this.backstageTaskGroupTaskButton,
            this.toolBarButton15,
            this.backstagePrimaryMenuButton,
            this.backstageSubMenuButton,
            this.backstageMenuGroupButton,
            this.backstageMenuButtonButton,
            this.backstageMenuCheckBoxButton,
            this.backstageMenuToggleButtonButton,
            this.styleSepButton,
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
            this.toolBarButton19,
            this.deleteButton,
            this.toolBarButton1,
            this.moveupButton,
            this.movedownButton});
            this.topToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topToolBar.DropDownArrows = true;
            this.topToolBar.ImageList = this.imageList1;
            this.topToolBar.Location = new System.Drawing.Point(0, 0);
            this.topToolBar.Name = "topToolBar";
            this.topToolBar.ShowToolTips = true;
            this.topToolBar.Size = new System.Drawing.Size(665, 28);
            this.topToolBar.TabIndex = 0;
            this.topToolBar.Wrappable = false;
            this.topToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.topToolBar_ButtonClick);
            // 
            // backstageTabButton
            // 
            this.backstageTabButton.ImageIndex = 3;
            this.backstageTabButton.ToolTipText = "ADXBackstageTab";
            // 
            // backstageFastCommandButtonButton
            // 
            this.backstageFastCommandButtonButton.ImageIndex = 4;
            this.backstageFastCommandButtonButton.ToolTipText = "ADXBackstageFastCommandButton";
            // 
            // backstageTaskFormGroupButton
            // 
            this.backstageTaskFormGroupButton.ImageIndex = 5;
            this.backstageTaskFormGroupButton.ToolTipText = "ADXBackstageTaskFormGroup";
            // 
            // backstageCheckBoxButton
            // 
            this.backstageCheckBoxButton.ImageIndex = 19;
            this.backstageCheckBoxButton.ToolTipText = "ADXBackstageCheckBox";
            // 
            // backstageGroupButtonButton
            // 
            this.backstageGroupButtonButton.ImageIndex = 20;
            this.backstageGroupButtonButton.ToolTipText = "ADXBackstageGroupButton";
            // 
            // backstageEditBoxButton
            // 
            this.backstageEditBoxButton.ImageIndex = 21;
            this.backstageEditBoxButton.ToolTipText = "ADXBackstageEditBox";
            // 
            // backstageComboBoxButton
            // 
            this.backstageComboBoxButton.ImageIndex = 22;
            this.backstageComboBoxButton.ToolTipText = "ADXBackstageComboBox";
            // 
            // backstageDropDownButton
            // 
            this.backstageDropDownButton.ImageIndex = 23;
            this.backstageDropDownButton.ToolTipText = "ADXBackstageDropDown";
            // 
            // backstageRadioGroupButton
            // 
            this.backstageRadioGroupButton.ImageIndex = 24;
            this.backstageRadioGroupButton.ToolTipText = "ADXBackstageRadioGroup";
            // 
            // backstageHyperlinkButton
            // 
            this.backstageHyperlinkButton.ImageIndex = 25;
            this.backstageHyperlinkButton.ToolTipText = "ADXBackstageHyperlink";
            // 
            // backstageLabelControlButton
            // 
            this.backstageLabelControlButton.ImageIndex = 26;
            this.backstageLabelControlButton.ToolTipText = "ADXBackstageLabelControl";
            // 
            // backstageImageControlButton
            // 
            this.backstageImageControlButton.ImageIndex = 27;
            this.backstageImageControlButton.ToolTipText = "ADXBackstageImageControl";
            // 
            // backstageGroupBoxButton
            // 
            this.backstageGroupBoxButton.ImageIndex = 28;
            this.backstageGroupBoxButton.ToolTipText = "ADXBackstageGroupBox";
            // 
            // backstageLayoutContainerButton
            // 
            this.backstageLayoutContainerButton.ImageIndex = 29;
            this.backstageLayoutContainerButton.ToolTipText = "ADXBackstageLayoutContainer";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // backstageTaskFormGroupCategoryButton
            // 
            this.backstageTaskFormGroupCategoryButton.ImageIndex = 6;
            this.backstageTaskFormGroupCategoryButton.ToolTipText = "ADXBackstageTaskFormGroupCategory";
            // 
            // backstageTaskFormGroupTaskButton
            // 
            this.backstageTaskFormGroupTaskButton.ImageIndex = 7;
            this.backstageTaskFormGroupTaskButton.ToolTipText = "ADXBackstageTaskFormGroupTask";
            // 
            // backstageGroupButton
            // 
            this.backstageGroupButton.ImageIndex = 8;
            this.backstageGroupButton.ToolTipText = "ADXBackstageGroup";
            // 
            // backstageTaskGroupButton
            // 
            this.backstageTaskGroupButton.ImageIndex = 9;
            this.backstageTaskGroupButton.ToolTipText = "ADXBackstageTaskGroup";
            // 
            // backstageTaskGroupCategoryButton
            // 
            this.backstageTaskGroupCategoryButton.ImageIndex = 10;
            this.backstageTaskGroupCategoryButton.ToolTipText = "ADXBackstageTaskGroupCategory";
            // 
            // backstageTaskGroupTaskButton
            // 
            this.backstageTaskGroupTaskButton.ImageIndex = 11;
            this.backstageTaskGroupTaskButton.ToolTipText = "ADXBackstageTaskGroupTask";
            // 
            // backstagePrimaryMenuButton
            // 
            this.backstagePrimaryMenuButton.ImageIndex = 12;
            this.backstagePrimaryMenuButton.ToolTipText = "ADXBackstagePrimaryMenu";
            // 
            // backstageSubMenuButton
            // 
            this.backstageSubMenuButton.ImageIndex = 13;
            this.backstageSubMenuButton.ToolTipText = "ADXBackstageSubMenu";
            // 
            // backstageMenuGroupButton
            // 
            this.backstageMenuGroupButton.ImageIndex = 14;
            this.backstageMenuGroupButton.ToolTipText = "ADXBackstageMenuGroup";
            // 
            // toolBarButton15
            // 
            this.toolBarButton15.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // backstageMenuButtonButton
            // 
            this.backstageMenuButtonButton.ImageIndex = 15;
            this.backstageMenuButtonButton.ToolTipText = "ADXBackstageMenuButton";
            // 
            // backstageMenuCheckBoxButton
            // 
            this.backstageMenuCheckBoxButton.ImageIndex = 16;
            this.backstageMenuCheckBoxButton.ToolTipText = "ADXBackstageMenuCheckBox";
            // 
            // backstageMenuToggleButtonButton
            // 
            this.backstageMenuToggleButtonButton.ImageIndex = 17;
            this.backstageMenuToggleButtonButton.ToolTipText = "ADXBackstageMenuToggleButton";
            // 
            // toolBarButton19
            // 
            this.toolBarButton19.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // deleteButton
            // 
            this.deleteButton.ImageIndex = 0;
            this.deleteButton.ToolTipText = "Delete";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Visible = false;
            // 
            // moveupButton
            // 
            this.moveupButton.ImageIndex = 1;
            this.moveupButton.ToolTipText = "Move Up";
            this.moveupButton.Visible = false;
            // 
            // movedownButton
            // 
            this.movedownButton.ImageIndex = 2;
            this.movedownButton.ToolTipText = "Move Down";
            this.movedownButton.Visible = false;
            // 
            // styleSepButton
            // 
            this.styleSepButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // backstageRegularButtonButton
            // 
            this.backstageRegularButtonButton.ImageIndex = 18;
            this.backstageRegularButtonButton.ToolTipText = "ADXBackstageRegularButton";
            // 
            // ADXRibbonEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ADXRibbonEditorForm";
            this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	
        /// <summary>
        /// Only reveals the top panel that carries the toolbar.
        /// </summary>
        internal override void CreateDesigner()
        {
            topPanel.Visible = true;
        }

        /// <summary>
        /// Returns a fixed identifier string for the base editor.
        /// </summary>
        internal override string DesignerID()
        {
            return "BackstageControlsDesigner";
        }

        /// <summary>
        /// Nothing to release, since CreateDesigner only changes a panel's visibility.
        /// </summary>
        internal override void DestroyDesigner()
        {
        }

        /// <summary>
        /// Does not call the base method, so only the saved size is restored here.
        /// </summary>
        protected override void RestoreSettings()
        {
            this.RestoreSize();
        }

        /// <summary>
        /// Recursively appends one tree node per control in children under parent, registering each
        /// control in originalItems. For each control, its Controls subtree comes first, then one
        /// pseudo-node for each non-null named collection, in the order FirstColumn, SecondColumn,
        /// PrimaryItem, TopItems, BottomItems. So plain children always come before named nodes, a
        /// layout that UpdateEnabled's move checks rely on. A named node is added even when its
        /// collection is empty, so controls can later be added to it.
        /// </summary>
        private void ProcessSubNodes(TreeNode parent, ADXRibbonControlCollection children)
        {
            ListItem tag;
            TreeNode node;
            ADXRibbonCustomControl c;
            for (int i = 0; i < children.Count; i++)
            {
                c = children[i];
                node = new TreeNode(); 
                tag = new ListItem(c);
                node.Tag = tag;
                node.ImageIndex = this.SetImage(c);
                node.SelectedImageIndex = node.ImageIndex;
                // The caption is shown when it is set; otherwise the component's site name is
                // shown.
                if (c.AsRibbon.Caption != String.Empty)
                { node.Text = c.AsRibbon.Caption; }
                else
                { node.Text = c.Site.Name; }
                parent.Nodes.Add(node);
                // originalItems collects every control reached here, so ComponentChanged can tell
                // when a change concerns the edited hierarchy.
                this.originalItems.Add(c);
                if (c.AsRibbon.Controls != null && c.AsRibbon.Controls.Count > 0)
                { this.ProcessSubNodes(node, c.AsRibbon.Controls); }

                // The pseudo-node's ListItem wraps the owning control, not the collection, and
                // NamedCollection holds the property name. Edit handlers use that name to pick the
                // collection from the owner.
                if (c.AsRibbon.FirstColumn != null)
                {
                    TreeNode firstColNode = new TreeNode();
                    ListItem firstColTag = new ListItem(c);
                    firstColTag.NamedCollection = "FirstColumn";
                    firstColNode.Tag = firstColTag;
                    firstColNode.ImageIndex = 30;
                    firstColNode.SelectedImageIndex = 30;
                    firstColNode.Text = "First Column";
                    node.Nodes.Add(firstColNode);
                    if (c.AsRibbon.FirstColumn.Count > 0)
                    { this.ProcessSubNodes(firstColNode, c.AsRibbon.FirstColumn); }
                }
                if (c.AsRibbon.SecondColumn != null)
                {
                    TreeNode secondColNode = new TreeNode();
                    ListItem secondColTag = new ListItem(c);
                    secondColTag.NamedCollection = "SecondColumn";
                    secondColNode.Tag = secondColTag;
                    secondColNode.ImageIndex = 31;
                    secondColNode.SelectedImageIndex = 31;
                    secondColNode.Text = "Second Column";
                    node.Nodes.Add(secondColNode);
                    if (c.AsRibbon.SecondColumn.Count > 0)
                    { this.ProcessSubNodes(secondColNode, c.AsRibbon.SecondColumn); }
                }

                if (c.AsRibbon.PrimaryItem != null)
                {
                    TreeNode primaryItemNode = new TreeNode();
                    ListItem primaryItemTag = new ListItem(c);
                    primaryItemTag.NamedCollection = "PrimaryItem";
                    primaryItemNode.Tag = primaryItemTag;
                    primaryItemNode.ImageIndex = 32;
                    primaryItemNode.SelectedImageIndex = 32;
                    primaryItemNode.Text = "Primary Item";
                    node.Nodes.Add(primaryItemNode);
                    if (c.AsRibbon.PrimaryItem.Count > 0)
                    { this.ProcessSubNodes(primaryItemNode, c.AsRibbon.PrimaryItem); }
                }

                if (c.AsRibbon.TopItems != null)
                {
                    TreeNode topItemsNode = new TreeNode();
                    ListItem topItemsTag = new ListItem(c);
                    topItemsTag.NamedCollection = "TopItems";
                    topItemsNode.Tag = topItemsTag;
                    topItemsNode.ImageIndex = 33;
                    topItemsNode.SelectedImageIndex = 33;
                    topItemsNode.Text = "Top Items";
                    node.Nodes.Add(topItemsNode);
                    if (c.AsRibbon.TopItems.Count > 0)
                    { this.ProcessSubNodes(topItemsNode, c.AsRibbon.TopItems); }
                }

                if (c.AsRibbon.BottomItems != null)
                {
                    TreeNode bottomItemsNode = new TreeNode();
                    ListItem bottomItemsTag = new ListItem(c);
                    bottomItemsTag.NamedCollection = "BottomItems";
                    bottomItemsNode.Tag = bottomItemsTag;
                    bottomItemsNode.ImageIndex = 34;
                    bottomItemsNode.SelectedImageIndex = 34;
                    bottomItemsNode.Text = "Bottom Items";
                    node.Nodes.Add(bottomItemsNode);
                    if (c.AsRibbon.BottomItems.Count > 0)
                    { this.ProcessSubNodes(bottomItemsNode, c.AsRibbon.BottomItems); }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree whenever the editor gets a new value. It clears originalItems
        /// and the tree, adds the edited control (Context.Instance) as the single root, and adds
        /// each entry of Items below it, expanding named collections the same way ProcessSubNodes
        /// does. The root control itself is never put into originalItems, so changes to it alone do
        /// not mark the editor dirty.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            collectionUpdated = false;
            if (this.originalItems == null)
                this.originalItems = new ArrayList();
            this.originalItems.Clear();
            this.listBox.Nodes.Clear(); 
            if (EditValue != null)
            {
                TreeNode node, root;
                ListItem tag;
                ADXRibbonCustomControl c = null;
                try
                {
                    this.listBox.BeginUpdate();
                    this.Text = "ADXRibbonBackstageView Controls Collection";
                    this.propertyBrowser.Site = new PropertyGridSite(Context, this.propertyBrowser);
                    root = new TreeNode();
                    // The root is the control whose collection is being edited, not an entry of
                    // Items. The cast expects an ADXRibbonCustomControl, and c is then reused for
                    // each item.
                    c = Context.Instance as ADXRibbonCustomControl; 
                    tag = new ListItem(c);
                    root.Tag = tag;
                    root.ImageIndex = this.SetImage(c);
                    root.SelectedImageIndex = root.ImageIndex;
                    if (c.AsRibbon.Caption != String.Empty)
                    { root.Text = c.AsRibbon.Caption; }
                    else
                    { root.Text = c.Site.Name; }
                    this.listBox.Nodes.Add(root);
                    // Items holds only the root's direct children; deeper levels come from each
                    // control's own collections through ProcessSubNodes.
                    foreach (object item in Items)
                    {
                        c = item as ADXRibbonCustomControl;
                        node = new TreeNode();
                        tag = new ListItem(c);
                        node.Tag = tag;
                        node.ImageIndex = this.SetImage(c);
                        node.SelectedImageIndex = node.ImageIndex;
                        if (c.AsRibbon.Caption != String.Empty)
                        { node.Text = c.AsRibbon.Caption; }
                        else
                        { node.Text = c.Site.Name; }
                        root.Nodes.Add(node);
                        this.originalItems.Add(c);
                        if (c.AsRibbon.Controls != null && c.AsRibbon.Controls.Count > 0)
                        { this.ProcessSubNodes(node, c.AsRibbon.Controls); }

                        if (c.AsRibbon.FirstColumn != null)
                        {
                            TreeNode firstColNode = new TreeNode();
                            ListItem firstColTag = new ListItem(c);
                            firstColTag.NamedCollection = "FirstColumn";
                            firstColNode.Tag = firstColTag;
                            firstColNode.ImageIndex = 30;
                            firstColNode.SelectedImageIndex = 30;
                            firstColNode.Text = "First Column";
                            node.Nodes.Add(firstColNode);
                            if (c.AsRibbon.FirstColumn.Count > 0)
                            { this.ProcessSubNodes(firstColNode, c.AsRibbon.FirstColumn); }
                        }
                        if (c.AsRibbon.SecondColumn != null)
                        {
                            TreeNode secondColNode = new TreeNode();
                            ListItem secondColTag = new ListItem(c);
                            secondColTag.NamedCollection = "SecondColumn";
                            secondColNode.Tag = secondColTag;
                            secondColNode.ImageIndex = 31;
                            secondColNode.SelectedImageIndex = 31;
                            secondColNode.Text = "Second Column";
                            node.Nodes.Add(secondColNode);
                            if (c.AsRibbon.SecondColumn.Count > 0)
                            { this.ProcessSubNodes(secondColNode, c.AsRibbon.SecondColumn); }
                        }

                        if (c.AsRibbon.PrimaryItem != null)
                        {
                            TreeNode primaryItemNode = new TreeNode();
                            ListItem primaryItemTag = new ListItem(c);
                            primaryItemTag.NamedCollection = "PrimaryItem";
                            primaryItemNode.Tag = primaryItemTag;
                            primaryItemNode.ImageIndex = 32;
                            primaryItemNode.SelectedImageIndex = 32;
                            primaryItemNode.Text = "Primary Item";
                            node.Nodes.Add(primaryItemNode);
                            if (c.AsRibbon.PrimaryItem.Count > 0)
                            { this.ProcessSubNodes(primaryItemNode, c.AsRibbon.PrimaryItem); }
                        }

                        if (c.AsRibbon.TopItems != null)
                        {
                            TreeNode topItemsNode = new TreeNode();
                            ListItem topItemsTag = new ListItem(c);
                            topItemsTag.NamedCollection = "TopItems";
                            topItemsNode.Tag = topItemsTag;
                            topItemsNode.ImageIndex = 33;
                            topItemsNode.SelectedImageIndex = 33;
                            topItemsNode.Text = "Top Items";
                            node.Nodes.Add(topItemsNode);
                            if (c.AsRibbon.TopItems.Count > 0)
                            { this.ProcessSubNodes(topItemsNode, c.AsRibbon.TopItems); }
                        }

                        if (c.AsRibbon.BottomItems != null)
                        {
                            TreeNode bottomItemsNode = new TreeNode();
                            ListItem bottomItemsTag = new ListItem(c);
                            bottomItemsTag.NamedCollection = "BottomItems";
                            bottomItemsNode.Tag = bottomItemsTag;
                            bottomItemsNode.ImageIndex = 34;
                            bottomItemsNode.SelectedImageIndex = 34;
                            bottomItemsNode.Text = "Bottom Items";
                            node.Nodes.Add(bottomItemsNode);
                            if (c.AsRibbon.BottomItems.Count > 0)
                            { this.ProcessSubNodes(bottomItemsNode, c.AsRibbon.BottomItems); }
                        }
                    }
                }
                finally
                {
                    // EndUpdate sits in finally, so the tree resumes painting even if reading a
                    // control throws.
                    this.listBox.EndUpdate();
                }
                // If the root is an ADXBackstageView, UpdateEnabled then offers the Tab and Fast
                // Command Button creators, within the view's limit.
                this.listBox.SelectedNode = root; // default
                this.listBox.ExpandAll();
                this.UpdateEnabled();
            }
            // Runs even when EditValue is null, after the tree has been emptied.
            this.AdjustListBoxItemHeight();
        }

        /// <summary>
        /// Maps a control's type to its image index in imageList1. Values 3 to 29 match the toolbar
        /// button for the same type, and 35 is used for the view. The checks run in order and the
        /// first match wins, so a type that derives from one listed earlier gets the earlier image.
        /// Any other type gets -1.
        /// </summary>
        private int SetImage(object control)
        {
            if (control is ADXBackstageTab) { return 3; }
            else if (control is ADXBackstageFastCommandButton) { return 4; }
            else if (control is ADXBackstageTaskFormGroup) { return 5; }
            else if (control is ADXBackstageTaskFormGroupCategory) { return 6; }
            else if (control is ADXBackstageTaskFormGroupTask) { return 7; }
            else if (control is ADXBackstageGroup) { return 8; }
            else if (control is ADXBackstageTaskGroup) { return 9; }
            else if (control is ADXBackstageTaskGroupCategory) { return 10; }
            else if (control is ADXBackstageTaskGroupTask) { return 11; }
            else if (control is ADXBackstagePrimaryMenu) { return 12; }
            else if (control is ADXBackstageSubMenu) { return 13; }
            else if (control is ADXBackstageMenuGroup) { return 14; }
            else if (control is ADXBackstageMenuButton) { return 15; }
            else if (control is ADXBackstageMenuCheckBox) { return 16; }
            else if (control is ADXBackstageMenuToggleButton) { return 17; }
            else if (control is ADXBackstageRegularButton) { return 18; }
            else if (control is ADXBackstageCheckBox) { return 19; }
            else if (control is ADXBackstageGroupButton) { return 20; }
            else if (control is ADXBackstageEditBox) { return 21; }
            else if (control is ADXBackstageComboBox) { return 22; }
            else if (control is ADXBackstageDropDown) { return 23; }
            else if (control is ADXBackstageRadioGroup) { return 24; }
            else if (control is ADXBackstageHyperlink) { return 25; }
            else if (control is ADXBackstageLabelControl) { return 26; }
            else if (control is ADXBackstageImageControl) { return 27; }
            else if (control is ADXBackstageGroupBox) { return 28; }
            else if (control is ADXBackstageLayoutContainer) { return 29; }
            else if (control is ADXBackstageView) { return 35; }
            return -1;
        }

        /// <summary>
        /// Ties the base form's remove permission to the delete button state that UpdateEnabled
        /// computed for the current selection.
        /// </summary>
        protected override bool IsRemoveItemAllowed()
        {
            return this.deleteButton.Enabled;
        }

        /// <summary>
        /// Recomputes every toolbar button and menu entry from the selected node. All are switched
        /// off first; then only the creators the selected control may hold are turned back on, with
        /// delete where the selection may be removed. Each is set to CollectionEditable, so a
        /// read-only collection leaves everything off. Limits use ControlsRestricted: 0 means
        /// unlimited, otherwise the node's child-node count must be below it. Example: a limit of 3
        /// with 3 children disables the creators but not delete.
        /// </summary>
        protected override void UpdateEnabled()
        {
            bool enable = (this.listBox.SelectedNode != null) &&
                                            this.CollectionEditable;

            this.propertyBrowser.Enabled = enable;

            // Separators are switched off here too, and no branch below turns them back on.
            for (int i = 0; i < this.topToolBar.Buttons.Count; i++)
            { this.topToolBar.Buttons[i].Enabled = false; }

            for (int i = 0; i < this.contextMenu.MenuItems.Count; i++)
            { this.contextMenu.MenuItems[i].Enabled = false; }
            
            this.upButton.Enabled = false;
            this.downButton.Enabled = false;
            if (enable)
            {
                ListItem tag1, tag;
                // Move up is offered only when the previous sibling is an ordinary control node.
                // Named pseudo-nodes sit after a node's plain children, so this keeps a control
                // from passing one of them. Menu entry 33 is Move Up and 34 is Move Down; the
                // toolbar move buttons stay off.
                if (this.listBox.SelectedNode.PrevNode != null)
                {
                    tag1 = (ListItem)(this.listBox.SelectedNode.PrevNode.Tag);
                    if (string.IsNullOrEmpty(tag1.NamedCollection))
                    {
                        this.upButton.Enabled = true;
                        this.contextMenu.MenuItems[33].Enabled = true;
                    }
                }
                if (this.listBox.SelectedNode.NextNode != null)
                {
                    tag1 = (ListItem)(this.listBox.SelectedNode.NextNode.Tag);
                    if (string.IsNullOrEmpty(tag1.NamedCollection))
                    {
                        this.downButton.Enabled = true;
                        this.contextMenu.MenuItems[34].Enabled = true;
                    }
                }

                ADXRibbonCustomControl ctrl;
                tag = (ListItem)(this.listBox.SelectedNode.Tag);
                ctrl = tag.Value as ADXRibbonCustomControl;
                // The view root may add tabs (0) and fast command buttons (1) and is never offered
                // for deletion.
                if (ctrl is ADXBackstageView)
                {
                    if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                    {
                        this.topToolBar.Buttons[0].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[1].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[0].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[1].Enabled = CollectionEditable;
                    }
                }
				else if (ctrl is ADXBackstageTab)
				{
					// This is the selected node's own tag. A tab node has no NamedCollection,
					// while its First Column and Second Column pseudo-nodes wrap the same tab and
					// carry the name, so the name tells which of the three is selected.
					ListItem parentTag = (ListItem)(this.listBox.SelectedNode.Tag);
                    if (Utilities.CompareADXStrings(parentTag.NamedCollection, "FirstColumn"))
                    {
                        if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                        {
                            ListItem childTag;
                            bool taskFormGroupFound = false;
                            bool groupFound = false;
                            bool taskGroupFound = false;
                            // Scans the First Column node's children and stops at the first task
                            // form group, group or task group, so only that first kind sets a
                            // flag. A column whose first such child is a task form group may add
                            // nothing more. A column whose first such child is a group or task
                            // group may add only groups and task groups. A column with none of
                            // them may add all three. Example: a first child that is a Group
                            // enables buttons 6 and 7 but not 3.
                            for (int i = 0; i < this.listBox.SelectedNode.Nodes.Count; i++)
                            {
                                childTag = (ListItem)(this.listBox.SelectedNode.Nodes[i].Tag);
                                if (childTag.Value is ADXBackstageTaskFormGroup)
                                { taskFormGroupFound = true; break; }
                                else if (childTag.Value is ADXBackstageGroup)
                                { groupFound = true; break; }
                                else if (childTag.Value is ADXBackstageTaskGroup)
                                { taskGroupFound = true; break; }
                            }
                            if (!groupFound && !taskGroupFound && !taskFormGroupFound)
                            {
                                this.topToolBar.Buttons[3].Enabled = CollectionEditable;
                                this.contextMenu.MenuItems[3].Enabled = CollectionEditable;
                            }
                            if (!taskFormGroupFound)
                            {
                                this.topToolBar.Buttons[6].Enabled = CollectionEditable;
                                this.topToolBar.Buttons[7].Enabled = CollectionEditable;
                                this.contextMenu.MenuItems[6].Enabled = CollectionEditable;
                                this.contextMenu.MenuItems[7].Enabled = CollectionEditable;
                            }
                        }
                    }
                    else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "SecondColumn"))
                    {
                        // The second column takes only groups (6) and task groups (7).
                        if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                        {
                            this.topToolBar.Buttons[6].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[7].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[6].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[7].Enabled = CollectionEditable;
                        }
                    }
                    else
                    {
                        // A tab node itself can only be deleted; its content is added through its
                        // column nodes.
                        this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                    }
				}
				else if (ctrl is ADXBackstageTaskFormGroup)
				{
					// The task-form chain adds the next level down: a task form group adds
					// categories (4), a category adds tasks (5) and a task adds groups (6). Each
					// of them can also be deleted (31).
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[4].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[4].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
				else if (ctrl is ADXBackstageTaskFormGroupCategory)
				{
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[5].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[5].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
				else if (ctrl is ADXBackstageTaskFormGroupTask)
				{
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[6].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[6].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
                else if (ctrl is ADXBackstageTaskGroup)
                {
                    // A task group adds categories (8) and a category adds tasks (9). A task group
                    // task falls through to the last branch and can only be deleted.
                    if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                    {
                        this.topToolBar.Buttons[8].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[8].Enabled = CollectionEditable;
                    }
                    this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                }
                else if (ctrl is ADXBackstageTaskGroupCategory)
                {
                    if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                    {
                        this.topToolBar.Buttons[9].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[9].Enabled = CollectionEditable;
                    }
                    this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                }
				else if (ctrl is ADXBackstageGroup)
				{
					// As for tabs, the group node and its Primary Item, Top Items and Bottom Items
					// pseudo-nodes all wrap the group, so NamedCollection decides which case
					// applies.
					ListItem parentTag = (ListItem)(this.listBox.SelectedNode.Tag);
                    if (Utilities.CompareADXStrings(parentTag.NamedCollection, "PrimaryItem"))
                    {
                        // Primary Item holds a single control. Its creators are on only while the
                        // node has no children, and they offer a regular button (18) or a primary
                        // menu (11). Example: once one regular button has been added, both go off.
                        if ((ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted) && this.listBox.SelectedNode.Nodes.Count == 0)
                        {
                            this.topToolBar.Buttons[18].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[18].Enabled = CollectionEditable;
                            
                            this.topToolBar.Buttons[11].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[11].Enabled = CollectionEditable;
                        }
                    }
                    else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "TopItems") || Utilities.CompareADXStrings(parentTag.NamedCollection, "BottomItems"))
                    {
                        // Top and Bottom Items accept the simple controls on buttons 19 to 29,
                        // check box through layout container. The regular button (18) is not among
                        // them.
                        if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                        {
                            this.topToolBar.Buttons[19].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[20].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[21].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[22].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[23].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[24].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[25].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[26].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[27].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[28].Enabled = CollectionEditable;
                            this.topToolBar.Buttons[29].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[19].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[20].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[21].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[22].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[23].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[24].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[25].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[26].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[27].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[28].Enabled = CollectionEditable;
                            this.contextMenu.MenuItems[29].Enabled = CollectionEditable;
                        }
                    }
                    else
                    {
                        this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                    }
				}
				else if (ctrl is ADXBackstagePrimaryMenu)
				{
					// Primary menus and sub menus add menu groups (13). A menu group adds sub
					// menus (12) and menu buttons, check boxes and toggle buttons (14 to 16).
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[13].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[13].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
				else if (ctrl is ADXBackstageMenuGroup)
				{
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[12].Enabled = CollectionEditable;
						this.topToolBar.Buttons[14].Enabled = CollectionEditable;
						this.topToolBar.Buttons[15].Enabled = CollectionEditable;
						this.topToolBar.Buttons[16].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[12].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[14].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[15].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[16].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
				else if (ctrl is ADXBackstageSubMenu)
				{
					if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
					{
						this.topToolBar.Buttons[13].Enabled = CollectionEditable;
						this.contextMenu.MenuItems[13].Enabled = CollectionEditable;
					}
					this.topToolBar.Buttons[31].Enabled = CollectionEditable;
					this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
				}
                else if (ctrl is ADXBackstageGroupBox || ctrl is ADXBackstageLayoutContainer)
                {
                    // Group boxes and layout containers accept the same simple controls as a
                    // group's Top and Bottom Items, and can be deleted.
                    if (ctrl.AsRibbon.ControlsRestricted == 0 || this.listBox.SelectedNode.Nodes.Count < ctrl.AsRibbon.ControlsRestricted)
                    {
                        this.topToolBar.Buttons[19].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[20].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[21].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[22].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[23].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[24].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[25].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[26].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[27].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[28].Enabled = CollectionEditable;
                        this.topToolBar.Buttons[29].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[19].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[20].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[21].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[22].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[23].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[24].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[25].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[26].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[27].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[28].Enabled = CollectionEditable;
                        this.contextMenu.MenuItems[29].Enabled = CollectionEditable;
                    }
                    this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                }
                else
                {
                    // Every other control, such as a menu button, regular button or task group
                    // task, is a leaf and can only be deleted.
                    this.topToolBar.Buttons[31].Enabled = CollectionEditable;
                    this.contextMenu.MenuItems[31].Enabled = CollectionEditable;
                }
            }
            // The base update runs last, after this method has set the buttons and menu entries.
            base.UpdateEnabled ();
        }


		/// <summary>
		/// Hooks the image list and context menu to the tree and stores on each toolbar button what
		/// it does: a Type for buttons that create a control, and a command string for delete, up
		/// and down. Both click handlers dispatch only on these tags, so a new button needs a tag
		/// here. The form is also widened by 100 pixels.
		/// </summary>
		private void ADXTreeViewEditorForm_Load(object sender, EventArgs e)
		{
            this.listBox.ImageList = this.imageList1;
            this.listBox.ContextMenu = this.contextMenu;
			this.backstageTabButton.Tag = typeof(ADXBackstageTab);
			this.backstageFastCommandButtonButton.Tag = typeof(ADXBackstageFastCommandButton);
			this.backstageTaskFormGroupButton.Tag = typeof(ADXBackstageTaskFormGroup);
			this.backstageTaskFormGroupCategoryButton.Tag = typeof(ADXBackstageTaskFormGroupCategory);
			this.backstageTaskFormGroupTaskButton.Tag = typeof(ADXBackstageTaskFormGroupTask);
			this.backstageGroupButton.Tag = typeof(ADXBackstageGroup);
			this.backstageTaskGroupButton.Tag = typeof(ADXBackstageTaskGroup);
			this.backstageTaskGroupCategoryButton.Tag = typeof(ADXBackstageTaskGroupCategory);
			this.backstageTaskGroupTaskButton.Tag = typeof(ADXBackstageTaskGroupTask);
			this.backstagePrimaryMenuButton.Tag = typeof(ADXBackstagePrimaryMenu);
			this.backstageSubMenuButton.Tag = typeof(ADXBackstageSubMenu);
			this.backstageMenuGroupButton.Tag = typeof(ADXBackstageMenuGroup);
			this.backstageMenuButtonButton.Tag = typeof(ADXBackstageMenuButton);
			this.backstageMenuCheckBoxButton.Tag = typeof(ADXBackstageMenuCheckBox);
			this.backstageMenuToggleButtonButton.Tag = typeof(ADXBackstageMenuToggleButton);
			this.backstageRegularButtonButton.Tag = typeof(ADXBackstageRegularButton);
			this.backstageCheckBoxButton.Tag = typeof(ADXBackstageCheckBox);
			this.backstageGroupButtonButton.Tag = typeof(ADXBackstageGroupButton);
			this.backstageEditBoxButton.Tag = typeof(ADXBackstageEditBox);
			this.backstageComboBoxButton.Tag = typeof(ADXBackstageComboBox);
			this.backstageDropDownButton.Tag = typeof(ADXBackstageDropDown);
			this.backstageRadioGroupButton.Tag = typeof(ADXBackstageRadioGroup);
			this.backstageHyperlinkButton.Tag = typeof(ADXBackstageHyperlink);
			this.backstageLabelControlButton.Tag = typeof(ADXBackstageLabelControl);
			this.backstageImageControlButton.Tag = typeof(ADXBackstageImageControl);
			this.backstageGroupBoxButton.Tag = typeof(ADXBackstageGroupBox);
			this.backstageLayoutContainerButton.Tag = typeof(ADXBackstageLayoutContainer);
			this.deleteButton.Tag = "remove";
			this.moveupButton.Tag = "up";
			this.movedownButton.Tag = "down";
			this.Size = new System.Drawing.Size(this.Width + 100, this.Height);
		}

		/// <summary>
		/// Turns a menu click into the toolbar button at the same position and acts on that
		/// button's tag. "remove", "up" and "down" call the matching handlers, and a Type creates a
		/// control of that type. This relies on the menu and toolbar orders matching exactly.
		/// </summary>
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem item;
			ToolBarButton button;
			item = (MenuItem)(sender);
			button = this.topToolBar.Buttons[item.Index];
			if (button.Tag is string)
			{
				string str = (string)(button.Tag);
                if (Utilities.CompareADXStrings(str, "remove"))
				{ RemoveButtonClick(button, System.EventArgs.Empty); }
                else if (Utilities.CompareADXStrings(str, "up"))
				{ UpButtonClick(this.upButton, System.EventArgs.Empty); }
                else if (Utilities.CompareADXStrings(str, "down"))
				{ DownButtonClick(this.downButton, System.EventArgs.Empty); }
			}
			else if (button.Tag is Type)
			{ CreateAndAddInstance((Type)(button.Tag)); }
		}
		
		/// <summary>
		/// Owner-draws a menu entry with MenuHelper, taking the icon index from the toolbar button
		/// at the same position. An entry beyond the toolbar's button count gets -1.
		/// </summary>
		private void menuItem_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem menuItem;
			MenuHelper helper;
			bool selected;
			int imageIndex = -1;
			menuItem = (MenuItem)(sender);
            helper = new MenuHelper(menuItem, e.Graphics, this.imageList1);
			// Selected is a flag test on the DrawItemState bits.
			selected = (e.State & DrawItemState.Selected) > 0;
			helper.DrawBackground(e.Bounds, selected);
			if (helper.IsSeperator())
			{ helper.DrawSeperator(e.Bounds); }
			else
			{
				if (menuItem.Index < this.topToolBar.Buttons.Count)
				{
					ToolBarButton button = this.topToolBar.Buttons[menuItem.Index];
					imageIndex = button.ImageIndex;
				}
                helper.DrawMenu(e.Bounds, selected, imageIndex);
			}
		}
		
		/// <summary>
		/// MenuHelper sizes each owner-drawn entry using the same image list that menuItem_DrawItem
		/// draws with.
		/// </summary>
		private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem menuItem;
			MenuHelper helper;
			menuItem = (MenuItem)(sender);
            helper = new MenuHelper(menuItem, e.Graphics, this.imageList1);
			e.ItemHeight = helper.CalcHeight();
			e.ItemWidth = helper.CalcWidth();
		}

		/// <summary>
		/// Deletes the selected control after the user answers Yes. Controls created this session
		/// under the root are destroyed and dropped from createdItems without asking
		/// CanRemoveInstance. Others must pass CanRemoveInstance, and when their owner is not the
		/// root, the owner's collection property is set anew. Either way the tree node goes and
		/// Items is rebuilt from the root's direct children. Errors go to DisplayError, and
		/// selection moves to the previous sibling, else the owner, else the next visible node.
		/// </summary>
		protected override void RemoveButtonClick(object sender, EventArgs e)
		{
            string namedCollection = "Controls";
			TreeNode parentNode = null;
			TreeNode nextNode = null;
			TreeNode prevNode = null;
			if (this.listBox.SelectedNode != null)
			{
				ADXRibbonCustomControl parentOwner = null;
				ListItem tag = (ListItem)(this.listBox.SelectedNode.Tag);
				if (MessageBox.Show("Would you like to delete the '" + GetDisplayShortText(tag) + "' control?", 
					"Contoso Office Toolkit", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{ return; }
				// Marked dirty before anything is removed, so a removal that then fails still
				// counts as a change.
				this.dirty = true;
				parentNode = this.listBox.SelectedNode.Parent;
				if (parentNode != null)
				{
					// A parent that is a named pseudo-node supplies the collection name. The
					// owning control is then taken from one level further up, whose node wraps
					// that same control.
					ListItem parentTag = (ListItem)(parentNode.Tag);
					if (!string.IsNullOrEmpty(parentTag.NamedCollection))
					{
						namedCollection = parentTag.NamedCollection;
						parentNode = parentNode.Parent;
					}
					if (parentNode != null)
					{ parentOwner = ((ListItem)(parentNode.Tag)).Value as ADXRibbonCustomControl ; }
				}
				// The neighbours are captured now, while the node is still in the tree.
				prevNode = this.listBox.SelectedNode.PrevNode;
				nextNode = this.listBox.SelectedNode.NextVisibleNode;
				try
				{
					this.listBox.BeginUpdate();
					if (this.createdItems != null && this.createdItems.Contains(tag.Value))
					{
						DestroyInstance(tag.Value);
						this.createdItems.Remove(tag.Value);
						this.listBox.SelectedNode.Remove();
						this.listBox.SelectedNode = null;
						// Items gets only the root's direct children, in tree order, counted after
						// the node was removed.
						object[] createdRemainder = new object[this.listBox.Nodes[0].Nodes.Count];
						for (int i = 0; i < createdRemainder.Length; i++)
						{ createdRemainder[i] = ((ListItem)(this.listBox.Nodes[0].Nodes[i].Tag)).Value; }
						Items = createdRemainder;
					}
					else
					{
						try
						{
							if (!CanRemoveInstance(tag.Value))
							{ throw new Exception("The collection editor can't remove the '" + GetDisplayText(tag) + "' item."); }
							DestroyInstance(tag.Value);
							ADXRibbonControlCollection children = null;
							// Collections owned by the root are skipped. For any other owner, the
							// named collection is copied, the copy is set through the owner's
							// property descriptor, and the old instance is cleared and disposed.
							// The copy must be taken before Clear, or an empty collection would be
							// assigned.
							if (parentOwner != null && !(parentOwner.AsRibbon.Root.Equals(parentOwner)))
							{ 
								children = null;
								if (Utilities.CompareADXStrings(namedCollection, "Controls"))
								{ children = parentOwner.AsRibbon.Controls; }
								else if (Utilities.CompareADXStrings(namedCollection, "FirstColumn"))
								{ children = parentOwner.AsRibbon.FirstColumn; }
								else if (Utilities.CompareADXStrings(namedCollection, "SecondColumn"))
								{ children = parentOwner.AsRibbon.SecondColumn; }
								else if (Utilities.CompareADXStrings(namedCollection, "PrimaryItem"))
								{ children = parentOwner.AsRibbon.PrimaryItem; }
								else if (Utilities.CompareADXStrings(namedCollection, "TopItems"))
								{ children = parentOwner.AsRibbon.TopItems; }
								else if (Utilities.CompareADXStrings(namedCollection, "BottomItems"))
								{ children = parentOwner.AsRibbon.BottomItems; }

								if (children != null)
								{
									TypeDescriptor.GetProperties(parentOwner)[namedCollection].SetValue(parentOwner, children.Copy());
									children.Clear();
									children.Dispose();
                                }
							}
							this.listBox.SelectedNode.Remove();
							this.listBox.SelectedNode = null;
							object[] items = new object[this.listBox.Nodes[0].Nodes.Count];
							for (int i = 0; i < items.Length; i++)
							{ items[i] = ((ListItem)(this.listBox.Nodes[0].Nodes[i].Tag)).Value; }
							Items = items;
						}
						catch (Exception excep)
						{ DisplayError(excep); }
					}
				}
				finally
				{
					this.listBox.EndUpdate();
				}
			}
			// parentNode has already been moved past any named pseudo-node, so this fallback
			// selects the owning control's node rather than the column or items node.
			if (prevNode != null)
			{ this.listBox.SelectedNode = prevNode; }
			else if (parentNode != null)
			{ this.listBox.SelectedNode = parentNode; }
			else if (nextNode != null)
			{ this.listBox.SelectedNode = nextNode; }
			// The base handler runs after the tree and Items have been updated.
			base.RemoveButtonClick(sender, e);
		}

		/// <summary>
		/// Swaps the selected control with its previous sibling, in both the tree and the owner's
		/// collection. The parent node's NamedCollection picks the collection, with Controls for a
		/// plain parent. The moved control takes the index its previous sibling had. Example: with
		/// [A, B, C] and B selected, A is at 0; removing B gives [A, C], and reinserting at 0 gives
		/// [B, A, C]. A selected node with a parent is expected.
		/// </summary>
		protected override void UpButtonClick(object sender, System.EventArgs e)
		{
            string propName = "Controls";
            TreeNode parentNode = this.listBox.SelectedNode.Parent;
            ListItem parentTag = (ListItem)(parentNode.Tag);

            ADXRibbonControlCollection children = null;
            if (string.IsNullOrEmpty(parentTag.NamedCollection))
                children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.Controls;
            else 
            {
                if (Utilities.CompareADXStrings(parentTag.NamedCollection, "FirstColumn"))
                {
                    propName = "FirstColumn";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.FirstColumn;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "SecondColumn"))
                {
                    propName = "SecondColumn";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.SecondColumn;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "PrimaryItem"))
                {
                    propName = "PrimaryItem";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.PrimaryItem;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "TopItems"))
                {
                    propName = "TopItems";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.TopItems;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "BottomItems"))
                {
                    propName = "BottomItems";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.BottomItems;
                }
            }

            if (children != null && this.listBox.SelectedNode.PrevNode != null)
            {
                TreeNode prevNode = this.listBox.SelectedNode.PrevNode;
                ListItem prevTag = (ListItem)(prevNode.Tag);
                int index = children.IndexOf(prevTag.Value as ADXRibbonCustomControl);
                // A previous sibling that is not in the collection, which includes a pseudo-node
                // whose tag wraps the owner, leaves everything unchanged.
                if (index > -1)
                {
                    ADXRibbonCustomControl childControl = null;
                    this.dirty = true;
                    bool isExpanded = this.listBox.SelectedNode.IsExpanded;
                    // The selected node is cloned with its subtree and tag, the original is
                    // removed, and the clone is inserted at prevNode's index. Its expanded state
                    // is reapplied afterwards.
                    TreeNode node = this.listBox.SelectedNode.Clone() as TreeNode;
                    ListItem tag = (ListItem)(node.Tag);
                    childControl = tag.Value as ADXRibbonCustomControl;
                    this.listBox.SelectedNode.Remove();
                    this.listBox.SelectedNode = null;
                    children.Remove(childControl);
                    parentNode.Nodes.Insert(prevNode.Index, node);
                    children.Insert(index, childControl);

                    // When the parent is the root, the live collection was already edited in
                    // place; otherwise the property is set to a copy, copied before the old
                    // instance is cleared.
                    if (!(prevTag.Value as IADXRibbonComponent).Root.Equals(parentTag.Value))
                    {
                        TypeDescriptor.GetProperties(parentTag.Value)[propName].SetValue(parentTag.Value, children.Copy());
                        children.Clear();
                        children.Dispose();
                    }

                    this.listBox.SelectedNode = node;
                    if (isExpanded)
                    { this.listBox.SelectedNode.ExpandAll(); }
                }
            }
			base.UpButtonClick(sender, e);
		}

		/// <summary>
		/// Moves the next sibling in front of the selected one, rather than moving the selected
		/// node itself. The next control is removed and reinserted at the selected control's index.
		/// Example: with [A, B, C] and A selected, A is at 0; removing B gives [A, C], and
		/// inserting it at 0 gives [B, A, C]. The clone of the next node goes in at the selected
		/// node's index, selection returns to the same node, and the moved node keeps its own
		/// expanded state.
		/// </summary>
		protected override void DownButtonClick(object sender, EventArgs e)
		{
            string propName = "Controls";
            TreeNode parentNode = this.listBox.SelectedNode.Parent;
            ListItem parentTag = (ListItem)(parentNode.Tag);

            ADXRibbonControlCollection children = null;
            if (string.IsNullOrEmpty(parentTag.NamedCollection))
                children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.Controls;
            else
            {
                if (Utilities.CompareADXStrings(parentTag.NamedCollection, "FirstColumn"))
                {
                    propName = "FirstColumn";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.FirstColumn;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "SecondColumn"))
                {
                    propName = "SecondColumn";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.SecondColumn;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "PrimaryItem"))
                {
                    propName = "PrimaryItem";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.PrimaryItem;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "TopItems"))
                {
                    propName = "TopItems";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.TopItems;
                }
                else if (Utilities.CompareADXStrings(parentTag.NamedCollection, "BottomItems"))
                {
                    propName = "BottomItems";
                    children = (parentTag.Value as ADXRibbonCustomControl).AsRibbon.BottomItems;
                }
            }

            if (children != null && this.listBox.SelectedNode.NextNode != null)
            {
                TreeNode selNode = this.listBox.SelectedNode;
                ListItem selTag = (ListItem)(selNode.Tag);
                int index = children.IndexOf(selTag.Value as ADXRibbonCustomControl);
                if (index > -1)
				{
                    ADXRibbonCustomControl childControl = null;
                    this.dirty = true;
                    bool isExpanded = this.listBox.SelectedNode.NextNode.IsExpanded;
                    TreeNode node = this.listBox.SelectedNode.NextNode.Clone() as TreeNode;
                    ListItem tag = (ListItem)(node.Tag);
                    childControl = tag.Value as ADXRibbonCustomControl;
                    this.listBox.SelectedNode.NextNode.Remove();
                    this.listBox.SelectedNode = null;
                    children.Remove(childControl);
                    parentNode.Nodes.Insert(selNode.Index, node);
                    children.Insert(index, childControl);

                    // Same write-back rule as UpButtonClick: only a non-root owner has its
                    // property set to a copy.
                    if (!(selTag.Value as IADXRibbonComponent).Root.Equals(parentTag.Value))
                    {
                        TypeDescriptor.GetProperties(parentTag.Value)[propName].SetValue(parentTag.Value, children.Copy());
                        children.Clear();
                        children.Dispose();
                    }

                    this.listBox.SelectedNode = selNode;
                    if (isExpanded)
                    { node.ExpandAll(); }
                }
            }
			base.DownButtonClick(sender, e);
		}

        /// <summary>
        /// The control's collection of the given name (Controls, FirstColumn, SecondColumn,
        /// PrimaryItem, TopItems or BottomItems); null for any other name.
        /// </summary>
        private static ADXRibbonControlCollection NamedChildren(IADXRibbonComponent control, string collectionName)
        {
            ADXRibbonControlCollection children = null;

            if (Utilities.CompareADXStrings(collectionName, "Controls"))
                 children = control.Controls;
            else if (Utilities.CompareADXStrings(collectionName, "FirstColumn"))
                       children = control.FirstColumn;
            else if (Utilities.CompareADXStrings(collectionName, "SecondColumn"))
                       children = control.SecondColumn;
            else if (Utilities.CompareADXStrings(collectionName, "PrimaryItem"))
                       children = control.PrimaryItem;
            else if (Utilities.CompareADXStrings(collectionName, "TopItems"))
                       children = control.TopItems;
            else if (Utilities.CompareADXStrings(collectionName, "BottomItems"))
                       children = control.BottomItems;
            return children;
        }

        /// <summary>
        /// Decides whether a left or right move may put movingControl into the collection that
        /// movingTargetNode stands for. Named pseudo-nodes never move. A target wrapping the same
        /// control as the current parent is refused, so a control inside a named collection cannot
        /// move into its owner's Controls. Otherwise the collection named by the target node, or
        /// Controls for a plain node, must exist, accept the control through IsControlAllowed, and
        /// have room: Restricted 0 is unlimited, else Count must be below it.
        /// </summary>
        private bool IsMovable(TreeNode movingNode, IADXRibbonComponent movingControl, IADXRibbonComponent movingParentControl, TreeNode movingTargetNode, IADXRibbonComponent movingTargetControl)
        {
            if (!string.IsNullOrEmpty(((ListItem)(movingNode.Tag)).NamedCollection))
            { return false; }

            if (movingParentControl == movingTargetControl)
            { return false; }

            string primaryCollectionName = "Controls";

            if (!string.IsNullOrEmpty(((ListItem)(movingTargetNode.Tag)).NamedCollection))
            { primaryCollectionName = ((ListItem)(movingTargetNode.Tag)).NamedCollection; }

            ADXRibbonControlCollection children = NamedChildren(movingTargetControl, primaryCollectionName);

            if (children != null && movingTargetControl.IsControlAllowed(movingControl, primaryCollectionName))
            {
                if (children.Restricted == 0 || children.Count < children.Restricted)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Moves the selected control up one level, to just after its old parent in the
        /// grandparent's collection. It is removed from the parent's collection, which is re-set by
        /// copy when the parent is not the root, and then inserted into the grandparent's
        /// collection, with each node's NamedCollection choosing the collection. Example: with the
        /// grandparent holding [P, Q] and the selection under P, P's index 0 gives insert position
        /// 1, so the result is [P, X, Q].
        /// </summary>
        protected override void LeftButtonClick(object sender, EventArgs e)
		{
			if (this.listBox.SelectedNode != null)
			{
                TreeNode selectedNode = this.listBox.SelectedNode;
                IADXRibbonComponent selectedControl = ((ListItem)(selectedNode.Tag)).Value as IADXRibbonComponent;

                TreeNode targetNode = null;
                TreeNode parentTreeNode = selectedNode.Parent;
                if (parentTreeNode != null)
                { targetNode = parentTreeNode.Parent; }
                if (parentTreeNode != null && targetNode != null)
                {
                    IADXRibbonComponent parentControl = ((ListItem)(parentTreeNode.Tag)).Value as IADXRibbonComponent;
     				IADXRibbonComponent targetControl = ((ListItem)(targetNode.Tag)).Value as IADXRibbonComponent ;

                    if (IsMovable(selectedNode, selectedControl, parentControl, targetNode, targetControl))
                    {
                        this.dirty = true;
                        string parentName = "Controls";
                        ADXRibbonControlCollection parentColl = null;
                        if (string.IsNullOrEmpty(((ListItem)(parentTreeNode.Tag)).NamedCollection ))
                        { parentColl = parentControl.Controls ; }
                        else
                        {
                            parentName = ((ListItem)(parentTreeNode.Tag)).NamedCollection;
                            if (Utilities.CompareADXStrings(parentName, "FirstColumn"))
                            { parentColl = parentControl.FirstColumn ; }
                            else if (Utilities.CompareADXStrings(parentName, "SecondColumn"))
                            { parentColl = parentControl.SecondColumn ; }
                            else if (Utilities.CompareADXStrings(parentName, "PrimaryItem"))
                            { parentColl = parentControl.PrimaryItem ; }
                            else if (Utilities.CompareADXStrings(parentName, "TopItems"))
                            { parentColl = parentControl.TopItems ; }
                            else if (Utilities.CompareADXStrings(parentName, "BottomItems"))
                            { parentColl = parentControl.BottomItems ; }
                        }
                        parentTreeNode.Nodes.Remove(selectedNode);
                        parentColl.Remove(selectedControl as ADXRibbonCustomControl);
                        if (!parentControl.Root.Equals (parentControl ))
                        {
                            TypeDescriptor.GetProperties(parentControl)[parentName].SetValue(parentControl , parentColl.Copy());
                            parentColl.Clear();
                            parentColl.Dispose();
                            parentColl = parentControl.Controls;
                        }

                        string targetCollectionName = "Controls";
                        ADXRibbonControlCollection targetColl = null;
                        // The same index is used for the tree and the collection, so both must
                        // list the grandparent's children in the same order.
                        int newSelectedNodeIndex = parentTreeNode.Index + 1;

                        if (string.IsNullOrEmpty(((ListItem)(targetNode.Tag)).NamedCollection))
                        { targetColl = targetControl.Controls; }
                        else
                        {
                            targetCollectionName = ((ListItem)(targetNode.Tag)).NamedCollection;
                            if (Utilities.CompareADXStrings(targetCollectionName, "FirstColumn"))
                            { targetColl = targetControl.FirstColumn; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "SecondColumn"))
                            { targetColl = targetControl.SecondColumn; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "PrimaryItem"))
                            { targetColl = targetControl.PrimaryItem; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "TopItems"))
                            { targetColl = targetControl.TopItems; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "BottomItems"))
                            { targetColl = targetControl.BottomItems; }

                        }
                        targetNode.Nodes.Insert(newSelectedNodeIndex, selectedNode);
                        targetColl.Insert(newSelectedNodeIndex, selectedControl as ADXRibbonCustomControl);
                        if (!targetControl.Root.Equals(targetControl))
                        {
                            TypeDescriptor.GetProperties(targetControl)[targetCollectionName].SetValue(targetControl, targetColl.Copy());
                            targetColl.Clear();
                            targetColl.Dispose();
                        }
                        this.listBox.SelectedNode = selectedNode;
                    }
                }
			}
		}

		/// <summary>
		/// Moves the selected control into its previous sibling, after that sibling's existing
		/// children. The target node's NamedCollection picks the collection, or Controls for a
		/// plain node. The old parent's collection is updated and re-set first, as in
		/// LeftButtonClick. Nothing happens without a previous sibling or when IsMovable refuses.
		/// </summary>
		protected override void RightButtonClick(object sender, EventArgs e)
		{
            if (this.listBox.SelectedNode != null)
            {
                TreeNode selectedNode = this.listBox.SelectedNode;
                IADXRibbonComponent selectedControl = ((ListItem)(selectedNode.Tag)).Value as IADXRibbonComponent;

                TreeNode targetNode = null;
                TreeNode parentTreeNode = selectedNode.Parent;
                if (parentTreeNode != null) 
                { targetNode = selectedNode.PrevNode; }
                if (parentTreeNode != null && targetNode != null)
                {
                    IADXRibbonComponent parentControl = ((ListItem)(parentTreeNode.Tag)).Value as IADXRibbonComponent;
                    IADXRibbonComponent targetControl = ((ListItem)(targetNode.Tag)).Value as  IADXRibbonComponent;

                    if (IsMovable(selectedNode, selectedControl, parentControl, targetNode, targetControl))
                    {
                        this.dirty = true;
                        string parentName = "Controls";
                        ADXRibbonControlCollection parentColl = null;
                        if (string.IsNullOrEmpty(((ListItem)(parentTreeNode.Tag)).NamedCollection))
                        { parentColl = parentControl.Controls; }
                        else
                        {
                            parentName = ((ListItem)(parentTreeNode.Tag)).NamedCollection;
                            if (Utilities.CompareADXStrings(parentName, "FirstColumn"))
                            { parentColl = parentControl.FirstColumn; }
                            else if (Utilities.CompareADXStrings(parentName, "SecondColumn"))
                            { parentColl = parentControl.SecondColumn; }
                            else if (Utilities.CompareADXStrings(parentName, "PrimaryItem"))
                            { parentColl = parentControl.PrimaryItem; }
                            else if (Utilities.CompareADXStrings(parentName, "TopItems"))
                            { parentColl = parentControl.TopItems; }
                            else if (Utilities.CompareADXStrings(parentName, "BottomItems"))
                            { parentColl = parentControl.BottomItems; }
                        }
                        

                        parentTreeNode.Nodes.Remove(selectedNode);
                        parentColl.Remove(selectedControl as ADXRibbonCustomControl);
                        if (!parentControl.Root.Equals(parentControl))
                        {
                            TypeDescriptor.GetProperties(parentControl)[parentName].SetValue(parentControl, parentColl.Copy());
                            parentColl.Clear();
                            parentColl.Dispose();
                            parentColl = parentControl.Controls;
                        }

                        string targetCollectionName = "Controls";
                        ADXRibbonControlCollection targetColl = null;

                        if (string.IsNullOrEmpty(((ListItem)(targetNode.Tag)).NamedCollection))
                        { targetColl = targetControl.Controls; }
                        else
                        {
                            targetCollectionName = ((ListItem)(targetNode.Tag)).NamedCollection;
                            if (Utilities.CompareADXStrings(targetCollectionName, "FirstColumn"))
                            { targetColl = targetControl.FirstColumn; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "SecondColumn"))
                            { targetColl = targetControl.SecondColumn; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "PrimaryItem"))
                            { targetColl = targetControl.PrimaryItem; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "TopItems"))
                            { targetColl = targetControl.TopItems; }
                            else if (Utilities.CompareADXStrings(targetCollectionName, "BottomItems"))
                            { targetColl = targetControl.BottomItems; }
                        }
                        // Count is read before insertion, so the control lands last. Example: a
                        // target holding 3 controls gets the moved one at index 3, and the tree
                        // insert uses the same position.
                        int targetNodeIndex = targetColl.Count;
                        targetNode.Nodes.Insert(targetNodeIndex, selectedNode);
                        targetColl.Insert(targetNodeIndex, selectedControl as ADXRibbonCustomControl);

                        if (!targetControl.Root.Equals(targetControl))
                        {
                            TypeDescriptor.GetProperties(targetControl)[targetCollectionName].SetValue(targetControl, targetColl.Copy());
                            targetColl.Clear();
                            targetColl.Dispose();
                        }
                        this.listBox.SelectedNode = selectedNode;
                    }
                }
            }
        }

		/// <summary>
		/// Marks the editor dirty the first time a change touches any control in originalItems.
		/// When the changed member is Caption or Name, the selected node's text is refreshed. The
		/// new text is read from the selected node's control, not from e.Component.
		/// </summary>
		protected override void ComponentChanged(ComponentChangedEventArgs e)
		{
			if (!this.dirty)
			{
				foreach (object c in this.originalItems)
				{
					if (e.Component == c)
					{
						this.dirty = true;
						break;
					}
				}
			}
			if (e.Member != null && 
				e.Component is ADXRibbonCustomControl)
			{
                if (Utilities.CompareADXStrings(e.Member.Name, "Caption") ||
                    Utilities.CompareADXStrings(e.Member.Name, "Name"))
                {
                    if (this.listBox.SelectedNode != null)
                    {
                        ADXRibbonCustomControl c = ((ListItem)(this.listBox.SelectedNode.Tag)).Value as ADXRibbonCustomControl;
                        // These four ribbon types always show their site name and skip the caption
                        // check.
                        if (c is ADXRibbonBox || c is ADXRibbonButtonGroup || c is ADXRibbonDialogBoxLauncher || c is ADXRibbonSeparator)
                        { this.listBox.SelectedNode.Text = c.Site.Name; return; }
                        if (c.AsRibbon.Caption != String.Empty)
                        { this.listBox.SelectedNode.Text = c.AsRibbon.Caption; }
                        else
                        { this.listBox.SelectedNode.Text = c.Site.Name; }
                    }
                }
			}
		}

        /// <summary>
        /// Appends a node for control to nodes, with the same tag, image and caption-or-site-name
        /// text the tree builder uses. It returns the node so the caller can hang pseudo-nodes
        /// under it.
        /// </summary>
        private TreeNode AddInstance(TreeNodeCollection nodes, ADXRibbonCustomControl control)
        {
            ListItem tag = new ListItem(control);
            TreeNode node = new TreeNode();
            node.Tag = tag;
            node.ImageIndex = this.SetImage(control);
            node.SelectedImageIndex = node.ImageIndex;
            if (control.AsRibbon.Caption != String.Empty)
            { node.Text = control.AsRibbon.Caption; }
            else
            { node.Text = control.Site.Name; }
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Appends a pseudo-node whose tag wraps the owning control and carries propertyName as
        /// NamedCollection. The text and image are only for display; the edit handlers read the
        /// property name.
        /// </summary>
        private TreeNode AddNamedItem(TreeNodeCollection nodes, int imageIndex, ADXRibbonCustomControl control, string propertyName, string displayName)
        {
            ListItem tag = new ListItem(control);
            tag.NamedCollection = propertyName;
            TreeNode node = new TreeNode();
            node.Tag = tag;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
            node.Text = displayName;
            nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Creates a control of the given type and puts it under the selected node. The selected
        /// node's control is the owner, and its NamedCollection, or Controls for a plain node,
        /// picks the collection, which gets the child together with the owner's Ribbons. Unless the
        /// owner is the root, that collection property is then re-set by copy. A new tab gets
        /// column pseudo-nodes and a new group gets item pseudo-nodes; Items is rebuilt and
        /// UpdateEnabled rechecks limits. Errors go to DisplayError.
        /// </summary>
        private void CreateAndAddInstance(Type type)
		{
			TreeNode parentNode = null;
            TreeNode node = null;
			string namedCollection = "Controls";
			ListItem parentTag = null;

            ADXRibbonCustomControl child = null;
            ADXRibbonCustomControl parentOwner = null;
            ADXRibbonCustomControl c = null;
			try
			{
                if (this.listBox.SelectedNode != null)
				{
					parentTag = (ListItem)(this.listBox.SelectedNode.Tag);
					// For a pseudo-node, the owner's node sits one level up, so parentOwner comes
					// from two levels up. It stays null when the owner is the root node, which
					// leaves the root's collections edited in place below.
					if (!string.IsNullOrEmpty(parentTag.NamedCollection))
					{
						namedCollection = parentTag.NamedCollection;
						parentNode = this.listBox.SelectedNode.Parent;
						if (parentNode != null)
						{ parentNode = parentNode.Parent; }
						if (parentNode != null)
						{ parentOwner = ((ListItem)(parentNode.Tag)).Value as ADXRibbonCustomControl; }
					}
					else
					{
						parentNode = this.listBox.SelectedNode.Parent;
						if (parentNode != null)
						{ parentOwner = ((ListItem)(parentNode.Tag)).Value as ADXRibbonCustomControl; }
					}
					// For a pseudo-node this is still the owning control, because its tag wraps
					// the owner.
					c = parentTag.Value as ADXRibbonCustomControl;
				}
				if (c != null)
				{
					// If CreateInstance does not yield an ADXRibbonCustomControl, nothing further
					// happens.
					child = CreateInstance(type) as ADXRibbonCustomControl;
					if (child != null)
					{
						this.dirty = true;

						if (this.createdItems == null)
						{ this.createdItems = new System.Collections.ArrayList(); }
						ADXRibbonControlCollection children = null;
                        if (Utilities.CompareADXStrings(namedCollection, "Controls"))
						{
							if (c.AsRibbon.Controls != null)
							{ c.AsRibbon.Controls.Add(child, c.AsRibbon.Ribbons); }
							if (parentOwner != null)
							{ children = c.AsRibbon.Controls; }
						}
                        else if (Utilities.CompareADXStrings(namedCollection, "FirstColumn"))
						{
							if (c.AsRibbon.FirstColumn != null)
							{ c.AsRibbon.FirstColumn.Add(child, c.AsRibbon.Ribbons); }
							if (parentOwner != null)
							{ children = c.AsRibbon.FirstColumn; }
						}
                        else if (Utilities.CompareADXStrings(namedCollection, "SecondColumn"))
						{
							if (c.AsRibbon.SecondColumn != null)
							{ c.AsRibbon.SecondColumn.Add(child, c.AsRibbon.Ribbons ); }
							if (parentOwner != null)
							{ children = c.AsRibbon.SecondColumn; }
						}
                        else if (Utilities.CompareADXStrings(namedCollection, "PrimaryItem"))
						{
							if (c.AsRibbon.PrimaryItem != null)
							{ c.AsRibbon.PrimaryItem.Add(child, c.AsRibbon.Ribbons ); }
							if (parentOwner != null)
							{ children = c.AsRibbon.PrimaryItem; }
						}
                        else if (Utilities.CompareADXStrings(namedCollection, "TopItems"))
						{
							if (c.AsRibbon.TopItems != null)
							{ c.AsRibbon.TopItems.Add(child, c.AsRibbon.Ribbons); }
							if (parentOwner != null)
							{ children = c.AsRibbon.TopItems; }
						}
                        else if (Utilities.CompareADXStrings(namedCollection, "BottomItems"))
						{
							if (c.AsRibbon.BottomItems != null)
							{ c.AsRibbon.BottomItems.Add(child, c.AsRibbon.Ribbons); }
							if (parentOwner != null)
							{ children = c.AsRibbon.BottomItems; }
						}
						else if (parentOwner != null)
						{ children = c.AsRibbon.Controls; }

						if (children != null)
						{
							// The collection is copied before it is cleared and disposed; the
							// property descriptor then gets a list that still holds the new child.
							TypeDescriptor.GetProperties(c)[namedCollection].SetValue(c, children.Copy());
							children.Clear();
							children.Dispose();
						}

						try
						{
							this.listBox.BeginUpdate();
							// The node goes under the selected node, which for a pseudo-node is
							// the named collection's node.
							node = AddInstance(this.listBox.SelectedNode.Nodes, child);
							if (child is ADXBackstageTab)
							{
								// A new tab's and a new group's pseudo-nodes are added here
								// unconditionally, whereas the tree builder adds them only for
								// non-null collections.
								AddNamedItem(node.Nodes, 30, child, "FirstColumn", "First Column");
								AddNamedItem(node.Nodes, 31, child, "SecondColumn", "Second Column");
								node.Expand();
							}
							else if (child is ADXBackstageGroup)
							{
								AddNamedItem(node.Nodes, 32, child, "PrimaryItem", "Primary Item");
								AddNamedItem(node.Nodes, 33, child, "TopItems", "Top Items"); 
								AddNamedItem(node.Nodes, 34, child, "BottomItems", "Bottom Items");
								node.Expand();
							}
							// Only children whose owner is the edited root are recorded;
							// RemoveButtonClick later destroys these without asking
							// CanRemoveInstance.
							if (this.Context.Instance.Equals(c))
							{ createdItems.Add(child); }
						}
						finally
						{
							this.listBox.EndUpdate();
						}
						// node.Parent is the node that was selected before, so the selection stays
						// put and further controls can be added one after another.
						node.Parent.Expand();
						this.listBox.SelectedNode = node.Parent;
						this.listBox.Invalidate();
						object[] items = new object[this.listBox.Nodes[0].Nodes.Count];
						for (int i = 0; i < items.Length; i++)
						{ items[i] = ((ListItem)(this.listBox.Nodes[0].Nodes[i].Tag)).Value; }
						// Items mirrors only the root's direct children, read back from the tree
						// in display order.
						Items = items;
						UpdateEnabled();
					}
				}

			}
			catch (Exception e)
			{ DisplayError(e); }
		}

		/// <summary>
		/// Hands the base form the image list whose indexes SetImage returns.
		/// </summary>
		protected override ImageList GetImages()
		{
			return this.imageList1;
		}

		/// <summary>
		/// Sets e.Effect to Move only when dropping dragNode on dropNode is acceptable; otherwise
		/// e.Effect is left unchanged. The root and named pseudo-nodes never move. If the target
		/// has any collection, the drop adds into the collection named by dropNode, allowed when
		/// the target accepts the control and is the current parent or has room. If the target
		/// refuses, a drop in the current parent still moves, as a reorder. A target with no
		/// collections means inserting beside it, checked the same way.
		/// </summary>
		protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
		{
			IADXRibbonComponent c = ((ListItem)(this.dragNode.Tag)).Value as IADXRibbonComponent;
			if (!c.Root.Equals(c))
			{
				if (!string.IsNullOrEmpty(((ListItem)(this.dragNode.Tag)).NamedCollection))
				{ return; }

				IADXRibbonComponent parentControl = ((ListItem)(this.dragNode.Parent.Tag)).Value as IADXRibbonComponent;
				IADXRibbonComponent targetControl = ((ListItem)(dropNode.Tag)).Value as IADXRibbonComponent;
                string primaryCollectionName = "Controls";
				string secondaryCollectionName = "Controls";
				if (!string.IsNullOrEmpty(((ListItem)(dropNode.Tag)).NamedCollection))
				{ primaryCollectionName = ((ListItem)(dropNode.Tag)).NamedCollection; }
				IADXRibbonComponent secondTargetControl = null;
				if (dropNode.Parent != null)
				{
					secondTargetControl = ((ListItem)(dropNode.Parent.Tag)).Value as IADXRibbonComponent;
					if (!string.IsNullOrEmpty(((ListItem)(dropNode.Parent.Tag)).NamedCollection))
					{ secondaryCollectionName = ((ListItem)(dropNode.Parent.Tag)).NamedCollection; }
				}
				// Any non-null collection on the target makes it a container; only then is
				// dropping into it considered.
				if (targetControl.Controls != null ||
					targetControl.FirstColumn != null || 
					targetControl.SecondColumn != null ||
					targetControl.PrimaryItem != null ||
					targetControl.TopItems != null ||
					targetControl.BottomItems != null)
				{
					if (targetControl.IsControlAllowed(c, primaryCollectionName))
					{
						if (targetControl.Equals(parentControl))
						{
							e.Effect = DragDropEffects.Move;
							return;
						}
						else
						{
							ADXRibbonControlCollection targetChildren = NamedChildren(targetControl, primaryCollectionName);
							// Room follows the same rule as elsewhere: Restricted 0 is unlimited,
							// otherwise Count must be below it. Example: a limit of 2 with 2
							// members refuses the drop.
							if (targetChildren != null && (targetChildren.Restricted == 0 || targetChildren.Count < targetChildren.Restricted))
							{
								e.Effect = DragDropEffects.Move;
								return;
							}
						}
					}
					else if (secondTargetControl == parentControl)
					{
						e.Effect = DragDropEffects.Move;
						return;
					}
				}
				else if (secondTargetControl != null)
				{
					if (secondTargetControl.IsControlAllowed(c, secondaryCollectionName))
					{
						if (secondTargetControl.Equals(parentControl))
						{
							e.Effect = DragDropEffects.Move;
							return;
						}
						else
						{
							ADXRibbonControlCollection secondChildren = NamedChildren(secondTargetControl, secondaryCollectionName);
							if (secondChildren != null && (secondChildren.Restricted == 0 || secondChildren.Count < secondChildren.Restricted))
							{ e.Effect = DragDropEffects.Move; }
						}		
					}
				}
			}
		}

		/// <summary>
		/// Completes a drop that DragOverCondition allowed. dragNode and its control leave the old
		/// parent's collection first, and that collection is re-set by copy when its owner is not
		/// the root. They are appended to dropNode's collection when the target has collections and
		/// accepts the control; otherwise they go just before dropNode in its parent's collection.
		/// Example: dragging C onto leaf A in [A, B, C] gives [A, B], then index 0, then [C, A, B].
		/// </summary>
		protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
		{
            // Dirty is set before the move is carried out.
            this.dirty = true;
			IADXRibbonComponent c = ((ListItem)(this.dragNode.Tag)).Value as IADXRibbonComponent; 
            ADXRibbonControlCollection targetColl  = null;
            string targetCollectionName = "Controls";

			TreeNode parentNode = this.dragNode.Parent;

			IADXRibbonComponent parentControl = ((ListItem)(parentNode.Tag)).Value as IADXRibbonComponent;
            if (string.IsNullOrEmpty(((ListItem)(parentNode.Tag)).NamedCollection))
            { targetColl = parentControl.Controls; }
            else
            {
                targetCollectionName = ((ListItem)(parentNode.Tag)).NamedCollection;
                if (Utilities.CompareADXStrings(targetCollectionName, "FirstColumn"))
                { targetColl = parentControl.FirstColumn; }
                else if (Utilities.CompareADXStrings(targetCollectionName, "SecondColumn"))
                { targetColl = parentControl.SecondColumn; }
                else if (Utilities.CompareADXStrings(targetCollectionName, "PrimaryItem"))
                { targetColl = parentControl.PrimaryItem; }
                else if (Utilities.CompareADXStrings(targetCollectionName, "TopItems"))
                { targetColl = parentControl.TopItems; }
                else if (Utilities.CompareADXStrings(targetCollectionName, "BottomItems"))
                { targetColl = parentControl.BottomItems; }

            }

            parentNode.Nodes.Remove(this.dragNode);
            targetColl.Remove(c as ADXRibbonCustomControl);
            if (!parentControl.Root.Equals(parentControl))
            {
                TypeDescriptor.GetProperties(parentControl)[targetCollectionName].SetValue(parentControl, targetColl.Copy());
                targetColl.Clear();
                targetColl.Dispose();
                targetColl = parentControl.Controls;
            }

            IADXRibbonComponent target = ((ListItem)(dropNode.Tag)).Value as IADXRibbonComponent;

            if (target.Controls != null ||
                target.FirstColumn != null ||
                target.SecondColumn != null ||
                target.PrimaryItem != null ||
                target.TopItems != null ||
                target.BottomItems != null)
            {
                string propertyName = "Controls";
                ADXRibbonControlCollection children = null;
                if (string.IsNullOrEmpty(((ListItem)(dropNode.Tag)).NamedCollection))
                { children = target.Controls; }
                else 
                {
                    propertyName = ((ListItem)(dropNode.Tag)).NamedCollection;
                    if (Utilities.CompareADXStrings(propertyName, "FirstColumn"))
                    { children = target.FirstColumn; }
                    else if (Utilities.CompareADXStrings(propertyName, "SecondColumn"))
                    { children = target.SecondColumn; }
                    else if (Utilities.CompareADXStrings(propertyName, "PrimaryItem"))
                    { children = target.PrimaryItem; }
                    else if (Utilities.CompareADXStrings(propertyName, "TopItems"))
                    { children = target.TopItems; }
                    else if (Utilities.CompareADXStrings(propertyName, "BottomItems"))
                    { children = target.BottomItems; }
                }

                // IsControlAllowed is checked again against the drop node's own collection. A
                // refusal falls back to inserting the control beside the target, in the target's
                // parent.
                if (target.IsControlAllowed(c, propertyName))
                {
                    if (children != null)
                    {
                        dropNode.Nodes.Add(this.dragNode);
                        children.Add(c as ADXRibbonCustomControl);
                        if (!target.Root.Equals(target))
                        {
                            TypeDescriptor.GetProperties(target)[propertyName].SetValue(target, children.Copy());
                            children.Clear();
                            children.Dispose();
                        }
                    }
                }
                else
                {
                    TreeNode parentOftargetNode = dropNode.Parent;
                    IADXRibbonComponent secondTarget = ((ListItem)(parentOftargetNode.Tag)).Value as IADXRibbonComponent;
                    string secondaryPropertyName = "Controls";
                    ADXRibbonControlCollection secondaryChildren = null;
                    if (string.IsNullOrEmpty(((ListItem)(parentOftargetNode.Tag)).NamedCollection))
                    { secondaryChildren = secondTarget.Controls; }
                    else
                    {
                        secondaryPropertyName = ((ListItem)(parentOftargetNode.Tag)).NamedCollection;
                        if (Utilities.CompareADXStrings(secondaryPropertyName, "FirstColumn"))
                        { secondaryChildren = secondTarget.FirstColumn; }
                        else if (Utilities.CompareADXStrings(secondaryPropertyName, "SecondColumn"))
                        { secondaryChildren = secondTarget.SecondColumn; }
                        else if (Utilities.CompareADXStrings(secondaryPropertyName, "PrimaryItem"))
                        { secondaryChildren = secondTarget.PrimaryItem; }
                        else if (Utilities.CompareADXStrings(secondaryPropertyName, "TopItems"))
                        { secondaryChildren = secondTarget.TopItems; }
                        else if (Utilities.CompareADXStrings(secondaryPropertyName, "BottomItems"))
                        { secondaryChildren = secondTarget.BottomItems; }
                    }

                    if (secondaryChildren != null)
                    {
                        // The target's index is read after the dragged control has been removed,
                        // so it matches dropNode.Index in the tree. An index of -1 skips the
                        // insert.
                        int index = secondaryChildren.IndexOf(target as ADXRibbonCustomControl);
                        if (index > -1)
                        {
                            parentOftargetNode.Nodes.Insert(dropNode.Index, this.dragNode);
                            secondaryChildren.Insert(index, c as ADXRibbonCustomControl);
                            if (!secondTarget.Root.Equals(secondTarget))
                            {
                                TypeDescriptor.GetProperties(secondTarget)[secondaryPropertyName].SetValue(secondTarget, secondaryChildren.Copy());
                                secondaryChildren.Clear();
                                secondaryChildren.Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                TreeNode parentOftargetNode = dropNode.Parent;
                IADXRibbonComponent secondTarget = ((ListItem)(parentOftargetNode.Tag)).Value as IADXRibbonComponent;
                string secondaryPropertyName = "Controls";
                ADXRibbonControlCollection secondaryChildren = null;
                if (string.IsNullOrEmpty(((ListItem)(parentOftargetNode.Tag)).NamedCollection))
                { secondaryChildren = secondTarget.Controls; }
                else
                {
                    secondaryPropertyName = ((ListItem)(parentOftargetNode.Tag)).NamedCollection;
                    if (Utilities.CompareADXStrings(secondaryPropertyName, "FirstColumn"))
                    { secondaryChildren = secondTarget.FirstColumn; }
                    else if (Utilities.CompareADXStrings(secondaryPropertyName, "SecondColumn"))
                    { secondaryChildren = secondTarget.SecondColumn; }
                    else if (Utilities.CompareADXStrings(secondaryPropertyName, "PrimaryItem"))
                    { secondaryChildren = secondTarget.PrimaryItem; }
                    else if (Utilities.CompareADXStrings(secondaryPropertyName, "TopItems"))
                    { secondaryChildren = secondTarget.TopItems; }
                    else if (Utilities.CompareADXStrings(secondaryPropertyName, "BottomItems"))
                    { secondaryChildren = secondTarget.BottomItems; }
                }
                if (secondaryChildren != null)
                {
                    // Same placement as the refused case above: the dragged control goes in just
                    // before the target in the target's parent collection.
                    int index = secondaryChildren.IndexOf(target as ADXRibbonCustomControl);
                    if (index > -1)
                    {
                        parentOftargetNode.Nodes.Insert(dropNode.Index, this.dragNode);
                        secondaryChildren.Insert(index, c as ADXRibbonCustomControl);
                        if (!secondTarget.Root.Equals(secondTarget))
                        {
                            TypeDescriptor.GetProperties(secondTarget)[secondaryPropertyName].SetValue(secondTarget, secondaryChildren.Copy());
                            secondaryChildren.Clear();
                            secondaryChildren.Dispose();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Toolbar clicks handle only the delete command and the creator buttons tagged with a
		/// Type. The move buttons are hidden, and reordering goes through the base form's up and
		/// down buttons or the context menu.
		/// </summary>
		private void topToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Tag is string)
			{
				string str = (string)(e.Button.Tag);
                if (Utilities.CompareADXStrings(str, "remove"))
				{ RemoveButtonClick(e.Button, System.EventArgs.Empty); }
			}
			else if (e.Button.Tag is Type)
			{ CreateAndAddInstance((Type)(e.Button.Tag)); }
		}
	}
}
