namespace N3DTEXTLib
{
    /// <summary>
    /// The control's dispatch interface: text, font and extrusion, and each part of the scene
    /// handed out as a plain object.
    /// </summary>
    public interface I3dText
    {
        string Text { get; set; }

        stdole.IFontDisp TextFont { get; set; }

        float TextExtrusion { get; set; }

        float LineSpacing { get; set; }

        bool Redraw { get; set; }

        void Update();

        object FillEffect();

        object Material();

        object MouseResponse();

        object Get3DView();

        object Background();

        object LightModel();

        object ImportExport();

        object EventManager();

        object LabelCollection();

        stdole.IPictureDisp Picture(bool UseWindowDimensions, int Width, int Height, int BitsPerPixel);

        object PrintManager();

        object AspManager();

        object Settings();

        void ShowPropertySheet();

        void AboutBox();
    }

    /// <summary>
    /// The control's dual interface: the same parts as I3dText, each typed.
    /// </summary>
    public interface IDual3dText
    {
        void Update();

        NFillEffect FillEffect();

        NMaterial Material();

        NMouseResponse MouseResponse();

        N3DView Get3DView();

        NBackground Background();

        NLightModel LightModel();

        NImportExport ImportExport();

        IDualEventManager EventManager();

        NLabelCollection LabelCollection();

        stdole.IPictureDisp Picture(bool UseWindowDimensions, int Width, int Height, int BitsPerPixel = 24);

        IDualPrintManager PrintManager();

        NAspManager AspManager();

        IDualSettings Settings();

        void ShowPropertySheet();

        void AboutBox();
    }

    /// <summary>
    /// The control as its host sees it: the dual interface and the events.
    /// </summary>
    public interface N3dText : IDual3dText, _DNGLTextEvents_Event
    {
    }

    /// <summary>
    /// The control's events, one per _DNGLTextEvents method.
    /// </summary>
    public interface _DNGLTextEvents_Event
    {
        event _DNGLTextEvents_BackgroundMouseEventEventHandler BackgroundMouseEvent;

        event _DNGLTextEvents_LabelMouseEventEventHandler LabelMouseEvent;

        event _DNGLTextEvents_TextMouseEventEventHandler TextMouseEvent;

        event _DNGLTextEvents_OnDragOverEventHandler OnDragOver;

        event _DNGLTextEvents_OnDropEventHandler OnDrop;

        event _DNGLTextEvents_KeyboardEventEventHandler KeyboardEvent;

        event _DNGLTextEvents_OnDownloadDataAvailableEventHandler OnDownloadDataAvailable;

        event _DNGLTextEvents_OnDownloadDataProgressEventHandler OnDownloadDataProgress;

        event _DNGLTextEvents_OnDownloadDataFailedEventHandler OnDownloadDataFailed;
    }

    public interface IPaletteManager
    {
        bool SetCurrentPalette(string PaletteName);

        string GetCurrentPalette();

        object AddPalette(string PaletteName);

        bool RemovePaletteByName(string PaletteName);

        bool RemovePaletteByIndex(int Index);

        object GetPaletteAtIndex(int nIndex);

        object GetPaletteByName(string PaletteName);

        int GetPaletteCount();

        void ShowDialog();
    }

    public interface IDualPaletteManager
    {
        bool SetCurrentPalette(string PaletteName);

        string GetCurrentPalette();

        NSystemPalette AddPalette(string PaletteName);

        bool RemovePaletteByName(string PaletteName);

        void RemovePaletteAtIndex(int Index, ref bool pbRes);

        NSystemPalette GetPaletteAtIndex(int nIndex);

        NSystemPalette GetPaletteByName(string PaletteName);

        int GetPaletteCount();

        void ShowDialog();
    }

    public interface NPaletteManager : IDualPaletteManager
    {
    }

    public interface ISystemPalette
    {
        bool PredefinedPalette { get; }

        string PaletteName { get; set; }

        uint GetColor(int nIndex);

        void SetColor(int nIndex, uint Color);
    }

    public interface IDualSystemPalette
    {
        uint GetColor(int nIndex);

        void SetColor(int nIndex, uint Color);
    }

    public interface NSystemPalette : IDualSystemPalette
    {
    }

    /// <summary>
    /// How the text or the background is filled. Colours are OLE colours (0x00BBGGRR).
    /// </summary>
    public interface IDualFillEffect
    {
        FEType Type { get; set; }

        uint Color { get; set; }

        FEGradientStyle GradientStyle { get; set; }

        FEGradientVariant GradientVariant { get; set; }

        uint GradientColor1 { get; set; }

        uint GradientColor2 { get; set; }

        FEPatternType PatternType { get; set; }

        uint PatternForegroundColor { get; set; }

        uint PatternBackgroundColor { get; set; }

        int Transparency { get; set; }

        AntialiasingType AntialiasingType { get; set; }

        void SetSolidColor(uint Color);

        void SetGradient(FEGradientStyle Style, FEGradientVariant Variant, uint Color1, uint Color2);

        void SetPredefinedAdvancedGradient(PAGradientScheme Scheme, short Percentage);

        void SetImage(string FileName);

        void SetAnimation(string FileName, int Speed);

        bool ShowDialog();
    }

    public interface NFillEffect : IDualFillEffect
    {
    }

    public interface IDualMaterial
    {
        bool ShowDialog();
    }

    public interface NMaterial : IDualMaterial
    {
    }

    public interface IDualMouseResponse
    {
        bool ShowDialog();
    }

    public interface NMouseResponse : IDualMouseResponse
    {
    }

    /// <summary>
    /// The view on the text: angles in degrees, zoom in percent, offsets in pixels.
    /// </summary>
    public interface IDual3DView
    {
        float Rotation { get; set; }

        float Elevation { get; set; }

        float OffsetX { get; set; }

        float OffsetY { get; set; }

        float Zoom { get; set; }

        PTProjectionType ProjectionType { get; set; }

        float XDepthAngle { get; set; }

        float YDepthAngle { get; set; }

        float PerspectivePercent { get; set; }

        void SetPredefinedProjection(PredefinedProjection Projection);

        bool ShowDialog();
    }

    public interface N3DView : IDual3DView
    {
    }

    public interface IDualBackground
    {
        NFillEffect FillEffect();
    }

    public interface NBackground : IDualBackground
    {
    }

    public interface IDualLightModel
    {
        bool EnableLighting { get; set; }

        void SetLightScheme(LightScheme Scheme);

        NLightSourceCollection LightSourceCollection();

        bool ShowDialog();
    }

    public interface NLightModel : IDualLightModel
    {
    }

    public interface NLightSourceCollection
    {
        int GetCount();

        NLightSource GetAt(int Index);
    }

    public interface NLightSource
    {
        float PositionZ { get; set; }
    }

    /// <summary>
    /// File names are passed as objects by reference; each call returns whether it succeeded.
    /// </summary>
    public interface IDualImportExport
    {
        bool Save(ref object FileName);

        bool Load(ref object FileName);

        bool SaveBitmapImage(ref object FileName, bool UseWindowDimensions, int Width, int Height, int BitsPerPixel);

        bool SavePNGImage(ref object FileName, bool UseWindowDimensions, int Width, int Height, bool TransparentBackground, int BitsPerPixel);

        bool ShowDialog();
    }

    public interface NImportExport : IDualImportExport
    {
    }

    public interface IDualEventManager
    {
        MouseDragMode MouseDragMode { get; set; }
    }

    public interface NLabelCollection
    {
    }

    public interface NLabel
    {
    }

    public interface IDualPrintManager
    {
    }

    public interface NAspManager
    {
    }

    public interface IDualSettings
    {
        bool AntialiasPolygons { get; set; }

        bool AntialiasLines { get; set; }

        bool AntialiasPoints { get; set; }

        bool UseJittering { get; set; }

        float JitteringDeviation { get; set; }

        short JitteringSamples { get; set; }

        bool EnableWinXPLookAndFeel { get; set; }
    }
}
