#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace TelraTor
{
    #region MyFavoriteFilter
    public sealed class Pointillistcmd : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		#region Controls
		private DevComponents.DotNetBar.Controls.Slider trackBar;
		private DevComponents.DotNetBar.ButtonX ruApply;
        private Label label1;
        private Label lblSize;
        private Label lblColor;
        private DevComponents.DotNetBar.ColorPickerButton cpbColor;

		private TelraTor.Class.clsGeneral objGeneral;
		#endregion

			
		#region enumerated values for effect type
		public enum typeConstants
		{
			Pointillist
		};
		#endregion
		
        public  static Leadtools.RasterImage originalimage;
		public  static Leadtools.RasterImage afterimage;
		private Leadtools.WinForms.RasterImageViewer _beforeViewer;
		private Leadtools.WinForms.RasterImageViewer _afterViewer;
		public bool bActiveEffect;
		private string strSmpPath;
		private ColorConverter _colorconv;
		private Color _pcolor = Color.Black;
		
		private typeConstants _type;
		
		public int iSize;
        public int iSliderVal;
        public static Aurigma.GraphicsMill.WinControls.BitmapViewer _bmpOriginal;
        public static Aurigma.GraphicsMill.WinControls.BitmapViewer _bmpThumb;
        public bool bEffectsApply = false;
		
		private Leadtools.ImageProcessing.SizeCommand resize = new Leadtools.ImageProcessing.SizeCommand();
        private Support.BackgroundImageManager backgroundManager;


		public Pointillistcmd()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			try
			{
				
				this.ruApply.Location = new Point((this.Width - this.ruApply.Width)/2,this.ruApply.Location.Y);


			}
			catch(Exception ex) 
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
			}//End Try

		}//End Sub New

		// Overloaded constructor
		public Pointillistcmd(typeConstants _types, Leadtools.RasterImage newImage, 
			Leadtools.WinForms.RasterImageViewer beforeViewer,
			Leadtools.WinForms.RasterImageViewer afterViewer) 
		{
			
			try
			{
				
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				//Store The Enum
				this._type = _types;
		
				
				Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
				clone.Run(newImage);


				//Store The RasterImages
				originalimage = newImage;
				afterimage = clone.DestinationImage;


				//Store The Viewers
				this._beforeViewer = new Leadtools.WinForms.RasterImageViewer();
				this._beforeViewer = beforeViewer;

				this._afterViewer  = new Leadtools.WinForms.RasterImageViewer();
				this._afterViewer  = afterViewer;


				
				//Bring The Viewers To Front
				this._beforeViewer.BringToFront();
				this._afterViewer.BringToFront();

				
				bActiveEffect = true;
				
			}
			catch(Exception ex) 
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
			}//End Try

		}//End Sub New
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pointillistcmd));
            this.trackBar = new DevComponents.DotNetBar.Controls.Slider();
            this.ruApply = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.cpbColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.FocusCuesEnabled = false;
            this.trackBar.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.trackBar.LabelWidth = 25;
            this.trackBar.Location = new System.Drawing.Point(58, 25);
            this.trackBar.Minimum = 1;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(145, 30);
            this.trackBar.TabIndex = 3;
            this.trackBar.Text = "dotNetBarTextSlider1";
            this.trackBar.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.trackBar.Value = 1;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged_3);
            // 
            // ruApply
            // 
            this.ruApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ruApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ruApply.Location = new System.Drawing.Point(66, 88);
            this.ruApply.Name = "ruApply";
            this.ruApply.Size = new System.Drawing.Size(134, 23);
            this.ruApply.TabIndex = 4;
            this.ruApply.Text = "&APPLY";
            this.ruApply.Click += new System.EventHandler(this.ruApply_Click_3);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "effectId";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(6, 33);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(27, 13);
            this.lblSize.TabIndex = 6;
            this.lblSize.Text = "Size";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(6, 57);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(46, 13);
            this.lblColor.TabIndex = 7;
            this.lblColor.Text = "Color";
            // 
            // cpbColor
            // 
            this.cpbColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbColor.Image")));
            this.cpbColor.Location = new System.Drawing.Point(58, 54);
            this.cpbColor.Name = "cpbColor";
            this.cpbColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor.Size = new System.Drawing.Size(37, 23);
            this.cpbColor.TabIndex = 8;
            this.cpbColor.SelectedColorChanged += new System.EventHandler(this.label14_SelectedColorChanged_2);
            // 
            // Pointillistcmd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cpbColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ruApply);
            this.Controls.Add(this.trackBar);
            this.Name = "Pointillistcmd";
            this.Size = new System.Drawing.Size(207, 117);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	
		#region Public Functions

        private void SetTrackValues(int min, int max, int val)
        {
            try
            {
                this.trackBar.Minimum = min;
                this.trackBar.Maximum = max;
                this.trackBar.Value = val;

                this.iSliderVal = 1;
            }
            catch(Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
            }
        }


		#region UpdatePaintValues
		protected void UpdatePaintValues()
		{
			try
			{
		
				//Implement Effect On Clone Image
				Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
				Leadtools.RasterImageChangedFlags changed = clone.Run(originalimage);

				//Get RasterImage
				Leadtools.RasterImage img = clone.DestinationImage;


				//Instantiate
				if (this.objGeneral == null)
				{
                
					this.objGeneral = new TelraTor.Class.clsGeneral();
				}//End If


            
				//Resize Image
				this.objGeneral.ResizeImage(img, this._beforeViewer.Image);


                

				//Do Image Effect
				if (DoEffect(ref img) == true)
				{
					//Dispose AfterImage
					if (afterimage != null)
					{
						afterimage.Dispose();
						afterimage = null;
					}//End If


					//Store Image
					afterimage = img;


					//Display After Image
					if (afterimage != null)
					{
						this._afterViewer.Image = afterimage;
					}//End If

					this._afterViewer.Invalidate();
				}//End If

			}
			catch(Exception ex) 
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
			}//End Try

		}//End UpdatePaintValues
		#endregion
		#region DoEffect
		//------------------------- Protected function----------------------------
		protected bool DoEffect(ref Leadtools.RasterImage effectedImage)
		{

			try
			{
				//Implement Filter
				switch(this._type)
				{
					case typeConstants.Pointillist:

					Leadtools.ImageProcessing.SpecialEffects.PointillistCommand pointill = new Leadtools.ImageProcessing.SpecialEffects.PointillistCommand(this.iSize,new Leadtools.RasterColor(this._pcolor),Leadtools.ImageProcessing.SpecialEffects.PointillistCommandFlags.UseBorder | Leadtools.ImageProcessing.SpecialEffects.PointillistCommandFlags.UseBackgroundColor );
					Leadtools.RasterImageChangedFlags changed = pointill.Run(effectedImage);


					break;

				}//End Select

			}
			catch(Exception ex) 
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
            }//End Try


			//Return Value
			return true;
		}//End DoEffect
		#endregion




		#endregion

		#region Event Procedures
		
		#region trackbar 
		private void trackBar_ValueChanged_3(object sender, System.EventArgs e)
		{
            

            this.trackBar.Text = trackBar.Value.ToString();
        



				this.iSize = trackBar.Value;
			

				if(!this.bEffectsApply)
				{
					UpdatePaintValues();
				}
				else
				{
					this.bEffectsApply = false;
				}
			
		}
		#endregion
		#region Mouse
		private void pnl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		#endregion
		#region Color Combobox
		private void label14_SelectedColorChanged_2(object sender, System.EventArgs e)
		{
			try
			{
				if (trackBar.Value != 0)
				{
					//Get Value
					this.iSize = this.trackBar.Value;



						//Get Color
						this._pcolor = this.cpbColor.SelectedColor;


						
						//Display GD
						if(this.bEffectsApply == false)
						{
							UpdatePaintValues();
						}//End If

              
				}//End If

			}
			catch(Exception ex)
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
			}//End Try

		}//End label14_SelectedColorChanged

		#endregion
     
     	#region Apply Effect
		private void ruApply_Click_3(object sender, System.EventArgs e)
		{
			try
			{
				//Effect Image
				if (this.trackBar.Value != 0)
				{

					//---------------Effect Image----------------
					     //Effect
					     switch(this._type)
					     {
						     case typeConstants.Pointillist:
						     Leadtools.ImageProcessing.SpecialEffects.PointillistCommand pointill = new Leadtools.ImageProcessing.SpecialEffects.PointillistCommand(Math.Max(1, (int)Math.Round(this.iSize*((double)this._beforeViewer.Image.Height/this._afterViewer.Image.Height))),new Leadtools.RasterColor(this._pcolor),Leadtools.ImageProcessing.SpecialEffects.PointillistCommandFlags.UseBorder | Leadtools.ImageProcessing.SpecialEffects.PointillistCommandFlags.UseBackgroundColor );
						     Leadtools.RasterImageChangedFlags changed = pointill.Run(this._beforeViewer.Image);
						     cAddinOrUserLog(Support.AppState.Logger2, Support.StringResourceTable.ReadInternedString(8765));

						     break;

					     }//End Switch
					     this._beforeViewer.FloaterImage = null;
					     this._beforeViewer.Image.MakeRegionEmpty();
					     this._afterViewer.Image.MakeRegionEmpty();
					     originalimage = this._beforeViewer.Image;

					     //Set Flag
					     this.bEffectsApply = true;

					    this.cpbColor.SelectedColor = Color.Black;

                        this.trackBar.Value = this.iSliderVal;

                    //Save Background
                    if (this.backgroundManager == null)
                    {
                        this.backgroundManager = new Support.BackgroundImageManager();
                    }
                    this.backgroundManager.EnsureWorkingFolder();
                    this.backgroundManager.SaveViewerBackground(this._beforeViewer, this._afterViewer);

                    _bmpOriginal.Bitmap.Load(TelraTor.PowerStudio.sBackImageFile);
                    _bmpThumb.Bitmap = _bmpOriginal.Bitmap;
                    Support.AppState.IsProcessing = false;

					this._beforeViewer.Focus();
				}//End If

			}
			catch(Exception ex) 
			{
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
			}//End Try

		}//End ruApply_Click

        void cAddinOrUserLog(LogicNP.CryptoLogger.Session s, string sref)
        {
            try
            {
                using (s.EnterMethod(label1.Text))
                {

                    s.LogInt(label1.Text + " Size " + lblSize.Text, trackBar.Value);
                    s.LogString(label1.Text + " Size " + lblColor.Text, cpbColor.SelectedColor.ToString());
                    s.LogMessage(label1.Text + sref);
                   
                   
                   
                }
                s.LogSeparator();
            }
            catch(Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

		#endregion

		#endregion




        public void SetControls(typeConstants _types, Leadtools.RasterImage newImage,
            Leadtools.WinForms.RasterImageViewer beforeViewer,
            Leadtools.WinForms.RasterImageViewer afterViewer,
             Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal,
            Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                this._type = _types;

                Leadtools.ImageProcessing.CloneCommand clone = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags changed = clone.Run(newImage);

                //Store The RasterImages
                originalimage = newImage;
                afterimage = clone.DestinationImage;


                //Store The Viewers
                this._beforeViewer = new Leadtools.WinForms.RasterImageViewer();
                this._beforeViewer = beforeViewer;

                this._afterViewer = new Leadtools.WinForms.RasterImageViewer();
                this._afterViewer = afterViewer;

                _bmpOriginal = bmpOriginal;
                _bmpThumb = bmpThumb;

                //Bring The Viewers To Front
                this._beforeViewer.BringToFront();
                this._afterViewer.BringToFront();


                bActiveEffect = true;
                lblColor.Visible = true;
                if (this._type == typeConstants.Pointillist)
                {
                    label1.Text = "Pointillist";
                    SetTrackValues(1, 100, 1);
                }
                this.BackColor = Color.White;
                this.cpbColor.SelectedColor = Color.White;

            }
            catch (Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
                cAddinOrUserLog(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(8764));
            }
        }
	}
}
