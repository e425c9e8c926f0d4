/*
 * Carries what native code reports about one capture: a window handle, the captured rectangle,
 * resource type and index, and optional resource id and executable name strings. FromUnmanaged
 * copies a tagLEADCAPTUREINFO into managed fields, turning its edge-based rectangle into a
 * Rectangle and its string pointers into managed strings or null. FreeData zeroes those pointer
 * fields in a native struct.
 */
using System;
using System.Drawing;

using Leadtools;
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.ScreenCapture
{
   public class ScreenCaptureInformation
   {
      unsafe private HWND__ *_hWnd;
      private Rectangle _rcArea;
      private int _nResType;
      private int _nIndex;
      private string _szReserved;
      private string _pszResID;
      private string _pszExeName;

      unsafe internal ScreenCaptureInformation(tagLEADCAPTUREINFO * unmanaged)
      {
         FromUnmanaged(unmanaged);
      }

      /// <summary>
      /// Leaves every field empty or null, including Reserved, which only FromUnmanaged can set.
      /// </summary>
      public unsafe ScreenCaptureInformation()
      {
         _hWnd = null; 
         _rcArea = Rectangle.Empty;
         _nResType = 0;
         _nIndex = 0;
         _szReserved = null;
         _pszResID = null;
         _pszExeName = null;
      }

      unsafe internal void FromUnmanaged(tagLEADCAPTUREINFO * unmanaged)
      {
         _hWnd = (HWND__ *)unmanaged->hWnd.ToPointer();
         // The native rectangle stores edges, so width and height are differences: left 10, top
         // 20, right 110, bottom 70 gives a 100 by 50 Rectangle at (10, 20).
         _rcArea = new Rectangle(
            unmanaged->rcArea.nLeft, 
            unmanaged->rcArea.nTop, 
            unmanaged->rcArea.nRight - unmanaged->rcArea.nLeft, 
            unmanaged->rcArea.nBottom - unmanaged->rcArea.nTop);
         _nResType = unmanaged->nResType;
         _nIndex = unmanaged->nIndex;
         // The characters are read up to the first null character.
         _szReserved = new string(unmanaged->szReserved);

         // A zero pointer maps to a null ResourceId rather than an empty string.
         if (unmanaged->pszResID != IntPtr.Zero)
            _pszResID = new string((char *)unmanaged->pszResID.ToPointer());
         else
            _pszResID = null;

         // The pointer is kept at full width for the null check and the dereference.
         IntPtr lpszExeName;
         lpszExeName = unmanaged->lpszExeName;

         if (lpszExeName != IntPtr.Zero)
            _pszExeName = new string((char *)lpszExeName.ToPointer());
         else
            _pszExeName = null;
      } // FromUnmanaged

      /// <summary>
      /// Zeroes the resource id pointer, and when an exe name is present, also its pointer, buffer
      /// and length fields.
      /// </summary>
      unsafe internal static void FreeData(tagLEADCAPTUREINFO * unmanaged)
      {
         if (unmanaged->pszResID != IntPtr.Zero)
            unmanaged->pszResID = (IntPtr)0;

         if (unmanaged->lpszExeName != IntPtr.Zero)
         {
            unmanaged->lpszExeName = (IntPtr)0;
            unmanaged->lpszExeNameBuffer = (IntPtr)0;
            unmanaged->lpszExeNameLength = (IntPtr)0;
         }
      } // FreeData

      public unsafe IntPtr WindowHandle
      {
         get
         {
            // Returns the stored raw handle, or IntPtr.Zero when none was set.
            IntPtr ptr = new IntPtr(_hWnd);
            return ptr;
         }

         set
         {
            unsafe
            {
               _hWnd = (HWND__ *)value.ToPointer();
            }
         }
      } // WindowHandle
   
      public Rectangle Area
      {
         get
         {
            return this._rcArea;
         }

         set
         {
            _rcArea = value;
         }
      } // Area

      public ScreenCaptureResourceType ResourceType
      {
         get
         {
            return (ScreenCaptureResourceType)_nResType;
         }

         set
         {
            _nResType = (int)value;
         }
      } // ResourceType

      public int Index
      {
         get
         {
            return _nIndex;
         }

         set
         {
            _nIndex = value;
         }
      } // Index

      public string Reserved
      {
         get
         {
            return _szReserved;
         }
      } // Reserved

      public string ResourceId
      {
         get
         {
            return _pszResID;
         }
         set
         {
            _pszResID = value;
         }
      } // ResourceId

      public string ExeName
      {
         get
         {
            return _pszExeName;
         }
         set
         {
            _pszExeName = value;
         }
      } // ExeName
   }
} // Leadtools.ScreenCapture
