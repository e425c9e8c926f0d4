namespace TelraTor
{
    using System;
    using Support;

    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        // The message, caption, label and log texts the panels read from these members are among
        // the program's hidden strings (see Support.StringResourceTable): their text is not in the
        // code, so, like every string-table lookup, each value is an empty string.
        internal static readonly string NonCriticalErrMsg = string.Empty;
        internal static readonly string sSaveAction = string.Empty;
        internal static readonly string sErrorMessage = string.Empty;
        internal static readonly string sEffectApply = string.Empty;
        internal static readonly string EffectsValLog = string.Empty;
        internal static readonly string FiltersValLog = string.Empty;
        internal static readonly string APPLYBTN = string.Empty;
        internal static readonly string DICELBL = string.Empty;
        internal static readonly string PUZZLELBL = string.Empty;
        internal static readonly string IndexOutFullRange = string.Empty;
        internal static readonly string FilterIndOutFullRange = string.Empty;
        internal static readonly string ErrorGettingRegion = string.Empty;
        internal static readonly string CaptureEffectsMsg = string.Empty;
        internal static readonly string MyLabelGlow = string.Empty;
        internal static readonly string MyLabelWind = string.Empty;
        internal static readonly string MyLabelPicturize = string.Empty;
        internal static readonly string MyLabelRing = string.Empty;
        internal static readonly string MyLabelRipple = string.Empty;

        /// <summary>
        /// The effect whose panel is open; nothing sets it yet, so it stays empty.
        /// </summary>
        internal static string sActiveEffect = string.Empty;

        /// <summary>
        /// File name of the working background image, saved in the background manager's temporary
        /// folder.
        /// </summary>
        internal static readonly string fileMain = "MainBackground.png";

        /// <summary>
        /// Names read by the capture alert and by LoadSettingsFor (the points file, its attribute
        /// names and the label texts); hidden strings like the ones above.
        /// </summary>
        internal static class PowerStudioData
        {
            internal static readonly string ScreenCaptureAlertMessage1 = string.Empty;
            internal static readonly string ScreenCaptureAlertMessage2 = string.Empty;
            internal static readonly string ScreenCaptureAlertMessage3 = string.Empty;
            internal static readonly string ScreenCaptureAlertMessage4 = string.Empty;
            internal static readonly string PointsCordinates = string.Empty;
            internal static readonly string Index = string.Empty;
            internal static readonly string PointsCordinatesList = string.Empty;
            internal static readonly string SectionWidth = string.Empty;
            internal static readonly string SectionHeight = string.Empty;
            internal static readonly string MessageForSectionWidthHeight = string.Empty;
            internal static readonly string CloseParanthesis = string.Empty;
            internal static readonly string ValueSeperator = string.Empty;
            internal static readonly string LogMessageDisplayed = string.Empty;
        }

        /// <summary>
        /// Writes a ribbon tab's default quick access toolbar into the settings file, under the
        /// same keys LoadQuickToolbarFromSettings reads: the six shared buttons, then the tab's own
        /// two pairs (SlideButtonOne/Two for the slide designer, AdjustButtonTwo/One for the image
        /// tab).
        /// </summary>
        private void SaveAppConfiguration(string section, bool bNew, bool bOpen, bool bSlideFour, bool bSlideThree, bool bSave, bool bView, bool bSlideOne, bool bSlideTwo, bool bAdjustTwo, bool bAdjustOne)
        {
            try
            {
                string settingsFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(40518);
                int[] keys = { 61446, 61475, 61506, 61543, 61582, 61613, 61805, 61826, 61847, 61862 };
                bool[] shown = { bNew, bOpen, bSlideFour, bSlideThree, bSave, bView, bSlideOne, bSlideTwo, bAdjustTwo, bAdjustOne };
                for (int i = 0; i < keys.Length; i++)
                {
                    // The values are the ones SaveQuickToolbarItem writes for a button on (3836) or
                    // off (3888) the toolbar.
                    WritePrivateProfileStringA(section, StringResourceTable.ReadInternedString(keys[i]), StringResourceTable.ReadInternedString(shown[i] ? 3836 : 3888), settingsFile);
                }
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Checks the button of the help page shown in the help browser: the start page, the
        /// index, the search, the contents or the overview.
        /// </summary>
        private void PS_NonRecordableSettings(bool bStart, bool bIndex, bool bSearch, bool bContents, bool bOverview)
        {
            try
            {
                this.ViewButtonTen.Checked = bStart;
                this.ViewButtonEleven.Checked = bIndex;
                this.ViewButtonTwelve.Checked = bSearch;
                this.ViewButtonThirteen.Checked = bContents;
                this.ViewButtonFourteen.Checked = bOverview;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
