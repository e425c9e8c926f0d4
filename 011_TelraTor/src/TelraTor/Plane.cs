/*
 * Lets the user preview and apply a plane lighting effect, built from a Leadtools PlaneCommand, to
 * an image shown in a pair of before/after RasterImageViewers. SetControls (or the six-argument
 * constructor) attaches the viewers and stores the source image in the static originalimage. Each
 * slider, color picker, position combo or checkbox change calls UpdatePaintValues, which clones
 * that source, runs DoEffect on the clone and shows the result in the after viewer. Next_Click
 * runs the same command on the before viewer's image, logs the settings through LogMessage, resets
 * the controls and makes the applied image the new source. The bEffectsApply and bNotCustom flags
 * carry state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools.WinForms;
using Leadtools;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using TelraTor;
using LogicNP.CryptoLogger;
using TelraTor.Class;
using Leadtools.Codecs;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing;
using Support;

namespace TelraTor
{
    /// <summary>
    /// Holds the effect settings in public int fields that mirror the sliders. Both DoEffect and
    /// Next_Click read those fields to build a fresh PlaneCommand on every call.
    /// </summary>
    public sealed class Plane : UserControl
    {
        /// <summary>
        /// Static, so every Plane instance shares it. It is the image each preview clones from, and
        /// Next_Click repoints it at the applied image so later previews build on the committed
        /// result.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Static like originalimage. It holds the latest preview result, and UpdatePaintValues
        /// disposes the old one before storing the next.
        /// </summary>
        public static RasterImage afterimage;
        public int iSliderInitialVal;
        public int iBrightnessLength;
        /// <summary>
        /// iStartBright is fed by the valuetoset slider and iEndBright by CountStartslider, so the
        /// field names do not match the slider names.
        /// </summary>
        public int iStartBright, iEndBright, iStretch;
        string sPlaneDirection;
        System.Drawing.ColorConverter cc;
        /// <summary>
        /// Set only from t2color in direction4button_SelectedColorChanged and passed as the
        /// command's BrightColor. Until that handler fires it keeps its default value.
        /// </summary>
        System.Drawing.Color color;
        RasterImageViewer viewerintialImg;
        RasterImageViewer viewerAftereImg;
        BitmapViewer viewerInitialBmp;
        BitmapViewer viewerAfterBmp;
        /// <summary>
        /// While true, the slider handlers skip the preview rebuild. Next_Click sets it around its
        /// slider resets, and stretchslider_ValueChanged clears it.
        /// </summary>
        public bool bEffectsApply;
        private BackgroundImageManager objBackgroundManager;
        private TelraTor.Class.clsGeneral objGeneral;
        /// <summary>
        /// Next_Click treats ClickX and ClickY as coordinates in the after viewer's image and
        /// scales them to the before viewer's image. DoEffect uses them as they are.
        /// </summary>
        public int ClickX;
        public int ClickY;
        /// <summary>
        /// When true, the command centre comes from ClickX/ClickY; when false, it comes from the
        /// directioncombo index. checkBox1, getpoint, CheckRegion and CheckCustom all set it.
        /// </summary>
        bool bNotCustom;

        public Plane()
        {

            InitializeComponent();
            try
            {
                // Centres the button horizontally. With the designer width of 220 and a button
                // width of 134, X becomes (220 - 134) / 2 = 43.
                direction1button.Location = new Point((this.Width - direction1button.Width) / 2, direction1button.Location.Y);
    

            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Attaches the viewers the same way SetControls does. It leaves viewerInitialBmp and
        /// viewerAfterBmp unset, and Next_Click needs them, so SetControls must still run before an
        /// apply.
        /// </summary>
        public Plane(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, System.Windows.Forms.Panel panl1, System.Windows.Forms.Panel panl2)
        {
            try
            {
                InitializeComponent();
                // The clone becomes the initial preview image. originalimage keeps a reference to
                // newImage itself, not a copy.
                CloneCommand clone = new CloneCommand();
                RasterImageChangedFlags retFlags = clone.Run(newImage);
             
               
                originalimage = newImage;
                afterimage = clone.DestinationImage;

                                           
                viewerintialImg = new RasterImageViewer();
                viewerintialImg = beforeViewer; //initial centered container of image
                viewerAftereImg = new RasterImageViewer();
                viewerAftereImg = afterViewer;   //after image view stored
               
                viewerintialImg.BringToFront();
                viewerAftereImg.BringToFront();

            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            
        }
        /// <summary>
        /// Disposes off the components created
        /// </summary>
        /// <param name="disposing"></param>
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

        #region Component Designer generated code

        /// <summary>
        /// The items are added to directioncombo in the order top-left, top-right, bottom-left,
        /// bottom-right, centre. That index order is what the switch cases 0 to 4 in DoEffect and
        /// Next_Click depend on, so reordering the items changes where the effect is centred.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plane));
            this.brightnessslider = new DevComponents.DotNetBar.Controls.Slider();
            this.valuetoset = new DevComponents.DotNetBar.Controls.Slider();
            this.CountStartslider = new DevComponents.DotNetBar.Controls.Slider();
            this.stretchslider = new DevComponents.DotNetBar.Controls.Slider();
            this.direction1button = new DevComponents.DotNetBar.ButtonX();
            this.titleLabel = new System.Windows.Forms.Label();
            this.brightnessLabel = new System.Windows.Forms.Label();
            this.startBrightLabel = new System.Windows.Forms.Label();
            this.endBrightLabel = new System.Windows.Forms.Label();
            this.stretchLabel = new System.Windows.Forms.Label();
            this.removeTextLabel = new System.Windows.Forms.Label();
            this.PositionLabel = new System.Windows.Forms.Label();
            this.directioncombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.topLeftItem = new DevComponents.Editors.ComboItem();
            this.topRightItem = new DevComponents.Editors.ComboItem();
            this.bottomLeftItem = new DevComponents.Editors.ComboItem();
            this.bottomRightItem = new DevComponents.Editors.ComboItem();
            this.centerItem = new DevComponents.Editors.ComboItem();
            this.fliptlabel = new System.Windows.Forms.Label();
            this.t1color = new DevComponents.DotNetBar.ColorPickerButton();
            this.t2color = new DevComponents.DotNetBar.ColorPickerButton();
            this.checkBox1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // brightnessslider
            // 
            this.brightnessslider.FocusCuesEnabled = false;
            this.brightnessslider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.brightnessslider.LabelWidth = 25;
            this.brightnessslider.Location = new System.Drawing.Point(70, 25);
            this.brightnessslider.Name = StringResourceTable.ReadInternedString(37041);
            this.brightnessslider.Size = new System.Drawing.Size(145, 30);
            this.brightnessslider.TabIndex = 3;
            this.brightnessslider.Text = StringResourceTable.ReadInternedString(1727);
            this.brightnessslider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.brightnessslider.Value = 0;
            this.brightnessslider.ValueChanged += new System.EventHandler(this.brightnessslider_ValueChanged);
            // 
            // valuetoset
            // 
            this.valuetoset.FocusCuesEnabled = false;
            this.valuetoset.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.valuetoset.LabelWidth = 25;
            this.valuetoset.Location = new System.Drawing.Point(70, 49);
            this.valuetoset.Name = StringResourceTable.ReadInternedString(37070);
            this.valuetoset.Size = new System.Drawing.Size(145, 30);
            this.valuetoset.TabIndex = 3;
            this.valuetoset.Text = StringResourceTable.ReadInternedString(1727);
            this.valuetoset.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.valuetoset.Value = 0;
            this.valuetoset.ValueChanged += new System.EventHandler(this.valuetoset_ValueChanged);
            // 
            // CountStartslider
            // 
            this.CountStartslider.FocusCuesEnabled = false;
            this.CountStartslider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.CountStartslider.LabelWidth = 25;
            this.CountStartslider.Location = new System.Drawing.Point(70, 73);
            this.CountStartslider.Name = StringResourceTable.ReadInternedString(37101);
            this.CountStartslider.Size = new System.Drawing.Size(145, 30);
            this.CountStartslider.TabIndex = 3;
            this.CountStartslider.Text = StringResourceTable.ReadInternedString(1727);
            this.CountStartslider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.CountStartslider.Value = 0;
            this.CountStartslider.ValueChanged += new System.EventHandler(this.CountStartslider_ValueChanged);
            // 
            // stretchslider
            // 
            this.stretchslider.FocusCuesEnabled = false;
            this.stretchslider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.stretchslider.LabelWidth = 25;
            this.stretchslider.Location = new System.Drawing.Point(70, 97);
            this.stretchslider.Name = StringResourceTable.ReadInternedString(37128);
            this.stretchslider.Size = new System.Drawing.Size(145, 30);
            this.stretchslider.TabIndex = 3;
            this.stretchslider.Text = StringResourceTable.ReadInternedString(1727);
            this.stretchslider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.stretchslider.Value = 0;
            this.stretchslider.ValueChanged += new System.EventHandler(this.stretchslider_ValueChanged);
            // 
            // direction1button
            // 
            this.direction1button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.direction1button.BackColor = System.Drawing.SystemColors.Control;
            this.direction1button.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.direction1button.Location = new System.Drawing.Point(70, 234);
            this.direction1button.Name = StringResourceTable.ReadInternedString(37151);
            this.direction1button.Size = new System.Drawing.Size(134, 23);
            this.direction1button.TabIndex = 5;
            this.direction1button.Text = StringResourceTable.ReadInternedString(37194);
            this.direction1button.Click += new System.EventHandler(this.Next_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(5, 5);
            this.titleLabel.Name = StringResourceTable.ReadInternedString(602);
            this.titleLabel.Size = new System.Drawing.Size(48, 16);
            this.titleLabel.TabIndex = 6;
            this.titleLabel.Text = StringResourceTable.ReadInternedString(37217);
            // 
            // brightnessLabel
            // 
            this.brightnessLabel.AutoSize = true;
            this.brightnessLabel.Location = new System.Drawing.Point(6, 33);
            this.brightnessLabel.Name = StringResourceTable.ReadInternedString(37228);
            this.brightnessLabel.Size = new System.Drawing.Size(56, 13);
            this.brightnessLabel.TabIndex = 7;
            this.brightnessLabel.Text = StringResourceTable.ReadInternedString(36055);
            // 
            // startBrightLabel
            // 
            this.startBrightLabel.AutoSize = true;
            this.startBrightLabel.Location = new System.Drawing.Point(6, 57);
            this.startBrightLabel.Name = StringResourceTable.ReadInternedString(37255);
            this.startBrightLabel.Size = new System.Drawing.Size(59, 13);
            this.startBrightLabel.TabIndex = 8;
            this.startBrightLabel.Text = StringResourceTable.ReadInternedString(37284);
            // 
            // endBrightLabel
            // 
            this.endBrightLabel.AutoSize = true;
            this.endBrightLabel.Location = new System.Drawing.Point(6, 81);
            this.endBrightLabel.Name = StringResourceTable.ReadInternedString(37309);
            this.endBrightLabel.Size = new System.Drawing.Size(56, 13);
            this.endBrightLabel.TabIndex = 9;
            this.endBrightLabel.Text = StringResourceTable.ReadInternedString(37334);
            // 
            // stretchLabel
            // 
            this.stretchLabel.AutoSize = true;
            this.stretchLabel.Location = new System.Drawing.Point(6, 105);
            this.stretchLabel.Name = StringResourceTable.ReadInternedString(37355);
            this.stretchLabel.Size = new System.Drawing.Size(41, 13);
            this.stretchLabel.TabIndex = 10;
            this.stretchLabel.Text = StringResourceTable.ReadInternedString(871);
            // 
            // removeTextLabel
            // 
            this.removeTextLabel.AutoSize = true;
            this.removeTextLabel.Location = new System.Drawing.Point(6, 153);
            this.removeTextLabel.Name = StringResourceTable.ReadInternedString(37376);
            this.removeTextLabel.Size = new System.Drawing.Size(61, 13);
            this.removeTextLabel.TabIndex = 11;
            this.removeTextLabel.Text = StringResourceTable.ReadInternedString(37405);
            // 
            // PositionLabel
            // 
            this.PositionLabel.AutoSize = true;
            this.PositionLabel.Location = new System.Drawing.Point(6, 177);
            this.PositionLabel.Name = StringResourceTable.ReadInternedString(4934);
            this.PositionLabel.Size = new System.Drawing.Size(44, 13);
            this.PositionLabel.TabIndex = 13;
            this.PositionLabel.Text = StringResourceTable.ReadInternedString(4957);
            // 
            // directioncombo
            // 
            this.directioncombo.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.directioncombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.directioncombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directioncombo.FormattingEnabled = true;
            this.directioncombo.ItemHeight = 12;
            this.directioncombo.Items.AddRange(new object[] {
            this.topLeftItem,
            this.topRightItem,
            this.bottomLeftItem,
            this.bottomRightItem,
            this.centerItem});
            this.directioncombo.Location = new System.Drawing.Point(70, 178);
            this.directioncombo.Name = StringResourceTable.ReadInternedString(4808);
            this.directioncombo.Size = new System.Drawing.Size(120, 18);
            this.directioncombo.TabIndex = 14;
            this.directioncombo.SelectedIndexChanged += new System.EventHandler(this.directioncombo_SelectedIndexChanged);
            // 
            // topLeftItem
            // 
            this.topLeftItem.Text = StringResourceTable.ReadInternedString(4837);
            // 
            // topRightItem
            // 
            this.topRightItem.Text = StringResourceTable.ReadInternedString(4854);
            // 
            // bottomLeftItem
            // 
            this.bottomLeftItem.Text = StringResourceTable.ReadInternedString(4873);
            // 
            // bottomRightItem
            // 
            this.bottomRightItem.Text = StringResourceTable.ReadInternedString(4896);
            // 
            // centerItem
            // 
            this.centerItem.Text = StringResourceTable.ReadInternedString(4921);
            // 
            // fliptlabel
            // 
            this.fliptlabel.AutoSize = true;
            this.fliptlabel.Location = new System.Drawing.Point(6, 129);
            this.fliptlabel.Name = StringResourceTable.ReadInternedString(18530);
            this.fliptlabel.Size = new System.Drawing.Size(46, 13);
            this.fliptlabel.TabIndex = 15;
            this.fliptlabel.Text = StringResourceTable.ReadInternedString(18555);
            // 
            // t1color
            // 
            this.t1color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.t1color.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.t1color.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(28829))));
            this.t1color.Location = new System.Drawing.Point(70, 124);
            this.t1color.Name = StringResourceTable.ReadInternedString(28872);
            this.t1color.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.t1color.Size = new System.Drawing.Size(37, 23);
            this.t1color.TabIndex = 16;
            this.t1color.SelectedColorChanged += new System.EventHandler(this.direction3button_SelectedColorChanged);
            // 
            // t2color
            // 
            this.t2color.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.t2color.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.t2color.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(37430))));
            this.t2color.Location = new System.Drawing.Point(70, 150);
            this.t2color.Name = StringResourceTable.ReadInternedString(37477);
            this.t2color.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.t2color.Size = new System.Drawing.Size(37, 23);
            this.t2color.TabIndex = 17;
            this.t2color.SelectedColorChanged += new System.EventHandler(this.direction4button_SelectedColorChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.FocusCuesEnabled = false;
            this.checkBox1.Location = new System.Drawing.Point(70, 201);
            this.checkBox1.Name = StringResourceTable.ReadInternedString(4974);
            this.checkBox1.Size = new System.Drawing.Size(120, 23);
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = StringResourceTable.ReadInternedString(4999);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Plane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.t2color);
            this.Controls.Add(this.t1color);
            this.Controls.Add(this.fliptlabel);
            this.Controls.Add(this.directioncombo);
            this.Controls.Add(this.PositionLabel);
            this.Controls.Add(this.removeTextLabel);
            this.Controls.Add(this.stretchLabel);
            this.Controls.Add(this.endBrightLabel);
            this.Controls.Add(this.startBrightLabel);
            this.Controls.Add(this.brightnessLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.direction1button);
            this.Controls.Add(this.stretchslider);
            this.Controls.Add(this.CountStartslider);
            this.Controls.Add(this.valuetoset);
            this.Controls.Add(this.brightnessslider);
            this.Name = StringResourceTable.ReadInternedString(37217);
            this.Size = new System.Drawing.Size(220, 264);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider brightnessslider;
        private DevComponents.DotNetBar.Controls.Slider valuetoset;
        private DevComponents.DotNetBar.Controls.Slider CountStartslider;
        private DevComponents.DotNetBar.Controls.Slider stretchslider;
        private DevComponents.DotNetBar.ButtonX direction1button;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label brightnessLabel;
        private System.Windows.Forms.Label startBrightLabel;
        private System.Windows.Forms.Label endBrightLabel;
        private System.Windows.Forms.Label stretchLabel;
        private System.Windows.Forms.Label removeTextLabel;
        private System.Windows.Forms.Label PositionLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx directioncombo;
        private DevComponents.Editors.ComboItem topLeftItem;
        private DevComponents.Editors.ComboItem topRightItem;
        private DevComponents.Editors.ComboItem bottomLeftItem;
        private DevComponents.Editors.ComboItem bottomRightItem;
        private DevComponents.Editors.ComboItem centerItem;
        private System.Windows.Forms.Label fliptlabel;
        /// <summary>
        /// Its selected color becomes the command's FillColor. Changing it only rebuilds the
        /// preview.
        /// </summary>
        private DevComponents.DotNetBar.ColorPickerButton t1color;
        /// <summary>
        /// Its selected color is copied into the color field, which becomes the command's
        /// BrightColor.
        /// </summary>
        private DevComponents.DotNetBar.ColorPickerButton t2color;
        /// <summary>
        /// Checked selects the clicked-point centre mode and disables the combo. See
        /// checkBox1_CheckedChanged.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox1;

        #endregion

        #region Effect Preview	
        /// <summary>
        /// Rebuilds the preview from scratch on each call, so repeated slider moves never stack
        /// effects on top of each other.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage afterImage;
                
                // Clones the static source rather than reusing afterimage. This way each preview
                // starts from the unmodified image.
                CloneCommand cmdClone = new CloneCommand();
               RasterImageChangedFlags retFlags =  cmdClone.Run(originalimage);
                afterImage = cmdClone.DestinationImage;
                if (objGeneral == null)
                {
                    objGeneral = new clsGeneral();
                }
                // Hands the fresh clone and the before viewer's image to clsGeneral.ResizeImage
                // before the effect runs. The helper object is created lazily on first use.
                objGeneral.ResizeImage(afterImage, viewerintialImg.Image);
            
                // DoEffect returns true in every path, including after it logs a caught exception,
                // so this branch always runs once DoEffect returns.
                if (DoEffect(ref afterImage))
                {

                    // Disposes the previous preview before replacing the shared static reference.
                    // Only the newest preview image stays alive through afterimage.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = afterImage;

                    if (afterimage != null)
                    {
                        viewerAftereImg.Image = afterimage;
                        
                    }

               
                viewerAftereImg.Invalidate();

                }
            }
            catch (Exception esg)
            {

                AppState.Logger.LogError(esg.ToString());

                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the image passed by ref in place through PlaneCommand.Run. It does nothing when
        /// the after viewer has no image yet.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (viewerAftereImg.Image != null)
                {
                    // Runs first so that a region on the before viewer's image can force combo
                    // mode before bNotCustom is read below.
                    CheckRegion();

                    PlaneCommand planeCmd = new PlaneCommand();
                  
                    planeCmd.BrightColor = new RasterColor(color);
                    
                    planeCmd.BrightLength = iBrightnessLength;

                    // Each case takes a corner or the centre of the clone's region bounds. For
                    // example, with Left 10, Top 20, Width 100 and Height 50, case 3 gives (10 +
                    // 100 - 1, 20 + 50 - 1) = (109, 69).
                    if (bNotCustom == false)
                    {
                        switch (directioncombo.SelectedIndex)
                        {
                            case 0:
                                planeCmd.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                break;
                            // The -1 makes the point land on the last column inside the bounds.
                            // With Left 10 and Width 100, that is x = 109, not 110.
                            case 1:

                                planeCmd.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left -1+ effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                planeCmd.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height-1);
                                break;
                            case 3:

                                planeCmd.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width-1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            // Integer halving. Width 100 and Left 10 give x = 60; an odd width
                            // such as 101 also gives 50 + 10 = 60.
                            case 4:

                                planeCmd.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }


                    }

                    // Clicked-point mode uses ClickX and ClickY unscaled, in the preview image's
                    // own coordinates.
                    if (bNotCustom == true)
                    {
                        planeCmd.CenterPoint = new Point(ClickX, ClickY);

                    }

                    planeCmd.EndBright = iEndBright;

                    planeCmd.FillColor = new RasterColor(t1color.SelectedColor);

                    // Turns on bright-to-dark, fill color, repeat and stretch together. Next_Click
                    // sets the same flags, so the applied result follows the same mode as the
                    // preview.
                    planeCmd.Flags = (PlaneCommandFlags.BrightToDark | PlaneCommandFlags.FillColor | PlaneCommandFlags.Repeat | PlaneCommandFlags.Stretch);
                    // Half the preview image's height. Next_Click uses half of the before viewer's
                    // image height instead, so each offset matches the image it runs on.
                    planeCmd.PlaneOffset = viewerAftereImg.Image.Height / 2;
                    planeCmd.PyramidAngle = 0;
                    planeCmd.Repeat = -1;
                    planeCmd.StartBright = iStartBright;
                    planeCmd.Stretch = iStretch;
                    planeCmd.ZValue = 0;
                    RasterImageChangedFlags retFlags = planeCmd.Run(effectedImage);
                }
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            return true;
        }
        #endregion
        #region slidervalue changed
        /// <summary>
        /// Stores the slider value, mirrors it into the slider's text, and rebuilds the preview
        /// unless Next_Click is in the middle of resetting the sliders.
        /// </summary>
        private void brightnessslider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iBrightnessLength = brightnessslider.Value;

                brightnessslider.Text = iBrightnessLength.ToString();
                if (!bEffectsApply)
                {
                    UpdatePaintValues();

                }
            }

            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Drives iStartBright, which both DoEffect and Next_Click pass on as StartBright.
        /// </summary>
        private void valuetoset_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iStartBright = valuetoset.Value;
                valuetoset.Text = iStartBright.ToString();
                if (!bEffectsApply)
                {
                    UpdatePaintValues();

                }
            }

            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Drives iEndBright despite its name, and that field becomes the command's EndBright.
        /// </summary>
        private void CountStartslider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iEndBright = CountStartslider.Value;
                CountStartslider.Text = iEndBright.ToString();

                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }

            }

            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void stretchslider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iStretch = stretchslider.Value;
                stretchslider.Text = iStretch.ToString();
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
                else
                {
                    // This is the only slider handler that clears the flag. It lets Next_Click's
                    // last reset restore normal preview updates.
                    bEffectsApply = false;
                }
                
            }

            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        #endregion

        /// <summary>
        /// Function to Log Error
        /// </summary>
        /// <param name="objError"></param>
        /// <param name="sMessage"></param>

        private void LogMessage(Session objError, string sMessage)
        {
            try
            {
                // Every entry is written inside a scope named after the title label's text. Each
                // entry name joins the title, a fixed resource string and the matching label's
                // text, so the log lists every setting under that title.
                using (objError.EnterMethod(titleLabel.Text))
                {
                    objError.LogInt(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + brightnessLabel.Text, brightnessslider.Value);
                    objError.LogInt(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + startBrightLabel.Text, valuetoset.Value);
                    objError.LogInt(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + endBrightLabel.Text, CountStartslider.Value);
                    objError.LogInt(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + stretchLabel.Text, stretchslider.Value);
                    objError.LogString(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + fliptlabel.Text , t1color.SelectedColor.ToString());
                    objError.LogString(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + removeTextLabel.Text, t2color.SelectedColor.ToString());
                    if (checkBox1.Checked)
                    {
                        // Logs the clicked point multiplied by 6.
                        objError.LogString(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + PositionLabel.Text, StringResourceTable.ReadInternedString(5059) + ClickX * 6 + StringResourceTable.ReadInternedString(5108) + ClickY * 6 + StringResourceTable.ReadInternedString(5111));
                    }
                    else if (!checkBox1.Checked)
                    {
                        // In combo mode the position is logged as the selected item's text, not as
                        // its index.
                        objError.LogString(titleLabel.Text + StringResourceTable.ReadInternedString(1197) + PositionLabel.Text, directioncombo.SelectedItem.ToString());
                    }
                    objError.LogMessage(titleLabel.Text + sMessage);
                }
                // The separator is written after the scope closes, so each logged call is marked
                // off from the next one.
                objError.LogSeparator();
            }
            catch (Exception esg)
            {
                // Failures here go straight to LogError and do not call LogMessage again, so a
                // logging fault cannot recurse.
                AppState.Logger.LogError(esg.ToString());
            }
        }

        /// <summary>
        /// Function for clicking Form Apply
        /// </summary>
        private void Next_Click(object sender, EventArgs e)
        {
            // The reset and refresh steps after the if block run even when the after viewer has no
            // image.
            try
            {
                // Runs the same command setup as DoEffect, but on the before viewer's full image
                // and its own region bounds.
                if (viewerAftereImg.Image != null)
                {
                    PlaneCommand planeCmd = new PlaneCommand();
                   
                    planeCmd.BrightColor = new RasterColor(color);
                    
                    planeCmd.BrightLength = iBrightnessLength;
                    if (bNotCustom == false)
                    {
                        switch (directioncombo.SelectedIndex)
                        {
                            case 0:
                                planeCmd.CenterPoint = new Point(viewerintialImg.Image.GetRegionBounds(null).Left, viewerintialImg.Image.GetRegionBounds(null).Top);
                                break;
                            case 1:

                                planeCmd.CenterPoint = new Point(viewerintialImg.Image.GetRegionBounds(null).Left - 1 + viewerintialImg.Image.GetRegionBounds(null).Width, viewerintialImg.Image.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                planeCmd.CenterPoint = new Point(viewerintialImg.Image.GetRegionBounds(null).Left, viewerintialImg.Image.GetRegionBounds(null).Top + viewerintialImg.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:

                                planeCmd.CenterPoint = new Point(viewerintialImg.Image.GetRegionBounds(null).Left + viewerintialImg.Image.GetRegionBounds(null).Width - 1, viewerintialImg.Image.GetRegionBounds(null).Top + viewerintialImg.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:

                                planeCmd.CenterPoint = new Point(viewerintialImg.Image.GetRegionBounds(null).Width / 2 + viewerintialImg.Image.GetRegionBounds(null).Left, viewerintialImg.Image.GetRegionBounds(null).Height / 2 + viewerintialImg.Image.GetRegionBounds(null).Top);
                                break;
                        }


                    }

                    if (bNotCustom == true)
                    {
                        // The clicked point is scaled by the full-to-preview size ratio here. The
                        // preview in DoEffect uses the unscaled ClickX and ClickY.
                        planeCmd.CenterPoint = new Point(ClickX * viewerintialImg.Image.Width / viewerAftereImg.Image.Width, ClickY * viewerintialImg.Image.Height / viewerAftereImg.Image.Height);

                    }



                    planeCmd.EndBright = iEndBright;

                    planeCmd.FillColor = new RasterColor(t1color.SelectedColor);

                    planeCmd.Flags = (PlaneCommandFlags.BrightToDark | PlaneCommandFlags.FillColor | PlaneCommandFlags.Repeat | PlaneCommandFlags.Stretch);
                    // Half of the full image's height, matching how DoEffect uses half of the
                    // preview's height.
                    planeCmd.PlaneOffset = viewerintialImg.Image.Height / 2;
                    planeCmd.PyramidAngle = 0;
                    planeCmd.Repeat = -1;
                    planeCmd.StartBright = iStartBright;
                    // The height ratio is computed first in integer arithmetic. With a 1200-pixel
                    // full image and a 400-pixel preview, a stretch of 100 becomes 100 × (1200 /
                    // 400) = 300.
                    planeCmd.Stretch = iStretch * (viewerintialImg.Image.Height / viewerAftereImg.Image.Height);
                    planeCmd.ZValue = 0;
                    // Changes the before viewer's image in place, which commits the effect.
                    RasterImageChangedFlags retFlags = planeCmd.Run(viewerintialImg.Image);
                    // Applies are logged to AppState.Logger2, while every error path in this
                    // control logs to AppState.Logger.
                    LogMessage(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                }
                // Clears the floater and both regions, so the next preview centres on the bounds
                // that GetRegionBounds(null) reports for an image with no region.
                viewerintialImg.FloaterImage = null;
                viewerintialImg.Image.MakeRegionEmpty();
                viewerAftereImg.Image.MakeRegionEmpty();
                checkBox1.Checked = false;
                checkBox1.Enabled = true;
                directioncombo.Enabled = true;
                // The applied image becomes the new preview source for every Plane instance,
                // because the field is static.
                originalimage = viewerintialImg.Image;
                bEffectsApply = true;
                brightnessslider.Value = iSliderInitialVal;
                valuetoset.Value = iSliderInitialVal;
                CountStartslider.Value = iSliderInitialVal;
                // This reset must stay last because its handler is the one that clears
                // bEffectsApply, and the flag is also cleared after it in case no change fired.
                // The three resets before it run while the flag is set, so they do
                // not rebuild the preview.
                stretchslider.Value = iSliderInitialVal;
                bEffectsApply = false;
    
                // Gives the after viewer its own clone, so later previews never touch the
                // committed image.
                viewerAftereImg.Image = viewerintialImg.Image.Clone();
                if (objGeneral == null)
                {
                    objGeneral = new clsGeneral();
                }
                objGeneral.ResizeImage(viewerAftereImg.Image, viewerintialImg.Image);

                if (objBackgroundManager == null)
                {
                    objBackgroundManager = new BackgroundImageManager();
                }
                string sTempImage = objBackgroundManager.EnsureWorkingFolder();
                objBackgroundManager.SaveViewerBackground(viewerintialImg, viewerAftereImg);
                // Reloads the bitmap from PowerStudio.sBackImageFile after SaveViewerBackground
                // has run with both viewers.
                viewerInitialBmp.Bitmap.Load(PowerStudio.sBackImageFile);
                // Both bitmap viewers end up holding the same Bitmap object, not two copies.
                viewerAfterBmp.Bitmap = viewerInitialBmp.Bitmap;
                // Clears the shared processing state once the apply has finished.
                AppState.IsProcessing = false;
                viewerintialImg.Focus();
            }

            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }
        /// <summary>
        /// To set the values of Images
        /// </summary>
        /// <param name="newImage"></param>
        /// <param name="beforeViewer"></param>
        /// <param name="afterViewer"></param>
        /// <param name="bmpOriginal"></param>
        /// <param name="bmpThumb"></param>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer,BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            // Wires the control to the caller's viewers and resets every setting to its starting
            // value.
            try
            {
                CloneCommand cmdClone = new CloneCommand();
                RasterImageChangedFlags retFlags = cmdClone.Run(newImage);
                // originalimage keeps a reference to newImage, while afterimage receives the
                // clone.
                originalimage = newImage;
                afterimage = cmdClone.DestinationImage;
                viewerintialImg = new RasterImageViewer();
                viewerintialImg = beforeViewer;
                viewerAftereImg = new RasterImageViewer();
                viewerAftereImg = afterViewer;   //after image view stored
                viewerintialImg.BringToFront();
                viewerAftereImg.BringToFront();
                viewerInitialBmp = bmpOriginal;
                viewerAfterBmp = bmpThumb;
                // The viewers are assigned above these value changes on purpose. A slider's
                // ValueChanged handler rebuilds the preview through them, and bEffectsApply is
                // still false here.
                brightnessslider.Value = 25;
                valuetoset.Value = 55;
                CountStartslider.Value = 0;
                stretchslider.Value = 100;
              
              
                // t2color is set first, so its handler copies Black into color before the combo
                // selection below triggers another preview.
                t2color.SelectedColor = System.Drawing.Color.Black;
                t1color.SelectedColor = System.Drawing.Color.Black;
                // Next_Click resets all four sliders to this value, taken from brightnessslider's
                // minimum even for the other three sliders.
                iSliderInitialVal = brightnessslider.Minimum;
                // Selects the centre item, index 4. Its handler then builds the first preview.
                directioncombo.SelectedIndex = 4;
               
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void directioncombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void direction3button_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void direction4button_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the picker's color into the field that DoEffect uses as BrightColor, then
                // refreshes the preview.
                color = t2color.SelectedColor;
                UpdatePaintValues();

            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Called with a clicked point. It switches to clicked-point mode and refreshes the
        /// preview.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                ClickX = x1;
                ClickY = y1;
                bNotCustom = true;
                // If the box was unchecked, this fires checkBox1_CheckedChanged, which rebuilds
                // the preview once before the explicit call below does it again.
                checkBox1.Checked = true;
                checkBox1.Enabled = true;
                UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }

        }

        private void CheckRegion()
        {
            try
            {
                // This only acts when the before viewer's image has a region: it forces combo mode
                // and disables the checkbox. With no region it leaves the current mode alone.
                if (viewerintialImg.Image.HasRegion)
                {
                    bNotCustom = false;
                    checkBox1.Enabled = false;
                    directioncombo.Enabled = true;
                }
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps bNotCustom and the combo's enabled state in step with the box. Either
                // state change then refreshes the preview.
                if (checkBox1.Checked)
                {
                    bNotCustom = true;
                    directioncombo.Enabled = false;
                }
                else if (!checkBox1.Checked)
                {
                    bNotCustom = false;
                    directioncombo.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        public void CheckCustom()
        {
            try
            {
                // With a region, combo mode is forced. Without one, the mode follows the checkbox,
                // and the checkbox is re-enabled, which CheckRegion never does.
                if (viewerintialImg.Image.HasRegion)
                {
                    checkBox1.Enabled = false;
                    directioncombo.Enabled = true;
                    bNotCustom = false;
                }
                else
                {
                    if (checkBox1.Checked)
                    {
                        directioncombo.Enabled = false;
                        bNotCustom = true;
                    }
                    else if (!checkBox1.Checked)
                    {
                        directioncombo.Enabled = true;
                        bNotCustom = false;
                    }
                    checkBox1.Enabled = true;
                }
                  // The preview is refreshed in both cases, so the after viewer reflects the mode
                  // chosen above.
                  UpdatePaintValues();
            }
            catch (Exception esg)
            {
                AppState.Logger.LogError(esg.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

    }
}
