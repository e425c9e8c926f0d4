/*
 * A user control that previews and applies a LEADTOOLS zigzag special effect to an image shown in
 * two viewers. SetControls binds it to a before viewer, an after viewer and two bitmap viewers,
 * fills the flag list and seeds the controls. After that, each control change stores its value in
 * a field and calls UpdatePaintValues, which clones originalimage, runs DoEffect on the clone and
 * shows the result in the after viewer. btnApply_Click runs the same command on the before
 * viewer's image itself, makes that image the new base, and resets the controls. The static
 * originalimage and afterimage are shared by every instance. Until SetControls or the six-argument
 * constructor has run, the viewers are null and each handler only logs the resulting exception.
 */
namespace TelraTor
{
    using TelraTor.Class;
    using DevComponents.DotNetBar.Controls;
    using LogicNP.CryptoLogger;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Support;

    public sealed class ZigZag : System.Windows.Forms.UserControl
    {
        private IContainer components;
        private DevComponents.DotNetBar.Controls.Slider sliderAmplitude;
        private DevComponents.DotNetBar.Controls.Slider sliderFrequency;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboFlags;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private Label lblTitle;
        private Label lblAmplitude;
        private Label lblFrequency;
        private Label lblColor;
        private Label lblFlags;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboPosition;
        private DevComponents.Editors.ComboItem itemTopLeft;
        private DevComponents.Editors.ComboItem itemTopRight;
        private DevComponents.Editors.ComboItem itemBottomLeft;
        private DevComponents.Editors.ComboItem itemBottomRight;
        private DevComponents.Editors.ComboItem itemCenter;
        private Label lblPosition;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkCustomPoint;
        /// <summary>
        /// Static, so shared by every ZigZag instance. It is the source each preview is cloned
        /// from, and it is replaced by the before viewer's image after Apply.
        /// </summary>
        public static Leadtools.RasterImage originalimage;
        /// <summary>
        /// Holds the latest preview. UpdatePaintValues disposes the previous one before storing a
        /// new one.
        /// </summary>
        public static Leadtools.RasterImage afterimage;
        /// <summary>
        /// These two mirror the slider values. DoEffect and btnApply_Click raise a zero to 1 before
        /// passing them to the command.
        /// </summary>
        public int iSliderAmplitude;
        public int isliderFrequncy;
        /// <summary>
        /// Reset value for both sliders after Apply. SetControls sets it to the amplitude slider's
        /// Minimum.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Set only when colorPicker changes, and passed to the command as its fill color.
        /// </summary>
        private Color fillColor;
        private Leadtools.WinForms.RasterImageViewer viewerBefore;
        private Leadtools.WinForms.RasterImageViewer viewerAfter;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapOriginal;
        private Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapThumb;
        public bool bEffectsApply;
        /// <summary>
        /// Keeps its default until a flag item other than the first is chosen in cboFlags.
        /// </summary>
        private Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags zigZagFlags;
        private BackgroundImageManager backgroundManager;
        private clsGeneral general;
        /// <summary>
        /// Custom center point, set through getpoint. Previews use it as is, while Apply and
        /// LogSettings multiply both coordinates by 6.
        /// </summary>
        public int _x1;
        public int _y1;
        /// <summary>
        /// Chooses between _x1/_y1 and the cboPosition corner as the center. It is cleared whenever
        /// the before image has a region.
        /// </summary>
        private bool useCustomPoint;

        /// <summary>
        /// Centers btnApply horizontally. For example, control width 221 and button width 134 give
        /// x = (221 - 134) / 2 = 43.
        /// </summary>
        public ZigZag()
        {
            InitializeComponent();
            try
            {
                this.btnApply.Location = new Point((this.Width - this.btnApply.Width) / 2, this.btnApply.Location.Y);
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// Binds the image and viewers the same way SetControls does. It leaves the flag list,
        /// bitmap viewers and control values unset, and does not use the two panels or the single
        /// viewer.
        /// </summary>
        public ZigZag(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Leadtools.WinForms.RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                InitializeComponent();
                // The clone becomes the first afterimage, while originalimage holds the caller's
                // image object itself.
                Leadtools.ImageProcessing.CloneCommand command1 = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags flags1 = command1.Run(newImage);
                originalimage = newImage;
                afterimage = command1.DestinationImage;
                this.viewerBefore = new Leadtools.WinForms.RasterImageViewer();
                this.viewerBefore = beforeViewer;
                this.viewerAfter = new Leadtools.WinForms.RasterImageViewer();
                this.viewerAfter = afterViewer;
                this.viewerBefore.BringToFront();
                this.viewerAfter.BringToFront();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Disposes only the designer container. The viewers and static images are not disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out labels at x = 6 and inputs at x = 67, in rows 24 pixels apart (33, 57, 81, 105,
        /// 129). The change events are wired here, so later value assignments, such as those in
        /// SetControls, fire the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager1 = new ComponentResourceManager(typeof(ZigZag));
            this.sliderAmplitude = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderFrequency = new DevComponents.DotNetBar.Controls.Slider();
            this.cboFlags = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new Label();
            this.lblAmplitude = new Label();
            this.lblFrequency = new Label();
            this.lblColor = new Label();
            this.lblFlags = new Label();
            this.cboPosition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.itemTopLeft = new DevComponents.Editors.ComboItem();
            this.itemTopRight = new DevComponents.Editors.ComboItem();
            this.itemBottomLeft = new DevComponents.Editors.ComboItem();
            this.itemBottomRight = new DevComponents.Editors.ComboItem();
            this.itemCenter = new DevComponents.Editors.ComboItem();
            this.lblPosition = new Label();
            this.colorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.chkCustomPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            base.SuspendLayout();
            this.sliderAmplitude.FocusCuesEnabled = false;
            this.sliderAmplitude.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderAmplitude.LabelWidth = 0x19;
            this.sliderAmplitude.Location = new Point(0x43, 0x19);
            this.sliderAmplitude.Name = StringResourceTable.ReadInternedString(0xd79);
            this.sliderAmplitude.Size = new Size(0x91, 30);
            this.sliderAmplitude.TabIndex = 2;
            this.sliderAmplitude.Text = StringResourceTable.ReadInternedString(0x6bf);
            this.sliderAmplitude.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderAmplitude.Value = 0;
            this.sliderAmplitude.ValueChanged += new EventHandler(this.sliderAmplitude_ValueChanged);
            this.sliderFrequency.FocusCuesEnabled = false;
            this.sliderFrequency.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderFrequency.LabelWidth = 0x19;
            this.sliderFrequency.Location = new Point(0x43, 0x31);
            this.sliderFrequency.Name = StringResourceTable.ReadInternedString(0xd5e);
            this.sliderFrequency.Size = new Size(0x91, 30);
            this.sliderFrequency.TabIndex = 2;
            this.sliderFrequency.Text = StringResourceTable.ReadInternedString(0x6bf);
            this.sliderFrequency.TextColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.sliderFrequency.Value = 1;
            this.sliderFrequency.ValueChanged += new EventHandler(this.sliderFrequency_ValueChanged);
            this.cboFlags.DisplayMember = StringResourceTable.ReadInternedString(0x45);
            this.cboFlags.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboFlags.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFlags.FormattingEnabled = true;
            this.cboFlags.ItemHeight = 14;
            this.cboFlags.Location = new Point(0x43, 0x68);
            this.cboFlags.Name = StringResourceTable.ReadInternedString(0x47f4);
            this.cboFlags.Size = new Size(120, 20);
            this.cboFlags.TabIndex = 3;
            this.cboFlags.SelectedIndexChanged += new EventHandler(this.cboFlags_SelectedIndexChanged);
            this.btnApply.AccessibleRole = AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.btnApply.Location = new Point(0x43, 0xb9);
            this.btnApply.Name = StringResourceTable.ReadInternedString(0x4805);
            this.btnApply.Size = new Size(0x86, 0x17);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = StringResourceTable.ReadInternedString(0x4828);
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(StringResourceTable.ReadInternedString(0x231), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.Location = new Point(5, 5);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(0x25a);
            this.lblTitle.Size = new Size(0x3d, 0x10);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(0x4853);
            this.lblAmplitude.AutoSize = true;
            this.lblAmplitude.Location = new Point(6, 0x21);
            this.lblAmplitude.Name = StringResourceTable.ReadInternedString(0xcef);
            this.lblAmplitude.Size = new Size(0x35, 13);
            this.lblAmplitude.TabIndex = 6;
            this.lblAmplitude.Text = StringResourceTable.ReadInternedString(0xd08);
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new Point(6, 0x39);
            this.lblFrequency.Name = StringResourceTable.ReadInternedString(0xcc3);
            this.lblFrequency.Size = new Size(0x39, 13);
            this.lblFrequency.TabIndex = 7;
            this.lblFrequency.Text = StringResourceTable.ReadInternedString(0xcdc);
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new Point(6, 0x51);
            this.lblColor.Name = StringResourceTable.ReadInternedString(0x4862);
            this.lblColor.Size = new Size(0x2e, 13);
            this.lblColor.TabIndex = 8;
            this.lblColor.Text = StringResourceTable.ReadInternedString(0x487b);
            this.lblFlags.AutoSize = true;
            this.lblFlags.Location = new Point(6, 0x69);
            this.lblFlags.Name = StringResourceTable.ReadInternedString(0x324);
            this.lblFlags.Size = new Size(0x1f, 13);
            this.lblFlags.TabIndex = 9;
            this.lblFlags.Text = StringResourceTable.ReadInternedString(0x333);
            this.cboPosition.DisplayMember = StringResourceTable.ReadInternedString(0x45);
            this.cboPosition.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboPosition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPosition.FormattingEnabled = true;
            this.cboPosition.ItemHeight = 12;
            this.cboPosition.Items.AddRange(new object[] { this.itemTopLeft, this.itemTopRight, this.itemBottomLeft, this.itemBottomRight, this.itemCenter });
            this.cboPosition.Location = new Point(0x43, 130);
            this.cboPosition.Name = StringResourceTable.ReadInternedString(0x12c8);
            this.cboPosition.Size = new Size(120, 0x12);
            this.cboPosition.TabIndex = 13;
            this.cboPosition.SelectedIndexChanged += new EventHandler(this.cboPosition_SelectedIndexChanged);
            this.itemTopLeft.Text = StringResourceTable.ReadInternedString(0x12e5);
            this.itemTopRight.Text = StringResourceTable.ReadInternedString(0x12f6);
            this.itemBottomLeft.Text = StringResourceTable.ReadInternedString(0x1309);
            this.itemBottomRight.Text = StringResourceTable.ReadInternedString(0x1320);
            this.itemCenter.Text = StringResourceTable.ReadInternedString(0x1339);
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new Point(6, 0x81);
            this.lblPosition.Name = StringResourceTable.ReadInternedString(0x1346);
            this.lblPosition.Size = new Size(0x2c, 13);
            this.lblPosition.TabIndex = 12;
            this.lblPosition.Text = StringResourceTable.ReadInternedString(0x135d);
            this.colorPicker.AccessibleRole = AccessibleRole.PushButton;
            this.colorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.colorPicker.Image = (Image)manager1.GetObject(StringResourceTable.ReadInternedString(0x4890));
            this.colorPicker.Location = new Point(0x43, 0x4b);
            this.colorPicker.Name = StringResourceTable.ReadInternedString(0x48bb);
            this.colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPicker.Size = new Size(0x25, 0x17);
            this.colorPicker.TabIndex = 14;
            this.colorPicker.SelectedColorChanged += new EventHandler(this.colorPicker_SelectedColorChanged);
            this.chkCustomPoint.BackColor = Color.White;
            this.chkCustomPoint.FocusCuesEnabled = false;
            this.chkCustomPoint.Location = new Point(0x43, 0x9b);
            this.chkCustomPoint.Name = StringResourceTable.ReadInternedString(0x136e);
            this.chkCustomPoint.Size = new Size(120, 0x17);
            this.chkCustomPoint.TabIndex = 15;
            this.chkCustomPoint.Text = StringResourceTable.ReadInternedString(0x1387);
            this.chkCustomPoint.CheckedChanged += new EventHandler(this.chkCustomPoint_CheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.chkCustomPoint);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.cboPosition);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblFlags);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.lblAmplitude);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cboFlags);
            this.Controls.Add(this.sliderFrequency);
            this.Controls.Add(this.sliderAmplitude);
            this.Name = StringResourceTable.ReadInternedString(0x46d7);
            this.Size = new Size(0xdd, 0xd8);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Builds a fresh preview from originalimage on every call, so effects do not pile up
        /// across control changes.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Leadtools.RasterImage effectedImage;
                // Working on a clone keeps originalimage unchanged for the next preview.
                Leadtools.ImageProcessing.CloneCommand command1 = new Leadtools.ImageProcessing.CloneCommand();
                command1.Run(originalimage);
                effectedImage = command1.DestinationImage;
                // Created on first use and reused by later previews and by btnApply_Click.
                if (this.general == null)
                {
                    this.general = new clsGeneral();
                }
                this.general.ResizeImage(effectedImage, this.viewerBefore.Image);
                if (this.DoEffect(ref effectedImage))
                {
                    // The previous preview is disposed before being replaced, so only the newest
                    // one is kept in afterimage.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = effectedImage;
                    if (afterimage != null)
                    {
                        this.viewerAfter.Image = afterimage;
                    }
                    this.viewerAfter.Invalidate();
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Configures the zigzag command and runs it in place on effectedImage, but only when the
        /// after viewer has an image. It returns true on every path, including when nothing ran or
        /// an exception was logged, so UpdatePaintValues always takes effectedImage as the new
        /// preview.
        /// </summary>
        protected bool DoEffect(ref Leadtools.RasterImage effectedImage)
        {
            try
            {
                if (this.viewerAfter.Image != null)
                {
                    // CheckRegion may clear useCustomPoint here, so a region on the before image
                    // overrides a custom point before the center is chosen.
                    this.CheckRegion();
                    // A zero amplitude or frequency is raised to 1 and written back to the field,
                    // so it stays 1 until the slider changes again.
                    if (this.iSliderAmplitude == 0)
                    {
                        this.iSliderAmplitude = 1;
                    }
                    if (this.isliderFrequncy == 0)
                    {
                        this.isliderFrequncy = 1;
                    }
                    Leadtools.ImageProcessing.SpecialEffects.ZigZagCommand command1 = new Leadtools.ImageProcessing.SpecialEffects.ZigZagCommand();
                    command1.Amplitude = this.iSliderAmplitude;
                    // Attenuation and Phase are fixed. Only amplitude, frequency, center, fill
                    // color and flags follow the controls.
                    command1.Attenuation = 10;
                    if (!this.useCustomPoint)
                    {
                        // The center comes from the region bounds of the image being changed. The
                        // indices follow the cboPosition item order: top-left, top-right,
                        // bottom-left, bottom-right, center. With bounds Left 10, Top 20, Width
                        // 100, Height 50, index 1 gives (109, 20), index 3 gives (109, 69) and
                        // index 4 gives (60, 45). Any other index, such as -1 with nothing
                        // selected, leaves the command's own center.
                        switch (this.cboPosition.SelectedIndex)
                        {
                            case 0:
                                command1.CenterPoint = new Point((int)effectedImage.GetRegionBounds(null).Left, (int)effectedImage.GetRegionBounds(null).Top);
                                break;

                            case 1:
                                command1.CenterPoint = new Point(((int)effectedImage.GetRegionBounds(null).Left - 1) + effectedImage.GetRegionBounds(null).Width, (int)effectedImage.GetRegionBounds(null).Top);
                                break;

                            case 2:
                                command1.CenterPoint = new Point((int)effectedImage.GetRegionBounds(null).Left, (int)((effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height) - 1));
                                break;

                            case 3:
                                command1.CenterPoint = new Point((int)((effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width) - 1), (int)((effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height) - 1));
                                break;

                            case 4:
                                command1.CenterPoint = new Point((effectedImage.GetRegionBounds(null).Width / 2) + (int)effectedImage.GetRegionBounds(null).Left, (effectedImage.GetRegionBounds(null).Height / 2) + (int)effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    // The custom point is used unscaled in the preview.
                    if (this.useCustomPoint)
                    {
                        command1.CenterPoint = new Point(this._x1, this._y1);
                    }
                    command1.FillColor = new Leadtools.RasterColor(this.fillColor);
                    command1.Frequency = this.isliderFrequncy;
                    command1.Flags = this.zigZagFlags;
                    command1.Phase = 0;
                    // Run changes effectedImage in place; the ref parameter itself is never
                    // reassigned.
                    command1.Run(effectedImage);
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
            return true;
        }
        /// <summary>
        /// Stores the value and shows it as the slider text. It redraws only above Minimum, so
        /// resetting the slider to Minimum after Apply does not rebuild the preview.
        /// </summary>
        private void sliderAmplitude_ValueChanged(object d, EventArgs e)
        {
            try
            {
                this.iSliderAmplitude = this.sliderAmplitude.Value;
                this.sliderAmplitude.Text = this.iSliderAmplitude.ToString();
                if (this.sliderAmplitude.Value > this.sliderAmplitude.Minimum)
                {
                    this.UpdatePaintValues();
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Same pattern as the amplitude slider: store, show as text, and redraw only above
        /// Minimum.
        /// </summary>
        private void sliderFrequency_ValueChanged(object d, EventArgs e)
        {
            try
            {
                this.isliderFrequncy = this.sliderFrequency.Value;
                this.sliderFrequency.Text = this.isliderFrequncy.ToString();
                if (this.sliderFrequency.Value > this.sliderFrequency.Minimum)
                {
                    this.UpdatePaintValues();
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Item 0 is a string added by SetControls, not a flag, so the early return avoids casting
        /// it. Choosing item 0 also leaves the previous zigZagFlags in place.
        /// </summary>
        private void cboFlags_SelectedIndexChanged(object d, EventArgs e)
        {
            try
            {
                if (this.cboFlags.SelectedIndex == 0)
                {
                    return;
                }
                this.zigZagFlags = (Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags)this.cboFlags.SelectedItem;
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// Writes each control's current value to the given session inside a method scope named
        /// after the title label, then the message and a separator. Every other method calls this
        /// from its catch block, while its own catch only logs the error, so a failure here does
        /// not lead back into LogSettings.
        /// </summary>
        private void LogSettings(Session session, string messagedetails)
        {
            try
            {
                using (session.EnterMethod(this.lblTitle.Text))
                {
                    session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblAmplitude.Text, this.sliderAmplitude.Value);
                    session.LogInt(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblFrequency.Text, this.sliderFrequency.Value);
                    session.LogString(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblColor.Text, this.colorPicker.SelectedColor.ToString());
                    session.LogString(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblFlags.Text, this.cboFlags.SelectedItem.ToString());
                    if (this.chkCustomPoint.Checked)
                    {
                        // Logs the custom point multiplied by 6, which matches the values
                        // btnApply_Click passes to the command.
                        session.LogString(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblPosition.Text, StringResourceTable.ReadInternedString(0x13c3) + (this._x1 * 6).ToString() + StringResourceTable.ReadInternedString(0x13f4) + (this._y1 * 6).ToString() + StringResourceTable.ReadInternedString(0x13f7));
                    }
                    else
                    {
                        session.LogString(this.lblTitle.Text + StringResourceTable.ReadInternedString(0x4ad) + this.lblPosition.Text, this.cboPosition.SelectedItem.ToString());
                    }
                    session.LogMessage(this.lblTitle.Text + messagedetails);
                }
                session.LogSeparator();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Commits the effect to the before viewer's image itself rather than to a clone. That
        /// image then becomes the new originalimage, and the after viewer is rebuilt from it. The
        /// remaining steps reset the controls, clear regions and the floater, save the viewer
        /// background, reload the bitmap viewers from PowerStudio.sBackImageFile, and clear
        /// AppState.IsProcessing.
        /// </summary>
        private void btnApply_Click(object d, EventArgs e)
        {
            try
            {
                if (this.viewerAfter.Image != null)
                {
                    if (this.iSliderAmplitude == 0)
                    {
                        this.iSliderAmplitude = 1;
                    }
                    if (this.isliderFrequncy == 0)
                    {
                        this.isliderFrequncy = 1;
                    }
                    Leadtools.ImageProcessing.SpecialEffects.ZigZagCommand command1 = new Leadtools.ImageProcessing.SpecialEffects.ZigZagCommand();
                    command1.Amplitude = this.iSliderAmplitude;
                    command1.Attenuation = 10;
                    if (!this.useCustomPoint)
                    {
                        // Same corner selection as in DoEffect, but measured on the before
                        // viewer's image.
                        switch (this.cboPosition.SelectedIndex)
                        {
                            case 0:
                                command1.CenterPoint = new Point((int)this.viewerBefore.Image.GetRegionBounds(null).Left, (int)this.viewerBefore.Image.GetRegionBounds(null).Top);
                                break;

                            case 1:
                                command1.CenterPoint = new Point(((int)this.viewerBefore.Image.GetRegionBounds(null).Left - 1) + this.viewerBefore.Image.GetRegionBounds(null).Width, (int)this.viewerBefore.Image.GetRegionBounds(null).Top);
                                break;

                            case 2:
                                command1.CenterPoint = new Point((int)this.viewerBefore.Image.GetRegionBounds(null).Left, (int)((this.viewerBefore.Image.GetRegionBounds(null).Top + this.viewerBefore.Image.GetRegionBounds(null).Height) - 1));
                                break;

                            case 3:
                                command1.CenterPoint = new Point((int)((this.viewerBefore.Image.GetRegionBounds(null).Left + this.viewerBefore.Image.GetRegionBounds(null).Width) - 1), (int)((this.viewerBefore.Image.GetRegionBounds(null).Top + this.viewerBefore.Image.GetRegionBounds(null).Height) - 1));
                                break;

                            case 4:
                                command1.CenterPoint = new Point((this.viewerBefore.Image.GetRegionBounds(null).Width / 2) + (int)this.viewerBefore.Image.GetRegionBounds(null).Left, (this.viewerBefore.Image.GetRegionBounds(null).Height / 2) + (int)this.viewerBefore.Image.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    if (this.useCustomPoint)
                    {
                        // The custom point is scaled by 6 here, unlike the preview in DoEffect.
                        command1.CenterPoint = new Point(this._x1 * 6, this._y1 * 6);
                    }
                    command1.FillColor = new Leadtools.RasterColor(this.fillColor);
                    command1.Frequency = this.isliderFrequncy;
                    command1.Flags = this.zigZagFlags;
                    command1.Phase = 0;
                    command1.Run(this.viewerBefore.Image);
                    // A successful apply is logged to Logger2; failures go to Logger in the catch
                    // block.
                    this.LogSettings(AppState.Logger2, StringResourceTable.ReadInternedString(0x4b0));
                }
                this.viewerBefore.FloaterImage = null;
                // Clearing the regions on both images lets CheckRegion and CheckCustom allow the
                // custom point again on their next pass.
                this.viewerBefore.Image.MakeRegionEmpty();
                this.viewerAfter.Image.MakeRegionEmpty();
                // The committed image becomes the base that later previews are cloned from.
                originalimage = this.viewerBefore.Image;
                this.bEffectsApply = true;
                // These resets fire the handlers. Index 0 returns early, and sliders set to
                // iSliderVal (the Minimum) skip the redraw. Unchecking chkCustomPoint, if it was
                // checked, does rebuild a preview from the new originalimage.
                this.cboFlags.SelectedIndex = 0;
                this.sliderAmplitude.Value = this.iSliderVal;
                this.sliderFrequency.Value = this.iSliderVal;
                this.chkCustomPoint.Checked = false;
                this.chkCustomPoint.Enabled = true;
                this.cboPosition.Enabled = true;
                // The after viewer gets its own clone, so the two viewers do not share one image
                // object.
                this.viewerAfter.Image = this.viewerBefore.Image.Clone();
                if (this.general == null)
                {
                    this.general = new clsGeneral();
                }
                this.general.ResizeImage(this.viewerAfter.Image, this.viewerBefore.Image);
                if (this.backgroundManager == null)
                {
                    this.backgroundManager = new BackgroundImageManager();
                }
                this.backgroundManager.EnsureWorkingFolder();
                this.backgroundManager.SaveViewerBackground(this.viewerBefore, this.viewerAfter);
                // bitmapOriginal is assigned only in SetControls, so Apply relies on that binding
                // having been made.
                this.bitmapOriginal.Bitmap.Load(TelraTor.PowerStudio.sBackImageFile);
                this.bitmapThumb.Bitmap = this.bitmapOriginal.Bitmap;
                AppState.IsProcessing = false;
                this.viewerBefore.Focus();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// Binds the control to the caller's image and viewers and resets its controls. The flag
        /// list is filled only while it is empty, so repeated calls do not add duplicate items. The
        /// closing assignments fire the change handlers, each of which can build a preview.
        /// </summary>
        public void SetControls(Leadtools.RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                Leadtools.ImageProcessing.CloneCommand command1 = new Leadtools.ImageProcessing.CloneCommand();
                Leadtools.RasterImageChangedFlags flags1 = command1.Run(newImage);
                originalimage = newImage;
                afterimage = command1.DestinationImage;
                this.viewerBefore = new Leadtools.WinForms.RasterImageViewer();
                this.viewerBefore = beforeViewer;
                this.viewerAfter = new Leadtools.WinForms.RasterImageViewer();
                this.viewerAfter = afterViewer;
                this.viewerBefore.BringToFront();
                this.viewerAfter.BringToFront();
                this.bitmapOriginal = bmpOriginal;
                this.bitmapThumb = bmpThumb;
                if (this.cboFlags.Items.Count == 0)
                {
                    this.cboFlags.Items.Add(StringResourceTable.ReadInternedString(0xaf1));
                    this.cboFlags.Items.Add(Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags.Color);
                    this.cboFlags.Items.Add(Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags.NoChange);
                    this.cboFlags.Items.Add(Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags.OutFromCenter);
                    this.cboFlags.Items.Add(Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags.AroundCenter);
                    this.cboFlags.Items.Add(Leadtools.ImageProcessing.SpecialEffects.ZigZagCommandFlags.Repeat);
                }
                // Captured before the sliders move, so Apply later resets both sliders to the
                // amplitude slider's Minimum.
                this.iSliderVal = this.sliderAmplitude.Minimum;
                this.cboPosition.SelectedIndex = 0;
                this.colorPicker.SelectedColor = Color.Black;
                this.cboFlags.SelectedIndex = 0;
                // The chained assignment sets frequency first, then amplitude, to 10. Each fires
                // its handler and redraws if 10 is above Minimum.
                this.sliderAmplitude.Value = this.sliderFrequency.Value = 10;
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Any corner choice rebuilds the preview, though the corner only matters while
        /// useCustomPoint is false.
        /// </summary>
        private void cboPosition_SelectedIndexChanged(object d, EventArgs e)
        {
            try
            {
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// The color is stored first so that the redraw uses it.
        /// </summary>
        private void colorPicker_SelectedColorChanged(object d, EventArgs e)
        {
            try
            {
                this.fillColor = this.colorPicker.SelectedColor;
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// Sets a custom center from outside the control. Checking the box fires
        /// chkCustomPoint_CheckedChanged, which also redraws, so a call that changes the box
        /// rebuilds the preview twice.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                this._x1 = x1;
                this._y1 = y1;
                this.useCustomPoint = true;
                this.chkCustomPoint.Checked = true;
                this.chkCustomPoint.Enabled = true;
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// A region on the before image forces a corner position: the custom point is switched off
        /// and its checkbox disabled, while the box's Checked state is left as it is. Without a
        /// region nothing changes.
        /// </summary>
        private void CheckRegion()
        {
            try
            {
                if (this.viewerBefore.Image.HasRegion)
                {
                    this.useCustomPoint = false;
                    this.chkCustomPoint.Enabled = false;
                    this.cboPosition.Enabled = true;
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }

        /// <summary>
        /// Redraws in either state, so the preview follows the chosen source for the center.
        /// </summary>
        private void chkCustomPoint_CheckedChanged(object d, EventArgs e)
        {
            try
            {
                if (this.chkCustomPoint.Checked)
                {
                    this.useCustomPoint = true;
                    this.cboPosition.Enabled = false;
                }
                else if (!this.chkCustomPoint.Checked)
                {
                    this.useCustomPoint = false;
                    this.cboPosition.Enabled = true;
                }
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
        /// <summary>
        /// Like CheckRegion, but it also handles the no-region case. There it matches
        /// useCustomPoint and cboPosition to the checkbox and enables the checkbox again, then
        /// redraws.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (this.viewerBefore.Image.HasRegion)
                {
                    this.chkCustomPoint.Enabled = false;
                    this.cboPosition.Enabled = true;
                    this.useCustomPoint = false;
                }
                else
                {
                    if (this.chkCustomPoint.Checked)
                    {
                        this.cboPosition.Enabled = false;
                        this.useCustomPoint = true;
                    }
                    else if (!this.chkCustomPoint.Checked)
                    {
                        this.cboPosition.Enabled = true;
                        this.useCustomPoint = false;
                    }
                    this.chkCustomPoint.Enabled = true;
                }
                this.UpdatePaintValues();
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
                LogSettings(AppState.Logger, StringResourceTable.ReadInternedString(0x3cf));
            }
        }
    }
}
