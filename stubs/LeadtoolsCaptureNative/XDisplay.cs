// Stands in for the window lookups the native screen-capture library makes on Windows (the foreground
// window, the window or menu under the cursor, a window's frame and client rectangles, a window's class
// name, the hotkey and cancel-key registration). Here they are asked of this machine's X display
// through Xlib: the active window is the one holding the input focus (or, with focus following the
// pointer, the top-level window under the pointer), a menu is an override-redirect top-level window,
// and keys are grabbed on the root window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Leadtools.ScreenCapture.Internals
{
    internal static class XDisplay
    {
        private const string Xlib = "libX11.so.6";

        [StructLayout(LayoutKind.Sequential)]
        internal struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XKeyEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, keycode;
            public int same_screen;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XClassHint
        {
            public IntPtr res_name, res_class;
        }

        [DllImport(Xlib)] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(Xlib)] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(Xlib)] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
        [DllImport(Xlib)] private static extern int XGetWindowAttributes(IntPtr display, IntPtr w, out XWindowAttributes attributes);
        [DllImport(Xlib)] private static extern bool XTranslateCoordinates(IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int destX, out int destY, out IntPtr child);
        [DllImport(Xlib)] private static extern int XGetInputFocus(IntPtr display, out IntPtr focus, out int revertTo);
        [DllImport(Xlib)] private static extern bool XQueryPointer(IntPtr display, IntPtr w, out IntPtr root, out IntPtr child, out int rootX, out int rootY, out int winX, out int winY, out uint mask);
        [DllImport(Xlib)] private static extern int XGetClassHint(IntPtr display, IntPtr w, ref XClassHint hint);
        [DllImport(Xlib)] private static extern int XFree(IntPtr data);
        [DllImport(Xlib)] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport(Xlib)] private static extern int XGrabKey(IntPtr display, int keycode, uint modifiers, IntPtr grabWindow, bool ownerEvents, int pointerMode, int keyboardMode);
        [DllImport(Xlib)] private static extern int XUngrabKey(IntPtr display, int keycode, uint modifiers, IntPtr grabWindow);
        [DllImport(Xlib)] private static extern int XPending(IntPtr display);
        [DllImport(Xlib)] private static extern int XNextEvent(IntPtr display, IntPtr e);
        [DllImport(Xlib)] private static extern int XSync(IntPtr display, bool discard);

        private const int PointerRoot = 1;
        private const int IsViewable = 2;
        private const int KeyPress = 2;
        private const int GrabModeAsync = 1;
        // Shift, Lock (caps lock), Control, Mod1 (Alt), Mod2 (num lock)
        private const uint ShiftMask = 1, LockMask = 2, ControlMask = 4, Mod1Mask = 8, Mod2Mask = 16;

        private static readonly object gate = new object();
        private static IntPtr display;

        /// <summary>The connection, opened on first use (zero when there is no display).</summary>
        private static IntPtr Display
        {
            get
            {
                if (display == IntPtr.Zero)
                {
                    // Windows Forms opens its own connection first, so X errors go to its handler.
                    Rectangle unused = SystemInformation.VirtualScreen;
                    display = XOpenDisplay(IntPtr.Zero);
                }
                return display;
            }
        }

        internal static IntPtr Root
        {
            get { lock (gate) return Display == IntPtr.Zero ? IntPtr.Zero : XDefaultRootWindow(Display); }
        }

        internal static IntPtr Parent(IntPtr w)
        {
            IntPtr root, parent, children;
            uint count;
            lock (gate)
            {
                if (XQueryTree(Display, w, out root, out parent, out children, out count) == 0)
                    return IntPtr.Zero;
                if (children != IntPtr.Zero)
                    XFree(children);
            }
            return parent;
        }

        /// <summary>The children of a window, bottom of the stacking order first.</summary>
        internal static IntPtr[] Children(IntPtr w)
        {
            IntPtr root, parent, children;
            uint count;
            lock (gate)
            {
                if (XQueryTree(Display, w, out root, out parent, out children, out count) == 0 || children == IntPtr.Zero)
                    return new IntPtr[0];
                IntPtr[] result = new IntPtr[count];
                for (int i = 0; i < count; i++)
                    result[i] = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                XFree(children);
                return result;
            }
        }

        internal static XWindowAttributes Attributes(IntPtr w)
        {
            XWindowAttributes a;
            lock (gate)
                XGetWindowAttributes(Display, w, out a);
            return a;
        }

        /// <summary>True when the id names a window of the display (searched from the root, so no X error is raised).</summary>
        internal static bool Exists(IntPtr w)
        {
            if (w == IntPtr.Zero || Display == IntPtr.Zero)
                return false;
            Stack<IntPtr> pending = new Stack<IntPtr>();
            pending.Push(Root);
            while (pending.Count > 0)
            {
                IntPtr next = pending.Pop();
                if (next == w)
                    return true;
                foreach (IntPtr child in Children(next))
                    pending.Push(child);
            }
            return false;
        }

        /// <summary>The window's rectangle on the screen, border included.</summary>
        internal static Rectangle Bounds(IntPtr w)
        {
            XWindowAttributes a = Attributes(w);
            int x, y;
            IntPtr child;
            lock (gate)
                XTranslateCoordinates(Display, w, XDefaultRootWindow(Display), 0, 0, out x, out y, out child);
            return new Rectangle(x - a.border_width, y - a.border_width, a.width + 2 * a.border_width, a.height + 2 * a.border_width);
        }

        /// <summary>What of the window shows: its rectangle clipped by each window it sits in.</summary>
        internal static Rectangle VisibleBounds(IntPtr w)
        {
            Rectangle r = Bounds(w);
            IntPtr root = Root;
            for (IntPtr p = Parent(w); p != IntPtr.Zero && p != root; p = Parent(p))
                r.Intersect(Bounds(p));
            return r;
        }

        /// <summary>The window's ancestor that is a child of the root (the top-level window or its frame).</summary>
        internal static IntPtr TopLevel(IntPtr w)
        {
            IntPtr root = Root;
            if (w == root)
                return w;
            for (IntPtr p = Parent(w); p != IntPtr.Zero && p != root; p = Parent(p))
                w = p;
            return w;
        }

        internal static bool IsShown(IntPtr w)
        {
            return Attributes(w).map_state == IsViewable;
        }

        /// <summary>
        /// The top-level window holding the keyboard focus (with focus following the pointer, the one under
        /// it), and the window inside it that has the focus or the pointer; zero when there is none.
        /// </summary>
        internal static IntPtr ActiveWindow(out IntPtr inner)
        {
            inner = IntPtr.Zero;
            if (Display == IntPtr.Zero)
                return IntPtr.Zero;
            IntPtr focus;
            int revert;
            lock (gate)
                XGetInputFocus(Display, out focus, out revert);
            if (focus == (IntPtr)PointerRoot)
            {
                IntPtr top = TopLevelAt(Cursor.Position, false, IntPtr.Zero);
                inner = top == IntPtr.Zero ? IntPtr.Zero : DeepestAt(top, Cursor.Position);
                return top;
            }
            if (focus == IntPtr.Zero || focus == Root)
                return IntPtr.Zero;
            inner = focus;
            return TopLevel(focus);
        }

        /// <summary>The topmost shown top-level window at a screen point (only menus and pop-ups when asked, never the excluded one), or zero.</summary>
        internal static IntPtr TopLevelAt(Point p, bool popupsOnly, IntPtr exclude)
        {
            IntPtr[] tops = Children(Root);
            for (int i = tops.Length - 1; i >= 0; i--)
            {
                if (tops[i] == exclude)
                    continue;
                XWindowAttributes a = Attributes(tops[i]);
                if (a.map_state == IsViewable && (!popupsOnly || a.override_redirect != 0) && Bounds(tops[i]).Contains(p))
                    return tops[i];
            }
            return IntPtr.Zero;
        }

        /// <summary>The innermost shown window under a screen point, searched down from the given window.</summary>
        internal static IntPtr DeepestAt(IntPtr w, Point p)
        {
            bool found = true;
            while (found)
            {
                found = false;
                IntPtr[] children = Children(w);
                for (int i = children.Length - 1; i >= 0; i--)
                {
                    if (IsShown(children[i]) && Bounds(children[i]).Contains(p))
                    {
                        w = children[i];
                        found = true;
                        break;
                    }
                }
            }
            return w;
        }

        /// <summary>
        /// The client part of a top-level window: the child on the way to the given inner window (a window
        /// manager's frame holds the application window, a Windows Forms window its client window), or the
        /// window itself when it has no child there.
        /// </summary>
        internal static IntPtr ClientOf(IntPtr top, IntPtr inner)
        {
            IntPtr w = inner;
            while (w != IntPtr.Zero && w != top)
            {
                IntPtr p = Parent(w);
                if (p == top)
                    return w;
                w = p;
            }
            return top;
        }

        /// <summary>The window's class (its WM_CLASS), or null.</summary>
        internal static string ClassName(IntPtr w)
        {
            if (!Exists(w))
                return null;
            XClassHint hint = new XClassHint();
            lock (gate)
            {
                if (XGetClassHint(Display, w, ref hint) == 0)
                    return null;
                string name = Marshal.PtrToStringAnsi(hint.res_class);
                XFree(hint.res_name);
                XFree(hint.res_class);
                return name;
            }
        }

        /// <summary>The X key code of a Windows virtual key (letters, digits, F keys, editing and arrow keys), or 0.</summary>
        internal static int KeyCode(int vk)
        {
            int keysym;
            if (vk >= 0x41 && vk <= 0x5A)
                keysym = vk + 0x20;
            else if ((vk >= 0x30 && vk <= 0x39) || vk == 0x20)
                keysym = vk;
            else if (vk >= 0x70 && vk <= 0x87)
                keysym = 0xFFBE + vk - 0x70;
            else if (vk >= 0x25 && vk <= 0x28)
                keysym = 0xFF51 + vk - 0x25;
            else
            {
                switch (vk)
                {
                    case 0x08: keysym = 0xFF08; break;
                    case 0x09: keysym = 0xFF09; break;
                    case 0x0D: keysym = 0xFF0D; break;
                    case 0x13: keysym = 0xFF13; break;
                    case 0x1B: keysym = 0xFF1B; break;
                    case 0x21: keysym = 0xFF55; break;
                    case 0x22: keysym = 0xFF56; break;
                    case 0x23: keysym = 0xFF57; break;
                    case 0x24: keysym = 0xFF50; break;
                    case 0x2C: keysym = 0xFF61; break;
                    case 0x2D: keysym = 0xFF63; break;
                    case 0x2E: keysym = 0xFFFF; break;
                    default: return 0;
                }
            }
            lock (gate)
                return Display == IntPtr.Zero ? 0 : XKeysymToKeycode(Display, (IntPtr)keysym);
        }

        /// <summary>The X modifier mask of the library's modifier bits (1 Alt, 2 Control, 4 Shift).</summary>
        internal static uint Modifiers(uint modifiers)
        {
            return ((modifiers & 1) != 0 ? Mod1Mask : 0) | ((modifiers & 2) != 0 ? ControlMask : 0) | ((modifiers & 4) != 0 ? ShiftMask : 0);
        }

        /// <summary>Grabs (or lets go of) a key with its modifiers on the root window, whatever caps and num lock are.</summary>
        internal static void GrabKey(int keycode, uint modifiers, bool grab)
        {
            if (keycode == 0)
                return;
            lock (gate)
            {
                foreach (uint locks in new uint[] { 0, LockMask, Mod2Mask, LockMask | Mod2Mask })
                {
                    if (grab)
                        XGrabKey(Display, keycode, modifiers | locks, XDefaultRootWindow(Display), true, GrabModeAsync, GrabModeAsync);
                    else
                        XUngrabKey(Display, keycode, modifiers | locks, XDefaultRootWindow(Display));
                }
                XSync(Display, false);
            }
        }

        /// <summary>Takes the next grabbed key press off the queue: its key code and modifier mask (locks left out), or false.</summary>
        internal static bool NextKeyPress(out int keycode, out uint modifiers)
        {
            keycode = 0;
            modifiers = 0;
            lock (gate)
            {
                if (Display == IntPtr.Zero)
                    return false;
                IntPtr e = Marshal.AllocHGlobal(24 * IntPtr.Size);
                try
                {
                    while (XPending(Display) > 0)
                    {
                        XNextEvent(Display, e);
                        if (Marshal.ReadInt32(e) != KeyPress)
                            continue;
                        XKeyEvent key = (XKeyEvent)Marshal.PtrToStructure(e, typeof(XKeyEvent));
                        keycode = (int)key.keycode;
                        modifiers = key.state & (ShiftMask | ControlMask | Mod1Mask);
                        return true;
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(e);
                }
            }
            return false;
        }
    }
}
