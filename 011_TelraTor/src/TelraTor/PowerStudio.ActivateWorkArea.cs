/*
 * Rearranges the main window's work area to suit whichever ribbon tab is checked. The tabs are
 * tested in a fixed order: 3D text, image, library, font, view, and a final branch for any other
 * tab. Each branch refreshes the quick toolbar, closes the dock tabs that belong to other modes,
 * shows and brings forward its own viewer in psviewer while hiding the rest, and then records the
 * active mode through SetCustomizeModeFlags. Each branch does its work only while its own boolean
 * guard field is false. Exceptions are logged and never rethrown, so a failure partway through
 * leaves the layout half switched.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using N3DTEXTLib;
using Support;


namespace TelraTor
{
    public sealed partial class PowerStudio
    {
        /// <summary>
        /// Only the first checked tab in the if/else chain is handled. The 3D text, image, library
        /// and final branches each catch their own exceptions and log them to a different log
        /// object. Exceptions in the font and view branches reach the outer catch at the end.
        /// </summary>
        public void ThreeDTextActive()
        {
            try
            {
                if (rbnTab3dText.Checked)
                {
                    try
                    {
                        // The whole 3D text layout is skipped while IsLoadingComplete is true, so
                        // the screen keeps whatever state it already had.
                        if (IsLoadingComplete == false)
                        {
                            RefreshQuickToolbar();

                            StartButton.Enabled = true;
                            undoToolStripMenuItem.Enabled = true;
                            redoButton.Visible = false;
                            FlipButton.Visible = false;

                            // The colour filter, shape resize and layout dock tabs belong to other
                            // modes and are closed before the 3D text controls are shown.
                            this.HistogramBar.CloseDockTab(dockTabColorFilter);
                            this.dockContainerShapeSize.CloseDockTab(dockTabShapeResize);

                            this.dockContainerLayout.CloseDockTab(dockTabLayoutChange);


                            ribbonLayoutBar.Visible = true;

                            this.ribbonLayoutBar.Text = StringResourceTable.ReadInternedString(43166);
                            // The counter rises by one on every entry into this branch and is
                            // never reset here. It is checked further down so that the default
                            // fills are applied on one entry only. For example, if it starts at 0,
                            // the first entry makes it 1 and applies the fills, and the second
                            // entry makes it 2 and leaves the current fills alone.
                            ThreeDClickCount = ThreeDClickCount + 1;
                            LeftItemPanel.Visible = false;
                            RightItemPanel.Visible = false;
                            leftPane.Visible = false;




                            // The 3D text left pane is created on first use and the same instance
                            // is reused on later entries. Later code in the image branch hides
                            // this instance.
                            if (textLeftPane3d == null)
                            {
                                textLeftPane3d = new _3dTextLeftpane();
                            }


                            // LeftPanel may have been disabled elsewhere. It must be enabled, or
                            // the pane added below could not be used.
                            if (!this.LeftPanel.Enabled)
                            {
                                this.LeftPanel.Enabled = true;
                            }

                            textLeftPane3d.Visible = true;


                            this.LeftPanel.Controls.Add(textLeftPane3d);

                            // Docking is set after the pane joins LeftPanel, so it fills that
                            // panel.
                            textLeftPane3d.Dock = DockStyle.Fill;

                            // Passes the 3D controls panel, the 3D text control, the zoom label,
                            // both sliders and the dock container to the pane, so the pane can
                            // work on them directly.
                            textLeftPane3d.GetControlsName(psviewer.pnl3dControls, psviewer._n3dText, ZoomLabel, AdjustSliderTwo, ListSlider, psviewer.dockContainer3dControls);
                            psviewer.pnl3dControls.BackColor = Color.White;

                            psviewer.pnl3dText.AutoScroll = true;

                            psviewer.lblrstrOrigianalImg.Text = StringResourceTable.ReadInternedString(43181);

                            // Several viewers share the same area of psviewer. BringToFront puts
                            // the 3D text control on top, and Redraw turns its drawing back on.
                            psviewer._n3dText.Visible = true;
                            psviewer._n3dText.BringToFront();
                            psviewer._n3dText.Redraw = true;

                            psviewer.bar3dTextControls.Visible = true;
                            psviewer.dockContainer3dControls.Visible = true;
                            psviewer.bar3dTextControls.BringToFront();

                            // Hides every other viewer and the library side panels, so that only
                            // the 3D text control is visible.
                            psviewer.webBrowserHelp.Visible = false;
                            psviewer.bmpViewerOriginal.Visible = false;
                            psviewer.bmpViewerTempSave.Visible = false;
                            psviewer.rstrOriginalViewer.Visible = false;
                            psviewer.rstrImgListBackground.Visible = false;
                            psviewer.MultiLayerbmpViewer.Visible = false;

                            psviewer.pnlLibraryBackgroundLeft.Visible = false;
                            psviewer.pnlLibraryBackgroundRight.Visible = false;


                            labelItem1.Visible = false;
                            psviewer.lblrstrOrigianalImg.Visible = true;
                            advTree1.Visible = false;
                            textClk.Visible = true;
                            backgroundClk.Visible = true;
                            textClk.Visible = false;

                            this.backgroundClk.Refresh();
                            ribbonLayoutBar.Refresh();
                            ribbonLayoutBar.DockTabControl.Refresh();
                            Color cBackColor;
                            Color cForeColor;

                            // ColorConverter turns colour names into Color values. A name it does
                            // not recognise throws an exception, which the catch below logs, and
                            // the remaining layout steps are then skipped.
                            string textBackColor = StringResourceTable.ReadInternedString(43198);
                            string textForeColor = "Green";

                            ColorConverter converter = new ColorConverter();
                            cBackColor = (Color)converter.ConvertFromString(textBackColor);
                            cForeColor = (Color)converter.ConvertFromString(textForeColor);

                            // The default background gradient and text fill are applied only when
                            // the counter is exactly 1.
                            if (ThreeDClickCount == 1)
                            {
                                psviewer._n3dText.Background().FillEffect().SetPredefinedAdvancedGradient(PAGradientScheme.pgsTRI_LIGHTNING, 1);
                                // ColorTranslator.ToOle returns the colour as 0x00BBGGRR, and the
                                // COM call needs an unsigned value. Yellow (255,255,0) becomes
                                // 0x00FFFF = 65535, and Green (0,128,0) becomes 0x008000 = 32768.
                                psviewer._n3dText.FillEffect().SetGradient(FEGradientStyle.fegsGRADIENT, FEGradientVariant.fegvRADIAL_CENTERED, Convert.ToUInt32(ColorTranslator.ToOle(Color.Yellow)), Convert.ToUInt32(ColorTranslator.ToOle(Color.Green)));
                            }
                            // After the visibility and fill changes, the control, its panels and
                            // the bar layout are redrawn and recalculated.
                            psviewer._n3dText.Refresh();
                            psviewer.pnl3dControls.Refresh();
                            psviewer.pnl3dText.Refresh();
                            psviewer.bar3dTextControls.RecalcLayout();

                            FontSizeSlider.Visible = false;
                            cmdRedo.Visible = false;

                            // Only an exact 1024x768 or 1920x1080 control size triggers a size
                            // adjustment. A size such as 1280x720 matches neither check and is
                            // left as it is.
                            if (psviewer._n3dText.Width == 1024)
                            {
                                if (psviewer._n3dText.Height == 768)
                                {
                                    Apply1024ViewerSize();
                                }
                            }
                            if (psviewer._n3dText.Width == 1920)
                            {
                                if (psviewer._n3dText.Height == 1080)
                                {
                                    Apply1080ViewerSize();
                                }
                            }


                            // IsZooming is set to true only by the view branch. Every other branch
                            // clears it.
                            IsZooming = false;

                            SetTabVisibilityFlags(false, false, true);
                            // Each branch passes true in exactly one position of
                            // SetCustomizeModeFlags: library first, final branch second, image
                            // third, 3D text fourth, font fifth and view sixth.
                            // SetTabVisibilityFlags is used the same way, with the final branch,
                            // image and 3D text taking the first, second and third positions.
                            SetCustomizeModeFlags(false, false, false, true, false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Log.LogError(ex.ToString());
                    }
                }
                else if (rbnTabImage.Checked)
                {
                    try
                    {
                        // The image layout runs only while IsFocusSet is false.
                        if (IsFocusSet == false)
                        {
                            RefreshQuickToolbar();
                            StartButton.Enabled = true;
                            FlipButton.Visible = true;
                            redoButton.Visible = true;

                            HistogramBar.CloseDockTab(dockTabColorFilter);
                            dockContainerShapeSize.CloseDockTab(dockTabShapeResize);

                            // Closes the 3D controls dock tab in psviewer that the 3D text branch
                            // opened.
                            psviewer.bar3dTextControls.CloseDockTab(psviewer.dockContainer3dControls);

                            this.dockContainerLayout.Visible = true;
                            this.dockTabLayoutChange.Visible = true;

                            this.leftPane.Visible = true;
                            // The three left-pane groups each get a third of backgroundClk's
                            // height, using integer division. A height of 600 gives 200 each, and
                            // 601 also gives 200 each, so up to two pixels are left over.
                            leftPane.groupPnlLayers.Height = backgroundClk.Height / 3;
                            leftPane.groupPnlObjects.Height = backgroundClk.Height / 3;
                            leftPane.pnlControls.Height = backgroundClk.Height / 3;

                            // redoButton and FlipButton are enabled according to whether the
                            // multi-layer viewer can currently redo or undo.
                            redoButton.Enabled = psviewer.MultiLayerbmpViewer.CanRedo;
                            FlipButton.Enabled = psviewer.MultiLayerbmpViewer.CanUndo;

                            psviewer.MultiLayerbmpViewer.Visible = true;
                            psviewer.MultiLayerbmpViewer.BringToFront();


                            textLeftPane3d.Visible = false;


                            // leftPane is placed in panelEx2, filled and bound to the multi-layer
                            // viewer through getControls.
                            this.panelEx2.Controls.Add(leftPane);
                            leftPane.Dock = DockStyle.Fill;
                            leftPane.getControls(psviewer.MultiLayerbmpViewer);

                            if (!this.LeftPanel.Enabled)
                            {
                                this.LeftPanel.Enabled = true;
                            }
                            leftPane.Visible = true;
                            this.ribbonLayoutBar.Visible = true;


                            this.ribbonLayoutBar.Text = StringResourceTable.ReadInternedString(43209);
                            this.dockContainerShapeSize.Text = StringResourceTable.ReadInternedString(43258);
                            psviewer.lblrstrOrigianalImg.Visible = true;
                            psviewer.lblrstrOrigianalImg.Text = StringResourceTable.ReadInternedString(43279);

                            psviewer.rstrOriginalViewer.Visible = false;
                            labelItem1.Visible = false;
                            LeftItemPanel.Visible = false;
                            RightItemPanel.Visible = false;

                            psviewer.rstrImgListBackground.Visible = false;
                            psviewer._n3dText.Visible = false;
                            psviewer.bar3dTextControls.Visible = false;
                            psviewer.pnlLibraryBackgroundLeft.Visible = false;
                            psviewer.pnlLibraryBackgroundRight.Visible = false;
                            textClk.Visible = false;
                            backgroundClk.Visible = false;
                            advTree1.Visible = true;


                            // The first entry is selected only when the list has items. Setting
                            // SelectedIndex to 0 on an empty list would throw.
                            if (ProgressListBox.Items.Count > 0)
                            {
                                ProgressListBox.SelectedIndex = 0;
                            }
                            // The layers list is rebuilt only while IsColorPicking is true.
                            if (IsColorPicking == true)
                            {
                                UpdateLayersListBox();
                            }

                            FontSizeSlider.Visible = true;
                            cmdRedo.Visible = false;

                            ToolBar.RecalcLayout();
                            this.dockContainerLayout.RecalcLayout();
                            IsZooming = false;

                            SetTabVisibilityFlags(false, true, false);

                            // The saved combo index is read from an INI file under the common
                            // application data folder, and only when that file exists. The same
                            // path is passed to ReadValue.
                            IniFile iniFile = new IniFile();
                            string sSavingPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649);
                            FileInfo fileCheckPath = new FileInfo(sSavingPath);
                            if (fileCheckPath.Exists)
                            {
                                // IsCapturing is false only while the index is being assigned, and
                                // it is true afterwards, whatever its value was before.
                                IsCapturing = false;
                                // Convert.ToInt32 throws if the stored value is not numeric, and
                                // SelectedIndex throws if the number is out of range. Both
                                // exceptions end up in the catch below.
                                ProgressComboBox.SelectedIndex = Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(23599), StringResourceTable.ReadInternedString(23626), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)).ToString());
                                IsCapturing = true;
                            }

                            SetCustomizeModeFlags(false, false, true, false, false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.AppErrorLog.LogError(ex.ToString());
                    }
                }
                else if (rbnTabLibrary.Checked)
                {
                    try
                    {
                        // The library layout runs only while IsSnapEnabled is false.
                        if (IsSnapEnabled == false)
                        {
                            RefreshQuickToolbar();
                            StartButton.Enabled = true;
                            FlipButton.Visible = false;
                            redoButton.Visible = false;

                            // All four foreign dock tabs are closed here, including the 3D
                            // controls tab.
                            HistogramBar.CloseDockTab(dockTabColorFilter);
                            dockContainerShapeSize.CloseDockTab(dockTabShapeResize);
                            dockContainerLayout.CloseDockTab(dockTabLayoutChange);
                            psviewer.bar3dTextControls.CloseDockTab(psviewer.dockContainer3dControls);
                            this.ribbonLayoutBar.Text = StringResourceTable.ReadInternedString(39700);
                            textClk.Visible = true;

                            // The library image list and its two side panels are the only viewer
                            // content shown in this mode.
                            psviewer.rstrImgListBackground.Visible = true;
                            psviewer.rstrImgListBackground.BringToFront();

                            psviewer.pnlLibraryBackgroundLeft.Visible = true;
                            psviewer.pnlLibraryBackgroundRight.Visible = true;
                            cmdRedo.Visible = false;

                            psviewer.lblrstrOrigianalImg.Visible = true;
                            this.labelItem1.Visible = true;
                            this.cmdTempSave.Visible = true;
                            this.cmdSave.Visible = true;
                            psviewer.lblrstrOrigianalImg.Text = StringResourceTable.ReadInternedString(43308);
                            psviewer.rstrOriginalViewer.Visible = false;
                            psviewer.bmpViewerOriginal.Visible = false;

                            this.ribbonLayoutBar.Visible = true;
                            // AutoScroll on the 3D text panel is turned off here, while the 3D
                            // text branch turns it back on.
                            psviewer.pnl3dText.AutoScroll = false;

                            psviewer._n3dText.Visible = false;
                            psviewer.MultiLayerbmpViewer.Visible = false;
                            psviewer.bmpViewerTempSave.Visible = false;
                            psviewer.webBrowserHelp.Visible = false;
                            // Hides the OK, Cancel and four progress buttons and the keep-size
                            // check box. The final branch makes all of them visible again.
                            this.OkButton.Visible = false;
                            this.CancelButton.Visible = false;
                            this.ProgressButtonXTwo.Visible = false;
                            this.ProgressButtonXThree.Visible = false;
                            this.ProgressButtonXFour.Visible = false;
                            this.ProgressButtonX.Visible = false;
                            this.chbKeepImageSize.Visible = false;


                            psviewer.bar3dTextControls.Visible = false;
                            advTree1.Visible = false;
                            backgroundClk.Visible = false;
                            FontSizeSlider.Visible = false;
                            cmdRedo.Visible = false;
                            IsZooming = false;

                            SetCustomizeModeFlags(true, false, false, false, false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.SessionHost.MainSession.LogError(ex.ToString());
                    }
                }
                else if (FontRibbonTab.Checked)
                {
                    // This validation runs only when IsSnapEnabled is true and IsHighlighted is
                    // false. Each failed check sets the library tab as checked and returns, so no
                    // font layout is applied.
                    if (IsSnapEnabled == true && IsHighlighted == false)
                    {
                        // If applyAndCloseItem is checked, or the category list has index 0 or 1
                        // selected, a message is shown and the selection goes back to the library
                        // tab.
                        if (applyAndCloseItem.Checked || categoryListBox.SelectedIndex == 0 || categoryListBox.SelectedIndex == 1)
                        {
                            DialogResult result2 = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(43325), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);

                            rbnTabLibrary.Checked = true;
                            return;

                        }
                        else
                        {
                            // With no library image selected, an information message is shown and
                            // the selection goes back to the library tab.
                            if (psviewer.rstrImgListBackground.SelectedItems.Count == 0)
                            {
                                DialogResult result2 = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(43601), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);

                                rbnTabLibrary.Checked = true;
                                return;
                            }
                            if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                            {

                                RefreshQuickToolbar();

                                sLibraryImageFile = string.Empty;
                                // The file path comes from the Tag of the first selected item.
                                sLibraryImageFile = Convert.ToString(psviewer.rstrImgListBackground.SelectedItems[0].Tag);
                                FileInfo fCheck = new FileInfo(sLibraryImageFile);

                                // If the file is missing, PromptUpgrade is called before the file
                                // is checked a second time.
                                if (!fCheck.Exists)
                                {
                                    PromptUpgrade();
                                }

                                // A new FileInfo is created because FileInfo can keep its earlier
                                // existence state. A fresh instance sees any file that
                                // PromptUpgrade has just created.
                                fCheck = new FileInfo(sLibraryImageFile);

                                if (fCheck.Exists)
                                {
                                    // The chosen library image is loaded into the temp-save
                                    // viewer. If the file is still missing, the selection goes
                                    // back to the library tab instead.
                                    psviewer.bmpViewerTempSave.Bitmap.Load(sLibraryImageFile);
                                }
                                else
                                {
                                    rbnTabLibrary.Checked = true;
                                    return;
                                }

                            }

                        }

                    }
                    // The font layout below runs whenever IsHighlighted is false, whether or not
                    // the validation above took place.
                    if (IsHighlighted == false)
                    {
                        RefreshQuickToolbar();
                        UpdateTabVisibility();
                        ViewRadioButtonThree.Checked = true;

                        // tabname is compared with resource strings to choose where the width and
                        // height in the two text boxes come from: the original bitmap, the
                        // multi-layer workspace, or the temp-save bitmap.
                        if (tabname == StringResourceTable.ReadInternedString(23599))
                        {
                            this.ListTextBoxOne.TextBox.Text = psviewer.bmpViewerOriginal.Bitmap.Width.ToString();
                            this.ListTextBoxTwo.TextBox.Text = psviewer.bmpViewerOriginal.Bitmap.Height.ToString();
                        }
                        if (tabname == StringResourceTable.ReadInternedString(40595))
                        {
                            // Before the workspace size is shown, the multi-layer image is saved
                            // and the returned path is stored in exportPath.
                            exportPath = MultiLayerImageSave();
                            psviewer.bmpViewerTempSave.Visible = true;
                            psviewer.bmpViewerTempSave.BringToFront();
                            this.ListTextBoxOne.TextBox.Text = psviewer.MultiLayerbmpViewer.WorkspaceWidth.ToString();
                            this.ListTextBoxTwo.TextBox.Text = psviewer.MultiLayerbmpViewer.WorkspaceHeight.ToString();
                        }
                        if (tabname == StringResourceTable.ReadInternedString(39700))
                        {
                            psviewer.bmpViewerTempSave.Visible = true;
                            psviewer.bmpViewerTempSave.BringToFront();
                            this.ListTextBoxOne.TextBox.Text = psviewer.bmpViewerTempSave.Bitmap.Width.ToString();
                            this.ListTextBoxTwo.TextBox.Text = psviewer.bmpViewerTempSave.Bitmap.Height.ToString();

                        }

                        HistogramBar.CloseDockTab(dockTabColorFilter);
                        dockContainerShapeSize.CloseDockTab(dockTabShapeResize);

                        // The background, text and tree tabs are closed from the ribbon layout
                        // bar, along with the other modes' dock tabs.
                        this.ribbonLayoutBar.CloseDockTab(backgroundClk);
                        this.ribbonLayoutBar.CloseDockTab(textClk);
                        this.ribbonLayoutBar.CloseDockTab(advTree1);
                        this.dockContainerLayout.CloseDockTab(dockTabLayoutChange);
                        psviewer.lblrstrOrigianalImg.Text = StringResourceTable.ReadInternedString(43763);
                        psviewer.bar3dTextControls.CloseDockTab(psviewer.dockContainer3dControls);

                        this.labelItem1.Visible = false;
                        psviewer.bar3dTextControls.Visible = false;

                        this.FontSizeSlider.Visible = false;
                        this.cmdRedo.Visible = false;

                        // When tabname matches this resource string, the 3D text control's size is
                        // adjusted first and then copied into the two text boxes.
                        if (tabname == StringResourceTable.ReadInternedString(40638))
                        {
                            if (psviewer._n3dText.Width == 1024)
                            {
                                if (psviewer._n3dText.Height == 768)
                                {
                                    Apply1024ViewerSize();
                                }
                            }
                            // Both size checks apply the same exact-match rules as the 3D text
                            // branch.
                            if (psviewer._n3dText.Width == 1920 && psviewer._n3dText.Height == 1080)
                            {
                                Apply1080ViewerSize();
                            }

                            ListTextBoxOne.TextBox.Text = psviewer._n3dText.Width.ToString();
                            ListTextBoxTwo.TextBox.Text = psviewer._n3dText.Height.ToString();
                        }

                        SetCustomizeModeFlags(false, false, false, false, true, false);
                    }


                }
                else if (ViewRibbonTab.Checked)
                {
                    // The view layout runs only while IsLayerLocked is false.
                    if (IsLayerLocked == false)
                    {
                        RefreshQuickToolbar();

                        this.progressBarItem1.Visible = true;
                        this.ToolBar.RecalcLayout();

                        // The help browser becomes the visible viewer. Every other psviewer viewer
                        // and panel is hidden below.
                        psviewer.webBrowserHelp.Visible = true;
                        psviewer.webBrowserHelp.BringToFront();
                        psviewer.webBrowserHelp.Show();


                        HistogramBar.CloseDockTab(dockTabColorFilter);
                        dockContainerShapeSize.CloseDockTab(dockTabShapeResize);
                        this.ribbonLayoutBar.CloseDockTab(backgroundClk);
                        this.ribbonLayoutBar.CloseDockTab(textClk);
                        this.ribbonLayoutBar.CloseDockTab(advTree1);
                        dockContainerLayout.CloseDockTab(dockTabLayoutChange);
                        psviewer.bar3dTextControls.CloseDockTab(psviewer.dockContainer3dControls);


                        psviewer.lblrstrOrigianalImg.Visible = false;
                        this.labelItem1.Visible = false;

                        psviewer.bar3dTextControls.Visible = false;
                        psviewer.rstrImgListBackground.Visible = false;

                        psviewer.rstrOriginalViewer.Visible = false;
                        psviewer.bmpViewerOriginal.Visible = false;
                        psviewer.bmpViewerTempSave.Visible = false;
                        psviewer.MultiLayerbmpViewer.Visible = false;

                        psviewer.pnlLibraryBackgroundLeft.Visible = false;
                        psviewer.pnlLibraryBackgroundRight.Visible = false;



                        psviewer._n3dText.Visible = false;

                        FontSizeSlider.Visible = false;
                        cmdRedo.Visible = false;

                        // This is the only branch that sets IsZooming to true.
                        IsZooming = true;

                        SetCustomizeModeFlags(false, false, false, false, false, true);
                    }
                }
                else
                {
                    try
                    {
                        // The final branch handles any other checked tab, and only while
                        // IsSelectionLocked is false.
                        if (IsSelectionLocked == false)
                        {

                            RefreshQuickToolbar();


                            textClk.Visible = false;
                            advTree1.Visible = false;

                            this.redoButton.Visible = true;
                            this.FlipButton.Visible = true;

                            this.ribbonLayoutBar.Visible = true;
                            backgroundClk.Visible = true;
                            // SlideButtonOne and FlipButton are both enabled only when the
                            // original bitmap is not empty.
                            SlideButtonOne.Enabled = FlipButton.Enabled = !psviewer.bmpViewerOriginal.Bitmap.IsEmpty;
                            this.ribbonLayoutBar.Text = StringResourceTable.ReadInternedString(43166);

                            psviewer.lblrstrOrigianalImg.Visible = true;
                            psviewer.lblrstrOrigianalImg.Text = StringResourceTable.ReadInternedString(43826);

                            this.labelItem1.Visible = true;
                            this.ribbonLayoutBar.Visible = true;
                            this.HistogramBar.Visible = true;
                            this.cmdTempSave.Visible = false;
                            this.cmdSave.Visible = false;
                            this.dockContainerShapeSize.Text = StringResourceTable.ReadInternedString(43857);
                            this.leftPane.Visible = false;

                            // Shows the colour filter, shape resize, histogram and advanced
                            // panels, which the other branches close.
                            this.dockTabColorFilter.Visible = true;
                            this.dockTabShapeResize.Visible = true;
                            this.LeftItemPanel.Visible = true;
                            this.RightItemPanel.Visible = true;
                            this.pnlHistogram.Visible = true;
                            this.dockTabAdvanceanced.Visible = true;
                            this.cmdRedo.Visible = true;
                            this.ToolBar.RecalcLayout();

                            psviewer.rstrImgListBackground.Visible = false;
                            psviewer.bmpViewerTempSave.Visible = false;
                            psviewer._n3dText.Visible = false;
                            psviewer.MultiLayerbmpViewer.Visible = false;
                            psviewer.pnlLibraryBackgroundLeft.Visible = false;
                            psviewer.pnlLibraryBackgroundRight.Visible = false;

                            this.OkButton.Visible = true;
                            this.CancelButton.Visible = true;
                            this.ProgressButtonXTwo.Visible = true;
                            this.ProgressButtonXThree.Visible = true;
                            this.ProgressButtonXFour.Visible = true;
                            this.ProgressButtonX.Visible = true;
                            this.chbKeepImageSize.Visible = true;

                            psviewer.bar3dTextControls.Visible = false;
                            psviewer.bar3dTextControls.CloseDockTab(psviewer.dockContainer3dControls);
                            dockContainerLayout.CloseDockTab(dockTabLayoutChange);
                            this.backgroundClk.Refresh();

                            // Both original viewers are made visible. IsNewImage then decides
                            // which one is brought to the front and whether the three interaction
                            // buttons are enabled.
                            psviewer.bmpViewerOriginal.Visible = true;
                            psviewer.rstrOriginalViewer.Visible = true;

                            if (!IsNewImage)
                            {
                                psviewer.rstrOriginalViewer.BringToFront();
                                UpdateInteractionButtonsEnabled(true, true, true);
                            }
                            else
                            {
                                psviewer.bmpViewerOriginal.BringToFront();
                                UpdateInteractionButtonsEnabled(false, false, false);
                            }

                            FontSizeSlider.Visible = false;
                            cmdRedo.Visible = true;

                            IsZooming = false;
                            SetTabVisibilityFlags(true, false, false);

                            // Restores the combo index the same way as the image branch, but into
                            // ListComboBox, with IsCapturing cleared only during the assignment.
                            IniFile iniFile = new IniFile();
                            string sSavingPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649);
                            FileInfo fileCheckPath = new FileInfo(sSavingPath);
                            if (fileCheckPath.Exists)
                            {
                                IsCapturing = false;
                                ListComboBox.SelectedIndex = Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(23599), StringResourceTable.ReadInternedString(23626), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)).ToString());
                                IsCapturing = true;
                            }

                            // When no original bitmap is loaded, ShowNewImageDialog is called
                            // after the layout is in place.
                            if (psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                            {
                                ShowNewImageDialog();
                            }

                            // IsTwainReady is set only in this branch.
                            IsTwainReady = true;
                            SetCustomizeModeFlags(false, true, false, false, false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppState.Logger.LogError(ex.ToString());
                    }

                }
                // This check runs after whichever branch ran. When the shape-size container is
                // hidden, dockMiddleBottom gets its resource text.
                if (dockContainerShapeSize.Visible == false)
                {
                    dockContainerShapeSize.Visible = false;
                    this.dockMiddleBottom.Text = StringResourceTable.ReadInternedString(43876);
                }
            }

            catch (Exception ex)
            {
                // Catches anything the branches did not catch themselves, including all errors
                // from the font and view branches, and logs it without rethrowing.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
