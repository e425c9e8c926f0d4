/*
 * Holds the settings for an area capture as a managed struct and copies them to and from the
 * native tagLEADCAPTUREAREAOPTION layout. Colors are kept as raw Win32 COLORREF values and become
 * Color only inside the property accessors. Cursors are kept as Cursor objects and turned into
 * handles at the boundary through Tools.ConvertCursor. The native uFlags word is split on the way
 * in: its low 12 bits become Flags and bits 12 to 15 become Zoom, and ToUnmanaged ORs the two back
 * together. FreeData only resets the cursor field of a native struct to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Leadtools;
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.ScreenCapture
{
   public struct ScreenCaptureAreaOptions
   {
      private uint _uAreaType;
      private int _nFillPattern;
      private uint _crFillForeColor;
      private uint _crFillBackColor;
      private uint _uDrawLineStyle;
      private uint _crDrawLineColor;
      private uint _uEllipseWidth;
      private uint _uEllipseHeight;
      private uint _uFlags;
      private ScreenCaptureAreaZoom _zoom;
      private Cursor _hDrawCursor;
      private uint _crTextForeColor;
      private uint _crTextBackColor;
      private int _nInfoLeft;
      private int _nInfoTop;
      private int _nInfoWidth;
      private int _nInfoHeight;

      /// <summary>
      /// Named negative values for info-window sizes; the struct stores whatever InfoWindowBounds
      /// holds and never compares against these.
      /// </summary>
      public static readonly int TinyInfoWindowSize = -1;
      public static readonly int SmallInfoWindowSize = -2;
      public static readonly int MediumInfoWindowSize = -3;
      public static readonly int LargeInfoWindowSize = -4;
      public static readonly int ExtraLargeInfoWindowSize = -5;

      /// <summary>
      /// Named negative values for info-window positions; several share numbers with the size
      /// constants, e.g. -1 for both TinyInfoWindowSize and LeftInfoWindowPosition.
      /// </summary>
      public static readonly int LeftInfoWindowPosition = -1;
      public static readonly int RightInfoWindowPosition = -2;
      public static readonly int TopInfoWindowPosition = -3;
      public static readonly int BottomInfoWindowPosition = -4;

      /// <summary>
      /// The unused int parameter gives a constructor distinct from the implicit parameterless one,
      /// so Empty can set Zoom to Normal explicitly; default(ScreenCaptureAreaOptions) would
      /// instead leave Zoom at numeric 0.
      /// </summary>
      private ScreenCaptureAreaOptions(int dummy)
      {
         _uAreaType = 0;
         _nFillPattern = 0;
         _crFillForeColor = 0;
         _crFillBackColor = 0;
         _uDrawLineStyle = 0;
         _crDrawLineColor = 0;
         _uEllipseWidth = 0;
         _uEllipseHeight = 0;
         _uFlags = 0;
         _zoom = ScreenCaptureAreaZoom.Normal;
         _hDrawCursor = null;
         _crTextForeColor = 0;
         _crTextBackColor = 0;
         _nInfoLeft = 0;
         _nInfoTop = 0;
         _nInfoWidth = 0;
         _nInfoHeight = 0;
      } // ScreenCaptureAreaOptions

      static public ScreenCaptureAreaOptions Empty
      {
         get
         {
            ScreenCaptureAreaOptions options = new ScreenCaptureAreaOptions(0);
            return options;
         }
      } // Empty

      /// <summary>
      /// Overwrites every field from the native struct; the cursor handle is wrapped in a new
      /// Cursor object on each call, and a null handle gives a null DrawCursor.
      /// </summary>
      unsafe internal void FromUnmanaged(tagLEADCAPTUREAREAOPTION * unmanaged)
      {
         _uAreaType = (uint)unmanaged->uType;
         _nFillPattern = unmanaged->nFillPattern;
         _crFillForeColor = (uint)unmanaged->crFillForeColor;
         _crFillBackColor = (uint)unmanaged->crFillBackColor;
         _uDrawLineStyle = (uint)unmanaged->uDrawLineStyle;
         _crDrawLineColor = (uint)unmanaged->crDrawLineColor;
         _uEllipseWidth = (uint)unmanaged->uEllipseWidth;
         _uEllipseHeight = (uint)unmanaged->uEllipseHeight;
         // Example: native uFlags 0x2005 gives Flags 0x005 here and Zoom 0x2000 on the next line;
         // ToUnmanaged ORs them back to 0x2005.
         _uFlags = (uint)unmanaged->uFlags & 0x0FFF;
         _zoom = (ScreenCaptureAreaZoom)(unmanaged->uFlags & 0xF000);
         _hDrawCursor = Tools.ConvertCursor(unmanaged->hDrawCursor);
         _crTextForeColor = (uint)unmanaged->crTextForeColor;
         _crTextBackColor = (uint)unmanaged->crTextBackColor;
         _nInfoLeft = unmanaged->nInfoLeft;
         _nInfoTop = unmanaged->nInfoTop;
         _nInfoWidth = unmanaged->nInfoWidth;
         _nInfoHeight = unmanaged->nInfoHeight;
      } // FromUnmanaged

      unsafe internal void ToUnmanaged(tagLEADCAPTUREAREAOPTION * unmanaged)
      {
         // uStructSize is written from sizeof of the native layout on every call; FromUnmanaged
         // never reads it back.
         unmanaged->uStructSize = (uint)sizeof(tagLEADCAPTUREAREAOPTION);
         unmanaged->uType = (tagLEADCAPTUREAREATYPE)_uAreaType;
         unmanaged->nFillPattern = _nFillPattern;
         unmanaged->crFillForeColor = _crFillForeColor;
         unmanaged->crFillBackColor = _crFillBackColor;
         unmanaged->uDrawLineStyle = (uint)_uDrawLineStyle;
         unmanaged->crDrawLineColor = _crDrawLineColor;
         unmanaged->uEllipseWidth = (uint)_uEllipseWidth;
         unmanaged->uEllipseHeight = (uint)_uEllipseHeight;
         // Only FromUnmanaged masks to 12 bits, so any bits above 0x0FFF set through the Flags
         // property are ORed together with the Zoom bits here.
         unmanaged->uFlags = (int)_zoom | (int)_uFlags;
         // A null DrawCursor is written as a null handle; otherwise the existing Cursor's own
         // handle is passed, not a new cursor.
         unmanaged->hDrawCursor = Tools.ConvertCursor(_hDrawCursor);
         unmanaged->crTextForeColor = _crTextForeColor;
         unmanaged->crTextBackColor = _crTextBackColor;
         unmanaged->nInfoLeft = _nInfoLeft;
         unmanaged->nInfoTop = _nInfoTop;
         unmanaged->nInfoWidth = _nInfoWidth;
         unmanaged->nInfoHeight = _nInfoHeight;
      } // ToUnmanaged

      /// <summary>
      /// Resets the native cursor field to null when both the struct pointer and the field are
      /// non-null; nothing else in the struct is touched.
      /// </summary>
      unsafe static internal void FreeData(tagLEADCAPTUREAREAOPTION * unmanaged)
      {
         if (unmanaged != null && unmanaged->hDrawCursor != null)
            unmanaged->hDrawCursor = null;
      }

      public ScreenCaptureAreaType AreaType
      {
         get
         {
            // Round-trips through int, so any enum value, defined or not, is stored and returned
            // unchanged.
            return (ScreenCaptureAreaType)(int)_uAreaType;
         }

         set
         {
            _uAreaType = (uint)value;
         }
      } // AreaType

      public ScreenCaptureAreaFillPattern FillPattern
      {
         get
         {
            return (ScreenCaptureAreaFillPattern)_nFillPattern;
         }

         set
         {
            _nFillPattern = (int)value;
         }
      } // FillPattern

      public Color FillForegroundColor
      {
         get
         {
            // Colors are stored as COLORREF (0x00BBGGRR): Color.Red becomes 0x000000FF. ToWin32
            // drops alpha, so the getter always returns an opaque color.
            return ColorTranslator.FromWin32(unchecked((int)_crFillForeColor));
         }

         set
         {
            _crFillForeColor = (uint)ColorTranslator.ToWin32(value);
         }
      } // FillForegroundColor

      public Color FillBackgroundColor
      {
         get
         {
            return ColorTranslator.FromWin32(unchecked((int)_crFillBackColor));
         }

         set
         {
            _crFillBackColor = (uint)ColorTranslator.ToWin32(value);
         }
      } // FillBackgroundColor

      public ScreenCaptureAreaLineStyle DrawLineStyle
      {
         get
         {
            return (ScreenCaptureAreaLineStyle)(int)_uDrawLineStyle;
         }

         set
         {
            _uDrawLineStyle = (uint)value;
         }
      } // DrawLineStyle

      public Color DrawLineColor
      {
         get
         {
            return ColorTranslator.FromWin32(unchecked((int)_crDrawLineColor));
         }

         set
         {
            _crDrawLineColor = (uint)ColorTranslator.ToWin32(value);
         }
      } // DrawLineColor

      public int EllipseWidth
      {
         get
         {
            return (int)_uEllipseWidth;
         }

         set
         {
            // Negative widths survive: -1 is stored as 0xFFFFFFFF and the getter's int cast
            // returns -1 again.
            _uEllipseWidth = (uint)value;
         }
      } // EllipseWidth

      public int EllipseHeight
      {
         get
         {
            return (int)_uEllipseHeight;
         }

         set
         {
            _uEllipseHeight = (uint)value;
         }
      } // EllipseHeight

      public ScreenCaptureAreaFlags Flags
      {
         get
         {
            return (ScreenCaptureAreaFlags)(int)_uFlags;
         }

         set
         {
            // Stored as given, without the 12-bit mask that FromUnmanaged applies.
            _uFlags = (uint)value;
         }
      } // Flags

      public ScreenCaptureAreaZoom Zoom
      {
         get
         {
            return (ScreenCaptureAreaZoom)_zoom;
         }

         set
         {
            // Zoom has its own field here but shares the native uFlags word with Flags in
            // ToUnmanaged.
            _zoom = value;
         }
      } // Zoom

      public Cursor DrawCursor
      {
         get
         {
            return _hDrawCursor;
         }

         set
         {
            // The Cursor object is kept by reference; only its handle reaches native code in
            // ToUnmanaged.
            _hDrawCursor = value;
         }
      } // DrawCursor

      public Color TextForegroundColor
      {
         get
         {
            // Same COLORREF round trip as the fill colors, with alpha likewise lost.
            return ColorTranslator.FromWin32(unchecked((int)_crTextForeColor));
         }

         set
         {
            _crTextForeColor = (uint)ColorTranslator.ToWin32(value);
         }
      } // TextForegroundColor

      public Color TextBackgroundColor
      {
         get
         {
            return ColorTranslator.FromWin32(unchecked((int)_crTextBackColor));
         }

         set
         {
            _crTextBackColor = (uint)ColorTranslator.ToWin32(value);
         }
      } // TextBackgroundColor

      public Rectangle InfoWindowBounds
      {
         get
         {
            // The native fields are left, top, width and height, so the Rectangle maps straight
            // across without Right/Bottom arithmetic; a Rectangle at (5, 5) sized 100x40 stores 5,
            // 5, 100, 40.
            Rectangle rect = new Rectangle(_nInfoLeft, _nInfoTop, _nInfoWidth, _nInfoHeight);
            return rect;
         }

         set
         {
            _nInfoLeft = value.Left;
            _nInfoTop = value.Top;
            _nInfoWidth = value.Width;
            _nInfoHeight = value.Height;
         }
      } // InfoWindowBounds
   }
} // Leadtools.ScreenCapture
