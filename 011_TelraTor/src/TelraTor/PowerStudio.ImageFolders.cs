/*
 * Runs the image-folder, colour-scheme, progress and image-info parts of the ribbon form: it loads
 * settings from an XML file in the common application data folder, falls back to folders under the
 * user's Personal folder, and builds ribbon menus and gallery buttons from the folders and files
 * found there. The field currentFolderPath is shared state: CreateUserDirectories,
 * LoadImagesFromFolder and OnFolderItemClick each overwrite it, and PopulateFolderMenu lists
 * whatever folder it holds at that moment, so call order decides what gets listed. Every handler
 * catches its own exceptions and logs them, so a failure leaves earlier assignments in place
 * rather than stopping the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using Leadtools;
using Leadtools.ImageProcessing.Color;

using Aurigma.GraphicsMill.WinControls;

using Support;

namespace TelraTor
{
public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
{
    #region Private Methods

	/// <summary>
	/// Mirrors the browser's download progress on the ribbon progress bar and hides the bar once
	/// current progress equals the maximum. A progress value outside the Int32 range makes
	/// Convert.ToInt32 throw, and the catch below logs it.
	/// </summary>
	private void HandleProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
	{
		try
		{
			// ScanCount becomes 1 on the first progress event and goes back to 0 when the load
			// completes.
			if (ScanCount == 0)
			{
				ScanCount = 1;
			}
			progressBarItem1.Maximum = Convert.ToInt32(e.MaximumProgress);
			progressBarItem1.Value = Convert.ToInt32(e.CurrentProgress);
			if (progressBarItem1.Value == (Convert.ToInt32(e.MaximumProgress)))
			{
				progressBarItem1.Value = 0;
				progressBarItem1.Visible = false;
				// Recalculates the toolbar layout so the space the hidden bar used is given back.
				ToolBar.RecalcLayout();
				ScanCount = 0;
			}
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnImageSelectionChanged(object sender, EventArgs e)
	{
		try
		{
			// Splits the selected item's Tag path at its last backslash: for "C:\a\b.png" the name
			// fields get "b.png" and the location fields get "C:\a". A Tag with no backslash makes
			// Remove(-1) throw after the name fields have already been set.
			if (psviewer.rstrImgListBackground.SelectedItems.Count > 0)
			{
				detailsPanel.Expanded = true;
				notesTextBox.Text = lblxImageDatafullname.Text = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString().Substring(psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString().LastIndexOf(@"\") + 1);
				titleTextBox.Text = lblxImageDataLocation.Text = psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString().Remove(psviewer.rstrImgListBackground.SelectedItems[0].Tag.ToString().LastIndexOf(@"\"));
				descriptionLabel.Text = string.Empty;
			}
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void ApplyColorSchemeCommand(object sender, System.EventArgs e)
	{
		try
		{
			// A sender that is not an ICommandSource leaves button null, and the exception that
			// follows is logged by the catch.
			ICommandSource button = sender as ICommandSource;
			if (button.CommandParameter is string)
			{
				// A string parameter must be an exact eOffice2007ColorScheme member name; any
				// other text makes Enum.Parse throw.
				ColorScheme = (eOffice2007ColorScheme)Enum.Parse(typeof(eOffice2007ColorScheme), button.CommandParameter.ToString());
				MainRibbon.Office2007ColorTable = ColorScheme;
			}
			else if (button.CommandParameter is System.Drawing.Color)
			{
				// A Color parameter keeps the current scheme and tints it with that colour.
				RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, colorScheme, (System.Drawing.Color)button.CommandParameter);
			}
			this.Invalidate();
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnColorSelected(object sender, System.EventArgs e)
	{
		try
		{
			IsBusy = true;
			// Stores the chosen colour as the picker's CommandParameter, the Color case that
			// ApplyColorSchemeCommand treats as a tint.
			ForeColorPicker.CommandParameter = ForeColorPicker.SelectedColor;
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnColorPreview(object sender, ColorPreviewEventArgs e)
	{
		try
		{
			// Applies the hovered colour live without storing it, so only a confirmed selection is
			// kept in the picker's CommandParameter.
			RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, colorScheme, e.Color);
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnProgressTimerTick(object sender, System.EventArgs e)
	{
		try
		{
			// Adds 4 per tick until the bar reaches its maximum, then stops the timer and parks
			// the value at 50. With a maximum of 100 and a start at 0, that is 25 steps to reach
			// 100 and a 26th tick to stop.
			if (progressBarItem1.Value >= progressBarItem1.Maximum)
			{
				AnimationTimer.Stop();
				progressBarItem1.Value = 50;
			}
			else
			{
				progressBarItem1.Value += 4;
			}
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void InitializeViewer()
	{
		try
		{
			// Reuses an existing viewer and only creates one when none exists, then docks it to
			// fill the preview panel.
			if (psviewer == null)
			{
				psviewer = new PowerstudioViewers();
			}
			psviewer.Dock = DockStyle.Fill;
			previewPanel.Controls.Add(psviewer);
			IsNewImage = false;
			System.IO.FileInfo metaFile = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml");
			// Every setting below comes from the "Main" section of this file; when the file is
			// absent the three folder fields get defaults under the Personal folder instead.
			if (metaFile.Exists)
			{
				IniFile p = new IniFile();
				System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
				// CurrentColor must be text that ColorConverter can parse; if it cannot, the
				// exception skips every setting after this line.
				System.Drawing.Color ConvertColor = (System.Drawing.Color)converter.ConvertFromString(p.ReadXMLValue("Main", "CurrentColor", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml").ToString());
				RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, colorScheme, ConvertColor);
				imageDirectory = p.ReadXMLValue("Main", "ProductCode", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml");
				currentPage = p.ReadXMLValue("Main", "UserName", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml");
				text3dDirectory = p.ReadXMLValue("Main", "Password", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml");
				string _filterOnlineAssets = p.ReadXMLValue("Main", "FilterOnlineAssets", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PowerStudio\PowerStudioColor.xml");
				// Convert.ToBoolean accepts "True" or "False" in any case and returns false for
				// null; any other text throws and leaves both tooltips in their current state.
				if (System.Convert.ToBoolean(_filterOnlineAssets))
				{
					ToolTooltip.Enabled = true;
					MainTooltip.Enabled = true;
				}
				else
				{
					ToolTooltip.Enabled = false;
					MainTooltip.Enabled = false;
				}
			}
			else
			{
				// These defaults are the same three folders that CreateUserDirectories makes sure
				// exist.
				imageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\PowerStudio\3DFonts";
				currentPage = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\PowerStudio\ImageStore\FontsVideoWaves";
				text3dDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\PowerStudio\ImageStore\wtrmkmgr";
			}
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
			if (errorReporter == null)
			{
				errorReporter = new ErrorReporter();
			}
			// Besides logging, reports the message to ErrorReporter, created on first use, along
			// with a fixed file label and the form's Name.
			errorReporter.Report(ex.Message, "PowerStudio/frmForm1.cs", Name);
		}
	}

	private void OnThreeDTextClick3(object sender, EventArgs e)
	{
		try
		{
			ThreeDTextActive();
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnLayerChanged(object sender, LayerEventArgs e)
	{
		// Only raises a flag; saving or prompting about modified layers is left to code that reads
		// AppState.LayersModified.
		AppState.LayersModified = true;
	}

	private void ShowError(Exception ex)
	{
		MessageBox.Show(ex.ToString());
	}

	/// <summary>
	/// Ensures the three per-user PowerStudio folders exist. Directory.CreateDirectory also creates
	/// missing parent folders, so a new profile gets the whole tree. When the method ends,
	/// currentFolderPath is left pointing at the wtrmkmgr folder.
	/// </summary>
	private void CreateUserDirectories()
	{
		try
		{
			currentFolderPath = string.Empty;
			currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			currentFolderPath += @"\PowerStudio\ImageStore\FontsVideoWaves";
			if (!System.IO.Directory.Exists(currentFolderPath))
			{
				System.IO.DirectoryInfo tempFolder = System.IO.Directory.CreateDirectory(currentFolderPath);
			}
			currentFolderPath = string.Empty;
			currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			currentFolderPath += @"\PowerStudio\3DFonts";
			if (!System.IO.Directory.Exists(currentFolderPath))
			{
				System.IO.DirectoryInfo tempFolder = System.IO.Directory.CreateDirectory(currentFolderPath);
			}
			currentFolderPath = string.Empty;
			currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			currentFolderPath += @"\PowerStudio\ImageStore\wtrmkmgr";
			if (!System.IO.Directory.Exists(currentFolderPath))
			{
				System.IO.DirectoryInfo tempFolder = System.IO.Directory.CreateDirectory(currentFolderPath);
			}
		}
		catch (Exception ex)
		{
			if (errorReporter == null)
			{
				errorReporter = new ErrorReporter();
			}
			errorReporter.Report(ex.Message, "PowerStudio/frmForm1.cs", Name);
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void LoadImagesFromFolder()
	{
		try
		{
			currentFolderPath = string.Empty;
			currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			currentFolderPath += @"\PowerStudio\temp";
			// Only a temp folder that exists is scanned; if it is missing the gallery stays as it
			// was.
			if (System.IO.Directory.Exists(currentFolderPath))
			{
				PopulateImageItems(currentFolderPath, "image");
			}
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	private void UpdateViewerCursor()
	{
		try
		{
			// The point.ico cursor, loaded as an embedded resource located by this form's type,
			// appears only while the image is larger than the view and a scrollbar is shown;
			// otherwise the arrow is restored.
			if (psviewer.rstrOriginalViewer.VScroll || psviewer.rstrOriginalViewer.HScroll)
			{
				psviewer.rstrOriginalViewer.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "point.ico");
			}
			else
			{
				psviewer.rstrOriginalViewer.Cursor = Cursors.Arrow;
			}
			psviewer.rstrOriginalViewer.Refresh();
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	private void CreateBackgroundLayer()
	{
		try
		{
			//Creating 'Background' layer
			Aurigma.GraphicsMill.WinControls.RectangleVObject bojImage = new Aurigma.GraphicsMill.WinControls.RectangleVObject(-1, -1, psviewer.MultiLayerbmpViewer.WorkspaceWidth + 1, psviewer.MultiLayerbmpViewer.WorkspaceHeight + 1);
			//Setting transparent pen to hide border
			bojImage.Pen.Color = System.Drawing.Color.Transparent;
			bojImage.Brush = null;
			psviewer.MultiLayerbmpViewer.Layers[0].Name = "Background";
			int nIndex = psviewer.MultiLayerbmpViewer.Layers[0].VObjects.Add(bojImage);
			//Lock the background to prevent from selecting/changing
			bojImage.Locked = true;
			bojImage.Name = string.Empty;
			//Disable unsupported actions
			bojImage.SupportedActions[VObjectAction.Rotate].Enabled = false;
			bojImage.SupportedActions[VObjectAction.Resize].Enabled = false;
			bojImage.SupportedActions[VObjectAction.Skew].Enabled = false;
			// Sets the fill type to index 1 and a dark blue gradient before UpdatePathBrushes
			// runs, so that call reads these values.
			fillTypeCombo.SelectedIndex = 1;
			gradientStartColorPicker.SelectedColor = System.Drawing.Color.FromArgb(255, 47, 54, 153);
			gradientEndColorPicker.SelectedColor = System.Drawing.Color.FromArgb(255, 15, 36, 62);
			IsRedrawPending = true;
			psviewer.MultiLayerbmpViewer.UndoRedoEnabled = true;
			psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = true;
			UpdatePathBrushes();
		}
		catch (Exception ex)
		{
			AppState.AppErrorLog.LogError(ex.ToString());
		}
	}

	private void PopulateFolderMenu(string param, string PathOrigin)
	{
		try
		{
			backgroundImage = string.Empty;
			backgroundImage = PathOrigin;
			// Lists subfolders of currentFolderPath rather than either argument, so the caller
			// must set that field first. A missing folder makes GetDirectories throw and no items
			// are added.
			System.IO.DirectoryInfo pluginDirectory = new System.IO.DirectoryInfo(currentFolderPath);
			System.IO.DirectoryInfo[] pluginDir = pluginDirectory.GetDirectories();
			for (int i = 0; i < pluginDir.Length; i++)
			{
				ButtonItem t = new ButtonItem();
				t.Name = pluginDir[i].Name;
				t.Text = pluginDir[i].Name;
				// Only the "libraries" and "image" origins add the button to the menu, but the
				// click handler is attached in every case.
				if (PathOrigin == "libraries")
				{
					buttonItem17.SubItems.Add(t);
					t.Tag = backgroundImage;
					// Comparing names matches on the first subfolder, so the ribbon bar is titled
					// with the first folder listed.
					if (pluginDir[i].Name == pluginDir[0].Name)
					{
						EffectsRibbonBar.Text = pluginDir[0].Name;
					}
				}
				else if (PathOrigin == "image")
				{
					buttonItem17.SubItems.Add(t);
					t.Tag = backgroundImage;
					if (pluginDir[i].Name == pluginDir[0].Name)
					{
						EffectsRibbonBar.Text = pluginDir[0].Name;
					}
				}
				t.Click += new System.EventHandler(OnFolderItemClick);
			}
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void PopulateImageItems(string param, string PathOrigin)
	{
		try
		{
			string[] fileNames;
			// get the names of all the files in that dir and put them in an array
			fileNames = System.IO.Directory.GetFiles(param, "*.*");
			SizeGalleryTwo.SubItems.Clear();
			favouritesGroup.Items.Clear();
			int i = 0;
			foreach (string f in fileNames)
			{
				try
				{
					string temp = f;
					int i1 = temp.LastIndexOf(@"\");
					// Removes the three characters after the last backslash and keeps the file
					// only if that shorter name exists beside it: "C:\t\abcpic.png" is kept only
					// when "C:\t\pic.png" exists. A file name shorter than three characters
					// throws, is logged, and only that file is skipped.
					string p = temp.Remove(i1 + 1, 3);
					System.IO.FileInfo ff = new System.IO.FileInfo(p);
					if (ff.Exists)
					{
						ButtonItem t = new ButtonItem();
						t.Size = new Size(50, 50);
						t.ImageFixedSize = new System.Drawing.Size(100, 70);
						t.Text = t.Name;
						t.Tag = f;
						t.CanCustomize = false;
						t.Click += new System.EventHandler(HandleTabImageClick);
						// Description holds the running count of accepted files, starting at 0,
						// not the file's position in the directory listing.
						t.Description = i.ToString();
						Aurigma.GraphicsMill.Bitmap bmpcustom = new Aurigma.GraphicsMill.Bitmap();
						bmpcustom.Load(f);
						t.Image = new System.Drawing.Bitmap((System.Drawing.Bitmap)bmpcustom);

						if (PathOrigin == "image")
						{
							SizeGalleryTwo.SubItems.Add(t);
							favouritesGroup.Items.Add(t);
						}
						// The gallery button keeps its own System.Drawing copy, so the Graphics
						// Mill bitmap can be disposed here.
						bmpcustom.Dispose();
						i++;
					}
				}
				catch (Exception ex)
				{
					AppState.SessionHost.MainSession.LogError(ex.ToString());
				}
			}

			// Hides the effects ribbon bar whenever no image passed the check, including when the
			// origin is not "image" and nothing was added.
			if (SizeGalleryTwo.SubItems.Count == 0)
			{
				EffectsRibbonBar.Visible = false;
			}
			else
			{
				EffectsRibbonBar.Visible = true;
			}
			SizeGalleryTwo.Refresh();
		}
		catch (Exception ex)
		{
			AppState.SessionHost.MainSession.LogError(ex.ToString());
		}
	}

	private void OnFolderItemClick(object sender, System.EventArgs e)
	{
		try
		{
			ButtonItem i = sender as ButtonItem;
			if (i is ButtonItem)
			{
				// For a "libraries" item, points currentFolderPath at the Presets folder under the
				// application base directory and leaves the gallery with one empty container.
				if (i.Tag.ToString() == "libraries")
				{
					SizeGalleryTwo.SubItems.Clear();
					favouritesGroup.Items.Clear();

					currentFolderPath = string.Empty;
					currentFolderPath = currentFolderPath + AppDomain.CurrentDomain.BaseDirectory + "Presets";
					SizeGalleryTwo.SubItems.Clear();
					ItemContainer t = new ItemContainer();
					SizeGalleryTwo.SubItems.Add(t);
					EffectsRibbonBar.Text = i.Text;
				}
			}
			// Runs for every item type; a sender that is not a ButtonItem, or a null Tag, throws
			// here and is logged.
			backgroundImage = i.Tag.ToString();
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	public void View_HistoGram()
	{
		try
		{
			HistogramCommand histocommand = new HistogramCommand();
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	/*Gets the min and max values from the Histogram information.
	*/
	public void GetHistMaxMinVal(int[] Hist)
	{
		try
		{
			int MaxVal = 0;
			// Reads exactly the first 256 bins; a shorter array throws and leaves PageCount and
			// PageNumber unchanged. Because the running maximum starts at 0, an all-zero histogram
			// gives 0. If bin 10 holds the largest count, 500, PageNumber becomes 500 and
			// PageCount 0.
			for (int y = 0; y < 256; y++)
			{
				if (Hist[y] > MaxVal)
				{
					MaxVal = Hist[y];
				}
			}
			PageCount = 0;
			PageNumber = MaxVal;
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

	private void UpdateImageInfo()
	{
		try
		{
			rtbOriginalStatus.BackColor = System.Drawing.Color.White;
			// With no image loaded the next line throws; the background colour has already been
			// set to white, and the labels keep their old values.
			RasterImage img = psviewer.rstrOriginalViewer.Image;
			lblxOriginalFormatvalue.Text = img.OriginalFormat.ToString();
			lblxDataSizeValue.Text = img.DataSize.ToString();
			// Width and height are shown as "640 X 480"; the resolution uses the same format.
			lblxImageSizeValue.Text = string.Format("{0} X {1}", img.ImageWidth, img.ImageHeight);
			lblxResolvalue.Text = string.Format("{0} X {1}", img.XResolution, img.YResolution);
		}
		catch (Exception ex)
		{
			AppState.Logger.LogError(ex.ToString());
		}
	}

    #endregion Private Methods
}
}
