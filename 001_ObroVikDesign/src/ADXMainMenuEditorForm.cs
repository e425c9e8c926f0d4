/*
 * Edits the controls of a main-menu command bar as a tree, keeping three views in step: the tree
 * nodes, the component collections behind them, and, when a COM preview class is registered, a
 * live preview bar drawn in the top panel. OnEditValueChanged builds the tree and the preview from
 * the edited bar. Each later add, delete, move, indent, outdent, drop or property change updates
 * the tree node, then the owning Controls collection, then the preview, matched by tag strings.
 * Every node's Tag is a ListItem whose Value is the bar or control it shows, and the dirty flag
 * and createdItems tell the base editor what changed.
 */
namespace ObroVik.Design
{
    #region using

    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Drawing.Design;
    using ObroVik.MSO;
    using System.Collections.Generic;
    using Utilities = ObroVik.Projects.Common.Utilities;

    #endregion

    /// <summary>
    /// Collection-editor form for a main-menu bar. The tree (listBox) holds the edited bar as its
    /// single root, with its controls and the contents of its popups beneath it. Toolbar buttons
    /// and the context menu add, delete and move controls. The inherited up, down, left and right
    /// buttons reorder controls and move them between containers.
    /// </summary>
    internal class ADXMainMenuEditorForm : ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm
    {
        #region form controls

        /// <summary>
        /// Icons for the tree nodes, the toolbar buttons and the owner-drawn menu items; SetImage
        /// and the toolbar ImageIndex values index into it. It belongs to components, so Dispose
        /// releases it.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Context menu of the tree. Its items are in the same order as topToolBar's buttons,
        /// because menuItem_Click and menuItem_DrawItem find the matching button by the menu item's
        /// Index.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem buttonMenuItem;
        private System.Windows.Forms.MenuItem comboMenuItem;
        private System.Windows.Forms.MenuItem deleteMenuItem;
        private System.Windows.Forms.MenuItem upMenuItem;
        private System.Windows.Forms.MenuItem downMenuItem;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ToolBar topToolBar;
        private System.Windows.Forms.ToolBarButton buttonButton;
        private System.Windows.Forms.ToolBarButton comboButton;
        private System.Windows.Forms.ToolBarButton dropdownButton;
        private System.Windows.Forms.ToolBarButton textButton;
        private System.Windows.Forms.ToolBarButton popupButton;
        private System.Windows.Forms.ToolBarButton controlButton;
        private System.Windows.Forms.ToolBarButton advancedButton;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton deleteButton;
        private System.Windows.Forms.MenuItem dropdownMenuItem;
        private System.Windows.Forms.MenuItem textMenuItem;
        private System.Windows.Forms.MenuItem popupMenuItem;
        private System.Windows.Forms.MenuItem controlMenuItem;
        private System.Windows.Forms.MenuItem advMenuItem;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton moveupButton;
        private System.Windows.Forms.ToolBarButton movedownButton;
        /// <summary>
        /// Ticks every 300 ms once enabled; its tick handler only switches it off again.
        /// </summary>
        private System.Windows.Forms.Timer timerSize;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton styleButton;
        /// <summary>
        /// Drop-down of styleButton with three style entries; styleMenu_Click turns the chosen
        /// entry's Index into a style value for the preview and into currentStyle.
        /// </summary>
        private System.Windows.Forms.ContextMenu styleContextMenu;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private IContainer components;

        #endregion

        /// <summary>
        /// COM preview bar drawn inside topPanel, created by CreateDesigner and released by
        /// DestroyDesigner. It is null when no preview class is registered or creation failed, and
        /// every preview call in this class is made only after checking it for null.
        /// </summary>
        private IADXCommandBar commandbarDesigner = null;

        /// <summary>
        /// Panel height computed by DoBarResize and reapplied by RestoreSettings; it stays 0 until
        /// DoBarResize has run.
        /// </summary>
        private int topPanelHeight;
        /// <summary>
        /// Receives events from the preview bar; connected in CreateDesigner and disposed in
        /// DestroyDesigner.
        /// </summary>
        private DesignerEvents_SinkHelper designerEvents;
        /// <summary>
        /// One-based position of the checked entry in styleContextMenu, from 1 to 3; it starts at
        /// 1, so Load checks the first entry.
        /// </summary>
        private int currentStyle = 1;
        /// <summary>
        /// Cleared while DoControlSelect runs, so that UpdateEnabled does not send SelectControl
        /// back to the preview for a selection made through DoControlSelect.
        /// </summary>
        private bool allowSelection = true;

        /// <summary>
        /// Builds the controls without passing an editor to the base form.
        /// </summary>
        public ADXMainMenuEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base form receives the owning tree-view collection editor, and then this class
        /// builds its own controls on top of the inherited ones.
        /// </summary>
        public ADXMainMenuEditorForm(ADXCustomTreeViewCollectionEditor editor)
            : base(editor)
        {
            InitializeComponent();
        }

        #region InitializeComponent

        /// <summary>
        /// Disposes the components container, which owns imageList1 and timerSize, before the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-generated setup. The ComboBox, DropDown, Edit and Advanced Control add items
        /// and buttons are hidden, and so are the up and down toolbar buttons and one separator.
        /// Every owner-drawn menu item starts disabled until UpdateEnabled enables it for the
        /// current selection.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // addButton
            this.addButton.Name = "addButton";
            // cancelButton
            this.cancelButton.Name = "cancelButton";
            // addDownButton
            this.addDownButton.Name = "addDownButton";
            // listBox
            this.listBox.Name = "listBox";
            // propertyBrowser
            this.propertyBrowser.Name = "propertyBrowser";
            // downButton
            this.downButton.Name = "downButton";
            // okButton
            this.okButton.Name = "okButton";
            // helpButton
            this.helpButton.Name = "helpButton";
            // membersLabel
            this.membersLabel.Name = "membersLabel";
            // propertiesLabel
            this.propertiesLabel.Name = "propertiesLabel";
            // upButton
            this.upButton.Name = "upButton";
            // removeButton
            this.removeButton.Name = "removeButton";
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            // topPanel
            this.topPanel.BackColor = System.Drawing.SystemColors.Control;
            this.topPanel.Controls.Add(this.topToolBar);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(665, 28);
            // imageList1
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            // contextMenu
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
            // buttonMenuItem
            this.buttonMenuItem.Enabled = false;
            this.buttonMenuItem.Index = 0;
            this.buttonMenuItem.OwnerDraw = true;
            this.buttonMenuItem.Text = "Button";
            this.buttonMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.buttonMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.buttonMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // comboMenuItem
            this.comboMenuItem.Enabled = false;
            this.comboMenuItem.Index = 1;
            this.comboMenuItem.OwnerDraw = true;
            this.comboMenuItem.Text = "ComboBox";
            this.comboMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.comboMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.comboMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            this.comboMenuItem.Visible = false;
            // dropdownMenuItem
            this.dropdownMenuItem.Enabled = false;
            this.dropdownMenuItem.Index = 2;
            this.dropdownMenuItem.OwnerDraw = true;
            this.dropdownMenuItem.Text = "DropDown";
            this.dropdownMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.dropdownMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.dropdownMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            this.dropdownMenuItem.Visible = false;
            // textMenuItem
            this.textMenuItem.Enabled = false;
            this.textMenuItem.Index = 3;
            this.textMenuItem.OwnerDraw = true;
            this.textMenuItem.Text = "Edit";
            this.textMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.textMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.textMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            this.textMenuItem.Visible = false;
            // popupMenuItem
            this.popupMenuItem.Enabled = false;
            this.popupMenuItem.Index = 4;
            this.popupMenuItem.OwnerDraw = true;
            this.popupMenuItem.Text = "Popup Menu";
            this.popupMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.popupMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.popupMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // controlMenuItem
            this.controlMenuItem.Enabled = false;
            this.controlMenuItem.Index = 5;
            this.controlMenuItem.OwnerDraw = true;
            this.controlMenuItem.Text = "Office Control";
            this.controlMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.controlMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.controlMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // advMenuItem
            this.advMenuItem.Enabled = false;
            this.advMenuItem.Index = 6;
            this.advMenuItem.OwnerDraw = true;
            this.advMenuItem.Text = "Advanced Control";
            this.advMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.advMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.advMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            this.advMenuItem.Visible = false;
            // menuItem1
            this.menuItem1.Index = 7;
            this.menuItem1.Text = "-";
            // deleteMenuItem
            this.deleteMenuItem.Enabled = false;
            this.deleteMenuItem.Index = 8;
            this.deleteMenuItem.OwnerDraw = true;
            this.deleteMenuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.deleteMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.deleteMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // menuItem2
            this.menuItem2.Index = 9;
            this.menuItem2.Text = "-";
            // upMenuItem
            this.upMenuItem.Enabled = false;
            this.upMenuItem.Index = 10;
            this.upMenuItem.OwnerDraw = true;
            this.upMenuItem.Text = "Move Up";
            this.upMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.upMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.upMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // downMenuItem
            this.downMenuItem.Enabled = false;
            this.downMenuItem.Index = 11;
            this.downMenuItem.OwnerDraw = true;
            this.downMenuItem.Text = "Move Down";
            this.downMenuItem.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem_DrawItem);
            this.downMenuItem.Click += new System.EventHandler(this.menuItem_Click);
            this.downMenuItem.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem_MeasureItem);
            // topToolBar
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
            // buttonButton
            this.buttonButton.ImageIndex = 0;
            this.buttonButton.ToolTipText = "ADXCommandBarButton";
            // comboButton
            this.comboButton.ImageIndex = 1;
            this.comboButton.ToolTipText = "ADXCommandBarComboBox";
            this.comboButton.Visible = false;
            // dropdownButton
            this.dropdownButton.ImageIndex = 2;
            this.dropdownButton.ToolTipText = "ADXCommandBarDropDownList";
            this.dropdownButton.Visible = false;
            // textButton
            this.textButton.ImageIndex = 3;
            this.textButton.ToolTipText = "ADXCommandBarEdit";
            this.textButton.Visible = false;
            // popupButton
            this.popupButton.ImageIndex = 4;
            this.popupButton.ToolTipText = "ADXCommandBarPopup";
            // controlButton
            this.controlButton.ImageIndex = 5;
            this.controlButton.ToolTipText = "ADXCommandBarControl";
            // advancedButton
            this.advancedButton.ImageIndex = 6;
            this.advancedButton.ToolTipText = "ADXCommandBarAdvancedControl";
            this.advancedButton.Visible = false;
            // toolBarButton8
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // deleteButton
            this.deleteButton.ImageIndex = 7;
            this.deleteButton.ToolTipText = "Delete";
            // toolBarButton1
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButton1.Visible = false;
            // moveupButton
            this.moveupButton.ImageIndex = 8;
            this.moveupButton.ToolTipText = "Move Up";
            this.moveupButton.Visible = false;
            // movedownButton
            this.movedownButton.ImageIndex = 9;
            this.movedownButton.ToolTipText = "Move Down";
            this.movedownButton.Visible = false;
            // toolBarButton2
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // styleButton
            this.styleButton.DropDownMenu = this.styleContextMenu;
            this.styleButton.ImageIndex = 11;
            this.styleButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.styleButton.ToolTipText = "Style";
            // styleContextMenu
            this.styleContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3,
            this.menuItem4,
            this.menuItem5});
            // menuItem3
            this.menuItem3.Index = 0;
            this.menuItem3.Text = "Office 2003";
            this.menuItem3.Click += new System.EventHandler(this.styleMenu_Click);
            // menuItem4
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "Office XP";
            this.menuItem4.Click += new System.EventHandler(this.styleMenu_Click);
            // menuItem5
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "Office 2000";
            this.menuItem5.Click += new System.EventHandler(this.styleMenu_Click);
            // timerSize
            this.timerSize.Interval = 300;
            this.timerSize.Tick += new System.EventHandler(this.timerSize_Tick);
            // ADXCommandBarEditorForm
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ADXCommandBarEditorForm";
            this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IADXCommandBarEditorForm implementation
        /// <summary>
        /// Reapplies the stored panel height and shifts the layout table to fit, in the same way as
        /// DoBarResize, then lets the base form restore the window size.
        /// </summary>
        override protected void RestoreSettings()
        {
            topPanel.Height = this.topPanelHeight;

            // shiftH is how far the table moves up; adding it to the height keeps the table's
            // bottom edge where it was. Example: Top 60, panel 50 and originalTableShift 4 give
            // shiftH 6, so Top becomes 54 and the height grows by 6.
            int shiftH = this.overArchingTableLayoutPanel.Top - (topPanel.Height + this.originalTableShift);
            this.overArchingTableLayoutPanel.Top = topPanel.Height + this.originalTableShift;
            this.overArchingTableLayoutPanel.Height = this.overArchingTableLayoutPanel.Height + shiftH;
            RestoreSize();
        }

        /// <summary>
        /// Resizes topPanel from the given height; the width is not used. The panel gets that
        /// height plus the first toolbar button's height plus 6, for example 22 + 22 + 6 = 50. The
        /// table below is then moved as in RestoreSettings, and the result is stored so
        /// RestoreSettings can repeat it.
        /// </summary>
        override internal void DoBarResize(int width, int height)
        {
            this.topPanelHeight = height + this.topToolBar.Buttons[0].Rectangle.Height + 6;
            topPanel.Height = this.topPanelHeight;

            int shiftH = this.overArchingTableLayoutPanel.Top - (topPanel.Height + this.originalTableShift);
            this.overArchingTableLayoutPanel.Top = topPanel.Height + this.originalTableShift;
            this.overArchingTableLayoutPanel.Height = this.overArchingTableLayoutPanel.Height + shiftH;
        }
        /// <summary>
        /// Looks for the node whose bar or control tag matches controlID. It checks every node on
        /// this level first, and only then recurses into each node's children in order, so a match
        /// on a higher level wins. It returns null when nothing matches. A node whose value is not
        /// a bar is read as a control.
        /// </summary>
        protected TreeNode FindNode(string controlID, TreeNodeCollection collection)
        {
            TreeNode foundNode = null;
            for (int i = 0; i < collection.Count; i++)
            {
                if (collection[i] != null)
                {
                    string tag = string.Empty;
                    object value = ((ListItem)collection[i].Tag).Value;
                    if (value is ADXCommandBar)
                        tag = (value as ADXCommandBar).CommandBarTag;
                    else
                        tag = (value as ADXCommandBarControl).ControlTag;
                    if (Utilities.CompareADXStrings(controlID, tag))
                    {
                        foundNode = collection[i];
                        break;
                    }
                }
            }
            // Second pass, reached only when nothing on this level matched: it searches each
            // subtree in turn and stops at the first hit.
            if (foundNode == null)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i] != null && collection[i].Nodes != null && collection[i].Nodes.Count > 0)
                    {
                        foundNode = this.FindNode(controlID, collection[i].Nodes);
                        if (foundNode != null)
                            break;
                    }
                }
            }
            return foundNode;
        }
        /// <summary>
        /// Selects and reveals the tree node for a control tag. An unknown tag leaves the selection
        /// and the buttons unchanged. allowSelection is off for the whole call and is restored in
        /// finally even if something throws, so UpdateEnabled refreshes the buttons without calling
        /// SelectControl on the preview again.
        /// </summary>
        override internal void DoControlSelect(string controlID)
        {
            this.allowSelection = false;
            try
            {
                TreeNode foundNode = this.FindNode(controlID, listBox.Nodes);
                if (foundNode != null)
                {
                    listBox.SelectedNode = foundNode;
                    // Expanding the parent makes a nested match visible in the tree.
                    if (foundNode.Parent != null)
                        foundNode.Parent.Expand();
                    this.UpdateEnabled();
                }
            }
            finally
            {
                this.allowSelection = true;
            }
        }
        /// <summary>
        /// Creates the preview once and does nothing while one exists. Type.GetTypeFromProgID with
        /// throwOnError false returns null when the COM class is not registered; the form then runs
        /// without a preview and the top panel is left as it was.
        /// </summary>
        override internal void CreateDesigner()
        {
            if (this.commandbarDesigner == null)
            {
                try
                {
                    Type _TypeCommandbar = Type.GetTypeFromProgID("AdxNETDesign.AdxCommandBar", false);
                    if (_TypeCommandbar != null)
                    {
                        this.commandbarDesigner = Activator.CreateInstance(_TypeCommandbar) as IADXCommandBar;
                        // The bar is created as a child of topPanel's window handle, passed as a
                        // 64-bit integer, with the default docking style.
                        this.commandbarDesigner.CreateCommandBar(topPanel.Handle.ToInt64(), default(ADXDockingStyle));

                        // The event sink is connected only after the bar exists.
                        this.designerEvents = new DesignerEvents_SinkHelper(this);
                        this.designerEvents.ConnectTo(this.commandbarDesigner);

                        // The panel grows to 26 plus the toolbar's height. The toolbar is docked
                        // at the panel's bottom, which leaves the space above it for the preview,
                        // and the table is then moved down as in RestoreSettings.
                        topPanel.Height = 26 + this.topToolBar.Height;

                        int shiftH = this.overArchingTableLayoutPanel.Top - (topPanel.Height + this.originalTableShift);
                        this.overArchingTableLayoutPanel.Top = topPanel.Height + this.originalTableShift;
                        this.overArchingTableLayoutPanel.Height = this.overArchingTableLayoutPanel.Height + shiftH;

                        topPanel.Visible = true;
                    }
                }
                catch (System.Exception ex)
                {
                    // On any failure the error is shown, the panel is hidden and a partly created
                    // preview is released. commandbarDesigner stays null, so later calls skip the
                    // preview.
                    MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    topPanel.Visible = false;
                    if (this.commandbarDesigner != null)
                    {
                        Marshal.ReleaseComObject(this.commandbarDesigner);
                        this.commandbarDesigner = null;
                    }
                }
            }
        }
        /// <summary>
        /// Tears the preview down in the reverse order of CreateDesigner: the event sink is
        /// disposed, the bar is destroyed and the COM reference is released. Clearing the field
        /// lets CreateDesigner build a new one. Without a preview it does nothing.
        /// </summary>
        override internal void DestroyDesigner()
        {
            if (this.commandbarDesigner != null)
            {
                this.designerEvents.Dispose();

                this.commandbarDesigner.DestroyCommandBar();
                Marshal.ReleaseComObject(this.commandbarDesigner);
                this.commandbarDesigner = null;
            }
        }
        /// <summary>
        /// Returns a fixed identifier string for this editor's designer.
        /// </summary>
        override internal string DesignerID()
        {
            return "MainMenuControlsDesigner";
        }
        #endregion

        #region implementation

        /// <summary>
        /// Adds one tree node for each control of a popup, in collection order, and recurses into
        /// nested popups, so the whole subtree is mirrored. Each control is also recorded in
        /// originalItems. With a preview, each control is added under its owning popup's tag and
        /// given its properties.
        /// </summary>
        private void ProcessSubNodes(TreeNode parent, ADXCommandBarPopupControlCollection controls)
        {
            for (int i = 0; i < controls.Count; i++)
            {
                ADXCommandBarControl child = controls[i];
                TreeNode childNode = new TreeNode();
                ListItem item = new ListItem(child);
                childNode.Tag = item;
                childNode.ImageIndex = this.SetImage(child);
                childNode.SelectedImageIndex = childNode.ImageIndex;
                // The node text falls back to the site name when the caption is empty.
                if (child.Caption != string.Empty)
                    childNode.Text = child.Caption;
                else
                    childNode.Text = child.Site.Name;

                parent.Nodes.Add(childNode);
                this.originalItems.Add(child);
                if (this.commandbarDesigner != null)
                {
                    // The parent tag comes from the popup that owns the control's collection, not
                    // from the parent tree node.
                    this.commandbarDesigner.ToolBar.AddControl(this.GetControlType(child),
                        (child.Collection.Owner as ADXCommandBarPopup).ControlTag, child.ControlTag, child.Caption);
                    this.SynchronizeProps(child);
                }

                //recursively
                if ((child is ADXCommandBarPopup))
                    this.ProcessSubNodes(childNode, (child as ADXCommandBarPopup).Controls);
            }
        }

        /// <summary>
        /// Rebuilds everything from the edited value. It clears originalItems and the tree; then,
        /// when EditValue is set, it adds the root bar and its controls to the tree and the preview
        /// inside BeginUpdate/EndUpdate pairs. Afterwards the root is selected, the tree expanded
        /// and the buttons refreshed. With a null EditValue the tree stays empty and only the item
        /// height is adjusted.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            this.collectionUpdated = false;
            // originalItems is created on first use and emptied on every rebuild, so it lists only
            // the controls of the current value.
            if (originalItems == null)
                originalItems = new System.Collections.ArrayList();
            originalItems.Clear();
            listBox.Nodes.Clear();

            if (this.EditValue != null)
            {
                ADXCommandBar commandbar = null;
                ADXCommandBarControl control = null;
                TreeNode rootNode = null;
                ListItem item = null;

                try
                {
                    listBox.BeginUpdate();
                    if (this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.BeginUpdate(string.Empty);

                    // The window title depends on the type of the edited instance; the first
                    // matching test wins.
                    if (Context.Instance is ObroVik.MSO.ADXOlExplorerMainMenu)
                        this.Text = "ADXOlExplorerMainMenu Controls Collection";
                    else if (Context.Instance is ObroVik.MSO.ADXOlInspectorMainMenu)
                        this.Text = "ADXOlInspectorMainMenu Controls Collection";
                    else
                        this.Text = "ADXMainMenu Controls Collection";

                    // The property grid gets a site built from the editor context.
                    propertyBrowser.Site = new PropertyGridSite(Context, propertyBrowser);

                    rootNode = new TreeNode();
                    // Context.Instance is the bar being edited; it becomes the single root node.
                    commandbar = Context.Instance as ADXCommandBar;
                    item = new ListItem(commandbar);
                    rootNode.Tag = item;
                    rootNode.ImageIndex = SetImage(commandbar);
                    rootNode.SelectedImageIndex = rootNode.ImageIndex;
                    if (commandbar.CommandBarName != string.Empty)
                        rootNode.Text = commandbar.CommandBarName;
                    else
                        rootNode.Text = commandbar.Site.Name;
                    listBox.Nodes.Add(rootNode);
                    // The root goes into the preview as the main-menu type with an empty parent
                    // tag. Top-level controls are then parented by its CommandBarTag.
                    if (this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.AddControl(ADXControlType.ctADXCommandBarMainMenu, string.Empty, commandbar.CommandBarTag, string.Empty);

                    // Items holds only the top-level controls. ProcessSubNodes descends into
                    // popups, so originalItems ends up holding controls at every depth.
                    foreach (object obj in Items)
                    {
                        TreeNode childNode = new TreeNode();
                        control = obj as ADXCommandBarControl;
                        item = new ListItem(control);
                        childNode.Tag = item;
                        childNode.ImageIndex = SetImage(control);
                        childNode.SelectedImageIndex = childNode.ImageIndex;
                        if (control.Caption != string.Empty)
                            childNode.Text = control.Caption;
                        else
                            childNode.Text = control.Site.Name;

                        rootNode.Nodes.Add(childNode);
                        this.originalItems.Add(control);
                        if (this.commandbarDesigner != null)
                        {
                            this.commandbarDesigner.ToolBar.AddControl(GetControlType(control),
                                commandbar.CommandBarTag, control.ControlTag, control.Caption);
                            this.SynchronizeProps(control);
                        }

                        //recursively
                        if (control is ADXCommandBarPopup)
                            ProcessSubNodes(childNode, (control as ADXCommandBarPopup).Controls);
                    }
                }
                finally
                {
                    // EndUpdate runs in finally, so the tree and the preview resume drawing even
                    // if the build fails part way.
                    listBox.EndUpdate();
                    if (this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.EndUpdate(string.Empty);
                }
                // Selection is set after EndUpdate, on the root, so the property grid and the
                // buttons start from the bar.
                listBox.SelectedNode = rootNode;
                listBox.ExpandAll();

                UpdateEnabled();
            }
            AdjustListBoxItemHeight();
        }

        /// <summary>
        /// Maps a control to the preview's control type. Tests run in order and the first match
        /// wins, so a subclass must be tested before its base type. Any other non-null control
        /// becomes an advanced control, and null maps to the main-control type.
        /// </summary>
        private ADXControlType GetControlType(ADXCommandBarControl control)
        {
            if (control is ADXCommandBarButton)
                return ADXControlType.ctADXCommandBarButton;
            else if (control is ADXCommandBarComboBox)
                return ADXControlType.ctADXCommandBarComboBox;
            else if (control is ADXCommandBarEdit)
                return ADXControlType.ctADXCommandBarEdit;
            else if (control is ADXCommandBarDropDownList)
                return ADXControlType.ctADXCommandBarDropDownList;
            else if (control is ADXCommandBarPopup)
                return ADXControlType.ctADXCommandBarPopup;
            else if (control is ADXCommandBarAdvancedControl)
                return ADXControlType.ctADXCommandBarAdvancedControl;
            else if (control != null)
                return ObroVik.MSO.ADXControlType.ctADXCommandBarAdvancedControl;
            else
                return ObroVik.MSO.ADXControlType.ctADXCommandBarMainControl;
        }

        /// <summary>
        /// Forwards one property change to the preview. The property name picks the preview
        /// property, and the call is wrapped in BeginUpdate/EndUpdate on the control's tag. A name
        /// not listed here changes nothing, though the update pair still runs. Errors are shown in
        /// a message box and not thrown, so a failing preview does not block the property edit.
        /// </summary>
        private void UpdateProps(ADXCommandBarControl control, string propName, object oldValue, object newValue)
        {
            try
            {
                if (this.commandbarDesigner != null)
                {
                    try
                    {
                        this.commandbarDesigner.ToolBar.BeginUpdate(control.ControlTag);
                        if (Utilities.CompareADXStrings(propName, "BeginGroup"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXBeginGroup, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Caption"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXCaption, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Enabled"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXEnabled, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Height"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXControlHeight, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Width"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXControlWidth, newValue);
                        else if (Utilities.CompareADXStrings(propName, "TooltipText"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXTooltipText, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Visible"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXVisible, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Style"))
                        {
                            // Only buttons hold an ADXMsoButtonStyle, which is translated into the
                            // preview's numbering; other controls pass their Style value
                            // unchanged.
                            if (control is ADXCommandBarButton)
                                this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                    ADXControlPropertyType.ctADXButtonStyle, TranslateButtonStyle((ADXMsoButtonStyle)newValue));
                            else
                                this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                    ADXControlPropertyType.ctADXButtonStyle, newValue);
                        }
                        else if (Utilities.CompareADXStrings(propName, "State"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXContainerState, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Image") || Utilities.CompareADXStrings(propName, "ImageTransparentColor"))
                        {
                            // Image and ImageTransparentColor both resend the whole picture. The
                            // image list is the button's own, or else the designer root
                            // component's "Images" property, and the index must fall inside it. A
                            // clone of that image is made transparent, unless the colour is
                            // Color.Transparent, and converted to an IPicture; when no image
                            // resolves, null is sent.
                            IPicture picture = null;
                            try
                            {
                                if (control.AsButton.Image > -1)
                                {
                                    ImageList imageList = null;
                                    if (control.AsButton.ImageList == null)
                                    {
                                        IDesignerHost host = (IDesignerHost)this.Context.GetService(typeof(IDesignerHost));
                                        if (host != null)
                                        {
                                            PropertyDescriptorCollection propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(host.RootComponent);
                                            PropertyDescriptor imageListProp = propertyDescriptorCollection.Find("Images", false);
                                            if (imageListProp != null)
                                                imageList = (ImageList)imageListProp.GetValue(host.RootComponent);
                                        }
                                    }
                                    else
                                        imageList = control.AsButton.ImageList;

                                    if (imageList != null && imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
                                    {
                                        Bitmap bitmap = null;
                                        try
                                        {
                                            bitmap = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
                                            if (bitmap != null)
                                            {
                                                if (control.AsButton.ImageTransparentColor != Color.Transparent)
                                                    bitmap.MakeTransparent(control.AsButton.ImageTransparentColor);
                                                picture = PictureConverter.ImageToIPicture(bitmap);
                                            }
                                        }
                                        finally
                                        {
                                            // The bitmap clone is disposed once it has been
                                            // converted; the COM picture is released in the outer
                                            // finally, after the preview has received it.
                                            if (bitmap != null)
                                                bitmap.Dispose();
                                        }
                                    }
                                }
                                this.commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag,
                                    ADXControlPropertyType.ctADXImage, picture);
                            }
                            finally
                            {
                                if (picture != null)
                                    Marshal.ReleaseComObject(picture);
                            }
                        }
                        else if (Utilities.CompareADXStrings(propName, "ImageList"))
                        {
                            // A new image list is checked against the current Image index.
                            // Example: Image 5 with a list of 3 images resets Image to -1 and
                            // sends a null picture. A null list sends null without touching Image.
                            IPicture picture = null;
                            try
                            {
                                if (newValue != null && control.AsButton.Image > -1)
                                {
                                    ImageList imageList = control.AsButton.ImageList;
                                    if (imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
                                    {
                                        Bitmap bitmap = null;
                                        try
                                        {
                                            bitmap = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
                                            if (bitmap != null)
                                            {
                                                if (control.AsButton.ImageTransparentColor != Color.Transparent)
                                                    bitmap.MakeTransparent(control.AsButton.ImageTransparentColor);
                                                picture = PictureConverter.ImageToIPicture(bitmap);
                                            }
                                        }
                                        finally
                                        {
                                            if (bitmap != null)
                                                bitmap.Dispose();
                                        }
                                    }
                                    else
                                        control.AsButton.Image = -1;
                                }
                                this.commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag,
                                    ADXControlPropertyType.ctADXImage, picture);
                            }
                            finally
                            {
                                if (picture != null)
                                    Marshal.ReleaseComObject(picture);
                            }
                        }
                        else if (Utilities.CompareADXStrings(propName, "Text"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXControlText, newValue);
                        else if (Utilities.CompareADXStrings(propName, "SelectedItemIndex"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXListIndex, newValue);
                        else if (Utilities.CompareADXStrings(propName, "Items"))
                        {
                            // The item collection is sent as its ToString() text; other control
                            // types ignore Items.
                            if (control is ADXCommandBarComboBox)
                                this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                    ADXControlPropertyType.ctADXItems, control.AsComboBox.Items.ToString());
                            else if (control is ADXCommandBarDropDownList)
                                this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                    ADXControlPropertyType.ctADXItems, control.AsDropDownList.Items.ToString());
                        }
                        else if (Utilities.CompareADXStrings(propName, "ListIndex"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXListIndex, (int)newValue);
                        else if (Utilities.CompareADXStrings(propName, "DropDownLines"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXDropDownCount, newValue);
                        else if (Utilities.CompareADXStrings(propName, "DropDownWidth"))
                            this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                                ADXControlPropertyType.ctADXDropDownWidth, newValue);
                    }
                    finally
                    {
                        this.commandbarDesigner.ToolBar.EndUpdate(control.ControlTag);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Button style numbering used by the preview; these member values are sent as they are
        /// through UpdateProp.
        /// </summary>
        private enum InternalButtonStyle
        {
            baButtonAutomatic = 0,
            baButtonIcon = 1,
            baButtonCaption = 2,
            baButtonIconAndCaption = 3,
            baButtonIconAndWrapCaption = 4,
            baButtonIconAndCaptionBellow = 5,
            baButtonWrapCaption = 6,
            baButtonIconAndWrapCaptionBellow = 7
        }

        /// <summary>
        /// Maps an ADXMsoButtonStyle to the InternalButtonStyle member of the same kind; for
        /// example, msoButtonIcon becomes baButtonIcon (1). Any unlisted value falls back to
        /// automatic (0).
        /// </summary>
        private InternalButtonStyle TranslateButtonStyle(ADXMsoButtonStyle style)
        {
            switch (style)
            {
                case ADXMsoButtonStyle.msoButtonAutomatic:
                    return InternalButtonStyle.baButtonAutomatic;
                case ADXMsoButtonStyle.msoButtonCaption:
                    return InternalButtonStyle.baButtonCaption;
                case ADXMsoButtonStyle.msoButtonIcon:
                    return InternalButtonStyle.baButtonIcon;
                case ADXMsoButtonStyle.msoButtonIconAndCaption:
                    return InternalButtonStyle.baButtonIconAndCaption;
                case ADXMsoButtonStyle.msoButtonIconAndCaptionBelow:
                    return InternalButtonStyle.baButtonIconAndCaptionBellow;
                case ADXMsoButtonStyle.msoButtonIconAndWrapCaption:
                    return InternalButtonStyle.baButtonIconAndWrapCaption;
                case ADXMsoButtonStyle.msoButtonIconAndWrapCaptionBelow:
                    return InternalButtonStyle.baButtonIconAndWrapCaptionBellow;
                case ADXMsoButtonStyle.msoButtonWrapCaption:
                    return InternalButtonStyle.baButtonWrapCaption;
                default:
                    return InternalButtonStyle.baButtonAutomatic;
            }
        }
        /// <summary>
        /// Pushes the full state of one control to the preview: the common properties first, then a
        /// button's state, style and picture, then list or edit properties by type. Called from the
        /// initial build and from AddInstance. An error is shown in a message box and stops the
        /// rest of the push.
        /// </summary>
        private void SynchronizeProps(ADXCommandBarControl control)
        {
            try
            {
                if (this.commandbarDesigner != null)
                {
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXBeginGroup, control.BeginGroup);
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXCaption, control.Caption);
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXEnabled, control.Enabled);
                    // Height is not sent for combo boxes.
                    if (!(control is ADXCommandBarComboBox))
                       this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXControlHeight, control.Height);
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXTooltipText, control.TooltipText);
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXVisible, control.Visible);
                    this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                        ADXControlPropertyType.ctADXControlWidth, control.Width);

                    // A button's picture is resolved exactly as in the Image case of UpdateProps,
                    // with a null picture when nothing resolves.
                    if (control is ADXCommandBarButton)
                    {
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXContainerState, control.AsButton.State);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXButtonStyle, TranslateButtonStyle(control.AsButton.Style));

                        IPicture picture = null;
                        try
                        {
                            if (control.AsButton.Image > -1)
                            {
                                ImageList imageList = null;
                                if (control.AsButton.ImageList == null)
                                {
                                    IDesignerHost host = (IDesignerHost)this.Context.GetService(typeof(IDesignerHost));
                                    if (host != null)
                                    {
                                        PropertyDescriptorCollection propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(host.RootComponent);
                                        PropertyDescriptor imageListProp = propertyDescriptorCollection.Find("Images", false);
                                        if (imageListProp != null)
                                            imageList = (ImageList)imageListProp.GetValue(host.RootComponent);
                                    }
                                }
                                else
                                    imageList = control.AsButton.ImageList;

                                if (imageList != null && imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
                                {
                                    Bitmap bitmap = null;
                                    try
                                    {
                                        bitmap = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
                                        if (bitmap != null)
                                        {
                                            if (control.AsButton.ImageTransparentColor != Color.Transparent)
                                                bitmap.MakeTransparent(control.AsButton.ImageTransparentColor);
                                            picture = PictureConverter.ImageToIPicture(bitmap);
                                        }
                                    }
                                    finally
                                    {
                                        if (bitmap != null)
                                            bitmap.Dispose();
                                    }
                                }
                            }
                            this.commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag,
                                ADXControlPropertyType.ctADXImage, picture);
                        }
                        finally
                        {
                            if (picture != null)
                                Marshal.ReleaseComObject(picture);
                        }
                    }
                    // The combo box, drop-down list and edit cases exclude each other. Each sends
                    // its Style read through ADXCustomCommandBarComboBox.
                    if (control is ADXCommandBarComboBox)
                    {
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXItems, control.AsComboBox.Items.ToString());
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXControlText, control.AsComboBox.Text);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXListIndex, control.AsComboBox.ListIndex);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXDropDownCount, control.AsComboBox.DropDownLines);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                             ADXControlPropertyType.ctADXDropDownWidth, control.AsComboBox.DropDownWidth);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                           ADXControlPropertyType.ctADXButtonStyle, (control.AsComboBox as ADXCustomCommandBarComboBox).Style);
                    }
                    else if (control is ADXCommandBarDropDownList)
                    {
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXItems, control.AsDropDownList.Items.ToString());
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXControlText, control.AsDropDownList.Text);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXListIndex, control.AsDropDownList.ListIndex);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXDropDownCount, control.AsDropDownList.DropDownLines);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                             ADXControlPropertyType.ctADXDropDownWidth, control.AsDropDownList.DropDownWidth);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXButtonStyle, (control.AsDropDownList as ADXCustomCommandBarComboBox).Style);
                    }
                    else if (control is ADXCommandBarEdit)
                    {
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                            ADXControlPropertyType.ctADXButtonStyle, (control.AsEdit as ADXCustomCommandBarComboBox).Style);
                        this.commandbarDesigner.ToolBar.UpdateProp(control.ControlTag,
                             ADXControlPropertyType.ctADXControlText, control.AsEdit.Text);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the imageList1 index for a tree node. Control indices equal the add buttons'
        /// ImageIndex values (button 0 through advanced 6), so the tree and the toolbar show the
        /// same icon; the bar gets 10 and anything else -1. Plain ADXCommandBarControl is tested
        /// last so that its subclasses match first.
        /// </summary>
        private int SetImage(object component)
        {
            if (component is ADXCommandBar)
                return 10;
            if (component is ADXCommandBarButton)
                return 0;
            else if (component is ADXCommandBarComboBox)
                return 1;
            else if (component is ADXCommandBarDropDownList)
                return 2;
            else if (component is ADXCommandBarEdit)
                return 3;
            else if (component is ADXCommandBarPopup)
                return 4;
            else if (component is ADXCommandBarAdvancedControl)
                return 6;
            else if (component is ADXCommandBarControl)
                return 5;

            return -1;
        }

        /// <summary>
        /// Removal is allowed exactly when UpdateEnabled last enabled the delete toolbar button.
        /// </summary>
        protected override bool IsRemoveItemAllowed()
        {
            return this.deleteButton.Enabled;
        }

        /// <summary>
        /// Disables every toolbar button and context item, then enables them by what is selected.
        /// The bar enables every add command and leaves delete off, so the root can't be removed. A
        /// popup enables the add commands except advanced, plus the delete toolbar button. Any
        /// other control enables only delete. Without a selection, or in a read-only collection,
        /// only styleButton stays enabled.
        /// </summary>
        protected override void UpdateEnabled()
        {
            bool enabled = listBox.SelectedNode != null && this.CollectionEditable;

            propertyBrowser.Enabled = enabled;
            for (int i = 0; i < this.topToolBar.Buttons.Count; i++)
                this.topToolBar.Buttons[i].Enabled = false;
            // styleButton is usable even when nothing is selected.
            this.styleButton.Enabled = true;
            for (int i = 0; i < this.contextMenu.MenuItems.Count; i++)
                this.contextMenu.MenuItems[i].Enabled = false;

            upButton.Enabled = false;
            downButton.Enabled = false;

            if (enabled)
            {
                // Up and down follow whether the node has a sibling before or after it; the root
                // has neither.
                if (listBox.SelectedNode.PrevNode != null)
                {
                    upButton.Enabled = true;
                    this.upMenuItem.Enabled = true;
                }
                if (listBox.SelectedNode.NextNode != null)
                {
                    downButton.Enabled = true;
                    this.downMenuItem.Enabled = true;
                }

                object parentItem = null;
                if (listBox.SelectedNode.Parent != null)
                    parentItem = ((ListItem)(listBox.SelectedNode.Parent.Tag)).Value;

                object item;
                item = item = ((ListItem)listBox.SelectedNode.Tag).Value;
                if (item is ADXCommandBar)
                {
                    this.buttonButton.Enabled = this.CollectionEditable;
                    this.comboButton.Enabled = this.CollectionEditable;
                    this.dropdownButton.Enabled = this.CollectionEditable;
                    this.textButton.Enabled = this.CollectionEditable;
                    this.popupButton.Enabled = this.CollectionEditable;
                    this.controlButton.Enabled = this.CollectionEditable;
                    this.advancedButton.Enabled = this.CollectionEditable;

                    this.buttonMenuItem.Enabled = this.CollectionEditable;
                    this.comboMenuItem.Enabled = this.CollectionEditable;
                    this.dropdownMenuItem.Enabled = this.CollectionEditable;
                    this.textMenuItem.Enabled = this.CollectionEditable;
                    this.popupMenuItem.Enabled = this.CollectionEditable;
                    this.controlMenuItem.Enabled = this.CollectionEditable;
                    this.advMenuItem.Enabled = this.CollectionEditable;

                    // The preview's selection follows the tree unless DoControlSelect has cleared
                    // allowSelection.
                    if (this.allowSelection && this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.SelectControl(((ADXCommandBar)item).CommandBarTag);
                }
                else if (item is ADXCommandBarPopup)
                {
                    this.buttonButton.Enabled = this.CollectionEditable;
                    this.comboButton.Enabled = this.CollectionEditable;
                    this.dropdownButton.Enabled = this.CollectionEditable;
                    this.textButton.Enabled = this.CollectionEditable;
                    this.popupButton.Enabled = this.CollectionEditable;
                    this.controlButton.Enabled = this.CollectionEditable;
                    this.deleteButton.Enabled = this.CollectionEditable;

                    this.buttonMenuItem.Enabled = this.CollectionEditable;
                    this.comboMenuItem.Enabled = this.CollectionEditable;
                    this.dropdownMenuItem.Enabled = this.CollectionEditable;
                    this.textMenuItem.Enabled = this.CollectionEditable;
                    this.popupMenuItem.Enabled = this.CollectionEditable;
                    this.controlMenuItem.Enabled = this.CollectionEditable;

                    if (this.allowSelection && this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.SelectControl(((ADXCommandBarControl)item).ControlTag);
                    
                }
                else
                {
                    this.deleteButton.Enabled = this.CollectionEditable;
                    this.deleteMenuItem.Enabled = this.CollectionEditable;

                    if (this.allowSelection && this.commandbarDesigner != null)
                        this.commandbarDesigner.ToolBar.SelectControl(((ADXCommandBarControl)item).ControlTag);
                }
            }
            
            base.UpdateEnabled();
        }

        /// <summary>
        /// Gives the tree its icons and context menu, and tags each toolbar button with what it
        /// does. Add buttons carry the control Type to create, and command buttons carry a string.
        /// topToolBar_ButtonClick and menuItem_Click dispatch on that Tag.
        /// </summary>
        private void ADXTreeViewEditorForm_Load(object sender, System.EventArgs e)
        {
            listBox.ImageList = imageList1;
            listBox.ContextMenu = contextMenu;

            this.buttonButton.Tag = typeof(ADXCommandBarButton);
            this.comboButton.Tag = typeof(ADXCommandBarComboBox);
            this.dropdownButton.Tag = typeof(ADXCommandBarDropDownList);
            this.textButton.Tag = typeof(ADXCommandBarEdit);
            this.popupButton.Tag = typeof(ADXCommandBarPopup);
            this.controlButton.Tag = typeof(ADXCommandBarControl);
            this.advancedButton.Tag = typeof(ADXCommandBarAdvancedControl);
            this.deleteButton.Tag = "remove";
            this.moveupButton.Tag = "up";
            this.movedownButton.Tag = "down";
            this.styleButton.Tag = "style";
            // Applies the saved style through the same handler as the menu; without a preview
            // styleMenu_Click only sets the check mark.
            this.styleMenu_Click(this.styleContextMenu.MenuItems[this.currentStyle - 1], EventArgs.Empty);
        }

        /// <summary>
        /// A context item acts through the toolbar button at the same Index. Item 8 is the delete
        /// item and button 8 the delete button, and items 10 and 11 map to the hidden up and down
        /// buttons, so the two lists must stay aligned. A string tag runs delete, up or down, and a
        /// Type tag creates a control of that type.
        /// </summary>
        private void menuItem_Click(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.MenuItem targetItem = (System.Windows.Forms.MenuItem)sender;
            ToolBarButton btn = topToolBar.Buttons[targetItem.Index];
            if (btn.Tag is string)
            {
                if (Utilities.CompareADXStrings((string)btn.Tag, "remove"))
                {
                    RemoveButtonClick(btn, System.EventArgs.Empty);
                    return;
                }
                if (Utilities.CompareADXStrings((string)btn.Tag, "up"))
                {
                    // Up and down run the base form's handlers with the base up or down button as
                    // sender.
                    UpButtonClick(upButton, System.EventArgs.Empty);
                    return;
                }
                if (Utilities.CompareADXStrings((string)btn.Tag, "down"))
                {
                    DownButtonClick(downButton, System.EventArgs.Empty);
                    return;
                }
            }
            else if (btn.Tag is Type)
            {
                CreateAndAddInstance(btn.Tag as Type);
            }
        }
        /// <summary>
        /// Owner-draws a context item, taking its icon from the toolbar button at the same Index.
        /// When MenuHelper reports a separator it draws that and stops. An item beyond the
        /// toolbar's button count gets no icon (-1).
        /// </summary>
        private void menuItem_DrawItem(System.Object sender, DrawItemEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            MenuHelper mhelper = new MenuHelper(mi, e.Graphics, this.imageList1);
            // The item is drawn highlighted when its draw state includes Selected.
            bool highlighted = (((e.State & DrawItemState.Selected) > 0));
            mhelper.DrawBackground(e.Bounds, highlighted);
            if (mhelper.IsSeperator())
            {
                mhelper.DrawSeperator(e.Bounds);
                return;
            }
            int imageIndex = -1;
            if (mi.Index < this.topToolBar.Buttons.Count)
            {
                ToolBarButton btn = this.topToolBar.Buttons[mi.Index];
                imageIndex = btn.ImageIndex;
            }
            mhelper.DrawMenu(e.Bounds, highlighted, imageIndex);
        }
        /// <summary>
        /// MenuHelper sizes each owner-drawn item from its text and the shared image list.
        /// </summary>
        private void menuItem_MeasureItem(System.Object sender, MeasureItemEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            MenuHelper mhelper = new MenuHelper(mi, e.Graphics, this.imageList1);
            e.ItemHeight = mhelper.CalcHeight();
            e.ItemWidth = mhelper.CalcWidth();
        }

        /// <summary>
        /// Deletes the selected control after a Yes/No confirmation; No leaves everything
        /// unchanged. The neighbours are read first, because the node is gone afterwards. Selection
        /// then moves to the previous sibling, else the parent, else the next visible node.
        /// Controls created in this session are destroyed directly; original ones must pass
        /// CanRemoveInstance. In both cases the tree, the Items list and the preview are updated.
        /// </summary>
        protected override void RemoveButtonClick(System.Object sender, System.EventArgs e)
        {
            TreeNode parentNode = null;
            TreeNode nextNode = null;
            TreeNode prevNode = null;

            if (listBox.SelectedNode != null)
            {
                object parentObject = null;
                ListItem listItem = (ListItem)listBox.SelectedNode.Tag;

                if (System.Windows.Forms.MessageBox.Show("Would you like to delete the '" + this.GetDisplayShortText(listItem) + "' control?",
                    "ObroVik .NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // dirty is set once the user confirms, before any change is made.
                dirty = true;

                parentNode = listBox.SelectedNode.Parent;
                if (parentNode != null)
                    parentObject = ((ListItem)(parentNode.Tag)).Value;
                prevNode = listBox.SelectedNode.PrevNode;
                // NextVisibleNode can be a child of the deleted node; it is only used when there
                // is neither a previous sibling nor a parent.
                nextNode = listBox.SelectedNode.NextVisibleNode;
                try
                {
                    listBox.BeginUpdate();

                    // createdItems holds only controls added to the root in this session. They
                    // have no original state to keep, so they are destroyed and dropped, and Items,
                    // which the add already wrote, is rebuilt without them.
                    if (this.createdItems != null && this.createdItems.Contains(listItem.Value))
                    {
                        this.DestroyInstance(listItem.Value);
                        this.createdItems.Remove(listItem.Value);
                        listBox.SelectedNode.Remove();
                        listBox.SelectedNode = null;
                        object[] Items = new object[listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < Items.Length; i++)
                            Items[i] = ((ListItem)(listBox.Nodes[0].Nodes[i].Tag)).Value;
                        this.Items = Items;
                    }
                    else
                    {
                        try
                        {
                            // A refused removal throws so that DisplayError shows the message; the
                            // tree node then stays.
                            if (!this.CanRemoveInstance(listItem.Value))
                                throw new Exception("The collection editor can't remove the '" + GetDisplayText(listItem) + "' item.");

                            this.DestroyInstance(listItem.Value);

                            ADXCommandBarPopupControlCollection subRemoveItems;
                            // A popup parent gets a copy of its collection through its property
                            // descriptor, and then the old collection is cleared and disposed.
                            // This class uses the same write-back wherever a nested collection
                            // changes. Setting the value through TypeDescriptor lets the designer
                            // host record the change on the popup.
                            if (parentObject is ADXCommandBarPopup)
                            {
                                subRemoveItems = (parentObject as ADXCommandBarPopup).Controls;
                                TypeDescriptor.GetProperties(parentObject)["Controls"].SetValue(parentObject, subRemoveItems.Copy());
                                subRemoveItems.Clear();
                                subRemoveItems.Dispose();
                            }

                            listBox.SelectedNode.Remove();
                            listBox.SelectedNode = null;

                            // Items is rebuilt from the root's children in tree order, so it lists
                            // only top-level controls.
                            object[] Items = new object[listBox.Nodes[0].Nodes.Count];
                            for (int i = 0; i < Items.Length; i++)
                                Items[i] = ((ListItem)(listBox.Nodes[0].Nodes[i].Tag)).Value;
                            this.Items = Items;
                        }
                        catch (System.Exception ex)
                        {
                            DisplayError(ex);
                        }
                    }
                    // The preview deletes the control by its tag.
                    if (this.commandbarDesigner != null)
                    {
                        this.commandbarDesigner.ToolBar.BeginUpdate(string.Empty);
                        ADXCommandBarControl control = listItem.Value as ADXCommandBarControl;
                        this.commandbarDesigner.ToolBar.DeleteControl(control.ControlTag);
                        this.commandbarDesigner.ToolBar.EndUpdate(string.Empty);
                    }

                }
                finally
                {
                    listBox.EndUpdate();
                }
            }

            if (prevNode != null)
                listBox.SelectedNode = prevNode;
            else if (parentNode != null)
                listBox.SelectedNode = parentNode;
            else if (nextNode != null)
                listBox.SelectedNode = nextNode;

            base.RemoveButtonClick(sender, e);
        }
        /// <summary>
        /// Swaps the selected control with its previous sibling in the tree, the collection and the
        /// preview. The selected node must have a parent; UpdateEnabled enables up only for nodes
        /// with a previous sibling, which the root never has. Example: siblings A, B and C with C
        /// selected give prevIndex 1; C is removed and reinserted at 1, giving A, C, B.
        /// </summary>
        protected override void UpButtonClick(System.Object sender, System.EventArgs e)
        {
            TreeNode parentNode = listBox.SelectedNode.Parent;
            ListItem parentItem = (ListItem)parentNode.Tag;
            System.Collections.IList coll = null;
            if (parentItem.Value is ADXCommandBar)
                coll = (parentItem.Value as ADXCommandBar).Controls;
            else if (parentItem.Value is ADXCommandBarPopup)
                coll = (parentItem.Value as ADXCommandBarPopup).Controls;
            if (coll != null && listBox.SelectedNode.PrevNode != null)
            {
                TreeNode prevNode = listBox.SelectedNode.PrevNode;
                ListItem prevItem = (ListItem)prevNode.Tag;
                int prevIndex = coll.IndexOf(prevItem.Value);
                // A sibling missing from the collection makes the move a no-op.
                if (prevIndex > -1)
                {
                    object value = null;
                    dirty = true;
                    bool expanded = listBox.SelectedNode.IsExpanded;
                    // The clone carries the Tag and the child nodes. It takes the original's place
                    // because the original node is removed, and its expanded state is restored
                    // afterwards.
                    TreeNode movedTreeNode = listBox.SelectedNode.Clone() as TreeNode;
                    ListItem realNode = movedTreeNode.Tag as ListItem;
                    value = realNode.Value;

                    listBox.SelectedNode.Remove();
                    listBox.SelectedNode = null;

                    // Remove is invoked by reflection on the collection's concrete type rather
                    // than through IList.
                    coll.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, coll, new object[] { value });
                    parentNode.Nodes.Insert(prevNode.Index, movedTreeNode);
                    coll.Insert(prevIndex, value);

                    // change the controls order on the toolbar
                    if (this.commandbarDesigner != null)
                    {
                        ADXCommandBarControl control = value as ADXCommandBarControl;
                        // The preview reparents the control at its new index, under the tag of the
                        // bar or popup that owns it.
                        if (control.Collection.Owner is ADXCommandBar)
                        {
                            ADXCommandBar commandBar = control.Collection.Owner as ADXCommandBar;
                            this.commandbarDesigner.ToolBar.BeginUpdate(commandBar.CommandBarTag);
                            this.commandbarDesigner.ToolBar.SetParent(commandBar.CommandBarTag, control.ControlTag, prevIndex);
                            this.commandbarDesigner.ToolBar.EndUpdate(commandBar.CommandBarTag);
                        }
                        else if (control.Collection.Owner is ADXCommandBarPopup)
                        {
                            ADXCommandBarPopup parentControl = control.Collection.Owner as ADXCommandBarPopup;
                            this.commandbarDesigner.ToolBar.BeginUpdate(parentControl.ControlTag);
                            this.commandbarDesigner.ToolBar.SetParent(parentControl.ControlTag, control.ControlTag, prevIndex);
                            this.commandbarDesigner.ToolBar.EndUpdate(parentControl.ControlTag);
                        }
                    }
                    // A parent other than the edited bar needs the copy-and-write-back step; the
                    // edited bar itself does not.
                    if (!Context.Instance.Equals(parentItem.Value))
                    {
                        if (parentItem.Value is ADXCommandBar)
                        {
                            TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, (coll as ADXCommandBarControlCollection).Copy());
                            coll.Clear();
                            (coll as ADXCommandBarControlCollection).Dispose();
                        }
                        else if (parentItem.Value is ADXCommandBarPopup)
                        {
                            TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, (coll as ADXCommandBarPopupControlCollection).Copy());
                            coll.Clear();
                            (coll as ADXCommandBarPopupControlCollection).Dispose();
                        }
                    }
                    listBox.SelectedNode = movedTreeNode;
                    if (expanded)
                        listBox.SelectedNode.ExpandAll();
                }
            }
            base.UpButtonClick(sender, e);
        }
        /// <summary>
        /// Moves the next sibling above the selected one, which moves the selected control down by
        /// one. Example: A, B and C with A selected give itemIndex 0; B is removed and inserted at
        /// 0, giving B, A, C, and A stays selected. The rest follows UpButtonClick, including the
        /// write-back for nested parents.
        /// </summary>
        protected override void DownButtonClick(System.Object sender, System.EventArgs e)
        {
            TreeNode parentNode = listBox.SelectedNode.Parent;
            ListItem parentItem = (ListItem)parentNode.Tag;
            System.Collections.IList coll = null;
            if (parentItem.Value is ADXCommandBar)
                coll = (parentItem.Value as ADXCommandBar).Controls;
            else if (parentItem.Value is ADXCommandBarPopup)
                coll = (parentItem.Value as ADXCommandBarPopup).Controls;
            if (coll != null && listBox.SelectedNode.NextNode != null)
            {
                TreeNode node = listBox.SelectedNode;
                ListItem item = (ListItem)node.Tag;
                int itemIndex = coll.IndexOf(item.Value);
                if (itemIndex > -1)
                {
                    object value = null;
                    dirty = true;
                    // The expanded state is taken from the sibling that moves, not from the
                    // selected node.
                    bool expanded = listBox.SelectedNode.NextNode.IsExpanded;
                    TreeNode movedTreeNode = listBox.SelectedNode.NextNode.Clone() as TreeNode;
                    ListItem realNode = movedTreeNode.Tag as ListItem;
                    value = realNode.Value;

                    listBox.SelectedNode.NextNode.Remove();
                    listBox.SelectedNode = null;

                    coll.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, coll, new object[] { value });
                    parentNode.Nodes.Insert(node.Index, movedTreeNode);
                    coll.Insert(itemIndex, value);

                    // change the controls order on the toolbar
                    if (this.commandbarDesigner != null)
                    {
                        ADXCommandBarControl control = value as ADXCommandBarControl;
                        if (control.Collection.Owner is ADXCommandBar)
                        {
                            ADXCommandBar commandBar = control.Collection.Owner as ADXCommandBar;
                            this.commandbarDesigner.ToolBar.BeginUpdate(commandBar.CommandBarTag);
                            this.commandbarDesigner.ToolBar.SetParent(commandBar.CommandBarTag, control.ControlTag, itemIndex);
                            this.commandbarDesigner.ToolBar.EndUpdate(commandBar.CommandBarTag);
                        }
                        else if (control.Collection.Owner is ADXCommandBarPopup)
                        {
                            ADXCommandBarPopup parentControl = control.Collection.Owner as ADXCommandBarPopup;
                            this.commandbarDesigner.ToolBar.BeginUpdate(parentControl.ControlTag);
                            this.commandbarDesigner.ToolBar.SetParent(parentControl.ControlTag, control.ControlTag, itemIndex);
                            this.commandbarDesigner.ToolBar.EndUpdate(parentControl.ControlTag);
                        }

                    }

                    if (!Context.Instance.Equals(parentItem.Value))
                    {
                        if (parentItem.Value is ADXCommandBar)
                        {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, (coll as ADXCommandBarControlCollection).Copy());
                            coll.Clear();
                            (coll as ADXCommandBarControlCollection).Dispose();
                        } else if (parentItem.Value is ADXCommandBarPopup)
                        {
                            System.ComponentModel.TypeDescriptor.GetProperties(parentItem.Value)["Controls"].SetValue(parentItem.Value, (coll as ADXCommandBarPopupControlCollection).Copy());
                            coll.Clear();
                            (coll as ADXCommandBarPopupControlCollection).Dispose();
                        }
                    }
                    listBox.SelectedNode = node;
                    if (expanded)
                        movedTreeNode.ExpandAll();
                }
            }
            base.DownButtonClick(sender, e);
        }
        /// <summary>
        /// Moves the selected control out of its container into that container's own parent, right
        /// after the container. The local grandParentNode is the item's parent, and parentNode is
        /// its grandparent. Bars and advanced controls never move, and a top-level control has no
        /// grandparent, so nothing happens. Example: a control inside a popup at root index 1 goes
        /// to root index 2.
        /// </summary>
        protected override void LeftButtonClick(System.Object sender, System.EventArgs e)
        {
            if (listBox.SelectedNode != null)
            {
                TreeNode itemNode = listBox.SelectedNode;
                object item = ((ListItem)itemNode.Tag).Value;
                if (item is ADXCommandBar || item is ADXCommandBarAdvancedControl) return;

                TreeNode parentNode = null;
                TreeNode grandParentNode = itemNode.Parent;
                if (grandParentNode != null)
                    parentNode = grandParentNode.Parent;
                if (grandParentNode != null && parentNode != null)
                {
                    dirty = true;

                    object parent = ((ListItem)grandParentNode.Tag).Value;
                    object grandParent = ((ListItem)parentNode.Tag).Value;

                    int insertIndex = grandParentNode.Index + 1;

                    if (grandParent is ADXCommandBar || grandParent is ADXCommandBarPopup)
                    {
                        System.Collections.IList parentColl = null;
                        if (parent is ADXCommandBar)
                            parentColl = (parent as ADXCommandBar).Controls;
                        else if (parent is ADXCommandBarPopup)
                            parentColl = (parent as ADXCommandBarPopup).Controls;

                        // The item leaves its old collection before it is inserted into the new
                        // one.
                        grandParentNode.Nodes.Remove(itemNode);
                        parentColl.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, parentColl, new object[] { item });

                        // When the target is the bar only the tree, the collection and the preview
                        // change; no write-back follows.
                        if (grandParent is ADXCommandBar)
                        {
                            ADXCommandBarControlCollection grandParentColl = (grandParent as ADXCommandBar).Controls;

                            parentNode.Nodes.Insert(insertIndex, itemNode);
                            grandParentColl.Insert(insertIndex, item);
                            // change the controls order on the toolbar
                            if (this.commandbarDesigner != null)
                            {
                                this.commandbarDesigner.ToolBar.BeginUpdate((grandParent as ADXCommandBar).CommandBarTag);
                                this.commandbarDesigner.ToolBar.SetParent((grandParent as ADXCommandBar).CommandBarTag, (item as ADXCommandBarControl).ControlTag, (grandParentColl as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                                this.commandbarDesigner.ToolBar.EndUpdate((grandParent as ADXCommandBar).CommandBarTag);
                            }
                            listBox.SelectedNode = itemNode;
                        }
                        else if (grandParent is ADXCommandBarPopup)
                        {
                            ADXCommandBarPopupControlCollection grandParentColl = (grandParent as ADXCommandBarPopup).Controls;

                            parentNode.Nodes.Insert(insertIndex, itemNode);
                            grandParentColl.Insert(insertIndex, item);
                            // change the controls order on the toolbar
                            if (this.commandbarDesigner != null)
                            {
                                this.commandbarDesigner.ToolBar.BeginUpdate((grandParent as ADXCommandBarPopup).ControlTag);
                                this.commandbarDesigner.ToolBar.SetParent((grandParent as ADXCommandBarPopup).ControlTag, (item as ADXCommandBarControl).ControlTag, (grandParentColl as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                                this.commandbarDesigner.ToolBar.EndUpdate((grandParent as ADXCommandBarPopup).ControlTag);
                            }

                            // A popup target has its collection written back, so the designer
                            // records the change.
                            TypeDescriptor.GetProperties(grandParent)["Controls"].SetValue(grandParent, grandParentColl.Copy());
                            grandParentColl.Clear();
                            grandParentColl.Dispose();
                            listBox.SelectedNode = itemNode;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected control into its previous sibling, appended as that sibling's last
        /// child. Here parentNode is the previous sibling, and nothing happens when there is none
        /// or it is neither a bar nor a popup. Bars and advanced controls never move. Example: with
        /// popup A followed by the selected X, X becomes A's last child.
        /// </summary>
        protected override void RightButtonClick(System.Object sender, System.EventArgs e)
        {
            if (listBox.SelectedNode != null)
            {
                TreeNode itemNode = listBox.SelectedNode;
                object item = ((ListItem)itemNode.Tag).Value;
                if (item is ADXCommandBar || item is ADXCommandBarAdvancedControl) return;

                TreeNode parentNode = null;
                TreeNode grandParentNode = itemNode.Parent;
                if (grandParentNode != null)
                {
                    parentNode = itemNode.PrevNode;
                }

                if (grandParentNode != null && parentNode != null)
                {
                    object parent = ((ListItem)grandParentNode.Tag).Value;
                    object grandParent = ((ListItem)parentNode.Tag).Value;
                    if (grandParent is ADXCommandBar || grandParent is ADXCommandBarPopup)
                    {
                        dirty = true;

                        System.Collections.IList parentColl = null;
                        if (parent is ADXCommandBar)
                            parentColl = (parent as ADXCommandBar).Controls;
                        else if (parent is ADXCommandBarPopup)
                            parentColl = (parent as ADXCommandBarPopup).Controls;

                        grandParentNode.Nodes.Remove(itemNode);
                        parentColl.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, parentColl, new object[] { item });

                        // The old popup's collection is written back, and then read again from the
                        // popup.
                        if (parent is ADXCommandBarPopup)
                        {
                            TypeDescriptor.GetProperties(parent)["Controls"].SetValue(parent, parentColl.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, parentColl, null));
                            parentColl.Clear();
                            parentColl.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, parentColl, null);
                            parentColl = (parent as ADXCommandBarPopup).Controls;
                        }

                        if (grandParent is ADXCommandBar)
                        {
                            ADXCommandBarControlCollection parentColl1 = (grandParent as ADXCommandBar).Controls;

                            // insertIndex is the target's current count, so the item is appended;
                            // the tree and the collection use the same index.
                            int insertIndex = parentColl1.Count;
                            parentNode.Nodes.Insert(insertIndex, itemNode);
                            parentColl1.Insert(insertIndex, item);
                            // change the controls order on the toolbar
                            if (this.commandbarDesigner != null)
                            {
                                this.commandbarDesigner.ToolBar.BeginUpdate((grandParent as ADXCommandBar).CommandBarTag);
                                this.commandbarDesigner.ToolBar.SetParent((grandParent as ADXCommandBar).CommandBarTag, (item as ADXCommandBarControl).ControlTag, (parentColl1 as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                                this.commandbarDesigner.ToolBar.EndUpdate((grandParent as ADXCommandBar).CommandBarTag);
                            }
                            listBox.SelectedNode = itemNode;
                        }

                        else if (grandParent is ADXCommandBarPopup)
                        {
                            ADXCommandBarPopupControlCollection parentColl1 = (grandParent as ADXCommandBarPopup).Controls;

                            int insertIndex = parentColl1.Count;
                            parentNode.Nodes.Insert(insertIndex, itemNode);
                            parentColl1.Insert(insertIndex, item);
                            // change the controls order on the toolbar
                            if (this.commandbarDesigner != null)
                            {
                                this.commandbarDesigner.ToolBar.BeginUpdate((grandParent as ADXCommandBarPopup).ControlTag);
                                this.commandbarDesigner.ToolBar.SetParent((grandParent as ADXCommandBarPopup).ControlTag, (item as ADXCommandBarControl).ControlTag, (parentColl1 as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                                this.commandbarDesigner.ToolBar.EndUpdate((grandParent as ADXCommandBarPopup).ControlTag);
                            }

                            TypeDescriptor.GetProperties(grandParent)["Controls"].SetValue(grandParent, parentColl1.Copy());
                            parentColl1.Clear();
                            parentColl1.Dispose();
                            listBox.SelectedNode = itemNode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles component changes in the design host. A change to any control from the original
        /// set marks the editor dirty. A Name, caption or bar-name change refreshes the text of the
        /// selected node, whichever component changed. Every control change is forwarded to
        /// UpdateProps.
        /// </summary>
        protected override void ComponentChanged(ComponentChangedEventArgs e)
        {
            if (!dirty)
            {
                foreach (object o in originalItems)
                {
                    // The search stops at the first match, and once dirty is set it is skipped
                    // entirely.
                    if (o == e.Component) { dirty = true; break; }
                }
            }
            if (e.Component is ADXCommandBar)
            {
                if (Utilities.CompareADXStrings(e.Member.Name, "CommandBarName") || Utilities.CompareADXStrings(e.Member.Name, "Name"))
                {
                    if (listBox.SelectedNode != null)
                    {
                        ADXCommandBar commandBar = ((ListItem)listBox.SelectedNode.Tag).Value as ADXCommandBar;
                        if (commandBar.CommandBarName != string.Empty)
                            listBox.SelectedNode.Text = commandBar.CommandBarName;
                        else
                            listBox.SelectedNode.Text = commandBar.Site.Name;
                    }
                }
            }
            else if (e.Component is ADXCommandBarControl)
            {
                if (Utilities.CompareADXStrings(e.Member.Name, "Caption") || Utilities.CompareADXStrings(e.Member.Name, "Name"))
                {
                    if (listBox.SelectedNode != null)
                    {
                        ADXCommandBarControl control = ((ListItem)listBox.SelectedNode.Tag).Value as ADXCommandBarControl;
                        if (control.Caption != string.Empty)
                            listBox.SelectedNode.Text = control.Caption;
                        else
                            listBox.SelectedNode.Text = control.Site.Name;
                    }

                    this.UpdateProps(e.Component as ADXCommandBarControl, e.Member.Name, e.OldValue, e.NewValue);
                }
                else
                    this.UpdateProps(e.Component as ADXCommandBarControl, e.Member.Name, e.OldValue, e.NewValue);
            }
        }

        /// <summary>
        /// Appends one node for a new control and, with a preview, adds the control there under
        /// parentTag and pushes its properties; returns the node.
        /// </summary>
        private TreeNode AddInstance(TreeNodeCollection nodes, ADXCommandBarControl control, string parentTag)
        {
            ListItem item = new ListItem(control);
            TreeNode node = new TreeNode();
            node.Tag = item;
            node.ImageIndex = SetImage(control);
            node.SelectedImageIndex = node.ImageIndex;
            string caption = control.Caption;
            if (caption != string.Empty)
                node.Text = caption;
            else
                node.Text = control.Site.Name;

            nodes.Add(node);

            if (this.commandbarDesigner != null)
            {
                this.commandbarDesigner.ToolBar.AddControl(this.GetControlType(control),
                    parentTag, control.ControlTag, control.Caption);
                this.SynchronizeProps(control);
            }

            return node;
        }

        /// <summary>
        /// Creates a control of the given type inside the selected bar or popup; nothing happens
        /// without a selection. The instance joins the container's collection, is written back when
        /// the container is nested, and gets a tree node and a preview entry. It is listed in
        /// createdItems when added directly to the edited bar. Items is then rebuilt and the
        /// buttons refreshed, and any error is shown by DisplayError.
        /// </summary>
        private void CreateAndAddInstance(Type type)
        {
            System.Collections.IList coll = null;

            object parentItem = null;
            object item = null;
            ADXCommandBarControl Instance = null;
            TreeNode grandParentNode = null;
            TreeNode childNode = null;
            try
            {
                if (listBox.SelectedNode != null)
                {
                    grandParentNode = listBox.SelectedNode.Parent;
                    if (grandParentNode != null)
                        parentItem = ((ListItem)grandParentNode.Tag).Value;
                    item = ((ListItem)listBox.SelectedNode.Tag).Value;
                }
                if (item != null)
                {
                    Instance = CreateInstance(type) as ADXCommandBarControl;
                    if (Instance != null)
                    {
                        dirty = true;

                        // createdItems is created on the first addition.
                        if (createdItems == null)
                            createdItems = new System.Collections.ArrayList();

                        string tag = string.Empty;

                        if (item is ADXCommandBar)
                        {
                            coll = (item as ADXCommandBar).Controls;
                            tag = (item as ADXCommandBar).CommandBarTag;
                        }
                        else if (item is ADXCommandBarPopup)
                        {
                            coll = (item as ADXCommandBarPopup).Controls;
                            tag = (item as ADXCommandBarPopup).ControlTag;
                        }

                        if (coll != null)
                        {
                            // Add is invoked by reflection on the collection's concrete type.
                            coll.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, coll, new object[] { Instance });
                            // parentItem is set only when the selected container is not the root,
                            // so only nested popups are written back.
                            if (parentItem != null)
                            {
                                TypeDescriptor.GetProperties(item)["Controls"].SetValue(item, coll.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, coll, null));
                                coll.Clear();
                                coll.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, coll, null);
                            }

                            try
                            {
                                listBox.BeginUpdate();
                                if (this.commandbarDesigner != null)
                                    this.commandbarDesigner.ToolBar.BeginUpdate(tag);
                                childNode = this.AddInstance(listBox.SelectedNode.Nodes, Instance, tag);
                                // Only additions to the edited bar count as created;
                                // RemoveButtonClick destroys these directly instead of checking
                                // CanRemoveInstance.
                                if (this.Context.Instance.Equals(item))
                                    this.createdItems.Add(Instance);
                            }
                            finally
                            {
                                listBox.EndUpdate();
                                if (this.commandbarDesigner != null)
                                    this.commandbarDesigner.ToolBar.EndUpdate(tag);
                            }
                        }
                        // The container is expanded and stays selected, so further additions go to
                        // the same place.
                        childNode.Parent.Expand();
                        listBox.SelectedNode = childNode.Parent;
                        listBox.Invalidate();

                        object[] Items = new object[listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < Items.Length; i++)
                            Items[i] = ((ListItem)(listBox.Nodes[0].Nodes[i].Tag)).Value;
                        this.Items = Items;

                        UpdateEnabled();
                    }
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(ex);
            }
        }

        /// <summary>
        /// Hands imageList1 to the base form.
        /// </summary>
        protected override ImageList GetImages()
        {
            return imageList1;
        }

        /// <summary>
        /// Decides whether dragNode may be dropped on dropNode. The bar itself never moves. An
        /// advanced control may go onto the bar, or onto a control whose owner is not a popup, but
        /// never into a popup. Every other control may be dropped anywhere. In every other case
        /// Effect is left unchanged.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            object item = ((ListItem)dragNode.Tag).Value;
            if (!(item is ADXCommandBar))
            {
                object parentItem = ((ListItem)dropNode.Tag).Value;
                if (item is ADXCommandBarAdvancedControl)
                {
                    if (!(parentItem is ADXCommandBarPopup))
                    {
                        if (parentItem is ADXCommandBar)
                            e.Effect = DragDropEffects.Move;
                        else if (!((parentItem as ADXCommandBarControl).Collection.Owner is ADXCommandBarPopup))
                            e.Effect = DragDropEffects.Move;
                    }
                }
                else
                    e.Effect = DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Moves dragNode to dropNode. The item first leaves its source collection, and a popup
        /// source is written back. A drop on the bar appends the item. A popup dropped on a popup
        /// is inserted before it as a sibling, anything else dropped on a popup is appended inside
        /// it, and a drop on a plain control inserts the item before that control. Example:
        /// siblings A, B and C with X dropped on B give A, X, B, C.
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            dirty = true;

            object item = ((ListItem)dragNode.Tag).Value;

            TreeNode parentNode = dragNode.Parent;
            object parentItem = ((ListItem)parentNode.Tag).Value;
            System.Collections.IList parentColl = null;
            if (parentItem is ADXCommandBar)
                parentColl = (parentItem as ADXCommandBar).Controls;
            else if (parentItem is ADXCommandBarPopup)
                parentColl = (parentItem as ADXCommandBarPopup).Controls;

            parentNode.Nodes.Remove(dragNode);
            parentColl.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, parentColl, new object[] { item });

            if (parentItem is ADXCommandBarPopup)
            {
                System.ComponentModel.TypeDescriptor.GetProperties(parentItem)["Controls"].SetValue(parentItem, parentColl.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, parentColl, null));
                parentColl.Clear();
                parentColl.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, parentColl, null);

                // After the write-back the source collection is read again from the popup.
                parentColl = (parentItem as ADXCommandBarPopup).Controls;
            }

            object dropItem = ((ListItem)dropNode.Tag).Value;
            if (dropItem is ADXCommandBar)
            {
                ADXCommandBarControlCollection dropColl = (dropItem as ADXCommandBar).Controls;
                dropNode.Nodes.Add(dragNode);
                dropColl.Add(item as ADXCommandBarControl);
                if (this.commandbarDesigner != null)
                {
                    this.commandbarDesigner.ToolBar.BeginUpdate((dropItem as ADXCommandBar).CommandBarTag);
                    this.commandbarDesigner.ToolBar.SetParent((dropItem as ADXCommandBar).CommandBarTag, (item as ADXCommandBarControl).ControlTag, (dropColl as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                    this.commandbarDesigner.ToolBar.EndUpdate((dropItem as ADXCommandBar).CommandBarTag);
                }
                
            }
            else if (dropItem is ADXCommandBarPopup)
            {
                // A popup dropped on a popup is placed beside it rather than nested inside it.
                if (item is ADXCommandBarPopup)
                {
                    TreeNode parentTreeNode = dropNode.Parent;
                    object parentDropNode = ((ListItem)parentTreeNode.Tag).Value;         
                    int dropIndex = -1;
                    string tag = string.Empty;
                    System.Collections.IList dropColl = null;
                    if (parentDropNode is ADXCommandBar)
                    {
                        tag = (parentDropNode as ADXCommandBar).CommandBarTag;
                        dropColl = (parentDropNode as ADXCommandBar).Controls;
                        dropIndex = (dropColl as ADXCommandBarControlCollection).IndexOf(dropItem as ADXCommandBarControl);
                    }
                    else if (parentDropNode is ADXCommandBarPopup)
                    {
                        tag = (parentDropNode as ADXCommandBarPopup).ControlTag;
                        dropColl = (parentDropNode as ADXCommandBarPopup).Controls;
                        dropIndex = (dropColl as ADXCommandBarPopupControlCollection).IndexOf(dropItem as ADXCommandBarControl);
                    }
                    // A target missing from its container's collection leaves the dragged item out
                    // of the tree and the collection.
                    if (dropIndex > -1)
                    {
                        parentTreeNode.Nodes.Insert(dropNode.Index, dragNode);
                        dropColl.Insert(dropIndex, item);
                        if (this.commandbarDesigner != null)
                        {
                            this.commandbarDesigner.ToolBar.BeginUpdate(tag);
                            this.commandbarDesigner.ToolBar.SetParent(tag, (item as ADXCommandBarControl).ControlTag, dropIndex);
                            this.commandbarDesigner.ToolBar.EndUpdate(tag);
                        }
                    }
                    // The target's container is written back unless it is the edited bar.
                    if (!parentDropNode.Equals(this.Context.Instance))
                    {
                        System.ComponentModel.TypeDescriptor.GetProperties(parentDropNode)["Controls"].SetValue(parentDropNode, dropColl.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, dropColl, null));
                        dropColl.Clear();
                        dropColl.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, dropColl, null);
                    }
                }
                else
                {
                    ADXCommandBarPopupControlCollection dropColl = (dropItem as ADXCommandBarPopup).Controls;
                    dropNode.Nodes.Add(dragNode);
                    dropColl.Add(item as ADXCommandBarControl);
                    if (this.commandbarDesigner != null)
                    {
                        this.commandbarDesigner.ToolBar.BeginUpdate((dropItem as ADXCommandBarPopup).ControlTag);
                        this.commandbarDesigner.ToolBar.SetParent((dropItem as ADXCommandBarPopup).ControlTag, (item as ADXCommandBarControl).ControlTag, (dropColl as ADXBaseControlCollection).IndexOf(item as ADXCommandBarControl));
                        this.commandbarDesigner.ToolBar.EndUpdate((dropItem as ADXCommandBarPopup).ControlTag);
                    }
                    System.ComponentModel.TypeDescriptor.GetProperties(dropItem)["Controls"].SetValue(dropItem, dropColl.Copy());
                    dropColl.Clear();
                    dropColl.Dispose();
                }
            }
            else
            {
                TreeNode parentTreeNode = dropNode.Parent;
                object parentDropNode = ((ListItem)parentTreeNode.Tag).Value;
                int dropIndex = -1;
                string tag = string.Empty;
                System.Collections.IList dropColl = null;
                if (parentDropNode is ADXCommandBar)
                {
                    tag = (parentDropNode as ADXCommandBar).CommandBarTag;
                    dropColl = (parentDropNode as ADXCommandBar).Controls;
                    dropIndex = (dropColl as ADXCommandBarControlCollection).IndexOf(dropItem as ADXCommandBarControl);
                }
                else if (parentDropNode is ADXCommandBarPopup)
                {
                    tag = (parentDropNode as ADXCommandBarPopup).ControlTag;
                    dropColl = (parentDropNode as ADXCommandBarPopup).Controls;
                    dropIndex = (dropColl as ADXCommandBarPopupControlCollection).IndexOf(dropItem as ADXCommandBarControl);
                }
                if (dropIndex > -1)
                {
                    parentTreeNode.Nodes.Insert(dropNode.Index, dragNode);
                    dropColl.Insert(dropIndex, item);
                    if (this.commandbarDesigner != null)
                    {
                        this.commandbarDesigner.ToolBar.BeginUpdate(tag);
                        this.commandbarDesigner.ToolBar.SetParent(tag, (item as ADXCommandBarControl).ControlTag, dropIndex);
                        this.commandbarDesigner.ToolBar.EndUpdate(tag);
                    }
                    if (!parentDropNode.Equals(this.Context.Instance))
                    {
                        System.ComponentModel.TypeDescriptor.GetProperties(parentDropNode)["Controls"].SetValue(parentDropNode, dropColl.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, dropColl, null));
                        dropColl.Clear();
                        dropColl.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, dropColl, null);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches toolbar clicks by button Tag: "remove" deletes, "style" moves to the next
        /// style, and a Type creates a control. Example: currentStyle 3 becomes 4, wraps to 1 and
        /// applies menu item 0.
        /// </summary>
        private void topToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Tag is string)
            {
                if (Utilities.CompareADXStrings((string)e.Button.Tag, "remove"))
                {
                    RemoveButtonClick(e.Button, System.EventArgs.Empty);
                    return;
                }
                if (Utilities.CompareADXStrings((string)e.Button.Tag, "style"))
                {
                    this.currentStyle++;
                    if (this.currentStyle > 3)
                        this.currentStyle = 1;
                    
                    styleMenu_Click(this.styleContextMenu.MenuItems[currentStyle - 1], EventArgs.Empty);
                    return;
                }
            }
            else if (e.Button.Tag is Type)
            {
                CreateAndAddInstance(e.Button.Tag as Type);
            }
        }

        /// <summary>
        /// Switches the timer off on its first tick.
        /// </summary>
        private void timerSize_Tick(object sender, EventArgs e)
        {
            timerSize.Enabled = false;
        }

        /// <summary>
        /// Checks only the chosen style item and sends that style to the whole preview, using an
        /// empty tag. The values 4, 2 and 1 go with menu items 0, 1 and 2. Without a preview only
        /// the check mark changes.
        /// </summary>
        private void styleMenu_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.styleContextMenu.MenuItems.Count; i++)
                this.styleContextMenu.MenuItems[i].Checked = false;

            MenuItem menu = sender as MenuItem;
            menu.Checked = true;

            // Without a preview (no preview server registered) the style only changes the menu.
            if (this.commandbarDesigner != null)
            switch (menu.Index)
            {
                case 0:
                    this.commandbarDesigner.ToolBar.UpdateProp(string.Empty, ADXControlPropertyType.ctADXButtonStyle, 4);
                    break;
                case 1:
                    this.commandbarDesigner.ToolBar.UpdateProp(string.Empty, ADXControlPropertyType.ctADXButtonStyle, 2);
                    break;
                case 2:
                    this.commandbarDesigner.ToolBar.UpdateProp(string.Empty, ADXControlPropertyType.ctADXButtonStyle, 1);
                    break;
            }

            // Stores the chosen position, so the style button's cycling continues from it.
            this.currentStyle = menu.Index + 1;
        }

        #endregion
    }
}
