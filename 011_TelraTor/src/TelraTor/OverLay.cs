/*
 * A WinForms user control that blends an image file into the picture shown by two Graphics Mill
 * viewers handed in by the host. The image is drawn at a rubberband rectangle with a slider-set
 * opacity. The host calls SetControls first, which stores the viewers, raster viewers and
 * rubberbands in fields and places a square selection; every other method relies on those fields.
 * Opening a file, by dialog or by name, restores the after viewer to a clean copy of the before
 * bitmap and draws the file into it, and moving the slider repeats this with the last file.
 * Failures are logged together with a snapshot of the control's fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using Aurigma.GraphicsMill.Transforms;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools;
using LogicNP.CryptoLogger;
using DevComponents.DotNetBar;
using TelraTor.Class;
using Support;
namespace TelraTor
{
    /// <summary>
    /// Holds no images until SetControls runs, so the overlay, reset and slider handlers need it
    /// called first.
    /// </summary>
    public sealed class OverLay : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblImagePath;
        private DevComponents.DotNetBar.ButtonX btnxOpen;
        private DevComponents.DotNetBar.Controls.TextBoxX txtbxOpenImagePath;
        private System.Windows.Forms.Label lblTitle;
        private Aurigma.GraphicsMill.WinControls.RectangleRubberband GripRubberband;
        private DevComponents.DotNetBar.ButtonX btnxBackgroundReset;
        private DevComponents.DotNetBar.Controls.Slider trckbarTransparentBackground;
        private DevComponents.DotNetBar.LabelX lblTransparent;
        Aurigma.GraphicsMill.Bitmap g_newImage;
        /// <summary>
        /// Keeps the caller's bitmap reference, while g_newImage holds a clone made at the same
        /// time.
        /// </summary>
        Aurigma.GraphicsMill.Bitmap g_imgOriginal;
        Aurigma.GraphicsMill.WinControls.BitmapViewer g_beforeViewer;
        Aurigma.GraphicsMill.WinControls.BitmapViewer g_afterViewer;
        RasterCodecs g_RasterCodecs;
        RasterImageViewer g_rstrOriginal;
        RasterImageViewer g_rstrThumb;
        BackgroundImageManager g_BackgroundImageManager;
        clsGeneral g_clsGeneral;
        Aurigma.GraphicsMill.WinControls.RectangleRubberband g_RectRubberband;
        Aurigma.GraphicsMill.WinControls.RectangleRubberband g_RectRubberbandThumb;
        /// <summary>
        /// Backing delegate for the btnxOpen_ImageClick event, raised when the Open Image button is
        /// clicked.
        /// </summary>
        EventHandler _btnxOpen_ImageClick;
        /// <summary>
        /// Path of the last overlaid file; the slider handler treats the empty string as no file
        /// chosen yet.
        /// </summary>
        string g_sImageLogFilename = string.Empty;
        public OverLay()
        {
            InitializeComponent();
            try
            {
                // Centres the reset button horizontally; with the designer width of 254 and a
                // button width of 134 the X becomes 60.
                btnxBackgroundReset.Location = new Point((this.Width - btnxBackgroundReset.Width) / 2, btnxBackgroundReset.Location.Y);
                trckbarTransparentBackground.Text = "0%";
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "SetControls()");
            }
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
            this.lblImagePath = new DevComponents.DotNetBar.LabelX();
            this.btnxOpen = new DevComponents.DotNetBar.ButtonX();
            this.txtbxOpenImagePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.GripRubberband = new Aurigma.GraphicsMill.WinControls.RectangleRubberband();
            this.btnxBackgroundReset = new DevComponents.DotNetBar.ButtonX();
            this.trckbarTransparentBackground = new DevComponents.DotNetBar.Controls.Slider();
            this.lblTransparent = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lblImagePath
            // 
            this.lblImagePath.AutoSize = true;
            this.lblImagePath.Location = new System.Drawing.Point(6, 33);
            this.lblImagePath.Name = "lblImagePath";
            this.lblImagePath.Size = new System.Drawing.Size(56, 13);
            this.lblImagePath.TabIndex = 6;
            this.lblImagePath.Text = "ImagePath:";
            // 
            // btnxOpen
            // 
            this.btnxOpen.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnxOpen.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnxOpen.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnxOpen.Location = new System.Drawing.Point(168, 32);
            this.btnxOpen.Name = "btnxOpen";
            this.btnxOpen.Size = new System.Drawing.Size(79, 23);
            this.btnxOpen.TabIndex = 5;
            this.btnxOpen.Text = "Open Image";
            this.btnxOpen.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.btnxOpen.Click += new System.EventHandler(this.btnxOpen_Click);
            // 
            // txtbxOpenImagePath
            // 
            this.txtbxOpenImagePath.BackColor = System.Drawing.Color.White;
            this.txtbxOpenImagePath.Border.Class = "TextBoxBorder";
            this.txtbxOpenImagePath.Location = new System.Drawing.Point(65, 33);
            this.txtbxOpenImagePath.Name = "txtbxOpenImagePath";
            this.txtbxOpenImagePath.ReadOnly = true;
            this.txtbxOpenImagePath.Size = new System.Drawing.Size(100, 20);
            this.txtbxOpenImagePath.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(113, 16);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Background Settings";
            // 
            // GripRubberband
            // 
            this.GripRubberband.GripColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.GripRubberband.MaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
            this.GripRubberband.MaskOpacity = ((byte)(127));
            this.GripRubberband.OutlineColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(154)))), ((int)(((byte)(222)))));
            this.GripRubberband.OutlineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.GripRubberband.Rectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // btnxBackgroundReset
            // 
            this.btnxBackgroundReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnxBackgroundReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnxBackgroundReset.Location = new System.Drawing.Point(95, 108);
            this.btnxBackgroundReset.Name = "btnxBackgroundReset";
            this.btnxBackgroundReset.Size = new System.Drawing.Size(134, 23);
            this.btnxBackgroundReset.TabIndex = 8;
            this.btnxBackgroundReset.Text = "Reset Background";
            this.btnxBackgroundReset.Click += new System.EventHandler(this.btnxBackgroundReset_Click);
            // 
            // trckbarTransparentBackground
            // 
            this.trckbarTransparentBackground.FocusCuesEnabled = false;
            this.trckbarTransparentBackground.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.trckbarTransparentBackground.LabelWidth = 25;
            this.trckbarTransparentBackground.Location = new System.Drawing.Point(65, 61);
            this.trckbarTransparentBackground.Name = "trckbarTransparentBackground";
            this.trckbarTransparentBackground.Size = new System.Drawing.Size(147, 30);
            this.trckbarTransparentBackground.TabIndex = 9;
            this.trckbarTransparentBackground.Text = "0%";
            this.trckbarTransparentBackground.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.trckbarTransparentBackground.Value = 100;
            this.trckbarTransparentBackground.ValueChanged += new System.EventHandler(this.trckbarTransparentBackground_ValueChanged);
            // 
            // lblTransparent
            // 
            this.lblTransparent.AutoSize = true;
            this.lblTransparent.Location = new System.Drawing.Point(8, 68);
            this.lblTransparent.Name = "lblTransparent";
            this.lblTransparent.Size = new System.Drawing.Size(40, 13);
            this.lblTransparent.TabIndex = 10;
            this.lblTransparent.Text = "Overlay:";
            // 
            // OverLay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblTransparent);
            this.Controls.Add(this.trckbarTransparentBackground);
            this.Controls.Add(this.btnxBackgroundReset);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblImagePath);
            this.Controls.Add(this.btnxOpen);
            this.Controls.Add(this.txtbxOpenImagePath);
            this.Name = "OverLay";
            this.Size = new System.Drawing.Size(254, 141);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region Public Methods
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb, Aurigma.GraphicsMill.WinControls.RectangleRubberband RectRubberband, Aurigma.GraphicsMill.WinControls.RectangleRubberband RectRubberbandThumb)
        {
            try
            {
                g_newImage = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                g_imgOriginal = newImage;
                g_beforeViewer = new BitmapViewer();
                g_beforeViewer = beforeViewer;
                g_afterViewer = new BitmapViewer();
                g_afterViewer = afterViewer;
                this.g_beforeViewer.BringToFront();
                this.g_afterViewer.BringToFront();
                this.g_rstrOriginal = rstrOriginal;
                this.g_rstrThumb = rstrThumb;
                this.g_RectRubberband = RectRubberband;
                this.g_RectRubberbandThumb = RectRubberbandThumb;
                // The side of the square selection is a third of the bitmap width, capped at the
                // height and at least 1; a 900x400 bitmap gives min(300, 400) = 300.
                Int32 iSetRectSize = Convert.ToInt32(Math.Max(1, Math.Min(g_beforeViewer.Bitmap.Width / 3, g_beforeViewer.Bitmap.Height)));
                // The start point is the bitmap's centre column and upper third, using integer
                // division; for 900x400 this is (450, 133).
                Point pPoint = new Point(Convert.ToInt32(g_beforeViewer.Bitmap.Width / 2), Convert.ToInt32(g_beforeViewer.Bitmap.Height / 3));
                // Shifting left by half the side centres the square horizontally, so 450 - 150
                // gives X = 300 and the rectangle (300, 133, 300, 300).
                pPoint.X -= Convert.ToInt32(iSetRectSize / 2);
                g_RectRubberband.Rectangle = new Rectangle(pPoint, new Size(iSetRectSize, iSetRectSize));
                // Both rubberbands get the same rectangle in bitmap coordinates, which the overlay
                // later uses as its drawing target.
                g_RectRubberbandThumb.Rectangle = new Rectangle(pPoint, new Size(iSetRectSize, iSetRectSize));
                this.g_RectRubberband.Movable = true;
                // Proportional resizing keeps the selection square while the user drags its grips.
                this.g_RectRubberband.ResizeMode = Aurigma.GraphicsMill.WinControls.ResizeMode.Proportional;

                // The after viewer shows a copy, so overlays never alter the before viewer's
                // bitmap.
                this.g_afterViewer.Bitmap = (Aurigma.GraphicsMill.Bitmap)g_beforeViewer.Bitmap.Clone();
                this.g_beforeViewer.Rubberband = this.g_RectRubberband;
                this.g_afterViewer.Rubberband = this.g_RectRubberbandThumb;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "SetControls()");
            }
        }

        /// <summary>
        /// Explicit accessors add and remove handlers on the private delegate that the Open button
        /// invokes.
        /// </summary>
        public event EventHandler btnxOpen_ImageClick
        {
            add
            {
                _btnxOpen_ImageClick += value;
            }
            remove
            {
                _btnxOpen_ImageClick -= value;
            }
        }
        #endregion
        #region Private Methods
        private void btnxOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before handlers run and is cleared again when an overlay is
                // drawn or the dialog is cancelled.
                AppState.OverLayPending = true;
                _btnxOpen_ImageClick(sender, e);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "btnxOpen_Click()");
            }
        }

        /// <summary>
        /// Each overlay starts from an unblended copy of the before bitmap, which keeps slider
        /// changes from stacking opacity on earlier draws.
        /// </summary>
        private void ResetControls()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap oldAfter = this.g_afterViewer.Bitmap;
                this.g_afterViewer.Bitmap = (Aurigma.GraphicsMill.Bitmap)g_beforeViewer.Bitmap.Clone();
                // The old bitmap is disposed only after the viewer holds the new clone, so the
                // viewer is never left showing a disposed bitmap.
                if (oldAfter != null)
                    oldAfter.Dispose();
                // Re-attaches the rubberbands, which the reset button detaches.
                this.g_beforeViewer.Rubberband = this.g_RectRubberband;
                this.g_afterViewer.Rubberband = this.g_RectRubberbandThumb;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "ResetControls()");
            }
        }


        /// <summary>
        /// Lets the user choose a file with a dialog, then overlays it the same way as the overload
        /// that takes a path.
        /// </summary>
        public void OverLayImage()
        {
            try
            {
                OpenFileDialog of = new OpenFileDialog();
                of.Filter = "Picture Files (*.bmp;*.gif;*.jpg;*.pdf;*.png;*.tif)| *.bmp;*.gif;*.jpg;*.pdf;*.png;*.tif| All Files (*.*) | *.*";
                of.FileName = "";
                of.FilterIndex = 0;
                if (of.ShowDialog() == DialogResult.OK)
                {
                    g_sImageLogFilename = of.FileName;
                    ResetControls();
                    // imgOriginal is the after viewer's own bitmap, just replaced by
                    // ResetControls, so drawing into it changes what that viewer shows.
                    Aurigma.GraphicsMill.Bitmap imgOriginal = g_afterViewer.Bitmap, img = new Aurigma.GraphicsMill.Bitmap(of.FileName);
                    // Only a colour file on a grayscale base is refused; every other combination
                    // is drawn.
                    if (imgOriginal.IsGrayScale && (!img.IsGrayScale))
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, "The color of the background image is different from the original image.", "Setting error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        this.txtbxOpenImagePath.Text = of.FileName;
                        // The file is scaled into the selection rectangle and blended at the
                        // slider value over 100, so a value of 40 draws at 0.4 opacity.
                        img.Draw(imgOriginal, g_RectRubberband.Rectangle.X, g_RectRubberband.Rectangle.Y, g_RectRubberband.Rectangle.Width, g_RectRubberband.Rectangle.Height, CombineMode.Alpha, (this.trckbarTransparentBackground.Value) / 100F, InterpolationMode.MediumQuality);
                        AppState.OverLayPending = false;
                        bool bResult = g_beforeViewer.Focus();
                    }
                    img.Dispose();
                }
                else
                {
                    // Cancelling the dialog also clears the pending flag, so it does not stay set
                    // without an overlay.
                    AppState.OverLayPending = false;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "OverLayImage()");
            }
        }

        /// <summary>
        /// Also called by the slider handler with the remembered path, so every opacity change
        /// redraws from a clean base.
        /// </summary>
        public void OverLayImage(string Filename)
        {
            try
            {
                g_sImageLogFilename = Filename;
                ResetControls();
                Aurigma.GraphicsMill.Bitmap imgOriginal = g_afterViewer.Bitmap, img = new Aurigma.GraphicsMill.Bitmap(Filename);
                // On a mismatch the path box is left unchanged and the pending flag stays set.
                if (imgOriginal.IsGrayScale && (!img.IsGrayScale))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "The color of the background image is different from the original image.", "Setting error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.txtbxOpenImagePath.Text = Filename;
                    img.Draw(imgOriginal, g_RectRubberband.Rectangle.X, g_RectRubberband.Rectangle.Y, g_RectRubberband.Rectangle.Width, g_RectRubberband.Rectangle.Height, CombineMode.Alpha, (this.trckbarTransparentBackground.Value) / 100F, InterpolationMode.MediumQuality);
                    AppState.OverLayPending = false;
                    bool bResult = g_beforeViewer.Focus();
                }
                img.Dispose();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger, "OverLayImage()");
            }
        }

        /// <summary>
        /// Writes a method scope titled with the panel title, then the current path, the slider
        /// value and the calling place. The separator is logged after the scope closes.
        /// </summary>
        private void PopulateLog(Session pLogSession, string pStrWhere)
        {
            try
            {
                using (var methodLogger = pLogSession.EnterMethod(lblTitle.Text))
                {
                    pLogSession.LogString(lblTitle.Text + " : " + lblImagePath.Text, txtbxOpenImagePath.Text);
                    pLogSession.LogInt(lblTitle.Text + " : " + lblTransparent.Text, trckbarTransparentBackground.Value);
                    pLogSession.LogMessage(lblTitle.Text + pStrWhere);
                }
                pLogSession.LogSeparator();
            }
            catch (Exception ex)
            {
                // Its own failure goes only to AppState.Logger, with no further PopulateLog call,
                // so logging cannot recurse.
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion

        #region Private Event ActionHandlers
        private void btnxBackgroundReset_Click(object sender, EventArgs e)
        {
            try
            {
                // The rubberbands are detached here and come back on the next ResetControls.
                this.g_beforeViewer.Rubberband = null;
                this.g_afterViewer.Rubberband = null;
                string sImagePath = string.Empty;
                if (g_BackgroundImageManager == null)
                    g_BackgroundImageManager = new BackgroundImageManager();
                sImagePath = g_BackgroundImageManager.EnsureWorkingFolder();
                // The blended after bitmap is handed to the background manager to save.
                g_BackgroundImageManager.SaveBackgroundBitmap(g_afterViewer.Bitmap);
                AppState.IsProcessing = false;
                // The codec engine is started and created once, on the first reset, then reused.
                if (g_RasterCodecs == null)
                {
                    RasterCodecs.Startup();
                    g_RasterCodecs = new RasterCodecs();
                }

                // The before viewer's bitmap is reloaded in place from PowerStudio.sBackImageFile.
                g_beforeViewer.Bitmap.Load(PowerStudio.sBackImageFile);
                PopulateLog(AppState.Logger2, "Fullsize Background Image:");

                // The zoom is saved and reapplied so replacing the image does not change the
                // viewer's scale.
                double scale = g_rstrOriginal.ScaleFactor;
                g_rstrOriginal.Image = g_RasterCodecs.Load(PowerStudio.sBackImageFile);
                g_rstrOriginal.ScaleFactor = scale;
                // The thumbnail starts as a clone of the reloaded image, then clsGeneral receives
                // both raster images and then both viewers.
                g_rstrThumb.Image = g_rstrOriginal.Image.Clone();
                if (g_clsGeneral == null)
                    g_clsGeneral = new clsGeneral();
                g_clsGeneral.ResizeImage(g_rstrThumb.Image, g_rstrOriginal.Image);
                g_clsGeneral.SetTransparent(g_rstrOriginal, g_rstrThumb);
                bool bResult = g_beforeViewer.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger,"btnxBackgroundReset_Click()");
            }
        }

        private void trckbarTransparentBackground_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows the raw value with no percent sign, unlike the designer's initial text of
                // "0%".
                this.trckbarTransparentBackground.Text = this.trckbarTransparentBackground.Value.ToString();
                // Each move redraws the last chosen file at the new opacity; without a file the
                // user is told to pick one first.
                if (g_sImageLogFilename != string.Empty)
                    OverLayImage(g_sImageLogFilename);
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "Choose the image first on the top menu: Edit/Pick the background image.", "Setting error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                PopulateLog(AppState.Logger,"trckbarTransparentBackground_ValueChanged()");
            }
        }
        #endregion
    }
}
