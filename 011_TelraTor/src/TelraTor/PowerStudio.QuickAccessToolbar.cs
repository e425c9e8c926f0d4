/*
 * Keeps the ribbon form's quick access toolbar in step with the selected ribbon tab, and holds a
 * few form event handlers. When the tab changes, RefreshQuickToolbar removes every toolbar item
 * except the first one and the last two. It then sets each button's CanCustomize through
 * SetTabCustomizeFlags and SetButtonCustomizeFlags, and LoadQuickToolbarFromSettings adds back the
 * buttons whose saved entry in that tab's section parses as true. SaveAllQuickToolbarItems goes
 * the other way: for fifteen buttons it records in an INI file under the common application data
 * folder whether each one is on the toolbar now. Both directions choose the section by testing the
 * same six tab flags in the same order, so the first checked tab decides. Apart from
 * IsNetworkAvailable, which returns false, the methods log any exception instead of rethrowing it.
 */
namespace TelraTor {

	using System;
	using System.Net;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using Support;

	using MessageBox = DevComponents.DotNetBar.MessageBoxEx;
	using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
	using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

	public sealed partial class PowerStudio : Office2007RibbonForm
	{
		/// <summary>
		/// Reports network availability by trying to resolve a host name read from the string
		/// resource table. A successful lookup returns true, and any exception, such as a failed
		/// resolution, returns false.
		/// </summary>
		private static bool IsNetworkAvailable()
		{
			try
			{
				Dns.GetHostByName(StringResourceTable.ReadInternedString(61342));
				return true;
			}
			catch (Exception)
			{

				return false;
			}
		}

		/// <summary>
		/// Show the splash screen dialog with the form's list boxes
		/// </summary>
		void OnShowSplashClick(object sender, EventArgs e)
		{
			try
			{
			
			
				SplashScreen frm = new SplashScreen(ListBoxOne, ListBoxTwo, folderListBox, ProgressListBox);
				// ShowDialog blocks this handler until the splash screen closes, and an exception
				// from building or showing it is logged rather than rethrown.
				frm.ShowDialog();

				
			}
			catch (Exception exp)
			{
				AppState.SessionHost.MainSession.LogError( exp.ToString());
			  
			}
		}

		/// <summary>
		/// Check if a background image has been selected
		/// Trigger to check the ribbontabitem and activate the 3D Text buttons
		/// </summary>
		private void OnThreeDTextClick2(object sender, EventArgs e)
		{
			try
			{
				// The 3D text tab is activated only when at least one background image is selected
				// in the viewer's background list. With nothing selected, the user gets an
				// informational message box and the tab does not change.
				if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
				{
					// The 3D text tab is checked before ThreeDTextActive runs, so any code that reads
					// the checked tab sees the 3D text tab.
					this.rbnTab3dText.Checked = true;
					ThreeDTextActive();
				}
				else
				{
					MessageBox.Show(StringResourceTable.ReadInternedString(61379), StringResourceTable.ReadInternedString(6746), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception exp)
			{
				AppState.SessionHost.MainSession.LogError( exp.ToString());
			  
			}
		}

		/// <summary>
		/// Store the customize mode flags
		/// </summary>
		void SetCustomizeModeFlags(bool bSnap, bool bSelectionLocked, bool bFocusSet, bool bLoadingComplete, bool bHighlighted, bool bLayerLocked)
		{
			try
			{
				// Copies the six arguments straight onto the form's flag properties in parameter
				// order, with no validation. Failures go to AppState.Logger rather than the main
				// session log.
				this.IsSnapEnabled = bSnap;
				this.IsSelectionLocked = bSelectionLocked;
				this.IsFocusSet = bFocusSet;
				this.IsLoadingComplete = bLoadingComplete;
				this.IsHighlighted = bHighlighted;
				this.IsLayerLocked = bLayerLocked;
			}
			catch (Exception exp)
			{
				AppState.Logger.LogError( exp.ToString());
			  
			}
		}

		/// <summary>
		/// Rebuild the quick access toolbar whenever a ribbon tab is changed
		/// </summary>
		void RefreshQuickToolbar()
		{
			try
			{
				// Remove all buttons from quick access toolbar, but the three default buttons
				int i = 1;
				// The bound is re-read on every pass, so the loop keeps index 0 and the last two
				// items. For example, with 6 items it removes index 1 three times, bringing the
				// count to 5, 4 and then 3, and stops when 1 < 1 fails.
				while (i < this.MainRibbon.QuickToolbarItems.Count - 2)
				{
					int countBefore = this.MainRibbon.QuickToolbarItems.Count;
					this.MainRibbon.RemoveItemFromQuickAccessToolbar(this.MainRibbon.QuickToolbarItems[i]);
					// If the ribbon did not remove the item, the count is unchanged and i moves
					// past it. Without this the loop would retry the same item forever.
					if (this.MainRibbon.QuickToolbarItems.Count == countBefore)
						i++;
				}

				// Set the customizable buttons for the Library ribbon tab and load its saved buttons
				if (this.rbnTabLibrary.Checked)
				{
					// Each branch sets that tab's CanCustomize values and then reads the section
					// that SaveQuickToolbarItem writes for the same tab. If no tab is checked, the
					// toolbar keeps only its fixed items.
					SetTabCustomizeFlags(false, false, false, false);
					SetButtonCustomizeFlags(false, false, false, true, false, false, false, true, true, true, true);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(39700));
				}
					// Set the customizable buttons for the Slide Designer ribbon tab and load its saved buttons
				else if (this.rbnTabSlideDesigner.Checked)
				{
					SetTabCustomizeFlags(true, true, false, false);
					SetButtonCustomizeFlags(true, true, true, false, true, true, true, true, true, true, true);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(23599));
			   }
					// Set the customizable buttons for the Image ribbon tab and load its saved buttons
				else if (this.rbnTabImage.Checked)
				{
					SetTabCustomizeFlags(false, false, true, true);
					SetButtonCustomizeFlags(true, true, true, false, true, true, true, true, true, true, true);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(40595));

				}
					// Set the customizable buttons for the 3D Text ribbon tab and load its saved buttons
				else if (this.rbnTab3dText.Checked)
				{
					SetTabCustomizeFlags(false, false, false, false);
					SetButtonCustomizeFlags(true, true, true, false, true, true, true, true, true, true, true);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(40638));

				}
					// Set the customizable buttons for the Font ribbon tab and load its saved buttons
				else if (this.FontRibbonTab.Checked)
				{
					// Here the button flags are set before the tab flags. The two methods touch
					// disjoint sets of buttons, so the order has no effect.
					SetButtonCustomizeFlags(false, false, false, false, false, false, false, true, true, true, true);
					SetTabCustomizeFlags(false, false, false, false);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(19940));


				}
					// Set the customizable buttons for the View ribbon tab and load its saved buttons
				else if (this.ViewRibbonTab.Checked)
				{
					SetButtonCustomizeFlags(false, false, false, false, false, false, false, true, true, true, true);
					SetTabCustomizeFlags(false, false, false, false);
					LoadQuickToolbarFromSettings(StringResourceTable.ReadInternedString(40649));

				}
			}
			catch (Exception ex) {
				AppState.SessionHost.MainSession.LogError( ex.ToString()); }
		}

		/// <summary>
		/// Save the quick access state of all the buttons
		/// </summary>
		void SaveAllQuickToolbarItems(object sender, EventArgs e)
		{
			try
			{
				// Each call re-checks which tab is active, and an exception inside one call is
				// caught there, so the remaining buttons are still written.
				SaveQuickToolbarItem(this.NewButton);
				SaveQuickToolbarItem(this.OpenButton);
				SaveQuickToolbarItem(this.SlideButtonFour);
				SaveQuickToolbarItem(this.SlideButtonThree);
				SaveQuickToolbarItem(this.SaveButton);
				SaveQuickToolbarItem(this.ViewButtonSeventeen);
				SaveQuickToolbarItem(this.PrintButton);
				SaveQuickToolbarItem(this.ProgressButtonFour);
				SaveQuickToolbarItem(this.ProgressButtonFive);
				SaveQuickToolbarItem(this.PasteButton);
				SaveQuickToolbarItem(this.DeleteButton);
				SaveQuickToolbarItem(this.SlideButtonTwo);
				SaveQuickToolbarItem(this.SlideButtonOne);
				SaveQuickToolbarItem(this.AdjustButtonOne);
				SaveQuickToolbarItem(this.AdjustButtonTwo);
			}
			catch (Exception ex)
			{
				AppState.Logger.LogError( ex.ToString());
			  
			}
		}

		/// <summary>
		/// Save whether the button is on the quick access toolbar, in the section of the current tab
		/// </summary>
		void SaveQuickToolbarItem(BaseItem item)
		{
			try
			{
				 
				// Stays empty when none of the six tabs is checked, and the entry is then written
				// with an empty section name.
				string RibbonTab = string.Empty;
				//Check the current Active ribbon
				if (this.rbnTabLibrary.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(39700);
				}
				else if (this.rbnTabSlideDesigner.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(23599);
				}
				else if (this.rbnTabImage.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(40595);
				}
				else if (this.rbnTab3dText.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(40638);
				}
				else if (this.FontRibbonTab.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(19940);
				}
				else if (this.ViewRibbonTab.Checked)
				{
					RibbonTab = StringResourceTable.ReadInternedString(40649);
				}


				// Presence is tested by the item's Name among the toolbar items. The two branches
				// write one of two resource strings as the value, and LoadQuickToolbarFromSettings
				// parses that value with Convert.ToBoolean, so both must stay parseable as
				// booleans.
				if (!this.MainRibbon.QuickToolbarItems.Contains(item.Name))
				{

					// WritePrivateProfileStringA writes section, key and value into the INI file
					// at the common application data folder joined with a resource-string path,
					// which is the same file LoadQuickToolbarFromSettings reads. The key is the
					// button's Name.
					WritePrivateProfileStringA(RibbonTab, item.Name, StringResourceTable.ReadInternedString(3888), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
						+ StringResourceTable.ReadInternedString(40518));

				}
				else if (this.MainRibbon.QuickToolbarItems.Contains(item.Name))
				{

					int ret = WritePrivateProfileStringA(RibbonTab, item.Name, StringResourceTable.ReadInternedString(3836), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
						+ StringResourceTable.ReadInternedString(40518));

				}
			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError( ex.ToString());
			  
			}
		}

		/// <summary>
		/// Enable or disable the canCustomize of the slide and adjust buttons
		/// </summary>
		void SetTabCustomizeFlags(bool bSlideOne, bool bSlideTwo, bool bAdjustTwo, bool bAdjustOne)
		{
			try
			{
				// Covers only the four slide and adjust buttons. RefreshQuickToolbar enables both
				// slide buttons for Slide Designer and both adjust buttons for Image, and disables
				// all four for the other tabs.
				this.SlideButtonOne.CanCustomize = bSlideOne;
				this.SlideButtonTwo.CanCustomize = bSlideTwo;
				this.AdjustButtonTwo.CanCustomize = bAdjustTwo;
				this.AdjustButtonOne.CanCustomize = bAdjustOne;

			}
			catch (Exception ex)
			{
				AppState.SessionHost.MainSession.LogError( ex.ToString());
			  
			}
		}

		/// <summary>
		/// Enable or disable the canCustomize of the ribbon buttons
		/// </summary>
		void SetButtonCustomizeFlags(bool bNew, bool bOpen, bool bSlideFour, bool bSlideThree, bool bSave, bool bView, bool bPrint, bool bProgressFour, bool bProgressFive, bool bPaste, bool bDelete)
		{
			try
			{
				// One parameter per button, in the listed order. In every tab branch of
				// RefreshQuickToolbar the two progress buttons, paste and delete get true, while
				// new, open and save are enabled only for the Slide Designer, Image and 3D Text
				// tabs.
				this.NewButton.CanCustomize = bNew;
				this.OpenButton.CanCustomize = bOpen;
				this.SlideButtonFour.CanCustomize = bSlideFour;
				this.SlideButtonThree.CanCustomize = bSlideThree;
				this.SaveButton.CanCustomize = bSave;
				this.ViewButtonSeventeen.CanCustomize = bView;
				this.PrintButton.CanCustomize = bPrint;
				this.ProgressButtonFour.CanCustomize = bProgressFour;
				this.ProgressButtonFive.CanCustomize = bProgressFive;
				this.PasteButton.CanCustomize = bPaste;
				this.DeleteButton.CanCustomize = bDelete;
			
			}
			catch (Exception exp)
			{
				AppState.SessionHost.MainSession.LogError( exp.ToString());
			  
			}
		}

		/// <summary>
		/// Add the buttons saved for the given section to the quick access toolbar
		/// </summary>
		void LoadQuickToolbarFromSettings(string section)
		{
			try
			{
				// One IniFile serves all fifteen reads. Each read takes the section, a key from
				// the resource table, and the same file path that SaveQuickToolbarItem writes to.
				// For a saved entry to be found, the key read here must equal the Name that was
				// written for that button.
				IniFile crd = new IniFile(); 
				// Add each button whose entry in the section is saved as true
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61446), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.NewButton);
				}
				// Each check is independent of the result before it. However, a value
				// Convert.ToBoolean cannot parse throws FormatException, which the catch logs, and
				// no later button is added in that call.
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61475), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.OpenButton);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61506), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.SlideButtonFour);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61543), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.SlideButtonThree);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61582), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.SaveButton);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61613), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.ViewButtonSeventeen);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61648), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.PrintButton);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61681), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.ProgressButtonFour);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61712), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.ProgressButtonFive);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61743), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.PasteButton);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61770), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.DeleteButton);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61805), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					// Buttons are added in the order of these checks, not in the order
					// SaveAllQuickToolbarItems writes their entries.
					this.MainRibbon.AddItemToQuickAccessToolbar(this.SlideButtonOne);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61826), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.SlideButtonTwo);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61847), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.AdjustButtonTwo);
				}
				if (Convert.ToBoolean(crd.ReadValue(section, StringResourceTable.ReadInternedString(61862), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
					+ StringResourceTable.ReadInternedString(40518))))
				{
					this.MainRibbon.AddItemToQuickAccessToolbar(this.AdjustButtonOne);
				}
			}
			catch (Exception ex)
			{
				// After a failure, the toolbar keeps its fixed items plus whatever buttons were
				// added before the exception.
				AppState.SessionHost.MainSession.LogError( ex.ToString());
			  
			}
		}
	}
}
