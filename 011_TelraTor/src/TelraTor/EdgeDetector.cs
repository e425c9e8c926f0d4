/*
 * Offers an edge-detection panel. SetControls receives the host's image and viewers, fills the
 * mode list and selects a default, and each mode change builds a one-sixth-size preview in the
 * after viewer through UpdatePaintValues and DoEffect. The update button applies the chosen mode
 * in place to the full before-viewer bitmap, saves it through BackgroundImageManager, reloads the
 * background file into the two raster viewers and resets the list to index 0. The bitmaps are
 * static, so they are shared by every instance. SetControls must run before either event handler,
 * because both read the viewers and images it stores.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Support;

namespace TelraTor
{
    public sealed class EdgeDetector : UserControl
    {
        /// <summary>
        /// Source of every preview; SetControls stores the caller's bitmap here, and the update
        /// button replaces it with the edited bitmap.
        /// </summary>
        public static Bitmap originalimage;
        /// <summary>
        /// Current preview shown in the after viewer; each new preview disposes the previous one.
        /// </summary>
        public static Bitmap afterimage;
        Aurigma.GraphicsMill.WinControls.BitmapViewer ViewmBefore;
        Aurigma.GraphicsMill.WinControls.BitmapViewer ViewmAfter;
        public int newValue;
        public int iSliderVal;
        public bool bActiveEffect;
        public bool bEffectsApply;

        private BackgroundImageManager obj_clsSetControls;
        private Class.clsGeneral obj_clsGeneral;
        private ErrorReporter obj_Log;

        RasterImageViewer RstrmOriginal;
        RasterImageViewer RstrmThumb;

        private RasterCodecs MyCodec = null;

        /// <summary>
        /// Mode chosen from cmbMode's index, read by DoEffect and by the update button.
        /// </summary>
        private EdgeDetectMode newMode;
        /// <summary>
        /// Created on first use and reused both for previews and for the final apply.
        /// </summary>
        private EdgeDetect MyEdgeDetect = null;

        public EdgeDetector()
        {
            this.InitializeComponent();
        }

        #region Functional Methods

        /// <summary>
        /// Update UI Paint Information.
        /// </summary>
        protected void UpdatePaintValues()
        {
            // Failures, including a call made before SetControls, are logged rather than thrown.
            try
            {
                Bitmap newImage;
                // Works on a clone so the transform never alters originalimage.
                Bitmap clonedBitmap = (Bitmap)originalimage.Clone();
                newImage = clonedBitmap;
                // Preview size comes from the before viewer's bitmap, not the clone: a 1200x900
                // bitmap gives a 200x150 preview, with integer division dropping remainders.
                newImage.Transforms.Resize(ViewmBefore.Bitmap.Width / 6, ViewmBefore.Bitmap.Height / 6);
                // DoEffect returns true on every path, so this branch always runs, even when the
                // transform failed and the preview is only the resized copy.
                if (this.DoEffect(ref newImage))
                {
                    // Disposing the previous preview releases its memory; the viewer is pointed at
                    // the new one right after.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = newImage;
                    if (afterimage != null)
                    {
                        ViewmAfter.Bitmap = afterimage;
                    }
                    this.ViewmAfter.Invalidate();
                }
            }
            catch (Exception exp)
            {
                AppState.Logger.LogError(exp.ToString());
            }
        }

        /// <summary>
        /// Set Effect.
        /// </summary>
        /// <param name="effectedImage">Image Editor Effects</param>
        /// <returns></returns>
        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            // Applies the transform to the passed bitmap in place; the ref parameter is never
            // reassigned. Errors are logged and the method still returns true.
            try
            {
                if (MyEdgeDetect == null)
                {
                    MyEdgeDetect = new Aurigma.GraphicsMill.Transforms.EdgeDetect();
                }
                // Mode is set on every call because the cached transform is shared with the update
                // button.
                MyEdgeDetect.Mode = newMode;
                MyEdgeDetect.ApplyTransform(effectedImage);
            }
            catch (Exception exp)
            {
                AppState.Logger.LogError(exp.ToString());
            }
            return true;
        }

        #endregion

        #region Global Events

        /// <summary>
        /// controlling the ui seting background image load into the picturebox control.
        /// </summary>
        public void SetControls(Bitmap newImage,
                                Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer,
                                Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer,
                                RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
        {
            try
            {
                // This local shadows the static field; the static is assigned explicitly two lines
                // below.
                Bitmap afterimage = (Bitmap)newImage.Clone();
                // Stored without cloning, so originalimage is the caller's own bitmap.
                originalimage = newImage;
                TelraTor.EdgeDetector.afterimage = afterimage;
                ViewmBefore = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                // The caller's viewers are kept, so bitmaps set on them appear directly in the
                // host's UI.
                ViewmBefore = beforeViewer;
                ViewmAfter = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                ViewmAfter = afterViewer;
                ViewmBefore.BringToFront();
                ViewmAfter.BringToFront();
                this.bActiveEffect = true;

                this.RstrmOriginal = rstrOriginal;
                this.RstrmThumb = rstrThumb;

                // Filled only once so repeated SetControls calls do not duplicate entries; the
                // item order must match the index mapping in cmbMode_SelectedIndexChanged.
                if (cmbMode.Items.Count == 0)
                {
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(2801));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21781));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21790));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21809));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21832));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21847));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21862));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21873));
                    cmbMode.Items.Add(StringResourceTable.ReadInternedString(21892));
                }
                // Index 2 maps to Edge4; when the index changes, the change handler renders the
                // first preview.
                cmbMode.SelectedIndex = 2;
            }
            catch (Exception exp)
            {
                AppState.Logger.LogError(exp.ToString());
            }
        }

        /// <summary>
        /// Combolist box index change event.
        /// update the dll ui paint information.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs arguments e</param>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 gets no mode and no preview, which lets the update button reset the list
                // without rebuilding the preview.
                if (cmbMode.SelectedIndex > 0)
                {
                    if (cmbMode.SelectedIndex == 1)
                    {
                        // Indexes 1 to 8 each map to one EdgeDetectMode, matching the order of the
                        // nine items added in SetControls.
                        newMode = EdgeDetectMode.Edge2;
                    }
                    else if (cmbMode.SelectedIndex == 2)
                    {
                        newMode = EdgeDetectMode.Edge4;
                    }
                    else if (cmbMode.SelectedIndex == 3)
                    {
                        newMode = EdgeDetectMode.Edge4b;
                    }
                    else if (cmbMode.SelectedIndex == 4)
                    {
                        newMode = EdgeDetectMode.Edge3;
                    }
                    else if (cmbMode.SelectedIndex == 5)
                    {
                        newMode = EdgeDetectMode.Edge1;
                    }
                    else if (cmbMode.SelectedIndex == 6)
                    {
                        newMode = EdgeDetectMode.Contour2;
                    }
                    else if (cmbMode.SelectedIndex == 7)
                    {
                        newMode = EdgeDetectMode.Contour2b;
                    }
                    else if (cmbMode.SelectedIndex == 8)
                    {
                        newMode = EdgeDetectMode.Contour3;
                    }
                    this.UpdatePaintValues();
                }
            }
            catch (Exception exp)
            {
                AppState.Logger.LogError(exp.ToString());
            }
        }

        /// <summary>
        /// controlling the ui seting background image load into the picturebox control.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs arguments e</param>
        private void btnUpdateImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is applied while index 0 is selected.
                if (cmbMode.SelectedIndex > 0)
                {
                    if (MyEdgeDetect == null)
                    {
                        MyEdgeDetect = new Aurigma.GraphicsMill.Transforms.EdgeDetect();
                    }
                    MyEdgeDetect.Mode = newMode;
                    // Unlike the preview, this transforms the full-size bitmap held by the before
                    // viewer, in place.
                    MyEdgeDetect.ApplyTransform(ViewmBefore.Bitmap);
                    // Later previews start from the edited bitmap, so effects stack with each
                    // apply.
                    originalimage = ViewmBefore.Bitmap;
                    bEffectsApply = true;

                    if (obj_clsSetControls == null)
                    {
                        obj_clsSetControls = new BackgroundImageManager();
                    }
                    // The working folder is prepared before the bitmap is saved into it.
                    obj_clsSetControls.EnsureWorkingFolder();
                    obj_clsSetControls.SaveBackgroundBitmap(this.ViewmBefore.Bitmap);
                    AppState.IsProcessing = false;

                    // Resetting to 0 raises the change handler, which ignores index 0, so no new
                    // preview is made.
                    cmbMode.SelectedIndex = 0;

                    // The codec object is created once and reused on later clicks.
                    if (MyCodec == null)
                    {
                        RasterCodecs.Startup();
                        MyCodec = new RasterCodecs();
                        RasterCodecs.Shutdown();
                    }
                    // Loads the file named by PowerStudio.sBackImageFile into the original raster
                    // viewer; the thumbnail viewer gets its own clone.
                    RstrmOriginal.Image = MyCodec.Load(TelraTor.PowerStudio.sBackImageFile);
                    RstrmThumb.Image = RstrmOriginal.Image.Clone();

                    // Created on first use; its resize and transparency helpers then run with the
                    // thumbnail and original raster viewers.
                    if (obj_clsGeneral == null)
                    {
                        obj_clsGeneral = new Class.clsGeneral();
                    }
                    obj_clsGeneral.ResizeImage(RstrmThumb.Image, RstrmOriginal.Image);
                    obj_clsGeneral.SetTransparent(RstrmOriginal, RstrmThumb);
                }
            }
            catch (Exception exp)
            {
                AppState.Logger.LogError(exp.ToString());
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer components container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout builds the title label, the mode list, its label and the update button,
        /// and wires cmbMode and btnUpdateImage to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.LXEffects = new DevComponents.DotNetBar.LabelX();
            this.cmbMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnUpdateImage = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // LXEffects
            // 
            this.LXEffects.BackColor = System.Drawing.Color.LightGray;
            this.LXEffects.Dock = System.Windows.Forms.DockStyle.Top;
            this.LXEffects.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LXEffects.Location = new System.Drawing.Point(0, 0);
            this.LXEffects.Name = StringResourceTable.ReadInternedString(1);
            this.LXEffects.Size = new System.Drawing.Size(258, 20);
            this.LXEffects.TabIndex = 7;
            this.LXEffects.Text = StringResourceTable.ReadInternedString(21917);
            // 
            // cmbMode
            // 
            this.cmbMode.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.ItemHeight = 12;
            this.cmbMode.Location = new System.Drawing.Point(82, 59);
            this.cmbMode.Name = StringResourceTable.ReadInternedString(21940);
            this.cmbMode.Size = new System.Drawing.Size(142, 18);
            this.cmbMode.TabIndex = 6;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.Location = new System.Drawing.Point(14, 59);
            this.labelX2.Name = StringResourceTable.ReadInternedString(21977);
            this.labelX2.Size = new System.Drawing.Size(27, 13);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = StringResourceTable.ReadInternedString(819);
            // 
            // btnUpdateImage
            // 
            this.btnUpdateImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdateImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUpdateImage.Location = new System.Drawing.Point(90, 126);
            this.btnUpdateImage.Name = StringResourceTable.ReadInternedString(21564);
            this.btnUpdateImage.Size = new System.Drawing.Size(134, 23);
            this.btnUpdateImage.TabIndex = 16;
            this.btnUpdateImage.Text = StringResourceTable.ReadInternedString(3397);
            this.btnUpdateImage.Click += new System.EventHandler(this.btnUpdateImage_Click);
            // 
            // EdgeDetector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnUpdateImage);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.LXEffects);
            this.Controls.Add(this.cmbMode);
            this.Name = StringResourceTable.ReadInternedString(21994);
            this.Size = new System.Drawing.Size(258, 178);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;

        private LabelX LXEffects;
        private ComboBoxEx cmbMode;
        private LabelX labelX2;
        private ButtonX btnUpdateImage;
        #endregion
    }
}
