/*
 * Provides a panel of sliders and a color picker that drive a diffuse glow effect on a raster
 * image, showing a preview and then committing it. SetControls (or the six-argument constructor)
 * stores the source image in the static originalimage, which all instances share, and keeps the
 * before and after viewers. Each slider or color change stores its value in a field. Unless
 * bEffectsApply is set, the change calls UpdatePaintValues, which clones the original, runs
 * DoEffect on the copy and shows it in the after viewer as afterimage. BtnApply_Click runs the
 * same command on the before viewer's image in place, makes that image the new original and resets
 * the controls.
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
using Support;
using Panel = System.Windows.Forms.Panel;
using PowerStudio = TelraTor.PowerStudio;


namespace TelraTor
{

    public sealed class DiffuseGlow : UserControl
	{
		// Methods
        #region Designer Method
        private IContainer components = null;
        /// <summary>
        /// The penetration, rate and range sliders top out at 1000. Intensity alone spans -1000 to
        /// 1000, so it is the only value that can reach the command as a negative number.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider sliderPenetrationAmount;
        private DevComponents.DotNetBar.Controls.Slider sliderIntensity;
        private DevComponents.DotNetBar.Controls.Slider sliderRate;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.Controls.Slider sliderRange;
        private Label lblTitle;
        private Label lblPenetration;
        private Label lblIntensity;
        private Label lblRate;
        private Label lblRange;
        private Label lblEffectColor;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerEffect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiffuseGlow));
            this.sliderPenetrationAmount = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderIntensity = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderRate = new DevComponents.DotNetBar.Controls.Slider();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.sliderRange = new DevComponents.DotNetBar.Controls.Slider();
            this.lblTitle = new Label();
            this.lblPenetration = new Label();
            this.lblIntensity = new Label();
            this.lblRate = new Label();
            this.lblRange = new Label();
            this.lblEffectColor = new Label();
            this.colorPickerEffect = new DevComponents.DotNetBar.ColorPickerButton();
            base.SuspendLayout();
            this.sliderPenetrationAmount.FocusCuesEnabled = false;
            this.sliderPenetrationAmount.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderPenetrationAmount.LabelWidth = 0x1b;
            this.sliderPenetrationAmount.Location = new System.Drawing.Point(0x53, 0x19);
            this.sliderPenetrationAmount.Maximum = 0x3e8;
            this.sliderPenetrationAmount.Name = "sliderPenetrationAmount";
            this.sliderPenetrationAmount.Size = new System.Drawing.Size(0x91, 30);
            this.sliderPenetrationAmount.TabIndex = 0;
            this.sliderPenetrationAmount.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderPenetrationAmount.TextColor = System.Drawing.Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderPenetrationAmount.Value = 0;
            this.sliderPenetrationAmount.ValueChanged += new EventHandler(this.SliderPenetrationAmount_ValueChanged);
            this.sliderIntensity.FocusCuesEnabled = false;
            this.sliderIntensity.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderIntensity.LabelWidth = 0x1b;
            this.sliderIntensity.Location = new System.Drawing.Point(0x53, 0x31);
            this.sliderIntensity.Maximum = 0x3e8;
            this.sliderIntensity.Minimum = -1000;
            this.sliderIntensity.Name = "sliderIntensity";
            this.sliderIntensity.Size = new System.Drawing.Size(0x91, 30);
            this.sliderIntensity.TabIndex = 0;
            this.sliderIntensity.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderIntensity.TextColor = System.Drawing.Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderIntensity.Value = 0;
            this.sliderIntensity.ValueChanged += new EventHandler(this.SliderIntensity_ValueChanged);
            this.sliderRate.FocusCuesEnabled = false;
            this.sliderRate.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderRate.LabelWidth = 0x1b;
            this.sliderRate.Location = new System.Drawing.Point(0x53, 0x49);
            this.sliderRate.Maximum = 0x3e8;
            this.sliderRate.Name = "sliderRate";
            this.sliderRate.Size = new System.Drawing.Size(0x91, 30);
            this.sliderRate.TabIndex = 0;
            this.sliderRate.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderRate.TextColor = System.Drawing.Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderRate.Value = 0;
            this.sliderRate.ValueChanged += new EventHandler(this.SliderRate_ValueChanged);
            this.btnApply.AccessibleRole = AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnApply.Location = new System.Drawing.Point(0x5e, 0xa4);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(0x86, 0x17);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply Effect";
            this.btnApply.Click += new EventHandler(this.BtnApply_Click);
            this.sliderRange.FocusCuesEnabled = false;
            this.sliderRange.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderRange.LabelWidth = 0x1b;
            this.sliderRange.Location = new System.Drawing.Point(0x53, 0x61);
            this.sliderRange.Maximum = 0x3e8;
            this.sliderRange.Name = "sliderRange";
            this.sliderRange.Size = new System.Drawing.Size(0x91, 30);
            this.sliderRange.TabIndex = 0;
            this.sliderRange.Text = StringResourceTable.ReadInternedString(1727);
            this.sliderRange.TextColor = System.Drawing.Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderRange.Value = 0;
            this.sliderRange.ValueChanged += new EventHandler(this.SliderRange_ValueChanged);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0x5e, 0x10);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "Diffuse Glow";
            this.lblPenetration.AutoSize = true;
            this.lblPenetration.Location = new System.Drawing.Point(6, 0x21);
            this.lblPenetration.Name = "lblPenetration";
            this.lblPenetration.Size = new System.Drawing.Size(0x3d, 13);
            this.lblPenetration.TabIndex = 6;
            this.lblPenetration.Text = "Penetrat.";
            this.lblIntensity.AutoSize = true;
            this.lblIntensity.Location = new System.Drawing.Point(6, 0x39);
            this.lblIntensity.Name = "lblIntensity";
            this.lblIntensity.Size = new System.Drawing.Size(0x49, 13);
            this.lblIntensity.TabIndex = 7;
            this.lblIntensity.Text = "Intensity";
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(6, 0x51);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(0x4a, 13);
            this.lblRate.TabIndex = 8;
            this.lblRate.Text = "Penit. Rate";
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(6, 0x69);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(0x3e, 13);
            this.lblRange.TabIndex = 9;
            this.lblRange.Text = "Range %";
            this.lblEffectColor.AutoSize = true;
            this.lblEffectColor.Location = new System.Drawing.Point(6, 0x81);
            this.lblEffectColor.Name = "lblEffectColor";
            this.lblEffectColor.Size = new System.Drawing.Size(0x3a, 13);
            this.lblEffectColor.TabIndex = 10;
            this.lblEffectColor.Text = "Effect Color";
            this.colorPickerEffect.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerEffect.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.colorPickerEffect.Image = (Image)resources.GetObject("c478e067906b0e74fae55406cf5bbf729.Image");
            this.colorPickerEffect.Location = new System.Drawing.Point(0x53, 0x7e);
            this.colorPickerEffect.Name = "colorPickerEffect";
            this.colorPickerEffect.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerEffect.Size = new System.Drawing.Size(0x25, 0x17);
            this.colorPickerEffect.TabIndex = 11;
            this.colorPickerEffect.SelectedColorChanged += new EventHandler(this.ColorPickerEffect_SelectedColorChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            base.Controls.Add(this.colorPickerEffect);
            base.Controls.Add(this.lblEffectColor);
            base.Controls.Add(this.lblRange);
            base.Controls.Add(this.lblRate);
            base.Controls.Add(this.lblIntensity);
            base.Controls.Add(this.lblPenetration);
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.sliderRange);
            base.Controls.Add(this.sliderRate);
            base.Controls.Add(this.sliderIntensity);
            base.Controls.Add(this.sliderPenetrationAmount);
            this.Name = "DiffuseGlow";
            base.Size = new System.Drawing.Size(0xea, 0xc5);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Static, so every instance reads and replaces the same pair. originalimage is the source
        /// each preview is cloned from, and afterimage holds the latest preview, which
        /// UpdatePaintValues disposes before replacing.
        /// </summary>
        public static RasterImage originalimage;
        public static RasterImage afterimage;
        /// <summary>
        /// The value BtnApply_Click resets intensity, rate and range to. SetControls sets it to the
        /// penetration slider's minimum; until then it keeps the field default of 0.
        /// </summary>
        public int iSliderInitialVal;
        /// <summary>
        /// These mirror the four sliders and are copied into the command as ClearAmount,
        /// GlowAmount, SpreadAmount and WhiteNoiseRange, in that order.
        /// </summary>
        public int iPenerationAmount;
        public int iPenetrationIntensity;
        public int iPenerationRate;
        public int iPenetrationPercentage;
        private string imageFilePath;
        ColorConverter colorConverter;
        /// <summary>
        /// Only the color picker handler assigns this, and both DoEffect and BtnApply_Click pass it
        /// as GlowColor.
        /// </summary>
        Color glowColor = new Color();
        RasterImageViewer viewerBefore;
        RasterImageViewer viewerAfter;
        /// <summary>
        /// Only SetControls assigns these two viewers. After an apply, the first one reloads the
        /// saved background file and the second one shares its bitmap.
        /// </summary>
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginalViewer;
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumbViewer;
        /// <summary>
        /// While this is true, slider changes update their values and labels but do not rebuild the
        /// preview. The range slider handler sets it back to false, and batch resets also clear it
        /// after assigning the range slider last.
        /// </summary>
        public bool bEffectsApply;

        /// <summary>
        /// Created lazily on the first apply and reused afterwards, as is general in
        /// UpdatePaintValues.
        /// </summary>
        BackgroundImageManager backgroundImageManager;
        clsGeneral general;

		
        public DiffuseGlow()
		{
			InitializeComponent();
			try
			{
				// Centres the apply button horizontally and keeps its Y position. With the
				// designer width of 234 and button width of 134, X becomes (234 - 134) / 2 = 50.
				this.btnApply.Location = new Point((this.Width - this.btnApply.Width) / 2, this.btnApply.Location.Y);
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}
		 
		public DiffuseGlow(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
		{
			try
			{
				this.InitializeComponent();
				DiffuseGlow.originalimage = newImage;
				CloneCommand cloneCommand = new CloneCommand();
                RasterImageChangedFlags cloned = cloneCommand.Run(DiffuseGlow.originalimage); 
			 
				// The clone gives the after view its own copy, so later disposal of afterimage
				// never touches originalimage.
				DiffuseGlow.afterimage = cloneCommand.DestinationImage;
				this.viewerBefore = new RasterImageViewer();
				this.viewerBefore = beforeViewer;
				this.viewerAfter = new RasterImageViewer();
				this.viewerAfter = afterViewer;
				this.viewerBefore.BringToFront();
				this.viewerAfter.BringToFront();
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}
		 
        protected void UpdatePaintValues()
		{
			try
			{
				// Each preview starts from a fresh clone of the original, so effects do not
				// accumulate when the sliders move repeatedly.
				CloneCommand cloneCommand = new CloneCommand();
				RasterImageChangedFlags flags = cloneCommand.Run(DiffuseGlow.originalimage);
				RasterImage effectedImage = cloneCommand.DestinationImage;
                if (general == null)
                {
                    general = new clsGeneral();

                }
                // Passes the clone to clsGeneral.ResizeImage together with the before viewer's
                // image before the effect runs.
                general.ResizeImage(effectedImage, this.viewerBefore.Image);
				if (this.DoEffect(ref effectedImage))
				{
					
				    // The previous preview is disposed before the reference is overwritten, so
				    // only the newest clone stays alive.
				    if (DiffuseGlow.afterimage != null)
					{
						DiffuseGlow.afterimage.Dispose();
						DiffuseGlow.afterimage = null;
					}							
					DiffuseGlow.afterimage = effectedImage;
                    if (DiffuseGlow.afterimage != null)
                    {                        
                        viewerAfter.Image = DiffuseGlow.afterimage;
                    }
                    this.viewerAfter.Invalidate();           
				}
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}
		 
		protected bool DoEffect(ref RasterImage effectedImage)
		{
			try
			{
				// Maps the four stored slider values and the glow color onto the command and runs
				// it on the image passed in, which changes that image in place. The result is true
				// on every path.
				DiffuseGlowCommand diffuseGlowCommand = new DiffuseGlowCommand();
				diffuseGlowCommand.ClearAmount = this.iPenerationAmount;
				diffuseGlowCommand.GlowAmount = this.iPenetrationIntensity;
				diffuseGlowCommand.SpreadAmount = this.iPenerationRate;
				diffuseGlowCommand.GlowColor = new RasterColor(this.glowColor);
				diffuseGlowCommand.WhiteNoiseRange = this.iPenetrationPercentage;
				RasterImageChangedFlags flags = diffuseGlowCommand.Run(effectedImage);
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
			return true;
		}

		private void SliderPenetrationAmount_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Records the new value and echoes it as the slider's label text. The preview is
				// rebuilt only while no batch reset is in progress.
				this.iPenerationAmount = this.sliderPenetrationAmount.Value;
				this.sliderPenetrationAmount.Text = this.iPenerationAmount.ToString();
				if (!this.bEffectsApply)
				{
					this.UpdatePaintValues();
				}
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		private void SliderIntensity_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.iPenetrationIntensity = this.sliderIntensity.Value;
				this.sliderIntensity.Text = this.iPenetrationIntensity.ToString();
				if (!this.bEffectsApply)
				{
					this.UpdatePaintValues();
				}
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		private void SliderRate_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.iPenerationRate = this.sliderRate.Value;
				this.sliderRate.Text = this.iPenerationRate.ToString();
				if (!this.bEffectsApply)
				{
					this.UpdatePaintValues();
				}
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		private void SliderRange_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.iPenetrationPercentage = this.sliderRange.Value;
				this.sliderRange.Text = this.iPenetrationPercentage.ToString();
				if (!this.bEffectsApply)
				{
					this.UpdatePaintValues();
				}
                else
                {
                    bEffectsApply = false;
                }
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		private void LogSettings(LogicNP.CryptoLogger.Session session, string message)
		{
			try
			{
				// Writes each slider's value and the picker's color under "title + separator +
				// label" keys inside a scope named after the title. It then logs the message and
				// closes with a separator.
				using (session.EnterMethod(this.lblTitle.Text))
				{
					session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblPenetration.Text, this.sliderPenetrationAmount.Value);
					session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblIntensity.Text, this.sliderIntensity.Value);
					session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblRate.Text, this.sliderRate.Value);
					session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblRange.Text, this.sliderRange.Value);
					session.LogString(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblEffectColor.Text, this.colorPickerEffect.SelectedColor.ToString());
					session.LogMessage(this.lblTitle.Text + message);
				}
				session.LogSeparator();
			}
			catch (Exception ex)
			{
				// The failure is logged only, without calling LogSettings again.
				AppState.Logger.LogError(ex.ToString());
			}
		}
     
		private void BtnApply_Click(object sender, EventArgs e)
		{
			try
			{
				// When all four sliders sit at 0, the command is skipped, but the reset and save
				// steps below still run.
				if (this.sliderPenetrationAmount.Value != 0 || this.sliderIntensity.Value != 0 || this.sliderRate.Value != 0 || this.sliderRange.Value != 0)
				{
					DiffuseGlowCommand diffuseGlowCommand = new DiffuseGlowCommand();
					diffuseGlowCommand.ClearAmount = this.iPenerationAmount;
					diffuseGlowCommand.GlowAmount = this.iPenetrationIntensity;
					diffuseGlowCommand.SpreadAmount = this.iPenerationRate;
					diffuseGlowCommand.GlowColor = new RasterColor(this.glowColor);
					diffuseGlowCommand.WhiteNoiseRange = this.iPenetrationPercentage;
					// This time the effect is applied directly to the before viewer's image rather
					// than to a clone, and only a successful run writes the settings to the second
					// logger.
					RasterImageChangedFlags flags = diffuseGlowCommand.Run(this.viewerBefore.Image);
					this.LogSettings(AppState.Logger2, StringResourceTable.ReadInternedString(0x4b0));
				}
				this.viewerBefore.FloaterImage = null;
				this.viewerBefore.Image.MakeRegionEmpty();
				this.viewerAfter.Image.MakeRegionEmpty();
				// The modified image becomes the new source, so later previews build on the
				// applied result.
				DiffuseGlow.originalimage = this.viewerBefore.Image;
				// Suppresses previews while the sliders are reset below. The flag is cleared
				// again after the range slider is reset.
				this.bEffectsApply = true;
				// Penetration resets to 1000 while the other three return to iSliderInitialVal.
				this.sliderPenetrationAmount.Value = 0x3e8;
				this.sliderIntensity.Value = this.iSliderInitialVal;
				this.sliderRate.Value = this.iSliderInitialVal;
				this.sliderRange.Value = this.iSliderInitialVal;
				this.bEffectsApply = false;
                // Set after the flag is cleared, so a change of color runs UpdatePaintValues
                // against the new original.
                this.colorPickerEffect.SelectedColor = System.Drawing.Color.Black; 
				if (this.backgroundImageManager == null)
				{
                    this.backgroundImageManager = new BackgroundImageManager();
				}
                string workingFolder = backgroundImageManager.EnsureWorkingFolder();
                this.backgroundImageManager.SaveViewerBackground(viewerBefore, viewerAfter);
                // Reloads the file named by PowerStudio.sBackImageFile right after
                // SaveViewerBackground, so the thumbnail viewers show the saved state.
                this.bmpOriginalViewer.Bitmap.Load(PowerStudio.sBackImageFile);
				this.bmpThumbViewer.Bitmap = this.bmpOriginalViewer.Bitmap;
                AppState.IsProcessing = false;
                bool focused = this.viewerBefore.Focus();
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		public void SetControls(RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
		{
			try
			{
				DiffuseGlow.originalimage = newImage;
				CloneCommand cloneCommand = new CloneCommand();
				RasterImageChangedFlags flags = cloneCommand.Run(DiffuseGlow.originalimage); 
				DiffuseGlow.afterimage = cloneCommand.DestinationImage;
				this.viewerBefore = new RasterImageViewer();
				this.viewerBefore = beforeViewer;
				this.viewerAfter = new RasterImageViewer();
				this.viewerAfter = afterViewer;
				this.viewerBefore.BringToFront();
				this.viewerAfter.BringToFront();
				this.bmpOriginalViewer = bmpOriginal;
				this.bmpThumbViewer = bmpThumb;
				// Sets the defaults 100, 642, 421 and 0 with previews suppressed, so the effect is
				// not rebuilt four times.
				this.bEffectsApply = true;
				this.iSliderInitialVal = this.sliderPenetrationAmount.Minimum;
				this.sliderPenetrationAmount.Value = 100;
				this.sliderIntensity.Value = 642;
				this.sliderRate.Value = 421;
				this.sliderRange.Value = 0;
				this.bEffectsApply = false;
				// Assigned last, so when the color changes its handler builds one preview that
				// already uses all four defaults.
				this.colorPickerEffect.SelectedColor = System.Drawing.Color.White;
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

		private void ColorPickerEffect_SelectedColorChanged(object sender, EventArgs e)
		{
			try
			{
				// Color changes do not check bEffectsApply and always rebuild the preview.
				this.glowColor = this.colorPickerEffect.SelectedColor;
				this.UpdatePaintValues();
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				this.LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
			}
		}

       
	}
 
}
