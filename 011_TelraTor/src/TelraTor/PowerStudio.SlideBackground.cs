/*
 * Places an image in the active PowerPoint presentation, either as a background or as inserted
 * picture shapes. The image comes from the 3D text editor, the multilayer editor, the library tab
 * or the file loaded in the viewer. SaveClick and ApplyClick pick the image source from the shared
 * tabname field and the target from two radio buttons: ViewRadioButtonThree for backgrounds,
 * ViewRadioButtonTwo for shapes. When clsGeneral.CheckTrial returns true, a bitmap is handed to
 * BackgroundImageManager and the path in sBackImageFileTrail is applied instead of the original
 * file. Each handler catches its own exceptions and logs them to AppState.SessionHost.MainSession;
 * some handlers also report through the errorReporter field.
 */
using System;
using ObroVik.MSO;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using Leadtools.Codecs;
using Leadtools;
using TelraTor.Class;
using Leadtools.WinForms;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms.CommonDialogs.File;
using Leadtools.Twain;
using Leadtools.ImageProcessing.SpecialEffects;
using Leadtools.ScreenCapture;
using Leadtools.ImageProcessing.Effects;
using LogicNP.CryptoLogger;
using System.Data.OleDb;
using Microsoft.Win32;
using N3DTEXTLib;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    { 
        /// <summary>
        /// Chooses the background target from the view type of PowerPoint's active pane and fills
        /// that target with the picture at Backimg. Views not tested below, such as outline or
        /// slide show, fall through every branch, so nothing changes and no message is shown. Any
        /// COM failure, such as a bad path passed to UserPicture, ends up in the catch block at the
        /// bottom.
        /// </summary>
        private void ApplySlideBackground(string Backimg)
        {
            try
            {
                // The PowerPoint application object comes from the running add-in module instance.
                // This method has no PowerPoint reference of its own.
                AddinModule module = (AddinModule)ADXAddinModule.CurrentInstance;
                Microsoft.Office.Interop.PowerPoint._Application application = module.PowerPointApp;
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = application.ActivePresentation;
                // The Normal, Slide, Slide Sorter and Thumbnails views all target an ordinary
                // slide, so they share one branch.
                if ((application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNormal) || (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide) || (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideSorter) || (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewThumbnails))
                {
                    // An empty presentation gets an information message instead of a COM error
                    // from indexing a missing slide.
                    if (presentation.Slides.Count > 0)
                    {
                        // Any selection that is not None, including a shape or text selection, has
                        // a SlideRange. Item(1) is the first slide in that range, so only one
                        // slide is changed even when several are selected.
                        if (application.ActiveWindow.Selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
                        {
                            // Detaching the slide from the master background comes before setting
                            // the fill, so the picture becomes this slide's own background rather
                            // than the master's.
                            application.ActiveWindow.Selection.SlideRange.Item(1).FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                            application.ActiveWindow.Selection.SlideRange.Item(1).Background.Fill.UserPicture(Backimg);
                        }
                        else
                        {
                            if (application.ActiveWindow.Selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
                            {
                                // The Slides collection is 1-based, so indexing it by Count gives
                                // the last slide. For example, with 5 slides and nothing selected,
                                // slide 5 receives the picture.
                                int SlideCount = application.ActivePresentation.Slides.Count;
                                application.ActivePresentation.Slides[SlideCount].FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                                application.ActivePresentation.Slides[SlideCount].Background.Fill.UserPicture(Backimg);
                            }
                        }
                    }
                    else
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, "There is no slides in this presentation to apply the selected background", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNotesPage)
                {
                    // In Notes Page view the slide is still taken from the selection's SlideRange,
                    // again using only its first item.
                    if (presentation.Slides.Count > 0)
                    {
                        application.ActiveWindow.Selection.SlideRange.Item(1).FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        application.ActiveWindow.Selection.SlideRange.Item(1).Background.Fill.UserPicture(Backimg);
                    }
                    else
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, "There is no slides in this presentation to apply the selected background", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewMasterThumbnails || application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideMaster)
                {
                    // The master-thumbnail and slide-master views are refused with a message. No
                    // master or slide is modified in either view.
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "Sorry you cannot apply background to outline or notes page", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewHandoutMaster)
                {
                    // The handout master is itself a master, so its fill is set directly without
                    // the FollowMasterBackground step.
                    presentation.HandoutMaster.Background.Fill.UserPicture(Backimg);
                }
                else if (application.ActiveWindow.ActivePane.ViewType == Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNotesMaster)
                {
                    presentation.NotesMaster.Background.Fill.UserPicture(Backimg);
                }
            }
            catch (Exception ex)
            {
                // errorReporter is created lazily on the first failure and then reused by every
                // handler in this class that reports errors.
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                // Only the exception message goes to the reporter, tagged with the form's runtime
                // type name and control Name. The full exception text, with its stack trace, goes
                // to the session log.
                errorReporter.Report(ex.Message, this.GetType().ToString(), base.Name);
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Save button handler that applies the current image as a slide background through
        /// ApplySlideBackground, or inserts it through InsertPictureShapesLegacy. The tabname tests
        /// run in order: 3D text editor, general text editor, library tab, then the viewer image.
        /// The message at the end appears only when none of them applies and the viewer holds no
        /// image.
        /// </summary>
        private void SaveClick(object sender, EventArgs e)
        {
            try
            {
                if (tabname == "MultilayereditorPSTextEditor3D")
                {
                    // On the 3D text tab nothing happens unless FontRibbonTab is checked. In that
                    // case no file is saved and the PowerPoint window is not minimized.
                    if (FontRibbonTab.Checked)
                    {
                        // ThreeDTextSave produces the file path used below. It runs before the
                        // radio buttons are checked, so it is called even when neither of them is
                        // selected.
                        string filepath = ThreeDTextSave();
                        if (ViewRadioButtonThree.Checked)
                        {
                            ApplySlideBackground(filepath);
                            if (AppState.IsDebugMode)
                            {
                                AppState.LogSession.LogMessage("3D text editor with power quality applied as slide background");
                            }
                        }
                        else if (ViewRadioButtonTwo.Checked)
                        {
                            // The log line records the size typed in the two list text boxes. The
                            // boxes are only read for logging here; they are not passed to the
                            // insert call.
                            InsertPictureShapesLegacy(filepath);
                            if (AppState.IsDebugMode)
                            {
                                AppState.LogSession.LogMessage("3D text editor with dot to dot quality applied as slide background" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                            }
                        }
                        // PowerPoint is minimized after either radio branch, and also when neither
                        // branch ran.
                        MinimizePowerPointWindow();
                    }
                }
                else if (tabname == "rbtnGeneralTextEditor")
                {
                    // MultiLayerImageSave plays the same role for the general text editor as
                    // ThreeDTextSave does for the 3D tab.
                    string filepath = MultiLayerImageSave();
                    if (ViewRadioButtonThree.Checked)
                    {
                        ApplySlideBackground(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("Multilayer editor to image with power quality applied as slide background");
                        }
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        InsertPictureShapesLegacy(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("Multilayer editor to image with dot to dot quality applied as slide background" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                        }
                    }
                    MinimizePowerPointWindow();
                }
                else if (tabname == "rbtnAboutPS")
                {
                    // The library tab is handled entirely by ApplyLibraryImage. That method does
                    // its own minimizing and its own error logging.
                    ApplyLibraryImage();
                }
                else if (psviewer.rstrOriginalViewer.Image != null || !psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    // An empty sBackImageFile skips both apply paths silently. The window is still
                    // minimized at the end of this branch.
                    if (sBackImageFile != "")
                    {
                        if (ViewRadioButtonTwo.Checked)
                        {
                            // CheckTrial decides whether the loaded file or sBackImageFileTrail is
                            // used. It is evaluated again in the else-if, so this path calls it
                            // twice.
                            if (!TelraTor.Class.clsGeneral.CheckTrial())
                            {
                                InsertPictureShapesLegacy(sBackImageFile);
                            }
                            else if (TelraTor.Class.clsGeneral.CheckTrial())
                            {
                                // The original viewer's bitmap is saved through
                                // BackgroundImageManager only while AppState.IsProcessing is true.
                                // Otherwise sBackImageFileTrail is inserted as it already stands.
                                if (AppState.IsProcessing)
                                {
                                    BackgroundImageManager objwater = new BackgroundImageManager();
                                    // EnsureWorkingFolder runs before SaveBackgroundBitmap. The
                                    // path it returns is not used later; the insert call that
                                    // follows reads sBackImageFileTrail.
                                    string filepath1 = objwater.EnsureWorkingFolder();
                                    objwater.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                }
                                InsertPictureShapesLegacy(sBackImageFileTrail);
                            }
                            if (AppState.IsDebugMode)
                            {
                                AppState.LogSession.LogMessage("Image from originalviewer with dot to dot quality applied as slide background" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                            }
                        }
                        else if (ViewRadioButtonThree.Checked)
                        {
                            if (!TelraTor.Class.clsGeneral.CheckTrial())
                            {
                                ApplySlideBackground(sBackImageFile);
                            }
                            else if (TelraTor.Class.clsGeneral.CheckTrial())
                            {
                                // This has the same IsProcessing condition as the shape branch
                                // above, but the result goes to ApplySlideBackground instead.
                                if (AppState.IsProcessing)
                                {
                                    BackgroundImageManager objwater = new BackgroundImageManager();
                                    string filepath1 = objwater.EnsureWorkingFolder();
                                    objwater.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                }
                                ApplySlideBackground(sBackImageFileTrail);
                            }
                            if (AppState.IsDebugMode)
                            {
                                AppState.LogSession.LogMessage("Image from originalviewer with power quality applied as slide background");
                            }
                        }
                    }
                    // The window is minimized whether or not anything was applied, for example
                    // when sBackImageFile is empty.
                    MinimizePowerPointWindow();
                }
                else
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "Image is empty select a specific image", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                // A fixed handler label is reported instead of the runtime type name that
                // ApplySlideBackground uses.
                errorReporter.Report(ex.Message, "ribPowerStudio.CtlSlideBG_Click", base.Name);
                AppState.SessionHost.MainSession.LogError(ex.ToString());

            }
        }

        /// <summary>
        /// Updates StatisticsIniFile counters after a library image is applied. Because the first
        /// block needs IsReturningSession to be false and the second needs it to be true, a single
        /// call increments at most one counter.
        /// </summary>
        private void ApplyLibraryOptions()
        {
            try
            {
                // All of these must hold for IncrementFirstRunCount: not registered, not a
                // returning session, ImageButtonTwenty checked, excludeItem unchecked, and
                // applyItem checked. If any one is false, nothing is counted.
                if (!AppState.IsRegistered)
                {
                    if (!AppState.IsReturningSession)
                    {
                        if (ImageButtonTwenty.Checked)
                        {
                            if (!excludeItem.Checked)
                            {
                                if (applyItem.Checked)
                                {
                                    StatisticsIniFile.IncrementFirstRunCount();
                                }
                            }
                        }
                    }
                }
                // This check is independent of registration. A returning session with applyAllItem
                // checked increments the last-session counter even when the product is registered.
                if (AppState.IsReturningSession)
                {
                    if (applyAllItem.Checked)
                    {
                        StatisticsIniFile.IncrementLastSessionCount();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only written to the session log; errorReporter is not used.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the library image to the slide background or inserts it as legacy picture
        /// shapes. Unlike the viewer path in SaveClick, the trial branch here saves
        /// bmpViewerTempSave on every call, with no IsProcessing check.
        /// </summary>
        private void ApplyLibraryImage()
        {
            try
            {
                // ApplyLibraryOptions runs only inside a radio branch, so the counters are not
                // touched when neither radio button is checked.
                if (ViewRadioButtonThree.Checked)
                {
                    if (!TelraTor.Class.clsGeneral.CheckTrial())
                    {
                        ApplySlideBackground(sLibraryImageFile);
                    }
                    else if (TelraTor.Class.clsGeneral.CheckTrial())
                    {
                        // Under trial, the temporary-save bitmap is handed to
                        // BackgroundImageManager and the shared sBackImageFileTrail path is
                        // applied in place of sLibraryImageFile.
                        BackgroundImageManager objwater = new BackgroundImageManager();
                        string filepath1 = objwater.EnsureWorkingFolder();
                        objwater.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                        ApplySlideBackground(sBackImageFileTrail);
                    }
                    ApplyLibraryOptions();
                }
                else if (ViewRadioButtonTwo.Checked)
                {
                    if (!TelraTor.Class.clsGeneral.CheckTrial())
                    {
                        InsertPictureShapesLegacy(sLibraryImageFile);
                    }
                    else if (TelraTor.Class.clsGeneral.CheckTrial())
                    {
                        BackgroundImageManager objwater = new BackgroundImageManager();
                        objwater.EnsureWorkingFolder();
                        objwater.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                        InsertPictureShapesLegacy(sBackImageFileTrail);
                    }
                    ApplyLibraryOptions();
                }
                // The window is minimized even when neither radio button was checked.
                MinimizePowerPointWindow();
            }
            catch (Exception ex)
            {
                // Failures are logged only. Because this method catches its own exceptions, they
                // never reach the caller's catch and errorReporter.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Apply button handler that mirrors SaveClick, but uses SetPictureBackground and
        /// InsertPictureShapes instead of the slide-background and legacy calls. Unlike SaveClick,
        /// the 3D tab needs no FontRibbonTab check, the library tab is handled inline, and the
        /// viewer path refuses images whose format label reads Unknown.
        /// </summary>
        private void ApplyClick(object sender, EventArgs e)
        {
            try
            {
                if (tabname == "MultilayereditorPSTextEditor3D")
                {
                    // The 3D text is saved to a file whose path is returned; that same path is
                    // used by whichever radio branch runs.
                    string filepath = ThreeDTextSave();
                    if (ViewRadioButtonThree.Checked)
                    {
                        SetPictureBackground(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("3D text editor with power quality applied as picture background");
                        }
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        InsertPictureShapes(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("3D text editor with dot to dot quality applied as picture" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                        }
                    }
                    MinimizePowerPointWindow();
                }
                else if (tabname == "rbtnGeneralTextEditor")
                {
                    string filepath = MultiLayerImageSave();
                    if (ViewRadioButtonThree.Checked)
                    {
                        SetPictureBackground(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("Multilayer editor to image with power quality applied as picture background");
                        }
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        InsertPictureShapes(filepath);
                        if (AppState.IsDebugMode)
                        {
                            AppState.LogSession.LogMessage("Multilayer editor to image with dot to dot quality applied as picture" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                        }
                    }
                    MinimizePowerPointWindow();
                }
                else if (tabname == "rbtnAboutPS")
                {
                    // Inline copy of ApplyLibraryImage's logic that calls the picture methods
                    // instead. Under trial it likewise saves bmpViewerTempSave unconditionally
                    // before applying sBackImageFileTrail.
                    if (ViewRadioButtonThree.Checked)
                    {
                        if (!TelraTor.Class.clsGeneral.CheckTrial())
                        {
                            SetPictureBackground(sLibraryImageFile);
                        }
                        else if (TelraTor.Class.clsGeneral.CheckTrial())
                        {
                            BackgroundImageManager objwater = new BackgroundImageManager();
                            objwater.EnsureWorkingFolder();
                            objwater.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                            SetPictureBackground(sBackImageFileTrail);
                        }
                        // Statistics are updated after the picture is set, using the same rules as
                        // the library path in SaveClick.
                        ApplyLibraryOptions();
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        if (!TelraTor.Class.clsGeneral.CheckTrial())
                        {
                            InsertPictureShapes(sLibraryImageFile);
                        }
                        else if (TelraTor.Class.clsGeneral.CheckTrial())
                        {
                            BackgroundImageManager objwater = new BackgroundImageManager();
                            string filepath1 = objwater.EnsureWorkingFolder();
                            objwater.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                            InsertPictureShapes(sBackImageFileTrail);
                        }
                        ApplyLibraryOptions();
                    }
                    MinimizePowerPointWindow();
                }
                else if (psviewer.rstrOriginalViewer.Image != null || !psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    // The format label is compared as exact text. When it reads Unknown, only a
                    // message is shown, nothing is applied, and PowerPoint is not minimized.
                    if (lblxOriginalFormatvalue.Text == "Unknown")
                    {
                        DevComponents.DotNetBar.MessageBoxEx.Show(this, "Image format is not supported to apply as picture", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // As in SaveClick, an empty sBackImageFile skips both apply paths, but the
                        // window is still minimized at the end of the else block.
                        if (sBackImageFile != "")
                        {
                            if (ViewRadioButtonThree.Checked)
                            {
                                if (!TelraTor.Class.clsGeneral.CheckTrial())
                                {
                                    SetPictureBackground(sBackImageFile);
                                }
                                else if (TelraTor.Class.clsGeneral.CheckTrial())
                                {
                                    // The viewer bitmap is saved only while AppState.IsProcessing
                                    // is true. Either way, sBackImageFileTrail is what reaches
                                    // SetPictureBackground.
                                    if (AppState.IsProcessing)
                                    {
                                        BackgroundImageManager objwater = new BackgroundImageManager();
                                        objwater.EnsureWorkingFolder();
                                        objwater.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                    }
                                    SetPictureBackground(sBackImageFileTrail);
                                }
                                if (AppState.IsDebugMode)
                                {
                                    AppState.LogSession.LogMessage("Image from originalviewer with power quality applied as picture background");
                                }
                            }
                            else if (ViewRadioButtonTwo.Checked)
                            {
                                if (!TelraTor.Class.clsGeneral.CheckTrial())
                                {
                                    InsertPictureShapes(sBackImageFile);
                                }
                                else if (TelraTor.Class.clsGeneral.CheckTrial())
                                {
                                    // This has the same trial rule as the branch above, but the
                                    // trail file is inserted as picture shapes.
                                    if (AppState.IsProcessing)
                                    {
                                        BackgroundImageManager objwater = new BackgroundImageManager();
                                        string filepath1 = objwater.EnsureWorkingFolder();
                                        objwater.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                    }
                                    InsertPictureShapes(sBackImageFileTrail);
                                }
                                if (AppState.IsDebugMode)
                                {
                                    AppState.LogSession.LogMessage("Image from originalviewer with dot to dot quality applied as picture" + "(Size:" + ListTextBoxOne.TextBox.Text + "x" + ListTextBoxTwo.TextBox.Text + ")");
                                }
                            }
                        }
                        MinimizePowerPointWindow();
                    }
                }
                else
                {
                    // This message is reached only when the viewer has no raster image and its
                    // bitmap is empty. Any active editor or library tab is handled by the earlier
                    // branches.
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, "Image is empty select a specific image", "ActionPower Studio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (errorReporter == null)
                {
                    errorReporter = new ErrorReporter();
                }
                // The label sent with the report names this Apply handler, which tells its reports
                // apart from the Save handler's.
                errorReporter.Report(ex.Message, "ribPowerStudio.CtlApply_Click", base.Name);
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
