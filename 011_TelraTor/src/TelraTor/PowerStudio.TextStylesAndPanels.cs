/*
 * Event handlers for a ribbon form. Three groups of three buttons each switch to a ribbon tab,
 * load a file whose path is stored in the clicked button's Description, and pass that value with
 * the group's three buttons to SwapItemTexts. The first two expandable list panels are kept
 * mutually exclusive, and a set of six checked ribbon items mirrors which panel is open. The rest
 * owner-draws one list, shows and closes a screen-capture alert, and reads one indexed element of
 * an XML file into two labels. Every method catches any exception and sends its text to
 * AppState.SessionHost.MainSession.LogError instead of letting it propagate.
 */
namespace TelraTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Leadtools.WinForms;
    using Leadtools.Codecs;
    using Leadtools;
    using Leadtools.WinForms.CommonDialogs.File;
    using Leadtools.ImageProcessing;    
    using Leadtools.ImageProcessing.Core;
    using DevComponents.DotNetBar.Rendering;
    using System.Xml.XPath;
    using System.Xml;
    using System.Security.Cryptography;  
    using System.Drawing.Imaging;  
    using Leadtools.ImageProcessing.SpecialEffects;
    using Leadtools.Twain;
    using System.Management;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using System.Runtime.InteropServices.ComTypes;
    using Leadtools.ImageProcessing.Color;    
    using System.Data.SqlClient;
    using Member = System.Windows.Forms.TreeNode;
    using Support;

    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {

        /// <summary>
        /// To Activate 3DText Ribbon
        /// </summary>
        private void OnSlideImageItemClick(object sender, EventArgs e)
        {
            // Nothing here blocks a repeat click: when rbnTabSlideDesigner is already checked,
            // ThreeDTextActive is skipped, but the image is still loaded and the items are still
            // reordered.
            try
            {
                if (!rbnTabSlideDesigner.Checked)
                {
                    rbnTabSlideDesigner.Checked = true;
                    ThreeDTextActive();
                }
                // The Description of recentItemThree is used twice, first as the path given to
                // SetImageToviewers and then as the first argument to SwapItemTexts. If loading
                // throws, SwapItemTexts is not reached.
                this.SetImageToviewers(this.recentItemThree.Description);                            
                SwapItemTexts(this.recentItemThree.Description, this.recentItemOne, this.recentItemTwo, this.recentItemThree);                           
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }      

        /// <summary>
        /// To Activate 3DText Ribbon
        /// </summary>
        private void OnTextStyleOneClick(object sender, EventArgs e)
        {
            try
            {
                // The three text-style handlers share one pattern with rbnTabImage and
                // LoadWorkspaceFile. Only the button whose Description is loaded differs; the same
                // three buttons go to SwapItemTexts in the same order each time.
                if (!rbnTabImage.Checked)
                {
                    rbnTabImage.Checked = true;
                    ThreeDTextActive();
                }                
                // LoadWorkspaceFile runs before SwapItemTexts, so the path is read from
                // imageOpenButton before that button's text can change.
                this.LoadWorkspaceFile(this.imageOpenButton.Description);                
                SwapItemTexts(this.imageOpenButton.Description, this.imageOpenButton, this.imageSaveButton, this.imageCloseButton);                
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }
      
        /// <summary>
        /// To Activate 3DText Ribbon
        /// </summary>
        private void OnTextStyleTwoClick(object sender, EventArgs e)
        {
            try
            {
                if (!rbnTabImage.Checked)
                {
                    rbnTabImage.Checked = true;
                    ThreeDTextActive();
                }
                this.LoadWorkspaceFile(this.imageSaveButton.Description);
                SwapItemTexts(this.imageSaveButton.Description, this.imageOpenButton, this.imageSaveButton, this.imageCloseButton);                
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// To Activate 3DText Ribbon
        /// </summary>
        private void OnTextStyleThreeClick(object sender, EventArgs e)
        {
            try
            {
                if (!rbnTabImage.Checked)
                {
                    rbnTabImage.Checked = true;
                    ThreeDTextActive();
                }
                this.LoadWorkspaceFile(this.imageCloseButton.Description);
                SwapItemTexts(this.imageCloseButton.Description, this.imageOpenButton, this.imageSaveButton, this.imageCloseButton);
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// To Activate 3dtext Ribbon
        /// </summary>
        private void OnEffectOneClick(object sender, EventArgs e)
        {
            try
            {
                // The three effect handlers repeat the pattern with rbnTab3dText and
                // Load3DTextFile, passing effectItemOne, effectItemTwo and effectItemThree in that
                // fixed order.
                if (!rbnTab3dText.Checked)
                {
                    rbnTab3dText.Checked = true;
                    ThreeDTextActive();
                }
                this.Load3DTextFile(this.effectItemOne.Description);                
                SwapItemTexts(this.effectItemOne.Description, this.effectItemOne, this.effectItemTwo, this.effectItemThree);                
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// To Activate 3dtext Ribbon
        /// </summary>
        private void OnEffectTwoClick(object sender, EventArgs e)
        {
            try
            {
                if (!rbnTab3dText.Checked)
                {
                    rbnTab3dText.Checked = true;
                    ThreeDTextActive();
                }

                this.Load3DTextFile(this.effectItemTwo.Description);
                SwapItemTexts(this.effectItemTwo.Description, this.effectItemOne, this.effectItemTwo, this.effectItemThree);                
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// To Activate 3dtext Ribbon
        /// </summary>
        private void OnEffectThreeClick(object sender, EventArgs e)
        {
            try
            {
                if (!rbnTab3dText.Checked)
                {
                    rbnTab3dText.Checked = true;
                    ThreeDTextActive();
                }

                this.Load3DTextFile(this.effectItemThree.Description);
                SwapItemTexts(this.effectItemThree.Description, this.effectItemOne, this.effectItemTwo, this.effectItemThree);                
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        #region "Popup"

        private void OnSourcePopupOpening(object sender, System.EventArgs e)
        {
            try
            {
                // The popup opens at the location of StyleGallery's display rectangle. When the
                // button is not expanded, its Checked state is cleared, so a checked look remains
                // only while the popup is open.
                SaveAsButton.PopupLocation = StyleGallery.DisplayRectangle.Location;
                if (SaveAsButton.Expanded == false)
                {
                    SaveAsButton.Checked = false;
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        #endregion

        private void ShowPanelOne(object sender, EventArgs e)
        {
            try
            {
                // Expands panel one and collapses panel two and panelThree. Unlike
                // OnPanelOneExpandedChanged, it leaves libraryPanel and the other list selections
                // as they are.
                ListExpandablePanelOne.Expanded = true;
                ListExpandablePanelTwo.Expanded = false;
                panelThree.Expanded = false;
                // Of the six section items, only the first is checked, to match the open panel.
                SetSectionStates(true, false, false, false, false, false);
                // The guard is needed because setting SelectedIndex to 0 on an empty ListBox
                // throws ArgumentOutOfRangeException.
                if (ListBoxOne.Items.Count > 0)
                {
                    ListBoxOne.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
               AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void ShowPanelTwo(object sender, EventArgs e)
        {
            try
            {
                // This is the mirror of ShowPanelOne for panel two, and it checks only the second
                // section item.
                ListExpandablePanelTwo.Expanded = true;
                ListExpandablePanelOne.Expanded = false;
                panelThree.Expanded = false;
                SetSectionStates(false, true, false, false, false, false);
                if (ListBoxTwo.Items.Count > 0)
                {
                    ListBoxTwo.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void OnPanelOneExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            try
            {
                // The handler runs on both expand and collapse, so it tests the panel's current
                // state rather than the event arguments.
                if (ListExpandablePanelOne.Expanded)
                {
                    ListExpandablePanelTwo.Expanded = false;
                    panelThree.Expanded = false;
                    libraryPanel.Expanded = false;
                    SetSectionStates(true, false, false, false, false, false);
                    // An index of -1 clears the selection and is valid even on an empty list. This
                    // keeps the other lists from holding a selection while panel one is open.
                    ListBoxTwo.SelectedIndex = -1;
                    folderListBox.SelectedIndex = -1;
                    categoryListBox.SelectedIndex = -1;
                    // When ListBoxOne has items, the first one is selected. When it is empty
                    // (Count < 1 covers the same case as a plain else), the viewer's background
                    // image list and backgroundSourceList are emptied instead.
                    if (ListBoxOne.Items.Count > 0)
                    {
                        ListBoxOne.SelectedIndex = 0;
                    }
                    else if (ListBoxOne.Items.Count < 1)
                    {
                        psviewer.rstrImgListBackground.Items.Clear();
                        backgroundSourceList.Items.Clear();
                    }
                }
                else if (!ListExpandablePanelOne.Expanded)
                {
                    // On collapse, the six section items are cleared only when panel two,
                    // panelThree and libraryPanel are all collapsed too, so closing this panel
                    // never unchecks the item of another open panel.
                    if (!ListExpandablePanelTwo.Expanded && !panelThree.Expanded && !libraryPanel.Expanded)
                    {
                        SetSectionStates(false, false, false, false, false, false);
                    }
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void OnPanelTwoExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            try
            {
                // Mirror of OnPanelOneExpandedChanged. Opening panel two collapses the other three
                // panels, checks only the second section item and clears the selections of
                // ListBoxOne, folderListBox and categoryListBox.
                if (ListExpandablePanelTwo.Expanded)
                {
                    ListExpandablePanelOne.Expanded = false;
                    panelThree.Expanded = false;
                    libraryPanel.Expanded = false;
                    SetSectionStates(false, true, false, false, false, false);
                    ListBoxOne.SelectedIndex = -1;
                    folderListBox.SelectedIndex = -1;
                    categoryListBox.SelectedIndex = -1;
                    // The same empty-list rule applies: select item 0 if it exists, otherwise
                    // empty both background lists.
                    if (ListBoxTwo.Items.Count > 0)
                    {
                        ListBoxTwo.SelectedIndex = 0;
                    }
                    else if (ListBoxTwo.Items.Count < 1)
                    {
                        psviewer.rstrImgListBackground.Items.Clear();
                        backgroundSourceList.Items.Clear();
                    }
                }
                else if (!ListExpandablePanelOne.Expanded)
                {
                    if (!ListExpandablePanelTwo.Expanded && !panelThree.Expanded && !libraryPanel.Expanded)
                    {
                        SetSectionStates(false, false, false, false, false, false);
                    }
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// The six flags are positional and map in order to ImageButtonTwenty, applyAndCloseItem,
        /// applyAllItem, keepPresentationItem, excludeItem and applyItem. Every call in this file
        /// passes at most one true.
        /// </summary>
        private void SetSectionStates(bool imageButtonChecked, bool applyAndCloseChecked, bool applyAllChecked, bool keepPresentationChecked, bool excludeChecked, bool applyChecked)
        {
            try
            {
                ImageButtonTwenty.Checked = imageButtonChecked;
                applyAndCloseItem.Checked = applyAndCloseChecked;
                applyAllItem.Checked = applyAllChecked;
                keepPresentationItem.Checked = keepPresentationChecked;
                excludeItem.Checked = excludeChecked;
                applyItem.Checked = applyChecked;
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void OnListBoxOneDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            try
            {
                // DrawBackground paints the selection highlight when the item is selected, which
                // is why selected text is drawn in white further down.
                e.DrawBackground();                
                Font barFont;

                // The three items at the highest indices are drawn in italic and all others in
                // regular, each at 10 points in the generic sans-serif family. With Count 5,
                // indices 4, 3 and 2 are italic, and 1 and 0 are regular. With three items or
                // fewer, every item is italic.
                if (e.Index == ListBoxOne.Items.Count - 1)
                {
                    barFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Italic);                    
                }
                else if (e.Index == ListBoxOne.Items.Count - 2)
                {
                    barFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Italic);
                }
                else if (e.Index == ListBoxOne.Items.Count - 3)
                {
                    barFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Italic);                    
                }
                else
                {
                    barFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, FontStyle.Regular);

                }
                // ItemHeight is reassigned on every draw call, so the height is always 17 pixels.
                ListBoxOne.ItemHeight = 17;

                // These two tests are exact opposites, so each call draws the item's text exactly
                // once, at the top-left of e.Bounds, in WindowText when unselected and in White
                // when selected.
                if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                {
                    e.Graphics.DrawString(ListBoxOne.Items[e.Index].ToString(), barFont, new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds.X, e.Bounds.Y);
                }

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.DrawString(ListBoxOne.Items[e.Index].ToString(), barFont, new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds.X, e.Bounds.Y);
                }

                // The focus rectangle is drawn last so it lies over the text.
                e.DrawFocusRectangle();
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }
      
        /// <summary>
        /// Show screen capture alert
        /// </summary>
        public void ShowLoadAlert()
        {
            try
            {
                // Each call builds a new alert and stores it in CaptureAlert, which is the
                // instance CloseLoadAlert later closes.
                CaptureAlert = new ScreenCaptureAlert();

                // The alert is placed in the bottom-right corner of the working area of the screen
                // that shows this form. For example, a working area with Right 1920 and Bottom
                // 1040 and a 300 by 100 alert gives Location (1620, 940).
                Rectangle workingArea = Screen.GetWorkingArea(this);
                CaptureAlert.Location = new Point(workingArea.Right - CaptureAlert.Width,
                                          workingArea.Bottom - CaptureAlert.Height);

                // It slides up from the bottom over 300 milliseconds.
                CaptureAlert.AlertAnimation = DevComponents.DotNetBar.eAlertAnimation.BottomToTop;
                CaptureAlert.AlertAnimationDuration = 300;
                // The message joins four data strings with the last hotkey text, a literal single
                // quote, the selected ListComboBox item and the capture cancel key's name. It
                // needs a selected item in ListComboBox; with none, ToString on null throws, the
                // error is logged, and the alert is not shown.
                CaptureAlert.labelX2.Text = PowerStudio.PowerStudioData.ScreenCaptureAlertMessage1 + AppState.LastHotkeyText +
                    "'" + PowerStudio.PowerStudioData.ScreenCaptureAlertMessage2 + ListComboBox.SelectedItem.ToString() + PowerStudio.PowerStudioData.ScreenCaptureAlertMessage3 +
                    CaptureHost.CaptureOptions.CancelKey.ToString() + PowerStudio.PowerStudioData.ScreenCaptureAlertMessage4;

                CaptureAlert.Show();
                // The library panel is cleared only after the alert has been shown.
                ClearLibraryPanel();
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        private void CloseLoadAlert()
        {
            try
            {
                // The null check makes calling this before any ShowLoadAlert a no-op.
                if (CaptureAlert != null)
                {
                    CaptureAlert.Close();
                }
            }
            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }

        /// <summary>
        /// To Display point Details
        /// </summary>
        private void LoadSettingsFor(string Index)
        {
            try
            {
                // All three fields are reset first, so if no element matches Index, the labels are
                // built from empty strings and earlier values are not carried over.
                logoPath = secondaryText = footerText = string.Empty;
                this.mainSplitContainer.Panel2Collapsed = false;
                // The file path is the application base directory joined with PointsCordinates,
                // and it is also stored in currentFolderPath as part of the same expression.
                XmlTextReader reader = new XmlTextReader(this.currentFolderPath = AppDomain.CurrentDomain.BaseDirectory + PowerStudio.PowerStudioData.PointsCordinates);
                // Setting XmlResolver to null keeps external resources from being resolved, and
                // whitespace nodes are skipped.
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;

                // Every node is scanned. For each node with attributes, the attributes are walked;
                // when the one named Index equals the argument, the next three attributes are read
                // from the same reader. A later matching element overwrites values from an earlier
                // one.
                while (reader.Read())
                {
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == PowerStudio.PowerStudioData.Index)
                            {
                                if (reader.Value == Index)
                                {
                                    // The three values are assigned by attribute name, not
                                    // position, but they must come right after the Index
                                    // attribute. If fewer than three follow, MoveToNextAttribute
                                    // returns false and the reader stays on the last attribute, so
                                    // that attribute is just checked again.
                                    for (int cnt = 0; cnt < 3; cnt++)
                                    {
                                        reader.MoveToNextAttribute();

                                        // Attribute-to-field mapping: PointsCordinatesList goes to
                                        // logoPath, SectionWidth to secondaryText, and
                                        // SectionHeight to footerText.
                                        if (reader.Name == PowerStudio.PowerStudioData.PointsCordinatesList)
                                        {
                                            this.logoPath = reader.Value;
                                        }

                                        else if (reader.Name == PowerStudio.PowerStudioData.SectionWidth)
                                        {
                                            this.secondaryText = reader.Value;
                                        }

                                        else if (reader.Name == PowerStudio.PowerStudioData.SectionHeight)
                                        {
                                            this.footerText = reader.Value;
                                        }
                                    }
                                }
                            }
                        }


                        // MoveToElement moves the reader back from the attributes to their
                        // element, so the next Read moves on from the element.
                        reader.MoveToElement();
                    }
                }
                reader.Close();

                // The primary label wraps logoPath between MessageForSectionWidthHeight and
                // CloseParanthesis. The secondary label joins the other two values with
                // ValueSeperator; for example, 640 and 480 appear as 640, then the separator, then
                // 480.
                primaryLabel.Text = PowerStudio.PowerStudioData.MessageForSectionWidthHeight + this.logoPath + PowerStudio.PowerStudioData.CloseParanthesis;
                secondaryLabel.Text = this.secondaryText + PowerStudio.PowerStudioData.ValueSeperator + this.footerText;

                // The displayed index is written to Logger2 only in debug mode.
                if (AppState.IsDebugMode)
                {
                    AppState.Logger2.LogMessage(Index + PowerStudio.PowerStudioData.LogMessageDisplayed);
                }
            }

            catch (Exception exc)
            {
                AppState.SessionHost.MainSession.LogError(exc.ToString());
            }
        }
    }
}
