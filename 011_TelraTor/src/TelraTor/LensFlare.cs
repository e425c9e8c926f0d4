/*
 * Previews and applies a Leadtools lens-flare effect to an image shown in a before/after pair of
 * RasterImageViewers. SetControls binds the viewers and two BitmapViewers, fills the flare-type
 * list and sets the defaults. After that, each change to the slider, colour, position list, flare
 * type or custom-point checkbox clones originalimage, runs the flare on the clone and shows the
 * result in the after viewer. The apply button runs the same command on the before viewer's image,
 * clears the regions and resets the controls, then saves both viewers and reloads the thumbnails.
 * Errors are logged with a snapshot of the control values.
 */
using System;
using System.Windows.Forms;
using Support;
using TelraTor.Class;
using DevComponents.DotNetBar.Controls;
using LogicNP.CryptoLogger;
using Aurigma.GraphicsMill.WinControls;
using Font1 = System.Drawing.Font;
using FontStyle1 = System.Drawing.FontStyle;
using GraphicsUnit1 = System.Drawing.GraphicsUnit;
using Point1 = System.Drawing.Point;
using Color1 = System.Drawing.Color;
using LabelPosition1 = DevComponents.DotNetBar.eSliderLabelPosition;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.WinForms;

namespace TelraTor
{
    public sealed class LensFlare : UserControl
    {
        /// <summary>
        /// Static, so every instance shares them. originalimage holds the caller's image object,
        /// and each preview is cloned from it. afterimage is the preview currently shown; it is
        /// disposed before it is replaced.
        /// </summary>
        public static global::Leadtools.RasterImage originalimage, afterimage;
        /// <summary>
        /// Value the slider is reset to after an apply; SetControls sets it to the slider's
        /// Minimum.
        /// </summary>
        public int iSliderVal = 0;
        public int iBrightness;
        RasterImageViewer imgBefore;
        RasterImageViewer imgAfter;
        BitmapViewer imgSingle, imgViewSingle;
        public bool bEffectsApply = false;
        /// <summary>
        /// Flare style passed to the command; it is set from cmbNewLightType only when a non-zero
        /// index is selected.
        /// </summary>
        LensFlareCommandType type;
        BackgroundImageManager clsVideo;
        TelraTor.Class.clsGeneral clsGeneral;
        /// <summary>
        /// Custom flare centre from getpoint. The preview uses it as given; the apply path and the
        /// log multiply it by 6.
        /// </summary>
        public int _x1, _y1;
        /// <summary>
        /// When true, the flare centre comes from _x1/_y1 instead of the position list. getpoint
        /// and the checkbox set it; EnableControl, CheckCustom and apply clear it.
        /// </summary>
        private bool m_bVideoCapture;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbNewLightType;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private DevComponents.DotNetBar.Controls.Slider lensSlider;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblNewLightType;
        private System.Windows.Forms.Label lblCustom;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBackGround;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.DotNetBar.ColorPickerButton btnColor;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkBxCustom;

        public LensFlare()
        {
            InitializeComponent();
            try
            {
                // Centres the apply button horizontally: with the designer width 218 and button
                // width 134, x = (218 - 134) / 2 = 42.
                this.btnApply.Location = new Point1((this.Width -this.btnApply.Width)/2 , this.btnApply.Location.Y);
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Binds the images and viewers like SetControls, but leaves imgSingle and imgViewSingle
        /// unset; the apply handler reads both of them.
        /// </summary>
        public LensFlare(global::Leadtools.RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, RasterImageViewer imgSingleView, Panel panl1, Panel panl2)
        {
            try
            {
                InitializeComponent();
                global::Leadtools.ImageProcessing.CloneCommand clone = new global::Leadtools.ImageProcessing.CloneCommand();
                clone.Run(newImage);
                // originalimage keeps the caller's object, while afterimage gets a clone, so
                // disposing the preview later leaves the source untouched.
                originalimage = newImage;
                afterimage = clone.DestinationImage;

                imgBefore = new RasterImageViewer();
                imgBefore = beforeViewer;
                imgAfter = new RasterImageViewer();
                imgAfter = afterViewer;
                // The after viewer is raised second, so it ends up above the before viewer.
                imgBefore.BringToFront();
                imgAfter.BringToFront();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Each call clones originalimage afresh, so settings do not stack flare on flare. Every
        /// control-change handler, getpoint and CheckCustom call it.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                global::Leadtools.RasterImage newImage;
                global::Leadtools.ImageProcessing.CloneCommand clone = new global::Leadtools.ImageProcessing.CloneCommand();
                clone.Run(originalimage);
                newImage = clone.DestinationImage;
                if (clsGeneral == null)
                {
                    clsGeneral = new TelraTor.Class.clsGeneral();
                }
                // clsGeneral is created on first use; the clone and the before viewer's image go
                // to ResizeImage before the effect runs.
                clsGeneral.ResizeImage(newImage, imgBefore.Image);

                // DoEffect returns true on every path, so the previous preview is disposed and
                // replaced even when no effect was drawn.
                if (DoEffect(ref newImage))
                {
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = newImage;
                    if (afterimage != null)
                    {
                        imgAfter.Image = afterimage;
                    }
                    imgAfter.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Modifies effectedImage in place and never reassigns the ref. The centre is taken from
        /// the image's region bounds, or from _x1/_y1 in custom mode.
        /// </summary>
        protected bool DoEffect(ref global::Leadtools.RasterImage effectedImage)
        {
            try
            {
                // With no image in the after viewer the effect is skipped, and the clone is
                // returned unchanged.
                if (imgAfter.Image != null)
                {
                    // Runs before the centre is chosen: if the before image has a region, custom
                    // mode is switched off here, and the position list decides below.
                    EnableControl();

                    LensFlareCommand command = new LensFlareCommand();
                    command.Brightness = lensSlider.Value;
                    //BackGround Setting
                    if (!m_bVideoCapture)
                    {
                        // Index 0 is top-left, 1 top-right, 2 bottom-left, 3 bottom-right and 4
                        // centre. For bounds Left 10, Top 20, Width 100, Height 50, these give
                        // (10,20), (109,20), (10,69), (109,69) and (60,45). Any other index leaves
                        // the command's default centre.
                        switch (cmbBackGround.SelectedIndex)
                        {
                            case 0:
                                command.CenterPoint = new Point1(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                command.CenterPoint = new Point1(effectedImage.GetRegionBounds(null).Left - 1 + effectedImage.GetRegionBounds(null).Width, effectedImage.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                command.CenterPoint = new Point1(effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                command.CenterPoint = new Point1(effectedImage.GetRegionBounds(null).Left + effectedImage.GetRegionBounds(null).Width - 1, effectedImage.GetRegionBounds(null).Top + effectedImage.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                command.CenterPoint = new Point1(effectedImage.GetRegionBounds(null).Width / 2 + effectedImage.GetRegionBounds(null).Left, effectedImage.GetRegionBounds(null).Height / 2 + effectedImage.GetRegionBounds(null).Top);
                                break;
                        }
                    }
                    // Custom mode uses the stored point unscaled on the preview image.
                    if (m_bVideoCapture)
                    {
                        command.CenterPoint = new Point1(_x1, _y1);
                    }
                    //Color Setting
                    command.Color = new global::Leadtools.RasterColor(btnColor.SelectedColor);
                    //Flare Style
                    command.Type = type;
                    // Runs on the clone, so originalimage is not changed.
                    command.Run(effectedImage);
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // Reached also after a caught exception, so callers cannot tell failure from success.
            return true;
        }

        private void cmbNewLayarType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lensSlider_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Wired to cmbNewLightType. Index 0 holds the string item added first in SetControls, so
        /// selecting it changes neither type nor the preview. Indices 1 to 3 hold enum values and
        /// are cast directly.
        /// </summary>
        private void cmbReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbNewLightType.SelectedIndex != 0)
                {

                    type = (LensFlareCommandType)cmbNewLightType.SelectedItem;
                    UpdatePaintValues();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Writes the control settings into the given session inside an EnterMethod scope named
        /// after the title label, then the message, then a separator. It is called with
        /// AppState.Logger after errors and AppState.Logger2 after a successful apply. Its own
        /// catch keeps a failure here, such as a null SelectedItem, from escaping.
        /// </summary>
        void MyExceptionHandling(global::LogicNP.CryptoLogger.Session Session, string strExMsg)
        {
            try
            {
                using (Session.EnterMethod(lblTitle.Text))
                {
                    Session.LogInt(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblBrightness.Text, lensSlider.Value);
                    Session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblReference.Text, btnColor.SelectedColor.ToString());
                    Session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblNewLightType.Text, cmbNewLightType.SelectedItem.ToString());

                    // The custom point is logged scaled by 6, matching the apply centre: _x1 = 15,
                    // _y1 = 40 is written as 90 and 240. Otherwise the selected position item is
                    // logged.
                    if (chkBxCustom.Checked == true)
                    {
                        Session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblCustom.Text, StringResourceTable.ReadInternedString(5059) + _x1 * 6 + StringResourceTable.ReadInternedString(5108) + _y1 * 6 + StringResourceTable.ReadInternedString(5111));
                    }
                    else if (chkBxCustom.Checked != true)
                        Session.LogString(lblTitle.Text + StringResourceTable.ReadInternedString(1197) + lblCustom.Text, cmbBackGround.SelectedItem.ToString());
                    Session.LogMessage(lblTitle.Text + strExMsg);
                }
                Session.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Commits the flare to the before viewer's image, then rebuilds the preview state from the
        /// result and saves it.
        /// </summary>
        private void btnContinue_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Skips only when both hold: slider at or below zero and flare index at or below
                // zero. A zero slider with index 2 still applies.
                if (lensSlider.Value <= 0 && cmbNewLightType.SelectedIndex <= 0)
                {
                    return;
                }
                if (imgAfter.Image != null)
                {
                    global::Leadtools.ImageProcessing.SpecialEffects.LensFlareCommand command = new global::Leadtools.ImageProcessing.SpecialEffects.LensFlareCommand();
                    command.Brightness = lensSlider.Value;
                    //BackGround Setting
                    if (!m_bVideoCapture)
                    {
                        // Same five positions as DoEffect, but measured on the before viewer's
                        // image, which is changed in place.
                        switch (cmbBackGround.SelectedIndex)
                        {
                            case 0:
                                command.CenterPoint = new Point1(imgBefore.Image.GetRegionBounds(null).Left, imgBefore.Image.GetRegionBounds(null).Top);
                                break;
                            case 1:
                                command.CenterPoint = new Point1((imgBefore.Image.GetRegionBounds(null).Left - 1 + imgBefore.Image.GetRegionBounds(null).Width), imgBefore.Image.GetRegionBounds(null).Top);
                                break;
                            case 2:
                                command.CenterPoint = new Point1(imgBefore.Image.GetRegionBounds(null).Left, imgBefore.Image.GetRegionBounds(null).Top + imgBefore.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 3:
                                command.CenterPoint = new Point1(imgBefore.Image.GetRegionBounds(null).Left + imgBefore.Image.GetRegionBounds(null).Width - 1, imgBefore.Image.GetRegionBounds(null).Top + imgBefore.Image.GetRegionBounds(null).Height - 1);
                                break;
                            case 4:
                                command.CenterPoint = new Point1(imgBefore.Image.GetRegionBounds(null).Width / 2 + imgBefore.Image.GetRegionBounds(null).Left, imgBefore.Image.GetRegionBounds(null).Height / 2 + imgBefore.Image.GetRegionBounds(null).Top);
                                break;

                        }
                    }
                    if (m_bVideoCapture)
                    {
                        // Scaled by 6 here, unlike the preview in DoEffect, which uses the point
                        // directly.
                        command.CenterPoint = new Point1(_x1 * 6, _y1 * 6);
                    }
                    //Color Setting
                    command.Color = new global::Leadtools.RasterColor(btnColor.SelectedColor);
                    //Flare Style
                    command.Type = type;
                    command.Run(imgBefore.Image);
                    // Records the applied settings in the second logger.
                    MyExceptionHandling(AppState.Logger2, StringResourceTable.ReadInternedString(187256));
                }
                // Clears the floater and both regions so the next edit starts without a selection.
                imgBefore.FloaterImage = null;
                imgBefore.Image.MakeRegionEmpty();
                imgAfter.Image.MakeRegionEmpty();

                bEffectsApply = true;
                // These resets can raise the slider, position and checkbox handlers, each of which
                // calls UpdatePaintValues.
                lensSlider.Value = iSliderVal;
                cmbBackGround.SelectedIndex = 0;
                chkBxCustom.Checked = false;
                cmbBackGround.Enabled = true;

                // The after viewer gets a clone of the flared before image, so it no longer shares
                // an object with the before viewer.
                imgAfter.Image = imgBefore.Image.Clone();

                if (clsGeneral == null)
                {
                    clsGeneral = new TelraTor.Class.clsGeneral();
                }
                clsGeneral.ResizeImage(imgAfter.Image, imgBefore.Image);

                if (clsVideo == null)
                {
                    clsVideo = new BackgroundImageManager();
                }
                // The working folder is ensured before both viewers are saved through
                // BackgroundImageManager.
                string strSelectedImage = clsVideo.EnsureWorkingFolder();
                clsVideo.SaveViewerBackground(imgBefore, imgAfter);

                // Reloads the single view from PowerStudio.sBackImageFile; the thumbnail viewer
                // then shares that same Bitmap object.
                imgSingle.Bitmap.Load(global::TelraTor.PowerStudio.sBackImageFile);
                imgViewSingle.Bitmap = imgSingle.Bitmap;

                AppState.IsProcessing = false;

                // Custom mode ends after each apply, and the checkbox is re-enabled for the next
                // edit.
                m_bVideoCapture = false;
                chkBxCustom.Enabled = true;
                imgBefore.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// The handler the designer wires to the slider; it mirrors the value into the slider text
        /// before refreshing the preview.
        /// </summary>
        private void lensSlider_ValueChanged_1(object sender, EventArgs e)
        {
            try
            {
                lensSlider.Text = lensSlider.Value.ToString();
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Images and viewers are bound before any defaults are set. Setting the defaults raises
        /// handlers that call UpdatePaintValues, which reads originalimage, imgBefore and imgAfter.
        /// </summary>
        public void SetControls(global::Leadtools.RasterImage newImage, RasterImageViewer beforeViewer, RasterImageViewer afterViewer, global::Aurigma.GraphicsMill.WinControls.BitmapViewer bmpOriginal, global::Aurigma.GraphicsMill.WinControls.BitmapViewer bmpThumb)
        {
            try
            {
                global::Leadtools.ImageProcessing.CloneCommand clone = new global::Leadtools.ImageProcessing.CloneCommand();
                clone.Run(newImage);
                originalimage = newImage;
                afterimage = clone.DestinationImage;

                imgBefore = new RasterImageViewer();
                imgBefore = beforeViewer;
                imgAfter = new RasterImageViewer();
                imgAfter = afterViewer;
                imgBefore.BringToFront();
                imgAfter.BringToFront();

                imgSingle = bmpOriginal;
                imgViewSingle = bmpThumb;

                // The list is filled only while it is empty, so repeated calls do not add
                // duplicates. Item 0 is a string; items 1 to 3 are the enum types.
                if (cmbNewLightType.Items.Count == 0)
                {
                    int i = cmbNewLightType.Items.Add(StringResourceTable.ReadInternedString(2801));
                    int n = cmbNewLightType.Items.Add(global::Leadtools.ImageProcessing.SpecialEffects.LensFlareCommandType.Type1);
                    int q = cmbNewLightType.Items.Add(global::Leadtools.ImageProcessing.SpecialEffects.LensFlareCommandType.Type2);
                    int s = cmbNewLightType.Items.Add(global::Leadtools.ImageProcessing.SpecialEffects.LensFlareCommandType.Type3);
                }

                cmbBackGround.SelectedIndex = 0;
                // Index 1 selects Type1 and raises cmbReference_SelectedIndexChanged, which sets
                // type.
                cmbNewLightType.SelectedIndex = 1;

                btnColor.SelectedColor = Color1.Black;
                // The preview starts at brightness 100, while apply resets the slider to the
                // Minimum stored in iSliderVal.
                lensSlider.Value = 100;
                iSliderVal = lensSlider.Minimum;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void btnColor_SelectedColorChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        private void cmbBackGround_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Entry point for a chosen custom centre. Checking the box, when it was unchecked, raises
        /// chkBxCustom_CheckedChanged, which disables the position list and also refreshes the
        /// preview before the refresh below.
        /// </summary>
        public void getpoint(int x1, int y1)
        {
            try
            {
                _x1 = x1;
                _y1 = y1;
                m_bVideoCapture = true;
                chkBxCustom.Checked = true;
                chkBxCustom.Enabled = true;

                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
        /// <summary>
        /// A region on the before image forces position-list mode and locks the custom checkbox,
        /// because the centre then comes from the region bounds.
        /// </summary>
        private void EnableControl()
        {
            try
            {
                if (imgBefore.Image.HasRegion)
                {
                    m_bVideoCapture = false;
                    chkBxCustom.Enabled = false ;
                    cmbBackGround.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Toggles between custom-point and position-list centres, enabling the position list only
        /// in list mode.
        /// </summary>
        private void chkBxCustom_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkBxCustom.Checked)
                {
                    m_bVideoCapture = true;
                    cmbBackGround.Enabled = false;
                }
                else if (!chkBxCustom.Checked)
                {
                    m_bVideoCapture = false;
                    cmbBackGround.Enabled = true;
                }
                UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Re-syncs the mode with the before image. With a region, the custom checkbox is locked
        /// and list mode is forced; without one, the mode follows the checkbox, which stays
        /// enabled.
        /// </summary>
        public void CheckCustom()
        {
            try{ 

            if (imgBefore.Image.HasRegion == true)
            {
                chkBxCustom.Enabled = false;
                cmbBackGround.Enabled = true;
                m_bVideoCapture = false;
            }
            else
            {
                if (chkBxCustom.Checked)
                {
                    cmbBackGround.Enabled = false;
                    m_bVideoCapture = true;
                }
                else if (!chkBxCustom.Checked)
                {
                    cmbBackGround.Enabled = true;
                    m_bVideoCapture = false;
                }
                chkBxCustom.Enabled = true;
            }
            UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                MyExceptionHandling(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires cmbNewLightType to cmbReference_SelectedIndexChanged, btnApply
        /// to btnContinue_Click_1, and lensSlider to lensSlider_ValueChanged_1. The slider runs up
        /// to 500 and starts at 1, and cmbBackGround gets the five items that DoEffect's switch
        /// indexes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LensFlare));
            this.cmbNewLightType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lensSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblReference = new System.Windows.Forms.Label();
            this.lblNewLightType = new System.Windows.Forms.Label();
            this.lblCustom = new System.Windows.Forms.Label();
            this.cmbBackGround = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.btnColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.chkBxCustom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // cmbNewLightType
            // 
            this.cmbNewLightType.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbNewLightType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbNewLightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewLightType.FormattingEnabled = true;
            this.cmbNewLightType.ItemHeight = 12;
            this.cmbNewLightType.Location = new Point1(70, 81);
            this.cmbNewLightType.Name = StringResourceTable.ReadInternedString(187317);
            this.cmbNewLightType.Size = new System.Drawing.Size(120, 18);
            this.cmbNewLightType.TabIndex = 3;
            this.cmbNewLightType.SelectedIndexChanged += new System.EventHandler(this.cmbReference_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new Point1(70, 154);
            this.btnApply.Name = StringResourceTable.ReadInternedString(187352);
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = StringResourceTable.ReadInternedString(187379);
            this.btnApply.Click += new System.EventHandler(this.btnContinue_Click_1);
            // 
            // lensSlider
            // 
            this.lensSlider.FocusCuesEnabled = false;
            this.lensSlider.LabelPosition = LabelPosition1.Right;
            this.lensSlider.LabelWidth = 25;
            this.lensSlider.Location = new Point1(70, 25);
            this.lensSlider.Maximum = 500;
            this.lensSlider.Name = StringResourceTable.ReadInternedString(37041);
            this.lensSlider.Size = new System.Drawing.Size(145, 30);
            this.lensSlider.TabIndex = 5;
            this.lensSlider.Text = StringResourceTable.ReadInternedString(2137);
            this.lensSlider.TextColor = Color1.FromArgb(64, 64, 64);
            this.lensSlider.Value = 1;
            this.lensSlider.ValueChanged += new System.EventHandler(this.lensSlider_ValueChanged_1);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font1(StringResourceTable.ReadInternedString(561), 9.75F, FontStyle1.Bold, GraphicsUnit1.Point, ((byte)(0)));
            this.lblTitle.Location = new Point1(5, 5);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(602);
            this.lblTitle.Size = new System.Drawing.Size(81, 16);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(118019);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new Point1(6, 33);
            this.lblBrightness.Name = StringResourceTable.ReadInternedString(37228);
            this.lblBrightness.Size = new System.Drawing.Size(56, 13);
            this.lblBrightness.TabIndex = 7;
            this.lblBrightness.Text = StringResourceTable.ReadInternedString(36055);
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.Location = new Point1(6, 57);
            this.lblReference.Name = StringResourceTable.ReadInternedString(187412);
            this.lblReference.Size = new System.Drawing.Size(57, 13);
            this.lblReference.TabIndex = 8;
            this.lblReference.Text = StringResourceTable.ReadInternedString(187439);
            // 
            // lblNewLightType
            // 
            this.lblNewLightType.AutoSize = true;
            this.lblNewLightType.Location = new Point1(6, 81);
            this.lblNewLightType.Name = StringResourceTable.ReadInternedString(187462);
            this.lblNewLightType.Size = new System.Drawing.Size(57, 13);
            this.lblNewLightType.TabIndex = 9;
            this.lblNewLightType.Text = StringResourceTable.ReadInternedString(187485);
            // 
            // lblCustom
            // 
            this.lblCustom.AutoSize = true;
            this.lblCustom.Location = new Point1(6, 105);
            this.lblCustom.Name = StringResourceTable.ReadInternedString(4934);
            this.lblCustom.Size = new System.Drawing.Size(44, 13);
            this.lblCustom.TabIndex = 10;
            this.lblCustom.Text = StringResourceTable.ReadInternedString(4957);
            // 
            // cmbBackGround
            // 
            this.cmbBackGround.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cmbBackGround.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBackGround.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackGround.FormattingEnabled = true;
            this.cmbBackGround.ItemHeight = 12;
            this.cmbBackGround.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cmbBackGround.Location = new Point1(70, 105);
            this.cmbBackGround.Name = StringResourceTable.ReadInternedString(4808);
            this.cmbBackGround.Size = new System.Drawing.Size(120, 18);
            this.cmbBackGround.TabIndex = 11;
            this.cmbBackGround.SelectedIndexChanged += new System.EventHandler(this.cmbBackGround_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = StringResourceTable.ReadInternedString(4837);
            // 
            // comboItem2
            // 
            this.comboItem2.Text = StringResourceTable.ReadInternedString(4854);
            // 
            // comboItem3
            // 
            this.comboItem3.Text = StringResourceTable.ReadInternedString(4873);
            // 
            // comboItem4
            // 
            this.comboItem4.Text = StringResourceTable.ReadInternedString(4896);
            // 
            // comboItem5
            // 
            this.comboItem5.Text = StringResourceTable.ReadInternedString(4921);
            // 
            // btnColor
            // 
            this.btnColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnColor.Image = ((System.Drawing.Image)(resources.GetObject(StringResourceTable.ReadInternedString(187504))));
            this.btnColor.Location = new Point1(70, 52);
            this.btnColor.Name = StringResourceTable.ReadInternedString(187549);
            this.btnColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnColor.Size = new System.Drawing.Size(37, 23);
            this.btnColor.TabIndex = 13;
            this.btnColor.SelectedColorChanged += new System.EventHandler(this.btnColor_SelectedColorChanged);
            // 
            // chkBxCustom
            // 
            this.chkBxCustom.BackColor = Color1.White;
            this.chkBxCustom.FocusCuesEnabled = false;
            this.chkBxCustom.Location = new Point1(70, 128);
            this.chkBxCustom.Name = StringResourceTable.ReadInternedString(4974);
            this.chkBxCustom.Size = new System.Drawing.Size(120, 23);
            this.chkBxCustom.TabIndex = 12;
            this.chkBxCustom.Text = StringResourceTable.ReadInternedString(4999);
            this.chkBxCustom.CheckedChanged += new System.EventHandler(this.chkBxCustom_CheckedChanged);
            // 
            // LensFlare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color1.White;
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.chkBxCustom);
            this.Controls.Add(this.cmbBackGround);
            this.Controls.Add(this.lblCustom);
            this.Controls.Add(this.lblNewLightType);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.lblBrightness);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lensSlider);
            this.Controls.Add(this.cmbNewLightType);
            this.Name = StringResourceTable.ReadInternedString(187582);
            this.Size = new System.Drawing.Size(218, 183);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
