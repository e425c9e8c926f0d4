/*
 * A designer pane that edits a main-menu tree in a TreeViewUIPane, wiring the base class's tree,
 * context menu and toolbar to the menu's controls. The root menu types hold buttons, popups and
 * controls, and popups can nest further. CreateUIElements fills the base TreeContextMenu and
 * MainToolStrip with the same set of commands, and adds AXPanel, which DesignerImpl hands to an
 * MSOCommandBarImpl on first use. The pane reacts to changes by overriding hooks. UpdateUI sets
 * which commands are enabled for the selected node's type. SetImage maps names to ImageList
 * indices. The two drag hooks set destNode and destIndex before running the "DragDrop" command,
 * and DoBarResize and DoControlSelect relay size and selection from the presentation layer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace ObroVik.Design
{
	internal class MainMenuPane : TreeViewUIPane
    {
        public MainMenuPane()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Standard dispose pattern: the components container is disposed only on an explicit
		/// Dispose call (disposing true), and base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets only the pane's own margin, name and default size; the menu, toolbar and AXPanel
		/// contents are built later in CreateUIElements.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MainMenuPane";
            this.Size = new System.Drawing.Size(305, 143);
            this.ResumeLayout(false);
		}

        public override string DesignerName
        {
            get { return "MainMenuPane"; }
        }

        /// <summary>
        /// Creates the MSOCommandBarImpl lazily on first read and returns the same instance on
        /// every later read. The panel it receives is whatever AXPanel holds at that first read,
        /// and CreateUIElements is where this class assigns AXPanel.
        /// </summary>
        protected override PresentationLayer DesignerImpl
        {
            get
            {
                if (designerImpl == null)
                {
                    designerImpl = new MSOCommandBarImpl(this, this.AXPanel);
                }
                return designerImpl;
            }
        }

        /// <summary>
        /// Cached result of DesignerImpl; it stays null until that property is first read.
        /// </summary>
        private MSOCommandBarImpl designerImpl;
        /// <summary>
        /// The commands come in pairs, a context-menu item and a toolbar button for each action.
        /// UpdateUI keeps each pair's Enabled state the same.
        /// </summary>
        ToolStripMenuItem addButtonToolStripMenuItem;
        ToolStripMenuItem addPopupToolStripMenuItem;
        ToolStripMenuItem addControlToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem1;
        ToolStripMenuItem deleteToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem2;
        ToolStripMenuItem upToolStripMenuItem;
        ToolStripMenuItem downToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem3;
        ToolStripMenuItem propertiesToolStripMenuItem;
        ToolStripButton toolStripButton;
        ToolStripButton toolStripPopup;
        ToolStripButton toolStripControl;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton toolStripDelete;
        ToolStripSeparator toolStripSeparator2;
        ToolStripButton toolStripMoveUp;
        ToolStripButton toolStripMoveDown;
        ToolStripSeparator toolStripSeparator3;
        ToolStripButton toolStripProperties;

        IContainer components;

        /// <summary>
        /// Builds the seven context-menu commands and the seven matching toolbar buttons, each
        /// group with three separators, then creates AXPanel inside DesignerPanel. Layout is
        /// suspended on every container touched before items are added and resumed at the end, so
        /// the whole set is laid out in one pass. Each menu item and button takes its image from
        /// ImageList through SetImage, using the same key string that UpdateUI and SetImage
        /// recognise, such as "ADXCommandBarPopup" or "Move Up".
        /// </summary>
        protected override void CreateUIElements()
        {
            this.addButtonToolStripMenuItem = new ToolStripMenuItem();
            this.addPopupToolStripMenuItem = new ToolStripMenuItem();
            this.addControlToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.upToolStripMenuItem = new ToolStripMenuItem();
            this.downToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.propertiesToolStripMenuItem = new ToolStripMenuItem();
            // Suspend the context menu, both panels, the toolbar and the pane itself before any
            // items are added. The matching ResumeLayout calls come after AXPanel is set up.
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeContextMenu
            // 
            this.TreeContextMenu.Items.AddRange(new ToolStripItem[] {
                this.addButtonToolStripMenuItem,
                this.addPopupToolStripMenuItem,
                this.addControlToolStripMenuItem,
                this.toolStripMenuItem1,
                this.deleteToolStripMenuItem,
                this.toolStripMenuItem2,
                this.upToolStripMenuItem,
                this.downToolStripMenuItem,
                this.toolStripMenuItem3,
                this.propertiesToolStripMenuItem});
            // 
            // addButtonToolStripMenuItem
            // 
            InitMenuItem(this.addButtonToolStripMenuItem, false, this.ImageList.Images[SetImage("ADXCommandBarButton")], "addButtonToolStripMenuItem", "Add Button", "ADXCommandBarButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // addPopupToolStripMenuItem
            // 
            InitMenuItem(this.addPopupToolStripMenuItem, false, this.ImageList.Images[SetImage("ADXCommandBarPopup")], "addPopupToolStripMenuItem", "Add Popup", "ADXCommandBarPopup", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // addControlToolStripMenuItem
            // 
            InitMenuItem(this.addControlToolStripMenuItem, false, this.ImageList.Images[SetImage("ADXCommandBarControl")], "addControlToolStripMenuItem", "Add Control", "ADXCommandBarControl", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // Context-menu separators are 192 by 6 pixels, a horizontal line across the menu
            // width. The toolbar separators further down are 6 by 25, a vertical bar.
            this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
            // 
            // deleteToolStripMenuItem
            // 
            InitMenuItem(this.deleteToolStripMenuItem, false, this.ImageList.Images[SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
            // 
            // upToolStripMenuItem
            // 
            InitMenuItem(this.upToolStripMenuItem, false, this.ImageList.Images[SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // downToolStripMenuItem
            // 
            InitMenuItem(this.downToolStripMenuItem, false, this.ImageList.Images[SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            InitMenuItem(this.propertiesToolStripMenuItem, false, this.ImageList.Images[SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripButton
            // 
            this.toolStripButton = new ToolStripButton();
            // The toolbar items are created only here, after the context menu has been populated.
            // UpdateUI dereferences them, so it depends on this method having run.
            this.toolStripPopup = new ToolStripButton();
            this.toolStripControl = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripDelete = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripMoveUp = new ToolStripButton();
            this.toolStripMoveDown = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripProperties = new ToolStripButton();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton,
                this.toolStripPopup,
                this.toolStripControl,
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
            InitToolButton(this.toolStripButton, false, this.ImageList.Images[SetImage("ADXCommandBarButton")], "toolStripButton", "ADXCommandBarButton");
            // 
            // toolStripPopup
            // 
            InitToolButton(this.toolStripPopup, false, this.ImageList.Images[SetImage("ADXCommandBarPopup")], "toolStripPopup", "ADXCommandBarPopup");
            // 
            // toolStripControl
            // 
            InitToolButton(this.toolStripControl, false, this.ImageList.Images[SetImage("ADXCommandBarControl")], "toolStripControl", "ADXCommandBarControl");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // Toolbar separators are disabled so they never react to the user. UpdateUI only
            // toggles the real buttons.
            this.toolStripSeparator1.Enabled = false;
            // 
            // toolStripDelete
            // 
            InitToolButton(this.toolStripDelete, false, this.ImageList.Images[SetImage("Delete")], "toolStripDelete", "Delete");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Enabled = false;
            // 
            // toolStripMoveUp
            // 
            InitToolButton(this.toolStripMoveUp, false, this.ImageList.Images[SetImage("Move Up")], "toolStripMoveUp", "Move Up");
            // 
            // toolStripMoveDown
            // 
            InitToolButton(this.toolStripMoveDown, false, this.ImageList.Images[SetImage("Move Down")], "toolStripMoveDown", "Move Down");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Enabled = false;
            // 
            // toolStripProperties
            // 
            InitToolButton(this.toolStripProperties, false, this.ImageList.Images[SetImage("Properties")], "toolStripProperties", "Properties");
            // 
            // AXPanel
            // 
            this.AXPanel = new System.Windows.Forms.Panel();
            // AXPanel is added to DesignerPanel before its properties are set. Layout is still
            // suspended, so the docking below takes effect once DesignerPanel resumes.
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            // Docked to the top, so DesignerPanel's layout places the panel along its top edge and
            // stretches it across the panel's width.
            this.AXPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AXPanel.Location = new System.Drawing.Point(5, 5);
            this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AXPanel.Name = "AXPanel";
            // The initial size uses the pane's current width and a 26-pixel height. DoBarResize
            // later replaces both with the values reported from the presentation layer.
            this.AXPanel.Size = new System.Drawing.Size(this.Width, 26);

            // ResumeLayout(false) ends the suspension without an immediate layout. The explicit
            // PerformLayout calls on the toolbar and the pane then lay everything out once.
            this.TreeContextMenu.ResumeLayout(false);
            this.TreePanel.ResumeLayout(false);
            this.DesignerPanel.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /// <summary>
        /// Sets the Enabled state of every command pair from the selected node's type name. With no
        /// selection, all fourteen items are disabled. A type name that matches no case leaves
        /// every item as it was. Move Up and Move Down depend on the node's siblings in the tree,
        /// not on the type.
        /// </summary>
        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            if (this.Tree.SelectedNode != null)
            {
                switch (typeName)
                {
                    // The three root menu types accept new buttons, popups and controls and can be
                    // deleted or edited. They are never moved, so both move commands are disabled.
                    case "ADXMainMenu":
                    case "ADXOlExplorerMainMenu":
                    case "ADXOlInspectorMainMenu":
                        this.toolStripButton.Enabled = true;
                        this.toolStripPopup.Enabled = true;
                        this.toolStripControl.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                        this.toolStripMoveUp.Enabled = false;
                        this.toolStripMoveDown.Enabled = false;
                        this.toolStripProperties.Enabled = true;
                        this.addButtonToolStripMenuItem.Enabled = true;
                        this.addPopupToolStripMenuItem.Enabled = true;
                        this.addControlToolStripMenuItem.Enabled = true;
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.upToolStripMenuItem.Enabled = false;
                        this.downToolStripMenuItem.Enabled = false;
                        this.propertiesToolStripMenuItem.Enabled = true;
                        break;
                    // Buttons and controls are leaves, so the three add commands are disabled.
                    // Delete and Properties stay available.
                    case "ADXCommandBarButton":
                    case "ADXCommandBarControl":
                        this.toolStripButton.Enabled = false;
                        this.toolStripPopup.Enabled = false;
                        this.toolStripControl.Enabled = false;
                        this.toolStripDelete.Enabled = true;
                        this.toolStripProperties.Enabled = true;
                        this.addButtonToolStripMenuItem.Enabled = false;
                        this.addPopupToolStripMenuItem.Enabled = false;
                        this.addControlToolStripMenuItem.Enabled = false;
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.propertiesToolStripMenuItem.Enabled = true;
                        // Move Up needs a previous sibling and Move Down a next one. For example,
                        // the first of three children gets Up disabled and Down enabled, the
                        // middle one gets both enabled, and the last one gets only Up.
                        if (this.Tree.SelectedNode.PrevNode != null)
                        {
                            this.toolStripMoveUp.Enabled = true;
                            this.upToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.toolStripMoveUp.Enabled = false;
                            this.upToolStripMenuItem.Enabled = false;
                        }
                        if (this.Tree.SelectedNode.NextNode != null)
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
                    // A popup is a container that can itself be moved, so it combines the add
                    // commands of the root menus with the sibling-based move rules of the leaves.
                    case "ADXCommandBarPopup":
                        this.toolStripButton.Enabled = true;
                        this.toolStripPopup.Enabled = true;
                        this.toolStripControl.Enabled = true;
                        this.toolStripDelete.Enabled = true;
                        this.toolStripProperties.Enabled = true;
                        this.addButtonToolStripMenuItem.Enabled = true;
                        this.addPopupToolStripMenuItem.Enabled = true;
                        this.addControlToolStripMenuItem.Enabled = true;
                        this.deleteToolStripMenuItem.Enabled = true;
                        this.propertiesToolStripMenuItem.Enabled = true;
                        if (this.Tree.SelectedNode.PrevNode != null)
                        {
                            this.toolStripMoveUp.Enabled = true;
                            this.upToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.toolStripMoveUp.Enabled = false;
                            this.upToolStripMenuItem.Enabled = false;
                        }
                        if (this.Tree.SelectedNode.NextNode != null)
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
            else
            {
                // Nothing selected: every command is disabled, including Properties and Delete.
                this.toolStripButton.Enabled = false;
                this.toolStripPopup.Enabled = false;
                this.toolStripControl.Enabled = false;
                this.toolStripDelete.Enabled = false;
                this.toolStripMoveUp.Enabled = false;
                this.toolStripMoveDown.Enabled = false;
                this.toolStripProperties.Enabled = false;
                this.addButtonToolStripMenuItem.Enabled = false;
                this.addPopupToolStripMenuItem.Enabled = false;
                this.addControlToolStripMenuItem.Enabled = false;
                this.deleteToolStripMenuItem.Enabled = false;
                this.upToolStripMenuItem.Enabled = false;
                this.downToolStripMenuItem.Enabled = false;
                this.propertiesToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Maps a control type name or command name to an index into ImageList. The comparison is
        /// an exact, case-sensitive string.Equals. CreateUIElements uses the result directly as the
        /// Images index for each menu item and toolbar button.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            if (typeName.Equals("ADXMainMenu"))
                return 12;
            if (typeName.Equals("ADXOlExplorerMainMenu"))
                return 79;
            if (typeName.Equals("ADXOlInspectorMainMenu"))
                return 81;
            if (typeName.Equals("ADXCommandBarButton"))
                return 0;
            if (typeName.Equals("ADXCommandBarPopup"))
                return 4;
            if (typeName.Equals("ADXCommandBarControl"))
                return 5;
            if (typeName.Equals("Move Up"))
                return 8;
            if (typeName.Equals("Move Down"))
                return 9;
            if (typeName.Equals("Properties"))
                return 11;
            if (typeName.Equals("Delete"))
                return 7;
            // Any name not listed above, including other casings of a listed one, yields -1.
            return -1;
        }

        /// <summary>
        /// Allows a move effect for any dragged node except an ADXMainMenu. For that type the
        /// method leaves e.Effect unchanged.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
        {
            string typeName = GetControlTypeName(this.srcNode);
            if (!typeName.Equals("ADXMainMenu"))
            { 
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Decides where a dropped node goes and then hands the move to the "DragDrop" command.
        /// destNode and destIndex are set first, so they hold this drop's target when
        /// ProcessToolClick runs.
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
        {
            string typeName = GetControlTypeName(dropNode);
            // Dropping onto a container type appends the node as its last child. For example, a
            // popup with three children gives destNode = that popup and destIndex = 3.
            if (typeName.Equals("ADXMainMenu") || typeName.Equals("ADXOlExplorerMainMenu")
                || typeName.Equals("ADXOlInspectorMainMenu") || typeName.Equals("ADXCommandBarPopup"))
            {
                this.destNode = dropNode;
                this.destIndex = dropNode.Nodes.Count;
            }
            else
            {
                // Dropping onto a button or control inserts at that node's position in its parent.
                // For example, dropping on a parent's second child gives destNode = the parent and
                // destIndex = 1.
                this.destNode = dropNode.Parent;
                this.destIndex = dropNode.Index;
            }
            ProcessToolClick("DragDrop");
        }

        /// <summary>
        /// Resizes AXPanel to the width and height passed in, replacing the initial width-by-26
        /// size set in CreateUIElements.
        /// </summary>
        internal override void DoBarResize(int width, int height)
        {
            this.AXPanel.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Forwards a selection made in the presentation layer to SelectiontChanged, using a
        /// control ID that arrives as a string.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {
            int id = 0;
            try
            {
                // Convert.ToInt32 returns 0 for null. Any non-numeric or out-of-range string
                // throws, and the empty catch keeps id at 0.
                id = Convert.ToInt32(controlID);
            }
            catch { }

            // Only positive IDs select anything. "17" passes as 17, while "0", "-3", "abc" and
            // null are all silently ignored.
            if (id > 0)
                SelectiontChanged(id, collectionName, index, mode);
        }
	}
}
