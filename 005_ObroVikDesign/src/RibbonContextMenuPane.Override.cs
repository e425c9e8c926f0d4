/*
 * Builds and runs the tree-view pane for a ribbon context menu. CreateUIElements fills the tree's
 * popup menu and the main toolbar with matching add, delete, move and properties commands, and
 * creates the panel that hosts the designer view. UpdateUI enables those commands from the
 * selected node's type and child count. The drag handlers decide whether a move is allowed and
 * where a dropped node lands, then hand off to the shared "DragDrop" command. The presentation
 * layer is created lazily over the host panel, and selections it reports come back through
 * DoControlSelect.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace ObroVik.Design
{
    internal partial class RibbonContextMenuPane : TreeViewUIPane
    {
        /// <summary>
        /// Created on the first read of DesignerImpl and reused after that.
        /// </summary>
        private RibbonContextMenuImpl designerImpl;

        /// <summary>
        /// Each add, delete, move and properties entry in the context menu has a twin button in the
        /// main toolbar, built from the same image and name string; UpdateUI sets the Enabled state
        /// of each pair together.
        /// </summary>
        private ToolStripMenuItem buttonToolStripMenuItem;
        private ToolStripMenuItem splitToolStripMenuItem;
        private ToolStripMenuItem checkToolStripMenuItem;
        private ToolStripMenuItem galleryToolStripMenuItem;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem menusepToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripButton toolStripButton;
        private ToolStripButton toolStripSplit;
        private ToolStripButton toolStripCheck;
        private ToolStripButton toolStripGallery;
        private ToolStripButton toolStripMenu;
        private ToolStripButton toolStripMenuSep;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripDelete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripMoveUp;
        private ToolStripButton toolStripMoveDown;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripProperties;


        /// <summary>
        /// The first read builds the impl over whatever AXPanel holds at that moment.
        /// CreateUIElements is where AXPanel is assigned, so the first read must come after it for
        /// the impl to get that panel.
        /// </summary>
        protected override PresentationLayer DesignerImpl
        {
            get
            {
                if (this.designerImpl == null)
                {
                    this.designerImpl = new RibbonContextMenuImpl(this, this.AXPanel);
                }
                return this.designerImpl;
            }
        }

        /// <summary>
        /// InitializeComponent only sets margin, name and size; the menus, toolbar and host panel
        /// are built in CreateUIElements.
        /// </summary>
        public RibbonContextMenuPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed name for this pane type.
        /// </summary>
        public override string DesignerName
        {
            get
            {
                return "RibbonContextMenuPane";
            }
        }

        #region Panes Members

        /// <summary>
        /// Suspends layout on the context menu, tree panel, designer panel, toolbar and pane before
        /// any item is added, and resumes it at the end, so all the additions cause a single layout
        /// pass. Items are added in display order: six add commands, then delete, the two moves and
        /// properties, with separators between the groups.
        /// </summary>
        protected override void CreateUIElements()
        {
            //TreeContextMenu
            this.buttonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.galleryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menusepToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();

            #region TreeContextMenu Popup menu items

            this.TreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonToolStripMenuItem,
            this.splitToolStripMenuItem,
            this.checkToolStripMenuItem,
            this.galleryToolStripMenuItem,
            this.menuToolStripMenuItem,
            this.menusepToolStripMenuItem,
            this.toolStripMenuItem3,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem4,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.toolStripMenuItem5,
            this.propertiesToolStripMenuItem});

            // Every menu item sends its clicks to MainToolStripMenuItem_Click. The string after
            // the caption is the same one given to the twin toolbar button, and SetImage uses it
            // to pick the image.
            this.InitMenuItem(this.buttonToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonButton")], "buttonToolStripMenuItem", "Add Button", "ADXRibbonButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.splitToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonSplitButton")], "splitToolStripMenuItem", "Add Split Button", "ADXRibbonSplitButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.checkToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonCheckBox")], "checkToolStripMenuItem", "Add Check Box", "ADXRibbonCheckBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.galleryToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonGallery")], "galleryToolStripMenuItem", "Add Gallery", "ADXRibbonGallery", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.menuToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonMenu")], "menuToolStripMenuItem", "Add Menu", "ADXRibbonMenu", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.menusepToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonMenuSeparator")], "menusepToolStripMenuItem", "Add Menu Separator", "ADXRibbonMenuSeparator", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            this.InitMenuItem(this.deleteToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);
            this.InitMenuItem(this.upToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.InitMenuItem(this.downToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);
            this.InitMenuItem(this.propertiesToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));

            #endregion

            #region MainToolStrip

            this.toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplit = new System.Windows.Forms.ToolStripButton();
            this.toolStripCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripGallery = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuSep = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProperties = new System.Windows.Forms.ToolStripButton();

            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton,
            this.toolStripSplit,
            this.toolStripCheck,
            this.toolStripGallery,
            this.toolStripMenu,
            this.toolStripMenuSep,
            this.toolStripSeparator3,
            this.toolStripDelete,
            this.toolStripSeparator4,
            this.toolStripMoveUp,
            this.toolStripMoveDown,
            this.toolStripSeparator5,
            this.toolStripProperties});

            // Each toolbar button reuses the image and final string of its menu twin.
            this.InitToolButton(this.toolStripButton, false, this.ImageList.Images[this.SetImage("ADXRibbonButton")], "toolStripButton", "ADXRibbonButton");
            this.InitToolButton(this.toolStripSplit, false, this.ImageList.Images[this.SetImage("ADXRibbonSplitButton")], "toolStripSplitButton", "ADXRibbonSplitButton");
            this.InitToolButton(this.toolStripCheck, false, this.ImageList.Images[this.SetImage("ADXRibbonCheckBox")], "toolStripCheck", "ADXRibbonCheckBox");
            this.InitToolButton(this.toolStripGallery, false, this.ImageList.Images[this.SetImage("ADXRibbonGallery")], "toolStripGallery", "ADXRibbonGallery");
            this.InitToolButton(this.toolStripMenu, false, this.ImageList.Images[this.SetImage("ADXRibbonMenu")], "toolStripMenu", "ADXRibbonMenu");
            this.InitToolButton(this.toolStripMenuSep, false, this.ImageList.Images[this.SetImage("ADXRibbonMenuSeparator")], "toolStripMenuSep", "ADXRibbonMenuSeparator");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // Toolbar separators are disabled, and UpdateUI never enables them.
            this.toolStripSeparator3.Enabled = false;
            this.InitToolButton(this.toolStripDelete, false, this.ImageList.Images[this.SetImage("Delete")], "toolStripDelete", "Delete");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator4.Enabled = false;
            this.InitToolButton(this.toolStripMoveUp, false, this.ImageList.Images[this.SetImage("Move Up")], "toolStripMoveUp", "Move Up");
            this.InitToolButton(this.toolStripMoveDown, false, this.ImageList.Images[this.SetImage("Move Down")], "toolStripMoveDown", "Move Down");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Enabled = false;
            this.InitToolButton(this.toolStripProperties, false, this.ImageList.Images[this.SetImage("Properties")], "toolStripProperties", "Properties");

            #endregion

            // Panel that hosts the designer view and fills the designer panel; DesignerImpl hands
            // it to RibbonContextMenuImpl and DoBarResize sets its size. DTE versions "8.0" and
            // "9.0" get no top padding; every other version gets one pixel.
            this.AXPanel = new System.Windows.Forms.Panel();
            if (this.DesignerPane.DTEVersion != "8.0" &&
                this.DesignerPane.DTEVersion != "9.0")
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            else
                this.DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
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
        #endregion

        /// <summary>
        /// Starts by disabling every command, so anything not enabled below stays off, including
        /// when no node is selected or the node has no ControlInfo. Move Up and Move Down follow
        /// whether the node has a previous or next sibling, and Properties is on for any known
        /// control. The other commands depend on typeName; the mode argument does not change the
        /// result.
        /// </summary>
        protected override void UpdateUI(string typeName, SelectionTypes mode)
        {
            buttonToolStripMenuItem.Enabled = false;
            splitToolStripMenuItem.Enabled = false;
            checkToolStripMenuItem.Enabled = false;
            galleryToolStripMenuItem.Enabled = false;
            menuToolStripMenuItem.Enabled = false;
            menusepToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem.Enabled = false;
            upToolStripMenuItem.Enabled = false;
            downToolStripMenuItem.Enabled = false;
            propertiesToolStripMenuItem.Enabled = false;

            toolStripButton.Enabled = false;
            toolStripSplit.Enabled = false;
            toolStripCheck.Enabled = false;
            toolStripGallery.Enabled = false;
            toolStripMenu.Enabled = false;
            toolStripMenuSep.Enabled = false;
            toolStripDelete.Enabled = false;
            toolStripMoveUp.Enabled = false;
            toolStripMoveDown.Enabled = false;
            toolStripProperties.Enabled = false;

            TreeNode node = this.Tree.SelectedNode;
            if (node != null)
            {
                // The selected tree node is resolved to its ControlInfo through the key that
                // GetControlInfoKey derives from it.
                ControlInfo controlInfo = ((ControlInfo)this.designerPane.ControlList[GetControlInfoKey(node)]);
                if (controlInfo != null)
                {
                    if (node.PrevNode != null)
                    {
                        toolStripMoveUp.Enabled = true;
                        upToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        toolStripMoveUp.Enabled = false;
                        upToolStripMenuItem.Enabled = false;
                    }

                    if (node.NextNode != null)
                    {
                        toolStripMoveDown.Enabled = true;
                        downToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        toolStripMoveDown.Enabled = false;
                        downToolStripMenuItem.Enabled = false;
                    }

                    propertiesToolStripMenuItem.Enabled = true;
                    toolStripProperties.Enabled = true;

                    switch (typeName)
                    {
                        case "ADXRibbonContextMenu":
                            // A ControlsRestricted of 0 means there is no child limit; otherwise
                            // adding stays possible only while the child count is below the limit.
                            // With a limit of 3, adding is on at 2 children and off at 3. Delete
                            // is enabled either way.
                            if (controlInfo.ControlsRestricted == 0 || node.Nodes.Count < controlInfo.ControlsRestricted)
                            {
                                buttonToolStripMenuItem.Enabled = true;
                                splitToolStripMenuItem.Enabled = true;
                                checkToolStripMenuItem.Enabled = true;
                                galleryToolStripMenuItem.Enabled = true;
                                menuToolStripMenuItem.Enabled = true;
                                menusepToolStripMenuItem.Enabled = true;

                                toolStripButton.Enabled = true;
                                toolStripSplit.Enabled = true;
                                toolStripCheck.Enabled = true;
                                toolStripGallery.Enabled = true;
                                toolStripMenu.Enabled = true;
                                toolStripMenuSep.Enabled = true;
                            }
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        case "ADXRibbonMenu":
                            // Menus offer the same six add commands under the same child limit.
                            if (controlInfo.ControlsRestricted == 0 || node.Nodes.Count < controlInfo.ControlsRestricted)
                            {
                                buttonToolStripMenuItem.Enabled = true;
                                splitToolStripMenuItem.Enabled = true;
                                checkToolStripMenuItem.Enabled = true;
                                galleryToolStripMenuItem.Enabled = true;
                                menuToolStripMenuItem.Enabled = true;
                                menusepToolStripMenuItem.Enabled = true;

                                toolStripButton.Enabled = true;
                                toolStripSplit.Enabled = true;
                                toolStripCheck.Enabled = true;
                                toolStripGallery.Enabled = true;
                                toolStripMenu.Enabled = true;
                                toolStripMenuSep.Enabled = true;
                            }
                            // Delete is offered whether or not the add limit is reached, unless
                            // the menu's parent is a split button.
                            if ((this.designerPane.ControlList[controlInfo.ParentId] as ControlInfo).TypeName != "ADXRibbonSplitButton")
                            {
                                deleteToolStripMenuItem.Enabled = true;
                                toolStripDelete.Enabled = true;
                            }
                            break;
                        case "ADXRibbonGallery":
                            // Galleries take only buttons, so only Add Button depends on the limit
                            // here.
                            if (controlInfo.ControlsRestricted == 0 || node.Nodes.Count < controlInfo.ControlsRestricted)
                            {
                                buttonToolStripMenuItem.Enabled = true;
                                toolStripButton.Enabled = true;
                            }
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        // Split buttons get no add commands, only Delete.
                        case "ADXRibbonSplitButton":
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                        // Any other type can be deleted but cannot be given children.
                        default:
                            deleteToolStripMenuItem.Enabled = true;
                            toolStripDelete.Enabled = true;
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Maps a ribbon type name or a command name to an ImageList index through the Image enum;
        /// names not listed return -1.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            if (typeName == "ADXRibbonButton")
                return (int)Image.ADXRibbonButton;
            if (typeName == "ADXRibbonSplitButton")
                return (int)Image.ADXRibbonSplitButton;
            if (typeName == "ADXRibbonCheckBox")
                return (int)Image.ADXRibbonCheckBox;
            if (typeName == "ADXRibbonGallery")
                return (int)Image.ADXRibbonGallery;
            if (typeName == "ADXRibbonMenu")
                return (int)Image.ADXRibbonMenu;
            if (typeName == "ADXRibbonMenuSeparator")
                return (int)Image.ADXRibbonMenuSeparator;
            if (typeName == "ADXRibbonContextMenu")
                return (int)Image.ADXRibbonContextMenu;

            if (typeName == "Move Up")
                return (int)Image.MOVEUP;
            if (typeName == "Move Down")
                return (int)Image.MOVEDOWN;
            if (typeName == "Properties")
                return (int)Image.PROPERTIES;
            if (typeName == "Delete")
                return (int)Image.DELETE;

            return -1;
        }

        /// <summary>
        /// Sets DragDropEffects.Move only on the paths that allow the drop; every return that does
        /// not set it leaves e.Effect as it was passed in. parentId holds the dragged node's own
        /// key and parentTypeName holds its type, so the context menu itself can never be dragged.
        /// </summary>
        protected override void DragOverCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            // Source
            int parentId = this.GetControlInfoKey(this.srcNode);
            string parentTypeName = this.GetControlTypeName(parentId);
            if (parentTypeName == "ADXRibbonContextMenu")
            {
                return;
            }
            // The key of the dragged node's parent is used both to block moves out of a split
            // button and, below, to recognise a reorder among the current siblings.
            int sourceParentId = this.GetControlInfoKey(this.srcNode.Parent);
            string sourceParentTypeName = this.GetControlTypeName(sourceParentId);
            if (sourceParentTypeName == "ADXRibbonSplitButton")
            {
                return;
            }

            // Destination
            int controlId = this.GetControlInfoKey(dropNode);
            string typeName = this.GetControlTypeName(controlId);
            int parentControlId = this.GetControlInfoKey(dropNode.Parent);
            string parentControlTypeName = this.GetControlTypeName(parentControlId);

            // The drop target is a container. If it accepts the dragged type, the move is allowed
            // when controlId equals the key of the drop node's parent, or when
            // IsExceededControlsCount reports that the container still has room.
            if (typeName == "ADXRibbonContextMenu" ||
                typeName == "ADXRibbonSplitButton" ||
                typeName == "ADXRibbonGallery" ||
                typeName == "ADXRibbonMenu")
            {
                if (this.IsControlAllowed(controlId, parentTypeName))
                {
                    if (controlId == parentControlId)
                    {
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                    if (!this.IsExceededControlsCount(controlId))
                    {
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                }
                else
                {
                    // The container refuses the dragged type, so the node would go beside it, and
                    // the move is allowed only when the container's parent is the dragged node's
                    // current parent.
                    if (parentControlId == sourceParentId)
                    {
                        e.Effect = DragDropEffects.Move;
                        return;
                    }
                }
            }
            else
            {
                // A drop onto a non-container puts the node into that node's parent, so the parent
                // is checked instead; a parent with no type name refuses the drop. Staying under
                // the same parent only reorders, so the count limit is skipped; a move from
                // another parent needs free room.
                if (!string.IsNullOrEmpty(parentControlTypeName))
                {
                    if (this.IsControlAllowed(parentControlId, parentTypeName))
                    {
                        if (parentControlId == sourceParentId)
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                        if (!this.IsExceededControlsCount(parentControlId))
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks where the dragged node goes, stores that in destNode and destIndex, then issues
        /// the shared "DragDrop" command. A context menu, gallery or menu that accepts the dragged
        /// type gets it as its last child, so a menu with 3 children gives destIndex 3. Otherwise,
        /// including every drop onto a split button, the node goes into the drop node's parent at
        /// the drop node's index.
        /// </summary>
        protected override void DragDropCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
        {
            int controlId = this.GetControlInfoKey(this.srcNode);
            string typeName = this.GetControlTypeName(controlId);
            int dropControlId = this.GetControlInfoKey(dropNode);
            string dropTypeName = this.GetControlTypeName(dropNode);
            if (dropTypeName == "ADXRibbonContextMenu" ||
                dropTypeName == "ADXRibbonGallery" ||
                dropTypeName == "ADXRibbonMenu")
            {
                if (IsControlAllowed(dropControlId, typeName))
                {
                    this.destNode = dropNode;
                    this.destIndex = dropNode.Nodes.Count;
                }
                else
                {
                    this.destNode = dropNode.Parent;
                    this.destIndex = dropNode.Index;
                }
            }
            else
            {
                this.destNode = dropNode.Parent;
                this.destIndex = dropNode.Index;
            }

            this.ProcessToolClick("DragDrop");
        }



        #region PresentationLayer Members

        /// <summary>
        /// Sets the host panel to the size the designer reports.
        /// </summary>
        internal override void DoBarResize(int width, int height)
        {
            this.AXPanel.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// The id arrives as text. Text that Convert.ToInt32 cannot parse leaves id at 0, and only
        /// positive ids are passed on, so "17" selects control 17 while "abc" or "0" changes
        /// nothing.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, SelectionTypes mode)
        {

            int id = 0;

            try
            {
                id = System.Convert.ToInt32(controlID);
            }
            catch { }

            if (id > 0)
            {
                this.SelectiontChanged(id, collectionName, index, mode);
            }
        }

        #endregion
    }
}
