/*
 * Previews and applies a LEADTOOLS Bend or Punch special effect to an image, with controls for
 * strength, fill colour and centre point. SetControls must run first: it stores the effect kind,
 * the source image, the before/after viewers and two bitmap viewers, then sets up the slider. Each
 * change to the slider, position list, colour or custom-point checkbox calls UpdatePaintValues.
 * That method clones originalimage, runs DoEffect on the clone and shows the result in the after
 * viewer. Apply runs the same effect in place on the before viewer's image, resets the controls,
 * saves the background through BackgroundImageManager and reloads both bitmap viewers from
 * PowerStudio.sBackImageFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools;
using Support;
using TelraTor.Class;

namespace TelraTor
{
    public sealed class Bend : UserControl
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        /// <summary>
        /// Image that previews are cloned from. SetControls sets it to the caller's image, and
        /// Apply replaces it with the committed before-viewer image. Being static, it is shared by
        /// every Bend instance.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Latest preview shown in the after viewer. UpdatePaintValues disposes the previous one
        /// before storing a new one.
        /// </summary>
        public static RasterImage afterimage;
        /// <summary>
        /// After Apply, this viewer's Bitmap is reloaded from PowerStudio.sBackImageFile, and
        /// _bmpThumb is then given that same Bitmap object.
        /// </summary>
        public static Aurigma.GraphicsMill.WinControls.BitmapViewer _bmpOriginal;
        public static Aurigma.GraphicsMill.WinControls.BitmapViewer _bmpThumb;
        private Leadtools.WinForms.RasterImageViewer _viewerBefore;
        private Leadtools.WinForms.RasterImageViewer _viewerAfter;
        public bool bActiveEffect;
        /// <summary>
        /// Strength passed as Value to BendCommand or PunchCommand. It is updated only from nonzero
        /// slider values and is reset to iSliderVal by Apply.
        /// </summary>
        public int iSize;
        /// <summary>
        /// Value the slider and iSize return to after Apply. InitializeSlider always sets it to 0,
        /// whatever default it gives the slider.
        /// </summary>
        public int iSliderVal;
        /// <summary>
        /// Apply sets this just before resetting the slider. The next slider change with a nonzero
        /// value then clears the flag instead of redrawing the preview.
        /// </summary>
        public bool bEffectsApply;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private Label label3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private Label label4;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        /// <summary>
        /// Selects which effect DoEffect and Apply run and which captions SetControls shows. Set
        /// only by SetControls.
        /// </summary>
        private typeConstants _Types;
        private SizeCommand sizeCommand;
        /// <summary>
        /// Created on first Apply and kept for later ones.
        /// </summary>
        private BackgroundImageManager backgroundImageManager;
        /// <summary>
        /// Created on first use by either UpdatePaintValues or Apply.
        /// </summary>
        private TelraTor.Class.clsGeneral clsGeneral;

        /// <summary>
        /// Centres the Apply button after the designer layout. With the designer width of 200 and
        /// button width of 134, X becomes (200 - 134) / 2 = 33.
        /// </summary>
        public Bend()
        {
            InitializeComponent();
            try
            {
                //Set button centered
                buttonX1.Location = new Point((this.Width - buttonX1.Width) / 2, buttonX1.Location.Y);
            }
            catch (Exception ex)
            {
                // Each method except EventLogMessage handles errors this way: it writes the full
                // exception to AppState.Logger, then calls EventLogMessage to log the current
                // control settings with an "EXCEPTION: " suffix.
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Only the designer container is disposed here. The static images and the borrowed viewers
        /// are left as they are.
        /// </summary>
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

        /// <summary>
        /// Designer layout. The order of the five position items matters: DoEffect and Apply map
        /// SelectedIndex 0 to 4 to upper left, upper right, lower left, lower right and middle.
        /// SetControls later replaces the slider's minimum 1 and value 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bend));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Size";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Effect";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonX1.Location = new System.Drawing.Point(52, 129);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(134, 23);
            this.buttonX1.TabIndex = 10;
            this.buttonX1.Text = "Apply";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // slider1
            // 
            this.slider1.FocusCuesEnabled = false;
            this.slider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Left;
            this.slider1.LabelWidth = 25;
            this.slider1.Location = new System.Drawing.Point(51, 25);
            this.slider1.Minimum = 1;
            this.slider1.Name = "slider1";
            this.slider1.Size = new System.Drawing.Size(145, 30);
            this.slider1.TabIndex = 9;
            this.slider1.Text = "50";
            this.slider1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.slider1.Value = 1;
            this.slider1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 12;
            this.comboBoxEx1.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.comboBoxEx1.Location = new System.Drawing.Point(50, 79);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(116, 18);
            this.comboBoxEx1.TabIndex = 14;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "Upper Left";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "Upper Right";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "Lower Left";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "Lower Right";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "Middle";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Position";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Color";
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            this.colorPickerButton1.Location = new System.Drawing.Point(52, 51);
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Size = new System.Drawing.Size(37, 23);
            this.colorPickerButton1.TabIndex = 17;
            this.colorPickerButton1.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.White;
            this.checkBoxX1.FocusCuesEnabled = false;
            this.checkBoxX1.Location = new System.Drawing.Point(50, 101);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(116, 23);
            this.checkBoxX1.TabIndex = 18;
            this.checkBoxX1.Text = "Custom Position";
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // Bend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.colorPickerButton1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.slider1);
            this.Name = "Bend";
            this.Size = new System.Drawing.Size(200, 159);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage clone;

                // The effect runs on a clone, so originalimage stays untouched and every preview
                // starts again from the same source instead of stacking effects.
                CloneCommand lCloneCommand = new CloneCommand();
                RasterImageChangedFlags changed = lCloneCommand.Run(originalimage);
                clone = lCloneCommand.DestinationImage;

                if (clsGeneral == null)
                    clsGeneral = new TelraTor.Class.clsGeneral();
                clsGeneral.ResizeImage(clone, _viewerBefore.Image);

                // DoEffect returns true on every path, including after a caught exception, so this
                // block always runs.
                if (DoEffect(ref clone))
                {
                    if (afterimage != null)
                    {
                        // The old preview is disposed before it is replaced so each redraw does
                        // not keep the previous image alive.
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = clone;

                    if (afterimage != null)
                    {
                        _viewerAfter.Image = afterimage;
                    }
                    // Forces the after viewer to repaint even when the same viewer just got a new
                    // Image reference.
                    _viewerAfter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        // Update the effect that has currently been set
        protected bool DoEffect(ref RasterImage effectedImage)
        {
            try
            {
                // A selection region on the before image forces preset-position mode before the
                // centre point is chosen below.
                CheckVisibleRegion();

                if (_Types == typeConstants.Bend)
                {
                    // The check is on the after viewer's image, but the command runs on
                    // effectedImage.
                    if (_viewerAfter.Image != null)
                    {
                        BendCommand lBendCommand = new BendCommand();
                        lBendCommand.Value = iSize;

                        if (_chk == false)
                        {

                            // The centre comes from the region bounds of the image being
                            // processed. For example, with Left 10, Top 20, Width 100 and Height
                            // 50: index 1 gives (109, 20), index 3 gives (109, 69) and index 4
                            // gives (60, 45). Any other index leaves CenterPoint unset.
                            switch (comboBoxEx1.SelectedIndex)
                            {
                                case 0:
                                    lBendCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                    break;
                                case 1:
                                    lBendCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                    break;
                                case 2:
                                    lBendCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                    break;
                                case 3:
                                    lBendCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                    break;
                                case 4:
                                    lBendCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                    break;
                            }
                        }
                        else if (_chk == true)
                        {
                            // The custom point is used unscaled on the preview. Apply multiplies
                            // the same point by 6 for the full image.
                            lBendCommand.CenterPoint = new Point(_x1, _y1);
                        }

                        lBendCommand.FillColor = new RasterColor(colorPickerButton1.SelectedColor);
                        lBendCommand.Flags = BendCommandFlags.None;

                        // Run changes effectedImage in place. The ref parameter still refers to
                        // the same object the caller holds.
                        RasterImageChangedFlags changed = lBendCommand.Run(effectedImage);
                    }
                }
                else if (_Types == typeConstants.Punch)
                {
                    if (_viewerAfter.Image != null)
                    {
                        PunchCommand lPunchCommand = new PunchCommand();
                        lPunchCommand.Value = iSize;
                        // Stress is fixed at 1. Only Value, centre and fill colour follow the
                        // controls.
                        lPunchCommand.Stress = 1;

                        if (_chk == false)
                        {

                            switch (comboBoxEx1.SelectedIndex)
                            {
                                case 0:
                                    lPunchCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                    break;
                                case 1:
                                    lPunchCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                    break;
                                case 2:
                                    lPunchCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                    break;
                                case 3:
                                    lPunchCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                    break;
                                case 4:
                                    lPunchCommand.CenterPoint = new Point(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                    break;
                            }
                        }
                        else if (_chk == true)
                        {
                            // Same unscaled custom point as in the Bend branch.
                            lPunchCommand.CenterPoint = new Point(_x1, _y1);
                        }

                        lPunchCommand.FillColor = new RasterColor(colorPickerButton1.SelectedColor);
                        lPunchCommand.Flags = PunchCommandFlags.None;

                        RasterImageChangedFlags changed = lPunchCommand.Run(effectedImage);
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
            // The caller cannot tell success from a caught failure by this result.
            return true;
        }

        private void InitializeSlider(int minValue, int maxValue, int defValue)
        {
            try
            {
                this.slider1.Minimum = minValue;
                this.slider1.Maximum = maxValue;
                this.slider1.Value = defValue;

                // Apply returns the slider here, to 0, not to the default passed in.
                iSliderVal = 0;


            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }

        }

        public void SetControls(typeConstants _types, RasterImage newImage, Leadtools.WinForms.RasterImageViewer beforeViewer, Leadtools.WinForms.RasterImageViewer afterViewer, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                _Types = _types;

                // Only afterimage becomes a clone. originalimage keeps a reference to the caller's
                // image itself.
                CloneCommand lCloneCommand = new CloneCommand();
                RasterImageChangedFlags changed = lCloneCommand.Run(newImage);
                originalimage = newImage;
                afterimage = lCloneCommand.DestinationImage;

                _viewerBefore = new Leadtools.WinForms.RasterImageViewer();
                _viewerBefore = beforeViewer;
                _viewerAfter = new Leadtools.WinForms.RasterImageViewer();
                _viewerAfter = afterViewer;

                // Both viewers are brought in front of whatever else shares their parent.
                _viewerBefore.BringToFront();
                _viewerAfter.BringToFront();

                _bmpOriginal = bmpOriginal;
                _bmpThumb = bmpThumb;

                bActiveEffect = true;

                // The viewers must be assigned before this line. Changing the index from -1 to 0
                // fires SelectedIndexChanged, which calls UpdatePaintValues, and that uses both
                // viewers.
                comboBoxEx1.SelectedIndex = 0;
                colorPickerButton1.SelectedColor = Color.Black;
                this.BackColor = Color.White;

                if (_Types == typeConstants.Bend)
                {
                    label2.Text = "Bend";
                    buttonX1.Text = "Bend";

                    // The range allows negative strengths. The default of -200 reaches iSize only
                    // through slider1_ValueChanged.
                    InitializeSlider(-500, 500, -200);
                }
                else if (_Types == typeConstants.Punch)
                {
                    label2.Text = "Punch Effect";
                    buttonX1.Text = "Punch";

                    // Punch uses the same range, with a stronger default of -400.
                    InitializeSlider(-500, 500, -400);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A value of 0 is ignored: iSize keeps its previous value and no preview is drawn.
                if (slider1.Value != 0)
                {
                    iSize = slider1.Value;

                    // Skips the single redraw that Apply's own slider reset would trigger.
                    if (bEffectsApply == false)
                    {
                        UpdatePaintValues();
                    }
                    else
                    {
                        bEffectsApply = false;
                    }
                }

                // The slider caption always shows the current number; for example, -200 shows
                // "-200".
                slider1.Text = slider1.Value.ToString();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Commits the effect. Unlike the preview, it runs on the before viewer's image itself
        /// rather than on a clone.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {

                if (_Types == typeConstants.Bend)
                {
                    if (_viewerAfter.Image != null)
                    {
                        BendCommand lBendCommand = new BendCommand();
                        lBendCommand.Value = iSize;

                        if (_chk == false)
                        {

                            // Same corner and middle formulas as in DoEffect, but applied to the
                            // before image's region bounds.
                            switch (comboBoxEx1.SelectedIndex)
                            {
                                case 0:
                                    lBendCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                                case 1:
                                    lBendCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left - 1 + _viewerBefore.Image.GetRegionBounds(null).Width, _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                                case 2:
                                    lBendCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Top + _viewerBefore.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 3:
                                    lBendCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left + _viewerBefore.Image.GetRegionBounds(null).Width - 1, _viewerBefore.Image.GetRegionBounds(null).Top + _viewerBefore.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 4:
                                    lBendCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Width / 2 + _viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Height / 2 + _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                            }
                        }
                        else if (_chk == true)
                        {
                            // The stored point is multiplied by 6 for the full image; for example,
                            // a custom point of (15, 20) becomes (90, 120).
                            lBendCommand.CenterPoint = new Point(_x1 * 6, _y1 * 6);
                        }

                        lBendCommand.FillColor = new RasterColor(colorPickerButton1.SelectedColor);
                        lBendCommand.Flags = BendCommandFlags.None;

                        RasterImageChangedFlags changed = lBendCommand.Run(_viewerBefore.Image);
                    }
                }
                else if (_Types == typeConstants.Punch)
                {
                    if (_viewerAfter.Image != null)
                    {
                        PunchCommand lPunchCommand = new PunchCommand();
                        lPunchCommand.Value = iSize;
                        lPunchCommand.Stress = 1;

                        if (_chk == false)
                        {

                            switch (comboBoxEx1.SelectedIndex)
                            {
                                case 0:
                                    lPunchCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                                case 1:
                                    lPunchCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left - 1 + _viewerBefore.Image.GetRegionBounds(null).Width, _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                                case 2:
                                    lPunchCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Top + _viewerBefore.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 3:
                                    lPunchCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Left + _viewerBefore.Image.GetRegionBounds(null).Width - 1, _viewerBefore.Image.GetRegionBounds(null).Top + _viewerBefore.Image.GetRegionBounds(null).Height - 1);
                                    break;
                                case 4:
                                    lPunchCommand.CenterPoint = new Point(_viewerBefore.Image.GetRegionBounds(null).Width / 2 + _viewerBefore.Image.GetRegionBounds(null).Left, _viewerBefore.Image.GetRegionBounds(null).Height / 2 + _viewerBefore.Image.GetRegionBounds(null).Top);
                                    break;
                            }
                        }
                        else if (_chk == true)
                        {
                            // Same ×6 scaling as in the Bend branch.
                            lPunchCommand.CenterPoint = new Point(_x1 * 6, _y1 * 6);
                        }

                        lPunchCommand.FillColor = new RasterColor(colorPickerButton1.SelectedColor);
                        lPunchCommand.Flags = PunchCommandFlags.None;

                        RasterImageChangedFlags changed = lPunchCommand.Run(_viewerBefore.Image);
                    }
                }

                // Logs the settings used, under an internal string resource, to the second logger.
                EventLogMessage(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                // Drops any floating selection so the next edit starts from the committed image.
                _viewerBefore.FloaterImage = null;

                // With both regions removed, CheckVisibleRegion and CheckCustom no longer force
                // preset mode, so the custom checkbox can be used again.
                _viewerBefore.Image.MakeRegionEmpty();
                _viewerAfter.Image.MakeRegionEmpty();

                // Returns the panel to preset-position mode for the next edit.
                checkBoxX1.Checked = false;
                comboBoxEx1.Enabled = true;

                // Later previews are cloned from the committed result, so further effects build on
                // it.
                originalimage = _viewerBefore.Image;

                // The flag must be set before the slider is reset so that the reset does not
                // redraw the preview.
                bEffectsApply = true;
                slider1.Value = iSliderVal;
                iSize = iSliderVal;

                // The after viewer gets its own copy, so later in-place previews do not affect the
                // committed before image.
                _viewerAfter.Image = _viewerBefore.Image.Clone();

                if (clsGeneral == null)
                    clsGeneral = new TelraTor.Class.clsGeneral();
                clsGeneral.ResizeImage(_viewerAfter.Image, _viewerBefore.Image);

                if (backgroundImageManager == null)
                    backgroundImageManager = new BackgroundImageManager();

                // The working folder must exist before the background is saved.
                backgroundImageManager.EnsureWorkingFolder();

                backgroundImageManager.SaveViewerBackground(_viewerBefore, _viewerAfter);

                // Both bitmap viewers are refreshed from the saved background file.
                _bmpOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                _bmpThumb.Bitmap = _bmpOriginal.Bitmap;

                AppState.IsProcessing = false;
                checkBoxX1.Enabled = true;
                _viewerBefore.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Changing the preset position redraws the preview with the new centre point.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Changing the fill colour redraws the preview with the new colour.
        /// </summary>
        private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Writes a block to the given log session, named after the effect caption. It logs
        /// strength, colour and either the ×6-scaled custom point or the selected preset, then
        /// appends sLog to the caption.
        /// </summary>
        private void EventLogMessage(LogicNP.CryptoLogger.Session log, string sLog)
        {
            try
            {
                using (log.EnterMethod(this.label2.Text))
                {

                    log.LogInt((this.label2.Text + ": " + this.label1.Text), this.slider1.Value);
                    log.LogString(this.label2.Text + ": " + this.label4.Text, colorPickerButton1.SelectedColor.ToString());
                    if (checkBoxX1.Checked)
                    {
                        // The scaled coordinates match what Apply passes as CenterPoint.
                        log.LogString(this.label2.Text + ": " + this.label3.Text, "Custom X/Y=(" + (_x1 * 6) + "," + (_y1 * 6) + ")");
                    }
                    else if (!checkBoxX1.Checked)
                    {
                        log.LogString(this.label2.Text + ": " + this.label3.Text, this.comboBoxEx1.SelectedItem.ToString());
                    }
                    log.LogMessage(this.label2.Text + sLog);
                }
                log.LogSeparator();

            }
            catch (Exception ex)
            {
                // Only the exception is logged here, so a failure while logging does not call this
                // method again.
                AppState.Logger.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// The value chosen here decides the branch in DoEffect, buttonX1_Click and SetControls.
        /// </summary>
        public enum typeConstants
        {
            Bend = 0,
            Punch = 1
        }

        /// <summary>
        /// Custom centre point in preview coordinates. Apply and the log scale it by 6.
        /// </summary>
        public int _x1;
        public int _y1;

        /// <summary>
        /// Stores a custom centre point, switches to custom mode and redraws the preview. If the
        /// box was unchecked, its CheckedChanged handler also redraws.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                _x1 = x1;
                _y1 = y1;
                _chk = true;
                checkBoxX1.Checked = true;
                checkBoxX1.Enabled = true;
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// True means the centre point comes from _x1 and _y1. False means it comes from the
        /// position list.
        /// </summary>
        bool _chk = false;
        /// <summary>
        /// While the before image has a region, this forces preset mode and disables the custom
        /// checkbox. It never re-enables the checkbox when there is no region.
        /// </summary>
        private void CheckVisibleRegion()
        {
            try
            {
                if (_viewerBefore.Image.HasRegion)
                {
                    _chk = false; checkBoxX1.Enabled = false; comboBoxEx1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Keeps _chk and the position list's enabled state in step with the checkbox, then
        /// redraws.
        /// </summary>
        private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxX1.Checked == true)
                {
                    _chk = true; comboBoxEx1.Enabled = false;

                }
                else if (checkBoxX1.Checked == false)
                {
                    _chk = false; comboBoxEx1.Enabled = true;
                }

                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }

        /// <summary>
        /// Re-syncs the position mode with the current region state. Unlike CheckVisibleRegion, it
        /// re-enables the custom checkbox when there is no region.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (_viewerBefore.Image.HasRegion)
                {
                    checkBoxX1.Enabled = false; comboBoxEx1.Enabled = true;
                    _chk = false;
                }
                else
                {
                    // Without a region, the checkbox state decides the mode, just as in
                    // checkBoxX1_CheckedChanged.
                    if (checkBoxX1.Checked == true)
                    {
                        comboBoxEx1.Enabled = false;
                        _chk = true;
                    }
                    else if (checkBoxX1.Checked == false)
                    {
                        comboBoxEx1.Enabled = true;
                        _chk = false;
                    }
                    checkBoxX1.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                EventLogMessage(AppState.Logger, "EXCEPTION: ");
            }
        }
    }
}
