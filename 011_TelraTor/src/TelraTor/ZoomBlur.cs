/*
 * Previews and applies one of four Leadtools distortion effects (radial blur, zoom blur, zoom
 * wave, radial wave) through a small settings panel. SetControls must be called first: it records
 * the effect type, the source image, two raster viewers, two bitmap viewers and a progress bar,
 * then sets slider ranges, labels and defaults. Slider, corner-combo and custom-point changes, and
 * getpoint calls, all lead to UpdatePaintValues, which clones the static original, runs DoEffect
 * on the clone and shows it in the second viewer. btnApply_Click runs the same command in place on
 * the first viewer's image with progress reporting, scaling some parameters by the
 * image-to-preview ratio, then resets the UI and saves through BackgroundImageManager. The two
 * sliders feed the shared angleA/angleB fields, and the effect centre lives in _Point, chosen by
 * corner index or by the custom point.
 */
using System;
using Aurigma.GraphicsMill.WinControls;
using LogicNP.CryptoLogger;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Twain;
using Leadtools.WinForms;
using System.Drawing;
using Leadtools.WinForms.CommonDialogs.File;
using System.Windows.Forms;
using TelraTor.Class;
using System.Drawing.Imaging;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Core;


namespace TelraTor
{
    /// <summary>
    /// Every handler dereferences rasterViewer or rasterViewer2, so no event may reach this control
    /// before SetControls has stored the viewers; errors are caught and logged in each method
    /// rather than rethrown.
    /// </summary>
    public sealed class ZoomBlur : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX cb_apply;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private DevComponents.DotNetBar.Controls.Slider sldr_Adjust;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmb_corner;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private System.Windows.Forms.Label lbl_corner;
        private DevComponents.DotNetBar.Controls.CheckBoxX cb_custompoint;

        /// <summary>
        /// Static, so all instances of this control share them. SetControls stores the caller's
        /// image here without copying it, and each preview rebuild starts from a clone of it.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Holds the current preview result; UpdatePaintValues disposes the previous one before
        /// storing a new one, so this field owns the image it points to.
        /// </summary>
        public static RasterImage afterimage;

        BitmapViewer viewOrignal;
        BitmapViewer viewer;
        RasterImageViewer rasterViewer;
        RasterImageViewer rasterViewer2;

        /// <summary>
        /// Mirrors sldr_Adjust. It is used as the blur Dimension or as the wave Amplitude,
        /// depending on the effect.
        /// </summary>
        public int angleA;
        /// <summary>
        /// Mirrors slider1. It is used as the blur Stress, the zoom-wave Frequency or the
        /// radial-wave WaveLength.
        /// </summary>
        public int angleB;
        /// <summary>
        /// Value both sliders return to after Apply; SetControls sets it to sldr_Adjust.Minimum,
        /// which is 1 for every effect.
        /// </summary>
        public int iSlderVal;
        /// <summary>
        /// Centre of the effect, recomputed on every preview and apply. During preview it is in the
        /// clone's coordinates; during apply it is in the full image's coordinates.
        /// </summary>
        private Point _Point;

        /// <summary>
        /// Chooses the branch taken in both DoEffect and btnApply_Click; the numeric values are not
        /// used elsewhere in the shown code.
        /// </summary>
        public enum TypeConst
        {
            Radialblur = 0,
            Zoomblur = 1,
            ZoomWave = 2,
            Radialwave = 3,
        }
        private TypeConst typeofeffect;


        public bool bActiveEffect = false;
        public bool bEffectsApply = false;

        private DevComponents.DotNetBar.ProgressBarItem ProgressBar;
        private DevComponents.DotNetBar.Bar barProgress;
        private Support.BackgroundImageManager clsTransform = null;
        private TelraTor.Class.clsGeneral clsGeneralFunctions = null;
        private ProgressbarForm formprogressbar = null;
        private int intImageIndex;
        /// <summary>
        /// Last point passed to getpoint, kept in preview coordinates; btnApply_Click scales it to
        /// the full image, while DoEffect uses it unchanged.
        /// </summary>
        public int _x1;
        public int _y1;
        /// <summary>
        /// When true, _x1/_y1 give the centre instead of the corner combo. It is set by the
        /// checkbox and getpoint, and cleared by checkregion or CheckCustom when the full image has
        /// a region.
        /// </summary>
        bool custompoint = false;
        public ZoomBlur()
        {
           
          

            InitializeComponent();

            try
            {
                // Centres the Apply button horizontally after the designer layout. With the
                // designed width of 222 and a button width of 134, X becomes (222 - 134) / 2 = 44.
                this.cb_apply.Location = new Point((this.Width - this.cb_apply.Width) / 2, this.cb_apply.Location.Y);
           
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                // LogException writes the current slider and centre settings along with the
                // tracking text, so an error entry records which settings were active.
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Only the designer container is disposed; the viewers, images and progress bar handed
        /// over in SetControls belong to the caller or to the static fields.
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
        /// Both sliders are laid out here with range 1–400, but SetControls narrows them to 1–100.
        /// The five combo items match switch cases 0 to 4 in DoEffect and btnApply_Click. All
        /// control names and texts come from the string resource table.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_apply = new DevComponents.DotNetBar.ButtonX();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.sldr_Adjust = new DevComponents.DotNetBar.Controls.Slider();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmb_corner = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.lbl_corner = new System.Windows.Forms.Label();
            this.cb_custompoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // cb_apply
            // 
            this.cb_apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cb_apply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cb_apply.Location = new System.Drawing.Point(79, 136);
            this.cb_apply.Name = Support.StringResourceTable.ReadInternedString(204116);
            this.cb_apply.Size = new System.Drawing.Size(134, 23);
            this.cb_apply.TabIndex = 9;
            this.cb_apply.Text = Support.StringResourceTable.ReadInternedString(161118);
            this.cb_apply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // slider1
            // 
            this.slider1.FocusCuesEnabled = false;
            this.slider1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.slider1.LabelWidth = 25;
            this.slider1.Location = new System.Drawing.Point(73, 49);
            this.slider1.Maximum = 400;
            this.slider1.Minimum = 1;
            this.slider1.Name = Support.StringResourceTable.ReadInternedString(204151);
            this.slider1.Size = new System.Drawing.Size(145, 30);
            this.slider1.TabIndex = 7;
            this.slider1.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.slider1.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.slider1.Value = 1;
            this.slider1.ValueChanged += new System.EventHandler(this.tbBlurAmount_ValueChanged);
            // 
            // sldr_Adjust
            // 
            this.sldr_Adjust.FocusCuesEnabled = false;
            this.sldr_Adjust.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sldr_Adjust.LabelWidth = 25;
            this.sldr_Adjust.Location = new System.Drawing.Point(73, 25);
            this.sldr_Adjust.Maximum = 400;
            this.sldr_Adjust.Minimum = 1;
            this.sldr_Adjust.Name = Support.StringResourceTable.ReadInternedString(3449);
            this.sldr_Adjust.Size = new System.Drawing.Size(145, 30);
            this.sldr_Adjust.TabIndex = 6;
            this.sldr_Adjust.Text = Support.StringResourceTable.ReadInternedString(1727);
            this.sldr_Adjust.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.sldr_Adjust.Value = 1;
            this.sldr_Adjust.ValueChanged += new System.EventHandler(this.numBlurAmount_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(Support.StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = Support.StringResourceTable.ReadInternedString(602);
            this.label1.Size = new System.Drawing.Size(43, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = Support.StringResourceTable.ReadInternedString(4320);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = Support.StringResourceTable.ReadInternedString(3311);
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = Support.StringResourceTable.ReadInternedString(3336);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 57);
            this.label3.Name = Support.StringResourceTable.ReadInternedString(186945);
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = Support.StringResourceTable.ReadInternedString(20074);
            // 
            // cmb_corner
            // 
            this.cmb_corner.DisplayMember = Support.StringResourceTable.ReadInternedString(69);
            this.cmb_corner.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb_corner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_corner.FormattingEnabled = true;
            this.cmb_corner.ItemHeight = 12;
            this.cmb_corner.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cmb_corner.Location = new System.Drawing.Point(73, 78);
            this.cmb_corner.Name = Support.StringResourceTable.ReadInternedString(4808);
            this.cmb_corner.Size = new System.Drawing.Size(114, 18);
            this.cmb_corner.TabIndex = 14;
            this.cmb_corner.SelectedIndexChanged += new System.EventHandler(this.cmb_corner_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = Support.StringResourceTable.ReadInternedString(4837);
            // 
            // comboItem2
            // 
            this.comboItem2.Text = Support.StringResourceTable.ReadInternedString(4854);
            // 
            // comboItem3
            // 
            this.comboItem3.Text = Support.StringResourceTable.ReadInternedString(4873);
            // 
            // comboItem4
            // 
            this.comboItem4.Text = Support.StringResourceTable.ReadInternedString(4896);
            // 
            // comboItem5
            // 
            this.comboItem5.Text = Support.StringResourceTable.ReadInternedString(4921);
            // 
            // lbl_corner
            // 
            this.lbl_corner.AutoSize = true;
            this.lbl_corner.Location = new System.Drawing.Point(6, 81);
            this.lbl_corner.Name = Support.StringResourceTable.ReadInternedString(4934);
            this.lbl_corner.Size = new System.Drawing.Size(44, 13);
            this.lbl_corner.TabIndex = 13;
            this.lbl_corner.Text = Support.StringResourceTable.ReadInternedString(4957);
            // 
            // cb_custompoint
            // 
            this.cb_custompoint.BackColor = System.Drawing.Color.White;
            this.cb_custompoint.FocusCuesEnabled = false;
            this.cb_custompoint.Location = new System.Drawing.Point(73, 102);
            this.cb_custompoint.Name = Support.StringResourceTable.ReadInternedString(4974);
            this.cb_custompoint.Size = new System.Drawing.Size(114, 23);
            this.cb_custompoint.TabIndex = 15;
            this.cb_custompoint.Text = Support.StringResourceTable.ReadInternedString(4999);
            this.cb_custompoint.CheckedChanged += new System.EventHandler(this.cb_custompoint_CheckedChanged);
            // 
            // ZoomBlur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cb_custompoint);
            this.Controls.Add(this.cmb_corner);
            this.Controls.Add(this.lbl_corner);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_apply);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.sldr_Adjust);
            this.Name = Support.StringResourceTable.ReadInternedString(204180);
            this.Size = new System.Drawing.Size(222, 164);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Rebuilds the preview. It clones the original so the effect never touches it, passes the
        /// clone and the full image to clsGeneral.ResizeImage, runs DoEffect on the clone, and
        /// swaps the result into afterimage and the second viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {

                RasterImage snapshotImage;

                CloneCommand cloneCommandSnapshot = new CloneCommand();

                // CloneCommand leaves the source unchanged and puts the copy in DestinationImage,
                // so originalimage stays intact however often the preview is redrawn.
                RasterImageChangedFlags cloneChangedSnapshot = cloneCommandSnapshot.Run(originalimage);

                snapshotImage = cloneCommandSnapshot.DestinationImage;

                if (clsGeneralFunctions == null)
                    clsGeneralFunctions = new TelraTor.Class.clsGeneral();
                // The resize runs before DoEffect, so corner points and the custom point are
                // computed against the clone as it stands after this call.
                clsGeneralFunctions.ResizeImage(snapshotImage, rasterViewer.Image);

                // DoEffect returns true even after it catches and logs an exception, so this
                // branch runs on every call, and the clone is shown in whatever state the effect
                // left it.
                if (DoEffect(ref snapshotImage))
                {
                    if (afterimage != null)
                    {
                        // The old preview is disposed before the reference is replaced, so only
                        // one preview image is held at a time.
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = snapshotImage;

                    // Show effect in image
                    if (afterimage != null)
                    {
                        rasterViewer2.Image = afterimage;
                    }
                    // Forces a repaint even when Image was just reassigned, so the viewer picks up
                    // the new pixels.
                    rasterViewer2.Invalidate();
                }


            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Applies the selected effect in place to the preview clone and always returns true. The
        /// centre comes from the clone's region bounds or the unscaled custom point, and the
        /// strength comes from angleA/angleB as set by the sliders.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage)
        {

            try
            {
                // peform the effect.  All effects in Leadtool are RasterCommand objects. They perform thier action on an 
                // image usually in place.  The command below take a pointer to a RasterImage (a copy of the orignal image),
                // and transforms it using the effect you setup.  When finished only the resulting image is available (the
                // original is lost). 

                checkregion();
                // checkregion runs just before this test and may clear custompoint when the full
                // image has a region, which forces the corner mode.
                if (!custompoint)
                {

                    // Each index picks a point on the region bounds. For example, with Left 10,
                    // Top 20, Width 100 and Height 50: case 0 gives (10,20), case 1 gives
                    // (109,20), case 2 gives (10,69), case 3 gives (109,69) and case 4 gives
                    // (60,45). The -1 keeps the point on the last pixel inside the bounds.
                    switch (cmb_corner.SelectedIndex)
                    {
                        case 0:
                            _Point = new Point(effectedImage.GetRegionBounds((RasterRegionXForm)null).Left, effectedImage.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;

                        case 1:
                            _Point = new Point(effectedImage.GetRegionBounds((RasterRegionXForm)null).Left - 1 + effectedImage.GetRegionBounds((RasterRegionXForm)null).Width, effectedImage.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;

                        case 2:
                            _Point = new Point(effectedImage.GetRegionBounds((RasterRegionXForm)null).Left, effectedImage.GetRegionBounds((RasterRegionXForm)null).Top + effectedImage.GetRegionBounds((RasterRegionXForm)null).Height - 1);
                            break;

                        case 3:
                            _Point = new Point(effectedImage.GetRegionBounds((RasterRegionXForm)null).Left + effectedImage.GetRegionBounds((RasterRegionXForm)null).Width - 1, effectedImage.GetRegionBounds((RasterRegionXForm)null).Top + effectedImage.GetRegionBounds((RasterRegionXForm)null).Height - 1);
                            break;

                        case 4:
                            _Point = new Point(effectedImage.GetRegionBounds((RasterRegionXForm)null).Width / 2 + effectedImage.GetRegionBounds((RasterRegionXForm)null).Left, effectedImage.GetRegionBounds((RasterRegionXForm)null).Height / 2 + effectedImage.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;
                        // With no selection (index -1) _Point keeps its previous value.
                        default:
                            break;
                    }
                }
                // The custom point is used without scaling because it is already in preview
                // coordinates.
                if (custompoint)
                {
                    _Point = new Point(_x1, _y1);
                   

                }

                // Radial blur and zoom blur take the same inputs: Dimension from angleA and Stress
                // from angleB.
                if (typeofeffect == TypeConst.Radialblur)
                {
                    RadialBlurCommand radialblur = new RadialBlurCommand();

                    radialblur.CenterPoint = _Point;
                    radialblur.Dimension = angleA;
                    radialblur.Stress = angleB;

                    RasterImageChangedFlags flags8 = radialblur.Run(effectedImage);
                }
                else if (typeofeffect == TypeConst.Zoomblur)
                {
                    ZoomBlurCommand zoomblur = new ZoomBlurCommand();

                    zoomblur.CenterPoint = _Point;
                    zoomblur.Dimension = angleA;
                    zoomblur.Stress = angleB;

                    RasterImageChangedFlags flags9 = zoomblur.Run(effectedImage);
                }
                else if (typeofeffect == TypeConst.ZoomWave)
                {
                    // The zoom wave runs only when the preview viewer has an image and the
                    // frequency is positive; otherwise the clone is returned unchanged.
                    if (rasterViewer2.Image != null)
                    {
                        if (angleB > 0)
                        {
                            ZoomWaveCommand zoomwave = new ZoomWaveCommand();

                            zoomwave.CenterPoint = _Point;
                            zoomwave.Amplitude = angleA;
                            // Black fill, a cosine wave, zero phase and zero zoom factor are
                            // fixed; only amplitude, frequency and centre follow the UI.
                            zoomwave.FillColor = new RasterColor(0, 0, 0);
                            zoomwave.Frequency = angleB;
                            zoomwave.Phase = 0;
                            zoomwave.Type = ZoomWaveCommandType.Cos;
                            zoomwave.ZoomFactor = 0;

                            zoomwave.Run(effectedImage);
                        }
                    }
                }
                else if (typeofeffect == TypeConst.Radialwave)
                {
                    if (rasterViewer2.Image != null)
                    {
                        // A zero wavelength becomes 1, and that value is written back into the
                        // shared angleB field. With the slider minimum at 1 this normally does not
                        // trigger.
                        if (angleB == 0)
                            angleB = 1;
                        RadialWaveCommand radialWaveCmd = new RadialWaveCommand();
                        radialWaveCmd.Amplitude = angleA;
                        // Percent makes amplitude and wavelength relative values, and Repeat is
                        // combined with it; the apply path uses the same flags.
                        radialWaveCmd.Flags = RadialWaveCommandFlags.Repeat | RadialWaveCommandFlags.Percent;
                        radialWaveCmd.Phase = 0;
                        radialWaveCmd.WaveLength = angleB;
                        radialWaveCmd.CenterPoint = _Point;

                        RasterImageChangedFlags flags = radialWaveCmd.Run(effectedImage);

                    }
                }
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
            return true;
        }
        /// <summary>
        /// Sets the range and start value for both sliders, but slider1's Minimum stays at the
        /// designer's 1. Each Value assignment can raise ValueChanged, and the values SetControls
        /// passes (5, 20, 30, 10) exceed 1, so the handlers rebuild the preview during setup.
        /// </summary>
        private void ChangeMinMaxValues(int minValue, int maxValue, int value)
        {

            // Function to set the min, max and the selected values in the UI
            try
            {
                sldr_Adjust.Minimum = minValue;
                sldr_Adjust.Maximum = maxValue;
                sldr_Adjust.Value = value;
                slider1.Value = value;
                slider1.Maximum = maxValue;
                // Assigned again after the new Maximum so that slider1 ends on the requested
                // value.
                slider1.Value = value;
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Handles the upper slider. Both angle fields are refreshed from the two sliders, so the
        /// second value stays in sync even though only one slider moved.
        /// </summary>
        private void numBlurAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sldr_Adjust.Value;
                angleB = slider1.Value;
                sldr_Adjust.Text = angleA.ToString();

                // At the minimum (1) the preview is not rebuilt, so the last preview stays on
                // screen. Apply's reset to iSlderVal relies on this to avoid a redraw.
                if (sldr_Adjust.Value > sldr_Adjust.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Handles the lower slider in the same way as numBlurAmount_ValueChanged, reading both
        /// sliders into angleA/angleB.
        /// </summary>
        private void tbBlurAmount_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                angleA = sldr_Adjust.Value;
                angleB = slider1.Value;
                slider1.Text = angleB.ToString();
                if (slider1.Value > slider1.Minimum)
                {
                    UpdatePaintValues();
                }
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Writes one logging block named after label1's text. It holds both slider values, then
        /// either the custom point or the selected corner, then the tracking text, followed by a
        /// separator. It is used both for error reports and, with Logger2, after a successful
        /// apply. Its own failures are only logged, never rethrown.
        /// </summary>
        private void LogException(Session objSession, string strTracking)
        {

            try
            {
                using (objSession.EnterMethod(label1.Text))
                {
                    objSession.LogInt(label1.Text + Support.StringResourceTable.ReadInternedString(1197) + label2.Text, sldr_Adjust.Value);
                         objSession.LogInt(label1.Text + Support.StringResourceTable.ReadInternedString(1197) + label3.Text, slider1.Value);
                    if (cb_custompoint.Checked)
                    {
                        // The point shown is _Point, so after an apply it holds the scaled
                        // full-image coordinates rather than the clicked preview point.
                        objSession.LogString(label1.Text + Support.StringResourceTable.ReadInternedString(1197) + lbl_corner.Text, Support.StringResourceTable.ReadInternedString(5059) + _Point.X.ToString() + Support.StringResourceTable.ReadInternedString(5108) + _Point.Y.ToString() + Support.StringResourceTable.ReadInternedString(5111));
                    }
                    else if (!cb_custompoint.Checked)
                    {
                        objSession.LogString(label1.Text + Support.StringResourceTable.ReadInternedString(1197) + lbl_corner.Text, cmb_corner.SelectedItem.ToString());

                    }
                    objSession.LogMessage(label1.Text + strTracking);
                  
                }
                objSession.LogSeparator();
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
            }
        }

        /// <summary>
        /// Runs the chosen effect in place on the full image in rasterViewer, with the Progress
        /// events driving the progress bar. It then clears regions, resets the controls, rebuilds
        /// the preview, saves through BackgroundImageManager and reloads both bitmap viewers.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Corners here are taken from the full image's region bounds, not from the preview
                // clone, so _Point ends up in full-image coordinates.
                if (!custompoint)
                {
                    switch (cmb_corner.SelectedIndex)
                    {
                        case 0:
                            _Point = new Point(this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Left, this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;

                        case 1:
                            _Point = new Point(this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Left - 1 + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Width, this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;

                        case 2:
                            _Point = new Point(this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Left, this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Top + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Height - 1);
                            break;

                        case 3:
                            _Point = new Point(this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Left + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Width - 1, this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Top + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Height - 1);
                            break;

                        case 4:
                            _Point = new Point(this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Width / 2 + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Left, this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Height / 2 + this.rasterViewer.Image.GetRegionBounds((RasterRegionXForm)null).Top);
                            break;
                        default:
                            break;
                    }
                }
                if (custompoint)
                {
                  
                    // The clicked point is scaled by the full-image to preview size ratio to map
                    // preview coordinates onto the full image. The preview path uses the point
                    // without scaling.
                    _Point = new Point((int)(_x1 * (double)this.rasterViewer.Image.Width / this.rasterViewer2.Image.Width), (int)(_y1 * (double)this.rasterViewer.Image.Height / this.rasterViewer2.Image.Height));
                  
                }




                if (typeofeffect == TypeConst.Radialblur)
                {
                    RadialBlurCommand command0 = new RadialBlurCommand();

                    command0.CenterPoint = _Point;
                    // Radial blur uses twice the slider dimension on the full image, e.g. a slider
                    // value of 5 becomes 10, and stress is passed unchanged.
                    command0.Dimension = angleA *2;
                    command0.Stress = angleB;


                    // The handler is attached only around Run, so repeated applies do not stack
                    // extra progress callbacks.
                    command0.Progress += new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                    RasterImageChangedFlags flags0 = command0.Run(rasterViewer.Image);
                    command0.Progress -= new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                }
                else if (typeofeffect == TypeConst.Zoomblur)
                {
                    ZoomBlurCommand command1 = new ZoomBlurCommand();

                    command1.CenterPoint = _Point;
                    // Dimension is scaled by the ratio of full-image height to preview height,
                    // so a 1000 px image with a 400 px preview gives a factor of 2.5.
                    command1.Dimension = (int)(angleA * (double)this.rasterViewer.Image.Height / this.rasterViewer2.Image.Height);
                    command1.Stress = angleB;

                    command1.Progress += new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                    command1.Run(rasterViewer.Image);
                    command1.Progress -= new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                }
                else if (typeofeffect == TypeConst.ZoomWave)
                {
                    if (rasterViewer2.Image != null)
                    {
                        if (angleB > 0)
                        {
                            ZoomWaveCommand command3 = new ZoomWaveCommand();

                            command3.CenterPoint = _Point;
                            // Amplitude uses the same height ratio as the zoom blur.
                            // Radial wave amplitude is not scaled, because the Percent flag makes
                            // its values relative.
                            command3.Amplitude = (int)(angleA * (double)this.rasterViewer.Image.Height / this.rasterViewer2.Image.Height);
                            command3.FillColor = new RasterColor(0, 0, 0);
                            command3.Frequency = angleB ;
                            command3.Phase = 0;
                            command3.Type = ZoomWaveCommandType.Cos;
                            command3.ZoomFactor = 0;
                            command3.Run(rasterViewer.Image);
                        }
                    }
                }
                else if (typeofeffect == TypeConst.Radialwave)
                {
                    if (rasterViewer2.Image != null)
                    {
                        if (angleB == 0)
                            angleB = 1;
                        RadialWaveCommand command4 = new RadialWaveCommand();
                        command4.Amplitude = angleA;
                        command4.Flags = RadialWaveCommandFlags.Repeat | RadialWaveCommandFlags.Percent;
                        command4.Phase = 0;
                        command4.WaveLength = angleB;
                        command4.CenterPoint = _Point;
                        command4.Progress += new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                        RasterImageChangedFlags flags1 = command4.Run(rasterViewer.Image);
                        command4.Progress -= new EventHandler<RasterCommandProgressEventArgs>(command0_Progress);
                    }
                }
               
                // Records the settings used, with the success tracking text, in the second logger.
                LogException(Support.AppState.Logger2, Support.StringResourceTable.ReadInternedString(1200));
                // Removes any floater and empties the regions on both images, so later previews
                // and checkregion no longer see a selection.
                rasterViewer.FloaterImage = null;
                rasterViewer.Image.MakeRegionEmpty();
                rasterViewer2.Image.MakeRegionEmpty();

                bEffectsApply = true;

                Support.AppState.IsProcessing = false;

                // Both sliders return to 1, the minimum, so the ValueChanged handlers skip
                // rebuilding the preview.
                sldr_Adjust.Value = iSlderVal;
                slider1.Value = iSlderVal;
                // Unchecking raises CheckedChanged when the box was checked; that handler calls
                // UpdatePaintValues and redraws the preview from the original.
                cb_custompoint.Checked = false;
                cb_custompoint.Enabled = true;
                cmb_corner.Enabled = true;
                if (clsGeneralFunctions == null)
                    clsGeneralFunctions = new TelraTor.Class.clsGeneral();
                // Runs after the effect, giving ResizeImage the preview image and the modified
                // full image.
                clsGeneralFunctions.ResizeImage(rasterViewer2.Image, rasterViewer.Image);


                // Save and apply changes
                if (clsTransform == null)
                    clsTransform = new Support.BackgroundImageManager();

                string strUndoFileName = clsTransform.EnsureWorkingFolder();

                // Both viewers are passed for saving. Afterwards the original and thumbnail bitmap
                // viewers are reloaded from PowerStudio.sBackImageFile, and the thumbnail shares
                // the same Bitmap object.
                clsTransform.SaveViewerBackground(rasterViewer, rasterViewer2);


                viewOrignal.Bitmap.Load(PowerStudio.sBackImageFile);
                viewer.Bitmap = viewOrignal.Bitmap;

                // The progress handler only shows the bar while progress is below 100, so it is
                // reset and hidden here once the work is done.
                ProgressBar.Value = 0;
                ProgressBar.Visible = false;
                rasterViewer.Focus();

            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }

        }

        /// <summary>
        /// Must run before any other member is used. It stores the effect type, the caller's image
        /// (as originalimage, uncopied) with a clone as afterimage, and the viewers and progress
        /// bar. It then sets labels, button text and slider defaults for the chosen effect.
        /// </summary>
        public void SetControls(TypeConst type, RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb, DevComponents.DotNetBar.ProgressBarItem ProgressBar1, DevComponents.DotNetBar.Bar barProgress)
        {

            try
            {
                typeofeffect = type;

                CloneCommand cloneCommandSnapshot = new CloneCommand();


                RasterImageChangedFlags cloneChangedSnapshot = cloneCommandSnapshot.Run(newImage);

                originalimage = newImage;
                afterimage = cloneCommandSnapshot.DestinationImage;

                rasterViewer = new RasterImageViewer();
                rasterViewer = beforeViewer;
                rasterViewer2 = new RasterImageViewer();
                rasterViewer2 = afterViewer;
                // afterViewer is brought to the front last, so it ends up on top of beforeViewer.
                rasterViewer.BringToFront();
                rasterViewer2.BringToFront();
                viewOrignal = bmpOriginal;
                viewer = bmpThumb;
                ProgressBar = ProgressBar1;
                this.barProgress = barProgress;
                bEffectsApply = true;
                // Changing the index raises SelectedIndexChanged, which draws a first preview
                // centred on the top-left corner. It raises nothing if the index is already 0.
                cmb_corner.SelectedIndex = 0;
                // Every effect uses range 1–100; the start values are 5 for radial blur, 20 for
                // zoom blur, 30 for zoom wave and 10 for radial wave.
                if (typeofeffect == TypeConst.Radialblur || typeofeffect == TypeConst.Zoomblur)
                {

                    label2.Text = Support.StringResourceTable.ReadInternedString(4148);
                    label3.Text = Support.StringResourceTable.ReadInternedString(161031);
                    if (typeofeffect == TypeConst.Radialblur)
                    {
                        ChangeMinMaxValues(1, 100, 5);
                        this.cb_apply.Text = Support.StringResourceTable.ReadInternedString(204197);
                        label1.Text = Support.StringResourceTable.ReadInternedString(161095);
                    }
                    else
                    {
                        ChangeMinMaxValues(1, 100, 20);
                        this.cb_apply.Text = Support.StringResourceTable.ReadInternedString(204232);
                        label1.Text = Support.StringResourceTable.ReadInternedString(161165);
                    }
                    // Minimum is 1 here, so Apply later resets both sliders to 1.
                    iSlderVal = sldr_Adjust.Minimum;
                }
                else if (typeofeffect == TypeConst.ZoomWave)
                {
                    label1.Text = Support.StringResourceTable.ReadInternedString(161399);
                    label2.Text = Support.StringResourceTable.ReadInternedString(3336);
                    label3.Text = Support.StringResourceTable.ReadInternedString(3292);
                    this.cb_apply.Text = Support.StringResourceTable.ReadInternedString(204263);
                    ChangeMinMaxValues(1, 100, 30);
                    iSlderVal = sldr_Adjust.Minimum;
                }
                else if (typeofeffect == TypeConst.Radialwave)
                {
                    label1.Text = Support.StringResourceTable.ReadInternedString(161465);
                    label2.Text = Support.StringResourceTable.ReadInternedString(3336);
                    label3.Text = Support.StringResourceTable.ReadInternedString(20074);
                    this.cb_apply.Text = Support.StringResourceTable.ReadInternedString(204294);
                    ChangeMinMaxValues(1, 100, 10);
                    iSlderVal = sldr_Adjust.Minimum;
                }
               
                
             

            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }

        }
        /// <summary>
        /// Shared by the apply-time commands that subscribe to it. It shows the bar and copies the
        /// percentage while the value is below 100; at 100 it leaves the bar alone, and
        /// btnApply_Click hides it afterwards.
        /// </summary>
        void command0_Progress(object sender, RasterCommandProgressEventArgs e)
        {
            try
            {
                if (e.Percent < 100)
                {

                    this.ProgressBar.Visible = true;
                    barProgress.RecalcLayout();
                    ProgressBar.Value = e.Percent;
                    ProgressBar.Maximum = 100;
                }
                else
                {
                    int percent = e.Percent;

                }
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Any change of corner redraws the preview with the new centre.
        /// </summary>
        private void cmb_corner_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Switches to custom-centre mode with a point given in preview coordinates. Setting
        /// Checked raises CheckedChanged only when the box was unchecked, and that handler also
        /// redraws, so the preview can be rebuilt twice here.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                custompoint = true;
                _x1 = x1;
                _y1 = y1;
               cb_custompoint.Checked = true;
                cb_custompoint.Enabled = true;

                UpdatePaintValues();

            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// When the full image has a region, this forces corner mode and disables the checkbox
        /// without unchecking it. It never re-enables the checkbox; CheckCustom does that once the
        /// region is gone.
        /// </summary>
        private void checkregion()
        {
            try
            {
                if (rasterViewer.Image.HasRegion)
                {
                    custompoint = false;
                    cb_custompoint.Enabled = false;
                    cmb_corner.Enabled = true;
                   
                }
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Checking hands the centre to the custom point and disables the corner list; unchecking
        /// does the reverse. Either way the preview is redrawn.
        /// </summary>
        private void cb_custompoint_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_custompoint.Checked)
                {
                    cmb_corner.Enabled = false;
                    custompoint = true;
                }
                else if(!cb_custompoint.Checked)
                {
                    cmb_corner.Enabled = true;
                    custompoint = false;
                }
                UpdatePaintValues();
            }
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Public entry point for callers to re-evaluate the centre mode, e.g. after the selection
        /// changes. With a region present, corner mode is forced; otherwise the mode follows the
        /// checkbox, which is enabled again. The preview is then rebuilt.
        /// </summary>
        public void CheckCustom()
        {
            try
            {
                if (rasterViewer.Image.HasRegion)
                {
                    cb_custompoint.Enabled = false;
                    cmb_corner.Enabled = true;
                    custompoint = false;
                }
                else
                {
                    if (cb_custompoint.Checked)
                    {
                        cmb_corner.Enabled = false;
                        custompoint = true;
                    }
                    else if (!cb_custompoint.Checked)
                    {
                        cmb_corner.Enabled = true;
                        custompoint = false;
                    }
                    cb_custompoint.Enabled = true;
                }
                    UpdatePaintValues();
            }
                 
            
            catch (Exception exx)
            {
                Support.AppState.Logger.LogError(exx.ToString());
                LogException(Support.AppState.Logger, Support.StringResourceTable.ReadInternedString(975));
            }
        }
    }
}
