/*
 * Edits a context-menu component's controls as a tree. The root node is the ADXCommandBar taken
 * from the editing context, its children are the controls in Items, and popups nest their own
 * controls. The toolbar, the tree's context menu, the up, down, left and right buttons and
 * drag-and-drop each change the tree and the underlying control collections together, and they set
 * the base class's dirty flag. When a COM preview object can be created, commandbarDesigner
 * mirrors adds, moves, deletes, property changes and selection by control tag; while it is null,
 * every preview call is skipped. CreateDesigner has to run before OnEditValueChanged for the
 * preview to be filled, and DestroyDesigner releases it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;

using ObroVik.MSO;
using ObroVik.Projects.Common;


namespace ObroVik.Design {
    /// <summary>
    /// Derives from the base tree-view collection form, which supplies listBox (a TreeView),
    /// propertyBrowser, the panels, the up and down buttons and shared fields used throughout, such
    /// as dirty, createdItems, originalItems and dragNode.
    /// </summary>
    internal class ADXContextMenuEditorForm : ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm {
        private ImageList imageList1;
        private ContextMenu contextMenu;
        private MenuItem buttonMenuItem;
        private MenuItem comboMenuItem;
        private MenuItem deleteMenuItem;
        private MenuItem upMenuItem;
        private MenuItem downMenuItem;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private ToolBar topToolBar;
        private ToolBarButton buttonButton;
        private ToolBarButton comboButton;
        private ToolBarButton dropdownButton;
        private ToolBarButton textButton;
        private ToolBarButton popupButton;
        private ToolBarButton controlButton;
        private ToolBarButton advancedButton;
		private ToolBarButton toolBarButton8;
        private ToolBarButton deleteButton;
		private MenuItem dropdownMenuItem;
        private MenuItem textMenuItem;
        private MenuItem popupMenuItem;
        private MenuItem controlMenuItem;
		private MenuItem advMenuItem;
		private ToolBarButton toolBarButton1;
        private ToolBarButton moveupButton;
        private ToolBarButton movedownButton;
		private System.Windows.Forms.Timer timerSize;
        private IContainer components;
        /// <summary>
        /// COM preview object created in CreateDesigner. It stays null when the ProgID is not
        /// registered or creation failed, and every preview call in this class checks it first.
        /// </summary>
        private IADXContextMenu commandbarDesigner;
		/// <summary>
		/// Holds the left panel width plus originalTableShift2, as last set by DoBarResize. It
		/// starts at 0, and RestoreSettings, CreateDesigner and DoBarResize read it to place the
		/// table panel.
		/// </summary>
		private int leftPanelWidth = 0;
        /// <summary>
        /// Event sink connected to the preview in CreateDesigner and disposed in DestroyDesigner
        /// before the preview is released.
        /// </summary>
        private DesignerEvents_SinkHelper designerEvents = null;

		#region ToolBar Style
		private ToolBarButton toolBarButton2;
		private ToolBarButton styleButton;
		private ContextMenu styleContextMenu;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem5;
		/// <summary>
		/// One-based index of the checked style menu item, from 1 to 3. Load applies item
		/// currentStyle - 1, the style button cycles it 1, 2, 3, 1, and styleMenu_Click sets it to
		/// the clicked item's Index + 1.
		/// </summary>
		private int currentStyle = 1;
        /// <summary>
        /// Docked left in the form; its SplitPosition is what OnSaveSetting returns and what
        /// OnLoadSetting sets from settings[4]. topSplitter is added to topPanel with Enabled
        /// false, so it cannot be dragged.
        /// </summary>
        private Splitter leftSplitter;
        private Splitter topSplitter;
        /// <summary>
        /// DoControlSelect clears this while it selects a tree node, so that UpdateEnabled does not
        /// send that same selection back to the preview through SelectControl.
        /// </summary>
        private bool allowSelection = true;

        /// <summary>
        /// Button style numbers sent to the preview as ctrlButtonStyle. TranslateButtonStyle picks
        /// members by meaning, so these numbers need not match ADXMsoButtonStyle; for example, icon
        /// and wrap caption is 4 and icon and caption below is 5.
        /// </summary>
        private enum InternalButtonStyle {
            baButtonAutomatic = 0,
            baButtonIcon = 1,
            baButtonCaption = 2,
            baButtonIconAndCaption = 3,
            baButtonIconAndWrapCaption = 4,
            baButtonIconAndCaptionBellow = 5,
            baButtonWrapCaption = 6,
            baButtonIconAndWrapCaptionBellow = 7,
        }
		#endregion

        /// <summary>
        /// Parameterless form constructor; it only builds the designer-generated controls.
        /// </summary>
        public ADXContextMenuEditorForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Passes the owning collection editor to the base form, then builds the same controls as
        /// the parameterless constructor.
        /// </summary>
        public ADXContextMenuEditorForm(ADXCustomTreeViewCollectionEditor editor)
            : base(editor) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns imageList1 and timerSize, because both were created with it in
            // InitializeComponent.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ADXCommandBarEditorForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.buttonMenuItem = new System.Windows.Forms.MenuItem();
			this.comboMenuItem = new System.Windows.Forms.MenuItem();
			this.dropdownMenuItem = new System.Windows.Forms.MenuItem();
			this.textMenuItem = new System.Windows.Forms.MenuItem();
			this.popupMenuItem = new System.Windows.Forms.MenuItem();
			this.controlMenuItem = new System.Windows.Forms.MenuItem();
			this.advMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.deleteMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.upMenuItem = new System.Windows.Forms.MenuItem();
			this.downMenuItem = new System.Windows.Forms.MenuItem();
			this.topToolBar = new System.Windows.Forms.ToolBar();
			this.buttonButton = new System.Windows.Forms.ToolBarButton();
			this.comboButton = new System.Windows.Forms.ToolBarButton();
			this.dropdownButton = new System.Windows.Forms.ToolBarButton();
			this.textButton = new System.Windows.Forms.ToolBarButton();
			this.popupButton = new System.Windows.Forms.ToolBarButton();
			this.controlButton = new System.Windows.Forms.ToolBarButton();
			this.advancedButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.deleteButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.moveupButton = new System.Windows.Forms.ToolBarButton();
			this.movedownButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.styleButton = new System.Windows.Forms.ToolBarButton();
			this.styleContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.timerSize = new System.Windows.Forms.Timer(this.components);
			this.leftSplitter = new System.Windows.Forms.Splitter();
			this.topSplitter = new System.Windows.Forms.Splitter();
			this.topPanel.SuspendLayout();
			this.leftPanel.SuspendLayout();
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
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.buttonMenuItem,
																						this.comboMenuItem,
																						this.dropdownMenuItem,
																						this.textMenuItem,
																						this.popupMenuItem,
																						this.controlMenuItem,
																						this.advMenuItem,
																						this.menuItem1,
																						this.deleteMenuItem,
																						this.menuItem2,
																						this.upMenuItem,
																						this.downMenuItem});
			// 
			// buttonMenuItem
			// 
			this.buttonMenuItem.Enabled = false;
			this.buttonMenuItem.Index = 0;
			this.buttonMenuItem.OwnerDraw = true;
			this.buttonMenuItem.Text = "Button";
			this.buttonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.buttonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.buttonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			// 
			// comboMenuItem
			// 
			this.comboMenuItem.Enabled = false;
			this.comboMenuItem.Index = 1;
			this.comboMenuItem.OwnerDraw = true;
			this.comboMenuItem.Text = "ComboBox";
			this.comboMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.comboMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.comboMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            this.comboMenuItem.Visible = false;
			// 
			// dropdownMenuItem
			// 
			this.dropdownMenuItem.Enabled = false;
			this.dropdownMenuItem.Index = 2;
			this.dropdownMenuItem.OwnerDraw = true;
			this.dropdownMenuItem.Text = "DropDown";
			this.dropdownMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.dropdownMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.dropdownMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			this.dropdownMenuItem.Visible = false;
			// 
			// textMenuItem
			// 
			this.textMenuItem.Enabled = false;
			this.textMenuItem.Index = 3;
			this.textMenuItem.OwnerDraw = true;
			this.textMenuItem.Text = "Edit";
			this.textMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.textMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.textMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			this.textMenuItem.Visible = false;
			// 
			// popupMenuItem
			// 
			this.popupMenuItem.Enabled = false;
			this.popupMenuItem.Index = 4;
			this.popupMenuItem.OwnerDraw = true;
			this.popupMenuItem.Text = "Popup Menu";
			this.popupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.popupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.popupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			// 
			// controlMenuItem
			// 
			this.controlMenuItem.Enabled = false;
			this.controlMenuItem.Index = 5;
			this.controlMenuItem.OwnerDraw = true;
			this.controlMenuItem.Text = "Office Control";
			this.controlMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.controlMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.controlMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			// 
			// advMenuItem
			// 
			this.advMenuItem.Enabled = false;
			this.advMenuItem.Index = 6;
			this.advMenuItem.OwnerDraw = true;
			this.advMenuItem.Text = "Advanced Control";
			this.advMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.advMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.advMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			this.advMenuItem.Visible = false;
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 7;
			this.menuItem1.Text = "-";
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Enabled = false;
			this.deleteMenuItem.Index = 8;
			this.deleteMenuItem.OwnerDraw = true;
			this.deleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.deleteMenuItem.Text = "Delete";
			this.deleteMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.deleteMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.deleteMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 9;
			this.menuItem2.Text = "-";
			// 
			// upMenuItem
			// 
			this.upMenuItem.Enabled = false;
			this.upMenuItem.Index = 10;
			this.upMenuItem.OwnerDraw = true;
			this.upMenuItem.Text = "Move Up";
			this.upMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
			this.upMenuItem.Click += new System.EventHandler(this.menuItem_Click);
			this.upMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
			// 
			// downMenuItem
			// 
			this.downMenuItem.Enabled = false;
			this.downMenuItem.Index = 11;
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
																						  this.buttonButton,
																						  this.comboButton,
																						  this.dropdownButton,
																						  this.textButton,
																						  this.popupButton,
																						  this.controlButton,
																						  this.advancedButton,
																						  this.toolBarButton8,
																						  this.deleteButton,
																						  this.toolBarButton1,
																						  this.moveupButton,
																						  this.movedownButton,
																						  this.toolBarButton2,
																						  this.styleButton});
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
			// buttonButton
			// 
			this.buttonButton.ImageIndex = 0;
			this.buttonButton.ToolTipText = "ADXCommandBarButton";
			// 
			// comboButton
			// 
			this.comboButton.ImageIndex = 1;
			this.comboButton.ToolTipText = "ADXCommandBarComboBox";
            this.comboButton.Visible = false;
			// 
			// dropdownButton
			// 
			this.dropdownButton.ImageIndex = 2;
			this.dropdownButton.ToolTipText = "ADXCommandBarDropDownList";
            this.dropdownButton.Visible = false;
			// 
			// textButton
			// 
			this.textButton.ImageIndex = 3;
			this.textButton.ToolTipText = "ADXCommandBarEdit";
            this.textButton.Visible = false;
			// 
			// popupButton
			// 
			this.popupButton.ImageIndex = 4;
			this.popupButton.ToolTipText = "ADXCommandBarPopup";
			// 
			// controlButton
			// 
			this.controlButton.ImageIndex = 5;
			this.controlButton.ToolTipText = "ADXCommandBarControl";
			// 
			// advancedButton
			// 
			this.advancedButton.ImageIndex = 6;
			this.advancedButton.ToolTipText = "ADXCommandBarAdvancedControl";
            this.advancedButton.Visible = false;
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// deleteButton
			// 
			this.deleteButton.ImageIndex = 7;
			this.deleteButton.ToolTipText = "Delete";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Visible = false;
			// 
			// moveupButton
			// 
			this.moveupButton.ImageIndex = 8;
			this.moveupButton.ToolTipText = "Move Up";
            this.moveupButton.Visible = false;
			// 
			// movedownButton
			// 
			this.movedownButton.ImageIndex = 9;
			this.movedownButton.ToolTipText = "Move Down";
            this.movedownButton.Visible = false;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// styleButton
			// 
			this.styleButton.DropDownMenu = this.styleContextMenu;
			this.styleButton.ImageIndex = 11;
			this.styleButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.styleButton.ToolTipText = "Style";
			// 
			// styleContextMenu
			// 
			this.styleContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItem3,
																							 this.menuItem4,
																							 this.menuItem5});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Office 2003";
			this.menuItem3.Click += new System.EventHandler(this.styleMenu_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Office XP";
			this.menuItem4.Click += new System.EventHandler(this.styleMenu_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "Office 2000";
			this.menuItem5.Click += new System.EventHandler(this.styleMenu_Click);
			// 
			// timerSize
			// 
			this.timerSize.Interval = 300;
			this.timerSize.Tick += new System.EventHandler(this.timerSize_Tick);
			// 
			// leftSplitter
			// 
			this.leftSplitter.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.leftSplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSplitter.Location = new System.Drawing.Point(200, 0);
			this.leftSplitter.Name = "leftSplitter";
			this.leftSplitter.Size = new System.Drawing.Size(2, 100);
			this.leftSplitter.TabIndex = 1;
			this.leftSplitter.TabStop = false;
			this.Controls.Add(this.leftSplitter);
			this.leftSplitter.BringToFront();
			// 
			// topSplitter
			// 
			this.topSplitter.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.topSplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.topSplitter.Location = new System.Drawing.Point(0, 0);
			this.topSplitter.Name = "topSplitter";
			this.topSplitter.Size = new System.Drawing.Size(2, 100);
			this.topSplitter.TabIndex = 1;
			this.topSplitter.TabStop = false;
			this.topSplitter.Enabled = false;
            this.topPanel.Controls.Add(this.topSplitter);
            this.topToolBar.BringToFront();
			// 
			// ADXCommandBarEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "ADXCommandBarEditorForm";
			this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
			this.leftPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Puts the layout back after the base restores settings. The left panel gets the width
        /// remembered by DoBarResize. The table panel's top moves to topPanel.Height +
        /// originalTableShift, and its height grows by the distance moved, so its bottom edge stays
        /// where it was. For example, Top 60, a toolbar height of 28 and a shift of 4 give y = 28,
        /// a new Top of 32 and 28 more pixels of height. RestoreSize runs last.
        /// </summary>
        protected override void RestoreSettings() {
            leftPanel.Width = leftPanelWidth;
            int y = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
            overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
            overArchingTableLayoutPanel.Height += y;
            RestoreSize();
        }

        /// <summary>
        /// Only width is used; height is ignored. MinExtra keeps at least a third of the client
        /// width for the area right of the splitter. x is how much the left side shrank: an old
        /// leftPanelWidth of 200, width 250 and originalTableShift2 of 4 give a new leftPanelWidth
        /// of 254 and x = -54. The table therefore narrows by 54 and its left edge moves to 254.
        /// The vertical shift works as in RestoreSettings.
        /// </summary>
        internal override void DoBarResize(int width, int height) {
            leftSplitter.MinExtra = ClientSize.Width / 3;
            int x = leftPanelWidth - (width + originalTableShift2);
            leftPanelWidth = width + originalTableShift2;
            int y = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
            overArchingTableLayoutPanel.Height += y;
            overArchingTableLayoutPanel.Width += x;
            overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
            overArchingTableLayoutPanel.Left = leftPanelWidth;
        }

		/// <summary>
		/// Keeps the splitter out of the right third of the form while the preview panel is shown.
		/// With a client width of 900 the limit is 900 - 300 = 600, so a SplitPosition of 600 or
		/// more is pulled back to 590. The null checks also cover resizes that arrive before those
		/// fields are set.
		/// </summary>
		protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            if (leftSplitter != null && leftPanel != null && commandbarDesigner != null) {
                if (leftPanel.Visible) {
                    if (leftSplitter.SplitPosition >= this.ClientSize.Width - ((this.ClientSize.Width / 3))) {
                        leftSplitter.SplitPosition = this.ClientSize.Width - ((this.ClientSize.Width / 3)) - 10;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the strings the base loaded. Five or more entries carry a splitter position in
        /// settings[4]; Convert.ToInt32 parses it and throws if it is not a number. With two or
        /// four entries there is no splitter value, and the array is rewritten in place:
        /// settings[0] becomes the form width plus the left panel width, and settings[1] becomes
        /// the form height. Three entries change nothing. The method always returns true.
        /// </summary>
        protected override bool OnLoadSetting(string[] settings) {
            if (settings.Length >= 5) {
                if (leftSplitter != null)
                    leftSplitter.SplitPosition = Convert.ToInt32(settings[4].Trim());
            } else if (settings.Length == 2 || settings.Length == 4) {
                settings[0] = (this.Size.Width + leftPanel.Width).ToString();
                settings[1] = (this.Size.Height).ToString();
            }
            return true;
        }

        /// <summary>
        /// Returns only the splitter position as a decimal string; leftSplitter must already exist.
        /// </summary>
        protected override string OnSaveSetting() {
            return leftSplitter.SplitPosition.ToString();
        }

        /// <summary>
        /// Finds the tree node whose bar tag or control tag matches controlID, comparing with
        /// Utilities.CompareADXStrings. It scans each level completely before descending, so a
        /// match near the top beats a deeper match in an earlier branch. Every node's Tag must be a
        /// ListItem whose Value is an ADXCommandBar or an ADXCommandBarControl; anything else makes
        /// the casts yield null and the lookup throw. Returns null when nothing matches, including
        /// for an empty collection.
        /// </summary>
        protected TreeNode FindNode(string controlID, TreeNodeCollection collection) {
            TreeNode result = null;

            for (int i = 0; i < collection.Count; i++) {
                if (collection[i] != null) {
                    string tag = String.Empty;
                    object elem = (collection[i].Tag as ListItem).Value;
                    // Only the root is an ADXCommandBar; every other node carries a control, so
                    // the else branch reads ControlTag.
                    if (elem is ADXCommandBar) {
                        tag = (elem as ADXCommandBar).CommandBarTag;
                    } else {
                        tag = (elem as ADXCommandBarControl).ControlTag;
                    }
                    if (Utilities.CompareADXStrings(controlID, tag)) {
                        result = collection[i];
                        break;
                    }
                }
            }
            // The recursive pass runs only when this level had no match, and it stops at the first
            // subtree that yields one.
            if (result == null)
                for (int i = 0; i < collection.Count; i++) {
                    if (collection[i] != null && collection[i].Nodes != null && collection[i].Nodes.Count > 0) {
                        result = FindNode(controlID, collection[i].Nodes);
                        if (result != null)
                            break;
                    }
                }
            return result;
        }

        /// <summary>
        /// Selects and reveals the node for a control tag. allowSelection is cleared first so the
        /// selection does not go back to the preview through UpdateEnabled, and the finally
        /// restores it even if selecting throws. An unknown tag leaves the selection unchanged.
        /// </summary>
        internal override void DoControlSelect(string controlID) {
            allowSelection = false;
            try {
                TreeNode node = FindNode(controlID, this.listBox.Nodes);
                if (node != null) {
                    listBox.SelectedNode = node;
                    if (node.Parent != null)
                        node.Parent.Expand();
                    UpdateEnabled();
                }
            } finally {
                allowSelection = true;
            }
        }

        /// <summary>
        /// Creates the preview only once; later calls do nothing while commandbarDesigner is set.
        /// GetTypeFromProgID with false returns null instead of throwing when the ProgID is not
        /// registered, and in that case no panel is touched. On success the preview is built inside
        /// leftPanel's window, its events are connected, the left panel is set to 200 pixels, and
        /// the table panel is shifted and narrowed. Any exception is shown to the user, both panels
        /// are hidden and a partly created COM object is released, so the form goes on without a
        /// preview.
        /// </summary>
        internal override void CreateDesigner() {
            if (commandbarDesigner == null) {
                try {
                    Type objType = Type.GetTypeFromProgID("AdxNETDesign.AdxContextMenu", false);
                    if (objType != null) {
                        commandbarDesigner = Activator.CreateInstance(objType) as IADXContextMenu;
                        // Reading Handle creates the panel's native window if it does not exist
                        // yet; the preview is built inside that window.
                        commandbarDesigner.CreateMenu((int)leftPanel.Handle);
                        designerEvents = new DesignerEvents_SinkHelper(this);
                        designerEvents.ConnectTo(commandbarDesigner);
                        this.leftPanel.Width = 200;
                        // Same vertical shift as RestoreSettings: the table's top moves to just
                        // below topPanel, and its height grows by the same amount.
                        int y = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
                        overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
                        overArchingTableLayoutPanel.Height += y;
                        overArchingTableLayoutPanel.Width = originalTableWidth - leftPanelWidth;
                        topPanel.Visible = true;
                        leftPanel.Visible = true;
                    }
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    topPanel.Visible = false;
                    leftPanel.Visible = false;
                    if (commandbarDesigner != null) {
                        Marshal.ReleaseComObject(commandbarDesigner);
                        commandbarDesigner = null;
                    }
                }
            }
        }

        /// <summary>
        /// Tears the preview down in a fixed order. The event sink is disconnected first, then the
        /// menu is destroyed, then the COM object is released and the field cleared. Clearing the
        /// field turns every later preview call into a no-op and lets CreateDesigner build a new
        /// preview.
        /// </summary>
        internal override void DestroyDesigner() {
            if (commandbarDesigner != null) {
                this.designerEvents.Dispose();
                commandbarDesigner.DestroyMenu();
                Marshal.ReleaseComObject(commandbarDesigner);
                commandbarDesigner = null;
            }
        }

        /// <summary>
        /// Constant identifier returned to the base class; it does not depend on the edited value.
        /// </summary>
        internal override string DesignerID() {
            return "ContextMenuControlsDesigner";
        }

        /// <summary>
        /// Mirrors one popup's controls into the tree under parent, recursing into nested popups.
        /// Each control gets a node tagged with a ListItem, an image from SetImage and its caption
        /// or else its site name. It is also recorded in originalItems, so ComponentChanged can
        /// tell it was loaded at open. In the preview, each control is added under its popup's
        /// ControlTag before its own children, so a parent always exists when a child arrives. For
        /// popup P holding B and popup Q, where Q holds C, the calls go B under P, Q under P, then
        /// C under Q.
        /// </summary>
        private void ProcessSubNodes(TreeNode parent, ADXCommandBarPopupControlCollection controls) {
            for (int i = 0; i < controls.Count; i++) {
                ADXCommandBarControl control = controls[i];
                TreeNode node = new TreeNode();
                ListItem item = new ListItem(control);
                node.Tag = item;
                node.ImageIndex = SetImage(control);
                node.SelectedImageIndex = node.ImageIndex;
                if (control.Caption != String.Empty) {
                    node.Text = control.Caption;
                } else {
                    // An empty caption falls back to the component's site name, so the control
                    // must be sited.
                    node.Text = control.Site.Name;
                }
                parent.Nodes.Add(node);
                originalItems.Add(control);
                if (commandbarDesigner != null) {
                    // The parent tag comes from the control's owning collection, which here is the
                    // popup being walked.
                    commandbarDesigner.Items.AddControl(GetControlType(control), (control.Collection.Owner as ADXCommandBarPopup).ControlTag, control.ControlTag, control.Caption);
                    SynchronizeProps(control);
                }
                if (control is ADXCommandBarPopup) {
                    ProcessSubNodes(node, (control as ADXCommandBarPopup).Controls);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree, originalItems and the preview from the edited value, discarding what
        /// was there before. The root node is Context.Instance as an ADXCommandBar, its children
        /// are this.Items, and ProcessSubNodes fills in popups. Tree and preview updates are
        /// batched between BeginUpdate and EndUpdate, and the finally ends both batches even if
        /// building fails partway. A null EditValue leaves an empty tree; the item height is
        /// adjusted in either case.
        /// </summary>
        protected override void OnEditValueChanged() {
            collectionUpdated = false;
            // originalItems is created on first use and emptied on every call, so it only holds
            // the controls loaded for the current value.
            if (originalItems == null)
                originalItems = new ArrayList();
            originalItems.Clear();
            listBox.Nodes.Clear();
            if (EditValue != null) {
                TreeNode rootNode = null;
                try {
                    listBox.BeginUpdate();
                    if (commandbarDesigner != null)
                        commandbarDesigner.Items.BeginUpdate(String.Empty);
                    this.Text = "ADXContextMenu Controls Collection";
                    propertyBrowser.Site = new PropertyGridSite(Context, propertyBrowser);
                    rootNode = new TreeNode();
                    // Context.Instance must be an ADXCommandBar; otherwise bar is null, the next
                    // property access throws, and the finally still closes both update batches.
                    ADXCommandBar bar = Context.Instance as ADXCommandBar;
                    ListItem rootItem = new ListItem(bar);
                    rootNode.Tag = rootItem;
                    rootNode.ImageIndex = SetImage(bar);
                    rootNode.SelectedImageIndex = rootNode.ImageIndex;
                    if (bar.CommandBarName != String.Empty)
                        rootNode.Text = bar.CommandBarName;
                    else
                        rootNode.Text = bar.Site.Name;
                    listBox.Nodes.Add(rootNode);
                    if (commandbarDesigner != null)
                        commandbarDesigner.Items.AddControl(ADXControlType.ctrlContextMenu, String.Empty, bar.CommandBarTag, String.Empty);
                    // this.Items holds only the top-level controls; deeper ones are reached
                    // through each popup's Controls.
                    foreach (object child in this.Items) {
                        ADXCommandBarControl control = child as ADXCommandBarControl;
                        TreeNode node = new TreeNode();
                        ListItem item = new ListItem(control);
                        node.Tag = item;
                        node.ImageIndex = SetImage(control);
                        node.SelectedImageIndex = node.ImageIndex;
                        if (control.Caption != String.Empty)
                            node.Text = control.Caption;
                        else
                            node.Text = control.Site.Name;
                        rootNode.Nodes.Add(node);
                        originalItems.Add(control);
                        if (commandbarDesigner != null) {
                            commandbarDesigner.Items.AddControl(GetControlType(control), bar.CommandBarTag, control.ControlTag, control.Caption);
                            SynchronizeProps(control);
                        }
                        if (control is ADXCommandBarPopup) {
                            ProcessSubNodes(node, (control as ADXCommandBarPopup).Controls);
                        }
                    }
                } finally {
                    listBox.EndUpdate();
                    if (commandbarDesigner != null)
                        commandbarDesigner.Items.EndUpdate(String.Empty);
                }
                listBox.SelectedNode = rootNode;
                listBox.ExpandAll();
                // Runs after the batches end, so the buttons reflect the selected root. With
                // allowSelection true, it also selects the bar in the preview.
                UpdateEnabled();
            }
            AdjustListBoxItemHeight();
        }
        /// <summary>
        /// Maps a control to the preview's control kind by runtime type, checking the specific
        /// classes first. Advanced controls and any other non-null control both map to ctrlControl,
        /// and null maps to ctrlNone.
        /// </summary>
        private ADXControlType GetControlType(ADXCommandBarControl control) {
            if (control is ADXCommandBarButton) {
                return ADXControlType.ctrlButton;
            } else if (control is ADXCommandBarComboBox) {
                return ADXControlType.ctrlComboBox;
            } else if (control is ADXCommandBarEdit) {
                return ADXControlType.ctrlEdit;
            } else if (control is ADXCommandBarDropDownList) {
                return ADXControlType.ctrlDropDown;
            } else if (control is ADXCommandBarPopup) {
                return ADXControlType.ctrlPopup;
            } else if (control is ADXCommandBarAdvancedControl) {
                return ADXControlType.ctrlControl;
            } else if (control != null) {
                return ADXControlType.ctrlControl;
            }
            return ADXControlType.ctrlNone;
        }
        /// <summary>
        /// Forwards one changed property to the preview, choosing the branch by comparing propName
        /// with Utilities.CompareADXStrings. Names with no branch are ignored, though they still
        /// open and close an update batch for the control's tag. Most branches pass newValue
        /// unchanged; Style is translated for buttons, Items is sent as the list's ToString text,
        /// and ListIndex is unboxed to int. Any exception, whether from the preview or from a cast,
        /// is shown in a message box and not rethrown. Does nothing while there is no preview.
        /// </summary>
        private void UpdateProps(ADXCommandBarControl control, string propName, object oldValue, object newValue) {
            try {
                if (commandbarDesigner != null) {
                    try {
                        // The finally pairs this BeginUpdate with EndUpdate on the same tag, even
                        // when a branch throws.
                        commandbarDesigner.Items.BeginUpdate(control.ControlTag);
                        if (Utilities.CompareADXStrings(propName, "BeginGroup")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlBeginGroup, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Caption")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlCaption, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Enabled")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlEnabled, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Height")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlHeight, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Width")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlWidth, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "TooltipText")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlTooltipText, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Visible")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlVisible, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Style")) {
                            if (control is ADXCommandBarButton) {
                                // A button's style is an ADXMsoButtonStyle, which is translated
                                // into the preview's numbering; other controls' Style values go
                                // through unchanged.
                                commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, TranslateButtonStyle((ADXMsoButtonStyle)newValue));
                            } else {
                                commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, newValue);
                            }
                        } else if (Utilities.CompareADXStrings(propName, "State")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonState, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Image") | Utilities.CompareADXStrings(propName, "ImageTransparentColor")) {
                            IPicture pic = null;
                            try {
                                // An index of -1 or below means no image: pic stays null, and
                                // UpdatePicture clears the preview's picture.
                                if (control.AsButton.Image > -1) {
                                    // Get the image from the image list
                                    ImageList imgList = null;
                                    // A button without its own ImageList falls back to the root
                                    // component's Images property, found through the designer
                                    // host. If the host, the property or the list is missing,
                                    // imgList stays null and the picture is cleared.
                                    if (control.AsButton.ImageList == null) {
                                        IDesignerHost host = (IDesignerHost)Context.GetService(typeof(IDesignerHost));
                                        if (host != null) {
                                            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(host.RootComponent);
                                            PropertyDescriptor prop = props.Find("Images", false);
                                            if (prop != null) {
                                                imgList = prop.GetValue(host.RootComponent) as ImageList;
                                            }
                                        }
                                    } else {
                                        imgList = control.AsButton.ImageList;
                                    }
                                    if (imgList != null) {
                                        // Only indexes from 0 to Count - 1 are used; with 5
                                        // images, index 5 sends no picture.
                                        if ((imgList.Images.Count > 0) && (control.AsButton.Image < imgList.Images.Count)) {
                                            Bitmap bmp = null;
                                            try {
                                                // Clones the image so MakeTransparent does not
                                                // change the bitmap held by the image list; the
                                                // clone is disposed once it has been converted.
                                                bmp = imgList.Images[control.AsButton.Image].Clone() as Bitmap;
                                                if (bmp != null) {
                                                    // Color.Transparent as the transparent color leaves
                                                    // the bitmap's pixels alone; any other color is made
                                                    // see-through before conversion.
                                                    if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent))) {
                                                        bmp.MakeTransparent(control.AsButton.ImageTransparentColor);
                                                    }
                                                    pic = PictureConverter.ImageToIPicture(bmp);
                                                }
                                            } finally {
                                                if (bmp != null)
                                                    bmp.Dispose();
                                            }
                                        }
                                    }
                                }
                                // Sent even when pic is null, which clears the preview image. The
                                // finally releases the COM picture after the preview has received
                                // it.
                                commandbarDesigner.Items.UpdatePicture(control.ControlTag, ADXControlPropertyType.ctrlButtonImage, pic);
                            } finally {
                                if (pic != null)
                                    Marshal.ReleaseComObject(pic);
                            }
                        } else if (Utilities.CompareADXStrings(propName, "ImageList")) {
                            IPicture pic = null;
                            try {
                                // A null new list clears the preview picture. Otherwise the
                                // button's current ImageList is read, and an index that no longer
                                // fits it resets the button's Image to -1.
                                if (newValue != null && control.AsButton.Image > -1) {
                                    ImageList imgList = control.AsButton.ImageList;
                                    if ((imgList.Images.Count > 0) && (control.AsButton.Image < imgList.Images.Count)) {
                                        Bitmap bmp = null;
                                        try {
                                            bmp = imgList.Images[control.AsButton.Image].Clone() as Bitmap;
                                            if (bmp != null) {
                                                if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent))) {
                                                    bmp.MakeTransparent(control.AsButton.ImageTransparentColor);
                                                }
                                                pic = PictureConverter.ImageToIPicture(bmp);
                                            }
                                        } finally {
                                            if (bmp != null)
                                                bmp.Dispose();
                                        }
                                    } else {
                                        // This writes to the component itself, not just the
                                        // preview, so the out-of-range index is dropped from the
                                        // control.
                                        control.AsButton.Image = -1;
                                    }
                                }
                                commandbarDesigner.Items.UpdatePicture(control.ControlTag, ADXControlPropertyType.ctrlButtonImage, pic);
                            } finally {
                                if (pic != null)
                                    Marshal.ReleaseComObject(pic);
                            }
                        } else if (Utilities.CompareADXStrings(propName, "Text")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlText, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "SelectedItemIndex")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListIndex, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "Items")) {
                            if (control is ADXCommandBarComboBox) {
                                // List items reach the preview as the collection's ToString text;
                                // other control kinds ignore an Items change.
                                commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListItems, control.AsComboBox.Items.ToString());
                            } else if (control is ADXCommandBarDropDownList) {
                                commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListItems, control.AsDropDownList.Items.ToString());
                            }
                        } else if (Utilities.CompareADXStrings(propName, "ListIndex")) {
                            // The unbox throws if newValue is not a boxed int, and the outer catch
                            // reports it.
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListIndex, (int)newValue);
                        } else if (Utilities.CompareADXStrings(propName, "DropDownLines")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownLines, newValue);
                        } else if (Utilities.CompareADXStrings(propName, "DropDownWidth")) {
                            commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownWidth, newValue);
                        }
                    } finally {
                        commandbarDesigner.Items.EndUpdate(control.ControlTag);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Maps each ADXMsoButtonStyle to the InternalButtonStyle of the same meaning. Some numbers
        /// differ; for example, caption below maps to 5 and wrap caption maps to 4. Values not
        /// listed fall back to automatic (0).
        /// </summary>
        private ADXContextMenuEditorForm.InternalButtonStyle TranslateButtonStyle(ADXMsoButtonStyle style) {
            switch (style) {
                case ADXMsoButtonStyle.msoButtonAutomatic:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonAutomatic;
                case ADXMsoButtonStyle.msoButtonIcon:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonIcon;
                case ADXMsoButtonStyle.msoButtonCaption:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonCaption;
                case ADXMsoButtonStyle.msoButtonIconAndCaption:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonIconAndCaption;
                case ADXMsoButtonStyle.msoButtonIconAndCaptionBelow:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonIconAndCaptionBellow;
                case ADXMsoButtonStyle.msoButtonIconAndWrapCaption:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonIconAndWrapCaption;
                case ADXMsoButtonStyle.msoButtonIconAndWrapCaptionBelow:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonIconAndWrapCaptionBellow;
                case ADXMsoButtonStyle.msoButtonWrapCaption:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonWrapCaption;
                default:
                    return ADXContextMenuEditorForm.InternalButtonStyle.baButtonAutomatic;
            }
        }
        /// <summary>
        /// Pushes a full snapshot of a control's properties to the preview right after it is added;
        /// OnEditValueChanged, ProcessSubNodes and AddInstance call it. Common properties go first,
        /// with Height skipped for combo boxes. Buttons then send their state, translated style and
        /// a picture built the same way as in UpdateProps. Combo boxes and drop-down lists send
        /// items text, text, list index, drop-down lines, width and style, and edit boxes send
        /// style and text. Errors are shown and not rethrown, so a failed sync does not stop the
        /// caller's loop.
        /// </summary>
        private void SynchronizeProps(ADXCommandBarControl control) {
            try {
                if (this.commandbarDesigner != null) {
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlBeginGroup, control.BeginGroup);
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlCaption, control.Caption);
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlEnabled, control.Enabled);
                    if (!(control is ADXCommandBarComboBox))
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlHeight, control.Height);
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlTooltipText, control.TooltipText);
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlVisible, control.Visible);
                    commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlWidth, control.Width);
                    if (control is ADXCommandBarButton) {
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonState, control.AsButton.State);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, TranslateButtonStyle(control.AsButton.Style));
                        IPicture pic = null;
                        try {
                            if (control.AsButton.Image > -1) {
                                // Get the image from the image list
                                ImageList imgList = null;
                                if (control.AsButton.ImageList == null) {
                                    IDesignerHost host = (IDesignerHost)Context.GetService(typeof(IDesignerHost));
                                    if (host != null) {
                                        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(host.RootComponent);
                                        PropertyDescriptor prop = props.Find("Images", false);
                                        if (prop != null) {
                                            imgList = prop.GetValue(host.RootComponent) as ImageList;
                                        }
                                    }
                                } else {
                                    imgList = control.AsButton.ImageList;
                                }
                                // Together these checks keep the index inside the list; a missing
                                // list, or index 5 in a five-image list, sends a null picture,
                                // which clears it.
                                if ((imgList != null) && (imgList.Images.Count > 0) && (control.AsButton.Image < imgList.Images.Count)) {
                                    Bitmap bmp = null;
                                    try {
                                        bmp = imgList.Images[control.AsButton.Image].Clone() as Bitmap;
                                        if (bmp != null) {
                                            if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent))) {
                                                bmp.MakeTransparent(control.AsButton.ImageTransparentColor);
                                            }
                                            pic = PictureConverter.ImageToIPicture(bmp);
                                        }
                                    } finally {
                                        if (bmp != null)
                                            bmp.Dispose();
                                    }
                                }
                            }
                            commandbarDesigner.Items.UpdatePicture(control.ControlTag, ADXControlPropertyType.ctrlButtonImage, pic);
                        } finally {
                            if (pic != null)
                                Marshal.ReleaseComObject(pic);
                        }
                    }
                    if (control is ADXCommandBarComboBox) {
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListItems, control.AsComboBox.Items.ToString());
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlText, control.AsComboBox.Text);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListIndex, control.AsComboBox.ListIndex);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownLines, control.AsComboBox.DropDownLines);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownWidth, control.AsComboBox.DropDownWidth);
                        // The combo box style is sent raw, not through TranslateButtonStyle, which
                        // only takes button styles.
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, (control.AsComboBox as ADXCustomCommandBarComboBox).Style);
                    } else if (control is ADXCommandBarDropDownList) {
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListItems, control.AsDropDownList.Items.ToString());
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlText, control.AsDropDownList.Text);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlListIndex, control.AsDropDownList.ListIndex);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownLines, control.AsDropDownList.DropDownLines);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlDropDownWidth, control.AsDropDownList.DropDownWidth);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, (control.AsDropDownList as ADXCustomCommandBarComboBox).Style);
                    } else if (control is ADXCommandBarEdit) {
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlButtonStyle, (control.AsEdit as ADXCustomCommandBarComboBox).Style);
                        commandbarDesigner.Items.UpdateProp(control.ControlTag, ADXControlPropertyType.ctrlText, control.AsEdit.Text);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the imageList1 index for a node, matching the ImageIndex of the toolbar button
        /// that adds that kind. The values are: button 0, combo box 1, drop-down list 2, edit 3,
        /// popup 4, plain control 5, advanced control 6 and root bar 10. The general
        /// ADXCommandBarControl test comes after the specific kinds, so those are matched first.
        /// Anything else gets -1, meaning no image.
        /// </summary>
        private int SetImage(object component) {
            if (component is ADXCommandBar) {
                return 10;
            } else if (component is ADXCommandBarButton) {
                return 0;
            } else if (component is ADXCommandBarComboBox) {
                return 1;
            } else if (component is ADXCommandBarDropDownList) {
                return 2;
            } else if (component is ADXCommandBarEdit) {
                return 3;
            } else if (component is ADXCommandBarPopup) {
                return 4;
            } else if (component is ADXCommandBarAdvancedControl) {
                return 6;
            } else if (component is ADXCommandBarControl) {
                return 5;
            }
            return -1;
        }
        /// <summary>
        /// Ties removal to the delete button's state, which UpdateEnabled sets from the selected
        /// node.
        /// </summary>
        protected override bool IsRemoveItemAllowed() {
            return deleteButton.Enabled;
        }
        /// <summary>
        /// Recomputes enabled states from scratch on every call. Every toolbar button, every
        /// context-menu item and the base up and down buttons are first disabled, then re-enabled
        /// according to the selection. The root bar allows every add command, including advanced
        /// controls. A popup allows every add except advanced controls, plus delete on the toolbar.
        /// Any other control allows only delete. Up and down depend on sibling nodes, and
        /// everything also requires CollectionEditable.
        /// </summary>
        protected override void UpdateEnabled() {
            bool enabled = (listBox.SelectedNode != null) && CollectionEditable;
            propertyBrowser.Enabled = enabled;
            for (int i = 0; i < topToolBar.Buttons.Count; i++) {
                topToolBar.Buttons[i].Enabled = false;
            }
            // The blanket disable above also switches off the style button, so it is turned back
            // on here; style never depends on the selection.
            styleButton.Enabled = true;
            for (int i = 0; i < this.contextMenu.MenuItems.Count; i++) {
                contextMenu.MenuItems[i].Enabled = false;
            }
            upButton.Enabled = false;
            downButton.Enabled = false;
            if (enabled) {
                // Up and down are enabled on the base buttons and the menu items; the hidden
                // toolbar arrows stay disabled.
                if (listBox.SelectedNode.PrevNode != null) {
                    upButton.Enabled = true;
                    upMenuItem.Enabled = true;
                }
                if (listBox.SelectedNode.NextNode != null) {
                    downButton.Enabled = true;
                    downMenuItem.Enabled = true;
                }
                if (listBox.SelectedNode.Parent != null) {
                    ListItem parentItem = (listBox.SelectedNode.Parent.Tag as ListItem);
                    object parentOwner = parentItem.Value;
                }
                ListItem item = listBox.SelectedNode.Tag as ListItem;
                object owner = item.Value;
                // The hidden kinds (combo box, drop-down list, edit and advanced) are enabled too,
                // but being invisible they cannot be clicked.
                if (owner is ADXCommandBar) {
                    buttonButton.Enabled = CollectionEditable;
                    comboButton.Enabled = CollectionEditable;
                    dropdownButton.Enabled = CollectionEditable;
                    textButton.Enabled = CollectionEditable;
                    popupButton.Enabled = CollectionEditable;
                    controlButton.Enabled = CollectionEditable;
                    advancedButton.Enabled = CollectionEditable;
                    buttonMenuItem.Enabled = CollectionEditable;
                    comboMenuItem.Enabled = CollectionEditable;
                    dropdownMenuItem.Enabled = CollectionEditable;
                    textMenuItem.Enabled = CollectionEditable;
                    popupMenuItem.Enabled = CollectionEditable;
                    controlMenuItem.Enabled = CollectionEditable;
                    advMenuItem.Enabled = CollectionEditable;
                    // Each branch selects in the preview by the tag given when the item was added:
                    // CommandBarTag for the root and ControlTag for everything else.
                    if (allowSelection && (commandbarDesigner != null)) {
                        commandbarDesigner.Items.SelectControl((owner as ADXCommandBar).CommandBarTag);
                    }
                } else if (owner is ADXCommandBarPopup) {
                    buttonButton.Enabled = CollectionEditable;
                    comboButton.Enabled = CollectionEditable;
                    dropdownButton.Enabled = CollectionEditable;
                    textButton.Enabled = CollectionEditable;
                    popupButton.Enabled = CollectionEditable;
                    controlButton.Enabled = CollectionEditable;
                    deleteButton.Enabled = CollectionEditable;
                    buttonMenuItem.Enabled = CollectionEditable;
                    comboMenuItem.Enabled = CollectionEditable;
                    dropdownMenuItem.Enabled = CollectionEditable;
                    textMenuItem.Enabled = CollectionEditable;
                    popupMenuItem.Enabled = CollectionEditable;
                    controlMenuItem.Enabled = CollectionEditable;
                    if (allowSelection && (commandbarDesigner != null)) {
                        commandbarDesigner.Items.SelectControl((owner as ADXCommandBarPopup).ControlTag);
                    }
                } else {
                    deleteButton.Enabled = CollectionEditable;
                    deleteMenuItem.Enabled = CollectionEditable;
                    if (allowSelection && (commandbarDesigner != null)) {
                        commandbarDesigner.Items.SelectControl((owner as ADXCommandBarControl).ControlTag);
                    }
                }
            }
            // The base update runs last, after this class has set its own buttons.
            base.UpdateEnabled();
        }
        /// <summary>
        /// Wires the tree to imageList1 and the context menu, then tags the toolbar buttons. A Type
        /// tag means add a control of that class, and a string tag names a command.
        /// topToolBar_ButtonClick and menuItem_Click dispatch on these tags, so the untagged
        /// separators do nothing. Finally the current style is applied by simulating a click on its
        /// menu item; with the initial currentStyle of 1, that is the first item.
        /// </summary>
        private void ADXTreeViewEditorForm_Load(object sender, EventArgs e) {
            listBox.ImageList = imageList1;
            listBox.ContextMenu = contextMenu;
            buttonButton.Tag = typeof(ADXCommandBarButton);
            comboButton.Tag = typeof(ADXCommandBarComboBox);
            dropdownButton.Tag = typeof(ADXCommandBarDropDownList);
            textButton.Tag = typeof(ADXCommandBarEdit);
            popupButton.Tag = typeof(ADXCommandBarPopup);
            controlButton.Tag = typeof(ADXCommandBarControl);
            advancedButton.Tag = typeof(ADXCommandBarAdvancedControl);
            deleteButton.Tag = "remove";
            moveupButton.Tag = "up";
            movedownButton.Tag = "down";
            styleButton.Tag = "style";
            styleMenu_Click(styleContextMenu.MenuItems[currentStyle - 1], EventArgs.Empty);
        }
        /// <summary>
        /// Each context-menu item reaches its toolbar button through the shared Index. Both lists
        /// run button, combo box, drop-down list, edit, popup, control, advanced, separator,
        /// delete, separator, up, down, so menu item 8 dispatches through the delete button's tag.
        /// Reordering one list without the other breaks this. Up and down pass the base form's
        /// buttons as sender.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e) {
            MenuItem item = (MenuItem)sender;
            ToolBarButton button = topToolBar.Buttons[item.Index];
            if (button.Tag is string) {
                if (Utilities.CompareADXStrings(button.Tag as string, "remove")) {
                    RemoveButtonClick(button, EventArgs.Empty);
                } else if (Utilities.CompareADXStrings(button.Tag as string, "up")) {
                    UpButtonClick(upButton, EventArgs.Empty);
                } else if (Utilities.CompareADXStrings(button.Tag as string, "down")) {
                    DownButtonClick(downButton, EventArgs.Empty);
                }
            } else if (button.Tag is Type) {
                // A Type tag adds a control of that class, the same way the toolbar does.
                this.CreateAndAddInstance(button.Tag as Type);
            }
        }
        private void menuItem_DrawItem(object sender, DrawItemEventArgs e) {
            MenuItem item = (MenuItem)sender;
            MenuHelper menuHelper = new MenuHelper(item, e.Graphics, imageList1);
            // Tests only the Selected bit of the state flags, so an item that is both selected and
            // focused still counts as selected.
            bool selected = (((int)e.State & (int)DrawItemState.Selected) > 0);
            menuHelper.DrawBackground(e.Bounds, selected);
            if (menuHelper.IsSeperator()) {
                menuHelper.DrawSeperator(e.Bounds);
            } else {
                int imageIndex = -1;
                // An item past the end of the toolbar would be drawn without an image; the twelve
                // menu items all have a toolbar button at the same index.
                if (item.Index < topToolBar.Buttons.Count) {
                    ToolBarButton button = topToolBar.Buttons[item.Index];
                    imageIndex = button.ImageIndex;
                }
                menuHelper.DrawMenu(e.Bounds, selected, imageIndex);
            }
        }
        /// <summary>
        /// The MenuHelper class that draws the item also computes its height and width, using the
        /// item and imageList1.
        /// </summary>
        private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e) {
            MenuItem item = (MenuItem)sender;
            MenuHelper menuHelper = new MenuHelper(item, e.Graphics, imageList1);
            e.ItemHeight = menuHelper.CalcHeight();
            e.ItemWidth = menuHelper.CalcWidth();
        }

        /// <summary>
        /// Deletes the selected control after a Yes/No question; answering No returns before
        /// anything changes. The parent, previous sibling and next visible node are captured first
        /// so that a node can be selected afterwards. A control created in this session is
        /// destroyed and dropped from createdItems. An older control must pass CanRemoveInstance,
        /// and a refusal or failure is reported through DisplayError. The preview delete runs after
        /// whichever path ran. With nothing selected, only the base handler runs.
        /// </summary>
        protected override void RemoveButtonClick(object sender, EventArgs e) {
            TreeNode parentNode = null;
            TreeNode nextNode = null;
            TreeNode prevNode = null;
            if (listBox.SelectedNode != null) {
                object owner = null;
                ListItem item = (ListItem)listBox.SelectedNode.Tag;
                if (MessageBox.Show("Would you like to delete the '" + GetDisplayShortText(item) + "' control?", "ObroVik .NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // dirty is set as soon as the user confirms, before the removal is attempted.
                dirty = true;
                // Get parent so that we can set the selected node later
                parentNode = listBox.SelectedNode.Parent;
                if (parentNode != null)
                    owner = (parentNode.Tag as ListItem).Value;

                // Remember the nodes so that we can select a reasonable node after the remove
                prevNode = listBox.SelectedNode.PrevNode;
                // Used only when there is neither a previous sibling nor a parent; see the
                // selection order at the end.
                nextNode = listBox.SelectedNode.NextVisibleNode;

                try {
                    listBox.BeginUpdate();

                    // Controls created during this editing session are destroyed and forgotten.
                    // Controls that existed before must pass CanRemoveInstance. Either way the
                    // root's Items are then rebuilt from the tree (the add already wrote them).
                    if (createdItems != null && createdItems.Contains(item.Value)) {
                        // It's a new item so we can just cancel it.
                        DestroyInstance(item.Value);
                        // After DestroyInstance, the control is no longer tracked as created in
                        // this session.
                        createdItems.Remove(item.Value);
                        listBox.SelectedNode.Remove();
                        listBox.SelectedNode = null;
                        // Items is rebuilt from the root's children in tree order. The root is
                        // always listBox.Nodes[0], so a removal deeper in the tree still reassigns
                        // the whole top-level list.
                        object[] items = new object[listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < items.Length; i++) {
                            items[i] = (listBox.Nodes[0].Nodes[i].Tag as ListItem).Value;
                        }
                        this.Items = items;
                    } else {
                        try {
                            // Validate
                            if (!CanRemoveInstance(item.Value)) {
                                // Cancel now
                                throw new Exception("The collection editor can't remove the '" + GetDisplayText(item) + "' item.");
                            }

                            // Destroy it
                            DestroyInstance(item.Value);

                            // Replace the popup's collection with a copy
                            if (owner is ADXCommandBarPopup) {
                                // When the deleted control lived in a popup, the popup's Controls
                                // is replaced by a copy assigned through its property descriptor,
                                // and the old collection is cleared and disposed. This
                                // copy-and-replace step recurs in every method here that changes a
                                // popup's list.
                                ADXCommandBarPopupControlCollection popupCollection = (owner as ADXCommandBarPopup).Controls;
                                System.ComponentModel.TypeDescriptor.GetProperties(owner)["Controls"].SetValue(owner, popupCollection.Copy());
                                popupCollection.Clear();
                                popupCollection.Dispose();
                            }

                            // TreeView remove
                            listBox.SelectedNode.Remove();
                            listBox.SelectedNode = null;

                            // Save
                            object[] items = new object[listBox.Nodes[0].Nodes.Count];
                            for (int i = 0; i < items.Length; i++) {
                                items[i] = (listBox.Nodes[0].Nodes[i].Tag as ListItem).Value;
                            }
                            this.Items = items;
                        } catch (Exception ex) {
                            DisplayError(ex);
                        }
                    }

                    // Removes the preview entry by the control's tag in its own update batch.
                    if (commandbarDesigner != null) {
                        commandbarDesigner.Items.BeginUpdate(String.Empty);
                        ADXCommandBarControl ctrl = item.Value as ADXCommandBarControl;
                        commandbarDesigner.Items.DeleteControl(ctrl.ControlTag);
                        commandbarDesigner.Items.EndUpdate(String.Empty);
                    }
                } finally {
                    listBox.EndUpdate();
                }
            }
            // Selection prefers the previous sibling, then the parent, then the next visible node.
            if (prevNode != null) {
                listBox.SelectedNode = prevNode;
            } else if (parentNode != null) {
                listBox.SelectedNode = parentNode;
            } else if (nextNode != null) {
                listBox.SelectedNode = nextNode;
            }
            base.RemoveButtonClick(sender, e);
        }
        /// <summary>
        /// Moves the selected control up one place by removing it and reinserting it at its
        /// previous sibling's index, in both the tree and the parent's Controls. For [A, B, C] with
        /// C selected, B is at index 1; removing C gives [A, B], and inserting C at 1 gives [A, C,
        /// B]. The node is cloned first, and TreeNode.Clone copies child nodes, so the whole
        /// subtree moves. The up button is enabled only when a previous sibling exists, which the
        /// root never has.
        /// </summary>
        protected override void UpButtonClick(object sender, EventArgs e) {
            TreeNode parentNode = listBox.SelectedNode.Parent;
            ListItem parentItem = (ListItem)parentNode.Tag;
            IList collection = null;
            if (parentItem.Value is ADXCommandBar) {
                collection = (parentItem.Value as ADXCommandBar).Controls;
            } else if (parentItem.Value is ADXCommandBarPopup) {
                collection = (parentItem.Value as ADXCommandBarPopup).Controls;
            }
            if (collection != null && listBox.SelectedNode.PrevNode != null) {
                TreeNode prevNode = listBox.SelectedNode.PrevNode;
                ListItem prevItem = (ListItem)prevNode.Tag;
                // The index is looked up in the data, not taken from the tree. If the previous
                // control is missing from the collection, nothing moves.
                int index = collection.IndexOf(prevItem.Value);
                if (index > -1) {
                    object obj = null;
                    dirty = true;
                    bool isExpanded = listBox.SelectedNode.IsExpanded;
                    TreeNode node = listBox.SelectedNode.Clone() as TreeNode;
                    ListItem item = (ListItem)node.Tag;
                    obj = item.Value;
                    listBox.SelectedNode.Remove();
                    listBox.SelectedNode = null;

                    // The collection's public Remove method is invoked by name through reflection;
                    // the insert below goes through IList.Insert.
                    collection.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, collection, new object[] { obj });

                    parentNode.Nodes.Insert(prevNode.Index, node);
                    collection.Insert(index, obj);
                    // The preview receives the control's new position under its owner's tag, at
                    // the same index as the data insert.
                    if (commandbarDesigner != null) {
                        ADXCommandBarControl control = obj as ADXCommandBarControl;
                        if (control.Collection.Owner is ADXCommandBar) {
                            ADXCommandBar bar = control.Collection.Owner as ADXCommandBar;
                            commandbarDesigner.Items.BeginUpdate(bar.CommandBarTag);
                            commandbarDesigner.Items.SetParent(bar.CommandBarTag, control.ControlTag, index);
                            commandbarDesigner.Items.EndUpdate(bar.CommandBarTag);
                        } else if (control.Collection.Owner is ADXCommandBarPopup) {
                            ADXCommandBarPopup popup = control.Collection.Owner as ADXCommandBarPopup;
                            commandbarDesigner.Items.BeginUpdate(popup.ControlTag);
                            commandbarDesigner.Items.SetParent(popup.ControlTag, control.ControlTag, index);
                            commandbarDesigner.Items.EndUpdate(popup.ControlTag);
                        }
                    }

                    // Lists belonging to anything other than the edited root get the
                    // copy-and-replace step described in RemoveButtonClick; the root's own list is
                    // edited in place.
                    if (!(Context.Instance as object).Equals(parentItem.Value)) {
                        if (parentItem.Value is ADXCommandBar) {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, ((collection as ADXCommandBarControlCollection).Copy()));
                            collection.Clear();
                            (collection as ADXCommandBarControlCollection).Dispose();
                        } else if (parentItem.Value is ADXCommandBarPopup) {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, ((collection as ADXCommandBarPopupControlCollection).Copy()));
                            collection.Clear();
                            (collection as ADXCommandBarPopupControlCollection).Dispose();
                        }
                    }
                    listBox.SelectedNode = node;
                    // ExpandAll expands the whole moved subtree, not only the node itself.
                    if (isExpanded)
                        listBox.SelectedNode.ExpandAll();
                }
            }
            base.UpButtonClick(sender, e);
        }
        /// <summary>
        /// Moves the selected control down by removing its next sibling and reinserting that
        /// sibling at the selected control's index, so the selected node stays in the tree. For [A,
        /// B, C] with A selected, A is at index 0; removing B gives [A, C], and inserting B at 0
        /// gives [B, A, C]. The expanded state carried over is the sibling's, because the sibling
        /// is the node rebuilt from a clone. The rest follows UpButtonClick.
        /// </summary>
        protected override void DownButtonClick(object sender, EventArgs e) {
            TreeNode parentNode = listBox.SelectedNode.Parent;
            ListItem parentItem = (ListItem)parentNode.Tag;
            IList collection = null;
            if (parentItem.Value is ADXCommandBar) {
                collection = (parentItem.Value as ADXCommandBar).Controls;
            } else if (parentItem.Value is ADXCommandBarPopup) {
                collection = (parentItem.Value as ADXCommandBarPopup).Controls;
            }
            if (collection != null && listBox.SelectedNode.NextNode != null) {
                TreeNode thisNode = listBox.SelectedNode;
                ListItem thisItem = (ListItem)thisNode.Tag;
                int index = collection.IndexOf(thisItem.Value);
                if (index > -1) {
                    object obj = null;
                    dirty = true;
                    bool isExpanded = listBox.SelectedNode.NextNode.IsExpanded;
                    TreeNode node = listBox.SelectedNode.NextNode.Clone() as TreeNode;
                    ListItem item = (ListItem)node.Tag;
                    obj = item.Value;
                    listBox.SelectedNode.NextNode.Remove();
                    listBox.SelectedNode = null;
                    collection.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, collection, new object[] { obj });

                    // thisNode.Index is read after the sibling's removal, and it is unchanged
                    // because the sibling came after it.
                    parentNode.Nodes.Insert(thisNode.Index, node);
                    collection.Insert(index, obj);
                    if (commandbarDesigner != null) {
                        ADXCommandBarControl control = obj as ADXCommandBarControl;
                        if (control.Collection.Owner is ADXCommandBar) {
                            ADXCommandBar bar = control.Collection.Owner as ADXCommandBar;
                            commandbarDesigner.Items.BeginUpdate(bar.CommandBarTag);
                            commandbarDesigner.Items.SetParent(bar.CommandBarTag, control.ControlTag, index);
                            commandbarDesigner.Items.EndUpdate(bar.CommandBarTag);
                        } else if (control.Collection.Owner is ADXCommandBarPopup) {
                            ADXCommandBarPopup popup = control.Collection.Owner as ADXCommandBarPopup;
                            commandbarDesigner.Items.BeginUpdate(popup.ControlTag);
                            commandbarDesigner.Items.SetParent(popup.ControlTag, control.ControlTag, index);
                            commandbarDesigner.Items.EndUpdate(popup.ControlTag);
                        }
                    }

                    if (!(Context.Instance as object).Equals(parentItem.Value)) {
                        if (parentItem.Value is ADXCommandBar) {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, ((collection as ADXCommandBarControlCollection).Copy()));
                            collection.Clear();
                            (collection as ADXCommandBarControlCollection).Dispose();
                        } else if (parentItem.Value is ADXCommandBarPopup) {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, ((collection as ADXCommandBarPopupControlCollection).Copy()));
                            collection.Clear();
                            (collection as ADXCommandBarPopupControlCollection).Dispose();
                        }
                    }
                    listBox.SelectedNode = thisNode;
                    if (isExpanded)
                        node.ExpandAll();
                }
            }
            base.DownButtonClick(sender, e);
        }
        /// <summary>
        /// Moves the selected control out of its popup into the popup's own parent, placing it
        /// right after the popup. For root [A, P[x, y]] with x selected, P is at index 1, so x goes
        /// to index 2, giving [A, P[y], x]. The root bar and advanced controls never move, and a
        /// control directly under the root has no grandparent, so nothing happens. The old popup's
        /// list gets copy-and-replace, and so does the new owner's list when it is a popup. The
        /// preview receives the new parent and index.
        /// </summary>
        protected override void LeftButtonClick(object sender, EventArgs e) {
            if (listBox.SelectedNode != null) {
                TreeNode thisNode = listBox.SelectedNode;
                object thisOwner = (thisNode.Tag as ListItem).Value;
                if (!(thisOwner is ADXCommandBar) && !(thisOwner is ADXCommandBarAdvancedControl)) {
                    TreeNode newOwnerParent = null;
                    TreeNode oldOwnerNode = thisNode.Parent;
                    if (oldOwnerNode != null) {
                        newOwnerParent = oldOwnerNode.Parent;
                    }
                    if (oldOwnerNode != null && newOwnerParent != null) {
                        dirty = true;
                        object oldOwner = (oldOwnerNode.Tag as ListItem).Value;
                        object newOwner = (newOwnerParent.Tag as ListItem).Value as object;
                        // Computed before the removal; the node leaves the old popup, not the
                        // target list, so the popup's index in the target does not change.
                        int insertIndex = oldOwnerNode.Index + 1;

                        if (newOwner is ADXCommandBar || newOwner is ADXCommandBarPopup) {
                            IList list = null;
                            if (oldOwner is ADXCommandBar) {
                                list = (oldOwner as ADXCommandBar).Controls;
                            } else if (oldOwner is ADXCommandBarPopup) {
                                list = (oldOwner as ADXCommandBarPopup).Controls;
                            }
                            oldOwnerNode.Nodes.Remove(thisNode);
                            list.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, list, new object[] { thisOwner });

                            if (oldOwner is ADXCommandBarPopup) {
                                System.ComponentModel.TypeDescriptor.GetProperties(oldOwner)["Controls"].SetValue(oldOwner, list.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, list, null));
                                list.Clear();
                                list.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, list, null);
                                list = (oldOwner as ADXCommandBarPopup).Controls;
                            }

                            // The target is a bar only when the old popup sat directly under the
                            // root; the root's list is edited in place.
                            if (newOwner is ADXCommandBar) {
                                ADXCommandBarControlCollection barItems = ((newOwner as ADXCommandBar).Controls as ADXCommandBarControlCollection);
                                newOwnerParent.Nodes.Insert(insertIndex, thisNode);
                                barItems.Insert(insertIndex, thisOwner);
                                if (commandbarDesigner != null) {
                                    commandbarDesigner.Items.BeginUpdate((newOwner as ADXCommandBar).CommandBarTag);
                                    commandbarDesigner.Items.SetParent((newOwner as ADXCommandBar).CommandBarTag, (thisOwner as ADXCommandBarControl).ControlTag, barItems.IndexOf(thisOwner as ADXCommandBarControl));
                                    commandbarDesigner.Items.EndUpdate((newOwner as ADXCommandBar).CommandBarTag);
                                }

                                listBox.SelectedNode = thisNode;
                            } else if (newOwner is ADXCommandBarPopup) {
                                ADXCommandBarPopupControlCollection popupItems = ((newOwner as ADXCommandBarPopup).Controls as ADXCommandBarPopupControlCollection);
                                newOwnerParent.Nodes.Insert(insertIndex, thisNode);
                                popupItems.Insert(insertIndex, thisOwner);
                                if (commandbarDesigner != null) {
                                    commandbarDesigner.Items.BeginUpdate((newOwner as ADXCommandBarPopup).ControlTag);
                                    commandbarDesigner.Items.SetParent((newOwner as ADXCommandBarPopup).ControlTag, (thisOwner as ADXCommandBarControl).ControlTag, popupItems.IndexOf(thisOwner as ADXCommandBarControl));
                                    commandbarDesigner.Items.EndUpdate((newOwner as ADXCommandBarPopup).ControlTag);
                                }
                                System.ComponentModel.TypeDescriptor.GetProperties(newOwner)["Controls"].SetValue(newOwner, popupItems.Copy());
                                popupItems.Clear();
                                popupItems.Dispose();

                                listBox.SelectedNode = thisNode;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected control into its previous sibling, after that sibling's last child.
        /// For root [P[x], B] with B selected, the result is P[x, B]. Nothing happens unless the
        /// previous sibling holds a bar or a popup, and the root and advanced controls never move.
        /// The old parent's list, when it belongs to a popup, and the new popup's list both get
        /// copy-and-replace. The preview receives the new parent and position.
        /// </summary>
        protected override void RightButtonClick(object sender, EventArgs e) {
            if (listBox.SelectedNode != null) {
                TreeNode thisNode = listBox.SelectedNode;
                object thisOwner = (thisNode.Tag as ListItem).Value;
                if (!(thisOwner is ADXCommandBar) && !(thisOwner is ADXCommandBarAdvancedControl)) {
                    TreeNode newOwnerParent = null;
                    TreeNode oldOwnerNode = thisNode.Parent;
                    if (oldOwnerNode != null) {
                        newOwnerParent = thisNode.PrevNode;
                    }
                    if (oldOwnerNode != null && newOwnerParent != null) {
                        object oldOwner = (oldOwnerNode.Tag as ListItem).Value;
                        object newOwner = (newOwnerParent.Tag as ListItem).Value as object;
                        if (newOwner is ADXCommandBar || newOwner is ADXCommandBarPopup) {
                            dirty = true;
                            IList list = null;
                            if (oldOwner is ADXCommandBar) {
                                list = (oldOwner as ADXCommandBar).Controls;
                            } else if (oldOwner is ADXCommandBarPopup) {
                                list = (oldOwner as ADXCommandBarPopup).Controls;
                            }
                            oldOwnerNode.Nodes.Remove(thisNode);
                            list.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, list, new object[] { thisOwner });

                            if (oldOwner is ADXCommandBarPopup) {
                                System.ComponentModel.TypeDescriptor.GetProperties(oldOwner)["Controls"].SetValue(oldOwner, list.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, list, null));
                                list.Clear();
                                list.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, list, null);
                                list = (oldOwner as ADXCommandBarPopup).Controls;
                            }

                            if (newOwner is ADXCommandBar) {
                                ADXCommandBarControlCollection barItems = ((newOwner as ADXCommandBar).Controls as ADXCommandBarControlCollection);
                                // Inserting at Count puts the control last; the node goes to the
                                // same index, which matches while the popup's child nodes mirror
                                // its Controls.
                                int insertIndex = barItems.Count;
                                newOwnerParent.Nodes.Insert(insertIndex, thisNode);
                                barItems.Insert(insertIndex, thisOwner);
                                if (commandbarDesigner != null) {
                                    commandbarDesigner.Items.BeginUpdate((newOwner as ADXCommandBar).CommandBarTag);
                                    commandbarDesigner.Items.SetParent((newOwner as ADXCommandBar).CommandBarTag, (thisOwner as ADXCommandBarControl).ControlTag, barItems.IndexOf(thisOwner as ADXCommandBarControl));
                                    commandbarDesigner.Items.EndUpdate((newOwner as ADXCommandBar).CommandBarTag);
                                }

                                listBox.SelectedNode = thisNode;
                            } else if (newOwner is ADXCommandBarPopup) {
                                ADXCommandBarPopupControlCollection popupItems = ((newOwner as ADXCommandBarPopup).Controls as ADXCommandBarPopupControlCollection);
                                int insertIndex = popupItems.Count;
                                newOwnerParent.Nodes.Insert(insertIndex, thisNode);
                                popupItems.Insert(insertIndex, thisOwner);
                                if (commandbarDesigner != null) {
                                    commandbarDesigner.Items.BeginUpdate((newOwner as ADXCommandBarPopup).ControlTag);
                                    commandbarDesigner.Items.SetParent((newOwner as ADXCommandBarPopup).ControlTag, (thisOwner as ADXCommandBarControl).ControlTag, popupItems.IndexOf(thisOwner as ADXCommandBarControl));
                                    commandbarDesigner.Items.EndUpdate((newOwner as ADXCommandBarPopup).ControlTag);
                                }
                                System.ComponentModel.TypeDescriptor.GetProperties(newOwner)["Controls"].SetValue(newOwner, popupItems.Copy());
                                popupItems.Clear();
                                popupItems.Dispose();

                                listBox.SelectedNode = thisNode;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the edit dirty when a component loaded at open changes, then keeps the tree in
        /// step. A name or caption change relabels the selected node, and every change to a control
        /// is also forwarded to UpdateProps for the preview. A change to the bar itself only
        /// relabels. The relabel reads the selected node's value, not e.Component.
        /// </summary>
        protected override void ComponentChanged(System.ComponentModel.Design.ComponentChangedEventArgs e) {
            if (!dirty) {
                foreach (object o in originalItems) {
                    // Uses reference comparison. Controls added in this session are not in
                    // originalItems and do not set dirty here, though adding them already did.
                    if (o == e.Component) {
                        dirty = true;
                        break;
                    }
                }
            }
            if (e.Component is ADXCommandBar) {
                if (Utilities.CompareADXStrings(e.Member.Name, "CommandBarName") || Utilities.CompareADXStrings(e.Member.Name, "Name")) {
                    if (this.listBox.SelectedNode != null) {
                        ADXCommandBar ctrl = (this.listBox.SelectedNode.Tag as ListItem).Value as ADXCommandBar;
                        // An empty name falls back to the site name, the same rule used when the
                        // tree was built.
                        if (ctrl.CommandBarName != String.Empty) {
                            this.listBox.SelectedNode.Text = ctrl.CommandBarName;
                        } else {
                            this.listBox.SelectedNode.Text = ctrl.Site.Name;
                        }
                    }
                }
            } else if (e.Component is ADXCommandBarControl) {
                if (Utilities.CompareADXStrings(e.Member.Name, "Caption") || Utilities.CompareADXStrings(e.Member.Name, "Name")) {
                    if (this.listBox.SelectedNode != null) {
                        ADXCommandBarControl ctrl = (this.listBox.SelectedNode.Tag as ListItem).Value as ADXCommandBarControl;
                        if (ctrl.Caption != String.Empty) {
                            this.listBox.SelectedNode.Text = ctrl.Caption;
                        } else {
                            this.listBox.SelectedNode.Text = ctrl.Site.Name;
                        }
                    }
                    this.UpdateProps((e.Component as ADXCommandBarControl), e.Member.Name, e.OldValue, e.NewValue);
                } else {
                    this.UpdateProps((e.Component as ADXCommandBarControl), e.Member.Name, e.OldValue, e.NewValue);
                }
            }
        }
        /// <summary>
        /// Builds a node for a new control the same way OnEditValueChanged does and appends it to
        /// nodes. With a preview, it adds the control under parentTag and pushes its properties.
        /// Returns the node so the caller can expand and select around it.
        /// </summary>
        private TreeNode AddInstance(TreeNodeCollection nodes, ADXCommandBarControl control, string parentTag) {
            // Create a new list item
            ListItem item = new ListItem(control);
            TreeNode node = new TreeNode();
            node.Tag = item;
            node.ImageIndex = SetImage(control);
            node.SelectedImageIndex = node.ImageIndex;

            string label = control.Caption;

            if (label != String.Empty) {
                node.Text = label;
            } else {
                node.Text = control.Site.Name;
            }

            nodes.Add(node);

            // now send it to the designer
            if (commandbarDesigner != null) {
                commandbarDesigner.Items.AddControl(GetControlType(control), parentTag, control.ControlTag, control.Caption);
                SynchronizeProps(control);
            }

            return node;
        }
        /// <summary>
        /// Creates a control of the given type inside the selected node, which has to be the root
        /// bar or a popup. The control goes into that owner's Controls through its Add method, and
        /// a popup owner's list then gets copy-and-replace. The tree node and the preview entry are
        /// added in one batch. Only controls added straight to the edited root are recorded in
        /// createdItems, which is what lets RemoveButtonClick simply destroy them. Afterwards Items
        /// is rebuilt from the root's children and UpdateEnabled runs. Errors, including those from
        /// CreateInstance, go to DisplayError.
        /// </summary>
        private void CreateAndAddInstance(Type type) {
            IList targetCollection = null;
            object targetOwner = null;
            object currentOwner = null;
            ADXCommandBarControl ctrl = null;
            TreeNode ownerNode = null;
            TreeNode childNode = null;
            try {
                if (this.listBox.SelectedNode != null) {
                    ownerNode = this.listBox.SelectedNode.Parent;
                    if (ownerNode != null) {
                        currentOwner = (ownerNode.Tag as ListItem).Value;
                    }
                    targetOwner = (listBox.SelectedNode.Tag as ListItem).Value;
                }
                if (targetOwner != null) {
                    ctrl = CreateInstance(type) as ADXCommandBarControl;
                    if (ctrl != null) {
                        dirty = true;
                        if (createdItems == null)
                            createdItems = new ArrayList();
                        string parentTag = "";
                        if (targetOwner is ADXCommandBar) {
                            targetCollection = (targetOwner as ADXCommandBar).Controls;
                            parentTag = (targetOwner as ADXCommandBar).CommandBarTag;
                        } else if (targetOwner is ADXCommandBarPopup) {
                            targetCollection = (targetOwner as ADXCommandBarPopup).Controls;
                            parentTag = (targetOwner as ADXCommandBarPopup).ControlTag;
                        }

                        if (targetCollection != null) {
                            targetCollection.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, targetCollection, new object[] { ctrl });
                            // currentOwner is non-null only when the selected node has a parent,
                            // that is, when the target is a popup rather than the root.
                            if (currentOwner != null) {
                                System.ComponentModel.TypeDescriptor.GetProperties(targetOwner)["Controls"].SetValue(targetOwner, ((targetCollection as object).GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, targetCollection, null)));
                                targetCollection.Clear();
                                targetCollection.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, targetCollection, null);
                            }

                            try {
                                this.listBox.BeginUpdate();
                                if (commandbarDesigner != null)
                                    commandbarDesigner.Items.BeginUpdate(parentTag);
                                childNode = this.AddInstance(this.listBox.SelectedNode.Nodes, ctrl, parentTag);
                                // Context.Instance is the root bar, so this holds only for
                                // top-level additions.
                                if ((Context.Instance as object).Equals(targetOwner)) {
                                    createdItems.Add(ctrl);
                                }
                            } finally {
                                listBox.EndUpdate();
                                if (commandbarDesigner != null)
                                    commandbarDesigner.Items.EndUpdate(parentTag);
                            }
                        }
                        childNode.Parent.Expand();
                        // childNode.Parent is the container that was selected, so the selection
                        // does not move to the new control.
                        this.listBox.SelectedNode = childNode.Parent;
                        this.listBox.Invalidate();
                        object[] items = new object[listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < items.Length; i++) {
                            items[i] = (listBox.Nodes[0].Nodes[i].Tag as ListItem).Value;
                        }
                        this.Items = items;
                        UpdateEnabled();
                    }
                }
            } catch (Exception ex) {
                DisplayError(ex);
            }
        }
        /// <summary>
        /// The tree, the toolbar and the context-menu drawing all share this one image list.
        /// </summary>
        protected override ImageList GetImages() {
            return imageList1;
        }
        /// <summary>
        /// Decides whether dropping dragNode, the base class's node being dragged, on dropNode is
        /// allowed as a move. The root can never be moved. An advanced control may go onto the root
        /// or onto any control not inside a popup, but never onto or into a popup; every other
        /// control may go anywhere. When a rule rejects the drop, e.Effect keeps whatever value the
        /// caller set. For example, an advanced control over a button directly under the root gets
        /// Move, but over a button inside a popup it does not.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e) {
            object dragOwner = (dragNode.Tag as ListItem).Value;
            if (dragOwner is ADXCommandBar) return;// cannot move root
            object dropOwner = (dropNode.Tag as ListItem).Value;
            if (dragOwner is ADXCommandBarAdvancedControl) {
                // advanced control can be located on root only
                if (dropOwner is ADXCommandBarPopup) return;
                if (dropOwner is ADXCommandBar) {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                if (!((dropOwner as ADXCommandBarControl).Collection.Owner is ADXCommandBarPopup)) {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
            } else {
                e.Effect = DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Completes a drop that DragOverCondition allowed. The dragged control leaves its old list
        /// first. Dropped on the bar, it is appended. Dropped on a popup, it is appended inside,
        /// except that a dragged popup goes in front of the target popup as its sibling. Dropped on
        /// any other control, it goes in front of that control in the same list. The insert index
        /// is read after the removal, so dragging A onto C in [A, B, C] first gives [B, C], then
        /// IndexOf(C) = 1, and the result is [B, A, C].
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e) {
            dirty = true;

            object dragOwner = (dragNode.Tag as ListItem).Value;
            TreeNode dragOwnerParent = dragNode.Parent;
            // The dragged node always has a parent, because the root cannot be dragged.
            object dragOwnerOwner = (dragOwnerParent.Tag as ListItem).Value;
            IList dragList = null;
            if (dragOwnerOwner is ADXCommandBar) {
                dragList = (dragOwnerOwner as ADXCommandBar).Controls;
            } else if (dragOwnerOwner is ADXCommandBarPopup) {
                dragList = (dragOwnerOwner as ADXCommandBarPopup).Controls;
            }
            dragOwnerParent.Nodes.Remove(dragNode);
            dragList.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, dragList, new object[] { dragOwner });

            if (dragOwnerOwner is ADXCommandBarPopup) {
                System.ComponentModel.TypeDescriptor.GetProperties(dragOwnerOwner)["Controls"].SetValue(dragOwnerOwner, dragList.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, dragList, null));
                dragList.Clear();
                dragList.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, dragList, null);
                dragList = (dragOwnerOwner as ADXCommandBarPopup).Controls;
            }

            object dropOwner = (dropNode.Tag as ListItem).Value;
            if (dropOwner is ADXCommandBar) {
                ADXCommandBarControlCollection barOwner = (dropOwner as ADXCommandBar).Controls;
                dropNode.Nodes.Add(dragNode);
                barOwner.Add((dragOwner as ADXCommandBarControl));
                if (commandbarDesigner != null) {
                    commandbarDesigner.Items.BeginUpdate((dropOwner as ADXCommandBar).CommandBarTag);
                    commandbarDesigner.Items.SetParent((dropOwner as ADXCommandBar).CommandBarTag, (dragOwner as ADXCommandBarControl).ControlTag, barOwner.IndexOf(dragOwner as ADXCommandBarControl));
                    commandbarDesigner.Items.EndUpdate((dropOwner as ADXCommandBar).CommandBarTag);
                }
            } else if (dropOwner is ADXCommandBarPopup) {

                // A popup dropped on another popup is placed beside it in the target popup's
                // parent list, not nested inside it.
                if (dragOwner is ADXCommandBarPopup) {
                    TreeNode dropNodeParent = dropNode.Parent;
                    object dropNodeOwner = (dropNodeParent.Tag as ListItem).Value;
                    int popupIndex = -1;
                    string popupTag = String.Empty;
                    IList popupList = null;
                    if (dropNodeOwner is ADXCommandBar) {
                        popupTag = (dropNodeOwner as ADXCommandBar).CommandBarTag;
                        popupList = (dropNodeOwner as ADXCommandBar).Controls;
                        popupIndex = (popupList as ADXCommandBarControlCollection).IndexOf(dropOwner as ADXCommandBarControl);
                    } else if (dropNodeOwner is ADXCommandBarPopup) {
                        popupTag = (dropNodeOwner as ADXCommandBarPopup).ControlTag;
                        popupList = (dropNodeOwner as ADXCommandBarPopup).Controls;
                        popupIndex = (popupList as ADXCommandBarPopupControlCollection).IndexOf(dropOwner as ADXCommandBarControl);
                    }

                    if (popupIndex > -1) {
                        dropNodeParent.Nodes.Insert(dropNode.Index, dragNode);
                        popupList.Insert(popupIndex, dragOwner);
                        if (commandbarDesigner != null) {
                            commandbarDesigner.Items.BeginUpdate(popupTag);
                            commandbarDesigner.Items.SetParent(popupTag, (dragOwner as ADXCommandBarControl).ControlTag, popupIndex);
                            commandbarDesigner.Items.EndUpdate(popupTag);
                        }
                    }
                    // Compares the owner with the edited root; only other owners get
                    // copy-and-replace.
                    if (!dropNodeOwner.Equals(Context.Instance)) {
                        System.ComponentModel.TypeDescriptor.GetProperties(dropNodeOwner)["Controls"].SetValue(dropNodeOwner, popupList.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, popupList, null));
                        popupList.Clear();
                        popupList.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, popupList, null);
                    }
                } else {
                    ADXCommandBarPopupControlCollection popupOwner = (dropOwner as ADXCommandBarPopup).Controls;
                    dropNode.Nodes.Add(dragNode);
                    popupOwner.Add((dragOwner as ADXCommandBarControl));
                    if (commandbarDesigner != null) {
                        commandbarDesigner.Items.BeginUpdate((dropOwner as ADXCommandBarPopup).ControlTag);
                        commandbarDesigner.Items.SetParent((dropOwner as ADXCommandBarPopup).ControlTag, (dragOwner as ADXCommandBarControl).ControlTag, popupOwner.IndexOf(dragOwner as ADXCommandBarControl));
                        commandbarDesigner.Items.EndUpdate((dropOwner as ADXCommandBarPopup).ControlTag);
                    }
                    // The target popup's list is replaced after the append, as in the other popup
                    // edits.
                    System.ComponentModel.TypeDescriptor.GetProperties(dropOwner)["Controls"].SetValue(dropOwner, popupOwner.Copy());
                    popupOwner.Clear();
                    popupOwner.Dispose();
                }
            } else {
                TreeNode dropNodeParent = dropNode.Parent;
                object dropNodeOwner = (dropNodeParent.Tag as ListItem).Value;
                int barIndex = -1;
                string barTag = String.Empty;
                IList barList = null;
                if (dropNodeOwner is ADXCommandBar) {
                    barTag = (dropNodeOwner as ADXCommandBar).CommandBarTag;
                    barList = (dropNodeOwner as ADXCommandBar).Controls;
                    barIndex = (barList as ADXCommandBarControlCollection).IndexOf(dropOwner as ADXCommandBarControl);
                } else if (dropNodeOwner is ADXCommandBarPopup) {
                    barTag = (dropNodeOwner as ADXCommandBarPopup).ControlTag;
                    barList = (dropNodeOwner as ADXCommandBarPopup).Controls;
                    barIndex = (barList as ADXCommandBarPopupControlCollection).IndexOf(dropOwner as ADXCommandBarControl);
                }

                if (barIndex > -1) {
                    dropNodeParent.Nodes.Insert(dropNode.Index, dragNode);
                    barList.Insert(barIndex, dragOwner);
                    if (commandbarDesigner != null) {
                        commandbarDesigner.Items.BeginUpdate(barTag);
                        commandbarDesigner.Items.SetParent(barTag, (dragOwner as ADXCommandBarControl).ControlTag, barIndex);
                        commandbarDesigner.Items.EndUpdate(barTag);
                    }
                    if (!dropNodeOwner.Equals(Context.Instance)) {
                        System.ComponentModel.TypeDescriptor.GetProperties(dropNodeOwner)["Controls"].SetValue(dropNodeOwner, barList.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, barList, null));
                        barList.Clear();
                        barList.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, barList, null);
                    }
                }
            }
        }

		#region Toolbar
		/// <summary>
		/// Dispatches on the tag Load gave the button. The remove tag deletes the selection. The
		/// style tag advances currentStyle through 1, 2, 3 and back to 1, then applies that menu
		/// item. A Type tag creates a control of that class. The up and down tags are not handled
		/// here; those buttons are hidden, and moves come through the base buttons or the context
		/// menu. Separators carry no tag and fall through.
		/// </summary>
		private void topToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			if (e.Button.Tag is string) {
				if (Utilities.CompareADXStrings(e.Button.Tag as string, "remove")) {
					this.RemoveButtonClick(e.Button, EventArgs.Empty);
				} else if (Utilities.CompareADXStrings(e.Button.Tag as string, "style")) {
					currentStyle++;
					// From 3 the style wraps to 1, so the first menu item follows the last.
					if (currentStyle > 3) currentStyle = 1;
					this.styleMenu_Click(styleContextMenu.MenuItems[currentStyle - 1], EventArgs.Empty);
				}
			}
			else if (e.Button.Tag is Type) {
				this.CreateAndAddInstance(e.Button.Tag as Type);
			}
		}
		#endregion

		/// <summary>
		/// Stops the timer on its first tick, so each time it is enabled it fires once after its
		/// 300 ms interval.
		/// </summary>
		private void timerSize_Tick(object sender, EventArgs e) {
			timerSize.Enabled = false;
		}

		#region Style button ContextMenu
		/// <summary>
		/// Makes the clicked style item the only checked one. With a preview, it also sends the
		/// matching style number with an empty control tag: 4 for the first item, 2 for the second
		/// and 1 for the third. sender must be one of styleContextMenu's items, as passed by Load
		/// and the toolbar. The if governs only the switch, so currentStyle is updated even without
		/// a preview, keeping the toolbar's cycling in step with the checked item.
		/// </summary>
		private void styleMenu_Click(object sender, EventArgs e) {
			for (int i = 0; i < styleContextMenu.MenuItems.Count; i++) {
				styleContextMenu.MenuItems[i].Checked = false;
			}
			MenuItem item = sender as MenuItem;
			item.Checked = true;
			// Without a preview (no preview server registered) the style only changes the menu.
			if (this.commandbarDesigner != null)
			switch (item.Index) {
			case 0: // Office 2003
				this.commandbarDesigner.Items.UpdateProp(string.Empty, ADXControlPropertyType.ctrlButtonStyle, 4);
				break;
			case 1: // Office XP
				this.commandbarDesigner.Items.UpdateProp(string.Empty, ADXControlPropertyType.ctrlButtonStyle, 2);
				break;
			case 2: // Office 2000
				this.commandbarDesigner.Items.UpdateProp(string.Empty, ADXControlPropertyType.ctrlButtonStyle, 1);
				break;
			}
			// Index is zero-based and currentStyle one-based, so the second item stores 2.
			currentStyle = item.Index + 1;
		}
		#endregion
	}
}
