/*
 * Provides a left-hand pane with a checked list of layers and its toolbar on top, and below it a
 * split area: the upper panel hosts at most one control, and the lower info panel starts hidden.
 * The list, key and button handlers do no work of their own. Each forwards its sender and
 * arguments to a public event, or for mouse-down to a public delegate field, so the owning code
 * performs the layer and object edits. Handlers that remove something then empty the
 * hosted-control panel. Every forwarding call runs inside a try block that logs to
 * AppState.AppErrorLog, except in two handlers that discard the exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Support;

namespace TelraTor
{
    public sealed class MultilayerLeftpane : UserControl
    {
        // Fields
        private MultiLayerViewer multiLayerViewer;
        /// <summary>
        /// A plain delegate field rather than an event, so outside code assigns or combines it
        /// directly; chkListBoxLayers_MouseDown calls it for every mouse press on the layer list.
        /// </summary>
        public MouseEventHandler ChkListboxLayerMouseDown;
        /// <summary>
        /// Holds designer components; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        internal ToolStripButton addLayerButton;
        internal ToolStripButton removeLayerButton;
        internal ToolStripButton renameLayerButton;
        internal ToolStripButton shiftLayerUpButton;
        internal ToolStripButton shiftLayerDownButton;
        internal ToolStripButton shiftObjectDownButton;
        internal ToolStripButton shiftObjectUpButton;
        internal ToolStripButton renameObjectButton;
        internal ToolStripButton deleteObjectButton;
        public ToolStrip toolStripLayers;
        public CheckedListBox chkListBoxLayers;
        public ToolStrip toolStripObjects;
        public ListBox listBoxObject;
        internal ContextMenu layersContextMenu;
        internal MenuItem layersMenuFirstItem;
        internal MenuItem layersMenuSecondItem;
        internal MenuItem layersMenuThirdItem;
        public GroupPanel groupPnlLayers;
        public GroupPanel groupPnlObjects;
        public Panel pnlControls;
        private PanelEx infoPanel;
        private Label infoTitleLabel;
        private ReflectionImage infoImage;
        private Bar infoBar;
        private ButtonItem infoBarFirstButton;
        private ButtonItem infoBarSecondButton;
        private ButtonItem infoBarThirdButton;
        private LabelX infoLabel;
        private SplitContainer splitContainer;
        private RichTextBox infoTextBox;

        // Events
        public event EventHandler SetLayer;
        /// <summary>
        /// Raised on every selection change in the object list, including a change to no selection,
        /// whereas SetLayer is filtered to a selected row.
        /// </summary>
        public event EventHandler SelectObjects;
        public event EventHandler AddLayers;
        /// <summary>
        /// Shared by two triggers, the Delete key in the object list and the delete-object button,
        /// so a subscriber can tell them apart only by sender or by argument type (KeyEventArgs
        /// versus plain EventArgs).
        /// </summary>
        public event EventHandler ObjectList_KeyDown;
        public event EventHandler layerRemove_buttonclick;
        public event EventHandler LayerRename_ButtonClick;
        public event EventHandler ObjectRename_ButtonClick;
        public event EventHandler LayerShiftUp_ButtonClick;
        public event EventHandler Layershiftdown_ButtonClick;
        public event EventHandler ObjectShiftUp_ButtonClick;
        public event EventHandler Objectshiftdown_ButtonClick;
        public event ItemCheckEventHandler Layer_checked;
        public event EventHandler LayersboxItems_Click;

        // Methods
        public MultilayerLeftpane()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only stores the viewer reference in multiLayerViewer; nothing else is wired up here.
        /// </summary>
        public void getControls(MultiLayerViewer MultiLayerbmpImageEditor)
        {
            try
            {
                this.multiLayerViewer = MultiLayerbmpImageEditor;
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when no row is selected, for example after the list is emptied; that
        /// case is filtered out so SetLayer subscribers see a real layer row.
        /// </summary>
        private void chkListBoxLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkListBoxLayers.SelectedIndex > -1)
                {
                    this.SetLayer.Invoke(sender, e);
                }
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void listBoxObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.SelectObjects.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void addLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddLayers.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Clearing first keeps at most one hosted control in pnlControls; it also removes
        /// groupPnlObjects, which InitializeComponent placed there. Fill docking makes the control
        /// take the whole upper split panel.
        /// </summary>
        private void ShowControl(UserControl control)
        {
            try
            {
                this.pnlControls.Controls.Clear();
                control.Dock = DockStyle.Fill;
                this.pnlControls.Controls.Add(control);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// The HasChildren check skips the Clear on an already empty panel; afterwards pnlControls
        /// holds nothing, groupPnlObjects included.
        /// </summary>
        private void ClearControls()
        {
            try
            {
                if (this.pnlControls.HasChildren)
                {
                    this.pnlControls.Controls.Clear();
                }
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Only Delete raises ObjectList_KeyDown, but ClearControls runs after any key, so an arrow
        /// key in the object list also empties pnlControls.
        /// </summary>
        private void listBoxObject_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.ObjectList_KeyDown.Invoke(sender, e);
                }
                this.ClearControls();
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// The event runs before the panel is cleared, so subscribers can still reach the hosted
        /// control; if the event throws, the clear is skipped and only the log entry remains.
        /// </summary>
        private void removeLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.layerRemove_buttonclick.Invoke(sender, e);
                this.ClearControls();
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Raises the same event as the Delete key, but with plain EventArgs rather than
        /// KeyEventArgs, then empties pnlControls.
        /// </summary>
        private void deleteObjectButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ObjectList_KeyDown.Invoke(sender, e);
                this.ClearControls();
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void renameLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.LayerRename_ButtonClick.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void renameObjectButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ObjectRename_ButtonClick.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void shiftLayerUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.LayerShiftUp_ButtonClick.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        private void shiftLayerDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Layershiftdown_ButtonClick.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Unlike most sibling handlers, this one discards any exception without logging it.
        /// </summary>
        private void shiftObjectDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Objectshiftdown_ButtonClick.Invoke(sender, e);
            }
            catch (Exception)
            {
            }
        }

        private void shiftObjectUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.ObjectShiftUp_ButtonClick.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// ItemCheck fires before the checked state changes, so subscribers must read e.NewValue
        /// rather than the list's current state; exceptions here are discarded as well.
        /// </summary>
        private void chkListBoxLayers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                this.Layer_checked.Invoke(sender, e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised for any click on the layer list, including clicks that leave the selection
        /// unchanged, so subscribers need to check SelectedIndex themselves.
        /// </summary>
        private void chkListBoxLayers_Click(object sender, EventArgs e)
        {
            try
            {
                this.LayersboxItems_Click.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Calls the public delegate field directly; if nothing is assigned, the call throws and
        /// the exception is logged.
        /// </summary>
        private void chkListBoxLayers_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.ChkListboxLayerMouseDown.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                AppState.AppErrorLog.LogError(exception.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the pane. groupPnlLayers docks to the top at 290 pixels, and the split container
        /// fills the rest (656 - 290 = 366). Its upper panel is 246 high and holds pnlControls; its
        /// lower panel holds the info panel. groupPnlLayers is added last, so it sits at the back
        /// of the z-order and docks first, leaving the remaining area to the Fill control. Several
        /// items start hidden: the add-layer button, the object group, its list, all four object
        /// buttons, the info panel and the first info-bar button.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultilayerLeftpane));
            this.groupPnlLayers = new GroupPanel();
            this.chkListBoxLayers = new CheckedListBox();
            this.toolStripLayers = new ToolStrip();
            this.addLayerButton = new ToolStripButton();
            this.removeLayerButton = new ToolStripButton();
            this.renameLayerButton = new ToolStripButton();
            this.shiftLayerUpButton = new ToolStripButton();
            this.shiftLayerDownButton = new ToolStripButton();
            this.groupPnlObjects = new GroupPanel();
            this.listBoxObject = new ListBox();
            this.toolStripObjects = new ToolStrip();
            this.shiftObjectUpButton = new ToolStripButton();
            this.shiftObjectDownButton = new ToolStripButton();
            this.renameObjectButton = new ToolStripButton();
            this.deleteObjectButton = new ToolStripButton();
            this.pnlControls = new Panel();
            this.layersContextMenu = new ContextMenu();
            this.layersMenuFirstItem = new MenuItem();
            this.layersMenuSecondItem = new MenuItem();
            this.layersMenuThirdItem = new MenuItem();
            this.splitContainer = new SplitContainer();
            this.infoPanel = new PanelEx();
            this.infoTextBox = new RichTextBox();
            this.infoTitleLabel = new Label();
            this.infoImage = new ReflectionImage();
            this.infoBar = new Bar();
            this.infoBarFirstButton = new ButtonItem();
            this.infoBarSecondButton = new ButtonItem();
            this.infoBarThirdButton = new ButtonItem();
            this.infoLabel = new LabelX();
            this.groupPnlLayers.SuspendLayout();
            this.toolStripLayers.SuspendLayout();
            this.groupPnlObjects.SuspendLayout();
            this.toolStripObjects.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.infoPanel.SuspendLayout();
            ((ISupportInitialize)this.infoBar).BeginInit();
            this.SuspendLayout();
            // 
            // groupPnlLayers
            // 
            this.groupPnlLayers.BackColor = Color.Gainsboro;
            this.groupPnlLayers.CanvasColor = Color.Gainsboro;
            this.groupPnlLayers.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPnlLayers.Controls.Add(this.chkListBoxLayers);
            this.groupPnlLayers.Controls.Add(this.toolStripLayers);
            this.groupPnlLayers.Dock = DockStyle.Top;
            this.groupPnlLayers.Location = new Point(0, 0);
            this.groupPnlLayers.Name = StringResourceTable.ReadInternedString(201590);
            this.groupPnlLayers.Size = new Size(250, 290);
            this.groupPnlLayers.Style.BackColor = Color.FromArgb(218, 218, 218);
            this.groupPnlLayers.Style.BackColor2 = Color.FromArgb(218, 218, 218);
            this.groupPnlLayers.Style.BackColorGradientAngle = 90;
            this.groupPnlLayers.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPnlLayers.Style.BorderBottomWidth = 1;
            this.groupPnlLayers.Style.BorderColor = Color.FromArgb(218, 218, 218);
            this.groupPnlLayers.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPnlLayers.Style.BorderLeftWidth = 1;
            this.groupPnlLayers.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPnlLayers.Style.BorderRightWidth = 1;
            this.groupPnlLayers.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPnlLayers.Style.BorderTopWidth = 1;
            this.groupPnlLayers.Style.CornerDiameter = 4;
            this.groupPnlLayers.Style.CornerType = eCornerType.Rounded;
            this.groupPnlLayers.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPnlLayers.Style.TextColor = Color.Black;
            this.groupPnlLayers.TabIndex = 0;
            this.groupPnlLayers.Text = StringResourceTable.ReadInternedString(201619);
            // 
            // chkListBoxLayers
            // 
            this.chkListBoxLayers.Dock = DockStyle.Fill;
            this.chkListBoxLayers.FormattingEnabled = true;
            this.chkListBoxLayers.Location = new Point(0, 25);
            this.chkListBoxLayers.Name = StringResourceTable.ReadInternedString(201632);
            this.chkListBoxLayers.Size = new Size(244, 244);
            this.chkListBoxLayers.TabIndex = 1;
            this.chkListBoxLayers.SelectedIndexChanged += new EventHandler(this.chkListBoxLayers_SelectedIndexChanged);
            this.chkListBoxLayers.ItemCheck += new ItemCheckEventHandler(this.chkListBoxLayers_ItemCheck);
            this.chkListBoxLayers.MouseDown += new MouseEventHandler(this.chkListBoxLayers_MouseDown);
            this.chkListBoxLayers.Click += new EventHandler(this.chkListBoxLayers_Click);
            // 
            // toolStripLayers
            // 
            this.toolStripLayers.Items.AddRange(new ToolStripItem[] {
                this.addLayerButton,
                this.removeLayerButton,
                this.renameLayerButton,
                this.shiftLayerUpButton,
                this.shiftLayerDownButton});
            this.toolStripLayers.Location = new Point(0, 0);
            this.toolStripLayers.Name = StringResourceTable.ReadInternedString(201665);
            this.toolStripLayers.Size = new Size(244, 25);
            this.toolStripLayers.TabIndex = 0;
            this.toolStripLayers.Text = StringResourceTable.ReadInternedString(201696);
            // 
            // addLayerButton
            // 
            this.addLayerButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addLayerButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(201717));
            this.addLayerButton.ImageTransparentColor = Color.Magenta;
            this.addLayerButton.Name = StringResourceTable.ReadInternedString(201774);
            this.addLayerButton.Size = new Size(23, 22);
            this.addLayerButton.Text = StringResourceTable.ReadInternedString(201819);
            this.addLayerButton.Visible = false;
            this.addLayerButton.Click += new EventHandler(this.addLayerButton_Click);
            // 
            // removeLayerButton
            // 
            this.removeLayerButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.removeLayerButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(201846));
            this.removeLayerButton.ImageTransparentColor = Color.Magenta;
            this.removeLayerButton.Name = StringResourceTable.ReadInternedString(201909);
            this.removeLayerButton.Size = new Size(23, 22);
            this.removeLayerButton.Text = StringResourceTable.ReadInternedString(201960);
            this.removeLayerButton.Click += new EventHandler(this.removeLayerButton_Click);
            // 
            // renameLayerButton
            // 
            this.renameLayerButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.renameLayerButton.Image = ImageResources.Builder_Layers_Rename_16;
            this.renameLayerButton.ImageTransparentColor = Color.Magenta;
            this.renameLayerButton.Name = StringResourceTable.ReadInternedString(201985);
            this.renameLayerButton.Size = new Size(23, 22);
            this.renameLayerButton.Text = StringResourceTable.ReadInternedString(28377);
            this.renameLayerButton.Click += new EventHandler(this.renameLayerButton_Click);
            // 
            // shiftLayerUpButton
            // 
            this.shiftLayerUpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.shiftLayerUpButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202036));
            this.shiftLayerUpButton.ImageTransparentColor = Color.Magenta;
            this.shiftLayerUpButton.Name = StringResourceTable.ReadInternedString(202101);
            this.shiftLayerUpButton.Size = new Size(23, 22);
            this.shiftLayerUpButton.Text = StringResourceTable.ReadInternedString(202154);
            this.shiftLayerUpButton.Click += new EventHandler(this.shiftLayerUpButton_Click);
            // 
            // shiftLayerDownButton
            // 
            this.shiftLayerDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.shiftLayerDownButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202183));
            this.shiftLayerDownButton.ImageTransparentColor = Color.Magenta;
            this.shiftLayerDownButton.Name = StringResourceTable.ReadInternedString(202252);
            this.shiftLayerDownButton.Size = new Size(23, 22);
            this.shiftLayerDownButton.Text = StringResourceTable.ReadInternedString(202309);
            this.shiftLayerDownButton.Click += new EventHandler(this.shiftLayerDownButton_Click);
            // 
            // groupPnlObjects
            // 
            this.groupPnlObjects.BackColor = Color.Gainsboro;
            this.groupPnlObjects.CanvasColor = SystemColors.Control;
            this.groupPnlObjects.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.groupPnlObjects.Controls.Add(this.listBoxObject);
            this.groupPnlObjects.Controls.Add(this.toolStripObjects);
            this.groupPnlObjects.Location = new Point(43, 58);
            this.groupPnlObjects.Name = StringResourceTable.ReadInternedString(202342);
            this.groupPnlObjects.Size = new Size(158, 60);
            this.groupPnlObjects.Style.BackColor = Color.FromArgb(218, 218, 218);
            this.groupPnlObjects.Style.BackColor2 = Color.FromArgb(218, 218, 218);
            this.groupPnlObjects.Style.BackColorGradientAngle = 90;
            this.groupPnlObjects.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPnlObjects.Style.BorderBottomWidth = 1;
            this.groupPnlObjects.Style.BorderColor = Color.FromArgb(218, 218, 218);
            this.groupPnlObjects.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPnlObjects.Style.BorderLeftWidth = 1;
            this.groupPnlObjects.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPnlObjects.Style.BorderRightWidth = 1;
            this.groupPnlObjects.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPnlObjects.Style.BorderTopWidth = 1;
            this.groupPnlObjects.Style.CornerDiameter = 4;
            this.groupPnlObjects.Style.CornerType = eCornerType.Rounded;
            this.groupPnlObjects.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPnlObjects.Style.TextColor = Color.Black;
            this.groupPnlObjects.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPnlObjects.TabIndex = 1;
            this.groupPnlObjects.Text = StringResourceTable.ReadInternedString(202373);
            this.groupPnlObjects.Visible = false;
            // 
            // listBoxObject
            // 
            this.listBoxObject.FormattingEnabled = true;
            this.listBoxObject.Location = new Point(0, 25);
            this.listBoxObject.Name = StringResourceTable.ReadInternedString(202404);
            this.listBoxObject.Size = new Size(238, 17);
            this.listBoxObject.TabIndex = 1;
            this.listBoxObject.Visible = false;
            this.listBoxObject.SelectedIndexChanged += new EventHandler(this.listBoxObject_SelectedIndexChanged);
            this.listBoxObject.KeyDown += new KeyEventHandler(this.listBoxObject_KeyDown);
            // 
            // toolStripObjects
            // 
            this.toolStripObjects.Items.AddRange(new ToolStripItem[] {
                this.shiftObjectUpButton,
                this.shiftObjectDownButton,
                this.renameObjectButton,
                this.deleteObjectButton});
            this.toolStripObjects.Location = new Point(0, 0);
            this.toolStripObjects.Name = StringResourceTable.ReadInternedString(202431);
            this.toolStripObjects.Size = new Size(152, 25);
            this.toolStripObjects.TabIndex = 0;
            this.toolStripObjects.Text = StringResourceTable.ReadInternedString(202464);
            // 
            // shiftObjectUpButton
            // 
            this.shiftObjectUpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.shiftObjectUpButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202485));
            this.shiftObjectUpButton.ImageTransparentColor = Color.Magenta;
            this.shiftObjectUpButton.Name = StringResourceTable.ReadInternedString(202552);
            this.shiftObjectUpButton.Size = new Size(23, 22);
            this.shiftObjectUpButton.Text = StringResourceTable.ReadInternedString(202607);
            this.shiftObjectUpButton.Visible = false;
            this.shiftObjectUpButton.Click += new EventHandler(this.shiftObjectUpButton_Click);
            // 
            // shiftObjectDownButton
            // 
            this.shiftObjectDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.shiftObjectDownButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202640));
            this.shiftObjectDownButton.ImageTransparentColor = Color.Magenta;
            this.shiftObjectDownButton.Name = StringResourceTable.ReadInternedString(202711);
            this.shiftObjectDownButton.Size = new Size(23, 22);
            this.shiftObjectDownButton.Text = StringResourceTable.ReadInternedString(202770);
            this.shiftObjectDownButton.Visible = false;
            this.shiftObjectDownButton.Click += new EventHandler(this.shiftObjectDownButton_Click);
            // 
            // renameObjectButton
            // 
            this.renameObjectButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.renameObjectButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202807));
            this.renameObjectButton.ImageTransparentColor = Color.Magenta;
            this.renameObjectButton.Name = StringResourceTable.ReadInternedString(202872);
            this.renameObjectButton.Size = new Size(23, 22);
            this.renameObjectButton.Text = StringResourceTable.ReadInternedString(28402);
            this.renameObjectButton.Visible = false;
            this.renameObjectButton.Click += new EventHandler(this.renameObjectButton_Click);
            // 
            // deleteObjectButton
            // 
            this.deleteObjectButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.deleteObjectButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(202925));
            this.deleteObjectButton.ImageTransparentColor = Color.Magenta;
            this.deleteObjectButton.Name = StringResourceTable.ReadInternedString(202990);
            this.deleteObjectButton.Size = new Size(23, 22);
            this.deleteObjectButton.Text = StringResourceTable.ReadInternedString(203043);
            this.deleteObjectButton.Visible = false;
            this.deleteObjectButton.Click += new EventHandler(this.deleteObjectButton_Click);
            // 
            // pnlControls
            // 
            this.pnlControls.AutoScroll = true;
            this.pnlControls.BackColor = Color.White;
            this.pnlControls.Controls.Add(this.groupPnlObjects);
            this.pnlControls.Dock = DockStyle.Fill;
            this.pnlControls.Location = new Point(0, 0);
            this.pnlControls.Name = StringResourceTable.ReadInternedString(134625);
            this.pnlControls.Size = new Size(250, 246);
            this.pnlControls.TabIndex = 3;
            // 
            // layersContextMenu
            // 
            this.layersContextMenu.MenuItems.AddRange(new MenuItem[] {
                this.layersMenuFirstItem,
                this.layersMenuSecondItem,
                this.layersMenuThirdItem});
            // 
            // layersMenuFirstItem
            // 
            this.layersMenuFirstItem.Index = 0;
            this.layersMenuFirstItem.Text = StringResourceTable.ReadInternedString(203072);
            // 
            // layersMenuSecondItem
            // 
            this.layersMenuSecondItem.Index = 1;
            this.layersMenuSecondItem.Text = StringResourceTable.ReadInternedString(8380);
            // 
            // layersMenuThirdItem
            // 
            this.layersMenuThirdItem.Index = 2;
            this.layersMenuThirdItem.Text = StringResourceTable.ReadInternedString(27211);
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = Color.White;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.ForeColor = SystemColors.ControlText;
            this.splitContainer.Location = new Point(0, 290);
            this.splitContainer.Name = StringResourceTable.ReadInternedString(203091);
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.pnlControls);
            this.splitContainer.Panel2.Controls.Add(this.infoPanel);
            this.splitContainer.Size = new Size(250, 366);
            this.splitContainer.SplitterDistance = 246;
            this.splitContainer.TabIndex = 2;
            // 
            // infoPanel
            // 
            this.infoPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.infoPanel.Controls.Add(this.infoTextBox);
            this.infoPanel.Controls.Add(this.infoTitleLabel);
            this.infoPanel.Controls.Add(this.infoImage);
            this.infoPanel.Controls.Add(this.infoBar);
            this.infoPanel.Controls.Add(this.infoLabel);
            this.infoPanel.Dock = DockStyle.Fill;
            this.infoPanel.Location = new Point(0, 0);
            this.infoPanel.Name = StringResourceTable.ReadInternedString(134648);
            this.infoPanel.Size = new Size(250, 116);
            this.infoPanel.Style.Alignment = StringAlignment.Center;
            this.infoPanel.Style.BackColor1.Color = Color.White;
            this.infoPanel.Style.BackColor2.Color = Color.White;
            this.infoPanel.Style.Border = eBorderType.SingleLine;
            this.infoPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.infoPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.infoPanel.Style.GradientAngle = 90;
            this.infoPanel.StyleMouseDown.Alignment = StringAlignment.Center;
            this.infoPanel.StyleMouseDown.BackColor1.Color = Color.White;
            this.infoPanel.StyleMouseDown.BackColor2.Color = Color.White;
            this.infoPanel.StyleMouseDown.BorderColor.ColorSchemePart = eColorSchemePart.ItemPressedBorder;
            this.infoPanel.StyleMouseDown.ForeColor.ColorSchemePart = eColorSchemePart.ItemPressedText;
            this.infoPanel.StyleMouseOver.Alignment = StringAlignment.Center;
            this.infoPanel.StyleMouseOver.BackColor1.Color = Color.White;
            this.infoPanel.StyleMouseOver.BackColor2.Color = Color.White;
            this.infoPanel.StyleMouseOver.BorderColor.ColorSchemePart = eColorSchemePart.ItemHotBorder;
            this.infoPanel.StyleMouseOver.ForeColor.ColorSchemePart = eColorSchemePart.ItemHotText;
            this.infoPanel.TabIndex = 10;
            this.infoPanel.Visible = false;
            // 
            // infoTextBox
            // 
            this.infoTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.infoTextBox.Location = new Point(61, 46);
            this.infoTextBox.Name = StringResourceTable.ReadInternedString(203122);
            this.infoTextBox.ReadOnly = true;
            this.infoTextBox.Size = new Size(167, 35);
            this.infoTextBox.TabIndex = 13;
            this.infoTextBox.Text = StringResourceTable.ReadInternedString(203147);
            // 
            // infoTitleLabel
            // 
            this.infoTitleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.infoTitleLabel.BackColor = Color.Black;
            this.infoTitleLabel.Font = new Font(StringResourceTable.ReadInternedString(62645), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.infoTitleLabel.ForeColor = Color.White;
            this.infoTitleLabel.Location = new Point(0, 0);
            this.infoTitleLabel.Name = StringResourceTable.ReadInternedString(5884);
            this.infoTitleLabel.Size = new Size(250, 19);
            this.infoTitleLabel.TabIndex = 12;
            this.infoTitleLabel.Text = StringResourceTable.ReadInternedString(134889);
            // 
            // infoImage
            // 
            this.infoImage.BackColor = Color.Transparent;
            this.infoImage.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(134694));
            this.infoImage.Location = new Point(9, 27);
            this.infoImage.Name = StringResourceTable.ReadInternedString(134739);
            this.infoImage.Size = new Size(36, 62);
            this.infoImage.TabIndex = 8;
            // 
            // infoBar
            // 
            this.infoBar.BackColor = Color.Transparent;
            this.infoBar.Dock = DockStyle.Bottom;
            this.infoBar.DockSide = eDockSide.Document;
            this.infoBar.Items.AddRange(new BaseItem[] {
                this.infoBarFirstButton,
                this.infoBarSecondButton,
                this.infoBarThirdButton});
            this.infoBar.Location = new Point(0, 91);
            this.infoBar.Name = StringResourceTable.ReadInternedString(103062);
            this.infoBar.Size = new Size(250, 25);
            this.infoBar.Stretch = true;
            this.infoBar.Style = eDotNetBarStyle.Office2007;
            this.infoBar.TabIndex = 9;
            this.infoBar.TabStop = false;
            this.infoBar.Text = StringResourceTable.ReadInternedString(103062);
            // 
            // infoBarFirstButton
            // 
            this.infoBarFirstButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(203198));
            this.infoBarFirstButton.ImagePaddingHorizontal = 8;
            this.infoBarFirstButton.Name = StringResourceTable.ReadInternedString(203235);
            this.infoBarFirstButton.Text = StringResourceTable.ReadInternedString(103655);
            this.infoBarFirstButton.Visible = false;
            // 
            // infoBarSecondButton
            // 
            this.infoBarSecondButton.Image = (Image)resources.GetObject(StringResourceTable.ReadInternedString(203260));
            this.infoBarSecondButton.ImagePaddingHorizontal = 8;
            this.infoBarSecondButton.Name = StringResourceTable.ReadInternedString(203297);
            this.infoBarSecondButton.Text = StringResourceTable.ReadInternedString(62774);
            // 
            // infoBarThirdButton
            // 
            this.infoBarThirdButton.ImagePaddingHorizontal = 8;
            this.infoBarThirdButton.ItemAlignment = eItemAlignment.Far;
            this.infoBarThirdButton.Name = StringResourceTable.ReadInternedString(203322);
            this.infoBarThirdButton.Text = StringResourceTable.ReadInternedString(196747);
            // 
            // infoLabel
            // 
            this.infoLabel.BackColor = Color.Transparent;
            this.infoLabel.Location = new Point(65, 26);
            this.infoLabel.Name = StringResourceTable.ReadInternedString(1);
            this.infoLabel.Size = new Size(184, 16);
            this.infoLabel.TabIndex = 10;
            this.infoLabel.Text = StringResourceTable.ReadInternedString(203347);
            // 
            // MultilayerLeftpane
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.groupPnlLayers);
            this.Name = StringResourceTable.ReadInternedString(203398);
            this.Size = new Size(250, 656);
            this.groupPnlLayers.ResumeLayout(false);
            this.groupPnlLayers.PerformLayout();
            this.toolStripLayers.ResumeLayout(false);
            this.toolStripLayers.PerformLayout();
            this.groupPnlObjects.ResumeLayout(false);
            this.groupPnlObjects.PerformLayout();
            this.toolStripObjects.ResumeLayout(false);
            this.toolStripObjects.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            ((ISupportInitialize)this.infoBar).EndInit();
            this.ResumeLayout(false);
        }
    }
}
