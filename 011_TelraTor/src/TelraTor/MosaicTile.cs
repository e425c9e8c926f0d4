/*
 * A WinForms panel that previews and applies a mosaic-tiles effect to an image shown in two
 * caller-supplied viewers. SetControls (or the second constructor) stores the viewers and images.
 * The static originalimage and afterimage fields are shared by every instance. Each slider or
 * color change stores its value in a field and, unless an apply is in progress, calls
 * UpdatePaintValues. That method clones originalimage, runs DoEffect on the clone and shows the
 * result in the after viewer. The Apply button runs the effect on the before viewer's image, makes
 * that image the new originalimage, resets the controls and saves the viewer backgrounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing; 
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Effects;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.SpecialEffects;
using Support;


namespace TelraTor
{
    public sealed class MosaicTile : UserControl
    {
        public MosaicTile()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            try
            {
                // Centers the button horizontally in the panel; for example, a panel width of 223
                // and a button width of 134 give x = (223 - 134) / 2 = 44 with integer division.
                btnApply.Location = new Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y); 
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Does the same setup as SetControls except for the bitmap viewers and the control
        /// defaults, inside one try block so a failure is only logged.
        /// </summary>
        public MosaicTile(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                {
                    InitializeComponent();
                    // make a clone copy of the given original image
                    CloneCommand cloneCommand = new CloneCommand();
                    // originalimage keeps the caller's image itself, while afterimage holds an
                    // independent clone of it.
                    RasterImageChangedFlags flags = cloneCommand.Run(newImage);
                    originalimage = newImage;
                    afterimage = cloneCommand.DestinationImage;

                    imgBeforeViewer = new RasterImageViewer();
                    // The fields refer to the caller's viewers, so later effects and refreshes act
                    // on controls owned elsewhere.
                    imgBeforeViewer = beforeViewer;
                    imgAfterViewer = new RasterImageViewer();
                    imgAfterViewer = afterViewer;
                    imgBeforeViewer.BringToFront();
                    imgAfterViewer.BringToFront();

                }
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Static, so every MosaicTile instance reads and replaces the same base image.
        /// </summary>
        public static RasterImage originalimage; // to save a given image
        public static RasterImage afterimage; // to save an a processed image

        /// <summary>
        /// Set to the opacity slider's minimum in SetControls; Apply resets opacity to it and the
        /// three size sliders to it plus one.
        /// </summary>
        public int iSliderVal;
        public int iOpacity;
        public int iTileWidth;
        public int iTileHeight;
        public int iPenWidth;

        private string sFirstValue;
        private string sSecondValue;
        private ColorConverter colorConverter;
        private Color plBorderColor;
        private Color plTilesColor;
        private RasterImageViewer imgBeforeViewer;
        private RasterImageViewer imgAfterViewer;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgPremium;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer imgTemplate;
        /// <summary>
        /// While true, value changes do not rebuild the preview. Apply sets it so its own control
        /// resets cause no preview work, and a click on any slider or a later value change clears it.
        /// </summary>
        public bool bEffectsApply;
        /// <summary>
        /// True only while Apply resets the controls, so the change handlers it triggers leave
        /// bEffectsApply set and skip the preview rebuild.
        /// </summary>
        private bool bResettingControls;
        private BackgroundImageManager backgroundImageManager;
        private Class.clsGeneral clsGeneral;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider opacitySlider;
        private DevComponents.DotNetBar.Controls.Slider widthSlider;
        private DevComponents.DotNetBar.Controls.Slider heightSlider;
        private DevComponents.DotNetBar.Controls.Slider penWidthSlider;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblPenWidth;
        private System.Windows.Forms.Label lblBorderColor;
        private System.Windows.Forms.Label lblTilesColor;
        private DevComponents.DotNetBar.ColorPickerButton pbBorderColor;
        private DevComponents.DotNetBar.ColorPickerButton pbTilesColor;

        /// <summary>
        /// Rebuilds the preview from the untouched base image each time, so effects never stack
        /// from one slider move to the next.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage effectedImage;
                // clone the original image
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags flags = cloneCommand.Run(originalimage);
                effectedImage = cloneCommand.DestinationImage;
                if( clsGeneral == null)
                    clsGeneral = new Class.clsGeneral();
                // The clone is passed with the before viewer's image to ResizeImage before the
                // effect runs, so the effect works on what that call leaves in the clone.
                clsGeneral.ResizeImage(effectedImage, imgBeforeViewer.Image);
                //run the command
                if (DoEffect(ref effectedImage))
                {
                    // The previous preview image is disposed before the new one replaces it, so
                    // repeated slider moves do not pile up unreleased images.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    //retrieve the command detination image
                    afterimage = effectedImage;
                    if (afterimage != null)
                        imgAfterViewer.Image = afterimage;
                    // refresh the viewer
                    imgAfterViewer.Invalidate();
                }
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Applies the mosaic in place to the image passed by reference, but only when the after
        /// viewer already has an image. It returns true on every path, including after a logged
        /// exception.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                if (imgAfterViewer.Image != null)
                {
                    // Only the case where all three are zero is lifted to 1. A single zero value
                    // alongside non-zero ones is passed through unchanged.
                    if (iTileWidth == 0 && iTileHeight == 0 && iPenWidth == 0)
                    {
                        iTileWidth = 1;
                        iTileHeight = 1;
                        iPenWidth = 1;
                    }

                    //run mosaic tiles effect
                    MosaicTilesCommand mosaicTilesCommand = new MosaicTilesCommand();
                    mosaicTilesCommand.BorderColor = new RasterColor(plBorderColor);
                    mosaicTilesCommand.Flags = MosaicTilesCommandFlags.NoHorizontalSymmetry;
                    mosaicTilesCommand.Opacity = iOpacity;
                    mosaicTilesCommand.TileWidth = iTileWidth;
                    mosaicTilesCommand.TileHeight = iTileHeight;
                    // The tile origin is the center of the region bounds; for example, bounds with
                    // Left 10 and Width 200 give x = 200 / 2 + 10 = 110.
                    mosaicTilesCommand.Origin = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top); 
                    mosaicTilesCommand.TilesColor = new RasterColor(plTilesColor);                    
                    mosaicTilesCommand.ShadowThreshold = 0;
                    mosaicTilesCommand.PenWidth = iPenWidth;
                    RasterImageChangedFlags flags = mosaicTilesCommand.Run(effectedImage);
                }
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
            return true;
        }

        /// <summary>
        /// Stores the value, echoes it as the slider text, and rebuilds the preview unless an apply
        /// has just reset the controls. The other three slider handlers follow the same pattern for
        /// their fields.
        /// </summary>
        private void opacitySlider_ValueChanged(object sender, EventArgs e)
        {
            try 
	        {
                iOpacity = opacitySlider.Value;
                opacitySlider.Text = iOpacity.ToString();
                // A change the user makes ends the applied state; a change made by Apply's own
                // reset keeps it.
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                } 
	        }
	        catch (Exception Exc)
	        {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
	        }
        }

        private void widthSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                iTileWidth = widthSlider.Value;
                widthSlider.Text = iTileWidth.ToString();
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        private void heightSlider_ValueChanged(object sender, EventArgs e)
        {
            try 
	        {
                iTileHeight = heightSlider.Value;
                heightSlider.Text = iTileHeight.ToString();
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {                        
                    UpdatePaintValues();
                }
	        }
	        catch (Exception Exc)
	        {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
	        }
        }

        private void penWidthSlider_ValueChanged(object sender, EventArgs e)
        {
            try 
	        {
                iPenWidth = penWidthSlider.Value;
                penWidthSlider.Text = iPenWidth.ToString();
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }	       
	        }
	        catch (Exception Exc)
	        {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
	        }
        }

        /// <summary>
        /// Writes the panel title, each slider value and both selected colors, each labelled with
        /// the title and its label text, then the message, all inside a method scope named after
        /// the title. A separator follows once the scope is closed.
        /// </summary>
        void logEntry(LogicNP.CryptoLogger.Session logger, string sMsg)
        {
            try
            {
                using (IDisposable methodCall = logger.EnterMethod(lblTitle.Text))
                {
                    logger.LogInt(lblTitle.Text + " : " + lblOpacity.Text, opacitySlider.Value);
                    logger.LogInt(lblTitle.Text + " : " + lblWidth.Text, widthSlider.Value);
                    logger.LogInt(lblTitle.Text + " : " + lblHeight.Text, heightSlider.Value);
                    logger.LogInt(lblTitle.Text + " : " + lblPenWidth.Text, penWidthSlider.Value);
                    logger.LogString(lblTitle.Text + " : " + lblBorderColor.Text, pbBorderColor.SelectedColor.ToString());
                    logger.LogString(lblTitle.Text + " : " + lblTilesColor.Text, pbTilesColor.SelectedColor.ToString());
                    logger.LogMessage(lblTitle.Text + sMsg);
                }
                logger.LogSeparator();
            }
            catch (Exception Exc)
            {
                // Failures here go only to the error log, so a logging problem never re-enters
                // logEntry.
                AppState.Logger.LogError(Exc.ToString());
            }
        }
        
        /// <summary>
        /// Commits the effect to the full image unless it is already applied, then clears regions
        /// and floater. It then makes the full image the new base, resets the controls without
        /// triggering a preview, and saves the viewer backgrounds.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // check if the given viewer contains an image
                if (imgAfterViewer.Image != null)
                {
                    // Skipped when bEffectsApply is already set, so a second click without any
                    // change does not apply the mosaic again.
                    if (!bEffectsApply)
                    {
                        if (iTileWidth == 0 && iTileHeight == 0 && iPenWidth == 0)
                        {
                            iTileWidth = 1;
                            iTileHeight = 1;
                            iPenWidth = 1;
                        }
                        // Preview tile sizes are scaled up by the size ratio between the full
                        // image and the preview. For example, a full width of 1000 with a
                        // preview width of 300 turns a tile width of 5 into 5 * 1000 / 300 = 16.
                        //run mosaic tiles effect
                        MosaicTilesCommand mosaicTilesCommand = new MosaicTilesCommand();
                        mosaicTilesCommand.BorderColor = new RasterColor(plBorderColor);
                        mosaicTilesCommand.Flags = MosaicTilesCommandFlags.NoHorizontalSymmetry;
                        mosaicTilesCommand.Opacity = iOpacity;
                        mosaicTilesCommand.TileWidth = iTileWidth * imgBeforeViewer.Image.Width / imgAfterViewer.Image.Width;
                        mosaicTilesCommand.TileHeight = iTileHeight * imgBeforeViewer.Image.Height / imgAfterViewer.Image.Height;
                        // The origin here comes from the full image's region bounds rather than
                        // the preview's, matching the scaled tile sizes.
                        mosaicTilesCommand.Origin = new Point(imgBeforeViewer.Image.GetRegionBounds(null).Width / 2 + imgBeforeViewer.Image.GetRegionBounds(null).Left, imgBeforeViewer.Image.GetRegionBounds(null).Height / 2 + imgBeforeViewer.Image.GetRegionBounds(null).Top);
                        mosaicTilesCommand.TilesColor = new RasterColor(plTilesColor);
                        mosaicTilesCommand.ShadowThreshold = 0;
                        // Pen width is tripled for the full image; for example, a slider value of
                        // 2 draws with a width of 6.
                        mosaicTilesCommand.PenWidth = iPenWidth * 3;
                        RasterImageChangedFlags flags = mosaicTilesCommand.Run(imgBeforeViewer.Image);

                        // Logged to the second logger, unlike the error paths, which use the
                        // first.
                        logEntry(AppState.Logger2, Constants.sPreviewingEffectMessage);
                    }
                }

                // These steps run even when no effect was applied in this click.
                imgBeforeViewer.FloaterImage = null;
                imgBeforeViewer.Image.MakeRegionEmpty();

                imgAfterViewer.Image.MakeRegionEmpty();

                // The edited full image becomes the base, so later previews start from the
                // committed result.
                originalimage = imgBeforeViewer.Image;
                // Both flags are set before the values change and bResettingControls is cleared
                // after, so the handlers fired by the reset neither clear the applied state nor
                // rebuild the preview.
                bEffectsApply = true;
                bResettingControls = true;

                opacitySlider.Value = iSliderVal;
                // With an opacity minimum of 0, the tile and pen sliders go to 1, which is the
                // minimum the designer gives them.
                widthSlider.Value = iSliderVal + 1;
                heightSlider.Value = iSliderVal + 1;
                penWidthSlider.Value = iSliderVal + 1;
                pbBorderColor.SelectedColor = Color.Black; 
                pbTilesColor.SelectedColor = Color.Black;
                bResettingControls = false;
                string sImage = string.Empty;
                if( backgroundImageManager == null) 
                    backgroundImageManager = new BackgroundImageManager();
                sImage = backgroundImageManager.EnsureWorkingFolder();
                backgroundImageManager.SaveViewerBackground(imgBeforeViewer, imgAfterViewer);

                // The bitmap viewer reloads the image file named by PowerStudio.sBackImageFile,
                // and the template viewer is then given the same Bitmap.
                imgPremium.Bitmap.Load(PowerStudio.sBackImageFile); 
                imgTemplate.Bitmap = imgPremium.Bitmap;
                AppState.IsProcessing = false;
                bool bFocus = imgBeforeViewer.Focus();
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Must run before the user touches any control, since the handlers need the viewers it
        /// stores. Each Value or color assignment below raises its change handler, which rebuilds
        /// the preview. Until the colors are set near the end, those early previews use the default
        /// color fields.
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                // make a clone copy of the given original image
                CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags flags = cloneCommand.Run(newImage);
                originalimage = newImage;
                afterimage = cloneCommand.DestinationImage;

                imgBeforeViewer = new RasterImageViewer();
                imgBeforeViewer = beforeViewer;
                imgAfterViewer = new RasterImageViewer();
                imgAfterViewer = afterViewer;
                imgBeforeViewer.BringToFront();
                imgAfterViewer.BringToFront();
                imgPremium = bmpOriginal;
                imgTemplate = bmpThumb;
                
                opacitySlider.Value = 49;

                // The tile size sliders can reach the full preview image size in pixels.
                widthSlider.Maximum = imgAfterViewer.Image.Width;
                heightSlider.Maximum = imgAfterViewer.Image.Height;

                // Images wider than 80 pixels start with 5-pixel tiles; narrower ones start with a
                // single tile as wide as the image, e.g. a width of 60 gives 60.
                if (widthSlider.Maximum > 80)
                {
                    widthSlider.Value = 5;
                }
                else
                {
                    widthSlider.Value = widthSlider.Maximum;
                }
                if (heightSlider.Maximum > 80)
                    heightSlider.Value = 5;
                else
                    heightSlider.Value = heightSlider.Maximum;
                penWidthSlider.Value = 1;
                pbBorderColor.SelectedColor = Color.FromArgb(255,31,73,125);
                pbTilesColor.SelectedColor = Color.FromArgb(255, 132, 162, 198);
                // Captured after the opacity slider is set up, for use by Apply's reset.
                iSliderVal = opacitySlider.Minimum;
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Any click on a slider ends the applied state, so the next value change rebuilds the
        /// preview even if no change happened in between.
        /// </summary>
        private void slider_Click(object sender, EventArgs e)
        {
            bEffectsApply = false;
        }

        /// <summary>
        /// Stores the color and rebuilds the preview under the same rules as the slider handlers;
        /// the tiles color handler below does the same for its field.
        /// </summary>
        private void pbBorderColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try 
	        {
                plBorderColor = pbBorderColor.SelectedColor;
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
	        }
	        catch (Exception Exc)
	        {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
	        }
        }

        private void pbTilesColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                plTilesColor = pbTilesColor.SelectedColor;
                if (!bResettingControls)
                    bEffectsApply = false;
                if (!bEffectsApply)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception Exc)
            {
                AppState.Logger.LogError(Exc.ToString());
                logEntry(AppState.Logger, Constants.sPreparingErrorMessage);
            }
        }

        /// <summary>
        /// Only designer components are disposed here; the viewers and images held in fields are
        /// not released by this method.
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
        /// The designer starting values are assigned before each handler is attached, so building
        /// the controls fires no change handler. The pen width slider is limited to 1 to 5, and the
        /// tile sliders start at a minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MosaicTile));
            this.opacitySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.widthSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.heightSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.penWidthSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblPenWidth = new System.Windows.Forms.Label();
            this.lblBorderColor = new System.Windows.Forms.Label();
            this.lblTilesColor = new System.Windows.Forms.Label();
            this.pbBorderColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.pbTilesColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // opacitySlider
            // 
            this.opacitySlider.FocusCuesEnabled = false;
            this.opacitySlider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.opacitySlider.LabelWidth = 25;
            this.opacitySlider.Location = new System.Drawing.Point(75, 25);
            this.opacitySlider.Name = StringResourceTable.ReadInternedString(2968);
            this.opacitySlider.Size = new System.Drawing.Size(145, 30);
            this.opacitySlider.TabIndex = 2;
            this.opacitySlider.Text = StringResourceTable.ReadInternedString(1727);
            this.opacitySlider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.opacitySlider.Value = 0;
            this.opacitySlider.ValueChanged += new System.EventHandler(this.opacitySlider_ValueChanged);
            this.opacitySlider.Click += new System.EventHandler(this.slider_Click);
            // 
            // widthSlider
            // 
            this.widthSlider.FocusCuesEnabled = false;
            this.widthSlider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.widthSlider.LabelWidth = 25;
            this.widthSlider.Location = new System.Drawing.Point(75, 49);
            this.widthSlider.Minimum = 1;
            this.widthSlider.Name = StringResourceTable.ReadInternedString(176821);
            this.widthSlider.Size = new System.Drawing.Size(145, 30);
            this.widthSlider.TabIndex = 2;
            this.widthSlider.Text = StringResourceTable.ReadInternedString(2137);
            this.widthSlider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.widthSlider.Value = 1;
            this.widthSlider.ValueChanged += new System.EventHandler(this.widthSlider_ValueChanged);
            this.widthSlider.Click += new System.EventHandler(this.slider_Click);
            // 
            // heightSlider
            // 
            this.heightSlider.FocusCuesEnabled = false;
            this.heightSlider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.heightSlider.LabelWidth = 25;
            this.heightSlider.Location = new System.Drawing.Point(75, 73);
            this.heightSlider.Minimum = 1;
            this.heightSlider.Name = StringResourceTable.ReadInternedString(176848);
            this.heightSlider.Size = new System.Drawing.Size(145, 30);
            this.heightSlider.TabIndex = 2;
            this.heightSlider.Text = StringResourceTable.ReadInternedString(2137);
            this.heightSlider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.heightSlider.Value = 1;
            this.heightSlider.ValueChanged += new System.EventHandler(this.heightSlider_ValueChanged);
            this.heightSlider.Click += new System.EventHandler(this.slider_Click);
            // 
            // penWidthSlider
            // 
            this.penWidthSlider.FocusCuesEnabled = false;
            this.penWidthSlider.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.penWidthSlider.LabelWidth = 25;
            this.penWidthSlider.Location = new System.Drawing.Point(75, 97);
            this.penWidthSlider.Maximum = 5;
            this.penWidthSlider.Minimum = 1;
            this.penWidthSlider.Name = StringResourceTable.ReadInternedString(176877);
            this.penWidthSlider.Size = new System.Drawing.Size(145, 30);
            this.penWidthSlider.TabIndex = 2;
            this.penWidthSlider.Text = StringResourceTable.ReadInternedString(2137);
            this.penWidthSlider.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.penWidthSlider.Value = 1;
            this.penWidthSlider.ValueChanged += new System.EventHandler(this.penWidthSlider_ValueChanged);
            this.penWidthSlider.Click += new System.EventHandler(this.slider_Click);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.btnApply.Location = new System.Drawing.Point(75, 184);
            this.btnApply.Name = StringResourceTable.ReadInternedString(176902);
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = StringResourceTable.ReadInternedString(176945);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(602);
            this.lblTitle.Size = new System.Drawing.Size(89, 16);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(118737);
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(6, 33);
            this.lblOpacity.Name = StringResourceTable.ReadInternedString(3173);
            this.lblOpacity.Size = new System.Drawing.Size(43, 13);
            this.lblOpacity.TabIndex = 6;
            this.lblOpacity.Text = StringResourceTable.ReadInternedString(3194);
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(6, 57);
            this.lblWidth.Name = StringResourceTable.ReadInternedString(176980);
            this.lblWidth.Size = new System.Drawing.Size(55, 13);
            this.lblWidth.TabIndex = 7;
            this.lblWidth.Text = StringResourceTable.ReadInternedString(177005);
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 81);
            this.lblHeight.Name = StringResourceTable.ReadInternedString(177026);
            this.lblHeight.Size = new System.Drawing.Size(58, 13);
            this.lblHeight.TabIndex = 8;
            this.lblHeight.Text = StringResourceTable.ReadInternedString(177053);
            // 
            // lblPenWidth
            // 
            this.lblPenWidth.AutoSize = true;
            this.lblPenWidth.Location = new System.Drawing.Point(6, 105);
            this.lblPenWidth.Name = StringResourceTable.ReadInternedString(177076);
            this.lblPenWidth.Size = new System.Drawing.Size(57, 13);
            this.lblPenWidth.TabIndex = 9;
            this.lblPenWidth.Text = StringResourceTable.ReadInternedString(177099);
            // 
            // lblBorderColor
            // 
            this.lblBorderColor.AutoSize = true;
            this.lblBorderColor.Location = new System.Drawing.Point(6, 129);
            this.lblBorderColor.Name = StringResourceTable.ReadInternedString(21411);
            this.lblBorderColor.Size = new System.Drawing.Size(65, 13);
            this.lblBorderColor.TabIndex = 10;
            this.lblBorderColor.Text = StringResourceTable.ReadInternedString(21440);
            // 
            // lblTilesColor
            // 
            this.lblTilesColor.AutoSize = true;
            this.lblTilesColor.Location = new System.Drawing.Point(6, 153);
            this.lblTilesColor.Name = StringResourceTable.ReadInternedString(177118);
            this.lblTilesColor.Size = new System.Drawing.Size(56, 13);
            this.lblTilesColor.TabIndex = 11;
            this.lblTilesColor.Text = StringResourceTable.ReadInternedString(177145);
            // 
            // pbBorderColor
            // 
            this.pbBorderColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.pbBorderColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.pbBorderColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(39160))));
            this.pbBorderColor.Location = new System.Drawing.Point(75, 125);
            this.pbBorderColor.Name = StringResourceTable.ReadInternedString(39207);
            this.pbBorderColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.pbBorderColor.Size = new System.Drawing.Size(37, 23);
            this.pbBorderColor.TabIndex = 12;
            this.pbBorderColor.SelectedColorChanged += new System.EventHandler(this.pbBorderColor_SelectedColorChanged);
            // 
            // pbTilesColor
            // 
            this.pbTilesColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.pbTilesColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.pbTilesColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(177168))));
            this.pbTilesColor.Location = new System.Drawing.Point(75, 152);
            this.pbTilesColor.Name = StringResourceTable.ReadInternedString(177213);
            this.pbTilesColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.pbTilesColor.Size = new System.Drawing.Size(37, 23);
            this.pbTilesColor.TabIndex = 13;
            this.pbTilesColor.SelectedColorChanged += new System.EventHandler(this.pbTilesColor_SelectedColorChanged);
            // 
            // MosaicTile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pbTilesColor);
            this.Controls.Add(this.pbBorderColor);
            this.Controls.Add(this.lblTilesColor);
            this.Controls.Add(this.lblBorderColor);
            this.Controls.Add(this.lblPenWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.penWidthSlider);
            this.Controls.Add(this.heightSlider);
            this.Controls.Add(this.widthSlider);
            this.Controls.Add(this.opacitySlider);
            this.Name = StringResourceTable.ReadInternedString(177246);
            this.Size = new System.Drawing.Size(223, 212);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
