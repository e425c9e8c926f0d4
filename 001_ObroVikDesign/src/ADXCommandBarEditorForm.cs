/*
 * Lets a user edit the controls of one command bar component as a tree. The root node is the bar
 * being edited (Context.Instance), its children are the bar's controls, and each popup node holds
 * the popup's own controls. When a COM preview object can be created, every build, add, remove,
 * reorder, indent, outdent, drag-drop and property change is also sent to it, with controls
 * addressed by their ControlTag or CommandBarTag. Structural edits go through the component
 * collections' Remove, Insert and Add methods. A popup's Controls property is then reassigned with
 * a Copy through its property descriptor, and the old collection is cleared and disposed.
 * Context-menu items share index positions with the top toolbar's buttons, so menu clicks and menu
 * icons are resolved through the button at the same index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObroVik.MSO;

namespace ObroVik.Design
{
	/// <summary>
	///  Represents the command bar controls collection editor
	/// </summary>
	/// 
	internal class ADXCommandBarEditorForm : ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm
	{
		/// <summary>
		/// Holds the icons used by the top toolbar, the tree nodes and the owner-drawn menu items.
		/// SetImage and the buttons' ImageIndex values are positions in this list: 0 to 9 for
		/// buttons, 10 for the bar node and 11 for the style button.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// The tree's context menu. Its twelve items line up index for index with the first twelve
		/// topToolBar buttons, separators included, and menuItem_Click and menuItem_DrawItem depend
		/// on that alignment.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem buttonMenuItem;
		private System.Windows.Forms.MenuItem comboMenuItem;
		private System.Windows.Forms.MenuItem deleteMenuItem;
		private System.Windows.Forms.MenuItem upMenuItem;
		private System.Windows.Forms.MenuItem downMenuItem;
		/// <summary>
		/// Separator items at menu positions 7 and 9. They keep the menu indices aligned with the
		/// separator buttons at the same toolbar positions.
		/// </summary>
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
		/// <summary>
		/// Separator buttons in the toolbar. Along with the hidden separator and the two hidden
		/// move buttons, they exist so that toolbar positions match the context-menu positions.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton deleteButton;
		private System.Windows.Forms.MenuItem dropdownMenuItem;
		private System.Windows.Forms.MenuItem textMenuItem;
		private System.Windows.Forms.MenuItem popupMenuItem;
		private System.Windows.Forms.MenuItem controlMenuItem;
		private System.Windows.Forms.MenuItem advMenuItem;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		/// <summary>
		/// The move buttons are hidden, but their Tags ("up", "down") are still read when the
		/// matching context-menu items are clicked.
		/// </summary>
		private System.Windows.Forms.ToolBarButton moveupButton;
		private System.Windows.Forms.ToolBarButton movedownButton;
		/// <summary>
		/// A one-shot timer with a 300 ms interval; its Tick handler only switches it off again.
		/// </summary>
		private System.Windows.Forms.Timer timerSize;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton styleButton;
		/// <summary>
		/// The drop-down for the style button, with three items. Each item's index selects the
		/// style number that styleMenu_Click sends to the preview.
		/// </summary>
		private System.Windows.Forms.ContextMenu styleContextMenu;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The COM preview created by CreateDesigner. It stays null when the ProgID is not
		/// registered or creation fails, and every preview call in this class is guarded by a null
		/// check.
		/// </summary>
		private IADXCommandBar commandbarDesigner = null;
		/// <summary>
		/// The panel height last computed by DoBarResize, which RestoreSettings applies again. It
		/// starts at 0.
		/// </summary>
		private int topPanelHeight = 0;
        /// <summary>
        /// Receives events from the preview. It is connected in CreateDesigner and disposed in
        /// DestroyDesigner.
        /// </summary>
        private DesignerEvents_SinkHelper designerEvents = null;
		//styles
		private enum InternalButtonStyle
		{
			/// <summary>
			/// These values are sent to the preview as a button's style, so their declaration order
			/// fixes the numbers: baButtonAutomatic is 0, baButtonIcon is 1 and baButtonCaption is
			/// 2, which differs from the order of the names they are translated from.
			/// </summary>
			baButtonAutomatic,
			baButtonIcon,
			baButtonCaption,
			baButtonIconAndCaption,
			baButtonIconAndWrapCaption,
			baButtonIconAndCaptionBellow,
			baButtonWrapCaption,
			baButtonIconAndWrapCaptionBellow
		}

		/// <summary>
		/// A 1-based position in styleContextMenu, ranging from 1 to 3. Load applies it, toolbar
		/// clicks cycle it, and styleMenu_Click stores the chosen item's index + 1 here.
		/// </summary>
		private int currentStyle = 1;
		/// <summary>
		/// Set to false while DoControlSelect runs, so that UpdateEnabled does not call
		/// SelectControl on the preview for a selection that came from elsewhere.
		/// </summary>
		private bool allowSelection = true;
		public ADXCommandBarEditorForm() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Passes the owning collection editor to the base form before the designer-generated setup
		/// runs.
		/// </summary>
		public ADXCommandBarEditorForm(ADXCustomTreeViewCollectionEditor editor) : base(editor)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed side disposes the component container. The preview is released
			// separately through DestroyDesigner.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ADXCommandBarEditorForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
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
			this.timerSize = new System.Windows.Forms.Timer(this.components);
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
			// 
			// dropdownButton
			// 
			this.dropdownButton.ImageIndex = 2;
			this.dropdownButton.ToolTipText = "ADXCommandBarDropDownList";
			// 
			// textButton
			// 
			this.textButton.ImageIndex = 3;
			this.textButton.ToolTipText = "ADXCommandBarEdit";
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
			// ADXCommandBarEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ADXCommandBarEditorForm";
			this.Load += new System.EventHandler(this.ADXTreeViewEditorForm_Load);
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reapplies the panel height saved by DoBarResize, then moves the table below the panel so
		/// it starts originalTableShift below it, changing its height by the same amount so its
		/// bottom edge stays put.
		/// </summary>
		protected override void RestoreSettings()
		{
			topPanel.Height = topPanelHeight;	
			// Worked case: with the table Top at 60, a panel of 40 and originalTableShift 4, shift
			// is 60 - 44 = 16. The table moves up to 44 and grows by 16.
			int shift = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
			overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
			overArchingTableLayoutPanel.Height += shift;
			// Restores the form size only after the panel and table have been repositioned.
			RestoreSize();
		}	
        
		/// <summary>
		/// Resizes the top panel so it holds the preview bar of the reported height plus one
		/// toolbar row, then shifts the table below it in the same way as RestoreSettings.
		/// </summary>
		internal override void DoBarResize(int width, int height)
		{
			// For example, a reported height of 26 and a 22-pixel button row give 26 + 22 + 6 =
			// 54. The result is kept so RestoreSettings can apply it again.
			topPanelHeight = height + topToolBar.Buttons[0].Rectangle.Height + 6;
			topPanel.Height = topPanelHeight;
			int shift = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
			overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
			overArchingTableLayoutPanel.Height += shift;
		}

        /// <summary>
        /// Looks for the node whose component tag matches controlID. It checks every node at this
        /// level first and only then searches each child's subtree in order, so a match at a
        /// shallower level in this collection wins. It returns null when nothing matches.
        /// </summary>
        protected TreeNode FindNode(string controlID, TreeNodeCollection collection)
        {
            TreeNode ret = null;
            for (int i = 0; i < collection.Count; i++)
            {
                if (collection[i] != null)
                {
                    string tag = String.Empty;
                    // Every node's Tag is a ListItem. Bars are matched on CommandBarTag, and every
                    // other value is treated as a control and matched on ControlTag.
                    object obj = ((ListItem)collection[i].Tag).Value;
                    if (obj is ADXCommandBar)
                    {
                        tag = (obj as ADXCommandBar).CommandBarTag;
                    }
                    else
                    {
                        tag = (obj as ADXCommandBarControl).ControlTag;
                    }
                    if (Projects.Common.Utilities.CompareADXStrings(controlID, tag))
                    {
                        ret = collection[i];
                        break;
                    }
                }
            }
            // Recursion runs only when no direct child matched, and it stops at the first subtree
            // that yields a node.
            if (ret == null)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i] != null && collection[i].Nodes != null && collection[i].Nodes.Count > 0)
                    {
                        ret = FindNode(controlID, collection[i].Nodes);
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Selects the tree node for a control identified by its tag, expands its parent so the
        /// node is visible, and refreshes the enabled states.
        /// </summary>
        internal override void DoControlSelect(string controlID)
        {
            // Cleared so the selection is not sent back to the preview through SelectControl. The
            // finally block restores it even if the lookup throws.
            allowSelection = false;
            try
            {
                TreeNode node = FindNode(controlID, listBox.Nodes);
                if (node != null)
                {
                    listBox.SelectedNode = node;
                    if (node.Parent != null)
                    {
                        node.Parent.Expand();
                    }
                    UpdateEnabled();
                }
            }
            finally
            {
                allowSelection = true;
            }
        }
		/// <summary>
		/// Creates the preview once, while none exists. A null type from GetTypeFromProgID, which
		/// happens when the ProgID is not registered because throwOnError is false, leaves the form
		/// without a preview and the panel unchanged.
		/// </summary>
		internal override void CreateDesigner()
		{
			if (commandbarDesigner == null)
			{
				try
				{
                    Type type = Type.GetTypeFromProgID("AdxNETDesign.AdxCommandBar", false);
					if (type != null)
					{
                        commandbarDesigner = Activator.CreateInstance(type) as IADXCommandBar;
						// The preview bar is created inside the top panel's window handle, passed
						// as a 32-bit integer, with no docking.
						commandbarDesigner.CreateCommandBar(topPanel.Handle.ToInt32(), ADXDockingStyle.adxNoDocking);
                        designerEvents = new DesignerEvents_SinkHelper(this);
                        designerEvents.ConnectTo(commandbarDesigner);
						// With the 28-pixel toolbar from InitializeComponent this gives 54, and
						// the table is shifted to start below the enlarged panel.
						topPanel.Height = 26 + topToolBar.Height;//26 - command bar area
						int tableShift = overArchingTableLayoutPanel.Top - (topPanel.Height + originalTableShift);
						overArchingTableLayoutPanel.Top = topPanel.Height + originalTableShift;
						overArchingTableLayoutPanel.Height += tableShift;
						topPanel.Visible = true;
					}
				}
				catch (Exception e) 
				{
					// On any failure the error is shown, the panel is hidden, and a partly created
					// preview is released and set back to null, so later calls treat the form as
					// having no preview.
					MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
					topPanel.Visible = false;
					if (commandbarDesigner != null)
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(commandbarDesigner);
						commandbarDesigner = null;
					}
				}
			}
		}

		/// <summary>
		/// Tears down the preview in order: the event sink is disposed first, then the bar is
		/// destroyed, then the COM reference is released. The field is set to null so a later
		/// CreateDesigner can start over.
		/// </summary>
		internal override void DestroyDesigner()
		{
			if (commandbarDesigner != null)
			{
                designerEvents.Dispose(); 
				commandbarDesigner.DestroyCommandBar();
				System.Runtime.InteropServices.Marshal.ReleaseComObject(commandbarDesigner);
				commandbarDesigner = null;
			}
		}

		/// <summary>
		/// Returns the fixed identifier string for this editor's designer.
		/// </summary>
		internal override string DesignerID()
		{
			return "CommandBarControlsDesigner";
		}

		/// <summary>
		/// Adds a node for each control of a popup under parent, records the control in
		/// originalItems, and mirrors it into the preview under the popup's tag. It recurses into
		/// nested popups, so a whole subtree is built depth first.
		/// </summary>
		private void ProcessSubNodes(TreeNode parent, ADXCommandBarPopupControlCollection controls)
		{
			for (int i = 0; i < controls.Count; i++)
			{
				ADXCommandBarControl control = controls[i];
				TreeNode newNode = new TreeNode();
                ListItem collectionItem = new ListItem(control);
				newNode.Tag = collectionItem;
				newNode.ImageIndex = SetImage(control);
				newNode.SelectedImageIndex = newNode.ImageIndex;
				
				// A node shows the control's Caption, or its site name when the caption is empty.
				// The same rule applies everywhere nodes are labelled.
				if (control.Caption != string.Empty)
					newNode.Text = control.Caption;
				else
					newNode.Text = control.Site.Name;

				parent.Nodes.Add(newNode);
				originalItems.Add(control);

				if (commandbarDesigner != null)
				{
					// The parent tag is read from the collection's owner, so this path expects
					// every control reached here to belong to a popup. SynchronizeProps then
					// pushes the rest of the control's state.
					commandbarDesigner.ToolBar.AddControl(GetControlType(control), (control.Collection.Owner as ADXCommandBarPopup).ControlTag, control.ControlTag, control.Caption);
					SynchronizeProps(control);
				}
				if (control is ADXCommandBarPopup)
				{
					ProcessSubNodes(newNode, (control as ADXCommandBarPopup).Controls);
				}
			}
		}


		/// <summary>
		/// Rebuilds the whole tree and preview from the current edit value. A null value leaves an
		/// empty tree. Otherwise the root node is Context.Instance, which must be an ADXCommandBar,
		/// its direct children come from Items, and popups are expanded recursively.
		/// </summary>
		protected override void OnEditValueChanged()
		{
			// Resets the change tracking used by the base editor. originalItems is refilled below,
			// so ComponentChanged only marks the editor dirty for controls shown in this build.
			this.collectionUpdated = false;
			if (this.originalItems == null)
				this.originalItems = new ArrayList();
			this.originalItems.Clear();
			this.listBox.Nodes.Clear();
			if (EditValue == null)
			{
				AdjustListBoxItemHeight();
				return;
			}
			ListItem collectionItem;
            TreeNode rootNode, commandBarNode;
	        ADXCommandBar commandBar = null;
            ADXCommandBarControl control = null;
			try
			{
				// Tree and preview updates are batched. The finally block ends both batches even
				// if building throws.
				listBox.BeginUpdate();
				if (commandbarDesigner != null)
				{
					commandbarDesigner.ToolBar.BeginUpdate(string.Empty);
				}
				// The two more specific bar types are tested first; any other instance gets the
				// generic title.
				if (Context.Instance is ADXOlExplorerCommandBar)
					this.Text = "ADXOlExplorerCommandBar Controls Collection";
				else if (Context.Instance is ADXOlInspectorCommandBar)
					this.Text = "ADXOlInspectorCommandBar Controls Collection";
				else
					this.Text = "ADXCommandBar Controls Collection";

				// Gives the property grid a site built from the editor context, so property
				// editors inside the grid can reach designer services.
				propertyBrowser.Site = new PropertyGridSite(Context, propertyBrowser);

                commandBarNode = new TreeNode();
				commandBar = Context.Instance as ADXCommandBar;
				collectionItem = new ListItem(commandBar);
				commandBarNode.Tag = collectionItem;
				commandBarNode.ImageIndex = SetImage(commandBar);
				commandBarNode.SelectedImageIndex = commandBarNode.ImageIndex;
				if (commandBar.CommandBarName != string.Empty)
					commandBarNode.Text = commandBar.CommandBarName;
				else
                    commandBarNode.Text = commandBar.Site.Name;

                listBox.Nodes.Add(commandBarNode);
                if (commandbarDesigner != null)
                {
                    // The bar itself is registered in the preview as a toolbar with an empty
                    // parent tag and an empty caption. Its controls are then added under its
                    // CommandBarTag.
                    commandbarDesigner.ToolBar.AddControl(ADXControlType.adxToolBar, string.Empty, commandBar.CommandBarTag, string.Empty);
                }

				foreach(object obj in Items)
				{
					control = obj as ADXCommandBarControl;
					rootNode = new TreeNode();
					collectionItem = new ListItem(control);
					rootNode.Tag = collectionItem;
					rootNode.ImageIndex = SetImage(control);
					rootNode.SelectedImageIndex = rootNode.ImageIndex;
					if (control.Caption != string.Empty)
						rootNode.Text = control.Caption;
					else
						rootNode.Text = control.Site.Name;

					commandBarNode.Nodes.Add(rootNode);
					originalItems.Add(control);

					if (commandbarDesigner != null)
					{
						commandbarDesigner.ToolBar.AddControl(GetControlType(control), commandBar.CommandBarTag, control.ControlTag, control.Caption);
						SynchronizeProps(control);
					}
					if (control is ADXCommandBarPopup)
					{
						// Popup children are added after their popup, so the preview already knows
						// the parent tag they refer to.
						ProcessSubNodes(rootNode, (control as ADXCommandBarPopup).Controls);
					}
				}
			}
			finally
			{
				listBox.EndUpdate();
				if (commandbarDesigner != null)
				{
					commandbarDesigner.ToolBar.EndUpdate(string.Empty);
				}
			}
			// After the build, the root is selected and everything is expanded. UpdateEnabled then
			// sets the toolbar and menu for a selected bar.
			listBox.SelectedNode = commandBarNode;
			listBox.ExpandAll();
			this.UpdateEnabled();
			AdjustListBoxItemHeight();
		}

		/// <summary>
		/// Maps a component to the control type the preview expects. Tests run in order and the
		/// first match wins, so the base ADXCommandBarControl test comes after the specific types.
		/// Anything that is not a control yields adxNoControl.
		/// </summary>
		private ADXControlType GetControlType(ADXCommandBarControl control)
		{
			if (control is ADXCommandBarButton)
				return ADXControlType.adxCommandBarButton;
			if (control is ADXCommandBarComboBox)
				return ADXControlType.adxCommandBarComboBox;
			if (control is ADXCommandBarEdit)
				return ADXControlType.adxCommandBarEdit;
			if (control is ADXCommandBarDropDownList)
				return ADXControlType.adxCommandBarDropDownList;
			if (control is ADXCommandBarPopup)
				return ADXControlType.adxPopupMenu;
			// Advanced controls and plain controls both map to adxActiveX.
			if (control is ADXCommandBarAdvancedControl)
				return ADXControlType.adxActiveX;
			if (control is ADXCommandBarControl)
				return ADXControlType.adxActiveX;
			return ADXControlType.adxNoControl;
		}

		//updates live properties
		private void UpdateProps(ADXCommandBarControl control, string propName, object oldValue, object newValue)
		{
			try
			{
				if (commandbarDesigner != null)
				{
					try
					{
						commandbarDesigner.ToolBar.BeginUpdate(control.ControlTag);
						if (Projects.Common.Utilities.CompareADXStrings(propName, "BeginGroup"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxBeginGroup, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Caption"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxCaption, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Enabled"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxEnabled, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Height"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxHeight, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Width"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxWidth, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "TooltipText"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxTooltipText, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Visible"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxVisible, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Style"))
						{
						    // Only buttons have their style translated into InternalButtonStyle.
						    // Other control types send the new style value unchanged.
						    if (control is ADXCommandBarButton)
						    {
                                commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, TranslateButtonStyle((ADXMsoButtonStyle)newValue));    
						    }
							else
							{
                                commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, newValue);    
							}
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "State"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxState, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Image") || Projects.Common.Utilities.CompareADXStrings(propName, "ImageTransparentColor"))
						{
							// Rebuilds the button's picture whenever the image index or
							// transparent colour changes. A null picture is sent when no image can
							// be resolved.
							IPicture picture = null;
							try
							{
								// An Image of -1 or less means no image, so picture stays null and
								// the preview's image is cleared.
								if (control.AsButton.Image > -1)
								{
									ImageList imageList = null;
									// When the button has no ImageList of its own, the image list
									// is read from an Images property on the designer's root
									// component, if the host and that property exist.
									if (control.AsButton.ImageList == null)
									{
										IDesignerHost service = Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
										if (service != null)
										{
											PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(service.RootComponent);
											PropertyDescriptor property = properties.Find("Images", false);
											if (property != null)
											{
												imageList = (ImageList) property.GetValue(service.RootComponent);
											}
										}
									}
									else
									{
										imageList = control.AsButton.ImageList;
									}
									// Only an index within the list's range produces a picture.
									// For example, Image 3 with a list of 3 images sends null.
									if (imageList != null && imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
									{
										Bitmap clone = null;
										try
										{
											clone = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
											if (clone != null)
											{
												// A transparent colour of Transparent means "none".
												// Any other colour is made transparent on the clone,
												// so the list's own bitmap is not changed.
												if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent)))
												{
													clone.MakeTransparent(control.AsButton.ImageTransparentColor);
												}
												picture = PictureConverter.ImageToIPicture(clone);
											}
										}
										finally
										{
											if (clone != null)
											{
												clone.Dispose();
											}
										}
									}
								}
								// The clone is disposed once it has been converted, and the
								// picture's COM reference is released in the finally block below
								// after it has been sent.
								commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag, ADXControlPropertyType.adxPicture, picture);
							}
							finally
							{
								if (picture != null)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(picture);
								}
							}
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "ImageList"))
						{
							// This handles a change of the button's own image list. When the new
							// value is null, a null picture is sent; the root Images list is not
							// consulted on this path.
							IPicture picture = null;
							try
							{
								// If the new list is too short for the current index, the button's
								// Image is set to -1. This is a change to the component itself,
								// not just to the preview.
								if (newValue != null && control.AsButton.Image > -1)
								{
									ImageList imageList = control.AsButton.ImageList;
									if (imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
									{
										Bitmap clone = null;
										try
										{
											clone = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
											if (clone != null)
											{
												if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent)))
												{
													clone.MakeTransparent(control.AsButton.ImageTransparentColor);
												}
												picture = PictureConverter.ImageToIPicture(clone);
											}
										}
										finally
										{
											if (clone != null)
											{
												clone.Dispose();
											}
										}
									}
									else
									{
										control.AsButton.Image = -1;
									}
								}
								commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag, ADXControlPropertyType.adxPicture, picture);
							}
							finally
							{
								if (picture != null)
								{
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(picture);
								}
							}
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Text"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxText, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "SelectedItemIndex"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxSelectedItemIndex, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "Items"))
						{
							// The item list is sent as the collection's ToString result. Only
							// combo boxes and drop-down lists send it.
							if (control is ADXCommandBarComboBox)
							{
								commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxItems, control.AsComboBox.Items.ToString());
							}
							else if (control is ADXCommandBarDropDownList)
							{
								commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxItems, control.AsDropDownList.Items.ToString());
							}
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "ListIndex"))
						{
							// ListIndex is sent through the same preview property as
							// SelectedItemIndex, after being cast to int.
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxSelectedItemIndex, (int)newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "DropDownLines"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownLines, newValue);
						}
						else if (Projects.Common.Utilities.CompareADXStrings(propName, "DropDownWidth"))
						{
							commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownWidth, newValue);
						}
					}
					finally
					{
						// EndUpdate runs for the same tag even when an update call throws. The
						// outer catch then reports the error.
						commandbarDesigner.ToolBar.EndUpdate(control.ControlTag);
					}
				}
			}
			catch (Exception e) 
			{
				MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Converts the component's button style into the preview's numbering. For example,
		/// adxButtonIcon becomes baButtonIcon, which is 1. Any unlisted value falls back to
		/// baButtonAutomatic, which is 0.
		/// </summary>
		private InternalButtonStyle TranslateButtonStyle(ADXMsoButtonStyle style)
		{
			switch (style)
			{
				case ADXMsoButtonStyle.adxButtonAutomatic:
					return InternalButtonStyle.baButtonAutomatic;
				case ADXMsoButtonStyle.adxButtonCaption:
					return InternalButtonStyle.baButtonCaption;
				case ADXMsoButtonStyle.adxButtonIcon:
					return InternalButtonStyle.baButtonIcon;
				case ADXMsoButtonStyle.adxButtonIconAndCaption:
					return InternalButtonStyle.baButtonIconAndCaption;
				case ADXMsoButtonStyle.adxButtonIconAndCaptionBelow:
					return InternalButtonStyle.baButtonIconAndCaptionBellow;
				case ADXMsoButtonStyle.adxButtonIconAndWrapCaption:
					return InternalButtonStyle.baButtonIconAndWrapCaption;
				case ADXMsoButtonStyle.adxButtonIconAndWrapCaptionBelow:
					return InternalButtonStyle.baButtonIconAndWrapCaptionBellow;
				case ADXMsoButtonStyle.adxButtonWrapCaption:
					return InternalButtonStyle.baButtonWrapCaption;
				default:
					return InternalButtonStyle.baButtonAutomatic;
			}
		}

		//synchronizes the onscreen item with the live one
		private void SynchronizeProps(ADXCommandBarControl control)
		{
			try
			{
				if (commandbarDesigner != null)
				{
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxBeginGroup, control.BeginGroup);
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxCaption, control.Caption);
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxEnabled, control.Enabled);
					// Height is sent for every control type except combo boxes.
					if (!(control is ADXCommandBarComboBox))
					{
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxHeight, control.Height);
					}
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxTooltipText, control.TooltipText);
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxVisible, control.Visible);
					commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxWidth, control.Width);

					// Buttons also send their state, their translated style and their picture. The
					// picture's bitmap clone and COM reference are freed before moving on.
					if (control is ADXCommandBarButton)
					{
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxState, control.AsButton.State);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, TranslateButtonStyle(control.AsButton.Style));
						IPicture picture = null;
						try
						{
							if (control.AsButton.Image > -1)
							{
								ImageList imageList = null;
								if (control.AsButton.ImageList == null)
								{
									IDesignerHost service = Context.GetService(typeof(IDesignerHost)) as IDesignerHost;
									if (service != null)
									{
										PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(service.RootComponent);
										PropertyDescriptor property = properties.Find("Images", false);
										if (property != null)
										{
											imageList = (ImageList) property.GetValue(service.RootComponent);
										}
									}
								}
								else
								{
									imageList = control.AsButton.ImageList;
								}
								if (imageList != null && imageList.Images.Count > 0 && control.AsButton.Image < imageList.Images.Count)
								{
									Bitmap clone = null;
									try
									{
										clone = imageList.Images[control.AsButton.Image].Clone() as Bitmap;
										if (clone != null)
										{
											if (!control.AsButton.ImageTransparentColor.Equals(Color.FromKnownColor(KnownColor.Transparent)))
											{
												clone.MakeTransparent(control.AsButton.ImageTransparentColor);
											}
											picture = PictureConverter.ImageToIPicture(clone);
										}
									}
									finally
									{
										if (clone != null)
										{
											clone.Dispose();
										}
									}
								}
							}
							commandbarDesigner.ToolBar.UpdatePicture(control.ControlTag, ADXControlPropertyType.adxPicture, picture);
						}
						finally
						{
							if (picture != null)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(picture);
							}
						}
					}

					// Combo boxes and drop-down lists send their items, text, list index,
					// drop-down size and raw style. Edits send only their style and text.
					if (control is ADXCommandBarComboBox)
					{
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxItems, control.AsComboBox.Items.ToString());
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxText, control.AsComboBox.Text);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxSelectedItemIndex, control.AsComboBox.ListIndex);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownLines, control.AsComboBox.DropDownLines);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownWidth, control.AsComboBox.DropDownWidth);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, control.AsComboBox.Style);
					}
					else if (control is ADXCommandBarDropDownList)
					{
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxItems, control.AsDropDownList.Items.ToString());
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxText, control.AsDropDownList.Text);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxSelectedItemIndex, control.AsDropDownList.ListIndex);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownLines, control.AsDropDownList.DropDownLines);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxDropDownWidth, control.AsDropDownList.DropDownWidth);
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, control.AsDropDownList.Style);
					}
					else if (control is ADXCommandBarEdit)
					{
						commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxStyle, control.AsEdit.Style);
                        commandbarDesigner.ToolBar.UpdateProp(control.ControlTag, ADXControlPropertyType.adxText, control.AsEdit.Text);
					}
				}
			}
			catch (Exception e) 
			{
				MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the imageList1 index for a component's icon. The control values match the
		/// ImageIndex of the toolbar button that creates that type, and the bar's value is 10.
		/// Tests run in order with the base control type last, and -1 is returned for anything
		/// else.
		/// </summary>
		private int SetImage(object component)
		{
			if (component is ADXCommandBar)
				return 10;
			if (component is ADXCommandBarButton)
				return 0;
			if (component is ADXCommandBarComboBox)
				return 1;
			if (component is ADXCommandBarDropDownList)
				return 2;
			if (component is ADXCommandBarEdit)
				return 3;
			if (component is ADXCommandBarPopup)
				return 4;
			if (component is ADXCommandBarAdvancedControl)
				return 6;
			if (component is ADXCommandBarControl)
				return 5;
			return -1;
		}
        /// <summary>
        /// The base editor may remove an item only when this form's Delete button is enabled, which
        /// UpdateEnabled allows only for popup and control nodes.
        /// </summary>
        protected override bool IsRemoveItemAllowed()
        {
            return deleteButton.Enabled;
        }
		/// <summary>
		/// Recomputes which toolbar buttons, menu items and move buttons are usable for the
		/// selected node, and tells the preview which element is selected. It does nothing while
		/// the base editor has updates locked.
		/// </summary>
		protected override void UpdateEnabled()
		{
			if (this.lockUpdates)
				return;

			// A selected node in an editable collection enables the property grid and the per-node
			// checks below; otherwise everything except the style button stays disabled.
			bool somethingEnabled = listBox.SelectedNode != null && this.CollectionEditable;
			propertyBrowser.Enabled = somethingEnabled;
			for(int i = 0; i < topToolBar.Buttons.Count; i++)
			{
				topToolBar.Buttons[i].Enabled = false;
			}
			// The style button is switched back on right after the blanket disable, so the preview
			// style can be changed at any time.
			styleButton.Enabled = true;
			for (int i = 0; i < contextMenu.MenuItems.Count; i++)
			{
				contextMenu.MenuItems[i].Enabled = false;
			}
			upButton.Enabled = false;
			downButton.Enabled = false;
			// Up and down depend only on whether siblings exist. The root has no siblings, so it
			// can never be moved.
			if (somethingEnabled)
			{
				if (listBox.SelectedNode.PrevNode != null)
				{
					upButton.Enabled = true;
					upMenuItem.Enabled = true;
				}
				if (listBox.SelectedNode.NextNode != null)
				{
					downButton.Enabled = true;
					downMenuItem.Enabled = true;
				}
                if (listBox.SelectedNode.Parent != null)
                {
                    object parent = ((ListItem)listBox.SelectedNode.Parent.Tag).Value;
                }
				object parentObj;
				parentObj  = ((ListItem) listBox.SelectedNode.Tag).Value;
                // The bar accepts all seven control types but cannot be deleted. A popup accepts
                // every type except advanced controls and can be deleted. Any other control can
                // only be deleted.
                if (parentObj is ADXCommandBar)
				{
					buttonButton.Enabled = this.CollectionEditable;
					comboButton.Enabled = this.CollectionEditable;
					dropdownButton.Enabled = this.CollectionEditable;
					textButton.Enabled = this.CollectionEditable;
					popupButton.Enabled = this.CollectionEditable;
					controlButton.Enabled = this.CollectionEditable;
					advancedButton.Enabled = this.CollectionEditable;

					buttonMenuItem.Enabled = this.CollectionEditable;
					comboMenuItem.Enabled = this.CollectionEditable;
					dropdownMenuItem.Enabled = this.CollectionEditable;
					textMenuItem.Enabled = this.CollectionEditable;
					popupMenuItem.Enabled = this.CollectionEditable;
					controlMenuItem.Enabled = this.CollectionEditable;
					advMenuItem.Enabled = this.CollectionEditable;
					// The preview selection follows the tree unless DoControlSelect is running.
					if (allowSelection && commandbarDesigner != null)
					{
						commandbarDesigner.ToolBar.SelectControl((parentObj as ADXCommandBar).CommandBarTag);
					}
				}
				else if (parentObj is ADXCommandBarPopup)
				{
					buttonButton.Enabled = this.CollectionEditable;
					comboButton.Enabled = this.CollectionEditable;
					dropdownButton.Enabled = this.CollectionEditable;
					textButton.Enabled = this.CollectionEditable;
					popupButton.Enabled = this.CollectionEditable;
					controlButton.Enabled = this.CollectionEditable;
					deleteButton.Enabled = this.CollectionEditable;

					buttonMenuItem.Enabled = this.CollectionEditable;
					comboMenuItem.Enabled = this.CollectionEditable;
					dropdownMenuItem.Enabled = this.CollectionEditable;
					textMenuItem.Enabled = this.CollectionEditable;
					popupMenuItem.Enabled = this.CollectionEditable;
					controlMenuItem.Enabled = this.CollectionEditable;
					if (allowSelection && commandbarDesigner != null)
					{
						commandbarDesigner.ToolBar.SelectControl((parentObj as ADXCommandBarPopup).ControlTag);
					}
				}
				else
				{
                    deleteButton.Enabled = this.CollectionEditable;
					deleteMenuItem.Enabled = this.CollectionEditable;
					if (allowSelection && commandbarDesigner != null)
					{
						commandbarDesigner.ToolBar.SelectControl((parentObj as ADXCommandBarControl).ControlTag);
					}
				}
			}
			// The base update runs last, after this form has set its own buttons.
			base.UpdateEnabled ();
		}

		/// <summary>
		/// On load, the tree gets the shared icons and the context menu. Each toolbar button gets a
		/// Tag that says what it does: a Type means "create an instance of this type", and a string
		/// names a command.
		/// </summary>
		private void ADXTreeViewEditorForm_Load(object sender, System.EventArgs e)
		{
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
			// Applies the saved style, which is the first menu item on the first load, both to the
			// check marks and to the preview.
			styleMenu_Click(styleContextMenu.MenuItems[currentStyle-1], EventArgs.Empty);
		}

		/// <summary>
		/// Every context-menu click is resolved through the toolbar button at the same index. For
		/// example, Delete at index 8 reaches deleteButton, whose "remove" Tag calls
		/// RemoveButtonClick, and Move Up at index 10 reaches the hidden moveupButton and calls
		/// UpButtonClick.
		/// </summary>
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem menuItem = (MenuItem) sender;
			// The up and down commands pass the base form's upButton and downButton as the sender,
			// not the hidden toolbar buttons.
			ToolBarButton button = topToolBar.Buttons[menuItem.Index];
			if (button.Tag is string) 
			{
				if (Projects.Common.Utilities.CompareADXStrings((string)button.Tag, "remove"))
				{
					this.RemoveButtonClick(button, System.EventArgs.Empty);
				}
				else if (Projects.Common.Utilities.CompareADXStrings((string)button.Tag, "up"))
				{
					this.UpButtonClick(upButton, System.EventArgs.Empty);
				}
				else if (Projects.Common.Utilities.CompareADXStrings((string)button.Tag, "down"))
				{
					this.DownButtonClick(downButton, System.EventArgs.Empty);
				}
			} 
			else if (button.Tag is Type) 
			{
				CreateAndAddInstance((Type)button.Tag);
			}

		}

		/// <summary>
		/// Draws an owner-drawn menu item with MenuHelper, using the icon of the toolbar button at
		/// the same index. Separators get a separator line, and an index beyond the toolbar means
		/// no icon.
		/// </summary>
		private void menuItem_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			MenuHelper helper = new MenuHelper(mi, e.Graphics, this.imageList1);			
			bool selected = ( (e.State & DrawItemState.Selected) > 0); 
			helper.DrawBackground(e.Bounds, selected);
			if (helper.IsSeperator())
			{
				helper.DrawSeperator(e.Bounds);
				return;
			}
			int imageIndex = -1;
			if (mi.Index < topToolBar.Buttons.Count)
			{
				ToolBarButton button = topToolBar.Buttons[mi.Index];
				imageIndex = button.ImageIndex;
			}
			helper.DrawMenu(e.Bounds, selected, imageIndex);
		}

		/// <summary>
		/// Sizes an owner-drawn item with the same MenuHelper measurements used to draw it.
		/// </summary>
		private void menuItem_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			MenuHelper helper = new MenuHelper(mi, e.Graphics, this.imageList1);
			e.ItemHeight = helper.CalcHeight();
			e.ItemWidth = helper.CalcWidth();
		}

		/// <summary>
		/// Deletes the selected control after confirmation. It removes the tree node, rebuilds
		/// Items from the root's direct children, removes the control from the preview, and then
		/// picks a new selection.
		/// </summary>
		protected override void RemoveButtonClick(object sender, System.EventArgs e)
		{
			TreeNode parentNode = null;
			TreeNode prevNode = null;
			TreeNode nextNode = null;
			if (listBox.SelectedNode != null)
			{
                object parent = null;
				ListItem lItem = (ListItem)listBox.SelectedNode.Tag;
                DialogResult res = MessageBox.Show("Would you like to delete the '" + GetDisplayShortText(lItem) + "' control?", "ObroVik .NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No)
                {
                    return;
                }

				// dirty is set before anything is removed. The parent, the previous sibling and
				// the next visible node are captured while the node still exists.
				dirty = true;
				parentNode = listBox.SelectedNode.Parent;
				if (parentNode != null)
				{
					parent = ((ListItem) parentNode.Tag).Value;
				}

				prevNode = listBox.SelectedNode.PrevNode;
				// NextVisibleNode can be a node outside the current parent, such as the next
				// top-level item.
				nextNode = listBox.SelectedNode.NextVisibleNode;

				try
				{
                    listBox.BeginUpdate();	
					//if item is created by us
                    if (createdItems != null && createdItems.Contains(lItem.Value))
                    {
						// Controls added during this session are destroyed directly and dropped
						// from createdItems, without the CanRemoveInstance check that other
						// controls go through.
						DestroyInstance(lItem.Value);
                        createdItems.Remove(lItem.Value);
                        listBox.SelectedNode.Remove();
                        listBox.SelectedNode = null;
                        // The add already wrote Items: it is rebuilt without the destroyed control.
                        object[] newItems = new object[listBox.Nodes[0].Nodes.Count];
                        for (int i = 0; i < newItems.Length; i++)
                            newItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
                        this.Items = newItems;
                    }
                    else
                    {
                        try
                        {
	                        // A refusal becomes an exception, so DisplayError shows the message
	                        // and the tree is left unchanged.
	                        if (!CanRemoveInstance(lItem.Value))
	                        {
		                        throw new System.Exception("The collection editor can't remove the '" + GetDisplayText(lItem) + "' item.");
	                        }
	                        DestroyInstance(lItem.Value);
	                        if (parent is ADXCommandBarPopup)
	                        {
		                        ADXCommandBarPopupControlCollection cc = (parent as ADXCommandBarPopup).Controls;
		                        // The popup gets a Copy of its collection through the Controls
		                        // property descriptor, taken before the old collection is cleared
		                        // and disposed, so the new collection keeps the remaining
		                        // controls.
		                        TypeDescriptor.GetProperties(parent)["Controls"].SetValue(parent, cc.Copy());
		                        ((IList) cc).Clear();
		                        cc.Dispose();
	                        }
	                        listBox.SelectedNode.Remove();
	                        listBox.SelectedNode = null;
	                        // Only the root's direct children are written back to Items. Controls
	                        // inside popups are held by the popups' own collections.
	                        object[] newItems = new object[listBox.Nodes[0].Nodes.Count];
	                        for (int i = 0; i < newItems.Length; i++)
	                        {
		                        newItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
	                        }
	                        //apply changes
	                        this.Items = newItems;
                        }
                        catch (Exception ex)
                        {
                            DisplayError(ex);
                        }
                    }
					// The preview removes the control by its tag in its own update batch.
					if (commandbarDesigner != null)
					{
						commandbarDesigner.ToolBar.BeginUpdate(String.Empty);
						ADXCommandBarControl control = (lItem.Value as ADXCommandBarControl);
						commandbarDesigner.ToolBar.DeleteControl(control.ControlTag);
						commandbarDesigner.ToolBar.EndUpdate(String.Empty);
					}
				}
				finally
				{
					listBox.EndUpdate();
				}
			}
			// The new selection is the previous sibling, else the parent, else the next visible
			// node. For example, deleting the middle of three buttons selects the first one, and
			// deleting a popup's only child selects the popup.
			if (prevNode != null)
			{
				listBox.SelectedNode = prevNode;
			}
			else if (parentNode != null)
			{
				listBox.SelectedNode = parentNode;
			}
			else if (nextNode != null)
			{
				listBox.SelectedNode = nextNode;
			}

			base.RemoveButtonClick (sender, e);
		}

		/// <summary>
		/// Moves the selected node one place up among its siblings, in the tree, in the parent's
		/// collection and in the preview. The root has no parent and is never enabled for this.
		/// </summary>
		protected override void UpButtonClick(object sender, System.EventArgs e)
		{
			TreeNode parent = listBox.SelectedNode.Parent;
            ListItem parentListItem = (ListItem)parent.Tag;
            IList items = null;
            if (parentListItem.Value is ADXCommandBar)
            {
                items = (parentListItem.Value as ADXCommandBar).Controls;
            }
            else if (parentListItem.Value is ADXCommandBarPopup)
            {
                items = (parentListItem.Value as ADXCommandBarPopup).Controls;
            }
			// Nothing moves when there is no previous sibling or when the previous sibling is not
			// found in the parent's collection.
			if (items != null && listBox.SelectedNode.PrevNode != null)
			{
				TreeNode oldPrev = listBox.SelectedNode.PrevNode;
				ListItem oldPrevListItem = (ListItem)oldPrev.Tag;
				// The previous sibling's collection index is where the selected control will go.
				// Once the selected control is removed, that index still points before the
				// previous sibling.
				int index = items.IndexOf(oldPrevListItem.Value);
				if (index > -1)
				{
					object item = null;
					dirty = true;
					bool expanded = listBox.SelectedNode.IsExpanded;
					// The node is cloned before it is removed, so its subtree moves with it and
					// the clone is put back in its place.
					TreeNode clone = listBox.SelectedNode.Clone() as TreeNode;
					ListItem cloneCollectionItem = (ListItem)clone.Tag;
					item = cloneCollectionItem.Value;
					listBox.SelectedNode.Remove();
					listBox.SelectedNode = null;
					// Remove is invoked by reflection on the collection's concrete type, while
					// Insert is called through IList.
					items.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {item});
					// Worked case: with [A, B, C] and C selected, B is at index 1. Removing C
					// leaves [A, B], and inserting C at 1 gives [A, C, B].
					parent.Nodes.Insert(oldPrev.Index, clone);
					items.Insert(index, item);
					// The preview moves the control under its owner's tag to the same index.
					if (commandbarDesigner != null)
					{
						ADXCommandBarControl ctrl = item as ADXCommandBarControl;
						if (ctrl.Collection.Owner is ADXCommandBar)
						{
							ADXCommandBar cb = ctrl.Collection.Owner as ADXCommandBar;
							commandbarDesigner.ToolBar.BeginUpdate(cb.CommandBarTag);
							commandbarDesigner.ToolBar.SetParent(cb.CommandBarTag, ctrl.ControlTag, index);
							commandbarDesigner.ToolBar.EndUpdate(cb.CommandBarTag);
						}
						else if (ctrl.Collection.Owner is ADXCommandBarPopup)
						{
							ADXCommandBarPopup cp = ctrl.Collection.Owner as ADXCommandBarPopup;
							commandbarDesigner.ToolBar.BeginUpdate(cp.ControlTag);
							commandbarDesigner.ToolBar.SetParent(cp.ControlTag, ctrl.ControlTag, index);
							commandbarDesigner.ToolBar.EndUpdate(cp.ControlTag);
						}
					}
					// When the parent is not the edited bar, its Controls property is reassigned
					// with a Copy, and the old collection is cleared and disposed.
					if (!Context.Instance.Equals(parentListItem.Value))
					{
                        if (parentListItem.Value is ADXCommandBar)
                        {
                            TypeDescriptor.GetProperties(parentListItem.Value)["Controls"].SetValue(parentListItem.Value, (items as ADXCommandBarControlCollection).Copy());
						    items.Clear();
						    (items as ADXCommandBarControlCollection).Dispose();
                        }
                        else if (parentListItem.Value is ADXCommandBarPopup)
                        {
                            TypeDescriptor.GetProperties(parentListItem.Value)["Controls"].SetValue(parentListItem.Value, (items as ADXCommandBarPopupControlCollection).Copy());
						    items.Clear();
						    (items as ADXCommandBarPopupControlCollection).Dispose();
                        }
					}
					// The clone becomes the selection. It is fully expanded again if the original
					// node was expanded.
					listBox.SelectedNode = clone;
					if (expanded)
						listBox.SelectedNode.ExpandAll();
				}
			}
			base.UpButtonClick(sender, e);
		}

		/// <summary>
		/// Moves the selected node down by moving its next sibling up in front of it. The selected
		/// node object itself stays in the tree and remains selected.
		/// </summary>
		protected override void DownButtonClick(object sender, System.EventArgs e)
		{
			TreeNode parent = listBox.SelectedNode.Parent;
            ListItem parentListItem = (ListItem)parent.Tag;
			IList items = null;
            if (parentListItem.Value is ADXCommandBar)
            {
                items = (parentListItem.Value as ADXCommandBar).Controls;
            }
            else if (parentListItem.Value is ADXCommandBarPopup)
            {
                items = (parentListItem.Value as ADXCommandBarPopup).Controls;
            }
			if (items != null && listBox.SelectedNode.NextNode != null)
			{
				TreeNode oldSelected = listBox.SelectedNode;
				ListItem oldSelectedListItem = (ListItem)oldSelected.Tag;
				// The target index is the selected control's current collection index.
				int index = items.IndexOf(oldSelectedListItem.Value);
				if (index > -1)
				{
					object item = null;
					dirty = true;
					bool expanded = listBox.SelectedNode.NextNode.IsExpanded;
					TreeNode clone = listBox.SelectedNode.NextNode.Clone() as TreeNode;
					ListItem cloneCollectionItem = (ListItem)clone.Tag;
					item = cloneCollectionItem.Value;
					listBox.SelectedNode.NextNode.Remove();
					listBox.SelectedNode = null;
					// Worked case: with [A, B, C] and A selected, B is cloned and removed, leaving
					// [A, C]. Inserting B at index 0 gives [B, A, C].
					items.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {item});
					parent.Nodes.Insert(oldSelected.Index, clone);
					items.Insert(index, item);
					if (commandbarDesigner != null)
					{
						ADXCommandBarControl ctrl = item as ADXCommandBarControl;
						if (ctrl.Collection.Owner is ADXCommandBar)
						{
							ADXCommandBar cb = ctrl.Collection.Owner as ADXCommandBar;
							commandbarDesigner.ToolBar.BeginUpdate(cb.CommandBarTag);
							commandbarDesigner.ToolBar.SetParent(cb.CommandBarTag, ctrl.ControlTag, index);
							commandbarDesigner.ToolBar.EndUpdate(cb.CommandBarTag);
						}
						else if (ctrl.Collection.Owner is ADXCommandBarPopup)
						{
							ADXCommandBarPopup cp = ctrl.Collection.Owner as ADXCommandBarPopup;
							commandbarDesigner.ToolBar.BeginUpdate(cp.ControlTag);
							commandbarDesigner.ToolBar.SetParent(cp.ControlTag, ctrl.ControlTag, index);
							commandbarDesigner.ToolBar.EndUpdate(cp.ControlTag);
						}
					}
					if (!Context.Instance.Equals(parentListItem.Value))
					{
                        if (parentListItem.Value is ADXCommandBar)
                        {
						    TypeDescriptor.GetProperties(parentListItem.Value)["Controls"].SetValue(parentListItem.Value, (items as ADXCommandBarControlCollection).Copy());
						    items.Clear();
						    (items as ADXCommandBarControlCollection).Dispose();
                        }
                        else if (parentListItem.Value is ADXCommandBarPopup)
                        {
                            TypeDescriptor.GetProperties(parentListItem.Value)["Controls"].SetValue(parentListItem.Value, (items as ADXCommandBarPopupControlCollection).Copy());
						    items.Clear();
						    (items as ADXCommandBarPopupControlCollection).Dispose();
                        }
					}
					// The original node is selected again. The moved sibling's clone is
					// re-expanded if that sibling was expanded.
					listBox.SelectedNode = oldSelected;
					if (expanded)
						clone.ExpandAll();
				}
			}
			base.DownButtonClick(sender, e);
		}

		/// <summary>
		/// Outdents the selected control. It moves the control out of its containing popup into the
		/// popup's own parent, directly after the popup. Bars and advanced controls are never
		/// moved.
		/// </summary>
		protected override void LeftButtonClick(object sender, System.EventArgs e)
		{
			if (listBox.SelectedNode != null)
			{
				TreeNode node = listBox.SelectedNode;
				object selected = ((ListItem)node.Tag).Value;
				if (!(selected is ADXCommandBar) && !(selected is ADXCommandBarAdvancedControl))
				{
					TreeNode parentNode = null;
					TreeNode pParentNode = node.Parent;
					if (pParentNode != null)
					{
						parentNode = pParentNode.Parent;
					}
					// A control directly under the bar has no grandparent node, so nothing happens
					// for top-level controls.
					if (pParentNode != null && parentNode != null)
					{
						dirty = true;
						object pParent = ((ListItem)pParentNode.Tag).Value;
						object parent = ((ListItem)parentNode.Tag).Value;
						// Worked case: with the bar holding [P, X] and P holding [a, b],
						// outdenting a uses P's index 0 + 1. The bar becomes [P, a, X] and P
						// becomes [b].
						int index = pParentNode.Index + 1;
						if (parent is ADXCommandBar || parent is ADXCommandBarPopup)
						{
							IList items = null;
							if (pParent is ADXCommandBar)
							{
								items = (pParent as ADXCommandBar).Controls;
							}
							else if (pParent is ADXCommandBarPopup)
							{
                                items = (pParent as ADXCommandBarPopup).Controls;
							}
							pParentNode.Nodes.Remove(node);
							items.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {selected});
							// The popup that lost the control gets a Copy of its collection
							// through the property descriptor. items then refers to the new
							// collection.
							if (pParent is ADXCommandBarPopup)
							{
                                TypeDescriptor.GetProperties(pParent)["Controls"].SetValue(pParent, items.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, items, null));
								items.Clear();
								items.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, items, null);
								items = (pParent as ADXCommandBarPopup).Controls;
							}
							// A bar target keeps its collection and returns at once. A popup
							// target is reassigned with a Copy below, after the preview has been
							// told the new position.
							if (parent is ADXCommandBar)
							{
								ADXCommandBarControlCollection	cc = (parent as ADXCommandBar).Controls;
								parentNode.Nodes.Insert(index, node);
								((IList) cc).Insert(index, selected);
								if (commandbarDesigner != null)
								{
									commandbarDesigner.ToolBar.BeginUpdate((parent as ADXCommandBar).CommandBarTag);
                                    commandbarDesigner.ToolBar.SetParent((parent as ADXCommandBar).CommandBarTag, (selected as ADXCommandBarControl).ControlTag, cc.IndexOf((selected as ADXCommandBarControl)));
									commandbarDesigner.ToolBar.EndUpdate((parent as ADXCommandBar).CommandBarTag);
								}
                                listBox.SelectedNode = node;
								return;
							}
							if (parent is ADXCommandBarPopup)
							{
								ADXCommandBarPopupControlCollection cc = (parent as ADXCommandBarPopup).Controls;
								parentNode.Nodes.Insert(index, node);
								((IList) cc).Insert(index, selected);
								if (commandbarDesigner != null)
								{
									commandbarDesigner.ToolBar.BeginUpdate((parent as ADXCommandBarPopup).ControlTag);
									commandbarDesigner.ToolBar.SetParent((parent as ADXCommandBarPopup).ControlTag, (selected as ADXCommandBarControl).ControlTag, cc.IndexOf((selected as ADXCommandBarControl)));
									commandbarDesigner.ToolBar.EndUpdate((parent as ADXCommandBarPopup).ControlTag);
								}
								TypeDescriptor.GetProperties(parent)["Controls"].SetValue(parent, cc.Copy());
								((IList) cc).Clear();
								cc.Dispose();
                                listBox.SelectedNode = node;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Indents the selected control by moving it to the end of its previous sibling, which must
		/// be a bar or a popup. Bars and advanced controls are never moved.
		/// </summary>
		protected override void RightButtonClick(object sender, System.EventArgs e)
		{
			if (listBox.SelectedNode != null)
			{
				TreeNode node = listBox.SelectedNode;
				object selected = ((ListItem)node.Tag).Value;
				if (!(selected is ADXCommandBar) && !(selected is ADXCommandBarAdvancedControl))
				{
					TreeNode prevNode = null;
					TreeNode pParentNode = node.Parent;
					if (pParentNode != null)
					{
						prevNode = node.PrevNode;
					}
					if (pParentNode != null && prevNode != null)
					{
						object pParent = ((ListItem)pParentNode.Tag).Value;
						object parent = ((ListItem)prevNode.Tag).Value;
						// Worked case: with the bar holding [P, X] and P holding [a, b], indenting
						// X appends it at index 2 of P, giving P [a, b, X] and bar [P].
						if (parent is ADXCommandBar || parent is ADXCommandBarPopup)
						{
							dirty = true;
							IList items = null;
							if (pParent is ADXCommandBar)
							{
								items = (pParent as ADXCommandBar).Controls;
							}
							else if (pParent is ADXCommandBarPopup)
							{
								items = (pParent as ADXCommandBarPopup).Controls;
							}
							pParentNode.Nodes.Remove(node);
							items.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {selected});
							if (pParent is ADXCommandBarPopup)
							{
								TypeDescriptor.GetProperties(pParent)["Controls"].SetValue(pParent, items.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, items, null));
								items.Clear();
								items.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, items, null);
								items = (pParent as ADXCommandBarPopup).Controls;
							}
							if (parent is ADXCommandBar)
							{
								ADXCommandBarControlCollection	cc = (parent as ADXCommandBar).Controls;
								// The index is the target's count taken after the control left its
								// old collection, so the control always goes last.
								int index = cc.Count;
								prevNode.Nodes.Insert(index, node);
								((IList) cc).Insert(index, selected);
								if (commandbarDesigner != null)
								{
									commandbarDesigner.ToolBar.BeginUpdate((parent as ADXCommandBar).CommandBarTag);
                                    commandbarDesigner.ToolBar.SetParent((parent as ADXCommandBar).CommandBarTag, (selected as ADXCommandBarControl).ControlTag, cc.IndexOf((selected as ADXCommandBarControl)));
									commandbarDesigner.ToolBar.EndUpdate((parent as ADXCommandBar).CommandBarTag);
								}
								listBox.SelectedNode = node;
								return;
							}
							if (parent is ADXCommandBarPopup)
							{
								ADXCommandBarPopupControlCollection cc = (parent as ADXCommandBarPopup).Controls;
								int index = cc.Count;
								prevNode.Nodes.Insert(index, node);
								((IList) cc).Insert(index, selected);
								if (commandbarDesigner != null)
								{
									commandbarDesigner.ToolBar.BeginUpdate((parent as ADXCommandBarPopup).ControlTag);
									commandbarDesigner.ToolBar.SetParent((parent as ADXCommandBarPopup).ControlTag, (selected as ADXCommandBarControl).ControlTag, cc.IndexOf((selected as ADXCommandBarControl)));
									commandbarDesigner.ToolBar.EndUpdate((parent as ADXCommandBarPopup).ControlTag);
								}
								TypeDescriptor.GetProperties(parent)["Controls"].SetValue(parent, cc.Copy());
								((IList) cc).Clear();
								cc.Dispose();
                                listBox.SelectedNode = node;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reacts to designer change notifications. A change to any component shown in the tree
		/// marks the editor dirty. A changed name or caption relabels the selected node, and
		/// control changes are passed on to the preview.
		/// </summary>
		protected override void ComponentChanged(ComponentChangedEventArgs e)
		{
			// The linear search in originalItems is skipped once the editor is already dirty.
			if (!dirty)
			{
				foreach (object item in this.originalItems) 
				{
					if (item == e.Component) 
					{
						dirty = true;
						break;
					}
				}
			}
			// For a bar, only CommandBarName and Name changes matter, and the label is taken from
			// the selected node's component.
			if (e.Component is ADXCommandBar)
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "CommandBarName") || Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Name"))
				{
					if (listBox.SelectedNode != null)
					{
						ADXCommandBar item = ((ListItem)listBox.SelectedNode.Tag).Value as ADXCommandBar;
						if (item.CommandBarName != string.Empty)
							listBox.SelectedNode.Text = item.CommandBarName;
						else
                            listBox.SelectedNode.Text = item.Site.Name;

					}
				}
			}
			else if (e.Component is ADXCommandBarControl)
			{
				if (Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Caption") || Projects.Common.Utilities.CompareADXStrings(e.Member.Name, "Name"))
				{
					if (listBox.SelectedNode != null)
					{
						ADXCommandBarControl item = ((ListItem)listBox.SelectedNode.Tag).Value as ADXCommandBarControl;
						if (item.Caption != string.Empty)
							listBox.SelectedNode.Text = item.Caption;
						else
                            listBox.SelectedNode.Text = item.Site.Name;
					}
					// Caption and Name changes both relabel the node and update the preview. Every
					// other control property goes only to the preview.
					UpdateProps(e.Component as ADXCommandBarControl, e.Member.Name, e.OldValue, e.NewValue);
				}
				else
				{
					UpdateProps(e.Component as ADXCommandBarControl, e.Member.Name, e.OldValue, e.NewValue);
				}
			}
		}

		/// <summary>
		/// Creates and labels a tree node for a new control and appends it to nodes. When a preview
		/// exists, it also adds the control there under parentTag and pushes its full state.
		/// </summary>
		private TreeNode AddInstance(TreeNodeCollection nodes, ADXCommandBarControl control, string parentTag)
		{
			ListItem collectionItem = new ListItem(control);
			TreeNode newNode = new TreeNode();
			newNode.Tag = collectionItem;
			newNode.ImageIndex = SetImage(control);
			newNode.SelectedImageIndex = newNode.ImageIndex;
			string text = control.Caption;
			if (text != string.Empty)
			{
				newNode.Text = text;
			}
			else
			{
				newNode.Text = control.Site.Name;
			}
			nodes.Add(newNode);

			if (commandbarDesigner != null)
			{
				commandbarDesigner.ToolBar.AddControl(GetControlType(control), parentTag, control.ControlTag, control.Caption);
				SynchronizeProps(control);
			}
			return newNode;
		}

		/// <summary>
		/// Creates a control of the given type inside the selected bar or popup. The new node goes
		/// under the selected node, Items is rebuilt from the root's children, and any exception is
		/// shown through DisplayError.
		/// </summary>
		private void CreateAndAddInstance(Type type)
		{
			IList items = null;
			object parent = null;
            object selected = null;
            ADXCommandBarControl item = null;
            TreeNode parentNode = null;
            TreeNode newNode = null;
            try
            {
	            if (listBox.SelectedNode != null)
	            {
		            parentNode = listBox.SelectedNode.Parent;
		            if (parentNode != null)
		            {
			            parent = ((ListItem)parentNode.Tag).Value;
		            }
                    selected = ((ListItem)listBox.SelectedNode.Tag).Value;
	            }
	            // Nothing is created without a selection. UpdateEnabled enables the create
	            // commands only for bar and popup nodes.
	            if (selected != null)
	            {
		            item = CreateInstance(type) as ADXCommandBarControl;
		            if (item != null)
		            {
			            dirty = true;
			            if (createdItems == null)
			            {
				            createdItems = new ArrayList();
			            }
			            string parentTag = string.Empty;
                        if (selected is ADXCommandBar)
			            {
				            items = (selected as ADXCommandBar).Controls;
				            parentTag = (selected as ADXCommandBar).CommandBarTag;
			            }
			            else if (selected is ADXCommandBarPopup)
			            {
				            items = (selected as ADXCommandBarPopup).Controls;
                            parentTag = (selected as ADXCommandBarPopup).ControlTag;
			            }
			            if (items != null)
			            {
				            items.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {item});
				            // A non-null parent means the selected node is not the root, so the
				            // selected popup is reassigned a Copy of its collection after the Add.
				            if (parent != null)
				            {
					            TypeDescriptor.GetProperties(selected)["Controls"].SetValue(selected, items.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, items, null));
					            items.Clear();
					            items.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, items, null);
				            }
				            try
				            {
					            listBox.BeginUpdate();
					            if (commandbarDesigner != null)
					            {
						            commandbarDesigner.ToolBar.BeginUpdate(parentTag);
					            }
                                newNode = AddInstance(listBox.SelectedNode.Nodes, item, parentTag);
					            // Only controls added straight to the edited bar are tracked in
					            // createdItems, which lets RemoveButtonClick destroy them without
					            // the CanRemoveInstance check.
					            if (Context.Instance.Equals(selected))
					            {
						            createdItems.Add(item);
					            }
				            }
				            finally
				            {
					            listBox.EndUpdate();
					            if (commandbarDesigner != null)
					            {
						            commandbarDesigner.ToolBar.EndUpdate(parentTag);
					            }
				            }
			            }
			            // The container stays selected, so repeated clicks add further controls to
			            // the same bar or popup.
			            newNode.Parent.Expand();
                        listBox.SelectedNode = newNode.Parent;
			            listBox.Invalidate();
			            //apply changes
			            object[] newItems = new object[listBox.Nodes[0].Nodes.Count];
			            for (int i = 0; i < newItems.Length; i++)
			            {
				            newItems[i] = ((ListItem)listBox.Nodes[0].Nodes[i].Tag).Value;
			            }
			            Items = newItems;
			            UpdateEnabled ();
		            }
	            }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
		}

        /// <summary>
        /// Supplies the same icon list to the base form that the tree and toolbar use.
        /// </summary>
        protected override ImageList GetImages()
        {
            return this.imageList1;
        }
        /// <summary>
        /// Allows a move only when the dragged node is not the bar and when an advanced control is
        /// not being dropped onto a popup or onto a control inside a popup. Leaving e.Effect unset
        /// refuses the drop.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
        {
            object source = ((ListItem)dragNode.Tag).Value;
            if (source is ADXCommandBar)
            {
                return;
            }
            object target = ((ListItem)dropNode.Tag).Value;
            // For a target that is not a bar, the target is treated as a control and its owning
            // collection is checked.
            if ((source is ADXCommandBarAdvancedControl) && (target is ADXCommandBarPopup || (!(target is ADXCommandBar) && (target as ADXCommandBarControl).Collection.Owner is ADXCommandBarPopup)))
            {
                return;
            }
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Moves the dragged control to its drop position. It always leaves its old parent first.
        /// It is then appended to a bar or popup target, placed before a popup target when the
        /// dragged item is itself a popup, or placed before any other control target.
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
        {
            dirty = true;
            object source = ((ListItem)dragNode.Tag).Value;
            TreeNode oldParent = dragNode.Parent;
            object oldParentValue = ((ListItem)oldParent.Tag).Value;
            IList items = null;
            if (oldParentValue is ADXCommandBar)
            {
                items = (oldParentValue as ADXCommandBar).Controls;
            }
            else if (oldParentValue is ADXCommandBarPopup)
            {
                items = (oldParentValue as ADXCommandBarPopup).Controls;
            }
            oldParent.Nodes.Remove(dragNode);
            items.GetType().InvokeMember("Remove", System.Reflection.BindingFlags.InvokeMethod, null, items, new object[] {source});
            // A popup losing the control is reassigned a Copy of its collection before the new
            // position is computed.
            if (oldParentValue is ADXCommandBarPopup)
            {
                TypeDescriptor.GetProperties(oldParentValue)["Controls"].SetValue(oldParentValue, items.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, items, null));
                items.Clear();
                items.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, items, null);
                items = (oldParentValue as ADXCommandBarPopup).Controls;
            }
            object newParentOV = ((ListItem)dropNode.Tag).Value;
            // Dropping on the bar appends the control at the end, without reassigning the bar's
            // collection.
            if (newParentOV is ADXCommandBar)
            {
                ADXCommandBarControlCollection	controls = (newParentOV as ADXCommandBar).Controls;
                dropNode.Nodes.Add(dragNode);
                controls.Add(source as ADXCommandBarControl);
                if (commandbarDesigner != null)
                {
                    commandbarDesigner.ToolBar.BeginUpdate((newParentOV as ADXCommandBar).CommandBarTag);
                    commandbarDesigner.ToolBar.SetParent((newParentOV as ADXCommandBar).CommandBarTag, (source as ADXCommandBarControl).ControlTag, controls.IndexOf((source as ADXCommandBarControl)));
                    commandbarDesigner.ToolBar.EndUpdate((newParentOV as ADXCommandBar).CommandBarTag);
                }
                return;
            }
            else if (newParentOV is ADXCommandBarPopup)
            {
                // A popup dropped on a popup becomes its sibling, inserted before it, rather than
                // its child.
                if (source is ADXCommandBarPopup)
                {
                    TreeNode newParent = dropNode.Parent;
                    object newParentOV2 = ((ListItem)newParent.Tag).Value;
	                int index = -1;
	                string tag = String.Empty;
                    IList controls = null;
                    if (newParentOV2 is ADXCommandBar)
                    {
		                tag = (newParentOV2 as ADXCommandBar).CommandBarTag;
                        controls = (newParentOV2 as ADXCommandBar).Controls;
		                // The index is read after the dragged control has left its old collection.
		                // For example, dragging A onto C in [A, B, C] gives [B, C], C's index is
		                // 1, and the result is [B, A, C].
		                index = (controls as ADXCommandBarControlCollection).IndexOf((newParentOV as ADXCommandBarControl));
                    }
                    else if (newParentOV2 is ADXCommandBarPopup)
                    {
		                tag = (newParentOV2 as ADXCommandBarPopup).ControlTag;
                        controls = (newParentOV2 as ADXCommandBarPopup).Controls;
		                index = (controls as ADXCommandBarPopupControlCollection).IndexOf((newParentOV as ADXCommandBarControl));
                    }
                    if (index > -1)
	                {
	                    newParent.Nodes.Insert(dropNode.Index, dragNode);
		                controls.Insert(index, source);
		                if (commandbarDesigner != null)
		                {
			                commandbarDesigner.ToolBar.BeginUpdate(tag);
			                commandbarDesigner.ToolBar.SetParent(tag, (source as ADXCommandBarControl).ControlTag, index);
			                commandbarDesigner.ToolBar.EndUpdate(tag);
		                }
	                }
	                // The receiving parent's Controls is reassigned with a Copy unless it is the
	                // edited bar.
	                if (!newParentOV2.Equals(Context.Instance))
	                {
                        TypeDescriptor.GetProperties(newParentOV2)["Controls"].SetValue(newParentOV2, controls.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, controls, null));
		                controls.Clear();
		                controls.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, controls, null);
	                }
                    return;
                }
                else
                {
                    // Any other control dropped on a popup is appended inside it, and the popup's
                    // collection is then reassigned with a Copy.
                    TreeNode newParent = dropNode;
                    ADXCommandBarPopupControlCollection	controls = (newParentOV as ADXCommandBarPopup).Controls;
                    newParent.Nodes.Add(dragNode);
                    controls.Add(source as ADXCommandBarControl);
                    if (commandbarDesigner != null)
	                {
		                commandbarDesigner.ToolBar.BeginUpdate((newParentOV as ADXCommandBarPopup).ControlTag);
		                commandbarDesigner.ToolBar.SetParent((newParentOV as ADXCommandBarPopup).ControlTag, (source as ADXCommandBarControl).ControlTag, controls.IndexOf((source as ADXCommandBarControl)));
		                commandbarDesigner.ToolBar.EndUpdate((newParentOV as ADXCommandBarPopup).ControlTag);
	                }
                    TypeDescriptor.GetProperties(newParentOV)["Controls"].SetValue(newParentOV, controls.Copy());
                    ((IList) controls).Clear();
                    controls.Dispose();
                    return;
                }
            }

            // A drop on a plain control inserts the dragged control before it in the target's
            // parent. The reassignment happens only when that index was found.
            TreeNode newParent2 = dropNode.Parent;
            object newParentOV3 = ((ListItem)newParent2.Tag).Value;
            int index2 = -1;
            string tag2 = string.Empty;
            IList controls2 = null;
            if (newParentOV3 is ADXCommandBar)
            {
	            tag2 = (newParentOV3 as ADXCommandBar).CommandBarTag;
                controls2 = (newParentOV3 as ADXCommandBar).Controls;
	            index2 = (controls2 as ADXCommandBarControlCollection).IndexOf((newParentOV as ADXCommandBarControl));
            }
            else if (newParentOV3 is ADXCommandBarPopup)
            {
	            tag2 = (newParentOV3 as ADXCommandBarPopup).ControlTag;
                controls2 = (newParentOV3 as ADXCommandBarPopup).Controls;
	            index2 = (controls2 as ADXCommandBarPopupControlCollection).IndexOf((newParentOV as ADXCommandBarControl));
            }
            if (index2 > -1)
            {
                newParent2.Nodes.Insert(dropNode.Index, dragNode);
	            controls2.Insert(index2, source);
	            if (commandbarDesigner != null)
	            {
		            commandbarDesigner.ToolBar.BeginUpdate(tag2);
		            commandbarDesigner.ToolBar.SetParent(tag2, (source as ADXCommandBarControl).ControlTag, index2);
		            commandbarDesigner.ToolBar.EndUpdate(tag2);
	            }
	            if (!newParentOV3.Equals(Context.Instance))
	            {
                    TypeDescriptor.GetProperties(newParentOV3)["Controls"].SetValue(newParentOV3, controls2.GetType().InvokeMember("Copy", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, controls2, null));
		            controls2.Clear();
		            controls2.GetType().InvokeMember("Dispose", System.Reflection.BindingFlags.InvokeMethod, null, controls2, null);
	            }
            }
        }

		/// <summary>
		/// Handles toolbar clicks. A Type tag creates that type, "remove" deletes, and "style"
		/// moves on to the next preview style.
		/// </summary>
		private void topToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Tag is string) 
			{
				if (Projects.Common.Utilities.CompareADXStrings((string)e.Button.Tag, "remove"))
				{
					this.RemoveButtonClick(e.Button, System.EventArgs.Empty);
				}
				else if (Projects.Common.Utilities.CompareADXStrings((string)e.Button.Tag, "style"))
				{
					// The style position cycles 1, 2, 3 and then back to 1. For example, from 3 it
					// goes to 4, wraps to 1 and selects menu item 0.
					currentStyle++;
					if (currentStyle > 3)
						currentStyle = 1;
					styleMenu_Click(styleContextMenu.MenuItems[currentStyle-1], EventArgs.Empty);
				}
			} 
			else if (e.Button.Tag is Type) 
			{
				CreateAndAddInstance((Type)e.Button.Tag);
			}
		}

		/// <summary>
		/// The timer stops after its first tick.
		/// </summary>
		private void timerSize_Tick(object sender, System.EventArgs e)
		{
			timerSize.Enabled = false;
		}

		/// <summary>
		/// Checks only the clicked style item and records its position, so the toolbar cycle
		/// continues from the user's choice.
		/// </summary>
		private void styleMenu_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < styleContextMenu.MenuItems.Count; i++)
			{
				styleContextMenu.MenuItems[i].Checked = false;
			}
			MenuItem mi = sender as MenuItem;
			mi.Checked = true;
			// Each style menu index is sent to the preview as a fixed style number: index 0 sends
			// 4, 1 sends 2 and 2 sends 1. The empty tag applies the style to the whole preview
			// toolbar rather than to one control.
			// Without a preview (no preview server registered) the style only changes the menu.
			if (commandbarDesigner != null)
			switch (mi.Index)
			{
				case 0:
					commandbarDesigner.ToolBar.UpdateProp(String.Empty, ADXControlPropertyType.adxStyle, 4);
					break;
				case 1:
					commandbarDesigner.ToolBar.UpdateProp(String.Empty, ADXControlPropertyType.adxStyle, 2);
					break;
				case 2:
					commandbarDesigner.ToolBar.UpdateProp(String.Empty, ADXControlPropertyType.adxStyle, 1);
					break;
			}
			// The stored position is the menu index plus one, matching the 1-based range that Load
			// and the toolbar cycle use.
			currentStyle = mi.Index+1;
		}
	}
}
