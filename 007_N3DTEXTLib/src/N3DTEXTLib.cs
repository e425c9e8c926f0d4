/*
 * Declares .NET bindings to a COM 3D-text control, so managed code can drive the native object
 * through members that have no managed body. ITextEx is a dispatch-only interface: each call is
 * resolved by DispId through IDispatch. N3dTextClass is the creatable COM class. Its public
 * methods return typed interfaces, while its explicit I3dText members return the same kinds of
 * sub-objects as plain IDispatch. The enums and the LARGE_INTEGER struct carry values across the
 * boundary as 32-bit or 64-bit integers, so their numbers must match what the native library
 * expects.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace N3DTEXTLib
{
    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch::Invoke using the member's DispId
    /// rather than a vtable slot, so the DispIds, not the declaration order, must agree with the
    /// native type library.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("Font")]
    [Guid("69623681-3B8D-11D3-9504-525400E61EDC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ITextEx
    {
        /// <summary>
        /// The getter and setter repeat the property's DispId because IDispatch tells a read from a
        /// write by the invoke flags, not by a separate id; the properties below follow the same
        /// pattern with ids 2 to 14.
        /// </summary>
        [DispId(1)]
        float OriginRotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }

        [DispId(2)]
        float OriginElevation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }

        [DispId(3)]
        float OriginDistance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }

        [DispId(4)]
        float RotateAroundXAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            set;
        }

        [DispId(5)]
        float RotateAroundYAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        float RotateAroundZAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            set;
        }

        [DispId(7)]
        float Extrusion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }

        /// <summary>
        /// Through IDispatch a .NET bool travels as a VARIANT_BOOL, where true is -1 rather than 1.
        /// </summary>
        [DispId(8)]
        bool Use2DText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }

        [DispId(9)]
        bool TextOverlapsImage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }

        /// <summary>
        /// OffsetX and OffsetY are whole numbers, unlike the float angle and distance properties
        /// above, so fractional offsets cannot be passed.
        /// </summary>
        [DispId(10)]
        int OffsetX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            set;
        }

        [DispId(11)]
        int OffsetY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            set;
        }

        [DispId(12)]
        int Orientation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            set;
        }

        /// <summary>
        /// Enum-typed properties cross the boundary as their underlying int, so an undefined cast
        /// value such as (HorizontalAlign)99 is passed on unchecked.
        /// </summary>
        [DispId(13)]
        HorizontalAlign HorzAlign
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            set;
        }

        [DispId(14)]
        VerticalAlign VertAlign
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            set;
        }

        /// <summary>
        /// FillEffect, Material and Backplane hand back late-bound IDispatch objects typed as
        /// object, so callers must cast or use dynamic to reach their members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FillEffect();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Material();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Backplane();

        /// <summary>
        /// ShowDialog's int result is handed back as the native side produced it, with no mapping
        /// to a managed result type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        int ShowDialog();

        /// <summary>
        /// The argument is typed object and marshalled as IDispatch, so nothing here checks that it
        /// actually implements ITextEx before the call crosses into native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        void InitFromTextEx([MarshalAs(UnmanagedType.IDispatch)] object pTextEx);
    }

    /// <summary>
    /// These values are sent to native code as plain ints, so renumbering a member would change
    /// what the native side receives.
    /// </summary>
    public enum ImageMapFormat : int
    {
        imfJPEG = 0,
        imfPNG = 1,
        imfBitmap = 2,
    }

    public enum ImageMapType : int
    {
        imtHTML = 0,
        imtSVG = 1,
    }

    /// <summary>
    /// Each named key is a distinct bit, so states combine with bitwise OR: left Shift plus left
    /// Control is 4 | 16 = 20. Test a key with a mask, as (state &amp; ksLeftShift) != 0, rather
    /// than with equality. The enum has no Flags attribute, so ToString on 20 prints the number.
    /// </summary>
    public enum KeyboardState : int
    {
        ksNone = 0,
        ksLeftAlt = 1,
        ksRightAlt = 2,
        ksLeftShift = 4,
        ksRightShift = 8,
        ksLeftControl = 16,
        ksRightControl = 32,
        ksAlt = 64,
        ksShift = 128,
        ksControl = 256,
    }

    /// <summary>
    /// Sequential layout with a single long gives an 8-byte block matching the Win32 64-bit
    /// LARGE_INTEGER, so it can be passed where native code expects that type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct LARGE_INTEGER
    {
        public long QuadPart;
    }

    /// <summary>
    /// The values run 0 to 8 and then jump to 30; only these named values are declared, and casts
    /// to other numbers are not rejected.
    /// </summary>
    public enum LightScheme : int
    {
        lsStandardWhite = 0,
        lsStandardRed = 1,
        lsStandardGreen = 2,
        lsStandardBlue = 3,
        lsSpotWhite = 4,
        lsSpotRed = 5,
        lsSpotGreen = 6,
        lsSpotBlue = 7,
        lsArena = 8,
        LightScheme30 = 30,
    }

    public enum LineStyle : int
    {
        lsCustom = 0,
        lsSolid = 1,
        lsDash = 2,
        lsDot = 3,
        lsDashDot = 4,
        lsDashDotDot = 5,
    }

    public enum MouseAction : int
    {
        maLButtonClick = 0,
        maLButtonDoubleClick = 1,
        maRButtonClick = 2,
        maRButtonDoubleClick = 3,
        maMouseMove = 4,
    }

    /// <summary>
    /// Apart from mmDisabled, each mode is its own bit, so modes combine: selection with tooltips
    /// is 1 | 4 = 5.
    /// </summary>
    public enum MouseActionMode : int
    {
        mmDisabled = 0,
        mmSelection = 1,
        mmEvent = 2,
        mmTooltip = 4,
        mmContextMenu = 8,
        mmBeginDrag = 16,
        mmChangeMouseCursor = 32,
        mmRedirectBrowser = 64,
    }

    /// <summary>
    /// Several names share a value: Select and mdDisabled are 0, mdTrackBall, mdmRotate and Rotate
    /// are 1, Zoom and mdZoom are 2, Pan and mdOffset are 3. Comparisons treat aliases as equal.
    /// ToString on a shared value may print any of its names, so don't rely on the text it returns.
    /// </summary>
    public enum MouseDragMode : int
    {
        mdDisabled = 0,
        mdTrackBall = 1,
        mdZoom = 2,
        mdOffset = 3,
        Select = 0,
        mdmRotate = 1,
        Rotate = 1,
        Zoom = 2,
        Pan = 3,
    }

    /// <summary>
    /// Numbering starts at 1 with no zero member, so default(MousePointer) is 0, which matches none
    /// of the names.
    /// </summary>
    public enum MousePointer : int
    {
        mpArrow = 1,
        mpCross = 2,
        mpBeam = 3,
        mpSizeNESW = 4,
        mpSizeNS = 5,
        mpSizeNWSE = 6,
        mpSizeWE = 7,
        mpUpArrow = 8,
        mpWait = 9,
        mpNo = 10,
        mpAppStarting = 11,
        mpHelp = 12,
        mpSizeAll = 13,
        mpLinkSelect = 14,
        mpHand = 15,
    }

    [ComImport]
    [ComSourceInterfaces("N3DTEXTLib._DNGLTextEvents\0\0")]
    [DefaultMember("Text")]
    [Guid("AC983F78-0792-11D3-BA65-9F5D8B92F109")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class N3dTextClass : IDual3dText, N3dText, _DNGLTextEvents_Event, I3dText
    {
        /// <summary>
        /// Every public method is extern and InternalCall, so the runtime forwards it to the COM
        /// object created from this class's Guid. These accessors return typed interfaces
        /// marshalled as COM interfaces, unlike the IDispatch results of the explicit I3dText
        /// members below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NFillEffect FillEffect();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NMaterial Material();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NMouseResponse MouseResponse();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern N3DView Get3DView();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NBackground Background();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NLightModel LightModel();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NImportExport ImportExport();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDualEventManager EventManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NLabelCollection LabelCollection();

        /// <summary>
        /// A negative DispId falls in the range COM reserves for standard members. BitsPerPixel
        /// defaults to 24 when a caller omits it, so Picture(true, 0, 0) asks for a 24-bit image.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-523)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        public virtual extern stdole.IPictureDisp Picture([In] bool UseWindowDimensions, [In] int Width, [In] int Height, [In] int BitsPerPixel = 24);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDualPrintManager PrintManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1010)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NAspManager AspManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDualSettings Settings();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1013)]
        public virtual extern void ShowPropertySheet();

        /// <summary>
        /// -552 is the standard COM DispId for showing a control's About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// The I3dText properties are explicit implementations, so they are reachable only through
        /// an I3dText reference, not through an N3dTextClass variable. Text is also the
        /// DefaultMember, which late-bound callers reach when they name no member.
        /// </summary>
        extern string I3dText.Text
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The font is exchanged as an OLE font object (stdole.IFontDisp), not as a
        /// System.Drawing.Font, so callers must convert between the two.
        /// </summary>
        [ComAliasName("stdole.IFontDisp")]
        extern stdole.IFontDisp I3dText.TextFont
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        extern float I3dText.TextExtrusion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        extern float I3dText.LineSpacing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        extern bool I3dText.Redraw
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// This explicit Update is separate from the public Update above: which one runs depends on
        /// whether the caller holds an I3dText or an N3dTextClass reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern void I3dText.Update();

        /// <summary>
        /// Through I3dText these accessors return the same kinds of sub-objects as the public
        /// methods, but as object marshalled from IDispatch, so a cast is needed to use them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.FillEffect();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.Material();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.MouseResponse();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.Get3DView();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.Background();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.LightModel();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.ImportExport();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.EventManager();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.LabelCollection();

        /// <summary>
        /// Unlike the public Picture, this explicit version has no default for BitsPerPixel, so
        /// callers going through I3dText must pass all four arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        extern stdole.IPictureDisp I3dText.Picture(bool UseWindowDimensions, int Width, int Height, int BitsPerPixel);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.PrintManager();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.AspManager();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object I3dText.Settings();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern void I3dText.ShowPropertySheet();

        /// <summary>
        /// The About box is also reachable through I3dText, as a separate explicit member from the
        /// public AboutBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern void I3dText.AboutBox();
    }
}
