/*
 * A designer pane that edits a Ribbon quick access toolbar in a TreeViewUIPane. The toolbar holds
 * buttons and separators, and each child can be deleted, moved among its siblings and edited.
 * CreateUIElements fills the base TreeContextMenu and MainToolStrip with paired commands and adds
 * a fill-docked AXPanel, which DesignerImpl hands to a RibbonQATImpl on first use. UpdateUI starts
 * from all commands disabled and re-enables them by looking up the selected node's ControlInfo,
 * and it honours that control's ControlsRestricted limit on children. The drag hooks set destNode
 * and destIndex for the "DragDrop" command. DoBarResize and DoControlSelect relay size and
 * selection from the presentation layer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace ObroVik.Design
{
	internal class RibbonQATPane : TreeViewUIPane
    {
        public RibbonQATPane()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Standard dispose pattern: components are released only when disposing is true, and
		/// base.Dispose always runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RibbonTabPane";
            this.Size = new System.Drawing.Size(305, 143);
            this.ResumeLayout(false);
		}

        public override string DesignerName
        {
            get { return "RibbonQATPane"; }
        }

        /// <summary>
        /// Lazily builds one RibbonQATImpl bound to this pane and to the AXPanel present at the
        /// first read, then returns that same instance on every later read.
        /// </summary>
        protected override PresentationLayer DesignerImpl
        {
            get
            {
                if (designerImpl == null)
                {
                    designerImpl = new RibbonQATImpl(this, this.AXPanel);
                }
                return designerImpl;
            }
        }

        private RibbonQATImpl designerImpl;
        /// <summary>
        /// Six commands, each as a context-menu item paired with a toolbar button, plus three
        /// separators in each strip. UpdateUI enables and disables every pair together.
        /// </summary>
        ToolStripMenuItem buttonToolStripMenuItem;
        ToolStripMenuItem sepToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem3;
        ToolStripMenuItem deleteToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem4;
        ToolStripMenuItem upToolStripMenuItem;
        ToolStripMenuItem downToolStripMenuItem;
        ToolStripSeparator toolStripMenuItem5;
        ToolStripMenuItem propertiesToolStripMenuItem;
        ToolStripButton toolStripButton;
        ToolStripButton toolStripSep;
        ToolStripSeparator toolStripSeparator3;
        ToolStripButton toolStripDelete;
        ToolStripSeparator toolStripSeparator4;
        ToolStripButton toolStripMoveUp;
        ToolStripButton toolStripMoveDown;
        ToolStripSeparator toolStripSeparator5;
        ToolStripButton toolStripProperties;

        IContainer components;

        /// <summary>
        /// Same construction sequence as the other tree panes: create the menu items, fill
        /// TreeContextMenu, create and fill MainToolStrip, then add AXPanel, all while layout is
        /// suspended. The image for each command comes from SetImage with the same key string used
        /// later by UpdateUI.
        /// </summary>
        protected override void CreateUIElements()
        {
            this.buttonToolStripMenuItem = new ToolStripMenuItem();
            this.sepToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.upToolStripMenuItem = new ToolStripMenuItem();
            this.downToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.propertiesToolStripMenuItem = new ToolStripMenuItem();
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeContextMenu
            // 
            this.TreeContextMenu.Items.AddRange(new ToolStripItem[] {
                this.buttonToolStripMenuItem,
                this.sepToolStripMenuItem,
                this.toolStripMenuItem3,
                this.deleteToolStripMenuItem,
                this.toolStripMenuItem4,
                this.upToolStripMenuItem,
                this.downToolStripMenuItem,
                this.toolStripMenuItem5,
                this.propertiesToolStripMenuItem});
            // 
            // buttonToolStripMenuItem
            // 
            InitMenuItem(this.buttonToolStripMenuItem, false, this.ImageList.Images[SetImage("ADXRibbonButton")], "buttonToolStripMenuItem", "Add Button", "ADXRibbonButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // sepToolStripMenuItem
            // 
            InitMenuItem(this.sepToolStripMenuItem, false, this.ImageList.Images[SetImage("ADXRibbonSeparator")], "menusepToolStripMenuItem", "Add Menu Separator", "ADXRibbonSeparator", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 192-by-6 horizontal separator for the context menu. The toolbar separators below are
            // 6-by-25 vertical bars and are disabled.
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            // 
            // deleteToolStripMenuItem
            // 
            InitMenuItem(this.deleteToolStripMenuItem, false, this.ImageList.Images[SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);
            // 
            // upToolStripMenuItem
            // 
            InitMenuItem(this.upToolStripMenuItem, false, this.ImageList.Images[SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // downToolStripMenuItem
            // 
            InitMenuItem(this.downToolStripMenuItem, false, this.ImageList.Images[SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            InitMenuItem(this.propertiesToolStripMenuItem, false, this.ImageList.Images[SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));
            // 
            // toolStripButton
            // 
            this.toolStripButton = new ToolStripButton();
            // Toolbar items are created here, after the context menu, and UpdateUI dereferences
            // them, so this method has to run before any selection update.
            this.toolStripSep = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripDelete = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripMoveUp = new ToolStripButton();
            this.toolStripMoveDown = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripProperties = new ToolStripButton();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton,
                this.toolStripSep,
                this.toolStripSeparator3,
                this.toolStripDelete,
                this.toolStripSeparator4,
                this.toolStripMoveUp,
                this.toolStripMoveDown,
                this.toolStripSeparator5,
                this.toolStripProperties});
            // 
            // toolStripButton
            // 
            InitToolButton(this.toolStripButton, false, this.ImageList.Images[SetImage("ADXRibbonButton")], "toolStripButton", "ADXRibbonButton");
            // 
            // toolStripSep
            // 
            InitToolButton(this.toolStripSep, false, this.ImageList.Images[SetImage("ADXRibbonSeparator")], "toolStripMenuSep", "ADXRibbonSeparator");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Enabled = false;
            // 
            // toolStripDelete
            // 
            InitToolButton(this.toolStripDelete, false, this.ImageList.Images[SetImage("Delete")], "toolStripDelete", "Delete");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.Enabled = false;
            // 
            // toolStripMoveUp
            // 
            InitToolButton(this.toolStripMoveUp, false, this.ImageList.Images[SetImage("Move Up")], "toolStripMoveUp", "Move Up");
            // 
            // toolStripMoveDown
            // 
            InitToolButton(this.toolStripMoveDown, false, this.ImageList.Images[SetImage("Move Down")], "toolStripMoveDown", "Move Down");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Enabled = false;
            // 
            // toolStripProperties
            // 
            InitToolButton(this.toolStripProperties, false, this.ImageList.Images[SetImage("Properties")], "toolStripProperties", "Properties");
            // 
            // AXPanel
            // 
            this.AXPanel = new System.Windows.Forms.Panel();
            // The top padding of DesignerPanel depends on DesignerPane.DTEVersion: exactly "8.0"
            // or "9.0" gives 0, and any other value gives 1. For example, "10.0" yields Padding(2,
            // 1, 2, 2).
            if (DesignerPane.DTEVersion != "8.0" && DesignerPane.DTEVersion != "9.0")
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            else
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);

            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            // Fill docking makes AXPanel take all of DesignerPanel inside that padding, so the
            // Location set below has no lasting effect once layout runs.
            this.AXPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AXPanel.Location = new System.Drawing.Point(0, 0);
            this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AXPanel.Name = "AXPanel";
            
            this.TreeContextMenu.ResumeLayout(false);
            this.TreePanel.ResumeLayout(false);
            this.DesignerPanel.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /// <summary>
        /// Recomputes the Enabled state of all twelve command items for the current selection. It
        /// starts by disabling everything, so a missing selection or a missing ControlInfo simply
        /// leaves every command off.
        /// </summary>
        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            // Reset all commands. Each branch below only needs to turn on what applies.
            this.buttonToolStripMenuItem.Enabled = false;
            this.sepToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Enabled = false;
            this.upToolStripMenuItem.Enabled = false;
            this.downToolStripMenuItem.Enabled = false;
            this.propertiesToolStripMenuItem.Enabled = false;
            this.toolStripButton.Enabled = false;
            this.toolStripSep.Enabled = false;
            this.toolStripDelete.Enabled = false;
            this.toolStripMoveUp.Enabled = false;
            this.toolStripMoveDown.Enabled = false;
            this.toolStripProperties.Enabled = false;

            if (this.Tree.SelectedNode != null)
            {
                // Looks up the selected node's ControlInfo in the designer pane's ControlList
                // using the key that GetControlInfoKey derives from the tree node.
                ControlInfo cInfo = (ControlInfo)this.designerPane.ControlList[this.GetControlInfoKey(this.Tree.SelectedNode)];
                // When the lookup yields null, every command stays disabled from the reset above,
                // even though a node is selected.
                if (cInfo != null)
                {
                    // Move Up requires a previous sibling and Move Down a next sibling. A lone
                    // child gets neither, and a middle child gets both.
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
                    // Properties is available for any selected node that has a ControlInfo,
                    // whatever its type.
                    this.propertiesToolStripMenuItem.Enabled = true;
                    this.toolStripProperties.Enabled = true;

                    switch (typeName)
                    {
                        case "ADXRibbonQuickAccessToolbar":
                            // A ControlsRestricted of 0 means there is no limit. Otherwise adding
                            // is allowed only while the child count is below it. With a limit of
                            // 5, four children allow adding but five do not. Delete is enabled
                            // either way.
                            if (cInfo.ControlsRestricted == 0 || this.Tree.SelectedNode.Nodes.Count < cInfo.ControlsRestricted)
                            {
                                this.buttonToolStripMenuItem.Enabled = true;
                                this.sepToolStripMenuItem.Enabled = true;
                                this.toolStripButton.Enabled = true;
                                this.toolStripSep.Enabled = true;
                            }
                            this.deleteToolStripMenuItem.Enabled = true;
                            this.toolStripDelete.Enabled = true;
                            break;
                        // Buttons, separators and any other type can be deleted but get no add
                        // commands.
                        default:
                            this.deleteToolStripMenuItem.Enabled = true;
                            this.toolStripDelete.Enabled = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a type or command name to a fixed ImageList index using exact, case-sensitive
        /// matching. Names not listed, for example any of the main-menu types, fall through to -1.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            if (typeName.Equals("ADXRibbonButton"))
                return 17;
            if (typeName.Equals("ADXRibbonSeparator"))
                return 26;
            if (typeName.Equals("ADXRibbonQuickAccessToolbar"))
                return 31;
            if (typeName.Equals("Move Up"))
                return 8;
            if (typeName.Equals("Move Down"))
                return 9;
            if (typeName.Equals("Properties"))
                return 11;
            if (typeName.Equals("Delete"))
                return 7;
            return -1;
        }

        /// <summary>
        /// Resolves the dragged node's type through its ControlInfo key and allows a move effect
        /// for anything except the quick access toolbar itself. For that type the method leaves
        /// e.Effect unchanged.
        /// </summary>
        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
        {
            int cInfoKey = this.GetControlInfoKey(this.srcNode);
            string typeName = this.GetControlTypeName(cInfoKey);
            if (!typeName.Equals("ADXRibbonQuickAccessToolbar"))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Dropping onto the toolbar appends the node after its existing children. Dropping onto
        /// any other node inserts it at that node's index in that node's parent. Both fields are
        /// set before ProcessToolClick("DragDrop") runs.
        /// </summary>
        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
        {
            string typeName = GetControlTypeName(dropNode);
            // For example, a toolbar with four children gives destNode = the toolbar and destIndex
            // = 4.
            if (typeName.Equals("ADXRibbonQuickAccessToolbar"))
            {
                this.destNode = dropNode;
                this.destIndex = dropNode.Nodes.Count;
            }
            else
            {
                // For example, dropping on the parent's first child gives destIndex 0, so the
                // dragged node lands before it.
                this.destNode = dropNode.Parent;
                this.destIndex = dropNode.Index;
            }
            ProcessToolClick("DragDrop");
        }
        /// <summary>
        /// Sets AXPanel's size to the reported dimensions. The panel is fill-docked, so its next
        /// layout pass can override these values.
        /// </summary>
        internal override void DoBarResize(int width, int height)
        {
            this.AXPanel.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Converts the string control ID and forwards a positive result to SelectiontChanged. Null
        /// yields 0, and unparsable or out-of-range text is caught and also leaves 0, so none of
        /// these select anything.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {
            int id = 0;
            try
            {
                id = Convert.ToInt32(controlID);
            }
            catch { }

            // Only IDs greater than zero pass, so "0" and negative values are ignored just like
            // invalid text.
            if (id > 0)
                SelectiontChanged(id, collectionName, index, mode);
        }
	}
}
