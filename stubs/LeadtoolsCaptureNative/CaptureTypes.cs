// Stands in for the structs and callback types of the native screen-capture library that
// Leadtools.ScreenCapture hands to its L_* calls (Leadtools.ScreenCapture.Internals): the bitmap handle,
// the capture, area and object option structs, the capture information struct and the callbacks
// through which the library reports a capture, a pressed hotkey or a help request. _RGNXFORM, _CURVE and
// _MAGGLASSPAINTOPTIONS are only passed through by pointer.
using System;

namespace Leadtools.ScreenCapture.Internals
{
    /// <summary>
    /// A bitmap in memory as the capture calls hand it back: the first five fields are the layout that
    /// Leadtools.RasterImage.CreateFromBitmapHandle reads (width, height, 24 or 32 bits per pixel, bytes
    /// per line, rows top first in B, G, R(, A) order). Flags tells whether Bits was allocated here.
    /// </summary>
    public struct _BITMAPHANDLE
    {
        public int Width;
        public int Height;
        public int BitsPerPixel;
        public int BytesPerLine;
        public IntPtr Bits;
        public uint Flags;
    }

    public struct _RGNXFORM
    {
    }

    public struct _CURVE
    {
    }

    public struct _MAGGLASSPAINTOPTIONS
    {
    }

    /// <summary>The general capture options (hotkey, cancel key, delay, count, interval).</summary>
    public struct tagLEADCAPTUREOPTION
    {
        public uint uStructSize;
        public IntPtr hCursor;
        public IntPtr hStatusCursor;
        public int nHotKey;
        public uint uHotKeyModifiers;
        public int nCancelKey;
        public int nDelay;
        public uint uCount;
        public int nInterval;
        public int uFlags;
    }

    public enum tagLEADCAPTUREAREATYPE
    {
        CAPTURE_AREA_TRIANGLE = 1,
        CAPTURE_AREA_RECT = 2,
        CAPTURE_AREA_ROUNDRECT = 3,
        CAPTURE_AREA_ELLIPSE = 4,
        CAPTURE_AREA_POLYGON = 5,
        CAPTURE_AREA_FREEHAND = 6
    }

    /// <summary>How an area is drawn and captured; uFlags holds flag bits below bit 12 and the zoom above.</summary>
    public unsafe struct tagLEADCAPTUREAREAOPTION
    {
        public uint uStructSize;
        public tagLEADCAPTUREAREATYPE uType;
        public int nFillPattern;
        public uint crFillForeColor;
        public uint crFillBackColor;
        public uint uDrawLineStyle;
        public uint crDrawLineColor;
        public uint uEllipseWidth;
        public uint uEllipseHeight;
        public int uFlags;
        public HICON__* hDrawCursor;
        public uint crTextForeColor;
        public uint crTextBackColor;
        public int nInfoLeft;
        public int nInfoTop;
        public int nInfoWidth;
        public int nInfoHeight;
    }

    public struct tagLEADCAPTUREOBJECTOPTION
    {
        public uint uStructSize;
        public int uFlags;
        public int uBorderWidth;
        public IntPtr hSelectCursor;
    }

    /// <summary>What was captured: the window and the screen area (the resource fields stay empty here).</summary>
    public unsafe struct tagLEADCAPTUREINFO
    {
        public uint uStructSize;
        public IntPtr hWnd;
        public tagRECT rcArea;
        public int nResType;
        public int nIndex;
        public fixed char szReserved[80];
        public IntPtr pszResID;
        public IntPtr lpszExeName;
        public IntPtr lpszExeNameBuffer;
        public IntPtr lpszExeNameLength;
    }

    /// <summary>Called with each captured bitmap; any result but SUCCESS ends the capture and drops that bitmap.</summary>
    public unsafe delegate int CaptureInformationCallback(_BITMAPHANDLE* pBitmap, tagLEADCAPTUREINFO* pCaptureInfo, void* pUserData);

    /// <summary>Called when the hotkey is pressed, before the capture it starts; any result but SUCCESS cancels it.</summary>
    public unsafe delegate int CaptureHotkeyCallback(int nHotKey, uint uHotKeyModifiers, void* pUserData);

    /// <summary>Called when help is asked for in an options dialog, with the dialog and the control.</summary>
    public unsafe delegate void CaptureHelpCallback(uint uFlag, int nCtlID, void* pUserData);
}
