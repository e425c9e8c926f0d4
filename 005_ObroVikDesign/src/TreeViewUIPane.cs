/*
 * Builds a designer pane with a toolbar across the top, a tree on the left, a splitter, and a
 * panel that fills the rest. InitializePane must run after construction. It picks one of two
 * parallel icon lists from the host's major version, hides the tree or the designer panel on
 * request, and applies any host renderers. Every tree, toolbar and menu event goes to a base-class
 * handler. Toolbar clicks, menu clicks, double-clicks and the default action all end in
 * ProcessToolClick with a command string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObroVik.Design
{
    /// <summary>
    /// Internal class - do not use!
    /// </summary>
    internal class TreeViewUIPane : DesignerPaneBase
    {
        /// <summary>
        /// Custom window message id; WndProc resizes the pane to its parent when it arrives.
        /// </summary>
        private const int WM_DESIGNER_SIZE_CHANGED = 35586;
		private System.ComponentModel.IContainer components;
		private TreeView TreeViewControl;
		protected System.Windows.Forms.ContextMenuStrip TreeContextMenu;
		protected Panel TreePanel;
		/// <summary>
		/// Icons for hosts below major version 11. Its indexes 0 to 105 line up with imageList_11,
		/// so a node's ImageIndex points to the matching icon in either list.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
	    protected Panel DesignerPanel;
		protected Splitter TreeViewSplitter;
		protected Panel AXPanel;
        protected System.Windows.Forms.ToolStrip MainToolStrip;
        private ImageList imageList_11;

        /// <summary>
        /// The context menu and both image lists are created with components, so disposing the
        /// container disposes them too.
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
		/// Controls are added fill-first and toolbar-last because docking is applied last-added
		/// first. The toolbar takes the top, the tree panel the left, the Left-docked splitter the
		/// next strip, and the designer panel the remainder.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new 
                System.ComponentModel.ComponentResourceManager(typeof(TreeViewUIPane));
            this.TreeViewControl = new System.Windows.Forms.TreeView();
            this.TreeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.TreePanel = new System.Windows.Forms.Panel();
            this.DesignerPanel = new System.Windows.Forms.Panel();
            this.TreeViewSplitter = new System.Windows.Forms.Splitter();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.imageList_11 = new System.Windows.Forms.ImageList(this.components);
            this.TreePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeViewControl
            // 
            this.TreeViewControl.AllowDrop = true;
            this.TreeViewControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewControl.ContextMenuStrip = this.TreeContextMenu;
            this.TreeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewControl.HideSelection = false;
            this.TreeViewControl.ImageIndex = 0;
            this.TreeViewControl.ImageList = this.imageList;
            this.TreeViewControl.Location = new System.Drawing.Point(5, 5);
            this.TreeViewControl.Name = "TreeViewControl";
            this.TreeViewControl.SelectedImageIndex = 0;
            this.TreeViewControl.Size = new System.Drawing.Size(231, 218);
            this.TreeViewControl.TabIndex = 0;
            this.TreeViewControl.TabStop = false;
            this.TreeViewControl.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeViewControl_ItemDrag);
            this.TreeViewControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewControl_AfterSelect);
            this.TreeViewControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeViewControl_DragDrop);
            this.TreeViewControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeViewControl_DragEnter);
            this.TreeViewControl.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeViewControl_DragOver);
            this.TreeViewControl.DragLeave += new System.EventHandler(this.TreeViewControl_DragLeave);
            this.TreeViewControl.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.TreeViewControl_GiveFeedback);
            this.TreeViewControl.DoubleClick += new System.EventHandler(this.TreeViewControl_DoubleClick);
            this.TreeViewControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeViewControl_MouseDown);
            this.TreeViewControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeViewControl_MouseUp);
            this.TreeViewControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TreeViewControl_PreviewKeyDown);
            // 
            // TreeContextMenu
            // 
            this.TreeContextMenu.Name = "contextMenuStrip1";
            this.TreeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TreeContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "del_icon.ico");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "arrow_down.ico");
            this.imageList.Images.SetKeyName(10, "CommandBar2.bmp");
            this.imageList.Images.SetKeyName(11, "props.ico");
            this.imageList.Images.SetKeyName(12, "MainMenu.bmp");
            this.imageList.Images.SetKeyName(13, "ContextMenu.bmp");
            this.imageList.Images.SetKeyName(14, "Group.bmp");
            this.imageList.Images.SetKeyName(15, "Box.bmp");
            this.imageList.Images.SetKeyName(16, "ButtonGroup.bmp");
            this.imageList.Images.SetKeyName(17, "Button.bmp");
            this.imageList.Images.SetKeyName(18, "SplitButton.bmp");
            this.imageList.Images.SetKeyName(19, "Label.bmp");
            this.imageList.Images.SetKeyName(20, "CheckBox.bmp");
            this.imageList.Images.SetKeyName(21, "EditBox.bmp");
            this.imageList.Images.SetKeyName(22, "ComboBox.bmp");
            this.imageList.Images.SetKeyName(23, "DropDown.bmp");
            this.imageList.Images.SetKeyName(24, "Gallery.bmp");
            this.imageList.Images.SetKeyName(25, "Menu.bmp");
            this.imageList.Images.SetKeyName(26, "Separator.bmp");
            this.imageList.Images.SetKeyName(27, "MenuSeparator.bmp");
            this.imageList.Images.SetKeyName(28, "DialogBoxLauncher.bmp");
            this.imageList.Images.SetKeyName(29, "Tab.bmp");
            this.imageList.Images.SetKeyName(30, "OfficeMenu.bmp");
            this.imageList.Images.SetKeyName(31, "qat1.bmp");
            this.imageList.Images.SetKeyName(32, "RibbonContextMenu16.bmp");
            this.imageList.Images.SetKeyName(33, "image3.bmp");
            this.imageList.Images.SetKeyName(34, "image4.bmp");
            this.imageList.Images.SetKeyName(35, "image5.bmp");
            this.imageList.Images.SetKeyName(36, "image6.bmp");
            this.imageList.Images.SetKeyName(37, "image7.bmp");
            this.imageList.Images.SetKeyName(38, "image8.bmp");
            this.imageList.Images.SetKeyName(39, "image9.bmp");
            this.imageList.Images.SetKeyName(40, "image10.bmp");
            this.imageList.Images.SetKeyName(41, "image11.bmp");
            this.imageList.Images.SetKeyName(42, "image12.bmp");
            this.imageList.Images.SetKeyName(43, "image13.bmp");
            this.imageList.Images.SetKeyName(44, "image14.bmp");
            this.imageList.Images.SetKeyName(45, "image15.bmp");
            this.imageList.Images.SetKeyName(46, "image16.bmp");
            this.imageList.Images.SetKeyName(47, "image17.bmp");
            this.imageList.Images.SetKeyName(48, "image18.bmp");
            this.imageList.Images.SetKeyName(49, "image19.bmp");
            this.imageList.Images.SetKeyName(50, "image20.bmp");
            this.imageList.Images.SetKeyName(51, "image21.bmp");
            this.imageList.Images.SetKeyName(52, "image22.bmp");
            this.imageList.Images.SetKeyName(53, "image23.bmp");
            this.imageList.Images.SetKeyName(54, "image24.bmp");
            this.imageList.Images.SetKeyName(55, "image25.bmp");
            this.imageList.Images.SetKeyName(56, "image26.bmp");
            this.imageList.Images.SetKeyName(57, "image27.bmp");
            this.imageList.Images.SetKeyName(58, "image28.bmp");
            this.imageList.Images.SetKeyName(59, "image29.bmp");
            this.imageList.Images.SetKeyName(60, "image30.bmp");
            this.imageList.Images.SetKeyName(61, "image31.bmp");
            this.imageList.Images.SetKeyName(62, "image32.bmp");
            this.imageList.Images.SetKeyName(63, "image33.bmp");
            this.imageList.Images.SetKeyName(64, "image34.bmp");
            this.imageList.Images.SetKeyName(65, "image35.bmp");
            this.imageList.Images.SetKeyName(66, "");
            this.imageList.Images.SetKeyName(67, "");
            this.imageList.Images.SetKeyName(68, "");
            this.imageList.Images.SetKeyName(69, "");
            this.imageList.Images.SetKeyName(70, "");
            this.imageList.Images.SetKeyName(71, "");
            this.imageList.Images.SetKeyName(72, "");
            this.imageList.Images.SetKeyName(73, "");
            this.imageList.Images.SetKeyName(74, "add.ico");
            this.imageList.Images.SetKeyName(75, "3.ico");
            this.imageList.Images.SetKeyName(76, "4.ico");
            this.imageList.Images.SetKeyName(77, "ExcelCategory.ico");
            this.imageList.Images.SetKeyName(78, "OlExplorerCommandBar.ico");
            this.imageList.Images.SetKeyName(79, "OlExplorerMainMenu.ico");
            this.imageList.Images.SetKeyName(80, "OlInspectorCommandBar.ico");
            this.imageList.Images.SetKeyName(81, "OlInspectorMainMenu.ico");
            this.imageList.Images.SetKeyName(82, "01.bmp");
            this.imageList.Images.SetKeyName(83, "02.bmp");
            this.imageList.Images.SetKeyName(84, "03.bmp");
            this.imageList.Images.SetKeyName(85, "04.bmp");
            this.imageList.Images.SetKeyName(86, "05.bmp");
            this.imageList.Images.SetKeyName(87, "06.bmp");
            this.imageList.Images.SetKeyName(88, "07.bmp");
            this.imageList.Images.SetKeyName(89, "08.bmp");
            this.imageList.Images.SetKeyName(90, "09.bmp");
            this.imageList.Images.SetKeyName(91, "10.bmp");
            this.imageList.Images.SetKeyName(92, "11.bmp");
            this.imageList.Images.SetKeyName(93, "12.bmp");
            this.imageList.Images.SetKeyName(94, "13.bmp");
            this.imageList.Images.SetKeyName(95, "14.bmp");
            this.imageList.Images.SetKeyName(96, "15.bmp");
            this.imageList.Images.SetKeyName(97, "16.bmp");
            this.imageList.Images.SetKeyName(98, "17.bmp");
            this.imageList.Images.SetKeyName(99, "18.bmp");
            this.imageList.Images.SetKeyName(100, "19.bmp");
            this.imageList.Images.SetKeyName(101, "20.bmp");
            this.imageList.Images.SetKeyName(102, "OBDELIX-SP-tab-16.png");
            this.imageList.Images.SetKeyName(103, "21.bmp");
            this.imageList.Images.SetKeyName(104, "22.bmp");
            this.imageList.Images.SetKeyName(105, "23.bmp");
            // 
            // TreePanel
            // 
            this.TreePanel.BackColor = System.Drawing.SystemColors.Window;
            this.TreePanel.Controls.Add(this.TreeViewControl);
            this.TreePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.TreePanel.Location = new System.Drawing.Point(0, 25);
            this.TreePanel.Margin = new System.Windows.Forms.Padding(0);
            this.TreePanel.Name = "TreePanel";
            this.TreePanel.Padding = new System.Windows.Forms.Padding(5);
            this.TreePanel.Size = new System.Drawing.Size(241, 228);
            this.TreePanel.TabIndex = 2;
            // 
            // DesignerPanel
            // 
            this.DesignerPanel.BackColor = System.Drawing.SystemColors.Window;
            this.DesignerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DesignerPanel.Location = new System.Drawing.Point(245, 25);
            this.DesignerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.DesignerPanel.Name = "DesignerPanel";
            this.DesignerPanel.Padding = new System.Windows.Forms.Padding(5);
            this.DesignerPanel.Size = new System.Drawing.Size(556, 228);
            this.DesignerPanel.TabIndex = 4;
            // 
            // TreeViewSplitter
            // 
            this.TreeViewSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.TreeViewSplitter.Location = new System.Drawing.Point(241, 25);
            this.TreeViewSplitter.Name = "TreeViewSplitter";
            this.TreeViewSplitter.Size = new System.Drawing.Size(4, 228);
            this.TreeViewSplitter.TabIndex = 8;
            this.TreeViewSplitter.TabStop = false;
            this.TreeViewSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.TreeViewSplitterMoved);
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(10, 0, 1, 0);
            this.MainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.MainToolStrip.Size = new System.Drawing.Size(801, 25);
            this.MainToolStrip.TabIndex = 10;
            this.MainToolStrip.Text = "toolStrip1";
            this.MainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // imageList_11
            // 
            this.imageList_11.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_11.ImageStream")));
            this.imageList_11.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_11.Images.SetKeyName(0, "Button-11.ico");
            this.imageList_11.Images.SetKeyName(1, "ComboBox-11.ico");
            this.imageList_11.Images.SetKeyName(2, "DropDown-11.ico");
            this.imageList_11.Images.SetKeyName(3, "EditBox-11.ico");
            this.imageList_11.Images.SetKeyName(4, "image13-11.ico");
            this.imageList_11.Images.SetKeyName(5, "CommandBarControl-11.ico");
            this.imageList_11.Images.SetKeyName(6, "OBDELIXCommandBarAdvancedControl-11.ico");
            this.imageList_11.Images.SetKeyName(7, "Delete-11.ico");
            this.imageList_11.Images.SetKeyName(8, "moveUP-11.ico");
            this.imageList_11.Images.SetKeyName(9, "moveDOWN-11.ico");
            this.imageList_11.Images.SetKeyName(10, "CommandBar-11.ico");
            this.imageList_11.Images.SetKeyName(11, "props-11.ico");
            this.imageList_11.Images.SetKeyName(12, "MainMenu-11.ico");
            this.imageList_11.Images.SetKeyName(13, "ContextMenu-11.ico");
            this.imageList_11.Images.SetKeyName(14, "Group-11.ico");
            this.imageList_11.Images.SetKeyName(15, "Box-11.ico");
            this.imageList_11.Images.SetKeyName(16, "ButtonGroup-11.ico");
            this.imageList_11.Images.SetKeyName(17, "Button-11.ico");
            this.imageList_11.Images.SetKeyName(18, "SplitButton-11.ico");
            this.imageList_11.Images.SetKeyName(19, "Label-11.ico");
            this.imageList_11.Images.SetKeyName(20, "CheckBox-11.ico");
            this.imageList_11.Images.SetKeyName(21, "EditBox-11.ico");
            this.imageList_11.Images.SetKeyName(22, "ComboBox-11.ico");
            this.imageList_11.Images.SetKeyName(23, "DropDown-11.ico");
            this.imageList_11.Images.SetKeyName(24, "Gallery-11.ico");
            this.imageList_11.Images.SetKeyName(25, "Menu-11.ico");
            this.imageList_11.Images.SetKeyName(26, "Separator-11.ico");
            this.imageList_11.Images.SetKeyName(27, "MenuSeparator-11.ico");
            this.imageList_11.Images.SetKeyName(28, "DialogBoxLauncher-11.ico");
            this.imageList_11.Images.SetKeyName(29, "Tab-11.ico");
            this.imageList_11.Images.SetKeyName(30, "OfficeMenu-11.ico");
            this.imageList_11.Images.SetKeyName(31, "RibbonQAT-11.ico");
            this.imageList_11.Images.SetKeyName(32, "RibbonContextMenu-11.ico");
            this.imageList_11.Images.SetKeyName(33, "image3-11.ico");
            this.imageList_11.Images.SetKeyName(34, "image4-11.ico");
            this.imageList_11.Images.SetKeyName(35, "image5-11.ico");
            this.imageList_11.Images.SetKeyName(36, "image6-11.ico");
            this.imageList_11.Images.SetKeyName(37, "image7-11.ico");
            this.imageList_11.Images.SetKeyName(38, "image8-11.ico");
            this.imageList_11.Images.SetKeyName(39, "image9-11.ico");
            this.imageList_11.Images.SetKeyName(40, "image10-11.ico");
            this.imageList_11.Images.SetKeyName(41, "image11-11.ico");
            this.imageList_11.Images.SetKeyName(42, "image12-11.ico");
            this.imageList_11.Images.SetKeyName(43, "image13-11.ico");
            this.imageList_11.Images.SetKeyName(44, "image14-11.ico");
            this.imageList_11.Images.SetKeyName(45, "image15-11.ico");
            this.imageList_11.Images.SetKeyName(46, "image16-11.ico");
            this.imageList_11.Images.SetKeyName(47, "image17-11.ico");
            this.imageList_11.Images.SetKeyName(48, "image18-11.ico");
            this.imageList_11.Images.SetKeyName(49, "image19-11.ico");
            this.imageList_11.Images.SetKeyName(50, "image20-11.ico");
            this.imageList_11.Images.SetKeyName(51, "image21-11.ico");
            this.imageList_11.Images.SetKeyName(52, "image22-11.ico");
            this.imageList_11.Images.SetKeyName(53, "image23-11.ico");
            this.imageList_11.Images.SetKeyName(54, "image24-11.ico");
            this.imageList_11.Images.SetKeyName(55, "image25-11.ico");
            this.imageList_11.Images.SetKeyName(56, "image26-11.ico");
            this.imageList_11.Images.SetKeyName(57, "image27-11.ico");
            this.imageList_11.Images.SetKeyName(58, "image28-11.ico");
            this.imageList_11.Images.SetKeyName(59, "image29-11.ico");
            this.imageList_11.Images.SetKeyName(60, "image30-11.ico");
            this.imageList_11.Images.SetKeyName(61, "image31-11.ico");
            this.imageList_11.Images.SetKeyName(62, "image32-11.ico");
            this.imageList_11.Images.SetKeyName(63, "image33-11.ico");
            this.imageList_11.Images.SetKeyName(64, "image34-11.ico");
            this.imageList_11.Images.SetKeyName(65, "image35-11.ico");
            this.imageList_11.Images.SetKeyName(66, "OBDELIXOlFormsManager-11.ico");
            this.imageList_11.Images.SetKeyName(67, "OBDELIXPowerPointTaskPanesManager-11.ico");
            this.imageList_11.Images.SetKeyName(68, "OBDELIXWordTaskPanesManager-11.ico");
            this.imageList_11.Images.SetKeyName(69, "OBDELIXExcelTaskPanesManager-11.ico");
            this.imageList_11.Images.SetKeyName(70, "OBDELIXOlFormsCollectionItem-11.ico");
            this.imageList_11.Images.SetKeyName(71, "OBDELIXPowerPointTaskPanesCollectionItem-11.ico");
            this.imageList_11.Images.SetKeyName(72, "OBDELIXWordTaskPanesCollectionItem-11.ico");
            this.imageList_11.Images.SetKeyName(73, "OBDELIXExcelTaskPanesCollectionItem-11.ico");
            this.imageList_11.Images.SetKeyName(74, "plus-11.ico");
            this.imageList_11.Images.SetKeyName(75, "ExcelFunctionDescriptor-11.ico");
            this.imageList_11.Images.SetKeyName(76, "ExcelFunctionParameter-11.ico");
            this.imageList_11.Images.SetKeyName(77, "ExcelCategory-11.ico");
            this.imageList_11.Images.SetKeyName(78, "OlExplorerCommandBar-11.ico");
            this.imageList_11.Images.SetKeyName(79, "OlExplorerMainMenu-11.ico");
            this.imageList_11.Images.SetKeyName(80, "OlInspectorCommandBar-11.ico");
            this.imageList_11.Images.SetKeyName(81, "OlInspectorMainMenu-11.ico");
            this.imageList_11.Images.SetKeyName(82, "01-11.ico");
            this.imageList_11.Images.SetKeyName(83, "02-11.ico");
            this.imageList_11.Images.SetKeyName(84, "03-11.ico");
            this.imageList_11.Images.SetKeyName(85, "04-11.ico");
            this.imageList_11.Images.SetKeyName(86, "05-11.ico");
            this.imageList_11.Images.SetKeyName(87, "06-11.ico");
            this.imageList_11.Images.SetKeyName(88, "07-11.ico");
            this.imageList_11.Images.SetKeyName(89, "08-11.ico");
            this.imageList_11.Images.SetKeyName(90, "09-11.ico");
            this.imageList_11.Images.SetKeyName(91, "10-11.ico");
            this.imageList_11.Images.SetKeyName(92, "11-11.ico");
            this.imageList_11.Images.SetKeyName(93, "12-11.ico");
            this.imageList_11.Images.SetKeyName(94, "13-11.ico");
            this.imageList_11.Images.SetKeyName(95, "14-11.ico");
            this.imageList_11.Images.SetKeyName(96, "15-11.ico");
            this.imageList_11.Images.SetKeyName(97, "16-11.ico");
            this.imageList_11.Images.SetKeyName(98, "17-11.ico");
            this.imageList_11.Images.SetKeyName(99, "18-11.ico");
            this.imageList_11.Images.SetKeyName(100, "19-11.ico");
            this.imageList_11.Images.SetKeyName(101, "props-11.ico");
            this.imageList_11.Images.SetKeyName(102, "OBDELIX-SP-tab-16.png");
            this.imageList_11.Images.SetKeyName(103, "21-11.ico");
            this.imageList_11.Images.SetKeyName(104, "22-11.ico");
            this.imageList_11.Images.SetKeyName(105, "23-11.ico");
            // 
            // TreeViewUIPane
            // 
            this.Controls.Add(this.DesignerPanel);
            this.Controls.Add(this.TreeViewSplitter);
            this.Controls.Add(this.TreePanel);
            this.Controls.Add(this.MainToolStrip);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TreeViewUIPane";
            this.Size = new System.Drawing.Size(801, 253);
            this.FontChanged += new System.EventHandler(this.PaneFontChanged);
            this.TreePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        public TreeViewUIPane()
		{		
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the tree so base-class logic and the mouse handler here use the same control.
        /// </summary>
        public override System.Windows.Forms.TreeView Tree
        {
            get { return TreeViewControl; }
        }

        public override void InitializePane(DesignerPaneManager designerPane)
        {
            base.InitializePane(designerPane);
            // For example, a version "11.0" gives 11 and selects the newer icons; a missing or
            // unparsable version gives 8 and the older ones.
            if (this.GetMajorDTEVersion() >= 11)
            {
                this.TreeViewControl.ImageList = this.imageList_11;
            }
            else
            {
                this.TreeViewControl.ImageList = this.imageList;
            }
            if (!this.ShowTreeView())
            {
                // Width 0 with the splitter hidden collapses the tree while keeping it docked.
                this.TreePanel.Width = 0;
                this.TreeViewSplitter.Visible = false;
            }
            if (!this.ShowDesignerPane())
            {
                this.DesignerPanel.Visible = false;
                this.TreeViewSplitter.Visible = false;
                // The tree fills the pane. If ShowTreeView was also false, this Fill dock
                // overrides the zero width set above.
                this.TreePanel.Dock = DockStyle.Fill;
            }
            if (this.vsToolRenderer != null)
            {
                this.MainToolStrip.Renderer = (ToolStripRenderer)this.vsToolRenderer;
            }
            if (this.vsCTXRenderer != null)
            {
                this.TreeContextMenu.Renderer = (ToolStripRenderer)this.vsCTXRenderer;
            }
            // Set after the renderer so menu text takes the host's title colour.
            this.TreeContextMenu.ForeColor = this.ColorTitleText;
        }

        /// <summary>
        /// Wires the click handler. Hooking the same item twice adds a second handler and makes it
        /// fire twice.
        /// </summary>
        protected void InitMenuItem(ToolStripMenuItem item, bool enabled, Image image, string itemName, string text, string tooltip, EventHandler eventHandler)
        {
            item.Enabled = enabled;
            item.Image = image;
            item.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            item.Name = itemName;
            item.Size = new System.Drawing.Size(195, 22);
            item.Text = text;
            item.ToolTipText = tooltip;
            // The tooltip doubles as the command key, because MainToolStripMenuItem_Click passes
            // ToolTipText to ProcessToolClick.
            item.Click += eventHandler;
        }

        protected void InitToolButton(ToolStripButton button, bool enabled, Image image, string buttonName, string text)
        {
            button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            button.Enabled = enabled;
            button.Image = image;
            button.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            button.Name = buttonName;
            button.Size = new System.Drawing.Size(23, 22);
            button.Text = text;
            button.ToolTipText = text;
        }

        /// <summary>
        /// Like InitToolButton, but the tooltip can differ from Text. Text stays the command key
        /// that toolStrip_ItemClicked sends.
        /// </summary>
        protected void InitToolButton2(ToolStripButton button, bool enabled, Image image, string buttonName, string text, string tooltip)
        {
            button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            button.Enabled = enabled;
            button.Image = image;
            button.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            button.Name = buttonName;
            button.Size = new System.Drawing.Size(23, 22);
            button.Text = text;
            button.ToolTipText = tooltip;
        }

        protected void MainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ProcessToolClick((sender as ToolStripMenuItem).ToolTipText);
        }

        /// <summary>
        /// Uses the same command string as a tree double-click.
        /// </summary>
        internal override void DoDefaultAction()
        {
            this.ProcessToolClick("DefaultAction");
        }

        /// <summary>
        /// Follows the same version rule as InitializePane, so callers get the list the tree is
        /// actually showing.
        /// </summary>
        protected override ImageList ImageList
        {
            get
            {
                if (this.GetMajorDTEVersion() >= 11)
                {
                    return this.imageList_11;
                }
                return this.imageList;
            }
        }

        protected virtual bool ShowTreeView()
        {
            return true;
        }

        protected virtual bool ShowDesignerPane()
        {
            return true;
        }

        protected virtual bool AllowPostResize()
        {
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            if (!DesignMode && m.Msg == WM_DESIGNER_SIZE_CHANGED)
            {
                // Runs before base processing, so the size already matches the parent when default
                // handling sees the message.
                this.Size = this.Parent.Size;
            }
            base.WndProc(ref m);
        }

        protected override void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            base.OnUserPreferenceChanged(sender, e);
            // Renderers are re-applied only for colour or visual-style changes; other preference
            // changes are ignored.
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color || 
                e.Category == Microsoft.Win32.UserPreferenceCategory.VisualStyle)
            {
                if (this.vsToolRenderer != null)
                {
                    this.MainToolStrip.Renderer = (ToolStripRenderer)this.vsToolRenderer;
                }
                if (this.vsCTXRenderer != null)
                {
                    this.TreeContextMenu.Renderer = (ToolStripRenderer)this.vsCTXRenderer;
                }
                this.TreeContextMenu.ForeColor = this.ColorTitleText;
            }
        }

		private void TreeViewControl_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node != null)
			{
				// While updates are locked, a selection goes through only once after a drag has
				// set firstStartDragDrop, and that flag is then cleared.
				if (!this.lockUpdates || this.firstStartDragDrop)
				{
					this.SelectiontChanged(e.Node);
					this.firstStartDragDrop = false;
				}
			}
		}

		private void toolStrip_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			this.ProcessToolClick(e.ClickedItem.Text);
		}

		private void TreeViewControl_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			this.ArrowKeyDown(e);
		}

		private void TreeViewControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click selects the node under the cursor before the context menu opens. The
			// resulting AfterSelect reports it as the current selection.
			if (e.Button == MouseButtons.Right)
			{
				TreeNode locatedNode = this.Tree.GetNodeAt(e.X, e.Y);
				if (locatedNode != null)
				{
					this.Tree.SelectedNode = locatedNode;
				}
			}
		}

		private void TreeViewControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.DoMouseUp(sender, e);
		}

		private void TreeViewControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.DoDragOver(sender, e);
		}

		private void TreeViewControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.DoDragEnter(sender, e);
		}

		private void TreeViewControl_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			this.DoItemDrag(sender, e);
		}

		private void TreeViewControl_DragLeave(object sender, System.EventArgs e)
		{
			this.DoDragLeave(sender, e);
		}

		private void TreeViewControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.DoDragDrop(sender, e);
		}

		private void TreeViewControl_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			this.DoGiveFeedback(sender, e);
		}

		private void PaneFontChanged(object sender, EventArgs e)
		{
			this.AdjustListBoxItemHeight();
		}

		/// <summary>
		/// Takes the part before the first dot of the host version. Any failure in the split or
		/// conversion, such as a null or empty version, falls back to 8.
		/// </summary>
		private  int GetMajorDTEVersion()
		{
			try
			{
                string[] dtever = designerPane.DTEVersion.Split(new char[] { '.' });
                if (dtever.Length > 0)
                    return System.Convert.ToInt32(dtever[0]);
                else
                    return 8;
			}
			catch (Exception)
			{
			}
			return 8;
		}

		private void TreeViewSplitterMoved(object sender, SplitterEventArgs e)
		{
			// Saves on every move so the tree width can be restored later.
			this.SaveSplitterPosition();
		}

		private void TreeViewControl_DoubleClick(object sender, EventArgs e)
		{
			this.ProcessToolClick("DefaultAction");
		}
	}
}
