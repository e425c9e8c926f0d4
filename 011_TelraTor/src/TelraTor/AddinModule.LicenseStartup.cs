/*
 * Runs the add-in's license startup. It reads values already stored in the license, posts details
 * to a remote service when a network lookup succeeds, and stores any returned key together with
 * those values. It then validates a fresh checker and shows or hides the task pane and ribbon
 * groups by its status. InitializeLicense drives the whole path and calls IsOnline to choose
 * between that online exchange and an offline dialog. Any exception is logged to the main session
 * and not rethrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ObroVik.MSO;
using Support;
using LogicNP.CryptoLicensing;

namespace TelraTor
{
	public sealed partial class AddinModule : ADXAddinModule
	{
		/// <summary>
		/// The checker passed in is only read from at first. The variable is then reassigned to new
		/// instances, and all visibility decisions depend on the last one, which is created after
		/// any save.
		/// </summary>
		private void InitializeLicense(LicenseChecker d)
		{
            try
            {
                string qty;
                string nextrenew;
                string payment;
                string comments = string.Empty;

				// The four stored values are captured before a new key is set so they can be
				// written back onto the replacement key below. Otherwise a newly set key would not
				// carry them.
				d.GetValue(StringResourceTable.ReadInternedString(7504), out qty);
				d.GetValue(StringResourceTable.ReadInternedString(7454), out nextrenew);
				d.GetValue(StringResourceTable.ReadInternedString(7465), out payment);
				d.GetValue(StringResourceTable.ReadInternedString(7476), out comments);
				// The studio groups stay hidden from here on unless the Licensed branch runs. The
				// offline path and the exception path never show them.
				SetStudioGroupsVisible(false);

                Hashtable htData = d.LoadFileDetails(StringResourceTable.ReadInternedString(7501));
				string[] displayColNames = new string[] { StringResourceTable.ReadInternedString(10756), StringResourceTable.ReadInternedString(10777), StringResourceTable.ReadInternedString(819) };
                // Values pair with the column names above by position. If the loaded details have
                // no entry for this key, ToString throws and the outer catch logs it.
                string[] displayColValues = new string[] { htData[StringResourceTable.ReadInternedString(7504)].ToString(), d.GetMachineCode(), StringResourceTable.ReadInternedString(1727) };

				d.SelectSection(StringResourceTable.ReadInternedString(10616));
				string sData;
                // Only the online branch contacts the service. The offline branch never saves or
                // validates.
                if (IsOnline())
                {
				    sData = d.PostRequest(StringResourceTable.ReadInternedString(174883), displayColNames, displayColValues);
					d = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
					d.SetProduct(LicenseProduct.ProductId);

                    // A response beginning with this prefix is treated as carrying no key: the
                    // registration dialog opens and nothing is saved.
                    if (sData.StartsWith(StringResourceTable.ReadInternedString(10846)))
                    {
                        using (new BusyScope(true))
                        {
                            DialogResult dr = new frmNewReg().ShowDialog();
                        }
                    }
                    else
                    {
                        // The key from the response replaces the current one, then the earlier
                        // captured values are restored before saving.
                        d.SetKey(sData);
						d.SetValue(StringResourceTable.ReadInternedString(7504), qty);
						d.SetValue(StringResourceTable.ReadInternedString(7454), nextrenew);
						d.SetValue(StringResourceTable.ReadInternedString(7465), payment);
						d.SetValue(StringResourceTable.ReadInternedString(7476), comments);
                        d.Save();
                    }

                    // Validation runs on a newly constructed checker rather than on the instance
                    // just saved.
                    d = new LicenseChecker(StringResourceTable.ReadInternedString(7292));
                    d.SetProduct(LicenseProduct.ProductId);
                    d.Validate();
                    if (d.Status == LicenseStatus.Licensed)
                    {
                        string varTrialCount = "";
                        d.GetValue(StringResourceTable.ReadInternedString(7487), out varTrialCount);
                        // The follow-up request is skipped once the stored value equals this
                        // marker. The marker is written only when the reply matches the expected
                        // string, so any other reply or an exception lets the request repeat on a
                        // later startup. Errors here are swallowed so the UI below still updates.
                        if (varTrialCount != StringResourceTable.ReadInternedString(3792))
                        {
                            string[] arrs_Colsnames = { StringResourceTable.ReadInternedString(174677), StringResourceTable.ReadInternedString(174694) };
                            string[] arrs_ColsValues = { d.GetKey().ToString(), d.GetMacAddress() };
                            try
                            {
                                d.SelectSection(StringResourceTable.ReadInternedString(10616));

                                if (d.PostRequest(StringResourceTable.ReadInternedString(174717), arrs_Colsnames, arrs_ColsValues) == StringResourceTable.ReadInternedString(174738))
                                {
                                    d.SetValue(StringResourceTable.ReadInternedString(7487), StringResourceTable.ReadInternedString(3792));
								    d.Save();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // On the licensed path the pending-registration flag is cleared, the pane
                        // and studio groups appear, and the purchase and activation groups are
                        // hidden.
                        AppState.RegistrationPending = false;
                        adxTaskPane2007.Visible = true;
                        SetStudioGroupsVisible(true);
                        adxRibbonGroupBuyNow.Visible = false;
                        adxRibbonGroupActivation.Visible = false;
                        IniFile tipsSettings = new IniFile();
                        using (new BusyScope(true))
                        {
                            FileInfo info = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747));
                            // The tips dialog opens when the settings file under the common
                            // application data folder is missing, or when the setting read from it
                            // equals a fixed value. Otherwise no dialog is shown.
                            if (!info.Exists)
                            {
                                frmTips newTipsAndTricksProperties = new frmTips();
                                DialogResult result = newTipsAndTricksProperties.ShowDialog();
                            }
                            else if (tipsSettings.ReadValue(StringResourceTable.ReadInternedString(174812), StringResourceTable.ReadInternedString(174835), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(174747)).ToString() == StringResourceTable.ReadInternedString(3836))
                            {
                                frmTips newTipsAndTricksProperties = new frmTips();
                                DialogResult result = newTipsAndTricksProperties.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // Any status other than Licensed hides the pane and studio groups and
                        // offers the purchase and activation groups instead.
                        adxTaskPane2007.Visible = false;
						SetStudioGroupsVisible(false);
                        adxRibbonGroupBuyNow.Visible = true;
                        adxRibbonGroupActivation.Visible = true;
                    }

                }
                else
                {
                    using (new BusyScope(true))
                    {
                        frmExtendLicense frmExtendLicense = new frmExtendLicense();
                        // The machine code and the serial value from the loaded file details are
                        // shown so the user can read them without a connection.
                        frmExtendLicense.lblMachinCode.Text = d.GetMachineCode();
                        frmExtendLicense.lblSerialCod.Text = htData[StringResourceTable.ReadInternedString(7504)].ToString();
                        DialogResult dr = frmExtendLicense.ShowDialog();
                    }
                }
            }

            catch (Exception exp)
            {
                AppState.SessionHost.MainSession.LogError(exp.ToString());
            }
		}


        private bool IsOnline()
        {
			IPHostEntry hostEntry;

            try
            {
                // Being online is judged only by whether this one DNS lookup succeeds. Any
                // exception gives false, and the resolved entry is never used.
                hostEntry = Dns.GetHostByName(StringResourceTable.ReadInternedString(6624));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
		
		/// <summary>
		/// The body is empty, so raising this event has no effect.
		/// </summary>
		private void OnAddinEvent(object sender, EventArgs e)
		{
			
		}

	}
}
