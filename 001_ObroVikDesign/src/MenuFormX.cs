/*
 * Edits the control tree of an ADXRibbonTab, ADXRibbonOfficeMenu, ADXRibbonQuickAccessToolbar or
 * ADXRibbonContextMenu, and mirrors tab edits into a COM preview drawn in the top panel when one
 * exists. OnEditValueChanged builds the tree, recursing through ProcessSubNodes. UpdateEnabled
 * then decides which add, delete and move commands the selected node offers. Toolbar buttons and
 * context-menu entries share one index layout, so menu clicks go through the toolbar button at the
 * same index. Structural edits change tree nodes and the owning Controls collection together and
 * then tell the preview; ComponentChanged sends property edits through UpdateProps.
 */
namespace ObroVik.Design{using System;using System.Collections;using System.ComponentModel;using System.ComponentModel.Design;using System.Drawing;
using System.Drawing.Text;using System.Windows.Forms;using System.Runtime.InteropServices;using ObroVik.MSO;
using ObroVik.Projects.Common;internal class ADXRibbonEditorForm:ADXCustomTreeViewCollectionEditor.ADXCustomCollectionForm{private ImageList imageList1;
/// <summary>
/// contextMenu lists its entries in the same order as topToolBar lists its buttons, separators
/// included, so entry N and button N stand for the same command. menuItem_Click, menuItem_DrawItem
/// and UpdateEnabled all rely on this for indexes 0 to 21, where 18 is Delete and 20 and 21 are
/// Move Up and Move Down.
/// </summary>
private ContextMenu contextMenu;private MenuItem buttonMenuItem;private MenuItem comboMenuItem;private MenuItem deleteMenuItem;private MenuItem upMenuItem;
private MenuItem downMenuItem;private MenuItem menuItem1;private MenuItem menuItem2;private ToolBar topToolBar;private ToolBarButton deleteButton;
/// <summary>
/// topPanelHeight holds the panel height computed by DoBarResize, and WndProc and RestoreSettings
/// reapply it for tabs. It stays 0 until DoBarResize has run.
/// </summary>
private MenuItem dropdownMenuItem;private MenuItem menuMenuItem;private int topPanelHeight;private ToolBarButton toolBarButton1;private ToolBarButton moveupButton;
private ToolBarButton movedownButton;private ToolBarButton groupButton;private ToolBarButton boxButton;private ToolBarButton toolBarButton4;
private ToolBarButton buttonButton;private ToolBarButton splitButton;private ToolBarButton labelButton;private ToolBarButton checkboxButton;private ToolBarButton editboxButton;
private ToolBarButton comboboxButton;private ToolBarButton dropdownButton;private ToolBarButton galleryButton;private ToolBarButton menuButton;private ToolBarButton toolBarButton15;
private ToolBarButton sepButton;private ToolBarButton menusepButton;private ToolBarButton launcherButton;private ToolBarButton toolBarButton19;
private ToolBarButton buttonGroupButton;private MenuItem groupMenuItem;private MenuItem boxMenuItem;private MenuItem buttonGroupMenuItem;private MenuItem menuItem6;
private MenuItem splitMenuItem;private MenuItem labelMenuItem;private MenuItem checkMenuItem;private MenuItem editMenuItem;private MenuItem galleryMenuItem;private MenuItem menuItem5;
private MenuItem sepMenuItem;private MenuItem menusepMenuItem;private MenuItem launcherMenuItem;private System.ComponentModel.IContainer components;
/// <summary>
/// ribbonDesigner is the COM preview created by CreateDesigner and released by DestroyDesigner.
/// Every preview call in this class checks it for null first, so tree editing runs without it.
/// currentStyle is 1-based, from 1 to 3, and equals the checked style entry's index plus one.
/// </summary>
private ObroVik.MSO.IADXRibbon ribbonDesigner;private int currentStyle=1;private ContextMenu styleContextMenu;private MenuItem menuItem3;private MenuItem menuItem4;
/// <summary>
/// WM_MYRESIZE is the window message number that WndProc intercepts to reapply the panel layout.
/// designerEvents is the event sink connected to the preview in CreateDesigner and disposed first
/// in DestroyDesigner.
/// </summary>
private MenuItem menuItem7;private ToolBarButton styleButton;private ToolBarButton styleSepButton;private readonly uint WM_MYRESIZE=0x2B10;private DesignerEvents_SinkHelper designerEvents;
/// <summary>
/// allowSelection is false only while DoControlSelect selects a node, so UpdateEnabled then skips
/// its SelectControl call on the preview. Both constructors run InitializeComponent; the overload
/// that takes an editor also hands it to the base form.
/// </summary>
private bool allowSelection=true;public ADXRibbonEditorForm(){InitializeComponent();}public ADXRibbonEditorForm(ADXCustomTreeViewCollectionEditor editor):base(editor)
{InitializeComponent();}protected override void Dispose(bool disposing){if(disposing){if(components!=null){components.Dispose();}}base.Dispose(disposing);}private void InitializeComponent()
{this.components=new System.ComponentModel.Container();System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(ADXRibbonEditorForm));this.imageList1=new System.Windows.Forms.ImageList(this.components);
this.contextMenu=new System.Windows.Forms.ContextMenu();this.groupMenuItem=new System.Windows.Forms.MenuItem();this.boxMenuItem=new System.Windows.Forms.MenuItem();
this.buttonGroupMenuItem=new System.Windows.Forms.MenuItem();this.menuItem6=new System.Windows.Forms.MenuItem();this.buttonMenuItem=new System.Windows.Forms.MenuItem();
this.splitMenuItem=new System.Windows.Forms.MenuItem();this.labelMenuItem=new System.Windows.Forms.MenuItem();this.checkMenuItem=new System.Windows.Forms.MenuItem();
this.editMenuItem=new System.Windows.Forms.MenuItem();this.comboMenuItem=new System.Windows.Forms.MenuItem();this.dropdownMenuItem=new System.Windows.Forms.MenuItem();
this.galleryMenuItem=new System.Windows.Forms.MenuItem();this.menuMenuItem=new System.Windows.Forms.MenuItem();this.menuItem5=new System.Windows.Forms.MenuItem();
this.sepMenuItem=new System.Windows.Forms.MenuItem();this.menusepMenuItem=new System.Windows.Forms.MenuItem();this.launcherMenuItem=new System.Windows.Forms.MenuItem();
this.menuItem1=new System.Windows.Forms.MenuItem();this.deleteMenuItem=new System.Windows.Forms.MenuItem();this.menuItem2=new System.Windows.Forms.MenuItem();
this.upMenuItem=new System.Windows.Forms.MenuItem();this.downMenuItem=new System.Windows.Forms.MenuItem();this.topToolBar=new System.Windows.Forms.ToolBar();
this.groupButton=new System.Windows.Forms.ToolBarButton();this.boxButton=new System.Windows.Forms.ToolBarButton();this.buttonGroupButton=new System.Windows.Forms.ToolBarButton();
this.toolBarButton4=new System.Windows.Forms.ToolBarButton();this.buttonButton=new System.Windows.Forms.ToolBarButton();this.splitButton=new System.Windows.Forms.ToolBarButton();
this.labelButton=new System.Windows.Forms.ToolBarButton();this.checkboxButton=new System.Windows.Forms.ToolBarButton();this.editboxButton=new System.Windows.Forms.ToolBarButton();
this.comboboxButton=new System.Windows.Forms.ToolBarButton();this.dropdownButton=new System.Windows.Forms.ToolBarButton();this.galleryButton=new System.Windows.Forms.ToolBarButton();
this.menuButton=new System.Windows.Forms.ToolBarButton();this.toolBarButton15=new System.Windows.Forms.ToolBarButton();this.sepButton=new System.Windows.Forms.ToolBarButton();
this.menusepButton=new System.Windows.Forms.ToolBarButton();this.launcherButton=new System.Windows.Forms.ToolBarButton();this.toolBarButton19=new System.Windows.Forms.ToolBarButton();
this.deleteButton=new System.Windows.Forms.ToolBarButton();this.toolBarButton1=new System.Windows.Forms.ToolBarButton();this.moveupButton=new System.Windows.Forms.ToolBarButton();
this.movedownButton=new System.Windows.Forms.ToolBarButton();this.styleSepButton=new System.Windows.Forms.ToolBarButton();this.styleButton=new System.Windows.Forms.ToolBarButton();
this.styleContextMenu=new System.Windows.Forms.ContextMenu();this.menuItem3=new System.Windows.Forms.MenuItem();this.menuItem4=new System.Windows.Forms.MenuItem();
this.menuItem7=new System.Windows.Forms.MenuItem();this.topPanel.SuspendLayout();this.SuspendLayout();this.addButton.Name="addButton";this.cancelButton.Name="cancelButton";
this.addDownButton.Name="addDownButton";this.listBox.Name="listBox";this.propertyBrowser.Name="propertyBrowser";this.downButton.Name="downButton";this.okButton.Name="okButton";
this.helpButton.Name="helpButton";this.membersLabel.Name="membersLabel";this.propertiesLabel.Name="propertiesLabel";this.upButton.Name="upButton";
this.removeButton.Name="removeButton";this.groupBox1.Name="groupBox1";this.topPanel.BackColor=System.Drawing.SystemColors.Control;this.topPanel.Controls.Add(this.topToolBar);
this.topPanel.Name="topPanel";this.topPanel.Size=new System.Drawing.Size(665,28);this.imageList1.ImageSize=new System.Drawing.Size(16,16);this.imageList1.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
this.imageList1.TransparentColor=System.Drawing.Color.Fuchsia;this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{this.groupMenuItem,
this.boxMenuItem,this.buttonGroupMenuItem,this.menuItem6,this.buttonMenuItem,this.splitMenuItem,this.labelMenuItem,this.checkMenuItem,this.editMenuItem,
this.comboMenuItem,this.dropdownMenuItem,this.galleryMenuItem,this.menuMenuItem,this.menuItem5,this.sepMenuItem,this.menusepMenuItem,this.launcherMenuItem,
this.menuItem1,this.deleteMenuItem,this.menuItem2,this.upMenuItem,this.downMenuItem});this.groupMenuItem.Enabled=false;this.groupMenuItem.Index=0;this.groupMenuItem.OwnerDraw = true;
this.groupMenuItem.Text="Group";this.groupMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.groupMenuItem.Click+=new System.EventHandler(this.menuItem_Click);
this.groupMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);this.boxMenuItem.Enabled=false;this.boxMenuItem.Index=1;this.boxMenuItem.OwnerDraw = true;
this.boxMenuItem.Text="Box";this.boxMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.boxMenuItem.Click+=new System.EventHandler(this.menuItem_Click);
this.boxMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);this.buttonGroupMenuItem.Enabled=false;this.buttonGroupMenuItem.Index=2;this.buttonGroupMenuItem.OwnerDraw = true;
this.buttonGroupMenuItem.Text="Button Group";this.buttonGroupMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.buttonGroupMenuItem.Click+=new System.EventHandler(this.menuItem_Click);
this.buttonGroupMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);this.menuItem6.Index=3;this.menuItem6.Text="-";this.buttonMenuItem.Enabled=false;
this.buttonMenuItem.Index=4;this.buttonMenuItem.OwnerDraw = true;this.buttonMenuItem.Text="Button";this.buttonMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.buttonMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.buttonMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.splitMenuItem.Enabled=false;this.splitMenuItem.Index=5;this.splitMenuItem.OwnerDraw = true;this.splitMenuItem.Text="Split Button";this.splitMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.splitMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.splitMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.labelMenuItem.Enabled=false;this.labelMenuItem.Index=6;this.labelMenuItem.OwnerDraw = true;this.labelMenuItem.Text="Label";this.labelMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.labelMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.labelMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.checkMenuItem.Enabled=false;this.checkMenuItem.Index=7;this.checkMenuItem.OwnerDraw = true;this.checkMenuItem.Text="Check Box";this.checkMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.checkMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.checkMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.editMenuItem.Enabled=false;this.editMenuItem.Index=8;this.editMenuItem.OwnerDraw = true;this.editMenuItem.Text="Edit Box";this.editMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.editMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.editMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.comboMenuItem.Enabled=false;this.comboMenuItem.Index=9;this.comboMenuItem.OwnerDraw = true;this.comboMenuItem.Text="Combo Box";this.comboMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.comboMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.comboMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.dropdownMenuItem.Enabled=false;this.dropdownMenuItem.Index=10;this.dropdownMenuItem.OwnerDraw = true;this.dropdownMenuItem.Text="Drop Down";this.dropdownMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.dropdownMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.dropdownMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.galleryMenuItem.Enabled=false;this.galleryMenuItem.Index=11;this.galleryMenuItem.OwnerDraw = true;this.galleryMenuItem.Text="Gallery";this.galleryMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.galleryMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.galleryMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.menuMenuItem.Enabled=false;this.menuMenuItem.Index=12;this.menuMenuItem.OwnerDraw = true;this.menuMenuItem.Text="Menu";this.menuMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.menuMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.menuMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.menuItem5.Index=13;this.menuItem5.Text="-";this.sepMenuItem.Enabled=false;this.sepMenuItem.Index=14;this.sepMenuItem.OwnerDraw = true;this.sepMenuItem.Text="Separator";
this.sepMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.sepMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.sepMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.menusepMenuItem.Enabled=false;this.menusepMenuItem.Index=15;this.menusepMenuItem.OwnerDraw = true;this.menusepMenuItem.Text="Menu Separator";this.menusepMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.menusepMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.menusepMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.launcherMenuItem.Enabled=false;this.launcherMenuItem.Index=16;this.launcherMenuItem.OwnerDraw = true;this.launcherMenuItem.Text="Dialog Box Launcher";
this.launcherMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.launcherMenuItem.Click+=new System.EventHandler(this.menuItem_Click);
this.launcherMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);this.menuItem1.Index=17;this.menuItem1.Text="-";this.deleteMenuItem.Enabled=false;
this.deleteMenuItem.Index=18;this.deleteMenuItem.OwnerDraw = true;this.deleteMenuItem.Shortcut=System.Windows.Forms.Shortcut.Del;this.deleteMenuItem.Text="Delete";
this.deleteMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.deleteMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.deleteMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.menuItem2.Index=19;this.menuItem2.Text="-";this.upMenuItem.Enabled=false;this.upMenuItem.Index=20;this.upMenuItem.OwnerDraw = true;this.upMenuItem.Text="Move Up";
this.upMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);this.upMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.upMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.downMenuItem.Enabled=false;this.downMenuItem.Index=21;this.downMenuItem.OwnerDraw = true;this.downMenuItem.Text="Move Down";this.downMenuItem.DrawItem+=new DrawItemEventHandler(menuItem_DrawItem);
this.downMenuItem.Click+=new System.EventHandler(this.menuItem_Click);this.downMenuItem.MeasureItem+=new MeasureItemEventHandler(menuItem_MeasureItem);
this.topToolBar.Appearance=System.Windows.Forms.ToolBarAppearance.Flat;this.topToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]{this.groupButton,
this.boxButton,this.buttonGroupButton,this.toolBarButton4,this.buttonButton,this.splitButton,this.labelButton,this.checkboxButton,this.editboxButton,
this.comboboxButton,this.dropdownButton,this.galleryButton,this.menuButton,this.toolBarButton15,this.sepButton,this.menusepButton,this.launcherButton,
this.toolBarButton19,this.deleteButton,this.toolBarButton1,this.moveupButton,this.movedownButton,this.styleSepButton,this.styleButton});this.topToolBar.Dock=System.Windows.Forms.DockStyle.Bottom;
this.topToolBar.DropDownArrows=true;this.topToolBar.ImageList=this.imageList1;this.topToolBar.Location=new System.Drawing.Point(0,0);this.topToolBar.Name="topToolBar";
this.topToolBar.ShowToolTips=true;this.topToolBar.Size=new System.Drawing.Size(665,28);this.topToolBar.TabIndex=0;this.topToolBar.Wrappable=false;this.topToolBar.ButtonClick+=new System.Windows.Forms.ToolBarButtonClickEventHandler(this.topToolBar_ButtonClick);
this.groupButton.ImageIndex=0;this.groupButton.ToolTipText="ADXRibbonGroup";this.boxButton.ImageIndex=1;this.boxButton.ToolTipText="ADXRibbonBox";
this.buttonGroupButton.ImageIndex=2;this.buttonGroupButton.ToolTipText="ADXRibbonButtonGroup";this.toolBarButton4.Style=System.Windows.Forms.ToolBarButtonStyle.Separator;
this.buttonButton.ImageIndex=3;this.buttonButton.ToolTipText="ADXRibbonButton";this.splitButton.ImageIndex=4;this.splitButton.ToolTipText="ADXRibbonSplitButton";
this.labelButton.ImageIndex=5;this.labelButton.ToolTipText="ADXRibbonLabel";this.checkboxButton.ImageIndex=6;this.checkboxButton.ToolTipText="ADXRibbonCheckBox";
this.editboxButton.ImageIndex=7;this.editboxButton.ToolTipText="ADXRibbonEditBox";this.comboboxButton.ImageIndex=8;this.comboboxButton.ToolTipText="ADXRibbonComboBox";
this.dropdownButton.ImageIndex=9;this.dropdownButton.ToolTipText="ADXRibbonDropDown";this.galleryButton.ImageIndex=10;this.galleryButton.ToolTipText="ADXRibbonGallery";
this.menuButton.ImageIndex=11;this.menuButton.ToolTipText="ADXRibbonMenu";this.toolBarButton15.Style=System.Windows.Forms.ToolBarButtonStyle.Separator;
this.sepButton.ImageIndex=12;this.sepButton.ToolTipText="ADXRibbonSeparator";this.menusepButton.ImageIndex=13;this.menusepButton.ToolTipText="ADXRibbonMenuSeparator";
this.launcherButton.ImageIndex=14;this.launcherButton.ToolTipText="ADXRibbonDialogBoxLauncher";this.toolBarButton19.Style=System.Windows.Forms.ToolBarButtonStyle.Separator;
this.deleteButton.ImageIndex=15;this.deleteButton.ToolTipText="Delete";this.toolBarButton1.Style=System.Windows.Forms.ToolBarButtonStyle.Separator;
this.toolBarButton1.Visible=false;this.moveupButton.ImageIndex=8;this.moveupButton.ToolTipText="Move Up";this.moveupButton.Visible=false;this.movedownButton.ImageIndex=9;
this.movedownButton.ToolTipText="Move Down";this.movedownButton.Visible=false;this.styleSepButton.Style=System.Windows.Forms.ToolBarButtonStyle.Separator;
this.styleButton.DropDownMenu=this.styleContextMenu;this.styleButton.ImageIndex=21;this.styleButton.Style=System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
this.styleButton.ToolTipText="Style";this.styleContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[]{this.menuItem3,this.menuItem4,this.menuItem7});
this.menuItem3.Index=0;this.menuItem3.Text="Office 2003";this.menuItem3.Click+=new System.EventHandler(this.styleMenu_Click);this.menuItem4.Index=1;
this.menuItem4.Text="Office XP";this.menuItem4.Click+=new System.EventHandler(this.styleMenu_Click);this.menuItem7.Index=2;this.menuItem7.Text="Office 2000";
this.menuItem7.Click+=new System.EventHandler(this.styleMenu_Click);this.AutoScaleBaseSize=new System.Drawing.Size(5,13);this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
this.Name="ADXRibbonEditorForm";this.Load+=new System.EventHandler(this.ADXTreeViewEditorForm_Load);this.topPanel.ResumeLayout(false);this.ResumeLayout(false);
}protected override void WndProc(ref Message m){if((uint)(m.Msg)==WM_MYRESIZE){try{if(Context.Instance is ADXRibbonTab){topPanel.Height=topPanelHeight;
// On the resize message, a tab restores the saved panel height and moves the table so its top sits
// at the panel height plus originalTableShift. prev is how far the top moved, and adding it to the
// height keeps the bottom edge fixed. Example: Top 100, panel height 144 and originalTableShift 8
// give prev = 100 - 152 = -52, a new Top of 152 and a height 52 smaller.
int prev=this.overArchingTableLayoutPanel.Top-(topPanel.Height+originalTableShift);this.overArchingTableLayoutPanel.Top=topPanel.Height+originalTableShift;
// The result is set to 1 in finally, so it is set even if the layout code throws, and the message
// still reaches base.WndProc afterwards. RestoreSettings repeats the same tab-only layout and
// RestoreSize directly, without a message.
this.overArchingTableLayoutPanel.Height+=prev;}this.RestoreSize();}finally{m.Result=new System.IntPtr(1);}}base.WndProc(ref m);}protected override void RestoreSettings()
{if(Context.Instance is ADXRibbonTab){topPanel.Height=topPanelHeight;int prev=this.overArchingTableLayoutPanel.Top-(topPanel.Height+originalTableShift);
// This is the same bottom-anchored shift as in WndProc: the table top follows the panel and the
// height takes up the difference.
this.overArchingTableLayoutPanel.Top=topPanel.Height+originalTableShift;this.overArchingTableLayoutPanel.Height+=prev;}this.RestoreSize();}internal override void DoBarResize(int width,int height)
{if(Context.Instance is ADXRibbonTab){this.topPanelHeight=height + this.topToolBar.Buttons[0].Rectangle.Height+6;topPanel.Height=topPanelHeight;
// Running the shift again after the height change keeps the table directly under the resized
// panel, with its bottom edge unchanged.
int prev=this.overArchingTableLayoutPanel.Top-(topPanel.Height+originalTableShift);this.overArchingTableLayoutPanel.Top=topPanel.Height+originalTableShift;
// Looks for the tree node whose component Id matches controlID and returns the first match. It
// returns null when nothing matches or the collection is empty.
this.overArchingTableLayoutPanel.Height+=prev;}}protected TreeNode FindNode(string controlID,TreeNodeCollection collection)
{TreeNode lastFound=null;for(int i=0;i<collection.Count;i++){if(collection[i]!=null){string id=string.Empty;object aux1=((ListItem)collection[i].Tag).Value;
if(aux1 is IADXRibbonComponent){id=((IADXRibbonComponent)aux1).Id;}if(Utilities.CompareADXStrings(controlID,id)){lastFound=collection[i];break;}}}
// The search goes into child subtrees only when no node at this level matched. So a match at a
// shallower level wins over a deeper one in an earlier subtree. Example: siblings P (child X with
// id "b") and Q (id "b") return Q.
if(lastFound==null){for(int i=0;i<collection.Count;i++){if(collection[i]!=null&&collection[i].Nodes!=null&&collection[i].Nodes.Count>0){lastFound=FindNode(controlID,collection[i].Nodes);
if(lastFound!=null)break;}}}return lastFound;}internal override void DoControlSelect(string controlID)
{allowSelection=false;try{TreeNode node=FindNode(controlID,this.listBox.Nodes);if(node!=null){this.listBox.SelectedNode=node;if(node.Parent!=null)node.Parent.Expand();
// The preview is created only once; a call made while ribbonDesigner is already set does nothing.
this.UpdateEnabled();}}finally{allowSelection=true;}}internal override void CreateDesigner(){if(ribbonDesigner==null){
// GetTypeFromProgID with false returns null instead of throwing when the ProgID is not registered.
// In that case no preview is created and no layout changes are made.
try{Type ribbonType=Type.GetTypeFromProgID("AdxNETDesign.AdxRibbon",false);if(ribbonType!=null){ribbonDesigner=Activator.CreateInstance(ribbonType) as IADXRibbon;
// The preview draws into the top panel through the panel's window handle, passed as a 64-bit
// integer. Reading Handle creates that handle if it does not exist yet. The event sink is
// connected only after CreateRibbon.
ribbonDesigner.CreateRibbon(this.topPanel.Handle.ToInt64());designerEvents=new DesignerEvents_SinkHelper(this);designerEvents.ConnectTo(ribbonDesigner);
// For a tab the panel is set to 144 pixels before the table is shifted by the same bottom-anchored
// rule used in WndProc.
if(Context.Instance is ADXRibbonTab){topPanel.Height=144;int prev=this.overArchingTableLayoutPanel.Top-(topPanel.Height+originalTableShift);this.overArchingTableLayoutPanel.Top=topPanel.Height+originalTableShift;
// For other owners the panel keeps its height and the table is aligned under it. The toolbar is
// then docked to the top and the panel brought to the front of the z-order.
this.overArchingTableLayoutPanel.Height+=prev;}else{int prev=this.overArchingTableLayoutPanel.Top-(topPanel.Height+originalTableShift);this.overArchingTableLayoutPanel.Top=topPanel.Height+originalTableShift;
// The panel becomes visible only after the layout steps above have run without an exception.
this.overArchingTableLayoutPanel.Height+=prev;this.topToolBar.Dock=System.Windows.Forms.DockStyle.Top;this.topPanel.BringToFront();}this.topPanel.Visible=true;
}}catch(Exception ex){MessageBox.Show(ex.Message,ex.Source,MessageBoxButtons.OK,MessageBoxIcon.Error);this.topPanel.Visible=false;if(ribbonDesigner!=null){Marshal.ReleaseComObject(ribbonDesigner);
// On a failed creation the error is shown, the panel is hidden and a partly created COM object is
// released. The field is then null, so a later CreateDesigner call can try again. DestroyDesigner
// disposes the event sink before DestroyRibbon and the COM release, and does nothing when no
// preview exists.
ribbonDesigner=null;}}}}internal override string DesignerID(){return "RibbonControlsDesigner";}internal override void DestroyDesigner(){if(ribbonDesigner!=null)
{designerEvents.Dispose();ribbonDesigner.DestroyRibbon();Marshal.ReleaseComObject(ribbonDesigner);ribbonDesigner=null;}}private void ProcessSubNodes
(TreeNode parent,ADXRibbonControlCollection children){for(int i=0;i<children.Count;i++){ADXRibbonCustomControl control=children[i];TreeNode newNode=new TreeNode();
// A node shows the caption, or the site name when the caption is empty. Its image comes from
// SetImage and is reused for the selected state.
ListItem newItem=new ListItem(control);newNode.Tag=newItem;newNode.ImageIndex=this.SetImage(control);newNode.SelectedImageIndex=newNode.ImageIndex;if(control.AsRibbon.Caption!=string.Empty)
newNode.Text=control.AsRibbon.Caption;else newNode.Text=control.Site.Name;parent.Nodes.Add(newNode);originalItems.Add(control);if(ribbonDesigner!=null)
{ribbonDesigner.Tabs.AddControl(GetRibbonType(control),control.Collection.Owner.AsRibbon.Id,control.AsRibbon.Id,control.AsRibbon.Caption);this.SynchronizeProps(control);
}if(control.AsRibbon.Controls!=null&&control.AsRibbon.Controls.Count>0)ProcessSubNodes(newNode,control.AsRibbon.Controls);}}
/// <summary>
/// Maps the control's XML element name to the preview control type through an exact, case-sensitive
/// string switch. Both button and toggleButton give ctButton, and both menu and dynamicMenu give
/// ctMenu. A null or any other name gives ctNoValue.
/// </summary>
private ADXControlType GetRibbonType(ADXRibbonCustomControl control){string xmlType=control.AsRibbon.XmlType;switch(xmlType){case "tab":return ADXControlType.ctTab;
case "group":return ADXControlType.ctGroup;case "toggleButton":return ADXControlType.ctButton;case "button":return ADXControlType.ctButton;case "checkBox":return ADXControlType.ctCheckBox;
case "labelControl":return ADXControlType.ctLabel;case "separator":return ADXControlType.ctSeparator;case "editBox":return ADXControlType.ctEditBox;
case "item":return ADXControlType.ctItem;case "comboBox":return ADXControlType.ctComboBox;case "dropDown":return ADXControlType.ctDropDown;case "gallery":return ADXControlType.ctGallery;
case "dialogBoxLauncher":return ADXControlType.ctDialogBoxLauncher;case "menu":case "dynamicMenu":return ADXControlType.ctMenu;case "menuSeparator":return ADXControlType.ctMenuSeparator;
case "splitButton":return ADXControlType.ctSplitButton;case "buttonGroup":return ADXControlType.ctButtonGroup;case "box":return ADXControlType.ctBox;
// Sends one changed property to the preview. Nothing happens unless the edited instance is a tab
// and a preview exists. Every call is enclosed in BeginUpdate/EndUpdate on the control's Id, with
// EndUpdate in finally, and any exception is shown in a message box instead of propagating.
default:return ADXControlType.ctNoValue;}}private void UpdateProps(ADXRibbonCustomControl control,string propName,object oldValue,object newValue)
{try{if(this.Context.Instance is ADXRibbonTab&&ribbonDesigner!=null){try{ribbonDesigner.Tabs.BeginUpdate(control.AsRibbon.Id);if(Utilities.CompareADXStrings
(propName,"Id")){ribbonDesigner.Tabs.UpdateProp((string)oldValue,ADXControlPropertyType.cpId,control.AsRibbon.Id);}else if(Utilities.CompareADXStrings(propName,
"Caption")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpCaption,newValue);}else if(Utilities.CompareADXStrings(propName,
"Description")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpDesc,newValue);}else if(Utilities.CompareADXStrings(propName,
"Enabled")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpEnabled,newValue);}else if(Utilities.CompareADXStrings(propName,
"ToggleButton")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpToggleButton,newValue);if(control is ADXRibbonButton)
{ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpPressed,((ADXRibbonButton)control).Pressed);}}else if(Utilities.CompareADXStrings
(propName,"Pressed")){if(control is ADXRibbonButton)ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpToggleButton,((ADXRibbonButton)control).ToggleButton);
// For Pressed, a button's toggle flag is sent first and then the new pressed value. The
// ToggleButton branch sends the same pair in the opposite order, so the preview always gets both
// together. Earlier, an Id change is keyed by the old Id, with the new Id as the value.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpPressed,newValue);}else if(Utilities.CompareADXStrings(propName,"Image")
||Utilities.CompareADXStrings(propName,"ImageTransparentColor")){IPicture img=null;try{if(control.AsRibbon.Image>-1){ImageList images=null;if(control.AsRibbon.ImageList==null)
{IDesignerHost rootContainer=this.Context.GetService(typeof(IDesignerHost))as IDesignerHost;if(rootContainer!=null){PropertyDescriptorCollection properties=TypeDescriptor.GetProperties(rootContainer.RootComponent);
PropertyDescriptor pItems=properties.Find("Images",false);if(pItems!=null){images=(ImageList)pItems.GetValue(rootContainer.RootComponent);}}}else{images=control.AsRibbon.ImageList;
}if(images!=null&&images.Images.Count>0&&control.AsRibbon.Image<images.Images.Count){Bitmap bmp=null;try{bmp=images.Images[control.AsRibbon.Image].Clone()as Bitmap;
// Transparency is applied to the cloned bitmap only when the colour is not Color.Transparent. The
// clone is disposed in finally once it has been converted to an IPicture.
if(bmp!=null){if(!control.AsRibbon.ImageTransparentColor.Equals(Color.Transparent)){bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);}
// The IPicture is released in finally after UpdatePicture, even when the update throws. In the
// ImageList branch that follows, a null new list sends a null picture. A non-null list that is
// empty or too short for the index resets the control's Image to -1.
img=PictureConverter.ImageToIPicture(bmp);}}finally{if(bmp!=null){bmp.Dispose();}}}}ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id,ADXControlPropertyType.cpPicture,
img);}finally{if(img!=null)System.Runtime.InteropServices.Marshal.ReleaseComObject(img);}}else if(Utilities.CompareADXStrings(propName,"ImageList")){IPicture
 img=null;try{if(newValue!=null&&control.AsRibbon.Image>-1){ImageList images=control.AsRibbon.ImageList;if(images.Images.Count>0&&control.AsRibbon.Image<
images.Images.Count){Bitmap bmp=null;try{bmp=images.Images[control.AsRibbon.Image].Clone()as Bitmap;if(bmp!=null){if(!control.AsRibbon.ImageTransparentColor.
Equals(Color.Transparent)){bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);}img=PictureConverter.ImageToIPicture(bmp);}}finally{if(bmp!=null)
{bmp.Dispose();}}}else{control.AsRibbon.Image=-1;}}ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id,ADXControlPropertyType.cpPicture,img);}finally{if(img!=null)
System.Runtime.InteropServices.Marshal.ReleaseComObject(img);}}else if(Utilities.CompareADXStrings(propName,"ScreenTip")){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpScreenTip,newValue);}else if(Utilities.CompareADXStrings(propName,"SuperTip")){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpSupertip,newValue);}else if(Utilities.CompareADXStrings(propName,"KeyTip")){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpKeytip,newValue);}else if(Utilities.CompareADXStrings(propName,"Size")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,
ADXControlPropertyType.cpSize,newValue);}else if(Utilities.CompareADXStrings(propName,"Title")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpDialogBoxLauncherCaption,
newValue);}else if(Utilities.CompareADXStrings(propName,"ShowCaption")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpShowCaption,
newValue);}else if(Utilities.CompareADXStrings(propName,"ShowItemCaption")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpShowItemCaption,
newValue);}else if(Utilities.CompareADXStrings(propName,"SizeString")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSizeString,
newValue);}else if(Utilities.CompareADXStrings(propName,"MaxLength")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpMaxLength,
newValue);}else if(Utilities.CompareADXStrings(propName,"Text")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpText,newValue);
}else if(Utilities.CompareADXStrings(propName,"Rows")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpRows,newValue);}else if
(Utilities.CompareADXStrings(propName,"Columns")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpColumns,newValue);}else if
(Utilities.CompareADXStrings(propName,"SelectedItemId")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSelectedItemId,newValue);
}else if(Utilities.CompareADXStrings(propName,"SelectedItemIndex")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSelectedItemIndex,
newValue);}else if(Utilities.CompareADXStrings(propName,"ItemHeight")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpItemHeight,
(int)newValue==-1?0:newValue);}else if(Utilities.CompareADXStrings(propName,"ItemWidth")){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpItemWidth,
(int)newValue==-1?0:newValue);}else if(Utilities.CompareADXStrings(propName,"Items")){if(control.AsRibbon.Items!=null){ribbonDesigner.Tabs.DeleteControl
(control.AsRibbon.Id+"_Items");if(control.AsRibbon.Items.Count>0){IPicture img=null;ImageList images=null;ribbonDesigner.Tabs.AddControl(ADXControlType.ctItemList,
control.AsRibbon.Id,control.AsRibbon.Id+"_Items",string.Empty);for(int i=0;i<control.AsRibbon.Items.Count;i++){ADXRibbonCustomControl item=control.AsRibbon.Items[i];
// The Items branch first deletes the old item list, whose Id is the control Id plus "_Items". If
// items remain, it adds a new list under the control and adds each item in order with caption,
// screen tip, supertip and picture. Example: gallery g1 with two items gets list g1_Items holding
// both. Just before this, an ItemHeight or ItemWidth of -1 is sent as 0.
ribbonDesigner.Tabs.AddControl(ADXControlType.ctItem,control.AsRibbon.Id+"_Items",item.AsRibbon.Id,item.AsRibbon.Caption);ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id,
ADXControlPropertyType.cpScreenTip,item.AsRibbon.ScreenTip);ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id,ADXControlPropertyType.cpSupertip,item.AsRibbon.SuperTip);
// img and images are reset for each item, so a picture or list found for one item is not reused
// for the next. An item's own ImageList takes priority over the root component's Images property.
img=null;try{if(item.AsRibbon.Image>-1){images=null;if(item.AsRibbon.ImageList==null){IDesignerHost rootContainer=this.Context.GetService(typeof(IDesignerHost))
as IDesignerHost;if(rootContainer!=null){PropertyDescriptorCollection properties=TypeDescriptor.GetProperties(rootContainer.RootComponent);PropertyDescriptor
 pItems=properties.Find("Images",false);if(pItems!=null){images=(ImageList)pItems.GetValue(rootContainer.RootComponent);}}}else{images=item.AsRibbon.ImageList;
}if(images!=null&&images.Images.Count>0&&item.AsRibbon.Image<images.Images.Count){Bitmap bmp=null;try{bmp=images.Images[item.AsRibbon.Image].Clone()as Bitmap;
// This is the same clone, optional transparency and dispose sequence used for the control's own
// picture.
if(bmp!=null){if(!item.AsRibbon.ImageTransparentColor.Equals(Color.Transparent)){bmp.MakeTransparent(item.AsRibbon.ImageTransparentColor);}img=
PictureConverter.ImageToIPicture(bmp);}}finally{if(bmp!=null){bmp.Dispose();}}}}ribbonDesigner.Tabs.UpdatePicture(item.AsRibbon.Id,ADXControlPropertyType.cpPicture,
img);}finally{if(img!=null)System.Runtime.InteropServices.Marshal.ReleaseComObject(img);}}}}}else if(Utilities.CompareADXStrings(propName,"Visible")){
// Visible and BoxStyle are the last names handled. Any other property name sends only the
// BeginUpdate/EndUpdate pair.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpVisible,newValue);}else if(Utilities.CompareADXStrings(propName,"BoxStyle"))
{ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpRibbonBoxStyle,newValue);}}finally{ribbonDesigner.Tabs.EndUpdate(control.AsRibbon.Id);
}}}catch(Exception ex){MessageBox.Show(ex.Message,ex.Source,MessageBoxButtons.OK,MessageBoxIcon.Error);}}private void SynchronizeProps(ADXRibbonCustomControl
 control){IPicture img=null;ImageList images=null;try{if(this.Context.Instance is ADXRibbonTab&&ribbonDesigner!=null){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,
ADXControlPropertyType.cpDesc,control.AsRibbon.Description);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpEnabled,control.AsRibbon.Enabled);
// SynchronizeProps sends a control's full property set right after it is added, in a fixed order:
// description, enabled, toggle, pressed, picture, tips, size, title, ShowCaption, type-specific
// values, text, selection, items, visibility and box style. It does nothing unless the edited
// instance is a tab with a preview. An exception at any step shows a message box and skips the
// remaining steps. The toggle flag is read only from a button or a split button.
if(control is ADXRibbonButton){ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpToggleButton,((ADXRibbonButton)control).ToggleButton);
}else if(control is ADXRibbonSplitButton)ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpToggleButton,((ADXRibbonSplitButton)control).ToggleButton);
// Pressed is read through AsRibbon for every control type, unlike the toggle flag. The picture
// step resolves images as UpdateProps does: the control's ImageList first, otherwise the root
// component's Images. img stays null when nothing is found.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpPressed,control.AsRibbon.Pressed);try{if(control.AsRibbon.Image>-1){if(control.AsRibbon.ImageList==null)
{IDesignerHost rootContainer=this.Context.GetService(typeof(IDesignerHost))as IDesignerHost;if(rootContainer!=null){PropertyDescriptorCollection properties=TypeDescriptor.GetProperties(rootContainer.RootComponent);
PropertyDescriptor pItems=properties.Find("Images",false);if(pItems!=null){images=(ImageList)pItems.GetValue(rootContainer.RootComponent);}}}else{images=control.AsRibbon.ImageList;
}if(images!=null&&images.Images.Count>0&&control.AsRibbon.Image<images.Images.Count){Bitmap bmp=null;try{bmp=images.Images[control.AsRibbon.Image].Clone()as Bitmap;
// Clone, optional transparency, conversion and disposal match UpdateProps, and the resulting
// IPicture is released in finally after UpdatePicture.
if(bmp!=null){if(!control.AsRibbon.ImageTransparentColor.Equals(Color.Transparent)){bmp.MakeTransparent(control.AsRibbon.ImageTransparentColor);}img=PictureConverter.ImageToIPicture(bmp);
}}finally{if(bmp!=null){bmp.Dispose();}}}}ribbonDesigner.Tabs.UpdatePicture(control.AsRibbon.Id,ADXControlPropertyType.cpPicture,img);}finally{if(img!=null)
System.Runtime.InteropServices.Marshal.ReleaseComObject(img);}ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpScreenTip,control.AsRibbon.ScreenTip);
// Screen tip, supertip, key tip, size, dialog launcher title and ShowCaption are sent for every
// control, whatever its type.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSupertip,control.AsRibbon.SuperTip);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,
ADXControlPropertyType.cpKeytip,control.AsRibbon.KeyTip);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSize,control.AsRibbon.Size);
// Combo boxes send SizeString and MaxLength, and drop-downs send SizeString and ShowItemCaption.
// The checks are else-if, so a control matched as a combo box gets no drop-down values.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpDialogBoxLauncherCaption,control.AsRibbon.Title);ribbonDesigner.Tabs.UpdateProp(
control.AsRibbon.Id,ADXControlPropertyType.cpShowCaption,control.AsRibbon.ShowCaption);if(control is ADXRibbonCustomComboBox){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpSizeString,((ADXRibbonCustomComboBox)control).SizeString);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,
ADXControlPropertyType.cpMaxLength,((ADXRibbonCustomComboBox)control).MaxLength);}else if(control is ADXRibbonDropDown){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpSizeString,((ADXRibbonDropDown)control).SizeString);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpShowItemCaption,((ADXRibbonDropDown)control).ShowItemCaption);
}ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpText,control.AsRibbon.Text);if(control is ADXRibbonGallery){ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpRows,((ADXRibbonGallery)control).Rows);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpColumns,
((ADXRibbonGallery)control).Columns);ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpShowItemCaption,((ADXRibbonGallery)control).ShowItemCaption);
// Galleries also send rows, columns and ShowItemCaption. An ItemHeight of -1 is sent as 0, while a
// value such as 48 is sent unchanged.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpItemHeight,((ADXRibbonGallery)control).ItemHeight==-1?0:((ADXRibbonGallery)control).ItemHeight);
// ItemWidth follows the same rule of sending -1 as 0.
ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpItemWidth,((ADXRibbonGallery)control).ItemWidth==-1?0:((ADXRibbonGallery)control).ItemWidth);
}ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,ADXControlPropertyType.cpSelectedItemId,control.AsRibbon.SelectedItemId);ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpSelectedItemIndex,control.AsRibbon.SelectedItemIndex);if(control.AsRibbon.Items!=null){ribbonDesigner.Tabs.DeleteControl
(control.AsRibbon.Id+"_Items");if(control.AsRibbon.Items.Count>0){ribbonDesigner.Tabs.AddControl(ADXControlType.ctItemList,control.AsRibbon.Id,control.AsRibbon.Id+"_Items",
string.Empty);for(int i=0;i<control.AsRibbon.Items.Count;i++){ADXRibbonCustomControl item=control.AsRibbon.Items[i];ribbonDesigner.Tabs.AddControl(ADXControlType.ctItem,
control.AsRibbon.Id+"_Items",item.AsRibbon.Id,item.AsRibbon.Caption);img=null;try{if(item.AsRibbon.Image>-1){images=null;if(item.AsRibbon.ImageList==null)
{IDesignerHost rootContainer=this.Context.GetService(typeof(IDesignerHost))as IDesignerHost;if(rootContainer!=null){PropertyDescriptorCollection properties=TypeDescriptor.GetProperties(rootContainer.RootComponent);
// The old "_Items" list is always deleted before items are added again, so repeated
// synchronisation does not duplicate them. Each item's picture is resolved with the same two-step
// lookup.
PropertyDescriptor pItems=properties.Find("Images",false);if(pItems!=null){images=(ImageList)pItems.GetValue(rootContainer.RootComponent);}}}else{images=item.AsRibbon.ImageList;
}if(images!=null&&images.Images.Count>0&&item.AsRibbon.Image<images.Images.Count){Bitmap bmp=null;try{bmp=images.Images[item.AsRibbon.Image].Clone()
as Bitmap;if(bmp!=null){if(!item.AsRibbon.ImageTransparentColor.Equals(Color.Transparent)){bmp.MakeTransparent(item.AsRibbon.ImageTransparentColor);}
// Each item's picture is released in finally before its tips are sent. After the loop, Visible is
// sent for every control and BoxStyle for boxes only.
img=PictureConverter.ImageToIPicture(bmp);}}finally{if(bmp!=null){bmp.Dispose();}}}}ribbonDesigner.Tabs.UpdatePicture(item.AsRibbon.Id,ADXControlPropertyType.cpPicture,
img);}finally{if(img!=null)System.Runtime.InteropServices.Marshal.ReleaseComObject(img);}ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id,ADXControlPropertyType.cpScreenTip,
item.AsRibbon.ScreenTip);ribbonDesigner.Tabs.UpdateProp(item.AsRibbon.Id,ADXControlPropertyType.cpSupertip,item.AsRibbon.SuperTip);}}}ribbonDesigner.Tabs.UpdateProp
(control.AsRibbon.Id,ADXControlPropertyType.cpVisible,control.AsRibbon.Visible);if(control is ADXRibbonBox)ribbonDesigner.Tabs.UpdateProp(control.AsRibbon.Id,
ADXControlPropertyType.cpRibbonBoxStyle,((ADXRibbonBox)control).BoxStyle);}}catch(Exception ex){MessageBox.Show(ex.Message,ex.Source,MessageBoxButtons.OK,MessageBoxIcon.Error);
}}protected override void OnEditValueChanged(){collectionUpdated=false;if(originalItems==null)originalItems=new ArrayList();originalItems.Clear();this.listBox.Nodes.Clear();
// OnEditValueChanged rebuilds everything whenever the edited value changes. originalItems and the
// tree are cleared first, so a repeated call leaves no stale nodes. With a null EditValue the tree
// stays empty. For a tab with a preview, every preview addition is batched inside one
// BeginUpdate/EndUpdate pair on the empty Id, closed in finally together with listBox.EndUpdate.
if(this.EditValue!=null){TreeNode objectNode=null;TreeNode node=null;ListItem item;ADXRibbonCustomControl aux=null;try{this.listBox.BeginUpdate();if(Context.Instance
 is ADXRibbonTab){this.Text="ADXRibbonTab Controls Collection";if(ribbonDesigner!=null){ribbonDesigner.Tabs.BeginUpdate(string.Empty);}}else if(Context.Instance
 is ADXRibbonOfficeMenu){this.Text="ADXRibbonOfficeMenu Controls Collection";}if(Context.Instance is ADXRibbonQuickAccessToolbar){this.Text="ADXRibbonQuickAccessToolbar Controls Collection";
}else if(Context.Instance is ADXRibbonContextMenu){this.Text="ADXRibbonContextMenu Controls Collection";}this.propertyBrowser.Site=new PropertyGridSite(this.Context,this.propertyBrowser);
// The root node holds the edited instance itself and is not added to originalItems, so only its
// descendants can set dirty through ComponentChanged. Context.Instance must be an
// ADXRibbonCustomControl with a site.
node=new TreeNode();aux=Context.Instance as ADXRibbonCustomControl;item=new ListItem(aux);node.Tag=item;node.ImageIndex=this.SetImage(aux);node.SelectedImageIndex=node.ImageIndex;
// For a tab, the root goes to the preview with an empty parent Id, before any child is added under
// its Id.
if(aux.AsRibbon.Caption!=string.Empty)node.Text=aux.AsRibbon.Caption;else node.Text=aux.Site.Name;listBox.Nodes.Add(node);if(ribbonDesigner!=null&&Context.Instance is ADXRibbonTab)
{ribbonDesigner.Tabs.AddControl(GetRibbonType(aux),string.Empty,aux.AsRibbon.Id,aux.AsRibbon.Caption);this.SynchronizeProps(aux);}foreach(object obj in this.Items)
{aux=obj as ADXRibbonCustomControl;objectNode=new TreeNode();item=new ListItem(aux);objectNode.Tag=item;objectNode.ImageIndex=this.SetImage(aux);objectNode.SelectedImageIndex=objectNode.ImageIndex;
// Top-level entries of Items hang directly under the root node and are recorded in originalItems.
// Each one reaches the preview under its owning collection's owner Id, before its nested controls.
if(aux.AsRibbon.Caption!=string.Empty)objectNode.Text=aux.AsRibbon.Caption;else objectNode.Text=aux.Site.Name;node.Nodes.Add(objectNode);originalItems.Add(aux);if(ribbonDesigner!=null&&Context.Instance
 is ADXRibbonTab){ribbonDesigner.Tabs.AddControl(GetRibbonType(aux),aux.Collection.Owner.AsRibbon.Id,aux.AsRibbon.Id,aux.AsRibbon.Caption);this.SynchronizeProps(aux);
}if(aux.AsRibbon.Controls!=null&&aux.AsRibbon.Controls.Count>0){ProcessSubNodes(objectNode,aux.AsRibbon.Controls);}}}finally{this.listBox.EndUpdate();
// After the build, the root is selected and the whole tree expanded, so UpdateEnabled starts from
// the root selection. AdjustListBoxItemHeight runs even when EditValue is null.
if(Context.Instance is ADXRibbonTab&&ribbonDesigner!=null){ribbonDesigner.Tabs.EndUpdate(string.Empty);}}this.listBox.SelectedNode=node;this.listBox.ExpandAll();
// SetImage returns a node's image index. Slots 0 to 14 match the toolbar button images for the
// same types. The checks run in order and the first matching type wins. The four root types get
// 18, 19, 20 and 22, and anything else gets -1.
this.UpdateEnabled();}this.AdjustListBoxItemHeight();}private int SetImage(object control){if(control is ADXRibbonGroup)return 0;if(control is ADXRibbonBox)return 1;
if(control is ADXRibbonButtonGroup)return 2;if(control is ADXRibbonButton)return 3;if(control is ADXRibbonSplitButton)return 4;if(control is ADXRibbonLabel)return 5;
if(control is ADXRibbonCheckBox)return 6;if(control is ADXRibbonEditBox)return 7;if(control is ADXRibbonComboBox)return 8;if(control is ADXRibbonDropDown)return 9;
if(control is ADXRibbonGallery)return 10;if(control is ADXRibbonMenu)return 11;if(control is ADXRibbonSeparator)return 12;if(control is ADXRibbonMenuSeparator)return 13;
if(control is ADXRibbonDialogBoxLauncher)return 14;if(control is ADXRibbonTab)return 18;if(control is ADXRibbonOfficeMenu)return 19;if(control is ADXRibbonQuickAccessToolbar)
return 20;if(control is ADXRibbonContextMenu)return 22;return -1;}protected override bool IsRemoveItemAllowed(){return this.deleteButton.Enabled;}protected
 override void UpdateEnabled(){bool valid=this.listBox.SelectedNode!=null && this.CollectionEditable;this.propertyBrowser.Enabled=valid;for(int i=0;i<this.topToolBar.Buttons.Count;
i++){this.topToolBar.Buttons[i].Enabled=false;}this.styleButton.Enabled=true;for(int i=0;i<this.contextMenu.MenuItems.Count;i++){this.contextMenu.MenuItems[i].Enabled=false;
}this.upButton.Enabled=false;this.downButton.Enabled=false;if(valid){if(this.listBox.SelectedNode.PrevNode!=null){this.upButton.Enabled=true;this.contextMenu.MenuItems[20].Enabled=true;
}if(this.listBox.SelectedNode.NextNode!=null){ this.downButton.Enabled=true;this.contextMenu.MenuItems[21].Enabled=true;}ADXRibbonCustomControl parentControl=null;
// UpdateEnabled first disables every toolbar button and context entry except the style button,
// then re-enables commands for the selected type. Nothing more is enabled without a selection or
// when the collection is not editable. Move Up (20) and Move Down (21) depend on a previous or
// next sibling. parentControl is the value of the selected node's parent, or null at the root.
if(this.listBox.SelectedNode.Parent!=null){parentControl=((ListItem)(this.listBox.SelectedNode.Parent.Tag)).Value as ADXRibbonCustomControl;}ADXRibbonCustomControl component;
// Each branch enables the add commands for the types a container may hold, but only while
// ControlsRestricted is 0 (no limit) or the node has fewer children than that limit. Example: a
// group limited to 3 with three children gets no add commands but keeps Delete (18). A tab may add
// only groups and is never offered Delete.
component=component=((ListItem)(this.listBox.SelectedNode.Tag)).Value as ADXRibbonCustomControl;if(component is ADXRibbonTab){if(component.AsRibbon.ControlsRestricted==
0||(this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted)){topToolBar.Buttons[0].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[0].Enabled=this.CollectionEditable;
}}else if(component is ADXRibbonOfficeMenu||component is ADXRibbonContextMenu){if(component.AsRibbon.ControlsRestricted==0||(this.listBox.SelectedNode.Nodes.Count<
component.AsRibbon.ControlsRestricted)){topToolBar.Buttons[4].Enabled=this.CollectionEditable;topToolBar.Buttons[5].Enabled=this.CollectionEditable;topToolBar.Buttons[7].Enabled=
this.CollectionEditable;topToolBar.Buttons[11].Enabled=this.CollectionEditable;topToolBar.Buttons[12].Enabled=this.CollectionEditable;topToolBar.Buttons[15].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[5].Enabled=this.CollectionEditable;
// ADXRibbonOfficeMenu and ADXRibbonContextMenu may add buttons, split buttons, check boxes,
// galleries, menus and menu separators (4, 5, 7, 11, 12, 15), and get no Delete. An
// ADXRibbonQuickAccessToolbar may add only buttons and separators (4 and 14).
this.contextMenu.MenuItems[7].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[11].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[12].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[15].Enabled=this.CollectionEditable;}}else if(component is ADXRibbonQuickAccessToolbar){if(component.AsRibbon.ControlsRestricted==
0||(this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted)){topToolBar.Buttons[4].Enabled=this.CollectionEditable;topToolBar.Buttons[14].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[14].Enabled=this.CollectionEditable;}}
else if(component is ADXRibbonGroup){if(component.AsRibbon.ControlsRestricted==0 || (this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted))
{topToolBar.Buttons[1].Enabled=this.CollectionEditable;topToolBar.Buttons[2].Enabled=this.CollectionEditable;topToolBar.Buttons[4].Enabled=this.CollectionEditable;
// A group may add boxes, button groups, every simple control type and separators (1, 2, 4 to 12,
// 14), but not menu separators.
topToolBar.Buttons[5].Enabled=this.CollectionEditable;topToolBar.Buttons[6].Enabled=this.CollectionEditable;topToolBar.Buttons[7].Enabled=this.CollectionEditable;
topToolBar.Buttons[8].Enabled=this.CollectionEditable;topToolBar.Buttons[9].Enabled=this.CollectionEditable;topToolBar.Buttons[10].Enabled=this.CollectionEditable;
topToolBar.Buttons[11].Enabled=this.CollectionEditable;topToolBar.Buttons[12].Enabled=this.CollectionEditable;topToolBar.Buttons[14].Enabled=this.CollectionEditable;
this.contextMenu.MenuItems[1].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[2].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[5].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[6].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[7].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[8].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[9].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[10].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[11].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[12].Enabled=this.CollectionEditable;
// A dialog box launcher (16) is offered only while none of the group's child nodes holds one. A
// group keeps Delete (18) even when it is full.
this.contextMenu.MenuItems[14].Enabled=this.CollectionEditable;bool hasLauncher=false;foreach(TreeNode temp in listBox.SelectedNode.Nodes)
{if(((ListItem)temp.Tag).Value is ADXRibbonDialogBoxLauncher){hasLauncher=true;break;}}if(!hasLauncher){topToolBar.Buttons[16].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[16].Enabled=
this.CollectionEditable;}}topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=this.CollectionEditable;}else
 if(component is ADXRibbonMenu){if(component.AsRibbon.ControlsRestricted==0 || (this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted))
{topToolBar.Buttons[4].Enabled=this.CollectionEditable;topToolBar.Buttons[5].Enabled=this.CollectionEditable;topToolBar.Buttons[7].Enabled=this.CollectionEditable;
// A menu may add the same types as ADXRibbonOfficeMenu. A menu directly under a split button gets
// no Delete, which protects the child menu that CreateAndAddInstance creates for each new split
// button.
topToolBar.Buttons[11].Enabled=this.CollectionEditable;topToolBar.Buttons[12].Enabled=this.CollectionEditable;topToolBar.Buttons[15].Enabled=this.CollectionEditable;
this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[5].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[7].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[11].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[12].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[15].Enabled=
this.CollectionEditable;}if(parentControl==null || !(parentControl is ADXRibbonSplitButton)){topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=
this.CollectionEditable;}}else if(component is ADXRibbonButtonGroup){if(component.AsRibbon.ControlsRestricted==0 || (this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted))
{topToolBar.Buttons[4].Enabled=this.CollectionEditable;topToolBar.Buttons[5].Enabled=this.CollectionEditable;topToolBar.Buttons[11].Enabled=this.CollectionEditable;topToolBar.Buttons[12].Enabled=this.CollectionEditable;
// A button group may add buttons, split buttons, galleries, menus and separators (4, 5, 11, 12,
// 14) and can be deleted.
topToolBar.Buttons[14].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[5].Enabled=this.CollectionEditable;
this.contextMenu.MenuItems[11].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[12].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[14].Enabled=this.CollectionEditable;}
// A box allows the same additions as a group except separators and launchers, and can be deleted.
topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=this.CollectionEditable;}else if(component is ADXRibbonBox)
{if(component.AsRibbon.ControlsRestricted==0 || (this.listBox.SelectedNode.Nodes.Count<component.AsRibbon.ControlsRestricted)){topToolBar.Buttons[1].Enabled=this.CollectionEditable;
topToolBar.Buttons[2].Enabled=this.CollectionEditable;topToolBar.Buttons[4].Enabled=this.CollectionEditable;topToolBar.Buttons[5].Enabled=this.CollectionEditable;
topToolBar.Buttons[6].Enabled=this.CollectionEditable;topToolBar.Buttons[7].Enabled=this.CollectionEditable;topToolBar.Buttons[8].Enabled=this.CollectionEditable;
topToolBar.Buttons[9].Enabled=this.CollectionEditable;topToolBar.Buttons[10].Enabled=this.CollectionEditable;topToolBar.Buttons[11].Enabled=this.CollectionEditable;
topToolBar.Buttons[12].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[1].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[2].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[5].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[6].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[7].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[8].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[9].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[10].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[11].Enabled=this.CollectionEditable;
// Galleries and drop-downs may add only buttons (4) and can be deleted.
this.contextMenu.MenuItems[12].Enabled=this.CollectionEditable;}topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=
this.CollectionEditable;}else if(component is ADXRibbonGallery||component is ADXRibbonDropDown){if(component.AsRibbon.ControlsRestricted==0||(this.listBox.SelectedNode.Nodes.Count<
component.AsRibbon.ControlsRestricted)){topToolBar.Buttons[4].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[4].Enabled=this.CollectionEditable;}
// Split buttons get only Delete, so their child menu can neither be replaced nor get siblings
// through these commands. Every remaining type also gets only Delete.
topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=this.CollectionEditable;}else if(component is ADXRibbonSplitButton)
{topToolBar.Buttons[18].Enabled=
this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=this.CollectionEditable;}else{topToolBar.Buttons[18].Enabled=this.CollectionEditable;this.contextMenu.MenuItems[18].Enabled=
this.CollectionEditable;}if(this.allowSelection && ribbonDesigner!=null && component != null)ribbonDesigner.Tabs.SelectControl(((IADXRibbonComponent)component).Id);}
// The preview selection follows the tree only while allowSelection is true, and the base class
// then applies its own enabling. On load, the tree gets the shared image list and the context
// menu.
base.UpdateEnabled();}private void ADXTreeViewEditorForm_Load(object sender, System.EventArgs e){this.listBox.ImageList=this.imageList1;this.listBox.ContextMenu=this.contextMenu;
// Each add button's Tag is the control type it creates, while delete, up, down and style carry
// string tags. menuItem_Click and topToolBar_ButtonClick branch on these tags.
this.groupButton.Tag=typeof(ADXRibbonGroup);this.boxButton.Tag=typeof(ADXRibbonBox);this.buttonGroupButton.Tag=typeof(ADXRibbonButtonGroup);this.buttonButton.Tag=
typeof(ADXRibbonButton);this.splitButton.Tag=typeof(ADXRibbonSplitButton);this.labelButton.Tag=typeof(ADXRibbonLabel);this.checkboxButton.Tag=typeof
(ADXRibbonCheckBox);this.editboxButton.Tag=typeof(ADXRibbonEditBox);this.comboboxButton.Tag=typeof(ADXRibbonComboBox);this.dropdownButton.Tag=typeof
(ADXRibbonDropDown);this.galleryButton.Tag=typeof(ADXRibbonGallery);this.menuButton.Tag=typeof(ADXRibbonMenu);this.sepButton.Tag=typeof(ADXRibbonSeparator);
this.menusepButton.Tag=typeof(ADXRibbonMenuSeparator);this.launcherButton.Tag=typeof(ADXRibbonDialogBoxLauncher);this.deleteButton.Tag="remove";this.moveupButton.Tag="up";
// The style button and its separator are hidden on load, while the style entries themselves stay
// wired to styleMenu_Click.
this.movedownButton.Tag="down";this.styleButton.Tag="style";this.styleButton.Visible=false;this.styleSepButton.Visible=false;}private void menuItem_Click(object sender, System.EventArgs e)
{MenuItem item = (MenuItem)sender;ToolBarButton button=this.topToolBar.Buttons[item.Index];
// A context entry maps to the toolbar button with the same Index. A Type tag creates a control,
// and the remove, up and down strings call the matching handler, with the form's upButton or
// downButton as sender for moves. Separators and other tags do nothing.
if (button.Tag is string){if (Utilities.CompareADXStrings((string)button.Tag,"remove")){this.RemoveButtonClick(button,EventArgs.Empty);}
else if (Utilities.CompareADXStrings((string)button.Tag,"up")){this.UpButtonClick(this.upButton,EventArgs.Empty);}else if (Utilities.CompareADXStrings((string)button.Tag,"down"))
{this.DownButtonClick(this.downButton,EventArgs.Empty);}}else if (button.Tag is Type){this.CreateAndAddInstance((Type)button.Tag);}}

		/// <summary>
		/// Owner-draws context entries with MenuHelper. The background is drawn first in either
		/// state, then either a separator line or the entry with the icon of the toolbar button at
		/// the same index.
		/// </summary>
		private void menuItem_DrawItem(object sender, DrawItemEventArgs e){MenuItem item=(MenuItem)sender;
			MenuHelper helper = new MenuHelper(item,e.Graphics,this.imageList1);
			bool selected=(e.State & DrawItemState.Selected)>0;helper.DrawBackground(e.Bounds,selected);
			// A separator returns right after its line, so it never gets an icon.
			if (helper.IsSeperator()){helper.DrawSeperator(e.Bounds);return;}int b=-1;
			// An entry whose index lies beyond the toolbar's buttons is drawn with icon index -1.
			if (item.Index<this.topToolBar.Buttons.Count){ToolBarButton button=this.topToolBar.Buttons[item.Index];b=button.ImageIndex;}
			helper.DrawMenu(e.Bounds,selected,b);}

		/// <summary>
		/// The entry size comes from a MenuHelper built with the same entry, graphics and image
		/// list as when drawing.
		/// </summary>
		private void menuItem_MeasureItem(object sender, MeasureItemEventArgs e){MenuItem item=(MenuItem)sender;
			MenuHelper helper = new MenuHelper(item,e.Graphics,this.imageList1);
			e.ItemHeight=helper.CalcHeight();e.ItemWidth=helper.CalcWidth();}

		/// <summary>
		/// Deletes the selected control after a yes/no question; answering No leaves everything
		/// unchanged. It remembers the parent, the previous sibling and the next visible node, then
		/// selects the previous sibling, else the parent, else that next node. Example: deleting B
		/// from A, B, C selects A, and deleting A selects the parent.
		/// </summary>
		protected override void RemoveButtonClick(object sender, System.EventArgs e){TreeNode tn=null;TreeNode tn2=null;TreeNode tn3=null;
			if (this.listBox.SelectedNode!=null){ADXRibbonCustomControl parent=null;
				ListItem item=(ListItem)this.listBox.SelectedNode.Tag;
				if (MessageBox.Show("Would you like to delete the '" + 
					this.GetDisplayShortText(item) + "' control?","ObroVik .NET",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No){return;}
				// dirty is set as soon as the user confirms.
				this.dirty=true;tn=this.listBox.SelectedNode.Parent;if (tn!=null){parent=((ListItem)tn.Tag).Value as ADXRibbonCustomControl;}
				tn2=this.listBox.SelectedNode.PrevNode;tn3=this.listBox.SelectedNode.NextVisibleNode;
				try{this.listBox.BeginUpdate();
					// A control listed in createdItems is destroyed and removed from that list
					// without the CanRemoveInstance check or an Items rebuild. Only controls added
					// directly under the edited instance are listed there.
					if (createdItems!=null && createdItems.Contains(item.Value)){this.DestroyInstance(item.Value);createdItems.Remove(item.Value);
						this.listBox.SelectedNode.Remove();this.listBox.SelectedNode=null;
					}else{try{if (!this.CanRemoveInstance(item.Value)){throw new Exception("The collection editor can't remove the '"+this.GetDisplayText(item)+"' item.");}
							// Any other control must pass CanRemoveInstance. A refusal throws
							// before anything is destroyed and is shown through DisplayError.
							this.DestroyInstance(item.Value);
							// When the parent is not the tree root, its Controls property is
							// reassigned through its property descriptor with a copy of the
							// collection. The old collection object is then cleared and disposed.
							// The same copy-and-replace step recurs in the move, drag and create
							// handlers.
							if (parent!=null && !parent.AsRibbon.Root.Equals(parent)){ 
								ADXRibbonControlCollection ctrls = parent.AsRibbon.Controls;
								TypeDescriptor.GetProperties(parent)["Controls"].SetValue(parent,ctrls.Copy());
								ctrls.Clear();ctrls.Dispose();}
							this.listBox.SelectedNode.Remove();this.listBox.SelectedNode=null;
							// Items is rebuilt from the values of the root node's direct children,
							// so it lists the top-level controls in tree order.
							object[] newItems=new object[this.listBox.Nodes[0].Nodes.Count];
							for(int i=0;i<newItems.Length;i++){newItems[i]=((ListItem)this.listBox.Nodes[0].Nodes[i].Tag).Value;}
							this.Items=newItems;
						}catch(Exception eRm){this.DisplayError(eRm);}
					}
					// The preview deletion runs after either branch and is batched with
					// BeginUpdate/EndUpdate on the empty Id.
					if (ribbonDesigner!=null && this.Context.Instance is ADXRibbonTab){
						ribbonDesigner.Tabs.BeginUpdate(string.Empty);
						ADXRibbonCustomControl aux=item.Value as ADXRibbonCustomControl;
						ribbonDesigner.Tabs.DeleteControl(aux.AsRibbon.Id);
						ribbonDesigner.Tabs.EndUpdate(string.Empty);
					}
				}finally{this.listBox.EndUpdate();}}
			// Reselection happens after listBox.EndUpdate, and base.RemoveButtonClick runs last in
			// every case.
			if (tn2!=null){
				this.listBox.SelectedNode=tn2;}
			else if (tn!=null){
				this.listBox.SelectedNode=tn;}
			else if (tn3!=null){
				this.listBox.SelectedNode=tn3;}
			base.RemoveButtonClick(sender,e);}

		/// <summary>
		/// Moves the selected control up one place. Its node is removed and a clone is inserted
		/// before the previous sibling, and the control is moved to that sibling's former
		/// collection index. Example: A, B, C with C selected gives i = 1, so C is reinserted at 1,
		/// giving A, C, B. The selection must have a parent node; a first child does not move.
		/// </summary>
		protected override void UpButtonClick(object sender, System.EventArgs e){
			TreeNode tn1=this.listBox.SelectedNode.Parent;ListItem li1=(ListItem)tn1.Tag;
			ADXRibbonControlCollection tc1=((ADXRibbonCustomControl)(li1.Value)).AsRibbon.Controls;
			if (tc1!=null && this.listBox.SelectedNode.PrevNode!=null){
				TreeNode tn2=this.listBox.SelectedNode.PrevNode;
				ListItem li2=(ListItem)tn2.Tag;int i=tc1.IndexOf((ADXRibbonCustomControl)li2.Value);
				if(i>-1){ADXRibbonCustomControl control=null;
					this.dirty=true;bool expanded=this.listBox.SelectedNode.IsExpanded;
					// The expansion state is read before the original node is removed and is
					// restored on the clone. ExpandAll also expands all of the clone's
					// descendants.
					TreeNode copiedNode=(TreeNode)this.listBox.SelectedNode.Clone();
					ListItem li3=(ListItem)copiedNode.Tag;control = li3.Value as ADXRibbonCustomControl;
					this.listBox.SelectedNode.Remove();this.listBox.SelectedNode=null;
					// Removing the control first leaves the previous sibling at index i, so
					// inserting at i puts the control in front of it. Example: [A, B, C] becomes
					// [A, B] and then [A, C, B].
					tc1.Remove(control);tn1.Nodes.Insert(tn2.Index,copiedNode);
					((IList)tc1).Insert(i,control);
					// The preview gets the new index i within the owner's Id, enclosed in
					// Begin/EndUpdate on that owner.
					if (ribbonDesigner != null && this.Context.Instance is ADXRibbonTab){
						ribbonDesigner.Tabs.BeginUpdate(control.Collection.Owner.AsRibbon.Id);
						ribbonDesigner.Tabs.SetParent(control.Collection.Owner.AsRibbon.Id,control.AsRibbon.Id,i);
						ribbonDesigner.Tabs.EndUpdate(control.Collection.Owner.AsRibbon.Id);
					}
					// The copy-and-replace of Controls is skipped when the parent is the tree
					// root, judged by comparing the previous sibling's Root with the parent.
					if (!((ADXRibbonCustomControl)li2.Value).AsRibbon.Root.Equals(li1.Value)){						
						TypeDescriptor.GetProperties(li1.Value)["Controls"].SetValue(li1.Value,tc1.Copy());
						tc1.Clear();tc1.Dispose();
					}
					// The clone becomes the selection, and base.UpButtonClick runs last even when
					// nothing moved.
					this.listBox.SelectedNode=copiedNode;if (expanded){this.listBox.SelectedNode.ExpandAll();}		
				}}
			base.UpButtonClick(sender,e);}

		/// <summary>
		/// Moves the selected control down by taking its next sibling and reinserting it in front
		/// of the selected one, which stays in the tree. Example: A, B, C with A selected gives i =
		/// 0, so B is removed and reinserted at 0, giving B, A, C.
		/// </summary>
		protected override void DownButtonClick(object sender, System.EventArgs e){
			TreeNode tn1=this.listBox.SelectedNode.Parent;ListItem li1=(ListItem)tn1.Tag;
			ADXRibbonControlCollection tc1=((ADXRibbonCustomControl)(li1.Value)).AsRibbon.Controls;				
			if (tc1!=null && this.listBox.SelectedNode.NextNode!=null){
				TreeNode tn2=this.listBox.SelectedNode;
				ListItem li2=(ListItem)tn2.Tag;int i=tc1.IndexOf((ADXRibbonCustomControl)li2.Value);
				if(i>-1){
					ADXRibbonCustomControl control=null;
					// The expansion state comes from the next sibling, because that is the node
					// cloned and reinserted.
					this.dirty=true;bool expanded=this.listBox.SelectedNode.NextNode.IsExpanded;
					TreeNode copiedNode=(TreeNode)this.listBox.SelectedNode.NextNode.Clone();
					ListItem li3=(ListItem)copiedNode.Tag;control = li3.Value as ADXRibbonCustomControl;
					this.listBox.SelectedNode.NextNode.Remove();this.listBox.SelectedNode=null;
					tc1.Remove(control);tn1.Nodes.Insert(tn2.Index,copiedNode);
					((IList)tc1).Insert(i,control);
					if (ribbonDesigner!=null && this.Context.Instance is ADXRibbonTab){
						ribbonDesigner.Tabs.BeginUpdate(control.Collection.Owner.AsRibbon.Id);
						// SetParent is sent for the moved sibling with index i, which is now that
						// sibling's position.
						ribbonDesigner.Tabs.SetParent(control.Collection.Owner.AsRibbon.Id,control.AsRibbon.Id,i);
						ribbonDesigner.Tabs.EndUpdate(control.Collection.Owner.AsRibbon.Id);
					 }
					if (!((ADXRibbonCustomControl)li2.Value).AsRibbon.Root.Equals(li1.Value)){							
						TypeDescriptor.GetProperties(li1.Value)["Controls"].SetValue(li1.Value,tc1.Copy());
						tc1.Clear();tc1.Dispose();
					}
					// The original node is selected again, and only the clone is expanded.
					this.listBox.SelectedNode=tn2;if (expanded){copiedNode.ExpandAll();}
				}}
			base.DownButtonClick(sender,e);}

		/// <summary>
		/// Decides whether a control may move into another container. The callers pass the control,
		/// its current parent and the destination, in that order. A move is refused when the
		/// current parent is a split button or equals the destination. Otherwise the destination
		/// needs Controls that accept the control and has room under Restricted, where 0 means no
		/// limit: 4 of 4 refuses, 3 of 4 allows.
		/// </summary>
		private bool IsMovable(IADXRibbonComponent movingControl,IADXRibbonComponent movingParentControl,IADXRibbonComponent movingTargetControl){
			if (movingParentControl is ADXRibbonSplitButton){return false;}
			if (movingTargetControl==movingParentControl){return false;}
			if (movingTargetControl.Controls!=null && movingTargetControl.IsControlAllowed(movingControl,"Controls")){
				if (movingTargetControl.Controls.Restricted==0 || (movingTargetControl.Controls.Count<movingTargetControl.Controls.Restricted)){return true;}
			}
			return false;}
					
		/// <summary>
		/// Moves the selected control out of its parent into the grandparent, right after the
		/// former parent. Here movingTargetIaron is the current parent and movingParentIaron the
		/// grandparent. A node without a grandparent does not move. Example: in group G, button Y
		/// inside box X ends up in G at X's index plus one.
		/// </summary>
		protected override void LeftButtonClick(object sender, System.EventArgs e){
			if (this.listBox.SelectedNode!=null){
				TreeNode node=this.listBox.SelectedNode;
				IADXRibbonComponent iaron = ((ListItem)node.Tag).Value as IADXRibbonComponent;
				TreeNode tn1=null;
				TreeNode tn2=node.Parent;
				if (tn2!=null){
					tn1=tn2.Parent;
				}
				if (tn2!=null && tn1!=null){
					IADXRibbonComponent movingTargetIaron=((ListItem)tn2.Tag).Value as IADXRibbonComponent;
					IADXRibbonComponent movingParentIaron=((ListItem)tn1.Tag).Value as IADXRibbonComponent;
					if (this.IsMovable(iaron,movingTargetIaron,movingParentIaron)){
						// index is taken before any removal. The moved node was inside tn2, not
						// beside it, so tn2's position in the grandparent does not change.
						this.dirty=true;int index=tn2.Index+1;
						ADXRibbonControlCollection objChildren=movingTargetIaron.Controls;
						// The node and the control leave the old parent first. The old parent's
						// Controls is then copied and replaced unless it is the root, and
						// objChildren is read again.
						tn2.Nodes.Remove(node);objChildren.Remove(iaron as ADXRibbonCustomControl);
						if (!movingTargetIaron.Root.Equals(movingTargetIaron)){
							TypeDescriptor.GetProperties(movingTargetIaron)["Controls"].SetValue(movingTargetIaron,objChildren.Copy());
							objChildren.Clear();objChildren.Dispose();
							objChildren=movingTargetIaron.Controls;
						}
						ADXRibbonControlCollection parentChildren=movingParentIaron.Controls;
						// The same index is used for the tree and for the grandparent's Controls,
						// so both must list children in the same order. The preview gets the index
						// read back from the collection.
						tn1.Nodes.Insert(index,node);((IList)parentChildren).Insert(index,iaron as ADXRibbonCustomControl);
						if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){
							ribbonDesigner.Tabs.BeginUpdate(iaron.Collection.Owner.AsRibbon.Id);
							ribbonDesigner.Tabs.SetParent(iaron.Collection.Owner.AsRibbon.Id,iaron.Id,parentChildren.IndexOf(iaron as ADXRibbonCustomControl));
							ribbonDesigner.Tabs.EndUpdate(iaron.Collection.Owner.AsRibbon.Id);
						}
						// The grandparent's Controls is copied and replaced after the preview
						// update, unless the grandparent is the root.
						if (!movingParentIaron.Root.Equals(movingParentIaron)){
							TypeDescriptor.GetProperties(movingParentIaron)["Controls"].SetValue(movingParentIaron,parentChildren.Copy());
							parentChildren.Clear();parentChildren.Dispose();
						}
						this.listBox.SelectedNode=node;}}}}

		/// <summary>
		/// Moves the selected control into its previous sibling as that sibling's last child; a
		/// node without a previous sibling does not move. Here tn1 is the previous sibling and
		/// therefore the destination. Example: group G holds X then Y, with Y selected, and Y
		/// becomes X's last child.
		/// </summary>
		protected override void RightButtonClick(object sender, System.EventArgs e){
			if (this.listBox.SelectedNode!=null){
				TreeNode node=this.listBox.SelectedNode;
				IADXRibbonComponent iaron = ((ListItem)node.Tag).Value as IADXRibbonComponent;
				TreeNode tn1=null;
				TreeNode tn2=node.Parent;
				if (tn2!=null){
					tn1=node.PrevNode;
				}
				if (tn2!=null && tn1!=null){
					IADXRibbonComponent movingTargetIaron=((ListItem)tn2.Tag).Value as IADXRibbonComponent;
					IADXRibbonComponent movingParentIaron=((ListItem)tn1.Tag).Value as IADXRibbonComponent;
					if (this.IsMovable(iaron,movingTargetIaron,movingParentIaron)){
						this.dirty=true;
						ADXRibbonControlCollection objChildren=movingTargetIaron.Controls;
						tn2.Nodes.Remove(node);objChildren.Remove(iaron as ADXRibbonCustomControl);
						if (!movingTargetIaron.Root.Equals(movingTargetIaron)){
							TypeDescriptor.GetProperties(movingTargetIaron)["Controls"].SetValue(movingTargetIaron,objChildren.Copy());
							objChildren.Clear();objChildren.Dispose();
							objChildren=movingTargetIaron.Controls;
						}
						ADXRibbonControlCollection parentChildren=movingParentIaron.Controls;
						// index is the destination's child count after the removal, so the node
						// and the control are both appended at the end as long as tree and
						// collection are in step.
						int index=parentChildren.Count;
						tn1.Nodes.Insert(index,node);((IList)parentChildren).Insert(index,iaron as ADXRibbonCustomControl);
						if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){
							ribbonDesigner.Tabs.BeginUpdate(iaron.Collection.Owner.AsRibbon.Id);
							ribbonDesigner.Tabs.SetParent(iaron.Collection.Owner.AsRibbon.Id,iaron.Id,parentChildren.IndexOf(iaron as ADXRibbonCustomControl));							
							ribbonDesigner.Tabs.EndUpdate(iaron.Collection.Owner.AsRibbon.Id);
						}
						if (!movingParentIaron.Root.Equals(movingParentIaron)){
							TypeDescriptor.GetProperties(movingParentIaron)["Controls"].SetValue(movingParentIaron,parentChildren.Copy());
							parentChildren.Clear();parentChildren.Dispose();}
						this.listBox.SelectedNode=node;}}}}

		/// <summary>
		/// The first change reported for a control in originalItems marks the editor dirty. For
		/// member changes on ribbon controls, the tree label is refreshed and the change is passed
		/// to UpdateProps. A change with no member only affects the dirty flag.
		/// </summary>
		protected override void ComponentChanged(ComponentChangedEventArgs e){
			if (!this.dirty){
				foreach(object o in originalItems){
					if (o==e.Component){
						this.dirty=true;break;}}}
			if(e.Member!=null && e.Component is ADXRibbonCustomControl){
				// A Caption or Name change relabels the selected node, not the node of
				// e.Component. Boxes, button groups, launchers and separators always show their
				// site name. Other controls show the caption, or the site name when the caption is
				// empty.
				if(Utilities.CompareADXStrings(e.Member.Name,"Caption") || Utilities.CompareADXStrings(e.Member.Name,"Name")){
					if(this.listBox.SelectedNode!=null){
						ADXRibbonCustomControl rcp=((ListItem)this.listBox.SelectedNode.Tag).Value as ADXRibbonCustomControl;
						if (rcp is ADXRibbonBox || rcp is ADXRibbonButtonGroup || rcp is ADXRibbonDialogBoxLauncher || rcp is ADXRibbonSeparator){this.listBox.SelectedNode.Text=rcp.Site.Name;}
						else if (rcp.AsRibbon.Caption!=string.Empty){this.listBox.SelectedNode.Text=rcp.AsRibbon.Caption;}
						else{this.listBox.SelectedNode.Text=rcp.Site.Name;}}
					// Both branches call UpdateProps, which sends only the BeginUpdate/EndUpdate
					// pair for names it does not handle.
					this.UpdateProps(e.Component as ADXRibbonCustomControl,e.Member.Name,e.OldValue,e.NewValue);
				}else{
					this.UpdateProps(e.Component as ADXRibbonCustomControl,e.Member.Name,e.OldValue,e.NewValue);}}
		}

		/// <summary>
		/// Creates and appends a tree node for a new control. For a tab with a preview, it also
		/// adds the control under its owner's Id and sends all its properties. The control must
		/// already belong to a Controls collection, because the owner is read through
		/// control.Collection.
		/// </summary>
		private TreeNode AddInstance(TreeNodeCollection nodes,ADXRibbonCustomControl control){ 
			ListItem li = new ListItem(control);TreeNode node=new TreeNode();node.Tag=li;node.ImageIndex=this.SetImage(control);
			node.SelectedImageIndex=node.ImageIndex;if (control.AsRibbon.Caption!=string.Empty){node.Text=control.AsRibbon.Caption;}else{node.Text=control.Site.Name;}
			nodes.Add(node);
			if (ribbonDesigner != null && this.Context.Instance is ADXRibbonTab){
				ribbonDesigner.Tabs.AddControl(GetRibbonType(control),control.Collection.Owner.AsRibbon.Id,control.AsRibbon.Id,control.AsRibbon.Caption);
				this.SynchronizeProps(control);
			}
			return node;
		}

		/// <summary>
		/// Creates a control of the given type and appends it as the last child of the selected
		/// node. Nothing happens without a selection, or when creation returns something other than
		/// a ribbon control. Any error is shown through DisplayError.
		/// </summary>
		private  void CreateAndAddInstance(Type type){
			TreeNode parentNode=null;TreeNode node=null;ADXRibbonCustomControl instance=null;ADXRibbonCustomControl parent=null;ADXRibbonCustomControl edited=null;			
			try{if(this.listBox.SelectedNode!=null){parentNode=this.listBox.SelectedNode.Parent;
					if(parentNode!=null){parent=((ListItem)parentNode.Tag).Value as ADXRibbonCustomControl;}
					edited=((ListItem)this.listBox.SelectedNode.Tag).Value as ADXRibbonCustomControl;}
				if(edited!=null){
					instance=this.CreateInstance(type) as ADXRibbonCustomControl;
					 if(instance!=null){
						this.dirty=true;
						// createdItems is created on first use. Only controls added directly under
						// the edited instance are recorded there, and RemoveButtonClick later
						// destroys them without the CanRemoveInstance check.
						if(this.createdItems==null){
							this.createdItems=new ArrayList();}
						// The control joins the selected container's Controls together with its
						// Ribbons value. When the container has a parent node, meaning it is not
						// the root, its Controls is then copied and replaced.
						if(edited.AsRibbon.Controls!=null){edited.AsRibbon.Controls.Add(instance,edited.AsRibbon.Ribbons);
							if(parent!=null){ 
								ADXRibbonControlCollection ctrls = edited.AsRibbon.Controls;
								TypeDescriptor.GetProperties(edited)["Controls"].SetValue(edited,ctrls.Copy());
								ctrls.Clear();ctrls.Dispose();}									
							try{this.listBox.BeginUpdate();
								// For a tab, the preview batch is keyed by the new control's owner
								// Id. That Id can be read only because the control was added to a
								// collection above.
								if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){ribbonDesigner.Tabs.BeginUpdate(instance.Collection.Owner.AsRibbon.Id);}
								node = this.AddInstance(this.listBox.SelectedNode.Nodes,instance);
								// A new split button immediately gets a menu child. The menu is
								// added to the split button's Controls, which is then copied and
								// replaced, and it appears expanded in the tree. UpdateEnabled
								// later refuses to delete that menu.
								if (instance is ADXRibbonSplitButton){ADXRibbonCustomControl child=this.CreateInstance(typeof(ADXRibbonMenu)) as ADXRibbonCustomControl;instance.AsRibbon.Controls.Add(child,instance.AsRibbon.Ribbons);
									ADXRibbonControlCollection ctrls = instance.AsRibbon.Controls;
									TypeDescriptor.GetProperties(instance)["Controls"].SetValue(instance,ctrls.Copy());
									ctrls.Clear();ctrls.Dispose();
									this.AddInstance(node.Nodes,child);node.Expand();
								}
								if(this.Context.Instance.Equals(edited)){createdItems.Add(instance);}
							}finally{this.listBox.EndUpdate();
								if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){ribbonDesigner.Tabs.EndUpdate(instance.Collection.Owner.AsRibbon.Id);}
							}
						}
						// The container stays selected rather than the new control, so the next
						// add goes into the same container. Items is then rebuilt from the root's
						// direct children.
						node.Parent.Expand();this.listBox.SelectedNode=node.Parent;this.listBox.Invalidate();
						object[] itemsArray=new object[this.listBox.Nodes[0].Nodes.Count];
						for(int i=0;i<itemsArray.Length;i++){
							itemsArray[i]=((ListItem)this.listBox.Nodes[0].Nodes[i].Tag).Value;}
						this.Items=itemsArray;
						this.UpdateEnabled();}}
			}catch(Exception ex){this.DisplayError(ex);}}

		/// <summary>
		/// Gives the base form the same image list used by the toolbar and the tree.
		/// </summary>
		protected override ImageList GetImages(){return this.imageList1;}

		/// <summary>
		/// Allows a move only by setting e.Effect to Move, and only for non-root nodes whose parent
		/// is not a split button; otherwise e.Effect keeps its value. A drop target with Controls
		/// must accept the dragged type and either be the current parent or have room under
		/// Restricted. A target that refuses the type still allows the drop when its parent is the
		/// dragged node's parent, for a sibling reorder.
		/// </summary>
		protected override void DragOverCondition(TreeNode dropNode, DragEventArgs e){
			IADXRibbonComponent iaron = ((ListItem)this.dragNode.Tag).Value as IADXRibbonComponent;
			if (!(iaron.Root).Equals(iaron)){
				IADXRibbonComponent parent = ((ListItem)this.dragNode.Parent.Tag).Value as IADXRibbonComponent;
				if (parent is ADXRibbonSplitButton){return;}
				IADXRibbonComponent child = ((ListItem)dropNode.Tag).Value as IADXRibbonComponent;
				IADXRibbonComponent grandparent=null;
				if (dropNode.Parent!=null){
						grandparent=((ListItem)dropNode.Parent.Tag).Value as IADXRibbonComponent;}
				if (child.Controls!=null){
					if (child.IsControlAllowed(iaron,"Controls")){
						if (child.Equals(parent)) {e.Effect=DragDropEffects.Move;return;}
						if (child.Controls.Restricted==0 || (child.Controls.Count<child.Controls.Restricted)){e.Effect=DragDropEffects.Move;return;}
					}else{
						if (grandparent==parent){e.Effect=DragDropEffects.Move;return;}
					}}else{
					// A target without a Controls collection counts as an insert point inside its
					// own parent. That parent must accept the type and either be the current
					// parent or have room.
					if (grandparent!=null && grandparent.IsControlAllowed(iaron,"Controls")){
						if (grandparent.Equals(parent)){e.Effect=DragDropEffects.Move;return;}
						if (grandparent.Controls.Restricted==0 || (grandparent.Controls.Count<grandparent.Controls.Restricted)){e.Effect=DragDropEffects.Move;}
					}}}}

		/// <summary>
		/// Completes a drop. The dragged node and control are first detached from the old parent,
		/// and dirty is set at once. The old parent's Controls is copied and replaced when it is
		/// not the root, and parentChildren is read again so it refers to the replacement
		/// collection.
		/// </summary>
		protected override void DragDropCondition(TreeNode dropNode, DragEventArgs e){
			this.dirty=true;IADXRibbonComponent iaron = ((ListItem)this.dragNode.Tag).Value as IADXRibbonComponent;
			TreeNode parent=this.dragNode.Parent;
			IADXRibbonComponent parentControl = ((ListItem)parent.Tag).Value as IADXRibbonComponent;
			ADXRibbonControlCollection parentChildren=parentControl.Controls;
			parent.Nodes.Remove(this.dragNode);parentChildren.Remove(iaron as ADXRibbonCustomControl);
			if (!parentControl.Root.Equals(parentControl)){
				TypeDescriptor.GetProperties(parentControl)["Controls"].SetValue(parentControl,parentChildren.Copy());
				parentChildren.Clear();parentChildren.Dispose();
				parentChildren=parentControl.Controls;}
			IADXRibbonComponent dropControl = ((ListItem)dropNode.Tag).Value as IADXRibbonComponent;
			// A target with Controls that accepts the type receives the control as its last child.
			// SetParent gives the preview the index read back from that collection.
			if (dropControl.Controls!=null){
				ADXRibbonControlCollection children=dropControl.Controls;
				if(dropControl.IsControlAllowed(iaron,"Controls")){					
					dropNode.Nodes.Add(this.dragNode);children.Add(iaron as ADXRibbonCustomControl);
					if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){
						ribbonDesigner.Tabs.BeginUpdate(iaron.Collection.Owner.AsRibbon.Id);
						ribbonDesigner.Tabs.SetParent(iaron.Collection.Owner.AsRibbon.Id,iaron.Id,children.IndexOf(iaron as ADXRibbonCustomControl));							
						ribbonDesigner.Tabs.EndUpdate(iaron.Collection.Owner.AsRibbon.Id);
					}
					if (!dropControl.Root.Equals(dropControl)){
						TypeDescriptor.GetProperties(dropControl)["Controls"].SetValue(dropControl,children.Copy());
						children.Clear();children.Dispose();
					}
				}else{TreeNode dropParent=dropNode.Parent;
					IADXRibbonComponent dropParentControl = ((ListItem)dropParent.Tag).Value as IADXRibbonComponent;
					ADXRibbonControlCollection dropParentChildren=dropParentControl.Controls;
					// The insert index is looked up after the removal, so a reorder within one
					// parent counts positions without the dragged control. Example: with A, B, C,
					// D, dropping A on C leaves B, C, D with C at 1, and inserting at 1 gives B,
					// A, C, D.
					int index=dropParentChildren.IndexOf(dropControl as ADXRibbonCustomControl);
					if (index>-1){
						dropParent.Nodes.Insert(dropNode.Index,this.dragNode);
						((IList)dropParentChildren).Insert(index,iaron);
						if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){
							ribbonDesigner.Tabs.BeginUpdate(iaron.Collection.Owner.AsRibbon.Id);
							ribbonDesigner.Tabs.SetParent(iaron.Collection.Owner.AsRibbon.Id,iaron.Id,index);							
							ribbonDesigner.Tabs.EndUpdate(iaron.Collection.Owner.AsRibbon.Id);
						}
						if (!dropParentControl.Root.Equals(dropParentControl)){
							TypeDescriptor.GetProperties(dropParentControl)["Controls"].SetValue(dropParentControl,dropParentChildren.Copy());
							dropParentChildren.Clear();dropParentChildren.Dispose();}
					}}
			}else{TreeNode dropParent=dropNode.Parent;
				IADXRibbonComponent dropParentControl = ((ListItem)dropParent.Tag).Value as IADXRibbonComponent;
				ADXRibbonControlCollection dropParentChildren=dropParentControl.Controls;
				int index=dropParentChildren.IndexOf(dropControl as ADXRibbonCustomControl);
				if (index>-1){
					dropParent.Nodes.Insert(dropNode.Index,this.dragNode);
					((IList)dropParentChildren).Insert(index,iaron);
					if (ribbonDesigner!=null && Context.Instance is ADXRibbonTab){
						ribbonDesigner.Tabs.BeginUpdate(iaron.Collection.Owner.AsRibbon.Id);
						ribbonDesigner.Tabs.SetParent(iaron.Collection.Owner.AsRibbon.Id,iaron.Id,index);							
						ribbonDesigner.Tabs.EndUpdate(iaron.Collection.Owner.AsRibbon.Id);
					}
					if (!dropParentControl.Root.Equals(dropParentControl)){
						TypeDescriptor.GetProperties(dropParentControl)["Controls"].SetValue(dropParentControl,dropParentChildren.Copy());
						dropParentChildren.Clear();dropParentChildren.Dispose();}
				}}
		}

		/// <summary>
		/// A Type tag creates a control, remove deletes the selection and style moves to the next
		/// look. The up and down tags are acted on only from the context menu.
		/// </summary>
		private void topToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e){
			if (e.Button.Tag is string)
			{				
				if (Utilities.CompareADXStrings((string)e.Button.Tag,"remove"))
				{
					this.RemoveButtonClick(e.Button,EventArgs.Empty);
				}
				else if (Utilities.CompareADXStrings((string)e.Button.Tag,"style"))
				{
					// currentStyle cycles 1, 2, 3, 1 and applies the style entry at currentStyle -
					// 1. Example: from 3 it wraps to 1 and applies entry 0.
					currentStyle++;
					if (currentStyle>3){currentStyle=1;}
					this.styleMenu_Click(this.styleContextMenu.MenuItems[currentStyle-1],EventArgs.Empty);

				}
			}else if (e.Button.Tag is Type){
				this.CreateAndAddInstance((Type)e.Button.Tag);
			}				
		}

		/// <summary>
		/// Leaves only the clicked style entry checked. When a preview exists, it sends a value
		/// chosen by the entry's index, with an empty control Id.
		/// </summary>
		private void styleMenu_Click(object sender, System.EventArgs e)
		{
			MenuItem item;
			for(int i=0;i<this.styleContextMenu.MenuItems.Count;i++)
			{
				this.styleContextMenu.MenuItems[i].Checked=false;
			}
			item=sender as MenuItem;item.Checked=true;
			// Without a preview (no preview server registered) the style only changes the menu.
			if (ribbonDesigner != null)
			switch (item.Index)
			{
				// Entries 0, 1 and 2 send 4, 2 and 1. Any other index sends nothing but still sets
				// currentStyle.
				case 0:
					ribbonDesigner.Tabs.UpdateProp(string.Empty,ADXControlPropertyType.cpOffice12StyleType,4);
					break;
				case 1:
					ribbonDesigner.Tabs.UpdateProp(string.Empty,ADXControlPropertyType.cpOffice12StyleType,2);
					break;
				case 2:
					ribbonDesigner.Tabs.UpdateProp(string.Empty,ADXControlPropertyType.cpOffice12StyleType,1);
					break;
				default:
					break;
			}
			// topToolBar_ButtonClick adds one before choosing an entry, so picking entry 1 here
			// makes the next toolbar click apply entry 2.
			currentStyle=item.Index+1;
		}
	} 
}
