/*
 * Previews and applies an aging effect (dust, scratches and pits) to an image shown in a pair of
 * viewers. SetControls, or the five-argument constructor, must run before any event handler: it
 * keeps the source image in the static originalimage, clones it into afterimage, and stores the
 * before and after viewers and two bitmap viewers. Slider and color changes update iDustDensity
 * and sColor and, unless an apply is in progress, rebuild the preview from a fresh copy of
 * originalimage in the after viewer. The apply button runs the same effect on the before viewer's
 * image in place, saves the viewer backgrounds and reloads both bitmap viewers. The image and
 * bitmap-viewer fields are static, so every instance of the control shares them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;
using TelraTor.Class;
using Aurigma.GraphicsMill;
using Color = System.Drawing.Color;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Support;

namespace TelraTor
{
    public sealed class Aging : UserControl
    {
        /// <summary>
        /// Source for every preview; after an apply it is replaced by the before viewer's aged
        /// image, so later previews build on the applied result.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Current preview image; it is disposed and replaced each time a new preview is built.
        /// </summary>
        public static RasterImage afterimage;
        public static BitmapViewer _bmpOriginal;
        public static BitmapViewer _bmpThumb;
        /// <summary>
        /// Value the slider is reset to after an apply; SetControls sets it to the slider's
        /// Minimum.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Mirrors the slider value and is passed to AgingCommand.DustDensity; the designer gives
        /// the slider a range of 0 to 1000.
        /// </summary>
        public int iDustDensity;

        private string sColorName;
        private ColorConverter colorConv;
        /// <summary>
        /// Dust color; it stays at the default Color value until ColorValueChanged copies the
        /// picker's selection into it.
        /// </summary>
        private Color sColor;

        private RasterImageViewer _viewer1;
        private RasterImageViewer _viewer2;
        /// <summary>
        /// Set while Apply resets the slider and color picker, so that their change handlers skip
        /// rebuilding the preview.
        /// </summary>
        public bool bEffectsApply;

        private BackgroundImageManager HelperFunction;
        clsGeneral cGeneral;

        private IContainer components;
        private ButtonX buttonX1;
        private Slider sliderItem1;
        private Label lblTitle;
        private Label lblValue;
        private Label lblColor;
        private ColorPickerButton cpbColor;

        public Aging()
        {
            InitializeComponent();
            try
            {
                // Centers the button horizontally; with the designed width of 217 and a button
                // width of 134, x becomes (217 - 134) / 2 = 41.
                this.buttonX1.Location = new Point((this.Width - this.buttonX1.Width) / 2, this.buttonX1.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }

        }
        /// <summary>
        /// Does the same wiring as SetControls but leaves the slider, color picker and iSliderVal
        /// as the designer set them.
        /// </summary>
        public Aging(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                InitializeComponent();
                CloneCommand command1 = new CloneCommand();
                RasterImageChangedFlags command1Changes = command1.Run(newImage);
                originalimage = newImage;
                afterimage = command1.DestinationImage;

                _viewer1 = new RasterImageViewer();
                _viewer1 = beforeViewer;
                _viewer2 = new RasterImageViewer();
                _viewer2 = afterViewer;
                _viewer1.BringToFront();
                // The after viewer is brought forward last, so it ends up above the before viewer.
                _viewer2.BringToFront();
                _bmpOriginal = bmpOriginal;
                _bmpThumb = bmpThumb;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
        }
        /// <summary>
        /// Rebuilds the preview: clones originalimage, passes the copy and the before viewer's
        /// image to clsGeneral.ResizeImage, ages the copy, then shows it in the after viewer.
        /// Working on a clone keeps originalimage untouched between slider moves.
        /// </summary>
        protected void UpdatePaintValues()
        {
            RasterImage destinationImg;
            try
            {

                CloneCommand command1 = new Leadtools.ImageProcessing.CloneCommand();
                RasterImageChangedFlags command1Changes = command1.Run(originalimage);
                destinationImg = command1.DestinationImage;
                if (cGeneral == null)
                    cGeneral = new clsGeneral();
                cGeneral.ResizeImage(destinationImg, _viewer1.Image);
                if (DoEffect(ref destinationImg))
                {
                    // The old preview is disposed before it is replaced, so only the latest clone
                    // is held.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = destinationImg;
                    if (afterimage != null)
                        _viewer2.Image = afterimage;

                    _viewer2.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
        }
        /// <summary>
        /// Runs AgingCommand on effectedImage in place; the ref parameter is never reassigned.
        /// Scratch length is a third of the after viewer's image width, e.g. 900 px gives 300, so
        /// it follows that viewer rather than the image being processed.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                AgingCommand command = new AgingCommand();
                command.DustColor = new RasterColor(sColor);
                command.DustDensity = iDustDensity;
                command.Flags = AgingCommandFlags.AddDust | AgingCommandFlags.ScratchColor | AgingCommandFlags.DustColor | AgingCommandFlags.PitsColor;
                command.HorizontalScratchCount = 10;
                command.MaximumPitSize = 15;
                command.MaximumScratchLength = _viewer2.Image.Width / 3;
                command.PitsColor = new RasterColor(0, 0, 0);
                command.PitsDensity = 10;
                command.ScratchColor = new RasterColor(255, 255, 255);
                command.VerticalScratchCount = 15;

                RasterImageChangedFlags command1Changes = command.Run(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
            return true;
        }
        private void DustValueChanged(object sender, EventArgs e)
        {
            try
            {
                iDustDensity = sliderItem1.Value;
                // Replaces the slider's label text with its numeric value.
                sliderItem1.Text = (iDustDensity).ToString();
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }


        }
        #region NormalLog
        /// <summary>
        /// Writes the title label, slider value and picked color into a method scope named after
        /// the title, then a separator. Its catch only logs the error, because calling cLog there
        /// would recurse.
        /// </summary>
        private void cLog(LogicNP.CryptoLogger.Session session, string sMethodName)
        {
            try
            {
                using (session.EnterMethod(lblTitle.Text))
                {
                    session.LogInt(lblTitle.Text + CLN.sValueLog + lblValue.Text, sliderItem1.Value);
                    session.LogString(lblTitle.Text + CLN.sValueLog + lblColor.Text, cpbColor.SelectedColor.ToString());
                    session.LogMessage(lblTitle.Text + sMethodName);
                }
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }

        }
        #endregion
        #region "Apply Button"
        /// <summary>
        /// Ages the before viewer's image itself with the same settings DoEffect uses; a slider
        /// value of zero does nothing.
        /// </summary>
        private void AgingApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (sliderItem1.Value != 0)
                {
                    AgingCommand command = new AgingCommand();
                    command.DustColor = new RasterColor(sColor);
                    command.DustDensity = iDustDensity;
                    command.Flags = AgingCommandFlags.AddDust | AgingCommandFlags.ScratchColor | AgingCommandFlags.DustColor | AgingCommandFlags.PitsColor;
                    command.HorizontalScratchCount = 10;
                    command.MaximumPitSize = 15;
                    command.MaximumScratchLength = _viewer2.Image.Width / 3;
                    command.PitsColor = new RasterColor(0, 0, 0);
                    command.PitsDensity = 10;
                    command.ScratchColor = new RasterColor(255, 255, 255);
                    command.VerticalScratchCount = 15;
                    RasterImageChangedFlags command1Changes = command.Run(_viewer1.Image);
                    cLog(AppState.Logger2, CLN.sApplyLog);
                    // Clears the floater and both regions so no selection from before the apply
                    // remains on the viewers.
                    _viewer1.FloaterImage = null;
                    _viewer1.Image.MakeRegionEmpty();
                    _viewer2.Image.MakeRegionEmpty();
                    // Raised before the slider and color are reset below, so their change handlers
                    // do not build a new preview; it is cleared again once saving finishes.
                    bEffectsApply = true;
                    sliderItem1.Value = iSliderVal;
                    cpbColor.SelectedColor = Color.Black;
                    // The applied image becomes the new base, so later previews start from it
                    // rather than from the image passed to SetControls.
                    originalimage = _viewer1.Image;
                    if (HelperFunction == null)
                    { HelperFunction = new BackgroundImageManager(); }
                    string ret = HelperFunction.EnsureWorkingFolder();
                    // The background is saved before the bitmap viewer is reloaded from
                    // PowerStudio.sBackImageFile, and the thumbnail then shares that same bitmap
                    // object.
                    HelperFunction.SaveViewerBackground(_viewer1, _viewer2);
                    _bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                    _bmpThumb.Bitmap = _bmpOriginal.Bitmap;
                    AppState.IsProcessing = false;
                    bEffectsApply = false;
                    _viewer1.Focus();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
        }
        #endregion
        /// <summary>
        /// Rebinds the control to a new image and viewers, then resets the slider to 50, the color
        /// to black and the white background. Call it before the user moves the slider.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                CloneCommand command1 = new CloneCommand();
                RasterImageChangedFlags command1Changes = command1.Run(newImage);
                originalimage = newImage;
                afterimage = command1.DestinationImage;
                _viewer1 = new RasterImageViewer();
                _viewer1 = beforeViewer;
                _viewer2 = new RasterImageViewer();
                _viewer2 = afterViewer;
                _viewer1.BringToFront();
                _viewer2.BringToFront();
                _bmpOriginal = bmpOriginal;
                _bmpThumb = bmpThumb;

                sliderItem1.Value = 50;
                cpbColor.SelectedColor = Color.Black;
                // Apply resets the slider to this minimum, not to the starting value of 50.
                iSliderVal = sliderItem1.Minimum;
                this.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
        }
        /// <summary>
        /// Copies the picked color and the current slider value, then rebuilds the preview unless
        /// an apply is resetting the controls.
        /// </summary>
        private void ColorValueChanged(object sender, EventArgs e)
        {
            try
            {
                sColor = cpbColor.SelectedColor;
                iDustDensity = sliderItem1.Value;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }



            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                cLog(AppState.Logger, CLN.sNormalLog);
            }
        }

        /// <summary>
        /// Only designer components are disposed here; the static images stay alive for the other
        /// instances.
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
        /// Designer layout: the slider runs from 0 to a maximum of 1000 and starts at 0, and the
        /// slider, color picker and button are wired to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Aging));
            this.buttonX1 = new ButtonX();
            this.sliderItem1 = new Slider();
            this.lblTitle = new Label();
            this.lblValue = new Label();
            this.lblColor = new Label();
            this.cpbColor = new ColorPickerButton();
            this.SuspendLayout();
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(76, 92);
            this.buttonX1.Name = StringResourceTable.ReadInternedString(186664);
            this.buttonX1.Size = new Size(134, 23);
            this.buttonX1.TabIndex = 2;
            this.buttonX1.Text = StringResourceTable.ReadInternedString(186697);
            this.buttonX1.Click += new EventHandler(this.AgingApplyButton_Click);
            // 
            // sliderItem1
            // 
            this.sliderItem1.FocusCuesEnabled = false;
            this.sliderItem1.LabelPosition = eSliderLabelPosition.Right;
            this.sliderItem1.LabelWidth = 25;
            this.sliderItem1.Location = new Point(55, 25);
            this.sliderItem1.Maximum = 1000;
            this.sliderItem1.Name = StringResourceTable.ReadInternedString(186720);
            this.sliderItem1.Size = new Size(155, 30);
            this.sliderItem1.TabIndex = 3;
            this.sliderItem1.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderItem1.TextColor = Color.FromArgb(64, 64, 64);
            this.sliderItem1.Value = 0;
            this.sliderItem1.ValueChanged += new EventHandler(this.DustValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(StringResourceTable.ReadInternedString(561), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(5, 5);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(602);
            this.lblTitle.Size = new Size(49, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(119105);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new Point(6, 33);
            this.lblValue.Name = StringResourceTable.ReadInternedString(186743);
            this.lblValue.Size = new Size(42, 13);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = StringResourceTable.ReadInternedString(186764);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new Point(6, 57);
            this.lblColor.Name = StringResourceTable.ReadInternedString(2395);
            this.lblColor.Size = new Size(31, 13);
            this.lblColor.TabIndex = 7;
            this.lblColor.Text = StringResourceTable.ReadInternedString(1768);
            // 
            // cpbColor
            // 
            this.cpbColor.AccessibleRole = AccessibleRole.PushButton;
            this.cpbColor.ColorTable = eButtonColor.OrangeWithBackground;
            this.cpbColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(186779))));
            this.cpbColor.Location = new Point(55, 56);
            this.cpbColor.Name = StringResourceTable.ReadInternedString(186814);
            this.cpbColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.cpbColor.Size = new Size(37, 23);
            this.cpbColor.TabIndex = 8;
            this.cpbColor.SelectedColorChanged += new EventHandler(this.ColorValueChanged);
            // 
            // Aging
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.cpbColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.sliderItem1);
            this.Name = StringResourceTable.ReadInternedString(186837);
            this.Size = new Size(217, 123);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
