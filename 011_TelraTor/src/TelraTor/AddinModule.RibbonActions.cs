/*
 * Ribbon event handlers for the add-in: they fill design galleries with thumbnails from folders on
 * disk, toggle the task pane, open helper files and links, show modal forms, start a disc-burn
 * flow and set ribbon visibility from the license state. Gallery loading goes from Check or
 * ReloadDesignsFromCommonFolder, which walk folders, to ScanDesignFolder, which picks files by
 * pattern, to AddImages, which builds the buttons. These methods share the backgroundPath and
 * imageIndex fields. AddImages uses imageIndex as the position of the image it just added, so
 * callers zero it when they clear the list being filled. Each non-empty handler catches all
 * exceptions and logs them through the main session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObroVik.MSO;
using System.Drawing;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Support;

namespace TelraTor
{
    /// <summary>
    ///   ObroVik Add-in Module
    /// </summary>
    public sealed partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Turns each path in files into a ribbon button whose Image is the current imageIndex and
        /// whose Description holds the full path, then advances imageIndex. Only type "Image" or
        /// "Text" creates buttons: "Text" adds the picture to iconListSmall and the button to
        /// customDesignsGallery, while "Image" builds one fresh 100x70, 16-bit ImageList per call.
        /// Any other type runs only the name parsing. An exception on one file stops the rest of
        /// this array, but it is logged here, so the caller carries on.
        /// </summary>
        private void AddImages(string folderPath, string type, String[] files)
        {
            try
            {
                ImageList vImageList = new ImageList();
                vImageList.ImageSize = new Size(100, 70);
                vImageList.ColorDepth = ColorDepth.Depth16Bit;
                ADXRibbonButton btn;

                foreach (String strFileNameWithPath in files)
                {

                    string strFileName = strFileNameWithPath;
                    int retTest = strFileName.LastIndexOf("\\");
                    // Removes the three characters right after the last backslash, e.g.
                    // C:\d\Img01.jpg becomes C:\d\01.jpg; a path with no backslash gives -1, so
                    // the cut starts at index 0.
                    String strFileNameWithoutPath = strFileName.Remove(retTest + 1, 3);
                    // Takes the extension including its dot; a name with no dot would make
                    // Substring(-1) throw, and the catch below would log it.
                    String strThumbFileName = strFileNameWithoutPath.Substring(strFileNameWithoutPath.LastIndexOf("."));

                    // Only ".jpg" is compared, case-sensitively, so C:\d\01.jpg becomes C:\d\01
                    // while .gif and .png names keep their extension.
                    if (strThumbFileName == ".jpg")
                    {
                        strFileNameWithoutPath = strFileNameWithoutPath.Remove(strFileNameWithoutPath.LastIndexOf("."));
                    }
                    
                    FileInfo fi = new FileInfo(strFileNameWithoutPath);

                    if (type == "Image")
                    {

                        // Backslashes are swapped for the platform separator before loading;
                        // Image.FromFile keeps the file open for as long as the Image lives.
                        vImageList.Images.Add(System.Drawing.Image.FromFile(strFileNameWithPath.Replace('\\', Path.DirectorySeparatorChar)));
                        btn = new ADXRibbonButton();
                        btn.Image = imageIndex;
                        btn.Description = strFileNameWithPath;
                        btn.ImageList = vImageList;
                        imageIndex++;
                    }

                    else if (type == "Text")
                    {
                        iconListSmall.Images.Add(System.Drawing.Image.FromFile(strFileNameWithPath.Replace('\\', Path.DirectorySeparatorChar)));

                        btn = new ADXRibbonButton();
                        // The button's index points at the image just added to iconListSmall only
                        // when imageIndex equalled the list's count before the Add, which is why
                        // the loaders clear the list and zero imageIndex together.
                        btn.Image = imageIndex;
                        btn.Description = strFileNameWithPath;
                        btn.ImageList = iconListSmall;
                        customDesignsGallery.Items.Add(btn);
                        imageIndex++;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Lists candidate files in path and passes them to AddImages. For any type other than the
        /// string read with id 66519 it collects .jpg, then .gif, then .png files, so all JPEGs
        /// come before GIFs and PNGs in the gallery; for that one type only files matching
        /// Shape*.jpg are taken. All three GetFiles calls run before any AddImages, so a missing or
        /// unreadable folder throws, adds nothing and is logged.
        /// </summary>
        private void ScanDesignFolder(string path, string type)
        {
            try
            {
                if ((type != StringResourceTable.ReadInternedString(66519)))
                {
                    String[] files = Directory.GetFiles(path, "*.jpg");
                    String[] files1 = Directory.GetFiles(path, "*.gif");
                    String[] files2 = Directory.GetFiles(path, "*.png");
                    AddImages(path, type, files);
                    AddImages(path, type, files1);
                    AddImages(path, type, files2);
                }
                else if ((type == StringResourceTable.ReadInternedString(66519)))
                {
                    String[] files = Directory.GetFiles(path, "Shape*.jpg");
                    AddImages(path, type, files);
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Has no body; any event routed here has no effect.
        /// </summary>
        private void OnEmptyEventHandler(object sender, object e)
        {

        }

        /// <summary>
        /// Has no body; the pressed state is ignored.
        /// </summary>
        private void OnRibbonToggleEmpty(object sender, IRibbonControl control, bool pressed)
        {
            
        }


        /// <summary>
        /// Points backgroundPath at the Media\Text folder under CommonApplicationData and passes it
        /// to ApplyBackgroundImage with type "Text"; itemId and itemIndex are not read, so every
        /// item of the control does the same thing.
        /// </summary>
        void OnInstalledDesignsAction(object sender, IRibbonControl control, string itemId, int itemIndex)
        {
            try
            {
                backgroundPath = string.Empty;
                // This path ends with a backslash, so the next line can append Media\Text with no
                // separator.
                backgroundPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ActionPowerStudio\3DText\";
                backgroundPath += @"Media\Text";
                ApplyBackgroundImage(backgroundPath, "Text");
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Ignores pressed and flips the pane from its current Visible state, setting
        /// ribbonButtonActivate.Pressed to match so the toggle and the pane stay in step.
        /// </summary>
        private void ToggleTaskPane(object sender, IRibbonControl control, bool pressed)
        {

            try
            {
                if (adxTaskPane2007.Visible == true)
                {
                    adxTaskPane2007.Visible = false;
                    ribbonButtonActivate.Pressed = false;
                }
                else
                {
                    adxTaskPane2007.Visible = true;
                    ribbonButtonActivate.Pressed = true;
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Replaces designStore with a new ErrorReporter on every click, then starts the executable
        /// in the Bin folder under the AppDomain base directory only if that file exists; a missing
        /// file does nothing and shows no message.
        /// </summary>
        private void LaunchDesignerTool(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                designStore = new ErrorReporter();
                FileInfo fi2 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"Bin\DalreNiaActivation.exe");
                if (fi2.Exists == true)
                {
                    System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
                    proc1.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + @"Bin\DalreNiaActivation.exe";
                    proc1.Start();
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The file name is relative, so it resolves against the host process's current directory
        /// rather than AppDomain.BaseDirectory; a failure to start is only logged.
        /// </summary>
        private void OpenExternalTool(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
                proc1.StartInfo.FileName = "Reference/DalreNia_Intro.pdf";
                proc1.Start();
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// Starts a mailto: link, which the shell hands to the default mail handler; if none is
        /// registered, Process.Start throws and the error is logged.
        /// </summary>
        private void OpenUrl(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                System.Diagnostics.Process.Start("mailto:support@almenex.com");
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }


        }

        /// <summary>
        /// Shows the tips form modally; the BusyScope is disposed when the dialog closes or if
        /// ShowDialog throws.
        /// </summary>
        private void ShowTips(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                using (new BusyScope(true))
                {
                    frmTips frmTip = new frmTips();
                    DialogResult result = frmTip.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void OpenSupportPage(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                // Both parts of the address come from StringResourceTable and are joined with no
                // separator.
                string pageSuffix = StringResourceTable.ReadInternedString(173180);
                System.Diagnostics.Process.Start(StringResourceTable.ReadInternedString(173796) + pageSuffix);
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a path from the user's Personal folder plus a string read from
        /// StringResourceTable, appended without adding a separator, and applies it with the type
        /// read with id 66519, the type ScanDesignFolder limits to Shape*.jpg files.
        /// </summary>
        private void OnMyDocumentsAction(object sender, IRibbonControl control, string itemId, int itemIndex)
        {
            try
            {
                backgroundPath = string.Empty;
                backgroundPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                backgroundPath += StringResourceTable.ReadInternedString(62414);
                ApplyBackgroundImage(backgroundPath, StringResourceTable.ReadInternedString(66519));
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the galleries and image lists from disk. It first clears both galleries and all
        /// three image lists, so repeated calls do not pile up duplicates. It then scans the
        /// base-directory design tree as "Text" and then the user's Personal-folder design folders,
        /// each guarded by Directory.Exists. imageIndex is zeroed before the base tree, WaveShapes
        /// and WaveText; the two MyDesign folders follow WaveText with no reset between them.
        /// </summary>
        public void Check()
        {
            try
            {
                adxRibbonGalleryMyDesigns.Items.Clear();
                customDesignsGallery.Items.Clear();
                iconListSmall.Images.Clear();
                imglistMyDesign.Images.Clear();
                iconListLarge.Images.Clear();
                backgroundPath = string.Empty;
                backgroundPath = AppDomain.CurrentDomain.BaseDirectory;
                // Only folders two levels down (Media\Text\<a>\<b>) are scanned, and files sitting
                // directly in <a> are ignored. If Media\Text is missing, nothing is scanned here
                // and the personal folders below are still loaded.
                DirectoryInfo di = new DirectoryInfo(backgroundPath + @"Media\Text");
                DirectoryInfo[] dirs = di.Exists ? di.GetDirectories() : new DirectoryInfo[0];
                imageIndex = 0;
                for (int i = 0; i < dirs.Length; i++)
                {
                    di = new DirectoryInfo(backgroundPath + @"Media\Text\" + dirs[i].Name);
                    DirectoryInfo[] dirs1 = di.GetDirectories();
                    for (int j = 0; j < dirs1.Length; j++)
                    {
                        ScanDesignFolder(backgroundPath + @"Media\Text\" + dirs[i].Name + @"\" + dirs1[j].Name, "Text");
                    }
                }
                backgroundPath = string.Empty;
                // From here on backgroundPath has no trailing separator, so each sub-path below
                // starts with a backslash.
                backgroundPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\ActionPowerStudio\3DText";
                imageIndex = 0;
                if (System.IO.Directory.Exists(backgroundPath + @"\Media\WaveEffects\WaveShapes"))
                {
                    // WaveShapes is the only folder loaded as "Image", so its thumbnails go into a
                    // per-call 100x70 list rather than iconListSmall.
                    ScanDesignFolder(backgroundPath + @"\Media\WaveEffects\WaveShapes", "Image");
                }
                imageIndex = 0;
                if (System.IO.Directory.Exists(backgroundPath + @"\Media\WaveEffects\WaveText"))
                {
                    // This folder and the two MyDesign folders use the type read with id 66519, so
                    // ScanDesignFolder takes only Shape*.jpg files from each.
                    ScanDesignFolder(backgroundPath + @"\Media\WaveEffects\WaveText", StringResourceTable.ReadInternedString(66519));
                }
                if (System.IO.Directory.Exists(backgroundPath + @"\Media\Text\MyDesign"))
                {
                    ScanDesignFolder(backgroundPath + @"\Media\Text\MyDesign", StringResourceTable.ReadInternedString(66519));
                }

                if (System.IO.Directory.Exists(backgroundPath + @"\Media\Logos\MyDesign"))
                {
                    ScanDesignFolder(backgroundPath + @"\Media\Logos\MyDesign", StringResourceTable.ReadInternedString(66519));
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens a fixed web page with a #t01 fragment through Process.Start; a failure to start is
        /// logged.
        /// </summary>
        private void OpenTutorial(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = "http://www.almenex.com/services3Dtext.html" + @"#t01";
                bool result = proc.Start();
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }


      
        private void OnGalleryPropertyChangingNoop(object sender, ADXRibbonPropertyChangingEventArgs e)
        {

        }

        /// <summary>
        /// Initializes the native engine, ejects the disc and resets the recorder before any query.
        /// It then creates a write action for each track index, so AdavNative.Handle2 ends up
        /// holding the handle for the last index. bTextExist becomes true if IsMediaBlank reports
        /// true on any pass. The burn form opens only with at least one track and that flag set;
        /// otherwise a message box asks the user to add a shape.
        /// </summary>
        private void BurnPresentationToCd(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                bool bTextExist = false;

                AdavNative.InitializeEngine();
                DiscBurnTasks.EjectDisc();
                DiscBurnTasks.ResetRecorder();
                bool discReady = DiscBurnTasks.IsDiscReady();

                // A count of zero or less skips the loop and leaves bTextExist false, which leads
                // to the message box.
                int varIntCountShape = DiscBurnTasks.GetTrackCount();

                for (int i = 0; i < varIntCountShape; i++)
                {

                    AdavNative.Handle2 = DiscBurnTasks.CreateWriteAction(i);

                    if (DiscBurnTasks.IsMediaBlank())
                    {
                        bTextExist = true;
                    }

                }

                if (varIntCountShape > 0 && bTextExist)
                {
                    BurnCdForm frmBurnCd;
                    // With no open presentation, ActivePresentation throws and the exception is
                    // logged.
                    Presentation presentation = PowerPointApp.ActivePresentation;

                    // An unsaved presentation has an empty Path, so the form gets empty strings
                    // for both path and name instead of the unsaved Name.
                    if (presentation.Path == string.Empty)
                    {
                        frmBurnCd = new BurnCdForm(string.Empty, string.Empty);
                    }
                    else
                    {
                        frmBurnCd = new BurnCdForm(presentation.Path, presentation.Name);
                    }

                    using (new BusyScope(true))
                    {
                        frmBurnCd.ShowDialog();
                    }
                }
                else 
                {
                    DialogResult result = MessageBox.Show("You need to create a Shape in your Presentation with an interactive text.");
                }

                

            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// Reads the stored activation for this product and creates its key when absent. From the
        /// result it sets AppState.licenseValid and AppState.RegistrationPending, and chooses which
        /// of the task pane, the studio groups and the buy-now and activation groups are visible.
        /// After each modal trial or registration form, a new LicenseManager is built and loaded
        /// again, so the ribbon reflects the status after the form closes. If the key still does
        /// not exist after CreateKey, nothing changes. An exception here is also shown to the user
        /// in a message box.
        /// </summary>
        private void CheckLicense(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                //Initialize  activation
                LicenseManager actCDPS = new LicenseManager(StringResourceTable.ReadInternedString(7292));

                actCDPS.ActivatePowerPointInstance(LicenseProduct.ProductId);

                if(!actCDPS.IsExists())
                {
                     actCDPS.CreateKey(StringResourceTable.ReadInternedString(174306));
                     bool creationStatus = actCDPS.Open();
                }

                if (actCDPS.IsExists())
                {
                    // ValidateTrial decides licenseValid; Status then tells a started trial apart
                    // from every other state.
                    if (actCDPS.ValidateTrial(ControlVisibility.ProductKey, false))
                    {
                        AppState.licenseValid = true;

                        if (actCDPS.Status == LicenseManager.ACTIVATION_TRIAL_START)
                        {
                            //Show Trial Form
                            frmTrialAlert frmTrialAlert1 = new frmTrialAlert();
                            // The label takes the day count as returned, e.g. 12 gives "Your Trial
                            // Expires in 12 days".
                            frmTrialAlert1.lblRemainingDays.Text = "Your Trial Expires in " + actCDPS.GetDaysWithinExpiration().ToString() + " days";
                            using (new BusyScope(true))
                            {
                                frmTrialAlert1.ShowDialog();
                            }

                            // The reload repeats the opening sequence of construct,
                            // ActivatePowerPointInstance, then IsExists before Status is read
                            // again.
                            actCDPS = new LicenseManager(StringResourceTable.ReadInternedString(7292));
                            
                            actCDPS.ActivatePowerPointInstance(LicenseProduct.ProductId);
                            bool creationStatus = actCDPS.IsExists();

                            //Reload and check if ActivatePowerstudio is Trial Start now.
                            if (actCDPS.Status == LicenseManager.ACTIVATION_TRIAL_START)
                            {
                                // Still a started trial after the alert: the studio groups stay on
                                // and both purchase groups stay visible.
                                AppState.RegistrationPending = false;
                                SetStudioGroupsVisible(true);
                                //Show Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = true;
                                adxRibbonGroupActivation.Visible = true;
                            }
                            else
                            {
                                // Any other status after the alert closes the task pane and hides
                                // the studio groups, leaving only the purchase groups.
                                adxTaskPane2007.Visible = false;
                                SetStudioGroupsVisible(false);

                                //Show Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = true;
                                adxRibbonGroupActivation.Visible = true;
                            }

                        }
                        else
                        {
                            //Show Trial Alert
                            frmTrialAlert frmTrialAlert1 = new frmTrialAlert();
                            frmTrialAlert1.lblRemainingDays.Text = "Your Trial Has expired";
                            // Disabling btnAskLater removes that choice from the expired-trial
                            // alert.
                            frmTrialAlert1.btnAskLater.Enabled = false;

                            using (new BusyScope(true))
                            {
                                DialogResult result = frmTrialAlert1.ShowDialog();
                            }

                            actCDPS = new LicenseManager(StringResourceTable.ReadInternedString(7292));
                            
                            actCDPS.ActivatePowerPointInstance(LicenseProduct.ProductId);
                            bool creationStatus = actCDPS.IsExists();

                            //Reload and check if ActivatePowerstudio is Trial Start now.
                            if (actCDPS.Status == LicenseManager.ACTIVATION_TRIAL_START)
                            {

                                // If the status has become a started trial, the studio groups are
                                // restored and, unlike the still-in-trial case above, the purchase
                                // groups are hidden.
                                AppState.RegistrationPending = false;
                                SetStudioGroupsVisible(true);
                                //Hide Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = false;
                                adxRibbonGroupActivation.Visible = false;
                            }

                            else
                            {
                                adxTaskPane2007.Visible = false;
                                SetStudioGroupsVisible(false);

                                //Show Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = true;
                                adxRibbonGroupActivation.Visible = true;
                            }
                        }
                    }
                    else //Key Not Valid
                    {
                        // An invalid key with a started trial keeps the studio groups on and the
                        // purchase groups hidden, and shows no form.
                        AppState.licenseValid = false;

                        if (actCDPS.Status == LicenseManager.ACTIVATION_TRIAL_START)
                        {
                            AppState.RegistrationPending = false;
                            SetStudioGroupsVisible(true);

                            //Hide Activation Ribbon Group
                            adxRibbonGroupBuyNow.Visible = false;
                            adxRibbonGroupActivation.Visible = false;
                        }
                        else
                        {
                            adxTaskPane2007.Visible = false;
                            SetStudioGroupsVisible(false);

                            //Show Activation Ribbon Group
                            adxRibbonGroupBuyNow.Visible = true;
                            adxRibbonGroupActivation.Visible = true;

                            // The registration form appears only after the ribbon is switched to
                            // its restricted state, and the status is read again once it closes.
                            frmNewReg frmNewRegInst = new frmNewReg();

                            using (new BusyScope(true))
                            {
                                frmNewRegInst.ShowDialog();
                            }

                            actCDPS = new LicenseManager(StringResourceTable.ReadInternedString(7292));
                            actCDPS.ActivatePowerPointInstance(LicenseProduct.ProductId);
                            actCDPS.IsExists();
                            //Reload and check if ActivatePowerstudio is Trial Start now.
                            if (actCDPS.Status == LicenseManager.ACTIVATION_TRIAL_START)
                            {
                                AppState.RegistrationPending = false;
                                SetStudioGroupsVisible(true);

                                //Hide Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = false;
                                adxRibbonGroupActivation.Visible = false;
                            }

                            else
                            {
                                adxTaskPane2007.Visible = false;
                                SetStudioGroupsVisible(false);

                                //Show Activation Ribbon Group
                                adxRibbonGroupBuyNow.Visible = true;
                                adxRibbonGroupActivation.Visible = true;
                            }
                        }


                    }

                }
            }
            catch (System.Exception ex)
            {
                // The raw exception message is shown before the full text is logged.
                DialogResult result = MessageBox.Show(ex.Message);

                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the same frmAboutBox as ShowAboutBox, modally inside a BusyScope.
        /// </summary>
        private void ShowLicenseAbout(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                using (new BusyScope(true))
	            {
                     frmAboutBox frmAbt = new frmAboutBox();
                     DialogResult result = frmAbt.ShowDialog();
                }

            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// Has no body; property changes routed here are not acted on.
        /// </summary>
        private void OnGalleryChangingEmpty(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
          

        }

        /// <summary>
        /// Loads "Text" designs from the Media\Text tree under CommonApplicationData, guarded by
        /// AppState.designsLoaded. The flag is set only after a completed scan of an existing
        /// folder, so a missing folder, or an exception before the flag is set, makes the next call
        /// clear and scan again. Only customDesignsGallery and iconListSmall are cleared, the two
        /// that the "Text" type fills.
        /// </summary>
        private void ReloadDesignsFromCommonFolder(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            try
            {
                if (AppState.designsLoaded == false)
                {
                    customDesignsGallery.Items.Clear();
                    iconListSmall.Images.Clear();
                    backgroundPath = string.Empty;
                    backgroundPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ActionPowerStudio\3DText\";
                    DirectoryInfo di = new DirectoryInfo(backgroundPath + @"Media\Text");
                    if (di.Exists)
                    {
                        DirectoryInfo[] dirs = di.GetDirectories();
                        // imageIndex restarts at 0 because iconListSmall was just emptied.
                        imageIndex = 0;
                        for (int i = 0; i < dirs.Length; i++)
                        {
                            di = new DirectoryInfo(backgroundPath + @"Media\Text\" + dirs[i].Name);
                            DirectoryInfo[] dirs1 = di.GetDirectories();
                            for (int j = 0; j < dirs1.Length; j++)
                            {
                                ScanDesignFolder(backgroundPath + @"Media\Text\" + dirs[i].Name + @"\" + dirs1[j].Name, "Text");
                            }
                        }
                        AppState.designsLoaded = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the about box modally; the BusyScope is disposed once the dialog closes or if
        /// ShowDialog throws.
        /// </summary>
        private void ShowAboutBox(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                using (new BusyScope(true))
                {
                    frmAboutBox frmAbt = new frmAboutBox();
                    DialogResult result = frmAbt.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
