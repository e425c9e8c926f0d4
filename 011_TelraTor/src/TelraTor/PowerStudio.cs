/*
 * Declares the state of a ribbon window derived from DevComponents DotNetBar's
 * Office2007RibbonForm. The state covers flags and counters, LEADTOOLS raster images, codecs,
 * TWAIN and screen-capture settings, Aurigma Graphics Mill bitmaps and viewers, effect objects,
 * and several hundred DotNetBar and Windows Forms controls. No field has an initializer, so every
 * reference starts null, every bool false, every number zero and every struct at its default until
 * code assigns it. All shared state lives in these instance fields, so every method of the form
 * sees the same values, and other classes holding the form can also change the public and internal
 * fields. The only method declared here is a kernel32 import that writes a key into a profile
 * (INI) file.
 */
namespace TelraTor
{
	using System.Runtime.InteropServices;

	public sealed partial class PowerStudio : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// Starts false because it has no initializer. A flag like this stays meaningful only if
		/// every path that sets it to true also resets it, including paths that leave through an
		/// exception, so clearing it belongs in a finally block.
		/// </summary>
		private bool IsBusy;
		/// <summary>
		/// Holds an eOffice2007ColorScheme enum value. With no initializer it starts at the enum's
		/// zero value, whichever member that is, not at the scheme the ribbon is showing.
		/// </summary>
		private DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme ColorScheme;
		/// <summary>
		/// LEADTOOLS codec object for reading and writing raster files. It is null until
		/// constructed, so any load or save through it before then throws NullReferenceException.
		/// </summary>
		private Leadtools.Codecs.RasterCodecs rasterCodecs;
		/// <summary>
		/// Independent of IsWorkspaceDirty further down. Setting one never updates the other, so a
		/// check for unsaved work has to read the flag it actually means.
		/// </summary>
		private bool IsDirty;
		/// <summary>
		/// Integer zoom value starting at 0, as do ThreeDZoomvalue and BGZoomValue. Used as a
		/// divisor while still 0, any of them throws DivideByZeroException, whereas the float
		/// ZoomFactor would give Infinity or NaN instead.
		/// </summary>
		private int ZoomLevel;
		/// <summary>
		/// ImageWidth and ImageHeight are plain ints, so their product overflows above
		/// 2,147,483,647. For example, 50000 × 50000 = 2,500,000,000 wraps to a negative number in
		/// the default unchecked context, so a pixel or byte count built from them should be
		/// widened to long first.
		/// </summary>
		private int ImageWidth;
		private int ImageHeight;
		private bool IsPreviewing;
		/// <summary>
		/// Null until an array is assigned, so indexing it or reading Length before then throws
		/// NullReferenceException. Once assigned, valid indices run from 0 to Length - 1, for
		/// example 0 to 255 for a 256-entry array.
		/// </summary>
		private int[] HistogramBins;
		/// <summary>
		/// PageNumber and PageCount both start at 0. Nothing here fixes whether pages count from 0
		/// or 1, so every comparison between them has to use the same convention.
		/// </summary>
		private int PageNumber;
		private int PageCount;
		private int SelectedLayer;
		/// <summary>
		/// A PrintDocument prints by raising PrintPage once per page. It stops after the first call
		/// whose handler leaves e.HasMorePages false, so multi-page output depends on the handler
		/// setting it to true for every page but the last.
		/// </summary>
		private System.Drawing.Printing.PrintDocument Printer;
		/// <summary>
		/// PrinterSettings.Copies is a short, so passing this int there needs a cast, and only
		/// values up to 32,767 survive it. For example, 40,000 cast to short becomes -25,536 in
		/// unchecked code.
		/// </summary>
		private int PrintCopies;
		/// <summary>
		/// Shares its name with the Windows Forms PrintDialog type but holds a PrintImageDialog.
		/// Inside this class the bare name PrintDialog means this field, so the framework dialog
		/// needs its full System.Windows.Forms name.
		/// </summary>
		private PrintImageDialog PrintDialog;
		/// <summary>
		/// Has the same declared type as FilterOptions below, but the two are separate references.
		/// Configuring the object behind one leaves the other untouched unless both point at the
		/// same instance.
		/// </summary>
		private Support.CaptureHost EffectOptions;
		/// <summary>
		/// The name says filter options, but the declared type is Support.CaptureHost.
		/// </summary>
		private Support.CaptureHost FilterOptions;
		/// <summary>
		/// IsCapturing and IsCaptureMode are two independent flags. Nothing ties their values
		/// together, so reading one says nothing about the other.
		/// </summary>
		private bool IsCapturing;
		/// <summary>
		/// This and the next two LEADTOOLS screen-capture fields are enums that start at each
		/// enum's zero value until assigned. They do not start at any value chosen by the capture
		/// engine.
		/// </summary>
		private Leadtools.ScreenCapture.ScreenCaptureAreaType CaptureAreaType;
		private Leadtools.ScreenCapture.ScreenCaptureAreaLineStyle CaptureLineStyle;
		private Leadtools.ScreenCapture.ScreenCaptureAreaFillPattern CaptureFillPattern;
		/// <summary>
		/// Starts null. String concatenation treats null as empty, so StatusText + " ready" works,
		/// but calling a member such as Length or Trim before assignment throws
		/// NullReferenceException.
		/// </summary>
		private string StatusText;
		/// <summary>
		/// Null until an NLabel instance is created and assigned, so every member access before
		/// that throws NullReferenceException.
		/// </summary>
		private N3DTEXTLib.NLabel TextLabel3D;
		private bool IsTextVisible;
		/// <summary>
		/// IsGridShown and ShowGrid further down are separate flags with no link between them. Code
		/// that shows or hides a grid has to update whichever one the readers of that state check.
		/// </summary>
		private bool IsGridShown;
		private bool IsRotating;
		private bool IsMirrored;
		private bool IsInverted;
		private bool IsSelectionActive;
		private int BrightnessValue;
		/// <summary>
		/// Declared as Support.ErrorReporter, the same type as errorReporter on the next line. The
		/// two fields hold separate references unless code assigns both the same object.
		/// </summary>
		private Support.ErrorReporter PreviewBitmap;
		private Support.ErrorReporter errorReporter;
		/// <summary>
		/// Typed as Support.BackgroundImageManager and null until assigned.
		/// </summary>
		private Support.BackgroundImageManager RenderSurface;
		private TelraTor.Class.clsGeneral GeneralHelper;
		private bool IsOpeningFile;
		/// <summary>
		/// LEADTOOLS open dialog, separate from the Windows Forms OpenFileDialog field further
		/// down. Each is its own object with its own settings and its own result.
		/// </summary>
		private Leadtools.WinForms.CommonDialogs.File.RasterOpenDialog OpenImageDialog;
		private bool IsTwainReady;
		private bool ShowGrid;
		/// <summary>
		/// This field and each effect field after it through alphaBlendEffect start null, so each
		/// needs an instance assigned before use. Reusing one instance keeps whatever state that
		/// object already holds from its last use.
		/// </summary>
		private AddNoisecs NoiseEffect;
		private FourSliderOnly FourSliderEffect;
		private LensFlare LensFlareEffect;
		private Plane PlaneEffect;
		private ZigZag ZigZagEffect;
		private DrawStarcntrl StarDrawControl;
		private BriskTexturee BriskTextureEffect;
		/// <summary>
		/// ImageFlipEffect and FlipImageEffect are both declared as FlipImage but are two distinct
		/// fields. Assigning or configuring one does not affect the other, so every place that
		/// expects the same object must use the same field.
		/// </summary>
		private FlipImage ImageFlipEffect;
		private FlipImage FlipImageEffect;
		private TwoSliders TwoSliderEffect;
		private Vignnet VignetteEffect;
		private ThreeSliders ThreeSliderEffect;
		private OverLay overLayEffect;
		private UnderlayEffect underlayEffect;
		private MaskTransformEffect maskTransformEffect;
		/// <summary>
		/// BendFirst and BendSecond, like the four ZoomBlur fields below, are independent
		/// references of one type. Each starts null and none shares state with another unless they
		/// are set to the same instance.
		/// </summary>
		private Bend BendFirst;
		private Bend BendSecond;
		private RingEffect RingPattern;
		private ZoomBlur ZoomBlurFirst;
		private ZoomBlur ZoomBlurSecond;
		private ZoomBlur ZoomBlurThird;
		private ZoomBlur ZoomBlurFourth;
		private waterDropEffect WaterDrop;
		private PixelateEffect PixelateFilter;
		private SwirlEffect SwirlFilter;
		private AlphaBlend alphaBlendEffect;
		/// <summary>
		/// Public, so any class holding the form can read it or replace the reference itself.
		/// Replacing it only changes what this field points to; it neither moves nor disposes the
		/// previous object.
		/// </summary>
		public PowerstudioViewers psviewer;
		/// <summary>
		/// Public int that starts at 0 and that other classes can write directly. If incremented
		/// past 2,147,483,647 it wraps to -2,147,483,648 in the default unchecked context.
		/// </summary>
		public int ThreeDClickCount;
		private string OpenedFileName;
		private string SavedFileName;
		/// <summary>
		/// A FileStream keeps an operating-system file handle until it is closed or disposed. While
		/// it is open, other opens that conflict with its sharing mode fail with IOException, so
		/// whoever opens a stream into this field or OutputStream owns closing it.
		/// </summary>
		private System.IO.FileStream LogStream;
		/// <summary>
		/// Starts null. Path.Combine throws ArgumentNullException when any part is null, so paths
		/// built from this field or the file-name fields need those fields assigned first.
		/// </summary>
		private string TempFolder;
		/// <summary>
		/// MouseX and MouseY start at 0, so before the first update they read as the top-left
		/// corner (0, 0) rather than as no position at all.
		/// </summary>
		private int MouseX;
		private int MouseY;
		private NewImage NewImageForm;
		private bool IsNewImage;
		/// <summary>
		/// Starts false like every bool here. A first-run check relying on it works only if some
		/// code sets it to true before the check.
		/// </summary>
		private bool IsFirstRun;
		private int SliderValue;
		/// <summary>
		/// ThreeDZoomvalue and BGZoomValue are public ints that other classes may set to any int,
		/// including zero or negative values. Code reading them cannot assume a positive zoom
		/// without checking.
		/// </summary>
		public int ThreeDZoomvalue;
		public int BGZoomValue;
		private DrawStage UndoHistory;
		private int ActiveTab;
		/// <summary>
		/// This private field hides the ForeColor property inherited from Control, so inside this
		/// class the bare name refers to the field. Assigning it does not change the form's own
		/// foreground colour, which stays reachable as base.ForeColor. The field starts as
		/// Color.Empty.
		/// </summary>
		private System.Drawing.Color ForeColor;
		/// <summary>
		/// Hides the inherited BackColor property in the same way. Color.Empty is neither
		/// Transparent nor Black: Color.Empty.IsEmpty is true, while a colour built with
		/// FromArgb(0, 0, 0, 0) is not empty.
		/// </summary>
		private System.Drawing.Color BackColor;
		/// <summary>
		/// IsDragging, IsPanning and IsZooming are separate flags, and nothing here stops two of
		/// them being true at once. Mouse handlers that branch on them must decide which one wins.
		/// </summary>
		private bool IsDragging;
		/// <summary>
		/// DragStartPoint and DragEndPoint start at (0, 0). A rectangle from two drag points takes
		/// the smaller coordinates as origin and the absolute differences as size: start (50, 40)
		/// and end (10, 20) give X 10, Y 20, width 40, height 20, whereas Rectangle.FromLTRB(50,
		/// 40, 10, 20) gives width -40 and height -20.
		/// </summary>
		private System.Drawing.Point DragStartPoint;
		private System.Drawing.Point DragEndPoint;
		/// <summary>
		/// Starts as Rectangle.Empty, whose IsEmpty is true. System.Drawing.Rectangle accepts zero
		/// or negative sizes without complaint, so an empty or inverted selection must be tested
		/// for explicitly.
		/// </summary>
		private System.Drawing.Rectangle SelectionRect;
		private AddLayers AddLayersEffect;
		private bool IsMaskEnabled;
		private bool IsAutoSave;
		private bool IsPanning;
		private bool IsZooming;
		/// <summary>
		/// MinValue, MaxValue and StepValue all start at 0, giving an empty range with a zero step.
		/// A loop that adds StepValue each pass never advances while the step is 0, and a range
		/// check with MinValue above MaxValue accepts nothing.
		/// </summary>
		private int MinValue;
		private int MaxValue;
		private int StepValue;
		/// <summary>
		/// IsHistogramVisible, IsRulerVisible and IsToolbarVisible, listed below, start false and
		/// are not bound to any control's Visible property. They describe the screen only if code
		/// updates them together with the controls.
		/// </summary>
		private bool IsColorPicking;
		private bool IsHistogramVisible;
		private bool IsRulerVisible;
		private bool IsToolbarVisible;
		/// <summary>
		/// FileInfo reads a file's attributes on the first use of a property such as Length or
		/// Exists and keeps those values until Refresh is called. A file written after that first
		/// read can still report its old size; this holds for OutputFileInfo and TempFileInfo too.
		/// </summary>
		private System.IO.FileInfo SourceFileInfo;
		private System.IO.FileInfo OutputFileInfo;
		private System.IO.FileStream OutputStream;
		private float ZoomFactor;
		private System.IO.FileInfo TempFileInfo;
		private bool IsSaving;
		private bool IsPrinting;
		private bool IsCropping;
		private bool IsRedrawPending;
		private TextSettings TextOptions;
		/// <summary>
		/// IsTextEditing and IsEditingText further down are two different fields, each starting
		/// false. Neither follows the other, so reads and writes of this state must stick to one of
		/// them.
		/// </summary>
		private bool IsTextEditing;
		/// <summary>
		/// GraphicsBitmap, ThumbnailBitmap and trialBanner are separate Graphics Mill bitmaps,
		/// which are disposable. Overwriting one of these fields does not release the bitmap it
		/// held, so the old one should be disposed first unless another field still refers to it.
		/// </summary>
		private Aurigma.GraphicsMill.Bitmap GraphicsBitmap;
		/// <summary>
		/// Null until a Graphics Mill histogram is assigned, so reading it before then throws
		/// NullReferenceException.
		/// </summary>
		private Aurigma.GraphicsMill.Histogram GraphicsHistogram;
		private System.Drawing.Color HighlightColor;
		private Aurigma.GraphicsMill.Bitmap ThumbnailBitmap;
		/// <summary>
		/// CurrentImage and ScreenImage are separate LEADTOOLS RasterImage references. A
		/// RasterImage is disposable and must not be used after disposal, so a field still pointing
		/// at a disposed image has to be reassigned or set to null.
		/// </summary>
		private Leadtools.RasterImage CurrentImage;
		private Leadtools.RasterPaintProperties PaintProperties;
		/// <summary>
		/// CurrentFileName, OpenedFileName and SavedFileName are three independent strings. Each
		/// starts null, and none is updated when another changes.
		/// </summary>
		private string CurrentFileName;
		private bool IsLayerVisible;
		private bool IsHovering;
		private bool IsEditingText;
		private bool IsWorkspaceDirty;
		/// <summary>
		/// LEADTOOLS TWAIN session, null until created. It sits beside three separate TWAIN flags,
		/// IsTwainReady, IsTwainAcquiring and the public IsAquireTwain, which nothing here keeps in
		/// step.
		/// </summary>
		private Leadtools.Twain.TwainSession ScannerSession;
		private bool IsTwainAcquiring;
		/// <summary>
		/// Public TwainTransferMechanism enum. With no initializer it holds the enum's zero value
		/// until code assigns one of its members.
		/// </summary>
		public Leadtools.Twain.TwainTransferMechanism _transferMode;
		private int ScanCount;
		private Aurigma.GraphicsMill.Bitmap trialBanner;
		/// <summary>
		/// ContrastValue, HueValue and SaturationValue, like BrightnessValue above, are unbounded
		/// ints starting at 0. Any range they must stay within has to be enforced wherever they are
		/// set.
		/// </summary>
		private int ContrastValue;
		private int HueValue;
		private int SaturationValue;
		private bool IsAutoAdjust;
		private Leadtools.RasterImage ScreenImage;
		public bool IsAquireTwain;
		private ScreenCaptureAlert CaptureAlert;
		private bool IsCaptureMode;
		private bool IsSnapEnabled;
		private bool IsSelectionLocked;
		private bool IsFocusSet;
		private bool IsLoadingComplete;
		private bool IsHighlighted;
		private bool IsLayerLocked;
		/// <summary>
		/// Disposing a System.ComponentModel.Container disposes each component added to it. A
		/// component registered here is released along with the container, while one never added
		/// must be disposed on its own.
		/// </summary>
		private System.ComponentModel.IContainer Components;
		/// <summary>
		/// The ribbon and every control field from here on only reference DotNetBar or Windows
		/// Forms objects. Assigning a new object to one of these fields neither adds it to the
		/// form's Controls nor removes the old one from the window.
		/// </summary>
		private DevComponents.DotNetBar.RibbonControl MainRibbon;
		private DevComponents.DotNetBar.RibbonPanel MainRibbonPanel;
		private DevComponents.DotNetBar.Office2007StartButton StartButton;
		private DevComponents.DotNetBar.ItemContainer FileItemContainer;
		private DevComponents.DotNetBar.ItemContainer EditItemContainer;
		private DevComponents.DotNetBar.ItemContainer ViewItemContainer;
		private DevComponents.DotNetBar.ButtonItem NewButton;
		private DevComponents.DotNetBar.ButtonItem OpenButton;
		private DevComponents.DotNetBar.ButtonItem SaveButton;
		private DevComponents.DotNetBar.ButtonItem SaveAsButton;
		private DevComponents.DotNetBar.ButtonItem PrintButton;
		private DevComponents.DotNetBar.ButtonItem ExitButton;
		private DevComponents.DotNetBar.GalleryContainer StyleGallery;
		/// <summary>
		/// StatusLabel is a control, while StatusText is a plain string field. Changing the string
		/// does not update the label; the label changes only when its Text is set.
		/// </summary>
		private DevComponents.DotNetBar.LabelItem StatusLabel;
		private DevComponents.DotNetBar.ButtonItem UndoButton;
		private DevComponents.DotNetBar.ButtonItem RedoButton;
		private DevComponents.DotNetBar.ButtonItem CutButton;
		private DevComponents.DotNetBar.ButtonItem CopyButton;
		private DevComponents.DotNetBar.ItemContainer PasteItemContainer;
		private DevComponents.DotNetBar.ButtonItem PasteButton;
		private DevComponents.DotNetBar.ButtonItem DeleteButton;
		private DevComponents.DotNetBar.ButtonItem SelectAllButton;
		private DevComponents.DotNetBar.ButtonItem RotateButton;
		private DevComponents.DotNetBar.ButtonItem FlipButton;
		private DevComponents.DotNetBar.Bar ToolBar;
		private DevComponents.DotNetBar.LabelItem ZoomLabel;
		private DevComponents.DotNetBar.ItemContainer ZoomItemContainer;
		private DevComponents.DotNetBar.ItemContainer ToolItemContainer;
		/// <summary>
		/// Internal, so any class in the same assembly can change this label. Like every Windows
		/// Forms control it must only be touched on the thread that created it; other threads have
		/// to go through Invoke or BeginInvoke.
		/// </summary>
		internal DevComponents.DotNetBar.LabelItem PositionLabel;
		private DevComponents.DotNetBar.ButtonItem ColorButton;
		private DevComponents.DotNetBar.Command ColorCommand;
		private DevComponents.DotNetBar.ButtonItem ShapeButton;
		private DevComponents.DotNetBar.ButtonItem LineButton;
		private DevComponents.DotNetBar.ButtonItem FillButton;
		private DevComponents.DotNetBar.ColorPickerDropDown ForeColorPicker;
		private DevComponents.DotNetBar.SuperTooltip MainTooltip;
		/// <summary>
		/// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
		/// handlers may touch controls directly. Ticks are delayed while that thread is busy and
		/// are accurate only to about 55 milliseconds, and nothing fires until Enabled is true or
		/// Start is called.
		/// </summary>
		private System.Windows.Forms.Timer AnimationTimer;
		private DevComponents.DotNetBar.RibbonBar EffectsRibbonBar;
		/// <summary>
		/// The thirteen gallery groups, One through Thirteen, are separate fields rather than an
		/// array. Code that walks them has to name each one.
		/// </summary>
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryOne;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryTwo;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryThree;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryFour;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryFive;
		private DevComponents.DotNetBar.GalleryGroup EffectGallerySix;
		private DevComponents.DotNetBar.GalleryGroup EffectGallerySeven;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryEight;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryNine;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryTen;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryEleven;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryTwelve;
		private DevComponents.DotNetBar.GalleryGroup EffectGalleryThirteen;
		private System.Windows.Forms.Panel LeftPanel;
		private System.Windows.Forms.Panel RightPanel;
		private DevComponents.DotNetBar.ItemPanel LeftItemPanel;
		private DevComponents.DotNetBar.ItemPanel RightItemPanel;
		/// <summary>
		/// A Windows Forms Splitter resizes the docked control that comes just before it in the
		/// docking order. LeftSplitter and RightSplitter resize the intended panels only when each
		/// is docked right next to its panel.
		/// </summary>
		private System.Windows.Forms.Splitter LeftSplitter;
		private System.Windows.Forms.Splitter RightSplitter;
		private DevComponents.DotNetBar.ButtonItem ToolButtonOne;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwo;
		private DevComponents.DotNetBar.ButtonItem ToolButtonThree;
		private DevComponents.DotNetBar.ButtonItem ToolButtonFour;
		private DevComponents.DotNetBar.ButtonItem ToolButtonFive;
		private DevComponents.DotNetBar.ButtonItem ToolButtonSix;
		private DevComponents.DotNetBar.ButtonItem ToolButtonSeven;
		private DevComponents.DotNetBar.ButtonItem ToolButtonEight;
		private DevComponents.DotNetBar.ButtonItem ToolButtonNine;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTen;
		private DevComponents.DotNetBar.LabelItem ToolLabelOne;
		private DevComponents.DotNetBar.ButtonItem ToolButtonEleven;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem ToolButtonThirteen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonFourteen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonFifteen;
		private DevComponents.DotNetBar.SuperTooltip ToolTooltip;
		private DevComponents.DotNetBar.LabelItem ToolLabelTwo;
		private DevComponents.DotNetBar.ItemContainer ToolItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem ToolButtonSixteen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonSeventeen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonEighteen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonNineteen;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwenty;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyOne;
		private DevComponents.DotNetBar.RibbonPanel SecondRibbonPanel;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyTwo;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyThree;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyFour;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyFive;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentySix;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentySeven;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyEight;
		private DevComponents.DotNetBar.ButtonItem ToolButtonTwentyNine;
		private DevComponents.DotNetBar.RibbonBar TextRibbonBar;
		/// <summary>
		/// Text from this box is a string. int.Parse throws FormatException on empty or non-numeric
		/// text such as "12px", while int.TryParse returns false and yields 0, so the choice
		/// decides how bad input is handled.
		/// </summary>
		private DevComponents.DotNetBar.Controls.TextBoxX WidthTextBox;
		private DevComponents.DotNetBar.RibbonBar SizeRibbonBar;
		private DevComponents.DotNetBar.ButtonItem SizeButtonOne;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwo;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThree;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFour;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFive;
		private DevComponents.DotNetBar.ButtonItem SizeButtonSix;
		private DevComponents.DotNetBar.ButtonItem SizeButtonSeven;
		private DevComponents.DotNetBar.ButtonItem SizeButtonEight;
		private DevComponents.DotNetBar.ButtonItem SizeButtonNine;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonEleven;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFourteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFifteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonSixteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonSeventeen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonEighteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonNineteen;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwenty;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyOne;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyTwo;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyThree;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyFour;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyFive;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentySix;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentySeven;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyEight;
		private DevComponents.DotNetBar.ButtonItem SizeButtonTwentyNine;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirty;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyOne;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyTwo;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyThree;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyFour;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyFive;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtySix;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtySeven;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyEight;
		private DevComponents.DotNetBar.ButtonItem SizeButtonThirtyNine;
		private DevComponents.DotNetBar.GalleryGroup SizeGalleryGroup;
		private DevComponents.DotNetBar.GalleryContainer SizeGallery;
		private DevComponents.DotNetBar.ItemContainer SizeItemContainerOne;
		private DevComponents.DotNetBar.ItemContainer SizeItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem SizeButtonForty;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyOne;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyTwo;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyThree;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyFour;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyFive;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortySix;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortySeven;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyEight;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFortyNine;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFifty;
		private DevComponents.DotNetBar.ButtonItem SizeButtonFiftyOne;
		private DevComponents.DotNetBar.GalleryGroup SizeGalleryGroupTwo;
		private DevComponents.DotNetBar.GalleryContainer SizeGalleryTwo;
		private DevComponents.DotNetBar.ItemContainer SizeItemContainerThree;
		private DevComponents.DotNetBar.RibbonPanel FontRibbonPanel;
		private DevComponents.DotNetBar.RibbonTabItem FontRibbonTab;
		private DevComponents.DotNetBar.RibbonBar FontRibbonBar;
		private DevComponents.DotNetBar.ButtonItem FontButtonOne;
		private DevComponents.DotNetBar.ButtonItem FontButtonTwo;
		private DevComponents.DotNetBar.ButtonItem FontButtonThree;
		private DevComponents.DotNetBar.SliderItem FontSizeSlider;
		private DevComponents.DotNetBar.ButtonItem FontButtonFour;
		private DevComponents.DotNetBar.ButtonX FontButtonX;
		private DevComponents.DotNetBar.Controls.TextBoxX FontTextBox;
		private DevComponents.DotNetBar.RibbonBar FontStyleRibbonBar;
		private DevComponents.DotNetBar.ButtonItem FontStyleButton;
		/// <summary>
		/// The field name matches the System.Windows.Forms type it holds, and C# resolves the bare
		/// name to the field or the type by context. ShowDialog returns DialogResult.OK only when
		/// the user confirms, and FileName should be read only after that; the same holds for
		/// SaveFileDialog.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		private System.Windows.Forms.SaveFileDialog SaveFileDialog;
		/// <summary>
		/// PictureBox does not dispose the image it was showing when Image is replaced. The code
		/// that swaps images has to dispose the previous one once nothing else displays it.
		/// </summary>
		private System.Windows.Forms.PictureBox PreviewPictureBox;
		private DevComponents.DotNetBar.ButtonItem ImageButtonOne;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwo;
		private DevComponents.DotNetBar.ButtonItem ImageButtonThree;
		private DevComponents.DotNetBar.ButtonItem ImageButtonFour;
		private DevComponents.DotNetBar.ButtonItem ImageButtonFive;
		private DevComponents.DotNetBar.ButtonItem ImageButtonSix;
		private DevComponents.DotNetBar.ButtonItem ImageButtonSeven;
		private DevComponents.DotNetBar.ButtonItem ImageButtonEight;
		private DevComponents.DotNetBar.ButtonItem ImageButtonNine;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTen;
		private DevComponents.DotNetBar.RibbonPanel ImageRibbonPanel;
		private DevComponents.DotNetBar.RibbonTabItem rbnTabImage;
		private DevComponents.DotNetBar.RibbonBar ImageRibbonBar;
		private DevComponents.DotNetBar.ButtonItem ImageButtonEleven;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem ImageButtonThirteen;
		private DevComponents.DotNetBar.ButtonItem ImageButtonFourteen;
		private DevComponents.DotNetBar.ButtonItem ImageButtonFifteen;
		private DevComponents.DotNetBar.ButtonItem ImageButtonSixteen;
		private DevComponents.DotNetBar.ButtonItem ImageButtonSeventeen;
		private DevComponents.DotNetBar.RibbonBar ImageRibbonBarTwo;
		private DevComponents.DotNetBar.ButtonItem ImageButtonEighteen;
		private DevComponents.DotNetBar.ButtonItem ImageButtonNineteen;
		private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager;
		private DevComponents.DotNetBar.DockSite dockSiteOne;
		private DevComponents.DotNetBar.DockSite dockSiteTwo;
		private DevComponents.DotNetBar.DockSite dockSiteThree;
		private DevComponents.DotNetBar.DockSite dockSiteFour;
		private DevComponents.DotNetBar.DockSite dockSiteFive;
		private DevComponents.DotNetBar.DockSite dockSiteSix;
		private DevComponents.DotNetBar.DockSite dockSiteSeven;
		private DevComponents.DotNetBar.DockSite dockSiteEight;
		private System.Windows.Forms.Panel hostPanelOne;
		private System.Windows.Forms.Panel hostPanelTwo;
		/// <summary>
		/// LEADTOOLS viewer control alongside the Graphics Mill bitmapViewer. Each holds its own
		/// image, so showing an image in one does not show it in the other.
		/// </summary>
		private Leadtools.WinForms.RasterImageViewer rasterViewer;
		private Aurigma.GraphicsMill.WinControls.BitmapViewer bitmapViewer;
		private System.Windows.Forms.Panel viewerPanelOne;
		private System.Windows.Forms.Panel viewerPanelTwo;
		private System.Windows.Forms.Panel viewerPanelThree;
		private System.Windows.Forms.Panel previewPanel;
		private DevComponents.DotNetBar.Bar ribbonLayoutBar;
		private DevComponents.DotNetBar.PanelDockContainer layoutDockContainer;
		private DevComponents.DotNetBar.DockContainerItem layoutDockItem;
		public DevComponents.DotNetBar.RibbonTabItem rbnTab3dText;
		private DevComponents.DotNetBar.ButtonItem activeButtonItem;
		private DevComponents.DotNetBar.ButtonItem textButtonOne;
		private DevComponents.DotNetBar.ButtonItem textButtonTwo;
		private DevComponents.DotNetBar.RibbonBar textRibbonBarOne;
		private DevComponents.DotNetBar.RibbonBar textRibbonBarTwo;
		private DevComponents.DotNetBar.CheckBoxItem textCheckBox;
		private DevComponents.DotNetBar.PanelDockContainer infoDockContainer;
		private DevComponents.DotNetBar.DockContainerItem infoDockItem;
		/// <summary>
		/// An ImageList draws every added image at its ImageSize, which cannot exceed 256 by 256
		/// pixels. Larger thumbnails have to be scaled to that size.
		/// </summary>
		private System.Windows.Forms.ImageList thumbnailImageList;
		private DevComponents.DotNetBar.LabelItem galleryLabel;
		private DevComponents.DotNetBar.GalleryGroup galleryGroupOne;
		private DevComponents.DotNetBar.GalleryGroup galleryGroupTwo;
		private DevComponents.DotNetBar.GalleryGroup favouritesGroup;
		private DevComponents.DotNetBar.ButtonItem redoButton;
		private DevComponents.DotNetBar.ButtonItem historyButton;
		private DevComponents.DotNetBar.RibbonBar editRibbonBar;
		private DevComponents.DotNetBar.ItemContainer editItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem editButtonOne;
		private DevComponents.DotNetBar.ButtonItem editButtonTwo;
		/// <summary>
		/// The pan, zoom-in, zoom-out and zoom-rectangle navigators are four separate Graphics Mill
		/// objects of different types. Each is null until created.
		/// </summary>
		internal Aurigma.GraphicsMill.WinControls.PanNavigator panNavigator;
		private Aurigma.GraphicsMill.WinControls.ZoomInNavigator zoomInNavigator;
		private Aurigma.GraphicsMill.WinControls.ZoomOutNavigator zoomOutNavigator;
		/// <summary>
		/// Uses the older ContextMenu with MenuItem entries, not ContextMenuStrip. MenuItem and
		/// ToolStripMenuItem are unrelated types, so items cannot move between this menu and the
		/// ContextMenuStrip fields in this class.
		/// </summary>
		internal System.Windows.Forms.ContextMenu textContextMenu;
		internal System.Windows.Forms.MenuItem fontMenuItem;
		/// <summary>
		/// FontDialog.Font reflects the user's choice only after ShowDialog returns
		/// DialogResult.OK. On Cancel it keeps the font it had before the call.
		/// </summary>
		internal System.Windows.Forms.FontDialog fontDialog;
		private DevComponents.DotNetBar.RibbonBar borderRibbonBar;
		private DevComponents.DotNetBar.ItemContainer borderItemContainer;
		private DevComponents.DotNetBar.ButtonItem borderButtonOne;
		private DevComponents.DotNetBar.ButtonItem borderButtonTwo;
		private DevComponents.DotNetBar.LabelX borderWidthLabel;
		private DevComponents.DotNetBar.LabelX borderHeightLabel;
		private DevComponents.Editors.IntegerInput borderWidthInput;
		private DevComponents.Editors.IntegerInput borderHeightInput;
		private DevComponents.DotNetBar.RibbonBar zoomRibbonBar;
		private DevComponents.DotNetBar.ItemContainer zoomItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem zoomOutItem;
		private DevComponents.DotNetBar.ButtonItem zoomInItem;
		private DevComponents.DotNetBar.RibbonBar navigatorRibbonBar;
		private DevComponents.DotNetBar.ButtonItem navigatorButton;
		private DevComponents.DotNetBar.ButtonItem navigatorButtonTwo;
		private DevComponents.DotNetBar.ItemContainer navigatorItemContainer;
		private DevComponents.DotNetBar.ButtonItem zoomRectangleItem;
		private Aurigma.GraphicsMill.WinControls.ZoomRectangleNavigator zoomRectangleNavigator;
		private DevComponents.DotNetBar.RibbonBar threeDTextRibbonBar;
		private DevComponents.DotNetBar.ControlContainerItem threeDControlItemOne;
		private DevComponents.DotNetBar.ControlContainerItem threeDControlItemTwo;
		/// <summary>
		/// Public, like exportTrasparentMenu and exportWithBackgroundMenu below, so outside classes
		/// can add handlers to these items or change them. A ToolStripMenuItem belongs to one strip
		/// at a time, so adding it to another strip removes it from this one.
		/// </summary>
		public System.Windows.Forms.ContextMenuStrip _3dtextMenuStrip;
		private DevComponents.DotNetBar.ButtonItem threeDButtonOne;
		private DevComponents.DotNetBar.ButtonItem threeDButtonTwo;
		private DevComponents.DotNetBar.RibbonBar toolsRibbonBar;
		private DevComponents.DotNetBar.ButtonItem toolsButton;
		private DevComponents.DotNetBar.ItemContainer toolsItemContainer;
		private DevComponents.DotNetBar.ComboBoxItem toolsComboBox;
		public System.Windows.Forms.ToolStripMenuItem exportTrasparentMenu;
		public System.Windows.Forms.ToolStripMenuItem exportWithBackgroundMenu;
		private DevComponents.DotNetBar.RibbonPanel threeDRibbonPanel;
		private DevComponents.DotNetBar.PanelDockContainer propertiesDockContainer;
		private DevComponents.DotNetBar.DockContainerItem propertiesDockItem;
		private DevComponents.DotNetBar.Bar dockBar;
		private DevComponents.DotNetBar.PanelDockContainer detailsDockContainer;
		private DevComponents.DotNetBar.DockContainerItem detailsDockItem;
		private DevComponents.DotNetBar.PanelDockContainer histogramDockContainer;
		private DevComponents.DotNetBar.DockContainerItem histogramDockItem;
		private System.Windows.Forms.Panel histogramLabelPanel;
		/// <summary>
		/// These histogram labels and the lblx value labels below are public fields, so other
		/// classes may set their Text, but only from the UI thread. Assigning a new Label to one of
		/// the fields leaves the old Label on screen.
		/// </summary>
		public System.Windows.Forms.Label LabelLevel;
		public System.Windows.Forms.Label LabelCount;
		public System.Windows.Forms.Label LabelPercentile;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label Label3;
		public System.Windows.Forms.Label Label4;
		public System.Windows.Forms.Label Label5;
		public System.Windows.Forms.Label Label6;
		public System.Windows.Forms.Label Label7;
		public System.Windows.Forms.Label Label8;
		public System.Windows.Forms.Label LabelMean;
		public System.Windows.Forms.Label LabelStandardDeviation;
		public System.Windows.Forms.Label LabelMedian;
		public System.Windows.Forms.Label LabelPixels;
		private DevComponents.DotNetBar.LabelX ResolutionCaptionLabel;
		/// <summary>
		/// The field has the same name as its type, so C# resolves ComboBoxEx.Member to this
		/// instance for instance members and to the type for static members.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxEx;
		private DevComponents.DotNetBar.LabelX ResolutionLabel;
		public DevComponents.DotNetBar.LabelX lblxResolvalue;
		private DevComponents.DotNetBar.LabelX ImageSizeCaptionLabel;
		public DevComponents.DotNetBar.LabelX lblxImageSizeValue;
		private DevComponents.DotNetBar.LabelX DataSizeCaptionLabel;
		public DevComponents.DotNetBar.LabelX lblxDataSizeValue;
		private DevComponents.DotNetBar.LabelX OriginalFormatCaptionLabel;
		public DevComponents.DotNetBar.LabelX lblxOriginalFormatvalue;
		public System.Windows.Forms.Panel pnlHistogram;
		private DevComponents.DotNetBar.Bar HistogramBar;
		private System.Windows.Forms.Panel HistogramHost;
		private DevComponents.DotNetBar.Ribbon.RibbonClientPanel ClientPanel;
		private DevComponents.DotNetBar.ButtonX OkButton;
		/// <summary>
		/// Hides the inherited Form.CancelButton property, so within the class the bare name means
		/// this ButtonX. Assigning it does not make Escape click the button; that still requires
		/// setting base.CancelButton.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX CancelButton;
		private System.Windows.Forms.ContextMenuStrip PopupMenu;
		private System.Windows.Forms.ToolStripMenuItem PopupMenuItemOne;
		private System.Windows.Forms.ToolStripMenuItem PopupMenuItemTwo;
		private System.Windows.Forms.ToolStripMenuItem PopupMenuItemThree;
		private System.Windows.Forms.ToolStripMenuItem PopupMenuItemFour;
		private DevComponents.DotNetBar.RibbonPanel ViewRibbonPanel;
		private DevComponents.DotNetBar.RibbonTabItem ViewRibbonTab;
		private System.Windows.Forms.RadioButton ViewRadioButtonOne;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBar;
		private DevComponents.DotNetBar.ButtonItem ViewButtonOne;
		private DevComponents.DotNetBar.ButtonItem ViewButtonTwo;
		private DevComponents.DotNetBar.ButtonItem ViewButtonThree;
		private DevComponents.DotNetBar.ButtonItem ViewButtonFour;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarTwo;
		private DevComponents.DotNetBar.ButtonItem ViewButtonFive;
		private DevComponents.DotNetBar.ButtonItem ViewButtonSix;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarThree;
		private DevComponents.DotNetBar.ButtonItem ViewButtonSeven;
		private DevComponents.DotNetBar.ButtonItem ViewButtonEight;
		private DevComponents.DotNetBar.ButtonItem ViewButtonNine;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarFour;
		private DevComponents.DotNetBar.ButtonItem ViewButtonTen;
		private DevComponents.DotNetBar.ButtonItem ViewButtonEleven;
		private DevComponents.DotNetBar.ButtonItem ViewButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem ViewButtonThirteen;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarFive;
		private DevComponents.DotNetBar.ButtonItem ViewButtonFourteen;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarSix;
		private DevComponents.DotNetBar.ButtonItem ViewButtonFifteen;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarSeven;
		private DevComponents.DotNetBar.ButtonItem ViewButtonSixteen;
		private System.Windows.Forms.RadioButton ViewRadioButtonTwo;
		private System.Windows.Forms.RadioButton ViewRadioButtonThree;
		private DevComponents.DotNetBar.ButtonItem ViewButtonSeventeen;
		private DevComponents.DotNetBar.RibbonBar ViewRibbonBarEight;
		private DevComponents.DotNetBar.ButtonItem ViewButtonEighteen;
		private DevComponents.DotNetBar.Controls.ComboBoxEx zoomComboBox;
		private DevComponents.DotNetBar.ControlContainerItem ViewControlItemOne;
		private DevComponents.DotNetBar.ItemContainer ViewItemContainerOne;
		private DevComponents.DotNetBar.ColorPickerDropDown ViewColorPicker;
		private DevComponents.DotNetBar.ControlContainerItem ViewControlItemTwo;
		private DevComponents.DotNetBar.ControlContainerItem ViewControlItemThree;
		private DevComponents.DotNetBar.ItemContainer ViewItemContainerTwo;
		private DevComponents.DotNetBar.ControlContainerItem ViewControlItemFour;
		private DevComponents.DotNetBar.ControlContainerItem ViewControlItemFive;
		private DevComponents.DotNetBar.RibbonBar AdjustRibbonBar;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonOne;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonTwo;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonThree;
		private DevComponents.DotNetBar.ItemContainer AdjustItemContainer;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonFour;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonFive;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonSix;
		private DevComponents.DotNetBar.ItemContainer AdjustItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonSeven;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonEight;
		private DevComponents.DotNetBar.LabelX AdjustLabel;
		private DevComponents.DotNetBar.RibbonBar AdjustSliderRibbonBar;
		private DevComponents.DotNetBar.Controls.Slider AdjustSliderOne;
		private DevComponents.DotNetBar.ItemContainer AdjustSliderContainerOne;
		private DevComponents.DotNetBar.Controls.Slider AdjustSliderTwo;
		private DevComponents.DotNetBar.ItemContainer AdjustSliderContainerTwo;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonNine;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonTen;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonEleven;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonTwelve;
		private DevComponents.DotNetBar.ItemContainer AdjustItemContainerThree;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonThirteen;
		private DevComponents.DotNetBar.RibbonBar AdjustRibbonBarTwo;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonFourteen;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonFifteen;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonSixteen;
		private DevComponents.DotNetBar.ButtonItem AdjustButtonSeventeen;
		/// <summary>
		/// A ContextMenuStrip opens by itself only on a control whose ContextMenuStrip property
		/// refers to it. Anywhere else it must be shown with Show; this applies to listContextMenu
		/// as well.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip layerContextMenu;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemOne;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemTwo;
		private System.Windows.Forms.ToolStripSeparator contextSeparatorOne;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemThree;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemFour;
		private System.Windows.Forms.ToolStripSeparator contextSeparatorTwo;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemFive;
		private System.Windows.Forms.ContextMenuStrip listContextMenu;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSix;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemSeven;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemEight;
		private System.Windows.Forms.ToolStripMenuItem ContextMenuItemNine;
		private DevComponents.DotNetBar.RibbonBar ListRibbonBar;
		private DevComponents.DotNetBar.ButtonItem ListButtonOne;
		private DevComponents.DotNetBar.ButtonItem ListButtonTwo;
		private DevComponents.DotNetBar.ExpandablePanel ListExpandablePanelOne;
		/// <summary>
		/// SelectedIndex is -1 when nothing is selected, so Items[SelectedIndex] without a check
		/// throws ArgumentOutOfRangeException. The same holds for every list box in this class.
		/// </summary>
		private System.Windows.Forms.ListBox ListBoxOne;
		private DevComponents.DotNetBar.ExpandablePanel ListExpandablePanelTwo;
		private System.Windows.Forms.ListBox ListBoxTwo;
		private DevComponents.DotNetBar.ItemContainer ListItemContainer;
		private System.Windows.Forms.Label ListLabel;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItem;
		private DevComponents.DotNetBar.Controls.ComboBoxEx ListComboBox;
		private DevComponents.Editors.ComboItem ListComboItemOne;
		private DevComponents.Editors.ComboItem ListComboItemTwo;
		private DevComponents.Editors.ComboItem ListComboItemThree;
		private DevComponents.Editors.ComboItem ListComboItemFour;
		private DevComponents.Editors.ComboItem ListComboItemFive;
		private DevComponents.Editors.ComboItem ListComboItemSix;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerTwo;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemTwo;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerThree;
		private DevComponents.DotNetBar.Controls.Slider ListSlider;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerFour;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemThree;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemFour;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemFive;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemSix;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerFive;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerSix;
		private DevComponents.DotNetBar.LabelItem ListLabelTwo;
		private DevComponents.DotNetBar.LabelItem ListLabelThree;
		private DevComponents.DotNetBar.LabelItem ListLabelFour;
		private DevComponents.DotNetBar.ButtonItem ListButtonThree;
		private DevComponents.DotNetBar.ButtonItem ListButtonFour;
		private System.Windows.Forms.ToolStripMenuItem ListMenuItemOne;
		private System.Windows.Forms.ToolStripMenuItem ListMenuItemTwo;
		private DevComponents.DotNetBar.RibbonBar ListRibbonBarTwo;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerSeven;
		private DevComponents.DotNetBar.ButtonItem ListButtonFive;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerEight;
		private DevComponents.DotNetBar.ButtonItem ListButtonSix;
		private DevComponents.DotNetBar.ButtonItem ListButtonSeven;
		private DevComponents.DotNetBar.ButtonItem ListButtonEight;
		/// <summary>
		/// SelectionRubberband and ProgressRubberband are two separate Graphics Mill rubberband
		/// objects. Each keeps its own rectangle, so a selection made with one is not seen through
		/// the other.
		/// </summary>
		private Aurigma.GraphicsMill.WinControls.RectangleRubberband SelectionRubberband;
		private DevComponents.DotNetBar.ButtonItem ListButtonNine;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerNine;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerTen;
		private DevComponents.DotNetBar.ButtonItem ListButtonTen;
		private DevComponents.DotNetBar.ButtonItem ListButtonEleven;
		private DevComponents.DotNetBar.ButtonItem ListButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem ListButtonThirteen;
		private DevComponents.DotNetBar.ButtonItem ListButtonFourteen;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerEleven;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerTwelve;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemSeven;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemEight;
		private DevComponents.DotNetBar.ItemContainer ListItemContainerThirteen;
		private DevComponents.DotNetBar.TextBoxItem ListTextBoxOne;
		private DevComponents.DotNetBar.TextBoxItem ListTextBoxTwo;
		private System.Windows.Forms.Panel ListPanel;
		private System.Windows.Forms.RadioButton ListRadioButton;
		private DevComponents.DotNetBar.ControlContainerItem ListControlItemNine;
		private DevComponents.DotNetBar.ButtonItem ListButtonFifteen;
		private DevComponents.DotNetBar.RibbonBar ListRibbonBarThree;
		private DevComponents.DotNetBar.ButtonItem ListButtonSixteen;
		/// <summary>
		/// Public so other classes can update it. A worker thread still has to marshal those
		/// updates to the UI thread with Invoke or BeginInvoke.
		/// </summary>
		public DevComponents.DotNetBar.ProgressBarItem progressBarItem1;
		private System.Windows.Forms.ListBox ProgressListBox;
		private System.Windows.Forms.ToolStripMenuItem ProgressMenuItem;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainer;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonOne;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonTwo;
		private DevComponents.DotNetBar.ButtonX ProgressButtonX;
		private DevComponents.DotNetBar.ButtonX ProgressButtonXTwo;
		private DevComponents.DotNetBar.ButtonX ProgressButtonXThree;
		private DevComponents.DotNetBar.LabelItem ProgressLabel;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwo;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerThree;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerFour;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerFive;
		private DevComponents.DotNetBar.ButtonX ProgressButtonXFour;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonThree;
		private Aurigma.GraphicsMill.WinControls.RectangleRubberband ProgressRubberband;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonFour;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonFive;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonSix;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonSeven;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonEight;
		private DevComponents.Editors.ComboItem ProgressComboItemOne;
		private DevComponents.Editors.ComboItem ProgressComboItemTwo;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerSix;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerSeven;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerEight;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerNine;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerEleven;
		private DevComponents.DotNetBar.RibbonBar ProgressRibbonBar;
		private System.Windows.Forms.Label ProgressCaptionLabel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx ProgressComboBox;
		private DevComponents.Editors.ComboItem ProgressComboItemThree;
		private DevComponents.Editors.ComboItem ProgressComboItemFour;
		private DevComponents.Editors.ComboItem ProgressComboItemFive;
		private DevComponents.Editors.ComboItem ProgressComboItemSix;
		private DevComponents.Editors.ComboItem ProgressComboItemSeven;
		private DevComponents.Editors.ComboItem ProgressComboItemEight;
		private DevComponents.Editors.ComboItem ProgressComboItemNine;
		private DevComponents.Editors.ComboItem ProgressComboItemTen;
		private DevComponents.DotNetBar.ButtonItem ProgressButtonNine;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwelve;
		private DevComponents.DotNetBar.ControlContainerItem ProgressControlItemOne;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerThirteen;
		private DevComponents.DotNetBar.ControlContainerItem ProgressControlItemTwo;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerFourteen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerFifteen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerSixteen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerSeventeen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerEighteen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerNineteen;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwenty;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyOne;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyTwo;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyThree;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyFour;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyFive;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwentyFour;
		private DevComponents.DotNetBar.ItemContainer ImageItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwentyTwo;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentySeven;
		private DevComponents.Editors.IntegerInput ProgressIntegerInput;
		private DevComponents.DotNetBar.ControlContainerItem ProgressControlItemThree;
		private DevComponents.DotNetBar.ItemContainer ProgressItemContainerTwentyEight;
		private DevComponents.DotNetBar.ButtonX ImageButtonX;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwentyFive;
		public DevComponents.DotNetBar.RibbonTabItem rbnTabSlideDesigner;
		private DevComponents.DotNetBar.ButtonItem slideDesignerButton;
		private DevComponents.DotNetBar.RibbonBar slideRibbonBar;
		private DevComponents.DotNetBar.ItemContainer ImageItemContainer;
		private DevComponents.DotNetBar.ButtonItem ImageButtonTwenty;
		private DevComponents.DotNetBar.ItemContainer slideItemContainerOne;
		private DevComponents.DotNetBar.ButtonItem applyAndCloseItem;
		private DevComponents.DotNetBar.ItemContainer slideItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem SlideButtonOne;
		private DevComponents.DotNetBar.ButtonItem SlideButtonTwo;
		private DevComponents.DotNetBar.ItemContainer slideItemContainerThree;
		private DevComponents.DotNetBar.ButtonItem layoutButtonOne;
		private DevComponents.DotNetBar.ButtonItem layoutButtonTwo;
		private DevComponents.DotNetBar.ButtonItem layoutButtonThree;
		private DevComponents.DotNetBar.ButtonItem layoutButtonFour;
		private DevComponents.DotNetBar.ButtonItem layoutButtonFive;
		private DevComponents.DotNetBar.ButtonItem layoutButtonSix;
		private DevComponents.DotNetBar.ItemContainer layoutItemContainerOne;
		private DevComponents.DotNetBar.ButtonItem layoutButtonSeven;
		private DevComponents.DotNetBar.ItemContainer layoutItemContainerTwo;
		private DevComponents.DotNetBar.ButtonItem layoutButtonEight;
		private DevComponents.DotNetBar.ItemContainer layoutItemContainerThree;
		private DevComponents.DotNetBar.ButtonItem layoutButtonNine;
		private DevComponents.DotNetBar.ItemContainer layoutItemContainerFour;
		private DevComponents.DotNetBar.ItemContainer layoutItemContainerFive;
		private DevComponents.DotNetBar.ButtonItem layoutButtonTen;
		private DevComponents.DotNetBar.ButtonItem layoutButtonEleven;
		private DevComponents.DotNetBar.ButtonItem layoutButtonTwelve;
		private DevComponents.DotNetBar.ButtonItem layoutButtonThirteen;
		private DevComponents.DotNetBar.ButtonItem layoutButtonFourteen;
		private DevComponents.DotNetBar.Bar slideBar;
		private DevComponents.DotNetBar.PanelDockContainer slideDockContainer;
		private System.Windows.Forms.Panel slidePanel;
		private DevComponents.DotNetBar.DockContainerItem slideDockItemOne;
		private DevComponents.DotNetBar.DockContainerItem slideDockItemTwo;
		private DevComponents.DotNetBar.ItemContainer slideItemContainerFour;
		private DevComponents.DotNetBar.ItemContainer slideItemContainerFive;
		private Leadtools.WinForms.RasterImageList rasterImageList;
		private System.Windows.Forms.ToolStripMenuItem menuItemSlideClose;
		private DevComponents.DotNetBar.ComboBoxItem fillTypeCombo;
		private DevComponents.Editors.ComboItem fillTypeItemOne;
		private DevComponents.Editors.ComboItem fillTypeItemTwo;
		private DevComponents.Editors.ComboItem fillTypeItemThree;
		private DevComponents.DotNetBar.ItemContainer fillItemContainer;
		private DevComponents.DotNetBar.ButtonItem fillTypeButton;
		private DevComponents.DotNetBar.ButtonItem SlideButtonThree;
		private DevComponents.DotNetBar.ButtonItem SlideButtonFour;
		private DevComponents.DotNetBar.ItemContainer recentItemContainer;
		private DevComponents.DotNetBar.LabelItem recentLabelOne;
		private DevComponents.DotNetBar.ButtonItem recentItemOne;
		private DevComponents.DotNetBar.ButtonItem recentItemTwo;
		private DevComponents.DotNetBar.ButtonItem recentItemThree;
		private DevComponents.DotNetBar.LabelItem pinnedLabelOne;
		private DevComponents.DotNetBar.ButtonItem imageOpenButton;
		private DevComponents.DotNetBar.ButtonItem imageSaveButton;
		private DevComponents.DotNetBar.ButtonItem imageCloseButton;
		private DevComponents.DotNetBar.LabelItem toolLabel;
		private DevComponents.DotNetBar.ButtonItem effectItemOne;
		private DevComponents.DotNetBar.ButtonItem effectItemTwo;
		private DevComponents.DotNetBar.ButtonItem effectItemThree;
		private DevComponents.DotNetBar.LabelItem sectionLabelOne;
		private DevComponents.DotNetBar.LabelItem sectionLabelTwo;
		private DevComponents.DotNetBar.ItemContainer sectionContainerOne;
		private DevComponents.DotNetBar.ItemContainer sectionContainerTwo;
		private DevComponents.DotNetBar.LabelItem sectionLabelThree;
		private DevComponents.DotNetBar.ButtonItem recentItemOneAux;
		private DevComponents.DotNetBar.ButtonItem recentItemTwoAux;
		private DevComponents.DotNetBar.ButtonItem recentItemThreeAux;
		private DevComponents.DotNetBar.LabelItem recentLabelThree;
		private DevComponents.DotNetBar.ButtonItem pinnedItemOneAux;
		private DevComponents.DotNetBar.ButtonItem pinnedItemTwoAux;
		private DevComponents.DotNetBar.ButtonItem pinnedItemThreeAux;
		private DevComponents.DotNetBar.ButtonItem toolItemOneAux;
		private DevComponents.DotNetBar.ButtonItem toolItemTwoAux;
		private DevComponents.DotNetBar.ButtonItem toolItemThreeAux;
		private DevComponents.DotNetBar.LabelItem pinnedLabelThree;
		private DevComponents.DotNetBar.LabelItem recentLabelFour;
		private DevComponents.DotNetBar.LabelItem recentLabelTwo;
		private DevComponents.DotNetBar.LabelItem sectionLabelFour;
		private DevComponents.DotNetBar.LabelItem pinnedLabelTwo;
		private DevComponents.DotNetBar.LabelItem pinnedLabelFour;
		private DevComponents.DotNetBar.LabelItem sectionLabelFive;
		private DevComponents.DotNetBar.ItemContainer sectionContainerThree;
		private DevComponents.DotNetBar.ButtonItem sectionButton;
		private DevComponents.DotNetBar.ItemContainer gradientContainerOne;
		private DevComponents.DotNetBar.ItemContainer gradientContainerTwo;
		private DevComponents.DotNetBar.ItemContainer gradientContainerThree;
		private DevComponents.DotNetBar.LabelItem gradientStartLabel;
		private DevComponents.DotNetBar.ColorPickerDropDown gradientStartColorPicker;
		private DevComponents.DotNetBar.ItemContainer gradientContainerFour;
		private DevComponents.DotNetBar.ItemContainer gradientContainerFive;
		private DevComponents.DotNetBar.ItemContainer gradientContainerSix;
		private DevComponents.DotNetBar.LabelItem gradientEndLabel;
		private DevComponents.DotNetBar.ColorPickerDropDown gradientEndColorPicker;
		private DevComponents.DotNetBar.ItemContainer gradientContainerSeven;
		private DevComponents.DotNetBar.ButtonItem gradientButton;
		private DevComponents.DotNetBar.SliderItem gradientSlider;
		/// <summary>
		/// SplitterDistance must stay between Panel1MinSize and the container width minus
		/// Panel2MinSize and SplitterWidth, or setting it throws. With width 600, Panel2MinSize 25
		/// and a 4-pixel splitter, the largest allowed distance is 571; librarySplitContainer
		/// follows the same rule.
		/// </summary>
		private System.Windows.Forms.SplitContainer mainSplitContainer;
		private System.Windows.Forms.Panel contentPanel;
		private DevComponents.DotNetBar.PanelEx bannerPanel;
		private DevComponents.DotNetBar.Controls.ReflectionImage bannerImage;
		private DevComponents.DotNetBar.LabelX primaryLabel;
		private System.Windows.Forms.Label bannerLabel;
		private DevComponents.DotNetBar.ItemContainer angleContainerOne;
		private DevComponents.DotNetBar.ItemContainer angleContainerTwo;
		/// <summary>
		/// Holds a plain int. If it is read as degrees and 0 to 359 is needed, C# % keeps the sign:
		/// 450 % 360 is 90, but -30 % 360 is -30, so ((-30 % 360) + 360) % 360 is needed to get
		/// 330.
		/// </summary>
		private DevComponents.Editors.IntegerInput gradientAngleInput;
		private DevComponents.DotNetBar.LabelItem angleLabel;
		private DevComponents.DotNetBar.ItemContainer angleContainerThree;
		private DevComponents.DotNetBar.LabelItem angleLabelTwo;
		private DevComponents.DotNetBar.ControlContainerItem angleControlItem;
		private DevComponents.DotNetBar.ItemContainer angleContainerFour;
		private DevComponents.DotNetBar.LabelX secondaryLabel;
		private System.Windows.Forms.SplitContainer librarySplitContainer;
		private DevComponents.DotNetBar.ButtonX libraryButtonOne;
		private DevComponents.DotNetBar.ButtonX libraryButtonTwo;
		private DevComponents.DotNetBar.RibbonBar libraryRibbonBar;
		private DevComponents.DotNetBar.ButtonItem libraryItemOne;
		private DevComponents.DotNetBar.ButtonItem libraryItemTwo;
		private DevComponents.DotNetBar.ExpandablePanel panelThree;
		private System.Windows.Forms.ListBox folderListBox;
		private System.Windows.Forms.Panel libraryHostPanel;
		private DevComponents.DotNetBar.ItemContainer applyAllContainer;
		private DevComponents.DotNetBar.ButtonItem applyAllItem;
		private DevComponents.DotNetBar.ItemContainer libraryContainerOne;
		private DevComponents.DotNetBar.ItemContainer libraryContainerTwo;
		private DevComponents.DotNetBar.ItemContainer libraryContainerThree;
		private DevComponents.DotNetBar.ItemContainer libraryContainerFour;
		private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem;
		private System.Windows.Forms.ToolStripMenuItem addFileButton;
		private System.Windows.Forms.ContextMenuStrip libraryContextMenu;
		private System.Windows.Forms.ToolStripMenuItem libraryMenuItem;
		private DevComponents.DotNetBar.RibbonBar libraryRibbonBarTwo;
		private DevComponents.DotNetBar.ButtonItem libraryItemThree;
		public DevComponents.DotNetBar.RibbonTabItem rbnTabLibrary;
		private DevComponents.DotNetBar.LabelX libraryTitleLabel;
		private DevComponents.DotNetBar.ItemContainer libraryContainerFive;
		private DevComponents.DotNetBar.ButtonItem libraryItemFour;
		private DevComponents.DotNetBar.ButtonX libraryButtonThree;
		private DevComponents.DotNetBar.ItemContainer libraryContainerSix;
		private DevComponents.DotNetBar.LabelItem dimensionsLabel;
		private DevComponents.DotNetBar.ItemContainer libraryContainerSeven;
		private DevComponents.DotNetBar.ItemContainer libraryContainerEight;
		private DevComponents.DotNetBar.ItemContainer libraryContainerNine;
		private DevComponents.DotNetBar.ItemContainer libraryContainerTen;
		private DevComponents.DotNetBar.ExpandablePanel libraryPanel;
		private System.Windows.Forms.ListBox categoryListBox;
		private DevComponents.DotNetBar.RibbonBar categoryRibbonBar;
		private DevComponents.DotNetBar.ButtonItem categoryButton;
		private DevComponents.DotNetBar.ExpandablePanel detailsPanel;
		private System.Windows.Forms.Panel detailsHostPanel;
		private DevComponents.DotNetBar.LabelX detailsLabelOne;
		private DevComponents.DotNetBar.LabelX detailsLabelTwo;
		private DevComponents.DotNetBar.LabelX detailsLabelThree;
		private DevComponents.DotNetBar.LabelX detailsLabelFour;
		private DevComponents.DotNetBar.LabelX detailsLabelFive;
		private DevComponents.DotNetBar.LabelX descriptionLabel;
		private DevComponents.DotNetBar.RibbonBar presentationRibbonBar;
		private DevComponents.DotNetBar.ItemContainer keepPresentationContainer;
		private DevComponents.DotNetBar.ButtonItem keepPresentationItem;
		private DevComponents.DotNetBar.ItemContainer excludeContainer;
		private DevComponents.DotNetBar.ButtonItem excludeItem;
		private DevComponents.DotNetBar.ItemContainer applyContainer;
		private DevComponents.DotNetBar.ButtonItem applyItem;
		private DevComponents.DotNetBar.ExpandablePanel backgroundSourcePanel;
		private System.Windows.Forms.ListBox backgroundSourceList;
		private DevComponents.DotNetBar.ItemContainer detailsContainerOne;
		private DevComponents.DotNetBar.ItemContainer detailsContainerTwo;
		private DevComponents.DotNetBar.ItemContainer detailsContainerThree;
		private DevComponents.DotNetBar.ItemContainer detailsContainerFour;
		private DevComponents.DotNetBar.ItemContainer detailsContainerFive;
		private DevComponents.DotNetBar.ItemContainer detailsContainerSix;
		private DevComponents.DotNetBar.ItemContainer detailsContainerSeven;
		private DevComponents.DotNetBar.ItemContainer detailsContainerEight;
		private DevComponents.DotNetBar.ItemContainer detailsContainerNine;
		private DevComponents.DotNetBar.ItemContainer ImageItemContainerThree;
		private DevComponents.DotNetBar.ItemContainer detailsContainerTen;
		private DevComponents.DotNetBar.ItemContainer detailsContainerEleven;
		private DevComponents.DotNetBar.ItemContainer detailsContainerTwelve;
		private DevComponents.DotNetBar.ItemContainer detailsContainerThirteen;
		/// <summary>
		/// A TextBox accepts at most MaxLength typed characters, 32,767 by default. A multiline box
		/// stores line breaks as \r\n, so two one-letter lines have Length 4; notesTextBox behaves
		/// the same way.
		/// </summary>
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.TextBox notesTextBox;
		private DevComponents.DotNetBar.ItemContainer notesContainerOne;
		private DevComponents.DotNetBar.ItemContainer notesContainerTwo;
		private DevComponents.DotNetBar.ButtonItem notesButton;
		private DevComponents.DotNetBar.ItemContainer notesContainerThree;
		private DevComponents.DotNetBar.ItemContainer notesContainerFour;
		private DevComponents.DotNetBar.ItemContainer notesContainerFive;
		/// <summary>
		/// Imports the ANSI export of the Windows profile API, so strings are converted to the
		/// system code page and unrepresentable characters get replaced. It writes value under key
		/// in the section, creating file, section or key as needed; a null value deletes the key
		/// and a null key deletes the section. A file name without a path goes to the Windows
		/// directory. It returns nonzero on success and 0 on failure; with SetLastError true,
		/// Marshal.GetLastWin32Error right after the call gives the cause.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", SetLastError = true)]
		private static extern int WritePrivateProfileStringA(string section, string key, string value, string fileName);
	}
}
