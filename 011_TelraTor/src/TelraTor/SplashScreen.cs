/*
 * A borderless form shows progress while a background worker brings the shared content folders
 * under the common application data folder up to date from Amazon S3. On load it starts the
 * worker. The worker first lists the files already on disk for four content areas (backgrounds,
 * templates, stock photos and objects). It then lists the S3 objects under the matching prefix and
 * downloads each new .png file to the same relative path. When a download creates a new folder,
 * the caller's four list boxes are refreshed on their own UI thread, and the form closes once the
 * worker completes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using DevComponents.DotNetBar;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using System.Net;

namespace TelraTor
{
    /// <summary>
    /// Splash screen that updates the default content folders from the Amazon S3 server.
    /// </summary>
    public sealed class SplashScreen : Office2007Form
    {
        #region Variables Declaration
        /// <summary>
        /// Static, so every SplashScreen instance shares one client. It is created by the
        /// parameterless download method, used by the listing and download methods, and disposed by
        /// the Cancel button.
        /// </summary>
        static IAmazonS3 _splashAmazonConnection = null;
        public DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private BackgroundWorker backgroundWorker1;
        private DevComponents.DotNetBar.LabelX expiredStatus;
        private DevComponents.DotNetBar.LabelX statusLabel;
        /// <summary>
        /// These list boxes belong to the caller and outlive this form; LoadDirectoryToListView
        /// adds folder entries to them when a download creates a new folder.
        /// </summary>
        ListBox _defaultBackgroundFolder = null;
        ListBox _defaultTemplateFolder = null;
        ListBox _defaultStockPhotosFolder = null;
        ListBox _defaultObjectFolder = null;
        /// <summary>
        /// Set once any download creates a missing folder and never reset, so every later
        /// GetS3ObjectList call also refreshes the list boxes.
        /// </summary>
        bool _newFolderExists = false;
        private System.ComponentModel.IContainer components;
        private ButtonX cancelButton;       
        /// <summary>
        /// Relative keys of files already on disk, one list per content area, in the same
        /// slash-separated form as S3 keys, so a key can be looked up directly to skip files
        /// already present.
        /// </summary>
        List<string> _defBackground = new List<string>();
        List<string> _defOffTaskTemplate = new List<string>();
        List<string> _defOffTaskStock = new List<string>();
        List<string> _defOffTaskObject = new List<string>();

        #endregion

        #region Constructor
        
        /// <summary>
        /// Only stores the four list boxes; no network or disk work happens until the Load event
        /// starts the worker.
        /// </summary>
        public SplashScreen(ListBox _listViewBackgroundFolder, ListBox _listViewTemplateFolder, ListBox _listViewStockPhotosFolder, ListBox _listViewObjectfolder)
        {
            InitializeComponent();
            try
            {
                _defaultBackgroundFolder = _listViewBackgroundFolder;
                _defaultTemplateFolder = _listViewTemplateFolder;
                _defaultStockPhotosFolder = _listViewStockPhotosFolder;
                _defaultObjectFolder = _listViewObjectfolder;
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        
        #endregion
        #region Private Methods
        /// <summary>
        /// When we Load Splash Screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            // The worker is created and started in the Load handler, so the update begins as soon
            // as the form loads, with no separate call needed.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            // Needed for the Cancel button's CancelAsync call; BackgroundWorker throws
            // InvalidOperationException from CancelAsync when this is false.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.RunWorkerAsync();

        }
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs the whole update on the worker thread, so every label change inside it goes
            // through Invoke.
            DowonLoadfromAmazonS3Server();
        }
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Raised on the UI thread after DoWork returns, whether it finished, was cancelled
                // or closed early, so the form always closes here.
                if (backgroundWorker1.IsBusy != true)
                {
                    backgroundWorker1.CancelAsync();
                    
                }
                this.Close();
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// We get default folders for three panel box(we do directory search for all Backgrounds,Templates and Objects)
        /// </summary>
        private void manageDic()
        {
            // Rebuilds the four local file lists from disk. Each list is cleared only when its
            // root folder exists; otherwise it keeps what it held, which is empty on a first run.
            try
            {


                string strDirectoryName = string.Empty;

                #region For Background
                // Backgrounds, templates and stock photos are all walked two folder levels deep:
                // files sitting directly in the root or in a first-level folder are not listed.
                strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Background Pictures";
                if (System.IO.Directory.Exists(strDirectoryName))
                {
                    _defBackground.Clear();
                    DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                    foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                    {
                        foreach (DirectoryInfo subdir in dir.GetDirectories())
                        {
                            // Lists only the files directly inside each second-level folder;
                            // deeper files are not included.
                            string[] s = System.IO.Directory.GetFiles(strDirectoryName + @"\" + dir.Name + @"\" + subdir.Name + @"\", @"*.*");
                            foreach (string sFile in s)
                            {
                                // Keeps only the file name and rebuilds the key with forward
                                // slashes, e.g. C:\ProgramData\Background
                                // Pictures\Nature\Sky\a.png becomes Background
                                // Pictures/Nature/Sky/a.png, the same form as its S3 key.
                                _defBackground.Add(@"Background Pictures" + "/" + dir.Name + "/" + subdir.Name + "/" + sFile.Remove(0, sFile.LastIndexOf(Path.DirectorySeparatorChar) + 1).ToString());
                            }
                        }
                    }

                }

                #endregion

                #region For Templates
                strDirectoryName = string.Empty;
                strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Project Templates";
                if (System.IO.Directory.Exists(strDirectoryName))
                {
                    _defOffTaskTemplate.Clear();

                    DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                    foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                    {
                        foreach (DirectoryInfo subdir in dir.GetDirectories())
                        {
                            string[] s = System.IO.Directory.GetFiles(strDirectoryName + @"\" + dir.Name + @"\" + subdir.Name + @"\", @"*.*");

                            foreach (string sFile in s)
                            {
                                _defOffTaskTemplate.Add(@"Project Templates" + "/" + dir.Name + "/" + subdir.Name + "/" + sFile.Remove(0, sFile.LastIndexOf(Path.DirectorySeparatorChar) + 1).ToString());
                            }
                        }
                    }
                }
                #endregion

                #region StockPhotos
                strDirectoryName = string.Empty;
                strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Stock Photos";
                if (System.IO.Directory.Exists(strDirectoryName))
                {
                    _defOffTaskStock.Clear();

                    DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                    foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                    {
                        foreach (DirectoryInfo subdir in dir.GetDirectories())
                        {
                            string[] s = System.IO.Directory.GetFiles(strDirectoryName + @"\" + dir.Name + @"\" + subdir.Name + @"\", @"*.*");

                            foreach (string sFile in s)
                            {
                                _defOffTaskStock.Add(@"Stock Photos" + "/" + dir.Name + "/" + subdir.Name + "/" + sFile.Remove(0, sFile.LastIndexOf(Path.DirectorySeparatorChar) + 1).ToString());
                            }
                        }
                    }
                }
                #endregion

                #region For Object
                strDirectoryName = string.Empty;
                // Objects sit one level shallower than the other areas: category folders directly
                // under Graphics Object\PowerPoint Objects, with files inside each.
                strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Graphics Object";
                strDirectoryName += @"\PowerPoint Objects";

                if (System.IO.Directory.Exists(strDirectoryName))
                {
                    _defOffTaskObject.Clear();

                    DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                    foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                    {
                        string[] s = System.IO.Directory.GetFiles(strDirectoryName + @"\" + dir.Name + @"\", @"*.*");

                        foreach (string sFile in s)
                        {
                            _defOffTaskObject.Add(@"Graphics Object/PowerPoint Objects" + "/" + dir.Name + "/" + sFile.Remove(0, sFile.LastIndexOf(Path.DirectorySeparatorChar) + 1).ToString());
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Internet check
        /// </summary>
        /// <returns></returns>
        private static bool CheckInternet()
        {
            // The check counts as online only when DNS resolution of the host from
            // S3ClientLauncher.LookupHost succeeds; any exception from the lookup counts as
            // offline.
            try
            {
                IPHostEntry IPHost = Dns.GetHostByName(Support.S3ClientLauncher.LookupHost("google.com"));
            }
            catch (Exception)
            {

                return false;
            }
            return true;
        }
        /// <summary>
        /// Tells whether a path resolves to a location below the given folder
        /// </summary>
        /// <param name="baseFolder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // Adds exactly one trailing separator so a sibling such as C:\ProgramData2 cannot
            // match the prefix C:\ProgramData.
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." parts before the compare. For example, base C:\ProgramData
            // with path C:\ProgramData\..\Windows\x.png resolves to C:\Windows\x.png, which fails.
            // The compare ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Downlod Images from Amazons3 Server
        /// </summary>
        /// <param name="sourcestream"></param>
        /// <param name="destinationpath"></param>
        private void DowonLoadfromAmazonS3Server(string sourcestream, string destinationpath)
        {
            try
            {

                // Downloads one S3 object, given by its key, to a local file path. It is only
                // called from GetS3ObjectList, on the worker thread, using the shared client.
                GetObjectResponse response=null;
                GetObjectRequest requestt = new GetObjectRequest();
                try
                {
                    // The key is the full S3 object name, e.g. Stock Photos/Nature/Sky/a.png; the
                    // bucket name is fixed.
                    requestt.Key = sourcestream; requestt.BucketName = "actionstudio"; GetObjectRequest request = requestt;
                    response = _splashAmazonConnection.GetObject(requestt);
                }
                catch (Exception ex1)
                {
                    // The exception message is compared as exact text, so only that exact message
                    // gets the connection hint; any other failure shows its own message.
                    if (ex1.Message == "Dns can't resolve host")
                    {
                        System.Windows.Forms.DialogResult result = MessageBoxEx.Show("Your need to have an Internet connection to update to better Templates Backgrounds and more , so make sure you are a connected and restart the app", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.DialogResult result = MessageBoxEx.Show(ex1.Message.ToString(), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    // If the request fails, the method returns before the output file is opened,
                    // so no local file is created or overwritten for that key.
                    return;
                }

                // The buffer is sized to the whole reported content length. A zero-length object
                // gives an empty buffer, the first Read returns 0, and an empty file is left.
                int totalBytTocopy = (int)response.ContentLength;
                int readCount = 0;
                byte[] buffer = new byte[totalBytTocopy];

                // FileMode.Create makes a new file or truncates an existing one at that path; the
                // caller has already created the parent folder.
                using (FileStream outputStream = new FileStream(destinationpath, FileMode.Create))
                {
                    using (Stream s = response.ResponseStream)
                    {
                        // A single Read may return fewer bytes than requested, so reading repeats
                        // until Read returns 0. Each pass writes exactly readCount bytes.
                        do
                        {
                            readCount = s.Read(buffer, 0, buffer.Length);
                            outputStream.Write(buffer, 0, readCount);
                        } while (readCount > 0);
                    }
                    response.Dispose();
                    outputStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure while writing asks the worker to stop, closes the form and shows the
                // error, with the same exact-text check for the connection message.
                backgroundWorker1.CancelAsync();
                this.Close();
                if (ex.Message == "Dns can't resolve host")
                {
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show("Your need to have an Internet connection to update to better Templates Backgrounds and more , so make sure you are a connected and restart the app", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(ex.Message.ToString(), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }
        /// <summary>
        /// Lists the objects under a prefix on the Amazon S3 server and downloads the ones we don't have yet
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="_oldFilesPath"></param>
        private void GetS3ObjectList(string sourceStr, List<string> _oldFilesPath)
        {
            ListObjectsRequest requestTem;
            ListObjectsResponse responseTem;
            try
            {
                // Cancel is honoured at two points: here before listing and again before each
                // object. A download already running finishes first.
                if (!backgroundWorker1.CancellationPending)
                {
                    // This runs on the worker thread, so the label is changed through Invoke on
                    // the form's UI thread.
                    this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        statusLabel.Text = "Updating " + sourceStr + " from Internet, please wait...";
                    }));

                    requestTem = new ListObjectsRequest();
                    requestTem.BucketName = "actionstudio";
                    // The prefix is the content-area name, so the returned keys share the relative
                    // layout that manageDic builds.
                    requestTem.Prefix = sourceStr;
                    responseTem = _splashAmazonConnection.ListObjects(requestTem);
                    {
                        foreach (S3Object o in responseTem.S3Objects)
                        {
                            if (!backgroundWorker1.CancellationPending)
                            {
                                string getObjectName = o.Key.ToString().Trim();
                                // This skips keys that end in a slash. For example, "Stock
                                // Photos/Nature/" has length 20 and its last slash at index 19,
                                // and 20 > 20 is false.
                                if (getObjectName.Length > getObjectName.LastIndexOf("/") + 1)
                                {
                                    // The check is case-sensitive and looks only at the last three
                                    // characters, so keys ending in "PNG" are not downloaded.
                                    if (getObjectName.EndsWith("png", StringComparison.Ordinal))
                                    {
                                        //We Only get objects
                                        if (!_oldFilesPath.Contains(getObjectName) && IsInsideFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + getObjectName.Replace("/", @"\")))
                                        {

                                            // This strips the file name to get its folder. For
                                            // example, "Stock Photos/Nature/Sky/a.png" becomes
                                            // "Stock Photos/Nature/Sky", which maps to ...\Stock
                                            // Photos\Nature\Sky.
                                            string str = getObjectName.Remove(getObjectName.LastIndexOf("/"), getObjectName.Length - getObjectName.LastIndexOf("/"));
                                            string destinationFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + str.Replace("/", @"\");
                                            // Only a folder created here sets the flag, so
                                            // downloading into folders that already exist does not
                                            // refresh the list boxes.
                                            if (!Directory.Exists(destinationFiles))
                                            {
                                                DirectoryInfo di = Directory.CreateDirectory(destinationFiles);
                                                _newFolderExists = true;

                                            }
                                            //Without an Internet connection the download stream would end early
                                            if (CheckInternet())
                                            {
                                                // Connectivity is checked again before every file,
                                                // because the connection can drop partway through a
                                                // long list.
                                                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                                                {
                                                    statusLabel.Text = "Downloading " + sourceStr + " from Internet, please wait...";
                                                }));
                                                // The local path mirrors the key under the common
                                                // application data folder, the same path that
                                                // IsInsideFolder checked above.
                                                DowonLoadfromAmazonS3Server(getObjectName, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + getObjectName.Replace("/", @"\"));
                                            }
                                            else
                                            {
                                                // Going offline partway through closes the form but
                                                // does not stop the loop; later objects still reach
                                                // this check.
                                                this.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // This runs even when the worker was cancelled, so folders created before Cancel
                // are still added to the lists.
                if (_newFolderExists)
                {
                    // The list boxes are the caller's, made on its UI thread (they outlive this form);
                    // this runs on the worker.
                    _defaultBackgroundFolder.Invoke(new System.Windows.Forms.MethodInvoker(LoadDirectoryToListView));
                }

            }
            catch (Exception ex)
            {
                // Failures from listing, and exceptions from the list-box refresh (Invoke passes
                // them back to this thread), all end up here.
                backgroundWorker1.CancelAsync();
                this.Close();

                if (ex.Message == "Dns can't resolve host")
                {
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show("Your need to have an Internet connection to update to better Templates Backgrounds and more , so make sure you are a connected and restart the app", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.DialogResult result = MessageBoxEx.Show(ex.Message.ToString(), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

        }
        /// <summary>
        /// Looks for updates and downloads new files from the Amazon S3 server
        /// </summary>
        private void DowonLoadfromAmazonS3Server()
        {
            try
            {
                

                // Sets the status before the local scan, which can take a while on large folders.
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    statusLabel.Text = "Please wait while we continue looking for updates...";
                }));
                //do directory search
                manageDic();

                // manageDic has already run at this point. The local lists must be filled before
                // the four GetS3ObjectList calls below, otherwise every key would look new and be
                // downloaded again.
                string AmazonAccessKeyID = "YOUR_AWS_ACCESS_KEY_ID";
                string AmazonAccessSecretKey = "YOUR_AWS_SECRET_ACCESS_KEY";
                //Create a simple AmazonS3 client that can be used for everything else
                _splashAmazonConnection = Support.S3ClientLauncher.NewClient(AmazonAccessKeyID, AmazonAccessSecretKey);
                //create folder exists,download the objects from Amazon server onto the newfolder path

                if (CheckInternet())
                {

                    // The areas run in this fixed order, each paired with the local list for the
                    // same prefix. A cancel or failure in one area leaves the areas after it
                    // skipped or stopped.
                    GetS3ObjectList("Background Pictures", _defBackground);
                    GetS3ObjectList("Project Templates", _defOffTaskTemplate);
                    GetS3ObjectList("Stock Photos", _defOffTaskStock);
                    GetS3ObjectList(@"Graphics Object/PowerPoint Objects", _defOffTaskObject);

                    
                }
                else
                {
                    // Without a connection nothing is listed; the form closes, and the worker then
                    // completes normally.
                    this.Close();
                }
            }
            
            
            catch (Exception ex)
            {
                // Exceptions that GetS3ObjectList does not catch, such as a failure in the local
                // scan, are logged here rather than shown.
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// We update our listViews with updated files from Amazon Server
        /// </summary>
        private void LoadDirectoryToListView()
        {
            // Runs on the list boxes' UI thread through Invoke. For each area it adds one entry
            // per top-level folder that the list box does not already hold.
            string strDirectoryName = string.Empty;
            try
            {
                #region For Background
                strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Background Pictures";
                if (System.IO.Directory.Exists(strDirectoryName))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                    foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                    {
                        if (dir.Attributes != FileAttributes.Hidden)
                        {
                            // The Contains check stops repeated refreshes (one per area once the
                            // flag is set) from adding the same folder twice.
                            if (!_defaultBackgroundFolder.Items.Contains(@"·  " + dir.Name))
                            {
                                // New background folders are inserted at the top of the list,
                                // while the other three areas append theirs at the end.
                                _defaultBackgroundFolder.Items.Insert(0, @"·  " + dir.Name);


                            }
                        }

                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only the background section is inside this try. Errors in the three sections
                // below go back through Invoke to GetS3ObjectList's catch.
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

            #region For Templates
            // Template, stock photo and object entries use the same hidden-folder skip and
            // duplicate check as backgrounds.
            strDirectoryName = string.Empty;
            strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Project Templates";
            if (System.IO.Directory.Exists(strDirectoryName))
            {

                DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                {
                    if (dir.Attributes != FileAttributes.Hidden)
                    {
                        if (!_defaultTemplateFolder.Items.Contains(@"·  " + dir.Name))
                        {
                            // Entries carry the same "·  " prefix as the existing items, so the
                            // Contains check can match them.
                            _defaultTemplateFolder.Items.Add(@"·  " + dir.Name);


                        }
                    }

                }
            }

            #endregion

            #region For Stockphotos
            strDirectoryName = string.Empty;
            strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Stock Photos";
            if (System.IO.Directory.Exists(strDirectoryName))
            {

                DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                {
                    if (dir.Attributes != FileAttributes.Hidden)
                    {
                        if (!_defaultStockPhotosFolder.Items.Contains(@"·  " + dir.Name))
                        {
                            _defaultStockPhotosFolder.Items.Add(@"·  " + dir.Name);


                        }
                    }

                }
            }

            #endregion

            #region For Object

            strDirectoryName = string.Empty;
            strDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Graphics Object";
            strDirectoryName += @"\PowerPoint Objects";
            if (System.IO.Directory.Exists(strDirectoryName))
            {

                DirectoryInfo dirInfo = new DirectoryInfo(strDirectoryName);

                foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                {
                    if (dir.Attributes != FileAttributes.Hidden)
                    {
                        // Object folder entries are added by their bare name with no prefix,
                        // unlike the other three lists.
                        if (!_defaultObjectFolder.Items.Contains(dir.Name))
                        {
                            _defaultObjectFolder.Items.Add(dir.Name);
                        }
                    }

                }
            }
            #endregion
        }

        /// <summary>
        /// Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler already runs on the UI thread, so the Invoke runs at once and the
                // label changes before the client is disposed.
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        statusLabel.Text = "Aborting...please wait";
                    }));

                // The client is disposed before cancellation is requested. Whatever the worker is
                // doing with it at that moment may fail and go to the worker's own catch blocks.
                if (_splashAmazonConnection != null)
                {
                    _splashAmazonConnection.Dispose();
                }

                // This only sets CancellationPending. The form closes later, when the worker
                // returns and RunWorkerCompleted runs.
                backgroundWorker1.CancelAsync();
            }
            catch (Exception ex)
            {
                Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }



        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal of the components container; the worker and the S3 client are
        /// not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless 347x112 form centred on screen, with a header label, a status label,
        /// a marquee progress bar and a Cancel button. It also wires the Load handler that starts
        /// the worker.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.statusLabel = new DevComponents.DotNetBar.LabelX();
            this.expiredStatus = new DevComponents.DotNetBar.LabelX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.Location = new System.Drawing.Point(10, 50);
            this.progressBarX1.MarqueeAnimationSpeed = 25;
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBarX1.Size = new System.Drawing.Size(326, 27);
            this.progressBarX1.TabIndex = 0;
            this.progressBarX1.TextVisible = true;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(10, 24);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(324, 20);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.Text = "Looking for updates...";
            this.statusLabel.WordWrap = true;
            // 
            // expiredStatus
            // 
            this.expiredStatus.BackColor = System.Drawing.SystemColors.ControlText;
            this.expiredStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.expiredStatus.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expiredStatus.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.expiredStatus.Location = new System.Drawing.Point(0, 0);
            this.expiredStatus.Name = "expiredStatus";
            this.expiredStatus.Size = new System.Drawing.Size(347, 19);
            this.expiredStatus.TabIndex = 4;
            this.expiredStatus.Text = "Updating content";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancelButton.Location = new System.Drawing.Point(261, 83);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(347, 112);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.expiredStatus);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBarX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
