// Stands in for the Windows calls that Leadtools.ScreenCapture's Module1 wraps: user32's SendMessageW,
// DispatchMessageW, GetClassNameW and MessageBoxW, gdi32's GetObjectW and the C runtime's wcschr.
// Messages go to the Windows Forms control that owns the window handle (its window procedure), the class
// name is the X window's class (WM_CLASS), the message box is a Windows Forms one, and GetObjectW
// describes bitmaps (the only GDI objects System.Drawing hands out handles for here).
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Leadtools.ScreenCapture.Internals;

public static unsafe class User32
{
    private static readonly MethodInfo windowProcedure = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>Runs the message through the window procedure of the control owning the handle; 0 when no control owns it.</summary>
    public static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return Deliver(new IntPtr(hWnd), Msg, new IntPtr(wParam), new IntPtr(lParam));
    }

    public static int DispatchMessageW(tagMSG* lpMsg)
    {
        return Deliver(new IntPtr(lpMsg->hwnd), lpMsg->message, lpMsg->wParam, lpMsg->lParam);
    }

    private static int Deliver(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        Control control = Control.FromHandle(hWnd);
        if (control == null)
            return 0;
        object[] args = { Message.Create(hWnd, (int)msg, wParam, lParam) };
        windowProcedure.Invoke(control, args);
        return ((Message)args[0]).Result.ToInt32();
    }

    /// <summary>Copies the window's class name (at most nMaxCount - 1 characters and a null); gives its length, 0 when there is none.</summary>
    public static int GetClassNameW(HWND__* hWnd, char* lpClassName, int nMaxCount)
    {
        string name = XDisplay.ClassName(new IntPtr(hWnd));
        if (name == null || nMaxCount <= 0)
            return 0;
        int length = Math.Min(name.Length, nMaxCount - 1);
        for (int i = 0; i < length; i++)
            lpClassName[i] = name[i];
        lpClassName[length] = '\0';
        return length;
    }

    /// <summary>Shows a message box (buttons and icon from uType) and gives the id of the button chosen.</summary>
    public static int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        Control owner = Control.FromHandle(new IntPtr(hWnd));
        string text = lpText == null ? "" : new string(lpText);
        string caption = lpCaption == null ? "Error" : new string(lpCaption);
        return (int)MessageBox.Show(owner, text, caption, (MessageBoxButtons)(uType & 0xF), (MessageBoxIcon)(uType & 0xF0));
    }
}

public static unsafe class Gdi32
{
    [StructLayout(LayoutKind.Sequential)]
    private struct BITMAP
    {
        public int bmType, bmWidth, bmHeight, bmWidthBytes;
        public ushort bmPlanes, bmBitsPixel;
        public IntPtr bmBits;
    }

    /// <summary>Fills pv with the BITMAP describing a bitmap handle (or, with pv null, gives the size needed); 0 for anything else.</summary>
    public static int GetObjectW(void* h, int c, void* pv)
    {
        Image image;
        try
        {
            image = Image.FromHbitmap(new IntPtr(h));
        }
        catch (Exception)
        {
            return 0;
        }
        using (image)
        {
            if (pv == null)
                return sizeof(BITMAP);
            if (c < sizeof(BITMAP))
                return 0;
            BITMAP bitmap = new BITMAP();
            bitmap.bmWidth = image.Width;
            bitmap.bmHeight = image.Height;
            bitmap.bmPlanes = 1;
            bitmap.bmBitsPixel = (ushort)Image.GetPixelFormatSize(image.PixelFormat);
            bitmap.bmWidthBytes = (image.Width * bitmap.bmBitsPixel + 15) / 16 * 2;
            *(BITMAP*)pv = bitmap;
            return sizeof(BITMAP);
        }
    }
}

public static unsafe class Crt
{
    /// <summary>The first occurrence of the character in the null-terminated string (the terminator counts), or null.</summary>
    public static char* wcschr(char* _Str, char _Ch)
    {
        for (char* p = _Str; ; p++)
        {
            if (*p == _Ch)
                return p;
            if (*p == '\0')
                return null;
        }
    }
}
