/*
 * Provides a panel where the user picks a screen-capture source for a 3D text control and starts a
 * capture from it. The 3D text control and capture type come in through the constructor.
 * StartCapture stops any running capture, maps the combo index to a capture type and hands the
 * text control to a new Support.CaptureHost. The last chosen index is read from Config.ini on
 * load, and each later change is written back through the Win32 profile API before capturing.
 * While a capture starts, a corner alert names the keys that capture or cancel, and the option
 * buttons forward to the capture engine's dialogs.
 */
namespace TelraTor
{
    public sealed class _3dTextScreenCapture : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.LabelX shortcutKeyLabel;
        private DevComponents.DotNetBar.LabelX capSourceLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx captureFromComboBox;
        private DevComponents.Editors.ComboItem activeClientAreaItem;
        private DevComponents.Editors.ComboItem activeWindowItem;
        private DevComponents.Editors.ComboItem fullScreenItem;
        private DevComponents.Editors.ComboItem selectedAreaItem;
        private DevComponents.Editors.ComboItem selectedObjectItem;
        private DevComponents.Editors.ComboItem wallpaperItem;
        private DevComponents.Editors.ComboItem windowUnderCursorItem;
        private DevComponents.DotNetBar.ButtonX cropOptionsButton;
        private DevComponents.DotNetBar.ButtonX captureOptionsButton;
        private DevComponents.DotNetBar.ButtonX loadTextButton;
        private DevComponents.Editors.ComboItem mouseUnderCursorItem;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        /// <summary>
        /// Passed to LoadTextureValues on every capture. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private AxN3DTEXTLib.AxN3dText text3d;
        private Support.CaptureHost.ThreeDCaptureType captureType;
        private System.IO.FileInfo configFile;
        /// <summary>
        /// Only the latest alert is kept here. Each show is preceded by CloseLoadAlert so an older
        /// alert is not left open with no reference to it.
        /// </summary>
        private ScreenCaptureAlert captureAlert;
        /// <summary>
        /// False while the Load handler restores the saved index, so the SelectedIndexChanged
        /// raised by that restore neither starts a capture nor rewrites the same index.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// ANSI Win32 call that writes one key under a section of an INI file and creates the file
        /// if needed. It returns zero on failure, and SetLastError lets Marshal.GetLastWin32Error
        /// report why.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string filePath);

        public _3dTextScreenCapture()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both values stay fixed for the life of the control and are read by StartCapture on each
        /// capture.
        /// </summary>
        public _3dTextScreenCapture(AxN3DTEXTLib.AxN3dText _my3dTextNew, Support.CaptureHost.ThreeDCaptureType _BackORtext)
        {
            InitializeComponent();
            text3d = _my3dTextNew;
            captureType = _BackORtext;
        }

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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.loadTextButton = new DevComponents.DotNetBar.ButtonX();
            this.cropOptionsButton = new DevComponents.DotNetBar.ButtonX();
            this.captureOptionsButton = new DevComponents.DotNetBar.ButtonX();
            this.shortcutKeyLabel = new DevComponents.DotNetBar.LabelX();
            this.capSourceLabel = new DevComponents.DotNetBar.LabelX();
            this.captureFromComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.activeClientAreaItem = new DevComponents.Editors.ComboItem();
            this.activeWindowItem = new DevComponents.Editors.ComboItem();
            this.fullScreenItem = new DevComponents.Editors.ComboItem();
            this.selectedAreaItem = new DevComponents.Editors.ComboItem();
            this.selectedObjectItem = new DevComponents.Editors.ComboItem();
            this.wallpaperItem = new DevComponents.Editors.ComboItem();
            this.mouseUnderCursorItem = new DevComponents.Editors.ComboItem();
            this.windowUnderCursorItem = new DevComponents.Editors.ComboItem();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.loadTextButton);
            this.groupBox1.Controls.Add(this.cropOptionsButton);
            this.groupBox1.Controls.Add(this.captureOptionsButton);
            this.groupBox1.Controls.Add(this.shortcutKeyLabel);
            this.groupBox1.Controls.Add(this.capSourceLabel);
            this.groupBox1.Controls.Add(this.captureFromComboBox);
            this.groupBox1.Location = new System.Drawing.Point(4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 175);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source";
            // 
            // loadTextButton
            // 
            this.loadTextButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.loadTextButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.loadTextButton.Location = new System.Drawing.Point(81, 138);
            this.loadTextButton.Name = "buttonX1";
            this.loadTextButton.Size = new System.Drawing.Size(121, 25);
            this.loadTextButton.TabIndex = 9;
            this.loadTextButton.Text = "Load Text";
            this.loadTextButton.Click += new System.EventHandler(this.loadTextButton_Click);
            // 
            // cropOptionsButton
            // 
            this.cropOptionsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cropOptionsButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.cropOptionsButton.Location = new System.Drawing.Point(81, 106);
            this.cropOptionsButton.Name = "buttonX2";
            this.cropOptionsButton.Size = new System.Drawing.Size(121, 25);
            this.superTooltip.SetSuperTooltip(this.cropOptionsButton, new DevComponents.DotNetBar.SuperTooltipInfo("Crop Area Options...", "", "Use this options to set default Crop area options.", Support.ImageResources.CaptureAreaOptionsDialog, Support.ImageResources.help_161, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.cropOptionsButton.TabIndex = 8;
            this.cropOptionsButton.Text = "Crop Options...";
            this.cropOptionsButton.Click += new System.EventHandler(this.cropOptionsButton_Click);
            // 
            // captureOptionsButton
            // 
            this.captureOptionsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.captureOptionsButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.captureOptionsButton.Location = new System.Drawing.Point(80, 73);
            this.captureOptionsButton.Name = "buttonX3";
            this.captureOptionsButton.Size = new System.Drawing.Size(121, 25);
            this.superTooltip.SetSuperTooltip(this.captureOptionsButton, new DevComponents.DotNetBar.SuperTooltipInfo("Capture Options...", "", "Use this options to set default Capture options.", Support.ImageResources.CaptureOptionsDialog, Support.ImageResources.help_161, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.captureOptionsButton.TabIndex = 7;
            this.captureOptionsButton.Text = "Capture Options...";
            this.captureOptionsButton.Click += new System.EventHandler(this.captureOptionsButton_Click);
            // 
            // shortcutKeyLabel
            // 
            this.shortcutKeyLabel.AutoSize = true;
            this.shortcutKeyLabel.Location = new System.Drawing.Point(83, 14);
            this.shortcutKeyLabel.Name = "shotcutKey";
            this.shortcutKeyLabel.Size = new System.Drawing.Size(104, 13);
            this.shortcutKeyLabel.TabIndex = 6;
            this.shortcutKeyLabel.Text = "Ctrl + Shift + Tab";
            this.shortcutKeyLabel.Visible = false;
            // 
            // capSourceLabel
            // 
            this.capSourceLabel.AutoSize = true;
            this.capSourceLabel.Location = new System.Drawing.Point(6, 38);
            this.capSourceLabel.Name = "capSource";
            this.capSourceLabel.Size = new System.Drawing.Size(69, 13);
            this.capSourceLabel.TabIndex = 5;
            this.capSourceLabel.Text = "Capture From";
            // 
            // captureFromComboBox
            // 
            this.captureFromComboBox.DisplayMember = "Text";
            this.captureFromComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.captureFromComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.captureFromComboBox.FormattingEnabled = true;
            this.captureFromComboBox.ItemHeight = 14;
            this.captureFromComboBox.Items.AddRange(new object[] {
            this.activeClientAreaItem,
            this.activeWindowItem,
            this.fullScreenItem,
            this.selectedAreaItem,
            this.selectedObjectItem,
            this.wallpaperItem,
            this.mouseUnderCursorItem,
            this.windowUnderCursorItem});
            this.captureFromComboBox.Location = new System.Drawing.Point(81, 35);
            this.captureFromComboBox.Name = "captureFrom";
            this.captureFromComboBox.Size = new System.Drawing.Size(120, 20);
            this.captureFromComboBox.TabIndex = 4;
            this.captureFromComboBox.SelectedIndexChanged += new System.EventHandler(this.captureFromComboBox_SelectedIndexChanged);
            // 
            // activeClientAreaItem
            // 
            this.activeClientAreaItem.Text = "Active client area";
            // 
            // activeWindowItem
            // 
            this.activeWindowItem.Text = "Active window";
            // 
            // fullScreenItem
            // 
            this.fullScreenItem.Text = "Full screen";
            // 
            // selectedAreaItem
            // 
            this.selectedAreaItem.Text = "Selected area";
            // 
            // selectedObjectItem
            // 
            this.selectedObjectItem.Text = "Selected object";
            // 
            // wallpaperItem
            // 
            this.wallpaperItem.Text = "Wallpaper";
            // 
            // mouseUnderCursorItem
            // 
            this.mouseUnderCursorItem.Text = "Mouse under curser";
            // 
            // windowUnderCursorItem
            // 
            this.windowUnderCursorItem.Text = "Window under curser";
            // 
            // superTooltip
            // 
            this.superTooltip.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // _3dTextScreenCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "_3dTextScreenCapture";
            this.Size = new System.Drawing.Size(222, 189);
            this.Load += new System.EventHandler(this._3dTextScreenCapture_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Acts only after Load has finished restoring the saved index. The alert is shown before
        /// StartCapture so its key hints are on screen while the capture waits, and it is closed
        /// once StartCapture returns.
        /// </summary>
        private void captureFromComboBox_SelectedIndexChanged(object d, System.EventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    CloseLoadAlert();

                    ShowLoadAlert();

                    SaveComboIndex();

                    StartCapture();

                    CloseLoadAlert();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void StartCapture()
        {
            try
            {
                // With no selection (-1) nothing happens, and an earlier active capture is not
                // stopped either.
                if (captureFromComboBox.SelectedIndex != -1)
                {
                    // Stop Previous capture if any active capture is there
                    StopActiveCapture();

                    // A stage of 2 is reset to 0 here. Other stage values are left as they are
                    // before the new request is flagged.
                    if (Support.AppState.CaptureStage == 2)
                    {
                        Support.AppState.CaptureStage = 0;
                    }

                    Support.AppState.IsCaptureRequested = true;

                    Support.CaptureHost screenCaptureCtrl = new Support.CaptureHost();
                    screenCaptureCtrl._TextORBack = captureType;

                    // Indexes 0 to 7 follow the item order set in InitializeComponent. For
                    // example, index 3, Selected area, maps to SelectedArea, so reordering the
                    // combo items means changing this mapping too.
                    if (captureFromComboBox.SelectedIndex == 0)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.ActiveClient);
                    }
                    else if (captureFromComboBox.SelectedIndex == 1)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.ActiveWindow);
                    }
                    else if (captureFromComboBox.SelectedIndex == 2)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.FullScreen);
                    }
                    else if (captureFromComboBox.SelectedIndex == 3)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.SelectedArea);
                    }
                    else if (captureFromComboBox.SelectedIndex == 4)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.SelectedObject);
                    }
                    else if (captureFromComboBox.SelectedIndex == 5)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.WallPaper);
                    }
                    else if (captureFromComboBox.SelectedIndex == 6)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.MouseUnderCurser);
                    }
                    else if (captureFromComboBox.SelectedIndex == 7)
                    {
                        screenCaptureCtrl.LoadTextureValues(text3d);
                        screenCaptureCtrl.StartCapture(Support.CaptureHost.ScreenCapturetypes.WindowUnderCurser);
                    }

                    // SelectedItem is concatenated as an object, so the logged text is whatever
                    // its ToString returns.
                    Support.AppState.DebugLog.LogMessage(captureFromComboBox.SelectedItem + " Dialog Opended.");
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void _3dTextScreenCapture_Load(object d, System.EventArgs e)
        {
            try
            {
                isLoaded = false;

                Support.IniFile iniFile = new Support.IniFile();
                // The saved index is read back from Config.ini under the same section and key that
                // SaveComboIndex writes. A missing or non-numeric value leaves the combo with no
                // selection, and later selection changes still start a capture.
                int savedIndex;
                if (int.TryParse(System.Convert.ToString(iniFile.ReadValue(@"SaveScreenCapture3dText", @"TextureCaptureComboIndex", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\ActionClipSoftware\Config.ini")), out savedIndex))
                {
                    // A value outside 0 to 7 makes this setter throw. The catch then skips
                    // isLoaded = true, so later selection changes start no capture.
                    captureFromComboBox.SelectedIndex = savedIndex;
                }
                isLoaded = true;
                // ShowLoadAlert takes the hotkey from this cached text, so it must be set before
                // any alert is shown.
                Support.AppState.LastHotkeyText = Support.CaptureHost.CaptureOptions.Hotkey.ToString();
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void captureOptionsButton_Click(object d, System.EventArgs e)
        {
            try
            {
                // The using block guarantees the BusyScope is disposed even if the dialog throws.
                using (new Support.BusyScope(true))
                {
                    // The current options are passed into the dialog, and its result replaces
                    // them.
                    Support.CaptureHost.CaptureOptions = Support.CaptureHost.CaptureEngine.ShowCaptureOptionsDialog(this, Leadtools.ScreenCapture.ScreenCaptureDialogFlags.None, Support.CaptureHost.CaptureOptions, null);
                }

                // Refreshes the cached text so the next alert names the newly chosen hotkey.
                Support.AppState.LastHotkeyText = Support.CaptureHost.CaptureOptions.Hotkey.ToString();

                System.IO.DirectoryInfo configurationDirectoryInfo = new System.IO.DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\ActionClipSoftware\config\");

                // Creating the config subfolder also creates the ActionClipSoftware folder that
                // holds Config.conf. This lets the file writes below succeed on a machine where
                // neither folder exists yet.
                if (!configurationDirectoryInfo.Exists)
                {
                    configurationDirectoryInfo.Create();
                }

                // Config.conf is deleted, recreated empty and then opened with FileMode.Create.
                // Each save therefore replaces the previous content instead of appending to it.
                configFile = new System.IO.FileInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\ActionClipSoftware\Config.conf");
                configFile.Delete();
                configFile.Create().Close();

                System.IO.FileStream fileStream = new System.IO.FileStream(configFile.ToString(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryWriter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                // Only the Hotkey value is serialized, not the rest of CaptureOptions.
                binaryWriter.Serialize(fileStream, Support.CaptureHost.CaptureOptions.Hotkey);
                fileStream.Close();
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void cropOptionsButton_Click(object d, System.EventArgs e)
        {
            try
            {
                using (new Support.BusyScope(true))
                {
                    // Same pattern as the capture options button: the current area options go in
                    // and the dialog result replaces them. Exceptions here are ignored without
                    // logging.
                    Support.CaptureHost.AreaOptions = Support.CaptureHost.CaptureEngine.ShowCaptureAreaOptionsDialog(this, Leadtools.ScreenCapture.ScreenCaptureDialogFlags.None, Support.CaptureHost.AreaOptions, false, null);
                }

            }
            catch (System.Exception)
            {
            }
        }

        private void loadTextButton_Click(object d, System.EventArgs e)
        {
            try
            {
                CloseLoadAlert();

                ShowLoadAlert();

                // The parent form is minimized for the capture, then maximized afterwards whatever
                // its earlier state was. Unlike a combo change, this path does not save the
                // selected index.
                this.ParentForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                StartCapture();
                this.ParentForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                CloseLoadAlert();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when the shared engine is null or idle, so it can be called before every
        /// new capture.
        /// </summary>
        private void StopActiveCapture()
        {
            try
            {
                if (Support.CaptureHost.CaptureEngine != null)
                {
                    if (Support.CaptureHost.CaptureEngine.IsCaptureActive)
                    {
                        Support.CaptureHost.CaptureEngine.StopCapture();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        public void ShowLoadAlert()
        {
            try
            {
                captureAlert = new ScreenCaptureAlert();
                // The alert is placed in the bottom-right corner of the working area of the screen
                // showing this control. For example, a 1920x1040 working area at the origin and a
                // 300x100 alert give a location of (1620, 940).
                System.Drawing.Rectangle rec = System.Windows.Forms.Screen.GetWorkingArea(this);
                captureAlert.Location = new System.Drawing.Point(rec.Right - captureAlert.Width, rec.Bottom - captureAlert.Height);
                captureAlert.AlertAnimation = DevComponents.DotNetBar.eAlertAnimation.BottomToTop;
                captureAlert.AlertAnimationDuration = 300;
                // If nothing is selected, SelectedItem is null and this line throws. The catch
                // logs it, and the alert, already stored in captureAlert, is never shown.
                captureAlert.labelX2.Text = "Press " + Support.AppState.LastHotkeyText +
                        " to Capture " + captureFromComboBox.SelectedItem.ToString() + ".\nPress " + Support.CaptureHost.CaptureOptions.CancelKey.ToString() + " to Cancel.";
                captureAlert.Show();
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void CloseLoadAlert()
        {
            try
            {
                // The field is not cleared after closing, so a later call closes the same instance
                // again.
                if (captureAlert != null)
                {
                    captureAlert.Close();
                }
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }

        private void SaveComboIndex()
        {
            try
            {
                System.IO.DirectoryInfo configurationDirectoryInfo = new System.IO.DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\ActionClipSoftware\config\");

                if (!configurationDirectoryInfo.Exists)
                {
                    configurationDirectoryInfo.Create();
                }

                // The Load handler reads the same section and key. A selection of -1 is stored as
                // the text -1, which restores to no selection.
                int val = WritePrivateProfileString("SaveScreenCapture3dText", "TextureCaptureComboIndex", captureFromComboBox.SelectedIndex.ToString(), System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\ActionClipSoftware\Config.ini");
            }
            catch (System.Exception ex)
            {
                Support.AppState.Log.LogError(ex.ToString());
            }
        }
    }
}
