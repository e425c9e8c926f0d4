/*
 * Declares the COM interop surface of a 3D text component: two creatable COM classes for palette
 * handling, the enums and structs passed across the boundary, and the event sink interface with
 * matching delegate types. Every method body is extern, so each call on a class instance is routed
 * by the runtime to the underlying COM object. Palettes flow from NPaletteManagerClass, which
 * adds, looks up and removes them by name or index, to NSystemPalette objects whose colors are
 * read and written as OLE_COLOR values. Events travel the other way: the COM source invokes
 * _DNGLTextEvents members by DispId, and the delegate types mirror those members one for one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace N3DTEXTLib
{
    /// <summary>
    /// TypeLibType 0x22 combines FCanCreate and FControl, and ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is generated and only the listed interfaces
    /// are exposed; as a ComImport class, creating it with new instantiates the COM object
    /// registered under the Guid.
    /// </summary>
    [TypeLibType((short)0x22)]
    [ComImport, ClassInterface((short)0), Guid("7D2930C1-6DCC-4647-8522-098678704350")]
    public class NPaletteManagerClass : IDualPaletteManager, NPaletteManager, IPaletteManager
    {
        /// <summary>
        /// DispIds run from 50 to 0x3a (decimal 58), written partly in hex: 0x33 is 51, 0x34 is 52
        /// and so on; late-bound callers depend on these exact numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern bool SetCurrentPalette([In, MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [DispId(0x33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentPalette();
        /// <summary>
        /// Returns the strongly typed NSystemPalette interface, which NSystemPaletteClass
        /// implements, so the result can be used directly for GetColor and SetColor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern NSystemPalette AddPalette([In, MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x35)]
        public virtual extern bool RemovePaletteByName([In, MarshalAs(UnmanagedType.BStr)] string PaletteName);
        /// <summary>
        /// The outcome comes back through the ref bool rather than as a return value; the caller's
        /// variable is overwritten with the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x36)]
        public virtual extern void RemovePaletteAtIndex([In] int Index, ref bool pbRes);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern NSystemPalette GetPaletteAtIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x38)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern NSystemPalette GetPaletteByName([In, MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x39)]
        public virtual extern int GetPaletteCount();
        [DispId(0x3a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowDialog();
        /// <summary>
        /// These explicit IPaletteManager members use PreserveSig, so the declared return is taken
        /// as the native return value rather than unwrapped from an HRESULT with a retval
        /// parameter; a failing HRESULT is therefore not turned into an exception here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern bool IPaletteManager.SetCurrentPalette([MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string IPaletteManager.GetCurrentPalette();
        /// <summary>
        /// Through IPaletteManager the palette comes back as a plain IDispatch object, so callers
        /// using this interface must cast it to NSystemPalette or use late binding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern object IPaletteManager.AddPalette([MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern bool IPaletteManager.RemovePaletteByName([MarshalAs(UnmanagedType.BStr)] string PaletteName);
        /// <summary>
        /// Unlike RemovePaletteAtIndex, this public method reports success as its return value and
        /// uses the PreserveSig calling form.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemovePaletteByIndex(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        extern object IPaletteManager.GetPaletteAtIndex(int nIndex);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern object IPaletteManager.GetPaletteByName([MarshalAs(UnmanagedType.BStr)] string PaletteName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern int IPaletteManager.GetPaletteCount();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern void IPaletteManager.ShowDialog();
    }

    /// <summary>
    /// DefaultMember makes PredefinedPalette the member used when the object is accessed without a
    /// member name through late binding.
    /// </summary>
    [Guid("D252A731-2374-483C-84FE-EDDE33FF4913"), TypeLibType((short)0x22), DefaultMember("PredefinedPalette")]
    [ClassInterface((short)0), ComImport]
    public class NSystemPaletteClass : IDualSystemPalette, NSystemPalette, ISystemPalette
    {
        /// <summary>
        /// OLE_COLOR travels as a uint; for an RGB color the low three bytes hold red, green and
        /// blue, with red in the lowest byte, so pure red is 0x000000FF.
        /// </summary>
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern uint GetColor([In] int nIndex);
        [DispId(0x33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColor([In] int nIndex, [In, ComAliasName("stdole.OLE_COLOR")] uint Color);
        /// <summary>
        /// Read-only through ISystemPalette: it has a getter but no setter, unlike PaletteName
        /// below.
        /// </summary>
        extern bool ISystemPalette.PredefinedPalette
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern string ISystemPalette.PaletteName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern uint ISystemPalette.GetColor(int nIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        extern void ISystemPalette.SetColor(int nIndex, [ComAliasName("stdole.OLE_COLOR")] uint Color);
    }

    /// <summary>
    /// Members are listed out of numeric order, so the explicit values, not the order in the
    /// source, decide what crosses to COM: gsCalmWater2 is 0x10 (16) yet precedes gsCalmWater1
    /// (15). Taken together the values cover 0 through 74 with no gaps.
    /// </summary>
    public enum PAGradientScheme
    {
        gsRed = 5,
        gsNightFall1 = 9,
        gsOcean1 = 11,
        gsOcean3 = 13,
        gsCalmWater2 = 0x10,
        gsDesert2 = 0x12,
        gsFire1 = 0x13,
        gsFog1 = 0x15,
        gsMahagony2 = 0x18,
        /// <summary>
        /// gsCustom holds 0, the default value of any uninitialized PAGradientScheme field.
        /// </summary>
        gsCustom = 0,
        gsWhiteOnBlack = 1,
        gsWhiteOnGreen = 3,
        gsWhiteOnBlue = 4,
        gsGreen = 6,
        gsBlue = 7,
        gsSunset = 8,
        gsNightFall2 = 10,
        gsOcean2 = 12,
        gsOcean4 = 14,
        gsCalmWater1 = 15,
        gsDesert1 = 0x11,
        gsFire2 = 20,
        gsFog2 = 0x16,
        gsMahagony1 = 0x17,
        gsWhiteOnRed = 2,
        /// <summary>
        /// From here on values are written in decimal and rise by one per member up to
        /// pgsTRI_LIGHTNING at 74.
        /// </summary>
        PAGradientSchemeButton = 25,
        PAGradientSchemeDarkBlueLaser = 26,
        PAGradientSchemeDarkGreenLaser = 27,
        PAGradientSchemeDarkRedBlueLaser = 28,
        PAGradientSchemeDarkTealPinkLaser = 29,
        PAGradientSchemeExtremeDarkTeal = 30,
        PAGradientSchemeGlaringDarks = 31,
        PAGradientSchemeGlaringLight = 32,
        PAGradientSchemeLightBlue = 33,
        PAGradientSchemeLightDots = 34,
        PAGradientSchemeLightGrape = 35,
        PAGradientSchemeLightHearts = 36,
        PAGradientSchemeLightNeonGreen = 37,
        PAGradientSchemeLightOrange = 38,
        PAGradientSchemeLightPeach = 39,
        PAGradientSchemeLightPeanuts = 40,
        PAGradientSchemeLightPink = 41,
        PAGradientSchemeLightRed = 42,
        PAGradientSchemeLightShards = 43,
        PAGradientSchemeLightSmear = 44,
        PAGradientSchemeLightYellow = 45,
        PAGradientSchemeNeonGreenLight = 46,
        PAGradientSchemeNeonRedLight = 47,
        PAGradientSchemeUniqueLightMix = 48,
        pagsScheme11 = 49,
        pathDark_1 = 50,
        pathDark_2 = 51,
        pathDark_3 = 52,
        pathLight_1 = 53,
        pathLight_2 = 54,
        pathLight_3 = 55,
        pathLight_4 = 56,
        pathLight_5 = 57,
        pathLight_6 = 58,
        pathLight_7 = 59,
        pathLight_8 = 60,
        pathLight_9 = 61,
        pathPreset_Akebono = 62,
        pathPreset_Calm_Water = 63,
        pathPreset_Fire = 64,
        pathPreset_Gold = 65,
        pathPreset_Maket_Fire = 66,
        pathPreset_Marble = 67,
        pathPreset_Mirror = 68,
        pathPreset_Nightfall = 69,
        pathPreset_Parchment = 70,
        pathPreset_Peacock = 71,
        pathPreset_Twilight = 72,
        pathPreset_Underwater = 73,
        pgsTRI_LIGHTNING = 74
    }

    /// <summary>
    /// Values are positional: ptPerspective is 0 and PTProjectionType_XYDepth is 3, so inserting or
    /// reordering members changes the numbers sent to the component.
    /// </summary>
    public enum PTProjectionType
    {
        ptPerspective,
        ptOrthogonal,
        PTProjectionType_Depth,
        PTProjectionType_XYDepth
    }

    public enum PaperOrientation
    {
        poLandscape,
        poPortrait
    }

    /// <summary>
    /// Positional values again: the pp members occupy 0 to 17, PredefinedProjection_Perspective is
    /// 18 and PredefinedProjection_Twist ends at 27; any insertion shifts all later values.
    /// </summary>
    public enum PredefinedProjection
    {
        pp2D,
        pp2DHorizontalLeft,
        pp2DHorizontalRight,
        pp2DTop,
        pp2DTopHorizontalLeft,
        pp2DTopHorizontalRight,
        pp2DHalf,
        pp2DHalfHorizontalLeft,
        pp2DHalfHorizontalRight,
        pp2DHalfTop,
        pp2DHalfTopHorizontalLeft,
        pp2DHalfTopHorizontalRight,
        pp3D,
        pp3DHorizontalLeft,
        pp3DHorizontalRight,
        pp3DTop,
        pp3DTopHorizontalLeft,
        pp3DTopHorizontalRight,
        PredefinedProjection_Perspective,
        PredefinedProjection_ArchTop,
        PredefinedProjection_ArchTopBack,
        PredefinedProjection_ArchDown,
        PredefinedProjection_AnimateColor,
        PredefinedProjection_Flag,
        PredefinedProjection_MultiDirection,
        PredefinedProjection_TwirlCylinder,
        PredefinedProjection_TwirlCone,
        PredefinedProjection_Twist
    }

    /// <summary>
    /// Mirrors the COM STATSTG structure; the field order and Pack = 8 must match the native
    /// layout, because the marshaller copies fields by position.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct STATSTG {
        /// <summary>
        /// Marshalled as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)] public string pwcsName;
        public uint Type;
        /// <summary>
        /// The stream or storage size as a 64-bit unsigned value wrapped in ULARGE_INTEGER.
        /// </summary>
        public ULARGE_INTEGER cbSize;
        /// <summary>
        /// Modification, creation and last access times, in that order, each a FILETIME count of
        /// 100-nanosecond intervals.
        /// </summary>
        public FILETIME mtime;
        public FILETIME ctime;
        public FILETIME atime;
        public uint grfMode;
        public uint grfLocksSupported;
        public Guid clsid;
        public uint grfStateBits;
        public uint reserved;
    }

    public enum ShowTooltips
    {
        stSynchronizeWithControl,
        stShowTooltips,
        stDoNotShowTooltips
    }

    /// <summary>
    /// Wraps a single ulong so the struct occupies exactly 8 bytes, matching the native 64-bit
    /// union.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ULARGE_INTEGER
    {
        public ulong QuadPart;
    }

    public enum VerticalAlign {
        vaCenter,
        vaTop,
        vaBottom
    }

    /// <summary>
    /// Positional values from wc3dDkShadow at 0 to wcWindowText at 30; wc3dFace and wcBtnFace are
    /// distinct members and get 1 and 2 respectively.
    /// </summary>
    public enum WinColor
    {
        wc3dDkShadow,
        wc3dFace,
        wcBtnFace,
        wc3dHiLight,
        wc3dHighLight,
        wcBtnHiLight,
        wcBtnHighLight,
        wc3dLight,
        wc3dShadow,
        wcBtnShadow,
        wcActiveBorder,
        wcActiveCaption,
        wcAppWorkspace,
        wcBackground,
        wcDesktop,
        wcBtnText,
        wcCaptionText,
        wcGrayText,
        wcHighLight,
        wcHighLightText,
        wcInactiveBorder,
        wcInacitveCaption,
        wcInacitveCaptionText,
        wcInfoBk,
        wcInfoText,
        wcMenu,
        wcMenuText,
        wcScrollBar,
        wcWindow,
        wcWindowFrame,
        wcWindowText
    }

    /// <summary>
    /// Each delegate has the same parameter list as the _DNGLTextEvents member named in its type
    /// name; ComVisible false keeps these managed-only handler types out of any exported type
    /// library.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_BackgroundMouseEventEventHandler([MarshalAs(UnmanagedType.IDispatch)] object MouseState);
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_KeyboardEventEventHandler(int nChar, int nRepCnt, int nFlags, KeyboardState nKeyState);
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_LabelMouseEventEventHandler(int nItemIndex, [MarshalAs(UnmanagedType.IDispatch)] object MouseState);
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_OnDownloadDataAvailableEventHandler();
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_OnDownloadDataFailedEventHandler();
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_OnDownloadDataProgressEventHandler(int nPercent);
    /// <summary>
    /// pRes is an out parameter, so a handler must assign a DropEffect that is passed back to the
    /// event source.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_OnDragOverEventHandler(int HWND, [MarshalAs(UnmanagedType.IUnknown)] object pDataObject, int dwKeyState, int nX, int nY, out DropEffect pRes);
    /// <summary>
    /// pbRet is likewise an out parameter that the handler must set before returning.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_OnDropEventHandler(int HWND, [MarshalAs(UnmanagedType.IUnknown)] object pDataObject, int nDropEffect, int nX, int nY, out bool pbRet);
    [ComVisible(false)]
    public delegate void _DNGLTextEvents_TextMouseEventEventHandler([MarshalAs(UnmanagedType.IDispatch)] object MouseState);

    /// <summary>
    /// InterfaceType 2 declares a pure dispinterface and TypeLibType 0x1000 marks it dispatchable,
    /// so the source raises each event through IDispatch::Invoke with the DispId, and a sink is
    /// matched by those numbers rather than by method order.
    /// </summary>
    [ComImport, Guid("AC983F77-0792-11D3-BA65-9F5D8B92F109"), InterfaceType((short)2), TypeLibType((short)0x1000)]
    public interface _DNGLTextEvents {
        /// <summary>
        /// MouseState arrives as an IDispatch object, so its members can only be reached through
        /// late binding or a cast to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        void BackgroundMouseEvent([MarshalAs(UnmanagedType.IDispatch)] object MouseState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x33)]
        void LabelMouseEvent(int nItemIndex, [MarshalAs(UnmanagedType.IDispatch)] object MouseState);
        [DispId(0x34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TextMouseEvent([MarshalAs(UnmanagedType.IDispatch)] object MouseState);
        [DispId(0x35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDragOver(int HWND, [MarshalAs(UnmanagedType.IUnknown)] object pDataObject, int dwKeyState, int nX, int nY, out DropEffect pRes);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x36)]
        void OnDrop(int HWND, [MarshalAs(UnmanagedType.IUnknown)] object pDataObject, int nDropEffect, int nX, int nY, out bool pbRet);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x37)]
        void KeyboardEvent(int nChar, int nRepCnt, int nFlags, KeyboardState nKeyState);
        [DispId(0x38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDownloadDataAvailable();
        /// <summary>
        /// nPercent carries the download progress as an integer percentage.
        /// </summary>
        [DispId(0x39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDownloadDataProgress(int nPercent);
        [DispId(0x3a)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDownloadDataFailed();
    }
}
