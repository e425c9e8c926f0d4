/*
 * Runs the main form's whole startup sequence inside one try block: it logs a start message, sets
 * up the viewer and undo/redo, and wires events from the viewer, the left pane and the ribbon to
 * handlers on this form. It then sets menus and defaults, makes sure several folders exist under
 * the common application data and personal folders, and fills list boxes with the names of
 * non-hidden subfolders. It also prepares codecs, TWAIN scanning when available and license-gated
 * ribbon bars, writes default configurations if the settings file is absent, and loads startup
 * images. When showSplash is true, the splash screen advances between steps and closes at the end.
 * Any exception skips the remaining steps and is reported and logged instead.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Twain;
using System.IO;
using Support;
using LogicNP.CryptoLicensing;
namespace TelraTor {
    public sealed partial class PowerStudio : Office2007RibbonForm {
        private void InitializeApplication() {
		try {
		// Each showSplash-guarded DisplayProgress call in this method advances the splash once, so
		// adding or removing a guarded block changes how many progress steps the splash receives.
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
    	// The start message is logged through the active session before any component is
    	// initialized.
    	AppState.ActiveSession.MainSession.LogMessage(StringResourceTable.ReadInternedString(39533));
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// The viewer and undo/redo setup run before psviewer's events are subscribed below.
		InitializeViewer();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		InitializeUndoRedo();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
    	// Several sources share one handler: DeleteObjects also serves
    	// leftPane.ObjectList_KeyDown, and CheckBrowserNavigation serves both CanGoBackChanged and
    	// CanGoForwardChanged of the help browser.
    	psviewer.BackgroungImagelist_Doubleclick += new EventHandler(BackgrounImage_DoubleClick);
    	psviewer.rstrImgListBackground.SelectedIndexChanged += new EventHandler(OnImageSelectionChanged);
    	psviewer.ObjectlistAdd += new EventHandler(AddObjectToList);
    	psviewer.MultiLayerChanged += new EventHandler(MultiLayer_Change);
    	psviewer.MultiViewerKeydown += new EventHandler(DeleteObjects);
    	psviewer.Multilayer_Mouseup += new EventHandler(AddObjectimage_multilayerviewer);
    	psviewer.Multilayer_LayerChanged += new Aurigma.GraphicsMill.WinControls.LayerChangedEventHandler(OnMultilayerLayerChanged);
    	psviewer.rstrOriginalViewer_Mouseup += new System.Windows.Forms.MouseEventHandler(rstroriginalviewer_Mouseup);
    	psviewer.Text_doubleclick += new EventHandler(Text_DoubleClick);
    	psviewer.Layer_zoomed += new EventHandler(Layer_ZoomChanged);
    	// The subscription is made on the Bitmap instance the viewer holds at this moment, so
    	// OnBitmapChanged is attached to that object, not to the viewer property.
    	psviewer.bmpViewerOriginal.Bitmap.Changed += new Aurigma.GraphicsMill.BitmapChangedEventHandler(OnBitmapChanged);
    	psviewer.OrigianlViewer_Keydown += new EventHandler(OrigianlViewer_Keydown);
    	psviewer.BitmapViewer_Mouseup += new System.Windows.Forms.MouseEventHandler(bmpViewerOriginal_MouseUp);
    	psviewer.LibraryImage_Scroll += new EventHandler(LibraryImage_Scroll);
    	psviewer.webBrowserHelp.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(HandleProgressChanged);
    	psviewer.webBrowserHelp.CanGoBackChanged += new EventHandler(CheckBrowserNavigation);
    	psviewer.webBrowserHelp.CanGoForwardChanged += new EventHandler(CheckBrowserNavigation);
    	psviewer.printPreviewMenuItem_Click += new EventHandler(OnPrintPreviewClick);
    	psviewer.pnl3dControls.ControlRemoved += new System.Windows.Forms.ControlEventHandler(OnControlAdded);
    	psviewer.MultiLayerbmpViewer.LayerAdded += new Aurigma.GraphicsMill.WinControls.LayerEventHandler(OnLayerChanged);
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
    	// Layer and object list commands from the left pane are routed to this form's handlers,
    	// which act on the viewer.
    	leftPane.SetLayer += new EventHandler(SetLayerToViewer);
    	leftPane.AddLayers += new EventHandler(AddLayersToViewer);
    	leftPane.SelectObjects += new EventHandler(SelectObjectFromList);
    	leftPane.ObjectList_KeyDown += new EventHandler(DeleteObjects);
    	leftPane.layerRemove_buttonclick += new EventHandler(DeleteLayers);
    	leftPane.LayerRename_ButtonClick += new EventHandler(RenameLayer_ButtonClick);
    	leftPane.ObjectRename_ButtonClick += new EventHandler(RenameObject_ButtonClick);
    	leftPane.LayerShiftUp_ButtonClick += new EventHandler(LayerShift_UPButtonClick);
    	leftPane.Layershiftdown_ButtonClick += new EventHandler(LayerShift_DownButtonClick);
    	leftPane.ObjectShiftUp_ButtonClick += new EventHandler(ObjectShift_UpButtonClick);
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
    	leftPane.Objectshiftdown_ButtonClick += new EventHandler(ObjectShift_DownButtonClick);
    	leftPane.Layer_checked += new System.Windows.Forms.ItemCheckEventHandler(LayersCheckbox_Checked);
    	leftPane.LayersboxItems_Click += new EventHandler(LayersItemClick);
    	leftPane.ChkListboxLayerMouseDown += new System.Windows.Forms.MouseEventHandler(ChkListboxLayerMouseDown);
		
    	textLeftPane3d.ImageLibrary_Click += new EventHandler(ImageLibrary_Click);
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
    	// Changes applied in the ribbon's quick access toolbar dialog are persisted through
    	// SaveAllQuickToolbarItems.
    	MainRibbon.AfterQatDialogChangesApplied += new EventHandler(SaveAllQuickToolbarItems);
		psviewer._n3dText.LightModel().EnableLighting = true;
		psviewer._n3dText.LightModel().SetLightScheme(N3DTEXTLib.LightScheme.LightScheme30);
		ListButtonFive.Checked = true;
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// Undo tracking is switched off on the multilayer viewer itself, after InitializeUndoRedo
		// has run.
		psviewer.MultiLayerbmpViewer.UndoRedoEnabled = false;
		psviewer.MultiLayerbmpViewer.UndoRedoTrackingEnabled = false;
		leftPane.chkListBoxLayers.ContextMenuStrip = layerContextMenu;
        // The same imageContextMenu instance is attached to three viewers, so edits to that menu
        // show in all of them.
        psviewer.rstrOriginalViewer.ContextMenuStrip = imageContextMenu;
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		psviewer.bmpViewerOriginal.ContextMenuStrip = imageContextMenu;
        psviewer.MultiLayerbmpViewer.ContextMenuStrip = imageContextMenu;
		psviewer.rstrImgListBackground.ContextMenuStrip = PopupMenu;
		FontButtonX.Enabled = false;
		Messager.Caption = StringResourceTable.ReadInternedString(6746);
		// TempFolder is set to the common application data folder.
		TempFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		Addrecentfile();
		UpdateItemVisibility();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// Leadtools
		RasterCodecs.Startup();
		// The codec object is created between Startup and Shutdown; a second creation further down
		// runs only if this one left rasterCodecs null.
		rasterCodecs = new RasterCodecs();
		RasterCodecs.Shutdown();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// IsAvailable checks for TWAIN on this window; the scanner session is only created and
		// started when it returns true, so ScannerSession stays unset otherwise.
		IsTwainAcquiring = TwainSession.IsAvailable(this);
		if (IsTwainAcquiring)
		{
		
		// Initialize Twain
        ScannerSession = new TwainSession();
        ScannerSession.Startup(this, StringResourceTable.ReadInternedString(39580), StringResourceTable.ReadInternedString(39627), StringResourceTable.ReadInternedString(39658),
                StringResourceTable.ReadInternedString(39679), TwainStartupFlags.None);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		Apply1024ViewerSize();
		tabname = StringResourceTable.ReadInternedString(39700);
		SetCustomizeModeFlags(false, false, false, false, false, false);
		// Maximize Power Studio window
		this.WindowState = FormWindowState.Maximized;
		// currentFolderPath is reused as scratch by every block below: a special folder path plus
		// a resource suffix joined by plain string concatenation, so any path separator has to
		// come from the suffix itself.
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		currentFolderPath += StringResourceTable.ReadInternedString(23722);
		// CreateDirectory also creates missing parent folders; the Exists check skips the call
		// when the folder is already present.
		if (!(Directory.Exists(currentFolderPath)))
		{
		DirectoryInfo dir = Directory.CreateDirectory(currentFolderPath);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		currentFolderPath += StringResourceTable.ReadInternedString(39723);
		if (!(Directory.Exists(currentFolderPath)))
		{
		DirectoryInfo dir1 = Directory.CreateDirectory(currentFolderPath);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		currentFolderPath += StringResourceTable.ReadInternedString(39778);
		if (!(Directory.Exists(currentFolderPath)))
		{
		DirectoryInfo dir4 = Directory.CreateDirectory(currentFolderPath);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
        // Images are loaded only after the folders above have been ensured.
        LoadImagesFromFolder();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		currentFolderPath += StringResourceTable.ReadInternedString(39839);
		if (!(Directory.Exists(currentFolderPath)))
		{
		Directory.CreateDirectory(currentFolderPath);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		CreateUserDirectories();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
        // The same fill pattern repeats for the following list boxes: clear the list, then add
        // each non-hidden subfolder of a store folder; if the store folder is missing, the list
        // stays empty.
        ProgressListBox.Items.Clear();
        currentFolderPath = string.Empty;
        // This store path is built on the same folder ensured earlier with suffix 23722, followed
        // by a further suffix.
        currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(23722);
        currentFolderPath += StringResourceTable.ReadInternedString(39902);
        if (Directory.Exists(currentFolderPath))
        {
        DirectoryInfo libraryStore = new DirectoryInfo(currentFolderPath);
        foreach (DirectoryInfo subDir in libraryStore.GetDirectories())
        {
        // The bitwise test skips a folder whenever its Hidden flag is set, whatever other
        // attributes it has; with subfolders A, hidden B and C, only A and C are added.
        if ((subDir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
        {
        int li = ProgressListBox.Items.Add(subDir.ToString());
        }
        }
        }
        if (showSplash == true)
        {
        SplashLoad.DisplayProgress();
        }
		ListBoxOne.Items.Clear();
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(39933);
		if (System.IO.Directory.Exists(currentFolderPath))
		{
		DirectoryInfo dir3 = new DirectoryInfo(currentFolderPath);
		DirectoryInfo[]subFiles3 = dir3.GetDirectories();
		foreach (DirectoryInfo subDir in subFiles3)
		{
		if ((subDir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
		{
		// ListBoxOne, ListBoxTwo and folderListBox entries all start with the same resource prefix
		// 1197 ahead of the folder text.
		int li = ListBoxOne.Items.Add(StringResourceTable.ReadInternedString(1197) + subDir.ToString());
		}
		}
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		ListBoxTwo.Items.Clear();
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(40006);
		if (System.IO.Directory.Exists(currentFolderPath))
		{
		DirectoryInfo Dir5 = new DirectoryInfo(currentFolderPath);
		DirectoryInfo[]subFiles5 = Dir5.GetDirectories();
		foreach (DirectoryInfo subDir in subFiles5)
		{
		if ((subDir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
		{
		int li = ListBoxTwo.Items.Add(StringResourceTable.ReadInternedString(1197) + subDir.ToString());
		}
		}
		// Clearing the selection happens only when the store folder exists.
		ListBoxTwo.SelectedIndex = -1;
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		folderListBox.Items.Clear();
		currentFolderPath = string.Empty;
		currentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(40075);
		if (System.IO.Directory.Exists(currentFolderPath))
		{
		DirectoryInfo dir9 = new DirectoryInfo(currentFolderPath);
		DirectoryInfo[]subFiles9 = dir9.GetDirectories();
		foreach (DirectoryInfo subDir in subFiles9)
		{
		if ((subDir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
		{
		folderListBox.Items.Add(StringResourceTable.ReadInternedString(1197) + subDir.ToString());
		}
		}
		}
		// Five fixed categories are appended without clearing the list first.
		categoryListBox.Items.Add(StringResourceTable.ReadInternedString(40148));
		categoryListBox.Items.Add(StringResourceTable.ReadInternedString(40197));
		categoryListBox.Items.Add(StringResourceTable.ReadInternedString(40254));
		categoryListBox.Items.Add(StringResourceTable.ReadInternedString(40277));
		categoryListBox.Items.Add(StringResourceTable.ReadInternedString(40300));
		contentPanel.BackColor = System.Drawing.Color.White;
		lblWorkspace.BackColor = System.Drawing.Color.White;
		contentPanel.Refresh();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// Default workspace size
		psviewer.MultiLayerbmpViewer.WorkspaceWidth = 1024;
        psviewer.MultiLayerbmpViewer.WorkspaceHeight = 768;
		borderHeightInput.Value = 1024;
        borderWidthInput.Value = 768;
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// Ten zoom entries are added and the first is selected, which raises any
		// SelectedIndexChanged handler during startup.
		zoomComboBox.Items.AddRange(new object[] {
		StringResourceTable.ReadInternedString(40321),
		StringResourceTable.ReadInternedString(40338),
		StringResourceTable.ReadInternedString(40363),
		StringResourceTable.ReadInternedString(40390),
		StringResourceTable.ReadInternedString(40397),
		StringResourceTable.ReadInternedString(40404),
		StringResourceTable.ReadInternedString(40411),
		StringResourceTable.ReadInternedString(40418),
		StringResourceTable.ReadInternedString(40427),
		StringResourceTable.ReadInternedString(40436)});
		zoomComboBox.SelectedIndex = 0;
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		// The background layer is created before IsSaving is set and the cursor is updated.
		CreateBackgroundLayer();
		IsSaving = true;
		UpdateViewerCursor();
		progressBarItem1.Visible = false;
		LoadCaptureOptions();
		// The same steps run for each control: read its paint properties, switch the engine to
		// GDI+, assign them back; the shared PaintProperties field ends holding rasterImageList's
		// settings.
		PaintProperties = psviewer.rstrImgListBackground.PaintProperties;
		PaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;
		psviewer.rstrImgListBackground.PaintProperties = PaintProperties;
		PaintProperties = rasterImageList.PaintProperties;
		PaintProperties.PaintEngine = RasterPaintEngine.GdiPlus;
		rasterImageList.PaintProperties = PaintProperties;
		// Index 3 needs at least four preset items; with fewer, the assignment throws and the
		// catch block ends startup.
		presetComboBox.SelectedIndex = 3;
		// The two ribbon bars are changed only when validation reports Valid; otherwise they keep
		// the visibility they already had.
		LicenseChecker license = new LicenseChecker();
		license.LoadLicense(StringResourceTable.ReadInternedString(7292));
		license.SetProduct(LicenseProduct.ProductId);
		license.Validate();
		if (license.Status == LicenseStatus.Valid)
		{
		ViewRibbonBarSix.Visible = license.IsFeatureEnabled(ControlVisibility.ProductKey, false);
		ViewRibbonBarSeven.Visible = license.IsFeatureEnabled(ControlVisibility.ProductKey, false);
		}
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
		if (rasterCodecs == null)
		{
		RasterCodecs.Startup();
		rasterCodecs = new RasterCodecs();
		RasterCodecs.Shutdown();
		}
		// AppState flags are set only when every earlier step succeeded; a failure before this
		// point leaves IsInitialized unchanged.
		ShowGrid = false;
		AppState.IsProcessing = true;
		AppState.IsInitialized = true;
		AppState.IsPaintNeeded = true;
		psviewer.webBrowserHelp.Navigate(StringResourceTable.ReadInternedString(40445));
		PS_NonRecordableSettings(true, false, false, false, false);
		// Selecting index 0 is guarded because setting it on an empty list would throw.
		if (ListBoxOne.Items.Count > 0)
		{
		ListBoxOne.SelectedIndex = 0;
		}
		if (backgroundSourceList.Items.Count > 0)
		{
		backgroundSourceList.SelectedIndex = 0;
		}
		// Create PowerStudio Settings file
		FileInfo checkPowerStudioSettings = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringResourceTable.ReadInternedString(40518));
		if (!checkPowerStudioSettings.Exists)
		{
		SaveAppConfiguration(StringResourceTable.ReadInternedString(39700), false, true, false, false, true, true, false, false, false, false);
		SaveAppConfiguration(StringResourceTable.ReadInternedString(23599), true, false, true, true, false, false, true, true, false, false);
		SaveAppConfiguration(StringResourceTable.ReadInternedString(40595), true, false, true, true, false, false, false, false, true, true);
		SaveAppConfiguration(StringResourceTable.ReadInternedString(40638), true, false, true, true, false, false, false, false, false, false);
		SaveAppConfiguration(StringResourceTable.ReadInternedString(19940), false, false, false, false, false, false, false, false, false, false);
		SaveAppConfiguration(StringResourceTable.ReadInternedString(40649), false, false, false, false, false, false, false, false, false, false);
		}
		LoadStartupImages();
		if (showSplash == true)
		{
		SplashLoad.DisplayProgress();
        }
        // Animations are turned off and the splash is closed after the last progress step.
        animationsEnabled = false;
        if (showSplash == true)
        {
        SplashLoad.CloseForm();
        }
		// The extra log entry is written only in debug mode.
		if (AppState.IsDebugMode == true)
		{
		AppState.ActiveSession.MainSession.LogMessage(StringResourceTable.ReadInternedString(40658));
		}
		UpdateScrollButtons();
		}
		catch (Exception ex)
		{
		// The error reporter is created on first use and kept in the field for later failures.
		if (errorReporter == null)
		{
		errorReporter = new ErrorReporter();
		}
        // The user-facing report carries only the exception message; the log below receives the
        // full exception text, including the stack trace.
        errorReporter.Report(ex.Message, StringResourceTable.ReadInternedString(40713), this.Name);
		AppState.SessionHost.MainSession.LogError(ex.ToString());
		// The splash is closed here even when showSplash is false.
		SplashLoad.CloseForm();
		}
		}
    }
}
