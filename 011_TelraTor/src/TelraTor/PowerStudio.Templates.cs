/*
 * Fills the shared thumbnail list `psviewer.rstrImgListBackground` with template previews and then
 * applies or opens the template behind the selected thumbnail in the running PowerPoint instance.
 * `LoadTemplateImages` picks a source from the current mode and list selections: a folder under
 * the common or personal data path, or an INI-driven list of entries rendered through
 * `ThumbnailRenderer`. Each list item carries the template path in its `Tag`.
 * `ApplySelectedTemplate` and `OpenTemplatePresentation` read that `Tag`, pass it through
 * `ResolveTemplatePath`, and act only if the resolved file exists on disk. Loading uses the shared
 * `rasterCodecs` field, the `currentFolderPath` field and the `progressBarItem1` progress bar, so
 * it must run on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ObroVik.MSO;
using Leadtools;
using Leadtools.WinForms;
using Leadtools.Codecs;
using TelraTor;
using TelraTor.Class;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Rebuilds the thumbnail list for the current selection. Three modes are checked in order:
        /// the background radio button, brand mode, and otherwise the category list. The category
        /// branch either reads entries from an INI file or sets a folder path. Afterwards the
        /// folder in `currentFolderPath` is scanned, but only if no items were added yet. Any
        /// exception is logged and ends the load; items already added stay in the list.
        /// </summary>
        private void LoadTemplateImages(object sender, EventArgs e)
        {
            try
            {

                // `IsValidCode` only decides whether an INI entry that yields no bitmap still gets
                // a placeholder thumbnail.
                Boolean IsValidCode = true;
                // The Office check runs only when this call returns true or the process is 64-bit
                // (`IntPtr.Size == 8`). `IsValidCode` becomes false only for Office 2007 or 2010
                // when `chkReg` returns false for that version.
                if (EnvironmentInfo.Get4YearsFromBuildDate() || IntPtr.Size == 8)
                {
                    int OfficeVersion = EnvironmentInfo.CheckOfficeVersion();

                    if (OfficeVersion.Equals(2010) || OfficeVersion.Equals(2007))
                    {
                        if (!EnvironmentInfo.chkReg(OfficeVersion))
                        {
                            IsValidCode = false;
                        }
                    }
                }

                RasterCodecs.Startup();
                // The codec instance is created on first use and kept in the field, so later loads
                // reuse it.
                if (rasterCodecs == null) { rasterCodecs = new RasterCodecs(); }

                // Clearing first means each call replaces the list rather than appending to it.
                // This is also what lets the later `Items.Count < 1` check detect whether the INI
                // branch added anything.
                this.psviewer.rstrImgListBackground.Items.Clear();

                if (AppState.RadioBtnBackground == true)
                {
                    // Builds the path as common application data, then the configured `Background`
                    // folder, then the selected `folderListBox` item, then the selected source. A
                    // null selection in either list throws and is caught below.
                    currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationSettings.AppSettings["Background"].ToString().Trim() + "\\" + folderListBox.SelectedItem.ToString().Trim() + "\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                }
                else if (AppState.IsBrandMode == true)
                {
                    // Brand mode uses the `Image` setting and `ListBoxTwo` in place of
                    // `folderListBox`.
                    currentFolderPath = "";
                    currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationSettings.AppSettings["Image"].ToString().Trim() + "\\" + ListBoxTwo.SelectedItem.ToString().Trim() + "\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                }
                else
                {
                    // Category mode needs a selected category; with none, it falls back to
                    // `ListBoxOne`.
                    if (categoryListBox.SelectedIndex > -1 && categoryListBox.SelectedItems.Count > 0)
                    {
                        // `strFileName` is set only for category index 0 (`Template` setting) or 1
                        // (`Build_Presentation` setting), and stays empty for any other index.
                        string strFileName = string.Empty;
                        switch (categoryListBox.SelectedIndex)
                        {
                            case 0:
                                strFileName = ConfigurationSettings.AppSettings["Template"] + "\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                                break;
                            case 1:
                                strFileName = ConfigurationSettings.AppSettings["Build_Presentation"] + "\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                                break;
                        }

                        // The third-from-last category reads from a SmartBrand folder under the
                        // user's Personal folder instead of the INI list. For example, with 5
                        // categories index 2 takes this path. With only 3 categories, index 0 also
                        // matches here before the INI branch is reached.
                        if (categoryListBox.SelectedIndex == categoryListBox.Items.Count - 3) 
                        {
                            currentFolderPath = string.Empty;
                            currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\SmartBrand\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                        }
                        else
                        {
                            this.progressBarItem1.Visible = true;
                            this.ToolBar.RecalcLayout();

                            IniFile objIni = new IniFile();
                            // Reads the entry count through `IniFile.ReadValue`, using
                            // `strFileName`, the key named by the `TOTALTEMPLATE` setting, and the
                            // INI path under common application data. A non-numeric value makes
                            // `Convert.ToInt32` throw, ending the load in the catch.
                            int iTotalTemplate = Convert.ToInt32(objIni.ReadValue(strFileName, ConfigurationSettings.AppSettings["TOTALTEMPLATE"], Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationSettings.AppSettings["FOLDER_NAME"]));
                            // Entries are read by the keys "1" through the count, so a count of 0
                            // adds nothing and leaves the list empty for the folder scan below.
                            for (int i = 1; i <= iTotalTemplate; i++)
                            {
                                string strSubFileName = objIni.ReadValue(strFileName, i.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationSettings.AppSettings["FOLDER_NAME"]);
                                ThumbnailRenderer objFile = new ThumbnailRenderer();
                                // A null bitmap means no preview could be produced for this entry.
                                Bitmap bmp = objFile.GetResizeString(strSubFileName);
                                if (bmp != null)
                                {
                                    ZoomLabel.Text = "Please wait. Catelog are loading " + strSubFileName;
                                    RasterImage rstrImg = new RasterImage(bmp);
                                    if (rstrImg != null)
                                    {
                                        Leadtools.WinForms.RasterImageListItem tempRaster = new Leadtools.WinForms.RasterImageListItem(rstrImg, 1, strSubFileName);
                                        tempRaster.Selected = false;
                                        tempRaster.Tag = strSubFileName.Trim();
                                        psviewer.rstrImgListBackground.Items.Add(tempRaster);
                                        // These shared flags are set once any thumbnail is added.
                                        IsLayerVisible = false;
                                        IsHovering = true;
                                    }
                                }
                                else if (bmp == null && !IsValidCode)
                                {
                                    ZoomLabel.Text = "Please wait. Catelog are loading " + strSubFileName;
                                    RasterImage rstrImg = new RasterImage(ImageResources.Templates);
                                    if (rstrImg != null)
                                    {
                                        Leadtools.WinForms.RasterImageListItem tempRaster = new Leadtools.WinForms.RasterImageListItem(rstrImg, 1, strSubFileName);
                                        tempRaster.Selected = false;
                                        tempRaster.Tag = strSubFileName.Trim();
                                        psviewer.rstrImgListBackground.Items.Add(tempRaster);
                                        IsLayerVisible = false;
                                        IsHovering = true;
                                    }
                                }
                                // The bar is set per entry: for example, with 8 entries it reads 3
                                // of 8 after the third entry.
                                progressBarItem1.Value = i;
                                progressBarItem1.Maximum = iTotalTemplate;
                            }
                            // Restores the status text and hides the bar once every entry has been
                            // processed.
                            ZoomLabel.Text = constant.strLoadItem;
                            progressBarItem1.Value = 0;
                            this.progressBarItem1.Visible = false;
                            this.ToolBar.RecalcLayout();
                        }
                    }
                    else if (ListBoxOne.Items.Count > 0)
                    {
                        // For the third-from-last `ListBoxOne` item no path is built, so
                        // `currentFolderPath` keeps whatever value it had from an earlier call.
                        if (ListBoxOne.SelectedIndex != ListBoxOne.Items.Count - 3)
                        {
                            currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationSettings.AppSettings["Folder_Name"] + "\\" + ListBoxOne.SelectedItem.ToString().Trim() + "\\" + backgroundSourceList.SelectedItem.ToString().Trim();
                        }
                    }
                }

                // On the INI path `currentFolderPath` is not reassigned in this call. The folder
                // scan is then avoided only because the list is no longer empty; if the INI list
                // added nothing, the previous folder is scanned.
                if (Directory.Exists(currentFolderPath))
                {
                    if (psviewer.rstrImgListBackground.Items.Count < 1)
                    {
                        // Only files matching the `File_Extension` setting pattern are listed;
                        // their order is whatever `Directory.GetFiles` returns.
                        string[] myFiles = Directory.GetFiles(currentFolderPath, ConfigurationSettings.AppSettings["File_Extension"]);
                        int fileCount = myFiles.Length;
                        if (fileCount > 0)
                        {
                            this.progressBarItem1.Visible = true;
                            this.ToolBar.RecalcLayout();
                            // `SliderValue` counts processed files, including ones skipped for not
                            // existing, so the bar still reaches `fileCount`.
                            SliderValue = 0;

                            foreach (string file_item in myFiles)
                            {
                                string FileName = file_item;
                                int lastSlashIndex;

                                lastSlashIndex = FileName.LastIndexOf(Path.DirectorySeparatorChar);
                                // Drops the first three characters of the file name after the last
                                // separator while keeping the directory. For example,
                                // `dir\abcSlide.pot.db` becomes `dir\Slide.pot.db`.
                                string filename = FileName.Remove(lastSlashIndex + 1, 3);
                                if (AppState.IsBrandMode == false)
                                {
                                    // A trailing `.db` is stripped, giving `dir\Slide.pot` from
                                    // the example. A name with no dot makes `Substring(-1)` throw,
                                    // which ends the load in the catch.
                                    if (filename.Substring(filename.LastIndexOf(".")) == ".db")
                                    {
                                        filename = filename.Remove(filename.LastIndexOf("."));

                                    }


                                }
                                else if (AppState.IsBrandMode == true)
                                {
                                    // In brand mode the derived name is swapped for an existing
                                    // image with the same base name (see `ResolveTemplatePath`).
                                    filename = ResolveTemplatePath(filename);
                                }
                                FileInfo _fileInfo = new FileInfo(filename);

                                SliderValue++;
                                // When the selected category is not one of the last three, the
                                // thumbnail is added without checking that the derived file
                                // exists. For the last three categories, the item is added only if
                                // the derived file exists (the check further below). Background
                                // and brand modes pass through the same test using
                                // `categoryListBox`.
                                if (categoryListBox.SelectedIndex != categoryListBox.Items.Count - 1)
                                {
                                    if (categoryListBox.SelectedIndex != categoryListBox.Items.Count - 2)
                                    {
                                        if (categoryListBox.SelectedIndex != categoryListBox.Items.Count - 3)
                                        {
                                            // The thumbnail image comes from the listed file
                                            // itself. The derived name is stored in `Tag`, and
                                            // that is what `ApplySelectedTemplate` and
                                            // `OpenTemplatePresentation` later act on.
                                            RasterImage rstrImgList = rasterCodecs.Load(FileName);
                                            Leadtools.WinForms.RasterImageListItem tempRaster = new Leadtools.WinForms.RasterImageListItem(rstrImgList, 1, FileName);
                                            tempRaster.Selected = false;
                                            tempRaster.Tag = filename;
                                            psviewer.rstrImgListBackground.Items.Add(tempRaster);
                                            this.progressBarItem1.Value = SliderValue;
                                            this.progressBarItem1.Maximum = fileCount;
                                            // Hides the bar after the last file. If trailing files
                                            // are skipped because they do not exist, the bar can
                                            // stay visible.
                                            if (SliderValue >= fileCount)
                                            {
                                                this.progressBarItem1.Value = 0;
                                                this.progressBarItem1.Visible = false;
                                            }
                                            // Skips the existence-checked add below so the item is
                                            // not added twice.
                                            continue;

                                        }
                                    }
                                }

                                if (_fileInfo.Exists)
                                {
                                    RasterImage rstrImgList = rasterCodecs.Load(FileName);
                                    Leadtools.WinForms.RasterImageListItem tempRaster = new Leadtools.WinForms.RasterImageListItem(rstrImgList, 1, FileName);
                                    tempRaster.Selected = false;
                                    tempRaster.Tag = filename;
                                    psviewer.rstrImgListBackground.Items.Add(tempRaster);
                                    this.progressBarItem1.Value = SliderValue;
                                    this.progressBarItem1.Maximum = fileCount;
                                    if (SliderValue >= fileCount)
                                    {
                                        this.progressBarItem1.Value = 0;
                                        this.progressBarItem1.Visible = false;
                                    }
                                }


                            }
                        }
                    }
                }


                // After any load, an empty selection collapses the details panel and clears the
                // title, notes and description fields so they don't show a previous template.
                UpdateScrollButtons();
                if (psviewer.rstrImgListBackground.SelectedItems.Count == 0)
                {
                    if (detailsPanel.Expanded)
                    {
                        detailsPanel.Expanded = false;
                    }
                    notesTextBox.Text = "";
                    titleTextBox.Text = "";
                    descriptionLabel.Text = "";
                }

            }
            catch (Exception ex)
            {
                // Errors during loading are logged only; no message is shown to the user.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Refresh reloads through `LoadFolderContents` rather than calling `LoadTemplateImages`
        /// directly.
        /// </summary>
        private void HandleRefreshClick(object d, EventArgs e)
        {
            LoadFolderContents();
        }

        /// <summary>
        /// Replaces the extension of `temp` with the first image extension found on disk, checking
        /// gif, jpg, png, tif and bmp in that order. Each later hit overwrites `pplogo`, so the
        /// last existing one wins: if both .gif and .png exist, `pplogo` ends at 3 and the .png
        /// path is returned. With no match the .gif path is returned anyway. A `temp` without a dot
        /// makes `Remove(-1)` throw, and the input is returned unchanged after logging.
        /// </summary>
        private string ResolveTemplatePath(string temp)
        {
            try
            {
                FileInfo _fileInfo;
                int pplogo = 0;

                string FileName = temp.Remove(temp.LastIndexOf(".") ) + ".gif";

                _fileInfo = new FileInfo(FileName);



                if (_fileInfo.Exists == true)
                {
                    pplogo = 1;
                }
                    

                string FileName_2 = temp.Remove(temp.LastIndexOf(".") ) + ".jpg";

                _fileInfo = new FileInfo(FileName_2);

                if (_fileInfo.Exists == true)
                {
                    pplogo = 2;
                }

                string FileName_3 = temp.Remove(temp.LastIndexOf(".") ) + ".png";

                _fileInfo = new FileInfo(FileName_3);

                if (_fileInfo.Exists == true)
                {
                    pplogo = 3;
                }

                string FileName_4 = temp.Remove(temp.LastIndexOf(".") ) + ".tif";
                _fileInfo = new FileInfo(FileName_4);

                if (_fileInfo.Exists == true)
                {
                    pplogo = 4;
                }

                string FileName_5 = temp.Remove(temp.LastIndexOf(".") ) + ".bmp";

                _fileInfo = new FileInfo(FileName_5);

                if (_fileInfo.Exists == true)
                {
                    pplogo = 5;
                }

                // Case 0 builds the same string as `FileName`, so a missing image still yields the
                // .gif path.
                switch (pplogo)
                {
                    case 0:
                        temp = temp.Remove(temp.LastIndexOf(".") ) + ".gif";
                        break;
                    case 1:
                        temp = FileName;
                        break;
                    case 2:
                        temp = FileName_2;
                        break;
                    case 3:
                        temp = FileName_3;
                        break;
                    case 4:
                        temp = FileName_4;
                        break;
                    case 5:
                        temp = FileName_5;
                        break;

                }
            }
            catch (Exception e)
            {
                AppState.SessionHost.MainSession.LogError(e.ToString());
            }
            return temp;

        }

        /// <summary>
        /// Applies the design of the first selected thumbnail to PowerPoint's active presentation.
        /// The `Tag` path is resolved to an image path and must exist. If it is missing, a trial
        /// check or a download prompt runs first. Nothing happens silently if the file is still
        /// missing afterwards.
        /// </summary>
        private void ApplySelectedTemplate()
        {
            try
            {
                if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
             
                    string FileName = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    FileName = ResolveTemplatePath(FileName);
                    FileInfo _fileInfo = new FileInfo(FileName);
                    if (!_fileInfo.Exists)
                    {
                        // When `CheckTrial` is true, the download-info dialog is shown and, on OK,
                        // the trial installer address is opened with the shell. The method then
                        // returns without applying anything.
                        if (clsGeneral.CheckTrial())
                        {
                            frmTriaDownloadInfo objDownLoad = new frmTriaDownloadInfo();
                            if (objDownLoad.ShowDialog() == DialogResult.OK)
                            {
                                string target = "https://downloads.example/trial/setup.exe";
                                System.Diagnostics.Process.Start(target);
                            }
                            return;

                        }
                        // The download prompt appears only when `ListBoxTwo` has a selection.
                        // Otherwise a missing file falls through to the existence check below and
                        // nothing is applied.
                        if (ListBoxTwo.Items.Count > 0)
                        {
                            if (ListBoxTwo.SelectedIndex > -1)
                            {



                                DialogResult button = DevComponents.DotNetBar.MessageBoxEx.Show(this, "This template is not available,would you like to download it now?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                if (button == DialogResult.Yes)
                                {
                                    // `ShowSelectedImageProgress` runs the download step; the
                                    // result is judged only by the file check that follows.
                                    ShowSelectedImageProgress();

                                }
                                else
                                {
                                    return;
                                }

                            }


                        }
                    }

                    // A new `FileInfo` is created because `FileInfo` caches existence once it has
                    // been read. Reusing the earlier object would miss a file just downloaded.
                    _fileInfo = new FileInfo(FileName);

                    if (_fileInfo.Exists)
                    {
                        AddinModule objmodule = ((AddinModule)ADXAddinModule.CurrentInstance);
                        Microsoft.Office.Interop.PowerPoint._Application thisApplication = objmodule.PowerPointApp;
                        // `ApplyTemplate` requires PowerPoint to have an active presentation;
                        // without one the interop call throws and lands in the catch. The form is
                        // minimized only after a successful apply.
                        thisApplication.ActivePresentation.ApplyTemplate(FileName);
                        this.WindowState = FormWindowState.Minimized;

                        // The statistics counter is incremented only when apply-and-close is
                        // checked and keep-presentation is unchecked.
                        if (applyAndCloseItem.Checked == true && keepPresentationItem.Checked == false)
                        {
                            StatisticsIniFile.IncrementTotalMinutes();
                        }

                        if (AppState.IsDebugMode)
                            AppState.Logger.LogMessage("User Design Save Back to ppt");
                    }


                }
                else
                {
                    DialogResult button = DevComponents.DotNetBar.MessageBoxEx.Show(this, "Please select a Template from the catalog.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // The reporter is created lazily on the first error and reused afterwards. Errors
                // are both reported and written to the session log.
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();

                errorReporter.Report(ex.Message, "ToolstripClick", this.Name);

                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Works like `ApplySelectedTemplate`, including the trial check, the download prompt and
        /// the re-check of the resolved file. The difference is that it opens the resolved file as
        /// its own presentation rather than applying it to the active one.
        /// </summary>
        private void OpenTemplatePresentation()// used for open new pptx
        {
            try
            {
                if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
                    string FileName = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    FileName = ResolveTemplatePath(FileName);
                    FileInfo _fileInfo = new FileInfo(FileName);
                    if (!_fileInfo.Exists)
                    {
                        if (clsGeneral.CheckTrial())
                        {
                            frmTriaDownloadInfo objDownLoad = new frmTriaDownloadInfo();
                            if (objDownLoad.ShowDialog() == DialogResult.OK)
                            {
                                string target = "https://downloads.example/trial/setup.exe";
                                System.Diagnostics.Process.Start(target);
                            }
                            return;

                        }
                        if (ListBoxTwo.Items.Count > 0)
                        {
                            if (ListBoxTwo.SelectedIndex > -1)
                            {



                                DialogResult button = DevComponents.DotNetBar.MessageBoxEx.Show(this, "This template is not available,would you like to download it now?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                if (button == DialogResult.Yes)
                                {
                                    ShowSelectedImageProgress();

                                }
                                else
                                {
                                    return;
                                }

                            }


                        }
                    }

                    _fileInfo = new FileInfo(FileName);

                    if (_fileInfo.Exists)
                    {
                        AddinModule objmodule = ((AddinModule)ADXAddinModule.CurrentInstance);
                        Microsoft.Office.Interop.PowerPoint._Application thisApplication = objmodule.PowerPointApp;
                        var objPrs = thisApplication.ActivePresentation;

                        // The arguments follow PowerPoint's `Presentations.Open` order: the file
                        // is opened not read-only (`msoFalse`), as not untitled (`msoFalse`), and
                        // in a visible window (`msoTrue`). Unlike the apply path, the form is not
                        // minimized here.
                        Microsoft.Office.Interop.PowerPoint.Presentation openpptx = thisApplication.Presentations.Open(FileName, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                        if (applyAndCloseItem.Checked == true && keepPresentationItem.Checked == false)
                        {
                            StatisticsIniFile.IncrementTotalMinutes();
                        }
                        if (AppState.IsDebugMode) //if logging 
                            AppState.Logger.LogMessage("User Design Save Back to ppt");
                    }


                }
                else
                {
                    DialogResult button = DevComponents.DotNetBar.MessageBoxEx.Show(this, "Please select a Template from the catalog.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Unlike `ApplySelectedTemplate`, errors are only sent to the reporter and are not
                // written to the session log.
                if (errorReporter == null)
                    errorReporter = new ErrorReporter();

                errorReporter.Report(ex.Message, "ToolstripClick", this.Name);
            }
        }
    }
}
