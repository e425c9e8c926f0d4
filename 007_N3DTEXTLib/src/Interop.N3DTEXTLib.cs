/*
 * Connects a COM text control's event interface to .NET delegates, and declares the enums and the
 * 8-byte struct that the control's type library uses. The sink helper implements _DNGLTextEvents,
 * so calls arriving through that interface land in its methods. Each method forwards its arguments
 * to the matching public delegate field when one is assigned, and does nothing otherwise. The
 * delegate fields and the integer cookie are public state that other code in the program sets
 * after the helper is built. The enums are plain integer constants, and many of them give two or
 * more names to the same value.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

#pragma warning disable CS1591

namespace N3DTEXTLib
{
    /// <summary>
    /// Hidden in the type library, and with ClassInterfaceType.None no class interface is
    /// generated, so COM callers reach this object only through _DNGLTextEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DNGLTextEvents_SinkHelper : _DNGLTextEvents
    {
        /// <summary>
        /// Each delegate field matches one event method below; a null field makes that event a
        /// no-op, and assigning a combined delegate fans one event out to every handler in it.
        /// </summary>
        public _DNGLTextEvents_BackgroundMouseEventEventHandler m_BackgroundMouseEventDelegate;

        public _DNGLTextEvents_LabelMouseEventEventHandler m_LabelMouseEventDelegate;

        public _DNGLTextEvents_TextMouseEventEventHandler m_TextMouseEventDelegate;

        public _DNGLTextEvents_OnDragOverEventHandler m_OnDragOverDelegate;

        public _DNGLTextEvents_OnDropEventHandler m_OnDropDelegate;

        public _DNGLTextEvents_KeyboardEventEventHandler m_KeyboardEventDelegate;

        public _DNGLTextEvents_OnDownloadDataAvailableEventHandler m_OnDownloadDataAvailableDelegate;

        public _DNGLTextEvents_OnDownloadDataProgressEventHandler m_OnDownloadDataProgressDelegate;

        public _DNGLTextEvents_OnDownloadDataFailedEventHandler m_OnDownloadDataFailedDelegate;

        /// <summary>
        /// Starts at 0 in the constructor; nothing in this class reads or changes it afterwards, so
        /// its value is whatever outside code stores here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes the mouse event object through unchanged, typed only as object, so handlers must
        /// cast it to whatever the control actually sends.
        /// </summary>
        public void BackgroundMouseEvent(object mouseEvent)
        {
            if (m_BackgroundMouseEventDelegate != null)
            {
                m_BackgroundMouseEventDelegate(mouseEvent);
            }
        }

        /// <summary>
        /// labelIndex is forwarded as received; no range check happens here, so handlers must
        /// validate it before using it as an index.
        /// </summary>
        public void LabelMouseEvent(int labelIndex, object mouseEvent)
        {
            if (m_LabelMouseEventDelegate != null)
            {
                m_LabelMouseEventDelegate(labelIndex, mouseEvent);
            }
        }

        public void TextMouseEvent(object mouseEvent)
        {
            if (m_TextMouseEventDelegate != null)
            {
                m_TextMouseEventDelegate(mouseEvent);
            }
        }

        /// <summary>
        /// The delegate declares effect as out, so a subscribed handler must assign it and that
        /// value goes back to the control; with no handler it is deNone.
        /// </summary>
        public void OnDragOver(int dataType, object data, int keyState, int x, int y, out DropEffect effect)
        {
            // C# requires an out parameter to be assigned on every path, and this line is the
            // assignment for the path where no handler is subscribed.
            effect = DropEffect.deNone;
            if (m_OnDragOverDelegate != null)
            {
                // If the delegate holds several handlers, each one runs in turn and the effect
                // returned to the control is the one written by the last handler.
                m_OnDragOverDelegate(dataType, data, keyState, x, y, out effect);
            }
        }

        /// <summary>
        /// As with OnDragOver, a subscribed handler must assign handled through the out parameter,
        /// and that value goes back to the control; with no handler it is false.
        /// </summary>
        public void OnDrop(int dataType, object data, int keyState, int x, int y, out bool handled)
        {
            // Assigned before the null check for the same reason as in OnDragOver: the method must
            // not return with handled unassigned.
            handled = false;
            if (m_OnDropDelegate != null)
            {
                m_OnDropDelegate(dataType, data, keyState, x, y, out handled);
            }
        }

        /// <summary>
        /// All four values are forwarded unchanged, including the KeyboardState enum, which is not
        /// declared in this file.
        /// </summary>
        public void KeyboardEvent(int eventType, int keyCode, int charCode, KeyboardState state)
        {
            if (m_KeyboardEventDelegate != null)
            {
                m_KeyboardEventDelegate(eventType, keyCode, charCode, state);
            }
        }

        /// <summary>
        /// Takes no arguments, so a handler learns only that the event fired and must query the
        /// control itself for any further details.
        /// </summary>
        public void OnDownloadDataAvailable()
        {
            if (m_OnDownloadDataAvailableDelegate != null)
            {
                m_OnDownloadDataAvailableDelegate();
            }
        }

        /// <summary>
        /// progress is passed on as an int with no scaling or clamping applied here.
        /// </summary>
        public void OnDownloadDataProgress(int progress)
        {
            if (m_OnDownloadDataProgressDelegate != null)
            {
                m_OnDownloadDataProgressDelegate(progress);
            }
        }

        /// <summary>
        /// Carries no error detail; a handler sees only that the download failed.
        /// </summary>
        public void OnDownloadDataFailed()
        {
            if (m_OnDownloadDataFailedDelegate != null)
            {
                m_OnDownloadDataFailedDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the helper; it starts with no
        /// handlers subscribed and the cookie set to 0.
        /// </summary>
        internal _DNGLTextEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_BackgroundMouseEventDelegate = null;
            m_LabelMouseEventDelegate = null;
            m_TextMouseEventDelegate = null;
            m_OnDragOverDelegate = null;
            m_OnDropDelegate = null;
            m_KeyboardEventDelegate = null;
            m_OnDownloadDataAvailableDelegate = null;
            m_OnDownloadDataProgressDelegate = null;
            m_OnDownloadDataFailedDelegate = null;
        }
    }

    public enum AGPointStyle
    {
        agpsCircle = 0,
        agpsRectangle = 1,
        agpsLine = 2
    }

    /// <summary>
    /// Sequential values from 0: text is 0, HTML is 1 and XML is 2.
    /// </summary>
    public enum AdvancedExportMedia
    {
        aemText = 0,
        aemHTML = 1,
        aemXML = 2
    }

    public enum AnnotationType
    {
        atBalloon = 0,
        atArrow = 1
    }

    /// <summary>
    /// Value 0 makes the setting follow the control instead of choosing a mode itself; the values 1
    /// and 2 set it explicitly.
    /// </summary>
    public enum AntialiasingType
    {
        atSynchronizeWithControl = 0,
        atUseAntialiasing = 1,
        atDoNotUseAntialiasing = 2
    }

    public enum BackplaneStyle
    {
        bpsRectangle = 0,
        bpsEllipse = 1,
        bpsCircle = 2,
        bpsCutEdgeRectangle = 3,
        bpsSmoothEdgeRectangle = 4
    }

    public enum BrowserCapabilities
    {
        bcHTML = 0,
        bcWAP = 1
    }

    /// <summary>
    /// Every value is a distinct power of two, so options combine with bitwise OR; for example
    /// bnOpenInNewWindow | bnNoReadFromCache gives 1 + 4 = 5.
    /// </summary>
    public enum BrowserNavigate
    {
        bnOpenInNewWindow = 1,
        bnNoHistory = 2,
        bnNoReadFromCache = 4,
        bnNoWriteToCache = 8,
        bnAllowAutosearch = 16,
        bnBrowserBar = 32
    }

    public enum ClientSideScript
    {
        cssVBScript = 0,
        cssJScript = 1
    }

    public enum CodeMediaType
    {
        cmdVisualBasic = 0,
        cmdVBScript = 1,
        cmdJScript = 2,
        cmdCPlusPlus = 3,
        cmdCSharp = 4
    }

    /// <summary>
    /// Across all 26 members, every even value is an Ansi build and every odd value a Unicode
    /// build, so value &amp; 1 tells the two apart; the language shown in the name is not always
    /// the same within a pair, as with 6 and 7.
    /// </summary>
    public enum ControlVersion
    {
        cvEnglishUSAnsi = 0,
        cvEnglishUSUnicode = 1,
        cvBrazilianPortugueseAnsi = 2,
        cvBrazilianPortugueseUnicode = 3,
        cvSpanishCatalanAnsi = 4,
        cvSpanishCatalanUnicode = 5,
        cvChineseSimplifiedAnsi = 6,
        cvChineseTraditionalUnicode = 7,
        cvDanishAnsi = 8,
        cvDanishUnicode = 9,
        cvDutchAnsi = 10,
        cvDutchUnicode = 11,
        cvFrenchAnsi = 12,
        cvFrenchUnicode = 13,
        cvGermanAnsi = 14,
        cvGermanUnicode = 15,
        cvItalianAnsi = 16,
        cvItalianUnicode = 17,
        cvJapaneseAnsi = 18,
        cvJapaneseUnicode = 19,
        cvPolishAnsi = 20,
        cvPolishUnicode = 21,
        cvRussianAnsi = 22,
        cvRussianUnicode = 23,
        cvSpanishAnsi = 24,
        cvSpanishUnicode = 25
    }

    /// <summary>
    /// Each DB*Properties enum numbers the properties of a single kind from 0 upward, so the same
    /// integer means a different property depending on which enum it belongs to.
    /// </summary>
    public enum DBAnnotationProperties
    {
        dbtpText = 0,
        dbtpAnnotationType = 1,
        dbtpVisible = 2
    }

    public enum DBBorderProperties
    {
        dbbpColor = 0,
        dbbpStyle = 1,
        dbbpWidth = 2,
        dbbpFactor = 3,
        dbbpPattern = 4
    }

    public enum DBFillEffectProperties
    {
        dbfepColor = 0,
        dbfepImageFileName = 1,
        dbfepAnimationFileName = 2
    }

    public enum DBMaterialProperties
    {
        dbmpAmbientColor = 0,
        dbmpSpecularColor = 1,
        dbmpDiffuseColor = 2,
        dbmpEmissiveColor = 3
    }

    public enum DBMouseResponseProperties
    {
        dbmrpURL = 0,
        dbmrpFlags = 1,
        dbmrpTargetFrameName = 2,
        dbmrpPostData = 3,
        dbmrpHeaders = 4,
        dbmrpTooltip = 5,
        dbmrpMousePointer = 6
    }

    public enum DBTextExProperties
    {
        tepOffsetX = 0,
        tepOffsetY = 1,
        tepOrientation = 2,
        tepHorzAlign = 3,
        tepVertAlign = 4
    }

    public enum DragDataType
    {
        dtBitmap = 0,
        dtNative = 1
    }

    /// <summary>
    /// Sequential values from 0 to 4 rather than bit flags, so effects cannot be combined with OR;
    /// OnDragOver returns exactly one of them.
    /// </summary>
    public enum DropEffect
    {
        deNone = 0,
        deCopy = 1,
        deMove = 2,
        deLink = 3,
        deScroll = 4
    }

    /// <summary>
    /// Several names share a value, for example gsHorizontal, fegsHorizontal, msoGradientHorizontal
    /// and FEGradientStyle_Linear are all 0; Enum.ToString on such a value returns one of those
    /// names, with no guarantee of which one.
    /// </summary>
    public enum FEGradientStyle
    {
        gsHorizontal = 0,
        gsVertical = 1,
        gsDiagonalUp = 2,
        gsDiagonalDown = 3,
        gsFromCorner = 4,
        gsFromCenter = 5,
        fegsHorizontal = 0,
        msoGradientHorizontal = 0,
        FEGradientStyle_Linear = 0,
        FEGradientStyle_RectCorner = 4,
        FEGradientStyle_Radial = 5,
        FEGradientStyle_RadialInOut = 6,
        FEGradientStyle_RadialOutIn = 7,
        FEGradientStyle_RectInOut = 8,
        fegsGRADIENT = 9
    }

    /// <summary>
    /// Values 0 to 3 each have three or four alias names, for example gvVariant2,
    /// FEGradientVariant_1, msoGradientVariant2 and fegvVariant2 are all 1, while 4 has a single
    /// name.
    /// </summary>
    public enum FEGradientVariant
    {
        gvVariant1 = 0,
        gvVariant2 = 1,
        gvVariant3 = 2,
        gvVariant4 = 3,
        FEGradientVariant_0 = 0,
        FEGradientVariant_1 = 1,
        FEGradientVariant_2 = 2,
        FEGradientVariant_3 = 3,
        msoGradientVariant1 = 0,
        msoGradientVariant2 = 1,
        msoGradientVariant3 = 2,
        msoGradientVariant4 = 3,
        fegvVariant2 = 1,
        fegvRADIAL_CENTERED = 4
    }

    public enum FELayout
    {
        lStretched = 0,
        lFitted = 1,
        lCentered = 2,
        lTiled = 3,
        lStretchedToWidth = 4,
        lStretchedToHeight = 5,
        lCropFitted = 6
    }

    public enum FEMapType
    {
        mtEyeLinear = 0,
        mtObjectLinear = 1,
        mtSphere = 2
    }

    /// <summary>
    /// The pt and msoPattern names agree for 0 to 41; 42 to 47 have only pt names, 48 to 53 only
    /// msoPattern names, and 54 to 101 only teFePattern names.
    /// </summary>
    public enum FEPatternType
    {
        ptPercent5 = 0,
        ptPercent10 = 1,
        ptPercent20 = 2,
        ptPercent25 = 3,
        ptPercent30 = 4,
        ptPercent40 = 5,
        ptPercent50 = 6,
        ptPercent60 = 7,
        ptPercent70 = 8,
        ptPercent75 = 9,
        ptPercent80 = 10,
        ptPercent90 = 11,
        ptLightDownwardDiagonal = 12,
        ptLightUpwardDiagonal = 13,
        ptDarkDownwardDiagonal = 14,
        ptDarkUpwardDiagonal = 15,
        ptWideDownwardDiagonal = 16,
        ptWideUpwardDiagonal = 17,
        ptLightVertical = 18,
        ptLightHorizontal = 19,
        ptNarrowVertical = 20,
        ptNarrowHorizontal = 21,
        ptDarkVertical = 22,
        ptDarkHorizontal = 23,
        ptDashedDownwardDiagonal = 24,
        ptDashedUpwardDiagonal = 25,
        ptDashedHorizontal = 26,
        ptDashedVertical = 27,
        ptSmallConfetti = 28,
        ptLargeConfetti = 29,
        ptZigZag = 30,
        ptWave = 31,
        ptDiagonalBrick = 32,
        ptHorizontalBrick = 33,
        ptWeave = 34,
        ptPlaid = 35,
        ptDivot = 36,
        ptDottedGrid = 37,
        ptDottedDiamond = 38,
        ptShingle = 39,
        ptTrellis = 40,
        ptSphere = 41,
        ptSmallGrid = 42,
        ptLargeGrid = 43,
        ptSmallCheckerBoard = 44,
        ptLargeCheckerBoard = 45,
        ptOutlinedDiamond = 46,
        ptSolidDiamond = 47,
        msoPattern5Percent = 0,
        msoPattern10Percent = 1,
        msoPattern20Percent = 2,
        msoPattern25Percent = 3,
        msoPattern30Percent = 4,
        msoPattern40Percent = 5,
        msoPattern50Percent = 6,
        msoPattern60Percent = 7,
        msoPattern70Percent = 8,
        msoPattern75Percent = 9,
        msoPattern80Percent = 10,
        msoPattern90Percent = 11,
        msoPatternLightDownwardDiagonal = 12,
        msoPatternLightUpwardDiagonal = 13,
        msoPatternDarkDownwardDiagonal = 14,
        msoPatternDarkUpwardDiagonal = 15,
        msoPatternWideDownwardDiagonal = 16,
        msoPatternWideUpwardDiagonal = 17,
        msoPatternLightVertical = 18,
        msoPatternLightHorizontal = 19,
        msoPatternNarrowVertical = 20,
        msoPatternNarrowHorizontal = 21,
        msoPatternDarkVertical = 22,
        msoPatternDarkHorizontal = 23,
        msoPatternDashedDownwardDiagonal = 24,
        msoPatternDashedUpwardDiagonal = 25,
        msoPatternDashedHorizontal = 26,
        msoPatternDashedVertical = 27,
        msoPatternSmallConfetti = 28,
        msoPatternLargeConfetti = 29,
        msoPatternZigZag = 30,
        msoPatternWave = 31,
        msoPatternDiagonalBrick = 32,
        msoPatternHorizontalBrick = 33,
        msoPatternWeave = 34,
        msoPatternPlaid = 35,
        msoPatternDivot = 36,
        msoPatternDottedGrid = 37,
        msoPatternDottedDiamond = 38,
        msoPatternShingle = 39,
        msoPatternTrellis = 40,
        msoPatternSphere = 41,
        msoPatternHorizontal = 48,
        msoPatternVertical = 49,
        msoPatternCross = 50,
        msoPatternDiagonalCross = 51,
        msoPatternForwardDiagonal = 52,
        msoPatternBackwardDiagonal = 53,
        teFePatternBigCircle = 54,
        teFePatternCampFire = 55,
        teFePatternConfetti = 56,
        teFePatternConfetti2 = 57,
        teFePatternConfetti3 = 58,
        teFePatternDiagonalMesh = 59,
        teFePatternDitherDownLight = 60,
        teFePatternDotDiamondLight = 61,
        teFePatternFillDiamond = 62,
        teFePatternHalftone = 63,
        teFePatternHorizontalCube = 64,
        teFePatternHorizontalMarquee = 65,
        teFePatternHorizontalMesh = 66,
        teFePatternLeaves = 67,
        teFePatternLifesaver = 68,
        teFePatternLifesaver2 = 69,
        teFePatternMaze = 70,
        teFePatternMaze2 = 71,
        teFePatternNarDownDiagonalLight = 72,
        teFePatternNarHorizontalLight = 73,
        teFePatternNarVerticalLight = 74,
        teFePatternPie = 75,
        teFePatternPie2 = 76,
        teFePatternPillow = 77,
        teFePatternPillow2 = 78,
        teFePatternPlaid = 79,
        teFePatternPlaid2 = 80,
        teFePatternPointFill = 81,
        teFePatternRain = 82,
        teFePatternRock = 83,
        teFePatternScribble = 84,
        teFePatternShineric = 85,
        teFePatternShingles = 86,
        teFePatternSlantDownLight = 87,
        teFePatternSlantUpLight = 88,
        teFePatternSmallDots = 89,
        teFePatternTarget = 90,
        teFePatternVerticalMarquee = 91,
        teFePatternVerticalMesh = 92,
        teFePatternVerticalSmallGridLight = 93,
        teFePatternViolet = 94,
        teFePatternWave = 95,
        teFePatternWave2 = 96,
        teFePatternWave3 = 97,
        teFePatternWeave = 98,
        teFePatternWeave2 = 99,
        teFePatternWeave3 = 100,
        teFePatternWood = 101
    }

    /// <summary>
    /// Only 0, 1 and 4 have alias names, for example fetPattern, msoFillPatterned and
    /// teFeTypeFillPattern are all 4; the values 2, 3 and 5 each have one name.
    /// </summary>
    public enum FEType
    {
        fetSolidColor = 0,
        fetGradient = 1,
        fetImage = 2,
        fetAnimation = 3,
        fetPattern = 4,
        fetAdvancedGradient = 5,
        FE_Flat = 0,
        msoFillGradient = 1,
        msoFillPatterned = 4,
        teFeTypeFillPattern = 4
    }

    /// <summary>
    /// Because this type is declared inside N3DTEXTLib, a bare FILETIME in this namespace resolves
    /// to it rather than to the ComTypes FILETIME that the using directive imports. With two uints
    /// and Pack = 4 there is no padding, so the struct is 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct FILETIME
    {
        /// <summary>
        /// Holds the low 32 bits; the full value is ((ulong)dwHighDateTime &lt;&lt; 32) |
        /// dwLowDateTime, so high = 1 and low = 0 gives 4294967296.
        /// </summary>
        public uint dwLowDateTime;

        public uint dwHighDateTime;
    }

    public enum FrameStyle
    {
        fsNone = 0,
        fsRaised = 1,
        fsSunken = 2
    }

    /// <summary>
    /// As with AntialiasingType, value 0 defers to the control's own setting.
    /// </summary>
    public enum GrayScaleType
    {
        gsSynchronizeWithControl = 0,
        gsGrayScale = 1,
        gsColor = 2
    }

    /// <summary>
    /// tAuto is 0, so a zero-initialized HTMLTag field or variable selects the automatic choice.
    /// </summary>
    public enum HTMLTag
    {
        tAuto = 0,
        tJPEG = 1,
        tPNG = 2,
        tTIFF = 3,
        tTARGA = 4,
        tBitmap = 5,
        tActiveX = 6,
        tImageMap = 7,
        tFullControl = 8,
        tSVG = 9
    }

    /// <summary>
    /// haCenter is 0, so a default-initialized HorizontalAlign is centered rather than
    /// left-aligned.
    /// </summary>
    public enum HorizontalAlign
    {
        haCenter = 0,
        haLeft = 1,
        haRight = 2
    }
}
