/*
 * Lets the user pick a recorder whose media reports blank and burn one presentation folder to it.
 * On load, LoadDriveNames asks DiscBurnTasks for a track count, creates a write action for each
 * index and lists only the indices with blank media, keeping driveIndices in step with the combo
 * box. Choosing an entry stores that index's write action in the static AdavNative.Handle2. The
 * Burn button runs a nested chain of drive checks, each failing branch showing a message and
 * logging it. When every check passes, it copies the presentation under a date-based label and
 * starts a BackgroundWorker whose completion handler hides the marquee and calls LockDrive.
 */
namespace TelraTor
{
    using DevComponents.DotNetBar;
    using Support;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public sealed class BurnCdForm : Form
    {
        /// <summary>
        /// Null until a burn gets past every check in FileOK_Click, which then creates a new worker
        /// for each such click.
        /// </summary>
        private BackgroundWorker bgwBurn;
        private BurnSettings btnBurnMoreOptions;
        private IContainer components = null;
        private ButtonX FileCancel;
        private LabelX FileDriveLabel1;
        private ButtonX FileOK;
        private ProgressBar FileWriteProgress;
        private Panel panel1;
        private ComboBox ProjectDriveList;
        /// <summary>
        /// Static, so it is shared by all instances of the form; FileOK_Click sets it from
        /// CreateEjectAction.
        /// </summary>
        public static ObjectCreationDelegate objProjectDisc;
        private ButtonX spanningVisibility;
        /// <summary>
        /// Project folder from the constructor; if it is empty, Burn shows a message, logs it and
        /// closes the form.
        /// </summary>
        private string strPojPath = string.Empty;
        private string strVolumeLabel = string.Empty;
        private string _Presentation = string.Empty;
        /// <summary>
        /// Kept parallel to ProjectDriveList.Items: entry k holds the track index behind combo item
        /// k, because indices without blank media are skipped. Example: a count of 3 with only
        /// index 2 blank gives one item, and driveIndices[0] == 2.
        /// </summary>
        private List<int> driveIndices = new List<int>();

        /// <summary>
        /// InitializeComponent runs first so the controls exist; the two strings are later joined
        /// with a backslash to form the source path.
        /// </summary>
        public BurnCdForm(string _AppPath, string _presentation)
        {
            this.InitializeComponent();
            this._Presentation = _presentation;
            this.strPojPath = _AppPath;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the drive list is filled each time the form
        /// opens.
        /// </summary>
        private void BurnCD_Load(object sender, EventArgs e)
        {
            this.LoadDriveNames();
        }

        /// <summary>
        /// Items and driveIndices are appended without being cleared, so each further call adds the
        /// drives again. Any exception is shown as text, and items added before it remain.
        /// </summary>
        public void LoadDriveNames()
        {
            try
            {
                DiscBurnTasks.EjectDisc();
                DiscBurnTasks.ResetRecorder();
                DiscBurnTasks.IsDiscReady();
                int count = DiscBurnTasks.GetTrackCount();
                // A count of zero or less leaves the list empty with no selection, so Handle2
                // keeps whatever value it already had.
                if (count > 0)
                {
                    DiscBurnTasks.EjectDisc();
                    for (int i = 0; i < count; i++)
                    {
                        // Handle2 is overwritten for every index and ends the loop holding the
                        // last one created; selecting item 0 below replaces it with the first
                        // listed drive's action.
                        AdavNative.Handle2 = DiscBurnTasks.CreateWriteAction(i);
                        if (DiscBurnTasks.IsMediaBlank())
                        {
                            // Media type and media id are concatenated with no separator to form
                            // the visible entry.
                            this.ProjectDriveList.Items.Add(DiscBurnTasks.GetMediaType() + DiscBurnTasks.GetMediaId());
                            this.driveIndices.Add(i);
                        }
                    }
                    if (this.ProjectDriveList.Items.Count > 0)
                    {
                        // Going from no selection to 0 raises SelectedIndexChanged, which
                        // recreates the write action for the first listed drive.
                        this.ProjectDriveList.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                DialogResult result = MessageBox.Show(exception.ToString());
            }
        }

        private void ProjectDriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The combo position is mapped through driveIndices to the real track index before
                // the action is created.
                AdavNative.Handle2 = DiscBurnTasks.CreateWriteAction(this.driveIndices[this.ProjectDriveList.SelectedIndex]);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void FileCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Toggles between an expanded height of 254 (0xfe) and a collapsed height of 131 (0x83) at
        /// width 280. MaximumSize is set before Size because Size is clamped to the maximum; if the
        /// order were reversed, the form could not grow past 131 when expanding. The Checked flag
        /// records which state is showing.
        /// </summary>
        private void spanningVisibility_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.spanningVisibility.Checked)
                {
                    this.MaximumSize = new Size(280, 0xfe);
                    base.Size = new Size(280, 0xfe);
                    this.panel1.Visible = true;
                    this.spanningVisibility.Checked = true;
                }
                else
                {
                    this.MaximumSize = new Size(280, 0x83);
                    base.Size = new Size(280, 0x83);
                    this.panel1.Visible = false;
                    this.spanningVisibility.Checked = false;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Year, month and day joined by hyphens; used both in the drive path checks and in the
        /// volume label.
        /// </summary>
        private string todaysDateLabel()
        {
            return System.DateTime.Today.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The log file is prepared first, so every later branch can write entries. Each failing
        /// guard ends the click with a message and a log entry, except a false IsReadOnly result,
        /// which ends it silently.
        /// </summary>
        private void FileOK_Click(object sender, EventArgs e)
        {
            try
            {
                LogWriter.PrepareLogFile();
                if (this.strPojPath != string.Empty)
                {
                    // Handles are stored in static AdavNative fields before FinalizeDisc and the
                    // readiness wait, so other code reads them through those fields.
                    AdavNative.Handle3 = DiscBurnTasks.CreateStatusAction();
                    AdavNative.Handle4 = DiscBurnTasks.CreateSessionAction();
                    AdavNative.Handle10 = DiscBurnTasks.CreateAddFilesAction();
                    DiscBurnTasks.FinalizeDisc();
                    // Only a return value of exactly 1 continues; any other value shows one
                    // resource string and logs a different one.
                    if (DiscBurnTasks.WaitForDriveReady() == 1)
                    {
                        LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(194928), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                        if (DiscBurnTasks.IsOperationBusy())
                        {
                            LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195027), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                            if (DiscBurnTasks.IsReadOnly())
                            {
                                LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195076), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                                bool flag = DiscBurnTasks.CanRecordTo();
                                bool flag2 = DiscBurnTasks.CanAddFiles();
                                bool flag3 = DiscBurnTasks.IsSpeedSupported(1);
                                objProjectDisc = DiscBurnTasks.CreateEjectAction();
                                bool flag4 = DiscBurnTasks.IsFormatSupported(2);
                                bool flag5 = DiscBurnTasks.IsProjectDiscValid();
                                if (!DiscBurnTasks.IsValidDrivePath(StringResourceTable.ReadInternedString(195099)))
                                {
                                    bool flag6 = DiscBurnTasks.ContainsProjectFile(StringResourceTable.ReadInternedString(195099));
                                }
                                if (!DiscBurnTasks.IsValidDrivePath(StringResourceTable.ReadInternedString(195128) + this.todaysDateLabel()))
                                {
                                    bool flag7 = DiscBurnTasks.ContainsProjectFile(StringResourceTable.ReadInternedString(195128) + this.todaysDateLabel());
                                }
                                // For example, a project folder "D:\Proj" and presentation "Demo"
                                // give "D:\Proj\Demo".
                                string presentationPath = this.strPojPath + @"\" + this._Presentation;
                                // Built from the same date-based prefix used in the path checks
                                // above, then a resource separator and the presentation name.
                                this.strVolumeLabel = StringResourceTable.ReadInternedString(195128) + this.todaysDateLabel() + StringResourceTable.ReadInternedString(61203) + this._Presentation;
                                bool completed = DiscBurnTasks.CopyProjectFile(presentationPath, this.strVolumeLabel);
                                // The worker starts only when the progress is above 0.0 and
                                // HasLastError returns true; progress at or below zero shows a
                                // message instead.
                                if (DiscBurnTasks.GetWriteProgress() > 0.0)
                                {
                                    LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195159), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                                    if (DiscBurnTasks.HasLastError())
                                    {
                                        LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195212), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                                        this.FileWriteProgress.Visible = true;
                                        // Refresh paints the marquee at once, since this handler
                                        // runs on the UI thread before the worker starts.
                                        base.Refresh();
                                        LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195255), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                                        // Handlers are attached to this fresh instance, so an
                                        // earlier worker's handlers are not reused.
                                        this.bgwBurn = new BackgroundWorker();
                                        this.bgwBurn.DoWork += new DoWorkEventHandler(this.bgwBurn_DoWork);
                                        this.bgwBurn.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwBurn_RunWorkerCompleted);
                                        this.bgwBurn.WorkerSupportsCancellation = true;
                                        this.bgwBurn.RunWorkerAsync();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(StringResourceTable.ReadInternedString(195286));
                                    LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195335), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                                }
                            }
                        }
                        else
                        {
                            DialogResult result2 = MessageBox.Show(StringResourceTable.ReadInternedString(195360));
                            LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195360), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                        }
                    }
                    else
                    {
                        DialogResult result3 = MessageBox.Show(StringResourceTable.ReadInternedString(195417));
                        LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195476), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                    }
                }
                else
                {
                    DialogResult result4 = MessageBox.Show(StringResourceTable.ReadInternedString(195529));
                    LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195586), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls; an exception thrown here reaches
        /// the completion handler as e.Error.
        /// </summary>
        private void bgwBurn_DoWork(object sender, DoWorkEventArgs e)
        {
            bool flag = DiscBurnTasks.IsBootable();
        }

        /// <summary>
        /// Runs on the UI thread, since the worker was started from it, so the progress bar can be
        /// hidden directly. LockDrive is called on both the error and success paths.
        /// </summary>
        private void bgwBurn_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.FileWriteProgress.Visible = false;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
            }
            else
            {
                LogWriter.WriteLogEntry(StringResourceTable.ReadInternedString(195635), StringResourceTable.ReadInternedString(194979), "BurnCdForm");
            }
            bool flag = DiscBurnTasks.IsBusy();
            bool flag2 = DiscBurnTasks.IsMediaWritable();
            if (!this.bgwBurn.IsBusy)
            {
                this.bgwBurn.CancelAsync();
            }
            DiscBurnTasks.LockDrive();
        }

        /// <summary>
        /// The designer container is released only on explicit disposal; Form then releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the collapsed form at a fixed outer size of 280 by 131 through equal minimum
        /// and maximum sizes. panel1 sits at y 98 (0x62), just below the 97-pixel client area, and
        /// stays hidden until spanningVisibility expands the form. The marquee progress bar starts
        /// hidden and is shown only while a burn runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.FileDriveLabel1 = new LabelX();
            this.FileOK = new ButtonX();
            this.FileCancel = new ButtonX();
            this.FileWriteProgress = new ProgressBar();
            this.panel1 = new Panel();
            this.ProjectDriveList = new ComboBox();
            this.spanningVisibility = new ButtonX();
            base.SuspendLayout();
            this.FileDriveLabel1.Location = new Point(7, 12);
            this.FileDriveLabel1.Name = "FileDriveLabel1";
            this.FileDriveLabel1.Size = new Size(0x23, 20);
            this.FileDriveLabel1.TabIndex = 1;
            this.FileDriveLabel1.Text = "Drive:";
            this.FileOK.AccessibleRole = AccessibleRole.PushButton;
            this.FileOK.ColorTable = eButtonColor.OrangeWithBackground;
            this.FileOK.Location = new Point(0x88, 0x27);
            this.FileOK.Name = "FileOK";
            this.FileOK.Size = new Size(0x44, 0x17);
            this.FileOK.TabIndex = 2;
            this.FileOK.Text = "Burn";
            this.FileOK.Click += new EventHandler(this.FileOK_Click);
            this.FileCancel.AccessibleRole = AccessibleRole.PushButton;
            this.FileCancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.FileCancel.Location = new Point(0xcf, 0x27);
            this.FileCancel.Name = "FileCancel";
            this.FileCancel.Size = new Size(0x34, 0x17);
            this.FileCancel.TabIndex = 4;
            this.FileCancel.Text = "Cancel";
            this.FileCancel.Click += new EventHandler(this.FileCancel_Click);
            this.FileWriteProgress.Location = new Point(0x30, 0x44);
            this.FileWriteProgress.MarqueeAnimationSpeed = 50;
            this.FileWriteProgress.Name = "FileWriteProgress";
            this.FileWriteProgress.Size = new Size(0xd3, 0x17);
            this.FileWriteProgress.Style = ProgressBarStyle.Marquee;
            this.FileWriteProgress.TabIndex = 5;
            this.FileWriteProgress.Visible = false;
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Location = new Point(12, 0x62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0xf7, 0x7b);
            this.panel1.TabIndex = 7;
            this.panel1.Visible = false;
            this.ProjectDriveList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ProjectDriveList.FormattingEnabled = true;
            this.ProjectDriveList.Location = new Point(0x30, 12);
            this.ProjectDriveList.Name = "ProjectDriveList";
            this.ProjectDriveList.Size = new Size(0xd3, 0x15);
            this.ProjectDriveList.TabIndex = 8;
            this.ProjectDriveList.SelectedIndexChanged += new EventHandler(this.ProjectDriveList_SelectedIndexChanged);
            this.spanningVisibility.AccessibleRole = AccessibleRole.PushButton;
            this.spanningVisibility.ColorTable = eButtonColor.OrangeWithBackground;
            this.spanningVisibility.Location = new Point(0x30, 0x27);
            this.spanningVisibility.Name = "spanningVisibility";
            this.spanningVisibility.Size = new Size(0x52, 0x17);
            this.spanningVisibility.TabIndex = 9;
            this.spanningVisibility.Text = "More Options";
            this.spanningVisibility.Click += new EventHandler(this.spanningVisibility_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x110, 0x61);
            this.Controls.Add(this.spanningVisibility);
            this.Controls.Add(this.ProjectDriveList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.FileWriteProgress);
            this.Controls.Add(this.FileCancel);
            this.Controls.Add(this.FileOK);
            this.Controls.Add(this.FileDriveLabel1);
            this.MaximumSize = new Size(280, 0x83);
            this.MinimumSize = new Size(280, 0x83);
            this.Name = "BurnCdForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Burn Standlone CD";
            this.Load += new EventHandler(this.BurnCD_Load);
            base.ResumeLayout(false);
        }
    }
}
