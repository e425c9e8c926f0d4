/*
 * Handles the preferences dialog and a group of library, help-browser and re-render event handlers
 * for the main studio form. Accepted preferences are written into an INI-style key file under the
 * common application data folder and applied to ribbon colors, tooltips, working folders and
 * logging state. Library browsing fills a background source list from the subfolders of a chosen
 * library folder, and the background strip's left and right buttons follow what is visible.
 * Re-render actions flatten the selected image's library path into a name and open a progress
 * dialog, behind a trial check. Most handlers catch every exception and log it, so a failure ends
 * the rest of that handler.
 */
#region << Using >>
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

#region << Aurigma >>
using Aurigma.GraphicsMill;
using Color = System.Drawing.Color;
using Aurigma.GraphicsMill.Codecs;
#endregion
#region << Components >>
using DevComponents.DotNetBar;
using Microsoft.Win32;
#endregion
#region << Class >>
using TelraTor.Class;
using Leadtools.ImageProcessing.Core;
using Leadtools.WinForms.CommonDialogs.File;
using N3DTEXTLib;
using Leadtools.Codecs;
using System.Diagnostics;
using ObroVik.MSO;
using System.Linq;
using Leadtools.WinForms;
using Support;
#endregion

#endregion

namespace TelraTor
{
    public sealed partial class PowerStudio
    {
        /// <summary>
        /// Applies preferences only when the dialog returns OK. The stored log settings are read
        /// before any new values are written, so the comparison below sees the previous log
        /// location against the one just entered.
        /// </summary>
        private void OnPreferencesClicked(object sender, EventArgs e)
        {
			try
			{
				frmPreference pref = new frmPreference();
				if (pref.ShowDialog() == DialogResult.OK)
				{

					#region <<pre process>> 
					// The same key file is both read and written throughout this method. FileInfo
					// caches whether it exists at the first query of Exists, so fi2 keeps that
					// answer for the later check as well.
					FileInfo fi2 = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");

					if (fi2.Exists)
					{
						IniFile ini;
						ini = new IniFile();

						string saveLog = ini.ReadValue("Log", "SaveLog", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
						string logLocation = ini.ReadValue("Log", "Log_Location", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");

						// Convert.ToBoolean accepts "True"/"False" in any case. Any other stored
						// text throws, which is caught below and skips every remaining step.
						bool IsSaveLog = Convert.ToBoolean(saveLog);


						// The preview bitmap is dropped when logging was on and the log folder
						// changed, or when the key file does not exist yet.
						if (IsSaveLog)
						{
							if (pref.txlLogloc.Text != logLocation)
							{
								PreviewBitmap = null;
							}
						}
					}
					else
					{
						PreviewBitmap = null;
					}
					#endregion

					#region  <<Color and Other >>


					// The scheme list holds color texts that ColorConverter can parse, such as a
					// named color. A null selection throws here, and then no preference is saved.
					string Selecedtidx = pref.cmbColorScheme.SelectedItem.ToString();
					ColorConverter cl = new ColorConverter();
					Color col = (Color)cl.ConvertFromString(Selecedtidx);
					DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, colorScheme, col);

					// Each setting is written through the Win32 profile-string API as "Section/Key
					// = value" into the key file. Booleans are stored as "True" or "False",
					// matching what Convert.ToBoolean reads back.
					int reuslt1 = WritePrivateProfileStringA("Settings", "PodiumColor", Selecedtidx, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
					int result4 = WritePrivateProfileStringA("Settings", "ToolTips", pref.chkShowTooltips.Checked.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
					WritePrivateProfileStringA("Settings", "SpalshShow", pref.chkSpalshScreen.Checked.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
					int result2 = WritePrivateProfileStringA("Settings", "lastslide", pref.chkLastSlide.Checked.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");


					int result3 = WritePrivateProfileStringA("Locations", "Designer", pref.txtDesignerLocation.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");

					int result5 = WritePrivateProfileStringA("Locations", "Builder", pref.txtBuilderLocation.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
					int result6 = WritePrivateProfileStringA("Locations", "3D", pref.txt3dLocation.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");


					// These fields hold the designer, builder and 3D text folders for the rest of
					// the form, taking effect without a restart.
					currentPage = pref.txtDesignerLocation.Text;
					imageDirectory = pref.txtBuilderLocation.Text;
					text3dDirectory = pref.txt3dLocation.Text;

                    if (pref.chkShowTooltips.Checked)
                    {
                        ToolTooltip.Enabled = true;
                        MainTooltip.Enabled = true;
                    }
                    else
                    {
                        ToolTooltip.Enabled = false;
                        MainTooltip.Enabled = true;
                    }

					// The log settings are written last, so the read further down returns the
					// values just chosen rather than the old ones.
					WritePrivateProfileStringA("Log", "SaveLog", pref.chkSaveLog.Checked.ToString(), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");
					WritePrivateProfileStringA("Log", "Log_Location", pref.txlLogloc.Text, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key");

					// While registration is pending, the form closes and the add-in ribbon shows
					// only the purchase and activation groups. The studio, design, help and launch
					// entries are hidden.
					if (AppState.RegistrationPending)
					{
						this.Close();
						AddinModule curInstance;
						curInstance = (AddinModule)AddinModule.CurrentInstance;
						curInstance.adxTaskPane2007.Visible = false;
						curInstance.adxRibbonGroupStudio.Visible = false;
						curInstance.adxRibbonGroupDesign.Visible = false;
						curInstance.adxRibbonGroupHelp.Visible = false;
						curInstance.adxRibbonMenuBtnLaunch.Visible = false;
						curInstance.adxRibbonGroupBuyNow.Visible = true;
						curInstance.adxRibbonGroupActivation.Visible = true;

					}

					if (fi2.Exists)
					{

						IniFile ini;
						ini = new IniFile();
						// This reads SaveLog back after the write above, so debug mode and the
						// active session follow the checkbox just saved.
						AppState.IsDebugMode = Convert.ToBoolean(ini.ReadValue("Log", "SaveLog", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Activation.Upload.Key"));

						if (AppState.IsDebugMode)
						{
							AppState.ActiveSession.Enabled = true;

						}
						else if (!AppState.IsDebugMode)
							AppState.ActiveSession.Enabled = false;
					}

					#endregion 
				}
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
			}
        }

        /// <summary>
        /// Scrolls the background strip back by one fewer than the visible columns, so with 5
        /// columns it moves 4. With a single visible column the count would be 0, so it is raised
        /// to 1 to keep the button from doing nothing.
        /// </summary>
        private void ScrollBackgroundLeft(object sender, EventArgs e)
		{
			try
			{
				int removecnt = 0;
				removecnt = psviewer.rstrImgListBackground.VisibleColumns - 1;
				if(removecnt == 0)
				{
					removecnt = 1;
				}
					
				psviewer.rstrImgListBackground.ScrollItems(-removecnt);
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
        }

        /// <summary>
        /// This is the forward counterpart of ScrollBackgroundLeft and uses the same step rule.
        /// With 3 visible columns it moves 2; with 1 it moves 1.
        /// </summary>
        private void ScrollBackgroundRight(object sender, EventArgs e)
		{
			try
			{
				int addcnt = 0;
				addcnt = psviewer.rstrImgListBackground.VisibleColumns - 1;
				if(addcnt == 0)
				{
					addcnt = 1;
				}
				psviewer.rstrImgListBackground.ScrollItems(addcnt);
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
        }
		
		/// <summary>
		/// Buttons are updated only while animationsEnabled is false. An item is treated as visible
		/// when its rectangle overlaps the strip's client area, even in part.
		/// </summary>
		private void UpdateScrollButtons()
		{
			try
			{
				if (animationsEnabled == false)
				{
					if(psviewer.rstrImgListBackground.Items.Count >0)
					{
						
						Rectangle firstItemBounds = psviewer.rstrImgListBackground.GetItemRectangle(psviewer.rstrImgListBackground.Items[0]);
						Rectangle lastItemBounds = psviewer.rstrImgListBackground.GetItemRectangle(psviewer.rstrImgListBackground.Items[psviewer.rstrImgListBackground.Items.Count - 1]);

						// Disable left scroll button if first item is visible.
						if (psviewer.rstrImgListBackground.ClientRectangle.IntersectsWith(firstItemBounds))
						{
							btnSlideLeft.Enabled = false;
						}
						else
						{
							btnSlideLeft.Enabled = true;
						}

						// Disable right scroll button if last item is visible.
						if (psviewer.rstrImgListBackground.ClientRectangle.IntersectsWith(lastItemBounds))
						{
							btnSlideRight.Enabled = false;
						}
						else
						{ 
							btnSlideRight.Enabled = true;
						}

						// Disable both scroll buttons if all items are visible.
						if (psviewer.rstrImgListBackground.ClientRectangle.IntersectsWith(firstItemBounds))
						{
							if (psviewer.rstrImgListBackground.ClientRectangle.IntersectsWith(lastItemBounds))
							{
								btnSlideLeft.Enabled = false;
								btnSlideRight.Enabled = false;
							}
						}
					}
					else
					{
						// An empty strip has nothing to scroll, so both directions are disabled.
						btnSlideLeft.Enabled = false;
						btnSlideRight.Enabled = false;
					}
				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}

		}

		protected void LibraryImage_Scroll(object sender, EventArgs e)
		{
			UpdateScrollButtons();
		}

		private void OnPlaceholderClick(object sender, EventArgs e)
		{

		}
		
		#region << Browser Navigation >>
		/// <summary>
		/// GoBack and GoForward return false when there is no history in that direction.
		/// CheckBrowserNavigation keeps the buttons disabled in that case.
		/// </summary>
		private void NavigateHelpBack(object sender, EventArgs e)
		{
			try
			{
				bool bol = psviewer.webBrowserHelp.GoBack();
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
			}
		}
		private void NavigateHelpForward(object sender, EventArgs e)
		{
			try
			{
				bool boll = psviewer.webBrowserHelp.GoForward();
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
			}
		}

		protected void CheckBrowserNavigation(object sender, EventArgs e)
		{
			try
			{
				btnForward.Enabled = psviewer.webBrowserHelp.CanGoForward;
				btnBack.Enabled = psviewer.webBrowserHelp.CanGoBack;
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError(ex.ToString());
			}
		}
		#endregion
		
		/// <summary>
		/// Runs only when a library folder is selected. All earlier selections and both lists are
		/// cleared first, so entries from the previous folder never mix with the new one.
		/// </summary>
		private void LoadTemplateFolder(object sender, EventArgs e)
		{
			try
			{
				if (folderListBox.SelectedIndex > -1)
				{
					ListBoxOne.SelectedIndex = -1;
					ListBoxTwo.SelectedIndex = -1;
					psviewer.rstrImgListBackground.Items.Clear();
					backgroundSourceList.Items.Clear();
					currentFolderPath= string.Empty;
					// The folder path is the library root under common application data plus the
					// selected item's trimmed text.
					currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\security\\PinkLibrary\\" + folderListBox.SelectedItem.ToString().Trim();

					if (Directory.Exists(currentFolderPath))
					{
						DirectoryInfo fol = new DirectoryInfo(currentFolderPath);
						foreach (DirectoryInfo df in fol.GetDirectories())
						{
							if(df.Attributes != FileAttributes.Hidden)
							{
							  	// Each entry is a fixed literal prefix followed by the subfolder's
							  	// name. Code that reads these entries back has to account for that
							  	// prefix.
							  	backgroundSourceList.Items.Add(@" ""\""  " + df.ToString());
							}
						}
					}

					IsLayerVisible = true;
					IsHovering = false;
					ViewRibbonBar.Enabled = true;
					this.PopupMenuItemOne.Visible = true;
					this.PopupMenuItemTwo.Visible = true;
					this.PopupMenuItemThree.Visible = true;
					this.PopupMenuItemFour.Visible = true;
					ListRibbonBar.Enabled = false;
					AppState.EffectPanelActive = false;
					AppState.ThumbnailPanelReady = true;

					// The first subfolder is selected automatically when there is one. The scroll
					// buttons are then refreshed for the now-empty image strip.
					if(backgroundSourceList.Items.Count > 0)
					{
						backgroundSourceList.SelectedIndex = 0;
					}
					UpdateScrollButtons();
				}
			}
			catch (Exception ec)
			{
				// The error reporter is created only when first needed and kept for later
				// failures.
				if (errorReporter == null) { 
					errorReporter = new ErrorReporter(); 
				}
				errorReporter.Report(ec.Message, "Exception1", this.Name);
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
        }

        /// <summary>
        /// Expanding the third panel makes it the only open section: the other panels are
        /// collapsed, selections are cleared, and the first library folder is selected. With no
        /// folders, both lists are emptied instead.
        /// </summary>
        private void OnPanelExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
			try
			{
				if (panelThree.Expanded)
				{
					ListExpandablePanelOne.Expanded = false;
					ListExpandablePanelTwo.Expanded = false;
					libraryPanel.Expanded = false;
					SetSectionStates(false, false, true, false, false, false);
					ListBoxTwo.SelectedIndex = -1;
					ListBoxOne.SelectedIndex = -1;
					this.categoryListBox.SelectedIndex = -1;
					if (folderListBox.Items.Count > 0)
					{
						folderListBox.SelectedIndex = 0;
					}
					else if (folderListBox.Items.Count < 1)
					{
						psviewer.rstrImgListBackground.Items.Clear();
						backgroundSourceList.Items.Clear();

					}


				}
				else if (!ListExpandablePanelOne.Expanded)
				{
					if ((!ListExpandablePanelTwo.Expanded) )
					{
						if ((!panelThree.Expanded) && (!libraryPanel.Expanded))
						{
							SetSectionStates(false, false, false, false, false, false);
						}

					}
				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
		}

		/// <summary>
		/// Opens the library panel from a command, using the same section state as expanding it by
		/// hand. The first folder is selected when one exists.
		/// </summary>
		private void ExpandLibraryPanel(object sender, EventArgs e)
		{
			try
			{
				panelThree.Expanded = true;
				ListExpandablePanelOne.Expanded = false;
				ListExpandablePanelTwo.Expanded = false;
				SetSectionStates(false, false, true, false, false, false);

				if (folderListBox.Items.Count > 0)
				{
					folderListBox.SelectedIndex = 0;
				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
		}

		private void ActivateLibraryTab(object sender, EventArgs e)
		{

			try
			{
				// Does nothing when the library tab is already checked, so ThreeDTextActive runs
				// only on an actual switch.
				if (!rbnTabLibrary.Checked)
				{
					rbnTabLibrary.Checked = true;
					tabname = "Library";
					ThreeDTextActive();

				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
		}

        private void OnControlAdded(object sender, ControlEventArgs e)
        {
			try
			{
				// Reacts only when the help browser control is added, then mirrors the 3D text
				// lighting state into ListButtonFive.
				if (e.Control.Name.Equals("webBrowserHelp"))
				{

					ListButtonFive.Checked = psviewer._n3dText.LightModel().EnableLighting;

				}
			}
			catch (Exception ex)
			{
				AppState.Log.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// Returns true only when an item is selected and the file path in its Tag does not exist.
		/// It returns false when nothing is selected, when the file exists, or when the check
		/// throws.
		/// </summary>
		private bool IsSelectedFileMissing()
		{
			bool enableApply = false;
			try
			{
				if (rasterImageList.SelectedItems.Count > 0)
				{
					
					string strToCheckpath = rasterImageList.SelectedItems[0].Tag.ToString();
					FileInfo fichk = new FileInfo(strToCheckpath);
					if (fichk.Exists)
					{
						enableApply = false;
					}
					else
					{
						enableApply = true;
					}
				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
			return enableApply;
		}

        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
			try
			{
				// The history item is enabled only while the selected image's file is missing.
				this.itmHistory.Enabled = IsSelectedFileMissing();
			}
			catch (Exception ec)
			{
				AppState.AppErrorLog.LogError(ec.ToString());
			}
		}

		/// <summary>
		/// Works on the first selected item of the background strip. Its Tag holds the full source
		/// file path.
		/// </summary>
		private void ShowSelectedImageProgress()
		{
			try
			{
				if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
				{

					string strSource = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString();
					// Turns the library path into a flat name by removing the library root and
					// replacing separators with "-".
					string strDestination = strSource.Replace(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\security\\PinkLibrary\\", "");
					strDestination = strDestination.Replace('\\', '-').Replace(Path.DirectorySeparatorChar, '-');
					strDestination.Trim();
					// Without a network connection the progress dialog is not opened, and only an
					// informational message is shown.
					if(IsNetworkAvailable())
					{
						ProgressbarForm prog = new ProgressbarForm(strDestination, strSource);
						prog.ShowDialog();
						
						
						
					}
					else
					{
						DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show("Sorry The Rerender or Recolor feature is not available in Podium Lite." + "\nUpgrade to the full Podium to unlock this feature." + "\nVisit www.raldaro.com Get a Demo or Purchase the Full Podium by using the " + "\nButton 'Get the Full Podium' on the Ribbon Bar.", "Raldaro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						
					}
					
				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}

		}

        /// <summary>
        /// On a trial install, the info dialog replaces the action. OK opens the product website in
        /// the default browser, and the method returns either way without processing.
        /// </summary>
        private void ProcessSelectedWithTrialCheck(object sender, EventArgs e)
        {
			try
			{
				if (clsGeneral.CheckTrial())
				{
					frmTriaDownloadInfo info = new frmTriaDownloadInfo();
					if (info.ShowDialog() == DialogResult.OK)
					{
						string myurl = "http://www.raldaro.com";
						System.Diagnostics.Process.Start(myurl);
					}
					return;
				}
				ShowSelectedImageProgress();
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
		}

		/// <summary>
		/// This does the same as ShowSelectedImageProgress, but takes the image from
		/// rasterImageList instead of the background strip.
		/// </summary>
		private void ProcessSelectedImage()
		{
			try
			{
				if (rasterImageList.SelectedItems.Count > 0)
				{
					
					string strSource = rasterImageList.SelectedItems[0].Tag.ToString();
					// For example, "<common data>\security\PinkLibrary\Nature\Sky\a.jpg" becomes
					// "Nature\Sky\a.jpg" and then "Nature-Sky-a.jpg". A path outside the library
					// root keeps its full text with separators replaced.
					string strDestination = strSource.Replace(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\security\\PinkLibrary\\", "");
					strDestination = strDestination.Replace('\\', '-').Replace(Path.DirectorySeparatorChar, '-');
					strDestination.Trim();

					if (IsNetworkAvailable())
					{
						ProgressbarForm prog = new ProgressbarForm(strDestination, strSource);
						prog.ShowDialog();
					}
					else
					{
						DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show("Sorry The Rerender or Recolor feature is not available in Podium Lite." + "\nUpgrade to the full Podium to unlock this feature." + "\nVisit www.raldaro.com Get a Demo or Purchase the Full Podium by using the " + "\nButton 'Get the Full Podium' on the Ribbon Bar.", "Raldaro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						
					}

				}
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}

		}

        /// <summary>
        /// This is the same trial gate as ProcessSelectedWithTrialCheck, but it leads to
        /// ProcessSelectedImage and the rasterImageList selection.
        /// </summary>
        private void OnProcessSelectedClicked(object sender, EventArgs e)
        {
			try
			{
				if (clsGeneral.CheckTrial())
				{
					frmTriaDownloadInfo info = new frmTriaDownloadInfo();
					if (info.ShowDialog() == DialogResult.OK)
					{
						string myurl = "http://www.raldaro.com";
						System.Diagnostics.Process.Start(myurl);
					}
					return;
				}

				ProcessSelectedImage();
			}
			catch (Exception ec)
			{
				AppState.SessionHost.MainSession.LogError(ec.ToString());
			}
        }
    }
}
