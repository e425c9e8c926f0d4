/*
 * Holds object-capture settings as a flag word, a border width and a selection cursor, and copies
 * them to and from the native tagLEADCAPTUREOBJECTOPTION. Bit 1 of the flag word backs Invert and
 * bit 2 backs EnableKeyboard, through Tools.SetFlag and Tools.IsFlagged. The cursor crosses the
 * boundary as a raw handle via Tools.ConvertCursor.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Leadtools;
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.ScreenCapture
{
   public struct ScreenCaptureObjectOptions
   {
      private uint _uFlags;
      private uint _uBorderWidth;
      private Cursor _hSelectCursor;

      private ScreenCaptureObjectOptions(int dummy)
      {
         _uFlags = 0;
         _uBorderWidth = 0;
         _hSelectCursor = null;
      } // ScreenCaptureObjectOptions

      static public ScreenCaptureObjectOptions Empty
      {
         get
         {
            // Assigning every field of an unconstructed local satisfies definite assignment, so
            // this builds the same all-zero value as the private constructor.
            ScreenCaptureObjectOptions options;
            options._uFlags = 0;
            options._uBorderWidth = 0;
            options._hSelectCursor = null;
            return options;
         }
      } // Empty

      unsafe internal void FromUnmanaged(tagLEADCAPTUREOBJECTOPTION * unmanaged)
      {
         _uFlags = (uint)unmanaged->uFlags;
         _uBorderWidth = (uint)unmanaged->uBorderWidth;
         // The native IntPtr is cast to an icon pointer so the handle overload of ConvertCursor
         // wraps it; a zero handle gives a null SelectCursor.
         _hSelectCursor = Tools.ConvertCursor((HICON__*)unmanaged->hSelectCursor.ToPointer());
      } // FromUnmanaged

      unsafe internal void ToUnmanaged(tagLEADCAPTUREOBJECTOPTION * unmanaged)
      {
         unmanaged->uStructSize = (uint)sizeof(tagLEADCAPTUREOBJECTOPTION);
         unmanaged->uFlags = (int)_uFlags;
         unmanaged->uBorderWidth = (int)_uBorderWidth;
         unmanaged->hSelectCursor = (IntPtr)Tools.ConvertCursor(_hSelectCursor);
      } // ToUnmanaged

      unsafe static internal void FreeData(tagLEADCAPTUREOBJECTOPTION *unmanaged)
      {
         if (unmanaged != null)
         {
            // The handle is compared as a 32-bit value, and the field is reset to zero only when
            // that value is non-zero.
            uint value = unchecked((uint)unmanaged->hSelectCursor.ToInt32());
            if (value != 0)
               unmanaged->hSelectCursor = (IntPtr)0;
         }
      }

      public bool Invert
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Tools.IsFlagged(_uFlags, 1);
         }

         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            // Only bit 1 changes; bit 2 and any other bits of the flag word keep their values.
            _uFlags = Tools.SetFlag(_uFlags, 1, value);
         }
      } // Invert

      public bool EnableKeyboard
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return Tools.IsFlagged(_uFlags, 2);
         }

         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            _uFlags = Tools.SetFlag(_uFlags, 2, value);
         }
      } // EnableKeyboard

      public int BorderWidth
      {
         get
         {
            return (int)_uBorderWidth;
         }

         set
         {
            _uBorderWidth = (uint)value;
         }
      } // BorderWidth

      public Cursor SelectCursor
      {
         get
         {
            return _hSelectCursor;
         }

         set
         {
            _hSelectCursor = value;
         }
      }
   }
} // Leadtools.ScreenCapture
