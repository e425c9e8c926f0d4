/*
 * Holds general capture settings: two cursors, a hot key with modifiers, a cancel key, delay,
 * count, interval and a flag word, copied to and from the native tagLEADCAPTUREOPTION. The hot key
 * is stored in two parts, a 16-bit virtual key code and a separate modifier mask (1 Alt, 2
 * Control, 4 Shift). The Hotkey property rebuilds a single Keys value from the two parts, using
 * the same mapping as Tools.GetVK, GetMOD and GetKey. Cursors are kept as Cursor objects and
 * turned into handles at the boundary.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Leadtools;
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.ScreenCapture
{
   public struct ScreenCaptureOptions
   {
      private Cursor _hCursor;
      private Cursor _hStatusCursor;
      private int _nHotKey;
      private uint _uHotKeyModifiers;
      private int _nCancelKey;
      private int _nDelay;
      private uint _uCount;
      private int _nInterval;
      private uint _uFlags;

      /// <summary>
      /// The unused int parameter only sets this constructor apart from the implicit parameterless
      /// one; every field ends up zero or null, as with default.
      /// </summary>
      private ScreenCaptureOptions(int dummy)
      {
         _hCursor = null;
         _hStatusCursor = null;
         _nHotKey = 0;
         _uHotKeyModifiers = 0;
         _nCancelKey = 0;
         _nDelay = 0;
         _uCount = 0;
         _nInterval = 0;
         _uFlags = 0;
      } // ScreenCaptureOptions

      static public ScreenCaptureOptions Empty
      {
         get
         {
            ScreenCaptureOptions options = new ScreenCaptureOptions(0);
            return options;
         }
      } // Empty

      unsafe internal void FromUnmanaged(tagLEADCAPTUREOPTION * unmanaged)
      {
         _hCursor = Tools.ConvertCursor((HICON__*)unmanaged->hCursor.ToPointer());
         _hStatusCursor = Tools.ConvertCursor((HICON__*)unmanaged->hStatusCursor.ToPointer());
         _nHotKey = unmanaged->nHotKey;
         _uHotKeyModifiers = (uint)unmanaged->uHotKeyModifiers;
         _nCancelKey = unmanaged->nCancelKey;
         _nDelay = unmanaged->nDelay;
         _uCount = (uint)unmanaged->uCount;
         _nInterval = unmanaged->nInterval;
         _uFlags = (uint)unmanaged->uFlags;
      } // FromUnmanaged

      unsafe internal void ToUnmanaged(tagLEADCAPTUREOPTION * unmanaged)
      {
         // A null Cursor or StatusCursor becomes a zero handle in the native struct.
         unmanaged->uStructSize = (uint)sizeof(tagLEADCAPTUREOPTION);
         unmanaged->hCursor = (IntPtr)Tools.ConvertCursor(_hCursor);
         unmanaged->hStatusCursor = (IntPtr)Tools.ConvertCursor(_hStatusCursor);
         unmanaged->nHotKey = _nHotKey;
         unmanaged->uHotKeyModifiers = (uint)_uHotKeyModifiers;
         unmanaged->nCancelKey = _nCancelKey;
         unmanaged->nDelay = _nDelay;
         unmanaged->uCount = _uCount;
         unmanaged->nInterval = _nInterval;
         unmanaged->uFlags = (int)_uFlags;
      } // ToUnmanaged

      unsafe static internal void FreeData(tagLEADCAPTUREOPTION * unmanaged)
      {
         if (unmanaged != null)
         {
            uint cursor;
            uint statusCursor;
            // Handles are compared as 32-bit unsigned values; zero and all-ones (-1) are left
            // unchanged, and any other value is reset to zero.
            cursor = (uint)unmanaged->hCursor.ToInt32();
            statusCursor = (uint)unmanaged->hStatusCursor.ToInt32();
            if (cursor != 0 && cursor != uint.MaxValue)
               unmanaged->hCursor = (IntPtr)0;
            if (statusCursor != 0 && statusCursor != uint.MaxValue)
               unmanaged->hStatusCursor = (IntPtr)0;
         }
      } // FreeData

      public Cursor Cursor
      {
         get
         {
            return _hCursor;
         }

         set
         {
            _hCursor = value;
         }
      } // Cursor

      public Cursor StatusCursor
      {
         get
         {
            return _hStatusCursor;
         }

         set
         {
            _hStatusCursor = value;
         }
      } // StatusCursor

      // The VK and Modifiers to capture
      public Keys Hotkey
      {
         get
         {
            // Rebuilds the Keys value from the two stored parts: key code 0x74 with modifier mask
            // 2 yields Keys.Control | Keys.F5.
            Keys modifier = Keys.None;
            uint mod = _uHotKeyModifiers;
            int vk = _nHotKey;
            if ((mod & 1) == 1)
               modifier = Keys.Alt;
            if ((mod & 2) == 2)
               modifier = modifier | Keys.Control;
            if ((mod & 4) == 4)
               modifier = modifier | Keys.Shift;

            return modifier | (Keys)vk;
         }

         set
         {
            // Keeps only the key code bits; Keys.Control | Keys.F5 stores 0x74 here and 2 as the
            // modifier mask below. Modifiers other than Alt, Control and Shift are dropped.
            _nHotKey = (int)value & 0xFFFF;

            uint modifiers;
            Keys modifier = value & Keys.Modifiers;
            modifiers = 0;
            if ((modifier & Keys.Alt) == Keys.Alt)
               modifiers = 1;
            if ((modifier & Keys.Control) == Keys.Control)
               modifiers = modifiers | 2;
            if ((modifier & Keys.Shift) == Keys.Shift)
               modifiers = modifiers | 4;

            _uHotKeyModifiers = modifiers;
         }
      } // Hotkey

      public Keys CancelKey
      {
         get
         {
            return (Keys)_nCancelKey;
         }

         set
         {
            // Masking with 0xFFFF drops any modifier bits, so Keys.Shift | Keys.Escape is stored
            // and read back as Keys.Escape.
            _nCancelKey = (int)value & 0xFFFF;
         }
      } // CancelKey

      public int Delay
      {
         get
         {
            return _nDelay;
         }

         set
         {
            _nDelay = value;
         }
      } // Delay

      public int Count
      {
         get
         {
            return (int)_uCount;
         }

         set
         {
            // A negative count is stored as its unsigned bit pattern and comes back unchanged
            // through the getter's int cast.
            _uCount = (uint)value;
         }
      } // Count

      public int Interval
      {
         get
         {
            return _nInterval;
         }

         set
         {
            _nInterval = value;
         }
      } // Interval

      public bool OptimizedHotkey
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Tools.IsFlagged(_uFlags, 1);
         }

         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            // Bit 1 of the native flag word; other bits are preserved.
            _uFlags = Tools.SetFlag(_uFlags, 1, value);
         }
      } // OptimizedHotkey
   }
} // Leadtools.ScreenCapture
