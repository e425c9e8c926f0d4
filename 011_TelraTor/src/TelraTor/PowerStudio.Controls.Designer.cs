namespace TelraTor
{
    /// <summary>
    /// The studio window's designer part: creates the controls the other parts use, lays them out
    /// (ribbon with its tabs and bars, docking panes, library lists, status bar and the viewer
    /// host) and hooks each handler to the control whose state it reads.
    /// </summary>
    public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private System.Windows.Forms.Panel sizeModePanel;
        private DevComponents.DotNetBar.DockContainerItem textClk;
        private DevComponents.DotNetBar.DockContainerItem backgroundClk;
        private DevComponents.DotNetBar.DockContainerItem advTree1;
        private DevComponents.DotNetBar.DockContainerItem dockTabColorFilter;
        private DevComponents.DotNetBar.DockContainerItem dockTabAdvanceanced;
        private DevComponents.DotNetBar.DockContainerItem dockTabShapeResize;
        private DevComponents.DotNetBar.DockContainerItem dockTabLayoutChange;
        private DevComponents.DotNetBar.DockContainerItem dockMiddleBottom;
        private DevComponents.DotNetBar.Bar dockContainerShapeSize;
        private DevComponents.DotNetBar.Bar dockContainerLayout;
        private DevComponents.DotNetBar.Bar dockSiteBottom;
        private DevComponents.DotNetBar.ButtonItem alphaBlendButton;
        private DevComponents.DotNetBar.ButtonItem btnZoomOut;
        private DevComponents.DotNetBar.ButtonItem btnZoomCalculate;
        private DevComponents.DotNetBar.ButtonItem buttonItem17;
        private DevComponents.DotNetBar.ButtonItem cmdRedo;
        private DevComponents.DotNetBar.ButtonItem cmdSave;
        private DevComponents.DotNetBar.ButtonItem cmdTempSave;
        private DevComponents.DotNetBar.ButtonItem itemProShadow45Angle;
        private DevComponents.DotNetBar.ButtonItem itemProGlow;
        private DevComponents.DotNetBar.ButtonItem panelToggleButton;
        private DevComponents.DotNetBar.ButtonItem topSearchItem;
        private DevComponents.DotNetBar.ButtonItem btnBack;
        private DevComponents.DotNetBar.ButtonItem btnForward;
        private DevComponents.DotNetBar.ButtonItem btnSlideLeft;
        private DevComponents.DotNetBar.ButtonItem btnSlideRight;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.CheckBoxItem chbKeepImageSize;
        private DevComponents.DotNetBar.ButtonX rbntabZoom;
        private DevComponents.DotNetBar.ButtonX cms;
        private DevComponents.Editors.IntegerInput brightnessText;
        private DevComponents.Editors.IntegerInput zoomPercentInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx fontCombox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx textStyleComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx presetComboBox;
        private DevComponents.DotNetBar.LabelX lblWorkspace;
        private DevComponents.DotNetBar.LabelX lblxImageDatafullname;
        private DevComponents.DotNetBar.LabelX lblxImageDataLocation;
        private System.Windows.Forms.RichTextBox rtbOriginalStatus;
        private DevComponents.DotNetBar.ItemContainer solidcolorbtn;
        private DevComponents.DotNetBar.ItemContainer lineargradient;
        private DevComponents.DotNetBar.SliderItem m_vOriginalViewerZoom;
        private DevComponents.DotNetBar.Controls.Slider sldrPercentageZoom;
        private System.Windows.Forms.TrackBar zoomtrackbar;
        private System.Windows.Forms.Panel HistogramView;
        private System.Windows.Forms.Panel pnlModifications;
        private DevComponents.DotNetBar.PanelDockContainer panelEx2;
        private System.Windows.Forms.ContextMenuStrip imageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itmHistory;

        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();
            this.AnimationTimer = new System.Windows.Forms.Timer(this.Components);
            this.MainTooltip = new DevComponents.DotNetBar.SuperTooltip(this.Components);
            this.ToolTooltip = new DevComponents.DotNetBar.SuperTooltip(this.Components);
            this.ColorCommand = new DevComponents.DotNetBar.Command(this.Components);
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.thumbnailImageList = new System.Windows.Forms.ImageList();
            this.textContextMenu = new System.Windows.Forms.ContextMenu();
            this.panNavigator = new Aurigma.GraphicsMill.WinControls.PanNavigator();
            this.zoomInNavigator = new Aurigma.GraphicsMill.WinControls.ZoomInNavigator();
            this.zoomOutNavigator = new Aurigma.GraphicsMill.WinControls.ZoomOutNavigator();
            this.zoomRectangleNavigator = new Aurigma.GraphicsMill.WinControls.ZoomRectangleNavigator();
            this.SelectionRubberband = new Aurigma.GraphicsMill.WinControls.RectangleRubberband();
            this.ProgressRubberband = new Aurigma.GraphicsMill.WinControls.RectangleRubberband();
            this.favouritesGroup = new DevComponents.DotNetBar.GalleryGroup();
            this.PopupMenu = new System.Windows.Forms.ContextMenuStrip();
            this.PopupMenuItemOne = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenuItemTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenuItemThree = new System.Windows.Forms.ToolStripMenuItem();
            this.PopupMenuItemFour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSlideClose = new System.Windows.Forms.ToolStripMenuItem();
            this.addFileButton = new System.Windows.Forms.ToolStripMenuItem();
            this.layerContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.ContextMenuItemOne = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemThree = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemFour = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemFive = new System.Windows.Forms.ToolStripMenuItem();
            this.imageContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.ListMenuItemOne = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSix = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuItemSeven = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listContextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.itmHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.MainRibbon = new DevComponents.DotNetBar.RibbonControl();
            this.rbnTabImage = new DevComponents.DotNetBar.RibbonTabItem();
            this.rbnTab3dText = new DevComponents.DotNetBar.RibbonTabItem();
            this.rbnTabSlideDesigner = new DevComponents.DotNetBar.RibbonTabItem();
            this.rbnTabLibrary = new DevComponents.DotNetBar.RibbonTabItem();
            this.FontRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ViewRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.StartButton = new DevComponents.DotNetBar.Office2007StartButton();
            this.FlipButton = new DevComponents.DotNetBar.ButtonItem();
            this.redoButton = new DevComponents.DotNetBar.ButtonItem();
            this.ImageRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.threeDRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.SecondRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.MainRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.FontRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ViewRibbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.NewButton = new DevComponents.DotNetBar.ButtonItem();
            this.OpenButton = new DevComponents.DotNetBar.ButtonItem();
            this.SaveButton = new DevComponents.DotNetBar.ButtonItem();
            this.SaveAsButton = new DevComponents.DotNetBar.ButtonItem();
            this.PrintButton = new DevComponents.DotNetBar.ButtonItem();
            this.ExitButton = new DevComponents.DotNetBar.ButtonItem();
            this.recentLabelOne = new DevComponents.DotNetBar.LabelItem();
            this.recentItemOne = new DevComponents.DotNetBar.ButtonItem();
            this.recentItemOneAux = new DevComponents.DotNetBar.ButtonItem();
            this.recentItemTwo = new DevComponents.DotNetBar.ButtonItem();
            this.recentItemTwoAux = new DevComponents.DotNetBar.ButtonItem();
            this.recentItemThree = new DevComponents.DotNetBar.ButtonItem();
            this.recentItemThreeAux = new DevComponents.DotNetBar.ButtonItem();
            this.recentLabelTwo = new DevComponents.DotNetBar.LabelItem();
            this.recentLabelThree = new DevComponents.DotNetBar.LabelItem();
            this.recentLabelFour = new DevComponents.DotNetBar.LabelItem();
            this.pinnedLabelOne = new DevComponents.DotNetBar.LabelItem();
            this.imageOpenButton = new DevComponents.DotNetBar.ButtonItem();
            this.pinnedItemOneAux = new DevComponents.DotNetBar.ButtonItem();
            this.imageSaveButton = new DevComponents.DotNetBar.ButtonItem();
            this.pinnedItemTwoAux = new DevComponents.DotNetBar.ButtonItem();
            this.imageCloseButton = new DevComponents.DotNetBar.ButtonItem();
            this.pinnedItemThreeAux = new DevComponents.DotNetBar.ButtonItem();
            this.pinnedLabelTwo = new DevComponents.DotNetBar.LabelItem();
            this.pinnedLabelThree = new DevComponents.DotNetBar.LabelItem();
            this.pinnedLabelFour = new DevComponents.DotNetBar.LabelItem();
            this.toolLabel = new DevComponents.DotNetBar.LabelItem();
            this.effectItemOne = new DevComponents.DotNetBar.ButtonItem();
            this.toolItemOneAux = new DevComponents.DotNetBar.ButtonItem();
            this.effectItemTwo = new DevComponents.DotNetBar.ButtonItem();
            this.toolItemTwoAux = new DevComponents.DotNetBar.ButtonItem();
            this.effectItemThree = new DevComponents.DotNetBar.ButtonItem();
            this.toolItemThreeAux = new DevComponents.DotNetBar.ButtonItem();
            this.StyleGallery = new DevComponents.DotNetBar.GalleryContainer();
            this.slideRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.SlideButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.SlideButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.SlideButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.SlideButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.slideDesignerButton = new DevComponents.DotNetBar.ButtonItem();
            this.editRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.CutButton = new DevComponents.DotNetBar.ButtonItem();
            this.CopyButton = new DevComponents.DotNetBar.ButtonItem();
            this.PasteButton = new DevComponents.DotNetBar.ButtonItem();
            this.DeleteButton = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.AdjustButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonFive = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.RotateButton = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.AdjustButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonEighteen = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomOut = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomCalculate = new DevComponents.DotNetBar.ButtonItem();
            this.zoomRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ViewControlItemOne = new DevComponents.DotNetBar.ControlContainerItem();
            this.m_vOriginalViewerZoom = new DevComponents.DotNetBar.SliderItem();
            this.ViewControlItemTwo = new DevComponents.DotNetBar.ControlContainerItem();
            this.ViewControlItemThree = new DevComponents.DotNetBar.ControlContainerItem();
            this.ViewControlItemFour = new DevComponents.DotNetBar.ControlContainerItem();
            this.ViewControlItemFive = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ListControlItem = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListTextBoxOne = new DevComponents.DotNetBar.TextBoxItem();
            this.ListTextBoxTwo = new DevComponents.DotNetBar.TextBoxItem();
            this.dimensionsLabel = new DevComponents.DotNetBar.LabelItem();
            this.ProgressRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ProgressButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonFive = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.ListControlItemTwo = new DevComponents.DotNetBar.ControlContainerItem();
            this.ProgressControlItemOne = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListControlItemThree = new DevComponents.DotNetBar.ControlContainerItem();
            this.presentationRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.keepPresentationItem = new DevComponents.DotNetBar.ButtonItem();
            this.excludeItem = new DevComponents.DotNetBar.ButtonItem();
            this.applyItem = new DevComponents.DotNetBar.ButtonItem();
            this.applyAllItem = new DevComponents.DotNetBar.ButtonItem();
            this.applyAndCloseItem = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonTwenty = new DevComponents.DotNetBar.ButtonItem();
            this.chbKeepImageSize = new DevComponents.DotNetBar.CheckBoxItem();
            this.cmdRedo = new DevComponents.DotNetBar.ButtonItem();
            this.cmdSave = new DevComponents.DotNetBar.ButtonItem();
            this.cmdTempSave = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.toolsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ImageRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ImageButtonEleven = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonTwelve = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonThirteen = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonSixteen = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonSeventeen = new DevComponents.DotNetBar.ButtonItem();
            this.activeButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.navigatorRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.zoomInItem = new DevComponents.DotNetBar.ButtonItem();
            this.zoomOutItem = new DevComponents.DotNetBar.ButtonItem();
            this.navigatorButton = new DevComponents.DotNetBar.ButtonItem();
            this.zoomRectangleItem = new DevComponents.DotNetBar.ButtonItem();
            this.navigatorButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.borderRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.ListControlItemFour = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListControlItemFive = new DevComponents.DotNetBar.ControlContainerItem();
            this.borderButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.borderButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ImageRibbonBarTwo = new DevComponents.DotNetBar.RibbonBar();
            this.fillTypeCombo = new DevComponents.DotNetBar.ComboBoxItem();
            this.solidcolorbtn = new DevComponents.DotNetBar.ItemContainer();
            this.gradientStartColorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.lineargradient = new DevComponents.DotNetBar.ItemContainer();
            this.gradientEndColorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.angleControlItem = new DevComponents.DotNetBar.ControlContainerItem();
            this.ViewColorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.ProgressControlItemThree = new DevComponents.DotNetBar.ControlContainerItem();
            this.textRibbonBarOne = new DevComponents.DotNetBar.RibbonBar();
            this.threeDControlItemOne = new DevComponents.DotNetBar.ControlContainerItem();
            this.threeDControlItemTwo = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListControlItemSix = new DevComponents.DotNetBar.ControlContainerItem();
            this.threeDButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.threeDButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.textButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.threeDTextRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.SizeButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonFive = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.textRibbonBarTwo = new DevComponents.DotNetBar.RibbonBar();
            this.ListControlItemSeven = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListControlItemEight = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListControlItemNine = new DevComponents.DotNetBar.ControlContainerItem();
            this.ListButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.textButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.EffectsRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItem17 = new DevComponents.DotNetBar.ButtonItem();
            this.SizeGalleryTwo = new DevComponents.DotNetBar.GalleryContainer();
            this.ViewRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.btnSlideLeft = new DevComponents.DotNetBar.ButtonItem();
            this.btnSlideRight = new DevComponents.DotNetBar.ButtonItem();
            this.panelToggleButton = new DevComponents.DotNetBar.ButtonItem();
            this.libraryItemOne = new DevComponents.DotNetBar.ButtonItem();
            this.FontRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            this.FontSizeSlider = new DevComponents.DotNetBar.SliderItem();
            this.ProgressControlItemTwo = new DevComponents.DotNetBar.ControlContainerItem();
            this.ViewRibbonBarTwo = new DevComponents.DotNetBar.RibbonBar();
            this.ViewButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonNine = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonTen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonEleven = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonTwelve = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonThirteen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.btnBack = new DevComponents.DotNetBar.ButtonItem();
            this.btnForward = new DevComponents.DotNetBar.ButtonItem();
            this.ViewRibbonBarThree = new DevComponents.DotNetBar.RibbonBar();
            this.ForeColorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.ViewRibbonBarFour = new DevComponents.DotNetBar.RibbonBar();
            this.ViewButtonSeventeen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewButtonSixteen = new DevComponents.DotNetBar.ButtonItem();
            this.ViewRibbonBarSix = new DevComponents.DotNetBar.RibbonBar();
            this.ViewRibbonBarSeven = new DevComponents.DotNetBar.RibbonBar();
            this.zoomComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sldrPercentageZoom = new DevComponents.DotNetBar.Controls.Slider();
            this.zoomtrackbar = new System.Windows.Forms.TrackBar();
            this.zoomPercentInput = new DevComponents.Editors.IntegerInput();
            this.brightnessText = new DevComponents.Editors.IntegerInput();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.sizeModePanel = new System.Windows.Forms.Panel();
            this.ListComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ProgressComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.presetComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.borderHeightInput = new DevComponents.Editors.IntegerInput();
            this.borderWidthInput = new DevComponents.Editors.IntegerInput();
            this.gradientAngleInput = new DevComponents.Editors.IntegerInput();
            this.ProgressIntegerInput = new DevComponents.Editors.IntegerInput();
            this.WidthTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.fontCombox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.textStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.AdjustSliderOne = new DevComponents.DotNetBar.Controls.Slider();
            this.AdjustSliderTwo = new DevComponents.DotNetBar.Controls.Slider();
            this.ListSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.FontTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.ProgressButtonX = new DevComponents.DotNetBar.ButtonX();
            this.ProgressButtonXTwo = new DevComponents.DotNetBar.ButtonX();
            this.ProgressButtonXThree = new DevComponents.DotNetBar.ButtonX();
            this.ProgressButtonXFour = new DevComponents.DotNetBar.ButtonX();
            this.rbntabZoom = new DevComponents.DotNetBar.ButtonX();
            this.cms = new DevComponents.DotNetBar.ButtonX();
            this.FontButtonX = new DevComponents.DotNetBar.ButtonX();
            this.ImageButtonX = new DevComponents.DotNetBar.ButtonX();
            this.ViewRadioButtonOne = new System.Windows.Forms.RadioButton();
            this.ViewRadioButtonTwo = new System.Windows.Forms.RadioButton();
            this.ViewRadioButtonThree = new System.Windows.Forms.RadioButton();
            this.ListRadioButton = new System.Windows.Forms.RadioButton();
            this.fillTypeItemOne = new DevComponents.Editors.ComboItem();
            this.fillTypeItemTwo = new DevComponents.Editors.ComboItem();
            this.fillTypeItemThree = new DevComponents.Editors.ComboItem();
            this.ListComboItemOne = new DevComponents.Editors.ComboItem();
            this.ListComboItemTwo = new DevComponents.Editors.ComboItem();
            this.ListComboItemThree = new DevComponents.Editors.ComboItem();
            this.ListComboItemFour = new DevComponents.Editors.ComboItem();
            this.ListComboItemFive = new DevComponents.Editors.ComboItem();
            this.ListComboItemSix = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemThree = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemFour = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemFive = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemSix = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemSeven = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemEight = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemNine = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemTen = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemOne = new DevComponents.Editors.ComboItem();
            this.ProgressComboItemTwo = new DevComponents.Editors.ComboItem();
            this.RightItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.topSearchItem = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressLabel = new DevComponents.DotNetBar.LabelItem();
            this.itemProShadow45Angle = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonFive = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonNine = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonEleven = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwelve = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonThirteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonSixteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonSeventeen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonEighteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonNineteen = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwenty = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyOne = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyThree = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyFour = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyFive = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentySix = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentySeven = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyEight = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwentyNine = new DevComponents.DotNetBar.ButtonItem();
            this.ToolLabelOne = new DevComponents.DotNetBar.LabelItem();
            this.itemProGlow = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonFive = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonNine = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonEleven = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwelve = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonSixteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonSeventeen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonEighteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonNineteen = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwenty = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyOne = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyTwo = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyThree = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyFour = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyFive = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentySix = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentySeven = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyEight = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonTwentyNine = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirty = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyOne = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyTwo = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyThree = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyFour = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyFive = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtySix = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtySeven = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyEight = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonThirtyNine = new DevComponents.DotNetBar.ButtonItem();
            this.SizeButtonForty = new DevComponents.DotNetBar.ButtonItem();
            this.ToolItemContainerTwo = new DevComponents.DotNetBar.ItemContainer();
            this.ListButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonNine = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonTen = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonEleven = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonTwelve = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonThirteen = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonFourteen = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonFifteen = new DevComponents.DotNetBar.ButtonItem();
            this.ListButtonSixteen = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonFour = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonEight = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonNine = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonTen = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonSix = new DevComponents.DotNetBar.ButtonItem();
            this.ProgressButtonSeven = new DevComponents.DotNetBar.ButtonItem();
            this.ImageButtonTwentyFive = new DevComponents.DotNetBar.ButtonItem();
            this.alphaBlendButton = new DevComponents.DotNetBar.ButtonItem();
            this.ToolLabelTwo = new DevComponents.DotNetBar.LabelItem();
            this.LeftItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.ToolButtonOne = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonTwo = new DevComponents.DotNetBar.ButtonItem();
            this.ToolButtonThree = new DevComponents.DotNetBar.ButtonItem();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.ribbonLayoutBar = new DevComponents.DotNetBar.Bar();
            this.backgroundClk = new DevComponents.DotNetBar.DockContainerItem();
            this.textClk = new DevComponents.DotNetBar.DockContainerItem();
            this.advTree1 = new DevComponents.DotNetBar.DockContainerItem();
            this.layoutDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.libraryHostPanel = new System.Windows.Forms.Panel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockSiteOne = new DevComponents.DotNetBar.DockSite();
            this.HistogramBar = new DevComponents.DotNetBar.Bar();
            this.dockTabColorFilter = new DevComponents.DotNetBar.DockContainerItem();
            this.dockTabAdvanceanced = new DevComponents.DotNetBar.DockContainerItem();
            this.histogramDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.detailsDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockContainerShapeSize = new DevComponents.DotNetBar.Bar();
            this.dockTabShapeResize = new DevComponents.DotNetBar.DockContainerItem();
            this.propertiesDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockContainerLayout = new DevComponents.DotNetBar.Bar();
            this.dockTabLayoutChange = new DevComponents.DotNetBar.DockContainerItem();
            this.infoDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockSiteTwo = new DevComponents.DotNetBar.DockSite();
            this.dockSiteBottom = new DevComponents.DotNetBar.Bar();
            this.dockMiddleBottom = new DevComponents.DotNetBar.DockContainerItem();
            this.slideDockContainer = new DevComponents.DotNetBar.PanelDockContainer();
            this.dockSiteThree = new DevComponents.DotNetBar.DockSite();
            this.ListExpandablePanelOne = new DevComponents.DotNetBar.ExpandablePanel();
            this.ListBoxOne = new System.Windows.Forms.ListBox();
            this.ListExpandablePanelTwo = new DevComponents.DotNetBar.ExpandablePanel();
            this.ListBoxTwo = new System.Windows.Forms.ListBox();
            this.panelThree = new DevComponents.DotNetBar.ExpandablePanel();
            this.folderListBox = new System.Windows.Forms.ListBox();
            this.libraryPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.categoryListBox = new System.Windows.Forms.ListBox();
            this.backgroundSourcePanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.backgroundSourceList = new System.Windows.Forms.ListBox();
            this.detailsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.detailsHostPanel = new System.Windows.Forms.Panel();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new DevComponents.DotNetBar.LabelX();
            this.lblxImageDatafullname = new DevComponents.DotNetBar.LabelX();
            this.lblxImageDataLocation = new DevComponents.DotNetBar.LabelX();
            this.HistogramHost = new System.Windows.Forms.Panel();
            this.ComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pnlHistogram = new System.Windows.Forms.Panel();
            this.HistogramView = new System.Windows.Forms.Panel();
            this.pnlModifications = new System.Windows.Forms.Panel();
            this.LabelLevel = new System.Windows.Forms.Label();
            this.LabelCount = new System.Windows.Forms.Label();
            this.LabelPercentile = new System.Windows.Forms.Label();
            this.LabelMean = new System.Windows.Forms.Label();
            this.LabelStandardDeviation = new System.Windows.Forms.Label();
            this.LabelMedian = new System.Windows.Forms.Label();
            this.LabelPixels = new System.Windows.Forms.Label();
            this.lblxResolvalue = new DevComponents.DotNetBar.LabelX();
            this.lblxImageSizeValue = new DevComponents.DotNetBar.LabelX();
            this.lblxDataSizeValue = new DevComponents.DotNetBar.LabelX();
            this.lblxOriginalFormatvalue = new DevComponents.DotNetBar.LabelX();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.primaryLabel = new DevComponents.DotNetBar.LabelX();
            this.secondaryLabel = new DevComponents.DotNetBar.LabelX();
            this.ProgressListBox = new System.Windows.Forms.ListBox();
            this.rasterImageList = new Leadtools.WinForms.RasterImageList();
            this.lblWorkspace = new DevComponents.DotNetBar.LabelX();
            this.rtbOriginalStatus = new System.Windows.Forms.RichTextBox();
            this.ToolBar = new DevComponents.DotNetBar.Bar();
            this.ZoomLabel = new DevComponents.DotNetBar.LabelItem();
            this.progressBarItem1 = new DevComponents.DotNetBar.ProgressBarItem();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.rasterViewer = new Leadtools.WinForms.RasterImageViewer();
            this.bitmapViewer = new Aurigma.GraphicsMill.WinControls.BitmapViewer();
            this.PreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // PopupMenu
            // 
            this.PopupMenu.Name = "PopupMenu";
            this.PopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopupMenuItemOne,
            this.PopupMenuItemTwo,
            this.PopupMenuItemThree,
            this.PopupMenuItemFour,
            this.menuItemSlideClose,
            this.addFileButton});
            this.PopupMenuItemOne.Name = "PopupMenuItemOne";
            this.PopupMenuItemTwo.Name = "PopupMenuItemTwo";
            this.PopupMenuItemThree.Name = "PopupMenuItemThree";
            this.PopupMenuItemFour.Name = "PopupMenuItemFour";
            this.menuItemSlideClose.Name = "menuItemSlideClose";
            this.addFileButton.Name = "addFileButton";
            // 
            // layerContextMenu
            // 
            this.layerContextMenu.Name = "layerContextMenu";
            this.layerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuItemOne,
            this.ContextMenuItemTwo,
            this.ContextMenuItemThree,
            this.ContextMenuItemFour,
            this.ContextMenuItemFive});
            this.ContextMenuItemOne.Name = "ContextMenuItemOne";
            this.ContextMenuItemTwo.Name = "ContextMenuItemTwo";
            this.ContextMenuItemThree.Name = "ContextMenuItemThree";
            this.ContextMenuItemFour.Name = "ContextMenuItemFour";
            this.ContextMenuItemFive.Name = "ContextMenuItemFive";
            // 
            // imageContextMenu
            // 
            this.imageContextMenu.Name = "imageContextMenu";
            this.imageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ListMenuItemOne,
            this.ContextMenuItemSix,
            this.ContextMenuItemSeven,
            this.undoToolStripMenuItem});
            this.ListMenuItemOne.Name = "ListMenuItemOne";
            this.ContextMenuItemSix.Name = "ContextMenuItemSix";
            this.ContextMenuItemSeven.Name = "ContextMenuItemSeven";
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            // 
            // listContextMenu
            // 
            this.listContextMenu.Name = "listContextMenu";
            this.listContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmHistory});
            this.itmHistory.Name = "itmHistory";
            // 
            // MainRibbon
            // 
            this.MainRibbon.Name = "MainRibbon";
            this.MainRibbon.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainRibbon.Size = new System.Drawing.Size(1024, 150);
            this.MainRibbon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.rbnTabImage,
            this.rbnTab3dText,
            this.rbnTabSlideDesigner,
            this.rbnTabLibrary,
            this.FontRibbonTab,
            this.ViewRibbonTab});
            this.MainRibbon.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.StartButton,
            this.FlipButton,
            this.redoButton});
            this.MainRibbon.Controls.Add(this.ImageRibbonPanel);
            this.MainRibbon.Controls.Add(this.threeDRibbonPanel);
            this.MainRibbon.Controls.Add(this.SecondRibbonPanel);
            this.MainRibbon.Controls.Add(this.MainRibbonPanel);
            this.MainRibbon.Controls.Add(this.FontRibbonPanel);
            this.MainRibbon.Controls.Add(this.ViewRibbonPanel);
            this.rbnTabImage.Name = "rbnTabImage";
            this.rbnTabImage.Panel = this.ImageRibbonPanel;
            this.rbnTab3dText.Name = "rbnTab3dText";
            this.rbnTab3dText.Panel = this.threeDRibbonPanel;
            // 
            // rbnTabSlideDesigner
            // 
            this.rbnTabSlideDesigner.Name = "rbnTabSlideDesigner";
            this.rbnTabSlideDesigner.Panel = this.SecondRibbonPanel;
            this.rbnTabSlideDesigner.Checked = true;
            this.rbnTabLibrary.Name = "rbnTabLibrary";
            this.rbnTabLibrary.Panel = this.MainRibbonPanel;
            this.FontRibbonTab.Name = "FontRibbonTab";
            this.FontRibbonTab.Panel = this.FontRibbonPanel;
            this.ViewRibbonTab.Name = "ViewRibbonTab";
            this.ViewRibbonTab.Panel = this.ViewRibbonPanel;
            // 
            // StartButton
            // 
            this.StartButton.Name = "StartButton";
            this.StartButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.NewButton,
            this.OpenButton,
            this.SaveButton,
            this.SaveAsButton,
            this.PrintButton,
            this.ExitButton,
            this.recentLabelOne,
            this.recentItemOne,
            this.recentItemOneAux,
            this.recentItemTwo,
            this.recentItemTwoAux,
            this.recentItemThree,
            this.recentItemThreeAux,
            this.recentLabelTwo,
            this.recentLabelThree,
            this.recentLabelFour,
            this.pinnedLabelOne,
            this.imageOpenButton,
            this.pinnedItemOneAux,
            this.imageSaveButton,
            this.pinnedItemTwoAux,
            this.imageCloseButton,
            this.pinnedItemThreeAux,
            this.pinnedLabelTwo,
            this.pinnedLabelThree,
            this.pinnedLabelFour,
            this.toolLabel,
            this.effectItemOne,
            this.toolItemOneAux,
            this.effectItemTwo,
            this.toolItemTwoAux,
            this.effectItemThree,
            this.toolItemThreeAux});
            this.FlipButton.Name = "FlipButton";
            this.redoButton.Name = "redoButton";
            // 
            // ImageRibbonPanel
            // 
            this.ImageRibbonPanel.Name = "ImageRibbonPanel";
            this.ImageRibbonPanel.Controls.Add(this.ImageRibbonBarTwo);
            this.ImageRibbonPanel.Controls.Add(this.borderRibbonBar);
            this.ImageRibbonPanel.Controls.Add(this.navigatorRibbonBar);
            this.ImageRibbonPanel.Controls.Add(this.ImageRibbonBar);
            // 
            // threeDRibbonPanel
            // 
            this.threeDRibbonPanel.Name = "threeDRibbonPanel";
            this.threeDRibbonPanel.Controls.Add(this.textRibbonBarTwo);
            this.threeDRibbonPanel.Controls.Add(this.threeDTextRibbonBar);
            this.threeDRibbonPanel.Controls.Add(this.textRibbonBarOne);
            // 
            // SecondRibbonPanel
            // 
            this.SecondRibbonPanel.Name = "SecondRibbonPanel";
            this.SecondRibbonPanel.Controls.Add(this.toolsRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.presentationRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.ProgressRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.ListRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.zoomRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.AdjustRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.editRibbonBar);
            this.SecondRibbonPanel.Controls.Add(this.slideRibbonBar);
            // 
            // MainRibbonPanel
            // 
            this.MainRibbonPanel.Name = "MainRibbonPanel";
            this.MainRibbonPanel.Controls.Add(this.ViewRibbonBar);
            this.MainRibbonPanel.Controls.Add(this.EffectsRibbonBar);
            this.FontRibbonPanel.Name = "FontRibbonPanel";
            this.FontRibbonPanel.Controls.Add(this.FontRibbonBar);
            // 
            // ViewRibbonPanel
            // 
            this.ViewRibbonPanel.Name = "ViewRibbonPanel";
            this.ViewRibbonPanel.Controls.Add(this.ViewRibbonBarSeven);
            this.ViewRibbonPanel.Controls.Add(this.ViewRibbonBarSix);
            this.ViewRibbonPanel.Controls.Add(this.ViewRibbonBarFour);
            this.ViewRibbonPanel.Controls.Add(this.ViewRibbonBarThree);
            this.ViewRibbonPanel.Controls.Add(this.ViewRibbonBarTwo);
            this.NewButton.Name = "NewButton";
            this.OpenButton.Name = "OpenButton";
            this.SaveButton.Name = "SaveButton";
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.StyleGallery});
            this.PrintButton.Name = "PrintButton";
            this.ExitButton.Name = "ExitButton";
            this.recentLabelOne.Name = "recentLabelOne";
            this.recentItemOne.Name = "recentItemOne";
            this.recentItemOneAux.Name = "recentItemOneAux";
            this.recentItemTwo.Name = "recentItemTwo";
            this.recentItemTwoAux.Name = "recentItemTwoAux";
            this.recentItemThree.Name = "recentItemThree";
            this.recentItemThreeAux.Name = "recentItemThreeAux";
            this.recentLabelTwo.Name = "recentLabelTwo";
            this.recentLabelThree.Name = "recentLabelThree";
            this.recentLabelFour.Name = "recentLabelFour";
            this.pinnedLabelOne.Name = "pinnedLabelOne";
            this.imageOpenButton.Name = "imageOpenButton";
            this.pinnedItemOneAux.Name = "pinnedItemOneAux";
            this.imageSaveButton.Name = "imageSaveButton";
            this.pinnedItemTwoAux.Name = "pinnedItemTwoAux";
            this.imageCloseButton.Name = "imageCloseButton";
            this.pinnedItemThreeAux.Name = "pinnedItemThreeAux";
            this.pinnedLabelTwo.Name = "pinnedLabelTwo";
            this.pinnedLabelThree.Name = "pinnedLabelThree";
            this.pinnedLabelFour.Name = "pinnedLabelFour";
            this.toolLabel.Name = "toolLabel";
            this.effectItemOne.Name = "effectItemOne";
            this.toolItemOneAux.Name = "toolItemOneAux";
            this.effectItemTwo.Name = "effectItemTwo";
            this.toolItemTwoAux.Name = "toolItemTwoAux";
            this.effectItemThree.Name = "effectItemThree";
            this.toolItemThreeAux.Name = "toolItemThreeAux";
            this.StyleGallery.Name = "StyleGallery";
            // 
            // slideRibbonBar
            // 
            this.slideRibbonBar.Name = "slideRibbonBar";
            this.slideRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.slideRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SlideButtonOne,
            this.SlideButtonTwo,
            this.SlideButtonThree,
            this.SlideButtonFour,
            this.slideDesignerButton});
            this.SlideButtonOne.Name = "SlideButtonOne";
            this.SlideButtonTwo.Name = "SlideButtonTwo";
            this.SlideButtonThree.Name = "SlideButtonThree";
            this.SlideButtonFour.Name = "SlideButtonFour";
            this.slideDesignerButton.Name = "slideDesignerButton";
            // 
            // editRibbonBar
            // 
            this.editRibbonBar.Name = "editRibbonBar";
            this.editRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.editRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CutButton,
            this.CopyButton,
            this.PasteButton,
            this.DeleteButton});
            this.CutButton.Name = "CutButton";
            this.CopyButton.Name = "CopyButton";
            this.PasteButton.Name = "PasteButton";
            this.DeleteButton.Name = "DeleteButton";
            // 
            // AdjustRibbonBar
            // 
            this.AdjustRibbonBar.Name = "AdjustRibbonBar";
            this.AdjustRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.AdjustRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.AdjustButtonOne,
            this.AdjustButtonTwo,
            this.AdjustButtonThree,
            this.AdjustButtonFour,
            this.AdjustButtonFive,
            this.AdjustButtonSix,
            this.RotateButton,
            this.AdjustButtonFourteen,
            this.AdjustButtonFifteen,
            this.ViewButtonEighteen,
            this.btnZoomOut,
            this.btnZoomCalculate});
            this.AdjustButtonOne.Name = "AdjustButtonOne";
            this.AdjustButtonTwo.Name = "AdjustButtonTwo";
            this.AdjustButtonThree.Name = "AdjustButtonThree";
            this.AdjustButtonFour.Name = "AdjustButtonFour";
            this.AdjustButtonFive.Name = "AdjustButtonFive";
            this.AdjustButtonSix.Name = "AdjustButtonSix";
            this.RotateButton.Name = "RotateButton";
            this.AdjustButtonFourteen.Name = "AdjustButtonFourteen";
            this.AdjustButtonFifteen.Name = "AdjustButtonFifteen";
            this.ViewButtonEighteen.Name = "ViewButtonEighteen";
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomCalculate.Name = "btnZoomCalculate";
            // 
            // zoomRibbonBar
            // 
            this.zoomRibbonBar.Name = "zoomRibbonBar";
            this.zoomRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.zoomRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ViewControlItemOne,
            this.m_vOriginalViewerZoom,
            this.ViewControlItemTwo,
            this.ViewControlItemThree,
            this.ViewControlItemFour,
            this.ViewControlItemFive});
            this.ViewControlItemOne.Name = "ViewControlItemOne";
            this.ViewControlItemOne.Control = this.zoomComboBox;
            this.m_vOriginalViewerZoom.Name = "m_vOriginalViewerZoom";
            // The zoom sliders run from 0 to 200 percent (OnZoomChanged, ZoomButtonClick).
            this.m_vOriginalViewerZoom.Maximum = 200;
            this.m_vOriginalViewerZoom.Value = 100;
            this.ViewControlItemTwo.Name = "ViewControlItemTwo";
            this.ViewControlItemTwo.Control = this.sldrPercentageZoom;
            this.ViewControlItemThree.Name = "ViewControlItemThree";
            this.ViewControlItemThree.Control = this.zoomtrackbar;
            this.ViewControlItemFour.Name = "ViewControlItemFour";
            this.ViewControlItemFour.Control = this.zoomPercentInput;
            this.ViewControlItemFive.Name = "ViewControlItemFive";
            this.ViewControlItemFive.Control = this.brightnessText;
            // 
            // ListRibbonBar
            // 
            this.ListRibbonBar.Name = "ListRibbonBar";
            this.ListRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ListRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ListControlItem,
            this.ListTextBoxOne,
            this.ListTextBoxTwo,
            this.dimensionsLabel});
            this.ListControlItem.Name = "ListControlItem";
            this.ListControlItem.Control = this.ListPanel;
            this.ListTextBoxOne.Name = "ListTextBoxOne";
            this.ListTextBoxTwo.Name = "ListTextBoxTwo";
            this.dimensionsLabel.Name = "dimensionsLabel";
            // 
            // ProgressRibbonBar
            // 
            this.ProgressRibbonBar.Name = "ProgressRibbonBar";
            this.ProgressRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ProgressRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ProgressButtonFour,
            this.ProgressButtonFive,
            this.ProgressButtonOne,
            this.ProgressButtonTwo,
            this.ProgressButtonEight,
            this.ListControlItemTwo,
            this.ProgressControlItemOne,
            this.ListControlItemThree});
            this.ProgressButtonFour.Name = "ProgressButtonFour";
            this.ProgressButtonFive.Name = "ProgressButtonFive";
            this.ProgressButtonOne.Name = "ProgressButtonOne";
            this.ProgressButtonTwo.Name = "ProgressButtonTwo";
            this.ProgressButtonEight.Name = "ProgressButtonEight";
            this.ListControlItemTwo.Name = "ListControlItemTwo";
            this.ListControlItemTwo.Control = this.ListComboBox;
            this.ProgressControlItemOne.Name = "ProgressControlItemOne";
            this.ProgressControlItemOne.Control = this.ProgressComboBox;
            this.ListControlItemThree.Name = "ListControlItemThree";
            this.ListControlItemThree.Control = this.presetComboBox;
            // 
            // presentationRibbonBar
            // 
            this.presentationRibbonBar.Name = "presentationRibbonBar";
            this.presentationRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.presentationRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.keepPresentationItem,
            this.excludeItem,
            this.applyItem,
            this.applyAllItem,
            this.applyAndCloseItem,
            this.ImageButtonTwenty,
            this.chbKeepImageSize,
            this.cmdRedo,
            this.cmdSave,
            this.cmdTempSave,
            this.labelItem1});
            this.keepPresentationItem.Name = "keepPresentationItem";
            this.excludeItem.Name = "excludeItem";
            this.applyItem.Name = "applyItem";
            this.applyAllItem.Name = "applyAllItem";
            this.applyAndCloseItem.Name = "applyAndCloseItem";
            this.ImageButtonTwenty.Name = "ImageButtonTwenty";
            this.chbKeepImageSize.Name = "chbKeepImageSize";
            this.chbKeepImageSize.Visible = false;
            this.cmdRedo.Name = "cmdRedo";
            this.cmdSave.Name = "cmdSave";
            this.cmdTempSave.Name = "cmdTempSave";
            this.labelItem1.Name = "labelItem1";
            // 
            // toolsRibbonBar
            // 
            this.toolsRibbonBar.Name = "toolsRibbonBar";
            this.toolsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolsRibbonBar.Controls.Add(this.OkButton);
            this.toolsRibbonBar.Controls.Add(this.CancelButton);
            this.toolsRibbonBar.Controls.Add(this.ProgressButtonX);
            this.toolsRibbonBar.Controls.Add(this.ProgressButtonXTwo);
            this.toolsRibbonBar.Controls.Add(this.ProgressButtonXThree);
            this.toolsRibbonBar.Controls.Add(this.ProgressButtonXFour);
            this.toolsRibbonBar.Controls.Add(this.rbntabZoom);
            this.toolsRibbonBar.Controls.Add(this.cms);
            // 
            // ImageRibbonBar
            // 
            this.ImageRibbonBar.Name = "ImageRibbonBar";
            this.ImageRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ImageRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ImageButtonEleven,
            this.ImageButtonTwelve,
            this.ImageButtonThirteen,
            this.ImageButtonFourteen,
            this.ImageButtonFifteen,
            this.ImageButtonSixteen,
            this.ImageButtonSeventeen,
            this.activeButtonItem});
            this.ImageButtonEleven.Name = "ImageButtonEleven";
            this.ImageButtonTwelve.Name = "ImageButtonTwelve";
            this.ImageButtonThirteen.Name = "ImageButtonThirteen";
            this.ImageButtonFourteen.Name = "ImageButtonFourteen";
            this.ImageButtonFifteen.Name = "ImageButtonFifteen";
            this.ImageButtonSixteen.Name = "ImageButtonSixteen";
            this.ImageButtonSeventeen.Name = "ImageButtonSeventeen";
            // The image object tool: the picture objects (and transparency pictures) it adds are named by its Tag.
            this.activeButtonItem.Name = "activeButtonItem";
            this.activeButtonItem.Tag = "Image";
            this.ImageButtonEleven.Tag = "Rectangle";
            this.ImageButtonTwelve.Tag = "Ellipse";
            this.ImageButtonThirteen.Tag = "Line";
            this.ImageButtonFourteen.Tag = "Polyline";
            this.ImageButtonFifteen.Tag = "Text";
            // 
            // navigatorRibbonBar
            // 
            this.navigatorRibbonBar.Name = "navigatorRibbonBar";
            this.navigatorRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigatorRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.zoomInItem,
            this.zoomOutItem,
            this.navigatorButton,
            this.zoomRectangleItem,
            this.navigatorButtonTwo});
            this.zoomInItem.Name = "zoomInItem";
            this.zoomInItem.OptionGroup = "navigator";
            this.zoomOutItem.Name = "zoomOutItem";
            this.zoomOutItem.OptionGroup = "navigator";
            this.navigatorButton.Name = "navigatorButton";
            this.navigatorButton.OptionGroup = "navigator";
            this.zoomRectangleItem.Name = "zoomRectangleItem";
            this.zoomRectangleItem.OptionGroup = "navigator";
            this.navigatorButtonTwo.Name = "navigatorButtonTwo";
            this.navigatorButtonTwo.OptionGroup = "navigator";
            // 
            // borderRibbonBar
            // 
            this.borderRibbonBar.Name = "borderRibbonBar";
            this.borderRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.borderRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ListControlItemFour,
            this.ListControlItemFive,
            this.borderButtonOne,
            this.borderButtonTwo});
            this.ListControlItemFour.Name = "ListControlItemFour";
            this.ListControlItemFour.Control = this.borderHeightInput;
            this.ListControlItemFive.Name = "ListControlItemFive";
            this.ListControlItemFive.Control = this.borderWidthInput;
            this.borderButtonOne.Name = "borderButtonOne";
            this.borderButtonTwo.Name = "borderButtonTwo";
            // 
            // ImageRibbonBarTwo
            // 
            this.ImageRibbonBarTwo.Name = "ImageRibbonBarTwo";
            this.ImageRibbonBarTwo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ImageRibbonBarTwo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fillTypeCombo,
            this.solidcolorbtn,
            this.gradientStartColorPicker,
            this.lineargradient,
            this.gradientEndColorPicker,
            this.angleControlItem,
            this.ViewColorPicker,
            this.ProgressControlItemThree});
            // 
            // fillTypeCombo
            // 
            this.fillTypeCombo.Name = "fillTypeCombo";
            this.fillTypeCombo.Items.AddRange(new object[] {
            this.fillTypeItemOne,
            this.fillTypeItemTwo,
            this.fillTypeItemThree});
            this.fillTypeCombo.ComboWidth = 90;
            this.solidcolorbtn.Name = "solidcolorbtn";
            this.solidcolorbtn.MinimumSize = new System.Drawing.Size(16, 16);
            this.gradientStartColorPicker.Name = "gradientStartColorPicker";
            this.lineargradient.Name = "lineargradient";
            this.lineargradient.MinimumSize = new System.Drawing.Size(16, 16);
            this.gradientEndColorPicker.Name = "gradientEndColorPicker";
            this.angleControlItem.Name = "angleControlItem";
            this.angleControlItem.Control = this.gradientAngleInput;
            this.ViewColorPicker.Name = "ViewColorPicker";
            this.ProgressControlItemThree.Name = "ProgressControlItemThree";
            this.ProgressControlItemThree.Control = this.ProgressIntegerInput;
            // 
            // textRibbonBarOne
            // 
            this.textRibbonBarOne.Name = "textRibbonBarOne";
            this.textRibbonBarOne.Dock = System.Windows.Forms.DockStyle.Left;
            this.textRibbonBarOne.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.threeDControlItemOne,
            this.threeDControlItemTwo,
            this.ListControlItemSix,
            this.threeDButtonOne,
            this.threeDButtonTwo,
            this.textButtonOne});
            this.threeDControlItemOne.Name = "threeDControlItemOne";
            this.threeDControlItemOne.Control = this.WidthTextBox;
            this.threeDControlItemTwo.Name = "threeDControlItemTwo";
            this.threeDControlItemTwo.Control = this.fontCombox;
            this.ListControlItemSix.Name = "ListControlItemSix";
            this.ListControlItemSix.Control = this.textStyleComboBox;
            this.threeDButtonOne.Name = "threeDButtonOne";
            this.threeDButtonTwo.Name = "threeDButtonTwo";
            this.textButtonOne.Name = "textButtonOne";
            // 
            // threeDTextRibbonBar
            // 
            this.threeDTextRibbonBar.Name = "threeDTextRibbonBar";
            this.threeDTextRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.threeDTextRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SizeButtonOne,
            this.SizeButtonTwo,
            this.SizeButtonThree,
            this.SizeButtonFour,
            this.ListButtonFive,
            this.ListButtonSix});
            this.SizeButtonOne.Name = "SizeButtonOne";
            this.SizeButtonOne.OptionGroup = "drag";
            this.SizeButtonTwo.Name = "SizeButtonTwo";
            this.SizeButtonTwo.OptionGroup = "drag";
            this.SizeButtonThree.Name = "SizeButtonThree";
            this.SizeButtonThree.OptionGroup = "drag";
            this.SizeButtonFour.Name = "SizeButtonFour";
            this.SizeButtonFour.OptionGroup = "drag";
            this.ListButtonFive.Name = "ListButtonFive";
            this.ListButtonSix.Name = "ListButtonSix";
            // 
            // textRibbonBarTwo
            // 
            this.textRibbonBarTwo.Name = "textRibbonBarTwo";
            this.textRibbonBarTwo.Dock = System.Windows.Forms.DockStyle.Left;
            this.textRibbonBarTwo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ListControlItemSeven,
            this.ListControlItemEight,
            this.ListControlItemNine,
            this.ListButtonOne,
            this.ListButtonTwo,
            this.ListButtonThree,
            this.ListButtonFour,
            this.textButtonTwo});
            this.ListControlItemSeven.Name = "ListControlItemSeven";
            this.ListControlItemSeven.Control = this.AdjustSliderOne;
            this.ListControlItemEight.Name = "ListControlItemEight";
            this.ListControlItemEight.Control = this.AdjustSliderTwo;
            this.ListControlItemNine.Name = "ListControlItemNine";
            this.ListControlItemNine.Control = this.ListSlider;
            this.ListButtonOne.Name = "ListButtonOne";
            this.ListButtonTwo.Name = "ListButtonTwo";
            this.ListButtonThree.Name = "ListButtonThree";
            this.ListButtonFour.Name = "ListButtonFour";
            this.textButtonTwo.Name = "textButtonTwo";
            // 
            // EffectsRibbonBar
            // 
            this.EffectsRibbonBar.Name = "EffectsRibbonBar";
            this.EffectsRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.EffectsRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem17,
            this.SizeGalleryTwo});
            this.buttonItem17.Name = "buttonItem17";
            // 
            // SizeGalleryTwo
            // 
            this.SizeGalleryTwo.Name = "SizeGalleryTwo";
            this.SizeGalleryTwo.DefaultSize = new System.Drawing.Size(300, 70);
            this.SizeGalleryTwo.GalleryGroups.Add(this.favouritesGroup);
            // 
            // ViewRibbonBar
            // 
            this.ViewRibbonBar.Name = "ViewRibbonBar";
            this.ViewRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.ViewRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSlideLeft,
            this.btnSlideRight,
            this.panelToggleButton,
            this.libraryItemOne});
            this.btnSlideLeft.Name = "btnSlideLeft";
            this.btnSlideRight.Name = "btnSlideRight";
            this.panelToggleButton.Name = "panelToggleButton";
            this.libraryItemOne.Name = "libraryItemOne";
            // 
            // FontRibbonBar
            // 
            this.FontRibbonBar.Name = "FontRibbonBar";
            this.FontRibbonBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.FontRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.FontSizeSlider,
            this.ProgressControlItemTwo});
            this.FontRibbonBar.Controls.Add(this.FontButtonX);
            this.FontRibbonBar.Controls.Add(this.ImageButtonX);
            this.FontSizeSlider.Name = "FontSizeSlider";
            this.FontSizeSlider.Maximum = 200;
            this.FontSizeSlider.Value = 100;
            this.ProgressControlItemTwo.Name = "ProgressControlItemTwo";
            this.ProgressControlItemTwo.Control = this.FontTextBox;
            // 
            // ViewRibbonBarTwo
            // 
            this.ViewRibbonBarTwo.Name = "ViewRibbonBarTwo";
            this.ViewRibbonBarTwo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ViewRibbonBarTwo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ViewButtonSeven,
            this.ViewButtonEight,
            this.ViewButtonNine,
            this.ViewButtonTen,
            this.ViewButtonEleven,
            this.ViewButtonTwelve,
            this.ViewButtonThirteen,
            this.ViewButtonFourteen,
            this.btnBack,
            this.btnForward});
            this.ViewButtonSeven.Name = "ViewButtonSeven";
            this.ViewButtonSeven.OptionGroup = "help";
            this.ViewButtonEight.Name = "ViewButtonEight";
            this.ViewButtonEight.OptionGroup = "help";
            // 
            // ViewButtonNine
            // 
            this.ViewButtonNine.Name = "ViewButtonNine";
            this.ViewButtonNine.OptionGroup = "help";
            this.ViewButtonNine.Checked = true;
            this.ViewButtonTen.Name = "ViewButtonTen";
            this.ViewButtonEleven.Name = "ViewButtonEleven";
            this.ViewButtonTwelve.Name = "ViewButtonTwelve";
            this.ViewButtonThirteen.Name = "ViewButtonThirteen";
            this.ViewButtonFourteen.Name = "ViewButtonFourteen";
            this.btnBack.Name = "btnBack";
            this.btnForward.Name = "btnForward";
            // 
            // ViewRibbonBarThree
            // 
            this.ViewRibbonBarThree.Name = "ViewRibbonBarThree";
            this.ViewRibbonBarThree.Dock = System.Windows.Forms.DockStyle.Left;
            this.ViewRibbonBarThree.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ForeColorPicker});
            this.ForeColorPicker.Name = "ForeColorPicker";
            this.ForeColorPicker.Command = this.ColorCommand;
            // 
            // ViewRibbonBarFour
            // 
            this.ViewRibbonBarFour.Name = "ViewRibbonBarFour";
            this.ViewRibbonBarFour.Dock = System.Windows.Forms.DockStyle.Left;
            this.ViewRibbonBarFour.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ViewButtonSeventeen,
            this.ViewButtonFifteen,
            this.ViewButtonSixteen});
            this.ViewButtonSeventeen.Name = "ViewButtonSeventeen";
            this.ViewButtonFifteen.Name = "ViewButtonFifteen";
            this.ViewButtonSixteen.Name = "ViewButtonSixteen";
            this.ViewRibbonBarSix.Name = "ViewRibbonBarSix";
            this.ViewRibbonBarSix.Dock = System.Windows.Forms.DockStyle.Left;
            this.ViewRibbonBarSeven.Name = "ViewRibbonBarSeven";
            this.ViewRibbonBarSeven.Dock = System.Windows.Forms.DockStyle.Left;
            this.zoomComboBox.Name = "zoomComboBox";
            this.zoomComboBox.Size = new System.Drawing.Size(80, 21);
            this.sldrPercentageZoom.Name = "sldrPercentageZoom";
            this.sldrPercentageZoom.Size = new System.Drawing.Size(140, 22);
            this.zoomtrackbar.Name = "zoomtrackbar";
            this.zoomtrackbar.Size = new System.Drawing.Size(120, 30);
            // ResetZoomAndSelection sets it to 100 percent: it runs to 200, as the other zoom sliders do.
            this.zoomtrackbar.Maximum = 200;
            this.zoomPercentInput.Name = "zoomPercentInput";
            this.zoomPercentInput.Size = new System.Drawing.Size(60, 20);
            this.brightnessText.Name = "brightnessText";
            this.brightnessText.Size = new System.Drawing.Size(60, 20);
            // 
            // ListPanel
            // 
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new System.Drawing.Size(120, 88);
            this.ListPanel.Controls.Add(this.ViewRadioButtonTwo);
            this.ListPanel.Controls.Add(this.ViewRadioButtonThree);
            this.ListPanel.Controls.Add(this.sizeModePanel);
            // 
            // sizeModePanel: the size choice of a picture (fit or custom size) is a group of its own beside the
            // quality choice (dot to dot or power quality), as OnFitSizeChecked checks one of each.
            // 
            this.sizeModePanel.Name = "sizeModePanel";
            this.sizeModePanel.Location = new System.Drawing.Point(0, 44);
            this.sizeModePanel.Size = new System.Drawing.Size(120, 44);
            this.sizeModePanel.Controls.Add(this.ListRadioButton);
            this.sizeModePanel.Controls.Add(this.ViewRadioButtonOne);
            // 
            // ListComboBox
            // 
            this.ListComboBox.Name = "ListComboBox";
            this.ListComboBox.Size = new System.Drawing.Size(120, 21);
            this.ListComboBox.Items.AddRange(new object[] {
            this.ListComboItemOne,
            this.ListComboItemTwo,
            this.ListComboItemThree,
            this.ListComboItemFour,
            this.ListComboItemFive,
            this.ListComboItemSix});
            // 
            // ProgressComboBox
            // 
            this.ProgressComboBox.Name = "ProgressComboBox";
            this.ProgressComboBox.Size = new System.Drawing.Size(120, 21);
            this.ProgressComboBox.Items.AddRange(new object[] {
            this.ProgressComboItemThree,
            this.ProgressComboItemFour,
            this.ProgressComboItemFive,
            this.ProgressComboItemSix,
            this.ProgressComboItemSeven,
            this.ProgressComboItemEight,
            this.ProgressComboItemNine,
            this.ProgressComboItemTen});
            // 
            // presetComboBox
            // 
            this.presetComboBox.Name = "presetComboBox";
            this.presetComboBox.Size = new System.Drawing.Size(120, 21);
            this.presetComboBox.Items.AddRange(new object[] {
            this.ProgressComboItemOne,
            this.ProgressComboItemTwo,
            new DevComponents.Editors.ComboItem(),
            new DevComponents.Editors.ComboItem()});
            this.borderHeightInput.Name = "borderHeightInput";
            this.borderHeightInput.Size = new System.Drawing.Size(70, 20);
            this.borderWidthInput.Name = "borderWidthInput";
            this.borderWidthInput.Size = new System.Drawing.Size(70, 20);
            this.gradientAngleInput.Name = "gradientAngleInput";
            this.gradientAngleInput.Size = new System.Drawing.Size(60, 20);
            this.ProgressIntegerInput.MaxValue = 255;
            this.ProgressIntegerInput.MinValue = 0;
            this.ProgressIntegerInput.Name = "ProgressIntegerInput";
            this.ProgressIntegerInput.Value = 255;
            this.ProgressIntegerInput.Size = new System.Drawing.Size(60, 20);
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.Size = new System.Drawing.Size(160, 20);
            this.fontCombox.Name = "fontCombox";
            this.fontCombox.Size = new System.Drawing.Size(140, 21);
            // The fonts the 3D text can take, by family name (ChangeViewerFont reads the name).
            foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
                this.fontCombox.Items.Add(family.Name);
            this.textStyleComboBox.Name = "textStyleComboBox";
            this.textStyleComboBox.Size = new System.Drawing.Size(120, 21);
            this.AdjustSliderOne.Name = "AdjustSliderOne";
            this.AdjustSliderOne.Size = new System.Drawing.Size(160, 22);
            this.AdjustSliderTwo.Name = "AdjustSliderTwo";
            this.AdjustSliderTwo.Size = new System.Drawing.Size(160, 22);
            this.AdjustSliderTwo.Maximum = 360;
            this.ListSlider.Name = "ListSlider";
            this.ListSlider.Size = new System.Drawing.Size(160, 22);
            this.ListSlider.Maximum = 360;
            this.FontTextBox.Name = "FontTextBox";
            this.FontTextBox.Size = new System.Drawing.Size(160, 20);
            // 
            // OkButton
            // 
            this.OkButton.Name = "OkButton";
            this.OkButton.Location = new System.Drawing.Point(3, 3);
            this.OkButton.Size = new System.Drawing.Size(26, 26);
            // 
            // CancelButton
            // 
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Location = new System.Drawing.Point(31, 3);
            this.CancelButton.Size = new System.Drawing.Size(26, 26);
            // 
            // ProgressButtonX
            // 
            this.ProgressButtonX.Name = "ProgressButtonX";
            this.ProgressButtonX.Location = new System.Drawing.Point(59, 3);
            this.ProgressButtonX.Size = new System.Drawing.Size(26, 26);
            // 
            // ProgressButtonXTwo
            // 
            this.ProgressButtonXTwo.Name = "ProgressButtonXTwo";
            this.ProgressButtonXTwo.Location = new System.Drawing.Point(87, 3);
            this.ProgressButtonXTwo.Size = new System.Drawing.Size(26, 26);
            // 
            // ProgressButtonXThree
            // 
            this.ProgressButtonXThree.Name = "ProgressButtonXThree";
            this.ProgressButtonXThree.Location = new System.Drawing.Point(115, 3);
            this.ProgressButtonXThree.Size = new System.Drawing.Size(26, 26);
            // 
            // ProgressButtonXFour
            // 
            this.ProgressButtonXFour.Name = "ProgressButtonXFour";
            this.ProgressButtonXFour.Location = new System.Drawing.Point(143, 3);
            this.ProgressButtonXFour.Size = new System.Drawing.Size(26, 26);
            // 
            // rbntabZoom
            // 
            this.rbntabZoom.Name = "rbntabZoom";
            this.rbntabZoom.Location = new System.Drawing.Point(171, 3);
            this.rbntabZoom.Size = new System.Drawing.Size(26, 26);
            // 
            // cms
            // 
            this.cms.Name = "cms";
            this.cms.Location = new System.Drawing.Point(199, 3);
            this.cms.Size = new System.Drawing.Size(26, 26);
            // 
            // FontButtonX
            // 
            this.FontButtonX.Name = "FontButtonX";
            this.FontButtonX.Location = new System.Drawing.Point(330, 3);
            this.FontButtonX.Size = new System.Drawing.Size(66, 23);
            // 
            // ImageButtonX
            // 
            this.ImageButtonX.Name = "ImageButtonX";
            this.ImageButtonX.Location = new System.Drawing.Point(400, 3);
            this.ImageButtonX.Size = new System.Drawing.Size(66, 23);
            // 
            // ViewRadioButtonOne
            // 
            this.ViewRadioButtonOne.Name = "ViewRadioButtonOne";
            this.ViewRadioButtonOne.Location = new System.Drawing.Point(3, 22);
            this.ViewRadioButtonOne.Size = new System.Drawing.Size(114, 21);
            // 
            // ViewRadioButtonTwo
            // 
            this.ViewRadioButtonTwo.Name = "ViewRadioButtonTwo";
            this.ViewRadioButtonTwo.Location = new System.Drawing.Point(3, 0);
            this.ViewRadioButtonTwo.Size = new System.Drawing.Size(114, 21);
            // 
            // ViewRadioButtonThree
            // 
            this.ViewRadioButtonThree.Name = "ViewRadioButtonThree";
            this.ViewRadioButtonThree.Location = new System.Drawing.Point(3, 22);
            this.ViewRadioButtonThree.Size = new System.Drawing.Size(114, 21);
            this.ViewRadioButtonThree.Checked = true;
            // 
            // ListRadioButton
            // 
            this.ListRadioButton.Name = "ListRadioButton";
            this.ListRadioButton.Location = new System.Drawing.Point(3, 0);
            this.ListRadioButton.Size = new System.Drawing.Size(114, 21);
            // 
            // RightItemPanel
            // 
            this.RightItemPanel.Name = "RightItemPanel";
            this.RightItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightItemPanel.AutoScroll = true;
            this.RightItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.RightItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.topSearchItem,
            this.ProgressLabel,
            this.itemProShadow45Angle,
            this.ToolButtonFour,
            this.ToolButtonFive,
            this.ToolButtonSix,
            this.ToolButtonSeven,
            this.ToolButtonEight,
            this.ToolButtonNine,
            this.ToolButtonTen,
            this.ToolButtonEleven,
            this.ToolButtonTwelve,
            this.ToolButtonThirteen,
            this.ToolButtonFourteen,
            this.ToolButtonFifteen,
            this.ToolButtonSixteen,
            this.ToolButtonSeventeen,
            this.ToolButtonEighteen,
            this.ToolButtonNineteen,
            this.ToolButtonTwenty,
            this.ToolButtonTwentyOne,
            this.ToolButtonTwentyTwo,
            this.ToolButtonTwentyThree,
            this.ToolButtonTwentyFour,
            this.ToolButtonTwentyFive,
            this.ToolButtonTwentySix,
            this.ToolButtonTwentySeven,
            this.ToolButtonTwentyEight,
            this.ToolButtonTwentyNine,
            this.ToolLabelOne,
            this.itemProGlow,
            this.SizeButtonFive,
            this.SizeButtonSix,
            this.SizeButtonSeven,
            this.SizeButtonEight,
            this.SizeButtonNine,
            this.SizeButtonTen,
            this.SizeButtonEleven,
            this.SizeButtonTwelve,
            this.SizeButtonThirteen,
            this.SizeButtonFourteen,
            this.SizeButtonFifteen,
            this.SizeButtonSixteen,
            this.SizeButtonSeventeen,
            this.SizeButtonEighteen,
            this.SizeButtonNineteen,
            this.SizeButtonTwenty,
            this.SizeButtonTwentyOne,
            this.SizeButtonTwentyTwo,
            this.SizeButtonTwentyThree,
            this.SizeButtonTwentyFour,
            this.SizeButtonTwentyFive,
            this.SizeButtonTwentySix,
            this.SizeButtonTwentySeven,
            this.SizeButtonTwentyEight,
            this.SizeButtonTwentyNine,
            this.SizeButtonThirty,
            this.SizeButtonThirtyOne,
            this.SizeButtonThirtyTwo,
            this.SizeButtonThirtyThree,
            this.SizeButtonThirtyFour,
            this.SizeButtonThirtyFive,
            this.SizeButtonThirtySix,
            this.SizeButtonThirtySeven,
            this.SizeButtonThirtyEight,
            this.SizeButtonThirtyNine,
            this.SizeButtonForty,
            this.ToolItemContainerTwo,
            this.ListButtonSeven,
            this.ListButtonEight,
            this.ListButtonNine,
            this.ListButtonTen,
            this.ListButtonEleven,
            this.ListButtonTwelve,
            this.ListButtonThirteen,
            this.ListButtonFourteen,
            this.ListButtonFifteen,
            this.ListButtonSixteen,
            this.ImageButtonOne,
            this.ImageButtonTwo,
            this.ImageButtonThree,
            this.ImageButtonFour,
            this.ImageButtonSix,
            this.ImageButtonSeven,
            this.ImageButtonEight,
            this.ImageButtonNine,
            this.ImageButtonTen,
            this.ProgressButtonThree,
            this.ProgressButtonSix,
            this.ProgressButtonSeven,
            this.ImageButtonTwentyFive,
            this.alphaBlendButton});
            this.topSearchItem.Name = "topSearchItem";
            this.ProgressLabel.Name = "ProgressLabel";
            this.itemProShadow45Angle.Name = "itemProShadow45Angle";
            this.ToolButtonFour.Name = "ToolButtonFour";
            this.ToolButtonFour.OptionGroup = "effects";
            this.ToolButtonFive.Name = "ToolButtonFive";
            this.ToolButtonFive.OptionGroup = "effects";
            this.ToolButtonSix.Name = "ToolButtonSix";
            this.ToolButtonSix.OptionGroup = "effects";
            this.ToolButtonSeven.Name = "ToolButtonSeven";
            this.ToolButtonSeven.OptionGroup = "effects";
            this.ToolButtonEight.Name = "ToolButtonEight";
            this.ToolButtonEight.OptionGroup = "effects";
            this.ToolButtonNine.Name = "ToolButtonNine";
            this.ToolButtonNine.OptionGroup = "effects";
            this.ToolButtonTen.Name = "ToolButtonTen";
            this.ToolButtonTen.OptionGroup = "effects";
            this.ToolButtonEleven.Name = "ToolButtonEleven";
            this.ToolButtonEleven.OptionGroup = "effects";
            this.ToolButtonTwelve.Name = "ToolButtonTwelve";
            this.ToolButtonTwelve.OptionGroup = "effects";
            this.ToolButtonThirteen.Name = "ToolButtonThirteen";
            this.ToolButtonThirteen.OptionGroup = "effects";
            this.ToolButtonFourteen.Name = "ToolButtonFourteen";
            this.ToolButtonFourteen.OptionGroup = "effects";
            this.ToolButtonFifteen.Name = "ToolButtonFifteen";
            this.ToolButtonFifteen.OptionGroup = "effects";
            this.ToolButtonSixteen.Name = "ToolButtonSixteen";
            this.ToolButtonSixteen.OptionGroup = "effects";
            this.ToolButtonSeventeen.Name = "ToolButtonSeventeen";
            this.ToolButtonSeventeen.OptionGroup = "effects";
            this.ToolButtonEighteen.Name = "ToolButtonEighteen";
            this.ToolButtonEighteen.OptionGroup = "effects";
            this.ToolButtonNineteen.Name = "ToolButtonNineteen";
            this.ToolButtonNineteen.OptionGroup = "effects";
            this.ToolButtonTwenty.Name = "ToolButtonTwenty";
            this.ToolButtonTwenty.OptionGroup = "effects";
            this.ToolButtonTwentyOne.Name = "ToolButtonTwentyOne";
            this.ToolButtonTwentyOne.OptionGroup = "effects";
            this.ToolButtonTwentyTwo.Name = "ToolButtonTwentyTwo";
            this.ToolButtonTwentyTwo.OptionGroup = "effects";
            this.ToolButtonTwentyThree.Name = "ToolButtonTwentyThree";
            this.ToolButtonTwentyThree.OptionGroup = "effects";
            this.ToolButtonTwentyFour.Name = "ToolButtonTwentyFour";
            this.ToolButtonTwentyFour.OptionGroup = "effects";
            this.ToolButtonTwentyFive.Name = "ToolButtonTwentyFive";
            this.ToolButtonTwentyFive.OptionGroup = "effects";
            this.ToolButtonTwentySix.Name = "ToolButtonTwentySix";
            this.ToolButtonTwentySix.OptionGroup = "effects";
            this.ToolButtonTwentySeven.Name = "ToolButtonTwentySeven";
            this.ToolButtonTwentySeven.OptionGroup = "effects";
            this.ToolButtonTwentyEight.Name = "ToolButtonTwentyEight";
            this.ToolButtonTwentyEight.OptionGroup = "effects";
            this.ToolButtonTwentyNine.Name = "ToolButtonTwentyNine";
            this.ToolButtonTwentyNine.OptionGroup = "effects";
            this.ToolLabelOne.Name = "ToolLabelOne";
            this.itemProGlow.Name = "itemProGlow";
            this.SizeButtonFive.Name = "SizeButtonFive";
            this.SizeButtonFive.OptionGroup = "effects";
            this.SizeButtonSix.Name = "SizeButtonSix";
            this.SizeButtonSix.OptionGroup = "effects";
            this.SizeButtonSeven.Name = "SizeButtonSeven";
            this.SizeButtonSeven.OptionGroup = "effects";
            this.SizeButtonEight.Name = "SizeButtonEight";
            this.SizeButtonEight.OptionGroup = "effects";
            this.SizeButtonNine.Name = "SizeButtonNine";
            this.SizeButtonNine.OptionGroup = "effects";
            this.SizeButtonTen.Name = "SizeButtonTen";
            this.SizeButtonTen.OptionGroup = "effects";
            this.SizeButtonEleven.Name = "SizeButtonEleven";
            this.SizeButtonEleven.OptionGroup = "effects";
            this.SizeButtonTwelve.Name = "SizeButtonTwelve";
            this.SizeButtonTwelve.OptionGroup = "effects";
            this.SizeButtonThirteen.Name = "SizeButtonThirteen";
            this.SizeButtonThirteen.OptionGroup = "effects";
            this.SizeButtonFourteen.Name = "SizeButtonFourteen";
            this.SizeButtonFourteen.OptionGroup = "effects";
            this.SizeButtonFifteen.Name = "SizeButtonFifteen";
            this.SizeButtonFifteen.OptionGroup = "effects";
            this.SizeButtonSixteen.Name = "SizeButtonSixteen";
            this.SizeButtonSixteen.OptionGroup = "effects";
            this.SizeButtonSeventeen.Name = "SizeButtonSeventeen";
            this.SizeButtonSeventeen.OptionGroup = "effects";
            this.SizeButtonEighteen.Name = "SizeButtonEighteen";
            this.SizeButtonEighteen.OptionGroup = "effects";
            this.SizeButtonNineteen.Name = "SizeButtonNineteen";
            this.SizeButtonNineteen.OptionGroup = "effects";
            this.SizeButtonTwenty.Name = "SizeButtonTwenty";
            this.SizeButtonTwenty.OptionGroup = "effects";
            this.SizeButtonTwentyOne.Name = "SizeButtonTwentyOne";
            this.SizeButtonTwentyOne.OptionGroup = "effects";
            this.SizeButtonTwentyTwo.Name = "SizeButtonTwentyTwo";
            this.SizeButtonTwentyTwo.OptionGroup = "effects";
            this.SizeButtonTwentyThree.Name = "SizeButtonTwentyThree";
            this.SizeButtonTwentyThree.OptionGroup = "effects";
            this.SizeButtonTwentyFour.Name = "SizeButtonTwentyFour";
            this.SizeButtonTwentyFour.OptionGroup = "effects";
            this.SizeButtonTwentyFive.Name = "SizeButtonTwentyFive";
            this.SizeButtonTwentyFive.OptionGroup = "effects";
            this.SizeButtonTwentySix.Name = "SizeButtonTwentySix";
            this.SizeButtonTwentySix.OptionGroup = "effects";
            this.SizeButtonTwentySeven.Name = "SizeButtonTwentySeven";
            this.SizeButtonTwentySeven.OptionGroup = "effects";
            this.SizeButtonTwentyEight.Name = "SizeButtonTwentyEight";
            this.SizeButtonTwentyEight.OptionGroup = "effects";
            this.SizeButtonTwentyNine.Name = "SizeButtonTwentyNine";
            this.SizeButtonTwentyNine.OptionGroup = "effects";
            this.SizeButtonThirty.Name = "SizeButtonThirty";
            this.SizeButtonThirty.OptionGroup = "effects";
            this.SizeButtonThirtyOne.Name = "SizeButtonThirtyOne";
            this.SizeButtonThirtyOne.OptionGroup = "effects";
            this.SizeButtonThirtyTwo.Name = "SizeButtonThirtyTwo";
            this.SizeButtonThirtyTwo.OptionGroup = "effects";
            this.SizeButtonThirtyThree.Name = "SizeButtonThirtyThree";
            this.SizeButtonThirtyThree.OptionGroup = "effects";
            this.SizeButtonThirtyFour.Name = "SizeButtonThirtyFour";
            this.SizeButtonThirtyFour.OptionGroup = "effects";
            this.SizeButtonThirtyFive.Name = "SizeButtonThirtyFive";
            this.SizeButtonThirtyFive.OptionGroup = "effects";
            this.SizeButtonThirtySix.Name = "SizeButtonThirtySix";
            this.SizeButtonThirtySix.OptionGroup = "effects";
            this.SizeButtonThirtySeven.Name = "SizeButtonThirtySeven";
            this.SizeButtonThirtySeven.OptionGroup = "effects";
            this.SizeButtonThirtyEight.Name = "SizeButtonThirtyEight";
            this.SizeButtonThirtyEight.OptionGroup = "effects";
            this.SizeButtonThirtyNine.Name = "SizeButtonThirtyNine";
            this.SizeButtonThirtyNine.OptionGroup = "effects";
            this.SizeButtonForty.Name = "SizeButtonForty";
            this.SizeButtonForty.OptionGroup = "effects";
            // 
            // ToolItemContainerTwo
            // 
            this.ToolItemContainerTwo.Name = "ToolItemContainerTwo";
            this.ToolItemContainerTwo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ToolLabelTwo});
            this.ListButtonSeven.Name = "ListButtonSeven";
            this.ListButtonSeven.OptionGroup = "effects";
            this.ListButtonEight.Name = "ListButtonEight";
            this.ListButtonEight.OptionGroup = "effects";
            this.ListButtonNine.Name = "ListButtonNine";
            this.ListButtonNine.OptionGroup = "effects";
            this.ListButtonTen.Name = "ListButtonTen";
            this.ListButtonTen.OptionGroup = "effects";
            this.ListButtonEleven.Name = "ListButtonEleven";
            this.ListButtonEleven.OptionGroup = "effects";
            this.ListButtonTwelve.Name = "ListButtonTwelve";
            this.ListButtonTwelve.OptionGroup = "effects";
            this.ListButtonThirteen.Name = "ListButtonThirteen";
            this.ListButtonThirteen.OptionGroup = "effects";
            this.ListButtonFourteen.Name = "ListButtonFourteen";
            this.ListButtonFourteen.OptionGroup = "effects";
            this.ListButtonFifteen.Name = "ListButtonFifteen";
            this.ListButtonFifteen.OptionGroup = "effects";
            this.ListButtonSixteen.Name = "ListButtonSixteen";
            this.ListButtonSixteen.OptionGroup = "effects";
            this.ImageButtonOne.Name = "ImageButtonOne";
            this.ImageButtonOne.OptionGroup = "effects";
            this.ImageButtonTwo.Name = "ImageButtonTwo";
            this.ImageButtonTwo.OptionGroup = "effects";
            this.ImageButtonThree.Name = "ImageButtonThree";
            this.ImageButtonThree.OptionGroup = "effects";
            this.ImageButtonFour.Name = "ImageButtonFour";
            this.ImageButtonFour.OptionGroup = "effects";
            this.ImageButtonSix.Name = "ImageButtonSix";
            this.ImageButtonSix.OptionGroup = "effects";
            this.ImageButtonSeven.Name = "ImageButtonSeven";
            this.ImageButtonSeven.OptionGroup = "effects";
            this.ImageButtonEight.Name = "ImageButtonEight";
            this.ImageButtonEight.OptionGroup = "effects";
            this.ImageButtonNine.Name = "ImageButtonNine";
            this.ImageButtonNine.OptionGroup = "effects";
            this.ImageButtonTen.Name = "ImageButtonTen";
            this.ImageButtonTen.OptionGroup = "effects";
            this.ProgressButtonThree.Name = "ProgressButtonThree";
            this.ProgressButtonThree.OptionGroup = "effects";
            this.ProgressButtonSix.Name = "ProgressButtonSix";
            this.ProgressButtonSix.OptionGroup = "effects";
            this.ProgressButtonSeven.Name = "ProgressButtonSeven";
            this.ProgressButtonSeven.OptionGroup = "effects";
            this.ImageButtonTwentyFive.Name = "ImageButtonTwentyFive";
            this.ImageButtonTwentyFive.OptionGroup = "effects";
            this.alphaBlendButton.Name = "alphaBlendButton";
            this.alphaBlendButton.OptionGroup = "effects";
            this.ToolLabelTwo.Name = "ToolLabelTwo";
            // 
            // LeftItemPanel
            // 
            this.LeftItemPanel.Name = "LeftItemPanel";
            this.LeftItemPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LeftItemPanel.Size = new System.Drawing.Size(220, 24);
            this.LeftItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ToolButtonOne,
            this.ToolButtonTwo,
            this.ToolButtonThree});
            this.ToolButtonOne.Name = "ToolButtonOne";
            this.ToolButtonTwo.Name = "ToolButtonTwo";
            this.ToolButtonThree.Name = "ToolButtonThree";
            // 
            // LeftPanel
            // 
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftPanel.Controls.Add(this.RightItemPanel);
            this.LeftPanel.Controls.Add(this.LeftItemPanel);
            // 
            // ribbonLayoutBar
            // 
            this.ribbonLayoutBar.Name = "ribbonLayoutBar";
            this.ribbonLayoutBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.ribbonLayoutBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.ribbonLayoutBar.AutoSyncBarCaption = true;
            this.ribbonLayoutBar.Size = new System.Drawing.Size(230, 500);
            this.ribbonLayoutBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.backgroundClk,
            this.textClk,
            this.advTree1});
            this.ribbonLayoutBar.Controls.Add(this.layoutDockContainer);
            this.ribbonLayoutBar.Controls.Add(this.libraryHostPanel);
            this.ribbonLayoutBar.Controls.Add(this.panelEx2);
            this.backgroundClk.Name = "backgroundClk";
            this.backgroundClk.Control = this.layoutDockContainer;
            this.textClk.Name = "textClk";
            this.textClk.Control = this.libraryHostPanel;
            this.advTree1.Name = "advTree1";
            this.advTree1.Control = this.panelEx2;
            this.layoutDockContainer.Name = "layoutDockContainer";
            this.layoutDockContainer.Controls.Add(this.LeftPanel);
            // 
            // libraryHostPanel
            // 
            this.libraryHostPanel.Name = "libraryHostPanel";
            this.libraryHostPanel.AutoScroll = true;
            this.libraryHostPanel.Controls.Add(this.detailsPanel);
            this.libraryHostPanel.Controls.Add(this.backgroundSourcePanel);
            this.libraryHostPanel.Controls.Add(this.libraryPanel);
            this.libraryHostPanel.Controls.Add(this.panelThree);
            this.libraryHostPanel.Controls.Add(this.ListExpandablePanelTwo);
            this.libraryHostPanel.Controls.Add(this.ListExpandablePanelOne);
            this.panelEx2.Name = "panelEx2";
            // 
            // dockSiteOne
            // 
            this.dockSiteOne.Name = "dockSiteOne";
            this.dockSiteOne.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSiteOne.Size = new System.Drawing.Size(233, 500);
            this.dockSiteOne.Controls.Add(this.ribbonLayoutBar);
            // 
            // HistogramBar
            // 
            this.HistogramBar.Name = "HistogramBar";
            this.HistogramBar.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.HistogramBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.HistogramBar.AutoSyncBarCaption = true;
            this.HistogramBar.Size = new System.Drawing.Size(250, 220);
            this.HistogramBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockTabColorFilter,
            this.dockTabAdvanceanced});
            this.HistogramBar.Controls.Add(this.histogramDockContainer);
            this.HistogramBar.Controls.Add(this.detailsDockContainer);
            this.dockTabColorFilter.Name = "dockTabColorFilter";
            this.dockTabColorFilter.Control = this.histogramDockContainer;
            this.dockTabAdvanceanced.Name = "dockTabAdvanceanced";
            this.dockTabAdvanceanced.Control = this.detailsDockContainer;
            this.histogramDockContainer.Name = "histogramDockContainer";
            this.histogramDockContainer.Controls.Add(this.HistogramHost);
            // 
            // detailsDockContainer
            // 
            this.detailsDockContainer.Name = "detailsDockContainer";
            this.detailsDockContainer.Controls.Add(this.lblxResolvalue);
            this.detailsDockContainer.Controls.Add(this.lblxImageSizeValue);
            this.detailsDockContainer.Controls.Add(this.lblxDataSizeValue);
            this.detailsDockContainer.Controls.Add(this.lblxOriginalFormatvalue);
            // 
            // dockContainerShapeSize
            // 
            this.dockContainerShapeSize.Name = "dockContainerShapeSize";
            this.dockContainerShapeSize.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.dockContainerShapeSize.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.dockContainerShapeSize.AutoSyncBarCaption = true;
            this.dockContainerShapeSize.Size = new System.Drawing.Size(250, 300);
            this.dockContainerShapeSize.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockTabShapeResize});
            this.dockContainerShapeSize.Controls.Add(this.propertiesDockContainer);
            this.dockTabShapeResize.Name = "dockTabShapeResize";
            this.dockTabShapeResize.Control = this.propertiesDockContainer;
            this.propertiesDockContainer.Name = "propertiesDockContainer";
            this.propertiesDockContainer.Controls.Add(this.mainSplitContainer);
            // 
            // dockContainerLayout
            // 
            this.dockContainerLayout.Name = "dockContainerLayout";
            this.dockContainerLayout.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.dockContainerLayout.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.dockContainerLayout.AutoSyncBarCaption = true;
            this.dockContainerLayout.Size = new System.Drawing.Size(250, 200);
            this.dockContainerLayout.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockTabLayoutChange});
            this.dockContainerLayout.Controls.Add(this.infoDockContainer);
            this.dockTabLayoutChange.Name = "dockTabLayoutChange";
            this.dockTabLayoutChange.Control = this.infoDockContainer;
            // 
            // infoDockContainer
            // 
            this.infoDockContainer.Name = "infoDockContainer";
            this.infoDockContainer.Controls.Add(this.rasterImageList);
            this.infoDockContainer.Controls.Add(this.ProgressListBox);
            // 
            // dockSiteTwo
            // 
            this.dockSiteTwo.Name = "dockSiteTwo";
            this.dockSiteTwo.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSiteTwo.Size = new System.Drawing.Size(253, 500);
            this.dockSiteTwo.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.HistogramBar, 250, 220),
            new DevComponents.DotNetBar.DocumentBarContainer(this.dockContainerShapeSize, 250, 300),
            new DevComponents.DotNetBar.DocumentBarContainer(this.dockContainerLayout, 250, 200)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this.dockSiteTwo.Controls.Add(this.HistogramBar);
            this.dockSiteTwo.Controls.Add(this.dockContainerShapeSize);
            this.dockSiteTwo.Controls.Add(this.dockContainerLayout);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Name = "dockSiteBottom";
            this.dockSiteBottom.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.dockSiteBottom.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.dockSiteBottom.AutoSyncBarCaption = true;
            this.dockSiteBottom.Size = new System.Drawing.Size(800, 120);
            this.dockSiteBottom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockMiddleBottom});
            this.dockSiteBottom.Controls.Add(this.slideDockContainer);
            this.dockSiteBottom.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.dockMiddleBottom.Name = "dockMiddleBottom";
            this.dockMiddleBottom.Control = this.slideDockContainer;
            // 
            // slideDockContainer
            // 
            this.slideDockContainer.Name = "slideDockContainer";
            this.slideDockContainer.Controls.Add(this.rtbOriginalStatus);
            this.slideDockContainer.Controls.Add(this.lblWorkspace);
            // 
            // dockSiteThree
            // 
            this.dockSiteThree.Name = "dockSiteThree";
            this.dockSiteThree.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSiteThree.Size = new System.Drawing.Size(1024, 123);
            this.dockSiteThree.Controls.Add(this.dockSiteBottom);
            // 
            // ListExpandablePanelOne
            // 
            this.ListExpandablePanelOne.Name = "ListExpandablePanelOne";
            this.ListExpandablePanelOne.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListExpandablePanelOne.Size = new System.Drawing.Size(226, 150);
            this.ListExpandablePanelOne.Controls.Add(this.ListBoxOne);
            // 
            // ListBoxOne
            // 
            this.ListBoxOne.Name = "ListBoxOne";
            this.ListBoxOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxOne.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            // 
            // ListExpandablePanelTwo
            // 
            this.ListExpandablePanelTwo.Name = "ListExpandablePanelTwo";
            this.ListExpandablePanelTwo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListExpandablePanelTwo.Size = new System.Drawing.Size(226, 150);
            this.ListExpandablePanelTwo.Controls.Add(this.ListBoxTwo);
            this.ListBoxTwo.Name = "ListBoxTwo";
            this.ListBoxTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // panelThree
            // 
            this.panelThree.Name = "panelThree";
            this.panelThree.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelThree.Size = new System.Drawing.Size(226, 150);
            this.panelThree.Controls.Add(this.folderListBox);
            this.folderListBox.Name = "folderListBox";
            this.folderListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // libraryPanel
            // 
            this.libraryPanel.Name = "libraryPanel";
            this.libraryPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.libraryPanel.Size = new System.Drawing.Size(226, 150);
            this.libraryPanel.Controls.Add(this.categoryListBox);
            this.categoryListBox.Name = "categoryListBox";
            this.categoryListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // backgroundSourcePanel
            // 
            this.backgroundSourcePanel.Name = "backgroundSourcePanel";
            this.backgroundSourcePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.backgroundSourcePanel.Size = new System.Drawing.Size(226, 150);
            this.backgroundSourcePanel.Controls.Add(this.backgroundSourceList);
            this.backgroundSourceList.Name = "backgroundSourceList";
            this.backgroundSourceList.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // detailsPanel
            // 
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailsPanel.Size = new System.Drawing.Size(226, 190);
            this.detailsPanel.Controls.Add(this.detailsHostPanel);
            // 
            // detailsHostPanel
            // 
            this.detailsHostPanel.Name = "detailsHostPanel";
            this.detailsHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsHostPanel.Controls.Add(this.titleTextBox);
            this.detailsHostPanel.Controls.Add(this.notesTextBox);
            this.detailsHostPanel.Controls.Add(this.descriptionLabel);
            this.detailsHostPanel.Controls.Add(this.lblxImageDatafullname);
            this.detailsHostPanel.Controls.Add(this.lblxImageDataLocation);
            // 
            // titleTextBox
            // 
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Location = new System.Drawing.Point(3, 28);
            this.titleTextBox.Size = new System.Drawing.Size(218, 20);
            // 
            // notesTextBox
            // 
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.Location = new System.Drawing.Point(3, 52);
            this.notesTextBox.Size = new System.Drawing.Size(218, 20);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Location = new System.Drawing.Point(3, 76);
            this.descriptionLabel.Size = new System.Drawing.Size(218, 20);
            // 
            // lblxImageDatafullname
            // 
            this.lblxImageDatafullname.Name = "lblxImageDatafullname";
            this.lblxImageDatafullname.Location = new System.Drawing.Point(3, 100);
            this.lblxImageDatafullname.Size = new System.Drawing.Size(218, 20);
            // 
            // lblxImageDataLocation
            // 
            this.lblxImageDataLocation.Name = "lblxImageDataLocation";
            this.lblxImageDataLocation.Location = new System.Drawing.Point(3, 124);
            this.lblxImageDataLocation.Size = new System.Drawing.Size(218, 20);
            // 
            // HistogramHost
            // 
            this.HistogramHost.Name = "HistogramHost";
            this.HistogramHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistogramHost.Controls.Add(this.ComboBoxEx);
            this.HistogramHost.Controls.Add(this.pnlHistogram);
            this.HistogramHost.Controls.Add(this.HistogramView);
            this.HistogramHost.Controls.Add(this.pnlModifications);
            this.HistogramHost.Controls.Add(this.LabelLevel);
            this.HistogramHost.Controls.Add(this.LabelCount);
            this.HistogramHost.Controls.Add(this.LabelPercentile);
            this.HistogramHost.Controls.Add(this.LabelMean);
            this.HistogramHost.Controls.Add(this.LabelStandardDeviation);
            this.HistogramHost.Controls.Add(this.LabelMedian);
            this.HistogramHost.Controls.Add(this.LabelPixels);
            // 
            // ComboBoxEx
            // 
            this.ComboBoxEx.Name = "ComboBoxEx";
            this.ComboBoxEx.Location = new System.Drawing.Point(3, 3);
            this.ComboBoxEx.Size = new System.Drawing.Size(120, 21);
            // 
            // pnlHistogram
            // 
            this.pnlHistogram.Name = "pnlHistogram";
            this.pnlHistogram.Location = new System.Drawing.Point(3, 28);
            this.pnlHistogram.Size = new System.Drawing.Size(240, 100);
            // 
            // HistogramView
            // 
            this.HistogramView.Name = "HistogramView";
            this.HistogramView.Location = new System.Drawing.Point(3, 130);
            this.HistogramView.Size = new System.Drawing.Size(240, 10);
            // 
            // pnlModifications
            // 
            this.pnlModifications.Name = "pnlModifications";
            this.pnlModifications.Location = new System.Drawing.Point(3, 142);
            this.pnlModifications.Size = new System.Drawing.Size(240, 20);
            // 
            // LabelLevel
            // 
            this.LabelLevel.Name = "LabelLevel";
            this.LabelLevel.Location = new System.Drawing.Point(3, 166);
            this.LabelLevel.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelCount
            // 
            this.LabelCount.Name = "LabelCount";
            this.LabelCount.Location = new System.Drawing.Point(85, 166);
            this.LabelCount.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelPercentile
            // 
            this.LabelPercentile.Name = "LabelPercentile";
            this.LabelPercentile.Location = new System.Drawing.Point(167, 166);
            this.LabelPercentile.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelMean
            // 
            this.LabelMean.Name = "LabelMean";
            this.LabelMean.Location = new System.Drawing.Point(3, 182);
            this.LabelMean.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelStandardDeviation
            // 
            this.LabelStandardDeviation.Name = "LabelStandardDeviation";
            this.LabelStandardDeviation.Location = new System.Drawing.Point(85, 182);
            this.LabelStandardDeviation.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelMedian
            // 
            this.LabelMedian.Name = "LabelMedian";
            this.LabelMedian.Location = new System.Drawing.Point(167, 182);
            this.LabelMedian.Size = new System.Drawing.Size(80, 14);
            // 
            // LabelPixels
            // 
            this.LabelPixels.Name = "LabelPixels";
            this.LabelPixels.Location = new System.Drawing.Point(3, 198);
            this.LabelPixels.Size = new System.Drawing.Size(80, 14);
            // 
            // lblxResolvalue
            // 
            this.lblxResolvalue.Name = "lblxResolvalue";
            this.lblxResolvalue.Location = new System.Drawing.Point(3, 3);
            this.lblxResolvalue.Size = new System.Drawing.Size(240, 20);
            // 
            // lblxImageSizeValue
            // 
            this.lblxImageSizeValue.Name = "lblxImageSizeValue";
            this.lblxImageSizeValue.Location = new System.Drawing.Point(3, 25);
            this.lblxImageSizeValue.Size = new System.Drawing.Size(240, 20);
            // 
            // lblxDataSizeValue
            // 
            this.lblxDataSizeValue.Name = "lblxDataSizeValue";
            this.lblxDataSizeValue.Location = new System.Drawing.Point(3, 47);
            this.lblxDataSizeValue.Size = new System.Drawing.Size(240, 20);
            // 
            // lblxOriginalFormatvalue
            // 
            this.lblxOriginalFormatvalue.Name = "lblxOriginalFormatvalue";
            this.lblxOriginalFormatvalue.Location = new System.Drawing.Point(3, 69);
            this.lblxOriginalFormatvalue.Size = new System.Drawing.Size(240, 20);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mainSplitContainer.Panel2Collapsed = true;
            this.mainSplitContainer.Panel1.Controls.Add(this.contentPanel);
            this.mainSplitContainer.Panel2.Controls.Add(this.primaryLabel);
            this.mainSplitContainer.Panel2.Controls.Add(this.secondaryLabel);
            // 
            // contentPanel
            // 
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.AutoScroll = true;
            // 
            // primaryLabel
            // 
            this.primaryLabel.Name = "primaryLabel";
            this.primaryLabel.Location = new System.Drawing.Point(3, 3);
            this.primaryLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // secondaryLabel
            // 
            this.secondaryLabel.Name = "secondaryLabel";
            this.secondaryLabel.Location = new System.Drawing.Point(3, 25);
            this.secondaryLabel.Size = new System.Drawing.Size(240, 20);
            // 
            // ProgressListBox
            // 
            this.ProgressListBox.Name = "ProgressListBox";
            this.ProgressListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProgressListBox.Size = new System.Drawing.Size(246, 60);
            // 
            // rasterImageList
            // 
            this.rasterImageList.Name = "rasterImageList";
            this.rasterImageList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rasterImageList.ContextMenuStrip = this.listContextMenu;
            this.lblWorkspace.Name = "lblWorkspace";
            this.lblWorkspace.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // rtbOriginalStatus
            // 
            this.rtbOriginalStatus.Name = "rtbOriginalStatus";
            this.rtbOriginalStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbOriginalStatus.ReadOnly = true;
            // 
            // ToolBar
            // 
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.Size = new System.Drawing.Size(1024, 24);
            this.ToolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ZoomLabel,
            this.progressBarItem1});
            this.ZoomLabel.Name = "ZoomLabel";
            this.progressBarItem1.Name = "progressBarItem1";
            // 
            // previewPanel
            // 
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // rasterViewer
            // 
            this.rasterViewer.Name = "rasterViewer";
            this.rasterViewer.Dock = System.Windows.Forms.DockStyle.Right;
            this.rasterViewer.Size = new System.Drawing.Size(256, 500);
            this.rasterViewer.Visible = false;
            // A click on the preview gives the panels that take a point (star, lens flare, bend ...) their centre.
            this.rasterViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMouseLocation);
            this.rasterViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleViewerMouseDown);
            // 
            // bitmapViewer
            // 
            this.bitmapViewer.Name = "bitmapViewer";
            this.bitmapViewer.Dock = System.Windows.Forms.DockStyle.Right;
            this.bitmapViewer.Size = new System.Drawing.Size(256, 500);
            this.bitmapViewer.Visible = false;
            // 
            // PreviewPictureBox
            // 
            this.PreviewPictureBox.Name = "PreviewPictureBox";
            this.PreviewPictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.PreviewPictureBox.Size = new System.Drawing.Size(256, 500);
            this.PreviewPictureBox.Visible = false;
            // 
            // PowerStudio
            // 
            this.ClientSize = new System.Drawing.Size(1024, 740);
            this.Controls.Add(this.previewPanel);
            // The preview viewers sit beside the original viewer (ResetViewerState), shown one at a time.
            this.Controls.Add(this.rasterViewer);
            this.Controls.Add(this.bitmapViewer);
            this.Controls.Add(this.PreviewPictureBox);
            this.Controls.Add(this.dockSiteOne);
            this.Controls.Add(this.dockSiteTwo);
            this.Controls.Add(this.dockSiteThree);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainRibbon);
            this.Name = "PowerStudio";
            this.ListButtonTen.CheckedChanged += new System.EventHandler(this.ApplyLevelsEffect);
            this.ListButtonTwelve.CheckedChanged += new System.EventHandler(this.ApplyUnsharpMaskEffect);
            this.ListButtonThirteen.CheckedChanged += new System.EventHandler(this.ApplyMaskTransformEffect);
            this.ListButtonFourteen.CheckedChanged += new System.EventHandler(this.ApplyAverageEffect);
            this.ListButtonFifteen.CheckedChanged += new System.EventHandler(this.ApplyWaveEffect);
            this.ListButtonSixteen.CheckedChanged += new System.EventHandler(this.ApplyBlurEffect);
            this.ProgressButtonThree.CheckedChanged += new System.EventHandler(this.ApplyUnderlayEffect);
            this.ProgressButtonSix.CheckedChanged += new System.EventHandler(this.OceanEffectItem_Click);
            this.ProgressButtonSeven.CheckedChanged += new System.EventHandler(this.FillColorItem_Click);
            this.ImageButtonTwentyFive.CheckedChanged += new System.EventHandler(this.TransparencyEffectItem_Click);
            this.ToolButtonNine.CheckedChanged += new System.EventHandler(this.OnHueEffectToggled);
            this.ToolButtonTen.CheckedChanged += new System.EventHandler(this.OnIntensityEffectToggled);
            this.ToolButtonEight.CheckedChanged += new System.EventHandler(this.OnContrastEffectToggled);
            this.ToolButtonTwentyOne.CheckedChanged += new System.EventHandler(this.OnSaturationEffectToggled);
            this.ToolButtonSixteen.CheckedChanged += new System.EventHandler(this.OnAddNoiseClick);
            this.ToolButtonTwentyFour.CheckedChanged += new System.EventHandler(this.OnSolarizeClick);
            this.ToolButtonTwelve.CheckedChanged += new System.EventHandler(this.OnSwirlClick);
            this.ToolButtonTwentyEight.CheckedChanged += new System.EventHandler(this.OnIntensityBalanceClick);
            this.ToolButtonNineteen.CheckedChanged += new System.EventHandler(this.ApplyToolsliderEffect);
            this.ToolButtonTwenty.CheckedChanged += new System.EventHandler(this.ApplySwapColorsEffect);
            this.ToolButtonTwentyTwo.CheckedChanged += new System.EventHandler(this.OnGammaClick);
            this.ToolButtonTwentyThree.CheckedChanged += new System.EventHandler(this.OnHistoContrastClick);
            this.ToolButtonTwentyFive.CheckedChanged += new System.EventHandler(this.OnPosterizeClick);
            this.ToolButtonEleven.CheckedChanged += new System.EventHandler(this.OnOilifyClick);
            this.ToolButtonThirteen.CheckedChanged += new System.EventHandler(this.OnGlowClick);
            this.ToolButtonFourteen.CheckedChanged += new System.EventHandler(this.OnWindClick);
            this.ToolButtonTwentySix.CheckedChanged += new System.EventHandler(this.OnSwapColorsClick);
            this.ToolButtonTwentySeven.CheckedChanged += new System.EventHandler(this.OnHistoEqualizeClick);
            this.ToolButtonFour.CheckedChanged += new System.EventHandler(this.OnAdjustTintClick);
            this.ToolButtonSix.CheckedChanged += new System.EventHandler(this.OnAutoColorLevelClick);
            this.ToolButtonSeven.CheckedChanged += new System.EventHandler(this.OnBalanceColorsClick);
            this.ToolButtonFive.CheckedChanged += new System.EventHandler(this.OnMathematicalLogicClick);
            this.SizeButtonFive.CheckedChanged += new System.EventHandler(this.ApplyShearEffect);
            this.SizeButtonSix.CheckedChanged += new System.EventHandler(this.ApplyRadialZoomBlurEffect);
            this.SizeButtonNine.CheckedChanged += new System.EventHandler(this.ApplyZoomBlurEffect);
            this.SizeButtonSeven.CheckedChanged += new System.EventHandler(this.ApplyColoredPencilEffect);
            this.SizeButtonEleven.CheckedChanged += new System.EventHandler(this.ApplyImageFlip);
            this.SizeButtonThirteen.CheckedChanged += new System.EventHandler(this.ApplyImpressionistEffect);
            this.SizeButtonFourteen.CheckedChanged += new System.EventHandler(this.ApplyGlassEffect);
            this.SizeButtonEight.CheckedChanged += new System.EventHandler(this.ApplyPolarEffect);
            this.SizeButtonFifteen.CheckedChanged += new System.EventHandler(this.ApplyPointillistEffect);
            this.ListButtonEleven.CheckedChanged += new System.EventHandler(this.OnCurveEffectClick);
            this.ListButtonSeven.CheckedChanged += new System.EventHandler(this.OnTexturizeEffectClick);
            this.ListButtonEight.CheckedChanged += new System.EventHandler(this.OnOverLayEffectClick);
            this.ListButtonNine.CheckedChanged += new System.EventHandler(this.OnRedEyeRemoveClick);
            this.ToolButtonFifteen.CheckedChanged += new System.EventHandler(this.OnPicturizeClicked);
            this.ToolButtonTwentyNine.CheckedChanged += new System.EventHandler(this.OnInvertClicked);
            this.ToolButtonSeventeen.CheckedChanged += new System.EventHandler(this.OnSharpenClicked);
            this.ToolButtonEighteen.CheckedChanged += new System.EventHandler(this.OnEmbossClicked);
            this.ImageButtonOne.CheckedChanged += new System.EventHandler(this.OnImageEffectChecked);
            this.SizeButtonThirtySix.CheckedChanged += new System.EventHandler(this.OnStarClick);
            this.SizeButtonThirtySeven.CheckedChanged += new System.EventHandler(this.OnMosaicClick);
            this.SizeButtonThirtyEight.CheckedChanged += new System.EventHandler(this.OnBallsClick);
            this.SizeButtonThirtyNine.CheckedChanged += new System.EventHandler(this.OnAgingClick);
            this.SizeButtonTwelve.CheckedChanged += new System.EventHandler(this.OnInvertClick);
            this.ImageButtonTwo.CheckedChanged += new System.EventHandler(this.ApplyPageCurlEffect);
            this.ImageButtonThree.CheckedChanged += new System.EventHandler(this.ApplySprayEffect);
            this.ImageButtonFour.CheckedChanged += new System.EventHandler(this.ApplyJitterEffect);
            this.SizeButtonThirtyThree.CheckedChanged += new System.EventHandler(this.ApplyWaterDropEffect);
            this.ImageButtonSix.CheckedChanged += new System.EventHandler(this.ApplyRotationEffect);
            this.ImageButtonSeven.CheckedChanged += new System.EventHandler(this.ApplyMinimumFilter);
            this.ImageButtonEight.CheckedChanged += new System.EventHandler(this.ApplyMedianFilter);
            this.ImageButtonNine.CheckedChanged += new System.EventHandler(this.ApplyMaximumFilter);
            this.ImageButtonTen.CheckedChanged += new System.EventHandler(this.ApplyGlowBorder);
            this.SizeButtonTen.CheckedChanged += new System.EventHandler(this.ApplyBendEffect);
            this.SizeButtonSixteen.CheckedChanged += new System.EventHandler(this.ApplyPunchEffect);
            this.SizeButtonSeventeen.CheckedChanged += new System.EventHandler(this.ApplyDiceEffect);
            this.SizeButtonEighteen.CheckedChanged += new System.EventHandler(this.ApplyPuzzleEffect);
            this.SizeButtonNineteen.CheckedChanged += new System.EventHandler(this.ApplyPlasmaEffect);
            this.SizeButtonTwenty.CheckedChanged += new System.EventHandler(this.ApplyLensFlareEffect);
            this.SizeButtonTwentyOne.CheckedChanged += new System.EventHandler(this.ApplyEdgeDetectorEffect);
            this.SizeButtonTwentyTwo.CheckedChanged += new System.EventHandler(this.ApplyZoomWaveEffect);
            this.SizeButtonTwentyThree.CheckedChanged += new System.EventHandler(this.ApplyVignetteEffect);
            this.SizeButtonTwentyFour.CheckedChanged += new System.EventHandler(this.ApplyCloudsEffect);
            this.SizeButtonTwentyFive.CheckedChanged += new System.EventHandler(this.ApplyZigZagEffect);
            this.SizeButtonTwentySix.CheckedChanged += new System.EventHandler(this.ApplyPixelateEffect);
            this.SizeButtonTwentySeven.CheckedChanged += new System.EventHandler(this.ApplyRingEffect);
            this.SizeButtonTwentyEight.CheckedChanged += new System.EventHandler(this.ApplyDiffuseGlowEffect);
            this.SizeButtonTwentyNine.CheckedChanged += new System.EventHandler(this.ApplyMotionBlurEffect);
            this.SizeButtonThirty.CheckedChanged += new System.EventHandler(this.ApplyPlaneEffect);
            this.SizeButtonThirtyOne.CheckedChanged += new System.EventHandler(this.ApplyRomanMosaicEffect);
            this.SizeButtonThirtyTwo.CheckedChanged += new System.EventHandler(this.ApplyFourSliderEffect);
            this.SizeButtonThirtyFour.CheckedChanged += new System.EventHandler(this.ApplyRadialWaveEffect);
            this.SizeButtonThirtyFive.CheckedChanged += new System.EventHandler(this.ApplyBriskTextureEffect);
            // The ripple panel reads no check of its button, so it opens on the click, not on each check change.
            this.SizeButtonForty.Click += new System.EventHandler(this.ApplyRippleEffect);
            // The buttons above the effects list scroll it to its first, second and third group.
            this.ToolButtonOne.Click += new System.EventHandler(this.OnFirstGroupItemsClick);
            this.ToolButtonTwo.Click += new System.EventHandler(this.OnSecondGroupItemsClick);
            this.ToolButtonThree.Click += new System.EventHandler(this.OnThirdGroupItemsClick);
            this.alphaBlendButton.CheckedChanged += new System.EventHandler(this.AlphaBlendItem_Click);
            this.SizeButtonOne.Click += new System.EventHandler(this.SelectDragModeNone);
            this.SizeButtonTwo.Click += new System.EventHandler(this.SelectDragModeFirst);
            this.SizeButtonThree.Click += new System.EventHandler(this.SelectDragModeSecond);
            this.SizeButtonFour.Click += new System.EventHandler(this.SelectDragModeThird);
            this.rbnTabImage.Click += new System.EventHandler(this.OnThreeDTextClick);
            this.rbnTab3dText.Click += new System.EventHandler(this.OnThreeDTextTabSelected);
            this.rbnTabSlideDesigner.Click += new System.EventHandler(this.ActivateTextTab);
            this.rbnTabLibrary.Click += new System.EventHandler(this.ActivateAlternateTextTab);
            this.FontRibbonTab.Click += new System.EventHandler(this.OnThreeDTabChecked);
            this.ViewRibbonTab.Click += new System.EventHandler(this.CheckItemAndActivate);
            this.MainRibbon.Resize += new System.EventHandler(this.OnRibbonResized);
            this.Load += new System.EventHandler(this.CheckLicenseOnLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveSettingsOnClose);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.HistogramBar.Resize += new System.EventHandler(this.OnControlsResized);
            this.HistogramHost.SizeChanged += new System.EventHandler(this.OnPanelSizeChanged);
            this.HistogramHost.Resize += new System.EventHandler(this.OnHistogramResize);
            this.pnlHistogram.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHistogramPaint);
            this.pnlHistogram.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnHistogramMouseMove);
            this.ComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.OnHistogramRefresh);
            this.AnimationTimer.Tick += new System.EventHandler(this.OnProgressTimerTick);
            this.ForeColorPicker.SelectedColorChanged += new System.EventHandler(this.OnColorSelected);
            this.ForeColorPicker.ColorPreview += new DevComponents.DotNetBar.ColorPreviewEventHandler(this.OnColorPreview);
            this.ColorCommand.Executed += new System.EventHandler(this.ApplyColorSchemeCommand);
            this.WidthTextBox.TextChanged += new System.EventHandler(this.CopyTextToViewer);
            this.fontCombox.SelectedIndexChanged += new System.EventHandler(this.ChangeViewerFont);
            this.AdjustSliderTwo.ValueChanged += new System.EventHandler(this.OnRotationChanged);
            this.ListSlider.ValueChanged += new System.EventHandler(this.OnElevationChanged);
            this.AdjustSliderOne.ValueChanged += new System.EventHandler(this.OnTransparencyChanged);
            this.ListButtonFive.Click += new System.EventHandler(this.OnLightingToggleClick);
            this.ListButtonSix.Click += new System.EventHandler(this.OnLightingSettingsClick);
            this.threeDButtonOne.Click += new System.EventHandler(this.HandleImport3DTextClick);
            this.threeDButtonTwo.Click += new System.EventHandler(this.HandleAdd3DTextPngClick);
            this.textButtonOne.Click += new System.EventHandler(this.SaveThreeDTextAndMinimize);
            this.ListButtonOne.Click += new System.EventHandler(this.NudgeOffsetXLeft);
            this.ListButtonTwo.Click += new System.EventHandler(this.NudgeOffsetXRight);
            this.ListButtonThree.Click += new System.EventHandler(this.NudgeOffsetYUp);
            this.ListButtonFour.Click += new System.EventHandler(this.NudgeOffsetYDown);
            this.textButtonTwo.Click += new System.EventHandler(this.ResetViewerOffsets);
            this.m_vOriginalViewerZoom.ValueChanged += new System.EventHandler(this.OnZoomChanged);
            this.FontSizeSlider.ValueChanged += new System.EventHandler(this.ZoomButtonClick);
            this.zoomComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnZoomTextKeyPress);
            this.zoomComboBox.TextChanged += new System.EventHandler(this.OnInvalidTextEntered);
            this.zoomOutItem.Click += new System.EventHandler(this.OnZoomOutClick);
            this.zoomInItem.Click += new System.EventHandler(this.OnZoomInClick);
            this.zoomRectangleItem.Click += new System.EventHandler(this.OnZoomRectangleClick);
            this.navigatorButton.Click += new System.EventHandler(this.OnPanClick);
            this.navigatorButtonTwo.Click += new System.EventHandler(this.OnNoNavigatorClick);
            this.borderHeightInput.ValueChanged += new System.EventHandler(this.OnWidthChanged);
            this.borderWidthInput.ValueChanged += new System.EventHandler(this.OnHeightChanged);
            this.ViewRadioButtonThree.CheckedChanged += new System.EventHandler(this.OnNoResizeChecked);
            this.ViewRadioButtonTwo.CheckedChanged += new System.EventHandler(this.OnFitSizeChecked);
            this.ListRadioButton.CheckedChanged += new System.EventHandler(this.OnManualSizeChecked);
            this.ViewRadioButtonOne.CheckedChanged += new System.EventHandler(this.OnCustomSizeChecked);
            this.FontTextBox.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            this.FontTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnSearchKeyPress);
            this.FontButtonX.Click += new System.EventHandler(this.OnFindNextClick);
            this.ViewButtonNine.Click += new System.EventHandler(this.OnHelpModeSelected);
            this.btnBack.Click += new System.EventHandler(this.NavigateHelpBack);
            this.btnForward.Click += new System.EventHandler(this.NavigateHelpForward);
            this.panelToggleButton.Click += new System.EventHandler(this.OnTogglePanelVisibility);
            this.btnSlideLeft.Click += new System.EventHandler(this.ScrollBackgroundLeft);
            this.btnSlideRight.Click += new System.EventHandler(this.ScrollBackgroundRight);
            this.ViewButtonEleven.Click += new System.EventHandler(this.OnHelpIndexClick);
            this.ViewButtonTwelve.Click += new System.EventHandler(this.OnHelpSearchClick);
            this.ViewButtonThirteen.Click += new System.EventHandler(this.OnHelpContentsClick);
            this.ViewButtonFourteen.Click += new System.EventHandler(this.OnHelpOverviewClick);
            this.ViewButtonTen.Click += new System.EventHandler(this.OnHelpUrlClick);
            this.ViewButtonSeven.Click += new System.EventHandler(this.OnLaunchGuideClick);
            this.ViewButtonEight.Click += new System.EventHandler(this.OnOpenDocumentClick);
            this.ViewButtonSeventeen.Click += new System.EventHandler(this.OnPreferencesClicked);
            this.ViewButtonFifteen.Click += new System.EventHandler(this.OnShowTipsClick);
            this.ViewButtonSixteen.Click += new System.EventHandler(this.OnAboutClick);
            this.libraryItemOne.Click += new System.EventHandler(this.OnShowSplashClick);
            this.recentItemOne.Click += new System.EventHandler(this.OnPreviewItemClicked);
            this.recentItemTwo.Click += new System.EventHandler(this.OnSecondPreviewItemClicked);
            this.recentItemThree.Click += new System.EventHandler(this.OnSlideImageItemClick);
            this.imageOpenButton.Click += new System.EventHandler(this.OnTextStyleOneClick);
            this.imageSaveButton.Click += new System.EventHandler(this.OnTextStyleTwoClick);
            this.imageCloseButton.Click += new System.EventHandler(this.OnTextStyleThreeClick);
            this.effectItemOne.Click += new System.EventHandler(this.OnEffectOneClick);
            this.effectItemTwo.Click += new System.EventHandler(this.OnEffectTwoClick);
            this.effectItemThree.Click += new System.EventHandler(this.OnEffectThreeClick);
            this.ListExpandablePanelOne.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPanelOneExpandedChanged);
            this.ListExpandablePanelTwo.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPanelTwoExpandedChanged);
            this.panelThree.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.OnPanelExpandedChanged);
            this.ListBoxOne.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnListBoxOneDrawItem);
            this.folderListBox.SelectedIndexChanged += new System.EventHandler(this.LoadTemplateFolder);
            this.ListBoxTwo.SelectedIndexChanged += new System.EventHandler(this.OnRootFolderSelected);
            this.backgroundSourceList.SelectedIndexChanged += new System.EventHandler(this.LoadTemplateImages);
            this.ListBoxOne.SelectedIndexChanged += new System.EventHandler(this.HandleRefreshClick);
            this.ProgressListBox.SelectedIndexChanged += new System.EventHandler(this.LoadThumbnails);
            this.rasterImageList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnImageListMouseDown);
            this.rasterImageList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnImageListKeyDown);
            this.PopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateMenuState);
            this.menuItemSlideClose.Click += new System.EventHandler(this.DeleteSelectedImage);
            this.PopupMenuItemOne.Click += new System.EventHandler(this.OnAddFavouriteClicked);
            this.PopupMenuItemTwo.Click += new System.EventHandler(this.OnImageTransparencyClicked);
            this.PopupMenuItemThree.Click += new System.EventHandler(this.OnUpdateSlidePreviewClick);
            this.PopupMenuItemFour.Click += new System.EventHandler(this.OnApplyPendingFolderClick);
            this.activeButtonItem.Click += new System.EventHandler(this.OnImageObjectClick);
            this.layerContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnLayerMenuOpening);
            // The layer list's menu, in the order of its handlers: shift up, shift down, delete, save, load.
            this.ContextMenuItemOne.Click += new System.EventHandler(this.OnAddLayerClick);
            this.ContextMenuItemTwo.Click += new System.EventHandler(this.OnDeleteLayerClick);
            this.ContextMenuItemThree.Click += new System.EventHandler(this.OnLayerMoveClick);
            this.ContextMenuItemFour.Click += new System.EventHandler(this.OnSaveLayerClick);
            this.ContextMenuItemFive.Click += new System.EventHandler(this.OnLoadLayerClick);
            // The shape tools; each names its object (and layer) by its Tag.
            this.ImageButtonEleven.Click += new System.EventHandler(this.OnRectangleShapeClick);
            this.ImageButtonTwelve.Click += new System.EventHandler(this.OnEllipseShapeClick);
            this.ImageButtonThirteen.Click += new System.EventHandler(this.OnLineShapeClick);
            this.ImageButtonFourteen.Click += new System.EventHandler(this.OnPolyLineShapeClick);
            this.ImageButtonFifteen.Click += new System.EventHandler(this.OnTextObjectClick);
            this.ImageButtonSixteen.Click += new System.EventHandler(this.OnAddImageClick);
            this.ImageButtonSeventeen.Click += new System.EventHandler(this.OnSaveLayersToSlide);
            this.borderButtonOne.Click += new System.EventHandler(this.OnNewStandardLayoutClick);
            this.borderButtonTwo.Click += new System.EventHandler(this.OnNewFullHdLayoutClick);
            this.imageContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnTabChanging);
            this.listContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            this.fillTypeCombo.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectionChanged);
            this.gradientStartColorPicker.SelectedColorChanged += new System.EventHandler(this.OnBackgroundColorSelected);
            this.gradientEndColorPicker.SelectedColorChanged += new System.EventHandler(this.OnSecondaryBackgroundColorSelected);
            this.ViewColorPicker.SelectedColorChanged += new System.EventHandler(this.ResetFillAndUpdate);
            this.ProgressIntegerInput.ValueChanged += new System.EventHandler(this.OnRefreshToolState);
            this.gradientAngleInput.ValueChanged += new System.EventHandler(this.OnSettingsMenuClick);
            this.ProgressComboBox.SelectedIndexChanged += new System.EventHandler(this.SyncListSelectionToSettings);
            this.ListComboBox.SelectedIndexChanged += new System.EventHandler(this.SyncTabSlideDesignerSelection);
            this.FlipButton.Click += new System.EventHandler(this.OnTabChanged);
            this.redoButton.Click += new System.EventHandler(this.RefreshTabState);
            this.SlideButtonOne.Click += new System.EventHandler(this.OnLibraryTabChecked);
            this.SlideButtonTwo.Click += new System.EventHandler(this.OnSlideTabChecked);
            this.SlideButtonThree.Click += new System.EventHandler(this.ApplyClick);
            this.SlideButtonFour.Click += new System.EventHandler(this.ApplyBackgroundClick);
            this.slideDesignerButton.Click += new System.EventHandler(this.SaveClick);
            this.AdjustButtonThree.Click += new System.EventHandler(this.OnResizeClick);
            this.AdjustButtonFour.Click += new System.EventHandler(this.StartCropMode);
            this.AdjustButtonFive.Click += new System.EventHandler(this.OnFlipHorizontalClicked);
            this.AdjustButtonSix.Click += new System.EventHandler(this.OnFlipVerticalClicked);
            this.RotateButton.Click += new System.EventHandler(this.OnRotateRightClicked);
            this.ViewButtonEighteen.Click += new System.EventHandler(this.OnFitViewerClicked);
            this.btnZoomOut.Click += new System.EventHandler(this.OnActualSizeClicked);
            this.btnZoomCalculate.Click += new System.EventHandler(this.OnFitPageClicked);
            this.AdjustButtonFourteen.Click += new System.EventHandler(this.OnView1024Click);
            this.AdjustButtonFifteen.Click += new System.EventHandler(this.OnView1080Click);
            this.ProgressButtonFour.Click += new System.EventHandler(this.OnPowerPointMenuClick);
            this.ProgressButtonFive.Click += new System.EventHandler(this.OnAcquireScanClick);
            this.ProgressButtonOne.Click += new System.EventHandler(this.OnCaptureOptionsClick);
            this.ProgressButtonTwo.Click += new System.EventHandler(this.OnAreaOptionsClick);
            this.ProgressButtonEight.Click += new System.EventHandler(this.SelectTwainSource);
            // Each tool button runs the mode UpdateInteractiveModeState checks it for: the rectangle region, the
            // ellipse region, no mode, pan and the floater.
            this.OkButton.Click += new System.EventHandler(this.SetArrowInteractiveMode);
            this.CancelButton.Click += new System.EventHandler(this.SetRectangleSelectMode);
            this.ProgressButtonXThree.Click += new System.EventHandler(this.SetEllipseSelectMode);
            this.ProgressButtonXFour.Click += new System.EventHandler(this.SetPanMode);
            this.ProgressButtonX.Click += new System.EventHandler(this.ResetZoomAndSelection);
            this.rbntabZoom.Click += new System.EventHandler(this.EnableFloaterMove);
            this.CutButton.Click += new System.EventHandler(this.OnEditClicked);
            this.CopyButton.Click += new System.EventHandler(this.OnCutClicked);
            this.PasteButton.Click += new System.EventHandler(this.OnPasteClicked);
            this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
            this.PrintButton.Click += new System.EventHandler(this.OnPrintButtonClick);
            this.SaveButton.Click += new System.EventHandler(this.SaveCurrentImageClick);
            this.OpenButton.Click += new System.EventHandler(this.ConfirmAndOpenFile);
            this.SaveAsButton.Click += new System.EventHandler(this.OnSaveAsButtonClick);
            this.NewButton.Click += new System.EventHandler(this.OnRibbonTabChecked);
            this.chbKeepImageSize.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ToggleViewType);
            this.ResumeLayout(false);
        }
    }
}
