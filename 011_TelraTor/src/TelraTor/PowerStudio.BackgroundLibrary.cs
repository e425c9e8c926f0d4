/*
 * Handles the background-library panel of the main ribbon form. A double-click on a library image
 * sends the selected file to whichever effect AppState marks as pending (underlay, overlay, mask
 * transform or alpha blend). With none pending, it loads a workspace or 3D-text file, or applies
 * the slide designer, after an optional save prompt. Form fields such as IsLayerVisible,
 * IsHovering, IsEditingText, IsWorkspaceDirty and CurrentFileName carry state between these
 * handlers. OnRootFolderSelected fills backgroundSourceList and clears IsLayerVisible, so a later
 * double-click opens a template presentation instead. The remaining click handlers wrap single
 * calls with error logging.
 */
using DevComponents.DotNetBar;
using Leadtools.Codecs;
using Leadtools.WinForms;
using Support;
using System;
using System.IO;
using System.Windows.Forms;

namespace TelraTor
{
    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Decision order: when IsLayerVisible is false, only IsHovering is consulted. Otherwise
        /// UnderlayPending wins, then OverLayPending, MaskTransformPending and AlphaBlendPending,
        /// then the text and dirty-workspace states. Every branch returns, so at most one action
        /// runs per double-click. Exceptions not caught by the inner handler are reported to the
        /// user and then logged.
        /// </summary>
        protected void BackgrounImage_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With the layer hidden, none of the effect or workspace handling below applies.
                if (this.IsLayerVisible)
                {
                    // Underlay is tested first, so it takes precedence even when overlay, mask or
                    // blend flags are also set.
                    if (!AppState.UnderlayPending)
                    {
                        if (AppState.OverLayPending)
                        {
                            // With no selected item the branch still returns, so the click is
                            // consumed without any effect.
                            if (this.psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                            {
                                // The item's Tag holds the file path. A null Tag throws here and
                                // ends in the outer catch.
                                string fileName = this.psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                                FileInfo info = new FileInfo(fileName);
                                if (!info.Exists)
                                {
                                    // PromptUpgrade runs for a missing file. Existence is checked
                                    // again afterwards, so the overlay is applied only if the file
                                    // exists once it returns.
                                    this.PromptUpgrade();
                                }
                                // FileInfo caches its state after the first query, so a fresh
                                // instance is created to read the file system again.
                                info = new FileInfo(fileName);
                                if (info.Exists)
                                {
                                    // Created lazily on first use and then reused for later
                                    // double-clicks.
                                    if (this.overLayEffect == null)
                                    {
                                        this.overLayEffect = new OverLay();
                                    }
                                    this.overLayEffect.OverLayImage(fileName);
                                    // Overlay and mask transform set IsNewImage to true, while
                                    // alpha blend and underlay set it to false.
                                    this.IsNewImage = true;
                                    this.tabname = StringResourceTable.ReadInternedString(23599);
                                    // Switching to the slide designer tab after recording its name
                                    // in tabname keeps the two in step.
                                    this.rbnTabSlideDesigner.Checked = true;
                                    this.ThreeDTextActive();
                                    this.IsOpeningFile = false;
                                    if (AppState.IsDebugMode)
                                    {
                                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(55812));
                                    }
                                }
                            }
                            // Returning here, even without a selection, keeps the later pending
                            // flags from being handled on the same click.
                            return;
                        }
                        if (AppState.MaskTransformPending)
                        {
                            if (this.psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                            {
                                // Same selection, existence re-check and lazy-creation pattern as
                                // the overlay branch, using the mask transform effect.
                                string maskFileName = this.psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                                FileInfo maskFileInfo = new FileInfo(maskFileName);
                                if (!maskFileInfo.Exists)
                                {
                                    this.PromptUpgrade();
                                }
                                maskFileInfo = new FileInfo(maskFileName);
                                if (maskFileInfo.Exists)
                                {
                                    if (this.maskTransformEffect == null)
                                    {
                                        this.maskTransformEffect = new MaskTransformEffect();
                                    }
                                    this.maskTransformEffect.MasktransformImage(maskFileName);
                                    this.IsNewImage = true;
                                    this.tabname = StringResourceTable.ReadInternedString(23599);
                                    this.rbnTabSlideDesigner.Checked = true;
                                    this.ThreeDTextActive();
                                    this.IsOpeningFile = false;
                                    if (AppState.IsDebugMode)
                                    {
                                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(55935));
                                    }
                                }
                            }
                            return;
                        }
                        if (AppState.AlphaBlendPending)
                        {
                            if (this.psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                            {
                                // Same pattern again for alpha blending, except that IsNewImage is
                                // cleared rather than set.
                                string blendFileName = this.psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                                FileInfo blendFileInfo = new FileInfo(blendFileName);
                                if (!blendFileInfo.Exists)
                                {
                                    this.PromptUpgrade();
                                }
                                blendFileInfo = new FileInfo(blendFileName);
                                if (blendFileInfo.Exists)
                                {
                                    if (this.alphaBlendEffect == null)
                                    {
                                        this.alphaBlendEffect = new AlphaBlend();
                                    }
                                    this.alphaBlendEffect.OpenImagefromBackgrounds(blendFileName);
                                    this.IsNewImage = false;
                                    this.tabname = StringResourceTable.ReadInternedString(23599);
                                    this.rbnTabSlideDesigner.Checked = true;
                                    this.ThreeDTextActive();
                                    this.IsOpeningFile = false;
                                    if (AppState.IsDebugMode)
                                    {
                                        AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(56065));
                                    }
                                }
                            }
                            return;
                        }
                        // This branch is reached only when neither text editing nor a dirty
                        // workspace is pending. Otherwise the selection is applied through
                        // ApplyImageTransparency or Apply3DText below.
                        if (!this.IsEditingText && !this.IsWorkspaceDirty)
                        {
                            try
                            {
                                // True when the category is the third from last (index 2 of 5
                                // items, for example) and the source list has index 0 or 1
                                // selected. Any other combination falls through to the
                                // slide-designer path.
                                if (((this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 3)) && (this.backgroundSourceList.SelectedIndex == 0)) || ((this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 3)) && (this.backgroundSourceList.SelectedIndex == 1)))
                                {
                                    int separatorIndex = 0;
                                    // Refills CurrentFileName from the last selected item, or
                                    // leaves it empty when that method exits early.
                                    this.LoadSelectedImagePath();
                                    string targetPath = string.Empty;
                                    // If the marker string is absent, LastIndexOf gives -1 and the
                                    // next Remove strips the first three characters. With the
                                    // marker at index 10, characters 11 to 13 are removed. Too few
                                    // characters after it throws, which the inner catch handles.
                                    separatorIndex = this.CurrentFileName.LastIndexOf(StringResourceTable.ReadInternedString(40734));
                                    this.CurrentFileName = this.CurrentFileName.Remove(separatorIndex + 1, 3);
                                    // Each of the three steps truncates at the last marker,
                                    // dropping one trailing segment: A?B?C?D, with ? as the
                                    // marker, becomes A?B?C, then A?B, then A. A missing marker
                                    // makes Remove(-1) throw into the inner catch.
                                    targetPath = this.CurrentFileName.Remove(this.CurrentFileName.LastIndexOf(StringResourceTable.ReadInternedString(55048)));
                                    targetPath = targetPath.Remove(targetPath.LastIndexOf(StringResourceTable.ReadInternedString(55048)));
                                    targetPath = targetPath.Remove(targetPath.LastIndexOf(StringResourceTable.ReadInternedString(55048)));
                                    // The trimmed path must name an existing file. Its suffix
                                    // after the last marker then picks the workspace branch or the
                                    // 3D-text branch. If neither suffix matches, nothing loads.
                                    FileInfo targetInfo = new FileInfo(targetPath);
                                    if (targetInfo.Exists && (targetPath.Substring(targetPath.LastIndexOf(StringResourceTable.ReadInternedString(55048))) == StringResourceTable.ReadInternedString(56197)))
                                    {
                                        this.tabname = StringResourceTable.ReadInternedString(40595);
                                        // A saved workspace is replaced without asking.
                                        if (AppState.IsWorkspaceSaved)
                                        {
                                            this.LoadWorkspaceFile(targetPath);
                                        }
                                        else
                                        {
                                            DialogResult result = DialogResult.None;
                                            // Yes saves, then loads only if saving set
                                            // IsWorkspaceSaved. No loads and marks the workspace
                                            // saved. Cancel returns before the tab switch, the
                                            // counter increment and the IsEditingText reset.
                                            result = MessageBoxEx.Show(StringResourceTable.ReadInternedString(41710), StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);
                                            if (result == DialogResult.Yes)
                                            {
                                                this.SaveDocument();
                                                if (AppState.IsWorkspaceSaved)
                                                {
                                                    this.LoadWorkspaceFile(targetPath);
                                                }
                                            }
                                            else if (result == DialogResult.No)
                                            {
                                                this.LoadWorkspaceFile(targetPath);
                                                AppState.IsWorkspaceSaved = true;
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                        // These lines run after Yes even when the save left the
                                        // flag unset and nothing was loaded, so MaxValue still
                                        // grows by one.
                                        this.rbnTabImage.Checked = true;
                                        this.ThreeDTextActive();
                                        this.MaxValue++;
                                    }
                                    else if (targetInfo.Exists && (targetPath.Substring(targetPath.LastIndexOf(StringResourceTable.ReadInternedString(55048))) == StringResourceTable.ReadInternedString(56208)))
                                    {
                                        this.tabname = StringResourceTable.ReadInternedString(40638);
                                        // Same prompt pattern as the workspace branch, keyed on
                                        // IsPaintNeeded and loading through Load3DTextFile.
                                        if (AppState.IsPaintNeeded)
                                        {
                                            this.Load3DTextFile(targetPath);
                                        }
                                        else
                                        {
                                            DialogResult result = DialogResult.None;
                                            result = MessageBoxEx.Show(StringResourceTable.ReadInternedString(41811), StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);
                                            if (result == DialogResult.Yes)
                                            {
                                                this.SaveDocument();
                                                if (AppState.IsPaintNeeded)
                                                {
                                                    this.Load3DTextFile(targetPath);
                                                }
                                            }
                                            else if (result == DialogResult.No)
                                            {
                                                this.Load3DTextFile(targetPath);
                                                AppState.IsPaintNeeded = true;
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                        // As in the workspace branch, StepValue is incremented
                                        // whenever the user did not cancel, whether or not a file
                                        // was loaded.
                                        this.rbnTab3dText.Checked = true;
                                        this.ThreeDTextActive();
                                        this.StepValue++;
                                    }
                                }
                                else
                                {
                                    // All other category and source selections apply the slide
                                    // designer. The save prompt is guarded by
                                    // AppState.IsProcessing, and MinValue counts non-cancelled
                                    // attempts.
                                    this.IsNewImage = false;
                                    if (AppState.IsProcessing)
                                    {
                                        this.ApplySlideDesigner();
                                    }
                                    else
                                    {
                                        DialogResult result = DialogResult.None;
                                        result = MessageBoxEx.Show(StringResourceTable.ReadInternedString(41710), StringResourceTable.ReadInternedString(40762), MessageBoxButtons.YesNoCancel);
                                        if (result == DialogResult.Yes)
                                        {
                                            this.SaveDocument();
                                            if (AppState.IsProcessing)
                                            {
                                                this.ApplySlideDesigner();
                                            }
                                        }
                                        else if (result == DialogResult.No)
                                        {
                                            this.ApplySlideDesigner();
                                            AppState.IsProcessing = true;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    this.MinValue++;
                                }
                                // Reached on every non-cancelled path of this try block, including
                                // when the target file was missing.
                                this.IsEditingText = false;
                            }
                            catch (Exception exception)
                            {
                                // This inner catch logs first and then reports; the outer catch
                                // does the same in reverse order. Either way the click ends
                                // without rethrowing.
                                AppState.SessionHost.MainSession.LogError(exception.ToString());
                                if (this.errorReporter == null)
                                {
                                    this.errorReporter = new ErrorReporter();
                                }
                                this.errorReporter.Report(exception.Message, StringResourceTable.ReadInternedString(56219), base.Name);
                            }
                            // Returns whether the try block succeeded or failed, so the text and
                            // dirty-workspace handling below never runs in the same call.
                            return;
                        }
                        // When both IsEditingText and IsWorkspaceDirty are set, only transparency
                        // is applied and IsEditingText cleared. The next double-click then applies
                        // the 3D text.
                        if (this.IsEditingText)
                        {
                            this.ApplyImageTransparency();
                            this.IsEditingText = false;
                        }
                        else if (this.IsWorkspaceDirty)
                        {
                            // Applying the 3D text clears IsPaintNeeded as well as the dirty flag.
                            // A later 3D-text load from the library then goes through the save
                            // prompt.
                            this.Apply3DText();
                            AppState.IsPaintNeeded = false;
                            this.IsWorkspaceDirty = false;
                        }
                        return;
                    }
                    // Always true at this point, because the negated test above returned for every
                    // other case.
                    if (AppState.UnderlayPending)
                    {
                        if (this.psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                        {
                            // Same selection, existence re-check and lazy-creation pattern as the
                            // overlay branch, using the underlay effect and leaving IsNewImage
                            // false.
                            string underlayFileName = this.psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                            FileInfo underlayInfo = new FileInfo(underlayFileName);
                            if (!underlayInfo.Exists)
                            {
                                this.PromptUpgrade();
                            }
                            underlayInfo = new FileInfo(underlayFileName);
                            if (underlayInfo.Exists)
                            {
                                if (this.underlayEffect == null)
                                {
                                    this.underlayEffect = new UnderlayEffect();
                                }
                                this.underlayEffect.OpenImagefromBackgrounds(underlayFileName);
                                this.IsNewImage = false;
                                this.tabname = StringResourceTable.ReadInternedString(23599);
                                this.rbnTabSlideDesigner.Checked = true;
                                this.ThreeDTextActive();
                                this.IsOpeningFile = false;
                                if (AppState.IsDebugMode)
                                {
                                    AppState.DebugLog.LogMessage(StringResourceTable.ReadInternedString(56274));
                                }
                            }
                        }
                    }
                    return;
                }
                // OnRootFolderSelected sets IsHovering while clearing IsLayerVisible, which routes
                // the double-click to the template presentation.
                if (this.IsHovering)
                {
                    this.OpenTemplatePresentation();
                }
            }
            catch (Exception exception2)
            {
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exception2.Message, StringResourceTable.ReadInternedString(56219), base.Name);
                AppState.SessionHost.MainSession.LogError(exception2.ToString());
            }
        }

        /// <summary>
        /// Sets CurrentFileName to the Text of the last selected background item, unlike the
        /// double-click branches, which read the Tag. The field is cleared first, so every early
        /// exit or failure leaves it empty. Work proceeds only when the library tab is checked or
        /// tabname equals a specific resource string. Exceptions are only logged.
        /// </summary>
        private void LoadSelectedImagePath()
        {
            try
            {
                this.CurrentFileName = string.Empty;
                if (!this.rbnTabLibrary.Checked && !(this.tabname == StringResourceTable.ReadInternedString(39700)))
                {
                    return;
                }
                RasterImageListItemCollection items = this.psviewer.rstrImgListBackground.SelectedItems;
                if (items.Count > 0)
                {
                    // Codec startup and lazy creation happen before the name is taken, so a
                    // failure here leaves CurrentFileName empty.
                    RasterCodecs.Startup();
                    if (this.rasterCodecs == null)
                    {
                        this.rasterCodecs = new RasterCodecs();
                    }
                    this.CurrentFileName = items[items.Count - 1].Text;
                }
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Runs when an entry in ListBoxTwo is chosen. It clears the other lists and the image
        /// list, then rebuilds backgroundSourceList from the visible subfolders of the matching
        /// folder under common application data. Finally it switches the form into shared-library
        /// browsing mode.
        /// </summary>
        private void OnRootFolderSelected(object d, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected, in which case the handler does
                // nothing.
                if (this.ListBoxTwo.SelectedIndex > -1)
                {
                    this.ListBoxOne.SelectedIndex = -1;
                    this.folderListBox.SelectedIndex = -1;
                    // Both lists are cleared before repopulating, so entries from a previously
                    // chosen root never mix with the new ones.
                    this.psviewer.rstrImgListBackground.Items.Clear();
                    this.backgroundSourceList.Items.Clear();
                    this.currentFolderPath = string.Empty;
                    // The path is common application data, a resource separator string and the
                    // trimmed item text. The field is reset first, so a failure while building it
                    // leaves it empty rather than stale.
                    this.currentFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(55167) + this.ListBoxTwo.SelectedItem.ToString().Trim();
                    if (Directory.Exists(this.currentFolderPath))
                    {
                        // Only immediate subdirectories are listed, in the order GetDirectories
                        // returns them. A missing root folder leaves the list empty but still
                        // applies the mode changes below.
                        foreach (DirectoryInfo info in new DirectoryInfo(this.currentFolderPath).GetDirectories())
                        {
                            // Hidden folders are skipped. Each remaining folder name is added with
                            // a resource prefix string.
                            if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                this.backgroundSourceList.Items.Add(StringResourceTable.ReadInternedString(1197) + info.ToString());
                            }
                        }
                    }
                    // These two flags make the next double-click on the background list call
                    // OpenTemplatePresentation.
                    this.IsLayerVisible = false;
                    this.IsHovering = true;
                    this.ListRibbonBar.Enabled = true;
                    this.ViewRibbonBar.Enabled = false;
                    this.PopupMenuItemOne.Visible = false;
                    this.PopupMenuItemTwo.Visible = false;
                    this.PopupMenuItemThree.Visible = false;
                    this.PopupMenuItemFour.Visible = false;
                    this.menuItemSlideClose.Visible = false;
                    // The shared and user library flags are set as a pair, so only the shared
                    // library counts as active.
                    AppState.IsSharedLibraryActive = true;
                    AppState.IsUserLibraryActive = false;
                    if (this.backgroundSourceList.Items.Count > 0)
                    {
                        // Index 0 is valid only on a non-empty list, so selection is skipped when
                        // no visible folder was found.
                        this.backgroundSourceList.SelectedIndex = 0;
                    }
                    this.UpdateScrollButtons();
                }
            }
            catch (Exception exception)
            {
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exception.Message, StringResourceTable.ReadInternedString(56399), base.Name);
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Opens the template presentation. Failures are shown to the user through ErrorReporter
        /// before being logged.
        /// </summary>
        private void OnApplyPendingFolderClick(object d, EventArgs e)
        {
            try
            {
                this.OpenTemplatePresentation();
            }
            catch (Exception exception)
            {
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exception.Message, StringResourceTable.ReadInternedString(56488), base.Name);
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Unlike the neighbouring handlers, failures here are only logged and never reported to
        /// the user.
        /// </summary>
        private void OnUpdateSlidePreviewClick(object d, EventArgs e)
        {
            try
            {
                this.ApplySelectedTemplate();
            }
            catch (Exception exception)
            {
                AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Has no try block, so an exception from AddFavourite leaves this handler unhandled.
        /// </summary>
        private void OnResetEditorClick(object d, EventArgs e)
        {
            this.AddFavourite();
        }
    }
}
