/*
 * Applies an image to the active PowerPoint presentation, either as the background fill of a
 * master or as a picture shape placed on a master, and also handles several ribbon clicks for
 * views, documents and undo/redo. ApplyBackgroundClick picks the image source from the current
 * tabname (rendered 3D text, exportPath, a library file or the edited image) and the apply mode
 * from two radio buttons. It then passes the file path to SetMasterBackgroundPicture or
 * AddMasterPicture, which choose the handout, notes or slide master from the active pane's view
 * type. In trial mode the path applied is sBackImageFileTrail, and the image may first be re-saved
 * or stamped with a trial strip and banner. Most methods catch exceptions and log them instead of
 * rethrowing, so a failed step usually leaves PowerPoint unchanged without stopping the caller.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Aurigma.GraphicsMill.WinControls;

using ObroVik.MSO;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

using TelraTor.Class;
using Support;


namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        #region Set Image in Powerpoint

        /// <summary>
        /// The image file becomes the background fill of the master that matches the active pane's
        /// view. Failures such as a missing file or no open window are reported through
        /// errorReporter and logged, and the caller gets no signal.
        /// </summary>
        private void SetMasterBackgroundPicture(string backgroundImageFile)
        {
            try
            {
                
                // The add-in's current instance is cast to AddinModule, so any other instance type
                // raises InvalidCastException, which is handled by the catch below.
                Microsoft.Office.Interop.PowerPoint._Application powerPointApp = ((AddinModule)ObroVik.MSO.ADXAddinModule.CurrentInstance).PowerPointApp;
                // Despite its name, this variable holds the whole active presentation, whose
                // masters and slides are edited below.
                Microsoft.Office.Interop.PowerPoint.Presentation currSlide = powerPointApp.ActivePresentation;
                // Only the handout master and notes master views are singled out; every other
                // view, including normal and slide sorter, falls through to the slide master
                // branch.
                if (powerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)	//Setting image to Handout Master
                {
                    currSlide.HandoutMaster.Background.Fill.UserPicture(backgroundImageFile);
                }
                else if (powerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)//Setting image to Notes Master
                {
                    currSlide.NotesMaster.Background.Fill.UserPicture(backgroundImageFile);
                }
                else                                                //Setting image to Actual slide
                {
                    currSlide.SlideMaster.Background.Fill.UserPicture(backgroundImageFile);

                    // PowerPoint collections are 1-based, so the loop runs from 1 to Count
                    // inclusive. With an empty presentation it does not run and only the master
                    // changes.
                    for (int i = 1; i <= currSlide.Slides.Count; i++)
                    {
                        // Slides that had their own background are switched back to following the
                        // master, so every slide shows the new background fill.
                        currSlide.Slides.Range(i).FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
                    }
                }
            }
            catch (Exception er)
            {
                // errorReporter is created on first failure and kept in the field, so later
                // failures reuse the same instance.
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();
                // Each method passes its own resource string here (47965 in this one), so reports
                // can be told apart; the user sees only the exception message.
                errorReporter.Report(er.Message, StringResourceTable.ReadInternedString(47965), Name);
                // The full exception text, including the stack trace, goes to the main session
                // log.
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }

        /// <summary>
        /// The image is added as a picture shape at (1,1) on the master matching the active view,
        /// sized from the two list text boxes. AddPicture with LinkToFile false and
        /// SaveWithDocument true embeds a copy in the presentation. Non-numeric box text makes
        /// Convert.ToInt32 throw FormatException, which is reported with resource 48036.
        /// </summary>
        private void AddMasterPicture(string backgroundImageFile)
        {
            try
            {
                
                Microsoft.Office.Interop.PowerPoint._Application powerPointApp = ((AddinModule)ObroVik.MSO.ADXAddinModule.CurrentInstance).PowerPointApp;
                Microsoft.Office.Interop.PowerPoint.Presentation currSlide = powerPointApp.ActivePresentation;

                
                if (powerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)	//Setting image to Handout Master
                {
                    
                    // Example: with 200 in ListTextBoxOne and 150 in ListTextBoxTwo, a 200 by 150
                    // picture is placed at left 1, top 1 on the handout master.
                    Microsoft.Office.Interop.PowerPoint.Shape shape = currSlide.HandoutMaster.Shapes.AddPicture(backgroundImageFile, MsoTriState.msoFalse, MsoTriState.msoTrue, 1, 1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }
                else if (powerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)//Setting image to Notes Master
                {
                    
                    Microsoft.Office.Interop.PowerPoint.Shape shape = currSlide.NotesMaster.Shapes.AddPicture(backgroundImageFile, MsoTriState.msoFalse, MsoTriState.msoTrue, 1, 1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }
                else                                                //Setting image to Actual slide
                {
                    
                    Microsoft.Office.Interop.PowerPoint.Shape shape = currSlide.SlideMaster.Shapes.AddPicture(backgroundImageFile, MsoTriState.msoFalse, MsoTriState.msoTrue, 1, 1, Convert.ToInt32(ListTextBoxOne.TextBox.Text), Convert.ToInt32(ListTextBoxTwo.TextBox.Text));
                }
            }
            catch (Exception er)
            {
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();
                errorReporter.Report(er.Message, StringResourceTable.ReadInternedString(48036), Name);
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }
        #endregion

        #region ApplyButton Method
        /// <summary>
        /// The active tab is identified by comparing tabname with resource strings in order.
        /// ViewRadioButtonThree selects a background fill and ViewRadioButtonTwo an added picture.
        /// If neither is checked, the first three branches apply nothing but still minimize the
        /// window.
        /// </summary>
        private void ApplyBackgroundClick(object sender, EventArgs e)
        {
            try
            {
                #region 3DText
                if (tabname == StringResourceTable.ReadInternedString(40638))
                {
                    // The 3D text is rendered to a file before the mode is checked, so the file is
                    // written even when no radio button is selected.
                    string strTempPath = ThreeDTextSave();

                    if (ViewRadioButtonThree.Checked)
                    {
                        SetMasterBackgroundPicture(strTempPath);
                        
                        // Debug-only logging; the picture variant below also logs both entered
                        // sizes.
                        if(AppState.IsDebugMode)
                        AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48101));
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        AddMasterPicture(strTempPath);
                        if(AppState.IsDebugMode)                        
                        AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48224) + ListTextBoxOne.TextBox.Text + StringResourceTable.ReadInternedString(46057) + ListTextBoxTwo.TextBox.Text + StringResourceTable.ReadInternedString(46076));
                    }

                    // Called after the apply step in this branch whether or not anything was
                    // applied.
                    MinimizePowerPointWindow();
                }
                #endregion

                #region 3DClipArt
                else if (tabname == StringResourceTable.ReadInternedString(40595))
                {
                    if (ViewRadioButtonThree.Checked)
                    {
                        // exportPath is a field filled elsewhere and is applied here unchanged.
                        SetMasterBackgroundPicture(exportPath);
                        if(AppState.IsDebugMode) 
                        AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48362));
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        AddMasterPicture(exportPath);
                        if(AppState.IsDebugMode)
                        AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48498) + ListTextBoxOne.TextBox.Text + StringResourceTable.ReadInternedString(46057) + ListTextBoxTwo.TextBox.Text + StringResourceTable.ReadInternedString(46076));

                    }
                    MinimizePowerPointWindow();
                }
                #endregion

                #region Library
                else if (tabname == StringResourceTable.ReadInternedString(39700))
                {
                    if (ViewRadioButtonThree.Checked)
                    {
                        // Licensed use applies sLibraryImageFile directly. In trial mode the
                        // bitmap held in bmpViewerTempSave is saved through a fresh
                        // BackgroundImageManager, after EnsureWorkingFolder, and the file at
                        // sBackImageFileTrail is applied instead.
                        if (!clsGeneral.CheckTrial())
                            SetMasterBackgroundPicture(sLibraryImageFile);
                        else if (clsGeneral.CheckTrial())
                        {
                            BackgroundImageManager objImgEdit = new BackgroundImageManager();
                            string strSaveExtension = objImgEdit.EnsureWorkingFolder();
                            objImgEdit.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                            SetMasterBackgroundPicture(sBackImageFileTrail);
                        }
                        // ApplyLibraryOptions runs after either apply path, but only when one of
                        // the two mode buttons is checked.
                        ApplyLibraryOptions();
                    }
                    else if (ViewRadioButtonTwo.Checked)
                    {
                        if (!clsGeneral.CheckTrial())
                            AddMasterPicture(sLibraryImageFile);
                        else if (clsGeneral.CheckTrial())
                        {
                            BackgroundImageManager objImgEdit = new BackgroundImageManager();
                            string strSaveExtension = objImgEdit.EnsureWorkingFolder();
                            objImgEdit.SaveBackgroundBitmap(psviewer.bmpViewerTempSave.Bitmap);
                            AddMasterPicture(sBackImageFileTrail);
                        }
                        ApplyLibraryOptions();
                    }
                    MinimizePowerPointWindow();
                }
                #endregion


                #region Image edited tab
                else
                {
                    // When neither the raster viewer holds an image nor the original bitmap has
                    // content, an information box is shown and the method returns without
                    // minimizing PowerPoint.
                    if (psviewer.rstrOriginalViewer.Image == null && psviewer.bmpViewerOriginal.Bitmap.IsEmpty)//image is not added thru fileloader
                    {
                        DialogResult result = MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(46683), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // A matching original-format label shows a message instead of applying,
                        // yet the window is still minimized below, as it is when sBackImageFile is
                        // empty.
                        if (lblxOriginalFormatvalue.Text == StringResourceTable.ReadInternedString(47522))
                        {
                            DialogResult result = MessageBoxEx.Show(this, StringResourceTable.ReadInternedString(47529), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (sBackImageFile != "") // image thru browse
                        {
                            if (ViewRadioButtonThree.Checked)
                            {
                                if (!clsGeneral.CheckTrial())
                                    SetMasterBackgroundPicture(sBackImageFile);
                                else if (clsGeneral.CheckTrial())
                                {
                                    // In trial mode the original bitmap is re-saved only while
                                    // AppState.IsProcessing is true; otherwise the existing file
                                    // at sBackImageFileTrail is applied as it stands.
                                    if (AppState.IsProcessing)
                                    {
                                        BackgroundImageManager objImgEdit = new BackgroundImageManager();
                                        string strSaveExtension = objImgEdit.EnsureWorkingFolder();
                                        objImgEdit.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                    }
                                    SetMasterBackgroundPicture(sBackImageFileTrail);
                                }
                                if(AppState.IsDebugMode)
                                AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48648));
                            }
                            else if (ViewRadioButtonTwo.Checked)
                            {
                                if (!clsGeneral.CheckTrial())
                                    AddMasterPicture(sBackImageFile);
                                else if (clsGeneral.CheckTrial())
                                {
                                    if (AppState.IsProcessing)
                                    {
                                        BackgroundImageManager objImgEdit = new BackgroundImageManager();
                                        string strSaveExtension = objImgEdit.EnsureWorkingFolder();
                                        objImgEdit.SaveBackgroundBitmap(psviewer.bmpViewerOriginal.Bitmap);
                                    }
                                    AddMasterPicture(sBackImageFileTrail);
                                }
                                if(AppState.IsDebugMode)
                                AppState.ActivitySession.LogMessage(StringResourceTable.ReadInternedString(48786) + ListTextBoxOne.TextBox.Text + StringResourceTable.ReadInternedString(46057) + ListTextBoxTwo.TextBox.Text + StringResourceTable.ReadInternedString(46076));
                            }
                            
                        } //image thru browse

                        MinimizePowerPointWindow();
                    }
                }
                #endregion

            }
            catch (Exception er)
            {
                // Any failure in the chosen branch, including the rendering helpers and conversion
                // of the size boxes, is reported here with resource 48938.
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();
                errorReporter.Report(er.Message, StringResourceTable.ReadInternedString(48938), Name);
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }

        #endregion

        #region 3DText Savescreenshot

        /// <summary>
        /// The 3D text scene is saved and then exported as a 24-bit bitmap at the control's size,
        /// both to one temp file path that is returned. The temp folder is created before the try
        /// block, so a failure there reaches the caller instead of being logged here. The path is
        /// returned even if a later step failed and was only logged.
        /// </summary>
        public string ThreeDTextSave()
        {
            Aurigma.GraphicsMill.Bitmap bmpImageforprint = new Aurigma.GraphicsMill.Bitmap();
            string strImageName = System.IO.Path.GetTempPath();
            strImageName += StringResourceTable.ReadInternedString(23722);
            if (!System.IO.Directory.Exists(strImageName))
            {
                // CreateDirectory also creates any missing parent folders.
                System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(strImageName);   // create directory structure: c:\A\B\C
            }
            try
            {
                strImageName += StringResourceTable.ReadInternedString(48975);
                object objfilename = new object();
                objfilename = strImageName;						// assigns file sting to variable object.

                psviewer._n3dText.ImportExport().Save(ref objfilename);
                
                // Width and Height are cast to int, dropping any fraction; 24 is the bits per
                // pixel of the export.
                Boolean bSaveBitmapImage = psviewer._n3dText.ImportExport().SaveBitmapImage(ref objfilename, false, (int)psviewer._n3dText.Width, (int)psviewer._n3dText.Height, 24);
                #region
                if (clsGeneral.CheckTrial())
                {
                    // In trial mode the exported file is loaded again, marked and saved over
                    // itself.
                    bmpImageforprint.Load(strImageName);
                    Aurigma.GraphicsMill.Bitmap bmpTrialImg2 = (Aurigma.GraphicsMill.Bitmap)ImageResources.Trial_bottom;
                    // The strip covers the bottom 45 pixels across the full width at 0.9 opacity.
                    // Example: for a 600 by 400 image it is drawn at y 355, 600 wide and 45 high.
                    bmpTrialImg2.Draw(bmpImageforprint, 0, (int)bmpImageforprint.Height-45, (int)bmpImageforprint.Width, 45, Aurigma.GraphicsMill.Transforms.CombineMode.CombineModeInsert, (float)0.9, Aurigma.GraphicsMill.Transforms.InterpolationMode.Cubic);                    
                    // trialBanner is a field, overwritten with the 128 by 45 banner each time; the
                    // banner sits at the bottom-left corner over the strip.
                    trialBanner = (Aurigma.GraphicsMill.Bitmap)ImageResources.PodiumLogo2_TrialBanner_128x45_;
                    trialBanner.Draw(bmpImageforprint, 0, (int)bmpImageforprint.Height - 45, 128, 45, Aurigma.GraphicsMill.Transforms.CombineMode.CombineModeInsert, (float)0.9, Aurigma.GraphicsMill.Transforms.InterpolationMode.Cubic);
                    bmpImageforprint.Save(strImageName);
                }
                #endregion

            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
            return strImageName;
        }

        #endregion

        #region MultiLayerSave

        /// <summary>
        /// The multilayer workspace is rendered at 72 dpi, a copy is kept in bmpViewerTempSave, and
        /// the render is saved to a temp file whose path is returned. Empty string comes back when
        /// a failure happens before the path is built.
        /// </summary>
        public string MultiLayerImageSave()
        {
            string strImageName = string.Empty;
            try
            {
                Aurigma.GraphicsMill.Bitmap buffer = psviewer.MultiLayerbmpViewer.RenderWorkspace(72f);
                // bmpViewerTempSave is recreated as a transparent Bgra32 bitmap of the render's
                // size.
                psviewer.bmpViewerTempSave.Bitmap.Create((Aurigma.GraphicsMill.Color)Aurigma.GraphicsMill.RgbColor.Transparent, (float)buffer.Width, (float)buffer.Height, Aurigma.GraphicsMill.PixelFormat.Bgra32);
                // The copy into bmpViewerTempSave happens before the trial marks are drawn, so
                // that viewer keeps the unmarked image while only the saved file carries them.
                buffer.Draw(psviewer.bmpViewerTempSave.Bitmap, 0, 0, Aurigma.GraphicsMill.Transforms.CombineMode.CombineModeCopy);

                strImageName = System.IO.Path.GetTempPath();
                strImageName += StringResourceTable.ReadInternedString(23722);
                if (!System.IO.Directory.Exists(strImageName))
                {
                    System.IO.Directory.CreateDirectory(strImageName);   // create directory structure: c:\A\B\C
                }
                strImageName += StringResourceTable.ReadInternedString(48998);

                #region Draw trial image
                // Trial marks are drawn only when FontRibbonTab is checked and trial mode is
                // active.
                if (FontRibbonTab.Checked)
                {
                    if (clsGeneral.CheckTrial())
                    {
                        Aurigma.GraphicsMill.Bitmap bmpTrialImg2 = (Aurigma.GraphicsMill.Bitmap)ImageResources.Trial_bottom;
                        bmpTrialImg2.Draw(buffer, 0, (int)buffer.Height - 45, (int)buffer.Width, 45, Aurigma.GraphicsMill.Transforms.CombineMode.CombineModeInsert, (float)0.9, Aurigma.GraphicsMill.Transforms.InterpolationMode.Cubic);
                        trialBanner = (Aurigma.GraphicsMill.Bitmap)ImageResources.PodiumLogo2_TrialBanner_128x45_;
                        trialBanner.Draw(buffer, 0, (int)buffer.Height - 45, 128, 45, Aurigma.GraphicsMill.Transforms.CombineMode.CombineModeInsert, (float)0.9, Aurigma.GraphicsMill.Transforms.InterpolationMode.Cubic);
                    }
                }
                #endregion

                buffer.Save(strImageName);
                // The render is disposed only on success; when an exception is thrown earlier,
                // this line is skipped.
                buffer.Dispose();

            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
            return strImageName;
        }

        #endregion

        #region ViewShowhidepropertiespanel

        /// <summary>
        /// The active window switches between normal and slide sorter; any other view, such as a
        /// master view, goes to normal. Failures are only logged.
        /// </summary>
        private void ToggleViewType(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint._Application powerPointApp = ((AddinModule)ObroVik.MSO.ADXAddinModule.CurrentInstance).PowerPointApp;
                if (powerPointApp.ActiveWindow.ViewType == PpViewType.ppViewNormal)
                    powerPointApp.ActiveWindow.ViewType = PpViewType.ppViewSlideSorter;
                else
                    powerPointApp.ActiveWindow.ViewType = PpViewType.ppViewNormal;
            }
            catch (Exception er)
            {
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }
        #endregion

        #region Document clicks

        /// <summary>
        /// No try block here, so any exception from SaveDocument goes to the event dispatcher.
        /// </summary>
        private void OnSaveDocumentClick(object sender, EventArgs e)
        {
            // Saves the current document.
            SaveDocument();
        }

        private void OnSaveAsButtonClick(object sender, EventArgs e)
        {
            // Clicking SaveAsButton opens a document.
            OpenDocument();
        }

        #endregion

        #region Undo Redo

        /// <summary>
        /// Layer undo runs when the image tab is checked or tabname equals the same string as the
        /// 3D clip-art branch; original-image undo runs for the slide designer tab; otherwise
        /// nothing happens.
        /// </summary>
        private void OnTabChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbnTabImage.Checked || tabname == StringResourceTable.ReadInternedString(40595))
                    UndoLayer();
                else if (rbnTabSlideDesigner.Checked)
                    UndoOriginalImage();
            }
            catch (Exception er)
            {
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }

        /// <summary>
        /// Mirrors the undo handler above with the same tab test, calling the redo counterparts.
        /// </summary>
        private void RefreshTabState(object sender, EventArgs e)
        {
            try
            {
                if (rbnTabImage.Checked || tabname == StringResourceTable.ReadInternedString(40595))
                    RedoLayer();
                else if (rbnTabSlideDesigner.Checked)
                    RedoOriginalImage();
            }
            catch (Exception er)
            {
                AppState.SessionHost.MainSession.LogError(er.ToString());
            }
        }

        #endregion

        #region rbnBtnImageEditingHotOrigImg
        /// <summary>
        /// After undo, the panels are refreshed only if the original bitmap still has content; an
        /// undo that leaves it empty leaves the viewers as they were. Errors go to AppState.Logger
        /// rather than the session log.
        /// </summary>
        private void UndoOriginalClick(object sender, EventArgs e)
        {
            try
            {
                psviewer.bmpViewerOriginal.Bitmap.Undo();
                
                if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
                {
                    ClearImagePanel();
                    ViewerSynchronizer clsImgDisplay = new ViewerSynchronizer();
                    clsImgDisplay.SyncViewers(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);
                    SetRasterPreviewVisibility(true, false);
                }
            }
            catch (Exception er)
            {
                AppState.Logger.LogError(er.ToString());
            }
        }

        #endregion

        #region MultilayerSetViewerVisiblePropForImgLyrMouseClk
        /// <summary>
        /// For each layer whose first object carries the border name, and only when both border
        /// inputs are above zero, a border whose bounds differ from the workspace size is replaced
        /// by a locked rectangle that matches it. Errors are written to AppState.AppErrorLog.
        /// </summary>
        private void EnsureWorkspaceBorder()
        {
            try
            {
                foreach (Layer layer in psviewer.MultiLayerbmpViewer.Layers)
                {
                    if (layer.VObjects.Count > 0 && layer.VObjects[0].Name == StringResourceTable.ReadInternedString(19266))
                    {
                        if (layer.VObjects.Count > 0 && borderWidthInput.Value > 0)
                        {
                            if (borderHeightInput.Value > 0)
                            {
                                PathVObject po2 = (PathVObject)layer.VObjects[0];
                                // Example: with an 800 by 600 workspace and a border bounded at
                                // 640 by 480, the old path is removed and a rectangle from (0,0)
                                // sized 800 by 600 is added.
                                if (po2.GetVObjectBounds().Width != psviewer.MultiLayerbmpViewer.WorkspaceWidth || po2.GetVObjectBounds().Height != psviewer.MultiLayerbmpViewer.WorkspaceHeight)
                                {
                                    // Undo tracking is off during the swap so the removal and
                                    // addition are not recorded as user steps; it is turned back
                                    // on before UpdatePathBrushes runs.
                                    psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = false;
                                    layer.VObjects.Remove(po2);
                                    RectangleVObject Bkobject = new RectangleVObject(0, 0, (float)psviewer.MultiLayerbmpViewer.WorkspaceWidth, (float)psviewer.MultiLayerbmpViewer.WorkspaceHeight);
                                    // No fill brush is set, so the rectangle has no fill over the
                                    // layer's content.
                                    Bkobject.Brush = null;
                                    // Add appends the rectangle to the layer's collection, while
                                    // the border test above looks only at index 0.
                                    int behindobjectidx = layer.VObjects.Add(Bkobject);

                                    Bkobject.Locked = true;
                                    Bkobject.Name = StringResourceTable.ReadInternedString(19266);
                                    // Rotate, resize and skew are disabled and the object is
                                    // locked, so the user cannot change its position or size.
                                    Bkobject.SupportedActions[VObjectAction.Rotate].Enabled = false;
                                    Bkobject.SupportedActions[VObjectAction.Resize].Enabled = false;
                                    Bkobject.SupportedActions[VObjectAction.Skew].Enabled = false;
                                    psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
                                    UpdatePathBrushes();
                                   
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception er)
            {
                AppState.AppErrorLog.LogError(er.ToString());
            }
        }

        #endregion
    } 
}
