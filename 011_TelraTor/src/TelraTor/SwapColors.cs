/*
 * Previews and applies one of three raster effects (colour channel swap, histogram equalisation,
 * half tone) to the image shown in a "before" viewer. SetControls, or the six-argument
 * constructor, records the effect type, the two image viewers and the two bitmap viewers. Each
 * combo change stores an option, runs the effect on a fresh copy of originalimage and shows the
 * result in the "after" viewer. Apply runs the effect directly on the before viewer's image, makes
 * that image the new originalimage, saves the viewer background and reloads the bitmap viewers.
 * The two images are static fields, so every instance of the control shares them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Aurigma.GraphicsMill.WinControls;
using System.ComponentModel;
using ZIM = Support.BackgroundImageManager;
using Word = Microsoft.Office.Interop.PowerPoint;
using Leadtools;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms.CommonDialogs.File;
using Leadtools.WinForms;
using T = Support.StringResourceTable;

namespace TelraTor
{
    public sealed class SwapColors : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Picks the effect: which command DoEffect and btnApply_Click run, and which items and
        /// labels SetControls loads into the combo.
        /// </summary>
        public enum TypeConstant
        {
            SwapColors,
            HistoEqualize,
            HalfTone,
        }
        ZIM objLeadtools;
        /// <summary>
        /// Source for every preview; after Apply it refers to the before viewer's image itself, not
        /// to a copy of it.
        /// </summary>
        public static RasterImage originalimage;
        /// <summary>
        /// Current preview image; UpdatePaintValues disposes the previous one before storing the
        /// new result.
        /// </summary>
        public static RasterImage afterimage;
        RasterImageViewer imageViewerb;
        RasterImageViewer imageViewera;
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerOriginal;
        Aurigma.GraphicsMill.WinControls.BitmapViewer bmpViewerThumbnail;
        /// <summary>
        /// Public flag set in the six-argument constructor; this control never reads it.
        /// </summary>
        public bool bActiveEffect;
        SwapColors.TypeConstant type;
        public TelraTor.Class.clsGeneral objGeneral;
        /// <summary>
        /// Per-effect option written by the combo handler and read by DoEffect and btnApply_Click;
        /// until a selection is made it keeps the enum's default value.
        /// </summary>
        private SwapColorsCommandType swapcolor;
        private IContainer components;
        private HistogramEqualizeType histogram;
        private HalfToneCommandType halftone;
        /// <summary>
        /// Public flag set by SetControls and by Apply; this control never reads it.
        /// </summary>
        public bool bEffectsApply;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboSwapColorType;
        private DevComponents.DotNetBar.ButtonX btnApply;
        private Label lblEffect;
        private Label lblSwapCombo;
        Panel panel = new Panel();
        Panel panel2 = new Panel();

        public SwapColors()
        {
            InitializeComponent();
            try
            {
                // Centres the button horizontally; with the designer widths of 188 and 130 this
                // gives x = (188 - 130) / 2 = 29.
                btnApply.Location = new Point((this.Width - btnApply.Width) / 2, btnApply.Location.Y);
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }
        #region "Constructor"
        /// <summary>
        /// Sets up the same images and viewers as SetControls but fills neither the combo nor the
        /// labels, so no preview appears until the combo changes.
        /// </summary>
        public SwapColors(TypeConstant type, RasterImage newImage, RasterImageViewer beforeViewer,
            RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                InitializeComponent();
                this.type = type;
                //Clone Image
                CloneCommand run = new CloneCommand();
                // originalimage keeps the caller's image while afterimage gets an independent
                // clone, so effects run on the clone leave the source untouched.
                run.Run(newImage);
                originalimage = newImage;
                afterimage = run.DestinationImage;
                imageViewerb = new RasterImageViewer();
                imageViewerb = beforeViewer;
                imageViewera = new RasterImageViewer();
                imageViewera = afterViewer;
                imageViewerb.BringToFront();
                imageViewera.BringToFront();

                bmpViewerOriginal = bmpOriginal;
                bmpViewerThumbnail = bmpThumb;
                bActiveEffect = true;
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Rebuilds the preview: clones originalimage and passes the clone to ResizeImage together
        /// with the before viewer's image. It then applies the selected effect and shows the result
        /// in the after viewer.
        /// </summary>
        protected void UpdatePaintValues()
        {
            try
            {
                RasterImage newImage;
                CloneCommand run = new CloneCommand();
                run.Run(originalimage);
                newImage = run.DestinationImage;
                if (objGeneral == null)
                    objGeneral = new TelraTor.Class.clsGeneral();
                objGeneral.ResizeImage(newImage, imageViewerb.Image);
                if (DoEffect(ref newImage, type))
                {
                    // The old preview is disposed only after the new image exists, and the after
                    // viewer is pointed at the replacement straight away.
                    if (afterimage != null)
                    {
                        afterimage.Dispose();
                        afterimage = null;
                    }
                    afterimage = newImage;
                    if (afterimage != null)
                        imageViewera.Image = afterimage;
                    imageViewera.Invalidate();
                }
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }
        /// <summary>
        /// Runs the command for the given type in place on the image it is passed. The result is
        /// true on every path, including after a logged exception, so the caller always swaps in
        /// the new image.
        /// </summary>
        protected bool DoEffect(ref RasterImage effectedImage, TypeConstant type)
        {

            try
            {
                if (type == SwapColors.TypeConstant.SwapColors)
                {
                    SwapColorsCommand run = new SwapColorsCommand(swapcolor);
                    run.Run(effectedImage);
                }
                else if (type == TypeConstant.HistoEqualize)
                {
                    HistogramEqualizeCommand run = new HistogramEqualizeCommand(histogram);
                    run.Run(effectedImage);
                }
                else if (type == TypeConstant.HalfTone)
                {
                    // Preview settings: Angle 0 and Dimension 0, whereas btnApply_Click uses
                    // Dimension 6.
                    HalfToneCommand run = new HalfToneCommand();
                    run.Type = halftone;
                    run.Angle = 0;
                    run.Dimension = 0;
                    run.Run(effectedImage);
                }
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
            return true;
        }
        #endregion

        #region "Combo"
        private void cboSwapColorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index -1 is treated as no selection, so clearing the combo neither stores
                // an option nor refreshes the preview.
                if (cboSwapColorType.SelectedIndex >= 0)
                {
                    // Each branch stores the option for the current effect only; the options of
                    // the other two effects keep their last values.
                    switch (type)
                    {
                        case TypeConstant.SwapColors: //Type
                            // Items here are localized strings, so the position decides the swap;
                            // for example index 2 maps to RedGreen, the default that SetControls
                            // selects. Indices above 4 leave swapcolor unchanged.
                            switch (cboSwapColorType.SelectedIndex)
                            {
                                case 0:
                                    swapcolor = SwapColorsCommandType.GreenBlue;
                                    break;
                                case 1:
                                    swapcolor = SwapColorsCommandType.RedBlue;
                                    break;
                                case 2:
                                    swapcolor = SwapColorsCommandType.RedGreen;
                                    break;
                                case 3:
                                    swapcolor = SwapColorsCommandType.RedBlueGreenRed;
                                    break;
                                case 4:
                                    swapcolor = SwapColorsCommandType.RedGreenBlueRed;
                                    break;
                            }
                            break;

                        case TypeConstant.HistoEqualize: //Type
                            // The direct cast works because SetControls adds the enum values
                            // themselves as items for this effect and for half tone.
                            histogram = (HistogramEqualizeType)cboSwapColorType.SelectedItem;
                            break;

                        case TypeConstant.HalfTone: //Type
                            halftone = (HalfToneCommandType)cboSwapColorType.SelectedItem;
                            break;
                    }
                    // Every valid selection redraws the preview right away; the option is not kept
                    // to the image until Apply.
                    UpdatePaintValues();
                }
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }
        #endregion

        #region "Button"
        /// <summary>
        /// Makes the selected effect permanent on the before viewer's image, logs the result,
        /// resets the working state and refreshes the bitmap viewers from the saved background
        /// file.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                String Value = string.Empty;

                // Only the swap branch checks for a selection; the histogram and half tone
                // branches always run with the stored option.
                if (type == SwapColors.TypeConstant.HistoEqualize)
                {
                    HistogramEqualizeCommand run = new HistogramEqualizeCommand(histogram);
                    run.Run(imageViewerb.Image);
                }
                else if (type == SwapColors.TypeConstant.SwapColors)
                {
                    // As in the combo handler, index -1 skips the swap, so nothing is changed
                    // when no entry is selected.
                    if (cboSwapColorType.SelectedIndex >= 0)
                    {
                        SwapColorsCommand run = new SwapColorsCommand(swapcolor);
                        run.Run(imageViewerb.Image);
                    }
                }
                else if (type == SwapColors.TypeConstant.HalfTone)
                {
                    HalfToneCommand run = new HalfToneCommand();
                    run.Type = halftone;
                    run.Angle = 0;
                    run.Dimension = 6;
                    run.Run(imageViewerb.Image);
                }

                // Success is logged through Logger2 in the same format as errors, with the message
                // read from resource 1200.
                RegErrorMessage(Support.AppState.Logger2, T.ReadInternedString(1200));
                imageViewerb.FloaterImage = null;
                imageViewerb.Image.MakeRegionEmpty();
                imageViewera.Image.MakeRegionEmpty();
                // From here on, previews start from the image that already has the effect applied.
                originalimage = imageViewerb.Image;
                bEffectsApply = true;
                //Clear the value to prevent it to be apply when transparent state
                cboSwapColorType.SelectedIndex = -1;
                // Created on first use and then reused by later applies on this instance.
                if (objLeadtools == null)
                    objLeadtools = new ZIM();
                string tempfilename = null;
                tempfilename = objLeadtools.EnsureWorkingFolder();
                objLeadtools.SaveViewerBackground(imageViewerb, imageViewera);
                Support.AppState.IsProcessing = false;
                // Reloads the original viewer from the background file just saved, then hands that
                // bitmap to the thumbnail viewer.
                bmpViewerOriginal.Bitmap.Load(PowerStudio.sBackImageFile);
                bmpViewerThumbnail.Bitmap = bmpViewerOriginal.Bitmap;
                Boolean focus = imageViewerb.Focus();
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }
        #endregion

        #region "Error handling/message"
        //To avoid system throwing exception at the same time and cause it to hang....
        void RegErrorMessage(LogicNP.CryptoLogger.Session errsession, string Msg)
        {
            // Opens a scope named after the effect label and logs the combo label with the
            // selected item, which is empty when nothing is selected because Convert.ToString
            // returns an empty string for null. It then logs the message prefixed with the effect
            // label. A failure here is only logged to the main logger.
            try
            {
                using (errsession.EnterMethod(lblEffect.Text))
                {
                    errsession.LogString(lblEffect.Text + T.ReadInternedString(1197) + lblSwapCombo.Text,
                        Convert.ToString(this.cboSwapColorType.SelectedItem));
                    errsession.LogMessage(lblEffect.Text + Msg);
                }
                errsession.LogSeparator();
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Rebinds the control to a new effect and image and rebuilds the combo and labels for that
        /// effect.
        /// </summary>
        public void SetControls(TypeConstant type, RasterImage newImage, RasterImageViewer beforeViewer,
                                RasterImageViewer afterViewer, BitmapViewer bmpOriginal, BitmapViewer bmpThumb)
        {
            try
            {
                this.type = type;
                //Clone Image
                CloneCommand run = new CloneCommand();
                run.Run(newImage);
                originalimage = newImage;
                afterimage = run.DestinationImage;

                imageViewerb = new RasterImageViewer();
                imageViewerb = beforeViewer;
                imageViewera = new RasterImageViewer();
                imageViewera = afterViewer;
                imageViewerb.BringToFront();
                imageViewera.BringToFront();

                bmpViewerOriginal = bmpOriginal;
                bmpViewerThumbnail = bmpThumb;

                bEffectsApply = true;

                // Clearing first keeps items from an earlier effect type out of the list.
                cboSwapColorType.Items.Clear();
                if (type == SwapColors.TypeConstant.SwapColors)
                {
                    lblSwapCombo.Text = T.ReadInternedString(819);
                    cboSwapColorType.Items.Add(T.ReadInternedString(149145));
                    cboSwapColorType.Items.Add(T.ReadInternedString(149180));
                    cboSwapColorType.Items.Add(T.ReadInternedString(149211));
                    cboSwapColorType.Items.Add(T.ReadInternedString(149244));
                    cboSwapColorType.Items.Add(T.ReadInternedString(149307));
                    // Setting the index raises SelectedIndexChanged, which stores the option and
                    // draws the first preview, so the viewers and images must already be assigned
                    // above.
                    cboSwapColorType.SelectedIndex = 2;
                    btnApply.Text = T.ReadInternedString(149370);
                    lblEffect.Text = T.ReadInternedString(149403);
                }
                else if (type == TypeConstant.HistoEqualize)
                {
                    lblSwapCombo.Text = T.ReadInternedString(149424);
                    cboSwapColorType.Items.Add(HistogramEqualizeType.Yuv);
                    cboSwapColorType.Items.Add(HistogramEqualizeType.Rgb);
                    cboSwapColorType.Items.Add(HistogramEqualizeType.Gray);
                    // Index 2 selects Gray and triggers the first preview in the same way.
                    cboSwapColorType.SelectedIndex = 2;
                    lblEffect.Text = T.ReadInternedString(149447);
                    btnApply.Text = T.ReadInternedString(149476);
                }
                else if (type == TypeConstant.HalfTone)
                {
                    lblSwapCombo.Text = T.ReadInternedString(819);
                    cboSwapColorType.Items.Add(HalfToneCommandType.View);
                    cboSwapColorType.Items.Add(HalfToneCommandType.Print);
                    // Index 1 selects Print and triggers the first preview.
                    cboSwapColorType.SelectedIndex = 1;
                    btnApply.Text = T.ReadInternedString(149517);
                    lblEffect.Text = T.ReadInternedString(127775);
                }
                this.BackColor = Color.White;
                Refresh();
            }
            catch (Exception Ex)
            {
                Support.AppState.Logger.LogError(Ex.ToString());
                RegErrorMessage(Support.AppState.Logger, T.ReadInternedString(975));
            }
        }

        /// <summary>
        /// Disposes only the designer components; the static images are not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboSwapColorType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.lblEffect = new System.Windows.Forms.Label();
            this.lblSwapCombo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboSwapColorType
            // 
            this.cboSwapColorType.DisplayMember = "Text";
            this.cboSwapColorType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSwapColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSwapColorType.FormattingEnabled = true;
            this.cboSwapColorType.ItemHeight = 12;
            this.cboSwapColorType.Location = new System.Drawing.Point(45, 31);
            this.cboSwapColorType.Name = "cboSwapColorType";
            this.cboSwapColorType.Size = new System.Drawing.Size(140, 18);
            this.cboSwapColorType.TabIndex = 1;
            this.cboSwapColorType.SelectedIndexChanged += new System.EventHandler(this.cboSwapColorType_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnApply.Location = new System.Drawing.Point(45, 70);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(130, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "OK";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblEffect
            // 
            this.lblEffect.AutoSize = true;
            this.lblEffect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEffect.Location = new System.Drawing.Point(5, 5);
            this.lblEffect.Name = "lblEffect";
            this.lblEffect.Size = new System.Drawing.Size(51, 16);
            this.lblEffect.TabIndex = 3;
            this.lblEffect.Text = "Effects";
            // 
            // lblSwapCombo
            // 
            this.lblSwapCombo.AutoSize = true;
            this.lblSwapCombo.Location = new System.Drawing.Point(6, 33);
            this.lblSwapCombo.Name = "lblSwapCombo";
            this.lblSwapCombo.Size = new System.Drawing.Size(31, 13);
            this.lblSwapCombo.TabIndex = 4;
            this.lblSwapCombo.Text = "Swap";
            // 
            // SwapColors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSwapCombo);
            this.Controls.Add(this.lblEffect);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.cboSwapColorType);
            this.Name = "SwapColors";
            this.Size = new System.Drawing.Size(188, 97);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
