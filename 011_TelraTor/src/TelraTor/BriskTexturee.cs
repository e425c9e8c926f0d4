/*
 * Hosts the sliders and mortar colour picker that set the parameters of a Leadtools
 * BricksTextureCommand, shows a live preview and applies the effect to the full image. SetControls
 * must run first: it keeps the source image in the static originalimage and a clone in afterimage,
 * and stores the before and after viewers. Each slider or colour change copies its value into an
 * int field and calls UpdatePaintValues. That method clones originalimage, runs DoEffect on the
 * clone and shows the result in the after viewer. btnApply_Click runs the command on the before
 * viewer's image with scaled parameters, then resets the sliders and refreshes the saved
 * backgrounds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using LogicNP.CryptoLogger;
using Leadtools;
using Leadtools.WinForms ;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.SpecialEffects;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill;
using Color = System.Drawing.Color;
using Support;

namespace TelraTor
{
	/// <summary>
	/// Settings panel for the brick texture effect.
	/// </summary>
	public sealed class BriskTexturee : System.Windows.Forms.UserControl
	{
        private DevComponents.DotNetBar.Controls.Slider sldrBrickHeight;
        private DevComponents.DotNetBar.Controls.Slider sldrBrickWidth;
        private DevComponents.DotNetBar.Controls.Slider sldrEgdeWidth;
        private DevComponents.DotNetBar.Controls.Slider sldrBrickSpace;
        private DevComponents.DotNetBar.Controls.Slider sldrBrickShadeAngle;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.Controls.Slider sldrBrickRoughness;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private ColorPickerButton colorPickerMortarColor;
        /// <summary>
        /// Value every slider is set back to after Apply; SetControls fills it with the brick
        /// height slider's Minimum.
        /// </summary>
        public int iSliderVal;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Current effect parameters in slider units; DoEffect and btnApply_Click read them. Edge
        /// width and brick space are raised from 0 to 1 in place before use, so these fields can
        /// differ from the slider values.
        /// </summary>
        public int iBrickHeight = 0, iBrickWidth = 0, iEdgeWidth = 0, iBrickSpace = 0, iBrickShadeAngle = 0, iBrickRoughness = 0;
        string picBrickClick;
        /// <summary>
        /// Static, so all instances share it. It is the image each preview starts from, and after
        /// Apply it points at the before viewer's image so later previews build on the applied
        /// result.
        /// </summary>
        static public RasterImage originalimage;
        /// <summary>
        /// Static preview result shown in the after viewer; UpdatePaintValues disposes the old one
        /// before replacing it.
        /// </summary>
        static public RasterImage afterimage;
        private ColorConverter colorConverter;
        /// <summary>
        /// Set only by the colour picker's change handler; until that fires it holds the default
        /// Color value.
        /// </summary>
        private Color MortarColor;

        /// <summary>
        /// After (preview) viewer passed in by the caller; its image size is the denominator when
        /// Apply scales brick sizes.
        /// </summary>
        private RasterImageViewer viewer2;
        /// <summary>
        /// Before viewer passed in by the caller; Apply runs the command directly on its image.
        /// </summary>
        private RasterImageViewer viewer1;
        /// <summary>
        /// Graphics Mill viewers assigned only in SetControls; btnApply_Click dereferences both, so
        /// Apply needs SetControls to have run.
        /// </summary>
        Aurigma.GraphicsMill.WinControls.BitmapViewer BeforeViewer;
        Aurigma.GraphicsMill.WinControls.BitmapViewer AfterViewer;
        /// <summary>
        /// Set to true once Apply succeeds; nothing in this class clears it.
        /// </summary>
        public bool bEffectsApply = false;

        /// <summary>
        /// Created on first Apply and reused; it saves the viewer backgrounds after the effect is
        /// applied.
        /// </summary>
        private BackgroundImageManager objLastEffects;
        /// <summary>
        /// Created lazily on the first preview.
        /// </summary>
        private TelraTor.Class.clsGeneral objGeneral;


		/// <summary>
		/// Designer-time constructor; it builds the controls without images or viewers, so
		/// SetControls must be called before any slider is moved.
		/// </summary>
		public BriskTexturee()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            try
            {
                // Centres the Apply button horizontally; with the designer size of 228 and a
                // button width of 132 the left edge lands at (228 - 132) / 2 = 48.
                this.btnApply.Location = new Point((this.Width - this.btnApply.Width) / 2, this.btnApply.Location.Y);
            }
            catch (Exception errorLogReport)
            {
                // Logs the exception, then writes the current settings through ErrorLog.
                AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }
		}
        /// <summary>
        /// Does the same image and viewer setup as the first half of SetControls, but leaves
        /// BeforeViewer and AfterViewer unset, so SetControls is still needed before Apply.
        /// </summary>
        public BriskTexturee(RasterImage newImage ,RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView , Panel panl1 , Panel panl2 )
        {
            try
            {
                InitializeComponent();

                //Clone the image
                CloneCommand cloned = new CloneCommand();
                // The clone becomes afterimage, while originalimage keeps a reference to the
                // caller's image rather than a copy.
                RasterImageChangedFlags imgChangedflags = cloned.Run(newImage);

                //Assign OriginalImage == original and AfterImage = cloned image
                originalimage = newImage;
                afterimage = cloned.DestinationImage;

                //Rasterimageviewers objects set according to Leadtools RasterImageViewers
                viewer1 = new RasterImageViewer();
                // The viewer field ends up as the caller's instance; the one created on the
                // previous line is replaced at once.
                viewer1 = beforeViewer;
                viewer2 = new RasterImageViewer();
                viewer2 = afterViewer;
                // Brings the before viewer and then the after viewer to the front, leaving the
                // after viewer on top.
                viewer1.BringToFront();
                viewer2.BringToFront();
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }
        /// <summary>
        /// Rebuilds the preview from scratch each time, so slider changes never stack on top of
        /// each other.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {

                // Starts as a clone of originalimage so the source image is never altered by a
                // preview.
                RasterImage effectedImage;
                // Clone the original
                CloneCommand cloneCommand = new CloneCommand();
                //Run the clone command
                RasterImageChangedFlags cloneFlags = cloneCommand.Run(originalimage);
                // Get the cloned image
                effectedImage = cloneCommand.DestinationImage;

                if (objGeneral == null) { objGeneral = new TelraTor.Class.clsGeneral(); }
                // Passes the clone and the before viewer's image to the helper before the effect
                // runs; its result is not checked.
                objGeneral.ResizeImage(effectedImage, viewer1.Image);

                // Do the effect
                if (DoEffect(ref effectedImage))
                {
                    // Disposes the previous preview before the swap so only the newest result
                    // stays alive.
                    if (afterimage != null) { afterimage.Dispose(); afterimage = null; }
                    afterimage = effectedImage;
                    if (afterimage != null) { viewer2.Image = afterimage; }

                    // Forces the after viewer to repaint with the new image.
                    viewer2.Invalidate();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }
        /// <summary>
        /// Runs the brick texture on the given image in place, using the raw slider values at
        /// preview scale.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {


            // DoEffect reaches its final return true on every path, including after a caught
            // exception. The caller therefore swaps in the image whether or not the command ran.
            try
            {
                // A zero edge width or mortar width is raised to 1 and written back to the field,
                // so Apply later sees 1 as well.
                if (this.iEdgeWidth == 0)
                {
                    this.iEdgeWidth = 1;
                }

                if (this.iBrickSpace == 0)
                {
                    this.iBrickSpace = 1;
                }
                BricksTextureCommand brickCommand = new BricksTextureCommand();
                brickCommand.BricksHeight = this.iBrickHeight;
                brickCommand.BricksWidth = this.iBrickWidth;
                brickCommand.EdgeWidth = this.iEdgeWidth;
                brickCommand.MortarWidth = this.iBrickSpace;
                // The preview uses a row offset of 35, while Apply uses 210, which is six times as
                // much, matching the ×6 it applies to edge and mortar widths.
                brickCommand.RowDifference = 35;
                brickCommand.ShadeAngle = this.iBrickShadeAngle;
                // Smoothed inner edges and a coloured mortar are always on; the mortar takes
                // MortarColor.
                brickCommand.Flags = BricksTextureCommandFlags.SmoothedInEdges | BricksTextureCommandFlags.ColoredMortar;
                brickCommand.MortarColor = new RasterColor(MortarColor);
                brickCommand.MortarRoughness = this.iBrickRoughness;
                brickCommand.MortarRoughnessEvenness = 0;
                brickCommand.BricksRoughness = this.iBrickRoughness;
                // Mortar and bricks share the roughness slider but use different evenness values,
                // 0 and 5.
                brickCommand.BricksRoughnessEvenness = 5;


                // Run the command
                RasterImageChangedFlags cloneFlags = brickCommand.Run(effectedImage);
            }
            catch (Exception exx)
            {
                // The two messages are matched by exact text; they are handled as the
                // cropped-image case rather than logged as errors.
                if (exx.Message == "This command requires 24Bit or Grayscale image" || exx.Message == "This command requires 1,4 or 8 bit Paletted or 16,24,32 bit color or Grayscale or 8, 16 bit paletted")
                {
                    DialogResult res = MessageBoxEx.Show(this, "Cannot apply this effect on this image once user cropped the image. Please undo the crop operation and try again.", "Power Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Clears any selection region, floater and interactive mode on the before
                    // viewer so the user can undo the crop and retry.
                    if (viewer1.Image.HasRegion)
                    {
                        viewer1.Image.MakeRegionEmpty();
                    }
                    if (viewer1.FloaterVisible)
                    {
                        viewer1.FloaterImage = null;
                    }

                    viewer1.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else { AppState.Logger.LogError(exx.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }
            }
            return true;
        }


        /// <summary>
        /// Despite its name, this handler is wired to the edge-width slider and updates iEdgeWidth.
        /// </summary>
        private void sldrBrickWidth_Scroll(object sender, System.EventArgs e)
        {
            try
            {

                iEdgeWidth = sldrEgdeWidth.Value;
                sldrEgdeWidth.Text = this.iEdgeWidth.ToString();
                // The preview is recomputed only when the value is above the slider's Minimum;
                // moving back to the minimum leaves the last preview in place.
                if (this.sldrEgdeWidth.Value > this.sldrEgdeWidth.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        /// <summary>
        /// Handles the brick height slider; recomputes the preview only above the slider's minimum.
        /// </summary>
        private void sldrBrickHeight_Scroll(object sender, System.EventArgs e)
        {
            try
            {
                this.iBrickHeight = sldrBrickHeight.Value;
                sldrBrickHeight.Text = this.iBrickHeight.ToString();
                if (this.sldrBrickHeight.Value > this.sldrBrickHeight.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        /// <summary>
        /// Despite its name, this handler is wired to the brick width slider and updates
        /// iBrickWidth.
        /// </summary>
        private void sldrBrickSpace_Scroll(object sender, System.EventArgs e)
        {
            try
            {
                this.iBrickWidth = sldrBrickWidth.Value;
                sldrBrickWidth.Text = this.iBrickWidth.ToString();
                if (this.sldrBrickWidth.Value > this.sldrBrickWidth.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        /// <summary>
        /// Wired to the slider named sldrBrickSpace; its value becomes iBrickSpace, which DoEffect
        /// uses as the mortar width.
        /// </summary>
        private void sldrMortarWidth_Scroll(object sender, System.EventArgs e)
        {
            try
            {
                this.iBrickSpace = sldrBrickSpace.Value;
                sldrBrickSpace.Text = this.iBrickSpace.ToString();
                if (this.sldrBrickSpace.Value > this.sldrBrickSpace.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        /// <summary>
        /// Handles the shade angle slider, whose designer maximum is 360.
        /// </summary>
        private void sldrBrickShadeAngle_Scroll(object sender, System.EventArgs e)
        {
            try
            {
                this.iBrickShadeAngle = sldrBrickShadeAngle.Value;
                sldrBrickShadeAngle.Text = this.iBrickShadeAngle.ToString();
                if (this.sldrBrickShadeAngle.Value > this.sldrBrickShadeAngle.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        /// <summary>
        /// Handles the roughness slider, whose designer maximum is 300; the value feeds both mortar
        /// and brick roughness.
        /// </summary>
        private void sldrBrickRoughness_Scroll(object sender, System.EventArgs e)
        {
            try
            {
                this.iBrickRoughness = sldrBrickRoughness.Value;
                sldrBrickRoughness.Text = this.iBrickRoughness.ToString();
                if (this.sldrBrickRoughness.Value > this.sldrBrickRoughness.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

        #region ErrorLog(LogicNP.CryptoLogger.Session objSession, string strErrorDescription)
        /*
        '*****************************************
        ' Procedure Name: ErrorLog
        ' 
        ' Description: This procedure logs the current effect settings and a message.
        ' Returns: Nothing
        '******************************************
        */
        private void ErrorLog(LogicNP.CryptoLogger.Session objSession, string strErrorDescription)
        {
            // Writes every slider value and the mortar colour under the panel title, so each log
            // entry carries the settings in force.
            try
            {
                // The method scope is named by the panel's title label, and every entry is
                // prefixed with it.
                using (objSession.EnterMethod(label1.Text))
                {
                    objSession.LogInt(label1.Text + " : " + label32.Text, sldrBrickHeight.Value);
                    objSession.LogInt(label1.Text + " : " + label33.Text, sldrBrickWidth.Value);
                    objSession.LogInt(label1.Text + " : " + label34.Text, sldrEgdeWidth.Value);
                    objSession.LogInt(label1.Text + " : " + label35.Text, sldrBrickSpace.Value);
                    objSession.LogInt(label1.Text + " : " + label36.Text, sldrBrickShadeAngle.Value);
                    objSession.LogInt(label1.Text + " : " + label37.Text, sldrBrickRoughness.Value);
                    objSession.LogString(label1.Text + " : " + label38.Text, colorPickerMortarColor.SelectedColor.ToString());

                    objSession.LogMessage(label1.Text + strErrorDescription);
                }
                // The separator is written after the scope closes, outside the using block.
                objSession.LogSeparator();
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; }        
        }

        #endregion ErrorLog(LogicNP.CryptoLogger.Session objSession, string strErrorDescription)

        /// <summary>
        /// This function will applied the brique effect and make control to its default mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // Applies the effect permanently to the before viewer's image, then resets the panel
            // for the next use.
            try
            {
                if (this.iEdgeWidth == 0)
                { this.iEdgeWidth = 1; }

                if (this.iBrickSpace == 0)
                { this.iBrickSpace = 1; }

                BricksTextureCommand brickCommand = new BricksTextureCommand();

                // The preview sliders work in preview pixels, so brick height is scaled to the
                // full image by the ratio of the two heights.
                // For example, with a full height of 1200 and a preview height of 400, 6 becomes
                // 18. With 1000 and 400, 6 becomes 15.
                brickCommand.BricksHeight = (this.iBrickHeight) * this.viewer1.Image.Height / this.viewer2.Image.Height;
                // Width is scaled the same way as height, using the ratio of the full and
                // preview widths.
                brickCommand.BricksWidth = (this.iBrickWidth) * this.viewer1.Image.Width / this.viewer2.Image.Width;
                // Edge and mortar widths are scaled by a fixed factor of 6 rather than the image
                // ratio; an edge width of 1 becomes 6 and a space of 3 becomes 18.
                brickCommand.EdgeWidth = this.iEdgeWidth * 6;
                brickCommand.MortarWidth = this.iBrickSpace * 6;
                brickCommand.RowDifference = 210;
                brickCommand.ShadeAngle = this.iBrickShadeAngle;
                brickCommand.Flags = BricksTextureCommandFlags.SmoothedInEdges | BricksTextureCommandFlags.ColoredMortar;
                brickCommand.MortarColor = new RasterColor(MortarColor);
                brickCommand.MortarRoughness = this.iBrickRoughness;
                brickCommand.MortarRoughnessEvenness = 0;
                brickCommand.BricksRoughness = this.iBrickRoughness;
                brickCommand.BricksRoughnessEvenness = 5;

                // Run the command
                RasterImageChangedFlags cloneFlags = brickCommand.Run(this.viewer1.Image);

                // Records the applied settings through the second logger with the message from
                // string table entry 900.
                ErrorLog(AppState.Logger2, StringResourceTable.ReadInternedString(900));

                // Removes any floater and both regions so the next preview and apply cover the
                // whole image.
                this.viewer1.FloaterImage = null;
                this.viewer1.Image.MakeRegionEmpty();
                this.viewer2.Image.MakeRegionEmpty();

                // Later previews start from the image that now carries the applied texture.
                originalimage = this.viewer1.Image;

                bEffectsApply = true;
                // Moves all six sliders back to iSliderVal. If the Slider raises ValueChanged
                // here, each handler recomputes the preview only when iSliderVal exceeds that
                // slider's Minimum.
                sldrBrickHeight.Value = iSliderVal;
                sldrBrickWidth.Value = iSliderVal;
                sldrEgdeWidth.Value = iSliderVal;
                sldrBrickSpace.Value = iSliderVal;
                sldrBrickShadeAngle.Value = iSliderVal;
                sldrBrickRoughness.Value = iSliderVal;


                string FilePath = string.Empty;

                // The background manager is created once and reused on later applies.
                if (objLastEffects == null)
                { objLastEffects = new BackgroundImageManager(); }
                objLastEffects.EnsureWorkingFolder();

                // Saves the before and after viewers' backgrounds after the image has been
                // changed.
                objLastEffects.SaveViewerBackground(viewer1, viewer2);

                // Reloads the before bitmap from the shared background file; the after viewer is
                // then given the same Bitmap object rather than a copy.
                BeforeViewer.Bitmap.Load(PowerStudio.sBackImageFile);
                AfterViewer.Bitmap = BeforeViewer.Bitmap;

                // Clears the shared processing flag only when the apply succeeded; the catch path
                // leaves it unchanged.
                AppState.IsProcessing = false;

                viewer1.Focus();
            }
            catch (Exception exx)
            {
                // Same exact-message check as in DoEffect; any other failure is logged with the
                // current settings.
                if (exx.Message == "This command requires 24Bit or Grayscale image" || exx.Message == "This command requires 1,4 or 8 bit Paletted or 16,24,32 bit color or Grayscale or 8, 16 bit paletted")
                {
                    DialogResult res = MessageBoxEx.Show(this, "Cannot apply this effect on this image once user cropped the image. Please undo the crop operation and try again.", "Power Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    if (viewer1.Image.HasRegion)
                    {
                        viewer1.Image.MakeRegionEmpty();
                    }
                    if (viewer1.FloaterVisible)
                    {
                        viewer1.FloaterImage = null;
                    }

                    viewer1.InteractiveMode = RasterViewerInteractiveMode.None;
                }
                else { AppState.Logger.LogError(exx.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }
            }
        }

        /// <summary>
        /// Setting Controls defaults value 
        /// </summary>
        public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            // Prepares the panel for a new image: stores the images and both pairs of viewers,
            // bounds the size sliders and loads the default values.
            try
            {
                //Clone the image
                CloneCommand cloned = new CloneCommand();
                RasterImageChangedFlags imgChangedflags = cloned.Run(newImage);

                //Assign OriginalImage == original and AfterImage = cloned image
                originalimage = newImage;
                afterimage = cloned.DestinationImage;

                //Rasterimageviewers objects set according to Leadtools RasterImageViewers
                viewer1 = new RasterImageViewer();
                // Stores the caller's viewers; the instances created on the line before each
                // assignment are discarded.
                viewer1 = beforeViewer;
                viewer2 = new RasterImageViewer();
                viewer2 = afterViewer;
                viewer1.BringToFront();
                viewer2.BringToFront();

                BeforeViewer = bmpOriginal;
                AfterViewer = bmpThumb;

                // Caps brick height and width at the preview image's size, so a brick can be at
                // most one whole preview image.
                if (viewer2.Image != null)
                {
                    this.sldrBrickHeight.Maximum = this.viewer2.Image.Height;
                    this.sldrBrickWidth.Maximum = this.viewer2.Image.Width;
                }
                // Reads the height slider's Minimum after the maximum is set, for use as the reset
                // value after Apply.
                this.iSliderVal = this.sldrBrickHeight.Minimum;

                // Setting the colour may fire colorPicker1_SelectedColorChanged, which copies it
                // into MortarColor and previews. That happens before the slider defaults below are
                // loaded.
                colorPickerMortarColor.SelectedColor = Color.White;

                // Defaults: height 6, width 21, mortar and edge 0 (raised to 1 when used), shade
                // 180 and roughness 150. Each assignment goes through the matching handler if the
                // slider raises ValueChanged.
                this.sldrBrickHeight.Value = 6;
                this.sldrBrickWidth.Value = 21;
                this.sldrBrickSpace.Value = this.sldrEgdeWidth.Value = 0;
                this.sldrBrickShadeAngle.Value = 180;
                this.sldrBrickRoughness.Value = 150;
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }


        /// <summary>
        /// Copies the picked colour into MortarColor and always refreshes the preview, with no
        /// minimum check.
        /// </summary>
        private void colorPicker1_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                this.MortarColor = this.colorPickerMortarColor.SelectedColor;
                UpdatePaintValues();
            }
            catch (Exception errorLogReport) { AppState.Logger.LogError(errorLogReport.ToString()); ; ErrorLog(AppState.Logger, StringResourceTable.ReadInternedString(951)); }        
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are disposed; the static images and the viewers passed in
			// are left to their owners.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BriskTexturee));
            this.sldrBrickHeight = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrBrickWidth = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrEgdeWidth = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrBrickSpace = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrBrickRoughness = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.sldrBrickShadeAngle = new DevComponents.DotNetBar.Controls.Slider();
            this.label1 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.colorPickerMortarColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // sldrBrickHeight
            // 
            this.sldrBrickHeight.FocusCuesEnabled = false;
            this.sldrBrickHeight.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBrickHeight.LabelWidth = 25;
            this.sldrBrickHeight.Location = new System.Drawing.Point(78, 25);
            this.sldrBrickHeight.Name = "sldrBrickHeight";
            this.sldrBrickHeight.Size = new System.Drawing.Size(145, 30);
            this.sldrBrickHeight.TabIndex = 2;
            this.sldrBrickHeight.Text = "";
            this.sldrBrickHeight.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBrickHeight.Value = 0;
            this.sldrBrickHeight.ValueChanged += new System.EventHandler(this.sldrBrickHeight_Scroll);
            // 
            // sldrBrickWidth
            // 
            this.sldrBrickWidth.FocusCuesEnabled = false;
            this.sldrBrickWidth.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBrickWidth.LabelWidth = 25;
            this.sldrBrickWidth.Location = new System.Drawing.Point(78, 49);
            this.sldrBrickWidth.Name = "sldrBrickWidth";
            this.sldrBrickWidth.Size = new System.Drawing.Size(145, 30);
            this.sldrBrickWidth.TabIndex = 2;
            this.sldrBrickWidth.Text = "";
            this.sldrBrickWidth.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBrickWidth.Value = 0;
            this.sldrBrickWidth.ValueChanged += new System.EventHandler(this.sldrBrickSpace_Scroll);
            // 
            // sldrEgdeWidth
            // 
            this.sldrEgdeWidth.FocusCuesEnabled = false;
            this.sldrEgdeWidth.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrEgdeWidth.LabelWidth = 25;
            this.sldrEgdeWidth.Location = new System.Drawing.Point(78, 73);
            this.sldrEgdeWidth.Name = "sldrEgdeWidth";
            this.sldrEgdeWidth.Size = new System.Drawing.Size(145, 30);
            this.sldrEgdeWidth.TabIndex = 2;
            this.sldrEgdeWidth.Text = "";
            this.sldrEgdeWidth.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrEgdeWidth.Value = 1;
            this.sldrEgdeWidth.ValueChanged += new System.EventHandler(this.sldrBrickWidth_Scroll);
            // 
            // sldrBrickSpace
            // 
            this.sldrBrickSpace.FocusCuesEnabled = false;
            this.sldrBrickSpace.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBrickSpace.LabelWidth = 25;
            this.sldrBrickSpace.Location = new System.Drawing.Point(78, 97);
            this.sldrBrickSpace.Name = "sldrBrickSpace";
            this.sldrBrickSpace.Size = new System.Drawing.Size(145, 30);
            this.sldrBrickSpace.TabIndex = 2;
            this.sldrBrickSpace.Text = "";
            this.sldrBrickSpace.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBrickSpace.Value = 1;
            this.sldrBrickSpace.ValueChanged += new System.EventHandler(this.sldrMortarWidth_Scroll);
            // 
            // sldrBrickRoughness
            // 
            this.sldrBrickRoughness.FocusCuesEnabled = false;
            this.sldrBrickRoughness.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBrickRoughness.LabelWidth = 25;
            this.sldrBrickRoughness.Location = new System.Drawing.Point(78, 145);
            this.sldrBrickRoughness.Maximum = 300;
            this.sldrBrickRoughness.Name = "sldrBrickRoughness";
            this.sldrBrickRoughness.Size = new System.Drawing.Size(145, 30);
            this.sldrBrickRoughness.TabIndex = 2;
            this.sldrBrickRoughness.Text = "";
            this.sldrBrickRoughness.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBrickRoughness.Value = 0;
            this.sldrBrickRoughness.ValueChanged += new System.EventHandler(this.sldrBrickRoughness_Scroll);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnApply.Location = new System.Drawing.Point(88, 205);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(132, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // sldrBrickShadeAngle
            // 
            this.sldrBrickShadeAngle.FocusCuesEnabled = false;
            this.sldrBrickShadeAngle.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrBrickShadeAngle.LabelWidth = 25;
            this.sldrBrickShadeAngle.Location = new System.Drawing.Point(78, 121);
            this.sldrBrickShadeAngle.Maximum = 360;
            this.sldrBrickShadeAngle.Name = "sldrBrickShadeAngle";
            this.sldrBrickShadeAngle.Size = new System.Drawing.Size(145, 30);
            this.sldrBrickShadeAngle.TabIndex = 2;
            this.sldrBrickShadeAngle.Text = "";
            this.sldrBrickShadeAngle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sldrBrickShadeAngle.Value = 0;
            this.sldrBrickShadeAngle.ValueChanged += new System.EventHandler(this.sldrBrickShadeAngle_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Brisk Texture";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 33);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 13);
            this.label32.TabIndex = 7;
            this.label32.Text = "BrickHeight";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 57);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(62, 13);
            this.label33.TabIndex = 8;
            this.label33.Text = "BrickWidth";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 81);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(63, 13);
            this.label34.TabIndex = 9;
            this.label34.Text = "EdgeWidth";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 105);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(38, 13);
            this.label35.TabIndex = 10;
            this.label35.Text = "Space";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 129);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(68, 13);
            this.label36.TabIndex = 11;
            this.label36.Text = "ShadeAngle";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 153);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(61, 13);
            this.label37.TabIndex = 12;
            this.label37.Text = "Roughness";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 177);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(64, 13);
            this.label38.TabIndex = 13;
            this.label38.Text = "Mortar Color";
            // 
            // colorPickerMortarColor
            // 
            this.colorPickerMortarColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerMortarColor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.colorPickerMortarColor.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerMortarColor.Image")));
            this.colorPickerMortarColor.Location = new System.Drawing.Point(80, 174);
            this.colorPickerMortarColor.Name = "colorPickerMortarColor";
            this.colorPickerMortarColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerMortarColor.Size = new System.Drawing.Size(37, 23);
            this.colorPickerMortarColor.TabIndex = 14;
            this.colorPickerMortarColor.SelectedColorChanged += new System.EventHandler(this.colorPicker1_SelectedColorChanged);
            // 
            // BriskTexture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.colorPickerMortarColor);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.sldrBrickRoughness);
            this.Controls.Add(this.sldrBrickShadeAngle);
            this.Controls.Add(this.sldrBrickSpace);
            this.Controls.Add(this.sldrEgdeWidth);
            this.Controls.Add(this.sldrBrickWidth);
            this.Controls.Add(this.sldrBrickHeight);
            this.Name = "BriskTexture";
            this.Size = new System.Drawing.Size(228, 231);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
