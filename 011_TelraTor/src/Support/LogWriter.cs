/*
 * Keeps a plain-text activity log under the common application data folder, and provides a small
 * effect panel that previews and applies a directional Waddle transform to an image.
 * LogWriter.PrepareLogFile must run before WriteLogEntry: it empties the log file and fixes the
 * timestamp prefix that every later entry repeats. The jittering control receives its bitmaps and
 * viewers through SetControls. Slider and direction changes then redraw a one-sixth-size preview
 * through UpdatePaintValues and DoEffect, while the button wired to btnApply_Click applies the
 * transform at full size, saves it and reloads the Leadtools viewers. The static originalimage and
 * afterimage fields are shared by every instance of the control.
 */
using System;
using TelraTor;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools.Codecs;
using Leadtools.WinForms;
using LogicNP.CryptoLogger;
using Support;

namespace Support
{
    /// <summary>
    /// Holds its state in static fields, so one log file and one timestamp prefix serve the whole
    /// process.
    /// </summary>
    internal static class LogWriter
    {
        /// <summary>
        /// Set once by PrepareLogFile, and WriteLogEntry repeats it on each line, so every entry
        /// shows the preparation time rather than the time it was written. Until PrepareLogFile
        /// runs it is null, which concatenates as empty text.
        /// </summary>
        private static string timeStampPrefix;

        /// <summary>
        /// Day, month and year joined with no padding or separator, so day 1 of month 12 and day 11
        /// of month 2 both begin with "112".
        /// </summary>
        private static string dateStamp;

        public static string LogSuffix;

        public static void PrepareLogFile()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23722);
            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(path);
            // The folder is created only when it is missing.
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            string path2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(160220);
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(path2);
            // FileInfo.Create makes a new file or truncates an existing one, so each call empties
            // the log. The returned stream is closed at once so that later appends can open the
            // file.
            fileInfo.Create().Close();
            timeStampPrefix = DateTime.Now.ToShortDateString().ToString() + StringResourceTable.ReadInternedString(1197) + DateTime.Now.ToLongTimeString().ToString() + StringResourceTable.ReadInternedString(160283);
            string text = DateTime.Now.Year.ToString();
            int month = DateTime.Now.Month;
            string text2 = month.ToString();
            string text3 = DateTime.Now.Day.ToString();
            string text4 = text3 + text2 + text;
            dateStamp = text4;
        }

        /// <summary>
        /// Appends one framed entry: a separator line, a blank line and the bare prefix, then the
        /// user, the action and the result each on a prefixed line, and the same separator again.
        /// FileMode.Append creates the file if PrepareLogFile has not.
        /// </summary>
        public static void WriteLogEntry(string s_user_name, string s_attempting_to, string s_result)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(160220);
            System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(stream);
            streamWriter.WriteLine(StringResourceTable.ReadInternedString(160288));
            streamWriter.WriteLine();
            streamWriter.WriteLine(timeStampPrefix);
            streamWriter.WriteLine(timeStampPrefix + StringResourceTable.ReadInternedString(160454) + s_user_name);
            streamWriter.WriteLine(timeStampPrefix + StringResourceTable.ReadInternedString(160521) + s_attempting_to);
            streamWriter.WriteLine(timeStampPrefix + StringResourceTable.ReadInternedString(160578) + s_result);
            streamWriter.WriteLine(StringResourceTable.ReadInternedString(160288));
            streamWriter.Flush();
            streamWriter.Close();
        }
    }
}

namespace TelraTor
{
    /// <summary>
    /// This class is used for Jittering Effects.
    /// One Slider control to set the strength of the effect.
    /// One DirectionSelector to choose the direction of the effect.
    /// The original and changed images are shown in the viewers passed to SetControls.
    /// </summary>
    public sealed class jittering : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblEffect;
        private ButtonX btnPreview;
        /// <summary>
        /// The source bitmap that each preview is cloned from. After the effect is applied, it is
        /// replaced by the applied result.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;
        /// <summary>
        /// The last preview result. UpdatePaintValues disposes it before storing a new one.
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap afterimage;

        private BitmapViewer original;

        private BitmapViewer newImage;
        private ProgressBarItem proEffects;
        private Bar barEffects;
        /// <summary>
        /// Mirrors the slider value. It is used as the preview radius and, multiplied by six, as
        /// the full-size radius.
        /// </summary>
        public int newValue;
        private BackgroundImageManager userMsgProvider;
        private TelraTor.Class.clsGeneral clsGeneral;
        private ErrorReporter userLogProvider;
        private Leadtools.WinForms.RasterImageViewer _RasterImageViewerOriginal;
        private Leadtools.WinForms.RasterImageViewer _RasterImageViewerOriginalThumb;
        private Leadtools.Codecs.RasterCodecs rCodecs;
        /// <summary>
        /// The value the slider is reset to after the effect is applied.
        /// </summary>
        public int iSliderVal;
        public bool bActiveEffect = false;
        private Slider slrSize;
        private DirectionSelector clrList;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Set just before btnApply_Click resets the slider, so the ValueChanged handler that the
        /// reset raises skips a preview. That handler clears the flag again.
        /// </summary>
        public bool bEffectsApply = false;
        private Waddle _effects;

        public jittering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblEffect = new System.Windows.Forms.Label();
            this.btnPreview = new DevComponents.DotNetBar.ButtonX();
            this.slrSize = new DevComponents.DotNetBar.Controls.Slider();
            this.label2 = new System.Windows.Forms.Label();
            this.clrList = new TelraTor.DirectionSelector();
            this.SuspendLayout();
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(7, 33);
            this.lblName.Name = StringResourceTable.ReadInternedString(34013);
            this.lblName.Size = new System.Drawing.Size(40, 13);
            this.lblName.TabIndex = 10;
            this.lblName.Text = StringResourceTable.ReadInternedString(33811);
            //
            // lblEffect
            //
            this.lblEffect.AutoSize = true;
            this.lblEffect.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffect.Location = new System.Drawing.Point(5, 5);
            this.lblEffect.Name = StringResourceTable.ReadInternedString(602);
            this.lblEffect.Size = new System.Drawing.Size(63, 16);
            this.lblEffect.TabIndex = 9;
            this.lblEffect.Text = StringResourceTable.ReadInternedString(36374);
            //
            // btnPreview
            //
            this.btnPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPreview.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnPreview.Location = new System.Drawing.Point(72, 175);
            this.btnPreview.Name = StringResourceTable.ReadInternedString(20989);
            this.btnPreview.Size = new System.Drawing.Size(134, 23);
            this.btnPreview.TabIndex = 8;
            this.btnPreview.Text = StringResourceTable.ReadInternedString(36343);
            this.btnPreview.Click += new System.EventHandler(this.btnApply_Click);
            //
            // slrSize
            //
            this.slrSize.FocusCuesEnabled = false;
            this.slrSize.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.slrSize.LabelWidth = 25;
            this.slrSize.Location = new System.Drawing.Point(72, 25);
            this.slrSize.Minimum = 1;
            this.slrSize.Name = StringResourceTable.ReadInternedString(33952);
            this.slrSize.Size = new System.Drawing.Size(145, 30);
            this.slrSize.TabIndex = 7;
            this.slrSize.Text = StringResourceTable.ReadInternedString(1727);
            this.slrSize.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slrSize.Value = 1;
            this.slrSize.ValueChanged += new System.EventHandler(this.slrSize_ValueChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 57);
            this.label2.Name = StringResourceTable.ReadInternedString(28804);
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = StringResourceTable.ReadInternedString(28179);
            //
            // clrList
            //
            this.clrList.BackColor = System.Drawing.Color.White;
            this.clrList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clrList.Direction = Aurigma.GraphicsMill.Transforms.Direction.Vertical;
            this.clrList.Location = new System.Drawing.Point(72, 58);
            this.clrList.Name = StringResourceTable.ReadInternedString(160635);
            this.clrList.Size = new System.Drawing.Size(90, 101);
            this.clrList.TabIndex = 11;
            //
            // jittering
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clrList);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblEffect);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.slrSize);
            this.Name = StringResourceTable.ReadInternedString(160672);
            this.Size = new System.Drawing.Size(220, 203);
            this.Load += new System.EventHandler(this.jittering_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #region Initialize Controls


        /// <summary>
        /// Update the picture box to prepare for preview
        /// the image.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap bmpAfterEffect;
                // Works on a clone so the stored source bitmap is untouched.
                Aurigma.GraphicsMill.Bitmap bmpBeforeEffect = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                bmpAfterEffect = bmpBeforeEffect;
                // The preview is shrunk to a sixth of the before viewer's bitmap using integer
                // division, so 1200 x 900 becomes 200 x 150.
                bmpAfterEffect.Transforms.Resize(original.Bitmap.Width / 6, original.Bitmap.Height / 6);
                if (DoEffect(ref bmpAfterEffect))
                {
                    // The previous preview bitmap is disposed and replaced by the new one, which
                    // is then shown in the after viewer.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = bmpAfterEffect;

                    if (afterimage != null)
                    {
                        newImage.Bitmap = afterimage;
                    }
                    newImage.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Apply effect to a image.
        /// </summary>
        /// <param name="effectedImage"></param>
        /// <returns></returns>
        protected bool DoEffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                // One Waddle instance is created on first use and reused afterwards. The radius
                // comes from the slider and the direction from the selector.
                if (_effects == null)
                {
                    _effects = new Waddle();
                }
                _effects.Radius = (float)newValue;
                _effects.Direction = clrList.Direction;
                _effects.ApplyTransform(effectedImage);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // Returns true even when the transform throws, after the error and the current
            // settings have been logged.
            return true;
        }

        /// <summary>
        /// Assign variable values
        /// </summary>
        /// <param name="newImage">Contain new image to update viewer</param>
        /// <param name="beforeViewer">Display original image.</param>
        /// <param name="afterViewer">Display changed image.</param>
        /// <param name="rstrOriginal">Contain original Main Image</param>
        /// <param name="rstrThumb">Contain original thumbnail Image</param>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, Aurigma.GraphicsMill.WinControls.BitmapViewer beforeViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer afterViewer, Leadtools.WinForms.RasterImageViewer rstrOriginal, Leadtools.WinForms.RasterImageViewer rstrThumb)
        {
            try
            {
                // The caller's bitmap becomes the shared source, and a clone of it becomes the
                // initial after image.
                Aurigma.GraphicsMill.Bitmap bmpAfterEffect = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                originalimage = newImage;
                afterimage = bmpAfterEffect;
                original = new BitmapViewer();
                original = beforeViewer;
                this.newImage = new BitmapViewer();
                this.newImage = afterViewer;
                this.newImage.BringToFront();
                bActiveEffect = true;
                _RasterImageViewerOriginal = rstrOriginal;
                _RasterImageViewerOriginalThumb = rstrThumb;
                // Set last, because the viewers must already be stored: if this changes the value,
                // the ValueChanged handler draws the first preview at radius 30.
                slrSize.Value = 30;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Slider Control to change the Value
        /// and update the preview image.
        /// </summary>
        private void slrSize_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                newValue = slrSize.Value;
                slrSize.Text = newValue.ToString();

                // Skips the preview when the change came from the reset after applying.
                if (bEffectsApply == false)
                {
                    this.UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // Cleared on every path, so only the single change that follows applying is skipped.
            bEffectsApply = false;

        }

        /// <summary>
        /// Writes the current effect settings and a message to the given log session.
        /// </summary>
        private void LogEffectSettings(LogicNP.CryptoLogger.Session session, string s_info)
        {
            // Logs the slider value and the direction inside a method scope named by the effect
            // label, each labelled with that name and the matching label text. The separator is
            // written after the scope closes. Errors here are only logged as errors, so this
            // method never calls itself again.
            try
            {
                using (session.EnterMethod(lblEffect.Text))
                {
                    session.LogInt(lblEffect.Text + StringResourceTable.ReadInternedString(1197) + lblName.Text, slrSize.Value);
                    session.LogString(lblEffect.Text + StringResourceTable.ReadInternedString(1197) + label2.Text, clrList.Direction.ToString());
                    session.LogMessage(lblEffect.Text + s_info);
                }
                session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        #endregion

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (_effects == null)
                {
                    _effects = new Waddle();
                }
                // Six times the slider value, matching the one-sixth-size preview: slider 30
                // previews at radius 30 and applies at radius 180 on the full bitmap.
                _effects.Radius = (float)(newValue * 6);
                _effects.Direction = clrList.Direction;
                // Transforms the before viewer's bitmap in place.
                _effects.ApplyTransform(original.Bitmap);

                this.LogEffectSettings(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                // Later previews start from the applied result.
                originalimage = original.Bitmap;
                bEffectsApply = true;
                if (userMsgProvider == null)
                {
                    userMsgProvider = new BackgroundImageManager();
                }
                userMsgProvider.EnsureWorkingFolder();
                userMsgProvider.SaveBackgroundBitmap(original.Bitmap);
                AppState.IsProcessing = false;

                // Resets the slider while bEffectsApply is set, so no preview is drawn for this
                // change.
                slrSize.Value = iSliderVal;

                if (rCodecs == null)
                {
                    RasterCodecs.Startup();
                    rCodecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // The scale factor is read before the reloaded image is assigned and written back
                // afterwards, so the viewer keeps its zoom.
                double factor = _RasterImageViewerOriginal.ScaleFactor;
                _RasterImageViewerOriginal.Image = rCodecs.Load(PowerStudio.sBackImageFile);
                _RasterImageViewerOriginal.ScaleFactor = factor;
                // The thumbnail viewer gets its own copy of the reloaded image.
                _RasterImageViewerOriginalThumb.Image = _RasterImageViewerOriginal.Image.Clone();

                // Drops any floating image and selection region before the thumbnail is resized
                // and transparency is set.
                if (_RasterImageViewerOriginal.FloaterVisible)
                {
                    _RasterImageViewerOriginal.FloaterImage = null;
                }
                _RasterImageViewerOriginal.Image.MakeRegionEmpty();

                if (clsGeneral == null)
                {
                    clsGeneral = new TelraTor.Class.clsGeneral();
                }
                clsGeneral.ResizeImage(_RasterImageViewerOriginalThumb.Image, _RasterImageViewerOriginal.Image);
                clsGeneral.SetTransparent(_RasterImageViewerOriginal, _RasterImageViewerOriginalThumb);
                this.original.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void jittering_Load(object sender, EventArgs e)
        {
            try
            {
                // Direction changes are wired at load time, and each one redraws the preview
                // through Direction_CheckedChanged.
                this.clrList.Direction_CheckedChanged += new System.EventHandler(Direction_CheckedChanged);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        protected void Direction_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                this.LogEffectSettings(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
    }
}
