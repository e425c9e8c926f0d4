// Stands in for the native screen-capture library's entry points (the L_* calls of
// Leadtools.ScreenCapture.Internals.API). The captures are made for real on this machine's X display
// with Graphics.CopyFromScreen: the full screen, the wallpaper (the root window), the active window or
// its client area, a given window, the window or menu under the cursor, an object or an area the user
// picks on a frozen picture of the screen, and the mouse cursor. Each capture waits for the hotkey when
// one is set and for the delay (the interval between repeats), is repeated Count times, hands every
// bitmap to the information callback, and ends early on the cancel key, on StopCapture or when the
// callback answers anything but SUCCESS. The last bitmap the callback accepted is handed back.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Leadtools.ScreenCapture.Internals
{
    public static unsafe class API
    {
        public const int SUCCESS = 1;
        /// <summary>The capture ended by the user: cancel key, StopCapture, a cancelled selection or dialog, or a callback's refusal.</summary>
        public const int ERROR_USER_ABORT = -100;
        public const int ERROR_CAPTURE_STILL_IN_PROCESS = -320;
        public const int ERROR_CAPTURE_INVALID_COUNT = -322;
        public const int ERROR_CAPTURE_INVALID_INTERVAL = -323;
        public const int ERROR_CAPTURE_HOTKEY_CONFILCTS_WITH_CANCELKEY = -324;
        public const int ERROR_CAPTURE_INVALID_AREA_TYPE = -325;
        public const int ERROR_CAPTURE_NO_OPTION_STRUCTURE = -326;
        public const int ERROR_CAPTURE_INVALID_FILL_PATTERN = -327;
        public const int ERROR_CAPTURE_INVALID_LINE_STYLE = -328;
        public const int ERROR_CAPTURE_INVALID_INFOWND_POS = -329;
        public const int ERROR_CAPTURE_INVALID_INFOWND_SIZE = -330;
        public const int ERROR_CAPTURE_ZERO_AREA_SIZE = -331;
        public const int ERROR_NO_ACTIVE_WINDOW = -336;
        public const int ERROR_CANNOT_CAPTURE_WINDOW = -337;
        public const int ERROR_CAPTURE_DELAY_LESS_THAN_ZERO = -339;
        public const int ERROR_NO_MENU = -340;

        /// <summary>Set in _BITMAPHANDLE.Flags when Bits was allocated by this library (L_FreeBitmap frees it).</summary>
        public const uint BITMAP_ALLOCATED = 1;

        private static readonly object gate = new object();
        private static bool active;
        private static bool stopRequested;
        private static int cancelKeyCode;
        private static int hotkeyCode;
        private static uint hotkeyModifiers;
        private static tagLEADCAPTUREOPTION current = DefaultCaptureOption();
        private static CaptureHotkeyCallback hotkeyCallback;
        private static void* hotkeyUserData;

        private delegate int Grab(out Bitmap picture, out Rectangle area, out IntPtr window);

        private static tagLEADCAPTUREOPTION DefaultCaptureOption()
        {
            tagLEADCAPTUREOPTION option = new tagLEADCAPTUREOPTION();
            option.uStructSize = (uint)sizeof(tagLEADCAPTUREOPTION);
            option.nCancelKey = (int)Keys.Escape;
            option.uCount = 1;
            return option;
        }

        // ---- thread data, options, state ----

        /// <summary>Registers the callback the library calls when the hotkey is pressed.</summary>
        public static int L_SetCaptureHotkeyCallback(CaptureHotkeyCallback pfnCallback, void* pUserData)
        {
            lock (gate)
            {
                hotkeyCallback = pfnCallback;
                hotkeyUserData = pUserData;
            }
            return SUCCESS;
        }

        /// <summary>Lets go of what the library holds for its callers: a capture still running is stopped and the hotkey callback dropped.</summary>
        public static void L_FreeThreadData(int bAll)
        {
            lock (gate)
            {
                if (active)
                    stopRequested = true;
                hotkeyCallback = null;
                hotkeyUserData = null;
            }
        }

        public static int L_GetCaptureOption(tagLEADCAPTUREOPTION* pOption)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            lock (gate)
                *pOption = current;
            return SUCCESS;
        }

        /// <summary>Makes the options the current ones after checking them.</summary>
        public static int L_SetCaptureOption(tagLEADCAPTUREOPTION* pOption)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            int check = CheckCaptureOption(pOption);
            if (check == SUCCESS)
            {
                lock (gate)
                    current = *pOption;
            }
            return check;
        }

        internal static int CheckCaptureOption(tagLEADCAPTUREOPTION* pOption)
        {
            if (pOption->nDelay < 0)
                return ERROR_CAPTURE_DELAY_LESS_THAN_ZERO;
            if (pOption->uCount == 0)
                return ERROR_CAPTURE_INVALID_COUNT;
            if (pOption->nInterval < 0)
                return ERROR_CAPTURE_INVALID_INTERVAL;
            if (pOption->nHotKey != 0 && pOption->nHotKey == pOption->nCancelKey && pOption->uHotKeyModifiers == 0)
                return ERROR_CAPTURE_HOTKEY_CONFILCTS_WITH_CANCELKEY;
            return SUCCESS;
        }

        /// <summary>
        /// The area options a capture starts from: a rectangle drawn with a red solid line over a light
        /// fill, a medium information window in the middle of the screen showing the cursor position and
        /// the area size, the picture cut to the area's shape.
        /// </summary>
        public static int L_GetDefaultAreaOption(tagLEADCAPTUREAREAOPTION* pOption, uint uStructSize)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            Rectangle screen = SystemInformation.VirtualScreen;
            int side = AreaSelector.InfoWindowSide(-3);
            *pOption = new tagLEADCAPTUREAREAOPTION();
            pOption->uStructSize = uStructSize;
            pOption->uType = tagLEADCAPTUREAREATYPE.CAPTURE_AREA_RECT;
            pOption->nFillPattern = 6;
            pOption->crFillForeColor = 0xFFE0C0;
            pOption->crFillBackColor = 0xFFFFFF;
            pOption->uDrawLineStyle = 0;
            pOption->crDrawLineColor = 0x0000FF;
            pOption->uEllipseWidth = 20;
            pOption->uEllipseHeight = 20;
            pOption->uFlags = AreaSelector.ShowCursorPosition | AreaSelector.ShowCaptureSize | AreaSelector.ShowInfoWindow | AreaSelector.ImageWithRegion | AreaSelector.ZoomNormal;
            pOption->crTextForeColor = 0x000000;
            pOption->crTextBackColor = 0xFFFFFF;
            pOption->nInfoLeft = screen.Left + (screen.Width - side) / 2;
            pOption->nInfoTop = screen.Top + (screen.Height - side) / 2;
            pOption->nInfoWidth = side;
            pOption->nInfoHeight = side;
            return SUCCESS;
        }

        /// <summary>The object options a capture starts from: a 3 pixel frame around the object under the cursor.</summary>
        public static int L_GetDefaultObjectOption(tagLEADCAPTUREOBJECTOPTION* pOption, uint uStructSize)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            *pOption = new tagLEADCAPTUREOBJECTOPTION();
            pOption->uStructSize = uStructSize;
            pOption->uBorderWidth = 3;
            return SUCCESS;
        }

        public static int L_IsCaptureActive()
        {
            lock (gate)
                return active ? 1 : 0;
        }

        /// <summary>Ends the running capture (its wait or its selection); nothing happens when none runs.</summary>
        public static int L_StopCapture()
        {
            lock (gate)
            {
                if (active)
                    stopRequested = true;
            }
            return SUCCESS;
        }

        public static int L_FreeBitmap(_BITMAPHANDLE* pBitmap)
        {
            if (pBitmap != null && (pBitmap->Flags & BITMAP_ALLOCATED) != 0)
            {
                Marshal.FreeHGlobal(pBitmap->Bits);
                *pBitmap = new _BITMAPHANDLE();
            }
            return SUCCESS;
        }

        // ---- the captures ----

        public static int L_CaptureFullScreen(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                window = XDisplay.Root;
                area = SystemInformation.VirtualScreen;
                picture = Screenshot(area);
                return SUCCESS;
            });
        }

        /// <summary>The wallpaper: the root window, the desktop all other windows sit on.</summary>
        public static int L_CaptureWallPaper(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                window = XDisplay.Root;
                return WindowPicture(window, out picture, out area);
            });
        }

        public static int L_CaptureActiveWindow(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                IntPtr inner;
                window = XDisplay.ActiveWindow(out inner);
                return WindowPicture(window, out picture, out area);
            });
        }

        public static int L_CaptureActiveClient(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                IntPtr inner;
                window = XDisplay.ActiveWindow(out inner);
                if (window != IntPtr.Zero)
                    window = XDisplay.ClientOf(window, inner);
                return WindowPicture(window, out picture, out area);
            });
        }

        /// <summary>A given window: the whole top-level window it belongs to (nWindowType 2) or the window itself as client area (1).</summary>
        public static int L_CaptureWindow(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, HWND__* hWnd, int nWindowType, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            IntPtr handle = new IntPtr(hWnd);
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                window = IntPtr.Zero;
                if (XDisplay.Exists(handle))
                    window = nWindowType == 2 ? XDisplay.TopLevel(handle) : handle;
                return WindowPicture(window, out picture, out area, ERROR_CANNOT_CAPTURE_WINDOW);
            });
        }

        /// <summary>The top-level window under the cursor; where there is none, the root window.</summary>
        public static int L_CaptureWindowUnderCursor(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                window = XDisplay.TopLevelAt(Cursor.Position, false, IntPtr.Zero);
                if (window == IntPtr.Zero)
                    window = XDisplay.Root;
                return WindowPicture(window, out picture, out area);
            });
        }

        /// <summary>The menu (an open pop-up window) under the cursor.</summary>
        public static int L_CaptureMenuUnderCursor(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                window = XDisplay.TopLevelAt(Cursor.Position, true, IntPtr.Zero);
                return WindowPicture(window, out picture, out area, ERROR_NO_MENU);
            });
        }

        /// <summary>The cursor's picture on a background of the given colour (a COLORREF).</summary>
        public static int L_CaptureMouseCursor(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, uint crFill, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                Cursor cursor = Cursor.Current ?? Cursors.Default;
                window = IntPtr.Zero;
                area = new Rectangle(Cursor.Position - (Size)cursor.HotSpot, cursor.Size.IsEmpty ? SystemInformation.CursorSize : cursor.Size);
                picture = new Bitmap(area.Width, area.Height);
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(ColorTranslator.FromWin32(unchecked((int)crFill)));
                    cursor.Draw(g, new Rectangle(Point.Empty, area.Size));
                }
                return SUCCESS;
            });
        }

        /// <summary>An object (a window or a control in one) the user clicks on a frozen picture of the screen.</summary>
        public static int L_CaptureSelectedObject(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREOBJECTOPTION* pObjectOptions, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            if (pObjectOptions == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            tagLEADCAPTUREOBJECTOPTION options = *pObjectOptions;
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                using (AreaSelector selector = new AreaSelector(options, (Keys)current.nCancelKey))
                    return selector.Select(out picture, out area, out window);
            });
        }

        /// <summary>An area the user draws (rectangle, rounded rectangle, ellipse, triangle, polygon or freehand) on a frozen picture of the screen.</summary>
        public static int L_CaptureArea(_BITMAPHANDLE* pBitmap, uint uBitmapStructSize, tagLEADCAPTUREAREAOPTION* pAreaOptions, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback pfnCallback, void* pUserData)
        {
            if (pAreaOptions == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            int check = AreaSelector.Check(pAreaOptions);
            tagLEADCAPTUREAREAOPTION options = *pAreaOptions;
            if (check != SUCCESS)
                return check;
            return Run(pBitmap, pInfo, pfnCallback, pUserData, delegate (out Bitmap picture, out Rectangle area, out IntPtr window)
            {
                using (AreaSelector selector = new AreaSelector(options, (Keys)current.nCancelKey))
                    return selector.Select(out picture, out area, out window);
            });
        }

        // ---- the options dialogs ----

        /// <summary>Lets the user edit the capture options; on OK they are written back and made the current ones.</summary>
        public static int L_CaptureOptionDlg(HWND__* hWndOwner, uint uFlags, tagLEADCAPTUREOPTION* pOption, CaptureHelpCallback pfnCallback, void* pUserData)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            using (CaptureOptionsDialog dialog = new CaptureOptionsDialog(*pOption, (uFlags & 1) != 0 ? pfnCallback : null, pUserData))
            {
                if (OptionsDialog.Show(dialog, new IntPtr(hWndOwner)) != DialogResult.OK)
                    return ERROR_USER_ABORT;
                *pOption = dialog.Options;
            }
            return L_SetCaptureOption(pOption);
        }

        /// <summary>Lets the user edit area options (starting from the defaults when bUseDefault is set); on OK they are written back.</summary>
        public static int L_CaptureAreaOptionDlg(HWND__* hWndOwner, uint uFlags, tagLEADCAPTUREAREAOPTION* pOption, int bUseDefault, CaptureHelpCallback pfnCallback, void* pUserData)
        {
            if (pOption == null)
                return ERROR_CAPTURE_NO_OPTION_STRUCTURE;
            tagLEADCAPTUREAREAOPTION start = *pOption;
            if (bUseDefault != 0)
                L_GetDefaultAreaOption(&start, pOption->uStructSize);
            using (CaptureAreaOptionsDialog dialog = new CaptureAreaOptionsDialog(start, (uFlags & 2) != 0 ? pfnCallback : null, pUserData))
            {
                if (OptionsDialog.Show(dialog, new IntPtr(hWndOwner)) != DialogResult.OK)
                    return ERROR_USER_ABORT;
                *pOption = dialog.Options;
            }
            return SUCCESS;
        }

        // ---- how a capture runs ----

        private static int Run(_BITMAPHANDLE* pBitmap, tagLEADCAPTUREINFO* pInfo, CaptureInformationCallback callback, void* pUserData, Grab grab)
        {
            tagLEADCAPTUREOPTION options;
            lock (gate)
            {
                if (active)
                    return ERROR_CAPTURE_STILL_IN_PROCESS;
                active = true;
                stopRequested = false;
                options = current;
            }
            cancelKeyCode = XDisplay.KeyCode(options.nCancelKey);
            hotkeyCode = options.nHotKey == 0 ? 0 : XDisplay.KeyCode(options.nHotKey);
            hotkeyModifiers = XDisplay.Modifiers(options.uHotKeyModifiers);
            XDisplay.GrabKey(cancelKeyCode, 0, true);
            XDisplay.GrabKey(hotkeyCode, hotkeyModifiers, true);
            int ret = SUCCESS;
            try
            {
                for (uint i = 0; i < options.uCount && ret == SUCCESS; i++)
                {
                    if (hotkeyCode != 0)
                        ret = WaitForHotkey(options);
                    if (ret == SUCCESS)
                        ret = Wait(i == 0 ? options.nDelay : options.nInterval);
                    if (ret != SUCCESS)
                        break;
                    Application.DoEvents();

                    Bitmap picture;
                    Rectangle area;
                    IntPtr window;
                    ret = grab(out picture, out area, out window);
                    if (ret != SUCCESS)
                        break;
                    _BITMAPHANDLE bitmap = ToBitmapHandle(picture);
                    picture.Dispose();
                    tagLEADCAPTUREINFO info = new tagLEADCAPTUREINFO();
                    info.uStructSize = (uint)sizeof(tagLEADCAPTUREINFO);
                    info.hWnd = window;
                    info.rcArea.nLeft = area.Left;
                    info.rcArea.nTop = area.Top;
                    info.rcArea.nRight = area.Right;
                    info.rcArea.nBottom = area.Bottom;

                    int answer = callback == null ? SUCCESS : callback(&bitmap, &info, pUserData);
                    if (answer != SUCCESS)
                    {
                        L_FreeBitmap(&bitmap);
                        ret = answer;
                        break;
                    }
                    L_FreeBitmap(pBitmap);
                    *pBitmap = bitmap;
                    if (pInfo != null)
                        *pInfo = info;
                }
            }
            finally
            {
                XDisplay.GrabKey(hotkeyCode, hotkeyModifiers, false);
                XDisplay.GrabKey(cancelKeyCode, 0, false);
                lock (gate)
                    active = false;
            }
            return ret;
        }

        /// <summary>True once StopCapture was called or the cancel key pressed during the running capture.</summary>
        internal static bool Cancelled()
        {
            return PollKeys() < 0;
        }

        /// <summary>-1 when the capture is to end (StopCapture, cancel key), 1 when the hotkey was pressed, else 0.</summary>
        private static int PollKeys()
        {
            int keycode;
            uint modifiers;
            while (XDisplay.NextKeyPress(out keycode, out modifiers))
            {
                if (keycode == cancelKeyCode)
                {
                    lock (gate)
                        stopRequested = true;
                }
                else if (keycode == hotkeyCode && modifiers == hotkeyModifiers)
                    return 1;
            }
            lock (gate)
                return stopRequested ? -1 : 0;
        }

        private static int Wait(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                if (PollKeys() < 0)
                    return ERROR_USER_ABORT;
                Application.DoEvents();
                Thread.Sleep((int)Math.Max(0, Math.Min(20, (end - DateTime.Now).TotalMilliseconds)));
            }
            while (DateTime.Now < end);
            return SUCCESS;
        }

        private static int WaitForHotkey(tagLEADCAPTUREOPTION options)
        {
            int keys;
            while ((keys = PollKeys()) == 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            if (keys < 0)
                return ERROR_USER_ABORT;
            CaptureHotkeyCallback callback;
            void* userData;
            lock (gate)
            {
                callback = hotkeyCallback;
                userData = hotkeyUserData;
            }
            return callback == null ? SUCCESS : callback(options.nHotKey, options.uHotKeyModifiers, userData);
        }

        // ---- pictures ----

        internal static Bitmap Screenshot(Rectangle area)
        {
            Bitmap picture = new Bitmap(area.Width, area.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(picture))
                g.CopyFromScreen(area.Location, Point.Empty, area.Size);
            return picture;
        }

        /// <summary>What of a window shows on the screen; failure (no window, not shown, off screen) gives the error code.</summary>
        private static int WindowPicture(IntPtr window, out Bitmap picture, out Rectangle area, int failure = ERROR_NO_ACTIVE_WINDOW)
        {
            picture = null;
            area = Rectangle.Empty;
            if (window == IntPtr.Zero || !XDisplay.IsShown(window))
                return failure;
            area = Rectangle.Intersect(XDisplay.VisibleBounds(window), SystemInformation.VirtualScreen);
            if (area.Width <= 0 || area.Height <= 0)
                return failure;
            picture = Screenshot(area);
            return SUCCESS;
        }

        /// <summary>Copies a picture into a newly allocated bitmap: 24 bits per pixel, or 32 when it has transparent parts.</summary>
        internal static _BITMAPHANDLE ToBitmapHandle(Bitmap picture)
        {
            bool alpha = picture.PixelFormat == PixelFormat.Format32bppArgb && HasTransparency(picture);
            _BITMAPHANDLE bitmap = new _BITMAPHANDLE();
            bitmap.Width = picture.Width;
            bitmap.Height = picture.Height;
            bitmap.BitsPerPixel = alpha ? 32 : 24;
            bitmap.BytesPerLine = (bitmap.Width * bitmap.BitsPerPixel / 8 + 3) & ~3;
            bitmap.Bits = Marshal.AllocHGlobal(bitmap.BytesPerLine * bitmap.Height);
            bitmap.Flags = BITMAP_ALLOCATED;
            BitmapData data = picture.LockBits(new Rectangle(Point.Empty, picture.Size), ImageLockMode.ReadOnly, alpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            try
            {
                int rowBytes = bitmap.Width * bitmap.BitsPerPixel / 8;
                for (int y = 0; y < bitmap.Height; y++)
                    Buffer.MemoryCopy((byte*)data.Scan0 + y * data.Stride, (byte*)bitmap.Bits + y * bitmap.BytesPerLine, rowBytes, rowBytes);
            }
            finally
            {
                picture.UnlockBits(data);
            }
            return bitmap;
        }

        private static bool HasTransparency(Bitmap picture)
        {
            BitmapData data = picture.LockBits(new Rectangle(Point.Empty, picture.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < data.Height; y++)
                {
                    byte* row = (byte*)data.Scan0 + y * data.Stride;
                    for (int x = 0; x < data.Width; x++)
                        if (row[x * 4 + 3] != 255)
                            return true;
                }
                return false;
            }
            finally
            {
                picture.UnlockBits(data);
            }
        }
    }
}
