/*
 * Downloads one object from an S3 bucket into a fixed temporary file on a background worker while
 * a marquee progress dialog is shown, then moves the file to a local destination and reports the
 * outcome through DialogResult. Load builds the client and starts the worker. The worker may first
 * swap the requested key for a project file found beside it, then streams the object to the temp
 * file. The isFileDownloadedFailed flag is shared by the worker, the completion handler and the
 * Cancel button, and it decides whether the file is moved and whether the result is OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Amazon.S3.Model;
using Amazon.S3;
using Amazon;
using System.IO;
using Support;
 
namespace TelraTor
{
	public sealed class ProgressbarForm: DevComponents.DotNetBar.Office2007Form
	{
		
        public DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        public DevComponents.DotNetBar.LabelX labelX1;
        protected DevComponents.DotNetBar.LabelX labelX3;

        /// <summary>
        /// Static, so every instance shares one client, and each Load replaces it.
        /// </summary>
        private static IAmazonS3 s3Client;
        private BackgroundWorker workerDownload;
        bool isLoginFailed = false;
        /// <summary>
        /// Set to true at Load and turned false only after a stream ends normally; the completion
        /// handler reads it to choose between moving the file with OK and returning Cancel.
        /// </summary>
        bool isFileDownloadedFailed = false;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the S3 key to fetch, which is the constructor's first argument; DownloadAllFile
        /// may replace it.
        /// </summary>
        string DownLoadingLocation = string.Empty;
        /// <summary>
        /// Local destination path, which is the constructor's second argument; the temp file is
        /// moved here on success.
        /// </summary>
        string DownLoadingFile = string.Empty;
        /// <summary>
        /// Full path of the temporary file that receives the bytes before they are moved.
        /// </summary>
        string Keyfile = string.Empty;
        public ProgressbarForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Exceptions here are logged rather than thrown, so the form can still open with Keyfile
        /// only partly built.
        /// </summary>
        public ProgressbarForm(string Keyname, string DownloadLoc)
        {
            InitializeComponent();
            try
            {
                this.DownLoadingLocation = Keyname; this.DownLoadingFile = DownloadLoc;
                // GetTempPath normally ends with a separator, so this names a folder inside the
                // user's temp directory, which is created if missing.
                this.Keyfile = System.IO.Path.GetTempPath() + "ActionPowerStudio";
                if (!System.IO.Directory.Exists(this.Keyfile))
                {
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(this.Keyfile);
                }
                this.Keyfile = this.Keyfile + @"\Ptv.awssdk";
                
            }
            catch (System.Exception excep)
            {
                AppState.SessionHost.MainSession.LogError(excep.ToString());
            }

        }
        private static string AccessKey = string.Empty;
        private static string Secretkey = string.Empty;
        /// <summary>
        /// Must run before the worker starts, because both download methods use s3Client.
        /// </summary>
        private void GetAccessKeysFromFile()
        {
            AccessKey = "YOUR_AWS_ACCESS_KEY";
            Secretkey = "YOUR_AWS_SECRET_KEY";
            s3Client = S3ClientLauncher.NewClient(AccessKey, Secretkey);
        }

        private void ProgressbarForm_Load(object sender, EventArgs e)
        {

            // Failure is assumed until DownloadFile finishes a stream, so any early exit ends in
            // Cancel.
            this.isLoginFailed = false; this.isFileDownloadedFailed = true;
            GetAccessKeysFromFile();
            workerDownload = new BackgroundWorker();
            workerDownload.DoWork +=
                new DoWorkEventHandler(BW_DoWork);
            workerDownload.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
            // Lets buttonX2_Click call CancelAsync and lets the read loop check
            // CancellationPending.
            workerDownload.WorkerSupportsCancellation = true;
            workerDownload.RunWorkerAsync();

        }
     

        private void BW_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                // The sibling-file lookup runs only when connected and when the key starts with
                // "Package"; the download itself runs afterwards in every case, with either the
                // original key or the replaced one.
                if (AppState.m_bIsConnected2PVault)
                {
                    if (this.DownLoadingLocation.StartsWith("Package"))
                    {
                        this.DownloadAllFile(this.DownLoadingLocation);
                    }
                }

                DownloadFile();
            }
            catch (System.Exception excep)
            {
                AppState.SessionHost.MainSession.LogError(excep.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread after BW_DoWork returns, including after a cancel or a caught
        /// error.
        /// </summary>
        private void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                    // The file is moved only after a full download. File.Move throws if the target
                    // already exists, so an existing target is replaced first.
                    if (!isFileDownloadedFailed)
                    {
                        if (System.IO.File.Exists(this.DownLoadingFile))
                            System.IO.File.Delete(this.DownLoadingFile);
                        System.IO.File.Move(this.Keyfile, this.DownLoadingFile);
                    }
                    if (!workerDownload.IsBusy)
                    {
                        workerDownload.CancelAsync(); 
                    }

                    // Setting DialogResult closes a form shown with ShowDialog and hands the
                    // outcome to the caller.
                    if (isFileDownloadedFailed)
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    else
                        DialogResult = System.Windows.Forms.DialogResult.OK;

            }
            catch (System.Exception excep)
            {
                AppState.SessionHost.MainSession.LogError(excep.ToString());
            }
        }
        private void DownloadFile()
        {
            try
            {
                GetObjectRequest request = new GetObjectRequest();
                GetObjectResponse response;
                try
                {
                    request.Key = DownLoadingLocation; request.BucketName = "ixdavia.osd.software"; Amazon.S3.Model.GetObjectRequest req = request;
                    response = s3Client.GetObject(request);
                }
                catch (Exception excep)
                {
                    // This runs on the worker thread, so Close and the message box are marshalled
                    // to the UI thread.
                    isFileDownloadedFailed = true;
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.Close();
                        // Only this exact exception text gets the custom notice; any other message
                        // is shown as it is.
                        if (excep.Message == "The specified key does not exist.")
                            DevComponents.DotNetBar.MessageBoxEx.Show("The Location also have ActionStudio Builder " +
                                                         " version. Install Actionstudio In this version or ask ixdavia" +
                                                         " provide Studio this version.", "Notess", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            DevComponents.DotNetBar.MessageBoxEx.Show(excep.Message.ToString(), "Notess", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                    return;
                }
                // Each Read asks for up to the whole object length; for a 1000-byte object the
                // first Read may return 1000 and the next 0, which ends the loop.
                int TotalBytes = (int)response.ContentLength;
                int BytesRead = 0;
                byte[] buffer = new byte[TotalBytes];
                isFileDownloadedFailed = false;
                using (FileStream fileStream = new FileStream(Keyfile, FileMode.Create))
                {
                    using (Stream responseStream = response.ResponseStream)
                    {
                        // The loop ends when Read returns 0 at the end of the stream or when a
                        // cancel is requested; the zero-byte write on the last pass has no effect.
                        do
                        {
                            BytesRead = responseStream.Read(buffer, 0, buffer.Length);
                            // Write the chunk of data to the file
                            fileStream.Write(buffer, 0, BytesRead);

                            if (BytesRead <= 0) // We're done with the file
                            {
                                break;
                            }

                        } while (!workerDownload.CancellationPending);

                        // If the loop stopped because of cancellation, the last read was non-zero,
                        // so the partial file is marked failed and is not moved. A zero-length
                        // object gives a zero-length buffer, Read returns 0 at once, and that
                        // counts as success.
                        if (BytesRead > 0)
                            isFileDownloadedFailed = true;
                        else
                            isFileDownloadedFailed = false;
                    }
                    response.Dispose();
                    fileStream.Close();
                }
            }

            catch (Exception ex)
            {
                // Catches errors raised while reading or writing, such as the temp file being
                // locked, and handles them on the UI the same way as a failed request.
                isFileDownloadedFailed = true;
                this.Invoke((MethodInvoker)delegate
                {
                    this.Close();
                    if (ex.Message == "The specified key does not exist.")
                        DevComponents.DotNetBar.MessageBoxEx.Show("The Location also have ActionStudio Builder " +
                                                     " version. Install Actionstudio In this version or ask ixdavia" +
                                                     " provide Studio this version.", "Notess", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message.ToString(), "Notess", MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
            }
        }

        /// <summary>
        /// Marks the download failed before closing, so a completion handler that still runs does
        /// not move the file.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                isFileDownloadedFailed = true;
                s3Client.Dispose();
                workerDownload.CancelAsync();
                this.Close();
            }
            catch (System.Exception excep)
            {
                AppState.SessionHost.MainSession.LogError(excep.ToString());
            }
        }
        /// <summary>
        /// Looks in the key's folder for a project file and, on a match, points DownLoadingLocation
        /// at it so DownloadFile fetches that file instead.
        /// </summary>
        private void DownloadAllFile(string keyName)
        {
            try
            {
                ListObjectsRequest request = new ListObjectsRequest();
                request.BucketName = "ixdavia.osd.software";
                // Strips the last segment, so "Package/v2/setup.exe" gives the prefix
                // "Package/v2". For a key with no "/", LastIndexOf returns -1 and Remove throws;
                // the exception is logged and the original key is kept.
                string keyvalue = string.Empty; keyvalue = keyName.Remove(keyName.LastIndexOf("/"));
                request.Prefix = keyvalue; ListObjectsRequest req = request;
                ListObjectsResponse response = s3Client.ListObjects(request);
                {
                    foreach (S3Object entry in response.S3Objects)
                    {
                        if (workerDownload.CancellationPending)
                        {
                            break;
                        }
                        else
                        {
                            string folderOrkey1 = keyName;
                            // For the example key this builds
                            // "Package/v2/Import_Master_Project.stw"; the later candidates add a
                            // backslash or an extra slash before the name, and the first listed
                            // object that matches any candidate wins.
                            folderOrkey1 = keyName.Remove(keyName.LastIndexOf("/") + 1) + "Import_Master_Project.stw";
                            if (folderOrkey1.Equals(entry.Key.ToString().Trim()))
                            {
                                this.DownLoadingLocation = folderOrkey1;
                                break;

                            }
                            folderOrkey1 = keyName.Remove(keyName.LastIndexOf("/") + 1) + "\\Import_Master_Project.stw";
                            if (folderOrkey1.Equals(entry.Key.ToString().Trim()))
                            {
                                this.DownLoadingLocation = folderOrkey1;
                                // On these variant matches the destination path's backslashes are
                                // also turned into forward slashes.
                                this.DownLoadingFile = this.DownLoadingFile.Replace("\\", "/");
                                break;
                            }
                            else
                            {
                                folderOrkey1 = keyName.Remove(keyName.LastIndexOf("/") + 1) + "/ImportMasterPro.stw";
                                if (folderOrkey1.Equals(entry.Key.ToString().Trim()))
                                {
                                    this.DownLoadingLocation = folderOrkey1;
                                    this.DownLoadingFile = this.DownLoadingFile.Replace("\\", "/");
                                    break;
                                }
                                else
                                {
                                    folderOrkey1 = keyName.Remove(keyName.LastIndexOf("/") + 1) + "/ImportMasterPro.stw";
                                    if (folderOrkey1.Equals(entry.Key.ToString().Trim()))
                                    {
                                        this.DownLoadingLocation = folderOrkey1;
                                        this.DownLoadingFile = this.DownLoadingFile.Replace("\\", "/");
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (System.Exception excep)
            {
                AppState.SessionHost.MainSession.LogError(excep.ToString());
            }
        }

        /// <summary>
        /// Dispose of resources that are being used.
        /// </summary>
        /// <param name="disposing">If true, indicates that the managed resources are to be disposed; otherwise, they should not be.</param>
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
        /// Builds the borderless, topmost dialog: a marquee bar, since progress is never measured,
        /// two labels, and a Cancel button wired to buttonX2_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.Location = new System.Drawing.Point(12, 41);
            this.progressBarX1.MarqueeAnimationSpeed = 25;
            this.progressBarX1.Maximum = 0;
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBarX1.Size = new System.Drawing.Size(323, 26);
            this.progressBarX1.TabIndex = 0;
            this.progressBarX1.TextVisible = true;
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(12, 25);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(106, 13);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "Action Studio Loading..";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Black;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.ForeColor = System.Drawing.Color.White;
            this.labelX1.Location = new System.Drawing.Point(0, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(347, 19);
            this.labelX1.TabIndex = 4;
            this.labelX1.Text = "  Action Studio Loading";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(260, 74);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(75, 23);
            this.buttonX2.TabIndex = 6;
            this.buttonX2.Text = "Cancel";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // ProgressbarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(347, 104);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.progressBarX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressbarForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notess";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProgressbarForm_Load);
            this.ResumeLayout(false);

        }
    }
}
