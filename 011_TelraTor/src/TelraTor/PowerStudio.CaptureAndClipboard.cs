/*
 * Runs screen captures, clipboard copy, cut and paste, and a folder listing for the designer form.
 * SelectCaptureMode turns a combo-box index into a mode label stored in skinPath.
 * RunSelectedCapture reads that label, attaches the viewers to a lazily created CaptureHost,
 * starts the matching capture and then clears the label. On the slide designer tab, copy and cut
 * lift a selected region into a floater, put it on the clipboard and set IsFirstRun, which paste
 * requires; paste sets IsNewImage to false, so later copies and cuts reuse the existing floater
 * instead of building a region. On the image tab the same commands save, load or apply layers
 * instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Leadtools.ImageProcessing.SpecialEffects;

using System.IO;

using System.Drawing;
using System.Drawing.Imaging;

using Leadtools;
using Leadtools.WinForms;
using Leadtools.Codecs;
using Leadtools.ImageProcessing;
using Leadtools.ImageProcessing.Core;
using Leadtools.ImageProcessing.Effects;
using Leadtools.ImageProcessing.Color;
using Leadtools.WinForms.CommonDialogs.File;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Support;


namespace TelraTor
{
	public sealed partial class PowerStudio : Office2007RibbonForm
	{
		/// <summary>
		/// Expects skinPath to hold one of the eight labels set by SelectCaptureMode; a non-empty
		/// label that matches no case starts nothing and is simply cleared. Every case attaches the
		/// same viewers and FlipButton and differs only in the capture type it passes.
		/// </summary>
		void RunSelectedCapture()
		{
			try
			{
				if (skinPath != string.Empty)
				{
					if (AppState.IsDebugMode)
					{
						AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(54554) + ListComboBox.SelectedItem.ToString() + StringResourceTable.ReadInternedString(54595));
					}
					// The capture host is created on first use and reused for every later capture.
					if (EffectOptions == null)
					{
						EffectOptions = new CaptureHost();
					}
					switch (skinPath)
					{

						case "Screen Shot":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.ActiveClient);
							break;
						case "Active Window":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.ActiveWindow);
							break;
						case "Full Screen":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.FullScreen);
							break;
						case "Selected Area":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.SelectedArea);
							break;
						case "Selected Object":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.SelectedObject);
							break;
						case "Wall Paper":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.WallPaper);
							break;
						case "Mouse Under Cursor":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.MouseUnderCurser);
							break;
						case "Window Under Cursor":
							EffectOptions.Attach(psviewer.rstrOriginalViewer, psviewer.rstrOriginalViewer, rasterViewer, psviewer.bmpViewerOriginal, bitmapViewer, FlipButton);
							EffectOptions.StartCapture(CaptureHost.ScreenCapturetypes.WindowUnderCurser);
							break;

					}
					// Clearing the label means a second call without a new selection shows the
					// prompt instead of repeating the capture.
					skinPath = String.Empty;

				}
				else if (skinPath == String.Empty)
				{
					// Reached when no mode has been chosen; the method returns without starting a
					// capture.
					DialogResult Btnok = DevComponents.DotNetBar.MessageBoxEx.Show(this, "Please Select a Connection Type", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			catch (Exception exc)
			{
				// Exceptions are logged and not rethrown, including a null SelectedItem hit while
				// building the debug message.
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// Handles the KeyPressed event.
		/// </summary>
		protected void hook_KeyPressed(object sender, KeyPressedEventArgs e)
		{
			try
			{
				// Shows the modifier and key joined by " + ", and blocks until the user dismisses
				// the box, before the hotkey takes effect.
				DialogResult result = System.Windows.Forms.MessageBox.Show(e.Modifier.ToString() + " + " + e.Key.ToString());

				// With nothing selected in the combo box, the hotkey does nothing beyond the
				// message.
				if (ListComboBox.SelectedIndex > -1)
				{
					SelectCaptureMode();
				}
			}
			catch (System.Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// Maps combo indices 0 to 7 onto the capture labels in list order. Each case stops the
		/// running capture before starting the new one. Any other index starts no capture, but the
		/// form is still maximized and raised.
		/// </summary>
		void SelectCaptureMode()
		{
			try
			{
				new ImagePreview();
				int sI32R = ListComboBox.SelectedIndex;
				switch (sI32R)
				{
					case 0:
						StopActiveCapture();
						skinPath = "Screen Shot";
						RunSelectedCapture();
						break;
					case 1:
						StopActiveCapture();
						skinPath = "Active Window";
						RunSelectedCapture();
						break;
					case 2:
						StopActiveCapture();
						skinPath = "Full Screen";
						RunSelectedCapture();
						break;
					case 3:
						StopActiveCapture();
						skinPath = "Selected Area";
						RunSelectedCapture();
						break;
					case 4:
						StopActiveCapture();
						skinPath = "Selected Object";
						RunSelectedCapture();
						break;
					case 5:
						StopActiveCapture();
						skinPath = "Wall Paper";
						RunSelectedCapture();
						break;
					case 6:
						StopActiveCapture();
						skinPath = "Mouse Under Cursor";
						RunSelectedCapture();
						break;
					case 7:
						StopActiveCapture();
						skinPath = "Window Under Cursor";
						RunSelectedCapture();
						break;
				}
				this.WindowState = FormWindowState.Maximized;
				this.BringToFront();
			}
			catch (System.Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// Acts only on the slide designer tab, and only when the bitmap is not empty. After
		/// copying, it clears the raster image, fills it white and refreshes the previews, so a
		/// copy leaves a blank white canvas.
		/// </summary>
		void CopySelectionToClipboard()
		{
			try
			{
				if (rbnTabSlideDesigner.Checked)
				{
					if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
					{
						ClearLibraryPanel();

						if (IsNewImage == true)
						{
							///For Rectangle//
							RasterRegionXForm PSRectangle;
							RasterImage imgType;
							Rectangle rect = new Rectangle();
							PSRectangle = new RasterRegionXForm();
							// Zero offsets and 1/1 scalars with a top-left perspective make the
							// rectangle's coordinates map straight onto image pixels.
							PSRectangle.ViewPerspective = RasterViewPerspective.TopLeft;
							PSRectangle.XOffset = 0;
							PSRectangle.YOffset = 0;
							PSRectangle.XScalarDenominator = 1;
							PSRectangle.XScalarNumerator = 1;
							PSRectangle.YScalarDenominator = 1;
							PSRectangle.YScalarNumerator = 1;

							rect = this.SelectionRubberband.Rectangle;
							// The whole bitmap is used only when both sides are zero, meaning no
							// rubber band was drawn: an 800 by 600 bitmap gives (0, 0, 800, 600).
							// A band that is 0 wide and 50 high is kept as it is.
							if (rect.Width == 0 && rect.Height == 0)
							{
								rect = new Rectangle(0, 0, psviewer.bmpViewerOriginal.Bitmap.Width, psviewer.bmpViewerOriginal.Bitmap.Height);
							}
							// Set mode replaces any existing region instead of combining with it.
							psviewer.rstrOriginalViewer.Image.AddRectangleToRegion(PSRectangle, (Rectangle)rect, RasterRegionCombineMode.Set);
							psviewer.rstrOriginalViewer.RegionToFloater();
							psviewer.rstrOriginalViewer.FloaterVisible = true;

							// FloaterVisible was just set to true, so the floater is chosen
							// whenever RegionToFloater produced one; otherwise the whole image is
							// copied.
							if (psviewer.rstrOriginalViewer.FloaterImage != null && psviewer.rstrOriginalViewer.FloaterVisible == true)
							{
								imgType = psviewer.rstrOriginalViewer.FloaterImage;
							}
							else
							{
								imgType = psviewer.rstrOriginalViewer.Image;
							}
							// Including the region flag carries the selection's shape to the
							// clipboard along with the DIB and palette.
							RasterClipboard.Copy(this, imgType, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);
						}
						else if (IsNewImage == false)
						{
							// After a paste, the floater already exists, so it is copied directly
							// when visible; otherwise the whole image is copied.
							if (psviewer.rstrOriginalViewer.FloaterImage != null && psviewer.rstrOriginalViewer.FloaterVisible == true)
							{
								RasterClipboard.Copy(this, psviewer.rstrOriginalViewer.FloaterImage, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);
							}
							else
							{
								RasterClipboard.Copy(this, psviewer.rstrOriginalViewer.Image, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);
							}
						}
						// IsFirstRun gates PasteFromClipboard and the enabled state of
						// ContextMenuItemSeven in OnTabChanging.
						IsFirstRun = true;


						psviewer.rstrOriginalViewer.FloaterImage = null;


						// Clearing and then filling with white blanks the whole raster image, not
						// just the copied area.
						ClearCommand PSClecr = new ClearCommand();
						PSClecr.Run(psviewer.rstrOriginalViewer.Image);
						FillCommand fillcmd = new FillCommand(new RasterColor(System.Drawing.Color.White));
						fillcmd.Run(psviewer.rstrOriginalViewer.Image);

						ViewerSynchronizer LdImage = new ViewerSynchronizer();
						// Resynchronises the bitmap and raster previews with the blanked image.
						LdImage.RefreshBackgroundPreview(psviewer.bmpViewerOriginal, bitmapViewer, psviewer.rstrOriginalViewer, rasterViewer);

					}
				}
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// Follows the same region and clipboard steps as copy. Afterwards it empties the region
		/// and drops the floater instead of blanking the image. On the image tab it saves the
		/// current layer to a file instead.
		/// </summary>
		void CutSelectionToClipboard()
		{
			try
			{
				if (rbnTabSlideDesigner.Checked == true)
				{
					if (!this.psviewer.bmpViewerOriginal.Bitmap.IsEmpty)
					{
						ClearLibraryPanel();

						if (IsNewImage == true)
						{
							///For Rectangle//
							RasterRegionXForm PSRectangle;
							Rectangle rect = new Rectangle();
							PSRectangle = new RasterRegionXForm();
							PSRectangle.ViewPerspective = RasterViewPerspective.TopLeft;
							PSRectangle.XOffset = 0;
							PSRectangle.YOffset = 0;
							PSRectangle.XScalarDenominator = 1;
							PSRectangle.XScalarNumerator = 1;
							PSRectangle.YScalarDenominator = 1;
							PSRectangle.YScalarNumerator = 1;

							rect = this.SelectionRubberband.Rectangle;
							if (rect.Width == 0 && rect.Height == 0)
							{
								rect = new Rectangle(0, 0, psviewer.bmpViewerOriginal.Bitmap.Width, psviewer.bmpViewerOriginal.Bitmap.Height);
							}
							psviewer.rstrOriginalViewer.Image.AddRectangleToRegion(PSRectangle, (Rectangle)rect, RasterRegionCombineMode.Set);
							psviewer.rstrOriginalViewer.RegionToFloater();
							psviewer.rstrOriginalViewer.FloaterVisible = true;

							RasterImage imgType;
							if (psviewer.rstrOriginalViewer.FloaterImage != null && psviewer.rstrOriginalViewer.FloaterVisible == true)
							{
								imgType = psviewer.rstrOriginalViewer.FloaterImage;
							}
							else
							{
								imgType = psviewer.rstrOriginalViewer.Image;
							}
							RasterClipboard.Copy(this, imgType, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);


							// The region is emptied only when one exists, so the selection does
							// not linger after the cut.
							if (psviewer.rstrOriginalViewer.Image.HasRegion)
							{
								psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
							}
							psviewer.rstrOriginalViewer.FloaterImage = null;
						}
						else if (IsNewImage == false)
						{
							if (psviewer.rstrOriginalViewer.FloaterImage != null && psviewer.rstrOriginalViewer.FloaterVisible == true)
							{
								RasterClipboard.Copy(this, psviewer.rstrOriginalViewer.FloaterImage, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);
							}
							else
							{
								RasterClipboard.Copy(this, psviewer.rstrOriginalViewer.Image, RasterClipboardCopyFlags.Empty | RasterClipboardCopyFlags.Dib | RasterClipboardCopyFlags.Palette | RasterClipboardCopyFlags.Region);
							}
						}
						IsFirstRun = true;
						if (AppState.IsDebugMode)
						{
							AppState.Logger2.LogMessage("Image Copied Successfully");
						}
					}
				}
				else if (rbnTabImage.Checked == true)
				{
					SaveLayerToFile();
				}
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}

		void OnCutClicked(object sender, EventArgs e)
		{
			try
			{
				CutSelectionToClipboard();
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// On the designer tab nothing happens until a copy or cut has set IsFirstRun; in that case
		/// the buttons and library panel are left untouched as well. On the image tab it loads a
		/// layer from a file instead.
		/// </summary>
		void PasteFromClipboard()
		{
			try
			{
				if (rbnTabSlideDesigner.Checked)
				{
					if (!psviewer.bmpViewerOriginal.Bitmap.IsEmpty && IsFirstRun)
					{
						psviewer.rstrOriginalViewer.BringToFront();
						// Marks that the viewer now holds a pasted floater, so the next copy or
						// cut uses it as it is.
						IsNewImage = false;
						RasterImage pastedImage = RasterClipboard.Paste(this);
						// When no image comes back from the clipboard, the floater stays
						// unchanged, but the interaction buttons are still enabled below.
						if (pastedImage != null)
						{
							// Any earlier selection region is removed so it does not remain
							// alongside the pasted floater.
							if (psviewer.rstrOriginalViewer.Image.HasRegion)
							{
								psviewer.rstrOriginalViewer.Image.MakeRegionEmpty();
							}
							psviewer.rstrOriginalViewer.FloaterImage = pastedImage;
							psviewer.rstrOriginalViewer.FloaterVisible = true;
							Transformer transFormRect = new Transformer();
							// Passes the origin through a new Transformer and rounds the result to
							// whole pixels to place the floater.
							psviewer.rstrOriginalViewer.FloaterPosition = Point.Round(transFormRect.PointToLogical(Point.Empty));
							// Move mode lets the user drag the pasted floater into place.
							psviewer.rstrOriginalViewer.InteractiveMode = RasterViewerInteractiveMode.MoveFloater;
						}
						UpdateInteractionButtonsEnabled(true, true, true);
						ClearLibraryPanel();
						if (AppState.IsDebugMode)
						{
							AppState.Logger2.LogMessage(StringResourceTable.ReadInternedString(54857));
						}
					}
				}
				else if (rbnTabImage.Checked)
				{
					LoadLayerFromFile();
				}
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}

		void OnPasteClicked(object sender, EventArgs e)
		{
			try
			{
				PasteFromClipboard();
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}

		}

		/// <summary>
		/// On the designer tab, or when tabname is "Getting Started", all three menu items are
		/// shown. Item six is enabled only when the viewer has an image, and item seven only after
		/// a copy or cut has set IsFirstRun. On the image tab, or for "Layers", all three are
		/// hidden. Otherwise their state is left unchanged.
		/// </summary>
		void OnTabChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (rbnTabSlideDesigner.Checked || tabname == "Getting Started")
				{
					this.ListMenuItemOne.Visible = true;
					this.ContextMenuItemSix.Visible = true;
					this.ContextMenuItemSeven.Visible = true;
					if (psviewer.rstrOriginalViewer.Image != null)
					{
						this.ContextMenuItemSix.Enabled = true;
					}
					else if (psviewer.rstrOriginalViewer.Image == null)
					{
						this.ContextMenuItemSix.Enabled = false;
					}
					if (IsFirstRun)
					{
						ContextMenuItemSeven.Enabled = true;
					}

					else if (IsFirstRun == false)
					{
						ContextMenuItemSeven.Enabled = false;
					}

				}

				else if (this.rbnTabImage.Checked || tabname == "Layers")
				{
					ListMenuItemOne.Visible = false;
					ContextMenuItemSix.Visible = false;
					ContextMenuItemSeven.Visible = false;

				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// With a layer selected, it saves that layer to a file and then deletes it, with saving
		/// running first. With no selection, it only prompts the user.
		/// </summary>
		void ApplySelectedLayer()
		{
			try
			{
				if (leftPane.chkListBoxLayers.SelectedIndex > -1)
				{
					SaveLayerToFile();
					DeleteSelectedLayer();
				}
				else
				{
					DevComponents.DotNetBar.MessageBoxEx.Show(this, "Please choose a Layer to proceed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			catch (Exception ex)
			{
				AppState.AppErrorLog.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// The same edit command copies on the designer tab and applies the selected layer on the
		/// image tab; on any other tab it does nothing.
		/// </summary>
		void OnEditClicked(object sender, EventArgs e)
		{
			try
			{
				if (rbnTabSlideDesigner.Checked)
				{
					CopySelectionToClipboard();
				}
				else if (rbnTabImage.Checked)
				{
					ApplySelectedLayer();
				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

		/// <summary>
		/// Runs only when ListBoxOne has a selection. It clears the other selections and lists,
		/// then fills backgroundSourceList with the non-hidden subfolders of the folder under
		/// common application data named by the trimmed selection. The UI flags and ribbon states
		/// are reset even when that folder does not exist.
		/// </summary>
		void LoadFolderContents()
		{
			try
			{
				if (ListBoxOne.SelectedIndex > -1)
				{
					ListBoxTwo.SelectedIndex = -1;
					folderListBox.SelectedIndex = -1;
					psviewer.rstrImgListBackground.Items.Clear();
					backgroundSourceList.Items.Clear();
					currentFolderPath = string.Empty;
					currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(54910) + ListBoxOne.SelectedItem.ToString().Trim();
					if (Directory.Exists(currentFolderPath))
					{
						DirectoryInfo folderInfo = new DirectoryInfo(currentFolderPath);
						foreach (DirectoryInfo subFolder in folderInfo.GetDirectories())
						{
							// The hidden attribute is tested with a bitwise mask, because
							// Attributes can combine several flags, such as Hidden and Directory
							// together.
							if ((subFolder.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
							{
								backgroundSourceList.Items.Add(StringResourceTable.ReadInternedString(1197) + subFolder.ToString());
							}
						}
					}
					IsLayerVisible = true;
					IsHovering = false;
					ViewRibbonBar.Enabled = true;
					PopupMenuItemOne.Visible = true;
					PopupMenuItemTwo.Visible = true;
					PopupMenuItemThree.Visible = true;
					PopupMenuItemFour.Visible = true;
					ListRibbonBar.Enabled = false;
					AppState.BackgroundChanged = false;
					AppState.LayerChanged = false;
					// Selecting index 0 makes the first listed subfolder current; an empty list
					// keeps no selection.
					if (backgroundSourceList.Items.Count > 0)
					{
						backgroundSourceList.SelectedIndex = 0;
					}
				}
			}
			catch (Exception exc)
			{
				// The error reporter is created on first failure and reused, showing the message
				// before the full exception text is logged.
				if (errorReporter == null)
				{
					errorReporter = new ErrorReporter();
				}
				errorReporter.Report(exc.Message, StringResourceTable.ReadInternedString(54985), this.Name);
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}

	}
}
