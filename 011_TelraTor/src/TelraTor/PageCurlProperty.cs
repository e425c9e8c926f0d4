/*
 * Previews and applies a Graphics Mill page-curl transform to an image from a WinForms side panel.
 * SetControls must run first: it stores the source bitmap in the static originalimage, takes the
 * caller's before and after BitmapViewer and LEADTOOLS RasterImageViewer instances, and seeds the
 * corner, sliders and colours. Each radio, slider or colour change updates the shared _Direction,
 * _Orientation, _Color and _BackgroundColor fields or the slider values, then calls
 * UpdatePaintValues, which curls a one-sixth-size clone through DoEffect and shows it in the after
 * viewer. btnApply_Click curls the before viewer's bitmap at full size, saves it as the background
 * and reloads it into the raster viewers. Every handler catches its exceptions and logs them with
 * the current settings through writeDebugLog instead of rethrowing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelraTor.Class;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using LogicNP.CryptoLogger;
using Support;
using Bitmap = Aurigma.GraphicsMill.Bitmap;
using Transforms = Aurigma.GraphicsMill.Transforms;

namespace TelraTor
{
    /// <summary>
    /// Holds the curl settings between events, so the preview and the final apply read the same
    /// corner, orientation, colours and slider percentages.
    /// </summary>
    public sealed class PageCurlProperty : UserControl
    {

        /// <summary>
        /// Static, so every instance of this panel shares it. SetControls points it at the caller's
        /// bitmap, btnApply_Click points it at the curled full-size bitmap, and each preview works
        /// on a clone of it rather than on this object.
        /// </summary>
        public static Bitmap originalimage;
        /// <summary>
        /// Current preview bitmap. UpdatePaintValues disposes the previous one before storing the
        /// new clone, so no other code should keep an old reference to it.
        /// </summary>
        public static Bitmap afterimage;
        private BitmapViewer beforeViewer;
        private BitmapViewer afterViewer;
        public System.Windows.Forms.RadioButton RadioButtonDownRightHorizontal;
        public System.Windows.Forms.RadioButton RadioButtonDownLeftHorizontal;
        public System.Windows.Forms.RadioButton RadioButtonDownRightVertical;
        public System.Windows.Forms.PictureBox Picture8;
        public System.Windows.Forms.PictureBox Picture7;
        public System.Windows.Forms.RadioButton RadioButtonUpRightHorizontal;
        public System.Windows.Forms.PictureBox Picture6;
        public System.Windows.Forms.PictureBox Picture5;
        public System.Windows.Forms.RadioButton RadioButtonUpLeftHorizontal;
        public System.Windows.Forms.PictureBox Picture4;
        public System.Windows.Forms.PictureBox Picture3;
        public System.Windows.Forms.RadioButton RadioButtonUpRightVertical;
        public System.Windows.Forms.PictureBox Picture2;
        public System.Windows.Forms.RadioButton RadioButtonDownLeftVertical;
        public System.Windows.Forms.PictureBox Picture1;
        public System.Windows.Forms.RadioButton RadioButtonUpLeftVertical;
        public System.Windows.Forms.Label lblOrientation;
        private Slider slWidth;
        public int WidthVal;
        private Slider slHeight;
        public int HeightVal;
        /// <summary>
        /// Value that btnApply_Click resets both sliders to after an apply; this class only reads
        /// it.
        /// </summary>
        public int iSliderVal;
        private ButtonX btnApply;
        /// <summary>
        /// Gate checked by DoEffect: while false, previews are resized clones with no curl drawn on
        /// them.
        /// </summary>
        public bool bActiveEffect = false;
        RasterImageViewer RasterImageViewerOriginal;
        RasterImageViewer RasterImageViewerThumb;
        RasterCodecs _codecs;
        private Label label1;
        private Label lblWidthValue;
        private Label lblHeightValue;
        private Label lblBackground;
        private Label lblEdge;
        private ColorPickerButton cpbEdge;
        private ColorPickerButton cpbBackground;
        /// <summary>
        /// These four fields are written by the radio and colour handlers and copied into pageCurl
        /// both for the preview and for the final apply.
        /// </summary>
        Transforms.Direction _Direction;
        Transforms.Orientation _Orientation;
        RgbColor _Color;
        RgbColor _BackgroundColor;
        /// <summary>
        /// Set to true once btnApply_Click has transformed the before viewer's bitmap.
        /// </summary>
        public bool bEffectsApply;
        /// <summary>
        /// Created on first use and reused; every property is reassigned before each
        /// ApplyTransform, so no setting carries over by accident.
        /// </summary>
        PageCurl pageCurl;
        BackgroundImageManager objConvert;
        clsGeneral _General;
        private System.ComponentModel.IContainer components = null;
        public PageCurlProperty()
        {
            /*Initialize Data*/
            InitializeComponent();
            /*Button X Auto Align Position*/
            try
            {
                // Centres the button horizontally: with the designer width of 230 and a button
                // width of 134, X becomes (230 - 134) / 2 = 48.
                btnApply.Location = new Point((Width - btnApply.Width) / 2, btnApply.Location.Y);
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                // The same two calls close every catch block in this class: the full exception
                // goes to the error log, then writeDebugLog records the panel's current settings.
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Rebuilds the small after-preview from originalimage, so the source is never drawn on; it
        /// runs after each settings change.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                /*Get Currect From Image*/
                Bitmap destinationBimtap;
                Bitmap bmpClone = (Bitmap)PageCurlProperty.originalimage.Clone();
                destinationBimtap = bmpClone;
                // Integer division by 6 of the before viewer's bitmap size, so a 1200 x 900 bitmap
                // gives a 200 x 150 preview, and 1000 wide gives 166.
                destinationBimtap.Transforms.Resize((beforeViewer.Bitmap.Width) / 6, (beforeViewer.Bitmap.Height) / 6);
                /*Check Transfor Apply Or Not*/
                if (DoEffect(ref destinationBimtap))
                {
                    // The old preview is disposed before the reference is replaced; skipping this
                    // would leave one bitmap undisposed for each settings change.
                    if (PageCurlProperty.afterimage != null)
                    {
                        PageCurlProperty.afterimage.Dispose();
                        PageCurlProperty.afterimage = null;
                    }
                    PageCurlProperty.afterimage = destinationBimtap;
                    if (PageCurlProperty.afterimage != null)
                        afterViewer.Bitmap = PageCurlProperty.afterimage;
                    afterViewer.Invalidate();
                }
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Draws the curl into effectedImage in place when bActiveEffect is set. Curl width and
        /// height are percentages of the bitmap currently shown by afterViewer, which is the
        /// preview from the previous update.
        /// </summary>
        protected bool DoEffect(ref Bitmap effectedImage)
        {
            try
            {
                if (bActiveEffect)
                {
                    Size size = new Size(Convert.ToInt32(afterViewer.Width * slWidth.Value / 100f), Convert.ToInt32(afterViewer.Height * slHeight.Value / 100f));
                    if (pageCurl == null)
                        pageCurl = new PageCurl();
                    // The product is computed in int before the float division. Example: a
                    // 200-pixel-wide preview with the slider at 45 gives 9000 / 100f = 90.
                    pageCurl.Width = Convert.ToInt32(afterViewer.Bitmap.Width * slWidth.Value / 100f);
                    pageCurl.Height = Convert.ToInt32(afterViewer.Bitmap.Height * slHeight.Value / 100f);
                    pageCurl.Corner = _Direction;
                    pageCurl.Orientation = _Orientation;
                    pageCurl.CurlColor = _Color;
                    pageCurl.BackgroundColor = _BackgroundColor;
                    pageCurl.ApplyTransform(effectedImage);
                }
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
            return true;
        }

        /// <summary>
        /// Sets Minimum, then Maximum, then Value, so the value is assigned only once the range
        /// that must contain it is in place.
        /// </summary>
        private void SetControllerValue(int min, int max, int value)
        {
            try
            {
                slWidth.Minimum = slHeight.Minimum = min;
                slWidth.Maximum = slHeight.Maximum = max;
                slWidth.Value = slHeight.Value = value;
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Must be called before any preview or apply, because every other method reads the viewers
        /// and originalimage stored here.
        /// </summary>
        public void SetControls(Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
        {
            try
            {
                Bitmap bmpArbitrary = (Bitmap)newImage.Clone();
                // originalimage is the caller's own object, not a copy; only afterimage gets a
                // clone.
                originalimage = newImage;

                afterimage = bmpArbitrary;

                /*Set Picture Ebjects*/
                this.beforeViewer = new BitmapViewer();
                this.beforeViewer = beforeViewer;

                this.afterViewer = new BitmapViewer();
                this.afterViewer = afterViewer;

                // Raises the after viewer above its sibling controls so the preview is visible.
                afterViewer.BringToFront();

                /*Set Other Parameters*/
                bActiveEffect = false;
                RasterImageViewerOriginal = rstrOriginal;
                RasterImageViewerThumb = rstrThumb;
                RadioButtonDownRightHorizontal.Checked = true;
                slWidth.Value = 45;
                slHeight.Value = 40;
                cpbEdge.SelectedColor = System.Drawing.Color.Red;

                // Switched on before the background colour is set, so that last change produces
                // the first curled preview, using every setting assigned above.
                bActiveEffect = true;
                cpbBackground.SelectedColor = System.Drawing.Color.Black;
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// The eight radio handlers share one pattern: store the orientation and corner that
        /// PageCurl will receive, then rebuild the preview. This one sets a horizontal curl at the
        /// DownLeft corner.
        /// </summary>
        private void btnOrientDownRightHorizonatl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Horizontal;
                _Direction = Transforms.Direction.DownLeft;
                /* Update Sample Preview*/
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientDownLeftHorizonatl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Horizontal;
                _Direction = Transforms.Direction.DownRight;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Vertical curl at the DownLeft corner; the next handlers cover the remaining orientation
        /// and corner pairs in the same way.
        /// </summary>
        private void btnOrientDownRightVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Vertical;
                _Direction = Transforms.Direction.DownLeft;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientUpRightHorizonatl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Horizontal;
                _Direction = Transforms.Direction.UpLeft;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientUpLefteHorizonatl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Horizontal;
                _Direction = Transforms.Direction.UpRight;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientUpRightVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Vertical;
                _Direction = Transforms.Direction.UpLeft;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientDownLeftVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Vertical;
                _Direction = Transforms.Direction.DownRight;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        private void btnOrientUpLeftVertical_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _Orientation = Transforms.Orientation.Vertical;
                _Direction = Transforms.Direction.UpRight;
                UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Mirrors the value into WidthVal and the slider's text, and refreshes the preview only
        /// above the minimum of 1. The designer's starting value of 1 therefore builds no preview,
        /// while SetControls setting 45 does.
        /// </summary>
        private void sliderWidth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                WidthVal = slWidth.Value;
                slWidth.Text = WidthVal.ToString();
                if (slWidth.Value > slWidth.Minimum)
                    UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Same rule as the width slider: a value at the minimum of 1 updates HeightVal and the
        /// text but builds no preview.
        /// </summary>
        private void sliderHeight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                HeightVal = slHeight.Value;
                slHeight.Text = HeightVal.ToString();

                if (slHeight.Value > slHeight.Minimum)
                    UpdatePaintValues();
            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Applies the curl at full size to the before viewer's bitmap, saves the result as the
        /// background, and reloads that file into both raster viewers.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                string str = string.Empty;
                Size size = new Size(Convert.ToInt32(afterViewer.Width * slWidth.Value / 100f), Convert.ToInt32(afterViewer.Height * slHeight.Value / 100f));
                if (pageCurl == null)
                    pageCurl = new PageCurl();
                // Sized from the full-size bitmap rather than the preview: 1200 pixels wide at 45
                // percent gives 540.
                pageCurl.Width = Convert.ToInt32(beforeViewer.Bitmap.Width * slWidth.Value / 100f);
                pageCurl.Height = Convert.ToInt32(beforeViewer.Bitmap.Height * slHeight.Value / 100f);
                pageCurl.Corner = _Direction;
                pageCurl.Orientation = _Orientation;
                pageCurl.CurlColor = _Color;
                pageCurl.BackgroundColor = _BackgroundColor;
                // Transforms the viewer's bitmap in place, so the before viewer now shows the
                // curled image.
                pageCurl.ApplyTransform(beforeViewer.Bitmap);

                writeDebugLog(AppState.Logger2, GUI_Message.Action("Action_38"));

                // Later previews clone this curled bitmap, so a further apply adds a curl on top
                // of the existing one.
                originalimage = (Bitmap)beforeViewer.Bitmap;
                bEffectsApply = true;
                if (objConvert == null) { objConvert = new BackgroundImageManager(); }
                string strInputFile = objConvert.EnsureWorkingFolder();
                objConvert.SaveBackgroundBitmap(beforeViewer.Bitmap);
                AppState.IsProcessing = false;
                slWidth.Value = slHeight.Value = iSliderVal;
                // The LEADTOOLS codec object is created on the first apply and reused after that.
                if (_codecs == null)
                {
                    RasterCodecs.Startup();
                    _codecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }

                // The zoom is read before the new image is assigned and written back after it, so
                // the viewer keeps the user's scale.
                double dScaleFactor = RasterImageViewerOriginal.ScaleFactor;
                RasterImageViewerOriginal.Image = _codecs.Load(PowerStudio.sBackImageFile);
                RasterImageViewerOriginal.ScaleFactor = dScaleFactor;
                // The thumbnail viewer gets its own copy, so later changes to one viewer's image
                // do not alter the other's.
                RasterImageViewerThumb.Image = RasterImageViewerOriginal.Image.Clone();
                if (RasterImageViewerOriginal.FloaterVisible == true)
                {
                    // Any floater on the original viewer is cleared before the region is emptied
                    // and the images are resized and made transparent.
                    RasterImageViewerOriginal.FloaterImage = null;
                }
                RasterImageViewerOriginal.Image.MakeRegionEmpty();
                /*Set BackGround*/
                if (_General == null)
                {
                    _General = new clsGeneral();
                }
                _General.ResizeImage(RasterImageViewerThumb.Image, RasterImageViewerOriginal.Image);
                _General.SetTransparent(RasterImageViewerOriginal, RasterImageViewerThumb);

                // Returns focus to the before viewer once the apply has finished.
                bool bRetval = beforeViewer.Focus();

            }
            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        #region Code Log

        /// <summary>
        /// Code log function.
        /// </summary>
        private void writeDebugLog(Session _Log, string _Message)
        {
            try
            {
                // The using block closes the EnterMethod scope even if a log call throws, so every
                // entry below is grouped under the panel title held by label1.
                using (_Log.EnterMethod(label1.Text))
                {
                    // Every entry is prefixed with label1's text so that entries from this panel
                    // can be told apart in a shared log.
                    _Log.LogInt(label1.Text + " | " + lblWidthValue.Text, slWidth.Value);
                    _Log.LogInt(label1.Text + " | " + lblHeightValue.Text, slHeight.Value);
                    _Log.LogString(label1.Text + " | " + lblBackground.Text, cpbEdge.SelectedColor.ToString());
                    _Log.LogString(label1.Text + " | " + lblEdge.Text, cpbBackground.SelectedColor.ToString());
                    _Log.LogString(label1.Text + " | " + lblOrientation.Text, _Orientation.ToString());
                    _Log.LogMessage(label1.Text + _Message);
                }
                // The separator is written after the scope closes, marking the end of one logged
                // settings snapshot.
                _Log.LogSeparator();
            }
            catch (Exception Ex)
            {
                // Only LogError is called here; calling writeDebugLog again from this catch could
                // fail the same way and recurse.
                AppState.Logger.LogError(Ex.ToString());
            }
        }

        # endregion Code Log

        /// <summary>
        /// The selected System.Drawing colour is cast to the Graphics Mill RgbColor that PageCurl
        /// expects, then the preview is rebuilt.
        /// </summary>
        private void cpbEdge_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                _Color = (RgbColor)cpbEdge.SelectedColor;
                UpdatePaintValues();
            }

            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// The background colour follows the same path as the edge colour; SetControls sets it
        /// last, which triggers the first curled preview.
        /// </summary>
        private void cpbBackground_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                _BackgroundColor = (RgbColor)cpbBackground.SelectedColor;
                UpdatePaintValues();
            }

            catch (Exception Ex)
            {
                AppState.Logger.LogError(Ex.ToString());
                writeDebugLog(AppState.Logger, GUI_Message.Module("M_Street_14"));
            }
        }

        /// <summary>
        /// Disposes only the components container; the viewers and the static bitmaps are not
        /// released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires their events.
        /// RadioButtonDownRightVertical starts checked, and both sliders start at their minimum of
        /// 1, so no preview is built until SetControls changes them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageCurlProperty));
            this.RadioButtonDownRightHorizontal = new System.Windows.Forms.RadioButton();
            this.RadioButtonDownLeftHorizontal = new System.Windows.Forms.RadioButton();
            this.RadioButtonDownRightVertical = new System.Windows.Forms.RadioButton();
            this.RadioButtonUpRightHorizontal = new System.Windows.Forms.RadioButton();
            this.RadioButtonUpLeftHorizontal = new System.Windows.Forms.RadioButton();
            this.RadioButtonUpRightVertical = new System.Windows.Forms.RadioButton();
            this.RadioButtonDownLeftVertical = new System.Windows.Forms.RadioButton();
            this.RadioButtonUpLeftVertical = new System.Windows.Forms.RadioButton();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.Picture8 = new System.Windows.Forms.PictureBox();
            this.Picture7 = new System.Windows.Forms.PictureBox();
            this.Picture6 = new System.Windows.Forms.PictureBox();
            this.Picture5 = new System.Windows.Forms.PictureBox();
            this.Picture4 = new System.Windows.Forms.PictureBox();
            this.Picture3 = new System.Windows.Forms.PictureBox();
            this.Picture2 = new System.Windows.Forms.PictureBox();
            this.Picture1 = new System.Windows.Forms.PictureBox();
            this.slHeight = new Slider();
            this.slWidth = new Slider();
            this.btnApply = new ButtonX();
            this.label1 = new Label();
            this.lblWidthValue = new Label();
            this.lblHeightValue = new Label();
            this.lblBackground = new Label();
            this.lblEdge = new Label();
            this.cpbEdge = new ColorPickerButton();
            this.cpbBackground = new ColorPickerButton();
            ((System.ComponentModel.ISupportInitialize)(this.Picture8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture1)).BeginInit();
            this.SuspendLayout();
            this.RadioButtonDownRightHorizontal.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonDownRightHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonDownRightHorizontal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonDownRightHorizontal.Location = new System.Drawing.Point(198, 315);
            this.RadioButtonDownRightHorizontal.Name = StringResourceTable.ReadInternedString(205763);
            this.RadioButtonDownRightHorizontal.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonDownRightHorizontal.TabIndex = 53;
            this.RadioButtonDownRightHorizontal.TabStop = true;
            this.RadioButtonDownRightHorizontal.UseVisualStyleBackColor = false;
            this.RadioButtonDownRightHorizontal.CheckedChanged += new System.EventHandler(this.btnOrientDownRightHorizonatl_CheckedChanged);
            this.RadioButtonDownLeftHorizontal.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonDownLeftHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonDownLeftHorizontal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonDownLeftHorizontal.Location = new System.Drawing.Point(70, 317);
            this.RadioButtonDownLeftHorizontal.Name = StringResourceTable.ReadInternedString(205824);
            this.RadioButtonDownLeftHorizontal.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonDownLeftHorizontal.TabIndex = 52;
            this.RadioButtonDownLeftHorizontal.TabStop = true;
            this.RadioButtonDownLeftHorizontal.UseVisualStyleBackColor = false;
            this.RadioButtonDownLeftHorizontal.CheckedChanged += new System.EventHandler(this.btnOrientDownLeftHorizonatl_CheckedChanged);
            this.RadioButtonDownRightVertical.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonDownRightVertical.Checked = true;
            this.RadioButtonDownRightVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonDownRightVertical.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonDownRightVertical.Location = new System.Drawing.Point(182, 208);
            this.RadioButtonDownRightVertical.Name = StringResourceTable.ReadInternedString(205883);
            this.RadioButtonDownRightVertical.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonDownRightVertical.TabIndex = 51;
            this.RadioButtonDownRightVertical.TabStop = true;
            this.RadioButtonDownRightVertical.UseVisualStyleBackColor = false;
            this.RadioButtonDownRightVertical.CheckedChanged += new System.EventHandler(this.btnOrientDownRightVertical_CheckedChanged);
            this.RadioButtonUpRightHorizontal.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonUpRightHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonUpRightHorizontal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonUpRightHorizontal.Location = new System.Drawing.Point(198, 259);
            this.RadioButtonUpRightHorizontal.Name = StringResourceTable.ReadInternedString(205940);
            this.RadioButtonUpRightHorizontal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RadioButtonUpRightHorizontal.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonUpRightHorizontal.TabIndex = 48;
            this.RadioButtonUpRightHorizontal.TabStop = true;
            this.RadioButtonUpRightHorizontal.UseVisualStyleBackColor = false;
            this.RadioButtonUpRightHorizontal.CheckedChanged += new System.EventHandler(this.btnOrientUpRightHorizonatl_CheckedChanged);
            this.RadioButtonUpLeftHorizontal.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonUpLeftHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonUpLeftHorizontal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonUpLeftHorizontal.Location = new System.Drawing.Point(70, 261);
            this.RadioButtonUpLeftHorizontal.Name = StringResourceTable.ReadInternedString(205997);
            this.RadioButtonUpLeftHorizontal.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonUpLeftHorizontal.TabIndex = 45;
            this.RadioButtonUpLeftHorizontal.TabStop = true;
            this.RadioButtonUpLeftHorizontal.UseVisualStyleBackColor = false;
            this.RadioButtonUpLeftHorizontal.CheckedChanged += new System.EventHandler(this.btnOrientUpLefteHorizonatl_CheckedChanged);
            this.RadioButtonUpRightVertical.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonUpRightVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonUpRightVertical.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonUpRightVertical.Location = new System.Drawing.Point(182, 157);
            this.RadioButtonUpRightVertical.Name = StringResourceTable.ReadInternedString(206052);
            this.RadioButtonUpRightVertical.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonUpRightVertical.TabIndex = 42;
            this.RadioButtonUpRightVertical.TabStop = true;
            this.RadioButtonUpRightVertical.UseVisualStyleBackColor = false;
            this.RadioButtonUpRightVertical.CheckedChanged += new System.EventHandler(this.btnOrientUpRightVertical_CheckedChanged);
            this.RadioButtonDownLeftVertical.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonDownLeftVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonDownLeftVertical.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonDownLeftVertical.Location = new System.Drawing.Point(70, 211);
            this.RadioButtonDownLeftVertical.Name = StringResourceTable.ReadInternedString(206105);
            this.RadioButtonDownLeftVertical.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonDownLeftVertical.TabIndex = 40;
            this.RadioButtonDownLeftVertical.TabStop = true;
            this.RadioButtonDownLeftVertical.UseVisualStyleBackColor = false;
            this.RadioButtonDownLeftVertical.CheckedChanged += new System.EventHandler(this.btnOrientDownLeftVertical_CheckedChanged);
            this.RadioButtonUpLeftVertical.BackColor = System.Drawing.SystemColors.Control;
            this.RadioButtonUpLeftVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButtonUpLeftVertical.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RadioButtonUpLeftVertical.Location = new System.Drawing.Point(70, 155);
            this.RadioButtonUpLeftVertical.Name = StringResourceTable.ReadInternedString(206160);
            this.RadioButtonUpLeftVertical.Size = new System.Drawing.Size(17, 17);
            this.RadioButtonUpLeftVertical.TabIndex = 38;
            this.RadioButtonUpLeftVertical.TabStop = true;
            this.RadioButtonUpLeftVertical.UseVisualStyleBackColor = false;
            this.RadioButtonUpLeftVertical.CheckedChanged += new System.EventHandler(this.btnOrientUpLeftVertical_CheckedChanged);
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOrientation.Location = new System.Drawing.Point(6, 129);
            this.lblOrientation.Name = StringResourceTable.ReadInternedString(206211);
            this.lblOrientation.Size = new System.Drawing.Size(61, 13);
            this.lblOrientation.TabIndex = 54;
            this.lblOrientation.Text = StringResourceTable.ReadInternedString(206240);
            this.Picture8.BackColor = System.Drawing.SystemColors.Window;
            this.Picture8.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206265))));
            this.Picture8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture8.Location = new System.Drawing.Point(142, 293);
            this.Picture8.Name = StringResourceTable.ReadInternedString(206294);
            this.Picture8.Size = new System.Drawing.Size(50, 40);
            this.Picture8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture8.TabIndex = 50;
            this.Picture8.TabStop = false;
            this.Picture7.BackColor = System.Drawing.SystemColors.Window;
            this.Picture7.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206311))));
            this.Picture7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture7.Location = new System.Drawing.Point(142, 253);
            this.Picture7.Name = StringResourceTable.ReadInternedString(206340);
            this.Picture7.Size = new System.Drawing.Size(50, 40);
            this.Picture7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture7.TabIndex = 49;
            this.Picture7.TabStop = false;
            this.Picture6.BackColor = System.Drawing.SystemColors.Control;
            this.Picture6.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206357))));
            this.Picture6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture6.Location = new System.Drawing.Point(86, 293);
            this.Picture6.Name = StringResourceTable.ReadInternedString(206386);
            this.Picture6.Size = new System.Drawing.Size(50, 40);
            this.Picture6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture6.TabIndex = 47;
            this.Picture6.TabStop = false;
            this.Picture5.BackColor = System.Drawing.SystemColors.Window;
            this.Picture5.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206403))));
            this.Picture5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture5.Location = new System.Drawing.Point(86, 253);
            this.Picture5.Name = StringResourceTable.ReadInternedString(206432);
            this.Picture5.Size = new System.Drawing.Size(50, 40);
            this.Picture5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture5.TabIndex = 46;
            this.Picture5.TabStop = false;
            this.Picture4.BackColor = System.Drawing.SystemColors.Window;
            this.Picture4.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206449))));
            this.Picture4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture4.Location = new System.Drawing.Point(134, 184);
            this.Picture4.Name = StringResourceTable.ReadInternedString(206478);
            this.Picture4.Size = new System.Drawing.Size(40, 50);
            this.Picture4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture4.TabIndex = 44;
            this.Picture4.TabStop = false;
            this.Picture3.BackColor = System.Drawing.SystemColors.Window;
            this.Picture3.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206495))));
            this.Picture3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture3.Location = new System.Drawing.Point(134, 133);
            this.Picture3.Name = StringResourceTable.ReadInternedString(206524);
            this.Picture3.Size = new System.Drawing.Size(40, 50);
            this.Picture3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture3.TabIndex = 43;
            this.Picture3.TabStop = false;
            this.Picture2.BackColor = System.Drawing.SystemColors.Window;
            this.Picture2.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206541))));
            this.Picture2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture2.Location = new System.Drawing.Point(86, 184);
            this.Picture2.Name = StringResourceTable.ReadInternedString(206570);
            this.Picture2.Size = new System.Drawing.Size(40, 50);
            this.Picture2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture2.TabIndex = 41;
            this.Picture2.TabStop = false;
            this.Picture1.BackColor = System.Drawing.SystemColors.Window;
            this.Picture1.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206587))));
            this.Picture1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Picture1.Location = new System.Drawing.Point(86, 133);
            this.Picture1.Name = StringResourceTable.ReadInternedString(206616);
            this.Picture1.Size = new System.Drawing.Size(40, 50);
            this.Picture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Picture1.TabIndex = 39;
            this.Picture1.TabStop = false;
            this.slHeight.FocusCuesEnabled = false;
            this.slHeight.LabelPosition = eSliderLabelPosition.Right;
            this.slHeight.LabelWidth = 25;
            this.slHeight.Location = new System.Drawing.Point(79, 49);
            this.slHeight.Minimum = 1;
            this.slHeight.Name = StringResourceTable.ReadInternedString(206633);
            this.slHeight.Size = new System.Drawing.Size(145, 30);
            this.slHeight.TabIndex = 58;
            this.slHeight.Text = StringResourceTable.ReadInternedString(2137);
            this.slHeight.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.slHeight.Value = 1;
            this.slHeight.ValueChanged += new System.EventHandler(this.sliderHeight_ValueChanged);
            this.slWidth.FocusCuesEnabled = false;
            this.slWidth.LabelPosition = eSliderLabelPosition.Right;
            this.slWidth.LabelWidth = 25;
            this.slWidth.Location = new System.Drawing.Point(79, 25);
            this.slWidth.Minimum = 1;
            this.slWidth.Name = StringResourceTable.ReadInternedString(206662);
            this.slWidth.Size = new System.Drawing.Size(145, 30);
            this.slWidth.TabIndex = 59;
            this.slWidth.Text = StringResourceTable.ReadInternedString(2137);
            this.slWidth.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.slWidth.Value = 1;
            this.slWidth.ValueChanged += new System.EventHandler(this.sliderWidth_ValueChanged);
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnApply.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(81, 347);
            this.btnApply.Name = StringResourceTable.ReadInternedString(206689);
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 60;
            this.btnApply.Text = StringResourceTable.ReadInternedString(206726);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = StringResourceTable.ReadInternedString(602);
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 61;
            this.label1.Text = StringResourceTable.ReadInternedString(206757);
            this.lblWidthValue.AutoSize = true;
            this.lblWidthValue.Location = new System.Drawing.Point(6, 33);
            this.lblWidthValue.Name = StringResourceTable.ReadInternedString(206776);
            this.lblWidthValue.Size = new System.Drawing.Size(56, 13);
            this.lblWidthValue.TabIndex = 62;
            this.lblWidthValue.Text = StringResourceTable.ReadInternedString(206801);
            this.lblHeightValue.AutoSize = true;
            this.lblHeightValue.Location = new System.Drawing.Point(6, 57);
            this.lblHeightValue.Name = StringResourceTable.ReadInternedString(206822);
            this.lblHeightValue.Size = new System.Drawing.Size(59, 13);
            this.lblHeightValue.TabIndex = 63;
            this.lblHeightValue.Text = StringResourceTable.ReadInternedString(206849);
            this.lblBackground.AutoSize = true;
            this.lblBackground.Location = new System.Drawing.Point(6, 81);
            this.lblBackground.Name = StringResourceTable.ReadInternedString(206872);
            this.lblBackground.Size = new System.Drawing.Size(52, 13);
            this.lblBackground.TabIndex = 64;
            this.lblBackground.Text = StringResourceTable.ReadInternedString(206897);
            this.lblEdge.AutoSize = true;
            this.lblEdge.Location = new System.Drawing.Point(6, 105);
            this.lblEdge.Name = StringResourceTable.ReadInternedString(20778);
            this.lblEdge.Size = new System.Drawing.Size(65, 13);
            this.lblEdge.TabIndex = 65;
            this.lblEdge.Text = StringResourceTable.ReadInternedString(19266);
            this.cpbEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbEdge.ColorTable = eButtonColor.OrangeWithBackground;
            this.cpbEdge.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(206918))));
            this.cpbEdge.Location = new System.Drawing.Point(79, 76);
            this.cpbEdge.Name = StringResourceTable.ReadInternedString(206961);
            this.cpbEdge.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbEdge.Size = new System.Drawing.Size(37, 23);
            this.cpbEdge.TabIndex = 66;
            this.cpbEdge.SelectedColorChanged += new System.EventHandler(this.cpbEdge_SelectedColorChanged);
            this.cpbBackground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbBackground.ColorTable = eButtonColor.OrangeWithBackground;
            this.cpbBackground.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(20824))));
            this.cpbBackground.Location = new System.Drawing.Point(79, 103);
            this.cpbBackground.Name = StringResourceTable.ReadInternedString(20867);
            this.cpbBackground.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbBackground.Size = new System.Drawing.Size(37, 23);
            this.cpbBackground.TabIndex = 67;
            this.cpbBackground.SelectedColorChanged += new System.EventHandler(this.cpbBackground_SelectedColorChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cpbBackground);
            this.Controls.Add(this.cpbEdge);
            this.Controls.Add(this.lblEdge);
            this.Controls.Add(this.lblBackground);
            this.Controls.Add(this.lblHeightValue);
            this.Controls.Add(this.lblWidthValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.slHeight);
            this.Controls.Add(this.slWidth);
            this.Controls.Add(this.RadioButtonDownRightHorizontal);
            this.Controls.Add(this.RadioButtonDownLeftHorizontal);
            this.Controls.Add(this.RadioButtonDownRightVertical);
            this.Controls.Add(this.Picture8);
            this.Controls.Add(this.Picture7);
            this.Controls.Add(this.RadioButtonUpRightHorizontal);
            this.Controls.Add(this.Picture6);
            this.Controls.Add(this.Picture5);
            this.Controls.Add(this.RadioButtonUpLeftHorizontal);
            this.Controls.Add(this.Picture4);
            this.Controls.Add(this.Picture3);
            this.Controls.Add(this.RadioButtonUpRightVertical);
            this.Controls.Add(this.Picture2);
            this.Controls.Add(this.RadioButtonDownLeftVertical);
            this.Controls.Add(this.Picture1);
            this.Controls.Add(this.RadioButtonUpLeftVertical);
            this.Controls.Add(this.lblOrientation);
            this.Name = StringResourceTable.ReadInternedString(206992);
            this.Size = new System.Drawing.Size(230, 376);
            ((System.ComponentModel.ISupportInitialize)(this.Picture8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Picture1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
