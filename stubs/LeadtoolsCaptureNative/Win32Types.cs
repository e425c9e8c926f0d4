// Stands in for the Windows SDK handle and geometry types the screen-capture library passes to the
// native calls (windef.h / winuser.h): the opaque handles HWND__, HDC__, HICON__, HRGN__, HMETAFILE__,
// HENHMETAFILE__ and the structs tagRECT, tagPOINT and tagMSG. On this machine a window handle is an
// X window id (what a Windows Forms control's Handle gives under Mono) and an icon handle a cursor handle.
using System;

public struct HWND__
{
}

public struct HDC__
{
}

public struct HICON__
{
}

public struct HRGN__
{
}

public struct HMETAFILE__
{
}

public struct HENHMETAFILE__
{
}

/// <summary>A rectangle by its edges (right and bottom exclusive), as the capture information carries it.</summary>
public struct tagRECT
{
    public int nLeft;
    public int nTop;
    public int nRight;
    public int nBottom;
}

public struct tagPOINT
{
    public int x;
    public int y;
}

/// <summary>A window message as a message loop hands it to DispatchMessage.</summary>
public unsafe struct tagMSG
{
    public HWND__* hwnd;
    public uint message;
    public IntPtr wParam;
    public IntPtr lParam;
    public uint time;
    public tagPOINT pt;
}
