/*
 * Wires the add-in into its host and its ribbon. COM registration hooks pass the type to the ADX
 * base. The ribbon load handler trims the shared data folder and builds the loggers that most
 * catch blocks here write to. The shutdown handler saves statistics and empties temporary folders.
 * Two ribbon buttons share one studio window, created on first use and tracked by bActivate and
 * savedWindowState. Two save commands pass a preset label to ApplyBackgroundImage, which resolves
 * the selected gallery file and fills the background that matches the active PowerPoint view.
 */
using TelraTor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Aurigma.GraphicsMill;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.ImageProcessing.Core;
using Leadtools.WinForms;
using LogicNP.CryptoLogger;
using N3DTEXTLib;
using ObroVik.MSO;
using Microsoft.Office.Interop.PowerPoint;
using DevComponents.DotNetBar;
using Support;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using Point = System.Drawing.Point;
using Path = System.IO.Path;

namespace TelraTor
{
  public sealed partial class AddinModule : ADXAddinModule
  {
    /// <summary>
    /// Creates the container on first request and returns that same instance on every later call,
    /// so designer components always have a container to join.
    /// </summary>
    public override IContainer GetContainer()
    {
      // Need to create IContainer before ADX issues GetContainer method
      if (components == null)
      {
        components = new Container();
      }
      return components;
    }

    /// <summary>
    /// Called during COM registration and unregistration with the registered type; both hooks only
    /// forward that type to the ADX base helpers.
    /// </summary>
    [ComRegisterFunction()]
    public static void AddinRegister(Type t)
    {
      ADXAddinModule.ADXRegister(t);
    }
    [ComUnregisterFunction()]
    public static new void AddinUnregister(Type t)
    {
      ADXAddinModule.ADXUnregister(t);
    }

    public override void UninstallControls()
    {
      base.UninstallControls();
    }

    /// <summary>
    /// The cast uses as, so this yields null when the host object does not implement the PowerPoint
    /// application interface.
    /// </summary>
    public Microsoft.Office.Interop.PowerPoint._Application PowerPointApp
    {
      get { return base.HostApplication as Microsoft.Office.Interop.PowerPoint._Application; }
    }

    private void HandleDesignToggle(object sender, IRibbonControl control, bool pressed)
    {
    }

    private void HandleLoadedEvent(object sender)
    {
    }

    private void HandleHelpToggle(object sender, IRibbonControl control, bool pressed)
    {
    }

    private void HandleDocumentOpened(object sender, object e)
    {
    }

    private void HandleSlideShowChanged(object sender, object e)
    {
    }

    private void HandleAppActivated(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Opens the studio on its 3D text tab. The flag is set before the form is constructed, so it
    /// is already in place while the constructor runs. bActivate marks that the shared window
    /// exists, so later clicks reuse it instead of creating another.
    /// </summary>
    private void OnStudioButtonClick(object sender, IRibbonControl control, bool pressed)
    {
      try
      {
        if (!bActivate)
        {
          AppState.ThreeDTextBar = true;
          powerStudio = new PowerStudio
          {
            tabname = StringResourceTable.ReadInternedString(40638)
          };
          powerStudio.Show();
          powerStudio.rbnTab3dText.Checked = true;
          powerStudio.ThreeDTextActive();
          bActivate = true;
          // The state captured just after the first Show is restored on every later click, which
          // brings a minimized window back to its shown state.
          savedWindowState = powerStudio.WindowState;
        }
        else
        {
          powerStudio.WindowState = savedWindowState;
          powerStudio.rbnTab3dText.Checked = true;
          powerStudio.ThreeDTextActive();
        }
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }
    }

    /// <summary>
    /// Same create-once pattern as the studio button. On first use it clears ThreeDTextBar and
    /// shows the form with no tab name or tab selection. Later clicks select the library tab and
    /// still call ThreeDTextActive.
    /// </summary>
    private void OnLibraryButtonClick(object sender, IRibbonControl control, bool pressed)
    {
      try
      {
        if (!bActivate)
        {
          AppState.ThreeDTextBar = false;
          powerStudio = new PowerStudio();
          powerStudio.Show();
          bActivate = true;
          savedWindowState = powerStudio.WindowState;
        }
        else
        {
          powerStudio.WindowState = savedWindowState;
          powerStudio.rbnTabLibrary.Checked = true;
          powerStudio.ThreeDTextActive();
        }
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }
    }

    private void OnSaveToDocumentsClick(object sender, IRibbonControl control, string itemId, int itemIndex)
    {
      try
      {
        backgroundPath = string.Empty;
        backgroundPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        // GetFolderPath returns the folder without a trailing separator, so the suffix starts with
        // one.
        backgroundPath += @"\PowerStudio Templates\";
        ApplyBackgroundImage(backgroundPath, StringResourceTable.ReadInternedString(41220));
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }

    }

    private void OnSaveToAppFolderClick(object sender, IRibbonControl control, string itemId, int itemIndex)
    {
      try
      {
        backgroundPath = string.Empty;
        backgroundPath = AppDomain.CurrentDomain.BaseDirectory;
        backgroundPath += @"\PowerText Templates\";
        ApplyBackgroundImage(backgroundPath, StringResourceTable.ReadInternedString(159189));
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }

    }

    private void OnDropDownChanged(object sender, IRibbonControl control, string selectedId, int selectedIndex)
    {
    }

    private void OnGalleryItemChanged(object sender, IRibbonControl control, string selectedId, int selectedIndex)
    {
    }

    /// <summary>
    /// Does nothing unless the preset label equals the string table entry compared below. It sets
    /// up a license checker, then takes the file path from the selected gallery button's
    /// Description. If that file is missing, it offers a download or runs a progress dialog. It
    /// then checks for the file again and applies it as a background fill.
    /// </summary>
    private void ApplyBackgroundImage(string sPath, string sPresetText)
    {
      try
      {
        LicenseChecker cls = new LicenseChecker();
        cls.SetAuthorizationCode(StringResourceTable.ReadInternedString(7292));
        cls.SetProductId(LicenseProduct.ProductId);
        bool ret = cls.IssueFullServicesLicense();

        string FilePath = string.Empty;

        if (sPresetText == StringResourceTable.ReadInternedString(19266))
        {
          // The selected button is found by reference comparison. An empty path leaves FilePath as
          // an empty string, and the FileInfo constructor then throws into the outer catch, which
          // logs it.
          foreach (ADXRibbonButton item in customDesignsGallery.Items)
          {
            if (item == (ADXRibbonButton)customDesignsGallery.Items[customDesignsGallery.SelectedItemIndex])
            {

              FilePath = item.Description;
              // Removes the three characters just after the last "(". For example, "x(abc)" has
              // its last "(" at index 1, so Remove(2, 3) yields "x()". With no "(" at all,
              // LastIndexOf gives -1 and the first three characters are removed. extensionIndex is
              // a field, so it keeps this value after the call.
              extensionIndex = FilePath.LastIndexOf(@"(");
              FilePath = FilePath.Remove(extensionIndex + 1, 3);
            }
          }

          FileInfo recentfolder = new FileInfo(FilePath);
          if (!recentfolder.Exists)
          {
            // When trial validation succeeds, the download-information dialog is shown and the
            // method returns without applying anything. The else-if makes a second validation call
            // and runs the retrieval path when that call fails.
            if (cls.ValidateTRIALWithInternetAccess(ControlVisibility.ProductKey, false))
            {
              frmTriaDownloadInfo frmInfo = new frmTriaDownloadInfo();
              if (frmInfo.ShowDialog() == DialogResult.OK)
              {

                string DownloadURL = StringResourceTable.ReadInternedString(53454);
                System.Diagnostics.Process.Start(DownloadURL);
              }
              return;
            }
            else if (!cls.ValidateTRIALWithInternetAccess(ControlVisibility.ProductKey, false))
            {
              // Strips the common application data prefix to get a relative name, then turns each
              // forward slash into two backslashes. For example,
              // "<CommonAppData>\PowerStudio\a/b.3d" becomes "\a\\b.3d".
              string FilePath2 = FilePath.Replace((Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio"), "");
              FilePath2 = FilePath2.Replace(@"/", @"\\");
              string fileName = FilePath2.Trim();
              if (IsOnline())
              {
                // The dialog gets both the relative name and the full local path. Its result is
                // not inspected; the existence check below decides what happens next.
                DialogResult result = new ProgressbarForm(FilePath2, FilePath).ShowDialog();
              }
              else
              {
                DialogResult dr = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(61206), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
              }
            }
          }

          // Rechecked so that a file obtained by the progress dialog is applied in the same click.
          // If the file is still missing, the method ends silently.
          recentfolder = new FileInfo(FilePath);
          if (recentfolder.Exists)
          {
            Presentation cp = PowerPointApp.ActivePresentation;
            Presentation baseRs = PowerPointApp.ActivePresentation;
            if (baseRs != null)
            {
              try
              {
                StatisticsIniFile.IncrementFirstRunCount();
                // For a trial result, the file is decoded with Graphics Mill and stored through
                // BackgroundImageManager. The fill then uses PowerStudio's static trail path
                // instead of the original file.
                if (cls.ValidateTRIALWithInternetAccess(ControlVisibility.ProductKey, false))
                {
                  Aurigma.GraphicsMill.Bitmap backBitmap = new Aurigma.GraphicsMill.Bitmap();
                  backBitmap.Load(FilePath);
                  BackgroundImageManager imageManager = new BackgroundImageManager();
                  string workingFolder = imageManager.EnsureWorkingFolder();
                  imageManager.SaveBackgroundBitmap(backBitmap);
                  //Fill picture              
                  FilePath = PowerStudio.sBackImageFileTrail;
                }

                // Slide-editing views fill the selected slides or the last slide. The notes page
                // view fills the selected slide range, and the three master views fill their own
                // master. Any other view changes nothing but still returns.
                if (PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlide ||
                    PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNormal ||
                    PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideSorter ||
                    PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewThumbnails)
                {
                  if (cp.Slides.Count > 0)
                  {
                    if (PowerPointApp.ActiveWindow.Selection.Type != PpSelectionType.ppSelectionNone)
                    {
                      // Following the master is switched off first, so the slides show their own
                      // picture fill rather than the master's background.
                      PowerPointApp.ActiveWindow.Selection.SlideRange.FollowMasterBackground = MsoTriState.msoFalse;
                      PowerPointApp.ActiveWindow.Selection.SlideRange.Background.Fill.UserPicture(FilePath);
                    }
                    else if (PowerPointApp.ActiveWindow.Selection.Type == PpSelectionType.ppSelectionNone)
                    {
                      // PowerPoint collections start at 1, so the count is the last slide's index;
                      // with 5 slides, Slides[5] receives the picture.
                      var i = PowerPointApp.ActivePresentation.Slides.Count;

                      PowerPointApp.ActivePresentation.Slides[i].FollowMasterBackground = MsoTriState.msoFalse;
                      PowerPointApp.ActivePresentation.Slides[i].Background.Fill.UserPicture(FilePath);

                    }
                  }
                  else
                  {
                    // An empty presentation has no slide to fill, so the user is told and nothing
                    // is changed.
                    DialogResult dr = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(45257), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                  }
                }
                else if (PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesPage)
                {
                  if (cp.Slides.Count > 0)
                  {
                    PowerPointApp.ActiveWindow.Selection.SlideRange.FollowMasterBackground = MsoTriState.msoFalse;
                    PowerPointApp.ActiveWindow.Selection.SlideRange.Background.Fill.UserPicture(FilePath);
                  }
                  else
                  {
                    DialogResult dr = DevComponents.DotNetBar.MessageBoxEx.Show(StringResourceTable.ReadInternedString(45257), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                  }
                }
                else if (PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewMasterThumbnails ||
                         PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewSlideMaster)
                {
                  cp.SlideMaster.Background.Fill.UserPicture(FilePath);
                }
                else if (PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewHandoutMaster)
                {
                  cp.HandoutMaster.Background.Fill.UserPicture(FilePath);
                }
                else if (PowerPointApp.ActiveWindow.ActivePane.ViewType == PpViewType.ppViewNotesMaster)
                {
                  cp.NotesMaster.Background.Fill.UserPicture(FilePath);
                }

                return;
              }
              catch (Exception exce)
              {
                // Failures while filling are shown to the user as the full exception text instead
                // of being logged.
                DialogResult dr = System.Windows.Forms.MessageBox.Show(exce.ToString());
                return;
              }
            }

            // Reached only when the active presentation reference is null.
            System.Windows.Forms.MessageBox.Show(StringResourceTable.ReadInternedString(172378));
          }
        }
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }

    }
    /// <summary>
    /// Saves statistics, disposes the studio window, then deletes files, not subfolders, from two
    /// temp folders. The second folder is cleaned only when the first exists, because its check is
    /// nested inside. A failed delete jumps to the catch, which logs it, and the remaining files
    /// stay.
    /// </summary>
    private void OnAddinShutdown(object sender, System.EventArgs e)
    {
      try
      {
        // Statistics are saved before any file work, so a later delete failure cannot lose them.
        StatisticsIniFile.SaveStatistics();
        if (powerStudio != null)
        { powerStudio.Dispose(); }

        //For temprary Files Deletion
        if (Directory.Exists(Path.GetTempPath() + "PowerStudio"))
        {
          string[] files = Directory.GetFiles(Path.GetTempPath() + "PowerStudio");
          if (files.Length > 0)
          {
            foreach (string file in files)
            {
              //Deletion of the files
              FileInfo fi = new FileInfo(file);
              if (fi.Exists)
                File.Delete(file);
            }
          }
          //Folder2
          if (Directory.Exists(Path.GetTempPath() + @"PowerStudio1"))
          {
            files = Directory.GetFiles(Path.GetTempPath() + @"PowerStudio1");
            if (files.Length > 0)
            {
              foreach (string file in files)
              {
                //Deletion of the files
                FileInfo fi = new FileInfo(file);
                if (fi.Exists)
                  File.Delete(file);
              }
            }
          }
        }
      }
      catch (Exception exce)
      {
        AppState.SessionHost.MainSession.LogError(exce.ToString());
      }


    }

    /// <summary>
    /// Keeps at most ten .3d files and ten .rr files in the shared data folder. It then builds two
    /// loggers, each with its own file target and named sessions stored on AppState, and hides the
    /// ribbon groups.
    /// </summary>
    private void OnRibbonLoad(object sender, IRibbonUI ribbon)
    {
      try
      {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio";
        // The data folder is created before it is scanned, so a first run gets past the scans to
        // the logging setup.
        Directory.CreateDirectory(path);
        string[] files = Directory.GetFiles(path, "*.3d");
        List<string> filenames = new List<string>();
        string filename = string.Empty;
        foreach (string file in files)
        {
          DateTime fileTime = File.GetCreationTimeUtc(file);
          filenames.Add(file);
        }
        // List sorting is by full path string. With 12 matching files, the loop deletes the two
        // that sort first and leaves 10.
        filenames.Sort();
        while (filenames.Count > 10)
        {
          FileInfo fi = new FileInfo(filenames[0].ToString());
          if (fi.Exists)
            fi.Delete();
          filenames.RemoveAt(0);
        }

        string path2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio";
        string[] files2 = Directory.GetFiles(path2, "*.rr");
        List<string> Templatefilenames = new List<string>();
        foreach (string file in files2)
        {
          DateTime fileTime = File.GetCreationTimeUtc(file);
          Templatefilenames.Add(file);
        }
        Templatefilenames.Sort();
        while (Templatefilenames.Count > 10)
        {
          FileInfo fi = new FileInfo(Templatefilenames[0].ToString());
          if (fi.Exists)
            fi.Delete();
          Templatefilenames.RemoveAt(0);
        }



        //For logging

        DirectoryInfo loggingDir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio");
        if (!loggingDir.Exists)
          loggingDir.Create();

        FileInfo fi2 = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\logs.txt");
        IniFile cls = new IniFile();

        // Debug mode is set true just before the check, so this session is enabled and logs its
        // start message.
        AppState.IsDebugMode = true;
        AppState.ActiveSession = new Logger();
        AppState.ActiveSession.AppName = @"PowerStudio";
        // Append keeps entries from earlier sessions in the same logs.txt file.
        fileLogTarget = new FileLogTarget
        {
          BaseFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\logs.txt",
          LogFileRotation = LogFileRotation.MaxFileSize0000KB,
          BufferFlushMode = BufferFlushMode.OnBufferFull,
          BufferFlushLevel = LogEntryLevel.Fatal,
          OutputFormat = OutputFormat.Normal,
          Append = true,
          MaxFileSize = 0,
        };
        AppState.ActiveSession.Targets.Add(fileLogTarget);
        if (AppState.IsDebugMode)
        {
          AppState.ActiveSession.Enabled = true;
          AppState.ActiveSession.MainSession.LogMessage(@"Session Started");
        }
        else
        {
          AppState.ActiveSession.Enabled = false;
        }
        // These named sessions share this logger's file target and are kept on AppState so other
        // code can log through them.
        AppState.Logger2 = AppState.ActiveSession.GetSession("Menu Loading");
        AppState.DebugLog2 = AppState.ActiveSession.GetSession("Shape Updation");
        AppState.DebugLog = AppState.ActiveSession.GetSession("Color Updation");
        AppState.LightingLog = AppState.ActiveSession.GetSession("Lighting Updation");
        AppState.MaterialLog = AppState.ActiveSession.GetSession("Material Updation");

        // This second logger is the SessionHost that the other handlers' catch blocks report to.
        // An exception thrown earlier in this method meets the null-conditional in the catch below
        // and is dropped if SessionHost is still null.
        AppState.SessionHost = new Logger();

        AppState.ThreeDTextLogTarget = new FileLogTarget
        {
          BaseFileName = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\logs3DTEXT.txt"),
          LogFileRotation = LogFileRotation.MaxFileSize15000KB,
          BufferFlushMode = BufferFlushMode.OnBufferFull,
          BufferFlushLevel = LogEntryLevel.Fatal,
          OutputFormat = OutputFormat.Normal,
          MaxFileSize = 0,
          Reconnect = true
        };
        AppState.SessionHost.Targets.Add(AppState.ThreeDTextLogTarget);
        AppState.Log = AppState.SessionHost.GetSession("logging started");
        AppState.Logger = AppState.SessionHost.GetSession("Get LastMax 3D Text");
        AppState.AppErrorLog = AppState.SessionHost.GetSession("Set Internal 3D Text");


        // The groups are hidden only when setup succeeds. An exception earlier in this method
        // skips these lines and leaves the groups at their designed visibility.
        adxRibbonGroupStudio.Visible = false;
        adxRibbonGroupDesign.Visible = false;
        adxRibbonGroupHelp.Visible = false;
      }
      catch (Exception exce)
      {
        AppState.SessionHost?.MainSession.LogError(exce.ToString());
      }
    }



  }
}
