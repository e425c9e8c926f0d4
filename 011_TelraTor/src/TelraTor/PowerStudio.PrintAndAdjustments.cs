/*
 * Drives printing and a set of image-adjustment tools on the main ribbon form. Page setup and
 * print preview share the Printer document. Check_PrinterInstalled builds that document only when
 * a printer is installed and hooks OnPrintPage to it; OnPrintPage then draws the raster viewer's
 * current page. Each adjustment handler acts only when its toolbar button is checked and records
 * that button in activeEffectItem. It then asks a gate method whether work may go on, prepares the
 * viewers with ResetViewerState or AddImageViewers, and builds a tool control wired to both viewer
 * pairs. ShowToolControl places that control in contentPanel, and many handlers then load settings
 * keyed by the button's Tag. Errors are caught and logged in every handler, so no exception leaves
 * them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.WinForms;
namespace TelraTor
{
    
    ////////////////////////////////Print Task/////////////////////////////////////////
    
    #region print_Task
    
    /// <summary>
    /// //////////////////Print Task/////////////
    /// </summary>
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        private void OnPageSetupClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The printer document is rebuilt on every page setup, so the dialog always edits
                // a fresh PrintDocument and not one left from an earlier call. If no printer is
                // installed, Printer is null here, the dialog has no document, and any exception
                // this raises ends in the log below.
                Check_PrinterInstalled();
                PrintCopies = 1;
                PageSetupDialog PrintersDialog = new PageSetupDialog();
                // The dialog edits the shared document in place, so page and printer choices made
                // here are what a later preview prints, as long as nothing rebuilds Printer in
                // between.
                PrintersDialog.Document = Printer;
                DialogResult result = PrintersDialog.ShowDialog(this);
            }catch(System.Exception ex){
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Leaves Printer as a new document with OnPrintPage attached when at least one printer is
        /// installed, and as null in all other cases, including when querying the installed
        /// printers throws. Callers therefore test Printer for null instead of catching errors
        /// themselves.
        /// </summary>
        public void Check_PrinterInstalled()
        {
            try
            {
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters != null)
                {
                    if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
                    {
                        // Each call creates a new document and attaches the handler once to it, so
                        // repeated calls never stack several OnPrintPage handlers on one document.
                        Printer = new PrintDocument();
                        Printer.PrintPage += new PrintPageEventHandler(OnPrintPage);
                    }
                    else
                    {
                        // An empty printer list leaves no document, which the preview handler
                        // treats as a reason to show nothing.
                        Printer = null;
                    }
                }
                else
                {
                    Printer = null;
                }
            }
            catch (Exception)
            {
                Printer = null;
            }
        }

        /// <summary>
        /// Print handler for the shared document, called once per page the print or preview engine
        /// asks for. HasMorePages is never set, so it keeps its default of false and each print job
        /// or preview has exactly one page.
        /// </summary>
        private void OnPrintPage(System.Object sender, PrintPageEventArgs e)
        {
            try
            {
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    // The viewer's image is cloned, so the printer works on its own copy and the
                    // image shown on screen is not handed to the printing code.
                    RasterImage rimage = psviewer.rstrOriginalViewer.Image.Clone();
                    RasterImagePrinter rPrinter = new RasterImagePrinter();
                    // Copying the viewer's UseDpi setting makes the printed size follow the same
                    // DPI rule the viewer uses on screen.
                    rPrinter.UseDpi = psviewer.rstrOriginalViewer.UseDpi;
                    // Only the image's current page is printed. For a three-page image showing
                    // page 2, page 2 alone goes to paper.
                    rPrinter.Print(rimage, rimage.Page, e);
                }
                else
                {
                    // With no image loaded, a message is shown from inside the print event and
                    // nothing is drawn, so the page comes out blank.
                    DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(42639), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a preview of the current raster page, building the printer document first if none
        /// exists yet.
        /// </summary>
        private void OnPrintPreviewClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    // The copy count is reset before a missing document is built, matching the
                    // order used in page setup.
                    PrintCopies = 1;
                    // The document is built only when missing, so a document already set up
                    // through page setup is reused with its settings. Page setup, by contrast,
                    // always rebuilds it.
                    if (Printer == null)
                    {
                        Check_PrinterInstalled();
                    }
                    // If the check still leaves Printer null, no printer is installed and the
                    // click ends quietly without a dialog.
                    if (Printer != null)
                    {
                        PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();
                        printPreviewDlg.Icon = this.Icon;
                        // The preview dialog exposes no start-page setting of its own, so its
                        // child controls are searched for the inner preview control.
                        foreach (Control c in printPreviewDlg.Controls)
                        {
                            PrintPreviewControl cControl = c as PrintPreviewControl;
                            if (cControl != null)
                            {
                                // Raster pages count from 1 and StartPage counts from 0, so page 3
                                // of the image becomes StartPage 2.
                                cControl.StartPage = psviewer.rstrOriginalViewer.Image.Page - 1;
                                // Only the first preview control found is set, and the loop stops
                                // there.
                                break;
                            }
                        }
                        printPreviewDlg.Document = Printer;
                        printPreviewDlg.ShowDialog(this);
                    }
                }
                else
                {
                    // Without an image no document is built and only an information message
                    // appears.
                    DialogResult result = MessageBoxEx.Show(this, Support.StringResourceTable.ReadInternedString(42678), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
    #endregion 
    
    ////////////////////////////Color Task (Tools)/////////////////////////////////////
    
    #region Color_Task
    
    /// <summary>
    /// /////////////////////Color_Task/////////////////////
    /// </summary>
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Opens the tint tool for colour images. A grayscale bitmap is refused: the button is
        /// unchecked and the side panel closes.
        /// </summary>
        private void OnAdjustTintClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Nothing happens when the click leaves the button unchecked. Tearing down the
                // tool on uncheck is not done in this handler.
                if (ToolButtonFour.Checked == true)
                {
                    // The grayscale test reads the bitmap viewer's bitmap, while the tool itself
                    // is fed the raster viewer's image, so both viewers are expected to hold the
                    // same picture.
                    if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == false)
                    {
                        // The button is recorded as the active effect before the gate call, so the
                        // gate runs with the new tool already marked active.
                        activeEffectItem = ToolButtonFour;
                        bool WorkAllowed = ChangeEffects();
                        if (WorkAllowed == true)
                        {
                            // Viewer state is reset before the tool control is created, so the
                            // control starts from stretched viewers and the default brightness
                            // value.
                            ResetViewerState();
                            AdjustTint adjusttint = new AdjustTint();
                            adjusttint.BackColor = Color.White;
                            // One AdjustTint control serves several effects, and the TypeConst
                            // argument chooses the tint behaviour. The control receives the
                            // original and preview viewers of both kinds.
                            adjusttint.SetControls(AdjustTint.TypeConst.AdjustTint, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                            this.ShowToolControl(adjusttint);
                            // The settings key is the button's Tag turned into a string. A button
                            // without a Tag throws here, and the exception is logged after the
                            // control is already shown.
                            LoadSettingsFor((((BaseItem)ToolButtonFour).Tag).ToString());
                        }
                    }
                    else if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == true)
                    {
                        DialogResult result = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(42719), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The button is unchecked and the panel cleared and collapsed, so the
                        // interface does not show a selected tool with nothing loaded.
                        ToolButtonFour.Checked = false;
                        contentPanel.Controls.Clear();
                        mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Puts the viewers and buttons into the state shared by the raster-based tools. The main
        /// effects are brightness at 100, both raster viewers stretched, the original raster viewer
        /// shown over the image list background, rotation mode cleared, Cancel enabled and the
        /// image flagged as not new. The bitmap-based tools prepare the viewers through
        /// AddImageViewers instead.
        /// </summary>
        private void ResetViewerState()
        {
            try
            {
                brightnessText.Value = 100;
                // This global flag marks that an effect preview is being shown, for other code in
                // the application that reads it.
                Support.AppState.showingEffect = true;
                // Both raster viewers are stretched, so the original and the preview scale the
                // same way and stay comparable side by side.
                psviewer.rstrOriginalViewer.SizeMode = Leadtools.RasterPaintSizeMode.Stretch;
                rasterViewer.SizeMode = Leadtools.RasterPaintSizeMode.Stretch;
                SetModeChecks(true, false, false);
                SetRasterPreviewVisibility(true, false);
                psviewer.rstrOriginalViewer.Visible = true;
                psviewer.rstrImgListBackground.Visible = false;
                // Any rotation in progress is cancelled, so a rotation mode does not stay active
                // under a newly opened tool.
                if (IsRotating == true)
                {
                    IsRotating = false;
                }
                CancelButton.Enabled = true;
                IsNewImage = false;
                UpdateInteractionButtonsEnabled(true, true, true);
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the automatic colour level tool. There is no grayscale check, and no saved
        /// settings are loaded for it.
        /// </summary>
        private void OnAutoColorLevelClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonSix.Checked == true)
                {
                    activeEffectItem = ToolButtonSix;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        AutoColorLevel autocolor = new AutoColorLevel();
                        autocolor.BackColor = Color.White;
                        autocolor.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(autocolor);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Makes obj the only control in contentPanel and centres it horizontally, keeping its Y
        /// position. Every adjustment handler in this class displays its tool through this method.
        /// </summary>
        private void ShowToolControl(System.Windows.Forms.UserControl obj)
        {
            try
            {
                // Clearing first guarantees that only one tool control is shown at a time.
                contentPanel.Controls.Clear();
                contentPanel.Controls.Add(obj);
                // A new control starts at X 0, so it is normally centred. With a 400-wide panel
                // and a 300-wide control, X becomes (400 - 300) / 2 = 50.
                if (obj.Location.X > -1)
                {
                    obj.Location = new Point((contentPanel.Width - obj.Width) / 2, obj.Location.Y);
                }
                // When the panel is narrower than the control, centring would give a negative X. A
                // 250-wide panel and a 300-wide control give -25, so the control is pinned to the
                // top-left corner instead, which also resets Y to 0.
                if (contentPanel.Width < obj.Width)
                {
                    obj.Location = new Point(0, 0);
                }
                contentPanel.Refresh();
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the colour balance tool for colour images only. Grayscale bitmaps get the same
        /// refusal as the tint tool.
        /// </summary>
        private void OnBalanceColorsClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonSeven.Checked == true)
                {
                    if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == false)
                    {
                        activeEffectItem = ToolButtonSeven;
                        bool WorkAllowed = ChangeEffects();
                        if (WorkAllowed == true)
                        {
                            ResetViewerState();
                            contentPanel.Controls.Clear();
                            BalanceColors bcolors = new BalanceColors();
                            bcolors.BackColor = Color.White;
                            bcolors.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                            this.ShowToolControl(bcolors);
                            LoadSettingsFor((((BaseItem)ToolButtonSeven).Tag).ToString());

                        }
                    }
                    else if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == true)
                    {
                        DialogResult result = MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(42798), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Unchecking and collapsing here leaves the form as it was before the
                        // click.
                        ToolButtonSeven.Checked = false;
                        contentPanel.Controls.Clear();
                        mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the mathematical logic tool. Its control keeps its own background colour, because
        /// none is set here.
        /// </summary>
        private void OnMathematicalLogicClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonFive.Checked == true)
                {
                    activeEffectItem = ToolButtonFive;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        Mathematicallogic math = new Mathematicallogic();
                        math.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(math);
                        LoadSettingsFor((((BaseItem)ToolButtonFive).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the gamma tool on the shared single-slider control. Besides the viewers, it gets a
        /// caption from the string table, the progress bar item and the toolbar.
        /// </summary>
        private void OnGammaClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyTwo.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentyTwo;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        ToolsliderOnlyOne gammacontrol = new ToolsliderOnlyOne();
                        gammacontrol.BackColor = Color.White;
                        // The TypeConstants value chooses gamma among the effects that this one
                        // slider control can apply.
                        gammacontrol.SetControls(ToolsliderOnlyOne.TypeConstants.Gamma, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, Support.StringResourceTable.ReadInternedString(42881), progressBarItem1, ToolBar);
                        this.ShowToolControl(gammacontrol);
                        LoadSettingsFor((((BaseItem)ToolButtonTwentyTwo).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens histogram contrast on the single-slider control. Unlike gamma, it loads no saved
        /// settings.
        /// </summary>
        private void OnHistoContrastClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyThree.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentyThree;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        contentPanel.Controls.Clear();
                        ResetViewerState();
                        ToolsliderOnlyOne ocontrol = new ToolsliderOnlyOne();
                        ocontrol.BackColor = Color.White;
                        ocontrol.SetControls(ToolsliderOnlyOne.TypeConstants.HistoContrast, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, Support.StringResourceTable.ReadInternedString(30513), progressBarItem1, ToolBar);
                        this.ShowToolControl(ocontrol);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Solarize works on the bitmap viewer's image, so it uses the alternate gate and
        /// AddImageViewers instead of ChangeEffects and ResetViewerState.
        /// </summary>
        private void OnSolarizeClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyFour.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentyFour;
                    bool WorkAllowed = AurigmaChangeEffects();
                    if (WorkAllowed == true)
                    {
                        AddImageViewers();
                        ColorInvert Solarize = new ColorInvert();
                        // The colour inversion control is given the bitmap itself, both viewer
                        // pairs and PreviewPictureBox. The Solarize constant selects the effect.
                        Solarize.SetControls(ColorInvert.TypeConstants.Solarize, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, PreviewPictureBox, psviewer.rstrOriginalViewer, rasterViewer);
                        this.ShowToolControl(Solarize);
                        LoadSettingsFor((((BaseItem)ToolButtonTwentyFour).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens posterize on the single-slider control, with no saved settings loaded.
        /// </summary>
        private void OnPosterizeClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyFive.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentyFive;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        contentPanel.Controls.Clear();
                        ToolsliderOnlyOne posterizecontrol = new ToolsliderOnlyOne();
                        posterizecontrol.SetControls(ToolsliderOnlyOne.TypeConstants.Posterize, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, Support.StringResourceTable.ReadInternedString(42922), progressBarItem1, ToolBar);
                        this.ShowToolControl(posterizecontrol);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the colour swapping tool. Its Tag-keyed settings are loaded after it is shown.
        /// </summary>
        private void OnSwapColorsClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentySix.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentySix;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        SwapColors swapselectedcolors = new SwapColors();
                        swapselectedcolors.SetControls(SwapColors.TypeConstant.SwapColors, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(swapselectedcolors);
                        LoadSettingsFor((((BaseItem)ToolButtonTwentySix).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Reuses the SwapColors control with the HistoEqualize constant, so one control class
        /// serves both effects. This handler logs through the session's log instead of the shared
        /// logger used by most handlers here.
        /// </summary>
        private void OnHistoEqualizeClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentySeven.Checked == true)
                {
                    activeEffectItem = ToolButtonTwentySeven;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        contentPanel.Controls.Clear();
                        SwapColors objswappingcolors = new SwapColors();
                        objswappingcolors.BackColor = Color.White;
                        objswappingcolors.SetControls(SwapColors.TypeConstant.HistoEqualize, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(objswappingcolors);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens oilify on the single-slider control, and then its saved settings.
        /// </summary>
        private void OnOilifyClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonEleven.Checked == true)
                {
                    activeEffectItem = ToolButtonEleven;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        ToolsliderOnlyOne objoilfy = new ToolsliderOnlyOne();
                        objoilfy.SetControls(ToolsliderOnlyOne.TypeConstants.Oilify, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, Support.StringResourceTable.ReadInternedString(42957), progressBarItem1, ToolBar);
                        this.ShowToolControl(objoilfy);
                        LoadSettingsFor((((BaseItem)ToolButtonEleven).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the swirl tool on the bitmap path, through the alternate gate and AddImageViewers.
        /// </summary>
        private void OnSwirlClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwelve.Checked == true)
                {
                    activeEffectItem = ToolButtonTwelve;
                    bool WorkAllowed = AurigmaChangeEffects();
                    if (WorkAllowed == true)
                    {
                        AddImageViewers();
                        // Unlike the other tools, which live in local variables, the swirl control
                        // is kept in the SwirlFilter field, so other members of the form can reach
                        // it after this handler returns.
                        SwirlFilter = new SwirlEffect();
                        SwirlFilter.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                        this.ShowToolControl(SwirlFilter);
                        LoadSettingsFor((((BaseItem)ToolButtonTwelve).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens add-noise on the bitmap path with the one-slider control. This handler passes the
        /// progress bar and toolbar, loads no saved settings and logs through the session's log.
        /// </summary>
        private void OnAddNoiseClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonSixteen.Checked == true)
                {
                    activeEffectItem = ToolButtonSixteen;
                    bool WorkAllowed = AurigmaChangeEffects();
                    if (WorkAllowed == true)
                    {
                        AddImageViewers();
                        OneSlider objaddnoise = new OneSlider();
                        objaddnoise.SetControls(OneSlider.TypeConstant.AddNoise, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, progressBarItem1, ToolBar);
                        this.ShowToolControl(objaddnoise);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens intensity balance for colour bitmaps only, through the alternate gate. A grayscale
        /// bitmap is refused the same way as in the tint and balance handlers.
        /// </summary>
        private void OnIntensityBalanceClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonTwentyEight.Checked == true)
                {
                    if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == false)
                    {
                        activeEffectItem = ToolButtonTwentyEight;
                        bool WorkAllowed = AurigmaChangeEffects();
                        if (WorkAllowed == true)
                        {
                            AddImageViewers();
                            IntensityBalance objchargamma = new IntensityBalance();
                            objchargamma.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                            this.ShowToolControl(objchargamma);
                            LoadSettingsFor((((BaseItem)ToolButtonTwentyEight).Tag).ToString());
                        }
                    }
                    else if (psviewer.bmpViewerOriginal.Bitmap.IsGrayScale == true)
                    {
                        // The result of this message is not kept, because the only button is OK.
                        MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(42986), Support.StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ToolButtonTwentyEight.Checked = false;
                        contentPanel.Controls.Clear();
                        mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens glow on the three-slider control. The Glow constant selects the effect, and its
        /// saved settings follow.
        /// </summary>
        private void OnGlowClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonThirteen.Checked == true)
                {
                    activeEffectItem = ToolButtonThirteen;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        ThreeSlidersTools objglow = new ThreeSlidersTools();
                        objglow.SetControls(ThreeSlidersTools.TypeConstants.Glow, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(objglow);
                        LoadSettingsFor((((BaseItem)ToolButtonThirteen).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens wind on the same three-slider control as glow, with the Wind constant selecting
        /// the effect.
        /// </summary>
        private void OnWindClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (ToolButtonFourteen.Checked == true)
                {
                    activeEffectItem = ToolButtonFourteen;
                    bool WorkAllowed = ChangeEffects();
                    if (WorkAllowed == true)
                    {
                        ResetViewerState();
                        ThreeSlidersTools winds = new ThreeSlidersTools();
                        winds.SetControls(ThreeSlidersTools.TypeConstants.Wind, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        this.ShowToolControl(winds);
                        LoadSettingsFor((((BaseItem)ToolButtonFourteen).Tag).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
    }
    #endregion
}
