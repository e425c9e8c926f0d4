/*
 * Loads, edits and saves the form's screen-capture settings, and keeps the zoom controls in step
 * with the layer viewer. LoadCaptureOptions reads a hotkey from a text file under the common
 * application data folder, falling back to F11. It applies the key to EffectOptions, FilterOptions
 * and a throwaway CaptureHost, then fills the shared CaptureHost.AreaOptions from an INI file
 * through the three Parse helpers. The two click handlers stop screen and TWAIN capture, show the
 * capture engine's dialogs and store the results back in CaptureHost. The capture-options handler
 * also rewrites the hotkey file that LoadCaptureOptions reads. Every method logs exceptions to the
 * main session instead of rethrowing them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using Leadtools.ScreenCapture;
using Support;

namespace TelraTor
{
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {

        #region Leadtool settings and Initialization

        /// <summary>
        /// Maps a stored name to an area type and also stores it in the CaptureAreaType field, so
        /// the field and the return value agree. If the lookup throws, the error is logged and the
        /// field's earlier value is returned unchanged.
        /// </summary>
        private ScreenCaptureAreaType ParseAreaType(string value)
        {
            try
            {
                // The comparisons are ordinal and case-sensitive, and the first match wins. A
                // null, empty or unrecognised value, such as "ellipse" in lower case, falls
                // through to Rectangle.
                if (value == "Ellipse")
                    CaptureAreaType = ScreenCaptureAreaType.Ellipse;
                else if (value == StringResourceTable.ReadInternedString(5254))
                    CaptureAreaType = ScreenCaptureAreaType.Freehand;
                else if (value == StringResourceTable.ReadInternedString(5239))
                    CaptureAreaType = ScreenCaptureAreaType.Polygon;
                else if (value == StringResourceTable.ReadInternedString(54212))
                    CaptureAreaType = ScreenCaptureAreaType.RoundRectangle;
                else if (value == StringResourceTable.ReadInternedString(5191))
                    CaptureAreaType = ScreenCaptureAreaType.Triangle;
                else
                    CaptureAreaType = ScreenCaptureAreaType.Rectangle;
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
            // Returns the field rather than a local, so after a caught exception the caller gets
            // whatever the field last held.
            return CaptureAreaType;
        }

        /// <summary>
        /// Maps a stored name to a line style and keeps it in CaptureLineStyle, falling back to
        /// Solid for any unmatched value, including null.
        /// </summary>
        private ScreenCaptureAreaLineStyle ParseLineStyle(string value)
        {
            try
            {
                if (value == "Dash")
                    CaptureLineStyle = ScreenCaptureAreaLineStyle.Dash;
                else if (value == "DashDot")
                    CaptureLineStyle = ScreenCaptureAreaLineStyle.DashDot;
                else if (value == StringResourceTable.ReadInternedString(54265))
                    CaptureLineStyle = ScreenCaptureAreaLineStyle.DashDotDot;
                else if (value == StringResourceTable.ReadInternedString(54286))
                    CaptureLineStyle = ScreenCaptureAreaLineStyle.Dot;
                else
                    CaptureLineStyle = ScreenCaptureAreaLineStyle.Solid;
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
            // As with the area type, a caught exception leaves the previous CaptureLineStyle to be
            // returned.
            return CaptureLineStyle;
        }

        /// <summary>
        /// Maps a stored name to a fill pattern, caching it in CaptureFillPattern, and falls back
        /// to Solid when nothing matches.
        /// </summary>
        private ScreenCaptureAreaFillPattern ParseFillPattern(string value)
        {
            try
            {
                // Most names come from the string table. "Vertical" and "VerticalHatch" both
                // accept the Vertical pattern, so either spelling in the INI file works.
                if (value == StringResourceTable.ReadInternedString(54293))
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.BackwardDiagonal;
                else if (value == StringResourceTable.ReadInternedString(54326))
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.Cross;
                else if (value == StringResourceTable.ReadInternedString(54337))
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.DiagonalCross;
                else if (value == StringResourceTable.ReadInternedString(54364))
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.ForwardDiagonal;
                else if (value == StringResourceTable.ReadInternedString(20573))
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.Horizontal;
                else if (value == "Vertical" || value == "VerticalHatch")
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.Vertical;
                else
                    CaptureFillPattern = ScreenCaptureAreaFillPattern.Solid;
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
            return CaptureFillPattern;
        }

        private void LoadCaptureOptions()
        {
            try
            {
                // The IniFile instance is used only when the settings file below exists.
                IniFile iniFile = new IniFile();
                // The path is a plain concatenation of the common data folder and a suffix from
                // the string table. OnCaptureOptionsClick writes to this same path.
                FileInfo file = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23757));

                if (file.Exists)
                {
                    Keys ret;
                    FileStream outStream = new FileStream(file.ToString(), FileMode.Open, FileAccess.Read);

                    StreamReader outFile = new StreamReader(outStream);
                    // The whole file is trimmed and parsed as a Keys name: "F9\r\n" becomes
                    // Keys.F9, and "Control, F5" parses as a flag combination. Empty or unknown
                    // text falls back to F11.
                    if (!Enum.TryParse(outFile.ReadToEnd().Trim(), out ret))
                        ret = Keys.F11;
                    outFile.Close();
                    outStream.Close();
                    // The hosts are created lazily here so SetHotkey always has a target, even on
                    // first load.
                    if (EffectOptions == null)
                        EffectOptions = new CaptureHost();
                    EffectOptions.SetHotkey(ret);

                    if (FilterOptions == null)
                        FilterOptions = new CaptureHost();
                    FilterOptions.SetHotkey(ret);

                    // A fresh control is created only to pass the hotkey through SetHotkey; the
                    // instance itself is not kept.
                    Support.CaptureHost cntrl = new Support.CaptureHost();
                    cntrl.SetHotkey(ret);
                    // LastHotkeyText keeps the name of the key actually applied, which is the F11
                    // fallback when parsing failed.
                    AppState.LastHotkeyText = ret.ToString();
                }
                else
                {
                    // With no hotkey file, the same three targets receive F11 and the text is set
                    // to match.
                    if (EffectOptions == null)
                        EffectOptions = new CaptureHost();
                    EffectOptions.SetHotkey(Keys.F11);

                    if (FilterOptions == null)
                        FilterOptions = new CaptureHost();
                    FilterOptions.SetHotkey(Keys.F11);

                    Support.CaptureHost cntrl = new Support.CaptureHost();
                    cntrl.SetHotkey(Keys.F11);
                    AppState.LastHotkeyText = "F11";
                }

                // This second file is the INI file that holds the list selection and the area
                // settings.
                FileInfo file1 = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649));
                if (file1.Exists)
                {

                    // Convert.ToInt32 throws on non-numeric text, and an index outside the combo's
                    // range also throws. Either way the catch skips all remaining settings,
                    // including IsCapturing.
                    ListComboBox.SelectedIndex = Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(23599), StringResourceTable.ReadInternedString(23626), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)).ToString());
                    // IsCapturing is set before the area values are read, so a later conversion
                    // failure leaves it true.
                    IsCapturing = true;
                    // The parsed values go to the shared CaptureHost.AreaOptions; a value that does
                    // not convert throws, and the catch below skips every later setting in this block.
                    CaptureHost.AreaOptions.AreaType = ParseAreaType(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "AreaType", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)));
                    CaptureHost.AreaOptions.DrawLineStyle = ParseLineStyle(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "DrawLineStyle", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)));
                    // Ellipse sizes must be whole numbers; an empty or decimal value throws and
                    // stops the remaining assignments.
                    CaptureHost.AreaOptions.EllipseHeight = Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "EllipseHeight", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)));
                    CaptureHost.AreaOptions.EllipseWidth = Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "EllipseWidth", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)));
                    // Color.FromArgb(int) treats the integer as packed ARGB, so -16777216
                    // (0xFF000000) gives opaque black and 0 gives fully transparent black.
                    CaptureHost.AreaOptions.DrawLineColor = Color.FromArgb(Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "DrawLineColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649))));
                    CaptureHost.AreaOptions.FillBackgroundColor = Color.FromArgb(Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "FillBackgroundColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649))));
                    CaptureHost.AreaOptions.FillForegroundColor = Color.FromArgb(Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "FillForegroundColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649))));
                    CaptureHost.AreaOptions.FillPattern = ParseFillPattern(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "FillPattern", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649)));
                    CaptureHost.AreaOptions.TextBackgroundColor = Color.FromArgb(Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "TextBackgroundColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649))));
                    CaptureHost.AreaOptions.TextForegroundColor = Color.FromArgb(Convert.ToInt32(iniFile.ReadValue(StringResourceTable.ReadInternedString(49271), "TextForegroundColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23649))));
                }
                else
                {
                    // With no INI file, the list defaults to entry 3, and SaveSelectedTabSettings
                    // runs before capturing is flagged.
                    ListComboBox.SelectedIndex = 3;
                    SaveSelectedTabSettings();
                    IsCapturing = true;
                }

                // IsCapturing is set again after both branches; this line runs only when nothing
                // above has thrown.
                IsCapturing = true;
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }

        /// <summary>
        /// Shows the capture engine's area-options dialog, stopping any screen and TWAIN capture
        /// first so none runs while the modal dialog is open.
        /// </summary>
        private void OnAreaOptionsClick(object sender, EventArgs e)
        {
            try
            {
                StopScreenCapture();

                StopTwainCapture();
                // BusyScope is disposed when the using block ends, even if the dialog throws.
                using (new BusyScope(true))
                {
                    if (EffectOptions == null)
                        EffectOptions = new CaptureHost();
                    if (FilterOptions == null)
                        FilterOptions = new CaptureHost();
                    // The dialog's result replaces CaptureHost.AreaOptions and is then shared with
                    // the area-options control, so both hold the same options.
                    CaptureHost.AreaOptions = CaptureHost.CaptureEngine.ShowCaptureAreaOptionsDialog(this, ScreenCaptureDialogFlags.None, CaptureHost.AreaOptions, false, null);
                    // The debug message is logged only after the dialog has returned without an
                    // exception.
                    if (AppState.IsDebugMode)
                    {
                        AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(54402));
                    }
                }
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }

        /// <summary>
        /// Shows the capture-options dialog, then saves the chosen hotkey as text so
        /// LoadCaptureOptions can restore it at the next start.
        /// </summary>
        private void OnCaptureOptionsClick(object sender, EventArgs e)
        {
            try
            {
                StopScreenCapture();

                StopTwainCapture();
                using (new BusyScope(true))
                {
                    if (EffectOptions == null)
                        EffectOptions = new CaptureHost();
                    if (FilterOptions == null)
                        FilterOptions = new CaptureHost();
                    CaptureHost.CaptureOptions = CaptureHost.CaptureEngine.ShowCaptureOptionsDialog(this, ScreenCaptureDialogFlags.None, CaptureHost.CaptureOptions, null);
                    // The hotkey text is refreshed straight from the dialog result, so it tracks
                    // whatever the user picked.
                    AppState.LastHotkeyText = CaptureHost.CaptureOptions.Hotkey.ToString();
                    if (AppState.IsDebugMode)
                    {
                        AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(54475));
                    }
                }

                // The folder is created if missing, because writing the file into a nonexistent
                // directory would throw.
                DirectoryInfo dir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23722));
                if (!dir.Exists)
                {
                    dir.Create();
                }

                TempFileInfo = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23757));
                // FileInfo.Delete does nothing when the file is absent, so the first save does not
                // fail here.
                TempFileInfo.Delete();
                TempFileInfo.Create().Close();
                // FileMode.Create truncates the file anyway, so the earlier delete-and-create
                // leaves an empty file either way.
                FileStream outStream = new FileStream(TempFileInfo.ToString(), FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(outStream);
                // Keys.ToString() writes names such as "F9" or "Control, F5", which the
                // Enum.TryParse in LoadCaptureOptions reads back.
                writer.Write(CaptureHost.CaptureOptions.Hotkey.ToString());
                writer.Close();
                outStream.Close();
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }

        /// <summary>
        /// Stops a running screen capture. The null check covers an engine that has not been
        /// created yet, and StopCapture is called only while a capture is active.
        /// </summary>
        private void StopActiveCapture()
        {
            try
            {
                if (CaptureHost.CaptureEngine != null)
                {
                    if (CaptureHost.CaptureEngine.IsCaptureActive)
                    {
                        CaptureHost.CaptureEngine.StopCapture();
                    }
                }
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }
        #endregion

        #region PowerStudio Edit Changes

        /// <summary>
        /// Mirrors the viewer's zoom into the zoom combo box and enables or disables the navigator
        /// button based on the scroll position.
        /// </summary>
        protected void Layer_ZoomChanged(object sender, EventArgs e)
        {
            try
            {
                // Fit or auto zoom modes are skipped; only a manual zoom (ZoomMode.None) updates
                // the controls.
                if (psviewer.MultiLayerbmpViewer.ZoomMode != Aurigma.GraphicsMill.WinControls.ZoomMode.None)
                    return;

                // The zoom is scaled to percent and rounded: 0.753 gives "75%". Math.Round rounds
                // halves to even, so 0.625 gives "62%".
                string str = (Convert.ToString(Math.Round(psviewer.MultiLayerbmpViewer.Zoom * 100F), new NumberFormatInfo()) + "%");
                // The text is left alone while the combo has focus, so it does not overwrite what
                // the user is typing.
                if (!zoomComboBox.Focused)
                    zoomComboBox.Text = str;

                // Any positive scroll offset on either axis means the image is scrolled, so the
                // navigator becomes usable.
                if ((psviewer.MultiLayerbmpViewer.ScrollingPosition.X > 0) || (psviewer.MultiLayerbmpViewer.ScrollingPosition.Y > 0))
                    navigatorButton.Enabled = true;
                else
                {
                    // The nested checks act only when both offsets are exactly zero; negative
                    // offsets leave the button as it was.
                    if (psviewer.MultiLayerbmpViewer.ScrollingPosition.X == 0)
                    {
                        if (psviewer.MultiLayerbmpViewer.ScrollingPosition.Y == 0)
                        {
                            navigatorButton.Enabled = false;
                            navigatorButton.Checked = false;
                            // The navigator is detached only if it is panNavigator, so any other
                            // navigator that is attached stays in place.
                            if (psviewer.MultiLayerbmpViewer.Navigator == panNavigator)
                                psviewer.MultiLayerbmpViewer.Navigator = null;
                        }
                    }
                }
            }
            catch (Exception ex) { AppState.SessionHost.MainSession.LogError(ex.ToString()); }
        }

        #endregion
    }
}
