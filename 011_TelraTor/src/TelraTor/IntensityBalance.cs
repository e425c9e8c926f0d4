/*
 * Lets the user adjust an image's hue, saturation and lightness with sliders, previewing on a
 * reduced copy and then committing the change to the full image. SetControls must run first: it
 * stores the source bitmap in static fields, keeps the before/after viewers and the raster
 * viewers, and sets the labels and slider ranges. Each slider handler stores its value, picks
 * colour or brightness mode and calls UpdatePaintValues, which runs Doeffect on a one-sixth-size
 * clone and shows the result in the after viewer. The button applies the same AdjustHsl settings
 * to the before viewer's bitmap, saves it through BackgroundImageManager, reloads the background
 * file into the raster viewers and resets the sliders.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools.ImageProcessing.Color;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using TelraTor.Class;
using DevComponents.DotNetBar;
using Support;
using Bitmap = Aurigma.GraphicsMill.Bitmap;
namespace TelraTor
{
	public sealed class IntensityBalance : UserControl
	{
		/// <summary>
		/// Selects which AdjustHsl settings Doeffect and btnApply_Click use: the three colour
		/// sliders, or brightness alone.
		/// </summary>
		public enum TypeConstants : int
		{
			ColorIntensityBalance,
			Intensity
		};
		
		#region Image Size Variables
		/// <summary>
		/// Static, so every instance shares it. SetControls stores the caller's bitmap here,
		/// UpdatePaintValues clones it for each preview, and btnApply_Click replaces it with the
		/// before viewer's bitmap.
		/// </summary>
		public static Bitmap originalimage;
		/// <summary>
		/// Holds the current preview; UpdatePaintValues disposes the previous one before storing
		/// the new clone.
		/// </summary>
		public static Bitmap afterimage;
		
		BitmapViewer afterViewer;
		BitmapViewer beforeViewer;
		RasterImageViewer rstrOriginal;
		RasterImageViewer rstrThumb;

		#endregion
		#region Slider Values
		/// <summary>
		/// Brightness slider value, divided by 100 to give the lightness in Intensity mode; for
		/// example, -40 gives -0.4.
		/// </summary>
		public int valueIntensity = 0;
		public int valueSlider1 = 0;
		/// <summary>
		/// Green slider value already divided by 6, which Doeffect then divides by 100 to get the
		/// saturation.
		/// </summary>
		public int valSlider2 = 0;
		public int valSlider3 = 0;

		/// <summary>
		/// The red slider's minimum as read by SetSliderValues before it changes the range;
		/// btnApply_Click resets all three colour sliders to this value.
		/// </summary>
		public int iSliderVal;

		#endregion
		
		public bool bActiveEffect;
        public bool bEffectsApply;
        RasterCodecs Codec;
		/// <summary>
		/// Set by whichever slider changed last, and decides which settings Doeffect and
		/// btnApply_Click apply.
		/// </summary>
		TypeConstants colorValues = TypeConstants.ColorIntensityBalance;
		BackgroundImageManager oLeadTools;
		ErrorReporter oErrorReporter;
		TelraTor.Class.clsGeneral oPaint;
		/// <summary>
		/// Created on first use and reused across previews; btnApply_Click clears it after
		/// committing.
		/// </summary>
		AdjustHsl oAdjustHsl;

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonX btnReset;
		private DevComponents.DotNetBar.Controls.Slider sldBrightness;
		private DevComponents.DotNetBar.Controls.Slider sldBlue;
		private DevComponents.DotNetBar.Controls.Slider sldGreen;
		private DevComponents.DotNetBar.Controls.Slider sldRed;
		private Label lblColorIntensity;
		private Label lblRed;
		private Label lblGreen;
		private Label lblBlue;
		private Label lblBrightness;
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public IntensityBalance()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			try
			{
				// Centres the button horizontally: with the designer width of 227 and a button
				// width of 146, it lands at x = 40.
				btnReset.Location = new Point((Width - btnReset.Width) / 2, btnReset.Location.Y);
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
			
		}
		#endregion
		#region Set Labels
		/// <summary>
		/// Sets the row and button texts, then lines the sliders up with the green label's width,
		/// which AutoSize has recomputed for its new text.
		/// </summary>
		private void SetLabels(string lbl_1, string lbl_2, string lbl_3, string lbl_4, string lbl_5)
		{
			try
			{
				int itemp = 0;
				lblRed.Text = lbl_1;
				lblGreen.Text = lbl_2;
				lblBlue.Text = lbl_3;
				lblBrightness.Text = lbl_4;
				btnReset.Text = lbl_5;//reset
				itemp = lblGreen.Width;
				SetSliderLoc(itemp);
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion
		#region SetSliderLoc
		/// <summary>
		/// Places all four sliders 22 pixels past the given width; for example, a width of 48 gives
		/// Left = 70.
		/// </summary>
		private void SetSliderLoc(int iWidthLoc)
		{
			try
			{
				sldBrightness.Left = iWidthLoc + 22;
				sldBlue.Left = iWidthLoc + 22;
				sldGreen.Left = iWidthLoc + 22;
				sldRed.Left = iWidthLoc + 22;

			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion
		#region Set Slider Values
		private void SetSliderValues(int minValue, int maxValue, int noValue)
		{
			try
			{
				// Must be read before the new minimum is assigned, so it keeps the range start
				// from before this call.
				iSliderVal = sldRed.Minimum;
				sldRed.Minimum = minValue;
				sldRed.Maximum = maxValue;
				sldGreen.Maximum = maxValue;
				sldGreen.Minimum = minValue;
				sldBlue.Minimum = minValue;
				sldBlue.Maximum = maxValue;

				// Starts the colour sliders at noValue, which SetControls passes as 50, the middle
				// of 0 to 100.
				sldRed.Value = noValue;
				sldGreen.Value = noValue;
				sldBlue.Value = noValue;
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion

		#region UpdatePaintValues
		/// <summary>
		/// Updates the display.
		/// </summary>
		protected void UpdatePaintValues()
		{
			try
			{
				// Works on a clone so the stored original stays unchanged until the user applies.
				Bitmap oDummyImage = (Bitmap)originalimage.Clone();
				// The preview is one sixth the size of the before viewer's bitmap; for example,
				// 1200x900 becomes 200x150, which keeps each slider drag cheap.
				oDummyImage.Transforms.Resize(beforeViewer.Bitmap.Width / 6, beforeViewer.Bitmap.Height / 6);
				if (Doeffect(ref oDummyImage))
				{
					if (afterimage != null)
					{
						// Releases the previous preview before replacing it; on the first call
						// this is the clone made by SetControls.
						afterimage.Dispose();
						afterimage = null;
					}
					afterimage = oDummyImage;
					if (afterimage != null)
					{
						afterViewer.Bitmap = afterimage;
					}
					afterViewer.Invalidate();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion
		#region Applying Effects
		/// <summary>
		/// This function will do the effect on a given image.
		/// </summary>
		protected bool Doeffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
		{
			// Returns true on every path, including after the inner catch, so UpdatePaintValues
			// always installs the clone.
			try
			{
				try
				{
					if (colorValues == TypeConstants.ColorIntensityBalance)
					{
						if (oAdjustHsl == null)
						{
							oAdjustHsl = new AdjustHsl();
						}
						// Each slider value is divided by 100 as a float; for example, red 50
						// gives a hue of 0.5 and blue 20 gives a lightness of 0.2.
						oAdjustHsl.Hue = Convert.ToSingle(valueSlider1 / 100f);
						oAdjustHsl.Saturation = Convert.ToSingle(valSlider2 / 100f);
						oAdjustHsl.Lightness = Convert.ToSingle(valSlider3 / 100f);
						oAdjustHsl.ApplyTransform(effectedImage);

					}
					else if (colorValues == TypeConstants.Intensity)
					{
						if (oAdjustHsl == null)
						{
							oAdjustHsl = new AdjustHsl();
						}
						// In Intensity mode only the lightness changes; the colour sliders' hue
						// and saturation on the shared AdjustHsl are cleared.
						oAdjustHsl.Hue = oAdjustHsl.Saturation = 0;
						oAdjustHsl.Lightness = Convert.ToSingle(valueIntensity / 100f);
						oAdjustHsl.ApplyTransform(effectedImage);
					}

				}
				catch (Exception )
				{
					// A failed transform shows a message and disposes this control; the outer
					// catch is reached only if that handling itself throws.
					MessageBoxEx.Show(csGlobalRes._184, csGlobalRes._46, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Dispose();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
			return true;
		}
		#endregion
		#region Closing the form
		/// <summary>
		/// Wired to the Load event in InitializeComponent, so it runs when the control loads and
		/// sets the background to white.
		/// </summary>
		void frmColorRotate_Closing(object sender, System.EventArgs e)
		{
			BackColor = System.Drawing.Color.White;
		}
		#endregion
		#region Slider Events
		private void sldBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Moving brightness switches to Intensity mode; a value of 0 still changes the
				// mode but skips the preview.
				valueIntensity = sldBrightness.Value;
				sldBrightness.Text = valueIntensity.ToString();
				colorValues = TypeConstants.Intensity;
				if (valueIntensity != 0)
				{
					UpdatePaintValues();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		private void sldRed_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Red sets the hue and switches back to colour mode; a value of 0 skips the
				// preview, so returning a slider to 0 leaves the last preview showing.
				valueSlider1 = sldRed.Value;
				sldRed.Text = valueSlider1.ToString();
				colorValues = TypeConstants.ColorIntensityBalance;
				if (valueSlider1 != 0)
				{
					UpdatePaintValues();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		private void sldGreen_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Integer division happens before the float /100 in Doeffect: 50 gives 8 and a
				// saturation of 0.08, while 1 to 5 give 0 and draw no preview.
				valSlider2 = sldGreen.Value / 6;
				sldGreen.Text = sldGreen.Value.ToString();
				colorValues = TypeConstants.ColorIntensityBalance;
				if (valSlider2 != 0)
				{
					UpdatePaintValues();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		private void sldBlue_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				valSlider3 = sldBlue.Value;
				sldBlue.Text = valSlider3.ToString();
				colorValues = TypeConstants.ColorIntensityBalance;
				if (valSlider3 != 0)
				{
					UpdatePaintValues();
				}
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion
		#region IntensityBalance
		/// <summary>
		/// Logging helper used by every catch block and by the apply path. It opens a method scope
		/// named by the heading label, logs the four slider values under keys built from the
		/// heading and row label texts, then logs the given message and ends with a separator.
		/// </summary>
		private void _IntensityBalance(LogicNP.CryptoLogger.Session session, string str)
		{
			try
			{
				using (session.EnterMethod(lblColorIntensity.Text))
				{
					session.LogInt(lblColorIntensity.Text + lblRed.Text, sldBrightness.Value);
					session.LogInt(lblColorIntensity.Text + lblGreen.Text, sldRed.Value);
					session.LogInt(lblColorIntensity.Text + lblBlue.Text, sldGreen.Value);
					session.LogInt(lblColorIntensity.Text + lblBrightness.Text, sldBlue.Value);

					session.LogMessage(lblColorIntensity.Text + str);
				}// End of using session
				session.LogSeparator();
			}
			catch (Exception exc)
			{
                // Logs only the error here rather than calling itself again, so a failure in this
                // helper cannot recurse.
                LogicNP.CryptoLogger.Session session1 = AppState.Logger;
                session1.LogError(exc.ToString());
            }
        }
		#endregion
		#region Apply effect
		/// <summary>
		/// Apllying effects here.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				string thumbpath = string.Empty;
				// The transform runs only when at least one colour slider is above zero or the
				// brightness is not zero. The save and reload below run in either
				// case.
				if (!(sldBlue.Value <= 0) || sldGreen.Value > 0 || sldRed.Value > 0 || sldBrightness.Value != 0)
				{
					// Uses the mode left by the last slider moved, with the same scaling as
					// Doeffect, but transforms the full-size bitmap in the before viewer in place.
					if (colorValues == TypeConstants.ColorIntensityBalance)
					{
						if (oAdjustHsl == null)
						{
							oAdjustHsl = new AdjustHsl();
						}
						oAdjustHsl.Hue = (float)(valueSlider1 / 100f);
						oAdjustHsl.Saturation = (float)(valSlider2 / 100f);
						oAdjustHsl.Lightness = (float)(valSlider3 / 100f);
						oAdjustHsl.ApplyTransform(beforeViewer.Bitmap);
					}
					else if (colorValues == TypeConstants.Intensity)
					{
						if (oAdjustHsl == null)
						{
							oAdjustHsl = new AdjustHsl();
						}
						oAdjustHsl.Hue = oAdjustHsl.Saturation = 0;
						oAdjustHsl.Lightness = (float)(valueIntensity / 100f);
						oAdjustHsl.ApplyTransform(beforeViewer.Bitmap);
					}
					_IntensityBalance(AppState.Logger2, csGlobalRes._298);// Logging the values that have been inserted before applying
				}
				// The committed bitmap becomes the source for later previews.
				originalimage = beforeViewer.Bitmap;
				bEffectsApply = true;
				// Cleared so the next preview or apply creates a fresh AdjustHsl.
				oAdjustHsl = null;
				if (oLeadTools == null)
				{
					oLeadTools = new BackgroundImageManager();
				}
				thumbpath = oLeadTools.EnsureWorkingFolder();
				oLeadTools.SaveBackgroundBitmap(beforeViewer.Bitmap); // Saving new image to path
				AppState.IsProcessing = false;
				// A chained assignment gives all three colour sliders iSliderVal, and brightness
				// then returns to 0.
				sldBlue.Value = sldGreen.Value = sldRed.Value = iSliderVal;
				sldBrightness.Value = 0;
				// RasterCodecs.Startup runs once, before the first RasterCodecs is created, and
				// the instance is kept for later applies.
				if (Codec == null)
				{
					RasterCodecs.Startup();
					Codec = new RasterCodecs();
				}
				// The zoom is read before the new image is assigned and written back afterwards,
				// so the reload keeps the user's scale.
				double dScale = rstrOriginal.ScaleFactor;
				rstrOriginal.Image = Codec.Load(PowerStudio.sBackImageFile);
				rstrOriginal.ScaleFactor = dScale;
				// The thumbnail viewer gets its own clone rather than sharing the loaded image.
				rstrThumb.Image = rstrOriginal.Image.Clone();
				// Clears any visible floating image and the region, so the reloaded image starts
				// with no selection.
				if (rstrOriginal.FloaterVisible)
				{
					rstrOriginal.FloaterImage = null;
				}
				rstrOriginal.Image.MakeRegionEmpty();
				if (oPaint == null)
				{
					oPaint = new TelraTor.Class.clsGeneral();
				}

				oPaint.ResizeImage(rstrThumb.Image, rstrOriginal.Image);// calling function to resize image
				oPaint.SetTransparent(rstrOriginal, rstrThumb);

				beforeViewer.Focus(); // focussing the viewer
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#endregion

		/// <summary>
		/// Must run before the sliders are used. The static original holds the caller's bitmap
		/// itself while afterimage gets a clone, and the viewers are stored before SetSliderValues
		/// changes the slider values that the handlers turn into previews.
		/// </summary>
		public void SetControls(Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
		{
			try
			{
				Bitmap updatedImage = (Bitmap)newImage.Clone();
				IntensityBalance.originalimage = newImage;
				IntensityBalance.afterimage = updatedImage;
				this.beforeViewer = new BitmapViewer();
				this.beforeViewer = beforeViewer;
				this.afterViewer = new BitmapViewer();
				this.afterViewer = afterViewer;
				this.afterViewer.BringToFront();
				bActiveEffect = true;
				this.rstrOriginal = rstrOriginal;
				this.rstrThumb = rstrThumb;

				lblColorIntensity.Text = csGlobalRes._357;
                SetLabels(csGlobalRes._296, csGlobalRes._383, csGlobalRes._384, csGlobalRes._385, csGlobalRes._297);
				// The colour sliders get a 0 to 100 range starting at 50; brightness keeps its
				// designer minimum of -100.
				SetSliderValues(0, 100, 50);
				btnReset.AutoSize = true;
			}
			catch (Exception exc)
			{
                LogicNP.CryptoLogger.Session session = AppState.Logger;
                session.LogError(exc.ToString());

                _IntensityBalance(session, csGlobalRes._14);
            }
		}
		#region Default
		// Clean up any resources being used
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
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnReset = new DevComponents.DotNetBar.ButtonX();
			this.sldBlue = new DevComponents.DotNetBar.Controls.Slider();
			this.sldGreen = new DevComponents.DotNetBar.Controls.Slider();
			this.sldRed = new DevComponents.DotNetBar.Controls.Slider();
			this.sldBrightness = new DevComponents.DotNetBar.Controls.Slider();
			this.lblColorIntensity = new System.Windows.Forms.Label();
			this.lblRed = new System.Windows.Forms.Label();
			this.lblGreen = new System.Windows.Forms.Label();
			this.lblBlue = new System.Windows.Forms.Label();
			this.lblBrightness = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnReset
			// 
			this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnReset.Location = new System.Drawing.Point(73, 132);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(146, 23);
			this.btnReset.TabIndex = 17;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// sldBlue
			// 
			this.sldBlue.FocusCuesEnabled = false;
			this.sldBlue.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldBlue.LabelWidth = 25;
			this.sldBlue.Location = new System.Drawing.Point(74, 97);
			this.sldBlue.Name = "sldBlue";
			this.sldBlue.Size = new System.Drawing.Size(145, 30);
			this.sldBlue.TabIndex = 15;
			this.sldBlue.Text = "slider1";
			this.sldBlue.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.sldBlue.Value = 0;
			this.sldBlue.ValueChanged += new System.EventHandler(this.sldBlue_ValueChanged);
			// 
			// sldGreen
			// 
			this.sldGreen.FocusCuesEnabled = false;
			this.sldGreen.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldGreen.LabelWidth = 25;
			this.sldGreen.Location = new System.Drawing.Point(74, 73);
			this.sldGreen.Name = "sldGreen";
			this.sldGreen.Size = new System.Drawing.Size(145, 30);
			this.sldGreen.TabIndex = 16;
			this.sldGreen.Text = "slider1";
			this.sldGreen.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.sldGreen.Value = 0;
			this.sldGreen.ValueChanged += new System.EventHandler(this.sldGreen_ValueChanged);
			// 
			// sldRed
			// 
			this.sldRed.FocusCuesEnabled = false;
			this.sldRed.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldRed.LabelWidth = 25;
			this.sldRed.Location = new System.Drawing.Point(74, 49);
			this.sldRed.Name = "sldRed";
			this.sldRed.Size = new System.Drawing.Size(145, 30);
			this.sldRed.TabIndex = 14;
			this.sldRed.Text = "slider1";
			this.sldRed.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.sldRed.Value = 0;
			this.sldRed.ValueChanged += new System.EventHandler(this.sldRed_ValueChanged);
			// 
			// sldBrightness
			// 
			this.sldBrightness.FocusCuesEnabled = false;
			this.sldBrightness.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
			this.sldBrightness.LabelWidth = 25;
			this.sldBrightness.Location = new System.Drawing.Point(74, 25);
			this.sldBrightness.Minimum = -100;
			this.sldBrightness.Name = "sldBrightness";
			this.sldBrightness.Size = new System.Drawing.Size(145, 30);
			this.sldBrightness.TabIndex = 20;
			this.sldBrightness.Text = "slider1";
			this.sldBrightness.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.sldBrightness.Value = 0;
			this.sldBrightness.ValueChanged += new System.EventHandler(this.sldBrightness_ValueChanged);
			// 
			// lblColorIntensity
			// 
			this.lblColorIntensity.AutoSize = true;
			this.lblColorIntensity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblColorIntensity.Location = new System.Drawing.Point(5, 5);
			this.lblColorIntensity.Name = "lblColorIntensity";
			this.lblColorIntensity.Size = new System.Drawing.Size(47, 16);
			this.lblColorIntensity.TabIndex = 21;
			this.lblColorIntensity.Text = "Colors";
			// 
			// lblRed
			// 
			this.lblRed.AutoSize = true;
			this.lblRed.Location = new System.Drawing.Point(6, 33);
			this.lblRed.Name = "lblRed";
			this.lblRed.Size = new System.Drawing.Size(56, 13);
			this.lblRed.TabIndex = 22;
			this.lblRed.Text = "Red";
			// 
			// lblGreen
			// 
			this.lblGreen.AutoSize = true;
			this.lblGreen.Location = new System.Drawing.Point(6, 57);
			this.lblGreen.Name = "lblGreen";
			this.lblGreen.Size = new System.Drawing.Size(48, 13);
			this.lblGreen.TabIndex = 23;
			this.lblGreen.Text = "Green";
			// 
			// lblBlue
			// 
			this.lblBlue.AutoSize = true;
			this.lblBlue.Location = new System.Drawing.Point(6, 81);
			this.lblBlue.Name = "lblBlue";
			this.lblBlue.Size = new System.Drawing.Size(51, 13);
			this.lblBlue.TabIndex = 24;
			this.lblBlue.Text = "Blue";
			// 
			// lblBrightness
			// 
			this.lblBrightness.AutoSize = true;
			this.lblBrightness.Location = new System.Drawing.Point(6, 105);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new System.Drawing.Size(49, 13);
			this.lblBrightness.TabIndex = 25;
			this.lblBrightness.Text = "Brightness";
			// 
			// IntensityBalance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.lblBlue);
			this.Controls.Add(this.lblGreen);
			this.Controls.Add(this.lblRed);
			this.Controls.Add(this.lblColorIntensity);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.sldBrightness);
			this.Controls.Add(this.sldBlue);
			this.Controls.Add(this.sldGreen);
			this.Controls.Add(this.sldRed);
			this.Name = "IntensityBalance";
			this.Size = new System.Drawing.Size(227, 162);
			this.Load += new System.EventHandler(this.frmColorRotate_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
