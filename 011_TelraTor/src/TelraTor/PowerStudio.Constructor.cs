/*
 * Runs the license check and the setup for the main ribbon form at startup. The constructor uses
 * the result of the license check to decide whether a splash screen is shown, builds the controls
 * and creates the window handle before running application setup. The check looks for a key file
 * under the common application data folder, decrypts a value from it and reads that value as a
 * boolean. Any exception is logged, shown through an error reporter, and the check still returns
 * true.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Security;
using DevComponents.DotNetBar.Rendering;
using System.Drawing.Drawing2D;


namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private eOffice2007ColorScheme colorScheme = eOffice2007ColorScheme.Black;
        private string skinPath = string.Empty;
        private string layoutName = string.Empty;
        private string currentFolderPath = string.Empty;
        private string backgroundImage = string.Empty;
        private string currentImagePath = string.Empty;
        private string logoPath = string.Empty;
        private string secondaryText = string.Empty;
        private string footerText = string.Empty;
        /// <summary>
        /// Both indexes start at -1, below any valid array index.
        /// </summary>
        private int selectedIndex = -1;
        private int previousIndex = -1;
        private string pendingMessage = "";
        private string statusText = "";
        private string imageDirectory = string.Empty;
        private string currentPage = string.Empty;
        private string text3dDirectory = string.Empty;
        private ButtonItem activeEffectItem = new ButtonItem();
        private bool animationsEnabled = true;
        public string tabname = "";
        private MultilayerLeftpane leftPane = new MultilayerLeftpane();
        private _3dTextLeftpane textLeftPane3d = new _3dTextLeftpane();
        private bool leftPaneVisible = true;
        private Layername layerName = new Layername();
        private string layerFilter = string.Empty;
        private bool isLoaded = true;
        private string currentObjectName = string.Empty;
        private string exportPath = string.Empty;
        private string currentLayeredPath = string.Empty;
        private bool showSplash = true;
        /// <summary>
        /// The array has 100 slots, and every slot starts as null because allocating the array
        /// creates no ButtonItem objects.
        /// </summary>
        private ButtonItem[] tabButtons = new ButtonItem[100];

        public PowerStudio()
        {
            // The splash is shown only when the check returns true, which also happens when the
            // key file is missing or the check throws.
            showSplash = ValidateLicense();
            if (showSplash == true)
            {
                SplashLoad.ShowSplashScreen();
            }

            // Controls are built while the splash is on screen, and the splash only advances its
            // progress after that.
            InitializeComponent();
            if (showSplash == true)
            {
                SplashLoad.DisplayProgress();
            }


            // The start's layer changes are handed on through BeginInvoke, which needs the window's handle.
            CreateHandle();
            // Setup runs only after the handle exists.
            InitializeApplication();
        }
        public static string sBackImageFile = string.Empty;
        public static string sBackImageFileTrail = string.Empty;
        public static string sLibraryImageFile = string.Empty;
        #region "license functions..."
        /// <summary> 
        /// This function will return true if 
        /// 1. Key file is not present or if 
        /// 2. Key file is present and its decrypted value is true 
        /// Else it will return false. 
        /// </summary> 
        private bool ValidateLicense()
        {
            try
            {
                // The path is built by plain concatenation of the common application data folder
                // and a resource string, and the same path is built again for the decrypt call.
                System.IO.FileInfo kFile = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + global::Support.StringResourceTable.ReadInternedString(39341));
                if (kFile.Exists)
                { //key file is present so lets check it  
                    global::Support.IniFile enc = new global::Support.IniFile();
                    // Decrypt receives two resource strings and the key file path, and its text
                    // must parse as a boolean below.
                    String decryptValue = enc.Decrypt(global::Support.StringResourceTable.ReadInternedString(39418), global::Support.StringResourceTable.ReadInternedString(39433), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + global::Support.StringResourceTable.ReadInternedString(39341));
                    // Convert.ToBoolean accepts "True" or "False" in any case and returns false
                    // for a null string. Any other text throws FormatException, which falls into
                    // the catch and so ends in true.
                    if (Convert.ToBoolean(decryptValue)) //key file is present
                    {
                        return true; //Key File is verified
                    }
                    else
                    {
                        return false; //Key File is ERROR
                    }
                }
                else
                {//key file not present launch application
                    return true;
                }
            }
            catch (Exception ex)
            {
                global::Support.AppState.SessionHost.MainSession.LogError(ex.ToString());
                // The reporter is created on the first error and reused for later ones.
                if (errorReporter == null)
                {
                    errorReporter = new global::Support.ErrorReporter();
                }
                errorReporter.ShowError(ex.Message, global::Support.StringResourceTable.ReadInternedString(39492), this.Name);
            }
            // This line is reached only after the catch, so a failed check returns true, the same
            // as a missing key file.
            return true;
        }

        #endregion
    }
}
