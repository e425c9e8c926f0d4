/*
 * Ribbon effect handlers each act only when their toggle button is checked: they record it in
 * activeEffectItem, ask ChangeEffects or AurigmaChangeEffects whether to switch, rebuild the
 * viewer area, wire a new effect control to the original and working viewers, show it, and load
 * settings keyed by the button's Tag. Closing the form disposes the shared viewer bitmaps and
 * clears AddinModule.bActivate. The remaining methods reach PowerPoint through
 * AddinModule.CurrentInstance and, depending on the active pane's view type, either set a picture
 * file as a background or add it as a picture shape. The shape's width and height come from two
 * text boxes. Failures are logged, and the slide methods also show them through an ErrorReporter
 * that is created the first time it is needed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using DevComponents.DotNetBar;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        #region Menus

        /// <summary>
        /// Star effect handler; the four handlers after it repeat the same sequence with a
        /// different button and effect control.
        /// </summary>
        private void OnStarClick(object sender, EventArgs e)
        {
            try
            {
                // The handler also runs when the button becomes unchecked, so this guard makes
                // unchecking do nothing.
                if (SizeButtonThirtySix.Checked)
                {
                    // Recorded before ChangeEffects is called, so that method can see which effect
                    // is being switched to.
                    activeEffectItem = SizeButtonThirtySix;
                    // A false result leaves the current tool panel and viewers untouched.
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        // The star control is kept in the StarDrawControl field, while the other
                        // effects below use only locals; other members of the class can reach this
                        // instance.
                        StarDrawControl = new DrawStarcntrl();
                        // Argument order is source image, original raster viewer, working raster
                        // viewer, original bitmap viewer, working bitmap viewer; the mosaic, balls
                        // and aging calls use the same order.
                        StarDrawControl.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        ShowToolControl(StarDrawControl);
                        // Tag.ToString() throws NullReferenceException if the button has no Tag;
                        // the catch below then logs it after the control is already shown.
                        LoadSettingsFor(SizeButtonThirtySix.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, with no message to the user, unlike the slide
                // methods that also call errorReporter.
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Same sequence as OnStarClick, creating a MosaicTile control.
        /// </summary>
        private void OnMosaicClick(object sender, EventArgs e)
        {
            try
            {
                if (SizeButtonThirtySeven.Checked)
                {
                    activeEffectItem = SizeButtonThirtySeven;
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        MosaicTile objMosaicTile = new MosaicTile();
                        objMosaicTile.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        ShowToolControl(objMosaicTile);
                        LoadSettingsFor(SizeButtonThirtySeven.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Same sequence, creating a ColoredBalls control.
        /// </summary>
        private void OnBallsClick(object sender, EventArgs e)
        {
            try
            {
                if (SizeButtonThirtyEight.Checked)
                {
                    activeEffectItem = SizeButtonThirtyEight;
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        ColoredBalls objColoredBalls = new ColoredBalls();
                        objColoredBalls.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        ShowToolControl(objColoredBalls);
                        LoadSettingsFor(SizeButtonThirtyEight.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Same sequence, creating an Aging control.
        /// </summary>
        private void OnAgingClick(object sender, EventArgs e)
        {
            try
            {
                if (SizeButtonThirtyNine.Checked)
                {
                    activeEffectItem = SizeButtonThirtyNine;
                    if (ChangeEffects())
                    {
                        ResetViewerState();
                        Aging objAging = new Aging();
                        objAging.SetControls(psviewer.rstrOriginalViewer.Image, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer);
                        ShowToolControl(objAging);
                        LoadSettingsFor(SizeButtonThirtyNine.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the four handlers above, this one goes through AurigmaChangeEffects and rebuilds
        /// the viewers itself instead of calling ResetViewerState.
        /// </summary>
        private void OnInvertClick(object sender, EventArgs e)
        {
            try
            {
                if (SizeButtonTwelve.Checked)
                {
                    activeEffectItem = SizeButtonTwelve;
                    if (AurigmaChangeEffects())
                    {
                        // Clearing contentPanel removes every control in it, so AddImageViewers
                        // must run next to put the viewers back before the new tool control is
                        // shown.
                        contentPanel.Controls.Clear();
                        AddImageViewers();
                        ColorInvert objGrayScale = new ColorInvert();
                        // The ColorInvert control is given the GrayScale type constant and the
                        // bitmap from the original bitmap viewer as its source, along with
                        // PreviewPictureBox. Its parameter order differs from the other effect
                        // controls: bitmap viewers come before raster viewers.
                        objGrayScale.SetControls(ColorInvert.TypeConstants.GrayScale, psviewer.bmpViewerOriginal.Bitmap, psviewer.bmpViewerOriginal, bitmapViewer, PreviewPictureBox, psviewer.rstrOriginalViewer, rasterViewer);
                        ShowToolControl(objGrayScale);
                        LoadSettingsFor(SizeButtonTwelve.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppState.Logger.LogError(ex.ToString());
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Forwards to PrintCurrentImage and does nothing else.
        /// </summary>
        private void OnEffectsReset(object sender, EventArgs e)
        {
            PrintCurrentImage();
        }

        #endregion

        #region AfterColorEffect

        /// <summary>
        /// Each Dispose call sits in its own try with an empty catch, so a null viewer or bitmap
        /// (NullReferenceException) in one step does not stop the later steps.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                bitmapViewer.Bitmap.Dispose();
            }
            catch { }

            try
            {
                psviewer.bmpViewerOriginal.Bitmap.Dispose();
            }
            catch { }

            try
            {
                psviewer.bmpViewerTempSave.Bitmap.Dispose();
            }
            catch { }

            // bActivate is cleared before disposing the form, so the add-in's flag is reset even
            // if Dispose throws.
            try
            {
                AddinModule.bActivate = false;
                this.Dispose();
            }
            catch (Exception ex)
            {
                // This catch logs through SessionHost.MainSession, not AppState.Logger as the menu
                // handlers do.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        #endregion

        /// <summary>
        /// Minimizes this form and sets PowerPoint's window to maximized, leaving PowerPoint in
        /// front. The cast throws InvalidCastException if CurrentInstance is not an AddinModule;
        /// the catch logs it.
        /// </summary>
        private void MinimizePowerPointWindow()
        {
            try
            {
                AddinModule cm = (AddinModule)AddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application m_app = cm.PowerPointApp;

                this.WindowState = FormWindowState.Minimized;

                m_app.WindowState = PpWindowState.ppWindowMaximized;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Sets picPath as the background fill for the target that fits the current view. In slide
        /// views it uses the selected slides, in the notes page view the first selected slide, and
        /// in the handout or notes master view that master. Master thumbnail and slide master views
        /// only get a message, and any other view type does nothing.
        /// </summary>
        private void SetPictureBackground(string picPath)
        {

            try
            {
                // Each call to this method reads the live PowerPoint state again, so the view type
                // and selection reflect the moment of the call.
                AddinModule cm = (AddinModule)AddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application m_app = cm.PowerPointApp;
                Presentation pres = m_app.ActivePresentation;

                // Normal, thumbnail, slide sorter and single-slide views all act on the slide
                // selection, so they share one branch.
                if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNormal || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideSorter || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlide)
                {
                    // Cannot set the FollowMasterBackGround property before checking
                    // whether the slide has a background.
                    if (pres.Slides.Count > 0)
                    {
                        // If any selection exists, its SlideRange holds the slides to change; the
                        // background is applied to all of them in one call on the range.
                        if (m_app.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionNone)
                        {
                            // FollowMasterBackground must be turned off first; while a slide
                            // follows the master, its own background fill is not what is
                            // displayed.
                            m_app.ActiveWindow.Selection.SlideRange.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                            m_app.ActiveWindow.Selection.SlideRange.Background.Fill.UserPicture(picPath);
                        }
                        else if (m_app.ActiveWindow.Selection.Type == PpSelectionType.ppSelectionNone)
                        {
                            // flag starts true, so only the one recognised exception message below
                            // stops the method. Any other exception from the probe is swallowed
                            // and the method goes on to the same calls.
                            bool flag = true;
                            try
                            {
                                // The count value itself is unused; the read only tests whether
                                // SlideRange can be accessed with no selection.
                                int i = m_app.ActiveWindow.Selection.SlideRange.Count;
                            }
                            catch (Exception ex)
                            {
                                // The comparison is on the exact exception message text, so a
                                // different or localized message does not match and execution
                                // continues to the background calls.
                                if (ex.Message.ToString() == "The object does not have a background to query")
                                {
                                    flag = false;
                                    MessageBoxEx.Show(this, "The object does not have a background to query", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            if (flag == false)
                            {
                                return;
                            }
                            else
                            {
                                m_app.ActiveWindow.Selection.SlideRange.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                                m_app.ActiveWindow.Selection.SlideRange.Background.Fill.UserPicture(picPath);
                            }
                        }
                    }
                    else
                    {
                        // With zero slides there is nothing to select, so the user gets a message
                        // and no background is changed.
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesPage)
                {
                    // In the notes page view only SlideRange[1] is changed, because PowerPoint
                    // collections are 1-based and this view shows a single slide.
                    if (pres.Slides.Count > 0)
                    {
                        ((_Slide)m_app.ActiveWindow.Selection.SlideRange[1]).FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        ((_Slide)m_app.ActiveWindow.Selection.SlideRange[1]).Background.Fill.UserPicture(picPath);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewMasterThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideMaster)
                {
                    // Master views are refused with a message instead of changing the slide
                    // master.
                    MessageBoxEx.Show(this, "Please change power point view to normal", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)
                {
                    // The handout and notes masters each have a single background, which is set
                    // directly from the presentation without looking at the selection.
                    pres.HandoutMaster.Background.Fill.UserPicture(picPath);
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)
                {
                    pres.NotesMaster.Background.Fill.UserPicture(picPath);
                }

            }
            catch (Exception ex2)
            {
                // The ErrorReporter is created on first failure and kept in the field, so later
                // failures reuse the same instance.
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                // The caption "Slide Background" is passed for every failure in this method, and
                // InsertPictureShapes and InsertPictureShapesLegacy pass the same caption.
                errorReporter.ShowError(ex2.Message, "Slide Background", this.Name);
                AppState.SessionHost.MainSession.LogError(ex2.ToString());
            }
        }

        /// <summary>
        /// Adds picPath as a picture shape, choosing the target from the view the same way
        /// SetPictureBackground does. AddPicture gets LinkToFile msoFalse and SaveWithDocument
        /// msoTrue, so the image is embedded. Width and height come from ListTextBoxOne and
        /// ListTextBoxTwo; text that is not an integer makes Convert.ToInt32 throw FormatException,
        /// which the outer catch reports.
        /// </summary>
        private void InsertPictureShapes(string picPath)
        {
            try
            {
                AddinModule cm = (AddinModule)AddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application m_app = cm.PowerPointApp;
                Presentation pres = m_app.ActivePresentation;

                // In these views one picture is added at position (0, 0) to every slide in the
                // selection, in 1-based index order.
                if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNormal || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideSorter || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlide)
                {
                    if (pres.Slides.Count > 0)
                    {
                        if (m_app.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionNone)
                        {
                            // SlideRange.Count is read again on each pass and each slide gets its
                            // own AddPicture call. For example, with slides 2 and 5 selected, x
                            // runs 1 and 2, and each of those slides gets one picture.
                            for (int x = 1; x <= m_app.ActiveWindow.Selection.SlideRange.Count; x++)
                            {
                                ((_Slide)m_app.ActiveWindow.Selection.SlideRange[x]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                            }
                        }
                        else if (m_app.ActiveWindow.Selection.Type == PpSelectionType.ppSelectionNone)
                        {
                            // Same probe as in SetPictureBackground: only the exact recognised
                            // message stops the method, and any other exception lets the loop
                            // below run.
                            bool flag = true;
                            try
                            {
                                int i = m_app.ActiveWindow.Selection.SlideRange.Count;
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.ToString() == "The object does not have a background to query")
                                {
                                    flag = false;
                                    MessageBoxEx.Show(this, "The object does not have a background to query", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            if (flag == false)
                            {
                                return;
                            }
                            else
                            {
                                // If no slides are reachable here, a Count of 0 makes the loop
                                // body never run, and nothing is added.
                                for (int x = 1; x <= m_app.ActiveWindow.Selection.SlideRange.Count; x++)
                                {
                                    ((_Slide)m_app.ActiveWindow.Selection.SlideRange[x]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesPage)
                {
                    // Notes page view adds a single picture to the first slide of the selection
                    // and does not change its background.
                    if (pres.Slides.Count > 0)
                    {
                        ((_Slide)m_app.ActiveWindow.Selection.SlideRange[1]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewMasterThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideMaster)
                {
                    MessageBoxEx.Show(this, "Please change power point view to normal", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)
                {
                    // On the master views the picture is placed at (1, 1) instead of (0, 0). The
                    // returned shape is stored in a local that is not used afterwards.
                    Microsoft.Office.Interop.PowerPoint.Shape objshape = pres.HandoutMaster.Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)1, (int)1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape objshape = pres.NotesMaster.Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)1, (int)1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }

            }
            catch (Exception ex2)
            {
                // Same lazy ErrorReporter handling as in SetPictureBackground.
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                errorReporter.ShowError(ex2.Message, "Slide Background", this.Name);
                AppState.SessionHost.MainSession.LogError(ex2.ToString());
            }
        }

        /// <summary>
        /// Matches InsertPictureShapes in most branches, with two differences. It has no selection
        /// probe before looping. In the notes page view it also turns off FollowMasterBackground
        /// before adding the picture.
        /// </summary>
        private void InsertPictureShapesLegacy(string picPath)
        {
            try
            {
                AddinModule cm = (AddinModule)AddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application m_app = cm.PowerPointApp;
                Presentation pres = m_app.ActivePresentation;

                if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNormal || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideSorter || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlide)
                {
                    if (pres.Slides.Count > 0)
                    {
                        // Both selection branches run the same loop over SlideRange, adding one
                        // picture per selected slide.
                        if (m_app.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionNone)
                        {
                            for (int x = 1; x <= m_app.ActiveWindow.Selection.SlideRange.Count; x++)
                            {
                                ((_Slide)m_app.ActiveWindow.Selection.SlideRange[x]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                            }
                        }
                        else if (m_app.ActiveWindow.Selection.Type == PpSelectionType.ppSelectionNone)
                        {
                            // Without the probe used in InsertPictureShapes, an exception from
                            // reading SlideRange here goes straight to the outer catch and is
                            // reported to the user.
                            for (int x = 1; x <= m_app.ActiveWindow.Selection.SlideRange.Count; x++)
                            {
                                ((_Slide)m_app.ActiveWindow.Selection.SlideRange[x]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesPage)
                {
                    // Here the first selected slide stops following the master background before
                    // the picture is added, which InsertPictureShapes does not do.
                    if (pres.Slides.Count > 0)
                    {
                        ((_Slide)m_app.ActiveWindow.Selection.SlideRange[1]).FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        ((_Slide)m_app.ActiveWindow.Selection.SlideRange[1]).Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)0, (int)0, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "No There no Slide Present for Adding Picture", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewMasterThumbnails || m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideMaster)
                {
                    MessageBoxEx.Show(this, "Please change power point view to normal", "Dial Trader Pro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)
                {
                    // As in InsertPictureShapes, master views add one picture at (1, 1) directly
                    // to the master.
                    Microsoft.Office.Interop.PowerPoint.Shape objshape = pres.HandoutMaster.Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)1, (int)1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }
                else if (m_app.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape objshape = pres.NotesMaster.Shapes.AddPicture(picPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, (int)1, (int)1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }

            }
            catch (Exception ex2)
            {
                // Errors go to the shared errorReporter instance and are also logged to the main
                // session.
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                errorReporter.ShowError(ex2.Message, "Slide Background", this.Name);
                AppState.SessionHost.MainSession.LogError(ex2.ToString());
            }
        }

    }
}
