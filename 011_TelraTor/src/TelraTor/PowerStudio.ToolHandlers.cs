namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private void CheckLicenseOnLoad(object d, System.EventArgs e)
        {
            try
            {
                Support.LicenseChecker license = new Support.LicenseChecker();
                license.SetApplicationName(Support.StringResourceTable.ReadInternedString(7292));
                license.SetProductId(Support.LicenseProduct.ProductId);


                if (!license.Load())
                {
                    license.SetDefaultKey(Support.StringResourceTable.ReadInternedString(58939));
                    license.Save();
                }
                if (license.Load())
                {
                    if (license.IsFeatureEnabled(Support.ControlVisibility.ProductKey, false))
                    {
                        Support.AppState.licenseValid = true;
                        if ((int)license.Status == 0)
                        {
                            frmTrialAlert f = new frmTrialAlert();
                            f.lblRemainingDays.Text = Support.StringResourceTable.ReadInternedString(59133) + license.GetRemainingDays().ToString()  + Support.StringResourceTable.ReadInternedString(59152);
                            using (new Support.BusyScope(true))
                            {
                                System.Windows.Forms.DialogResult r = f.ShowDialog();
                            }
                            license = new Support.LicenseChecker();
                            license.SetApplicationName(Support.StringResourceTable.ReadInternedString(7292));
                            license.SetProductId(Support.LicenseProduct.ProductId);
                            	var loaded = license.Load();
                            if ((int)license.Status == 0)
                            {
                                ViewRibbonBarSix.Visible = license.IsFeatureEnabled(Support.ControlVisibility.ProductKey, false);
                                ViewRibbonBarSix.RecalcLayout();
                                var saved = license.Save();
                            }
                        }
                        else
                        {
                            frmTrialAlert f = new frmTrialAlert();
                            f.lblRemainingDays.Text = Support.StringResourceTable.ReadInternedString(59213);
                            f.btnAskLater.Enabled = false;

                            using (new Support.BusyScope(true))
                            {
                                System.Windows.Forms.DialogResult r = f.ShowDialog();
                            }

                            if ((int)license.Status == 0)
                            {
                                var saved = license.Save();
                            }
                        }
                    }
                    else
                    {
                        Support.AppState.licenseValid = false;
                        if ((int)license.Status == 0)
                        {
                            ViewRibbonBarSix.Visible = false;
                        }
                        else
                        {
                            frmNewReg f = new frmNewReg();
                            using (new Support.BusyScope(true))
                            {
                                f.ShowDialog();
                            }
                            license.Load();
                            if ((int)license.Status == 0)
                            {
                                ViewRibbonBarSix.Visible = false;
                                var saved = license.Save();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void ShowHelpPage(object d, System.EventArgs e)
        {
            try
            {
                progressBarItem1.Visible = true;
                ToolBar.RecalcLayout();
                psviewer.webBrowserHelp.Url = new System.Uri(Support.StringResourceTable.ReadInternedString(59254));
                ViewButtonSeven.Checked = false;
                ViewButtonNine.Checked = true;
                ViewButtonEight.Checked = false;
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void ApplyLevelsEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonTen.Checked)
                {
                    activeEffectItem = ListButtonTen;
                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        ImageLevels t = new ImageLevels();
                        t.BackColor = global::System.Drawing.Color.White;
                        t.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                        ShowToolControl(t);
                        LoadSettingsFor(ListButtonTen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        private void ApplyUnsharpMaskEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonTwelve.Checked)
                {
                    activeEffectItem = ListButtonTwelve;
                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        ThreeSliderEffect = new ThreeSliders();
                        ThreeSliderEffect.SetControls(ThreeSliders.TypeConstants.UnsharpMask, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                        ShowToolControl(ThreeSliderEffect);
                        LoadSettingsFor(ListButtonTwelve.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        private void ApplyMaskTransformEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonThirteen.Checked)
                {
                    if (AurigmaChangeEffects())
                    {
                        activeEffectItem = ListButtonThirteen;
                        if (psviewer.bmpViewerOriginal.Bitmap.BitsPerPixel == 32)
                        {
                            System.Windows.Forms.DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(59341), Support.StringResourceTable.ReadInternedString(6746), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                            ListButtonThirteen.Checked = false;
                            contentPanel.Controls.Clear();
                            mainSplitContainer.Panel2Collapsed = true;

                            return;
                        }
                        AddImageViewers();
                        maskTransformEffect = new MaskTransformEffect();
                        maskTransformEffect.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer, SelectionRubberband, ProgressRubberband);
                        ShowToolControl(maskTransformEffect);
                        IsNewImage = true;
                        UpdateInteractionButtonsEnabled(false, false, false);
                        maskTransformEffect.btnImage1Open_Click += new System.EventHandler(btnImage1Open_Click);
                        LoadSettingsFor(ListButtonThirteen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        private void ApplyAverageEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonFourteen.Checked)
                {
                    activeEffectItem = ListButtonFourteen;
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        ToolsliderOnlyOne t = new ToolsliderOnlyOne();
                        t.SetControls(ToolsliderOnlyOne.TypeConstants.Average, psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, Support.StringResourceTable.ReadInternedString(44447), progressBarItem1, ToolBar);
                        ShowToolControl(t);
                        LoadSettingsFor(ListButtonFourteen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {

                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        private void ApplyWaveEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonFifteen.Checked)
                {
                    activeEffectItem = ListButtonFifteen;
                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        WaveEffect t = new WaveEffect();
                        t.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                        ShowToolControl(t);
                        LoadSettingsFor(ListButtonFifteen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
        private void ApplyBlurEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ListButtonSixteen.Checked)
                {
                    activeEffectItem = ListButtonSixteen;
                    if (AurigmaChangeEffects())
                    {
                        AddImageViewers();
                        BlurEffect t = new BlurEffect();
                        t.SetControls(psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                        ShowToolControl(t);
                        LoadSettingsFor(ListButtonSixteen.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }
         private void OnOpenImageClick(object d, System.EventArgs e)
        {
            try
            {
                CutSelectionToClipboard();
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void OnPasteClick(object d, System.EventArgs e)
        {
            try
            {
                PasteFromClipboard();
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void SetArrowInteractiveMode(object d, System.EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = (Leadtools.WinForms.RasterViewerInteractiveMode)5;
                psviewer.rstrOriginalViewer.Cursor = this.Cursor = System.Windows.Forms.Cursors.Arrow;
                UpdateInteractiveModeState(false, false, false);
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void SetRectangleSelectMode(object d, System.EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = (Leadtools.WinForms.RasterViewerInteractiveMode)4;
                psviewer.rstrOriginalViewer.InteractiveRegionType = (Leadtools.WinForms.RasterViewerInteractiveRegionType)1;
                psviewer.rstrOriginalViewer.Cursor = System.Windows.Forms.Cursors.Cross;
                UpdateInteractiveModeState(false, false, false);
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void SetEllipseSelectMode(object d, System.EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = (Leadtools.WinForms.RasterViewerInteractiveMode)4;
                psviewer.rstrOriginalViewer.InteractiveRegionType = (Leadtools.WinForms.RasterViewerInteractiveRegionType)2;
                psviewer.rstrOriginalViewer.Cursor = System.Windows.Forms.Cursors.Cross;
                UpdateInteractiveModeState(false, false, false);
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void SetPanMode(object d, System.EventArgs e)
        {
            try
            {
                psviewer.rstrOriginalViewer.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.None;
                psviewer.rstrOriginalViewer.Cursor = System.Windows.Forms.Cursors.Arrow;
                psviewer.bmpViewerOriginal.Rubberband = null;
                psviewer.bmpViewerOriginal.Navigator = null;
                UpdateInteractiveModeState(false, true, false);
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        protected void OrigianlViewer_Keydown(object sender, System.EventArgs e)
        {
            try
            {
                if (psviewer.rstrOriginalViewer.Image != null)
                {
                    if (psviewer.rstrOriginalViewer.Image.HasRegion)
                    {
                        psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
                    }
                    psviewer.rstrOriginalViewer.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.None;
                    psviewer.rstrOriginalViewer.CombineFloater(true, (Leadtools.ImageProcessing.CombineFastCommandFlags)288);
                    psviewer.rstrOriginalViewer.FloaterImage = null;
                    Support.ViewerSynchronizer c = new Support.ViewerSynchronizer();
                    c.RefreshBackgroundPreview(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                    UpdateInteractiveModeState(false, false, false);
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void ApplyUnderlayEffect(object d, System.EventArgs e)
        {
            try
            {
                if (ProgressButtonThree.Checked)
                {
                    activeEffectItem = ProgressButtonThree;
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        underlayEffect = new UnderlayEffect();
                        underlayEffect.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        ShowToolControl(underlayEffect);
                        underlayEffect.UnderlayImageOpen_Click += new System.EventHandler(UnderlayImageOpen_Click);
                        LoadSettingsFor(ProgressButtonThree.Tag.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        protected void bmpViewerOriginal_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ProgressRubberband.Rectangle = SelectionRubberband.Rectangle;
            }
            catch (System.Exception ex)
            {
                Support.AppState.Logger.LogError(ex.ToString());
            }
        }

        private void RecordMouseDownPoint(object d, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                DragEndPoint = new System.Drawing.Point(e.X, e.Y);
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void TrackSelectionPoint(object d, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                SelectionRubberband.Rectangle = ProgressRubberband.Rectangle;
                Leadtools.Transformer t = new Leadtools.Transformer(rasterViewer.Transform);
                DragEndPoint = System.Drawing.Point.Round(t.PointToLogical(DragEndPoint));
                DragEndPoint = rasterViewer.Image.PointToImage(Leadtools.RasterViewPerspective.TopLeft, DragEndPoint);
                if (!psviewer.rstrOriginalViewer.Image.HasRegion)
                {
                    if (DragEndPoint.X >= 0 && DragEndPoint.Y >= 0)
                    {
                        if (DragEndPoint.X < bitmapViewer.Bitmap.Width)
                        {
                            if (DragEndPoint.Y < bitmapViewer.Bitmap.Height)
                            {
                                if (SwirlFilter != null)
                                {
                                    if (!SwirlFilter.IsDisposed)
                                    {
                                        if (contentPanel.Controls.Contains(SwirlFilter))
                                        {
                                            SwirlFilter.getpoint(DragEndPoint.X, DragEndPoint.Y);
                                        }
                                    }
                                }
                                if (WaterDrop != null)
                                {
                                    if (!WaterDrop.IsDisposed)
                                    {
                                        if (contentPanel.Controls.Contains(WaterDrop))
                                        {
                                            WaterDrop.getpoint(DragEndPoint.X, DragEndPoint.Y);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

         protected void UnderlayImageOpen_Click(object sender, System.EventArgs e)
        {
            ShowNewImageDialog();
        }

        protected void btnxOpen_ImageClick(object sender, System.EventArgs e)
        {
            ShowNewImageDialog();
        }
       
        private void ResetControlFlags(object d, System.Windows.Forms.ControlEventArgs e)
        {
            try
            {
                if (Support.AppState.OverLayPending)
                {
                    Support.AppState.OverLayPending = false;
                }
                if (Support.AppState.UnderlayPending)
                {
                    Support.AppState.UnderlayPending = false;
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #region Import From Device
        private void SelectTwainSource(object d, System.EventArgs e)
        {
            try
            {
                if (!IsTwainAcquiring)
                {
                    IsTwainAcquiring = Leadtools.Twain.TwainSession.IsAvailable(this);
                    if (IsTwainAcquiring)
                    {
                        ScannerSession = new Leadtools.Twain.TwainSession();
                        ScannerSession.Startup(this, Support.StringResourceTable.ReadInternedString(39580), Support.StringResourceTable.ReadInternedString(39627), Support.StringResourceTable.ReadInternedString(39658), Support.StringResourceTable.ReadInternedString(39679), Leadtools.Twain.TwainStartupFlags.None);
                    }
                }
                if (IsTwainAcquiring)
                {
                    var rtrn = ScannerSession.SelectSource(string.Empty);
                }
                else
                {
                    System.Windows.Forms.DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(59438), Support.StringResourceTable.ReadInternedString(6746), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        void AcquireTwainPage()
        {
            try
            {
                if (IsTwainAcquiring)
                {

                    ScannerSession.AcquirePage += new System.EventHandler<Leadtools.Twain.TwainAcquirePageEventArgs>(OnTwainPageAcquired);

                    ApplyTwainTransferMode();

                    ScannerSession.Acquire(Leadtools.Twain.TwainUserInterfaceFlags.Show | Leadtools.Twain.TwainUserInterfaceFlags.Modal);

                    //do not forget to reset the delegate
                    ScannerSession.AcquirePage -= new System.EventHandler<Leadtools.Twain.TwainAcquirePageEventArgs>(OnTwainPageAcquired);
                }
                else
                {
                    System.Windows.Forms.DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(Support.StringResourceTable.ReadInternedString(59438), Support.StringResourceTable.ReadInternedString(6746), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        private void OnAcquireScanClick(object d, System.EventArgs e)
        {
            try
            {

                if (!rbnTabLibrary.Checked)
                {
                    rbnTabLibrary.Checked = true;
                    tabname = Support.StringResourceTable.ReadInternedString(39700);
                    ThreeDTextActive();
                }
                AcquireTwainPage();
                if (IsAquireTwain)
                {
                    libraryPanel.Expanded = true;
                    categoryListBox.SelectedIndex = categoryListBox.Items.Count - 2;
                    this.BringToFront();
                    IsAquireTwain = false;
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        #endregion
    }
}
