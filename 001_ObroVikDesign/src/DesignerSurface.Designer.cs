using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ObroVik.Design
{
	internal class DesignerSurface : UserControl
	{
        public bool LockUpdates = false;
        private bool clienSizeRestored = false;
        private System.ComponentModel.IContainer components;
        private DesignerPaneManager bottomPaneManager;
        private Control vsDesigner;
        ImageList activeImageListSmall;
        ImageList activeImageListLarge;
        private ToolStrip mainToolBar;
        private ToolStripButton addCommandBarButton;
        private ToolStripButton addMainMenuButton;
        private ToolStripButton addContextMenuButton;
        private ToolStripButton addExplorerCommandBarButton;
        private ToolStripButton addExplorerMainMenuButton;
        private ToolStripButton addInspectorCommandBarButton;
        private ToolStripButton addInspectorMainMenuButton;
        private ToolStripButton addBuiltInControlButton;
        private ToolStripButton addKeyboardShortcutButton;
        private ToolStripButton addOutlookShortcutButton;
        private ToolStripButton addRibbonTabButton;
        private ToolStripButton addRibbonCommandButton;
        private ToolStripButton addRibbonQATButton;
        private ToolStripButton addRibbonOfficeMenuButton;
        private ToolStripButton addRibbonContextMenuButton;
        private ToolStripButton addSolutionModuleButton;
        private ToolStripButton addExcelManagerButton;
        private ToolStripButton addOutlookManagerButton;
        private ToolStripButton addPPTManagerButton;
        private ToolStripButton addWordManagerButton;
        private ToolStripDropDownButton addEventButton;
        private ToolStripButton helpButton;
        private int minBottomDesignerHeight = 50;
        private int minVSDesignerHeight = 80;
        private bool bottomDesignerEnabled = true;
        private bool topPanelEnabled = true;
        private string dteVersion = string.Empty;

        public DesignerSurface()
		{
			InitializeComponent();
        }

        public DesignerSurface(VisualDesigner visualDesigner, IOleServiceProvider services, System.ComponentModel.Design.IDesignerHost designerHost, Control vsDesigner, string windowName, string dteVersion)
        {
            InitializeComponent();

            this.visualDesigner = visualDesigner;
            this.rootDesigner = this.visualDesigner.RootDesigner;
            this.services = services;
            this.vsDesigner = vsDesigner;
            this.designerHost = designerHost;
            this.windowName = windowName;
            this.dteVersion = dteVersion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Microsoft.Win32.SystemEvents.UserPreferenceChanged -=
                    new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerSurface));
            this.mainToolBar = new ToolStrip();
            this.iconsCTX = new ContextMenuStrip(this.components);
            this.showLargeIconsMenuItem = new ToolStripMenuItem();
            this.imageListSmall = new ImageList(this.components);
            this.addCommandBarButton = new ToolStripButton();
            this.addMainMenuButton = new ToolStripButton();
            this.addContextMenuButton = new ToolStripButton();
            this.addExplorerCommandBarButton = new ToolStripButton();
            this.addExplorerMainMenuButton = new ToolStripButton();
            this.addInspectorCommandBarButton = new ToolStripButton();
            this.addInspectorMainMenuButton = new ToolStripButton();
            this.toolBarButton23 = new ToolStripSeparator();
            this.addBuiltInControlButton = new ToolStripButton();
            this.addKeyboardShortcutButton = new ToolStripButton();
            this.addOutlookShortcutButton = new ToolStripButton();
            this.toolBarButton24 = new ToolStripSeparator();
            this.addRibbonTabButton = new ToolStripButton();
            this.addRibbonCommandButton = new ToolStripButton();
            this.addRibbonQATButton = new ToolStripButton();
            this.addRibbonOfficeMenuButton = new ToolStripButton();
            this.addRibbonContextMenuButton = new ToolStripButton();
            this.addBackstageButton = new ToolStripButton();
            this.addSolutionModuleButton = new ToolStripButton();
            this.addExcelManagerButton = new ToolStripButton();
            this.addOutlookManagerButton = new ToolStripButton();
            this.addPPTManagerButton = new ToolStripButton();
            this.addWordManagerButton = new ToolStripButton();
            this.addEventButton = new ToolStripDropDownButton();
            this.eventsMenuStrip = new ContextMenuStrip(this.components);
            this.addMicrosoftAccessEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftExcelEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftFrontPageEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftInfoPathEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftMapPointToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftOutlookEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftPowerPointEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftProjectEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftPublisherEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftVisioEventsToolStripMenuItem = new ToolStripMenuItem();
            this.addMicrosoftWordEventsToolStripMenuItem = new ToolStripMenuItem();
            this.toolBarButton25 = new ToolStripSeparator();
            this.helpButton = new ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.BottomLayout = new ObroVik.Design.BottomLayout();
            this.eventsMenuStrip_11 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addMicrosoftAccessEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftExcelEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftMapPointToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftOutlookEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftProjectEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftPublisherEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftVisioEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addMicrosoftWordEventsToolStripMenuItem_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge_11 = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmall_11 = new System.Windows.Forms.ImageList(this.components);
            this.BottomUISplitter = new ObroVik.Design.BottomUISplitter();
            this.mainToolBar.SuspendLayout();
            this.iconsCTX.SuspendLayout();
            this.eventsMenuStrip.SuspendLayout();
            this.eventsMenuStrip_11.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolBar
            // 
            this.mainToolBar.ContextMenuStrip = this.iconsCTX;
            this.mainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolBar.ImageList = this.imageListSmall;
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addCommandBarButton,
            this.addMainMenuButton,
            this.addContextMenuButton,
            this.addExplorerCommandBarButton,
            this.addExplorerMainMenuButton,
            this.addInspectorCommandBarButton,
            this.addInspectorMainMenuButton,
            this.toolBarButton23,
            this.addBuiltInControlButton,
            this.addKeyboardShortcutButton,
            this.addOutlookShortcutButton,
            this.toolBarButton24,
            this.addRibbonTabButton,
            this.addRibbonCommandButton,
            this.addRibbonQATButton,
            this.addRibbonOfficeMenuButton,
            this.addRibbonContextMenuButton,
            this.addBackstageButton,
            this.addSolutionModuleButton,
            this.addExcelManagerButton,
            this.addOutlookManagerButton,
            this.addPPTManagerButton,
            this.addWordManagerButton,
            this.addEventButton,
            this.toolBarButton25,
            this.helpButton});
            this.mainToolBar.Location = new System.Drawing.Point(0, 2);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.mainToolBar.Size = new System.Drawing.Size(913, 25);
            this.mainToolBar.TabIndex = 0;
            this.mainToolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolBar_ItemClicked);
            // 
            // iconsCTX
            // 
            this.iconsCTX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLargeIconsMenuItem});
            this.iconsCTX.Name = "iconsCTX";
            this.iconsCTX.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.iconsCTX.Size = new System.Drawing.Size(164, 26);
            this.iconsCTX.Text = "Show large icons";
            // 
            // showLargeIconsMenuItem
            // 
            this.showLargeIconsMenuItem.Name = "showLargeIconsMenuItem";
            this.showLargeIconsMenuItem.Size = new System.Drawing.Size(163, 22);
            this.showLargeIconsMenuItem.Text = "Show large icons";
            this.showLargeIconsMenuItem.Click += new System.EventHandler(this.showLargeIconsMenuItem_Click);
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "CommandBar.ico");
            this.imageListSmall.Images.SetKeyName(1, "TadxMainMenu.ico");
            this.imageListSmall.Images.SetKeyName(2, "TadxContextMenu.ico");
            this.imageListSmall.Images.SetKeyName(3, "OlExplorerCommandBar.ico");
            this.imageListSmall.Images.SetKeyName(4, "TadxOLExplorerMainMenu.ico");
            this.imageListSmall.Images.SetKeyName(5, "OlInspectorCommandBar.ico");
            this.imageListSmall.Images.SetKeyName(6, "TadxOLInspectorMainMenu.ico");
            this.imageListSmall.Images.SetKeyName(7, "BuiltinControl.ico");
            this.imageListSmall.Images.SetKeyName(8, "Shortcut.ico");
            this.imageListSmall.Images.SetKeyName(9, "OlShortcutManager.ico");
            this.imageListSmall.Images.SetKeyName(10, "RibbonTab.ico");
            this.imageListSmall.Images.SetKeyName(11, "RibbonCommand.ico");
            this.imageListSmall.Images.SetKeyName(12, "RibbonQAT.ico");
            this.imageListSmall.Images.SetKeyName(13, "RibbonOfficeMenu.ico");
            this.imageListSmall.Images.SetKeyName(14, "RibbonContextMenu.ico");
            this.imageListSmall.Images.SetKeyName(15, "BackstageView.ico");
            this.imageListSmall.Images.SetKeyName(16, "ADXSolutionModule.ico");
            this.imageListSmall.Images.SetKeyName(17, "ADXExcelTaskPanesManager16.ico");
            this.imageListSmall.Images.SetKeyName(18, "ADXOlFormsManager16.ico");
            this.imageListSmall.Images.SetKeyName(19, "ADXPowerPointTaskPanesManager16.ico");
            this.imageListSmall.Images.SetKeyName(20, "ADXWordTaskPanesManager16.ico");
            this.imageListSmall.Images.SetKeyName(21, "Events_small.ico");
            this.imageListSmall.Images.SetKeyName(22, "help_panel_16.ico");
            // 
            // addCommandBarButton
            // 
            this.addCommandBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addCommandBarButton.ImageIndex = 0;
            this.addCommandBarButton.Name = "addCommandBarButton";
            this.addCommandBarButton.Size = new System.Drawing.Size(23, 22);
            this.addCommandBarButton.Tag = "";
            this.addCommandBarButton.ToolTipText = "ADXCommandBar\nAllows adding custom controls to a custom or built-in command bar" +
    " in one or more Office applications.";
            // 
            // addMainMenuButton
            // 
            this.addMainMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addMainMenuButton.ImageIndex = 1;
            this.addMainMenuButton.Name = "addMainMenuButton";
            this.addMainMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addMainMenuButton.Tag = "";
            this.addMainMenuButton.ToolTipText = "ADXMainMenu\nAllows adding custom items to the specified main menu of a specified" +
    " pre-Ribbon Office application.";
            // 
            // addContextMenuButton
            // 
            this.addContextMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addContextMenuButton.ImageIndex = 2;
            this.addContextMenuButton.Name = "addContextMenuButton";
            this.addContextMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addContextMenuButton.Tag = "";
            this.addContextMenuButton.ToolTipText = "ADXContextMenu\nAllows adding custom items to the specified context menu of a sp" +
    "ecified Office application. In Office 2010 and 2013,\ncustom items are added af" +
    "ter all existing items, built-in and custom.";
            // 
            // addExplorerCommandBarButton
            // 
            this.addExplorerCommandBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addExplorerCommandBarButton.ImageIndex = 3;
            this.addExplorerCommandBarButton.Name = "addExplorerCommandBarButton";
            this.addExplorerCommandBarButton.Size = new System.Drawing.Size(23, 22);
            this.addExplorerCommandBarButton.Tag = "";
            this.addExplorerCommandBarButton.ToolTipText = "ADXOlExplorerCommandBar\nCreates a custom or connects to an existing command bar" +
    " in Explorer windows of a pre-Ribbon Outlook.";
            // 
            // addExplorerMainMenuButton
            // 
            this.addExplorerMainMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addExplorerMainMenuButton.ImageIndex = 4;
            this.addExplorerMainMenuButton.Name = "addExplorerMainMenuButton";
            this.addExplorerMainMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addExplorerMainMenuButton.Tag = "";
            this.addExplorerMainMenuButton.ToolTipText = "ADXOlExplorerMainMenu\nAllows adding custom items to the main menu in Explorer w" +
    "indows of a pre-Ribbon Outlook version.";
            // 
            // addInspectorCommandBarButton
            // 
            this.addInspectorCommandBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addInspectorCommandBarButton.ImageIndex = 5;
            this.addInspectorCommandBarButton.Name = "addInspectorCommandBarButton";
            this.addInspectorCommandBarButton.Size = new System.Drawing.Size(23, 22);
            this.addInspectorCommandBarButton.Tag = "";
            this.addInspectorCommandBarButton.ToolTipText = "ADXOlInspectorCommandBar\nCreates a custom or connects to an existing command bar" +
    " in Inspector windows of a pre-Ribbon Outlook version.";
            // 
            // addInspectorMainMenuButton
            // 
            this.addInspectorMainMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addInspectorMainMenuButton.ImageIndex = 6;
            this.addInspectorMainMenuButton.Name = "addInspectorMainMenuButton";
            this.addInspectorMainMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addInspectorMainMenuButton.Tag = "";
            this.addInspectorMainMenuButton.ToolTipText = "ADXOlInspectorMainMenu\nAllows adding custom items to the main menu in Inspector " +
    "windows of a pre-Ribbon Outlook version.";
            // 
            // toolBarButton23
            // 
            this.toolBarButton23.Name = "toolBarButton23";
            this.toolBarButton23.Size = new System.Drawing.Size(6, 25);
            // 
            // addBuiltInControlButton
            // 
            this.addBuiltInControlButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addBuiltInControlButton.ImageIndex = 7;
            this.addBuiltInControlButton.Name = "addBuiltInControlButton";
            this.addBuiltInControlButton.Size = new System.Drawing.Size(23, 22);
            this.addBuiltInControlButton.Tag = "";
            this.addBuiltInControlButton.ToolTipText = "ADXBuiltInControl\nAllows intercepting events of a specified built-in command bar" +
    " control.";
            // 
            // addKeyboardShortcutButton
            // 
            this.addKeyboardShortcutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addKeyboardShortcutButton.ImageIndex = 8;
            this.addKeyboardShortcutButton.Name = "addKeyboardShortcutButton";
            this.addKeyboardShortcutButton.Size = new System.Drawing.Size(23, 22);
            this.addKeyboardShortcutButton.Tag = "";
            this.addKeyboardShortcutButton.ToolTipText = "ADXKeyboardShortcut\nAllows intercepting a specified keyboard shortcut.";
            // 
            // addOutlookShortcutButton
            // 
            this.addOutlookShortcutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addOutlookShortcutButton.ImageIndex = 9;
            this.addOutlookShortcutButton.Name = "addOutlookShortcutButton";
            this.addOutlookShortcutButton.Size = new System.Drawing.Size(23, 22);
            this.addOutlookShortcutButton.Tag = "";
            this.addOutlookShortcutButton.ToolTipText = "ADXOlBarShortcutManager\nAllows adding custom groups to the Shortcut area on the" +
    " Outlook Bar.";
            // 
            // toolBarButton24
            // 
            this.toolBarButton24.Name = "toolBarButton24";
            this.toolBarButton24.Size = new System.Drawing.Size(6, 25);
            // 
            // addRibbonTabButton
            // 
            this.addRibbonTabButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRibbonTabButton.ImageIndex = 10;
            this.addRibbonTabButton.Name = "addRibbonTabButton";
            this.addRibbonTabButton.Size = new System.Drawing.Size(23, 22);
            this.addRibbonTabButton.Tag = "";
            this.addRibbonTabButton.ToolTipText = "ADXRibbonTab\nAllows adding custom Ribbon controls to a custom or built-in Ribbon" +
    " tab.";
            // 
            // addRibbonCommandButton
            // 
            this.addRibbonCommandButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRibbonCommandButton.ImageIndex = 11;
            this.addRibbonCommandButton.Name = "addRibbonCommandButton";
            this.addRibbonCommandButton.Size = new System.Drawing.Size(23, 22);
            this.addRibbonCommandButton.Tag = "";
            this.addRibbonCommandButton.ToolTipText = "ADXRibbonCommand\nAllows intercepting events of some built-in Ribbon controls.";
            // 
            // addRibbonQATButton
            // 
            this.addRibbonQATButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRibbonQATButton.ImageIndex = 12;
            this.addRibbonQATButton.Name = "addRibbonQATButton";
            this.addRibbonQATButton.Size = new System.Drawing.Size(23, 22);
            this.addRibbonQATButton.Tag = "";
            this.addRibbonQATButton.ToolTipText = "ADXRibbonQuickAccessToolbar\nAllows adding custom Ribbon controls onto the Quic" +
    "k Access Toolbar (QAT). This requires setting the\nStartFromScratch property of t" +
    "he add-in module.";
            // 
            // addRibbonOfficeMenuButton
            // 
            this.addRibbonOfficeMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRibbonOfficeMenuButton.ImageIndex = 13;
            this.addRibbonOfficeMenuButton.Name = "addRibbonOfficeMenuButton";
            this.addRibbonOfficeMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addRibbonOfficeMenuButton.Tag = "";
            this.addRibbonOfficeMenuButton.ToolTipText = "ADXRibbonOfficeMenu\nAllows adding custom Ribbon controls to the Ribbon Office Me" +
    "nu in Office 2007.";
            // 
            // addRibbonContextMenuButton
            // 
            this.addRibbonContextMenuButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addRibbonContextMenuButton.ImageIndex = 14;
            this.addRibbonContextMenuButton.Name = "addRibbonContextMenuButton";
            this.addRibbonContextMenuButton.Size = new System.Drawing.Size(23, 22);
            this.addRibbonContextMenuButton.Tag = "";
            this.addRibbonContextMenuButton.ToolTipText = "ADXRibbonContextMenu\nAllows adding custom controls to specified context menus i" +
    "n Office 2010 and 2013.";
            // 
            // addBackstageButton
            // 
            this.addBackstageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addBackstageButton.ImageIndex = 15;
            this.addBackstageButton.Name = "addBackstageButton";
            this.addBackstageButton.Size = new System.Drawing.Size(23, 22);
            this.addBackstageButton.ToolTipText = "ADXBackstageView\nAllows adding custom controls to specified BackStage Views in O" +
    "ffice 2010 and 2013.";
            // 
            // addSolutionModuleButton
            // 
            this.addSolutionModuleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addSolutionModuleButton.ImageIndex = 16;
            this.addSolutionModuleButton.Name = "addSolutionModuleButton";
            this.addSolutionModuleButton.Size = new System.Drawing.Size(23, 22);
            this.addSolutionModuleButton.Tag = "";
            this.addSolutionModuleButton.ToolTipText = "ADXOLSolutionModule\nCreates a Solution Module in Outlook 2010 and 2013.";
            // 
            // addExcelManagerButton
            // 
            this.addExcelManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addExcelManagerButton.ImageIndex = 17;
            this.addExcelManagerButton.Name = "addExcelManagerButton";
            this.addExcelManagerButton.Size = new System.Drawing.Size(23, 22);
            this.addExcelManagerButton.Tag = "";
            this.addExcelManagerButton.ToolTipText = "ADXExcelTaskPanesManager\nEnables the developer to create Advanced Panes for Exce" +
    "l 2000-2013.";
            // 
            // addOutlookManagerButton
            // 
            this.addOutlookManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addOutlookManagerButton.ImageIndex = 18;
            this.addOutlookManagerButton.Name = "addOutlookManagerButton";
            this.addOutlookManagerButton.Size = new System.Drawing.Size(23, 22);
            this.addOutlookManagerButton.Tag = "";
            this.addOutlookManagerButton.ToolTipText = "ADXOlFormsManager\nEnables the developer to create Advanced Form and View Region" +
    "s for Outlook 2000-2013.";
            // 
            // addPPTManagerButton
            // 
            this.addPPTManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addPPTManagerButton.ImageIndex = 19;
            this.addPPTManagerButton.Name = "addPPTManagerButton";
            this.addPPTManagerButton.Size = new System.Drawing.Size(23, 22);
            this.addPPTManagerButton.Tag = "";
            this.addPPTManagerButton.ToolTipText = "ADXPowerPointTaskPanesManager\nEnables the developer to create Advanced Panes for" +
    " PowerPoint 2000-2013.";
            // 
            // addWordManagerButton
            // 
            this.addWordManagerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addWordManagerButton.ImageIndex = 20;
            this.addWordManagerButton.Name = "addWordManagerButton";
            this.addWordManagerButton.Size = new System.Drawing.Size(23, 22);
            this.addWordManagerButton.Tag = "";
            this.addWordManagerButton.ToolTipText = "ADXWordTaskPanesManager\nEnables the developer to create Advanced Panes for Word" +
    " 2000-2013.";
            // 
            // addEventButton
            // 
            this.addEventButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addEventButton.DropDown = this.eventsMenuStrip;
            this.addEventButton.ImageIndex = 21;
            this.addEventButton.Name = "addEventButton";
            this.addEventButton.Size = new System.Drawing.Size(29, 22);
            this.addEventButton.ToolTipText = "Application-level events\nEnables the developer to intercept application-level " +
    "events for any given Office application.";
            // 
            // eventsMenuStrip
            // 
            this.eventsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                              this.addMicrosoftAccessEventsToolStripMenuItem,
                                                                                              this.addMicrosoftExcelEventsToolStripMenuItem,
                                                                                              this.addMicrosoftFrontPageEventsToolStripMenuItem,
                                                                                              this.addMicrosoftInfoPathEventsToolStripMenuItem,
                                                                                              this.addMicrosoftMapPointToolStripMenuItem,
                                                                                              this.addMicrosoftOutlookEventsToolStripMenuItem,
                                                                                              this.addMicrosoftPowerPointEventsToolStripMenuItem,
                                                                                              this.addMicrosoftProjectEventsToolStripMenuItem,
                                                                                              this.addMicrosoftPublisherEventsToolStripMenuItem,
                                                                                              this.addMicrosoftVisioEventsToolStripMenuItem,
                                                                                              this.addMicrosoftWordEventsToolStripMenuItem});
            this.eventsMenuStrip.Name = "eventsMenuStrip";
            this.eventsMenuStrip.OwnerItem = this.addEventButton;
            this.eventsMenuStrip.Size = new System.Drawing.Size(227, 246);
            this.eventsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.eventsMenuStrip_Opening);
            //
            // addMicrosoftAccessEventsToolStripMenuItem
            //
            this.addMicrosoftAccessEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftAccessEventsToolStripMenuItem.Image")));
            this.addMicrosoftAccessEventsToolStripMenuItem.Name = "addMicrosoftAccessEventsToolStripMenuItem";
            this.addMicrosoftAccessEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftAccessEventsToolStripMenuItem.Tag = "Access";
            this.addMicrosoftAccessEventsToolStripMenuItem.Text = "Microsoft Access events";
            this.addMicrosoftAccessEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftExcelEventsToolStripMenuItem
            //
            this.addMicrosoftExcelEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftExcelEventsToolStripMenuItem.Image")));
            this.addMicrosoftExcelEventsToolStripMenuItem.Name = "addMicrosoftExcelEventsToolStripMenuItem";
            this.addMicrosoftExcelEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftExcelEventsToolStripMenuItem.Tag = "Excel";
            this.addMicrosoftExcelEventsToolStripMenuItem.Text = "Microsoft Excel events";
            this.addMicrosoftExcelEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftFrontPageEventsToolStripMenuItem
            //
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftFrontPageEventsToolStripMenuItem.Image")));
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Name = "addMicrosoftFrontPageEventsToolStripMenuItem";
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Tag = "FrontPage";
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Text = "Microsoft FrontPage events";
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftInfoPathEventsToolStripMenuItem
            //
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftInfoPathEventsToolStripMenuItem.Image")));
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Name = "addMicrosoftInfoPathEventsToolStripMenuItem";
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Tag = "InfoPath";
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Text = "Microsoft InfoPath events";
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftMapPointToolStripMenuItem
            //
            this.addMicrosoftMapPointToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftMapPointToolStripMenuItem.Image")));
            this.addMicrosoftMapPointToolStripMenuItem.Name = "addMicrosoftMapPointToolStripMenuItem";
            this.addMicrosoftMapPointToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftMapPointToolStripMenuItem.Tag = "MapPoint";
            this.addMicrosoftMapPointToolStripMenuItem.Text = "Microsoft MapPoint events";
            this.addMicrosoftMapPointToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftOutlookEventsToolStripMenuItem
            //
            this.addMicrosoftOutlookEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftOutlookEventsToolStripMenuItem.Image")));
            this.addMicrosoftOutlookEventsToolStripMenuItem.Name = "addMicrosoftOutlookEventsToolStripMenuItem";
            this.addMicrosoftOutlookEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftOutlookEventsToolStripMenuItem.Tag = "Outlook";
            this.addMicrosoftOutlookEventsToolStripMenuItem.Text = "Microsoft Outlook events";
            this.addMicrosoftOutlookEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftPowerPointEventsToolStripMenuItem
            //
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftPowerPointEventsToolStripMenuItem.Image")));
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Name = "addMicrosoftPowerPointEventsToolStripMenuItem";
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Tag = "PowerPoint";
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Text = "Microsoft PowerPoint events";
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftProjectEventsToolStripMenuItem
            //
            this.addMicrosoftProjectEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftProjectEventsToolStripMenuItem.Image")));
            this.addMicrosoftProjectEventsToolStripMenuItem.Name = "addMicrosoftProjectEventsToolStripMenuItem";
            this.addMicrosoftProjectEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftProjectEventsToolStripMenuItem.Tag = "Project";
            this.addMicrosoftProjectEventsToolStripMenuItem.Text = "Microsoft Project events";
            this.addMicrosoftProjectEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftPublisherEventsToolStripMenuItem
            //
            this.addMicrosoftPublisherEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftPublisherEventsToolStripMenuItem.Image")));
            this.addMicrosoftPublisherEventsToolStripMenuItem.Name = "addMicrosoftPublisherEventsToolStripMenuItem";
            this.addMicrosoftPublisherEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftPublisherEventsToolStripMenuItem.Tag = "Publisher";
            this.addMicrosoftPublisherEventsToolStripMenuItem.Text = "Microsoft Publisher events";
            this.addMicrosoftPublisherEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftVisioEventsToolStripMenuItem
            //
            this.addMicrosoftVisioEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftVisioEventsToolStripMenuItem.Image")));
            this.addMicrosoftVisioEventsToolStripMenuItem.Name = "addMicrosoftVisioEventsToolStripMenuItem";
            this.addMicrosoftVisioEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftVisioEventsToolStripMenuItem.Tag = "Visio";
            this.addMicrosoftVisioEventsToolStripMenuItem.Text = "Microsoft Visio events";
            this.addMicrosoftVisioEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            //
            // addMicrosoftWordEventsToolStripMenuItem
            //
            this.addMicrosoftWordEventsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftWordEventsToolStripMenuItem.Image")));
            this.addMicrosoftWordEventsToolStripMenuItem.Name = "addMicrosoftWordEventsToolStripMenuItem";
            this.addMicrosoftWordEventsToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftWordEventsToolStripMenuItem.Tag = "Word";
            this.addMicrosoftWordEventsToolStripMenuItem.Text = "Microsoft Word events";
            this.addMicrosoftWordEventsToolStripMenuItem.Click += new System.EventHandler(this.eventsMenuStripItem_click);

            // 
            // toolBarButton25
            // 
            this.toolBarButton25.Name = "toolBarButton25";
            this.toolBarButton25.Size = new System.Drawing.Size(6, 25);
            // 
            // helpButton
            // 
            this.helpButton.Checked = true;
            this.helpButton.CheckOnClick = true;
            this.helpButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpButton.ImageIndex = 22;
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(23, 22);
            this.helpButton.ToolTipText = "Help panel";
            this.helpButton.CheckedChanged += new System.EventHandler(this.helpButton_CheckedChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 27);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(913, 1);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Enabled = false;
            this.splitter2.Location = new System.Drawing.Point(0, 1);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(913, 1);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "CommandBar.bmp");
            this.imageListLarge.Images.SetKeyName(1, "MainMenu.bmp");
            this.imageListLarge.Images.SetKeyName(2, "ContextMenu.bmp");
            this.imageListLarge.Images.SetKeyName(3, "OlExplorerCommandBar.bmp");
            this.imageListLarge.Images.SetKeyName(4, "OlExplorerMainMenu.bmp");
            this.imageListLarge.Images.SetKeyName(5, "OlInspectorCommandBar.bmp");
            this.imageListLarge.Images.SetKeyName(6, "OlInspectorMainMenu.bmp");
            this.imageListLarge.Images.SetKeyName(7, "BuiltinControl.bmp");
            this.imageListLarge.Images.SetKeyName(8, "Shortcut.bmp");
            this.imageListLarge.Images.SetKeyName(9, "OlShortcutManager.bmp");
            this.imageListLarge.Images.SetKeyName(10, "RibbonTabToolButton_large.ico");
            this.imageListLarge.Images.SetKeyName(11, "RibbonCommand.ico");
            this.imageListLarge.Images.SetKeyName(12, "RibbonQAT.bmp");
            this.imageListLarge.Images.SetKeyName(13, "RibbonOfficeMenu.bmp");
            this.imageListLarge.Images.SetKeyName(14, "RibbonContextMenu.bmp");
            this.imageListLarge.Images.SetKeyName(15, "BackstageView_1.ico");
            this.imageListLarge.Images.SetKeyName(16, "ADXSolutionModule.bmp");
            this.imageListLarge.Images.SetKeyName(17, "ADXExcelTaskPanesManager_1.ico");
            this.imageListLarge.Images.SetKeyName(18, "ADXOlFormsManager_1.ico");
            this.imageListLarge.Images.SetKeyName(19, "ADXPowerPointTaskPanesManager_1.ico");
            this.imageListLarge.Images.SetKeyName(20, "ADXWordTaskPanesManager_1.ico");
            this.imageListLarge.Images.SetKeyName(21, "Events_large.ico");
            this.imageListLarge.Images.SetKeyName(22, "help_panel_32.ico");
            // 
            // BottomLayout
            // 
            this.BottomLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomLayout.Location = new System.Drawing.Point(0, 101);
            this.BottomLayout.Margin = new System.Windows.Forms.Padding(4);
            this.BottomLayout.Name = "BottomLayout";
            this.BottomLayout.Size = new System.Drawing.Size(913, 50);
            this.BottomLayout.TabIndex = 2;
            // 
            // eventsMenuStrip_11
            // 
            this.eventsMenuStrip_11.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addMicrosoftAccessEventsToolStripMenuItem_11,
            this.addMicrosoftExcelEventsToolStripMenuItem_11,
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11,
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11,
            this.addMicrosoftMapPointToolStripMenuItem_11,
            this.addMicrosoftOutlookEventsToolStripMenuItem_11,
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11,
            this.addMicrosoftProjectEventsToolStripMenuItem_11,
            this.addMicrosoftPublisherEventsToolStripMenuItem_11,
            this.addMicrosoftVisioEventsToolStripMenuItem_11,
            this.addMicrosoftWordEventsToolStripMenuItem_11});
            this.eventsMenuStrip_11.Name = "eventsMenuStrip";
            this.eventsMenuStrip_11.Size = new System.Drawing.Size(227, 246);
            this.eventsMenuStrip_11.Opening += new System.ComponentModel.CancelEventHandler(this.eventsMenuStrip_Opening);
            // 
            // addMicrosoftAccessEventsToolStripMenuItem_11
            // 
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftAccessEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Name = "addMicrosoftAccessEventsToolStripMenuItem_11";
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Tag = "Access";
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Text = "Microsoft Access events";
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftExcelEventsToolStripMenuItem_11
            // 
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftExcelEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Name = "addMicrosoftExcelEventsToolStripMenuItem_11";
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Tag = "Excel";
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Text = "Microsoft Excel events";
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftFrontPageEventsToolStripMenuItem_11
            // 
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftFrontPageEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Name = "addMicrosoftFrontPageEventsToolStripMenuItem_11";
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Tag = "FrontPage";
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Text = "Microsoft FrontPage events";
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftInfoPathEventsToolStripMenuItem_11
            // 
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftInfoPathEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Name = "addMicrosoftInfoPathEventsToolStripMenuItem_11";
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Tag = "InfoPath";
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Text = "Microsoft InfoPath events";
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftMapPointToolStripMenuItem_11
            // 
            this.addMicrosoftMapPointToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftMapPointToolStripMenuItem_11.Image")));
            this.addMicrosoftMapPointToolStripMenuItem_11.Name = "addMicrosoftMapPointToolStripMenuItem_11";
            this.addMicrosoftMapPointToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftMapPointToolStripMenuItem_11.Tag = "MapPoint";
            this.addMicrosoftMapPointToolStripMenuItem_11.Text = "Microsoft MapPoint events";
            this.addMicrosoftMapPointToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftOutlookEventsToolStripMenuItem_11
            // 
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftOutlookEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Name = "addMicrosoftOutlookEventsToolStripMenuItem_11";
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Tag = "Outlook";
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Text = "Microsoft Outlook events";
            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftPowerPointEventsToolStripMenuItem_11
            // 
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftPowerPointEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Name = "addMicrosoftPowerPointEventsToolStripMenuItem_11";
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Tag = "PowerPoint";
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Text = "Microsoft PowerPoint events";
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftProjectEventsToolStripMenuItem_11
            // 
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftProjectEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Name = "addMicrosoftProjectEventsToolStripMenuItem_11";
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Tag = "Project";
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Text = "Microsoft Project events";
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftPublisherEventsToolStripMenuItem_11
            // 
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftPublisherEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Name = "addMicrosoftPublisherEventsToolStripMenuItem_11";
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Tag = "Publisher";
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Text = "Microsoft Publisher events";
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftVisioEventsToolStripMenuItem_11
            // 
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftVisioEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Name = "addMicrosoftVisioEventsToolStripMenuItem_11";
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Tag = "Visio";
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Text = "Microsoft Visio events";
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // addMicrosoftWordEventsToolStripMenuItem_11
            // 
            this.addMicrosoftWordEventsToolStripMenuItem_11.Image = ((System.Drawing.Image)(resources.GetObject("addMicrosoftWordEventsToolStripMenuItem_11.Image")));
            this.addMicrosoftWordEventsToolStripMenuItem_11.Name = "addMicrosoftWordEventsToolStripMenuItem_11";
            this.addMicrosoftWordEventsToolStripMenuItem_11.Size = new System.Drawing.Size(226, 22);
            this.addMicrosoftWordEventsToolStripMenuItem_11.Tag = "Word";
            this.addMicrosoftWordEventsToolStripMenuItem_11.Text = "Microsoft Word events";
            this.addMicrosoftWordEventsToolStripMenuItem_11.Click += new System.EventHandler(this.eventsMenuStripItem_click);
            // 
            // imageListLarge_11
            // 
            this.imageListLarge_11.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge_11.ImageStream")));
            this.imageListLarge_11.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge_11.Images.SetKeyName(0, "CommandBar-11.ico");
            this.imageListLarge_11.Images.SetKeyName(1, "MainMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(2, "ContextMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(3, "OlExplorerCommandBar-11.ico");
            this.imageListLarge_11.Images.SetKeyName(4, "OlExplorerMainMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(5, "OlInspectorCommandBar-11.ico");
            this.imageListLarge_11.Images.SetKeyName(6, "OlInspectorMainMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(7, "BuiltinControl-11.ico");
            this.imageListLarge_11.Images.SetKeyName(8, "Shortcut-11.ico");
            this.imageListLarge_11.Images.SetKeyName(9, "OlShortcutManager-11.ico");
            this.imageListLarge_11.Images.SetKeyName(10, "RibbonTab-11.ico");
            this.imageListLarge_11.Images.SetKeyName(11, "RibbonCommand-11.ico");
            this.imageListLarge_11.Images.SetKeyName(12, "RibbonQAT-11.ico");
            this.imageListLarge_11.Images.SetKeyName(13, "RibbonOfficeMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(14, "RibbonContextMenu-11.ico");
            this.imageListLarge_11.Images.SetKeyName(15, "BackstageView-11.ico");
            this.imageListLarge_11.Images.SetKeyName(16, "ADXSolutionModule-11.ico");
            this.imageListLarge_11.Images.SetKeyName(17, "ADXExcelTaskPanesManager-11.ico");
            this.imageListLarge_11.Images.SetKeyName(18, "ADXOlFormsManager-11.ico");
            this.imageListLarge_11.Images.SetKeyName(19, "ADXPowerPointTaskPanesManager-11.ico");
            this.imageListLarge_11.Images.SetKeyName(20, "ADXWordTaskPanesManager-11.ico");
            this.imageListLarge_11.Images.SetKeyName(21, "Events_large-11.ico");
            this.imageListLarge_11.Images.SetKeyName(22, "help_panel_32x32-11.ico");
            // 
            // imageListSmall_11
            // 
            this.imageListSmall_11.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall_11.ImageStream")));
            this.imageListSmall_11.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall_11.Images.SetKeyName(0, "CommandBar-11.ico");
            this.imageListSmall_11.Images.SetKeyName(1, "MainMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(2, "ContextMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(3, "OlExplorerCommandBar-11.ico");
            this.imageListSmall_11.Images.SetKeyName(4, "OlExplorerMainMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(5, "OlInspectorCommandBar-11.ico");
            this.imageListSmall_11.Images.SetKeyName(6, "OlInspectorMainMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(7, "BuiltinControl-11.ico");
            this.imageListSmall_11.Images.SetKeyName(8, "Shortcut-11.ico");
            this.imageListSmall_11.Images.SetKeyName(9, "OlShortcutManager-11.ico");
            this.imageListSmall_11.Images.SetKeyName(10, "RibbonTab-11.ico");
            this.imageListSmall_11.Images.SetKeyName(11, "RibbonCommand-11.ico");
            this.imageListSmall_11.Images.SetKeyName(12, "RibbonQAT-11.ico");
            this.imageListSmall_11.Images.SetKeyName(13, "RibbonOfficeMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(14, "RibbonContextMenu-11.ico");
            this.imageListSmall_11.Images.SetKeyName(15, "BackstageView-11.ico");
            this.imageListSmall_11.Images.SetKeyName(16, "ADXSolutionModule-11.ico");
            this.imageListSmall_11.Images.SetKeyName(17, "ADXExcelTaskPanesManager-11.ico");
            this.imageListSmall_11.Images.SetKeyName(18, "ADXOlFormsManager-11.ico");
            this.imageListSmall_11.Images.SetKeyName(19, "ADXPowerPointTaskPanesManager-11.ico");
            this.imageListSmall_11.Images.SetKeyName(20, "ADXWordTaskPanesManager-11.ico");
            this.imageListSmall_11.Images.SetKeyName(21, "Events_small-11.ico");
            this.imageListSmall_11.Images.SetKeyName(22, "help_panel_16x16-11.ico");
            // 
            // BottomUISplitter
            // 
            this.BottomUISplitter.BackColor = System.Drawing.SystemColors.ControlDark;
            this.BottomUISplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomUISplitter.Location = new System.Drawing.Point(0, 96);
            this.BottomUISplitter.Name = "BottomUISplitter";
            this.BottomUISplitter.Size = new System.Drawing.Size(913, 5);
            this.BottomUISplitter.TabIndex = 3;
            this.BottomUISplitter.TabStop = false;
            // 
            // DesignerSurface
            // 
            this.Controls.Add(this.BottomUISplitter);
            this.Controls.Add(this.BottomLayout);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.splitter2);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DesignerSurface";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.Size = new System.Drawing.Size(913, 151);
            this.Load += new System.EventHandler(this.DesignerSurface_Load);
            this.VisibleChanged += new System.EventHandler(this.DesignerSurface_VisibleChanged);
            this.ClientSizeChanged += new System.EventHandler(this.DesignerSurface_ClientSizeChanged);
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.iconsCTX.ResumeLayout(false);
            this.eventsMenuStrip.ResumeLayout(false);
            this.eventsMenuStrip_11.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        public string DTEVersion
        {
            get { return dteVersion; }
        }

        public int MinBottomDesignerHeight
        {
            get { return minBottomDesignerHeight; }
        }

        public bool IsHelpPanelVisible
        {
            get
            {
                return (helpButton != null && helpButton.Checked);
            }
            set
            {
                if (helpButton != null)
                {
                    helpButton.Checked = value;
                }
            }
        }

        private int GetMajorDTEVersion()
        {
            try
            {
                string[] ver = dteVersion.Split(new char[] { '.' });
                if (ver.Length > 0)
                {
                    return Convert.ToInt32(ver[0]);
                }
            }
                // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception) 
            {}

            return 8;
        }

		private void DesignerSurface_Load(object sender, System.EventArgs e)
		{
            if (GetMajorDTEVersion() <= 10)
            {
                this.activeImageListSmall = this.imageListSmall;
                this.activeImageListLarge = this.imageListLarge;
                this.addEventButton.DropDown = this.eventsMenuStrip;
            }
            else
            {
                this.activeImageListSmall = this.imageListSmall_11;
                this.activeImageListLarge = this.imageListLarge_11;
                this.addEventButton.DropDown = this.eventsMenuStrip_11;
            }

            if (this.showLargeIconsMenuItem.Checked)
            {
                this.mainToolBar.ImageList = this.activeImageListLarge;
            }
            else
            {
                this.mainToolBar.ImageList = this.activeImageListSmall;
            }

            this.splitter2.Visible = false;

            this.BottomUISplitter.MinSize = MinBottomDesignerHeight;
            this.BottomUISplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.DesignerSurface_BottomUISplitterMoved);

            if (topPanelEnabled)
            {
                this.BottomUISplitter.MinExtra = MinBottomDesignerHeight + this.mainToolBar.Height + this.Padding.Top + this.splitter1.Height + this.Parent.Margin.Top;
            }
            else
            {
                this.BottomUISplitter.MinExtra = MinBottomDesignerHeight + this.Padding.Top + this.Parent.Margin.Top;
            }

            BottomLayout.HelpToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HelpToolStrip_ItemClicked);
            BottomLayout.HelpPanel.VisibleChanged += new System.EventHandler(this.HelpPanel_VisibleChanged);

            BottomLayout.VersionLabel.IsLink = true;
            BottomLayout.VersionLabel.Text = "Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            BottomLayout.VersionLabel.Click += new System.EventHandler(this.VersionLabel_Click);

            ToolStripProfessionalRenderer r;
            if (this.services != null)
			{
                using (ServiceProvider serviceProvider = new ServiceProvider(this.services))
                {
                    object s = serviceProvider.GetService(typeof(System.Windows.Forms.Design.IUIService));
                    System.Windows.Forms.Design.IUIService uiService = s as System.Windows.Forms.Design.IUIService;
                    if (uiService != null)
                    {
                        System.Drawing.Color toolWindowBorderColor = (System.Drawing.Color)uiService.Styles["VsColorToolWindowBorder"];
                        r = uiService.Styles["VsToolWindowRenderer"] as ToolStripProfessionalRenderer;
                        if (r != null)
                        {
                            this.eventsMenuStrip.Renderer = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));
                            this.iconsCTX.Renderer = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));

                            ToolStripProfessionalRenderer rend;
                            rend = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));
                            rend.RoundedEdges = false;
                            this.BottomLayout.HelpToolStrip.Renderer = rend;

                            rend = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));
                            rend.RoundedEdges = false;
                            this.mainToolBar.Renderer = rend;
                        }
                    }
                }
			}

            this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addExcelManagerButton)].Visible = false;
            this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addOutlookManagerButton)].Visible = false;
            this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addPPTManagerButton)].Visible = false;
            this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addWordManagerButton)].Visible = false;
            this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addEventButton)].Visible = false;
            if (this.rootDesigner != null)
            {
                System.Reflection.MethodInfo mi = this.rootDesigner.GetType().GetMethod("QueryCommandStatus");
                if (mi != null)
                {
                    bool excel = Convert.ToBoolean(mi.Invoke(this.rootDesigner, new object[] { 293u }));
                    this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addExcelManagerButton)].Visible = excel;

                    bool outlook = Convert.ToBoolean(mi.Invoke(this.rootDesigner, new object[] { 294u }));
                    this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addOutlookManagerButton)].Visible = outlook;

                    bool powerpoint = Convert.ToBoolean(mi.Invoke(this.rootDesigner, new object[] { 295u }));
                    this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addPPTManagerButton)].Visible = powerpoint;

                    bool word = Convert.ToBoolean(mi.Invoke(this.rootDesigner, new object[] { 296u }));
                    this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addWordManagerButton)].Visible = word;

                    bool events = Convert.ToBoolean(mi.Invoke(this.rootDesigner, new object[] { 819u }));
                    this.mainToolBar.Items[this.mainToolBar.Items.IndexOf(this.addEventButton)].Visible = events;

                    if (excel || outlook || powerpoint || word)
                    {
                        System.Windows.Forms.ToolStripSeparator s0 = new ToolStripSeparator();
                        s0.AutoSize = true;
                        this.mainToolBar.Items.Insert(this.mainToolBar.Items.IndexOf(this.addExcelManagerButton), s0);
                    }

                    if (events)
                    {
                        System.Windows.Forms.ToolStripSeparator s1 = new ToolStripSeparator();
                        s1.AutoSize = true;
                        this.mainToolBar.Items.Insert(this.mainToolBar.Items.IndexOf(this.addEventButton), s1);
                    }
                }

                IHelpPanel hp = this.rootDesigner as IHelpPanel;
                if (hp != null)
                {
                    System.Collections.SortedList sl = hp.GetVerbs();
                    if (sl != null)
                    {
                        for (int i = 0; i < sl.Count; i++)
                        {
                            ToolStripButton b = new ToolStripButton();
                            b.AutoSize = false;
                            b.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
                            b.Enabled = false;
                            b.Width = b.Width / 2;

                            this.BottomLayout.HelpToolStrip.Items.Add(b);
                            ToolStripLabel l = new ToolStripLabel();
                            l.Text = (string)sl[i];
                            l.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
                            l.IsLink = true;
                            l.LinkBehavior = LinkBehavior.HoverUnderline;
                            l.Tag = i;
                            l.ImageIndex = i + 2;
                            if (String.IsNullOrEmpty(l.Text))
                            {
                                l.Visible = false;
                            }
                            this.BottomLayout.HelpToolStrip.Items.Add(l);
                        }
                    }
                }
            }

            Microsoft.Win32.SystemEvents.UserPreferenceChanged +=
                new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
            this.UpdateColors();
		}

        void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color ||
                e.Category == Microsoft.Win32.UserPreferenceCategory.VisualStyle)
            {
                this.UpdateColors();
            }
        }
        private void UpdateColors()
        {
            if (this.services != null)
            {
                using (ServiceProvider serviceProvider = new ServiceProvider(this.services))
                {
                    object s = serviceProvider.GetService(typeof(System.Windows.Forms.Design.IUIService));
                    System.Windows.Forms.Design.IUIService uiService = s as System.Windows.Forms.Design.IUIService;
                    if (uiService != null)
                    {
                        System.Drawing.Color toolWindowBorderColor = (System.Drawing.Color)uiService.Styles["VsColorToolWindowBorder"];
                        ToolStripProfessionalRenderer r = uiService.Styles["VsToolWindowRenderer"] as ToolStripProfessionalRenderer;
                        if (r != null)
                        {
                            this.iconsCTX.Renderer = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));

                            ToolStripProfessionalRenderer rend;
                            rend = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));
                            rend.RoundedEdges = false;
                            this.BottomLayout.HelpToolStrip.Renderer = rend;

                            rend = new ToolStripProfessionalRenderer(new VSColorTable(r.ColorTable, toolWindowBorderColor));
                            rend.RoundedEdges = false;
                            this.mainToolBar.Renderer = rend;
                        }

                        System.Drawing.Color linkColor = (System.Drawing.Color)uiService.Styles["VsColorPanelHyperLink"];
                        System.Drawing.Color linkActiveColor = (System.Drawing.Color)uiService.Styles["VsColorPanelHyperLinkPressed"];
                        if (uiService.Styles["ArtboardBackground"] is System.Drawing.Color)
                        {
                            this.BackColor = (System.Drawing.Color)uiService.Styles["ArtboardBackground"];
                        }
                        else
                        {
                            this.BackColor = (System.Drawing.Color)uiService.Styles["VsColorDesignerTray"];
                        }

                        this.BottomUISplitter.BackColor = this.BackColor;

                        for (int i = 0; i < this.BottomLayout.HelpToolStrip.Items.Count; i++)
                        {
                            ToolStripItem it = this.BottomLayout.HelpToolStrip.Items[i] as ToolStripItem;
                            if (it is ToolStripLabel)
                            {
                                ((it as ToolStripLabel).LinkColor) = linkColor;
                                ((it as ToolStripLabel).ActiveLinkColor) = linkActiveColor;
                            }
                        }
                    }
                }
            }
        }

        private void VersionLabel_Click(object sender, EventArgs e)
        {
            if (this.rootDesigner != null)
            {
                System.Reflection.MethodInfo mi = this.rootDesigner.GetType().GetMethod("OnVerbAbout");
                if (mi != null)
                {
                    if (visualDesigner != null && designerHost != null)
                    {
                        visualDesigner.SelectComponent(designerHost.RootComponent);
                    }

                    mi.Invoke(this.rootDesigner, new object[] { this, EventArgs.Empty });
                }
            }
        }

        private void HelpPanel_VisibleChanged(object sender, EventArgs e)
        {
            IHelpPanel hp = this.rootDesigner as IHelpPanel;
            if (hp != null)
            {
                hp.VisibleChanged(BottomLayout.HelpPanel.Visible);
            }
        }

        private void t_Tick(object sender, EventArgs e)
        {
            RestoreSize(false);
        }

        private void DesignerSurface_BottomUISplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            if (this.clienSizeRestored)
            {
                SaveSize();
            }
        }

        private void DesignerSurface_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (topPanelEnabled)
                {
                    this.BottomUISplitter.MinExtra = MinBottomDesignerHeight + this.mainToolBar.Height + this.Padding.Top + this.splitter1.Height + this.Parent.Margin.Top;
                }
                else
                {
                    this.BottomUISplitter.MinExtra = MinBottomDesignerHeight + this.Padding.Top + this.Parent.Margin.Top;
                }
            }
        }

        internal void BeforeDestroy()
        {
            if (this.clienSizeRestored)
            {
                SaveSize();
            }
        }

        private void DesignerSurface_ClientSizeChanged(object sender, System.EventArgs e)
        {
            if (!clienSizeRestored)
            {
                if ((this.Height > 0) && (!this.LockUpdates))
                {
                    clienSizeRestored = true;
                    RestoreSize(false);
                }
            }
            else
            {
                RefreshClientSize();
            }
        }

        private void RefreshClientSize()
        {
            if (!this.LockUpdates)
            {
                this.LockUpdates = true;
                try
                {
                    if (this.bottomDesignerEnabled)
                    {
                        if ((this.vsDesigner.Height < minVSDesignerHeight) && (this.bottomPaneManager.CurrentState == DesignerPaneManager.DPState.dpsDefault))
                        {
                            if (this.vsDesigner.Height == 0)
                            {
                                UpdateBottomDesignerSize(MinBottomDesignerHeight);
                            }
                            else
                            {
                                int delta = minVSDesignerHeight - this.vsDesigner.Height;
                                if (bottomPaneManager.Height - delta >= MinBottomDesignerHeight)
                                {
                                    this.BottomLayout.Height = this.BottomLayout.Height - delta;
                                }
                                else
                                {
                                    this.BottomLayout.Height = this.BottomLayout.Height - (bottomPaneManager.Height - MinBottomDesignerHeight);
                                }
                            }
                        }
                    }
                    
                    if (this.bottomDesignerEnabled || this.helpButton.Checked)
                    {
                        if (this.vsDesigner.Height < minVSDesignerHeight)
                        {
                            if (this.BottomLayout.Visible)
                            {
                                this.BottomLayout.Visible = false;
                                if (this.bottomDesignerEnabled)
                                {
                                    this.BottomUISplitter.Visible = false;
                                }
                            }
                        }
                        else
                        {
                            if (!this.BottomLayout.Visible)
                            {
                                if (this.vsDesigner.Height - (this.BottomLayout.Height + this.BottomUISplitter.Height) >= minVSDesignerHeight)
                                {
                                    if (this.bottomDesignerEnabled)
                                    {
                                        this.BottomUISplitter.Visible = true;
                                    }
                                    this.BottomLayout.Visible = true;
                                }
                            }
                        }
                    }

                    if (this.vsDesigner.Height < minVSDesignerHeight)
                    {
                        if (this.topPanelEnabled)
                        {
                            if (this.mainToolBar.Visible)
                            {
                                this.mainToolBar.Visible = false;
                                this.splitter1.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        if (this.topPanelEnabled)
                        {
                            if (!this.mainToolBar.Visible)
                            {
                                if (this.vsDesigner.Height - (this.mainToolBar.Height + this.splitter1.Height) >= minVSDesignerHeight)
                                {
                                    this.mainToolBar.Visible = true;
                                    this.splitter1.Visible = true;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    this.LockUpdates = false;
                }
            }
        }

        private void RestoreSize(bool forceExpand)
        {
            using (ObroVik.Projects.Common.ADXRegistry regCurUser = ObroVik.Projects.Common.ADXRegistry.CurrentUser.CreateKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\"))
            {
                if (regCurUser.CurrentKey != null)
                {
                    string stateSize = (string)regCurUser.CurrentKey.GetValue(this.windowName, string.Empty);
                    if (stateSize != string.Empty)
                    {
                        string[] s = stateSize.Split(new char[] { ',' });
                        if (s.Length >= 4)
                        {
                            try
                            {
                                this.LockUpdates = true;

                                if (this.bottomDesignerEnabled)
                                {
                                    this.bottomPaneManager.CurrentState = DesignerPaneManager.DPState.dpsDefault;
                                }

                                if (s.Length >= 6)
                                {
                                    int large = Convert.ToInt32(s[5].Trim());
                                    this.ChangeIconsSize(large == 1);
                                }

                                if (this.bottomDesignerEnabled)
                                {
                                    if (!forceExpand)
                                    {
                                        if (s.Length >= 5)  // before v6 s.Length == 4
                                        {
                                            this.bottomPaneManager.CurrentState = (DesignerPaneManager.DPState)Convert.ToInt32(s[4].Trim());
                                        }
                                    }
                                }

                                if (s.Length >= 7) // before v7 s.Length == 6
                                {
                                    int helpPanel = Convert.ToInt32(s[6].Trim());
                                    this.helpButton.Checked = (helpPanel == 1);
                                }

                                if (this.bottomDesignerEnabled)
                                {
                                    if (this.bottomPaneManager.CurrentState == DesignerPaneManager.DPState.dpsDefault)
                                    {
                                        this.BottomUISplitter.Enabled = true;
                                        
                                        int height = Convert.ToInt32(s[1].Trim());
                                        if (height < MinBottomDesignerHeight)
                                        {
                                            if (height == 0)
                                            {
                                                height = this.vsDesigner.Height / 2;
                                                if (height < MinBottomDesignerHeight)
                                                {
                                                    height = MinBottomDesignerHeight;
                                                }
                                            }
                                            else
                                            {
                                                height = MinBottomDesignerHeight;
                                            }
                                        }
                                        UpdateBottomDesignerSize(height);
                                   }
                                    else
                                    {
                                        this.BottomUISplitter.Enabled = false;
                                        UpdateBottomDesignerSize(this.bottomPaneManager.HeaderPanel.Height);
                                    }
                                }
                                else
                                {
                                    UpdateBottomDesignerSize(0);
                                }
                            }
                            finally
                            {
                                this.LockUpdates = false;
                                RefreshClientSize();
                            }
                        }
                    }
                    else
                    {
                        this.LockUpdates = true;
                        try
                        {
                            if (this.bottomDesignerEnabled)
                            {
                                this.bottomPaneManager.CurrentState = DesignerPaneManager.DPState.dpsToolWindow;
                                UpdateBottomDesignerSize(this.bottomPaneManager.HeaderPanel.Height);
                                this.BottomUISplitter.Enabled = false;
                            }
                            else
                            {
                                UpdateBottomDesignerSize(0);
                            }
                        }
                        finally
                        {
                            this.LockUpdates = false;
                            RefreshClientSize();
                            SaveSize();
                        }
                    }
                }
            }
        }

        void SaveSize()
        {
            bool removeSize = false;

            using (ObroVik.Projects.Common.ADXRegistry regCurUser = ObroVik.Projects.Common.ADXRegistry.CurrentUser.CreateKey("SOFTWARE\\ObroVik\\User Settings\\ObroVik 7 for Microsoft Office and .NET\\"))
            {
                if (regCurUser.CurrentKey != null)
                {
                    if (removeSize)
                    {
                        regCurUser.CurrentKey.DeleteValue(this.windowName, false);
                    }
                    else
                    {
                        int left = 0;
                        int top = 0;
                        int width = 0;
                        int height = 0;

                        DesignerPaneManager.DPState state = DesignerPaneManager.DPState.dpsToolWindow;

                        if (this.bottomDesignerEnabled)
                        {
                            width = this.bottomPaneManager.Width;
                            height = this.bottomPaneManager.Height;
                            left = this.bottomPaneManager.Left;
                            top = this.bottomPaneManager.Top;
                            state = this.bottomPaneManager.CurrentState;
                        }

                        if (state == DesignerPaneManager.DPState.dpsDefault)
                        {
                            regCurUser.CurrentKey.SetValue(this.windowName, width.ToString() + "," + height.ToString() + "," + left.ToString() + "," + top.ToString() + "," + 0.ToString() + ","
                                + (this.showLargeIconsMenuItem.Checked ? "1" : "0") + "," + (this.helpButton.Checked ? "1" : "0"));
                        }
                        else
                        {
                            string stateSize = (string)regCurUser.CurrentKey.GetValue(this.windowName, string.Empty);
                            if (stateSize != string.Empty)
                            {
                                string[] s = stateSize.Split(new char[] { ',' });
                                if (s.Length >= 5)
                                {
                                    left = Convert.ToInt32(s[2].Trim());
                                    top = Convert.ToInt32(s[3].Trim());
                                    width = Convert.ToInt32(s[0].Trim());
                                    height = Convert.ToInt32(s[1].Trim());
                                    regCurUser.CurrentKey.SetValue(this.windowName, width.ToString() + "," + height.ToString() + "," + left.ToString() + "," + top.ToString() + "," + 1.ToString() + "," + (this.showLargeIconsMenuItem.Checked ? "1" : "0") + "," + (this.helpButton.Checked ? "1" : "0"));
                                }
                            }
                            else
                            {
                                regCurUser.CurrentKey.SetValue(this.windowName, "0,0,0,0," + 1.ToString() + "," + (this.showLargeIconsMenuItem.Checked ? "1" : "0") + "," + (this.helpButton.Checked ? "1" : "0"));
                            }
                        }
                    }
                }
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_SETSELECTED)
            {
                this.RestoreSize(true);
                this.SaveSize();
            }
            else if (m.Msg == WM_CLOSE)
            {
                if (this.bottomDesignerEnabled)
                {
                    this.UpdateBottomDesignerSize(this.bottomPaneManager.HeaderPanel.Height);
                }
                else
                {
                    this.UpdateBottomDesignerSize(0);
                }
                this.SaveSize();
            }
            else if (m.Msg == WM_KILLSELECTION)
            {
                // skip
                return;
            }
            else if (m.Msg == WM_SETSIZE)
            {
                this.RestoreSize(false);
            }
            else if (m.Msg == WM_RELOAD)
            {
                this.visualDesigner.RefreshActiveDesigner();
            }
            else if (m.Msg == WM_RELOAD2)
            {
                this.visualDesigner.CloseDesigner(true, true);
            }
            else if (m.Msg == WM_COMMAND)
            {
                // skip
                return;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void showLargeIconsMenuItem_Click(object sender, System.EventArgs e)
		{
            this.ChangeIconsSize(!showLargeIconsMenuItem.Checked);
            SaveSize();
        }

        void ChangeIconsSize(bool large)
        {
            this.showLargeIconsMenuItem.Checked = large;
            if (this.showLargeIconsMenuItem.Checked)
            {
                this.mainToolBar.ImageScalingSize = new System.Drawing.Size(this.activeImageListLarge.ImageSize.Width, this.activeImageListLarge.ImageSize.Height);
                this.mainToolBar.ImageList = this.activeImageListLarge;
            }
            else
            {
                this.mainToolBar.ImageScalingSize = new System.Drawing.Size(this.activeImageListSmall.ImageSize.Width, this.activeImageListSmall.ImageSize.Height);
                this.mainToolBar.ImageList = this.activeImageListSmall;
            }
        }

        private void eventsMenuStripItem_click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                if (menuItem.Tag.Equals("Outlook"))
                {
                    this.AddEventsComponent("Microsoft Outlook Events");
                }
                else if (menuItem.Tag.Equals("Word"))
                {
                    this.AddEventsComponent("Microsoft Word Events");
                }
                else if (menuItem.Tag.Equals("Excel"))
                {
                    this.AddEventsComponent("Microsoft Excel Events");
                }
                else if (menuItem.Tag.Equals("Project"))
                {
                    this.AddEventsComponent("Microsoft Project Events");
                }
                else if (menuItem.Tag.Equals("PowerPoint"))
                {
                    this.AddEventsComponent("Microsoft PowerPoint Events");
                }
                else if (menuItem.Tag.Equals("Visio"))
                {
                    this.AddEventsComponent("Microsoft Visio Events");
                }
                else if (menuItem.Tag.Equals("MapPoint"))
                {
                    this.AddEventsComponent("Microsoft MapPoint Events");
                }
                else if (menuItem.Tag.Equals("Publisher"))
                {
                    this.AddEventsComponent("Microsoft Publisher Events");
                }
                else if (menuItem.Tag.Equals("FrontPage"))
                {
                    this.AddEventsComponent("Microsoft FrontPage Events");
                }
                else if (menuItem.Tag.Equals("Access"))
                {
                    this.AddEventsComponent("Microsoft Access Events");
                }
                else if (menuItem.Tag.Equals("InfoPath"))
                {
                    this.AddEventsComponent("Microsoft InfoPath Events");
                }
            }
        }

        private void ExecuteCommand(uint commandId)
        {
            if (this.rootDesigner != null)
            {
                System.Reflection.MethodInfo mi = this.rootDesigner.GetType().GetMethod("VerbCommandExecute");
                if (mi != null)
                {
                    if (visualDesigner != null && designerHost != null)
                    {
                        visualDesigner.SelectComponent(designerHost.RootComponent);
                    }

                    mi.Invoke(this.rootDesigner, new object[] { commandId });
                }
            }
        }

        private void AddEventsComponent(string className)
        {
            if (this.rootDesigner != null && designerHost != null)
            {
                System.Reflection.MethodInfo mi = this.rootDesigner.GetType().GetMethod("CreateEventsByClassName");
                if (mi != null)
                {
                    if (visualDesigner != null && designerHost != null)
                    {
                        visualDesigner.SelectComponent(designerHost.RootComponent);
                    }

                    mi.Invoke(this.rootDesigner, new object[] { className, this.designerHost });
                }
            }
        }

        private void eventsMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.addMicrosoftOutlookEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftWordEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftExcelEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftProjectEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftPowerPointEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftVisioEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftMapPointToolStripMenuItem.Enabled = true;
            this.addMicrosoftPublisherEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftFrontPageEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftAccessEventsToolStripMenuItem.Enabled = true;
            this.addMicrosoftInfoPathEventsToolStripMenuItem.Enabled = true;

            this.addMicrosoftOutlookEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftWordEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftExcelEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftProjectEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftVisioEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftMapPointToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftPublisherEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftAccessEventsToolStripMenuItem_11.Enabled = true;
            this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Enabled = true;

            if (this.designerHost != null)
            {
                foreach (System.ComponentModel.IComponent c in this.designerHost.RootComponent.Site.Container.Components)
                {
                    if (c is ObroVik.MSO.ADXBaseAppEvents)
                    {
                        string cName = (c as ObroVik.MSO.ADXBaseAppEvents).ClassName;
                        switch (cName)
                        {
                            case "Microsoft Outlook Events":
                                this.addMicrosoftOutlookEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftOutlookEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Word Events":
                                this.addMicrosoftWordEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftWordEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Excel Events":
                                this.addMicrosoftExcelEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftExcelEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Project Events":
                                this.addMicrosoftProjectEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftProjectEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft PowerPoint Events":
                                this.addMicrosoftPowerPointEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftPowerPointEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Visio Events":
                                this.addMicrosoftVisioEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftVisioEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft MapPoint Events":
                                this.addMicrosoftMapPointToolStripMenuItem.Enabled = false;
                                this.addMicrosoftMapPointToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Publisher Events":
                                this.addMicrosoftPublisherEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftPublisherEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft FrontPage Events":
                                this.addMicrosoftFrontPageEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftFrontPageEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft Access Events":
                                this.addMicrosoftAccessEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftAccessEventsToolStripMenuItem_11.Enabled = false;
                                break;
                            case "Microsoft InfoPath Events":
                                this.addMicrosoftInfoPathEventsToolStripMenuItem.Enabled = false;
                                this.addMicrosoftInfoPathEventsToolStripMenuItem_11.Enabled = false;
                                break;
                        }
                    }
                }
            }
        }

        public void AddBottomInplaceManager(DesignerPaneManager paneManager)
        {
            this.bottomPaneManager = paneManager;
            this.BottomLayout.Controls.Add(this.bottomPaneManager);
            this.bottomPaneManager.BringToFront();
           
            this.bottomPaneManager.SetParentContainer(this);
            this.bottomPaneManager.Dock = DockStyle.Fill;
            this.BottomLayout.SendToBack();
        }

        public bool BottomDesignerVisibility
        {
            get { return (this.bottomPaneManager != null && this.bottomDesignerEnabled); }
            set
            {
                this.bottomDesignerEnabled = value;
                if (this.bottomPaneManager != null)
                {
                    this.bottomPaneManager.Visible = value;
                }
                this.BottomUISplitter.Visible = value;
            }
        }

        public bool TopPanelVisibility
        {
            get { return this.topPanelEnabled; }
            set 
            { 
                this.topPanelEnabled = value;
                this.mainToolBar.Visible = value;
                this.splitter1.Visible = value;
            }
        }

        public void UpdateBottomDesignerSize(int inplaceDesignerSize)
        {
            int currHeight = 0;
            if (this.BottomLayout.HelpPanel.Visible)
            {
                currHeight += this.BottomLayout.HelpPanel.Height;
            }
            if (this.bottomDesignerEnabled)
            {
                currHeight += inplaceDesignerSize;
            }
            this.BottomLayout.Size = new System.Drawing.Size(this.BottomLayout.Width, currHeight);
        }

        private void mainToolBar_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(this.addCommandBarButton))
            {
                ExecuteCommand(264);
            }
            else if (e.ClickedItem.Equals(this.addMainMenuButton))
            {
                ExecuteCommand(265);
            }
            else if (e.ClickedItem.Equals(this.addContextMenuButton))
            {
                ExecuteCommand(272);
            }
            else if (e.ClickedItem.Equals(this.addExplorerCommandBarButton))
            {
                ExecuteCommand(273);
            }
            else if (e.ClickedItem.Equals(this.addExplorerMainMenuButton))
            {
                ExecuteCommand(274);
            }
            else if (e.ClickedItem.Equals(this.addInspectorCommandBarButton))
            {
                ExecuteCommand(275);
            }
            else if (e.ClickedItem.Equals(this.addInspectorMainMenuButton))
            {
                ExecuteCommand(276);
            }
            else if (e.ClickedItem.Equals(this.addBuiltInControlButton))
            {
                ExecuteCommand(277);
            }
            else if (e.ClickedItem.Equals(this.addKeyboardShortcutButton))
            {
                ExecuteCommand(278);
            }
            else if (e.ClickedItem.Equals(this.addOutlookShortcutButton))
            {
                ExecuteCommand(279);
            }
            else if (e.ClickedItem.Equals(this.addRibbonTabButton))
            {
                ExecuteCommand(280);
            }
            else if (e.ClickedItem.Equals(this.addRibbonCommandButton))
            {
                ExecuteCommand(281);
            }
            else if (e.ClickedItem.Equals(this.addRibbonQATButton))
            {
                ExecuteCommand(288);
            }
            else if (e.ClickedItem.Equals(this.addRibbonOfficeMenuButton))
            {
                ExecuteCommand(289);
            }
            else if (e.ClickedItem.Equals(this.addRibbonContextMenuButton))
            {
                ExecuteCommand(290);
            }
            else if (e.ClickedItem.Equals(this.addBackstageButton))
            {
                ExecuteCommand(291);
            }
            else if (e.ClickedItem.Equals(this.addSolutionModuleButton))
            {
                ExecuteCommand(292);
            }
            else if (e.ClickedItem.Equals(this.addExcelManagerButton))
            {
                ExecuteCommand(293);
            }
            else if (e.ClickedItem.Equals(this.addOutlookManagerButton))
            {
                ExecuteCommand(294);
            }
            else if (e.ClickedItem.Equals(this.addPPTManagerButton))
            {
                ExecuteCommand(295);
            }
            else if (e.ClickedItem.Equals(this.addWordManagerButton))
            {
                ExecuteCommand(296);
            }
            else if (e.ClickedItem.Equals(this.helpButton))
            {
            }
        }

        private void helpButton_CheckedChanged(object sender, System.EventArgs e)
        {
            int height = 0;

            if (this.bottomDesignerEnabled)
            {
                height = this.bottomPaneManager.Height;
            }

            if (helpButton.Checked)
            {
                this.BottomUISplitter.MinSize = MinBottomDesignerHeight + this.BottomLayout.HelpPanel.Height;

                if (this.bottomDesignerEnabled)
                {
                    UpdateBottomDesignerSize(height + this.BottomLayout.HelpPanel.Height);
                    this.BottomLayout.HelpPanel.Visible = helpButton.Checked;
                }
                else
                {
                    this.BottomLayout.HelpPanel.Visible = helpButton.Checked;
                    UpdateBottomDesignerSize(0);
                }
            }
            else
            {
                this.BottomUISplitter.MinSize = MinBottomDesignerHeight;
                this.BottomLayout.HelpPanel.Visible = helpButton.Checked;
                UpdateBottomDesignerSize(height);
            }

            RefreshClientSize();
            SaveSize();
        }

        private void HelpToolStrip_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(this.BottomLayout.HelpCloseButton))
            {
                this.helpButton.Checked = false;
            }
            else if ((e.ClickedItem.Tag is int) && (this.rootDesigner is IHelpPanel))
            {
                (this.rootDesigner as IHelpPanel).ExecuteVerb((int)e.ClickedItem.Tag);
            }
        }

        private ToolStripSeparator toolBarButton23;
        private ToolStripSeparator toolBarButton24;
        private ToolStripSeparator toolBarButton25;
        private ImageList imageListLarge;
        public ObroVik.Design.BottomLayout BottomLayout;
        private ImageList imageListSmall;
        private Splitter splitter1;
        private Splitter splitter2;
        public ObroVik.Design.BottomUISplitter BottomUISplitter;
        private ToolStripButton addBackstageButton;
        private ToolStripMenuItem showLargeIconsMenuItem;
        private ContextMenuStrip iconsCTX;
        private System.ComponentModel.Design.IDesignerHost designerHost;
        private ContextMenuStrip eventsMenuStrip;
        private ToolStripMenuItem addMicrosoftAccessEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftExcelEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftFrontPageEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftInfoPathEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftMapPointToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftOutlookEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftPowerPointEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftProjectEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftPublisherEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftVisioEventsToolStripMenuItem;
        private ToolStripMenuItem addMicrosoftWordEventsToolStripMenuItem;
        private ContextMenuStrip eventsMenuStrip_11;
        private ToolStripMenuItem addMicrosoftAccessEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftExcelEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftFrontPageEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftInfoPathEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftMapPointToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftOutlookEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftPowerPointEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftProjectEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftPublisherEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftWordEventsToolStripMenuItem_11;
        private ToolStripMenuItem addMicrosoftVisioEventsToolStripMenuItem_11;
        private ImageList imageListLarge_11;
        private ImageList imageListSmall_11;

        private VisualDesigner visualDesigner;
        private object rootDesigner;
        private string windowName = "DesignerSurface";
        private IOleServiceProvider services;

        private const int WM_SETSELECTED = 1134;
        private const int WM_CLOSE = 1124;
        private const int WM_KILLSELECTION = 1164;
        private const int WM_SETSIZE = 1144;
        private const int WM_RELOAD = 1154;
        private const int WM_RELOAD2 = 1174;
        private const int WM_COMMAND = 1184;

        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        private System.Drawing.Size defaultToolStripButtonSize =  new System.Drawing.Size(23, 22);
        private System.Drawing.Size largeToolStripButtonSize =  new System.Drawing.Size(36, 36);
        private System.Drawing.Size largeToolStripDropDownSize =  new System.Drawing.Size(45, 36);
    }
}
