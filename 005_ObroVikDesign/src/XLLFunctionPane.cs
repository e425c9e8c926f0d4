/*
 * Tree-based designer pane for Excel worksheet function definitions. The tree holds categories,
 * function descriptors and parameter descriptors. CreateUIElements builds a context menu and a
 * toolbar with add, delete, move and properties commands, and UpdateUI enables them from the
 * selected node's type and its position among its siblings. The drag handlers decide whether a
 * dragged node may move and where it lands, then run the "DragDrop" command. DoBarResize and
 * DoControlSelect take native size and selection notifications and apply them to the hosting panel
 * and to the tree selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace ObroVik.Design
{
    internal class XLLFunctionPane : TreeViewUIPane
    {
        /// <summary>
        /// Created on first read of DesignerImpl and reused afterwards.
        /// </summary>
        private XLLFunctionImpl designerImpl;
        private ToolStripMenuItem funcToolStripMenuItem;
        private ToolStripMenuItem paramToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripButton toolStripFunc;
        private ToolStripButton toolStripParam;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripDelete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripMoveUp;
        private ToolStripButton toolStripMoveDown;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripProperties;

        /// <summary>
        /// Disposed in Dispose(bool) before the base class disposes.
        /// </summary>
        private System.ComponentModel.IContainer components;


        // ********************************************************************

        public XLLFunctionPane()
        {
            InitializeComponent();
        }

        // ********************************************************************

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only sets the pane's own margin, name and size; the menu and toolbar items are built in
        /// CreateUIElements.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // XLLFunctionPane
            // 
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XLLFunctionPane";
            this.Size = new System.Drawing.Size(305, 143);
            this.ResumeLayout(false);

        }
        // ********************************************************************

        public override string DesignerName
        {
            get { return "XLLFunctionPane"; }
        }

        // ********************************************************************

        protected override PresentationLayer DesignerImpl
        {
            get
            {
                // Built lazily with the AXPanel value current at that moment; a later replacement
                // of AXPanel is not seen by the cached instance.
                if (designerImpl == null)
                {
                    designerImpl = new XLLFunctionImpl(this, AXPanel);
                }
                return designerImpl;
            }
        }

        // ********************************************************************

        protected override bool ShowDesignerPane()
        {
            return false;
        }

        // ********************************************************************

        protected override void CreateUIElements()
        {
            // All menu items are created before layout is suspended so they exist when the
            // AddRange below adds them.
            funcToolStripMenuItem = new ToolStripMenuItem();
            paramToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            upToolStripMenuItem = new ToolStripMenuItem();
            downToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            propertiesToolStripMenuItem = new ToolStripMenuItem();

            // Layout of each container is suspended while items are added and resumed at the end
            // in the same order, so the layout is computed once.
            TreeContextMenu.SuspendLayout();
            TreePanel.SuspendLayout();
            DesignerPanel.SuspendLayout();
            MainToolStrip.SuspendLayout();
            this.SuspendLayout();

            // The order of this array is the order in which the items show in the context menu,
            // separators included.
            TreeContextMenu.Items.AddRange(new ToolStripItem[] 
            {
                funcToolStripMenuItem,
                paramToolStripMenuItem,
                toolStripMenuItem3,
                deleteToolStripMenuItem,
                toolStripMenuItem4,
                upToolStripMenuItem,
                downToolStripMenuItem,
                toolStripMenuItem5,
                propertiesToolStripMenuItem});

            // Every menu item uses the same MainToolStripMenuItem_Click handler; the type or
            // command string passed with each is what tells them apart. Icons come from SetImage
            // indexes into ImageList.
            InitMenuItem(funcToolStripMenuItem,
                false,
                ImageList.Images[SetImage("ADXExcelFunctionDescriptor")],
                "funcToolStripMenuItem",
                "Add Function",
                "ADXExcelFunctionDescriptor",
                new System.EventHandler(this.MainToolStripMenuItem_Click));
            
            InitMenuItem(paramToolStripMenuItem,
                false,
                ImageList.Images[SetImage("ADXExcelParameterDescriptor")],
                "paramToolStripMenuItem",
                "Add Parameter",
                "ADXExcelParameterDescriptor",
                new System.EventHandler(this.MainToolStripMenuItem_Click));

            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // The menu separators use a 192 by 6 size.
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);

            InitMenuItem(deleteToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Delete")],
                "deleteToolStripMenuItem",
                "Delete",
                "Delete",
                new System.EventHandler(this.MainToolStripMenuItem_Click));

            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);

            InitMenuItem(upToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Up")],
                "upToolStripMenuItem",
                "Move Up",
                "Move Up",
                new System.EventHandler(this.MainToolStripMenuItem_Click));

            InitMenuItem(downToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Down")],
                "downToolStripMenuItem",
                "Move Down",
                "Move Down",
                new System.EventHandler(this.MainToolStripMenuItem_Click));

            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);

            InitMenuItem(propertiesToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Properties")],
                "propertiesToolStripMenuItem",
                "Properties",
                "Properties",
                new System.EventHandler(this.MainToolStripMenuItem_Click));

            // Toolbar buttons mirror the menu items one for one, and UpdateUI enables each button
            // together with its menu twin.
            toolStripFunc = new ToolStripButton();
            toolStripParam = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripDelete = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripMoveUp = new ToolStripButton();
            toolStripMoveDown = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripProperties = new ToolStripButton();

            MainToolStrip.Items.AddRange(new ToolStripItem[] 
            {
                toolStripFunc,
                toolStripParam,
                toolStripSeparator3,
                toolStripDelete,
                toolStripSeparator4,
                toolStripMoveUp,
                toolStripMoveDown,
                toolStripSeparator5,
                toolStripProperties});

            // 
            // toolStripFunc
            // 
            InitToolButton2(toolStripFunc,
                false,
                ImageList.Images[SetImage("ADXExcelFunctionDescriptor")],
                "toolStripFunc",
                "ADXExcelFunctionDescriptor",
                "Add Function");

            // The two add buttons use InitToolButton2, which also takes the descriptor type name;
            // the other commands use InitToolButton with just their text.
            InitToolButton2(toolStripParam,
                false,
                ImageList.Images[SetImage("ADXExcelParameterDescriptor")],
                "toolStripParam",
                "ADXExcelParameterDescriptor",
                "Add Parameter");

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // Toolbar separators are disabled and are not touched by UpdateUI.
            this.toolStripSeparator3.Enabled = false;

            InitToolButton(toolStripDelete,
                false,
                ImageList.Images[SetImage("Delete")],
                "toolStripDelete",
                "Delete");

            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.Enabled = false;

            InitToolButton(toolStripMoveUp,
                false,
                ImageList.Images[SetImage("Move Up")],
                "toolStripMoveUp",
                "Move Up");

            InitToolButton(toolStripMoveDown,
                false,
                ImageList.Images[SetImage("Move Down")],
                "toolStripMoveDown",
                "Move Down");

            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Enabled = false;

            InitToolButton(toolStripProperties,
                false,
                ImageList.Images[SetImage("Properties")],
                "toolStripProperties",
                "Properties");
            
            // A fresh panel that fills DesignerPanel and hosts the native designer surface;
            // DoBarResize sets its size later.
            this.AXPanel = new System.Windows.Forms.Panel();
            // DTEVersion values "8.0" and "9.0" get a top padding of 0; every other value gets 1,
            // while the left, right and bottom stay 2.
            if (DesignerPane.DTEVersion != "8.0" && DesignerPane.DTEVersion != "9.0")
            {
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            }
            else
            {
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            }
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            this.AXPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AXPanel.Location = new System.Drawing.Point(0, 0);
            this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AXPanel.Name = "AXPanel";

            // Resumes layout in the same order as the suspend calls, then forces a layout pass on
            // the toolbar and the pane.
            TreeContextMenu.ResumeLayout(false);
            TreePanel.ResumeLayout(false);
            DesignerPanel.ResumeLayout(false);
            MainToolStrip.ResumeLayout(false);
            MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ********************************************************************

        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            // Every command is cleared first, so everything stays disabled when nothing is
            // selected or the selected node has no ControlInfo entry.
            funcToolStripMenuItem.Enabled = false;
            paramToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;
            upToolStripMenuItem.Enabled = false;
            downToolStripMenuItem.Enabled = false;
            propertiesToolStripMenuItem.Enabled = false;
            toolStripFunc.Enabled = false;
            toolStripParam.Enabled = false;
            toolStripDelete.Enabled = false;
            toolStripMoveUp.Enabled = false;
            toolStripMoveDown.Enabled = false;
            toolStripProperties.Enabled = false;

            if (Tree.SelectedNode != null)
            {
                // Looks up the node's entry in ControlList by its key; a missing entry yields null
                // and leaves every command disabled.
                ControlInfo info = (ControlInfo)designerPane.ControlList[GetControlInfoKey(Tree.SelectedNode)];
                if (info != null)
                {
                    // Move Up needs a previous sibling and Move Down a next one. For the first of
                    // three siblings, Up is disabled and Down enabled.
                    if (Tree.SelectedNode.PrevNode != null)
                    {
                        this.toolStripMoveUp.Enabled = true;
                        this.upToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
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
                    this.propertiesToolStripMenuItem.Enabled = true;
                    this.toolStripProperties.Enabled = true;

                    // The switch uses the typeName argument, not info.TypeName. A category allows
                    // adding a function, a function descriptor allows adding a parameter, and
                    // every type, including unknown ones, allows delete.
                    switch (typeName)
                    {
                        case "ADXExcelFunctionCategory":
                            funcToolStripMenuItem.Enabled = true;
                            toolStripFunc.Enabled = true;
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        case "ADXExcelFunctionDescriptor":
                            paramToolStripMenuItem.Enabled = true;
                            toolStripParam.Enabled = true;
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        case "ADXExcelParameterDescriptor":
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        default:
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                    }
                }
            }
        }

        // ********************************************************************

        protected override int SetImage(string typeName)
        {
            // Maps a type or command name to an index into ImageList with exact, case-sensitive
            // matches; any other name yields -1.
            if (typeName.Equals("ADXExcelFunctionCategory"))
            {
                return 77;
            }
            else if (typeName.Equals("ADXExcelFunctionDescriptor"))
            {
                return 75;
            }
            else if (typeName.Equals("ADXExcelParameterDescriptor"))
            {
                return 76;
            }
            else if (typeName.Equals("Move Up"))
            {
                return 8;
            }
            else if (typeName.Equals("Move Down"))
            {
                return 9;
            }
            else if (typeName.Equals("Properties"))
            {
                return 11;
            }
            else if (typeName.Equals("Delete"))
            {
                return 7;
            }
            else
            {
                return -1;
            }
        }

        // ********************************************************************

        protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e)
        {
            // srcNode is the node being dragged. Categories never get a Move effect from this
            // method.
            int controlID = this.GetControlInfoKey(srcNode);
            string scrTypeName = this.GetControlTypeName(controlID);
            if (!scrTypeName.Equals("ADXExcelFunctionCategory"))
            {
                int parentId = this.GetControlInfoKey(srcNode.Parent);
                string parentTypeName = this.GetControlTypeName(parentId);
                // A source whose parent is of type ADXRibbonSplitButton is left without a Move
                // effect.
                if (parentTypeName.Equals("ADXRibbonSplitButton"))
                    return;

                int dropControlID = this.GetControlInfoKey(dropNode);
                string dropTypeName = this.GetControlTypeName(dropControlID);
                int dropParentID = this.GetControlInfoKey(dropNode.Parent);
                string dropParentTypeName = this.GetControlTypeName(dropParentID);

                // Dropping on a category or function descriptor is a move when the target accepts
                // the source type, which makes it a child. Otherwise it is a move only when both
                // nodes share a parent, which reorders siblings.
                if (dropTypeName.Equals("ADXExcelFunctionCategory")
                    || dropTypeName.Equals("ADXExcelFunctionDescriptor"))
                {
                    if (this.IsControlAllowed(dropControlID, scrTypeName))
                    {
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                    else
                        if (dropParentID == parentId)
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                }
                else
                    if (!string.IsNullOrEmpty(dropParentTypeName) && this.IsControlAllowed(dropParentID, scrTypeName))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
            }
        }

        // ********************************************************************

        protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e)
        {
            // Uses the same acceptance test as DragOverCondition to turn the drop into destNode
            // and destIndex.
            int scrControlID = this.GetControlInfoKey(srcNode);
            string scrTypeName = this.GetControlTypeName(scrControlID);

            int controlID = this.GetControlInfoKey(dropNode);
            string typeName = this.GetControlTypeName((object)dropNode);

            if (typeName.Equals("ADXExcelFunctionCategory") ||
                typeName.Equals("ADXExcelFunctionDescriptor"))
            {
                if (this.IsControlAllowed(controlID, scrTypeName))
                {
                    // Appends as the last child. For example, a function with three parameters
                    // gives index 3.
                    destNode = dropNode;
                    destIndex = dropNode.Nodes.Count;
                }
                else
                {
                    // Otherwise the source is inserted into the target's parent at the target's
                    // index, ahead of it. Dropping on the second sibling gives index 1.
                    destNode = dropNode.Parent;
                    destIndex = dropNode.Index;
                }
            }
            else
            {
                destNode = dropNode.Parent;
                destIndex = dropNode.Index;
            }
            // destNode and destIndex must be set before this call, since the "DragDrop" command
            // runs after them.
            ProcessToolClick("DragDrop");
        }

        // ********************************************************************

        internal override void DoBarResize(int width, int height)
        {
            // The native bar's reported width and height become the hosting panel's size.
            this.AXPanel.Size = new System.Drawing.Size(width, height);
        }

        // ********************************************************************

        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {
            // The id stays 0 when controlID is null, non-numeric or out of Int32 range, because
            // conversion errors are swallowed.
            int intID = 0;
            try
            {
                intID = Convert.ToInt32(controlID);
            }
            catch { }
            // Only positive ids change the selection. For example "12" selects control 12, while
            // "0", "-3" and "abc" are ignored.
            if (intID > 0)
            {
                SelectiontChanged(intID, collectionName, index, mode);
            }
        }

        // ********************************************************************
    }
}
