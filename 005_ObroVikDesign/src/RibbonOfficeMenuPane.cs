/*
 * Runs a tree-based designer pane for a ribbon menu: it builds a context menu and a matching
 * toolbar whose entries add buttons, split buttons, check boxes, galleries, menus and menu
 * separators, delete, move up, move down or show properties, and it hosts a panel that the
 * presentation layer uses. CreateUIElements creates those entries and the panel, and DesignerImpl
 * builds its presentation layer around that panel on first read. UpdateUI resets every entry, then
 * enables some according to the selected tree node, its siblings and the type name it is given.
 * The drag rules decide whether a dragged node may move and where it lands, then pass the move to
 * ProcessToolClick. DoControlSelect and DoBarResize pass a selection and a size into this pane.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObroVik.Design
{
	internal class RibbonOfficeMenuPane : TreeViewUIPane
	{
		/// <summary>
		/// Cached presentation layer; it stays null until DesignerImpl is first read, and that read
		/// creates it.
		/// </summary>
		private RibbonOfficeMenuImpl designerImpl = null;

		/// <summary>
		/// Context-menu entries; they are created in CreateUIElements rather than in the
		/// constructor, so UpdateUI, which uses them without null checks, depends on
		/// CreateUIElements having run.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem buttonToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem splitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem galleryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem menusepToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;

		/// <summary>
		/// Toolbar buttons mirroring the context-menu entries one for one; UpdateUI always gives
		/// each button the same enabled state as its menu twin.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolStripButton;
		private System.Windows.Forms.ToolStripButton toolStripSplit;
		private System.Windows.Forms.ToolStripButton toolStripCheck;
		private System.Windows.Forms.ToolStripButton toolStripGallery;
		private System.Windows.Forms.ToolStripButton toolStripMenu;
		private System.Windows.Forms.ToolStripButton toolStripMenuSep;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolStripMoveUp;
		private System.Windows.Forms.ToolStripButton toolStripMoveDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton toolStripProperties;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sets only the margin, name and size of the pane; the menu entries, toolbar buttons and
		/// panel come from CreateUIElements.
		/// </summary>
		public RibbonOfficeMenuPane()
		{
			InitializeComponent();
		}
		
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose (disposing true), not from
			// a finalizer; the base class is released in both cases.
			if( disposing )
				if(components != null)
					components.Dispose();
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
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "RibbonTabPane";
			this.Size = new System.Drawing.Size(305, 143);
			this.ResumeLayout(false);
		}
		#endregion

		public override string DesignerName
		{
			get
			{
				return "RibbonOfficeMenuPane";
			}
		}


		/// <summary>
		/// Created lazily and kept for the life of the pane.
		/// </summary>
		protected override PresentationLayer DesignerImpl
		{
			get
			{
				if (designerImpl == null)
				{
					// The panel passed in is whatever AXPanel holds at the first read, so this
					// property should first be read only after CreateUIElements has assigned
					// AXPanel.
					designerImpl = new RibbonOfficeMenuImpl(this, this.AXPanel);
				}
				return designerImpl;
			}
		}

		protected override void CreateUIElements()
		{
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
			// Layout is suspended on all four containers while items are added and restored, in
			// the same order, at the end of the method.
			this.TreeContextMenu.SuspendLayout();
			this.TreePanel.SuspendLayout();
			this.DesignerPanel.SuspendLayout();
			this.MainToolStrip.SuspendLayout();
			this.SuspendLayout();
			// Items appear in the context menu in this array's order: the add entries, then
			// delete, the two move entries and properties, split into groups by the three
			// separators.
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
			// 
			// buttonToolStripMenuItem
			// 
			this.InitMenuItem(this.buttonToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonButton")], "buttonToolStripMenuItem", "Add Button", "ADXRibbonButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// splitToolStripMenuItem
			// 
			this.InitMenuItem(this.splitToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonSplitButton")], "splitToolStripMenuItem", "Add Split Button", "ADXRibbonSplitButton", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// checkToolStripMenuItem
			// 
			this.InitMenuItem(this.checkToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonCheckBox")], "checkToolStripMenuItem", "Add Check Box", "ADXRibbonCheckBox", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// galleryToolStripMenuItem
			// 
			this.InitMenuItem(this.galleryToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonGallery")], "galleryToolStripMenuItem", "Add Gallery", "ADXRibbonGallery", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// menuToolStripMenuItem
			// 
			this.InitMenuItem(this.menuToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonMenu")], "menuToolStripMenuItem", "Add Menu", "ADXRibbonMenu", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// menusepToolStripMenuItem
			// 
			this.InitMenuItem(this.menusepToolStripMenuItem, false, this.ImageList.Images[this.SetImage("ADXRibbonMenuSeparator")], "menusepToolStripMenuItem", "Add Menu Separator", "ADXRibbonMenuSeparator", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			// Separators only get a name and a 192 by 6 size; unlike the other entries they do not
			// go through InitMenuItem, so they get no click handler.
			this.toolStripMenuItem3.Size = new System.Drawing.Size(192, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.InitMenuItem(this.deleteToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Delete")], "deleteToolStripMenuItem", "Delete", "Delete", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(192, 6);
			// 
			// upToolStripMenuItem
			// 
			this.InitMenuItem(this.upToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Move Up")], "upToolStripMenuItem", "Move Up", "Move Up", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// downToolStripMenuItem
			// 
			this.InitMenuItem(this.downToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Move Down")], "downToolStripMenuItem", "Move Down", "Move Down", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(192, 6);
			// 
			// propertiesToolStripMenuItem
			// 
			this.InitMenuItem(this.propertiesToolStripMenuItem, false, this.ImageList.Images[this.SetImage("Properties")], "propertiesToolStripMenuItem", "Properties", "Properties", new System.EventHandler(this.MainToolStripMenuItem_Click));
			// ToolStrip buttons 
			// 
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

			// Each button reuses the same SetImage name as its context-menu twin, so both show the
			// same ImageList image.
			this.InitToolButton(this.toolStripButton, false, this.ImageList.Images[this.SetImage("ADXRibbonButton")], "toolStripButton", "ADXRibbonButton");
			this.InitToolButton(this.toolStripSplit, false, this.ImageList.Images[this.SetImage("ADXRibbonSplitButton")], "toolStripSplitButton", "ADXRibbonSplitButton");
			this.InitToolButton(this.toolStripCheck, false, this.ImageList.Images[this.SetImage("ADXRibbonCheckBox")], "toolStripCheck", "ADXRibbonCheckBox");
			this.InitToolButton(this.toolStripGallery, false, this.ImageList.Images[this.SetImage("ADXRibbonGallery")], "toolStripGallery", "ADXRibbonGallery");
			this.InitToolButton(this.toolStripMenu, false, this.ImageList.Images[this.SetImage("ADXRibbonMenu")], "toolStripMenu", "ADXRibbonMenu");
			this.InitToolButton(this.toolStripMenuSep, false, this.ImageList.Images[this.SetImage("ADXRibbonMenuSeparator")], "toolStripMenuSep", "ADXRibbonMenuSeparator");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// Toolbar separators are 6 by 25 and disabled; UpdateUI never changes them.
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

			// 
			// AXPanel
			// 
			this.AXPanel = new System.Windows.Forms.Panel();
			// Top padding is 1 when DTEVersion is neither "8.0" nor "9.0", and 0 for those two
			// values; the other sides are always 2, 2 and 2.
			if (DesignerPane.DTEVersion != "8.0" && DesignerPane.DTEVersion != "9.0")
			{
				DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
			}
			else
			{
				DesignerPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
			}
			// AXPanel must be created and added here, before DesignerImpl is first read, because
			// that property hands this panel to the presentation layer.
			DesignerPanel.Controls.Add(this.AXPanel);
			this.AXPanel.BackColor = System.Drawing.SystemColors.Window;
			this.AXPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AXPanel.Location = new System.Drawing.Point(0, 0);
			this.AXPanel.Margin = new System.Windows.Forms.Padding(0);
			this.AXPanel.Name = "AXPanel";
			// Layouts are resumed without forcing them, and only the toolbar and the pane itself
			// then run PerformLayout once every item is in place.
			this.TreeContextMenu.ResumeLayout(false);
			this.TreePanel.ResumeLayout(false);
			this.DesignerPanel.ResumeLayout(false);
			this.MainToolStrip.ResumeLayout(false);
			this.MainToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Every entry is first disabled and then selectively enabled, so any path below that does
		/// not enable an entry leaves it off; with no selected node, or no ControlInfo for it,
		/// everything stays disabled.
		/// </summary>
		protected override void UpdateUI(string typeName, System.ComponentModel.Design.SelectionTypes mode)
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

			if (Tree.SelectedNode != null)
			{
				// The key for the selected node comes from GetControlInfoKey; if the lookup yields
				// null, the null check below leaves every entry disabled.
				ControlInfo mInfo = (ControlInfo)designerPane.ControlList[GetControlInfoKey(Tree.SelectedNode)];
				if (mInfo != null)
				{
					// Move Up needs a previous sibling and Move Down a next sibling; a node that
					// is the only child of its parent gets neither.
					if (Tree.SelectedNode.PrevNode != null)
					{
						toolStripMoveUp.Enabled = true;
						upToolStripMenuItem.Enabled = true;
					}
					else
					{
						toolStripMoveUp.Enabled = false;
						upToolStripMenuItem.Enabled = false;
					}

					if (Tree.SelectedNode.NextNode != null)
					{
						toolStripMoveDown.Enabled = true;
						downToolStripMenuItem.Enabled = true;
					}
					else
					{
						toolStripMoveDown.Enabled = false;
						downToolStripMenuItem.Enabled = false;
					}

					// Properties is available for any selected node that has a ControlInfo,
					// whatever its type.
					propertiesToolStripMenuItem.Enabled = true;
					toolStripProperties.Enabled = true;
					// The branch follows the typeName argument, not mInfo.TypeName.
					switch (typeName)
					{
						case "ADXRibbonOfficeMenu":
							// A ControlsRestricted of 0 means no limit on children; otherwise add
							// entries stay on only while the child count is below it, e.g. with a
							// limit of 3, two children enable them and three do not. Delete is
							// enabled either way.
							if (mInfo.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < mInfo.ControlsRestricted)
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
							if (mInfo.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < mInfo.ControlsRestricted)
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
							// A submenu directly under a split button can never be deleted here;
							// any other submenu can, whether or not its child limit is reached.
							if (!(((ControlInfo)designerPane.ControlList[mInfo.ParentId]).TypeName.Equals("ADXRibbonSplitButton")))
							{
								deleteToolStripMenuItem.Enabled = true;
								toolStripDelete.Enabled = true;
							}
							break;
						// A gallery only accepts buttons, so only the two button entries can be
						// enabled, and only while the child limit is not reached.
						case "ADXRibbonGallery":
							if (mInfo.ControlsRestricted == 0 || Tree.SelectedNode.Nodes.Count < mInfo.ControlsRestricted)
							{
								buttonToolStripMenuItem.Enabled = true;
								toolStripButton.Enabled = true;
							}
							deleteToolStripMenuItem.Enabled = true;
							toolStripDelete.Enabled = true;
							break;
						// A split button gets delete, properties and moves, but no add entries.
						case "ADXRibbonSplitButton":
							deleteToolStripMenuItem.Enabled = true;
							toolStripDelete.Enabled = true;
							break;
						// Any other type, such as a plain button, check box or separator, can be
						// deleted, moved and inspected but never receives children here.
						default:
							deleteToolStripMenuItem.Enabled = true;
							toolStripDelete.Enabled = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Maps a type or action name to an ImageList index and returns -1 for any other name; each
		/// name passed in CreateUIElements has a case here, so the image lookups there never use
		/// -1.
		/// </summary>
		protected override int SetImage(string typeName)
		{
			if (typeName.Equals("ADXRibbonButton"))
				return 17;
			else if (typeName.Equals("ADXRibbonSplitButton"))
				return 18;
			else if (typeName.Equals("ADXRibbonCheckBox"))
				return 20;
			else if (typeName.Equals("ADXRibbonGallery"))
				return 24;
			else if (typeName.Equals("ADXRibbonMenu"))
				return 25;
			else if (typeName.Equals("ADXRibbonMenuSeparator"))
				return 27;
			else if (typeName.Equals("ADXRibbonOfficeMenu"))
				return 30;
			else if (typeName.Equals("Move Up"))
				return 8;
			else if (typeName.Equals("Move Down"))
				return 9;
			else if (typeName.Equals("Properties"))
				return 11;
			else if (typeName.Equals("Delete"))
				return 7;

			return -1;
		}

		/// <summary>
		/// Effect is only ever set to Move here; any path that does not set it leaves the drag
		/// effect as it was on entry. A dragged office menu, or any child of a split button,
		/// returns at once, so neither can be moved by dragging.
		/// </summary>
		protected override void DragOverCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
		{
			int srcTag = this.GetControlInfoKey(this.srcNode);
			string srcType = this.GetControlTypeName(srcTag);

			if (srcType.Equals("ADXRibbonOfficeMenu")) return;

			// The source node's parent is read here, after the office-menu check has already
			// returned.
			int srcParentTag = this.GetControlInfoKey(this.srcNode.Parent);
			string srcParentType = this.GetControlTypeName(srcParentTag);
			if (srcParentType.Equals("ADXRibbonSplitButton")) return;

			int dstTag = GetControlInfoKey(dropNode);
			string dstType = GetControlTypeName(dstTag);
			int dstParentTag = GetControlInfoKey(dropNode.Parent);
			string dstParentType = GetControlTypeName(dstParentTag);


			// Targets of these four types can hold children, so the dragged node may go inside
			// them; any other target is treated as a position among its parent's children.
			if (dstType.Equals("ADXRibbonOfficeMenu") ||
				dstType.Equals("ADXRibbonSplitButton") ||
				dstType.Equals("ADXRibbonGallery") ||
				dstType.Equals("ADXRibbonMenu"))	
			{
				// When the target accepts the source type, its child limit is checked, unless the
				// target's key equals its parent's key, in which case the move is allowed without
				// the check.
				if (IsControlAllowed(dstTag, srcType))
				{
					if (dstTag == dstParentTag)
					{
						e.Effect = DragDropEffects.Move;
					}
					else
					{
						if(!IsExceededControlsCount(dstTag))
							e.Effect = DragDropEffects.Move;
					}
				}
				else
				{
					// When the target cannot hold the source type, the move is allowed only if the
					// target and the source share a parent, which reorders siblings.
					if (dstParentTag == srcParentTag)
						e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				// A target whose parent has no type name never allows a drop.
				if (!String.IsNullOrEmpty(dstParentType))
				{
					if (IsControlAllowed(dstParentTag, srcType))
					{
						// Moving within the same parent does not change that parent's child count,
						// so the child limit is only checked when the node comes from another
						// parent.
						if (dstParentTag == srcParentTag)
						{
							e.Effect = DragDropEffects.Move;
						}
						else
						{
							if (!IsExceededControlsCount(dstParentTag))
								e.Effect = DragDropEffects.Move;
						}
					}
				}
			}   
		}

		/// <summary>
		/// Sets destNode and destIndex, which ProcessToolClick("DragDrop") then uses, so both must
		/// be set before that call. Dropping a button on a menu with 4 children gives destNode =
		/// that menu and destIndex = 4, which appends it at the end; dropping on the third child of
		/// a menu gives destNode = the menu and destIndex = 2.
		/// </summary>
		protected override void DragDropCondition(System.Windows.Forms.TreeNode dropNode, System.Windows.Forms.DragEventArgs e)
		{
			int srcTag = GetControlInfoKey(srcNode);
			string srcType = GetControlTypeName(srcTag);
			int dstTag = GetControlInfoKey(dropNode);
			string dstType = GetControlTypeName(dropNode);
			// The split button is not in this list, so a node dropped on a split button is placed
			// beside it at its index rather than inside it.
			if (dstType.Equals("ADXRibbonOfficeMenu") ||
				dstType.Equals("ADXRibbonGallery") ||
				dstType.Equals("ADXRibbonMenu"))
			{
				if (IsControlAllowed(dstTag, srcType))
				{
					destNode = dropNode;
					destIndex = dropNode.Nodes.Count;                    
				}
				else
				{
					// A target that cannot hold the source type places the node before the target
					// in the target's parent.
					destNode = dropNode.Parent;
					destIndex = dropNode.Index;
				}
			}
			else
			{
				destNode = dropNode.Parent;
				destIndex = dropNode.Index;
			}
			this.ProcessToolClick("DragDrop");
		}

		/// <summary>
		/// Sets the hosted panel's size from the given width and height.
		/// </summary>
		internal override void DoBarResize(int width, int height)
		{
			this.AXPanel.Size = new System.Drawing.Size(width, height);
		}

		/// <summary>
		/// controlID is parsed as an integer key; a parse failure is swallowed and leaves tag at 0,
		/// and only positive keys are passed to SelectiontChanged. For example "12" selects key 12,
		/// while "abc", "0", "-3" or null (Convert.ToInt32 turns null into 0) are ignored.
		/// </summary>
		internal override void DoControlSelect(string controlID,
            string collectionName, int index, System.ComponentModel.Design.SelectionTypes mode)
        {
			int tag = 0;
			try
			{
				tag = Convert.ToInt32(controlID);
			}
			catch { }
			if (tag > 0)
			{
				this.SelectiontChanged(tag, collectionName, index, mode);
			}
		}
	}
}
