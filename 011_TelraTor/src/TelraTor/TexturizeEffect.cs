/*
 * Builds a panel whose sliders and fade checkbox set up a Graphics Mill Texturize transform,
 * previews it on a shrunken copy of an image and applies it at full size on request. SetControls
 * must run first: it stores the source bitmap, the before and after bitmap viewers and two
 * LEADTOOLS raster viewers, then sets slider defaults. Each slider or checkbox change copies its
 * value into a field and calls UpdatePaintValues, which clones originalimage, shrinks it, runs
 * Doeffect on it and shows it in the after viewer. The run button transforms the before viewer's
 * bitmap in place, saves it, resets the controls and reloads both raster viewers. Handlers catch
 * their own exceptions and log them together with the current control values through
 * LogActionForm.
 */
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Support;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.WinForms.CommonDialogs.File;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Size = System.Drawing.Size;
using Bitmap = Aurigma.GraphicsMill.Bitmap;
using LogicNP.CryptoLogger;
using TelraTor.Class;

namespace TelraTor
{
    public sealed class TexturizeEffect : UserControl
    {

        //Variable
        public static Bitmap originalimage;
        /// <summary>
        /// Latest preview bitmap; UpdatePaintValues disposes the previous one before storing a new
        /// one.
        /// </summary>
        public static Bitmap afterimage;
        Aurigma.GraphicsMill.WinControls.BitmapViewer viewerBefore;
        Aurigma.GraphicsMill.WinControls.BitmapViewer viewerAfter;
        Leadtools.WinForms.RasterImageViewer rasterImageViewerFromBackImageForm;
        Leadtools.WinForms.RasterImageViewer rasterImageViewerFromLayoutPage;
        /// <summary>
        /// Set to true by SetControls; not read anywhere in this class.
        /// </summary>
        public bool bActiveEffect;
        /// <summary>
        /// Set to true once the run button has applied the effect.
        /// </summary>
        public bool bEffectsApply;
        private RasterCodecs codecsRasterCodecs;
        private BackgroundImageManager _backgroundImageManager;
        clsGeneral _clGeneral;
        /// <summary>
        /// This field and the next four mirror the sliders and checkbox; they stay 0 or the default
        /// fade type until the first change event fires.
        /// </summary>
        int rowsAmount = 0;
        int columnsAmount = 0;
        int intersection = 0;
        int _verticalIntersection;
        FadeType _fadeType;
        Texturize texturize;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblForm;
        private System.Windows.Forms.Label lblRows;
        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.Label lblHInScale;
        private System.Windows.Forms.Label lblVInScale;
        private DevComponents.DotNetBar.Controls.Slider sldrRow;
        private DevComponents.DotNetBar.Controls.Slider sldrColumn;
        private DevComponents.DotNetBar.Controls.Slider sldrHScale;
        private DevComponents.DotNetBar.Controls.Slider sldrVScale;
        private System.Windows.Forms.CheckBox cbxFade;
        private DevComponents.DotNetBar.ButtonX txtbtnRunEffect;

        // Constructor
        public TexturizeEffect()
        {
            //change the way for the control to get center x of the form.
            InitializeComponent();

            try
            {
                // Centres the button horizontally; with the designer sizes 227 and 140 this gives
                // (227 - 140) / 2 = 43.
                txtbtnRunEffect.Location = new System.Drawing.Point((Width - txtbtnRunEffect.Width) / 2, txtbtnRunEffect.Location.Y);
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");                
            }
        }

        // Gambar di-preview ketika slider bergerak
        protected void UpdatePaintValues()
        {
            try
            {
                Bitmap i;
                // Works on a clone so that resizing and texturizing never change originalimage.
                Bitmap j = (Bitmap)originalimage.Clone();
                i = j;
                // Preview is a sixth of the before viewer's bitmap size, for example 1200x900
                // becomes 200x150, which keeps redraws cheap while a slider is dragged.
                i.Transforms.Resize(viewerBefore.Bitmap.Width / 6, viewerBefore.Bitmap.Height / 6);
                if (Doeffect(ref i))
                {
                    if (afterimage != null)
                    {
                        // Disposes the previous preview, which after SetControls is the full-size
                        // clone made there, before the new one takes its place.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = i;
                    if (afterimage != null)
                    {
                        viewerAfter.Bitmap = afterimage;
                    }
                    viewerAfter.Invalidate();
                }
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");                
            }
        }
        // Menangani effect

        protected bool Doeffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                // A zero count means the matching slider has not fired yet; the sliders themselves
                // never go below 1.
                if (rowsAmount == 0)
                {
                    rowsAmount = 1;
                }
                if (columnsAmount == 0)
                {
                    columnsAmount = 1;
                }
                // One Texturize instance is created lazily and reused by previews and by the run
                // button.
                if (texturize == null)
                {
                    texturize = new Texturize();
                }

                texturize.RowsAmount = rowsAmount;
                texturize.ColumnsAmount = columnsAmount;
                texturize.HorizontalIntersection = intersection;
                texturize.VerticalIntersection = _verticalIntersection;
                texturize.FadeType = _fadeType;
                texturize.ApplyTransform(effectedImage);
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
            return true;
        }
        /// <summary>
        /// Viewers are stored before the sliders are set, so the change events those assignments
        /// raise can already build a preview.
        /// </summary>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                //set imagenya
                Bitmap tempImage = (Bitmap)newImage.Clone();
                originalimage = newImage;
                afterimage = tempImage;
                //set viewer beforenya
                viewerBefore = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                viewerBefore = beforeViewer;
                viewerAfter = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
                viewerAfter = afterViewer;
                viewerAfter.BringToFront();
                bActiveEffect = true;
                rasterImageViewerFromBackImageForm = rstrOriginal;
                rasterImageViewerFromLayoutPage = rstrThumb;
                // Each changed value raises its handler, so these defaults (5 rows, 5 columns, 25
                // for both intersections, fade on) can redraw the preview several times.
                sldrRow.Value = sldrColumn.Value = 5;
                sldrHScale.Value = sldrVScale.Value = 25;
                cbxFade.Checked = true;
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
        }
        // Handle slider events
        private void sldrRow_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                rowsAmount = sldrRow.Value;
                // Writes the number into the slider's text, which the designer places to the right
                // of the slider.
                sldrRow.Text = rowsAmount.ToString();
                UpdatePaintValues();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
        }
        private void sldrColumn_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                columnsAmount = sldrColumn.Value;
                sldrColumn.Text = columnsAmount.ToString();
                UpdatePaintValues();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
        }
        private void sldrHScale_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                intersection = sldrHScale.Value;
                sldrHScale.Text = intersection.ToString();
                UpdatePaintValues();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
        }
        private void sldrVScale_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _verticalIntersection = sldrVScale.Value;
                sldrVScale.Text = _verticalIntersection.ToString();
                UpdatePaintValues();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }

        }
        private void cbxFade_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked selects the bottom-left fade and unchecked selects the normal fade.
                if (cbxFade.Checked)
                {
                    _fadeType = FadeType.BottomLeft;
                }
                else if (!cbxFade.Checked)
                {
                    _fadeType = FadeType.Normal;
                }
                UpdatePaintValues();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");
            }
        }

        /// <summary>
        /// Opens a logging scope named after the form label, logs every slider and the checkbox,
        /// then the message, then a separator; its own failures go only to AppState.Logger, so it
        /// cannot throw out of the callers' catch blocks.
        /// </summary>
        private void LogActionForm(Session currSession, string strError)
        {
            try
            {
                using (currSession.EnterMethod(lblForm.Text))
                {
                    currSession.LogInt(lblForm.Text + "'s value of " + lblRows.Text, this.sldrRow.Value);
                    currSession.LogInt(lblForm.Text + "'s value of " + lblColumn.Text, this.sldrColumn.Value);
                    currSession.LogInt(lblForm.Text + StringResourceTable.ReadInternedString(162156), this.sldrHScale.Value);
                    currSession.LogInt(lblForm.Text + StringResourceTable.ReadInternedString(162205), this.sldrVScale.Value);
                    currSession.LogBool(lblForm.Text + "'s value of " + cbxFade.Text, this.cbxFade.Checked);
                    currSession.LogMessage(lblForm.Text + strError);
                }
                currSession.LogSeparator();
            } catch (Exception NetExc) { AppState.Logger.LogError(NetExc.ToString()); }
        }

        /// <summary>
        /// Repeats the setup from Doeffect but applies it to the full-size before bitmap rather
        /// than a preview.
        /// </summary>
        private void txtbtnRunEffect_Click(object sender, EventArgs e)
        {
            try
            {
                // Do the effect
                if (rowsAmount == 0)
                    rowsAmount = 1;
                if (columnsAmount == 0)
                {
                    columnsAmount = 1;
                }

                if (texturize == null)
                {
                    texturize = new Texturize();
                }

                texturize.RowsAmount = rowsAmount;
                texturize.ColumnsAmount = columnsAmount;
                texturize.HorizontalIntersection = intersection;
                texturize.VerticalIntersection = _verticalIntersection;
                texturize.FadeType = _fadeType;
                texturize.ApplyTransform(viewerBefore.Bitmap);

                // A successful run goes to AppState.Logger2, while errors go to AppState.Logger.
                LogActionForm(AppState.Logger2, "Executed Form");
                //Set array the viewer before's image as originalimage
                originalimage = viewerBefore.Bitmap;
                //set boolean
                bEffectsApply = true;

                if (_backgroundImageManager == null)
                {
                    _backgroundImageManager = new BackgroundImageManager();
                }
                _backgroundImageManager.EnsureWorkingFolder();
                _backgroundImageManager.SaveBackgroundBitmap(viewerBefore.Bitmap);
                // Sets the controls to their designer values (1, 1, 0, 0, fade off), and each
                // change again raises its preview handler.
                sldrRow.Value = sldrColumn.Value = 1;
                sldrHScale.Value = sldrVScale.Value = 0;
                cbxFade.Checked = false;
                AppState.IsProcessing = false;

                if (codecsRasterCodecs == null)
                {
                    RasterCodecs.Startup();
                    codecsRasterCodecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // Reads the zoom before a new image is assigned and writes it back afterwards, so
                // the viewer keeps the zoom it had.
                double _scaleFactor = rasterImageViewerFromBackImageForm.ScaleFactor;

                rasterImageViewerFromBackImageForm.Image = codecsRasterCodecs.Load(PowerStudio.sBackImageFile);
                rasterImageViewerFromBackImageForm.ScaleFactor = _scaleFactor;

                // The layout page viewer gets its own copy of the image rather than sharing the
                // back image form's instance.
                rasterImageViewerFromLayoutPage.Image = rasterImageViewerFromBackImageForm.Image.Clone();

                if (rasterImageViewerFromBackImageForm.FloaterVisible)
                    rasterImageViewerFromBackImageForm.FloaterImage = null;
                // Clears any selection region left on the reloaded image.
                rasterImageViewerFromBackImageForm.Image.MakeRegionEmpty();

                if (_clGeneral == null)
                {
                    _clGeneral = new clsGeneral();
                }
                // Both viewers already hold their new images at this point, which the two
                // clsGeneral calls work on.
                _clGeneral.ResizeImage(rasterImageViewerFromLayoutPage.Image, rasterImageViewerFromBackImageForm.Image);
                //address the RasterImageViewer to be submitted to SetTransparent
                _clGeneral.SetTransparent(rasterImageViewerFromBackImageForm, rasterImageViewerFromLayoutPage);

                //focus on the viewer
                viewerBefore.Focus();
            }
            catch (Exception NetExc)
            {
                AppState.Logger.LogError(NetExc.ToString());
                LogActionForm(AppState.Logger, "Change Texture Width(Height)");            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: rows and columns range from 1 to 10 and both intersections reach
        /// 50; each ValueChanged handler is attached after its initial Value is set, so these
        /// assignments raise no events.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblForm = new System.Windows.Forms.Label();
            this.lblRows = new System.Windows.Forms.Label();
            this.lblColumn = new System.Windows.Forms.Label();
            this.lblHInScale = new System.Windows.Forms.Label();
            this.lblVInScale = new System.Windows.Forms.Label();
            this.sldrRow = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrColumn = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrHScale = new DevComponents.DotNetBar.Controls.Slider();
            this.sldrVScale = new DevComponents.DotNetBar.Controls.Slider();
            this.cbxFade = new System.Windows.Forms.CheckBox();
            this.txtbtnRunEffect = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lblForm
            // 
            this.lblForm.AutoSize = true;
            this.lblForm.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblForm.Location = new System.Drawing.Point(5, 5);
            this.lblForm.Name = StringResourceTable.ReadInternedString(602);
            this.lblForm.Size = new System.Drawing.Size(71, 16);
            this.lblForm.TabIndex = 0;
            this.lblForm.Text = StringResourceTable.ReadInternedString(162250);
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.Location = new System.Drawing.Point(6, 33);
            this.lblRows.Name = StringResourceTable.ReadInternedString(162269);
            this.lblRows.Size = new System.Drawing.Size(48, 13);
            this.lblRows.TabIndex = 1;
            this.lblRows.Text = StringResourceTable.ReadInternedString(162288);
            // 
            // lblColumn
            // 
            this.lblColumn.AutoSize = true;
            this.lblColumn.Location = new System.Drawing.Point(6, 57);
            this.lblColumn.Name = StringResourceTable.ReadInternedString(162303);
            this.lblColumn.Size = new System.Drawing.Size(29, 13);
            this.lblColumn.TabIndex = 2;
            this.lblColumn.Text = StringResourceTable.ReadInternedString(162316);
            // 
            // lblHInScale
            // 
            this.lblHInScale.AutoSize = true;
            this.lblHInScale.Location = new System.Drawing.Point(6, 81);
            this.lblHInScale.Name = StringResourceTable.ReadInternedString(162323);
            this.lblHInScale.Size = new System.Drawing.Size(62, 26);
            this.lblHInScale.TabIndex = 3;
            this.lblHInScale.Text = StringResourceTable.ReadInternedString(162356);
            // 
            // lblVInScale
            // 
            this.lblVInScale.AutoSize = true;
            this.lblVInScale.Location = new System.Drawing.Point(6, 114);
            this.lblVInScale.Name = StringResourceTable.ReadInternedString(162405);
            this.lblVInScale.Size = new System.Drawing.Size(62, 26);
            this.lblVInScale.TabIndex = 4;
            this.lblVInScale.Text = StringResourceTable.ReadInternedString(162438);
            // 
            // sldrRow
            // 
            this.sldrRow.FocusCuesEnabled = false;
            this.sldrRow.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrRow.LabelWidth = 25;
            this.sldrRow.Location = new System.Drawing.Point(75, 26);
            this.sldrRow.Maximum = 10;
            this.sldrRow.Minimum = 1;
            this.sldrRow.Name = StringResourceTable.ReadInternedString(162483);
            this.sldrRow.Size = new System.Drawing.Size(145, 30);
            this.sldrRow.TabIndex = 5;
            this.sldrRow.Text = StringResourceTable.ReadInternedString(2137);
            this.sldrRow.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldrRow.Value = 1;
            this.sldrRow.ValueChanged += new System.EventHandler(this.sldrRow_ValueChanged);
            // 
            // sldrColumn
            // 
            this.sldrColumn.FocusCuesEnabled = false;
            this.sldrColumn.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrColumn.LabelWidth = 25;
            this.sldrColumn.Location = new System.Drawing.Point(75, 50);
            this.sldrColumn.Maximum = 10;
            this.sldrColumn.Minimum = 1;
            this.sldrColumn.Name = StringResourceTable.ReadInternedString(162516);
            this.sldrColumn.Size = new System.Drawing.Size(145, 30);
            this.sldrColumn.TabIndex = 6;
            this.sldrColumn.Text = StringResourceTable.ReadInternedString(2137);
            this.sldrColumn.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldrColumn.Value = 1;
            this.sldrColumn.ValueChanged += new System.EventHandler(this.sldrColumn_ValueChanged);
            // 
            // sldrHScale
            // 
            this.sldrHScale.FocusCuesEnabled = false;
            this.sldrHScale.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrHScale.LabelWidth = 25;
            this.sldrHScale.Location = new System.Drawing.Point(75, 80);
            this.sldrHScale.Maximum = 50;
            this.sldrHScale.Name = StringResourceTable.ReadInternedString(162541);
            this.sldrHScale.Size = new System.Drawing.Size(145, 30);
            this.sldrHScale.TabIndex = 7;
            this.sldrHScale.Text = StringResourceTable.ReadInternedString(1727);
            this.sldrHScale.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldrHScale.Value = 0;
            this.sldrHScale.ValueChanged += new System.EventHandler(this.sldrHScale_ValueChanged);
            // 
            // sldrVScale
            // 
            this.sldrVScale.FocusCuesEnabled = false;
            this.sldrVScale.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldrVScale.LabelWidth = 25;
            this.sldrVScale.Location = new System.Drawing.Point(75, 113);
            this.sldrVScale.Maximum = 50;
            this.sldrVScale.Name = StringResourceTable.ReadInternedString(162576);
            this.sldrVScale.Size = new System.Drawing.Size(145, 30);
            this.sldrVScale.TabIndex = 8;
            this.sldrVScale.Text = StringResourceTable.ReadInternedString(1727);
            this.sldrVScale.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldrVScale.Value = 0;
            this.sldrVScale.ValueChanged += new System.EventHandler(this.sldrVScale_ValueChanged);
            // 
            // cbxFade
            // 
            this.cbxFade.AutoSize = true;
            this.cbxFade.Location = new System.Drawing.Point(8, 152);
            this.cbxFade.Name = StringResourceTable.ReadInternedString(162611);
            this.cbxFade.Size = new System.Drawing.Size(71, 17);
            this.cbxFade.TabIndex = 9;
            this.cbxFade.Text = StringResourceTable.ReadInternedString(162640);
            this.cbxFade.UseVisualStyleBackColor = true;
            this.cbxFade.CheckedChanged += new System.EventHandler(this.cbxFade_CheckedChanged);
            // 
            // txtbtnRunEffect
            // 
            this.txtbtnRunEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.txtbtnRunEffect.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.txtbtnRunEffect.Location = new System.Drawing.Point(80, 184);
            this.txtbtnRunEffect.Name = StringResourceTable.ReadInternedString(162657);
            this.txtbtnRunEffect.Size = new System.Drawing.Size(140, 23);
            this.txtbtnRunEffect.TabIndex = 10;
            this.txtbtnRunEffect.Text = StringResourceTable.ReadInternedString(162676);
            this.txtbtnRunEffect.Click += new System.EventHandler(this.txtbtnRunEffect_Click);
            // 
            // TexturizeEffect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtbtnRunEffect);
            this.Controls.Add(this.cbxFade);
            this.Controls.Add(this.sldrVScale);
            this.Controls.Add(this.sldrHScale);
            this.Controls.Add(this.sldrColumn);
            this.Controls.Add(this.sldrRow);
            this.Controls.Add(this.lblVInScale);
            this.Controls.Add(this.lblHInScale);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.lblRows);
            this.Controls.Add(this.lblForm);
            this.Name = StringResourceTable.ReadInternedString(162707);
            this.Size = new System.Drawing.Size(227, 214);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
