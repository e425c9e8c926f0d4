using System;
using Support;
using LogicNP.CryptoLicensing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

namespace TelraTor {
    /// <summary>
    /// Represents the frmPreference class.
    /// </summary>
    public sealed class frmPreference : DevComponents.DotNetBar.Office2007Form {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ItemPanel pnlNavigation;
        private DevComponents.DotNetBar.ButtonItem btnNavGeneral;
        private DevComponents.DotNetBar.ButtonItem btnNavAccounts;
        private DevComponents.DotNetBar.ButtonItem btnNavLocations;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.TabItem tabItemGeneralSpare;
        private DevComponents.DotNetBar.TabItem tabItemAccountSpare;
        private DevComponents.DotNetBar.TabItem tabItemFindHome;
        private DevComponents.DotNetBar.TabControl tabPreferences;
        private DevComponents.DotNetBar.TabControlPanel pnlTroubleshooting;
        private DevComponents.DotNetBar.TabItem tabItemTroubleshooting;
        private DevComponents.DotNetBar.TabControlPanel pnlLocations;
        private DevComponents.DotNetBar.TabItem tabItemLocations;
        private DevComponents.DotNetBar.TabControlPanel pnlGeneral;
        private DevComponents.DotNetBar.TabItem tabItemGeneral;
        private DevComponents.DotNetBar.LabelX lblTheme;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblGeneralHeader;
        private DevComponents.DotNetBar.LabelX lblSerial;
        private DevComponents.DotNetBar.LabelX lblCopyrights;
        private DevComponents.DotNetBar.LabelX lblImageLocation;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblLocationsHeader;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblTroubleshootingHeader;
        private DevComponents.DotNetBar.LabelX lblLastSlideInfo;
        private DevComponents.DotNetBar.LabelX lblActivationKey;
        private DevComponents.DotNetBar.LabelX lblRegisteredTo;
        private DevComponents.DotNetBar.LabelX lbl3dLocation;
        private DevComponents.DotNetBar.LabelX lblVideoLocation;
        private DevComponents.DotNetBar.LabelX lblDesignerLocation;
        private DevComponents.DotNetBar.LabelX lblSaveErrors;
        public DevComponents.DotNetBar.Controls.CheckBoxX chkShowTooltips;
        public DevComponents.DotNetBar.Controls.ComboBoxEx cmbColorScheme;
        public DevComponents.DotNetBar.Controls.TextBoxX txtSerial;
        public DevComponents.DotNetBar.Controls.CheckBoxX chkLastSlide;
        public DevComponents.DotNetBar.Controls.CheckBoxX chkSpalshScreen;
        public DevComponents.DotNetBar.Controls.TextBoxX txtRegName;
        public DevComponents.DotNetBar.Controls.TextBoxX txtDesignerLocation;
        public DevComponents.DotNetBar.Controls.TextBoxX txt3dLocation;
        public DevComponents.DotNetBar.Controls.TextBoxX txtBuilderLocation;
        public DevComponents.DotNetBar.Controls.TextBoxX txlLogloc;
        public DevComponents.DotNetBar.Controls.CheckBoxX chkSaveLog;
        private DevComponents.DotNetBar.ButtonX btnBrowseBuilder;
        private DevComponents.DotNetBar.ButtonX btnBrowseDesigner;
        private DevComponents.DotNetBar.ButtonX btnBrowse3d;
        private System.DirectoryServices.DirectorySearcher directorySearcher;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private DevComponents.DotNetBar.ButtonX btnOpenIssue;
        private DevComponents.DotNetBar.ButtonItem btnNavAwsKeys;
        private DevComponents.DotNetBar.TabControlPanel pnlSubscribe;
        private DevComponents.DotNetBar.TabItem tabItemSubscribe;
        private DevComponents.DotNetBar.TabControlPanel pnlActivation;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblActivationHeader;
        private DevComponents.DotNetBar.TabItem tabItemActivation;
        private DevComponents.DotNetBar.TabControlPanel pnlAwsKeys;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblAwsKeysHeader;
        private DevComponents.DotNetBar.TabItem tabItemAwsKeys;
        private DevComponents.DotNetBar.Controls.ReflectionLabel lblSubscribeHeader;
        private DevComponents.DotNetBar.ButtonX btnTestKeys;
        private DevComponents.DotNetBar.LabelX lblTestKeysInfo;
        private System.Windows.Forms.TextBox txtTestKeys;
        private DevComponents.DotNetBar.LabelX lblActivationStatus;
        private DevComponents.DotNetBar.LabelX lblSubscribeInfo;
        private System.Windows.Forms.TextBox txtActivationCode;
        private DevComponents.DotNetBar.LabelX lblEncryptedActivation;
        private DevComponents.DotNetBar.LabelX lblActivationHistory;
        private DevComponents.DotNetBar.ButtonX btnSaveActivationFile;
        private DevComponents.DotNetBar.ButtonX btnOpenActivationUrl;
        private RadioButton rdoOnline;
        private RadioButton rdoOffline;
        private DevComponents.DotNetBar.LabelX lblModeInfo;
        private DevComponents.DotNetBar.LabelX lblOnlineInfo;
        private DevComponents.DotNetBar.LabelX lblOfflineInfo;
        private DevComponents.DotNetBar.LabelX lblLocationsInfo;
        private DevComponents.DotNetBar.ButtonX btnCreateSupportEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLogFolder;
        private DevComponents.DotNetBar.LabelX lblIncludeExport;
        private DevComponents.DotNetBar.LabelX lblTroubleshootingInfo;

        public frmPreference() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreference));
            this.pnlNavigation = new DevComponents.DotNetBar.ItemPanel();
            this.btnNavGeneral = new DevComponents.DotNetBar.ButtonItem();
            this.btnNavAccounts = new DevComponents.DotNetBar.ButtonItem();
            this.btnNavLocations = new DevComponents.DotNetBar.ButtonItem();
            this.btnNavAwsKeys = new DevComponents.DotNetBar.ButtonItem();
            this.tabItemGeneralSpare = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItemAccountSpare = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItemFindHome = new DevComponents.DotNetBar.TabItem(this.components);
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.tabPreferences = new DevComponents.DotNetBar.TabControl();
            this.pnlTroubleshooting = new DevComponents.DotNetBar.TabControlPanel();
            this.txtLogFolder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblIncludeExport = new DevComponents.DotNetBar.LabelX();
            this.btnCreateSupportEmail = new DevComponents.DotNetBar.ButtonX();
            this.btnOpenIssue = new DevComponents.DotNetBar.ButtonX();
            this.txlLogloc = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblSaveErrors = new DevComponents.DotNetBar.LabelX();
            this.chkSaveLog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTroubleshootingHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemTroubleshooting = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlLocations = new DevComponents.DotNetBar.TabControlPanel();
            this.lblLocationsInfo = new DevComponents.DotNetBar.LabelX();
            this.btnBrowse3d = new DevComponents.DotNetBar.ButtonX();
            this.btnBrowseBuilder = new DevComponents.DotNetBar.ButtonX();
            this.btnBrowseDesigner = new DevComponents.DotNetBar.ButtonX();
            this.txt3dLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbl3dLocation = new DevComponents.DotNetBar.LabelX();
            this.txtBuilderLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblVideoLocation = new DevComponents.DotNetBar.LabelX();
            this.lblDesignerLocation = new DevComponents.DotNetBar.LabelX();
            this.txtDesignerLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblImageLocation = new DevComponents.DotNetBar.LabelX();
            this.lblLocationsHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemLocations = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.TabControlPanel();
            this.lblLastSlideInfo = new DevComponents.DotNetBar.LabelX();
            this.lblActivationKey = new DevComponents.DotNetBar.LabelX();
            this.lblRegisteredTo = new DevComponents.DotNetBar.LabelX();
            this.txtSerial = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtRegName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblSerial = new DevComponents.DotNetBar.LabelX();
            this.lblCopyrights = new DevComponents.DotNetBar.LabelX();
            this.chkLastSlide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkSpalshScreen = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chkShowTooltips = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbColorScheme = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblTheme = new DevComponents.DotNetBar.LabelX();
            this.lblGeneralHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlAwsKeys = new DevComponents.DotNetBar.TabControlPanel();
            this.lblOnlineInfo = new DevComponents.DotNetBar.LabelX();
            this.lblOfflineInfo = new DevComponents.DotNetBar.LabelX();
            this.rdoOnline = new RadioButton();
            this.rdoOffline = new RadioButton();
            this.lblModeInfo = new DevComponents.DotNetBar.LabelX();
            this.btnTestKeys = new DevComponents.DotNetBar.ButtonX();
            this.lblTestKeysInfo = new DevComponents.DotNetBar.LabelX();
            this.txtTestKeys = new System.Windows.Forms.TextBox();
            this.lblAwsKeysHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemAwsKeys = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlActivation = new DevComponents.DotNetBar.TabControlPanel();
            this.btnSaveActivationFile = new DevComponents.DotNetBar.ButtonX();
            this.btnOpenActivationUrl = new DevComponents.DotNetBar.ButtonX();
            this.lblEncryptedActivation = new DevComponents.DotNetBar.LabelX();
            this.lblActivationHistory = new DevComponents.DotNetBar.LabelX();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.lblActivationHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemActivation = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlSubscribe = new DevComponents.DotNetBar.TabControlPanel();
            this.lblSubscribeInfo = new DevComponents.DotNetBar.LabelX();
            this.lblActivationStatus = new DevComponents.DotNetBar.LabelX();
            this.lblSubscribeHeader = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.tabItemSubscribe = new DevComponents.DotNetBar.TabItem(this.components);
            this.directorySearcher = new System.DirectoryServices.DirectorySearcher();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.lblTroubleshootingInfo = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.tabPreferences)).BeginInit();
            this.tabPreferences.SuspendLayout();
            this.pnlTroubleshooting.SuspendLayout();
            this.pnlLocations.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlAwsKeys.SuspendLayout();
            this.pnlActivation.SuspendLayout();
            this.pnlSubscribe.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            // 
            // 
            // 
            this.pnlNavigation.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.pnlNavigation.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlNavigation.BackgroundStyle.BorderBottomWidth = 1;
            this.pnlNavigation.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.pnlNavigation.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlNavigation.BackgroundStyle.BorderLeftWidth = 1;
            this.pnlNavigation.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlNavigation.BackgroundStyle.BorderRightWidth = 1;
            this.pnlNavigation.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlNavigation.BackgroundStyle.BorderTopWidth = 1;
            this.pnlNavigation.BackgroundStyle.PaddingBottom = 1;
            this.pnlNavigation.BackgroundStyle.PaddingLeft = 1;
            this.pnlNavigation.BackgroundStyle.PaddingRight = 1;
            this.pnlNavigation.BackgroundStyle.PaddingTop = 1;
            this.pnlNavigation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNavGeneral,
            this.btnNavAccounts,
            this.btnNavLocations,
            this.btnNavAwsKeys});
            this.pnlNavigation.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.pnlNavigation.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.pnlNavigation.Location = new System.Drawing.Point(0, -1);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(110, 351);
            this.pnlNavigation.TabIndex = 0;
            // 
            // btnNavGeneral
            // 
            this.btnNavGeneral.ImagePaddingHorizontal = 8;
            this.btnNavGeneral.Name = "btnNavGeneral";
            this.btnNavGeneral.Text = "Generel";
            this.btnNavGeneral.CheckedChanged += new System.EventHandler(this.btnNavGeneral_CheckedChanged);
            this.btnNavGeneral.Click += new System.EventHandler(this.btnNavGeneral_Click);
            // 
            // btnNavAccounts
            // 
            this.btnNavAccounts.ImagePaddingHorizontal = 8;
            this.btnNavAccounts.Name = "btnNavAccounts";
            this.btnNavAccounts.Text = "Accounts";
            this.btnNavAccounts.CheckedChanged += new System.EventHandler(this.btnNavAccounts_CheckedChanged);
            this.btnNavAccounts.Click += new System.EventHandler(this.btnNavAccounts_Click);
            // 
            // btnNavLocations
            // 
            this.btnNavLocations.ImagePaddingHorizontal = 8;
            this.btnNavLocations.Name = "btnNavLocations";
            this.btnNavLocations.Text = "Locations";
            this.btnNavLocations.CheckedChanged += new System.EventHandler(this.btnNavLocations_CheckedChanged);
            this.btnNavLocations.Click += new System.EventHandler(this.btnNavLocations_Click);
            // 
            // btnNavAwsKeys
            // 
            this.btnNavAwsKeys.ImagePaddingHorizontal = 8;
            this.btnNavAwsKeys.Name = "btnNavAwsKeys";
            this.btnNavAwsKeys.Text = "AWS Keys";
            this.btnNavAwsKeys.CheckedChanged += new System.EventHandler(this.btnNavAwsKeys_CheckedChanged);
            this.btnNavAwsKeys.Click += new System.EventHandler(this.btnNavAwsKeys_Click);
            // 
            // tabItemGeneralSpare
            // 
            this.tabItemGeneralSpare.Name = "tabItemGeneralSpare";
            this.tabItemGeneralSpare.Text = "General";
            // 
            // tabItemAccountSpare
            // 
            this.tabItemAccountSpare.Name = "tabItemAccountSpare";
            this.tabItemAccountSpare.Text = "Account";
            // 
            // tabItemFindHome
            // 
            this.tabItemFindHome.Name = "tabItemFindHome";
            this.tabItemFindHome.Text = "Find a home";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnOK.Location = new System.Drawing.Point(450, 353);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(531, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // tabPreferences
            // 
            this.tabPreferences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.tabPreferences.CanReorderTabs = true;
            this.tabPreferences.Controls.Add(this.pnlTroubleshooting);
            this.tabPreferences.Controls.Add(this.pnlLocations);
            this.tabPreferences.Controls.Add(this.pnlGeneral);
            this.tabPreferences.Controls.Add(this.pnlAwsKeys);
            this.tabPreferences.Controls.Add(this.pnlActivation);
            this.tabPreferences.Controls.Add(this.pnlSubscribe);
            this.tabPreferences.Location = new System.Drawing.Point(109, -23);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.SelectedTabFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabPreferences.SelectedTabIndex = 0;
            this.tabPreferences.Size = new System.Drawing.Size(523, 373);
            this.tabPreferences.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabPreferences.TabIndex = 0;
            this.tabPreferences.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabPreferences.Tabs.Add(this.tabItemGeneral);
            this.tabPreferences.Tabs.Add(this.tabItemLocations);
            this.tabPreferences.Tabs.Add(this.tabItemTroubleshooting);
            this.tabPreferences.Tabs.Add(this.tabItemAwsKeys);
            this.tabPreferences.Tabs.Add(this.tabItemActivation);
            this.tabPreferences.Tabs.Add(this.tabItemSubscribe);
            this.tabPreferences.Text = "New Account";
            // 
            // pnlTroubleshooting
            // 
            this.pnlTroubleshooting.Controls.Add(this.lblTroubleshootingInfo);
            this.pnlTroubleshooting.Controls.Add(this.txtLogFolder);
            this.pnlTroubleshooting.Controls.Add(this.lblIncludeExport);
            this.pnlTroubleshooting.Controls.Add(this.btnCreateSupportEmail);
            this.pnlTroubleshooting.Controls.Add(this.btnOpenIssue);
            this.pnlTroubleshooting.Controls.Add(this.txlLogloc);
            this.pnlTroubleshooting.Controls.Add(this.lblSaveErrors);
            this.pnlTroubleshooting.Controls.Add(this.chkSaveLog);
            this.pnlTroubleshooting.Controls.Add(this.lblTroubleshootingHeader);
            this.pnlTroubleshooting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTroubleshooting.Location = new System.Drawing.Point(0, 22);
            this.pnlTroubleshooting.Name = "pnlTroubleshooting";
            this.pnlTroubleshooting.Padding = new System.Windows.Forms.Padding(1);
            this.pnlTroubleshooting.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlTroubleshooting.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlTroubleshooting.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlTroubleshooting.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlTroubleshooting.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlTroubleshooting.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlTroubleshooting.Style.GradientAngle = 90;
            this.pnlTroubleshooting.TabIndex = 3;
            this.pnlTroubleshooting.TabItem = this.tabItemTroubleshooting;
            // 
            // txtLogFolder
            // 
            this.txtLogFolder.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtLogFolder.Border.Class = "TextBoxBorder";
            this.txtLogFolder.Location = new System.Drawing.Point(15, 295);
            this.txtLogFolder.Name = "txtLogFolder";
            this.txtLogFolder.ReadOnly = true;
            this.txtLogFolder.Size = new System.Drawing.Size(474, 20);
            this.txtLogFolder.TabIndex = 32;
            // 
            // lblIncludeExport
            // 
            this.lblIncludeExport.AutoSize = true;
            this.lblIncludeExport.BackColor = System.Drawing.Color.Transparent;
            this.lblIncludeExport.Location = new System.Drawing.Point(15, 275);
            this.lblIncludeExport.Name = "lblIncludeExport";
            this.lblIncludeExport.Size = new System.Drawing.Size(203, 13);
            this.lblIncludeExport.TabIndex = 31;
            this.lblIncludeExport.Text = "Please include the database export in your issue.";
            // 
            // btnCreateSupportEmail
            // 
            this.btnCreateSupportEmail.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreateSupportEmail.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnCreateSupportEmail.Location = new System.Drawing.Point(284, 248);
            this.btnCreateSupportEmail.Name = "btnCreateSupportEmail";
            this.btnCreateSupportEmail.Size = new System.Drawing.Size(208, 23);
            this.btnCreateSupportEmail.TabIndex = 30;
            this.btnCreateSupportEmail.Text = "Create support email for errors";
            this.btnCreateSupportEmail.Click += new System.EventHandler(this.btnCreateSupportEmail_Click);
            // 
            // btnOpenIssue
            // 
            this.btnOpenIssue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpenIssue.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnOpenIssue.Location = new System.Drawing.Point(15, 248);
            this.btnOpenIssue.Name = "btnOpenIssue";
            this.btnOpenIssue.Size = new System.Drawing.Size(208, 23);
            this.btnOpenIssue.TabIndex = 28;
            this.btnOpenIssue.Text = "Open Issue in GitHub";
            this.btnOpenIssue.Click += new System.EventHandler(this.btnOpenIssue_Click);
            // 
            // txlLogloc
            // 
            this.txlLogloc.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txlLogloc.Border.Class = "TextBoxBorder";
            this.txlLogloc.Location = new System.Drawing.Point(11, 321);
            this.txlLogloc.Name = "txlLogloc";
            this.txlLogloc.ReadOnly = true;
            this.txlLogloc.Size = new System.Drawing.Size(87, 20);
            this.txlLogloc.TabIndex = 25;
            this.txlLogloc.Visible = false;
            // 
            // lblSaveErrors
            // 
            this.lblSaveErrors.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveErrors.Location = new System.Drawing.Point(15, 43);
            this.lblSaveErrors.Name = "lblSaveErrors";
            this.lblSaveErrors.Size = new System.Drawing.Size(189, 23);
            this.lblSaveErrors.TabIndex = 23;
            this.lblSaveErrors.Text = "Save all errors to log";
            // 
            // chkSaveLog
            // 
            this.chkSaveLog.BackColor = System.Drawing.Color.Transparent;
            this.chkSaveLog.FocusCuesEnabled = false;
            this.chkSaveLog.Location = new System.Drawing.Point(104, 321);
            this.chkSaveLog.Name = "chkSaveLog";
            this.chkSaveLog.Size = new System.Drawing.Size(75, 23);
            this.chkSaveLog.TabIndex = 13;
            this.chkSaveLog.Text = "Save";
            this.chkSaveLog.Visible = false;
            this.chkSaveLog.CheckedChanged += new System.EventHandler(this.chkSaveLog_CheckedChanged);
            // 
            // lblTroubleshootingHeader
            // 
            // 
            // 
            // 
            this.lblTroubleshootingHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblTroubleshootingHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTroubleshootingHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTroubleshootingHeader.Location = new System.Drawing.Point(1, 1);
            this.lblTroubleshootingHeader.Name = "lblTroubleshootingHeader";
            this.lblTroubleshootingHeader.Size = new System.Drawing.Size(521, 37);
            this.lblTroubleshootingHeader.TabIndex = 11;
            this.lblTroubleshootingHeader.Text = "Troubleshooting";
            // 
            // tabItemTroubleshooting
            // 
            this.tabItemTroubleshooting.AttachedControl = this.pnlTroubleshooting;
            this.tabItemTroubleshooting.Name = "tabItemTroubleshooting";
            this.tabItemTroubleshooting.Text = "Troubleshooting";
            // 
            // pnlLocations
            // 
            this.pnlLocations.Controls.Add(this.lblLocationsInfo);
            this.pnlLocations.Controls.Add(this.btnBrowse3d);
            this.pnlLocations.Controls.Add(this.btnBrowseBuilder);
            this.pnlLocations.Controls.Add(this.btnBrowseDesigner);
            this.pnlLocations.Controls.Add(this.txt3dLocation);
            this.pnlLocations.Controls.Add(this.lbl3dLocation);
            this.pnlLocations.Controls.Add(this.txtBuilderLocation);
            this.pnlLocations.Controls.Add(this.lblVideoLocation);
            this.pnlLocations.Controls.Add(this.lblDesignerLocation);
            this.pnlLocations.Controls.Add(this.txtDesignerLocation);
            this.pnlLocations.Controls.Add(this.lblImageLocation);
            this.pnlLocations.Controls.Add(this.lblLocationsHeader);
            this.pnlLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocations.Location = new System.Drawing.Point(0, 22);
            this.pnlLocations.Name = "pnlLocations";
            this.pnlLocations.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLocations.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlLocations.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlLocations.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlLocations.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlLocations.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlLocations.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlLocations.Style.GradientAngle = 90;
            this.pnlLocations.TabIndex = 2;
            this.pnlLocations.TabItem = this.tabItemLocations;
            // 
            // lblLocationsInfo
            // 
            this.lblLocationsInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblLocationsInfo.Location = new System.Drawing.Point(15, 64);
            this.lblLocationsInfo.Name = "lblLocationsInfo";
            this.lblLocationsInfo.Size = new System.Drawing.Size(480, 75);
            this.lblLocationsInfo.TabIndex = 30;
            this.lblLocationsInfo.Text = "It is recommended that you use the default locations unless you want to customize " +
    "storage for your account. To add Files, Images and Videos you will also need to b" +
    "e able to access one drive or Windows 3D library.";
            // 
            // btnBrowse3d
            // 
            this.btnBrowse3d.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse3d.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnBrowse3d.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBrowse3d.Location = new System.Drawing.Point(462, 282);
            this.btnBrowse3d.Name = "btnBrowse3d";
            this.btnBrowse3d.Size = new System.Drawing.Size(31, 20);
            this.btnBrowse3d.TabIndex = 29;
            this.btnBrowse3d.Text = "...";
            this.btnBrowse3d.Click += new System.EventHandler(this.btnBrowse3d_Click);
            // 
            // btnBrowseBuilder
            // 
            this.btnBrowseBuilder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseBuilder.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnBrowseBuilder.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnBrowseBuilder.Location = new System.Drawing.Point(462, 226);
            this.btnBrowseBuilder.Name = "btnBrowseBuilder";
            this.btnBrowseBuilder.Size = new System.Drawing.Size(31, 20);
            this.btnBrowseBuilder.TabIndex = 28;
            this.btnBrowseBuilder.Text = "...";
            this.btnBrowseBuilder.Click += new System.EventHandler(this.btnBrowseBuilder_Click);
            // 
            // btnBrowseDesigner
            // 
            this.btnBrowseDesigner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseDesigner.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnBrowseDesigner.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseDesigner.Location = new System.Drawing.Point(462, 170);
            this.btnBrowseDesigner.Name = "btnBrowseDesigner";
            this.btnBrowseDesigner.Size = new System.Drawing.Size(31, 20);
            this.btnBrowseDesigner.TabIndex = 27;
            this.btnBrowseDesigner.Text = "...";
            this.btnBrowseDesigner.Click += new System.EventHandler(this.btnBrowseDesigner_Click);
            // 
            // txt3dLocation
            // 
            this.txt3dLocation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txt3dLocation.Border.Class = "TextBoxBorder";
            this.txt3dLocation.Location = new System.Drawing.Point(15, 282);
            this.txt3dLocation.Name = "txt3dLocation";
            this.txt3dLocation.Size = new System.Drawing.Size(441, 20);
            this.txt3dLocation.TabIndex = 26;
            // 
            // lbl3dLocation
            // 
            this.lbl3dLocation.BackColor = System.Drawing.Color.Transparent;
            this.lbl3dLocation.Location = new System.Drawing.Point(15, 263);
            this.lbl3dLocation.Name = "lbl3dLocation";
            this.lbl3dLocation.Size = new System.Drawing.Size(172, 23);
            this.lbl3dLocation.TabIndex = 25;
            this.lbl3dLocation.Text = "Location: 3d Files and images:";
            // 
            // txtBuilderLocation
            // 
            this.txtBuilderLocation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtBuilderLocation.Border.Class = "TextBoxBorder";
            this.txtBuilderLocation.Location = new System.Drawing.Point(15, 226);
            this.txtBuilderLocation.Name = "txtBuilderLocation";
            this.txtBuilderLocation.Size = new System.Drawing.Size(441, 20);
            this.txtBuilderLocation.TabIndex = 24;
            // 
            // lblVideoLocation
            // 
            this.lblVideoLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblVideoLocation.Location = new System.Drawing.Point(15, 206);
            this.lblVideoLocation.Name = "lblVideoLocation";
            this.lblVideoLocation.Size = new System.Drawing.Size(172, 23);
            this.lblVideoLocation.TabIndex = 23;
            this.lblVideoLocation.Text = "Location: Video";
            // 
            // lblDesignerLocation
            // 
            this.lblDesignerLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblDesignerLocation.Location = new System.Drawing.Point(15, 43);
            this.lblDesignerLocation.Name = "lblDesignerLocation";
            this.lblDesignerLocation.Size = new System.Drawing.Size(189, 23);
            this.lblDesignerLocation.TabIndex = 22;
            this.lblDesignerLocation.Text = "Location: Powerpoint Designer";
            // 
            // txtDesignerLocation
            // 
            this.txtDesignerLocation.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtDesignerLocation.Border.Class = "TextBoxBorder";
            this.txtDesignerLocation.Location = new System.Drawing.Point(15, 170);
            this.txtDesignerLocation.Name = "txtDesignerLocation";
            this.txtDesignerLocation.Size = new System.Drawing.Size(441, 20);
            this.txtDesignerLocation.TabIndex = 18;
            // 
            // lblImageLocation
            // 
            this.lblImageLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblImageLocation.Location = new System.Drawing.Point(15, 150);
            this.lblImageLocation.Name = "lblImageLocation";
            this.lblImageLocation.Size = new System.Drawing.Size(178, 23);
            this.lblImageLocation.TabIndex = 17;
            this.lblImageLocation.Text = "Location: Image";
            // 
            // lblLocationsHeader
            // 
            // 
            // 
            // 
            this.lblLocationsHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblLocationsHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblLocationsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLocationsHeader.Location = new System.Drawing.Point(1, 1);
            this.lblLocationsHeader.Name = "lblLocationsHeader";
            this.lblLocationsHeader.Size = new System.Drawing.Size(521, 37);
            this.lblLocationsHeader.TabIndex = 6;
            this.lblLocationsHeader.Text = "Storage Locations";
            // 
            // tabItemLocations
            // 
            this.tabItemLocations.AttachedControl = this.pnlLocations;
            this.tabItemLocations.Name = "tabItemLocations";
            this.tabItemLocations.Text = "Account";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.lblLastSlideInfo);
            this.pnlGeneral.Controls.Add(this.lblActivationKey);
            this.pnlGeneral.Controls.Add(this.lblRegisteredTo);
            this.pnlGeneral.Controls.Add(this.txtSerial);
            this.pnlGeneral.Controls.Add(this.txtRegName);
            this.pnlGeneral.Controls.Add(this.lblSerial);
            this.pnlGeneral.Controls.Add(this.lblCopyrights);
            this.pnlGeneral.Controls.Add(this.chkLastSlide);
            this.pnlGeneral.Controls.Add(this.chkSpalshScreen);
            this.pnlGeneral.Controls.Add(this.chkShowTooltips);
            this.pnlGeneral.Controls.Add(this.cmbColorScheme);
            this.pnlGeneral.Controls.Add(this.lblTheme);
            this.pnlGeneral.Controls.Add(this.lblGeneralHeader);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 22);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGeneral.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlGeneral.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlGeneral.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlGeneral.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlGeneral.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 1;
            this.pnlGeneral.TabItem = this.tabItemGeneral;
            // 
            // lblLastSlideInfo
            // 
            this.lblLastSlideInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblLastSlideInfo.Location = new System.Drawing.Point(15, 233);
            this.lblLastSlideInfo.Name = "lblLastSlideInfo";
            this.lblLastSlideInfo.Size = new System.Drawing.Size(189, 23);
            this.lblLastSlideInfo.TabIndex = 21;
            this.lblLastSlideInfo.Text = "Use last viewed slide as default";
            // 
            // lblActivationKey
            // 
            this.lblActivationKey.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationKey.Location = new System.Drawing.Point(15, 143);
            this.lblActivationKey.Name = "lblActivationKey";
            this.lblActivationKey.Size = new System.Drawing.Size(127, 23);
            this.lblActivationKey.TabIndex = 20;
            this.lblActivationKey.Text = "Activation Key:";
            // 
            // lblRegisteredTo
            // 
            this.lblRegisteredTo.BackColor = System.Drawing.Color.Transparent;
            this.lblRegisteredTo.Location = new System.Drawing.Point(15, 50);
            this.lblRegisteredTo.Name = "lblRegisteredTo";
            this.lblRegisteredTo.Size = new System.Drawing.Size(127, 23);
            this.lblRegisteredTo.TabIndex = 19;
            this.lblRegisteredTo.Text = "Registered To:";
            // 
            // txtSerial
            // 
            this.txtSerial.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtSerial.Border.Class = "TextBoxBorder";
            this.txtSerial.Location = new System.Drawing.Point(118, 288);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(265, 20);
            this.txtSerial.TabIndex = 17;
            // 
            // txtRegName
            // 
            this.txtRegName.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtRegName.Border.Class = "TextBoxBorder";
            this.txtRegName.Location = new System.Drawing.Point(118, 259);
            this.txtRegName.Name = "txtRegName";
            this.txtRegName.ReadOnly = true;
            this.txtRegName.Size = new System.Drawing.Size(265, 20);
            this.txtRegName.TabIndex = 16;
            // 
            // lblSerial
            // 
            this.lblSerial.BackColor = System.Drawing.Color.Transparent;
            this.lblSerial.Location = new System.Drawing.Point(37, 289);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(75, 23);
            this.lblSerial.TabIndex = 15;
            this.lblSerial.Text = "Serial:";
            // 
            // lblCopyrights
            // 
            this.lblCopyrights.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyrights.Location = new System.Drawing.Point(20, 259);
            this.lblCopyrights.Name = "lblCopyrights";
            this.lblCopyrights.Size = new System.Drawing.Size(92, 23);
            this.lblCopyrights.TabIndex = 14;
            this.lblCopyrights.Text = "Copyrights:";
            // 
            // chkLastSlide
            // 
            this.chkLastSlide.BackColor = System.Drawing.Color.Transparent;
            this.chkLastSlide.Checked = true;
            this.chkLastSlide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLastSlide.CheckValue = true;
            this.chkLastSlide.Location = new System.Drawing.Point(20, 191);
            this.chkLastSlide.Name = "chkLastSlide";
            this.chkLastSlide.Size = new System.Drawing.Size(153, 23);
            this.chkLastSlide.TabIndex = 13;
            this.chkLastSlide.Text = "Use last viewed slide";
            // 
            // chkSpalshScreen
            // 
            this.chkSpalshScreen.BackColor = System.Drawing.Color.Transparent;
            this.chkSpalshScreen.Checked = true;
            this.chkSpalshScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpalshScreen.CheckValue = true;
            this.chkSpalshScreen.Location = new System.Drawing.Point(20, 164);
            this.chkSpalshScreen.Name = "chkSpalshScreen";
            this.chkSpalshScreen.Size = new System.Drawing.Size(184, 23);
            this.chkSpalshScreen.TabIndex = 12;
            this.chkSpalshScreen.Text = "Show splash screen on start";
            // 
            // chkShowTooltips
            // 
            this.chkShowTooltips.BackColor = System.Drawing.Color.Transparent;
            this.chkShowTooltips.Checked = true;
            this.chkShowTooltips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTooltips.CheckValue = true;
            this.chkShowTooltips.Location = new System.Drawing.Point(21, 103);
            this.chkShowTooltips.Name = "chkShowTooltips";
            this.chkShowTooltips.Size = new System.Drawing.Size(99, 23);
            this.chkShowTooltips.TabIndex = 8;
            this.chkShowTooltips.Text = "Show Tooltips";
            // 
            // cmbColorScheme
            // 
            this.cmbColorScheme.DisplayMember = "Text";
            this.cmbColorScheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColorScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColorScheme.FormattingEnabled = true;
            this.cmbColorScheme.ItemHeight = 14;
            this.cmbColorScheme.Location = new System.Drawing.Point(118, 77);
            this.cmbColorScheme.Name = "cmbColorScheme";
            this.cmbColorScheme.Size = new System.Drawing.Size(121, 20);
            this.cmbColorScheme.TabIndex = 7;
            // 
            // lblTheme
            // 
            this.lblTheme.BackColor = System.Drawing.Color.Transparent;
            this.lblTheme.Location = new System.Drawing.Point(21, 74);
            this.lblTheme.Name = "lblTheme";
            this.lblTheme.Size = new System.Drawing.Size(75, 23);
            this.lblTheme.TabIndex = 6;
            this.lblTheme.Text = "Theme:";
            // 
            // lblGeneralHeader
            // 
            // 
            // 
            // 
            this.lblGeneralHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblGeneralHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblGeneralHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGeneralHeader.Location = new System.Drawing.Point(1, 1);
            this.lblGeneralHeader.Name = "lblGeneralHeader";
            this.lblGeneralHeader.Size = new System.Drawing.Size(521, 37);
            this.lblGeneralHeader.TabIndex = 5;
            this.lblGeneralHeader.Text = "General";
            // 
            // tabItemGeneral
            // 
            this.tabItemGeneral.AttachedControl = this.pnlGeneral;
            this.tabItemGeneral.Name = "tabItemGeneral";
            this.tabItemGeneral.Text = "General";
            // 
            // pnlAwsKeys
            // 
            this.pnlAwsKeys.Controls.Add(this.lblOnlineInfo);
            this.pnlAwsKeys.Controls.Add(this.lblOfflineInfo);
            this.pnlAwsKeys.Controls.Add(this.rdoOnline);
            this.pnlAwsKeys.Controls.Add(this.rdoOffline);
            this.pnlAwsKeys.Controls.Add(this.lblModeInfo);
            this.pnlAwsKeys.Controls.Add(this.btnTestKeys);
            this.pnlAwsKeys.Controls.Add(this.lblTestKeysInfo);
            this.pnlAwsKeys.Controls.Add(this.txtTestKeys);
            this.pnlAwsKeys.Controls.Add(this.lblAwsKeysHeader);
            this.pnlAwsKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAwsKeys.Location = new System.Drawing.Point(0, 22);
            this.pnlAwsKeys.Name = "pnlAwsKeys";
            this.pnlAwsKeys.Padding = new System.Windows.Forms.Padding(1);
            this.pnlAwsKeys.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlAwsKeys.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlAwsKeys.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlAwsKeys.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlAwsKeys.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlAwsKeys.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlAwsKeys.Style.GradientAngle = 90;
            this.pnlAwsKeys.TabIndex = 4;
            this.pnlAwsKeys.TabItem = this.tabItemAwsKeys;
            // 
            // lblOnlineInfo
            // 
            this.lblOnlineInfo.AutoSize = true;
            this.lblOnlineInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineInfo.Location = new System.Drawing.Point(28, 248);
            this.lblOnlineInfo.Name = "lblOnlineInfo";
            this.lblOnlineInfo.Size = new System.Drawing.Size(434, 13);
            this.lblOnlineInfo.TabIndex = 122;
            this.lblOnlineInfo.Text = "Action3d will run online and will save projects to your AWS account. Publishing Ac" +
    "tion slides will upload the powerpoint file for electron";
            // 
            // lblOfflineInfo
            // 
            this.lblOfflineInfo.AutoSize = true;
            this.lblOfflineInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblOfflineInfo.Location = new System.Drawing.Point(28, 229);
            this.lblOfflineInfo.Name = "lblOfflineInfo";
            this.lblOfflineInfo.Size = new System.Drawing.Size(394, 13);
            this.lblOfflineInfo.TabIndex = 121;
            this.lblOfflineInfo.Text = "Action3d will run offline but files and projects will not be uploaded to your acco" +
    "unt unless you choose online";
            // 
            // rdoOnline
            // 
            this.rdoOnline.AutoSize = true;
            this.rdoOnline.BackColor = System.Drawing.Color.Transparent;
            this.rdoOnline.Location = new System.Drawing.Point(28, 124);
            this.rdoOnline.Name = "rdoOnline";
            this.rdoOnline.Size = new System.Drawing.Size(247, 17);
            this.rdoOnline.TabIndex = 120;
            this.rdoOnline.TabStop = true;
            this.rdoOnline.Text = "Reversible Beta Action3d version online (saves to AWS)";
            this.rdoOnline.UseVisualStyleBackColor = false;
            // 
            // rdoOffline
            // 
            this.rdoOffline.AutoSize = true;
            this.rdoOffline.BackColor = System.Drawing.Color.Transparent;
            this.rdoOffline.Checked = true;
            this.rdoOffline.Location = new System.Drawing.Point(28, 96);
            this.rdoOffline.Name = "rdoOffline";
            this.rdoOffline.Size = new System.Drawing.Size(424, 17);
            this.rdoOffline.TabIndex = 119;
            this.rdoOffline.TabStop = true;
            this.rdoOffline.Text = "Reversible Beta Action3d version offline (no saving to AWS)";
            this.rdoOffline.UseVisualStyleBackColor = false;
            // 
            // lblModeInfo
            // 
            this.lblModeInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblModeInfo.Location = new System.Drawing.Point(23, 65);
            this.lblModeInfo.Name = "lblModeInfo";
            this.lblModeInfo.Size = new System.Drawing.Size(278, 27);
            this.lblModeInfo.TabIndex = 118;
            this.lblModeInfo.Text = @"Select your account online or offline mode.";
            // 
            // btnTestKeys
            // 
            this.btnTestKeys.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTestKeys.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnTestKeys.Enabled = false;
            this.btnTestKeys.Location = new System.Drawing.Point(142, 200);
            this.btnTestKeys.Name = "btnTestKeys";
            this.btnTestKeys.Size = new System.Drawing.Size(93, 23);
            this.btnTestKeys.TabIndex = 117;
            this.btnTestKeys.Text = "Test Keys";
            this.btnTestKeys.Click += new System.EventHandler(this.btnTestKeys_Click);
            // 
            // lblTestKeysInfo
            // 
            this.lblTestKeysInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTestKeysInfo.Location = new System.Drawing.Point(21, 171);
            this.lblTestKeysInfo.Name = "lblTestKeysInfo";
            this.lblTestKeysInfo.Size = new System.Drawing.Size(280, 23);
            this.lblTestKeysInfo.TabIndex = 116;
            this.lblTestKeysInfo.Text = "To test your account click Test keys. Copy the Encrypted Activation:";
            // 
            // txtTestKeys
            // 
            this.txtTestKeys.Location = new System.Drawing.Point(28, 200);
            this.txtTestKeys.MaxLength = 0;
            this.txtTestKeys.Name = "txtTestKeys";
            this.txtTestKeys.PasswordChar = '●';
            this.txtTestKeys.Size = new System.Drawing.Size(98, 20);
            this.txtTestKeys.TabIndex = 113;
            this.txtTestKeys.TextChanged += new System.EventHandler(this.txtTestKeys_TextChanged);
            // 
            // lblAwsKeysHeader
            // 
            // 
            // 
            // 
            this.lblAwsKeysHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblAwsKeysHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblAwsKeysHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAwsKeysHeader.Location = new System.Drawing.Point(1, 1);
            this.lblAwsKeysHeader.Name = "lblAwsKeysHeader";
            this.lblAwsKeysHeader.Size = new System.Drawing.Size(521, 37);
            this.lblAwsKeysHeader.TabIndex = 6;
            this.lblAwsKeysHeader.Text = "Troubleshooting";
            // 
            // tabItemAwsKeys
            // 
            this.tabItemAwsKeys.AttachedControl = this.pnlAwsKeys;
            this.tabItemAwsKeys.Name = "tabItemAwsKeys";
            this.tabItemAwsKeys.Text = "AWS Keys";
            // 
            // pnlActivation
            // 
            this.pnlActivation.Controls.Add(this.btnSaveActivationFile);
            this.pnlActivation.Controls.Add(this.btnOpenActivationUrl);
            this.pnlActivation.Controls.Add(this.lblEncryptedActivation);
            this.pnlActivation.Controls.Add(this.lblActivationHistory);
            this.pnlActivation.Controls.Add(this.txtActivationCode);
            this.pnlActivation.Controls.Add(this.lblActivationHeader);
            this.pnlActivation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActivation.Location = new System.Drawing.Point(0, 22);
            this.pnlActivation.Name = "pnlActivation";
            this.pnlActivation.Padding = new System.Windows.Forms.Padding(1);
            this.pnlActivation.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlActivation.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlActivation.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlActivation.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlActivation.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlActivation.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlActivation.Style.GradientAngle = 90;
            this.pnlActivation.TabIndex = 5;
            this.pnlActivation.TabItem = this.tabItemActivation;
            // 
            // btnSaveActivationFile
            // 
            this.btnSaveActivationFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSaveActivationFile.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnSaveActivationFile.Location = new System.Drawing.Point(386, 275);
            this.btnSaveActivationFile.Name = "btnSaveActivationFile";
            this.btnSaveActivationFile.Size = new System.Drawing.Size(106, 23);
            this.btnSaveActivationFile.TabIndex = 119;
            this.btnSaveActivationFile.Text = "Open This File";
            this.btnSaveActivationFile.Click += new System.EventHandler(this.btnSaveActivationFile_Click);
            // 
            // btnOpenActivationUrl
            // 
            this.btnOpenActivationUrl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpenActivationUrl.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btnOpenActivationUrl.Location = new System.Drawing.Point(272, 275);
            this.btnOpenActivationUrl.Name = "btnOpenActivationUrl";
            this.btnOpenActivationUrl.Size = new System.Drawing.Size(106, 23);
            this.btnOpenActivationUrl.TabIndex = 118;
            this.btnOpenActivationUrl.Text = "Open in Editor";
            this.btnOpenActivationUrl.Click += new System.EventHandler(this.btnOpenActivationUrl_Click);
            // 
            // lblEncryptedActivation
            // 
            this.lblEncryptedActivation.BackColor = System.Drawing.Color.Transparent;
            this.lblEncryptedActivation.Location = new System.Drawing.Point(21, 123);
            this.lblEncryptedActivation.Name = "lblEncryptedActivation";
            this.lblEncryptedActivation.Size = new System.Drawing.Size(138, 23);
            this.lblEncryptedActivation.TabIndex = 115;
            this.lblEncryptedActivation.Text = "Encrypted Activation:";
            // 
            // lblActivationHistory
            // 
            this.lblActivationHistory.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationHistory.Location = new System.Drawing.Point(21, 61);
            this.lblActivationHistory.Name = "lblActivationHistory";
            this.lblActivationHistory.Size = new System.Drawing.Size(138, 23);
            this.lblActivationHistory.TabIndex = 114;
            this.lblActivationHistory.Text = "Activation History:";
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtActivationCode.Location = new System.Drawing.Point(21, 153);
            this.txtActivationCode.Multiline = true;
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(471, 108);
            this.txtActivationCode.TabIndex = 113;
            // 
            // lblActivationHeader
            // 
            // 
            // 
            // 
            this.lblActivationHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblActivationHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblActivationHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblActivationHeader.Location = new System.Drawing.Point(1, 1);
            this.lblActivationHeader.Name = "lblActivationHeader";
            this.lblActivationHeader.Size = new System.Drawing.Size(521, 37);
            this.lblActivationHeader.TabIndex = 7;
            this.lblActivationHeader.Text = "Troubleshooting";
            // 
            // tabItemActivation
            // 
            this.tabItemActivation.AttachedControl = this.pnlActivation;
            this.tabItemActivation.Name = "tabItemActivation";
            this.tabItemActivation.Text = "Activation";
            // 
            // pnlSubscribe
            // 
            this.pnlSubscribe.Controls.Add(this.lblSubscribeInfo);
            this.pnlSubscribe.Controls.Add(this.lblActivationStatus);
            this.pnlSubscribe.Controls.Add(this.lblSubscribeHeader);
            this.pnlSubscribe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSubscribe.Location = new System.Drawing.Point(0, 22);
            this.pnlSubscribe.Name = "pnlSubscribe";
            this.pnlSubscribe.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSubscribe.Size = new System.Drawing.Size(523, 351);
            // 
            // 
            // 
            this.pnlSubscribe.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.pnlSubscribe.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(195)))), ((int)(((byte)(195)))));
            this.pnlSubscribe.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlSubscribe.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.pnlSubscribe.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlSubscribe.Style.GradientAngle = 90;
            this.pnlSubscribe.TabIndex = 6;
            this.pnlSubscribe.TabItem = this.tabItemSubscribe;
            // 
            // lblSubscribeInfo
            // 
            this.lblSubscribeInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblSubscribeInfo.Location = new System.Drawing.Point(33, 108);
            this.lblSubscribeInfo.Name = "lblSubscribeInfo";
            this.lblSubscribeInfo.Size = new System.Drawing.Size(449, 49);
            this.lblSubscribeInfo.TabIndex = 118;
            this.lblSubscribeInfo.Text = "To get a new activation key and to activate your account further. Please subscribe" +
    " or log in.";
            // 
            // lblActivationStatus
            // 
            this.lblActivationStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationStatus.Location = new System.Drawing.Point(33, 73);
            this.lblActivationStatus.Name = "lblActivationStatus";
            this.lblActivationStatus.Size = new System.Drawing.Size(449, 49);
            this.lblActivationStatus.TabIndex = 117;
            this.lblActivationStatus.Text = "You have activated Action3d, with the trial product. Actionpowerstudio is a produ" +
    "ct of Raltatro. ";
            // 
            // lblSubscribeHeader
            // 
            // 
            // 
            // 
            this.lblSubscribeHeader.BackgroundStyle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblSubscribeHeader.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSubscribeHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSubscribeHeader.Location = new System.Drawing.Point(1, 1);
            this.lblSubscribeHeader.Name = "lblSubscribeHeader";
            this.lblSubscribeHeader.Size = new System.Drawing.Size(521, 37);
            this.lblSubscribeHeader.TabIndex = 7;
            this.lblSubscribeHeader.Text = "Troubleshooting";
            // 
            // tabItemSubscribe
            // 
            this.tabItemSubscribe.AttachedControl = this.pnlSubscribe;
            this.tabItemSubscribe.Name = "tabItemSubscribe";
            this.tabItemSubscribe.Text = "Subscribe";
            // 
            // directorySearcher
            // 
            this.directorySearcher.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // lblTroubleshootingInfo
            // 
            this.lblTroubleshootingInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTroubleshootingInfo.Location = new System.Drawing.Point(15, 61);
            this.lblTroubleshootingInfo.Name = "lblTroubleshootingInfo";
            this.lblTroubleshootingInfo.Size = new System.Drawing.Size(474, 182);
            this.lblTroubleshootingInfo.TabIndex = 33;
            this.lblTroubleshootingInfo.Text = "When you encounter any error it will be saved to your apptdata folder Action3d.lo" +
    "g. If you are having trouble, select your Action3d.log and open it in notepad. Y" +
    "our data can be saved to AWS for support or data collection. If you select No, y" +
    "our database will be created on your system. If you select Yes your data will be" +
    " created in the cloud. ";
            // 
            // frmPreference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 390);
            this.Controls.Add(this.tabPreferences);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlNavigation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(638, 417);
            this.MinimumSize = new System.Drawing.Size(638, 417);
            this.Name = "frmPreference";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Action3d.Preferences";
            this.Load += new System.EventHandler(this.frmPreference_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabPreferences)).EndInit();
            this.tabPreferences.ResumeLayout(false);
            this.pnlTroubleshooting.ResumeLayout(false);
            this.pnlTroubleshooting.PerformLayout();
            this.pnlLocations.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlAwsKeys.ResumeLayout(false);
            this.pnlAwsKeys.PerformLayout();
            this.pnlActivation.ResumeLayout(false);
            this.pnlActivation.PerformLayout();
            this.pnlSubscribe.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        private void frmPreference_Load(object d, EventArgs e) {
            try {
                this.btnNavGeneral.Checked = true;
                Type u = typeof(Color);
                PropertyInfo[] i = u.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly);
                foreach (PropertyInfo p in i) {
                    var pp = this.cmbColorScheme.Items.Add(p.Name);
                }
                FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                if (f.Exists) {
                    IniFile m = new IniFile();
                    string t = m.ReadValue("General", "Theme", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg").ToString();
                    string l = m.ReadValue("General", "SplashScreen", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg").ToString();
                    string w = m.ReadValue("General", "LastSlide", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg").ToString();
                    string tooltips = m.ReadValue("General", "ShowToolTip", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                    chkShowTooltips.Checked = Convert.ToBoolean(tooltips);
                    chkSpalshScreen.Checked = Convert.ToBoolean(l);
                    chkLastSlide.Checked = Convert.ToBoolean(w);
                    this.cmbColorScheme.SelectedItem = t;
                    this.txtBuilderLocation.Text = m.ReadValue("Form", "Builderdir", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                    this.txtDesignerLocation.Text = m.ReadValue("Form", "Designerdir", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                    this.txt3dLocation.Text = m.ReadValue("Form", "THREEDdir", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                    string q = m.ReadValue("Troubleshooting", "Save", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");
                    this.chkSaveLog.Checked = Convert.ToBoolean(q);
                    this.txlLogloc.Text = m.ReadValue("Troubleshooting", "FilePath", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Action3d.pg");


                } else {
                    this.cmbColorScheme.SelectedItem = "WhiteSmoke";
                    this.txtDesignerLocation.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Designer";
                    this.txtBuilderLocation.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Builder";
                    this.txt3dLocation.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Graphics3d";
                    this.txlLogloc.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Action3d.log";
                }

                LicenseChecker license = new LicenseChecker();
                license.SetEncryptionKey("888888888888888888888888");
                license.SetProduct(LicenseProduct.ProductId);
                license.Load();

                if (license.Status == LicenseStatus.Valid) {
                    if (license.IsFeatureEnabled(ControlVisibility.ProductKey, false)) {
                        this.txtSerial.Text = "888-888-888-888";
                    } else {
                        string l = "";
                        bool q = license.TryGetValue("Register.First", out l);
                        this.txtRegName.Text = l;
                        l = "";
                        license.TryGetValue("Register.Last", out l);
                        this.txtRegName.Text += l;
                        l = "";
                        bool o = license.TryGetValue("Register.Key", out l);
                        this.txtSerial.Text = l;
                    }
                }
                if (this.chkSaveLog.Checked == true) {
                    this.txlLogloc.Visible = true;
                    this.btnOpenIssue.Visible = true;
                }
                this.txtLogFolder.Text = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CryptoLogger\\RegistryHacking\\");
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }

        }

        private void btnNavGeneral_CheckedChanged(object d, EventArgs e) {
            try {
                if (this.btnNavGeneral.Checked == true) {
                    this.tabPreferences.SelectedTabIndex = 0;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavAccounts_CheckedChanged(object d, EventArgs e) {
            try {
                if (this.btnNavAccounts.Checked == true) {
                    this.tabPreferences.SelectedTabIndex = 1;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavLocations_CheckedChanged(object d, EventArgs e) {
            try {
                if (btnNavLocations.Checked == true) {
                    this.tabPreferences.SelectedTabIndex = 2;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavGeneral_Click(object d, EventArgs e) {
            try {
                SetNavigationChecked(true, false, false, false);
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavAccounts_Click(object d, EventArgs e) {
            try {
                SetNavigationChecked(false, true, false, false);
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavLocations_Click(object d, EventArgs e) {
            try {
                SetNavigationChecked(false, false, true, false);
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void SetNavigationChecked(bool general, bool accounts, bool locations, bool awsKeys) {
            try {
                this.btnNavGeneral.Checked = general;
                this.btnNavAccounts.Checked = accounts;
                this.btnNavLocations.Checked = locations;
                this.btnNavAwsKeys.Checked = awsKeys;
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnOK_Click(object d, EventArgs e) {
            try {
                bool d6 = false;
                bool m6 = false;
                bool v6 = false;
                if (Directory.Exists(this.txtDesignerLocation.Text) == true) {
                    d6 = true;
                } else {
                    DialogResult rs = DevComponents.DotNetBar.MessageBoxEx.Show("Unable to find path:" + this.txtDesignerLocation.Text + ", Please enter a valid path.", "Locations", MessageBoxButtons.OK);
                }

                if (Directory.Exists(this.txtBuilderLocation.Text) == true) {
                    m6 = true;
                } else {
                    DialogResult rs = DevComponents.DotNetBar.MessageBoxEx.Show("Unable to find path:" + this.txtBuilderLocation.Text + ", Please enter a valid path.", "Locations", MessageBoxButtons.OK);
                }
                if (Directory.Exists(this.txt3dLocation.Text) == true) {
                    v6 = true;
                } else {
                    DialogResult rs = DevComponents.DotNetBar.MessageBoxEx.Show("Unable to find path:" + this.txt3dLocation.Text + ", Please enter a valid path.", "Locations", MessageBoxButtons.OK);
                }

                if (d6 == true) {
                    if (m6 == true) {
                        if (v6 == true) {
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                    }
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnBrowseDesigner_Click(object d, EventArgs e) {
            try {
                if (this.folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.txtDesignerLocation.Text = this.folderBrowser.SelectedPath;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnBrowseBuilder_Click(object d, EventArgs e) {
            try {
                if (this.folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.txtBuilderLocation.Text = this.folderBrowser.SelectedPath;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnBrowse3d_Click(object d, EventArgs e) {
            try {
                if (this.folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.txt3dLocation.Text = this.folderBrowser.SelectedPath;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void chkSaveLog_CheckedChanged(object d, EventArgs e) {
            try {
                if (this.chkSaveLog.Checked == true) {
                    this.txlLogloc.Visible = true;
                    this.btnOpenIssue.Visible = true;
                } else {
                    this.txlLogloc.Visible = false;
                    this.btnOpenIssue.Visible = false;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnOpenIssue_Click(object d, EventArgs e) {
            try {
                System.Threading.Thread worker = new System.Threading.Thread(this.CollectIssueLogs);
                worker.IsBackground = true;
                worker.ApartmentState = System.Threading.ApartmentState.STA;
                worker.Start();

            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void CollectIssueLogs() {
            try {
                string logFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CryptoLogger\\RegistryHacking\\";
                string[] logFiles = Directory.GetFiles(logFolder, "*.cp");
                LogUploader uploader = new LogUploader();
                var opened = uploader.OpenRegistryKey("Software\\ActionPowerStudio");
                for (int i = 0; i < logFiles.Length; i++) {
                    FileInfo f = new FileInfo(logFiles[i].ToString());
                    if (f.Exists == true) {
                        uploader.AddFile(logFiles[i]);
                    }
                }
                int n = uploader.Submit("Global", "1");
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void txtTestKeys_TextChanged(object d, EventArgs e) {
            try {
                if (txtTestKeys.Text == "Test Keys") {
                    this.btnTestKeys.Enabled = true;
                } else {
                    this.btnTestKeys.Enabled = false;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnTestKeys_Click(object d, EventArgs e) {
            try {
                LicenseChecker license = new LicenseChecker();
                license.SetEncryptionKey("888888888888888888888888");
                license.SetProduct(LicenseProduct.ProductId);
                license.Load();
                string answer = "";
                string strResult = "";
                string machineId = license.GetMachineId();
                license.RemoveValue("Action3d.encrypted");
                byte[] plainBytes = ASCIIEncoding.UTF8.GetBytes(machineId.Substring(0, 18) + license.GetActivationCount().ToString());
                TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
                tripleDes.Key = ASCIIEncoding.UTF8.GetBytes("REPLACE-WITH-24-BYTE-KEY");
                tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
                tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                ICryptoTransform encryptor = tripleDes.CreateEncryptor();
                byte[] encryptedBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                tripleDes.Clear();
                license.SetValue("Action3d.Encrypted", System.Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length));
                license.Save();
                String[] fieldNames = new String[6];
                String[] fieldValues = new String[6];
                fieldNames[0] = "Action3d.Test";
                fieldValues[0] = machineId;


                try {
                    answer = license.PostRequest("Action3d.Test", fieldNames, fieldValues);
                } catch (Exception) {
                }

                string encoded = System.Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
                int index = 0;
                for (index = 0; index < 6; index++) {
                    strResult = strResult + encoded.Substring(index * 5, 5) + "-";
                }
                strResult = strResult + encoded.Substring(encoded.Length - 2) + "-" + machineId;
                if (answer == "2") {
                    this.lblActivationStatus.Text = "Trial Version Activated.";
                    this.tabPreferences.SelectedTabIndex = 5;
                    AppState.RegistrationPending = true;
                } else {
                    this.txtActivationCode.Text = strResult;
                    this.tabPreferences.SelectedTabIndex = 4;
                    AppState.RegistrationPending = true;
                }




            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnOpenActivationUrl_Click(object d, EventArgs e) {
            try {
                string u = "www.belnotia.example/demopkey.txt?a=" + Uri.EscapeDataString(this.txtActivationCode.Text);
                System.Diagnostics.Process p = System.Diagnostics.Process.Start("http://" + u);
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnSaveActivationFile_Click(object d, EventArgs e) {
            try {
                StreamWriter s = File.CreateText(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\BelnotiaAct.log");
                try {
                    s.WriteLine("==============================");
                    s.WriteLine("Belnotia Action Powerstudio");
                    s.WriteLine("==============================");
                    s.WriteLine("");
                    s.WriteLine("This file is created because you needed Encrypted activation to enter  your license key. Just send your Pkey.txt and your License Key to support@belnotia.example.");
                    s.WriteLine("This file is intended for backup and will not be red by the designer or server.");
                    s.WriteLine("Each account has a unique pkey.txt file associated with it's machineid.");
                    s.WriteLine("");
                    s.WriteLine("==============================");
                    s.WriteLine("");
                    s.WriteLine("Machine ID Activation Phrase:");
                    s.WriteLine("https://www.belnotia.example/demopkey.txt?a=" + this.txtActivationCode.Text);
                }
                finally {
                    if (s != null) {
                        ((IDisposable)s).Dispose();
                    }
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnNavAwsKeys_Click(object d, EventArgs e) {
            SetNavigationChecked(false, false, false, true);
        }

        private void btnNavAwsKeys_CheckedChanged(object d, EventArgs e) {
            try {
                if (this.btnNavAwsKeys.Checked == true) {
                    this.tabPreferences.SelectedTabIndex = 3;
                }
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void btnCreateSupportEmail_Click(object d, EventArgs e) {
            try {
                System.Threading.Thread worker = new System.Threading.Thread(this.CollectSupportLogs);
                worker.IsBackground = true;
                worker.ApartmentState = System.Threading.ApartmentState.STA;
                worker.Start();

            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        private void CollectSupportLogs() {
            try {
                string logFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CryptoLogger\\RegistryHacking\\";

                string[] logFiles = Directory.GetFiles(logFolder, "*.cpep");
                LogUploader uploader = new LogUploader();

                var opened = uploader.OpenRegistryKey("Software\\ActionPowerStudio");
                for (int i = 0; i < logFiles.Length; i++) {
                    FileInfo f = new FileInfo(logFiles[i].ToString());
                    if (f.Exists == true) {
                        uploader.AddFile(logFiles[i]);
                    }
                }
                int n = uploader.Submit("Global", "0");
            } catch (Exception ex) {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
