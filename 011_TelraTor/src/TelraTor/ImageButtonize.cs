/*
 * Lets the user tune a raised-border ("buttonize") effect, preview it on a shrunken copy, and then
 * apply it to the full image. SetControls must run first: it stores the source bitmap and the
 * host's viewers in fields, sizes the border slider from the image and sets default colours.
 * Changes to the slider, the light or dark choice, either colour picker or the direction call
 * UpdatePaintValues. That method shrinks a clone of the original, passes it through DoEffect and
 * shows it in the after viewer. Apply runs the same transform on the before viewer's full bitmap,
 * saves it through BackgroundImageManager, loads PowerStudio.sBackImageFile into the LEADTOOLS
 * viewers and refreshes the thumbnail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using LogicNP.CryptoLogger;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using TelraTor;
using TelraTor.Class;
using Support;

namespace TelraTor
{
	/// <summary>
	/// Buttonize
	/// </summary>
	public sealed class ImageButtonize : UserControl
	{
		private System.ComponentModel.IContainer components;

		private Aurigma.GraphicsMill.WinControls.BitmapViewer	m_bvBeforeViewer;
		private Aurigma.GraphicsMill.WinControls.BitmapViewer	m_bvAfterViewer;

		/// <summary>
		/// Static, so every ImageButtonize instance shares it. SetControls sets it to the caller's
		/// bitmap, btApply_Click sets it to the applied result, and UpdatePaintValues clones it for
		/// each preview.
		/// </summary>
		public  static Aurigma.GraphicsMill.Bitmap originalimage;
		/// <summary>
		/// Holds the latest preview shown in the after viewer; UpdatePaintValues disposes the
		/// previous one before storing a new one.
		/// </summary>
		public  static Aurigma.GraphicsMill.Bitmap afterimage;
		
		/// <summary>
		/// Border width in slider units, copied from slImgBorder on each ValueChanged; previews use
		/// it as-is and btApply_Click scales it to full-image pixels.
		/// </summary>
		public int		BorderWidthVal = 0;

		/// <summary>
		/// Set by the radio handlers, FadeType.Out for Light and FadeType.In for Darker; it keeps
		/// the enum's default until one of them runs.
		/// </summary>
		private FadeType shadingType;
		/// <summary>
		/// btApply_Click writes this back into the slider after applying the effect.
		/// </summary>
		public int iSliderVal = 0;
		/// <summary>
		/// Set true once SetControls has wired the control to its viewers.
		/// </summary>
		public bool bActiveEffect = false;
		/// <summary>
		/// Set true after btApply_Click has written the effect into the full-size image.
		/// </summary>
		public bool bEffectsApply = false;

		Leadtools.WinForms.RasterImageViewer	m_rstrOriginal;
		Leadtools.WinForms.RasterImageViewer	m_rstrThumb;
		private DevComponents.DotNetBar.ButtonX btApply;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkDark;

		/// <summary>
		/// Created on the first Apply and reused for later loads.
		/// </summary>
		private Leadtools.Codecs.RasterCodecs m_rCodecs;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkLight;
		private DevComponents.DotNetBar.Controls.Slider slImgBorder;
		internal DirectionSelector directionSelector;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.ColorPickerButton cpbLight;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ColorPickerButton cpbDark;
        private BackgroundImageManager m_objAfterImage;
        clsGeneral objGeneral;
        /// <summary>
        /// Created on first use by DoEffect or btApply_Click and reused; all five settings are
        /// rewritten before each ApplyTransform.
        /// </summary>
        private Buttonize buttonize;

		public ImageButtonize()
		{
			InitializeComponent();

			// With the designer width of 234 and a 134-wide button, the button lands at x = (234 -
			// 134) / 2 = 50.
			try
			{
                // Center the apply button
                btApply.Location = new Point((Width - btApply.Width) / 2, btApply.Location.Y);
			}
			catch (System.Exception ex)
			{
				// Errors here and in the handlers are logged and swallowed; LogUsage then records
				// the current settings along with a fixed message.
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageButtonize));
            this.btApply = new DevComponents.DotNetBar.ButtonX();
            this.chkLight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkDark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.slImgBorder = new DevComponents.DotNetBar.Controls.Slider();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cpbLight = new DevComponents.DotNetBar.ColorPickerButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cpbDark = new DevComponents.DotNetBar.ColorPickerButton();
            this.directionSelector = new DirectionSelector();
            this.SuspendLayout();
            // 
            // btApply
            // 
            this.btApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btApply.Location = new System.Drawing.Point(68, 247);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(134, 23);
            this.btApply.TabIndex = 19;
            this.btApply.Text = "&Apply Buttonize Effect";
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // chkLight
            // 
            this.chkLight.AutoSize = true;
            this.chkLight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkLight.FocusCuesEnabled = false;
            this.chkLight.Location = new System.Drawing.Point(162, 57);
            this.chkLight.Name = "chkLight";
            this.chkLight.Size = new System.Drawing.Size(40, 15);
            this.chkLight.TabIndex = 18;
            this.chkLight.Text = "Light";
            this.chkLight.CheckedChanged += new System.EventHandler(this.chkLight_CheckedChanged);
            // 
            // chkDark
            // 
            this.chkDark.AutoSize = true;
            this.chkDark.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkDark.Checked = true;
            this.chkDark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDark.CheckValue = "Y";
            this.chkDark.FocusCuesEnabled = false;
            this.chkDark.Location = new System.Drawing.Point(87, 57);
            this.chkDark.Name = "chkDark";
            this.chkDark.Size = new System.Drawing.Size(66, 15);
            this.chkDark.TabIndex = 17;
            this.chkDark.Text = "Darker";
            this.chkDark.CheckedChanged += new System.EventHandler(this.chkDark_CheckedChanged);
            // 
            // slImgBorder
            // 
            this.slImgBorder.FocusCuesEnabled = false;
            this.slImgBorder.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slImgBorder.LabelWidth = 25;
            this.slImgBorder.Location = new System.Drawing.Point(87, 25);
            this.slImgBorder.Maximum = 45;
            this.slImgBorder.Minimum = -45;
            this.slImgBorder.Name = "slImgBorder";
            this.slImgBorder.Size = new System.Drawing.Size(145, 30);
            this.slImgBorder.TabIndex = 15;
            this.slImgBorder.Text = "0";
            this.slImgBorder.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slImgBorder.Value = 0;
            this.slImgBorder.ValueChanged += new System.EventHandler(this.slImgBorder_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 16);
            this.label1.TabIndex = 21;
            this.label1.Text = "Buttonize";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Border Width";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Border Type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Border Direction";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Light Fill";
            // 
            // cpbLight
            // 
            this.cpbLight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbLight.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.cpbLight.Image = ((System.Drawing.Image)(resources.GetObject("cpbLight.Image")));
            this.cpbLight.Location = new System.Drawing.Point(87, 76);
            this.cpbLight.Name = "cpbLight";
            // 
            // 
            // 
            this.cpbLight.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbLight.Size = new System.Drawing.Size(37, 23);
            this.cpbLight.TabIndex = 26;
            this.cpbLight.SelectedColorChanged += new System.EventHandler(this.cpbLight_SelectedColorChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "Shade Fill";
            // 
            // cpbDark
            // 
            this.cpbDark.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbDark.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.cpbDark.Image = ((System.Drawing.Image)(resources.GetObject("cpbDark.Image")));
            this.cpbDark.Location = new System.Drawing.Point(87, 103);
            this.cpbDark.Name = "cpbDark";
            // 
            // 
            // 
            this.cpbDark.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbDark.Size = new System.Drawing.Size(37, 23);
            this.cpbDark.TabIndex = 28;
            this.cpbDark.SelectedColorChanged += new System.EventHandler(this.cpbDark_SelectedColorChanged);
            // 
            // directionSelector
            // 
            this.directionSelector.BackColor = System.Drawing.Color.White;
            this.directionSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.directionSelector.Direction = Aurigma.GraphicsMill.Transforms.Direction.Down;
            this.directionSelector.Location = new System.Drawing.Point(87, 131);
            this.directionSelector.Name = "directionSelector1";
            this.directionSelector.Size = new System.Drawing.Size(94, 101);
            this.directionSelector.TabIndex = 20;
            // 
            // ImageButtonize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cpbDark);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cpbLight);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.chkLight);
            this.Controls.Add(this.chkDark);
            this.Controls.Add(this.slImgBorder);
            this.Controls.Add(this.directionSelector);
            this.Name = "ImageButtonize";
            this.Size = new System.Drawing.Size(234, 275);
            this.Load += new System.EventHandler(this.ImageButtonize_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        #region Custom Functions

        protected void UpdatePaintValues()
		{
			try	
			{
				// Cloning leaves originalimage untouched, so each preview starts from the
				// unmodified source rather than stacking effects.
				Aurigma.GraphicsMill.Bitmap bmpPreview = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone(); 
				// Integer division to one sixth of the before viewer's size, e.g. 1200x900 becomes
				// 200x150, keeps preview rendering cheap.
				bmpPreview.Transforms.Resize(m_bvBeforeViewer.Bitmap.Width / 6, m_bvBeforeViewer.Bitmap.Height / 6); 

				if (DoEffect(ref bmpPreview) == true)
				{
					// Each refresh makes a new clone, so the old preview's bitmap is released here
					// before the new one replaces it.
					if (afterimage != null)
					{
						afterimage.Dispose();
						afterimage = null;
					}
					
					afterimage = bmpPreview;
					if (afterimage != null)
					{
						m_bvAfterViewer.Bitmap = afterimage;
					}
					m_bvAfterViewer.Invalidate();
				}
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		/// <summary>
		/// Copies the current UI settings into the shared Buttonize transform and applies it in
		/// place to the given bitmap; exceptions are logged, and the method returns true in every
		/// case.
		/// </summary>
		protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
		{
			try
			{
				if (buttonize == null)
					buttonize = new Buttonize();

				buttonize.BorderWidth	= BorderWidthVal;
				buttonize.FadeType		= shadingType;
				buttonize.Direction		= directionSelector.Direction;
				buttonize.LightColor	= cpbLight.SelectedColor;
				buttonize.ShadowColor	= cpbDark.SelectedColor;
				buttonize.ApplyTransform(effectedImage);
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
			return true;
		}

		private void SetSliderProperties(int Minimum,int Maximum,int Value)
		{
			try
			{
				slImgBorder.Minimum = Minimum;
				slImgBorder.Maximum = Maximum;
				slImgBorder.Value = Value;
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

        /// <summary>
        /// Set properties related to the buttonize effect
        /// </summary>
        /// <param name="newImage">Image in memory</param>
        /// <param name="beforeViewer">Bitmap viewer for the original image</param>
        /// <param name="afterViewer">Bitmap viewer for the manipulated image</param>
        /// <param name="rstrOriginal">Raster image viewer for the original image</param>
        /// <param name="rstrThumb">Raster image viewer for the temporary image</param>
		public void SetControls(Aurigma.GraphicsMill.Bitmap newImage,Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb)
		{
			try
			{
				Aurigma.GraphicsMill.Bitmap bmpPreview = (Aurigma.GraphicsMill.Bitmap)newImage.Clone(); 

				// The original is held by reference, while afterimage starts out as a separate
				// clone.
				originalimage = newImage;
				afterimage = bmpPreview;
				m_bvBeforeViewer = new BitmapViewer();
				m_bvBeforeViewer = beforeViewer;
				m_bvAfterViewer = new BitmapViewer();
				m_bvAfterViewer = afterViewer;
				// Raises the after viewer to the top of its parent's z-order.
				m_bvAfterViewer.BringToFront();

                bActiveEffect = true;
				m_rstrOriginal	= rstrOriginal;
				m_rstrThumb		= rstrThumb;

				// No small size will be possible for an PPT
				if (m_bvBeforeViewer.Bitmap.Width < m_bvBeforeViewer.Bitmap.Height)
				{
					// Both branches use the shorter side: the maximum is one twelfth of it, e.g.
					// 960x720 gives a range of 1 to 60, starting at 5.
					SetSliderProperties(1, (m_bvBeforeViewer.Bitmap.Width / 12), 5);
				}
				else if (m_bvBeforeViewer.Bitmap.Width >= m_bvBeforeViewer.Bitmap.Height)
				{
					SetSliderProperties(1, (m_bvBeforeViewer.Bitmap.Height / 12), 5);
				}
				// Selecting Light sets FadeType.Out through its handler; the colours then default
				// to a white highlight and a black shadow, and each colour change refreshes the
				// preview.
				chkLight.Checked	= true;
				cpbLight.SelectedColor = Color.White;
				cpbDark.SelectedColor = Color.Black;
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}
		#endregion

		#region Event Handler Functions
		
		private void slImgBorder_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				BorderWidthVal = slImgBorder.Value;

                slImgBorder.Text = BorderWidthVal.ToString();
				// The preview refreshes only above the slider minimum; at the lowest setting the
				// current preview stays as it is.
				if (slImgBorder.Value > slImgBorder.Minimum)
				{
					UpdatePaintValues();
				}
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		private void chkLight_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// CheckedChanged also fires when the box is cleared; returning early means only
				// the newly selected option sets shadingType.
				if (chkLight.Checked == false)
					return;
				shadingType = Aurigma.GraphicsMill.Transforms.FadeType.Out;
				if (slImgBorder.Value > slImgBorder.Minimum)
				{
					UpdatePaintValues();
				}
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		private void chkDark_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (chkDark.Checked == false)
					return;
				shadingType = Aurigma.GraphicsMill.Transforms.FadeType.In;
				if (slImgBorder.Value > slImgBorder.Minimum)
				{
                    UpdatePaintValues();
				}
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

        /// <summary>
        /// Usage logging events
        /// </summary>
        /// <param name="Event">Event</param>
        /// <param name="Message">Message</param>
        void LogUsage(LogicNP.CryptoLogger.Session Event, string Message)
        {
            try	
            {
                // Inside a method scope named after the title label, writes one entry per setting,
                // each keyed by the title plus that setting's label, then the message and a
                // separator.
                using (Event.EnterMethod(label1.Text))
                {
                    Event.LogInt(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label4.Text, slImgBorder.Value);

                    if (chkDark.Checked == true)
                    {
                        Event.LogString(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label4.Text, this.chkDark.Text);
                    }
                    else if (chkLight.Checked == true)
                    {
                        Event.LogString(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label4.Text, this.chkLight.Text);
                    }
                    Event.LogString(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label6.Text, this.cpbLight.SelectedColor.ToString());
                    Event.LogString(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label3.Text, this.cpbDark.SelectedColor.ToString());
                    Event.LogString(this.label1.Text + StringResourceTable.ReadInternedString(1197) + this.label5.Text, this.directionSelector.Direction.ToString());
                    Event.LogMessage(this.label1.Text + Message);
                }
                Event.LogSeparator();
            }
            catch (System.Exception ex)
            {
                // Failures while logging go only to the error log, so this handler does not call
                // LogUsage again.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Write in the image and apply the effect
        /// </summary>
        /// <param name="sender">control</param>
        /// <param name="e">event arguements</param>
		private void btApply_Click(object sender, EventArgs e)
		{
			try
			{
				// Update the image based on the buttonize settings
				if (buttonize == null)
                    buttonize = new Buttonize();

				// Converts preview units to full-size pixels by the integer ratio of the before
				// width to the after width. A 1200-wide source with a 200-wide preview gives a
				// factor of 6, so a width of 5 becomes 30.
				buttonize.BorderWidth	= BorderWidthVal * (m_bvBeforeViewer.Bitmap.Width / m_bvAfterViewer.Bitmap.Width);
				buttonize.FadeType		= shadingType;
				buttonize.Direction		= directionSelector.Direction;
				buttonize.LightColor	= cpbLight.SelectedColor;
				buttonize.ShadowColor	= cpbDark.SelectedColor;
				// Transforms the before viewer's bitmap in place; because originalimage is then
				// pointed at it, later previews start from the applied result.
				buttonize.ApplyTransform(m_bvBeforeViewer.Bitmap);

				LogUsage(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                originalimage = m_bvBeforeViewer.Bitmap;
				bEffectsApply = true;
				
				// Reinitialize the port for afterimage & thumbnail 
				if (m_objAfterImage == null)
				{
					m_objAfterImage = new BackgroundImageManager();
				}
				// The working folder is ensured before the bitmap is saved into it.
				m_objAfterImage.EnsureWorkingFolder();
				m_objAfterImage.SaveBackgroundBitmap(m_bvBeforeViewer.Bitmap);

				AppState.IsProcessing = false;

				// Update the value for slider bar
				slImgBorder.Value = iSliderVal;

				// Apply the effect to the image
				if (m_rCodecs == null)
				{
					#region LeadTools Optimization code
					// The codec object is created between Startup and Shutdown and kept for reuse
					// by later Apply clicks.
					RasterCodecs.Startup(); 
					m_rCodecs = new Leadtools.Codecs.RasterCodecs(); 
					RasterCodecs.Shutdown(); 
					#endregion
				}

                // The zoom is saved before the new image is assigned and restored afterwards, so
                // the viewer keeps the same scale as before the load.
                double dScaleFactor             = m_rstrOriginal.ScaleFactor;
				m_rstrOriginal.Image			= m_rCodecs.Load(PowerStudio.sBackImageFile);
                m_rstrOriginal.ScaleFactor      = dScaleFactor;
				// The thumbnail gets its own clone, so changes to one image leave the other
				// unchanged.
				m_rstrThumb.Image				= ((Leadtools.RasterImage)m_rstrOriginal.Image).Clone();
                
                if (m_rstrOriginal.FloaterVisible == true)
                {
                    // Drops any floating image so it is not shown over the reloaded picture.
                    m_rstrOriginal.FloaterImage = null;
                }

				// Clears any selection region on the reloaded image before it is resized and made
				// translucent.
				m_rstrOriginal.Image.MakeRegionEmpty();
				
				#region Leadtools
				#region Resize Image and fit into whole ppt
				if (objGeneral == null)
				{
					// Created once and reused by later Apply clicks.
					objGeneral	= new clsGeneral();
				}

				objGeneral.ResizeImage(m_rstrThumb.Image, m_rstrOriginal.Image);
				#endregion
				
				#region Set translucent
				
				#region Get the transluceny
				objGeneral.SetTransparent(m_rstrOriginal, m_rstrThumb);
				#endregion

				#endregion

				// Returns focus to the before viewer after the viewers are updated.
				m_bvBeforeViewer.Focus();
				#endregion
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		private void cpbLight_SelectedColorChanged(object sender, EventArgs e)
		{
			try
			{
				// Colour changes refresh the preview whatever the slider value, unlike the slider
				// and radio handlers.
				UpdatePaintValues();
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		private void cpbDark_SelectedColorChanged(object sender, EventArgs e)
		{
			try
			{
				UpdatePaintValues();
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}
		
        private void ImageButtonize_Load(object sender, EventArgs e)
        {
            try
            {
                // Attached on Load, so direction changes refresh the preview only after the
                // control has loaded.
                this.directionSelector.Direction_CheckedChanged += new EventHandler(Direction_CheckedChanged);
            }
            catch (System.Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

		protected void Direction_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				UpdatePaintValues();
			}
			catch (System.Exception ex)
			{
				AppState.Logger.LogError(ex.ToString());
                LogUsage(AppState.Logger, StringResourceTable.ReadInternedString(975));
			}
		}

		#endregion
    }
}
