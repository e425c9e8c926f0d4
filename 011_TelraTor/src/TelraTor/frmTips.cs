/*
 * Shows a fixed-size, topmost tip-of-the-day window whose texts live in an INI file under the
 * common application data folder. On load it seeds that file with default settings and numbered
 * tip entries if the file is missing, then reads the tip count and shows tip 1. Next and Back step
 * through the numbered keys of the Tip section with wrap-around, sharing the current position in
 * tipLoc and the upper bound in tipNumber. When the form closes, the two checkbox states are
 * written back to the same file, and the next load reads them again. Other buttons launch helper
 * executables found next to the running application.
 */
using System;
using System.IO;
using Leadtools;
using Leadtools.Codecs;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Compression;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Support;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;

namespace TelraTor
{
    /// <summary>
    /// Sealed WinForms dialog that takes no input through its constructor; its state is the two int
    /// fields below plus the INI file on disk.
    /// </summary>
    public sealed class frmTips : System.Windows.Forms.Form
    {
        #region controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picTips;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.RichTextBox rtbTips;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.PictureBox picLine;
        private System.Windows.Forms.Button btnTutorial;
        private System.Windows.Forms.Button btnWizard;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox picFooter;
        private System.Windows.Forms.CheckBox chkShowTips;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.CheckBox chkOpen;
        private System.Windows.Forms.Button button2;
        #endregion
        #region custom variables
        /// <summary>
        /// Used only for reads; every write goes through the kernel32 import below, so both must
        /// use the same path string for reads to see the writes.
        /// </summary>
        IniFile shopRegSettings = new IniFile();
        /// <summary>
        /// Highest tip key to cycle through, taken from the Show value of the Tip section; stays 0
        /// if the file is absent or the read fails, and then no tip is loaded at startup.
        /// </summary>
        int tipNumber = 0;
        /// <summary>
        /// Key of the tip currently in the text box; 0 until a tip is loaded, after which Next and
        /// Back move it within 1..tipNumber, wrapping at either end.
        /// </summary>
        int tipLoc = 0;
        #endregion
        #region methods
        /// <summary>
        /// Win32 ANSI entry point that writes key=value under the named section of an INI file,
        /// creating the file if needed, and returns zero on failure; the class's writes all go
        /// through it and the return values are not acted on.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)] private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
        #endregion
        #region Windows Code
        /// <summary>
        /// Only builds the controls; all file access waits for the Load handler wired in
        /// InitializeComponent.
        /// </summary>
        public frmTips()
        {
            InitializeComponent();
        }
        ///////// loaded //////////
        private void MyLoaded(object sender, System.EventArgs e)
        {
            try
            {
                // The folder must exist before the profile-string writes below, because those
                // writes create the file but not its folder.
                if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\"))
                {
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\");
                }
                // Seeding happens only when the file is absent, so this method never overwrites an
                // existing file, and edited tips and saved checkbox states survive restarts.
                System.IO.FileInfo outfile = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                if (!outfile.Exists)
                {
                    int nret = 0;
                    // Open/Minutes backs chkShowTips and Tips/Minutes backs chkOpen; both are read
                    // at the end of this method and rewritten by MyClosing.
                    nret = WritePrivateProfileString("Open", "Minutes", "15", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tips", "Minutes", "15", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    // Show holds the highest tip key that navigation reaches; tips are looked up
                    // by their number as text, so keys should run as consecutive integers from 1
                    // to this value for every Next or Back step to land on a written key.
                    nret = WritePrivateProfileString("Tip", "Show", "12", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    // Each tip is a separate key in the Tip section named by its index, so the
                    // order of these calls does not matter; lookups go by key name.
                    nret = WritePrivateProfileString("Tip", "0", "Tip of the day: You can customize the buttons on the top toolbar. To customize them, there are two options. Option 1: Create new buttons for your toolbar via Settings -> Custom Buttons. Option 2: Create your own speed menu buttons via the Folder System -> Right click on any Folder or subfolder -> New -> New Speed Menu Button. After a button has been created, you may click on the button to open the Settings window. This window will allow you to customize the button any way you see fit.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "1", "Tip of the day: PodiumPowerPoint can be used to add Action Buttons, Effects and Page Transitions to your PowerPoint slides. PodiumPowerPoint works with PowerPoint 2007, 2010 and 2013.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "2", "Tip of the day: To use the Action Buttons, just select the text or image that you would like to assocate with the action, then choose the action type and the button will be added. If you would like to create your own action buttons to use, refer to the folder structure for inserting action buttons. Be sure to keep the folder structure depth no greater than two subfolders.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "3", "Tip of the day: Sometimes you will need to trigger an Action Button with another action. To do this, select the button that will trigger the action and then from the Action drop down, choose the action you would like to assocaite with that button. With PodiumPowerPoint if you want a button to trigger a Previous action, for example, there is no standard action to do this.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "4", StringResourceTable.ReadInternedString(179679), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "5", StringResourceTable.ReadInternedString(179832), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "6", "Tip of the day: On momentary and radio button actions the Change Colors option will change an entire image's color, but on other action types, only the pre-defined color of the image will change. For the Toggle action, the second image will be changed. Hiding an image, text or button assigned to an action will also hide that image, text or button at the start of the show..", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "7", "Tip of the day: One of the more more flexible methods of inputting text is to allow users to enter text in the Podium folders. If you use text fields instead of entering the text directly into palette buttons, it will save you time when making updates to your presentation. Additionally, you can create a text field with your company logo and add it to the PowerPoint slideshow. The logo will look like it was inserted in the PowerPoint slideshow although there is only one text field (button) creating the image on all slides. If you ever need to modifyy your company logo you can update one text button and all slides will update.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "8", "Tip of the day: As with PowerPoint, PodiumPowerPoint allows you to insert slide transitions. The Crossfade transition (which probably does not look like a normal crossfade transition) will only fade in or out only buttons with slide transition effect assigned to them. This allows for fades between buttons with different actions and that can have highlight and change colors applied, independently, to them. You can set these types of buttons, with a page transition action, to be independent of the slideshow via the settings. Simply scroll down a bit in the settings window and click on the button labeled 'Other' next to Triggered Slide Change. Once it is set to independent, you can overlay the button with the parent slide and fade in and out to your hearts content.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "9", "Tip of the day: Instead of separating slides, which can be laborous, you can divide the screen into individual frames for each of the slides. This method allows you to place the slides where you would like them on the screen. It also gives you much more control over how the slides are presented and when they are presented.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "10", "Tip of the day: You can alter what buttons do based on the settings of what other buttons. For example you could make a yes or no once paired together. Since you can have a defalut one for the null yeslater being pressed, and they are 'mirrored' you could make it so yes will get a thank you or whatever, while No gets a don't do that whatever. And you could make it so if it is neither, what ever you want gets done, 15 other functions that we don't even know you can do can happen, or anything that could be possible in VBA. YOU MAY APPLY THIS 'DEVELOPER' CONCEPT TO EVERY FUNCTION IN THIS SOFTWARE. MULTIPLE FUNCTIONS CAN BE ACTIVE AT THE SAME TIME. THIS MEANS THAT YOU CAN HAVE ONE BUTTON TURN BLUE, AND THEN ANOTHER FLASH, ANOTHER LIGHT GREEN, ANOTHER WITH THIS TEXT, AND THAT MULTIPLE AT ONCE. YOU CAN MMAKE IT SO THAT A LINK CAN BE ACCESSED, BUT THE BUTTON WILL CHANGE TO INDICATE THAT IT HAS BEEN PRESSED AND CAN'T BE AGAIN. YOU CAN MAKE IT SO THE BUTTON WILL FLASH INDICATING THAT YOU MUST PRESS THIS BUTTON NEXT. YOU CAN HIDE BUTTONS UNDER OTHER BUTTONS OR ACTIONS. FOR EXAMPLE YOU CAN HAVE IT SO IF THIS BUTTON IS PRESSED THIS OTHER GIVEN BUTTON WILL NOT DO WHATEVER IT WAS SPECIFIED TO DO, BUT WILL BE NOTIFIED THEN. AND SO WILL 100 OTHER BUTTONS AT THE SAME TIME. LISTENERS, SENDERS, WHATELSE AND ANYTHING YOU COULD POSSIBLY IMAGINE IS A FEATURE.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", "11", "Tip of the day: Do not forget that you can create custom files to use as a file upload source. Create a new directory to use as a media library and in the options for the file, specify that directory. Choose * for all or other file type extensions that you would like the popups to list.", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    // These entries take both their key names and their texts from the resource
                    // table, so which keys they add is not visible here; navigation only reaches
                    // them if their names fall within 1..tipNumber.
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(181465), StringResourceTable.ReadInternedString(181470), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(181688), StringResourceTable.ReadInternedString(181693), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(181971), StringResourceTable.ReadInternedString(181976), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(182232), StringResourceTable.ReadInternedString(182237), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(182521), StringResourceTable.ReadInternedString(182526), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(182724), StringResourceTable.ReadInternedString(182729), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    nret = WritePrivateProfileString("Tip", StringResourceTable.ReadInternedString(182991), StringResourceTable.ReadInternedString(182996), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                    // Key 12 matches the default Show value written above, so with the seeded
                    // defaults Next wraps from this tip back to 1.
                    nret = WritePrivateProfileString("Tip", "12", StringResourceTable.ReadInternedString(183248), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                }
                // A fresh FileInfo is needed because FileInfo caches its Exists result; the
                // earlier instance would still report the file as missing right after the seeding
                // created it.
                outfile = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                if (outfile.Exists)
                {
                    // Example: with the seeded value "12", tipNumber becomes 12, tipLoc is set to
                    // 1 and the box shows the Tip/1 entry. A non-numeric value throws here and is
                    // logged by the catch, leaving the designer text in place and skipping the
                    // checkbox reads below.
                    tipNumber = System.Convert.ToInt32(shopRegSettings.ReadValue("Tip", "Show", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString());
                    // With a count of 0 nothing is loaded, so the box keeps its designer text and
                    // tipLoc stays 0 until Next or Back is pressed.
                    if (tipNumber > 0)
                    {
                        tipLoc = 1;
                        rtbTips.Text = shopRegSettings.ReadValue("Tip", tipLoc.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString();
                    }
                    // The stored value is the inverse of the checkbox: a stored "False" checks the
                    // box, and MyClosing writes the negation again, so the state round-trips.
                    chkShowTips.Checked = !System.Convert.ToBoolean(shopRegSettings.ReadValue("Open", "Minutes", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString());
                    // chkOpen mirrors Tips/Minutes directly, without inversion; the control is
                    // hidden in the designer, so the user cannot change it and MyClosing writes
                    // back what was read here.
                    chkOpen.Checked = System.Convert.ToBoolean(shopRegSettings.ReadValue("Tips", "Minutes", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini"));
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Wired to btnClose; closing raises FormClosed, which runs MyClosing to save the
        /// checkboxes.
        /// </summary>
        private void MyClosed(object d, System.EventArgs e)
        { Close(); }
        /// <summary>
        /// Next handler: advances one tip and wraps to the first after the last. Example with
        /// tipNumber 12: from tipLoc 5 it shows 6; from 12 the test fails and it shows 1.
        /// </summary>
        private void mNext(object d, EventArgs e)
        {
            try
            {
                if (tipNumber > tipLoc)
                {
                    tipLoc = tipLoc + 1;
                    rtbTips.Text = shopRegSettings.ReadValue("Tip", tipLoc.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString();
                }
                else
                {
                    // Also reached when tipNumber is 0 or tipLoc is not below tipNumber, so in
                    // those cases Next restarts at key 1.
                    tipLoc = 1;
                    rtbTips.Text = shopRegSettings.ReadValue("Tip", tipLoc.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString();
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Runs on FormClosed, after the window has closed, whatever closed it; bool.ToString
        /// writes "True" or "False", the form MyLoaded reads back. It does not create the folder
        /// and relies on MyLoaded having done so.
        /// </summary>
        private void MyClosing(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // Stores the negation of chkShowTips so that the inversion in MyLoaded yields the
                // same check state next time; Convert.ToBoolean on a bool just returns it.
                WritePrivateProfileString("Open", "Minutes", System.Convert.ToBoolean(!chkShowTips.Checked).ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
                WritePrivateProfileString("Tips", "Minutes", chkOpen.Checked.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini");
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Starts the tutorial executable from the application's base directory only if the file
        /// exists and no process of that name is running; a missing file shows a message instead.
        /// The button is created hidden, so this handler is not reachable until it is made visible.
        /// </summary>
        private void btnTutorial_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.FileInfo outfile = new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumPowerPoint.exe");
                if (outfile.Exists)
                {
                    // The loop only tests whether GetProcessesByName returned any entry; any
                    // running process with that name, whatever its path, blocks a second launch.
                    bool isRunning = false; foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("PodiumPowerPoint")){ isRunning = true; }
                    if (!isRunning)
                    { System.Diagnostics.Process prcss = System.Diagnostics.Process.Start(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumPowerPoint.exe"); }
                }
                else
                {
                    // Shown when the executable is missing; both text and caption come from the
                    // resource table.
                    System.Windows.Forms.MessageBox.Show(StringResourceTable.ReadInternedString(183447), StringResourceTable.ReadInternedString(6746));
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Back handler, the mirror of mNext: steps down one tip and wraps from 1 to tipNumber.
        /// Example with tipNumber 12: from 3 it shows 2; from 1 it shows 12.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (tipLoc >1)
                {
                    tipLoc = tipLoc - 1;
                    rtbTips.Text = shopRegSettings.ReadValue("Tip", tipLoc.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString();
                }
                else
                {
                    // When tipNumber is 0 this sets tipLoc to 0 and reads key "0", the first tip
                    // written by the seeding block.
                    tipLoc = tipNumber;
                    rtbTips.Text = shopRegSettings.ReadValue("Tip", tipLoc.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelraTor\\PodiumPowerPoint.ini").ToString();
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Launches the wizard executable from the base directory when present; unlike the tutorial
        /// button there is no running-process check, so repeated clicks can start several copies,
        /// and a missing file does nothing.
        /// </summary>
        private void btnWizard_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.FileInfo outfile = new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumPowerPointWizards.exe");
                if (outfile.Exists)
                {
                    System.Diagnostics.Process prcss = System.Diagnostics.Process.Start(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumPowerPointWizards.exe");
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// Same launch pattern for the admin executable; the button is created hidden and sits at
        /// the same spot as btnNext.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.FileInfo outfile = new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumAdmin.exe");
                if (outfile.Exists)
                {
                    System.Diagnostics.Process prcss = System.Diagnostics.Process.Start(System.AppDomain.CurrentDomain.BaseDirectory + "\\PodiumAdmin.exe");
                }
            }
            catch (Exception ex)
            { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        /// <summary>
        /// components stays null because InitializeComponent never assigns it, so the controls are
        /// released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            { components.Dispose(); }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a 636x277 window whose minimum and maximum sizes are equal, centered,
        /// topmost and kept off the taskbar, with btnTutorial, picLine, chkOpen and button2 created
        /// invisible and rtbTips disabled so its text cannot be edited. It also wires Load to
        /// MyLoaded and FormClosed to MyClosing, which ties the INI read and write to the form's
        /// lifetime.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTips));
            this.lblTitle = new System.Windows.Forms.Label();
            this.rtbTips = new System.Windows.Forms.RichTextBox();
            this.btnTutorial = new System.Windows.Forms.Button();
            this.btnWizard = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkShowTips = new System.Windows.Forms.CheckBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.picTips = new System.Windows.Forms.PictureBox();
            this.picFooter = new System.Windows.Forms.PictureBox();
            this.chkOpen = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTips)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFooter)).BeginInit();
            this.SuspendLayout();
            // lblTitle
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblTitle.Location = new System.Drawing.Point(153, 12);
            this.lblTitle.Name = StringResourceTable.ReadInternedString(4609);
            this.lblTitle.Size = new System.Drawing.Size(125, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = StringResourceTable.ReadInternedString(183542);
            // rtbTips
            this.rtbTips.BackColor = System.Drawing.SystemColors.Control;
            this.rtbTips.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTips.Enabled = false;
            this.rtbTips.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbTips.Location = new System.Drawing.Point(160, 42);
            this.rtbTips.Name = StringResourceTable.ReadInternedString(183571);
            this.rtbTips.Size = new System.Drawing.Size(446, 103);
            this.rtbTips.TabIndex = 2;
            this.rtbTips.Text = StringResourceTable.ReadInternedString(183584);
            // btnTutorial
            this.btnTutorial.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTutorial.Location = new System.Drawing.Point(484, 160);
            this.btnTutorial.Name = StringResourceTable.ReadInternedString(6388);
            this.btnTutorial.Size = new System.Drawing.Size(132, 25);
            this.btnTutorial.TabIndex = 6;
            this.btnTutorial.Text = StringResourceTable.ReadInternedString(183832);
            this.btnTutorial.UseVisualStyleBackColor = true;
            this.btnTutorial.Visible = false;
            this.btnTutorial.Click += new System.EventHandler(this.btnTutorial_Click);
            // btnWizard
            this.btnWizard.BackColor = System.Drawing.SystemColors.Desktop;
            this.btnWizard.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWizard.ForeColor = System.Drawing.Color.White;
            this.btnWizard.Location = new System.Drawing.Point(336, 206);
            this.btnWizard.Name = StringResourceTable.ReadInternedString(6403);
            this.btnWizard.Size = new System.Drawing.Size(132, 25);
            this.btnWizard.TabIndex = 7;
            this.btnWizard.Text = StringResourceTable.ReadInternedString(183853);
            this.btnWizard.UseVisualStyleBackColor = false;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // btnClose
            this.btnClose.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(474, 206);
            this.btnClose.Name = StringResourceTable.ReadInternedString(183898);
            this.btnClose.Size = new System.Drawing.Size(132, 25);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = StringResourceTable.ReadInternedString(100910);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.MyClosed);
            // chkShowTips
            this.chkShowTips.AutoSize = true;
            this.chkShowTips.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkShowTips.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 8.25F);
            this.chkShowTips.Location = new System.Drawing.Point(12, 210);
            this.chkShowTips.Name = StringResourceTable.ReadInternedString(183913);
            this.chkShowTips.Size = new System.Drawing.Size(146, 17);
            this.chkShowTips.TabIndex = 11;
            this.chkShowTips.Text = StringResourceTable.ReadInternedString(183932);
            this.chkShowTips.UseVisualStyleBackColor = false;
            // btnBack
            this.btnBack.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(160, 160);
            this.btnBack.Name = StringResourceTable.ReadInternedString(183985);
            this.btnBack.Size = new System.Drawing.Size(132, 25);
            this.btnBack.TabIndex = 12;
            this.btnBack.Text = StringResourceTable.ReadInternedString(184000);
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // picLine
            this.picLine.Image = ((System.Drawing.Image)(ImageResources.Horizontal_Line));
            this.picLine.Location = new System.Drawing.Point(480, 175);
            this.picLine.Name = StringResourceTable.ReadInternedString(6571);
            this.picLine.Size = new System.Drawing.Size(154, 10);
            this.picLine.TabIndex = 5;
            this.picLine.TabStop = false;
            this.picLine.Visible = false;
            // btnNext
            this.btnNext.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(474, 160);
            this.btnNext.Name = StringResourceTable.ReadInternedString(5827);
            this.btnNext.Size = new System.Drawing.Size(132, 25);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = StringResourceTable.ReadInternedString(184035);
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.mNext);
            // picTips
            this.picTips.ErrorImage = null;
            this.picTips.Image = ((System.Drawing.Image)(ImageResources.PodiumTips));
            this.picTips.Location = new System.Drawing.Point(12, 12);
            this.picTips.Name = StringResourceTable.ReadInternedString(6525);
            this.picTips.Size = new System.Drawing.Size(135, 142);
            this.picTips.TabIndex = 0;
            this.picTips.TabStop = false;
            // picFooter
            this.picFooter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.picFooter.Location = new System.Drawing.Point(-9, 191);
            this.picFooter.Name = StringResourceTable.ReadInternedString(6548);
            this.picFooter.Size = new System.Drawing.Size(643, 52);
            this.picFooter.TabIndex = 10;
            this.picFooter.TabStop = false;
            // chkOpen
            this.chkOpen.AutoSize = true;
            this.chkOpen.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkOpen.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 8.25F);
            this.chkOpen.Location = new System.Drawing.Point(186, 210);
            this.chkOpen.Name = StringResourceTable.ReadInternedString(184062);
            this.chkOpen.Size = new System.Drawing.Size(205, 17);
            this.chkOpen.TabIndex = 13;
            this.chkOpen.Text = StringResourceTable.ReadInternedString(184107);
            this.chkOpen.UseVisualStyleBackColor = false;
            this.chkOpen.Visible = false;
            // button2
            this.button2.Font = new System.Drawing.Font(StringResourceTable.ReadInternedString(561), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(474, 160);
            this.button2.Name = StringResourceTable.ReadInternedString(184180);
            this.button2.Size = new System.Drawing.Size(132, 25);
            this.button2.TabIndex = 14;
            this.button2.Text = StringResourceTable.ReadInternedString(184195);
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // frmTips
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 250);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.chkOpen);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.chkShowTips);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTutorial);
            this.Controls.Add(this.picLine);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.rtbTips);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picTips);
            this.Controls.Add(this.picFooter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResourceTable.ReadInternedString(31140))));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(636, 277);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(636, 277);
            this.Name = StringResourceTable.ReadInternedString(184232);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringResourceTable.ReadInternedString(184247);
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MyLoaded);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTips)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFooter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
