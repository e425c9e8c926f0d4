/*
 * Saves nine recent-item text and description pairs to a profile file, refreshes the master
 * histogram, prints the image shown by the active ribbon tab, steps through panel items whose tags
 * match a search box, resets the 3D text view and opens one image effect. The search handlers
 * share state: ContrastValue is the number of matches, SaturationValue is where the next step
 * resumes, and IsAutoAdjust marks a search in progress, so the match list is kept between steps.
 * Editing the search text clears SaturationValue and IsAutoAdjust, so the next FindNextMatch call
 * builds a fresh list of matches.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Resources;
using System.Media;
using System.Management;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ObroVik.MSO;
using Microsoft.Win32;
using LogicNP.CryptoLogger;
using System.Diagnostics.CodeAnalysis;
using Leadtools;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.Codecs;
using Aurigma.GraphicsMill.Transforms;
using Aurigma.GraphicsMill.AdvancedDrawing;
using Aurigma.GraphicsMill.WinControls;
using N3DTEXTLib;
using Aurigma.GraphicsMill.Transforms.Gdip.BitmapFormatConverters;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ImageProcessing.Color;
using Leadtools.ImageProcessing.Effects;
using Support;

namespace TelraTor
{
	public sealed partial class PowerStudio : Office2007RibbonForm
	{
        /// <summary>
        /// Writes keys RecentItem1..RecentItem9 and RecentDesc1..RecentDesc9 through the Win32
        /// WritePrivateProfileStringA call into the file POWERPHOTOS under the common application
        /// data folder, taking each pair from one ribbon item's Text and Description.
        /// </summary>
        public void saverecentfile()
        {
            // The writes run in order inside one try, so if one call throws, the pairs after it
            // are not written and the exception is only logged.
            try
            {
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem1", this.recentItemOne.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc1", this.recentItemOne.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem2", this.recentItemTwo.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc2", this.recentItemTwo.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem3", this.recentItemThree.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc3", this.recentItemThree.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem4", this.imageOpenButton.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc4", this.imageOpenButton.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem5", this.imageSaveButton.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc5", this.imageSaveButton.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem6", this.imageCloseButton.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc6", this.imageCloseButton.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem7", this.effectItemOne.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc7", this.effectItemOne.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem8", this.effectItemTwo.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc8", this.effectItemTwo.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentItem9", this.effectItemThree.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
                WritePrivateProfileStringA(StringResourceTable.ReadInternedString(50998), "RecentDesc9", this.effectItemThree.Description, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\POWERPHOTOS");
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Recomputes the histogram of the image in the original raster viewer and redraws the
        /// histogram panel.
        /// </summary>
        public void Clear_HistoGram()
        {
          
            try
            {
                // A Leadtools HistogramCommand on the Master channel gives one combined histogram
                // instead of one per colour channel; Run fills its Histogram array.
                HistogramCommand histogramCommand = new HistogramCommand();
                histogramCommand.Channel = HistogramCommandFlags.Master;
                histogramCommand.Run(this.psviewer.rstrOriginalViewer.Image);
                this.HistogramBins = histogramCommand.Histogram;
                this.IsPreviewing = true;
                // The page counters are set back to zero before the panel is redrawn.
                this.ResetHistogramState(this.HistogramBins);
                // Invalidate(true) repaints the panel together with its child controls.
                this.pnlHistogram.Invalidate(true);
                this.UpdateImageInfo();
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Only sets PageCount and PageNumber to zero; the histogram argument is not read.
        /// </summary>
        private void ResetHistogramState(int[] histogram)
        {
            try
            {
                this.PageCount = 0;
                this.PageNumber = 0;
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        private void OnPrintClick(object sender, EventArgs e)
        {
             this.PrintCurrentImage();
        }
        /// <summary>
        /// Checks that a printer is installed and then opens a PrintImageDialog for the image that
        /// belongs to the checked ribbon tab.
        /// </summary>
        private void PrintCurrentImage()  // print
        {
            try
            {
                foreach (string value in PrinterSettings.InstalledPrinters)
                {
                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrinterName = value;
                }

                // With no installed printer the user gets a message and the method returns before
                // any image is prepared.
                if (PrinterSettings.InstalledPrinters == null || PrinterSettings.InstalledPrinters.Count <= 0)
                {
                    DialogResult dialogResult = MessageBoxEx.Show(this, "Please, Install printer first!", "Print", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The tabs are tried in order: slide designer, image, then 3D text. If none of
                // them is checked, nothing is printed and no message is shown.
                if (this.rbnTabSlideDesigner.Checked)
                {
                    try
                    {
                        // An empty bitmap in the original viewer means no image is open, so the
                        // user gets a message and no dialog opens.
                        if (!this.psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                        {
                            this.PrintDialog = new PrintImageDialog(this.psviewer.bmpViewerOriginal.Bitmap);
                            this.PrintDialog.ShowDialog(this);
                        }
                        else
                        {
                            DialogResult dialogResult = MessageBoxEx.Show(this, "Please Open an Image to print!", "Print", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Logger.LogError(ex.ToString());
                    }
                }
                else if (this.rbnTabImage.Checked) //Multilayers
                {
                    // This branch has its own try, so a failure here is logged and does not reach
                    // the outer catch.
                    try
                    {
                        // The layers are first written to a file by MultiLayerImageSave, and the
                        // returned path is loaded into a new GraphicsMill bitmap that the dialog
                        // then prints.
                        string fileName = MultiLayerImageSave();
                        Aurigma.GraphicsMill.Bitmap bitmap = new Aurigma.GraphicsMill.Bitmap();
                        bitmap.Load(fileName);
                        this.PrintDialog = new PrintImageDialog(bitmap);
                        DialogResult dialogResult = this.PrintDialog.ShowDialog(this);
                    }
                    catch (Exception ex)
                    {
                        AppState.AppErrorLog.LogError(ex.ToString());
                    }
                }
                else if (this.rbnTab3dText.Checked) //3d text
                {
                    try
                    {
                        // The 3D text is printed the same way: ThreeDTextSave writes it to a file
                        // and the returned file is loaded into a bitmap for the dialog.
                        string three_D_Filename = ThreeDTextSave();
                        Aurigma.GraphicsMill.Bitmap bitmap2 = new Aurigma.GraphicsMill.Bitmap();
                        bitmap2.Load(three_D_Filename);
                        this.PrintDialog = new PrintImageDialog(bitmap2);
                        this.PrintDialog.ShowDialog(this);
                    }
                    catch (Exception ex)
                    {
                        AppState.Log.LogError(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.ActiveSession.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Each call selects one search match and saves where the next call resumes. Example with
        /// three matches: the first call builds the list and sets ContrastValue to 3, checks match
        /// 0 and stores SaturationValue = 1. The second call skips the rebuild because IsAutoAdjust
        /// is true, checks match 1 and stores 2. The third call checks match 2 and, because it is
        /// the last, sets SaturationValue to 0 and IsAutoAdjust to false, so a fourth call starts
        /// over.
        /// </summary>
        private void FindNextMatch()
        {
            try
            {
                // The list is rebuilt only when no search is in progress. Rebuilding collects, in
                // panel order, each enabled, visible, non-container item whose Tag text contains
                // the search text, ignoring case.
                if (!this.IsAutoAdjust)
                {
                    this.HueValue = 0;
                    this.ContrastValue = 0;
                    foreach (BaseItem baseItem in this.RightItemPanel.Items)
                    {
                        if (!baseItem.IsContainer)
                        {
                            if (baseItem.Tag.ToString().ToLower().Contains(this.FontTextBox.Text.ToLower()) && baseItem.Enabled && baseItem.Visible)
                            {
                                // tabButtons must have room for every match; an index past its end
                                // throws, and the catch below logs it.
                                this.tabButtons[this.ContrastValue] = (ButtonItem)baseItem;
                                this.ContrastValue++;
                            }
                        }
                    }
                }
                // When nothing matches, only the button caption is set and nothing is checked.
                if (this.ContrastValue <= 0)
                {
                    this.FontButtonX.Text = "Search"; //Search
                }
                else
                {
                    // The flag makes the loop handle exactly one match per call: the first pass
                    // checks and shows the button, and the second pass records its index as the
                    // resume point and breaks.
                    bool flag = false;
                    this.HueValue = this.SaturationValue;
                    while (this.HueValue < this.ContrastValue)
                    {
                        if (!flag)
                        {
                         
                            this.tabButtons[this.HueValue].Checked = true;
                            // topSearchItem is scrolled into view first, then the match, so the
                            // panel ends on the matched button.
                            this.RightItemPanel.EnsureVisible(this.topSearchItem);
                            this.RightItemPanel.EnsureVisible(this.tabButtons[this.HueValue]);
                            flag = true;
                            // After the last match the search state is cleared so the next call
                            // rebuilds the list. Otherwise FontButtonX is disabled and
                            // ImageButtonX enabled while more matches remain.
                            if (this.HueValue + 1 == this.ContrastValue)
                            {
                                this.FontButtonX.Text = "Search";
                                this.SaturationValue = 0;
                                this.IsAutoAdjust = false;
                            }
                            else
                            {
                                this.ImageButtonX.Enabled = true;
                                this.FontButtonX.Enabled = false;
                                this.IsAutoAdjust = true;
                            }
                        }
                        else
                        {
                            this.SaturationValue = this.HueValue;
                            break;
                        }
                        this.HueValue++;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        private void OnFindNextClick(object sender, EventArgs e)
        {
            this.FindNextMatch();
        }
        /// <summary>
        /// Any change to non-blank search text cancels the search in progress and turns FontButtonX
        /// back on as the Search button. Blank or whitespace-only text only disables it.
        /// </summary>
        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FontTextBox.Text.Trim().Length != 0)
                {
                    this.SaturationValue = 0;
                    this.IsAutoAdjust = false;
                    this.FontButtonX.Text = "Search";
                    this.FontButtonX.Enabled = true;
                    this.ImageButtonX.Enabled = false;
                }
                else
                {
                    this.FontButtonX.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
        private void OnSearchKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter ('\r') starts the same step as the button, but only when the text is not
                // blank after trimming.
                if (e.KeyChar == '\r' && this.FontTextBox.Text.Trim() != "")
                {
                    this.FindNextMatch(); 
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Puts the 3D text control back to default settings: background gradient, a
        /// yellow-to-green horizontal fill, zoom 100 with no offset, no extrusion, sample text,
        /// rotate drag mode, and the matching slider and combo box values.
        /// </summary>
        private void ResetText3D()
        {
            try
            {
                this.IsGridShown = false;

                this.psviewer._n3dText.Background().FillEffect().SetPredefinedAdvancedGradient(N3DTEXTLib.PAGradientScheme.pagsScheme11, 1);
 

                // ColorTranslator.ToOle gives a signed int in OLE BGR order, and Convert.ToUInt32
                // turns it into the unsigned value that SetGradient takes. A negative value would
                // throw OverflowException, but these named colours are positive.
                uint oleColor = System.Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow));
                uint oleColor2 = System.Convert.ToUInt32(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Green));

                this.psviewer._n3dText.FillEffect().SetGradient(N3DTEXTLib.FEGradientStyle.fegsHorizontal, N3DTEXTLib.FEGradientVariant.fegvVariant2, oleColor, oleColor2);
                this.psviewer._n3dText.Get3DView().Zoom = 100f;
                this.psviewer._n3dText.Get3DView().OffsetX = 0f;
                this.psviewer._n3dText.Get3DView().OffsetY = 0f;
                this.psviewer._n3dText.Text = "Type Text";
                // The sample text is put into WidthTextBox as well, so the box shows the same text
                // as the control.
                this.WidthTextBox.Text = "Type Text";
                // Update is called after the text changes; the transparency, slider and extrusion
                // settings follow it.
                this.psviewer._n3dText.Update();
                this.psviewer._n3dText.FillEffect().Transparency = 0;
                this.AdjustSliderTwo.Value = 270;
                this.AdjustSliderOne.Value = 0;
                this.psviewer._n3dText.TextExtrusion = 0f;
                // The slider is set by which side of 90 the current elevation lies on: above 90 it
                // becomes 91, below 90 it becomes 90, and at exactly 90 it keeps its value.
                if (this.psviewer._n3dText.Get3DView().Elevation > 90f)
                {
                    this.ListSlider.Value = 91;
                }
                else if (this.psviewer._n3dText.Get3DView().Elevation < 90f)
                {
                    this.ListSlider.Value = 90;
                }
                this.psviewer._n3dText.EventManager().MouseDragMode = N3DTEXTLib.MouseDragMode.mdmRotate;
                this.SizeButtonTwo.Checked = true;
                this.textStyleComboBox.SelectedIndex = 3;
                // Clears pnl3dControls and the caption of bar3dTextControls.
                this.psviewer.pnl3dControls.Controls.Clear();
                this.psviewer.bar3dTextControls.Text = string.Empty;
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage("Save removebg cache file!");
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }       
        }
        /// <summary>
        /// Resets the 3D text at once when AppState.IsPaintNeeded is set. Otherwise it asks whether
        /// to flatten first.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            try
            {
                if (AppState.IsPaintNeeded)
                {
                    this.ResetText3D();
                }
                else
                {
                    DialogResult dialogResult = DialogResult.None;
                    dialogResult = MessageBoxEx.Show("You need to make Flatten before clear 3d Text. Do you want to do now ?", "3D Text", MessageBoxButtons.YesNoCancel);
                    if (dialogResult == DialogResult.Yes)
                    {
                        // After SaveDocument the flag is checked again, and the reset only runs if
                        // saving set IsPaintNeeded.
                        this.SaveDocument();
                        if (AppState.IsPaintNeeded)
                        {
                            this.ResetText3D();
                        }
                    }
                    else if (dialogResult == System.Windows.Forms.DialogResult.No)
                    {
                        // Choosing No resets without saving and sets IsPaintNeeded, so later
                        // resets run without asking again.
                        this.ResetText3D();
                        AppState.IsPaintNeeded = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Log.LogError(ex.ToString());
            }        
        }
        /// <summary>
        /// Also runs when the button is unchecked, but in that case it does nothing.
        /// </summary>
        private void OnImageEffectChecked(object sender, EventArgs e)
        {
            try
            {
                if (this.ImageButtonOne.Checked)
                {
                    // activeEffectItem is set before AurigmaChangeEffects is called. The viewers,
                    // the ImageButtonize tool and its saved settings are set up only when that
                    // call returns true.
                    this.activeEffectItem = this.ImageButtonOne;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        ImageButtonize imageButtonize = new ImageButtonize();
                        // The tool gets the original bitmap and its viewer together with the
                        // working bitmap and raster viewers, so it reads from the original and
                        // shows results in the others.
                        imageButtonize.SetControls(this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer);
                        this.ShowToolControl(imageButtonize);
                        // The settings are looked up by the button's Tag text.
                        this.LoadSettingsFor(this.ImageButtonOne.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }
    }
}
