/*
 * Handles parts of the PowerStudio ribbon form. It deletes library images along with files derived
 * from their paths, and sets the state of the context menu from the current selection. It also
 * routes undo and redo to either layers or the original image, clears viewer selections, and
 * starts new 1024x768 or 1920x1080 layered workspaces behind a save prompt. The methods share
 * psviewer's controls, the categoryListBox position (the last three indices get special handling)
 * and Support.AppState flags such as isObjectEdited and IsPaintNeeded, which decide whether a save
 * prompt appears. Almost every method catches its exceptions and logs them.
 */
namespace TelraTor
{
    using Aurigma.GraphicsMill;
    using Aurigma.GraphicsMill.Tools;
    using Aurigma.GraphicsMill.Transforms;
    using Aurigma.GraphicsMill.WinControls;
    using Aurigma.GraphicsMill.WinControls.VectorObjects;
    using DevComponents.DotNetBar;
    using Leadtools;
    using Leadtools.Codecs;
    using Leadtools.WinForms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.Versioning;
    using System.Windows.Forms;

    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Deletes the last selected entry of the background image list after a Yes answer to a
        /// confirmation. The confirmation text and the set of files removed depend on the category
        /// and source selected: three files, two files, or the image plus its companion, and for
        /// the last category also its favourites button.
        /// </summary>
        private void DeleteSelectedImage(object sender, EventArgs e)
        {
            try
            {
                int lastSeparator = 0;
                string companionPath = string.Empty;
                // LoadSelectedImagePath runs before the tab check, so it runs even when the method
                // returns early. Clearing CurrentFileName means an early return leaves no stale
                // name behind.
                this.LoadSelectedImagePath();
                this.CurrentFileName = string.Empty;
                // Nothing is deleted unless the library ribbon tab is checked or tabname equals
                // "thumbnailview".
                if (!this.rbnTabLibrary.Checked && (this.tabname != "thumbnailview"))
                {
                    return;
                }
                RasterImageListItemCollection selectedItems = this.psviewer.rstrImgListBackground.SelectedItems;
                if (selectedItems.Count > 0)
                {
                    // Codecs are started, and the shared rasterCodecs instance is created only
                    // when it does not exist yet, so later deletes reuse it.
                    RasterCodecs.Startup();
                    if (this.rasterCodecs == null)
                    {
                        this.rasterCodecs = new RasterCodecs();
                    }
                    // When several items are selected, only the last one is handled. Its Text is
                    // taken as the full file path.
                    RasterImageListItem item = selectedItems[selectedItems.Count - 1];
                    this.CurrentFileName = item.Text;
                    if (this.CurrentFileName != string.Empty)
                    {
                        lastSeparator = this.CurrentFileName.LastIndexOf(Path.DirectorySeparatorChar);
                        // Drops the three characters right after the last directory separator, so
                        // "C:\img\th_a.jpg" becomes "C:\img\a.jpg". With no separator, LastIndexOf
                        // gives -1 and the first three characters go. A file name shorter than
                        // three characters makes Remove throw, and the catch block reports it.
                        companionPath = this.CurrentFileName.Remove(lastSeparator + 1, 3);
                        string path = string.Empty;
                        string str3 = string.Empty;
                        // Both halves require the category third from the end; with 7 categories
                        // that is index 4. Source index 0 or 1 deletes three files and index 2
                        // deletes two. Any other combination falls through to the generic branch
                        // further down.
                        if (((this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 3)) && (this.backgroundSourceList.SelectedIndex == 0)) || ((this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 3)) && (this.backgroundSourceList.SelectedIndex == 1)))
                        {
                            // The path with the prefix removed is the web copy (str3). Three
                            // segments are cut from it to give path. With "C:\p\a\b\web\x.jpg",
                            // str3 is that path and path is "C:\p\a".
                            path = companionPath.Remove(companionPath.LastIndexOf(@"\"));
                            str3 = companionPath;
                            path = path.Remove(path.LastIndexOf(@"\"));
                            path = path.Remove(path.LastIndexOf(@"\"));
                            // Files are touched only on Yes. A No answer leaves the list and disk
                            // unchanged but still reaches UpdateScrollButtons.
                            if (DevComponents.DotNetBar.MessageBoxEx.Show(this, "This will delete both the Web optimized image and its Corresponding Thumbnail Image from this project's folder.Are you sure you want to delete this thumbnail?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                FileInfo info = new FileInfo(this.CurrentFileName);
                                FileInfo info2 = new FileInfo(str3);
                                FileInfo info3 = new FileInfo(path);
                                // The list entry is removed and the thumbnail list is marked
                                // unsaved before any file is deleted. If a Delete throws, the
                                // entry is already gone while the remaining files stay on disk,
                                // and the exception lands in the catch block.
                                this.psviewer.rstrImgListBackground.Items.Remove(item);
                                Support.AppState.isThumbnailListSaved = false;
                                this.psviewer.rstrImgListBackground.Refresh();
                                // Each file is deleted only if it exists, so a missing companion
                                // is skipped instead of raising an error.
                                if (info.Exists)
                                {
                                    info.Delete();
                                }
                                if (info2.Exists)
                                {
                                    info2.Delete();
                                }
                                if (info3.Exists)
                                {
                                    info3.Delete();
                                }
                            }
                        }
                        else if ((this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 3)) && (this.backgroundSourceList.SelectedIndex == 2))
                        {
                            // Source index 2 has only the image and its thumbnail, so the path
                            // with the prefix removed is the image path.
                            str3 = companionPath;
                            if (DevComponents.DotNetBar.MessageBoxEx.Show(this, "This will delete both the Image and its Corresponding Thumbnail Image from this project's folder.Are you sure you want to delete this thumbnail?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                            {
                                FileInfo info4 = new FileInfo(this.CurrentFileName);
                                FileInfo info5 = new FileInfo(str3);
                                this.psviewer.rstrImgListBackground.Items.Remove(item);
                                Support.AppState.isThumbnailListSaved = false;
                                this.psviewer.rstrImgListBackground.Refresh();
                                if (info4.Exists)
                                {
                                    info4.Delete();
                                }
                                if (info5.Exists)
                                {
                                    info5.Delete();
                                }
                            }
                        }
                        else if (DevComponents.DotNetBar.MessageBoxEx.Show(this, "This will delete the current image file from this project's folder.Are you sure you want to delete this image?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            // The generic branch deletes the current file and its companionPath.
                            // It marks the image list unsaved, where the other two branches mark
                            // the thumbnail list.
                            FileInfo info6 = new FileInfo(this.CurrentFileName);
                            FileInfo info7 = new FileInfo(companionPath);
                            this.psviewer.rstrImgListBackground.Items.Remove(item);
                            Support.AppState.isImageListSaved = false;
                            this.psviewer.rstrImgListBackground.Refresh();
                            if (info6.Exists)
                            {
                                info6.Delete();
                            }
                            if (info7.Exists)
                            {
                                info7.Delete();
                            }
                            // For the last category, the favourites button is found by comparing
                            // each ButtonItem's Tag string with the deleted path. The first match
                            // is removed from both SizeGalleryTwo and favouritesGroup. A
                            // ButtonItem whose Tag is null makes ToString throw into the catch
                            // block.
                            if (this.categoryListBox.SelectedIndex == (this.categoryListBox.Items.Count - 1))
                            {
                                foreach (BaseItem item2 in this.SizeGalleryTwo.SubItems)
                                {
                                    if (item2 is ButtonItem)
                                    {
                                        string str4 = item2.Tag.ToString();
                                        if (this.CurrentFileName == str4)
                                        {
                                            this.SizeGalleryTwo.SubItems.Remove((ButtonItem) item2);
                                            this.favouritesGroup.Items.Remove((ButtonItem) item2);
                                            this.SizeGalleryTwo.Refresh();
                                            // EffectsRibbonBar stays visible only while the
                                            // gallery still holds items; removing the last one
                                            // hides it.
                                            if (this.SizeGalleryTwo.SubItems.Count == 0)
                                            {
                                                this.EffectsRibbonBar.Visible = false;
                                            }
                                            else
                                            {
                                                this.EffectsRibbonBar.Visible = true;
                                            }
                                            // Returning right after the removal ends the foreach
                                            // before it steps on through the modified SubItems
                                            // collection. It also skips UpdateScrollButtons.
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached on every other path once a selection exists, including an empty item
                    // name and a declined confirmation.
                    this.UpdateScrollButtons();
                }
            }
            catch (Exception exception)
            {
                // The error reporter is created on the first failure and then reused. The user
                // sees only the message, while the full exception text including the stack trace
                // goes to the session log.
                if (this.errorReporter == null)
                {
                    this.errorReporter = new Support.ErrorReporter();
                }
                this.errorReporter.ShowError(exception.Message, "ParentForm_ViewerControl_OnFileOpenException", base.Name);
                Support.AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Enables addFileButton only when the file named by the first selected item's Tag is
        /// missing from disk. With nothing selected, the button keeps whatever state it had. This
        /// method reads the first selected item, while DeleteSelectedImage uses the last one.
        /// </summary>
        private void UpdateDeleteButtonState()
        {
            try
            {
                string filename = string.Empty;
                if (this.psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
                    // A null Tag throws here. The exception is logged and the button state is left
                    // untouched.
                    filename = this.psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    if (Support.AppState.isProjectFileImported)
                    {
                        // For an imported project, the stored tag is mapped through
                        // ResolveTemplatePath before the existence check.
                        filename = ResolveTemplatePath(filename);
                    }
                    FileInfo info = new FileInfo(filename);
                    this.addFileButton.Enabled = !info.Exists;
                }
            }
            catch (Exception exception)
            {
                Support.AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Sets the enabled and visible state of the four popup items, menuItemSlideClose and
        /// addFileButton from the list selection, the category position and libraryPanel. The
        /// CancelEventArgs is never changed.
        /// </summary>
        private void UpdateMenuState(object sender, CancelEventArgs e)
        {
            try
            {
                bool hasSelection = this.psviewer.rstrImgListBackground.SelectedItems.Count > 0;
                this.PopupMenuItemFour.Enabled = hasSelection;
                this.PopupMenuItemThree.Enabled = hasSelection;
                this.PopupMenuItemTwo.Enabled = hasSelection;
                this.PopupMenuItemOne.Enabled = hasSelection;
                this.menuItemSlideClose.Enabled = hasSelection;
                this.addFileButton.Enabled = hasSelection;
                // Called after the selection-based enable so that, when something is selected, it
                // can disable addFileButton again if the file already exists.
                this.UpdateDeleteButtonState();
                int index = this.categoryListBox.SelectedIndex;
                int count = this.categoryListBox.Items.Count;
                // With 6 categories, indices 0, 1 and 5 hide PopupMenuItemOne, as does any
                // imported project. With an empty category list, index is -1 and count - 1 is also
                // -1, so the item is hidden then too.
                if ((index == (count - 1)) || (index == 0) || (index == 1) || Support.AppState.isProjectFileImported)
                {
                    this.PopupMenuItemOne.Visible = false;
                }
                else
                {
                    this.PopupMenuItemOne.Visible = true;
                }
                // A collapsed panel or no selected category takes the else branch, which shows
                // addFileButton and hides menuItemSlideClose.
                if (this.libraryPanel.Expanded && (index > -1))
                {
                    if ((index == 0) || (index == 1))
                    {
                        this.PopupMenuItemFour.Visible = false;
                        this.PopupMenuItemThree.Visible = false;
                        this.PopupMenuItemTwo.Visible = false;
                    }
                    else
                    {
                        this.PopupMenuItemFour.Visible = true;
                        this.PopupMenuItemThree.Visible = true;
                        this.PopupMenuItemTwo.Visible = true;
                    }
                    // With 6 categories, indices 3, 4 and 5 show menuItemSlideClose.
                    if ((index == (count - 1)) || (index == (count - 2)) || (index == (count - 3)))
                    {
                        this.menuItemSlideClose.Visible = true;
                    }
                    else
                    {
                        this.menuItemSlideClose.Visible = false;
                    }
                    this.addFileButton.Visible = false;
                }
                else
                {
                    this.menuItemSlideClose.Visible = false;
                    this.addFileButton.Visible = true;
                }
            }
            catch (Exception exception)
            {
                Support.AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Performs an undo: UndoLayer when the image tab is checked or tabname is
        /// "sourceimageview", otherwise UndoOriginalImage when the slide designer tab is checked.
        /// With neither condition true, nothing happens. The image test comes first, so it wins if
        /// both tabs report checked.
        /// </summary>
        private void OnLibraryTabChecked(object sender, EventArgs e)
        {
            try
            {
                if (this.rbnTabImage.Checked || (this.tabname == "sourceimageview"))
                {
                    this.UndoLayer();
                }
                else if (this.rbnTabSlideDesigner.Checked)
                {
                    this.UndoOriginalImage();
                }
            }
            catch (Exception exception)
            {
                Support.AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Mirrors OnLibraryTabChecked with redo: RedoLayer for the image tab or "sourceimageview",
        /// otherwise RedoOriginalImage for the slide designer tab, and nothing when neither
        /// applies.
        /// </summary>
        private void OnSlideTabChecked(object sender, EventArgs e)
        {
            try
            {
                if (this.rbnTabImage.Checked || (this.tabname == "sourceimageview"))
                {
                    this.RedoLayer();
                }
                else if (this.rbnTabSlideDesigner.Checked)
                {
                    this.RedoOriginalImage();
                }
            }
            catch (Exception exception)
            {
                Support.AppState.SessionHost.MainSession.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// On both raster viewers, empties any region and drops any floater image. It also sets the
        /// original viewer's interactive mode to None, clears the rubberbands of both bitmap
        /// viewers, and refreshes the interactive-mode controls. A null Image on either raster
        /// viewer throws at the HasRegion check, so the steps after it are skipped once the error
        /// is logged.
        /// </summary>
        private void ResetViewers()
        {
            try
            {
                if (this.psviewer.rstrOriginalViewer.Image.HasRegion)
                {
                    this.psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
                }
                if (this.psviewer.rstrOriginalViewer.FloaterVisible)
                {
                    this.psviewer.rstrOriginalViewer.FloaterImage = null;
                }
                this.psviewer.rstrOriginalViewer.InteractiveMode = RasterViewerInteractiveMode.None;
                if (this.rasterViewer.Image.HasRegion)
                {
                    this.rasterViewer.Image.MakeRegionEmpty();
                }
                if (this.rasterViewer.FloaterVisible)
                {
                    this.rasterViewer.FloaterImage = null;
                }
                this.psviewer.bmpViewerOriginal.Rubberband = null;
                this.bitmapViewer.Rubberband = null;
                this.UpdateInteractiveModeState(false, false, false);
                this.CheckCustomControls();
            }
            catch (Exception exception)
            {
                Support.AppState.Logger.LogError(exception.ToString());
            }
        }
        private void OnResetViewersClick(object sender, EventArgs e)
        {
            try
            {
                this.ResetViewers();
            }
            catch (Exception exception)
            {
                Support.AppState.Logger.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Has no try block, unlike OnSaveLayoutClick, so an exception from SaveDocument propagates
        /// out of the event handler.
        /// </summary>
        private void OnSaveRequested(object sender, EventArgs e)
        {
            this.SaveDocument();
        }
        /// <summary>
        /// When isObjectEdited is true, OpenFileForCurrentTab runs with no prompt. Otherwise the
        /// user is asked to save. Yes saves and opens only if SaveDocument left the flag true, No
        /// opens and sets the flag, and Cancel or closing the box returns with nothing changed.
        /// </summary>
        private void OnNewPresentationClick(object sender, EventArgs e)
        {
            try
            {
                if (Support.AppState.isObjectEdited)
                {
                    this.OpenFileForCurrentTab();
                }
                else
                {
                    DialogResult doexist = DialogResult.None;
                    doexist = DevComponents.DotNetBar.MessageBoxEx.Show("Do you want to save the current project before creating a new project?", "Power Studio", MessageBoxButtons.YesNoCancel);
                    if (doexist == DialogResult.Yes)
                    {
                        this.SaveDocument();
                        // The flag is checked again after the save, so a save that leaves
                        // isObjectEdited false keeps the new project from opening.
                        if (Support.AppState.isObjectEdited)
                        {
                            this.OpenFileForCurrentTab();
                        }
                    }
                    else if (doexist == DialogResult.No)
                    {
                        this.OpenFileForCurrentTab();
                        Support.AppState.isObjectEdited = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Builds a fresh 1024x768 workspace (0x400 by 0x300). It clears every layer, adds a layer
        /// named "Background" that CreateBackgroundLayer then fills, rebuilds the layer list and
        /// selects its first row when the list has any.
        /// </summary>
        private void CreateStandardLayout()
        {
            try
            {
                // Undo/redo and its tracking are switched off before the layers are cleared and
                // rebuilt, and this method does not switch them back on.
                this.psviewer.MultiLayerbmpViewer.UndoRedoEnabled = false;
                this.psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = false;
                this.psviewer.MultiLayerbmpViewer.Layers.Clear();
                this.psviewer.MultiLayerbmpViewer.WorkspaceWidth = 0x400;
                this.psviewer.MultiLayerbmpViewer.WorkspaceHeight = 0x300;
                this.borderHeightInput.Value = 0x400;
                this.borderWidthInput.Value = 0x300;
                int index = this.psviewer.MultiLayerbmpViewer.Layers.Add(new Layer("Background"));
                this.CreateBackgroundLayer();
                // Setting isObjectEdited true means the next new-project command runs without a
                // save prompt.
                Support.AppState.isObjectEdited = true;
                IsPrinting = false;
                this.UpdateLayersListBox();
                if (this.leftPane.chkListBoxLayers.Items.Count > 0)
                {
                    this.leftPane.chkListBoxLayers.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Uses the same Yes/No/Cancel flow as OnNewPresentationClick, but the action it guards is
        /// CreateStandardLayout.
        /// </summary>
        private void PromptNewStandardLayout()
        {
            try
            {
                if (Support.AppState.isObjectEdited)
                {
                    this.CreateStandardLayout();
                }
                else
                {
                    DialogResult res = DialogResult.None;
                    res = DevComponents.DotNetBar.MessageBoxEx.Show("Do you want to save the current project before creating a new project?", "Power Studio", MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Yes)
                    {
                        this.SaveDocument();
                        if (Support.AppState.isObjectEdited)
                        {
                            this.CreateStandardLayout();
                        }
                    }
                    else if (res == DialogResult.No)
                    {
                        this.CreateStandardLayout();
                        Support.AppState.isObjectEdited = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        private void OnNewStandardLayoutClick(object sender, EventArgs e)
        {
            try
            {
                this.PromptNewStandardLayout();
                // Logged after PromptNewStandardLayout returns, so the message is written even
                // when the user cancelled the prompt.
                Support.AppState.DebugLog2.LogMessage("UI Action Power Studio - dropdown New Layer -Webinar, 1024x768 pixels.");
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Same steps as CreateStandardLayout at 1920x1080 (0x780 by 0x438); the unary plus has no
        /// effect on the value.
        /// </summary>
        private void CreateFullHdLayout()
        {
            try
            {
                this.psviewer.MultiLayerbmpViewer.UndoRedoEnabled = false;
                this.psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = false;
                this.psviewer.MultiLayerbmpViewer.Layers.Clear();
                this.psviewer.MultiLayerbmpViewer.WorkspaceWidth = 0x780;
                this.psviewer.MultiLayerbmpViewer.WorkspaceHeight = +0x438;
                this.borderHeightInput.Value = 0x780;
                this.borderWidthInput.Value = 0x438;
                int index = this.psviewer.MultiLayerbmpViewer.Layers.Add(new Layer("Background"));
                this.CreateBackgroundLayer();
                Support.AppState.isObjectEdited = true;
                IsPrinting = false;
                this.UpdateLayersListBox();
                if (this.leftPane.chkListBoxLayers.Items.Count > 0)
                {
                    this.leftPane.chkListBoxLayers.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Runs the save prompt inline rather than through a helper. Cancel returns before the log
        /// line, so only attempts that were not cancelled get logged, including a Yes whose save
        /// left isObjectEdited false.
        /// </summary>
        private void OnNewFullHdLayoutClick(object sender, EventArgs e)
        {
            try
            {
                if (Support.AppState.isObjectEdited)
                {
                    this.CreateFullHdLayout();
                }
                else
                {
                    DialogResult res = DialogResult.None;
                    res = DevComponents.DotNetBar.MessageBoxEx.Show("Do you want to save the current project before creating a new project?", "Power Studio", MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Yes)
                    {
                        this.SaveDocument();
                        if (Support.AppState.isObjectEdited)
                        {
                            this.CreateFullHdLayout();
                        }
                    }
                    else if (res == DialogResult.No)
                    {
                        this.CreateFullHdLayout();
                        Support.AppState.isObjectEdited = true;
                    }
                    else
                    {
                        return;
                    }
                }
                Support.AppState.DebugLog2.LogMessage("UI Action Power Studio - dropdown New Layer - Full HD, 1920x1080 pixels.");
            }
            catch (Exception exception)
            {
                Support.AppState.AppErrorLog.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Wraps SaveDocument and logs any exception instead of letting it escape the handler.
        /// </summary>
        private void OnSaveLayoutClick(object sender, EventArgs e)
        {
            try
            {
                this.SaveDocument();
            }
            catch (Exception exception)
            {
                Support.AppState.Log.LogError(exception.ToString());
            }
        }
        /// <summary>
        /// Follows the same prompt pattern but keys on IsPaintNeeded instead of isObjectEdited. A
        /// true flag opens with no prompt. Yes saves, then opens only if the flag is true
        /// afterwards; No opens and sets the flag true; Cancel returns. The guarded action is
        /// OpenFileForCurrentTab.
        /// </summary>
        private void OnExitPromptClick(object sender, EventArgs e)
        {
            try
            {
                if (Support.AppState.IsPaintNeeded)
                {
                    this.OpenFileForCurrentTab();
                }
                else
                {
                    DialogResult res = DialogResult.None;
                    res = DevComponents.DotNetBar.MessageBoxEx.Show("Do you want to save the current project before closing it?", "Power Studio", MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Yes)
                    {
                        this.SaveDocument();
                        if (Support.AppState.IsPaintNeeded)
                        {
                            this.OpenFileForCurrentTab();
                        }
                    }
                    else if (res == DialogResult.No)
                    {
                        this.OpenFileForCurrentTab();
                        Support.AppState.IsPaintNeeded = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Support.AppState.Log.LogError(exception.ToString());
            }
        }
    }
}
