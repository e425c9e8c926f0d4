/*
 * A WinForms panel that previews a blur on an image and then applies it. SetControls must run
 * first: it stores the source bitmap in a static field and takes the before and after
 * BitmapViewers and two RasterImageViewers from the caller. Changing the radius or the blur type
 * blurs a sixth-size copy and shows it in the after viewer. Apply blurs the before viewer's bitmap
 * in place at six times the radius, saves it, reloads PowerStudio.sBackImageFile into the raster
 * viewers and resets the slider to iSliderVal. Each handler logs its exceptions with the current
 * settings instead of rethrowing them.
 */
using System;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools.WinForms;
using LogicNP.CryptoLogger;
using Support;
using TelraTor.Class;
namespace TelraTor
{
	public sealed class BlurEffect : UserControl
	{
		private System.ComponentModel.IContainer components;

		

		private Label label1;

		private DevComponents.DotNetBar.Controls.Slider sldRadius;

		private Label label2;

		private DevComponents.DotNetBar.Controls.CheckBoxX chkGaussian;

		private DevComponents.DotNetBar.Controls.CheckBoxX chkMotion;

		private Label lblGaussian;

		private DevComponents.DotNetBar.ButtonX btnApplay;
		/// <summary>
		/// Static, so every instance shares it; SetControls stores the caller's bitmap reference
		/// here, and previews work on clones of it.
		/// </summary>
		public static Bitmap originalimage;

		/// <summary>
		/// Holds the latest preview; UpdatePaintValues disposes the old one before storing the new
		/// one.
		/// </summary>
		public static Bitmap afterimage;

		private BitmapViewer origViewer;

		private BitmapViewer imgViewer;

		/// <summary>
		/// Set only by the two type handlers.
		/// </summary>
		private BlurType type;

		public int newValue;

		/// <summary>
		/// Read only by Apply, which resets the slider to this value afterwards.
		/// </summary>
		public int iSliderVal;

		public bool bActiveEffect;

		public bool bEffectsApply;

		private BackgroundImageManager oC;

		private clsGeneral gn;

		private ErrorReporter errorReporter;

		private RasterImageViewer RstrOrigViewer;

		private RasterImageViewer rstrThumb;
		private Leadtools.Codecs.RasterCodecs rCodecs;

		private Blur objBlur;

		public BlurEffect()
		{
			
			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.sldRadius = new DevComponents.DotNetBar.Controls.Slider();
			this.label2 = new System.Windows.Forms.Label();
			this.chkGaussian = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chkMotion = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblGaussian = new System.Windows.Forms.Label();
			this.btnApplay = new DevComponents.DotNetBar.ButtonX();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Blur";
			this.sldRadius.FocusCuesEnabled = false;
			this.sldRadius.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldRadius.LabelWidth = 25;
			this.sldRadius.Location = new System.Drawing.Point(50, 25);
			this.sldRadius.Minimum = 1;
			this.sldRadius.Name = "sldRadius";
			this.sldRadius.Size = new System.Drawing.Size(145, 30);
			this.sldRadius.TabIndex = 3;
			this.sldRadius.Text = "5";
			this.sldRadius.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.sldRadius.Value = 1;
			this.sldRadius.ValueChanged += new System.EventHandler(this.sldRadius_ValueChanged);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 33);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Radius";
			this.chkGaussian.AutoSize = true;
			this.chkGaussian.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.chkGaussian.FocusCuesEnabled = false;
			this.chkGaussian.Location = new System.Drawing.Point(125, 58);
			this.chkGaussian.Name = "chkGaussian";
			this.chkGaussian.Size = new System.Drawing.Size(43, 15);
			this.chkGaussian.TabIndex = 15;
			this.chkGaussian.Text = "Soft";
			this.chkGaussian.CheckedChanged += new System.EventHandler(this.chkGaussian_CheckedChanged);
			this.chkMotion.AutoSize = true;
			this.chkMotion.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.chkMotion.Checked = true;
			this.chkMotion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMotion.CheckValue = "Y";
			this.chkMotion.FocusCuesEnabled = false;
			this.chkMotion.Location = new System.Drawing.Point(46, 57);
			this.chkMotion.Name = "chkMotion";
			this.chkMotion.Size = new System.Drawing.Size(68, 15);
			this.chkMotion.TabIndex = 14;
			this.chkMotion.Text = "Pressure";
			this.chkMotion.CheckedChanged += new System.EventHandler(this.chkMotion_CheckedChanged);
			this.lblGaussian.AutoSize = true;
			this.lblGaussian.Location = new System.Drawing.Point(6, 57);
			this.lblGaussian.Name = "lblGaussian";
			this.lblGaussian.Size = new System.Drawing.Size(31, 13);
			this.lblGaussian.TabIndex = 16;
			this.lblGaussian.Text = "Type";
			this.btnApplay.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnApplay.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnApplay.Location = new System.Drawing.Point(59, 92);
			this.btnApplay.Name = "btnApplay";
			this.btnApplay.Size = new System.Drawing.Size(134, 23);
			this.btnApplay.TabIndex = 17;
			this.btnApplay.Text = "Apply";
			this.btnApplay.Click += new System.EventHandler(this.bntApplayBlurEffect_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.btnApplay);
			base.Controls.Add(this.lblGaussian);
			base.Controls.Add(this.chkGaussian);
			base.Controls.Add(this.chkMotion);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.sldRadius);
			base.Controls.Add(this.label1);
			base.Name = "BlurEffect";
			base.Size = new System.Drawing.Size(201, 124);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// A Clone of originalimage is cut to one sixth of the before viewer's bitmap size, so
		/// 1200x900 gives a 200x150 preview. Because DoEffect always returns true, the preview is
		/// replaced even if the blur failed.
		/// </summary>
		protected void UpdatePaintValues()
		{
			try
			{
				Bitmap image = (Bitmap)originalimage.Clone();
				image.Transforms.Resize(origViewer.Bitmap.Width / 6, origViewer.Bitmap.Height / 6);
				if (DoEffect(ref image))
				{
					if (afterimage != null)
					{
						afterimage.Dispose();
						afterimage = null;
					}
					afterimage = image;
					if (afterimage != null)
					{
						imgViewer.Bitmap = afterimage;
					}
					imgViewer.Invalidate();
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "UpdatePaintValues CALLED: ");
			}
		}

		/// <summary>
		/// Reuses the one Blur instance that Apply also configures.
		/// </summary>
		protected bool DoEffect(ref Bitmap effectedImage)
		{
			try
			{
				if (objBlur == null)
				{
					objBlur = new Blur();
				}
				// The slider value is used unscaled on the sixth-size preview; Apply uses six
				// times it on the full image, so slider 5 means radius 5 here and 30 there.
				objBlur.Radius = sldRadius.Value;
				objBlur.Type = type;
				objBlur.ApplyTransform(effectedImage);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "DoEffect CALLED: ");
			}
			return true;
		}

		public void SetControls(Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
		{
			try
			{
				Bitmap bitmap = (Bitmap)newImage.Clone();
				originalimage = newImage;
				afterimage = bitmap;
				origViewer = new BitmapViewer();
				origViewer = beforeViewer;
				imgViewer = new BitmapViewer();
				imgViewer = afterViewer;
				imgViewer.BringToFront();
				bActiveEffect = true;
				RstrOrigViewer = rstrOriginal;
				this.rstrThumb = rstrThumb;
				// Set last: if this changes the value, ValueChanged builds a preview, which needs
				// originalimage and the viewers assigned above.
				sldRadius.Value = 5;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "SetControls CALLED: ");
			}
		}

		private void sldRadius_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				sldRadius.Text = sldRadius.Value.ToString();
				UpdatePaintValues();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "SetControls CALLED: ");
			}
		}

		private void chkGaussian_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// CheckedChanged fires when the box is unchecked as well as when it is checked.
				type = BlurType.Gaussian;
				UpdatePaintValues();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "SetControls CALLED: ");
			}
		}

		private void chkMotion_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				type = BlurType.Motion;
				UpdatePaintValues();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "SetControls CALLED: ");
			}
		}

		/// <summary>
		/// Writes the radius and blur type under a method scope named by label1's text, then a
		/// separator. Its own failures go to AppState.Logger.
		/// </summary>
		private void LogEvents(Session objSession, string sMessage)
		{
			try
			{
				using (objSession.EnterMethod(label1.Text))
				{
					objSession.LogInt(label1.Text + " (" + label2.Text, sldRadius.Value);
					objSession.LogString(label1.Text + " (" + lblGaussian.Text, type.ToString());
					objSession.LogMessage(label1.Text + sMessage);
				}
				objSession.LogSeparator();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
			}
		}

		private void bntApplayBlurEffect_Click(object sender, EventArgs e)
		{
			try
			{
				if (objBlur == null)
				{
					objBlur = new Blur();
				}
				// Six times the preview radius, since the preview was one sixth the size.
				objBlur.Radius = sldRadius.Value * 6;
				objBlur.Type = type;
				objBlur.ApplyTransform(origViewer.Bitmap);
				LogEvents(AppState.Logger2, "BlurEffect.bntApplayBlurEffect_Click CALLED: Blur Effect Applied");
				bEffectsApply = true;
				if (oC == null)
				{
					oC = new BackgroundImageManager();
				}
				string text = oC.EnsureWorkingFolder();
				oC.SaveBackgroundBitmap(origViewer.Bitmap);
				AppState.IsProcessing = false;
				// Changing the value raises ValueChanged, which builds a new preview.
				sldRadius.Value = iSliderVal;
				if (rCodecs == null)
				{
					Leadtools.Codecs.RasterCodecs.Startup();
					rCodecs = new Leadtools.Codecs.RasterCodecs();
					Leadtools.Codecs.RasterCodecs.Shutdown();
				}
				// Kept and put back around the image swap so the raster viewer's zoom stays as it
				// was.
				double scaleFactor = RstrOrigViewer.ScaleFactor;
				RstrOrigViewer.Image = rCodecs.Load(PowerStudio.sBackImageFile);
				RstrOrigViewer.ScaleFactor = scaleFactor;
				// The thumbnail gets its own copy rather than sharing the viewer's image.
				rstrThumb.Image = RstrOrigViewer.Image.Clone();
				if (RstrOrigViewer.FloaterVisible)
				{
					RstrOrigViewer.FloaterImage = null;
				}
				RstrOrigViewer.Image.MakeRegionEmpty();
				if (gn == null)
				{
					gn = new clsGeneral();
				}
				gn.ResizeImage(rstrThumb.Image, RstrOrigViewer.Image);
				gn.SetTransparent(RstrOrigViewer, rstrThumb);
				origViewer.Focus();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				AppState.Logger.LogError(ex2.ToString());
				LogEvents(AppState.Logger, "bntApplayBlurEffect_Click CALLED: ");
			}
		}
	}
}
