/*
 * Gives a levels-adjustment panel: five sliders and a channel list feed a Graphics Mill Levels
 * transform, which is previewed on a shrunken copy and applied in place when the button is
 * clicked. SetControls must run first: it stores the source bitmap in static fields shared by
 * every instance, wires the before and after viewers and the two Leadtools viewers, and draws the
 * first preview. Each range slider handler stores its value in a field, keeps its paired slider at
 * least 2 apart, and calls UpdatePaintValues, which clones the original, shrinks it to a sixth and
 * runs Doeffect. The apply handler transforms the full-size bitmap, saves it, resets the sliders
 * and reloads the Leadtools viewers from PowerStudio.sBackImageFile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.WinControls;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Effects;
using LogicNP.CryptoLogger;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Support;

namespace TelraTor
{
    /// <summary>
    /// Used to adjust the Image Levels.
    /// </summary>
    public sealed class ImageLevels : UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblColorMode;

        private System.Windows.Forms.Label lblDrawingChannel;

        private DevComponents.DotNetBar.Controls.ComboBoxEx cboChannel;

        private System.Windows.Forms.Label lblInput;

        private System.Windows.Forms.Label labelOutput;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label lblGamma;

        private DevComponents.DotNetBar.Controls.Slider tbarInput;

        private DevComponents.DotNetBar.Controls.Slider tbarMaximumInput;

        private DevComponents.DotNetBar.Controls.Slider tbarMinimumInput;

        private DevComponents.DotNetBar.Controls.Slider tbarGamma;

        private DevComponents.DotNetBar.Controls.Slider tbarMaximumOutput;

        private DevComponents.DotNetBar.ButtonX butApplyEffect;

        private DevComponents.Editors.ComboItem comboItem1;

        private DevComponents.Editors.ComboItem comboItem2;

        private DevComponents.Editors.ComboItem comboItem3;

        private DevComponents.Editors.ComboItem comboItem4;

        /// <summary>
        /// The original image that was sent to this class
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap originalimage;

        /// <summary>
        /// The image displayed in the afterViewer.  
        /// </summary>
        public static Aurigma.GraphicsMill.Bitmap afterimage;

        /// <summary>
        /// The viewer that holds the image the effect is applied to.
        /// </summary>
        private BitmapViewer beforeimage;

        /// <summary>
        /// The viewer that shows the preview of the effect.
        /// </summary>
        private BitmapViewer afterViewer;

        /// <summary>
        /// The Leadtools Original Image
        /// </summary>
        private RasterImageViewer leadtoolsOriginaliImage;

        /// <summary>
        /// The Leadtool Thumbnail Image
        /// </summary>
        private RasterImageViewer leadtoolsThumbImage;

        /// <summary>
        /// Declare if on or off
        /// </summary>
        public bool bActiveEffect;

        /// <summary>
        /// Set once the effect has been applied.
        /// </summary>
        public bool bEffectsApply;

        /// <summary>
        /// Instance the Leadtools RasterCodecs
        /// </summary>
        private RasterCodecs objCodecs;

        /// <summary>
        /// Used to save the adjusted background image.
        /// </summary>
        private BackgroundImageManager clsEffectDatabasePath;

        private ErrorReporter objErrorReporter;

        private TelraTor.Class.clsGeneral clsGeneralFunctions;

        private int intHigh;

        private int intMidtone;

        private int intLow;

        private int intMiddle;

        private FadeType intTransitionType;

        private Texturize MyTexturize;

        /// <summary>
        /// Channel mask passed to the Levels constructor; it stays null until
        /// cboChannel_SelectedIndexChanged runs, and its length (1, 3 or 4) follows the chosen item
        /// or the image's colour space.
        /// </summary>
        private bool[] objChannels;

        /// <summary>
        /// Value of tbarMinimumInput on the 0..253 scale; Doeffect divides it by 255 to get
        /// Shadows.
        /// </summary>
        private int intShadow;

        /// <summary>
        /// Value of tbarInput; divided by 255 to give MinimumLevel. It starts at 0 even though the
        /// designer sets that slider to 1, because the value is only copied here when the slider's
        /// handler runs.
        /// </summary>
        private int rfScrollBar;

        /// <summary>
        /// Guard around the undo-counter decrement in the channel handler; it is cleared at the end
        /// of every call to that handler.
        /// </summary>
        private bool blNoEffectCheck = false;

        /// <summary>
        /// Graphics Mills Levels
        /// </summary>
        private Levels objLevel;

        /// <summary>
        /// Midtones value taken from tbarGamma; 1 matches that slider's designer default, so the
        /// first preview uses the same value the slider shows.
        /// </summary>
        private float sngPreset = 1f;

        /// <summary>
        /// Value of tbarMaximumOutput; divided by 255 to give Highlights, so the default 255
        /// becomes 1.0.
        /// </summary>
        private int intHighlight = 255;

        /// <summary>
        /// Value of tbarMaximumInput; divided by 255 to give MaximumLevel.
        /// </summary>
        private int rfPanel = 255;

        /// <summary>
        /// A Control that allows the user to preview image levels configurations.
        /// </summary>
        public ImageLevels()
        {
            InitializeComponent();
            try
            {
                // Centres the apply button horizontally within the control; with the designer
                // width of 219 and button width of 142, X becomes (219 - 142) / 2 = 38 by integer
                // division.
                this.butApplyEffect.Location = new Point(((this.Width - this.butApplyEffect.Width) / 2), this.butApplyEffect.Location.Y);

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                // Every catch in this class logs the exception and then calls LogMessage, which
                // also records the current channel and slider values.
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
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

        private void InitializeComponent()
        {
            this.lblColorMode = new System.Windows.Forms.Label();
            this.lblDrawingChannel = new System.Windows.Forms.Label();
            this.cboChannel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.lblInput = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblGamma = new System.Windows.Forms.Label();
            this.tbarInput = new DevComponents.DotNetBar.Controls.Slider();
            this.tbarMaximumInput = new DevComponents.DotNetBar.Controls.Slider();
            this.tbarMinimumInput = new DevComponents.DotNetBar.Controls.Slider();
            this.tbarGamma = new DevComponents.DotNetBar.Controls.Slider();
            this.tbarMaximumOutput = new DevComponents.DotNetBar.Controls.Slider();
            this.butApplyEffect = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lblColorMode
            // 
            this.lblColorMode.AutoSize = true;
            this.lblColorMode.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColorMode.Location = new System.Drawing.Point(5, 5);
            this.lblColorMode.Name = StringResourceTable.ReadInternedString(602);
            this.lblColorMode.Size = new System.Drawing.Size(54, 16);
            this.lblColorMode.TabIndex = 0;
            this.lblColorMode.Text = StringResourceTable.ReadInternedString(16048);
            // 
            // lblDrawingChannel
            // 
            this.lblDrawingChannel.AutoSize = true;
            this.lblDrawingChannel.Location = new System.Drawing.Point(6, 33);
            this.lblDrawingChannel.Name = StringResourceTable.ReadInternedString(16061);
            this.lblDrawingChannel.Size = new System.Drawing.Size(51, 13);
            this.lblDrawingChannel.TabIndex = 1;
            this.lblDrawingChannel.Text = StringResourceTable.ReadInternedString(16084);
            // 
            // cboChannel
            // 
            this.cboChannel.DisplayMember = StringResourceTable.ReadInternedString(69);
            this.cboChannel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChannel.FormattingEnabled = true;
            this.cboChannel.ItemHeight = 14;
            this.cboChannel.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4});
            this.cboChannel.Location = new System.Drawing.Point(65, 27);
            this.cboChannel.Name = StringResourceTable.ReadInternedString(16101);
            this.cboChannel.Size = new System.Drawing.Size(120, 20);
            this.cboChannel.TabIndex = 2;
            this.cboChannel.SelectedIndexChanged += new System.EventHandler(this.cboChannel_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = StringResourceTable.ReadInternedString(16130);
            // 
            // comboItem2
            // 
            this.comboItem2.Text = StringResourceTable.ReadInternedString(16137);
            // 
            // comboItem3
            // 
            this.comboItem3.Text = StringResourceTable.ReadInternedString(16144);
            // 
            // comboItem4
            // 
            this.comboItem4.Text = StringResourceTable.ReadInternedString(16155);
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(6, 129);
            this.lblInput.Name = StringResourceTable.ReadInternedString(16164);
            this.lblInput.Size = new System.Drawing.Size(48, 13);
            this.lblInput.TabIndex = 3;
            this.lblInput.Text = StringResourceTable.ReadInternedString(16185);
            // 
            // labelOutput
            // 
            this.labelOutput.AutoSize = true;
            this.labelOutput.Location = new System.Drawing.Point(6, 153);
            this.labelOutput.Name = StringResourceTable.ReadInternedString(16200);
            this.labelOutput.Size = new System.Drawing.Size(51, 13);
            this.labelOutput.TabIndex = 4;
            this.labelOutput.Text = StringResourceTable.ReadInternedString(16221);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 57);
            this.label4.Name = StringResourceTable.ReadInternedString(16236);
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = StringResourceTable.ReadInternedString(16257);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 81);
            this.label5.Name = StringResourceTable.ReadInternedString(16272);
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = StringResourceTable.ReadInternedString(16295);
            // 
            // lblGamma
            // 
            this.lblGamma.AutoSize = true;
            this.lblGamma.Location = new System.Drawing.Point(6, 105);
            this.lblGamma.Name = StringResourceTable.ReadInternedString(16312);
            this.lblGamma.Size = new System.Drawing.Size(53, 13);
            this.lblGamma.TabIndex = 7;
            this.lblGamma.Text = StringResourceTable.ReadInternedString(16339);
            // 
            // tbarInput
            // 
            this.tbarInput.FocusCuesEnabled = false;
            this.tbarInput.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.tbarInput.LabelWidth = 25;
            this.tbarInput.Location = new System.Drawing.Point(65, 121);
            this.tbarInput.Maximum = 253;
            this.tbarInput.Name = StringResourceTable.ReadInternedString(16360);
            this.tbarInput.Size = new System.Drawing.Size(145, 30);
            this.tbarInput.TabIndex = 8;
            this.tbarInput.Text = StringResourceTable.ReadInternedString(1727);
            this.tbarInput.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbarInput.Value = 1;
            this.tbarInput.ValueChanged += new System.EventHandler(this.tbarInput_ValueChanged);
            // 
            // tbarMaximumInput
            // 
            this.tbarMaximumInput.FocusCuesEnabled = false;
            this.tbarMaximumInput.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.tbarMaximumInput.LabelWidth = 25;
            this.tbarMaximumInput.Location = new System.Drawing.Point(65, 145);
            this.tbarMaximumInput.Maximum = 255;
            this.tbarMaximumInput.Minimum = 2;
            this.tbarMaximumInput.Name = StringResourceTable.ReadInternedString(16383);
            this.tbarMaximumInput.Size = new System.Drawing.Size(145, 30);
            this.tbarMaximumInput.TabIndex = 9;
            this.tbarMaximumInput.Text = StringResourceTable.ReadInternedString(16406);
            this.tbarMaximumInput.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbarMaximumInput.Value = 255;
            this.tbarMaximumInput.ValueChanged += new System.EventHandler(this.tbarMax_ValueChanged);
            // 
            // tbarMinimumInput
            // 
            this.tbarMinimumInput.FocusCuesEnabled = false;
            this.tbarMinimumInput.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.tbarMinimumInput.LabelWidth = 25;
            this.tbarMinimumInput.Location = new System.Drawing.Point(65, 49);
            this.tbarMinimumInput.Maximum = 253;
            this.tbarMinimumInput.Name = StringResourceTable.ReadInternedString(16413);
            this.tbarMinimumInput.Size = new System.Drawing.Size(145, 30);
            this.tbarMinimumInput.TabIndex = 10;
            this.tbarMinimumInput.Text = StringResourceTable.ReadInternedString(1727);
            this.tbarMinimumInput.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbarMinimumInput.Value = 0;
            this.tbarMinimumInput.ValueChanged += new System.EventHandler(this.tbarMin_ValueChanged);
            // 
            // tbarGamma
            // 
            this.tbarGamma.FocusCuesEnabled = false;
            this.tbarGamma.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.tbarGamma.LabelWidth = 25;
            this.tbarGamma.Location = new System.Drawing.Point(65, 73);
            this.tbarGamma.Maximum = 10;
            this.tbarGamma.Minimum = 1;
            this.tbarGamma.Name = StringResourceTable.ReadInternedString(16436);
            this.tbarGamma.Size = new System.Drawing.Size(145, 30);
            this.tbarGamma.TabIndex = 11;
            this.tbarGamma.Text = StringResourceTable.ReadInternedString(2137);
            this.tbarGamma.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbarGamma.Value = 1;
            this.tbarGamma.ValueChanged += new System.EventHandler(this.tbarPreset_ValueChanged);
            // 
            // tbarMaximumOutput
            // 
            this.tbarMaximumOutput.FocusCuesEnabled = false;
            this.tbarMaximumOutput.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.tbarMaximumOutput.LabelWidth = 25;
            this.tbarMaximumOutput.Location = new System.Drawing.Point(65, 97);
            this.tbarMaximumOutput.Maximum = 255;
            this.tbarMaximumOutput.Minimum = 2;
            this.tbarMaximumOutput.Name = StringResourceTable.ReadInternedString(16461);
            this.tbarMaximumOutput.Size = new System.Drawing.Size(145, 30);
            this.tbarMaximumOutput.TabIndex = 12;
            this.tbarMaximumOutput.Text = StringResourceTable.ReadInternedString(16406);
            this.tbarMaximumOutput.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbarMaximumOutput.Value = 255;
            this.tbarMaximumOutput.ValueChanged += new System.EventHandler(this.tbarMax2_ValueChanged);
            // 
            // butApplyEffect
            // 
            this.butApplyEffect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.butApplyEffect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.butApplyEffect.Location = new System.Drawing.Point(68, 180);
            this.butApplyEffect.Name = StringResourceTable.ReadInternedString(16490);
            this.butApplyEffect.Size = new System.Drawing.Size(142, 23);
            this.butApplyEffect.TabIndex = 13;
            this.butApplyEffect.Text = StringResourceTable.ReadInternedString(16521);
            this.butApplyEffect.Click += new System.EventHandler(this.butApplyEffect_Click);
            // 
            // ImageLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.butApplyEffect);
            this.Controls.Add(this.tbarMaximumOutput);
            this.Controls.Add(this.tbarGamma);
            this.Controls.Add(this.tbarMinimumInput);
            this.Controls.Add(this.tbarMaximumInput);
            this.Controls.Add(this.tbarInput);
            this.Controls.Add(this.lblGamma);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.cboChannel);
            this.Controls.Add(this.lblDrawingChannel);
            this.Controls.Add(this.lblColorMode);
            this.Name = StringResourceTable.ReadInternedString(16546);
            this.Size = new System.Drawing.Size(219, 213);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Refreshes the preview image with the current settings.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap bitmap;
                // The preview always starts from a fresh clone of the static original, so effects
                // never build up on each other as sliders move.
                Aurigma.GraphicsMill.Bitmap cloned = (Aurigma.GraphicsMill.Bitmap)originalimage.Clone();
                bitmap = cloned;

                // Shrinks the clone to a sixth of the before viewer's bitmap size (for example
                // 1200x900 becomes 200x150), which keeps the preview work small; the size follows
                // the before viewer, not originalimage.
                bitmap.Transforms.Resize(this.beforeimage.Bitmap.Width / 6, this.beforeimage.Bitmap.Height / 6);
                if (this.Doeffect(ref bitmap))
                {
                    if (afterimage != null)
                    {
                        // The previous preview is disposed before being replaced, because each
                        // call creates a new bitmap and the old one would otherwise stay allocated
                        // until finalised.
                        afterimage.Dispose();
                        afterimage = null;
                    }

                    afterimage = bitmap;
                    if (afterimage != null)
                    {
                        // Handing the new bitmap to the after viewer and invalidating it makes the
                        // preview repaint straight away.
                        this.afterViewer.Bitmap = afterimage;

                    }

                    this.afterViewer.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Applies the effect to the image.
        /// </summary>
        /// <param name="effectedImage"></param>
        /// <returns></returns>
        protected bool Doeffect(ref Aurigma.GraphicsMill.Bitmap effectedImage)
        {
            try
            {
                // A new Levels object is built on each call from objChannels, so a channel change
                // takes effect on the next preview.
                this.objLevel = new Levels(this.objChannels);
                // The slider fields hold 0..255 values and the transform gets them as fractions of
                // 255; for example 128 becomes about 0.502 and 255 becomes 1.0.
                this.objLevel.MinimumLevel = ((float)this.rfScrollBar) / 255f;
                this.objLevel.MaximumLevel = ((float)this.rfPanel) / 255f;
                this.objLevel.Shadows = ((float)this.intShadow) / 255f;
                // Midtones gets the gamma value unscaled, unlike the four level values.
                this.objLevel.Midtones = this.sngPreset;
                this.objLevel.Highlights = ((float)this.intHighlight) / 255f;
                // The transform changes the passed bitmap in place; the ref parameter is never
                // reassigned, so the caller keeps the same object.
                this.objLevel.ApplyTransform(effectedImage);

            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
            // Returns true on every path, including after an exception has been caught and logged,
            // so UpdatePaintValues swaps in the bitmap in either case.
            return true;
        }

        /// <summary>
        /// Sets the images and viewers the control works on.
        /// </summary>
        /// <param name="newImage"></param>
        /// <param name="beforeViewer"></param>
        /// <param name="afterViewer"></param>
        /// <param name="rstrOriginal"></param>
        /// <param name="rstrThumb"></param>
        public void SetControls(Aurigma.GraphicsMill.Bitmap newImage, BitmapViewer beforeViewer, BitmapViewer afterViewer, RasterImageViewer rstrOriginal, RasterImageViewer rstrThumb)
        {
            try
            {
                Aurigma.GraphicsMill.Bitmap bitmap = (Aurigma.GraphicsMill.Bitmap)newImage.Clone();
                // originalimage keeps the caller's bitmap itself, while afterimage gets a clone,
                // so later previews read the caller's object as it is at that moment.
                originalimage = newImage;
                afterimage = bitmap;
                this.beforeimage = new BitmapViewer();
                this.beforeimage = beforeViewer;
                this.afterViewer = new BitmapViewer();
                this.afterViewer = afterViewer;
                // Raising the after viewer keeps the preview on top of the before viewer while
                // this control is active.
                this.afterViewer.BringToFront();
                this.bActiveEffect = true;
                this.leadtoolsOriginaliImage = rstrOriginal;
                this.leadtoolsThumbImage = rstrThumb;
                // beforeimage has to be assigned before this line, because the channel handler
                // reads beforeimage.Bitmap when the chosen item has no entry in the lookup; when
                // the selection changes, the handler fills objChannels before the first preview
                // below.
                this.cboChannel.SelectedIndex = 0;
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Sets the color channels the levels adjustment applies to.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChannel_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool blChannelSet = false;
                string index;
                // The combo text is used as the dictionary key; a null key would make TryGetValue
                // throw, so a null text skips the lookup and falls through to the default mask.
                if ((index = this.cboChannel.Text) != null)
                {
                    if(!blNoEffectCheck)
                    {
                        // While the active effect has this name, each channel change lowers
                        // PointsUndo.intPointNo by one; because blNoEffectCheck is reset at the
                        // end of this method, the decrement repeats on every call.
                        if (PowerStudio.sActiveEffect == "Image Levels")
                        {
                            PointsUndo.intPointNo -= 1;
                            blNoEffectCheck = true;
                        }
                    }

                    int num;
                    // The name-to-index table is stored in the shared ChannelLookup.ChannelIndices
                    // and built only once, on the first call; the keys are resource strings, and
                    // the first three match the texts of comboItem2 to comboItem4.
                    if (ChannelLookup.ChannelIndices == null)
                    {
                        Dictionary<string, int> dictionary = new Dictionary<string, int>(7)
					    {
						    {
							    StringResourceTable.ReadInternedString(16137),
							    0
						    },
						    {
							    StringResourceTable.ReadInternedString(16144),
							    1
						    },
						    {
							    StringResourceTable.ReadInternedString(16155),
							    2
						    },
						    {
							    StringResourceTable.ReadInternedString(16569),
							    3
						    },
						    {
							    StringResourceTable.ReadInternedString(16578),
							    4
						    },
						    {
							    StringResourceTable.ReadInternedString(16593),
							    5
						    },
						    {
							    StringResourceTable.ReadInternedString(16606),
							    6
						    }
					    };
                        ChannelLookup.ChannelIndices = dictionary;
                    }
                    // comboItem1's text is not a key in the table, so selecting it leaves
                    // blChannelSet false and the default mask below is used.
                    if (ChannelLookup.ChannelIndices.TryGetValue(index, out num))
                    {
                        blChannelSet = true;
                        switch (num)
                        {
                            // Indices 0 to 2 give a three-entry mask and 3 to 6 a four-entry mask;
                            // within each group the single true entry moves from the last position
                            // to the first as the index rises.
                            case 0:
                                this.objChannels = new bool[]
							    {
								    false,
								    false,
								    true
							    };
                                break;
                            case 1:
                                this.objChannels = new bool[]
							    {
								    false,
								    true,
								    false
							    };
                                break;
                            case 2:
                                this.objChannels = new bool[]
							    {
								    true,
								    false,
								    false
							    };
                                break;
                            case 3:
                                this.objChannels = new bool[]
							    {
								    false,
								    false,
								    false,
								    true
							    };
                                break;
                            case 4:
                                this.objChannels = new bool[]
							    {
								    false,
								    false,
								    true,
								    false
							    };
                                break;
                            case 5:
                                this.objChannels = new bool[]
							    {
								    false,
								    true,
								    false,
								    false
							    };
                                break;
                            case 6:
                                this.objChannels = new bool[]
							    {
								    true,
								    false,
								    false,
								    false
							    };
                                break;
                            default:
                                blChannelSet = false;
                                break;
                        }
                    }
                }
                // The default mask selects every channel of the before image's colour space: three
                // entries for RGB, four for CMYK, and one for anything else.
                if (!blChannelSet)
                {
                    if (this.beforeimage.Bitmap.IsRgb)
                    {
                        this.objChannels = new bool[]
				        {
					        true,
					        true,
					        true
				        };
                    }
                    else if (this.beforeimage.Bitmap.IsCmyk)
                    {
                        this.objChannels = new bool[]
				        {
					        true,
					        true,
					        true,
					        true
				        };
                    }
                    else
                    {
                        this.objChannels = new bool[]
				        {
					        true
				        };
                    }
                }
                blNoEffectCheck = false;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the labels next to the scroll bars.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbarInput_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps the maximum input at least 2 above the input; for example, input 200 with
                // maximum 201 pushes the maximum to 202. Because tbarInput tops out at 253, the
                // result never goes past tbarMaximumInput's limit of 255.
                if (this.tbarMaximumInput.Value < this.tbarInput.Value + 2)
                {
                    // Setting the other slider runs tbarMax_ValueChanged first, which updates
                    // rfPanel and redraws; its own check then passes, so the two handlers do not
                    // loop.
                    this.tbarMaximumInput.Value = this.tbarInput.Value + 2;
                }
                this.rfScrollBar = this.tbarInput.Value;
                this.tbarInput.Text = this.rfScrollBar.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the labels next to the scroll bars.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbarMax_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Mirror of the rule in tbarInput_ValueChanged: lowering the maximum below input +
                // 2 pulls the input down to maximum - 2, which is at least 0 because the maximum
                // slider's minimum is 2.
                if (this.tbarMaximumInput.Value < this.tbarInput.Value + 2)
                {
                    this.tbarInput.Value = this.tbarMaximumInput.Value - 2;
                }
                this.rfPanel = this.tbarMaximumInput.Value;
                this.tbarMaximumInput.Text = this.rfPanel.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the labels next to the scroll bars.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbarMin_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps tbarMaximumOutput at least 2 above tbarMinimumInput; with the minimum
                // capped at 253 the push reaches at most 255, the other slider's maximum.
                if (this.tbarMaximumOutput.Value < this.tbarMinimumInput.Value + 2)
                {
                    this.tbarMaximumOutput.Value = this.tbarMinimumInput.Value + 2;
                }
                this.intShadow = this.tbarMinimumInput.Value;
                this.tbarMinimumInput.Text = this.intShadow.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the labels next to the scroll bars.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbarMax2_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Mirror of tbarMin_ValueChanged: lowering this slider below minimum + 2 pulls
                // tbarMinimumInput down to value - 2, which is at least 0 because this slider's
                // minimum is 2.
                if (this.tbarMaximumOutput.Value < this.tbarMinimumInput.Value + 2)
                {
                    this.tbarMinimumInput.Value = this.tbarMaximumOutput.Value - 2;
                }
                this.intHighlight = this.tbarMaximumOutput.Value;
                this.tbarMaximumOutput.Text = this.intHighlight.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Changes the labels next to the scroll bars.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbarPreset_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The slider's integer is turned into text and parsed back with NumberFormatInfo
                // settings, then clamped to 0.1..10 and rounded to 2 places; since the slider only
                // gives 1..10, a value of 3 simply becomes 3.0f.
                this.sngPreset = Convert.ToSingle((float)Math.Round(Math.Min(Math.Max(float.Parse(this.tbarGamma.Value.ToString(), new NumberFormatInfo()), 0.1f), 10f), 2));
                this.tbarGamma.Text = this.tbarGamma.Value.ToString();
                this.UpdatePaintValues();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Logs the events that occur.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void LogMessage(Session o, string e)
        {
            try
            {
                // Log keys are the heading label's text joined with each row label's text; the
                // label and slider pairs follow the rows on screen, for example label4 sits beside
                // tbarMinimumInput.
                using (o.EnterMethod(this.lblColorMode.Text))
                {
                    // SelectedItem is null until an item has been chosen, and ToString then
                    // throws; the catch below only logs the error and does not call LogMessage
                    // again, so logging cannot recurse.
                    o.LogString(this.lblColorMode.Text + this.lblDrawingChannel.Text, this.cboChannel.SelectedItem.ToString());
                    o.LogInt(this.lblColorMode.Text + this.label4.Text, this.tbarMinimumInput.Value);
                    o.LogInt(this.lblColorMode.Text + this.label5.Text, this.tbarGamma.Value);
                    o.LogInt(this.lblColorMode.Text + this.lblGamma.Text, this.tbarMaximumOutput.Value);
                    o.LogInt(this.lblColorMode.Text + this.lblInput.Text, this.tbarInput.Value);
                    o.LogInt(this.lblColorMode.Text + this.labelOutput.Text, this.tbarMaximumInput.Value);
                    o.LogMessage(this.lblColorMode.Text + e);
                }
                o.LogSeparator();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Apply the configurations to the image and save the adjusted background image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butApplyEffect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Builds the same transform as Doeffect but applies it to the full-size before
                // bitmap in place, so this change is not repeated on a copy.
                this.objLevel = new Levels(this.objChannels);
                this.objLevel.MinimumLevel = ((float)this.rfScrollBar) / 255f;
                this.objLevel.MaximumLevel = ((float)this.rfPanel) / 255f;
                this.objLevel.Shadows = ((float)this.intShadow) / 255f;
                this.objLevel.Midtones = this.sngPreset;
                this.objLevel.Highlights = ((float)this.intHighlight) / 255f;
                this.objLevel.ApplyTransform(this.beforeimage.Bitmap);
                this.LogMessage(AppState.Logger2, StringResourceTable.ReadInternedString(1200));

                this.bEffectsApply = true;
                // The background manager is created on first use and reused; the bitmap is saved
                // only after the transform has been applied.
                if (this.clsEffectDatabasePath == null)
                {
                    this.clsEffectDatabasePath = new BackgroundImageManager();
                }
                string location = this.clsEffectDatabasePath.EnsureWorkingFolder();
                this.clsEffectDatabasePath.SaveBackgroundBitmap(this.beforeimage.Bitmap);
                AppState.IsProcessing = false;

                // Resetting the sliders after the save returns the panel to its neutral settings;
                // each value that changes raises its handler, which refreshes the preview from
                // originalimage.
                this.tbarMinimumInput.Value = 0;
                this.tbarGamma.Value = 1;
                this.tbarMaximumOutput.Value = 255;
                this.tbarInput.Value = 0;
                this.tbarMaximumInput.Value = 255;
                if (this.objCodecs == null)
                {
                    RasterCodecs.Startup();
                    this.objCodecs = new RasterCodecs();
                    RasterCodecs.Shutdown();
                }
                // The viewer's scale factor is saved before the image is replaced and written back
                // afterwards, so the viewer keeps its zoom across the reload.
                double scaleFactor = this.leadtoolsOriginaliImage.ScaleFactor;
                this.leadtoolsOriginaliImage.Image = this.objCodecs.Load(PowerStudio.sBackImageFile);
                this.leadtoolsOriginaliImage.ScaleFactor = scaleFactor;
                // The thumbnail viewer gets its own clone of the reloaded image, so the two
                // Leadtools viewers do not share one RasterImage.
                this.leadtoolsThumbImage.Image = this.leadtoolsOriginaliImage.Image.Clone();
                if (this.leadtoolsOriginaliImage.FloaterVisible)
                {
                    this.leadtoolsOriginaliImage.FloaterImage = null;
                }
                // Any floater and region from earlier editing are cleared on the newly loaded
                // image before the general helper calls below.
                this.leadtoolsOriginaliImage.Image.MakeRegionEmpty();
                if (this.clsGeneralFunctions == null)
                {
                    // The helper object is created on first use and kept for later clicks.
                    this.clsGeneralFunctions = new TelraTor.Class.clsGeneral();
                }
                this.clsGeneralFunctions.ResizeImage(this.leadtoolsThumbImage.Image, this.leadtoolsOriginaliImage.Image);
                this.clsGeneralFunctions.SetTransparent(this.leadtoolsOriginaliImage, this.leadtoolsThumbImage);
                bool flag = this.beforeimage.Focus();
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
                LogMessage(AppState.Logger, StringResourceTable.ReadInternedString(975));
            }
        }
    }
}
