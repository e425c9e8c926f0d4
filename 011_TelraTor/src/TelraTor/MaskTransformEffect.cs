/*
 * Lets the user choose a mask image and a second image, then pastes the second image through the
 * mask into a rectangle of the current picture, and finally pushes the result back into the host's
 * viewers. SetControls must run first. It takes the host's Aurigma viewers, Leadtools viewers and
 * rubberbands, clones the shown bitmap into the output viewer and places a starting selection.
 * btnMaskOpen_Click loads and checks froMask. MaskTransformImage or MasktransformImage(filename)
 * then load the second image and combine it into OutViewerBox.Bitmap inside RubberBandMask's
 * rectangle. btnApply_Click saves the output as the background file and reloads every viewer from
 * it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.Editors;
using Leadtools.Codecs;
using TelraTor.Class;
using TelraTor;
using LogicNP.CryptoLogger;
using Support;

namespace TelraTor
{
    public sealed partial class MaskTransformEffect : UserControl
    {
        /// <summary>
        /// Second image, loaded by the two transform methods and used as the Combiner source pasted
        /// into the selection.
        /// </summary>
        Aurigma.GraphicsMill.Bitmap froSourceimage;
        /// <summary>
        /// The output viewer's own bitmap object, so the combine changes the displayed image in
        /// place.
        /// </summary>
        Aurigma.GraphicsMill.Bitmap froOutimage;
        /// <summary>
        /// Mask loaded by btnMaskOpen_Click; set to null on a size mismatch and converted to the
        /// source's pixel format when the source is color.
        /// </summary>
        Aurigma.GraphicsMill.Bitmap froMask;
        /// <summary>
        /// Top-left corner of the selection at the moment MasktransformImage combines.
        /// </summary>
        Point fStartPosition;
        /// <summary>
        /// Created on the first Apply, right after RasterCodecs.Startup, then reused by later
        /// clicks.
        /// </summary>
        RasterCodecs fRstrCodecs;
        /// <summary>
        /// Invoked by btnMaskOpen_ClickOverride. If the host has not assigned it, invoking it
        /// throws NullReferenceException, which that handler catches and logs.
        /// </summary>
        public EventHandler btnImage1Open_Click; //used to override Open Button

        /// <summary>
        /// Holds the caller's bitmap reference itself; AfterImage holds the clone made in
        /// SetControls.
        /// </summary>
        Aurigma.GraphicsMill.Bitmap BeforeImage;
        Aurigma.GraphicsMill.Bitmap AfterImage;
        /// <summary>
        /// These four fields point at the host's own objects once SetControls has run, and every
        /// later method works through them.
        /// </summary>
        RectangleRubberband RubberBandMask;
        RectangleRubberband RubberBandMaskThumb;
        BitmapViewer MaskViewerBox;
        BitmapViewer OutViewerBox;
        
        /// <summary>
        /// Leadtools viewers that btnApply_Click refreshes from the saved background file.
        /// </summary>
        Leadtools.WinForms.RasterImageViewer rstrOriginal;
        Leadtools.WinForms.RasterImageViewer rstrThumb;
        /// <summary>
        /// Created lazily on the first Apply click.
        /// </summary>
        BackgroundImageManager backgroundManager;
        ErrorReporter errorReporter;
        /// <summary>
        /// Created lazily on the first Apply click and then reused.
        /// </summary>
        TelraTor.Class.clsGeneral clsGenaral;
        
        /// <summary>
        /// A new dialog replaces this field on each open.
        /// </summary>
        private OpenFileDialog ofd;
        
        public MaskTransformEffect()
        {            
            InitializeComponent();                          
             
            try             
            {                
              // Centers the Apply button horizontally and keeps its Y. With the designer width 263
              // and button width 123, X becomes (263-123)/2 = 70 instead of the designer's 87.
              btnApply.Location = new Point((this.Width - btnApply.Width)/2, btnApply.Location.Y);              
            }                                   
            catch (Exception ex)                                 
            {                      
              // Same pattern as every handler here: the full exception goes to LogError, then
              // LogMethodName records the control's paths with the exception message.
              AppState.Logger.LogError(ex.ToString());                       
              LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            }   
        }

        /// <summary>
        /// Initialize the form with controls
        /// </summary>
        /// <param name="newImage">Bitmap In last view(Bitmpa file image)</param>
        /// <param name="beforeViewer">Before Viewer Bitmap file image</param>
        /// <param name="afterViewer">Mask Transform Image</param>
        /// <param name="rstrOriginal">RasterImage Original</param>
        /// <param name="rstrThumb">RasterImage Thumb</param>
        /// <param name="RectRubberband">RectangleRubberband Original View</param>
        /// <param name="RectRubberbandThumb">RectangleRubberband Thumb View</param>        
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, BitmapViewer beforeViewer,
                                 BitmapViewer afterViewer,  Leadtools.WinForms.RasterImageViewer rstrOriginal,
                                 Leadtools.WinForms.RasterImageViewer rstrThumb,RectangleRubberband RectRubberband,
                                 RectangleRubberband RectRubberbandThumb)
        {                         
            try
            {               
              //creates a copy 
              Aurigma.GraphicsMill.Bitmap bmp = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();            
              // The original bitmap stays referenced while AfterImage gets the separate clone made
              // just above.
              BeforeImage = newImage;
              AfterImage = bmp;
              
              // Each fresh viewer is replaced at once by the caller's viewer, so the control
              // drives the host's viewers directly.
              MaskViewerBox = new BitmapViewer();
              MaskViewerBox = beforeViewer;
              OutViewerBox = new BitmapViewer();
              OutViewerBox = afterViewer;
              
              // Raises both viewers above their siblings so the mask and output views are the ones
              // shown.
              MaskViewerBox.BringToFront();
              OutViewerBox.BringToFront();
                         
              this.rstrOriginal = rstrOriginal;
              this.rstrThumb = rstrThumb;
              this.RubberBandMask = RectRubberband;
              this.RubberBandMaskThumb = RectRubberbandThumb;
                   
              // Clearing first detaches whatever rubberband the main viewer held before the mask
              // rubberband is attached.
              MaskViewerBox.Rubberband = null;            
              MaskViewerBox.Rubberband = (IRubberband)RubberBandMask;
              OutViewerBox.Rubberband = (IRubberband)RubberBandMaskThumb;
              
              
              // Determine the square that has the maximum side assuming that
              // height is lesser than the width        
              int square = Convert.ToInt32( System.Math.Max(1,
                  System.Math.Min(MaskViewerBox.Bitmap.Width/3, MaskViewerBox.Bitmap.Height)));
              // Center the rectangle
              Point location = new Point(Convert.ToInt32(MaskViewerBox.Bitmap.Width/2), Convert.ToInt32(MaskViewerBox.Bitmap.Height/3));
              // Shifts the square left by half its side so it is horizontally centered. For a
              // 900x600 bitmap: square = max(1, min(300, 600)) = 300, location = (450, 200), X =
              // 450-150 = 300, giving (300,200,300,300). Max(1, …) keeps the side at least 1 when
              // the width is under 3.
              location.X = location.X - Convert.ToInt32(square/2);
              
              // The selection starts as a square; it is the destination rectangle later used by
              // the combine.
              RubberBandMask.Rectangle = new Rectangle(location, new Size(square, square));

              // The user may drag the selection and resize it freely, so it need not stay square.
              RubberBandMask.Movable = true;  
              RubberBandMask.ResizeMode = ResizeMode.Arbitrary; 
              //Image Thumb
               OutViewerBox.Bitmap = (Aurigma.GraphicsMill.Bitmap)MaskViewerBox.Bitmap.Clone();
               // OutViewerBox now shows a copy of the main bitmap, and its rubberband mirrors the
               // same rectangle.
               RubberBandMaskThumb.Rectangle = RubberBandMask.Rectangle;
            
            }                                 
            catch (Exception ex)                
            {                      
              AppState.Logger.LogError(ex.ToString());                       
              LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            } 
        }      
        /// <summary>
        /// For browsing and load the mask image file in the mask transform
        /// mask mode.
        /// </summary>
        private void btnMaskOpen_Click(object d, EventArgs e)           
        {            
            // Wired in the designer to btnOpen's Click event.
            try               
            {                
                //Open image file                
                ofd = new OpenFileDialog();                	
                // Filter text comes from the resource set; index 0 selects its first entry.
                ofd.Filter = Class.resLog.GetString("FilterOpenImage");                	
                ofd.FileName = "";                	
                ofd.FilterIndex = 0;
                                
                // Cancelling the dialog leaves froMask and the text boxes unchanged.
                if (ofd.ShowDialog() == DialogResult.OK)                	
                {                		
                    froMask = new Aurigma.GraphicsMill.Bitmap();                	
                    froMask.Load(ofd.FileName);                    
                    
                    // The mask must match the main viewer's bitmap exactly; an 800x600 mask on an
                    // 800x601 picture is rejected.
                    if (froMask.Width != MaskViewerBox.Bitmap.Width ||
                        froMask.Height != MaskViewerBox.Bitmap.Height)                    
                    {                        		
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, Class.resLog.GetString("ErrorMsgMaskTransformMaskSize") ,
                                          Class.resLog.GetString("MsgHeaderMaskTransform"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                        
                        // Clearing the path and the mask makes the later combine check on txtImage
                        // fail and show its message.
                        txtImage.Text = "";                         
                        froMask = null;                    
                    }                    
                    else                     
                    {                                     
                        // A gray source accepts only a gray mask. On this return txtImage keeps
                        // its old text and btnMaskOpen is not enabled.
                        if (MaskViewerBox.Bitmap.IsGrayScale) //source is gray scale
                        {                      
                            if(! froMask.IsGrayScale)			            // if mask is not gray scale, display Warning	
                            {
                                DevComponents.DotNetBar.MessageBoxEx.Show(this, Class.resLog.GetString("ErrorMsgMaskTransformMaskColor") ,
                                          Class.resLog.GetString("MsgHeaderMaskTransform"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;                       
                            }
                        }                                
                        
                        // A non-empty txtImage is what the transform methods check before
                        // combining.
                        txtImage.Text = ofd.FileName;                                
                        // A color source needs the mask converted to a matching color format.
                        if(!MaskViewerBox.Bitmap.IsGrayScale)       //source is color                                  	
                        {                                   		
                            PixelFormat pxFormat; 	
                            // Extended bitmaps map to 16-bit-per-channel formats (64bppArgb with
                            // alpha, else 48bppRgb); others map to 8-bit ones (32bppArgb with
                            // alpha, else 24bppRgb).
                            if (MaskViewerBox.Bitmap.IsExtended) 	
                            { 	
                                if (MaskViewerBox.Bitmap.HasAlpha) 		
                                    pxFormat = PixelFormat.Format64bppArgb; 	
                                else 		
                                    pxFormat = PixelFormat.Format48bppRgb;
                            } 	
                            else 	
                            { 	
                                if (MaskViewerBox.Bitmap.HasAlpha) 		
                                    pxFormat = PixelFormat.Format32bppArgb; 	
                                else 		
                                    pxFormat = PixelFormat.Format24bppRgb; 	
                            } 
                            
                            Aurigma.GraphicsMill.Transforms.PixelFormatConverter pfc = new Aurigma.GraphicsMill.Transforms.PixelFormatConverter();                            		
                            pfc.DestinationPixelFormat = pxFormat;                            		
                            // Converts froMask in place, so the converted bitmap replaces the
                            // loaded pixels.
                            pfc.ApplyTransform(froMask);            			//convert mask to the same format as source  		
                        }                                            
                    }
                    // Reached after an OK dialog on every path except the gray-mask return,
                    // including the size-mismatch path.
                    btnMaskOpen.Enabled = true;
                }                                                
            }            
            catch (Exception ex)                
            {                      
                AppState.Logger.LogError(ex.ToString());                       
                LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            }        
        }
        
        
        /// <summary>
        /// Handler attached to btnMaskOpen in the designer.
        /// </summary>
        private void btnMaskOpen_ClickOverride(object d, EventArgs e)
        {
             try
            {
                // Sets the pending flag before handing the open to the host's delegate.
                AppState.MaskTransformPending = true;
                btnImage1Open_Click(d, e);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));
            }  
        }
        /// <summary>
        /// This function resets the bitmaps and 
        /// rubberband in both viewers
        /// </summary>
        private void ResetMaskViewers()
        {
            // Gives each transform a fresh clone of the main bitmap, discarding any earlier
            // combine, and re-attaches the rubberbands that btnApply_Click detaches.
            try
            {
            OutViewerBox.Bitmap = (Aurigma.GraphicsMill.Bitmap)MaskViewerBox.Bitmap.Clone();                                                                           
            MaskViewerBox.Rubberband = (IRubberband)RubberBandMask;                    
            OutViewerBox.Rubberband = (IRubberband)RubberBandMaskThumb;        
            }      
            catch (Exception ex)                 
            {                
                AppState.Logger.LogError(ex.ToString());                       
                LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));
            }    
        }     
       
        #region  Throw-Away Functions
        public void MaskTransformImage()
        {
             try
            {
             // Same dialog settings as the mask load.
             ofd = new OpenFileDialog();
            ofd.Filter = Class.resLog.GetString("FilterOpenImage");
            ofd.FileName = "";
            ofd.FilterIndex = 0;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                 // Reset happens before loading, so a failed load still leaves the output viewer
                 // restored.
                 ResetMaskViewers();
                

                //mask image loading
                froSourceimage = new Aurigma.GraphicsMill.Bitmap();
                // If this load throws, the catch logs it and MaskTransformPending keeps its
                // current value.
                froSourceimage.Load(ofd.FileName);
                // Gray sources reject a color second image. On this return the pending flag is
                // left as it was.
                if(MaskViewerBox.Bitmap.IsGrayScale)//source is gray scale
                {
                     if(! froSourceimage.IsGrayScale)//if mask is not gray scale, display Warning
                        {
                            DevComponents.DotNetBar.MessageBoxEx.Show(this, "Mask Image should be Gray scale only", Class.resLog.GetString("MsgHeaderMaskTransform"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;                       
                        }
                }
                
                txtImage1.Text = ofd.FileName;
                
                // txtImage1 was just set, so this effectively checks that a mask path was accepted
                // earlier.
                if ((txtImage.TextLength > 0) && (txtImage1.TextLength > 0))
                {
                    // The combine is applied directly to the bitmap the output viewer displays.
                    froOutimage = OutViewerBox.Bitmap;
                    Combiner combiner = new Combiner();
                    combiner.CombineMode = CombineMode.Copy;
                    combiner.SourceBitmap = froSourceimage;
                    combiner.SourceRectangle = new RectangleF(0, 0, froSourceimage.Width, froSourceimage.Height);
                    // The whole second image, from (0,0) to its full size, is mapped onto the
                    // current selection rectangle.
                    combiner.DestinationRectangle = (RectangleF)RubberBandMask.Rectangle;
                    combiner.ApplyMaskTransform(froOutimage, froMask);
                }
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, Class.resLog.GetString("ChecktheImage1andMaskImagePath"),
                                          Class.resLog.GetString("MsgHeaderMaskTransform"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
               AppState.MaskTransformPending = false;
             }
             else
               {
                AppState.MaskTransformPending = false;
               }

        }
        catch (Exception ex)                 
            {                      
              AppState.Logger.LogError(ex.ToString());                       
              LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            }   
        }

        /// <summary>
        /// Same combine as MaskTransformImage, but with a path from the caller and no dialog or
        /// gray check.
        /// </summary>
        public void MasktransformImage(String filename)
        {
            try
            {
                // Restores a clean output viewer before each combine.
                ResetMaskViewers();

                froSourceimage = new Aurigma.GraphicsMill.Bitmap();
                froSourceimage.Load(filename);
                txtImage1.Text = filename;
                // Both path boxes must be filled; each empty case shows the same resource message.
                if (txtImage.TextLength > 0)
                {
                    if (txtImage1.TextLength > 0)
                    {                        
                        froOutimage = OutViewerBox.Bitmap;
                        // Captured just before combining so it matches the destination rectangle
                        // used below.
                        fStartPosition = new Point(RubberBandMask.Rectangle.X, RubberBandMask.Rectangle.Y);
                        Combiner combiner = new Combiner();
                        combiner.CombineMode = CombineMode.Copy;
                        combiner.SourceBitmap = froSourceimage;
                        combiner.SourceRectangle = new RectangleF(0, 0, froSourceimage.Width, froSourceimage.Height);
                        combiner.DestinationRectangle = (RectangleF)RubberBandMask.Rectangle;
                        combiner.ApplyMaskTransform(froOutimage, froMask);
                                                
                        // Cleared only after a successful combine; in both message paths the flag
                        // stays set.
                        AppState.MaskTransformPending = false;
                    }
                    else
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(Class.resLog.GetString("ChecktheImage1andMaskImagePath"));
                    }
                }
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show(Class.resLog.GetString("ChecktheImage1andMaskImagePath"));
                    
            }
            catch (Exception ex)                 
            {                      
              AppState.Logger.LogError(ex.ToString());                       
              LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            }   

        }
        #endregion

        /// <summary>
        /// Used in all button forms for loggin purpose
        /// </summary>
        /// <param name="s">LogSession passed from the buttons</param>
        /// <param name="a">Method Name to be logged</param>
        void LogMethodName(Session s, String a)
        {
            // Logging errors only go to LogError, with no call back into this method.
            try
            {
                // The using block closes the method scope named by lblCapture.Text before the
                // separator is written.
                using (s.EnterMethod(lblCapture.Text))
                {
                    // Records the first text box path under the source label; the next line
                    // records the second text box path under the mask label.
                    s.LogString(lblCapture.Text + Class.resLog.GetString("Source")+ lblSource.Text, txtImage.Text);
                    s.LogString(lblCapture.Text + Class.resLog.GetString("Source") + lblMask.Text, txtImage1.Text);
                    s.LogMessage(lblCapture.Text + a);
                }
                // Written after the scope closes so each logged action ends with a separator.
                s.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
      
        /// <summary>
        /// Wired to btnApply in the designer.
        /// </summary>
        private void btnApply_Click(object d, EventArgs e)
        {
            try
            {
            //Common button event handling
            MaskViewerBox.Rubberband = null;
            // Removing both rubberbands hides the selection overlays; ResetMaskViewers re-attaches
            // them before the next transform.
            OutViewerBox.Rubberband = null;
            String backFileName = String.Empty;
            //After Image view                      
            if (backgroundManager == null)
                backgroundManager = new BackgroundImageManager();
               // The working folder is ensured before the save below writes into it.
               backFileName = backgroundManager.EnsureWorkingFolder();
                        
            // The output viewer's bitmap becomes the shared background image.
            backgroundManager.SaveBackgroundBitmap(OutViewerBox.Bitmap);  //set the outviewer image in common viewer            
            
            
            // The main viewer is reloaded from PowerStudio.sBackImageFile, which is also what the
            // Leadtools viewers load below.
            MaskViewerBox.Bitmap.Load(PowerStudio.sBackImageFile);
            // Clears the application-wide processing flag once the main viewer holds the result.
            AppState.IsProcessing = false;
            if (fRstrCodecs == null)    
            {     
            // RasterCodecs.Startup runs before the first RasterCodecs is created; later clicks
            // reuse fRstrCodecs and skip both calls.
            RasterCodecs.Startup();    
            fRstrCodecs = new RasterCodecs();   
            }          
            // Assigning Image can change ScaleFactor, so the user's zoom is saved and restored
            // around the load.
            double tempscale = rstrOriginal.ScaleFactor;            
            rstrOriginal.Image = fRstrCodecs.Load(PowerStudio.sBackImageFile);            
            rstrOriginal.ScaleFactor = tempscale;                                    
            // The thumbnail gets its own clone of the newly loaded image.
            rstrThumb.Image = rstrOriginal.Image.Clone();                                                
            
            if (clsGenaral == null)          
                clsGenaral = new TelraTor.Class.clsGeneral();            
            // Resizes the thumbnail image against the original, then applies the transparency
            // settings to both viewers.
            clsGenaral.ResizeImage(rstrThumb.Image, rstrOriginal.Image);                                         
            clsGenaral.SetTransparent(rstrOriginal, rstrThumb);                      
            
            //set focus on main viewer      
            bool isFocus = MaskViewerBox.Focus();        
            // Logs success to Logger2, while failures in the catch go to Logger.
            LogMethodName(AppState.Logger2, Class.resLog.GetString("MsgInfoTransform"));                      
               
            }                            
            catch (Exception ex)                 
            {                      
              AppState.Logger.LogError(ex.ToString());                       
              LogMethodName(AppState.Logger, Class.resLog.GetString("ExceptionMessage"));            
            }           
        }
    }
}
