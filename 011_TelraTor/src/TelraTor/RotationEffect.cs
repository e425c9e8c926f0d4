/*
 * A user control that rotates an image by the angle in angleText1, filling uncovered corners with
 * the colour from btnBackColor. SetControls must run first: it stores the source bitmap in the
 * static originalimage, puts a clone in afterimage, keeps the caller's viewers and hooks the
 * angle-change event. Each angle or colour change calls UpdatePaintValues, which rotates a
 * one-sixth-size clone for the after viewer. Apply rotates the full before-viewer bitmap in place,
 * saves it through BackgroundImageManager, reloads the saved file into the Leadtools viewers and
 * resets the angle to 0.
 */
#pragma warning disable 109
using System;
using System.Drawing;
using System.Windows.Forms;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
	/// <summary>
	/// Summary description for RotationEffect.
	/// </summary>
	public sealed class RotationEffect : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSamson;
		private DevComponents.DotNetBar.ButtonX cmdApplyEffect;
		private System.Windows.Forms.Label label9;
		private DevComponents.DotNetBar.ColorPickerButton btnBackColor;
		public TelraTor.AngleText angleText1;
		/// <summary>
		/// Static, so every RotationEffect instance shares the same source and preview bitmaps.
		/// </summary>
		public static Aurigma.GraphicsMill.Bitmap originalimage = null;
		public static Aurigma.GraphicsMill.Bitmap afterimage = null;

		Aurigma.GraphicsMill.WinControls.BitmapViewer beforeImageViewer= null;
		Aurigma.GraphicsMill.WinControls.BitmapViewer afterImageViewer = null;

		public int iSliderVal;
		/// <summary>
		/// Set true by SetControls once the viewers are attached.
		/// </summary>
		public bool bActiveEffect = false;
		/// <summary>
		/// Set true once cmdApplyEffect_Click has rotated and saved the full image.
		/// </summary>
		public bool bEffectsApply = false;
		BackgroundImageManager objEncrypt = null;
		TelraTor.Class.clsGeneral objclsGen = null;
		ErrorReporter objErrorReporter = null;

		#region "Image editing methods and declaration"
	
		Leadtools.WinForms.RasterImageViewer imageViewer = null;
		Leadtools.WinForms.RasterImageViewer thumbViewer = null;
		Leadtools.Codecs.RasterCodecs codecs = null;

		#endregion

		/// <summary>
		/// Created on first use and reused by both DoEffect and cmdApplyEffect_Click, which set its
		/// angle and colour again before each use.
		/// </summary>
		Aurigma.GraphicsMill.Transforms.Rotate rTransform = null;

		public RotationEffect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			try
			{
				// Centres the apply button horizontally; with the designer width 173 and button
				// width 134, X becomes (173 - 134) / 2 = 19 under integer division.
				this.cmdApplyEffect.Location = new System.Drawing.Point((this.Width - this.cmdApplyEffect.Width) / 2, this.cmdApplyEffect.Location.Y);
			
			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotationEffect));
			this.label1 = new System.Windows.Forms.Label();
			this.lblSamson = new System.Windows.Forms.Label();
			this.cmdApplyEffect = new DevComponents.DotNetBar.ButtonX();
			this.label9 = new System.Windows.Forms.Label();
			this.btnBackColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.angleText1 = new TelraTor.AngleText();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 35);
			this.label1.Name = ((string)(resources.GetObject("label1.Name")));
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = ((string)(resources.GetObject("label1.Text")));
			this.lblSamson.AutoSize = true;
			this.lblSamson.Font = new System.Drawing.Font(((string)(resources.GetObject("lblSamson.Font"))), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSamson.Location = new System.Drawing.Point(5, 5);
			this.lblSamson.Name = ((string)(resources.GetObject("lblSamson.Name")));
			this.lblSamson.Size = new System.Drawing.Size(66, 16);
			this.lblSamson.TabIndex = 9;
			this.lblSamson.Text = ((string)(resources.GetObject("lblSamson.Text")));
			this.cmdApplyEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cmdApplyEffect.ColorTable = DevComponents.DotNetBar.eButtonColor.MagenataWithBackground;
			this.cmdApplyEffect.Location = new System.Drawing.Point(34, 100);
			this.cmdApplyEffect.Name = ((string)(resources.GetObject("btnApply.Name")));
			this.cmdApplyEffect.Size = new System.Drawing.Size(134, 23);
			this.cmdApplyEffect.TabIndex = 8;
			this.cmdApplyEffect.Text = ((string)(resources.GetObject("btnApply.Text")));
			this.cmdApplyEffect.Click += new System.EventHandler(this.cmdApplyEffect_Click);
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(7, 69);
			this.label9.Name = ((string)(resources.GetObject("label9.Name")));
			this.label9.Size = new System.Drawing.Size(55, 13);
			this.label9.TabIndex = 11;
			this.label9.Text = ((string)(resources.GetObject("label9.Text")));
			this.btnBackColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnBackColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagenataWithBackground;
			this.btnBackColor.Image = ((System.Drawing.Image)(resources.GetObject("btnBackColor.Image")));
			this.btnBackColor.Location = new System.Drawing.Point(65, 65);
			this.btnBackColor.Name = ((string)(resources.GetObject("btnBackColor.Name")));
			this.btnBackColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnBackColor.Size = new System.Drawing.Size(37, 23);
			this.btnBackColor.TabIndex = 12;
			this.btnBackColor.SelectedColorChanged += new System.EventHandler(this.btnBackColor_SelectedColorChanged);
			this.angleText1.BackColor = System.Drawing.Color.White;
			this.angleText1.Location = new System.Drawing.Point(65, 24);
			this.angleText1.Name = "angleText1";
			this.angleText1.Size = new System.Drawing.Size(103, 39);
			this.angleText1.TabIndex = 13;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.angleText1);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblSamson);
			this.Controls.Add(this.cmdApplyEffect);
			this.Name = ((string)(resources.GetObject("Name")));
			this.Size = new System.Drawing.Size(173, 126);
			this.Load += new System.EventHandler(this.RotationEffect_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected void UpdatePaintValues()
		{

			Aurigma.GraphicsMill.Bitmap bmp;
			try
			{
				Aurigma.GraphicsMill.Bitmap efectedImage =  null;
				//try to apply the effect over a the small thumbnail image.                
				efectedImage = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
				bmp= efectedImage;
				// The preview size comes from the before viewer's bitmap, not originalimage; a
				// 1200x900 bitmap gives a 200x150 preview.
				bmp.Transforms.Resize(this.beforeImageViewer.Bitmap.Width/6, this.beforeImageViewer.Bitmap.Height/6);
				// DoEffect rotates bmp in place through the ref parameter.
				if(DoEffect(ref bmp))
				{
					//dispose the last after image. a new after image was created
					if(afterimage!= null)
					{
						// The previous preview is disposed before it is replaced, and the viewer
						// is given the new bitmap straight afterwards.
						afterimage.Dispose();
						afterimage = null;
					}
					afterimage = bmp;
					if(afterimage!= null)
						afterImageViewer.Bitmap = afterimage;
					this.afterImageViewer.Invalidate();
				}
			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
		}

		/// <summary>
		/// Apply Rotation Effect
		/// </summary>
		/// <param name="effectedImage"></param>
		/// <returns></returns>
		protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
		{
			try
			{
				if(rTransform == null)
				{
					///Create an Instance of Rotate Filter
					rTransform = new Aurigma.GraphicsMill.Transforms.Rotate();
				}
				// Reads the current angle and colour on every call, so the preview always matches
				// the child controls.
				rTransform.Angle = (float)this.angleText1.Value;
				rTransform.BackgroundColor = (Aurigma.GraphicsMill.Color)this.btnBackColor.SelectedColor;
				rTransform.ApplyTransform(effectedImage);
				
			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
			// Returns true on every path, after logging any exception, so UpdatePaintValues always
			// swaps in the new bitmap.
			return true;
		}
		
		/// <summary>
		/// Initiate the effect control with the editing image, viewers and the progress bar
		/// </summary>
		/// <param name="newImage"></param>  editing image
		/// <param name="beforeViewer"></param> before effected image viewer
		/// <param name="afterViewer"></param> after effected image viewer
		/// <param name="rstrOriginal"></param>Editing image viewer: the actual image display on the form
		/// <param name="rstrThumb"></param>Thumbnail for the editing image
		/// <param name="ProgressBar1"></param>Progress bar
		public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb, DevComponents.DotNetBar.ProgressBarItem ProgressBar1)
		{
			try
			{
				//initiate the before effected and after effected image.
				//the before image is the original image when the control start. after the new image created 
				//from last effects, it becans the image begin effected in applying this effect.
				Aurigma.GraphicsMill.Bitmap objClonedImage = (Aurigma.GraphicsMill.Bitmap ) newImage.Clone();//
				// originalimage refers to the caller's bitmap itself, while afterimage starts as
				// an independent clone.
				originalimage = newImage;//
				afterimage = objClonedImage;//
				//copy the viewers
				beforeImageViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();//
				beforeImageViewer = beforeViewer;
				afterImageViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
				afterImageViewer = afterViewer;
				afterImageViewer.BringToFront();//
				bActiveEffect = true;//        
				imageViewer = rstrOriginal;//
				thumbViewer= rstrThumb;//
				btnBackColor.SelectedColor = Color.Black;
				// From here on, each change of the angle control redraws the preview through
				// AngleControl_ValueChange.
				angleText1.angleControl_ValueChanged += new System.EventHandler(this.AngleControl_ValueChange);
				angleText1.Value = 45;
			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
		}	

		#region "Event Methods"	

		private void btnBackColor_SelectedColorChanged(object sender, System.EventArgs e)
		{
			// A new background colour changes the rotated corners, so the preview is rebuilt.
			UpdatePaintValues();
		}

		#endregion


		#region Methods
		/// <summary>
		/// Log the error message and dispose the session
		/// </summary>
		/// <param name="es"></param>
		/// <param name="strMessage"></param>
		private void Update_Log(Session es, string strMessage)
		{
			try
			{
				// The angle and colour are logged inside the EnterMethod scope under the lblSamson
				// caption, and the separator is written after that scope has closed.
				using(IDisposable lm = es.EnterMethod(this.lblSamson.Text))
				{
					es.LogInt(this.lblSamson.Text + "->" + label1.Text, this.angleText1.Value);
					es.LogString(this.lblSamson.Text + "->" + label9.Text, this.btnBackColor.SelectedColor.ToString());
					es.LogMessage(this.lblSamson.Text + strMessage);
				}
				es.LogSeparator();
			}
			catch(Exception ex)
			{
				// Only LogError is called here, not Update_Log, so a failing log call cannot start
				// another round of logging.
				AppState.Logger.LogError(ex.ToString());
			}
		}

		#endregion

		private void cmdApplyEffect_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strMessage = string.Empty;				
				if(rTransform == null)
				{
					///Create an Instance of Rotate Filter
					rTransform = new Aurigma.GraphicsMill.Transforms.Rotate();
				}
				rTransform.Angle = (float)this.angleText1.Value;
				rTransform.BackgroundColor = (Aurigma.GraphicsMill.Color)this.btnBackColor.SelectedColor;
				// Rotates the bitmap held by the before viewer in place; the small preview in
				// afterimage is not reused.
				rTransform.ApplyTransform(beforeImageViewer.Bitmap);				
			
				#region "Log"
				Update_Log(AppState.Logger2, " Effect Applied: ");

				#endregion
			

				// Later previews are cloned from the rotated bitmap, so the rotations build on
				// each other.
				originalimage = beforeImageViewer.Bitmap;
				bEffectsApply = true;
			
				if(objEncrypt==null)
					objEncrypt = new BackgroundImageManager();

				// The working folder is ensured before the bitmap is saved into it.
				string sPlode = objEncrypt.EnsureWorkingFolder();
				
				objEncrypt.SaveBackgroundBitmap(beforeImageViewer.Bitmap);
				AppState.IsProcessing = false;
				// Resetting to 0 makes the next preview start from the rotated image with no
				// further rotation.
				angleText1.Value = 0;
		
	
				if(codecs == null)
				{
					Leadtools.Codecs.RasterCodecs.Startup();
					codecs = new Leadtools.Codecs.RasterCodecs();
					Leadtools.Codecs.RasterCodecs.Shutdown();
				}

				// The zoom level is saved and restored because assigning a new image to the viewer
				// may change it.
				double dNewScaleFactor = imageViewer.ScaleFactor;
				// The editor view reloads the file that the save above wrote, which keeps it in
				// step with the rotated bitmap.
				imageViewer.Image = codecs.Load(PowerStudio.sBackImageFile);
				imageViewer.ScaleFactor = dNewScaleFactor;    
				// The thumbnail gets its own clone, so later edits to one image do not change the
				// other.
				thumbViewer.Image = (Leadtools.RasterImage) imageViewer.Image.Clone();
               
				if(imageViewer.FloaterVisible ) imageViewer.FloaterImage=null;
				imageViewer.Image.MakeRegionEmpty();
            
				if(objclsGen == null)
					objclsGen = new TelraTor.Class.clsGeneral();
				
				// Both images are sized together, and transparency is set only after the reload
				// and the floater has been cleared.
				objclsGen.ResizeImage(thumbViewer.Image, imageViewer.Image);
				objclsGen.SetTransparent(imageViewer, thumbViewer);
				// Focus returns to the before viewer once the editor has been updated.
				bool Success =this.beforeImageViewer.Focus(); 

			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
		}

		private void RotationEffect_Load(object sender, System.EventArgs e)
		{
		}

		protected void AngleControl_ValueChange(object sender, System.EventArgs e)
		{
			try
			{
				// UpdatePaintValues catches its own errors, so this catch only sees failures that
				// arise outside it.
				UpdatePaintValues();
			}
			catch(Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
				Update_Log(AppState.Logger, "Ok");
			}
		}
	}
}
