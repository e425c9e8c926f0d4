/*
 * Declares the fields of a sealed, partial add-in module class: ribbon tabs, groups, buttons,
 * menus, galleries and dialog launchers, command bar popups, image lists, a task pane, a keyboard
 * shortcut, application event and logging components, plus a few counters and saved state. The
 * constructor's only step is a call to InitializeAddinControls. A kernel32 import for writing
 * profile strings is also declared here. The ProgId and Guid attributes give the class a fixed COM
 * identity, even though the assembly is marked ComVisible(false) as a whole.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObroVik.MSO;
using LogicNP.CryptoLogger;

namespace TelraTor
{
    [ProgId("ActionPowerStudio.AddinModule")]
    [Guid("AD5EF246-4E7D-47B9-87F3-02EB33447123")]
    public sealed partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Integer counters such as this one start at 0, because no initializer is given.
        /// </summary>
        private int launchCount;
        private int imageIndex;
        private PowerStudio powerStudio;
        /// <summary>
        /// Static, so one value is shared by every AddinModule instance and can be read or set
        /// without an instance; it starts as false.
        /// </summary>
        public static bool bActivate;
        /// <summary>
        /// Starts as FormWindowState.Normal, the enum's zero value, until something assigns it.
        /// </summary>
        private FormWindowState savedWindowState;
        private ImageList iconList;
        private Support.ErrorReporter designStore;
        private ADXRibbonButton ribbonButtonLaunch;
        private ADXRibbonGallery customDesignsGallery;
        /// <summary>
        /// The public fields, such as this gallery, the groups, the image list and the task pane,
        /// can be reached from outside the class; the private ones cannot.
        /// </summary>
        public ADXRibbonGallery adxRibbonGalleryMyDesigns;
        private ADXRibbonButton ribbonButtonActivate;
        private ADXRibbonButton ribbonButtonBuyNow;
        private ADXRibbonButton ribbonButtonHelp;
        private ADXRibbonButton ribbonButtonSettings;
        private ADXRibbonButton ribbonButtonAbout;
        private ADXRibbonButton ribbonButtonExport;
        private ADXRibbonButton ribbonButtonPreview;
        private ADXRibbonButton ribbonButtonSave;
        private ADXRibbonButton ribbonButtonRefresh;
        public ADXRibbonGroup adxRibbonGroupActivation;
        private ADXRibbonButton ribbonButtonRegister;
        public ADXRibbonGroup adxRibbonGroupBuyNow;
        private ADXRibbonButton ribbonButtonUpdate;
        private ADXOlInspectorCommandBar inspectorCommandBar;
        private ADXRibbonButton ribbonButtonInsert;
        private ADXRibbonButton ribbonButtonApply;
        public ADXRibbonButton adxRibbonMenuBtnLaunch;
        private int extensionIndex;
        private ADXRibbonGroup ribbonGroupTools;
        private ADXRibbonButton ribbonButtonOptions;
        private ADXRibbonGroup ribbonGroupMenus;
        private int menuRefreshCount;
        private ADXCommandBar designCommandBar;
        private ADXCommandBarButton commandBarButtonLaunch;
        private ADXMainMenu mainMenu;
        private ADXCommandBarPopup popupStudio;
        private ADXPowerPointAppEvents powerPointEvents;
        private ADXCommandBarPopup popupDesigns;
        private ADXCommandBarButton commandBarButtonApply;
        private ADXCommandBarButton commandBarButtonHelp;
        private ADXCommandBarPopup popupHelp;
        public ImageList imglistMyDesign;
        public ADXTaskPane adxTaskPane2007;
        private ADXRibbonTab ribbonTabStudio;
        public ADXRibbonGroup adxRibbonGroupStudio;
        private ADXRibbonButton ribbonButtonStudio;
        private ADXRibbonDialogBoxLauncher dialogLauncherDesign;
        public ADXRibbonGroup adxRibbonGroupDesign;
        private ADXRibbonDialogBoxLauncher dialogLauncherActivation;
        private ADXCommandBarPopup popupLayout;
        private ADXCommandBarPopup popupTheme;
        private ADXCommandBarPopup popupSlides;
        private ADXCommandBarPopup popupShapes;
        private ADXCommandBarPopup popupText;
        private ADXCommandBarPopup popupColors;
        private ADXCommandBarPopup popupFonts;
        private ADXCommandBarPopup popupImages;
        private ADXCommandBarPopup popupTables;
        private ADXCommandBarPopup popupCharts;
        private ADXCommandBarPopup popupAnimations;
        private ADXCommandBarPopup popupTransitions;
        private ADXCommandBarPopup popupMaster;
        private ADXRibbonOfficeMenu officeMenu;
        private ADXKeyboardShortcut keyboardShortcut;
        private ADXRibbonMenu ribbonMenuDesign;
        private ADXRibbonMenu ribbonMenuLayout;
        private ADXRibbonMenu ribbonMenuSlides;
        private ADXRibbonMenu ribbonMenuText;
        private ADXRibbonMenu ribbonMenuShapes;
        private ADXRibbonMenu ribbonMenuColors;
        private ADXRibbonMenu ribbonMenuFonts;
        private ADXRibbonMenu ribbonMenuImages;
        private ADXRibbonMenuSeparator separatorFirst;
        private ADXRibbonMenu ribbonMenuTables;
        private ADXRibbonMenu ribbonMenuCharts;
        private ADXRibbonMenu ribbonMenuAnimations;
        private ADXRibbonMenu ribbonMenuTransitions;
        private ADXRibbonMenuSeparator separatorSecond;
        private ADXRibbonMenuSeparator separatorThird;
        private ADXRibbonMenu ribbonMenuMaster;
        private ImageList iconListMenus;
        public ADXRibbonGroup adxRibbonGroupHelp;
        private ADXRibbonDialogBoxLauncher dialogLauncherHelp;
        private ADXRibbonGroup ribbonGroupSettings;
        private ADXRibbonGroup ribbonGroupOptional;
        private ADXRibbonDialogBoxLauncher dialogLauncherSettings;
        private ImageList iconListLarge;
        private ImageList iconListSmall;
        /// <summary>
        /// Designer-style container field; the same class is expected to assign it, since nothing
        /// here creates it.
        /// </summary>
        private IContainer components;
        private FileLogTarget fileLogTarget;

        /// <summary>
        /// The explicit EntryPoint binds the ANSI export directly, and the string parameters
        /// marshal as ANSI by default to match it. Because SetLastError is true,
        /// Marshal.GetLastWin32Error gives the Win32 error code after a call returns 0.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)]
        private static extern int WritePrivateProfileStringA(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        /// <summary>
        /// Starts as an empty string rather than null, so string calls on it before any assignment
        /// do not throw.
        /// </summary>
        private string backgroundPath = string.Empty;

        /// <summary>
        /// A public parameterless constructor, which COM activation through the ProgId needs.
        /// </summary>
        public AddinModule()
        {
            // All control setup is left to this call, so the fields above hold their default
            // values until it runs.
            InitializeAddinControls();
        }
    }
}
