/*
 * Event handlers and helpers for the PowerStudio form, handling image insertion, workspace sizing,
 * resize-mode radio buttons, the content thumbnail library and the colour-mode list. Images are
 * added to the multilayer viewer as ImageVObject instances on the current layer. Each add path
 * runs the same sequence: set currentObjectName or use a fixed one, call ToggleUndoLayer, add the
 * object, then refresh rotate cursors and the objects list, and clear the settings panel if no
 * object is selected. The handlers share form state such as tabname, layerFilter and the
 * rasterImageList selection. Every handler catches and logs its own exceptions, so a failure never
 * reaches the event source.
 */
using TelraTor.Class;
using Aurigma.GraphicsMill;
using Aurigma.GraphicsMill.WinControls;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.WinForms;
using Support;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Bitmap = Aurigma.GraphicsMill.Bitmap;
namespace TelraTor
{
	public sealed partial class PowerStudio : Office2007RibbonForm
	{
		/// <summary>
		/// Sends a copy of the original viewer's bitmap through the transparency dialog and adds
		/// the result to the current layer. The result is written to a fixed file under the temp
		/// folder and read back from there, so each use overwrites the previous file.
		/// </summary>
		private void AddTransparentImage()
		{
			try
			{
				if (this.psviewer.rstrOriginalViewer.Image != null)
				{
					string text = Path.GetTempPath();
					text += "3DText\\";
					// CreateDirectory is only reached when the folder is missing, so Save below
					// always has an existing directory to write into.
					if (!Directory.Exists(text))
					{
						DirectoryInfo directoryInfo = Directory.CreateDirectory(text);
					}
					text += "POWERPOINT_3DTEXT.PNG";
					BuilderImageTransparency builderImageTransparency = new BuilderImageTransparency();
					// The dialog gets a clone rather than the viewer's own bitmap object.
					builderImageTransparency.bmpViewerOpacity.Bitmap = (Bitmap)this.psviewer.bmpViewerOriginal.Bitmap.Clone();
					// The tab state is switched before the dialog opens, so the 3D text mode is
					// already active whether the user confirms or cancels.
					this.tabname = "PowerStudio";
					this.rbnTabImage.Checked = true;
					this.ThreeDTextActive();
					if (builderImageTransparency.ShowDialog() == DialogResult.OK)
					{
						builderImageTransparency.bmpViewerOpacity.Bitmap.Save(text);
						// The saved file is reloaded so that the object gets a bitmap separate
						// from the dialog's.
						Bitmap image = new Bitmap(text);
						ImageVObject obj = new ImageVObject(image, false, 0f, 0f);
						// The object name comes from the tag of the active ribbon button, so
						// activeButtonItem and its Tag must be set before this runs, or the catch
						// below logs the failure.
						this.currentObjectName = this.activeButtonItem.Tag.ToString();
						this.ToggleUndoLayer();
						int num = this.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(obj);
						this.UpdateRotateCursors();
						this.UpdateObjectsListBox();
						if (this.leftPane.listBoxObject.SelectedItems.Count < 1)
						{
							this.ClearSettingsPanel();
						}
						if (AppState.IsDebugMode)
						{
							AppState.Logger2.LogMessage("3D Text added.");
						}
					}
				}
				else
				{
					MessageBoxEx.Show(this, "There is no image in viewer.", "Messages", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		private void OnAddImageClick(object sender, EventArgs e)
		{
			try
			{
				// Every call ends up in one of the two branches: registered sessions get the
				// dialog-based path, and all others go to AddTransparentImageObject.
				if (AppState.IsRegistered)
				{
					this.AddTransparentImage();
				}
				else if (!AppState.IsRegistered)
				{
					this.AddTransparentImageObject();
				}
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}
		private void OnLibraryTabClick3(object sender, EventArgs e)
		{
			try
			{
				this.rbnTabLibrary.Checked = true;
				this.IsEditingText = true;
				this.ThreeDTextActive();
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}
		private void OnWidthChanged(object sender, EventArgs e)
		{
			try
			{
				// WorkspaceWidth is a float, but the input value is truncated to a whole number
				// first; for example, 640.7 becomes 640.
				this.psviewer.MultiLayerbmpViewer.WorkspaceWidth = (float)Convert.ToInt32(this.borderHeightInput.Value);
				// Scrolling by one unit and then reading the position checks whether the enlarged
				// workspace can scroll at all. A position of (0,0) means there is no room, so the
				// navigator is turned off and detached. A negative coordinate on one axis with the
				// other at or below zero leaves the button as it is.
				this.psviewer.MultiLayerbmpViewer.Scroll(1, 1);
				if (this.psviewer.MultiLayerbmpViewer.ScrollingPosition.X <= 0 && this.psviewer.MultiLayerbmpViewer.ScrollingPosition.Y <= 0)
				{
					if (this.psviewer.MultiLayerbmpViewer.ScrollingPosition.X == 0 && this.psviewer.MultiLayerbmpViewer.ScrollingPosition.Y == 0)
					{
						this.navigatorButton.Enabled = false;
						this.navigatorButton.Checked = false;
						this.psviewer.MultiLayerbmpViewer.Navigator = null;
					}
				}
				else
				{
					this.navigatorButton.Enabled = true;
				}
				// The border is refreshed after every size change, whatever the navigator outcome.
				this.EnsureWorkspaceBorder();
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		private void OnHeightChanged(object sender, EventArgs e)
		{
			try
			{
				// Mirrors the width handler; the value is truncated to an integer before it is
				// assigned.
				this.psviewer.MultiLayerbmpViewer.WorkspaceHeight = (float)Convert.ToInt32(this.borderWidthInput.Value);
				this.psviewer.MultiLayerbmpViewer.Scroll(1, 1);
				if (this.psviewer.MultiLayerbmpViewer.ScrollingPosition.X <= 0 && this.psviewer.MultiLayerbmpViewer.ScrollingPosition.Y <= 0)
				{
					if (this.psviewer.MultiLayerbmpViewer.ScrollingPosition.X == 0 && this.psviewer.MultiLayerbmpViewer.ScrollingPosition.Y == 0)
					{
						this.navigatorButton.Enabled = false;
						this.navigatorButton.Checked = false;
						this.psviewer.MultiLayerbmpViewer.Navigator = null;
					}
				}
				else
				{
					this.navigatorButton.Enabled = true;
				}
				this.EnsureWorkspaceBorder();
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		private void OnNoResizeChecked(object sender, EventArgs e)
		{
			try
			{
				// Only the checked state acts. The unchecked event that fires when another option
				// is chosen changes nothing, so re-enabling is left to the other handlers.
				if (this.ViewRadioButtonThree.Checked)
				{
					this.ListRadioButton.Enabled = false;
					this.ViewRadioButtonOne.Enabled = false;
					this.ListTextBoxOne.Enabled = false;
					this.ListTextBoxTwo.Enabled = false;
					this.dimensionsLabel.Enabled = false;
				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}
		private void OnFitSizeChecked(object sender, EventArgs e)
		{
			try
			{
				if (this.ViewRadioButtonTwo.Checked)
				{
					this.ListRadioButton.Enabled = true;
					this.ViewRadioButtonOne.Enabled = true;
					// Checking ListRadioButton raises OnManualSizeChecked, which fills in and
					// locks the dimension boxes.
					this.ListRadioButton.Checked = true;
				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}
		private void OnManualSizeChecked(object sender, EventArgs e)
		{
			try
			{
				// The boxes show the current size of whichever source tabname names. If tabname
				// matches none of the three values, the boxes keep their previous text but are
				// still disabled.
				if (this.ListRadioButton.Checked)
				{
					if (this.tabname == "Default")
					{
						this.ListTextBoxOne.TextBox.Text = this.psviewer.bmpViewerOriginal.Bitmap.Width.ToString();
						this.ListTextBoxTwo.TextBox.Text = this.psviewer.bmpViewerOriginal.Bitmap.Height.ToString();
					}
					if (this.tabname == "PowerStudio")
					{
						this.ListTextBoxOne.TextBox.Text = this.psviewer.MultiLayerbmpViewer.WorkspaceWidth.ToString();
						this.ListTextBoxTwo.TextBox.Text = this.psviewer.MultiLayerbmpViewer.WorkspaceHeight.ToString();
					}
					if (this.tabname == "3DText")
					{
						this.ListTextBoxOne.TextBox.Text = this.psviewer._n3dText.Width.ToString();
						this.ListTextBoxTwo.TextBox.Text = this.psviewer._n3dText.Height.ToString();
					}
					this.ViewRadioButtonOne.Checked = false;
					this.ListTextBoxOne.Enabled = false;
					this.ListTextBoxTwo.Enabled = false;
					this.dimensionsLabel.Enabled = false;
				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}
		private void OnCustomSizeChecked(object sender, EventArgs e)
		{
			try
			{
				if (this.ViewRadioButtonOne.Checked)
				{
					this.ListRadioButton.Checked = false;
					// Selecting one box and then the other leaves the second box as the last one
					// selected.
					this.ListTextBoxOne.TextBox.Select();
					this.ListTextBoxTwo.TextBox.Select();
					this.ListTextBoxOne.Enabled = true;
					this.ListTextBoxTwo.Enabled = true;
					this.dimensionsLabel.Enabled = true;
				}
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}
		/// <summary>
		/// Fills both thumbnail lists from the content subfolder chosen in ProgressListBox. Hidden
		/// files are skipped. A missing folder leaves both lists empty.
		/// </summary>
		private void LoadThumbnails(object sender, EventArgs e)
		{
			try
			{
				this.thumbnailImageList.Images.Clear();
				this.rasterImageList.Items.Clear();
				this.currentFolderPath = string.Empty;
				// If nothing is selected in ProgressListBox, SelectedItem is null and the
				// exception is logged after the lists have already been cleared.
				this.currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PSV2\\PowerStudio\\Content\\" + this.ProgressListBox.SelectedItem.ToString();
				DirectoryInfo directoryInfo = new DirectoryInfo(this.currentFolderPath);
				if (directoryInfo.Exists)
				{
					FileInfo[] files = directoryInfo.GetFiles("*.*");
					for (int i = 0; i < files.Length; i++)
					{
						FileInfo fileInfo = files[i];
						if ((fileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
						{
							string text = this.currentFolderPath + "\\" + fileInfo.Name;
							// Remove strips the first three characters of the file name. A name
							// shorter than three characters throws here and stops the loop,
							// leaving the lists partly filled.
							text = text.Remove(text.LastIndexOf("\\") + 1, 3);
							new FileInfo(text);
							string fileName = fileInfo.Name;
							// Both lists load the thumbnail file itself, while the tag below
							// points elsewhere.
							this.thumbnailImageList.Images.Add(Image.FromFile(this.currentFolderPath + "\\" + fileName));
							RasterImage image = this.rasterCodecs.Load(this.currentFolderPath + "\\" + fileName);
							RasterImageListItem obj = new RasterImageListItem(image, 1, fileName);
							obj.Selected = false;
							string tagPath = this.currentFolderPath + "\\" + fileName;
							int lastSeparator = tagPath.LastIndexOf("\\");
							// The tag is the thumbnail path without the first three characters of
							// the name. For example, ...\\Flowers\\tn_rose.png becomes
							// ...\\Flowers\\rose.png, and that is the file later opened when the
							// item is inserted.
							tagPath = tagPath.Remove(lastSeparator + 1, 3);
							obj.Tag = tagPath;
							this.rasterImageList.Items.Add(obj);
						}
					}
				}
				// Clearing layerFilter stops AddObjectimage_multilayerviewer from acting until it
				// is set again.
				this.layerFilter = string.Empty;
				this.psviewer.MultiLayerbmpViewer.Cursor = Cursors.Default;
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		private void ShowTrialPrompt()
		{
			try
			{
				// When CheckTrial returns true, only the trial dialog is shown and the copy
				// question is skipped.
				if (TelraTor.Class.clsGeneral.CheckTrial())
				{
					frmTriaDownloadInfo triaDownloadInfo = new frmTriaDownloadInfo();
					if (triaDownloadInfo.ShowDialog() == DialogResult.OK)
					{
						Process.Start("https://aka.ms/buyonthestore");
					}
					return;
				}
				DialogResult dialogResult = MessageBoxEx.Show(this, "Do you want to copy current file to all slides ?", "Messages", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
				if (dialogResult == DialogResult.Yes)
				{
					this.ProcessSelectedImage();
				}
				else
				{
					// Declining clears the selection, so the next mouse-down does not find the
					// same item still selected.
					this.rasterImageList.SelectedItems.Clear();
				}
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		private void OnThumbnailMouseDown(object sender, MouseEventArgs e)
		{
			string text = string.Empty;
			try
			{
				if (this.rasterImageList.SelectedItems.Count > 0)
				{
					// IsSelectedFileMissing is evaluated twice, so the insert still happens if
					// ShowTrialPrompt changes the outcome between the two checks.
					if (this.IsSelectedFileMissing())
					{
						this.ShowTrialPrompt();
					}
					if (!this.IsSelectedFileMissing())
					{
						text = this.rasterImageList.SelectedItems[0].Tag.ToString();
						this.currentObjectName = "ImageLayerTransparency";
						this.ToggleUndoLayer();
						// Opens the path taken from the item's tag, not the thumbnail file itself.
						Bitmap bitmap = new Bitmap(text);
						ImageVObject obj = new ImageVObject(bitmap, false, 0f, 0f);
						int num = this.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(obj);
						this.UpdateRotateCursors();
						this.UpdateObjectsListBox();
						if (this.leftPane.listBoxObject.SelectedItems.Count < 1)
						{
							this.ClearSettingsPanel();
						}
						this.layerFilter = string.Empty;
						this.rasterImageList.SelectedItems.Clear();
						// The counter is incremented only after a successful insert.
						StatisticsIniFile.IncrementTotalTicks();
					}
				}
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		protected void AddObjectimage_multilayerviewer(object sender, EventArgs e)
		{
			try
			{
				// Acts only when layerFilter holds a path; an empty value makes the handler do
				// nothing.
				if (this.layerFilter != string.Empty)
				{
					if (this.rasterImageList.SelectedItems.Count > 0)
					{
						if (!this.IsSelectedFileMissing())
						{
							this.currentObjectName = "ImageLayerTransparency";
							this.ToggleUndoLayer();
							// The pointer position is converted from screen to control
							// coordinates, then to workspace coordinates, so the object lands
							// where the pointer is.
							Point pt = this.psviewer.MultiLayerbmpViewer.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
							PointF pointF = this.psviewer.MultiLayerbmpViewer.ControlToWorkspace(pt, (Unit)5);
							Bitmap bitmap = new Bitmap(this.layerFilter);
							// Integer division halves the size, and the offsets place the image
							// centre 25 units right of and below the pointer. For example, with a
							// 200x100 bitmap and the pointer at (300,200), the offsets are 75 and
							// 25, so the object is placed at (225,175).
							int offsetX = bitmap.Width / 2 - 25;
							int offsetY = bitmap.Height / 2 - 25;
							ImageVObject obj = new ImageVObject(new Bitmap(this.layerFilter), false, pointF.X - offsetX, pointF.Y - offsetY);
							this.psviewer.MultiLayerbmpViewer.CurrentLayer.VObjects.Add(obj);
							this.UpdateRotateCursors();
							this.UpdateObjectsListBox();
							if (this.leftPane.listBoxObject.SelectedItems.Count < 1)
							{
								this.ClearSettingsPanel();
							}
							this.layerFilter = string.Empty;
							// Only the first selected item is deselected, and Refresh redraws the
							// list so the change shows.
							this.rasterImageList.SelectedItems[0].Selected = false;
							this.rasterImageList.Refresh();
							this.psviewer.MultiLayerbmpViewer.Cursor = Cursors.Default;
							StatisticsIniFile.IncrementTotalTicks();
						}
						else if (this.IsSelectedFileMissing())
						{
							this.ShowTrialPrompt();
						}
					}
				}
			}
			catch (Exception exc)
			{
				AppState.AppErrorLog.LogError(exc.ToString());
			}
		}
		protected void OnMultilayerLayerChanged(object sender, LayerChangedEventArgs e)
		{
			// The context carries the event arguments and this form into HandleLayerChanged.
			PowerStudio.LayerChangeContext context = new PowerStudio.LayerChangeContext();
			context.LayerArgs = e;
			context.Studio = this;
			try
			{
				if (this.leftPane.listBoxObject.SelectedIndex < 0)
				{
					this.UpdateObjectsListBox();
				}
				MethodInvoker method = new MethodInvoker(context.HandleLayerChanged);
				// BeginInvoke queues HandleLayerChanged on the UI thread to run after this handler
				// returns, rather than running it inline.
				base.BeginInvoke(method);
			}
			catch (Exception exc)
			{
				AppState.SessionHost.MainSession.LogError(exc.ToString());
			}
		}
		private void PopulateColorModes()
		{
			try
			{
				if (this.GraphicsBitmap != null)
				{
					if (!this.GraphicsBitmap.IsEmpty)
					{
						// The item set depends on the bitmap's colour space: five entries for RGB,
						// five for CMYK and a single one for grayscale.
						this.ComboBoxEx.Items.Clear();
						if (this.GraphicsBitmap.IsRgb)
						{
							this.ComboBoxEx.Items.AddRange(new string[]
							{
								"Gray 20",
								"GrayF 30",
								"Gray 50",
								"Gray 75",
								"Black"
							});
						}
						else if (this.GraphicsBitmap.IsCmyk)
						{
							this.ComboBoxEx.Items.AddRange(new string[]
							{
								"Gray 20",
								"Cyan",
								"Magenta",
								"Yellow",
								"Black"
							});
						}
						else if (this.GraphicsBitmap.IsGrayScale)
						{
							this.ComboBoxEx.Items.AddRange(new string[]
							{
								"Gray 20"
							});
						}
						// If the bitmap matches none of the three colour spaces, the list is
						// empty, this assignment throws, and the exception is logged.
						this.ComboBoxEx.SelectedIndex = 0;
						// A grayscale bitmap has only one option, so the combo box is disabled.
						this.ComboBoxEx.Enabled = !this.GraphicsBitmap.IsGrayScale;
					}
				}
			}
			catch (Exception exc)
			{
				AppState.Logger.LogError(exc.ToString());
			}
		}
	}
}
