/*
 * Event data that pairs a captured RasterImage with its ScreenCaptureInformation, both fixed at
 * construction, plus a Cancel flag that starts false and that a handler may set.
 */
using System;
using System.Runtime.InteropServices;

using Leadtools;

namespace Leadtools.ScreenCapture
{
   public class ScreenCaptureInformationEventArgs : EventArgs
   {
      private RasterImage _image;
      private ScreenCaptureInformation _information;
      private bool _cancel;

      public ScreenCaptureInformationEventArgs(RasterImage image, ScreenCaptureInformation information)
      {
         _image = image;
         _information = information;
         _cancel = false;
      } // ScreenCaptureInformationEventArgs

      public RasterImage Image
      {
         get
         {
            return _image;
         }
      } // Image

      public ScreenCaptureInformation Information
      {
         get
         {
            return _information;
         }
      } // Information

      public bool Cancel
      {
         // U1 marshaling makes the bool a single byte when it crosses to native code.
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return _cancel;
         }

         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            _cancel = value;
         }
      } // Cancel
   }
} // Leadtools.ScreenCapture
