/*
 * Decides when the ribbon is built which parts of the add-in the user sees. It does this from the
 * license state that a LicenseChecker reports, and it also handles license deactivation.
 * ValidateLicense runs the full check once per session, gated by menuRefreshCount. It validates,
 * falling back to a key from the string table, then branches on the ControlVisibility.ProductKey
 * feature and on LicenseStatus. Along the way it may show trial, registration, tamper or tips
 * dialogs before setting task pane and ribbon group visibility. DeactivateLicense reverses that
 * layout after a confirmed deactivation, and all three methods share AppState flags and this
 * module's ribbon controls, logging exceptions to the main session instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using ObroVik.MSO;
using LogicNP.CryptoLicensing;
using Support;

namespace TelraTor
{
	public sealed partial class AddinModule : ObroVik.MSO.ADXAddinModule
	{
        /// <summary>
        /// Empty handler; a property-changing event routed here changes nothing.
        /// </summary>
        private void HandleRibbonPropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            
        }

        /// <summary>
        /// Shows the deactivation dialog. Only when it returns OK does it close powerStudio, if one
        /// is open, and switch the ribbon to the locked layout: task pane and studio groups hidden,
        /// Buy Now shown. Any other dialog result leaves the UI as it was.
        /// </summary>
        private void DeactivateLicense(object sender, IRibbonControl control, bool pressed)
        {
            try
            {  
                    frmDeactivation deactivation =null ;
                    using (new BusyScope(true))
                    {
                        deactivation = new frmDeactivation(); 
                        if (deactivation.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (powerStudio != null)
                            {
                                powerStudio.Close();
                            }

                            this.adxTaskPane2007.Visible = false;
                            SetStudioGroupsVisible(false);

                            this.adxRibbonGroupBuyNow.Visible = true;
                        }
                    }
                }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failure here does not propagate out
                // of the ribbon callback.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Runs the license check and chooses the ribbon layout. The work inside runs only while
        /// menuRefreshCount is 0. The counter is bumped at the end, so later property-changing
        /// callbacks skip straight to the increment.
        /// </summary>
        private void ValidateLicense(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            try
            {
                // If an exception escapes from inside this block, the increment below is skipped,
                // so the count stays 0 and the next callback repeats the whole check.
                if (menuRefreshCount == 0)
                {
                    StatisticsIniFile.InitializeStateFile();

            // Decides whether the task pane and Design group are opened in the branches that
            // enable the studio.
            bool bshowTheForm = true;

                    IniFile iniFile = new IniFile();
                    // First check is against the stored license. If it fails, a key from the
                    // string table is installed and revalidated, and the second Validate call
                    // below picks the path. If that also fails, no branch runs, the UI is left
                    // untouched, and only the counter is bumped.
                    LicenseChecker ActivationObj = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
                    ActivationObj.ProductGUID(LicenseProduct.ProductId);
                    if (!ActivationObj.Validate())
                    {
                        ActivationObj.SetLicenseKey(StringResourceTable.ReadInternedString(174484));
                        ActivationObj.Revalidate();
                    }

                    if (ActivationObj.Validate())
                    {
                        string strSetting = "";
                        ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(174662), out strSetting);

                        // Two-level split: first whether the license carries the
                        // ControlVisibility.ProductKey feature, then the value of LicenseStatus.
                        if (ActivationObj.HasFeature(ControlVisibility.ProductKey, false))
                        {
                            AppState.licenseValid = true;

                            // Feature present and status Valid: the alert shows the remaining
                            // days, then a fresh checker is built so that anything changed through
                            // the dialog is seen by the checks that follow.
                            if (ActivationObj.Status == LicenseStatus.Valid)
                            {
                                frmTrialAlert malert = new frmTrialAlert();
                                malert.lblRemainingDays.Text = StringResourceTable.ReadInternedString(59133)
                                    + ActivationObj.GetRemainingDays().ToString()
                                    + StringResourceTable.ReadInternedString(59152);
                                using (new BusyScope(true))
                                {

                                malert.ShowDialog();
                                }
                                // A new LicenseChecker is created rather than reusing the old one,
                                // so the status tested next reflects the state after the dialog
                                // closed.
                                ActivationObj = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
                                ActivationObj.ProductGUID(LicenseProduct.ProductId);
                                ActivationObj.Validate();

                                if (ActivationObj.Status == LicenseStatus.Valid)
                                {
                                    // Trial usage is reported only when the fresh check lacks the
                                    // product-key feature and setting 7487 does not yet hold
                                    // string 3792. Only a reply exactly equal to string 174738
                                    // writes that marker and revalidates, so a failed post is
                                    // attempted again on a later session.
                                    if (!ActivationObj.HasFeature(ControlVisibility.ProductKey, false))
                                    {
                                        string strTrialdownloaded = "";

                                        ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(7487), out strTrialdownloaded);
                                        if (strTrialdownloaded != StringResourceTable.ReadInternedString(3792))
                                        {
                                            string[] Keynames = new string[] { StringResourceTable.ReadInternedString(174677), StringResourceTable.ReadInternedString(174694) };
                                            // Values pair by index with Keynames: installed days
                                            // as a decimal string, then the hardware id.
                                            string[] KeyValues = new string[] { ActivationObj.GetInstalledDays().ToString(), ActivationObj.GetHwid() };
                                            // Download or post failures are swallowed here, so a
                                            // network problem does not stop the UI from being set
                                            // up below.
                                            try
                                            {
                                                ActivationObj.DownloadSettingsdata(StringResourceTable.ReadInternedString(10616));
                                                if (ActivationObj.PostRequest(StringResourceTable.ReadInternedString(174717), Keynames, KeyValues) == StringResourceTable.ReadInternedString(174738))
                                                {
                                                    ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(7487), StringResourceTable.ReadInternedString(3792));
                                                    ActivationObj.Revalidate();
                                                }

                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                    }
                                    AppState.RegistrationPending = false;
                                    // SetStudioGroupsVisible also sets the Design group, and the
                                    // assignment just after overrides it, so this order must be
                                    // kept.
                                    SetStudioGroupsVisible(true);
                                    if (bshowTheForm)
                                    {
                                        this.adxTaskPane2007.Visible = true;
                                        this.adxRibbonGroupDesign.Visible = true;
                                    }
                                    else
                                    {
                                        this.adxTaskPane2007.Visible = false;
                                        this.adxRibbonGroupDesign.Visible = false;
                                    }

                                    // In this branch Buy Now and Activation stay visible even
                                    // though the studio is enabled, unlike the later success
                                    // branches, which hide them.
                                    this.adxRibbonGroupBuyNow.Visible = true;
                                    this.adxRibbonGroupActivation.Visible = true;

                                    using (new BusyScope(true))
                                    {
                                        // The tips dialog appears when this file under
                                        // CommonApplicationData is missing. It also appears when
                                        // the value IniFile reads from that file, under the two
                                        // names given, equals string 3836.
                                        FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747));
                                        if (!f.Exists)
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                        else if (iniFile.ReadValue(StringResourceTable.ReadInternedString(174812), StringResourceTable.ReadInternedString(174835), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747)).ToString() == StringResourceTable.ReadInternedString(3836))
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                    }
                                }
                                else
                                {
                                    // Still not Valid after the alert: lock the studio and leave
                                    // the purchase and activation groups visible.
                                    this.adxTaskPane2007.Visible = false;
                                    SetStudioGroupsVisible(false);
                                    this.adxRibbonGroupBuyNow.Visible = true;
                                    this.adxRibbonGroupActivation.Visible = true;
                                }
                            }
                            else
                            {
                                // Feature present but status not Valid: the alert shows a fixed
                                // message and Ask Later is disabled, so the user cannot defer from
                                // this dialog.
                                frmTrialAlert malert1 = new frmTrialAlert();
                                malert1.lblRemainingDays.Text = StringResourceTable.ReadInternedString(59213);
                                malert1.btnAskLater.Enabled = false;
                                using (new BusyScope(true))
                                {
                                    malert1.ShowDialog();
                                }
                                // Same recheck as above, so that a key entered through the alert
                                // is picked up.
                                ActivationObj = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
                                ActivationObj.ProductGUID(LicenseProduct.ProductId);
                                ActivationObj.Validate();

                                if (ActivationObj.Status == LicenseStatus.Valid)
                                {
                                    string strTrialdownloaded = "";

                                    ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(7487), out strTrialdownloaded);
                                    if (strTrialdownloaded != StringResourceTable.ReadInternedString(3792))
                                    {
                                        string[] Keynames = new string[] { StringResourceTable.ReadInternedString(174677), StringResourceTable.ReadInternedString(174694) };
                                        string[] KeyValues = new string[] { ActivationObj.GetInstalledDays().ToString(), ActivationObj.GetHwid() };
                                        try
                                        {
                                            ActivationObj.DownloadSettingsdata(StringResourceTable.ReadInternedString(10616));
                                            if (ActivationObj.PostRequest(StringResourceTable.ReadInternedString(174717), Keynames, KeyValues) == StringResourceTable.ReadInternedString(174738))
                                            {
                                                ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(7487), StringResourceTable.ReadInternedString(3792));
                                                ActivationObj.Revalidate();
                                            }

                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    AppState.RegistrationPending = false;
                                    SetStudioGroupsVisible(true);
                                    if (bshowTheForm)
                                    {
                                        this.adxTaskPane2007.Visible = true;
                                        this.adxRibbonGroupDesign.Visible = true;
                                    }
                                    else
                                    {
                                        this.adxTaskPane2007.Visible = false;
                                        this.adxRibbonGroupDesign.Visible = false;
                                    }

                                    // After a successful recheck here, Buy Now and Activation are
                                    // hidden, unlike the Valid-status path above, which keeps
                                    // them.
                                    this.adxRibbonGroupBuyNow.Visible = false;
                                    this.adxRibbonGroupActivation.Visible = false;

                                    using (new BusyScope(true))
                                    {
                                        FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747));
                                        if (!f.Exists)
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                        else if (iniFile.ReadValue(StringResourceTable.ReadInternedString(174812), StringResourceTable.ReadInternedString(174835), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747)).ToString() == StringResourceTable.ReadInternedString(3836))
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                    }
                                }
                                else
                                {
                                    this.adxTaskPane2007.Visible = false;
                                    SetStudioGroupsVisible(false);
                                    this.adxRibbonGroupBuyNow.Visible = true;
                                    this.adxRibbonGroupActivation.Visible = true;
                                }
                            }
                        }
                        else
                        {
                            // No product-key feature: licenseValid is cleared and LicenseStatus
                            // alone picks the path.
                            AppState.licenseValid = false;

                            if (ActivationObj.Status == LicenseStatus.Valid)
                            {
                                // Writes string 2137 into setting 174662. The tampered branch
                                // below compares that same setting with string 1727, and the
                                // usage-exceeded branch sets it to 1727.
                                ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(174662), StringResourceTable.ReadInternedString(2137));

                                string strTrialdownloaded = "";
                                ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(7487), out strTrialdownloaded);

                                // Here the report also requires GetInstalledDays() to be at least
                                // 0. A negative count skips the post and leaves the marker unset.
                                if (strTrialdownloaded != StringResourceTable.ReadInternedString(3792) && ActivationObj.GetInstalledDays() >= 0)
                                {
                                    string[] Keynames = new string[] { StringResourceTable.ReadInternedString(174677), StringResourceTable.ReadInternedString(174694) };
                                    string[] KeyValues = new string[] { ActivationObj.GetInstalledDays().ToString(), ActivationObj.GetHwid() };
                                    try
                                    {
                                        ActivationObj.DownloadSettingsdata(StringResourceTable.ReadInternedString(10616));
                                        if (ActivationObj.PostRequest(StringResourceTable.ReadInternedString(174717), Keynames, KeyValues) == StringResourceTable.ReadInternedString(174738))
                                        {
                                            ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(7487), StringResourceTable.ReadInternedString(3792));
                                            ActivationObj.Revalidate();
                                        }

                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                AppState.RegistrationPending = false;
                                SetStudioGroupsVisible(true);

                                if (bshowTheForm)
                                {
                                    this.adxTaskPane2007.Visible = true;
                                    this.adxRibbonGroupDesign.Visible = true;
                                }
                                else
                                {
                                    this.adxTaskPane2007.Visible = false;
                                    this.adxRibbonGroupDesign.Visible = false;
                                }

                                this.adxRibbonGroupActivation.Visible = false;
                                this.adxRibbonGroupBuyNow.Visible = false;

                                using (new BusyScope(true))
                                {
                                    FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747));
                                    if (!f.Exists)
                                    {
                                        frmTips objTipsControl = new frmTips();
                                        objTipsControl.ShowDialog();
                                    }
                                    else if (iniFile.ReadValue(StringResourceTable.ReadInternedString(174812), StringResourceTable.ReadInternedString(174835), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747)).ToString() == StringResourceTable.ReadInternedString(3836))
                                    {
                                        frmTips objTipsControl = new frmTips();
                                        objTipsControl.ShowDialog();
                                    }
                                }
                            }
                            else if (ActivationObj.Status == LicenseStatus.EvaluationlTampered)
                            {
                                // Tampered evaluation: unless setting 174662 already holds string
                                // 1727, as written by the usage-days branch, the studio is hidden
                                // and a user code is shown. Otherwise the checker is handed to
                                // InitializeLicense.
                                string strRedirection = "";
                                ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(174662), out strRedirection);
                                if (strRedirection != StringResourceTable.ReadInternedString(1727))
                                {
                                    this.adxTaskPane2007.Visible = false;
                                    SetStudioGroupsVisible(false);

                                    frmTamperedInfo ftamered = new frmTamperedInfo();
                                    using (new BusyScope(true))
                                    {
                                        // The plaintext is the install date formatted with pattern
                                        // string 174850, followed by the hardware id, encoded as
                                        // UTF-8.
                                        byte[] inputbyteArray = System.Text.Encoding.UTF8.GetBytes(ActivationObj.GetInstallDate().ToString(StringResourceTable.ReadInternedString(174850)) + ActivationObj.GetHwid());

                                        TripleDESCryptoServiceProvider sec = new TripleDESCryptoServiceProvider();

                                        // TripleDES accepts only 16- or 24-byte keys. A key of any
                                        // other UTF-8 length makes this setter throw; the outer
                                        // catch then logs it, no dialog is shown, and the skipped
                                        // counter increment means the check runs again next
                                        // callback.
                                        sec.Key = System.Text.Encoding.UTF8.GetBytes(StringResourceTable.ReadInternedString(8331));
                                        // ECB with PKCS7 needs no IV and accepts any input length.
                                        // For example, a 30-byte input pads to 32 bytes of
                                        // ciphertext, which becomes 44 Base64 characters.
                                        sec.Mode = CipherMode.ECB;
                                        sec.Padding = PaddingMode.PKCS7;

                                        ICryptoTransform encryptor = sec.CreateEncryptor();

                                        byte[] outResult = encryptor.TransformFinalBlock(inputbyteArray, 0, inputbyteArray.Length);
                                        // Clear disposes the provider once the one-shot transform
                                        // is done; the encryptor is not used again.
                                        sec.Clear();

                                        ftamered.txtUserCode.Text = Convert.ToBase64String(outResult, 0, outResult.Length);
                                        ftamered.ShowDialog();
                                    }
                                }
                                else
                                {
                                    InitializeLicense(ActivationObj);
                                }
                            }
                            else if (ActivationObj.Status == LicenseStatus.UsageDaysExceeded)
                            {
                                // Marks setting 174662 with string 1727 before InitializeLicense,
                                // so a later tampered status also goes to InitializeLicense
                                // instead of the user-code dialog.
                                ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(174662), StringResourceTable.ReadInternedString(1727));
                                InitializeLicense(ActivationObj);
                            }
                            else
                            {
                                // Any other status: show registration, then recheck with a fresh
                                // checker. If that recheck is not Valid there is no else branch,
                                // so the ribbon keeps whatever visibility it had.
                                frmNewReg fnewreg = new frmNewReg();
                                using (new BusyScope(true))
                                {
                                    fnewreg.ShowDialog();
                                }
                                ActivationObj = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
                                ActivationObj.ProductGUID(LicenseProduct.ProductId);
                                ActivationObj.Validate();

                                if (ActivationObj.Status == LicenseStatus.Valid)
                                {
                                    string strTrialdownloaded = "";

                                    ActivationObj.ReadSetting(StringResourceTable.ReadInternedString(7487), out strTrialdownloaded);
                                    if (strTrialdownloaded != StringResourceTable.ReadInternedString(3792))
                                    {
                                        string[] Keynames = new string[] { StringResourceTable.ReadInternedString(174677), StringResourceTable.ReadInternedString(174694) };
                                        string[] KeyValues = new string[] { ActivationObj.GetInstalledDays().ToString(), ActivationObj.GetHwid() };
                                        try
                                        {
                                            ActivationObj.DownloadSettingsdata(StringResourceTable.ReadInternedString(10616));
                                            if (ActivationObj.PostRequest(StringResourceTable.ReadInternedString(174717), Keynames, KeyValues) == StringResourceTable.ReadInternedString(174738))
                                            {
                                                ActivationObj.WriteSetting(StringResourceTable.ReadInternedString(7487), StringResourceTable.ReadInternedString(3792));
                                                ActivationObj.Revalidate();
                                            }

                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }

                                    AppState.RegistrationPending = false;
                                    SetStudioGroupsVisible(true);

                                    if (bshowTheForm)
                                    {
                                        this.adxTaskPane2007.Visible = true;
                                        this.adxRibbonGroupDesign.Visible = true;
                                    }
                                    else
                                    {
                                        this.adxRibbonGroupDesign.Visible = false;
                                        this.adxTaskPane2007.Visible = false;
                                    }

                                    this.adxRibbonGroupBuyNow.Visible = false;
                                    this.adxRibbonGroupActivation.Visible = false;

                                    using (new BusyScope(true))
                                    {
                                        FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747));
                                        if (!f.Exists)
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                        else if (iniFile.ReadValue(StringResourceTable.ReadInternedString(174812), StringResourceTable.ReadInternedString(174835), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747)).ToString() == StringResourceTable.ReadInternedString(3836))
                                        {
                                            frmTips objTipsControl = new frmTips();
                                            objTipsControl.ShowDialog();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
                menuRefreshCount = menuRefreshCount + 1;
            }
            catch (Exception ex)
            {
                // Logs and returns, so the ribbon callback does not see the exception.
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shows or hides the Studio, Design and Help groups together. Callers that want Design to
        /// differ must set it after this call, as ValidateLicense does. An exception is logged and
        /// the remaining assignments are skipped; for example, a failure on Studio leaves Design
        /// and Help unchanged.
        /// </summary>
        private void SetStudioGroupsVisible(bool visible)
        {
            try
            {
                this.adxRibbonGroupStudio.Visible = visible;
                this.adxRibbonGroupDesign.Visible = visible;
                this.adxRibbonGroupHelp.Visible = visible;
            }
            catch (Exception ex)
            {
                AppState.SessionHost.MainSession.LogError(ex.ToString());
            }
        }
    }
}
