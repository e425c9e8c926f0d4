/*
 * Lays out the editor's panels, switches the 3D text surface between two fixed pixel sizes,
 * toggles its lighting, sets the zoom of the original image viewer, opens effect tool controls and
 * sends help commands to an embedded browser or to files and dialogs. The resize handlers all lead
 * to centering code that places each child at half of the space left over. Every effect handler
 * follows one sequence: record the checked ribbon button as the active effect, ask
 * AurigmaChangeEffects whether to go on, add the image viewers, bind a new effect to the original
 * and preview viewers, show it, then load settings keyed by the button's Tag. Each handler catches
 * any exception and logs it rather than letting it escape to the caller.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using N3DTEXTLib;
using Support;

namespace TelraTor
{

    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        // Methods
        
        private void CenterPanelControls()
        {
            try
            {
                // Each child is centered horizontally and keeps its Y; a 900-wide panel with a
                // 600-wide control gives X = (900 - 600) / 2 = 150. A child already at a negative
                // X skips this step and stays where it is.
                foreach (UserControl control in this.contentPanel.Controls)
                {
                    if (control.Location.X > -1)
                    {
                        control.Location = new Point((this.contentPanel.Width - control.Width) / 2, control.Location.Y);
                    }
                    // A control wider than the panel would get a negative X from centering (500 -
                    // 600 gives -50), so it is pinned to the top-left corner instead.
                    if (this.contentPanel.Width < control.Width)
                    {
                        control.Location = new Point(0, 0);
                    }
                    // This check runs after the two above, so whenever the panel is wider than
                    // HistogramBar the control ends at the origin whatever the earlier steps set.
                    if (this.contentPanel.Width > this.HistogramBar.Width)
                    {
                        control.Location = new Point(0, 0);
                    }
                }
                // Repaints the panel once, after every child has been moved.
                this.contentPanel.Refresh();
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Shares CenterPanelControls with OnPanelSizeChanged, so layout is the same whether a
        /// child or the panel changes size.
        /// </summary>
        private void OnControlsResized(object sender, EventArgs e)
        {
            this.CenterPanelControls();
        }

        private void OnPanelSizeChanged(object sender, EventArgs e)
        {
            this.CenterPanelControls();
        }

        /// <summary>
        /// Centers pnlHistogram and pnlModifications inside HistogramHost, each by its own width,
        /// with the same half-of-leftover rule. Whether either is centered depends only on
        /// pnlHistogram's X being non-negative.
        /// </summary>
        private void OnHistogramResize(object sender, EventArgs e)
        {
            try
            {
                if (this.pnlHistogram.Location.X > -1)
                {
                    this.pnlHistogram.Location = new Point((this.HistogramHost.Width - this.pnlHistogram.Width) / 2, this.pnlHistogram.Location.Y);
                    this.pnlModifications.Location = new Point((this.HistogramHost.Width - this.pnlModifications.Width) / 2, this.pnlModifications.Location.Y);
                }
                // When the host is narrower than the histogram panel, both panels move to X = 4
                // with their Y kept, so neither gets a negative X.
                if (this.HistogramHost.Width < this.pnlHistogram.Width)
                {
                    this.pnlHistogram.Location = new Point(4, this.pnlHistogram.Location.Y);
                    this.pnlModifications.Location = new Point(4, this.pnlModifications.Location.Y);
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Scroll positions go back to zero first, so that the location set below is measured from
        /// the panel's unscrolled origin.
        /// </summary>
        private void Apply1024ViewerSize()
        {
            try
            {
                if (this.psviewer.pnl3dText.HorizontalScroll.Value > 0)
                {
                    this.psviewer.pnl3dText.HorizontalScroll.Value = 0;
                }
                if (this.psviewer.pnl3dText.VerticalScroll.Value > 0)
                {
                    this.psviewer.pnl3dText.VerticalScroll.Value = 0;
                }
                // Sets the surface to 1024 x 768 pixels.
                this.psviewer._n3dText.Width = 0x400;
                this.psviewer._n3dText.Height = 0x300;
                // When the panel is no larger than the surface in either dimension, the surface
                // sits at the origin and the panel's scrollbars reach the rest.
                if ((this.psviewer.pnl3dText.Width < (0x400 + 1)) && (this.psviewer.pnl3dText.Height < (0x300 + 1)))
                {
                    this.psviewer._n3dText.Location = new Point(0, 0);
                }
                else if ((this.psviewer.pnl3dText.Width > 0x400) || (this.psviewer.pnl3dText.Height > 0x300))
                {
                    // At least one dimension is larger, so the surface is centered on both axes; a
                    // 1280 x 900 panel gives ((1280 - 1024) / 2, (900 - 768) / 2) = (128, 66).
                    this.psviewer._n3dText.Location = new Point((this.psviewer.pnl3dText.Width - this.psviewer._n3dText.Width) / 2, (this.psviewer.pnl3dText.Height - this.psviewer._n3dText.Height) / 2);
                }
                // The two size buttons act as a pair; exactly one is left checked to show which
                // size is applied.
                this.AdjustButtonFourteen.Checked = true;
                this.AdjustButtonFifteen.Checked = false;
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Same steps as Apply1024ViewerSize, but for a 1920 x 1080 surface and with the other
        /// button of the pair checked.
        /// </summary>
        private void Apply1080ViewerSize()
        {
            try
            {
                if (this.psviewer.pnl3dText.HorizontalScroll.Value > 0)
                {
                    this.psviewer.pnl3dText.HorizontalScroll.Value = 0;
                }
                if (this.psviewer.pnl3dText.VerticalScroll.Value > 0)
                {
                    this.psviewer.pnl3dText.VerticalScroll.Value = 0;
                }
                this.psviewer._n3dText.Width = 0x780;
                this.psviewer._n3dText.Height = 0x438;
                if ((this.psviewer.pnl3dText.Width < (0x780 + 1)) && (this.psviewer.pnl3dText.Height < (0x438 + 1)))
                {
                    this.psviewer._n3dText.Location = new Point(0, 0);
                }
                else if ((this.psviewer.pnl3dText.Width > 0x780) || (this.psviewer.pnl3dText.Height > 0x438))
                {
                    // For example, a 2000 x 1200 panel places the surface at ((2000 - 1920) / 2,
                    // (1200 - 1080) / 2) = (40, 60).
                    this.psviewer._n3dText.Location = new Point((this.psviewer.pnl3dText.Width - this.psviewer._n3dText.Width) / 2, (this.psviewer.pnl3dText.Height - this.psviewer._n3dText.Height) / 2);
                }
                this.AdjustButtonFifteen.Checked = true;
                this.AdjustButtonFourteen.Checked = false;
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Only delegates to the sizing routine. In debug mode it then logs a message read from the
        /// resource table by id, after the size is applied.
        /// </summary>
        private void OnView1024Click(object sender, EventArgs e)
        {
            try
            {
                Apply1024ViewerSize();
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(57982));
                }
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        private void OnView1080Click(object sender, EventArgs e)
        {
            try
            {
                Apply1080ViewerSize();
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(58118));
                }
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// The lighting dialog runs modally inside a BusyScope. Afterwards ListButtonFive is set
        /// from the model's EnableLighting, so the button follows any change made in the dialog.
        /// </summary>
        private void OnLightingSettingsClick(object sender, EventArgs e)
        {
            try
            {
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(58248));
                }
                using (new BusyScope(true))
                {
                    ((IDualLightModel)this.psviewer._n3dText.LightModel()).ShowDialog();
                }
                if (((IDualLightModel)this.psviewer._n3dText.LightModel()).EnableLighting)
                {
                    this.ListButtonFive.Checked = true;
                }
                else
                {
                    this.ListButtonFive.Checked = false;
                }
                // IsPaintNeeded is cleared once the lighting state has been synced.
                AppState.IsPaintNeeded = false;
                if (AppState.IsDebugMode)
                {
                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(58317));
                }
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        private void OnLightingToggleClick(object sender, EventArgs e)
        {
            try
            {
                // The button's current checked state decides the direction: a checked button turns
                // lighting off and an unchecked one turns it on. The button, IsTextVisible and
                // EnableLighting are then set to agree.
                if (this.ListButtonFive.Checked)
                {
                    ((IDualLightModel)this.psviewer._n3dText.LightModel()).EnableLighting = false;
                    this.ListButtonFive.Checked = false;
                    this.IsTextVisible = false;
                    AppState.IsPaintNeeded = false;
                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(58396));
                    }
                }
                else if (!this.ListButtonFive.Checked)
                {
                    ((IDualLightModel)this.psviewer._n3dText.LightModel()).EnableLighting = true;
                    this.ListButtonFive.Checked = true;
                    this.IsTextVisible = true;
                    AppState.IsPaintNeeded = false;
                    if (AppState.IsDebugMode)
                    {
                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(58421));
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.Log.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Turns the slider value into the original viewer's zoom factor. A second block then sets
        /// the raster viewer's scale factor and the slider's label.
        /// </summary>
        private void OnZoomChanged(object sender, EventArgs e)
        {
            try
            {
                // The zoom mode is forced to None, so the explicit Zoom set below is not replaced
                // by an automatic fit mode.
                if (this.psviewer.bmpViewerOriginal.ZoomMode != ZoomMode.None)
                {
                    this.psviewer.bmpViewerOriginal.ZoomMode = ZoomMode.None;
                }
                // The slider value is read as a percentage and parsed with a culture-neutral
                // NumberFormatInfo; a value of 150 gives ZoomFactor = 150 / 100 = 1.5.
                string s = this.m_vOriginalViewerZoom.Value.ToString();
                NumberFormatInfo provider = new NumberFormatInfo();
                this.ZoomFactor = Convert.ToSingle(float.Parse(s, provider) / 100f);
                this.psviewer.bmpViewerOriginal.Zoom = this.ZoomFactor;
                this.psviewer.bmpViewerOriginal.Visible = true;
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
            // This is a separate try block, so the scale update still runs when the zoom step
            // above throws.
            try
            {
                // Below 100, a value from 0 to 100 maps onto 48 to 100; for example 50 gives 50 /
                // 100 * 52 + 48 = 74.
                if (this.ImageHeight < 100)
                {
                    this.ImageHeight = (int) (((this.ImageHeight / 100f) * 52f) + 48f);
                }
                else
                {
                    // At 100 and above, each further 100 adds 412; for example 200 gives (100 /
                    // 100) * 412 + 100 = 512.
                    this.ImageHeight = (int) ((((this.ImageHeight - 100) / 100f) * 412f) + 100f);
                }
                this.psviewer.rstrOriginalViewer.ScaleFactor = this.ImageHeight / 100f;
                this.m_vOriginalViewerZoom.Text = this.ImageHeight.ToString() + StringResourceTable.ReadInternedString(41424);
                // ImageHeight is then reset to the raw slider value. The scale factor and label
                // are rewritten from it, so the state left behind is slider value / 100, with the
                // label showing the value followed by resource string 41424.
                this.ImageHeight = this.m_vOriginalViewerZoom.Value;
                this.psviewer.rstrOriginalViewer.ScaleFactor = this.ImageHeight / 100f;
                this.m_vOriginalViewerZoom.Text = this.ImageHeight.ToString() + StringResourceTable.ReadInternedString(41424);
                // Updates the viewer cursor after the scale change.
                this.UpdateViewerCursor();
            }
            catch (Exception exception2)
            {
                AppState.SessionHost.MainSession.LogError(exception2.ToString());
            }
        }

        /// <summary>
        /// Acts only when the click has left ListButtonEleven checked. The button is stored as
        /// activeEffectItem before the AurigmaChangeEffects check.
        /// </summary>
        private void OnCurveEffectClick(object sender, EventArgs e)
        {
            try
            {
                if (this.ListButtonEleven.Checked)
                {
                    this.activeEffectItem = this.ListButtonEleven;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        CurveEffect early = new CurveEffect();
                        // The effect gets the source bitmap, the original bitmap viewer, the
                        // preview bitmapViewer and both raster viewers, so it can read the
                        // original and draw its preview.
                        early.SetControls(this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer);
                        this.ShowToolControl(early);
                        // Settings are loaded by the button's Tag string. A null Tag would throw
                        // here, and the exception would be logged by the catch below.
                        this.LoadSettingsFor(this.ListButtonEleven.Tag.ToString());
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
            }
        }

        private void OnEffectControlRemoved(UserControl ctrl)
        {
        }

        /// <summary>
        /// Same sequence as the curve effect but for ListButtonSeven, and it likewise passes no
        /// rubberbands.
        /// </summary>
        private void OnTexturizeEffectClick(object sender, EventArgs e)
        {
            try
            {
                if (this.ListButtonSeven.Checked)
                {
                    this.activeEffectItem = this.ListButtonSeven;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        TexturizeEffect early = new TexturizeEffect();
                        early.SetControls(this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer);
                        this.ShowToolControl(early);
                        this.LoadSettingsFor(this.ListButtonSeven.Tag.ToString());
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
            }
        }

        private void OnInvalidTextEntered(object sender, EventArgs e)
        {
            try
            {
                // Only while IsSaving is the zoom combo text tested, against a pattern read from
                // resource 58444; any match empties the box.
                if (this.IsSaving)
                {
                    Regex regex = new Regex(StringResourceTable.ReadInternedString(58444));
                    if (regex.IsMatch(this.zoomComboBox.Text))
                    {
                        this.zoomComboBox.Text = "";
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        private void OnOverLayEffectClick(object sender, EventArgs e)
        {
            try
            {
                if (this.ListButtonEight.Checked)
                {
                    // The overlay is stored in the overLayEffect field, unlike the other effects,
                    // so it can be reached after creation. It also receives the selection and
                    // progress rubberbands for region picking.
                    this.activeEffectItem = this.ListButtonEight;
                    if (this.AurigmaChangeEffects())
                    {
                        this.AddImageViewers();
                        this.overLayEffect = new OverLay();
                        this.overLayEffect.SetControls(this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.SelectionRubberband, this.ProgressRubberband);
                        this.ShowToolControl(this.overLayEffect);
                        // IsNewImage is set and the interaction buttons are disabled while the
                        // overlay tool is shown.
                        this.IsNewImage = true;
                        this.UpdateInteractionButtonsEnabled(false, false, false);
                        // The form handles the overlay's open-image request. Each new OverLay
                        // instance gets its own subscription.
                        this.overLayEffect.btnxOpen_ImageClick += new EventHandler(this.btnxOpen_ImageClick);
                        this.LoadSettingsFor(this.ListButtonEight.Tag.ToString());
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
            }
        }

        private void OnRedEyeRemoveClick(object sender, EventArgs e)
        {
            try
            {
                if (this.ListButtonNine.Checked)
                {
                    // Red-eye removal is offered only for colour bitmaps.
                    if (!this.psviewer.bmpViewerOriginal.Bitmap.IsGrayScale)
                    {
                        this.activeEffectItem = this.ListButtonNine;
                        if (this.AurigmaChangeEffects())
                        {
                            this.AddImageViewers();
                            RedEyeRemove remove1 = new RedEyeRemove();
                            remove1.SetControls(this.psviewer.bmpViewerOriginal.Bitmap, this.psviewer.bmpViewerOriginal, this.bitmapViewer, this.psviewer.rstrOriginalViewer, this.rasterViewer, this.SelectionRubberband, this.ProgressRubberband);
                            this.ShowToolControl(remove1);
                            this.IsNewImage = true;
                            this.UpdateInteractionButtonsEnabled(false, false, false);
                            this.LoadSettingsFor(this.ListButtonNine.Tag.ToString());
                        }
                    }
                    else if (this.psviewer.bmpViewerOriginal.Bitmap.IsGrayScale)
                    {
                        // For a grayscale bitmap the user is told and the button is unchecked. The
                        // content panel is cleared and its host panel collapsed, so no tool
                        // control stays on screen.
                        DialogResult result1 = MessageBoxEx.Show(StringResourceTable.ReadInternedString(58459), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.ListButtonNine.Checked = false;
                        this.contentPanel.Controls.Clear();
                        this.mainSplitContainer.Panel2Collapsed = true;
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.Logger.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// The help handlers show the progress bar and relay out the toolbar before navigating the
        /// help browser. Most also call PS_NonRecordableSettings with a single true flag, in a
        /// different position for each: fifth here, second for the index, third for search and
        /// fourth for contents.
        /// </summary>
        private void OnHelpOverviewClick(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(58546));
                this.PS_NonRecordableSettings(false, false, false, false, true);
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        private void OnLaunchGuideClick(object sender, EventArgs e)
        {
            try
            {
                // The guide path is resolved against the application's base directory and started
                // only when the file exists. Process.Start with a file path opens it with its
                // associated application.
                FileInfo info1 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58627));
                if (info1.Exists)
                {
                    FileInfo info2 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58627));
                    if (info2.Exists)
                    {
                        Process process1 = Process.Start(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58627));
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// The tips dialog is shown modally inside a BusyScope.
        /// </summary>
        private void OnShowTipsClick(object sender, EventArgs e)
        {
            try
            {
                using (new BusyScope(true))
                {
                    new frmTips().ShowDialog();
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        private void OnHelpIndexClick(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(58654));
                this.PS_NonRecordableSettings(false, true, false, false, false);
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        private void OnHelpSearchClick(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(58711));
                this.PS_NonRecordableSettings(false, false, true, false, false);
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Navigates to the same page as OnHelpIndexClick (resource 58654). Instead of calling
        /// PS_NonRecordableSettings, it checks ViewButtonNine and unchecks the other two view
        /// buttons.
        /// </summary>
        private void OnHelpModeSelected(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(58654));
                this.ViewButtonSeven.Checked = false;
                this.ViewButtonNine.Checked = true;
                this.ViewButtonEight.Checked = false;
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        private void OnHelpContentsClick(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(53454));
                this.PS_NonRecordableSettings(false, false, false, true, false);
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// Unlike the other help handlers, this one navigates without changing any view or settings
        /// flags.
        /// </summary>
        private void OnHelpUrlClick(object sender, EventArgs e)
        {
            try
            {
                this.progressBarItem1.Visible = true;
                this.ToolBar.RecalcLayout();
                this.psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(58798));
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// The file from resource 58853 is started only when it and the file from resource 58896
        /// both exist in the base directory.
        /// </summary>
        private void OnOpenDocumentClick(object sender, EventArgs e)
        {
            try
            {
                FileInfo info1 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58853));
                if (info1.Exists)
                {
                    info1 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58896));
                    if (info1.Exists)
                    {
                        Process process1 = Process.Start(AppDomain.CurrentDomain.BaseDirectory + StringResourceTable.ReadInternedString(58853));
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }

        /// <summary>
        /// The About box runs modally inside a BusyScope.
        /// </summary>
        private void OnAboutClick(object sender, EventArgs e)
        {
            try
            {
                frmAboutBox box1;
                AddinModule instance;
                using (new BusyScope(true))
                {
                    box1 = new frmAboutBox();
                    // An OK result closes this form and changes the add-in's ribbon: the task
                    // pane, the studio, design and help groups, and the launch button are hidden,
                    // and the buy-now group is shown.
                    if (DialogResult.OK == box1.ShowDialog())
                    {
                        this.Close();
                        instance = (AddinModule)ObroVik.MSO.ADXAddinModule.CurrentInstance;
                        instance.adxTaskPane2007.Visible = false;
                        instance.adxRibbonGroupStudio.Visible = false;
                        instance.adxRibbonGroupDesign.Visible = false;
                        instance.adxRibbonGroupHelp.Visible = false;
                        instance.adxRibbonMenuBtnLaunch.Visible = false;
                        instance.adxRibbonGroupBuyNow.Visible = true;
                    }
                }
            }
            catch (Exception exception1)
            {
                AppState.SessionHost.MainSession.LogError(exception1.ToString());
            }
        }
    }
}
