using N3DTEXTLib;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using Support;



namespace TelraTor
{
    public sealed class _3dTextLeftpane : System.Windows.Forms.UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private LabelItem labelItem4;
        private ItemContainer itemContainer8;
        private ButtonItem buttonItem29;
        private ButtonItem buttonItem30;
        private ButtonItem buttonItem31;
        private ButtonItem buttonItem32;
        private ButtonItem buttonItem33;
        private LabelItem labelItem7;
        private ItemContainer ItemContainer4;
        private ButtonItem buttonItem38;
        private ButtonItem buttonItem39;
        private ButtonItem buttonItem40;
        private ButtonItem buttonItem41;
        private LabelItem lblSceneAndRenderingOptions;
        private CheckBoxItem chkProgressiveSmoothing;
        private SuperTooltip superTooltip1;
        private System.Windows.Forms.Timer tmrDisplayTransparencyEncodingMsg;
        private N3DTEXTLib.NLightSource lightSource;
        private System.Windows.Forms.Panel ThreeDPanel;
        private AxN3DTEXTLib.AxN3dText ThreeDView;
        private DevComponents.DotNetBar.Controls.Slider Animate_Slider;
        private DevComponents.DotNetBar.Controls.Slider Elevation_Slider;
        private DockContainerItem docklayout;
        private LabelItem lblBottomStatusbar;
        private bool bIsSingleDimensional = false;
        private LighteningControls _3dAdvancedlightning;
        private ButtonItem button3d3Csingle;
        private ButtonItem button3d3Csweep;
        private ButtonItem buttoneffects;
        private ButtonItem buttonrevolution;
        private ButtonItem buttonprojection;
        private ButtonItem buttonitem84;
        private ItemContainer itemContainer12;
        private ButtonItem buttoninsetdepth;
        private ItemContainer itemContainer13;
        private ItemContainer itemContainer14;
        private ItemContainer itemContainer15;
        private ButtonItem buttonitem99;
        private ItemContainer itemContainer18;
        private LabelItem labelItem26;
        private ItemContainer itemContainer19;
        private ButtonItem button3didrectioncouterclockWise;
        private ButtonItem button3didrectionclockwise;
        private ButtonItem buttonitem90;
        private ButtonItem buttonitem93;
        private _3dTextureEfftscntrl _3dText;
        private _3dTetureEffectsGradientColor myControl;
        private _3dTextAdvancedgradient gradient;
        private _3dTextTexture _3dTextEfftscntrl;
        private _3dTextgradientBackgrounds _3dbackitem;
        private ErrorReporter errorReporter;
        public bool textureclick;
        /// <summary>
        /// contstructor.
        /// </summary>
        public _3dTextLeftpane()
        {
            InitializeComponent();
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.



        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_3dTextLeftpane));
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer13 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonItem31 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem29 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem32 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem30 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonrevolution = new DevComponents.DotNetBar.ButtonItem();
            this.buttonitem90 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem33 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem7 = new DevComponents.DotNetBar.LabelItem();
            this.ItemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.buttoneffects = new DevComponents.DotNetBar.ButtonItem();
            this.buttonitem99 = new DevComponents.DotNetBar.ButtonItem();
            this.button3d3Csweep = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer15 = new DevComponents.DotNetBar.ItemContainer();
            this.lblSceneAndRenderingOptions = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonitem93 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem39 = new DevComponents.DotNetBar.ButtonItem();
            this.button3d3Csingle = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem41 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem38 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem40 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonitem84 = new DevComponents.DotNetBar.ButtonItem();
            this.button3didrectionclockwise = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer18 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem26 = new DevComponents.DotNetBar.LabelItem();
            this.chkProgressiveSmoothing = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer19 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonprojection = new DevComponents.DotNetBar.ButtonItem();
            this.buttoninsetdepth = new DevComponents.DotNetBar.ButtonItem();
            this.button3didrectioncouterclockWise = new DevComponents.DotNetBar.ButtonItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.tmrDisplayTransparencyEncodingMsg = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.AutoScroll = true;
            this.itemPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // 
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer13,
            this.itemContainer8,
            this.itemContainer14,
            this.ItemContainer4,
            this.itemContainer15,
            this.itemContainer12,
            this.itemContainer18,
            this.chkProgressiveSmoothing,
            this.itemContainer19});
            this.itemPanel1.ItemSpacing = 5;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = StringResourceTable.ReadInternedString(23466);
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(249, 408);
            this.itemPanel1.TabIndex = 0;
            this.itemPanel1.Text = "itemPanel1";
            this.itemPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.itemPanel1_MouseMove);
            this.itemPanel1.ItemClick += new System.EventHandler(this.itemPanel1_ItemClick);
            this.itemPanel1.MouseLeave += new System.EventHandler(this.itemPanel1_MouseLeave);
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.itemContainer13.ItemSpacing = 5;
            this.itemContainer13.MinimumSize = new System.Drawing.Size(0, 26);
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4});
            // 
            // labelItem4
            // 
            this.labelItem4.BackColor = System.Drawing.Color.Silver;
            this.labelItem4.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.Text = "Texture Effect";
            // 
            // itemContainer8
            // 
            this.itemContainer8.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer8.MultiLine = true;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.ResizeItemsToFit = false;
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem31,
            this.buttonItem29,
            this.buttonItem32,
            this.buttonItem30,
            this.buttonrevolution,
            this.buttonitem90,
            this.buttonItem33});
            // 
            // buttonItem31
            // 
            this.buttonItem31.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem31.Image")));
            this.buttonItem31.ImagePaddingHorizontal = 8;
            this.buttonItem31.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem31.Name = "buttonItem31";
            this.buttonItem31.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem31, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151167), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem31.Text = StringResourceTable.ReadInternedString(151208);
            this.buttonItem31.Click += new System.EventHandler(this.gradientcolor_Click);
            // 
            // buttonItem29
            // 
            this.buttonItem29.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem29.Image")));
            this.buttonItem29.ImagePaddingHorizontal = 8;
            this.buttonItem29.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem29.Name = "buttonItem29";
            this.buttonItem29.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem29, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151309), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem29.Text = StringResourceTable.ReadInternedString(151350);
            this.buttonItem29.Click += new System.EventHandler(this.texttexture_Click);
            // 
            // buttonItem32
            // 
            this.buttonItem32.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem32.Image")));
            this.buttonItem32.ImagePaddingHorizontal = 8;
            this.buttonItem32.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem32.Name = "buttonItem32";
            this.buttonItem32.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem32, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151459), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem32.Text = StringResourceTable.ReadInternedString(151496);
            this.buttonItem32.Click += new System.EventHandler(this.ButtonItem57_Click);
            // 
            // buttonItem30
            // 
            this.buttonItem30.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(151523))));
            this.buttonItem30.ImagePaddingHorizontal = 8;
            this.buttonItem30.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem30.Name = StringResourceTable.ReadInternedString(151572);
            this.buttonItem30.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem30, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151609), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem30.Text = StringResourceTable.ReadInternedString(151644);
            this.buttonItem30.Click += new System.EventHandler(this.textbrushsolid_Click);
            // 
            // buttonrevolution
            // 
            this.buttonrevolution.Image = ((System.Drawing.Image)(resources.GetObject("buttonrevolution.Image")));
            this.buttonrevolution.ImagePaddingHorizontal = 8;
            this.buttonrevolution.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonrevolution.Name = "buttonrevolution";
            this.buttonrevolution.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonrevolution, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151737), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonrevolution.Text = StringResourceTable.ReadInternedString(151772);
            this.buttonrevolution.Click += new System.EventHandler(this.textfilleffect_Click);
            // 
            // buttonitem90
            // 
            this.buttonitem90.Image = ((System.Drawing.Image)(resources.GetObject("buttonitem90.Image")));
            this.buttonitem90.ImagePaddingHorizontal = 8;
            this.buttonitem90.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonitem90.Name = "buttonitem90";
            this.buttonitem90.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonitem90, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(151915), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonitem90.Text = StringResourceTable.ReadInternedString(151972);
            this.buttonitem90.Click += new System.EventHandler(this.ButtonItem71_Click);
            // 
            // buttonItem33
            // 
            this.buttonItem33.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem33.Image")));
            this.buttonItem33.ImagePaddingHorizontal = 8;
            this.buttonItem33.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem33.Name = "buttonItem33";
            this.buttonItem33.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem33, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152111), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem33.Text = StringResourceTable.ReadInternedString(152158);
            this.buttonItem33.Visible = false;
            this.buttonItem33.Click += new System.EventHandler(this.textadvancedgradient_Click);
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.itemContainer14.MinimumSize = new System.Drawing.Size(0, 26);
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem7});
            // 
            // labelItem7
            // 
            this.labelItem7.BackColor = System.Drawing.Color.Silver;
            this.labelItem7.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem7.Name = "labelItem7";
            this.labelItem7.Text = StringResourceTable.ReadInternedString(152195);
            // 
            // ItemContainer4
            // 
            this.ItemContainer4.MinimumSize = new System.Drawing.Size(0, 0);
            this.ItemContainer4.MultiLine = true;
            this.ItemContainer4.Name = "ItemContainer4";
            this.ItemContainer4.ResizeItemsToFit = false;
            this.ItemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttoneffects,
            this.buttonitem99,
            this.button3d3Csweep});
            // 
            // buttoneffects
            // 
            this.buttoneffects.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(152220))));
            this.buttoneffects.ImagePaddingHorizontal = 8;
            this.buttoneffects.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttoneffects.Name = StringResourceTable.ReadInternedString(152259);
            this.buttoneffects.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttoneffects, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152286), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttoneffects.Text = StringResourceTable.ReadInternedString(152319);
            this.buttoneffects.Click += new System.EventHandler(this.buttonItem27_Click);
            // 
            // buttonitem99
            // 
            this.buttonitem99.Image = ((System.Drawing.Image)(resources.GetObject("buttonitem99.Image")));
            this.buttonitem99.ImagePaddingHorizontal = 8;
            this.buttonitem99.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonitem99.Name = "buttonitem99";
            this.buttonitem99.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonitem99, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152402), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonitem99.Text = StringResourceTable.ReadInternedString(36989);
            this.buttonitem99.Click += new System.EventHandler(this.extrusion_Click);
            // 
            // button3d3Csweep
            // 
            this.button3d3Csweep.Image = ((System.Drawing.Image)(resources.GetObject("button3d3Csweep.Image")));
            this.button3d3Csweep.ImagePaddingHorizontal = 8;
            this.button3d3Csweep.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button3d3Csweep.Name = "button3d3Csweep";
            this.button3d3Csweep.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.button3d3Csweep, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(36343), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.button3d3Csweep.Text = StringResourceTable.ReadInternedString(36374);
            this.button3d3Csweep.Click += new System.EventHandler(this.ButtonItem63_Click);
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.itemContainer15.MinimumSize = new System.Drawing.Size(0, 26);
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblSceneAndRenderingOptions});
            // 
            // lblSceneAndRenderingOptions
            // 
            this.lblSceneAndRenderingOptions.BackColor = System.Drawing.Color.Silver;
            this.lblSceneAndRenderingOptions.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSceneAndRenderingOptions.Name = StringResourceTable.ReadInternedString(82127);
            this.lblSceneAndRenderingOptions.Text = StringResourceTable.ReadInternedString(152483);
            // 
            // itemContainer12
            // 
            this.itemContainer12.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer12.MultiLine = true;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonitem93,
            this.buttonItem39,
            this.button3d3Csingle,
            this.buttonItem41,
            this.buttonItem38,
            this.buttonItem40,
            this.buttonitem84,
            this.button3didrectionclockwise});
            // 
            // buttonitem93
            // 
            this.buttonitem93.Image = ((System.Drawing.Image)(resources.GetObject("buttonitem93.Image")));
            this.buttonitem93.ImagePaddingHorizontal = 8;
            this.buttonitem93.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonitem93.Name = "buttonitem93";
            this.buttonitem93.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonitem93, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152561), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonitem93.Text = StringResourceTable.ReadInternedString(97329);
            this.buttonitem93.Click += new System.EventHandler(this.buttonItem22_Click);
            // 
            // buttonItem39
            // 
            this.buttonItem39.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem39.Image")));
            this.buttonItem39.ImagePaddingHorizontal = 8;
            this.buttonItem39.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem39.Name = "buttonItem39";
            this.buttonItem39.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem39, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152698), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem39.Text = StringResourceTable.ReadInternedString(152749);
            this.buttonItem39.Click += new System.EventHandler(this.backgroundbrush_Click);
            // 
            // button3d3Csingle
            // 
            this.button3d3Csingle.Image = ((System.Drawing.Image)(resources.GetObject("button3d3Csingle.Image")));
            this.button3d3Csingle.ImagePaddingHorizontal = 8;
            this.button3d3Csingle.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button3d3Csingle.Name = "button3d3Csingle";
            this.button3d3Csingle.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.button3d3Csingle, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(152906), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.button3d3Csingle.Text = StringResourceTable.ReadInternedString(152959);
            this.button3d3Csingle.Click += new System.EventHandler(this.backgroundadvancedgradient_Click);
            // 
            // buttonItem41
            // 
            this.buttonItem41.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem41.Image")));
            this.buttonItem41.ImagePaddingHorizontal = 8;
            this.buttonItem41.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem41.Name = "buttonItem41";
            this.buttonItem41.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem41, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(153100), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem41.Text = StringResourceTable.ReadInternedString(153151);
            this.buttonItem41.Click += new System.EventHandler(this.backgroundtexture_Click);
            // 
            // buttonItem38
            // 
            this.buttonItem38.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem38.Image")));
            this.buttonItem38.ImagePaddingHorizontal = 8;
            this.buttonItem38.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem38.Name = "buttonItem38";
            this.buttonItem38.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem38, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(153264), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem38.Text = StringResourceTable.ReadInternedString(153321);
            this.buttonItem38.Click += new System.EventHandler(this.backgroundbrushsolid_item);
            // 
            // buttonItem40
            // 
            this.buttonItem40.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem40.Image")));
            this.buttonItem40.ImagePaddingHorizontal = 8;
            this.buttonItem40.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem40.Name = "buttonItem40";
            this.buttonItem40.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonItem40, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(153474), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonItem40.Text = StringResourceTable.ReadInternedString(153525);
            this.buttonItem40.Click += new System.EventHandler(this.backgroundpattern_Click);
            // 
            // buttonitem84
            // 
            this.buttonitem84.Image = ((System.Drawing.Image)(resources.GetObject("buttonitem84.Image")));
            this.buttonitem84.ImagePaddingHorizontal = 8;
            this.buttonitem84.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonitem84.Name = "buttonitem84";
            this.buttonitem84.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonitem84, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(153660), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonitem84.Text = StringResourceTable.ReadInternedString(153723);
            this.buttonitem84.Click += new System.EventHandler(this.ButtonItem66_Click);
            // 
            // button3didrectionclockwise
            // 
            this.button3didrectionclockwise.Image = ((System.Drawing.Image)(resources.GetObject("button3didrectionclockwise.Image")));
            this.button3didrectionclockwise.ImagePaddingHorizontal = 8;
            this.button3didrectionclockwise.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button3didrectionclockwise.Name = "button3didrectionclockwise";
            this.button3didrectionclockwise.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.button3didrectionclockwise, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(153894), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.button3didrectionclockwise.Text = StringResourceTable.ReadInternedString(153937);
            this.button3didrectionclockwise.Click += new System.EventHandler(this.ButtonItem67_Click);
            // 
            // itemContainer18
            // 
            this.itemContainer18.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.itemContainer18.MinimumSize = new System.Drawing.Size(0, 26);
            this.itemContainer18.Name = "itemContainer18";
            this.itemContainer18.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem26});
            // 
            // labelItem26
            // 
            this.labelItem26.BackColor = System.Drawing.Color.Silver;
            this.labelItem26.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem26.Name = "labelItem26";
            this.labelItem26.Text = StringResourceTable.ReadInternedString(153984);
            // 
            // chkProgressiveSmoothing
            // 
            this.chkProgressiveSmoothing.Name = "chkProgressiveSmoothing";
            this.chkProgressiveSmoothing.Text = "Progressive Smooth";
            this.chkProgressiveSmoothing.Visible = false;
            this.chkProgressiveSmoothing.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.chkProgressiveSmoothing_CheckedChanged);
            this.chkProgressiveSmoothing.Click += new System.EventHandler(this.chkProgressiveSmoothing_Click);
            // 
            // itemContainer19
            // 
            this.itemContainer19.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer19.Name = "itemContainer19";
            this.itemContainer19.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonprojection,
            this.buttoninsetdepth,
            this.button3didrectioncouterclockWise});
            // 
            // buttonprojection
            // 
            this.buttonprojection.Image = ((System.Drawing.Image)(resources.GetObject("buttonprojection.Image")));
            this.buttonprojection.ImagePaddingHorizontal = 8;
            this.buttonprojection.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonprojection.Name = "buttonprojection";
            this.buttonprojection.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttonprojection, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(154133), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonprojection.Text = StringResourceTable.ReadInternedString(154176);
            this.buttonprojection.Click += new System.EventHandler(this.material_Click);
            // 
            // buttoninsetdepth
            // 
            this.buttoninsetdepth.Image = ((System.Drawing.Image)(resources.GetObject("buttoninsetdepth.Image")));
            this.buttoninsetdepth.ImagePaddingHorizontal = 8;
            this.buttoninsetdepth.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttoninsetdepth.Name = "buttoninsetdepth";
            this.buttoninsetdepth.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.buttoninsetdepth, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(154307), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttoninsetdepth.Text = StringResourceTable.ReadInternedString(154348);
            this.buttoninsetdepth.Click += new System.EventHandler(this.AdvancLighting_Click);
            // 
            // button3didrectioncouterclockWise
            // 
            this.button3didrectioncouterclockWise.Image = ((System.Drawing.Image)(resources.GetObject("button3didrectioncouterclockWise.Image")));
            this.button3didrectioncouterclockWise.ImagePaddingHorizontal = 8;
            this.button3didrectioncouterclockWise.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.button3didrectioncouterclockWise.Name = "button3didrectioncouterclockWise";
            this.button3didrectioncouterclockWise.OptionGroup = "group1";
            this.superTooltip1.SetSuperTooltip(this.button3didrectioncouterclockWise, new DevComponents.DotNetBar.SuperTooltipInfo(StringResourceTable.ReadInternedString(6746), "", StringResourceTable.ReadInternedString(154491), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.button3didrectioncouterclockWise.Text = StringResourceTable.ReadInternedString(154550);
            this.button3didrectioncouterclockWise.Click += new System.EventHandler(this.lighting_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = StringResourceTable.ReadInternedString(23466);
            this.superTooltip1.PositionBelowControl = false;
            // 
            // tmrDisplayTransparencyEncodingMsg
            // 
            this.tmrDisplayTransparencyEncodingMsg.Tick += new System.EventHandler(this.tmrDisplayTransparencyEncodingMsg_Tick);
            // 
            // _3dTextLeftpane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.itemPanel1);
            this.Name = "_3dTextLeftpane";
            this.Size = new System.Drawing.Size(249, 408);
            this.ResumeLayout(false);

        }

        #endregion

        private void ForTextureEffct(_3dTextTexture.textAnimationType animationType)
        {
            try
            {
                _3dTextEfftscntrl = new _3dTextTexture();
                this.ThreeDPanel.Controls.Clear();
                if (animationType == _3dTextTexture.textAnimationType.textTexture)
                {
                    _3dTextEfftscntrl.SetEffectslabelHeadings(StringResourceTable.ReadInternedString(154630));
                }
                else if (animationType == _3dTextTexture.textAnimationType.textAnimatedTexture)
                {
                    _3dTextEfftscntrl.SetEffectslabelHeadings(StringResourceTable.ReadInternedString(154659));
                }
                else if (animationType == _3dTextTexture.textAnimationType.backgroundTexture)
                {
                    _3dTextEfftscntrl.SetEffectslabelHeadings(StringResourceTable.ReadInternedString(154706));
                }
                else if (animationType == _3dTextTexture.textAnimationType.bcakgroundAnimatedTexture)
                {
                    _3dTextEfftscntrl.SetEffectslabelHeadings(StringResourceTable.ReadInternedString(154755));
                }
                this.ThreeDPanel.Controls.Add(_3dTextEfftscntrl);
                _3dTextEfftscntrl.GetCntrls(ThreeDPanel, ThreeDView, animationType);
                _3dTextEfftscntrl.Focus();
                _3dTextEfftscntrl.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dTextEfftscntrl.Width) / 2, _3dTextEfftscntrl.Location.Y);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void textbrushsolid_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(154822));
                }
                ForBackgroundGradientEffct(_3dTextureEfftscntrl.TextBackgroundType.TextSolid);
                docklayout.Text = StringResourceTable.ReadInternedString(154917);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ForBackgroundGradientEffct(_3dTextureEfftscntrl.TextBackgroundType backgroundType)
        {
            try
            {
                _3dText = new _3dTextureEfftscntrl();
                this.ThreeDPanel.Controls.Clear();
                if (backgroundType == _3dTextureEfftscntrl.TextBackgroundType.TextSolid)
                {
                    _3dText.SetLabelHeadings(StringResourceTable.ReadInternedString(151609));
                }
                else
                {
                    _3dText.SetLabelHeadings("Background Brush");
                }
                _3dText.GetCntrls(ThreeDPanel, ThreeDView, backgroundType);
                this.ThreeDPanel.Controls.Add(_3dText);
                _3dText.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dText.Width) / 2, _3dText.Location.Y);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        public void GetControlsName(System.Windows.Forms.Panel pNew, AxN3DTEXTLib.AxN3dText _3dTextNew, LabelItem lblBottomStatusbar, DevComponents.DotNetBar.Controls.Slider slider1, DevComponents.DotNetBar.Controls.Slider slider2, DockContainerItem _dockcont)
        {
            try
            {
                this.ThreeDPanel = pNew;
                this.ThreeDView = _3dTextNew;
                this.lblBottomStatusbar = lblBottomStatusbar;
                this.Animate_Slider = slider1;
                this.Elevation_Slider = slider2;
                this.docklayout = _dockcont;
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void gradientcolor_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(155001));
                }
                myControl = new _3dTetureEffectsGradientColor();
                myControl.GetCntrls(ThreeDPanel, ThreeDView, _3dTetureEffectsGradientColor._3dTypeConstants._3dTextureGradclr);
                this.ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(myControl);
                myControl.Location = new System.Drawing.Point((ThreeDPanel.Width - myControl.Width) / 2, myControl.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(155102);
                myControl.AddItemsCombo();
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem57_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - pattern effect");
                }
                _3dPatternEffect _3dpat = new _3dPatternEffect();
                _3dpat.GetCntrls(ThreeDPanel, ThreeDView, _3dPatternEffect._3dTypeConstants._3dTextureFillPattern);
                ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dpat);
                _3dpat.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dpat.Width) / 2, _3dpat.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(155244);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void textadvancedgradient_Click(object sender, System.EventArgs e)
        {
            try
            {
                ForAdvancedGradientEffct(_3dTextAdvancedgradient.advancedGradientTextBackgroundsType.textAdvancedGradient);
                docklayout.Text = StringResourceTable.ReadInternedString(155285);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ForAdvancedGradientEffct(_3dTextAdvancedgradient.advancedGradientTextBackgroundsType gradientType)
        {
            try
            {
                gradient = new _3dTextAdvancedgradient();
                this.ThreeDPanel.Controls.Clear();
                if (gradientType == _3dTextAdvancedgradient.advancedGradientTextBackgroundsType.textAdvancedGradient)
                {
                    gradient.SetLabelHeads(StringResourceTable.ReadInternedString(155336));
                }
                else
                {
                    gradient.SetLabelHeads(StringResourceTable.ReadInternedString(155395));
                }
                this.ThreeDPanel.Controls.Add(gradient);
                gradient.Location = new System.Drawing.Point((ThreeDPanel.Width - gradient.Width) / 2, gradient.Location.Y);
                gradient.GetCntrls(ThreeDPanel, ThreeDView, gradientType);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void backgroundbrushsolid_item(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - Background solid color.");
                }
                ForBackgroundGradientEffct(_3dTextureEfftscntrl.TextBackgroundType.backgrndSolid);
                docklayout.Text = StringResourceTable.ReadInternedString(155581);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void backgroundpattern_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(155630));
                }
                _3dPatternEffect _3dpat = new _3dPatternEffect();
                _3dpat.GetCntrls(ThreeDPanel, ThreeDView, _3dPatternEffect._3dTypeConstants._3dBackgroundFillPattern);
                ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dpat);
                _3dpat.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dpat.Width) / 2, _3dpat.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(155751);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void backgroundtexture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(155804));
                }
                AppState.IsTextTexture = false;
                ForTextureEffct(_3dTextTexture.textAnimationType.backgroundTexture);
                docklayout.Text = StringResourceTable.ReadInternedString(155925);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void animatetextur_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                AppState.IsTextTexture = false;
                ForTextureEffct(_3dTextTexture.textAnimationType.bcakgroundAnimatedTexture);
                docklayout.Text = StringResourceTable.ReadInternedString(155978);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void backgroundadvancedgradient_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(156049));
                }
                ForAdvancedGradientEffct(_3dTextAdvancedgradient.advancedGradientTextBackgroundsType.backgroundsAdvancedGradient);
                docklayout.Text = StringResourceTable.ReadInternedString(156172);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void texttexture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(156243));
                }
                AppState.IsTextTexture = true;
                ForTextureEffct(_3dTextTexture.textAnimationType.textTexture);
                docklayout.Text = StringResourceTable.ReadInternedString(156330);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void backgroundbrush_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - Background gradient effect.");
                }
                _3dbackitem = new _3dTextgradientBackgrounds();
                this.ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dbackitem);
                _3dbackitem.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dbackitem.Width) / 2, _3dbackitem.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(156484);
                _3dbackitem.GetCntrls(ThreeDPanel, ThreeDView);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void chkProgressiveSmoothing_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                for (int i = 0; i < (int)this.ThreeDView.LightModel().LightSourceCollection().GetCount() - 1; i++)
                {
                    this.ThreeDView.LightModel().EnableLighting = true;
                    N3DTEXTLib.NLightSource lightSource = this.ThreeDView.LightModel().LightSourceCollection().GetAt(i);
                    this.ProgressiveSmoothing();
                }
            }
            catch (System.Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }

        private void ProgressiveSmoothing()
        {
            try
            {
                this.lightSource.PositionZ = System.Convert.ToInt32(this.lightSource.PositionZ + 0.3);
                if (this.lightSource.PositionZ > 6)
                {
                    this.lightSource.PositionZ = -2;
                }
            }
            catch (System.Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }

        private void itemPanel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                string text = string.Empty;
                string[] arr = new string[2];
                BaseItem btn = sender as BaseItem;
                if (btn == null)
                    btn = FindItemAt(itemPanel1.Items, e.Location);
                if (btn != null)
                    text = btn.Text;
                if (text != "")
                {

                    arr = text.Split(System.Environment.NewLine.ToCharArray());
                    if (arr.Length > 1)
                    {
                        text = arr[0] + " " + arr[2];
                    }
                }

                this.lblBottomStatusbar.Text = text;
            }//try block
            catch (Exception ex)
            {

                AppState.Log.LogError(ex.ToString());
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();
                errorReporter.Report(ex.Message, StringResourceTable.ReadInternedString(156539), this.Name);
            }

        }

        private BaseItem FindItemAt(SubItemsCollection items, Point pt)
        {
            foreach (BaseItem item in items)
            {
                if (!item.Visible)
                    continue;
                if (item.IsContainer)
                {
                    BaseItem sub = FindItemAt(item.SubItems, pt);
                    if (sub != null)
                        return sub;
                }
                else if (item.DisplayRectangle.Contains(pt))
                {
                    return item;
                }
            }
            return null;
        }

        private void itemPanel1_MouseLeave(object sender, System.EventArgs e)
        {
            lblBottomStatusbar.Text = "";
        }

        private void itemPanel1_ItemClick(object sender, System.EventArgs e)
        {
            try
            {
                if (sender is ButtonItem)
                {
                    ButtonItem chk = this.FindCheckedButtonItem(itemPanel1.Items, sender as ButtonItem);
                    if (chk != null)
                        chk.Checked = false;
                }
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }
        }

        private ButtonItem FindCheckedButtonItem(SubItemsCollection items, ButtonItem excludeItem)
        {
            try
            {
                ButtonItem chkitem;
                foreach (BaseItem item in items)
                {
                    if (item is ButtonItem)
                    {
                        if (item != excludeItem && ((ButtonItem)item).Checked == true)
                        {
                            chkitem = item as ButtonItem;
                            return chkitem;
                        }
                    }
                    if (item.IsContainer == true)
                    {
                        chkitem = FindCheckedButtonItem(item.SubItems, excludeItem);
                        if (chkitem != null)
                        {
                            return chkitem;
                        }
                    }
                }
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
            return null;
        }

        public void Uncheck()
        {
            this.chkProgressiveSmoothing.Checked = false;
        }

        private void background_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                this.ThreeDPanel.Controls.Clear();
                _3dTextAnimateRotation _3Drotate = new _3dTextAnimateRotation(_3dTextAnimateRotation.TypeConstatnts.AnimateRotation, this.ThreeDPanel, this.ThreeDView, this.Animate_Slider);
                this.ThreeDPanel.Controls.Add(_3Drotate);
                docklayout.Text = StringResourceTable.ReadInternedString(156598);
                _3Drotate.Dock = DockStyle.Fill;
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void console_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                this.ThreeDPanel.Controls.Clear();
                _3dTextAnimateRotation _3Drotate = new _3dTextAnimateRotation(_3dTextAnimateRotation.TypeConstatnts.AnimateElevation, this.ThreeDPanel, this.ThreeDView, this.Elevation_Slider);
                this.ThreeDPanel.Controls.Add(_3Drotate);
                docklayout.Text = StringResourceTable.ReadInternedString(156647);
                _3Drotate.Dock = DockStyle.Fill;
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void buttonItem27_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - Projection.");
                }
                this.ThreeDPanel.Controls.Clear();
                _3dTextProjection _3dproj = new _3dTextProjection(this.ThreeDView);
                docklayout.Text = StringResourceTable.ReadInternedString(156781);
                this.ThreeDPanel.Controls.Add(_3dproj);
                _3dproj.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dproj.Width) / 2, _3dproj.Location.Y);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void textfilleffect_Click(object sender, System.EventArgs e)
        {
            try
            {
                ThreeDPanel.Controls.Clear();
                docklayout.Text = StringResourceTable.ReadInternedString(156818);
                using (BusyScope busyScope = new BusyScope(true))
                {
                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(156857));
                    }
                    this.ThreeDView.FillEffect().ShowDialog();
                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(156972));
                    }
                }
                AppState.IsPaintNeeded = false;
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void material_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(157085));
                }
                ThreeDPanel.Controls.Clear();
                this.ThreeDView.LightModel().EnableLighting = true;
                this.ThreeDView.LightModel().SetLightScheme(default(N3DTEXTLib.LightScheme));
                using (BusyScope busyScope = new BusyScope(true))
                {
                    this.ThreeDView.Material().ShowDialog();
                }
                docklayout.Text = StringResourceTable.ReadInternedString(157182);
                AppState.IsPaintNeeded = false;
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(157215));
                }
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem66_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - background");
                }
                ThreeDPanel.Controls.Clear();
                // self background selection
                using (BusyScope busyScope = new BusyScope(true))
                {
                    this.ThreeDView.Background().FillEffect().ShowDialog();
                }
                docklayout.Text = StringResourceTable.ReadInternedString(157464);
                AppState.IsPaintNeeded = false;
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem63_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - Jitter effect.");
                }
                ThreeDPanel.Controls.Clear();
                _3dTextJitter _3djit = new _3dTextJitter(ThreeDView, ThreeDPanel);
                this.ThreeDPanel.Controls.Add(_3djit);
                _3djit.Location = new System.Drawing.Point((ThreeDPanel.Width - _3djit.Width) / 2, _3djit.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(157606);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem65_Click(object sender, System.EventArgs e)
        {
            try
            {
                ThreeDPanel.Controls.Clear();
                // self alias mode selection
                _3dTextAntialias aliasing = new _3dTextAntialias(ThreeDView, ThreeDPanel);
                aliasing.Dock = DockStyle.Fill;
                this.ThreeDPanel.Controls.Add(aliasing);
                docklayout.Text = StringResourceTable.ReadInternedString(157635);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void chkProgressiveSmoothing_Click(object sender, System.EventArgs e)
        {
        }

        private void AdvancLighting_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - Advanced lightning.");
                }
                if (_3dAdvancedlightning == null)
                    _3dAdvancedlightning = new LighteningControls();
                _3dAdvancedlightning.GetCntrls(ThreeDPanel, ThreeDView, bIsSingleDimensional);
                this.ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dAdvancedlightning);
                _3dAdvancedlightning.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dAdvancedlightning.Width) / 2, _3dAdvancedlightning.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(157781);
            } //Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//catch block
        }

        private void extrusion_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(157826));
                }
                _3dTextExtrusion _3dextrusion = new _3dTextExtrusion();
                _3dextrusion.GetCntrls(ThreeDPanel, ThreeDView, bIsSingleDimensional);
                this.ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dextrusion);
                _3dextrusion.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dextrusion.Width) / 2, _3dextrusion.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(157907);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        /// <summary>
        /// lighting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lighting_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - lightning.");
                }
                ThreeDPanel.Controls.Clear();

                using (BusyScope busyScope = new BusyScope(true))
                {
                    this.ThreeDView.LightModel().ShowDialog();
                }
                AppState.IsPaintNeeded = false;
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("End lightning.");
                }
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem67_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - backgrndScreenCapture");
                }
                _3dTextScreenCapture _3dcap = new _3dTextScreenCapture(this.ThreeDView, Support.CaptureHost.ThreeDCaptureType.Background);
                ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dcap);
                _3dcap.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dcap.Width) / 2, _3dcap.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(158340);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void ButtonItem71_Click(object sender, System.EventArgs e)
        {

            try
            {
                _3dTextScreenCapture _3dcap = new _3dTextScreenCapture(this.ThreeDView, Support.CaptureHost.ThreeDCaptureType.Text);
                ThreeDPanel.Controls.Clear();
                this.ThreeDPanel.Controls.Add(_3dcap);
                _3dcap.Location = new System.Drawing.Point((ThreeDPanel.Width - _3dcap.Width) / 2, ThreeDPanel.Location.Y);
                docklayout.Text = StringResourceTable.ReadInternedString(158407);
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - textscreencapture");
                }
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }
        public event System.EventHandler ImageLibrary_Click;
        private void buttonItem22_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("CONTROLAREA - image library.");
                }
                ImageLibrary_Click(sender, e);
            }//Try Block.
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }//
        }

        private void tmrDisplayTransparencyEncodingMsg_Tick(object sender, EventArgs e)
        {
        }
    }//End Class
}//Namespace
