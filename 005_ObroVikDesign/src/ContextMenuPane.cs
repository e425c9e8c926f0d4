/*
 * Builds the tree-view designer pane for a context menu whose nodes are of type "ADXContextMenu",
 * "ADXCommandBarPopup", "ADXCommandBarButton" and "ADXCommandBarControl". CreateUIElements adds
 * parallel entries to the tree's context menu and to the main toolbar. It then adds the panel that
 * the lazily created MSOContextMenuImpl draws into. Every context-menu entry routes through
 * MainToolStripMenuItem_Click. UpdateUI enables or disables both sets together from the selected
 * node's type and its position among its siblings. Drag-and-drop fills the inherited destNode and
 * destIndex fields and then replays the move through ProcessToolClick.
 */
using System.Windows.Forms;

namespace ObroVik.Design
{
    /// <summary>
    /// Summary description for ContextMenu.
    /// </summary>
    internal class ContextMenuPane : TreeViewUIPane
    {
        #region Designer generated code

        /// <summary>
        /// The constructor only sets the pane's own margin, name and size; the menu items, toolbar
        /// buttons and AXPanel are created later in CreateUIElements.
        /// </summary>
        public ContextMenuPane()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer path.
            if (disposing)
            {
                // InitializeComponent never assigns components, so it may still be null here; the
                // check keeps Dispose from throwing in that case.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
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
			// ContextMenu
			// 
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ContextMenuPane";
			this.Size = new System.Drawing.Size(305, 143);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Properties

        /// <summary>
        /// The constant returned here is the same string that InitializeComponent assigns to Name.
        /// </summary>
        public override string DesignerName
        {
            get
            {
                return "ContextMenuPane";
            }
        }

        /// <summary>
        /// Creates the presentation layer on first read and reuses it afterwards. It passes AXPanel
        /// as it stands at that moment, which is the panel CreateUIElements adds to DesignerPanel.
        /// </summary>
        protected override PresentationLayer DesignerImpl
		{
			get
			{
                if (designerImpl == null)
	            {
		            // The implementation receives this pane and the panel, so it is tied to the
		            // AXPanel instance that exists when the property is first read.
		            designerImpl = new MSOContextMenuImpl(this, AXPanel);
	            }
                return designerImpl;
			}
		}

		#endregion

		#region TreeViewUIPane

        /// <summary>
        /// Backing field for DesignerImpl; it stays null until the property is first read.
        /// </summary>
        private MSOContextMenuImpl designerImpl;

        /// <summary>
        /// Creates the menu items and separators first, so that the AddRange calls below have
        /// non-null objects to insert. Each item is then configured through InitMenuItem or
        /// InitToolButton with an image chosen by SetImage.
        /// </summary>
        protected override void CreateUIElements()
		{
            // 
            // addButtonToolStripMenuItem
            // 
            this.addButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // addPopupToolStripMenuItem
            // 
            this.addPopupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // addControlToolStripMenuItem
            // 
            this.addControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            // Layout is suspended on the context menu, both panels, the toolbar and the pane
            // itself, so adding ten items to each strip does not trigger a layout pass per item.
            // Each suspended control is resumed at the end of the method.
            this.TreeContextMenu.SuspendLayout();
            this.TreePanel.SuspendLayout();
            this.DesignerPanel.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeContextMenu
            // 
            this.TreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            InitMenuItem(addButtonToolStripMenuItem,
                false,
                ImageList.Images[SetImage("ADXCommandBarButton")],
                "addButtonToolStripMenuItem",
                "Add Button",
                "ADXCommandBarButton",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // addPopupToolStripMenuItem
            // 
            InitMenuItem(addPopupToolStripMenuItem,
                false,
                ImageList.Images[SetImage("ADXCommandBarPopup")],
                "addPopupToolStripMenuItem",
                "Add Popup",
                "ADXCommandBarPopup",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // addControlToolStripMenuItem
            // 
            InitMenuItem(addControlToolStripMenuItem,
                false,
                ImageList.Images[SetImage("ADXCommandBarControl")],
                "addControlToolStripMenuItem",
                "Add Control",
                "ADXCommandBarControl",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // Context-menu separators are 192 pixels wide and 6 high, making them horizontal rules
            // in the drop-down list.
            this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
            // 
            // deleteToolStripMenuItem
            // 
            InitMenuItem(deleteToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Delete")],
                "deleteToolStripMenuItem",
                "Delete",
                "Delete",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // Same horizontal separator size as the first menu separator.
            this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
            // 
            // upToolStripMenuItem
            // 
            InitMenuItem(upToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Up")],
                "upToolStripMenuItem",
                "Move Up",
                "Move Up",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // downToolStripMenuItem
            // 
            InitMenuItem(downToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Move Down")],
                "downToolStripMenuItem",
                "Move Down",
                "Move Down",
                new System.EventHandler(MainToolStripMenuItem_Click));
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // Same horizontal separator size as the first menu separator.
            this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            InitMenuItem(propertiesToolStripMenuItem,
                false,
                ImageList.Images[SetImage("Properties")],
                "propertiesToolStripMenuItem",
                "Properties",
                "Properties",
                new System.EventHandler(MainToolStripMenuItem_Click));

            // 
            // toolStripMenu
            // 
            this.toolStripButton = new System.Windows.Forms.ToolStripButton();
            // The toolbar mirrors the context menu one for one: three add buttons, a separator,
            // delete, a separator, move up and down, a separator, and properties, so UpdateUI can
            // toggle matching pairs.
            this.toolStripPopup = new System.Windows.Forms.ToolStripButton();
            this.toolStripControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProperties = new System.Windows.Forms.ToolStripButton();

            // The order in this array is the left-to-right order on the toolbar, matching the
            // top-to-bottom order of TreeContextMenu.
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            InitToolButton(toolStripButton,
                false,
                ImageList.Images[SetImage("ADXCommandBarButton")],
                "toolStripButton",
                "ADXCommandBarButton");
            // 
            // toolStripPopup
            // 
            InitToolButton(toolStripPopup,
                false,
                ImageList.Images[SetImage("ADXCommandBarPopup")],
                "toolStripPopup",
                "ADXCommandBarPopup");
            // 
            // toolStripControl
            // 
            InitToolButton(toolStripControl,
                false,
                ImageList.Images[SetImage("ADXCommandBarControl")],
                "toolStripControl",
                "ADXCommandBarControl");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // Toolbar separators are 6 wide and 25 high, so they stand as vertical bars between
            // button groups.
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // Disabled so the separator never reacts to input; UpdateUI does not touch separators.
            this.toolStripSeparator1.Enabled = false;
            // 
            // toolStripDelete
            //            
            InitToolButton(toolStripDelete,
                false,
                ImageList.Images[SetImage("Delete")],
                "toolStripDelete",
                "Delete");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // Same vertical bar size and disabled state as the first toolbar separator.
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Enabled = false;
            //            
            // toolStripMoveUp
            //            
            InitToolButton(toolStripMoveUp,
                false,
                ImageList.Images[SetImage("Move Up")],
                "toolStripMoveUp", 
                "Move Up");
            //            
            // toolStripMoveDown
            //            
            InitToolButton(toolStripMoveDown,
                false,
                ImageList.Images[SetImage("Move Down")],
                "toolStripMoveDown", 
                "Move Down");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // Same disabled state as the other toolbar separators.
            this.toolStripSeparator3.Enabled = false;
            // 
            // toolStripProperties
            // 
            InitToolButton(toolStripProperties,
                false,
                ImageList.Images[SetImage("Properties")],
                "toolStripProperties",
                "Properties");
            // 
            // panel
            // 
            this.AXPanel = new System.Windows.Forms.Panel();
            // The panel is added to DesignerPanel before its properties are set; Dock = Left then
            // pins it to the left edge regardless of the Location given below.
            this.DesignerPanel.Controls.Add(this.AXPanel);
            this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
            this.AXPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.AXPanel.Location = new System.Drawing.Point(5, 5);
            this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
            this.AXPanel.Name = "AXPanel";
            // The initial height follows the pane's current height; DoBarResize later overwrites
            // the size with whatever the caller passes.
            this.AXPanel.Size = new System.Drawing.Size(200, this.Height);

            // Resumes layout in the same set of controls that was suspended above. The explicit
            // PerformLayout calls then apply the pending layout once for the toolbar and for the
            // pane.
            this.TreeContextMenu.ResumeLayout(false);
            this.TreePanel.ResumeLayout(false);
            this.DesignerPanel.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// Recomputes the enabled state of every add, delete, move and properties command from the
		/// selected node. When no node is selected, every command is disabled. A typeName that
		/// matches none of the cases leaves all states as they were.
		/// </summary>
		protected override void UpdateUI(string typeName, System.ComponentModel.Design.SelectionTypes mode)
		{
			if(Tree.SelectedNode != null)
			{
				switch(typeName)
				{
					// The root node can hold children but has no siblings to reorder, so add,
					// delete and properties are on and both move commands are off.
					case "ADXContextMenu":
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
					// Buttons and controls are leaves: nothing can be added under them, but they
					// can be deleted, edited and moved within their parent.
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

						// Move Up is offered only when a previous sibling exists. For the first of
						// three children, PrevNode is null, so Move Up is off while Move Down
						// stays on.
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

						// Move Down mirrors Move Up: for the last child NextNode is null and the
						// command is disabled.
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
						break;
					// A popup can both hold children, like the root, and be reordered, like a
					// leaf, so it gets the add commands and the sibling-dependent move commands.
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
						break;
				}
			}
			else
			{
				// With nothing selected, every toolbar button and menu item is turned off, so no
				// command can run against a null node.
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
        /// Maps a node type or command name to an index in ImageList. The result is used directly
        /// as the indexer in CreateUIElements, so each name passed there must match one of these
        /// exact, case-sensitive strings.
        /// </summary>
        protected override int SetImage(string typeName)
        {
            if (typeName.Equals("ADXContextMenu"))
                return 13;
            else if (typeName.Equals("ADXCommandBarButton"))
                return 0;
            else if (typeName.Equals("ADXCommandBarPopup"))
                return 4;
            else if (typeName.Equals("ADXCommandBarControl"))
                return 5;
            else if (typeName.Equals("Move Up"))
                return 8;
            else if (typeName.Equals("Move Down"))
                return 9;
            else if (typeName.Equals("Properties"))
                return 11;
            else if (typeName.Equals("Delete"))
                return 7;
            // Any name not listed falls through to -1.
            return -1;
        }

        /// <summary>
        /// The drag source is read from the inherited srcNode field, not from dropNode. When it is
        /// the root type, the method returns without setting e.Effect, so the drop effect stays as
        /// the caller left it.
        /// </summary>
        protected override void DragOverCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
		{			
			// GetControlTypeName returns the string matched against the type names used throughout
			// this pane.
			string nodeName = GetControlTypeName(srcNode);

			if (nodeName.Equals("ADXContextMenu"))
				return; //You cannot drag the root node.		
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Chooses where a dropped node lands and hands off to ProcessToolClick("DragDrop"), which
		/// reads destNode and destIndex.
		/// </summary>
		protected override void DragDropCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
		{			
			string nodeName = GetControlTypeName(dropNode);
			if ((nodeName.Equals("ADXContextMenu"))||(nodeName.Equals("ADXCommandBarPopup")))
			{
				// Dropping onto a container appends as its last child: a popup with 3 children
				// gives destIndex 3.
				destNode = dropNode;
				destIndex = dropNode.Nodes.Count;
			}
			else
			{
				// Dropping onto a leaf inserts into that leaf's parent at the leaf's own index.
				// Dropping on the child at index 1 gives destIndex 1, which places the moved node
				// where the target was.
				destNode = dropNode.Parent;
				destIndex = dropNode.Index;
			}

			// destNode and destIndex must be set before this call, since they are the only way the
			// target is passed along.
			ProcessToolClick("DragDrop");	
		}

		/// <summary>
		/// Sets the drawing panel's size to exactly the width and height given, replacing the
		/// initial 200-pixel width from CreateUIElements.
		/// </summary>
		internal override void DoBarResize(int width, int height)
		{
			this.AXPanel.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Returning false opts this pane out of the inherited post-resize step.
        /// </summary>
        protected override bool AllowPostResize()
        {
            return false;
        }
        
        /// <summary>
        /// Converts the control identifier to a number and forwards the selection only for positive
        /// values.
        /// </summary>
        internal override void DoControlSelect(string controlID, string collectionName, int index, System.ComponentModel.Design.SelectionTypes mode)
		{
			int objId = 0;

			try
			{                
                // Convert.ToInt32 throws for non-numeric text such as "abc"; the empty catch
                // leaves objId at 0. A null string converts to 0. "42" becomes 42.
                objId = System.Convert.ToInt32(controlID);
			}
			catch{ }
			
			// Identifiers of 0 or less, including every string that failed to convert, are
			// dropped, so SelectiontChanged never sees them.
			if (objId > 0)
				SelectiontChanged(objId, collectionName, index, mode);
		}
	
		#endregion	

        #region MenuItems

        /// <summary>
        /// Context-menu entries, created and configured in CreateUIElements and toggled in
        /// UpdateUI; each one is paired with a toolbar button below.
        /// </summary>
        private ToolStripMenuItem addButtonToolStripMenuItem;
        private ToolStripMenuItem addPopupToolStripMenuItem;
        private ToolStripMenuItem addControlToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem propertiesToolStripMenuItem;

        #endregion

        #region Toolbar

        /// <summary>
        /// Toolbar buttons matching the context-menu entries one for one; UpdateUI always sets each
        /// pair to the same Enabled value.
        /// </summary>
        private ToolStripButton toolStripButton;
        private ToolStripButton toolStripPopup;
        private ToolStripButton toolStripControl;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripMoveUp;
        private ToolStripButton toolStripMoveDown;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripProperties;

        #endregion

        /// <summary>
        /// Container checked by Dispose; nothing in this class assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
