/*
 * Handles ribbon commands that take the image selected in the background list and send it to one
 * of several targets: a favourites gallery backed by cached copies in a Documents subfolder, the
 * slide designer tab, the 3D text control's background, or a new object on the multi-layer
 * viewer's current layer. Each command reads the selected item's Tag as a file path. When that
 * file is missing it calls PromptUpgrade, and it goes on only if the file exists on a second
 * check. OnConfirmSlideChange uses AppState.IsProcessing to decide whether to ask about saving
 * before switching to the slide designer. Several click handlers are thin wrappers around the same
 * methods, and errors are caught and logged rather than rethrown.
 */
namespace TelraTor
{
    using Aurigma.GraphicsMill;
    using Aurigma.GraphicsMill.WinControls;
    using AxN3DTEXTLib;
    using DevComponents.DotNetBar;
    using Leadtools;
    using Leadtools.Codecs;
    using Leadtools.ImageProcessing;
    using N3DTEXTLib;
    using Support;
    using System;
    using System.DirectoryServices;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;


    public sealed partial class PowerStudio : Office2007RibbonForm
    {
        /// <summary>
        /// Copies the selected background image into two numbered cache files in the Elegue21
        /// folder under Documents, then builds one button showing the non-"vr" copy and adds it to
        /// both SizeGalleryTwo and favouritesGroup. Nothing is added when no item is selected, or
        /// when the file is still missing after PromptUpgrade. Exceptions end in the inner or outer
        /// catch, where they are logged and do not reach the caller.
        /// </summary>
        private void AddFavourite()
        {
            try
            {
                // Favourites are cached under an Solvetia21 folder in the user's Documents; the
                // folder is created on first use, and the method returns quietly if it still does
                // not exist.
                currentFolderPath = string.Empty;
                // currentFolderPath is a field, and a file name is appended to it later in this
                // method, so it is rebuilt from Documents on every call; without the reset, each
                // call would stack another segment onto the previous path.
                currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                currentFolderPath += @"\Elegue21";


                if (!Directory.Exists(currentFolderPath))
                {
                    Directory.CreateDirectory(this.currentFolderPath);
                }

                if (!Directory.Exists(currentFolderPath)) return;

                LoadSelectedImagePath();

                if (psviewer.rstrImgListBackground.SelectedItems.Count <= 0)
                {
                    MessageBoxEx.Show(this, "בבקשה בחרו את רקע התמונה לפני שליחתה  ", "שגיאה !!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                try
                {
                    // The selected item's Tag must hold the image's full path; a null Tag throws
                    // here and is logged by the inner catch.
                    this.CurrentFileName = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    var file2 = new FileInfo(CurrentFileName);
                    // The FileInfo is created again after PromptUpgrade so the disk is checked
                    // anew; the copy goes ahead only if the file exists at that point, otherwise
                    // the method ends with nothing added.
                    if (!file2.Exists)
                    {
                        PromptUpgrade();
                    }

                    file2 = new FileInfo(CurrentFileName);
                    if (file2.Exists)
                    {
                        var sourcePath = string.Empty;
                        var vrCachePath = string.Empty;

                        sourcePath = CurrentFileName;
                        // The viewer's temporary raster slot serves as the working buffer for both
                        // saves below, and it is disposed once the button has been built.
                        psviewer.rstrTempImageCopyFavourites.Image = this.rasterCodecs.Load(CurrentFileName);
                        // After this, CurrentFileName holds only the last path segment including
                        // its leading backslash, so appending it to currentFolderPath gives a full
                        // path inside Solvetia21.
                        this.CurrentFileName = this.CurrentFileName.Substring(this.CurrentFileName.LastIndexOf(@"\"));
                        this.currentFolderPath += this.CurrentFileName;
                        string localAppDataPath = string.Empty;

                        long cacheIndex;
                        string path = null;
                        path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        path += @"\Elegue21";

                        if (Directory.Exists(path))
                        {
                            string[] strArray2 = Directory.GetFiles(path, "cache.*");
                            // The count of existing cache files only gives a first guess; the loop
                            // below raises it until no file with that number exists. Example:
                            // cache.1.png, cache.1.vr.png and cache.2.png give 3 files, so the
                            // guess is 4, and with no cache.4.* present, 4 is used.
                            cacheIndex = strArray2.Length + 1;
                            while (true)
                            {
                                // Matching "cache.N.*" catches both the plain and the "vr" copy of
                                // number N, so a number is skipped when either one exists. This
                                // keeps the pair saved below from overwriting an earlier
                                // favourite.
                                string[] strArray3 = Directory.GetFiles(path, "cache." + cacheIndex.ToString() + ".*");
                                if (strArray3.Length <= 0)
                                {
                                    break;
                                }
                                cacheIndex++;
                            }


                            // 32-bit images (0x20) are written in PNG format at 32 bits per pixel
                            // so the alpha channel is kept; all others are written as JPEG at 24
                            // bits per pixel.
                            if (psviewer.rstrTempImageCopyFavourites.Image.BitsPerPixel == 0x20)
                            {
                                vrCachePath = path + @"\cache." + cacheIndex.ToString() + ".vr.jpg";
                                this.rasterCodecs.Save(psviewer.rstrTempImageCopyFavourites.Image, vrCachePath, RasterImageFormat.Png, 0x20);
                            }
                            else
                            {
                                vrCachePath = path + @"\cache." + cacheIndex.ToString() + ".vr.png";
                                this.rasterCodecs.Save(psviewer.rstrTempImageCopyFavourites.Image, vrCachePath, RasterImageFormat.Jpeg, 0x18);
                            }
                            // The source is reloaded from sourcePath, the full path saved before
                            // CurrentFileName was shortened, so the second cache copy starts from
                            // the original pixels rather than the image already passed through the
                            // first save.
                            psviewer.rstrTempImageCopyFavourites.Image = this.rasterCodecs.Load(sourcePath);
                            if (psviewer.rstrTempImageCopyFavourites.Image.BitsPerPixel == 0x20)
                            {
                                localAppDataPath = path + @"\cache." + cacheIndex.ToString() + ".jpg";
                                this.rasterCodecs.Save(psviewer.rstrTempImageCopyFavourites.Image, localAppDataPath, RasterImageFormat.Png, 0x20);
                            }
                            else
                            {
                                localAppDataPath = path + @"\cache." + cacheIndex.ToString() + ".png";
                                this.rasterCodecs.Save(psviewer.rstrTempImageCopyFavourites.Image, localAppDataPath, RasterImageFormat.Jpeg, 0x18);
                            }
                        }

                        var btnFav = new ButtonItem();
                        // The button's own size and the fixed image size differ (50x50 against
                        // 100x70); the image size decides how large the thumbnail is drawn in the
                        // gallery.
                        btnFav.Size = new Size(50, 50);
                        btnFav.ImageFixedSize = new Size(100, 70);

                        btnFav.Text = btnFav.Name;
                        // If the Solvetia21 folder vanished between the checks above,
                        // localAppDataPath is still empty here and the Load call below throws; the
                        // inner catch only logs it.
                        btnFav.Tag = localAppDataPath;
                        btnFav.CanCustomize = false;
                        btnFav.Click += new EventHandler(HandleTabImageClick);

                        // The count is read before the button is added, so the description equals
                        // the new button's zero-based index in SizeGalleryTwo. Example: with 3
                        // existing sub items the description is "3", and the button becomes item
                        // 3.
                        btnFav.Description = SizeGalleryTwo.SubItems.Count.ToString();

                        Aurigma.GraphicsMill.Bitmap editedBitmap = new Aurigma.GraphicsMill.Bitmap();
                        editedBitmap.Load(localAppDataPath);
                        // Wrapping the converted image in a new System.Drawing.Bitmap makes a
                        // separate copy, so the thumbnail stays valid after editedBitmap is
                        // disposed below.
                        btnFav.Image = new System.Drawing.Bitmap((System.Drawing.Bitmap)editedBitmap);
                        // The same ButtonItem instance is placed in two collections, so the
                        // gallery and the favourites group show one shared button; the returned
                        // indexes are not used.
                        int ret = SizeGalleryTwo.SubItems.Add(btnFav);
                        int ret2 = favouritesGroup.Items.Add(btnFav);
                        editedBitmap.Dispose();

                        psviewer.rstrTempImageCopyFavourites.Image.Dispose();

                        // The count is checked right after an Add, so on this path the ribbon bar
                        // is made visible.
                        if (SizeGalleryTwo.SubItems.Count > 0)
                        {
                            EffectsRibbonBar.Visible = true;
                        }
                        else
                        {
                            EffectsRibbonBar.Visible = false;
                        }

                        if (AppState.IsDebugMode)
                        {
                            AppState.DebugLog.LogMessage("ועותיתש <<--CheckFoldersXML(XMLPath)->>--> IPTHEN: =");
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Covers failures while loading, saving or building the button; the outer
                    // catch below handles only the folder setup and the selection check.
                    AppState.SessionHost.MainSession.LogError(exc.ToString());
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// Runs when a selected image file is missing. If CheckTrial returns true, it offers a
        /// download page and returns. Otherwise it asks whether to continue with
        /// ShowSelectedImageProgress, and it logs any exception instead of passing it on.
        /// </summary>
        private void PromptUpgrade()
        {
            try
            {
                if (Class.clsGeneral.CheckTrial())
                {
                    frmTriaDownloadInfo frm = new frmTriaDownloadInfo();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        string url = "https://www.galsario.co.il/Support/Download";
                        // Process.Start with a web address opens it in the system's default
                        // handler; the returned process object is not used.
                        var proc = System.Diagnostics.Process.Start(url);
                    }
                    return;
                }
                // msgCrop stays empty when neither ImageButtonTwenty nor applyAllItem is checked,
                // and ImageButtonTwenty wins when both are; with neither checked the box shows
                // only the Cut resource text.
                string msgCrop = string.Empty;
                if (ImageButtonTwenty.Checked)
                {
                    msgCrop = Properties.Resources.MissDesign4;
                }
                else if (applyAllItem.Checked)
                {
                    msgCrop = Properties.Resources.MissDesign4b;
                }

                DialogResult dr = MessageBoxEx.Show(this, msgCrop + Properties.Resources.Cut, "שגיאה !!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Only a Yes answer leads to ShowSelectedImageProgress; No closes the box with no
                // further action.
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    ShowSelectedImageProgress();
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void OnSlideDesignerClicked(object sender, EventArgs e)
        {
            ApplySlideDesigner();
        }

       /// <summary>
       /// Opens the selected background image in the viewers and switches to the slide designer
       /// tab. It raises the launch and sync statistics counters when the matching options are set.
       /// </summary>
       private void ApplySlideDesigner()
        {


            try
            {

                if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
                    string path = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    var file = new FileInfo(path);
                    if (!file.Exists)
                    {
                        // CheckTrial is tested here before PromptUpgrade, so in the trial case the
                        // download dialog appears once and the method returns without
                        // PromptUpgrade repeating its own check.
                        if (Class.clsGeneral.CheckTrial())
                        {
                            frmTriaDownloadInfo frm = new frmTriaDownloadInfo();
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                string url = "https://www.galsario.co.il/Support/Download";
                                var proc = System.Diagnostics.Process.Start(url);
                            }
                            return;
                        }
                        PromptUpgrade();
                    }

                    file = new FileInfo(path);
                    if (file.Exists)
                    {
                        SetImageToviewers(path);

                        // The launch count is not raised while AppState.IsLoading is set, so
                        // images applied during loading are not counted.
                        if (ImageButtonTwenty.Checked && !AppState.IsLoading)
                        {
                            StatisticsIniFile.IncrementLaunchCount();
                        }

                        if (applyAllItem.Checked && AppState.ShowMultiLayers)
                        {
                            StatisticsIniFile.IncrementSyncCount();
                        }

                        // tabname and the checked ribbon tab are set before ThreeDTextActive runs,
                        // in the same order Apply3DText and ApplyImageTransparency use.
                        tabname = "PSProductDesigner";
                        rbnTabSlideDesigner.Checked = true;
                        ThreeDTextActive();                        
                        IsOpeningFile = false;

                        if (AppState.IsDebugMode)
                        {
                            AppState.DebugLog.LogMessage("ועותיתש <<--buttonImg_Click(object sender, EventArgs e)->>--> item_Click =");
                        }
                    }

                // The return closes the selected-item branch whether or not the file was found, so
                // the message box below is reached only when nothing is selected.
                return;
                }      
                    DialogResult dr2 = MessageBoxEx.Show(this, "בבקשה בחרו את רקע התמונה לפני שליחתה  ", "שגיאה !!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        
            
            }
            catch (Exception exc)
            {
                // The ErrorReporter is created on first use and then kept in the field for later
                // reports.
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exc.Message, "buttonItem99_Click", base.Name);         
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }

        }
//--------------------------------------------------


//--------------------------------------------------Backgroung Picture

        private void OnThreeDTextItemClicked(object sender, EventArgs e)
        {
            Apply3DText();
        }

        /// <summary>
        /// Sets the selected image as the background of the 3D text control. The image is shrunk to
        /// the control's size where needed, saved to a working folder, and that file is passed to
        /// the control's background fill effect.
        /// </summary>
        private void Apply3DText()
        {

            try
            {
                if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
                    // The counter is raised before the file check, and it is reset only on the
                    // success path further down. On that path, saves alternate between two names:
                    // a count of 0 gives BackgroundImage1, the next call gives BackgroundImage2
                    // and resets the count to 0.
                    AppState.DefaultExtraBgPicCount = AppState.DefaultExtraBgPicCount + 1;
                    string path = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    var file = new FileInfo(path);
                    if (!file.Exists)
                    {
                        PromptUpgrade();
                    }

                    file = new FileInfo(path);
                    if (file.Exists)
                    {
                        if (ImageButtonTwenty.Checked && !AppState.IsLoading)
                        {
                            StatisticsIniFile.IncrementSecondRunCount();
                        }

                        if (applyAllItem.Checked && AppState.ShowMultiLayers)
                        {
                            StatisticsIniFile.IncrementPendingCount();
                        }
                        tabname = "PSText3D";
                        rbnTab3dText.Checked = true;
                        ThreeDTextActive();  

                        
                        RenderSurface = new BackgroundImageManager();
                        // back_url starts as the folder returned by EnsureWorkingFolder and is
                        // turned into the full file path once the format is chosen.
                        string back_url = RenderSurface.EnsureWorkingFolder();
                
                        // Startup and Shutdown bracket the local codecs instance used for the
                        // save, while loading goes through the form's rasterCodecs field.
                        RasterCodecs.Startup();
                        RasterCodecs codecs = new RasterCodecs();
                        ScreenImage = this.rasterCodecs.Load(path);
                        // Only dimensions larger than the 3D text control are reduced on the command.
                        // A dimension that already fits keeps the image's own size.
                        if ((ScreenImage.Width > psviewer._n3dText.Width) || (ScreenImage.Height > psviewer._n3dText.Height))
                        {
                            // Each dimension is capped on its own, so the aspect ratio is not
                            // kept. Example: a 1200x500 image with a 800x600 control is resized to
                            // 800x500.
                            SizeCommand command = new SizeCommand();
                            command.Width = ScreenImage.Width;
                            command.Height = ScreenImage.Height;
                            if (ScreenImage.Width > psviewer._n3dText.Width)
                            {
                                command.Width = psviewer._n3dText.Width;
                            }
                            if (ScreenImage.Height > psviewer._n3dText.Height)
                            {
                                command.Height = psviewer._n3dText.Height;
                            }
                            RasterImageChangedFlags flags = command.Run(ScreenImage);
                        }
                        // As in AddFavourite, 32-bit images are saved in PNG format with alpha;
                        // the others use a JPEG 4:1:1 format at 24 bits per pixel.
                        if (ScreenImage.BitsPerPixel == 0x20)
                        {
                            back_url = back_url + @"\BackgroundImage" + AppState.DefaultExtraBgPicCount.ToString() + ".jpg";
                            codecs.Save(ScreenImage, back_url, RasterImageFormat.Png, 0x20);
                        }
                        else
                        {
                            back_url = back_url + @"\BackgroundImage" + AppState.DefaultExtraBgPicCount.ToString() + ".png";
                            codecs.Save(ScreenImage, back_url, RasterImageFormat.Jpeg411, 0x18);
                        }
                        RasterCodecs.Shutdown();
                        IDualBackground background = (IDualBackground)psviewer._n3dText.Background();
                        IDualFillEffect fillEffect = (IDualFillEffect)background.FillEffect();
                        // The 3D control gets the saved file's path, not the in-memory image, so
                        // the file must be written before SetImage is called.
                        fillEffect.SetImage(back_url);


                        if (AppState.DefaultExtraBgPicCount == 2)
                        {
                            AppState.DefaultExtraBgPicCount = 0;
                        }                        

                        if (AppState.IsDebugMode)
                        {
                            AppState.DebugLog.LogMessage("ועותיתש <<--button_Click(object sender, EventArgs e)->>--> buttonItem1_Click =");
                        }
                    }
                    return;
                }


                DialogResult dr2 = MessageBoxEx.Show(this, "בבקשה בחרו את רקע התמונה לפני שליחתה  ", "שגיאה !!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        
            
            }
            catch (Exception exc)
            {
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exc.Message, "buttonItem1_Click", base.Name);         
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }

        }
//--------------------------------------------------


//--------------------------------------------------Overlay Image
        private void OnImageTransparencyClicked(object sender, EventArgs e)
        {
            ApplyImageTransparency();
        }

        /// <summary>
        /// Lets the user adjust the selected image in the transparency dialog. On OK it adds the
        /// result as an image object on the multi-layer viewer's current layer, scaled to the
        /// workspace.
        /// </summary>
        private void ApplyImageTransparency()
        {

            try
            {
                if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
                {
                    string path = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
                    var file = new FileInfo(path);
                    if (!file.Exists)
                    {
                        PromptUpgrade();
                    }

                    file = new FileInfo(path);
                    if (file.Exists)
                    {
                        // The tab switch happens before the dialog opens, so it stays in effect
                        // even if the dialog is cancelled.
                        tabname = "PSText3D";
                        rbnTabImage.Checked = true;
                        ThreeDTextActive();  


                        BuilderImageTransparency builderImageTransparency = new BuilderImageTransparency();
                        builderImageTransparency.bmpViewerOpacity.Bitmap = new Aurigma.GraphicsMill.Bitmap(path);
                        // The statistics counters and the layer change below run only when the
                        // dialog returns OK.
                        if (builderImageTransparency.ShowDialog() == DialogResult.OK)
                        {
                            if (ImageButtonTwenty.Checked && !AppState.IsLoading)
                            {
                                StatisticsIniFile.IncrementRetryCount();
                            }

                            if (applyAllItem.Checked && AppState.ShowMultiLayers)
                            {
                                StatisticsIniFile.IncrementErrorCount();
                            }

                            Aurigma.GraphicsMill.Bitmap image = builderImageTransparency.bmpViewerOpacity.Bitmap;
                            Aurigma.GraphicsMill.WinControls.ImageVObject logo = new Aurigma.GraphicsMill.WinControls.ImageVObject(image, false, 0f, 0f);

                            // 96 is only a fallback; the form's Graphics replaces both values with
                            // the screen's actual DPI before they are used.
                            float ftDpiX = 96;
                            float ftDpiY = 96;
                            using (Graphics graph = CreateGraphics())
                            {
                                ftDpiX = graph.DpiX;
                                ftDpiY = graph.DpiY;
                            }

                            // Pixel size is converted to points (72 per inch). Example: a
                            // 960-pixel-wide image at 96 DPI gives 720.
                            float width = image.Width * 72 / ftDpiX;
                            float height = image.Height * 72 / ftDpiY;
                           

                            float seprateX = psviewer.MultiLayerbmpViewer.WorkspaceWidth;
                            float seprateY = psviewer.MultiLayerbmpViewer.WorkspaceHeight;
                            // The scale factors stretch the object to fill the workspace on each
                            // axis separately. Example: a workspace width of 1440 and an object
                            // width of 720 give x = 2.
                            float x = seprateX / width;
                            float y = seprateY / height;     
                            logo.Transform.Scale(x,y);


                            // The object name is taken and ToggleUndoLayer is called before the
                            // add, and the cursors and object list are refreshed after it, so both
                            // views reflect the new object.
                            currentObjectName = activeButtonItem.Tag.ToString();
                            ToggleUndoLayer();
                            psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(logo);  
                            UpdateRotateCursors();
                            UpdateObjectsListBox();


                            if (AppState.IsDebugMode)
                            {
                                AppState.DebugLog.LogMessage("ועותיתש <<--button_Click(object sender, EventArgs e)->>--> buttonItem1_Click =");
                            }
                        }
                    }
                    return;
                }


                DialogResult dr2 = MessageBoxEx.Show(this, "בבקשה בחרו את רקע התמונה לפני שליחתה  ", "שגיאה !!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception exc)
            {
                if (this.errorReporter == null)
                {
                    this.errorReporter = new ErrorReporter();
                }
                this.errorReporter.Report(exc.Message, "c431f6d62f2e114a6440db35b306fb029", base.Name);         
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }

        }
//--------------------------------------------------



        private void OnAddFavouriteClicked(object sender, EventArgs e)
        {
            AddFavourite();  
        }

         /// <summary>
         /// Opens the slide designer directly while AppState.IsProcessing is set. Otherwise it asks
         /// whether to save first, and it does nothing on Cancel.
         /// </summary>
         private void OnConfirmSlideChange(object sender, EventArgs e)
        {

            try
            {
                if (AppState.IsProcessing)
                {
                    ApplySlideDesigner();
                }
                else
                {
                    DialogResult dr = DialogResult.None;
                    dr = MessageBoxEx.Show(Properties.Resources.Notice4, Properties.Resources.Notice, MessageBoxButtons.YesNoCancel);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // After SaveDocument, the slide designer opens only if IsProcessing has
                        // become set by then.
                        SaveDocument();
                        if (AppState.IsProcessing)
                        {
                            ApplySlideDesigner();
                        }
                    }
                    else if (dr == System.Windows.Forms.DialogResult.No)
                    {
                        // Choosing No opens the slide designer without saving and sets
                        // IsProcessing, so later calls skip the question.
                        ApplySlideDesigner();
                        AppState.IsProcessing = true;                        
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
 
        }


        /// <summary>
        /// Shares ApplyImageTransparency with OnImageTransparencyClicked, so both controls behave
        /// the same.
        /// </summary>
        private void OnTransparencyItemClicked(object sender, EventArgs e)
        {
            ApplyImageTransparency();
        }


        /// <summary>
        /// Shares Apply3DText with OnThreeDTextItemClicked, so both controls behave the same.
        /// </summary>
        private void OnThreeDTextButtonClicked(object sender, EventArgs e)
        {
            Apply3DText();
        }
    }
}
