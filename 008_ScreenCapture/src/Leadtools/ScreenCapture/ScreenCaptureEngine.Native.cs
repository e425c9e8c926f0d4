using System;
using System.Drawing;
using System.Windows.Forms;

using Leadtools;
using Leadtools.ScreenCapture.Internals;

namespace Leadtools.ScreenCapture
{
   public partial class ScreenCaptureEngine
   {
      // The hotkey callback handed to the native layer by Startup, kept here so it stays alive
      private static CaptureHotkeyCallback _hotkeyThunk;

      // Startup - registers the hotkey callback with the native layer; Shutdown releases it
      public static unsafe void Startup()
      {
         _hotkeyThunk = new CaptureHotkeyCallback(HotkeyCallback);
         ScreenCaptureException.CheckErrorCode(Internals.API.L_SetCaptureHotkeyCallback(_hotkeyThunk, null));
      }

      // The current capture options of the native layer (hotkey, cancel key, delay, count, interval)
      public unsafe ScreenCaptureOptions CaptureOptions
      {
         get
         {
            tagLEADCAPTUREOPTION unmanaged;
            ScreenCaptureException.CheckErrorCode(Internals.API.L_GetCaptureOption(&unmanaged));
            ScreenCaptureOptions options = ScreenCaptureOptions.Empty;
            options.FromUnmanaged(&unmanaged);
            return options;
         }
      }

      public static unsafe ScreenCaptureObjectOptions DefaultCaptureObjectOptions
      {
         get
         {
            tagLEADCAPTUREOBJECTOPTION unmanaged;
            ScreenCaptureException.CheckErrorCode(Internals.API.L_GetDefaultObjectOption(&unmanaged, (uint)sizeof(tagLEADCAPTUREOBJECTOPTION)));
            ScreenCaptureObjectOptions options = ScreenCaptureObjectOptions.Empty;
            options.FromUnmanaged(&unmanaged);
            return options;
         }
      }

      public static unsafe ScreenCaptureAreaOptions DefaultCaptureAreaOptions
      {
         get
         {
            tagLEADCAPTUREAREAOPTION unmanaged;
            ScreenCaptureException.CheckErrorCode(Internals.API.L_GetDefaultAreaOption(&unmanaged, (uint)sizeof(tagLEADCAPTUREAREAOPTION)));
            ScreenCaptureAreaOptions options = ScreenCaptureAreaOptions.Empty;
            options.FromUnmanaged(&unmanaged);
            return options;
         }
      }

      /////////////////////////////////////////////
      // Options dialogs
      //
      // Each returns the options as edited; Cancel returns them unchanged. On OK the capture
      // options also become the current ones.

      public unsafe ScreenCaptureOptions ShowCaptureOptionsDialog(IWin32Window owner, ScreenCaptureDialogFlags flags, ScreenCaptureOptions captureOptions, ScreenCaptureHelpCallback helpCallback)
      {
         tagLEADCAPTUREOPTION unmanaged;
         captureOptions.ToUnmanaged(&unmanaged);
         _helpCallback = helpCallback;
         CaptureHelpCallback help = (helpCallback != null ? new CaptureHelpCallback(HelpCallback) : null);
         try
         {
            int ret = Internals.API.L_CaptureOptionDlg(OwnerHandle(owner), (uint)flags, &unmanaged, help, null);
            if (ret != CaptureCanceled)
               ScreenCaptureException.CheckErrorCode(ret);
            captureOptions.FromUnmanaged(&unmanaged);
         }
         finally
         {
            ScreenCaptureOptions.FreeData(&unmanaged);
            GC.KeepAlive(help);
         }
         return captureOptions;
      }

      // With useDefaultValues the dialog starts from the default area options instead of the given ones
      public unsafe ScreenCaptureAreaOptions ShowCaptureAreaOptionsDialog(IWin32Window owner, ScreenCaptureDialogFlags flags, ScreenCaptureAreaOptions areaOptions, bool useDefaultValues, ScreenCaptureHelpCallback helpCallback)
      {
         tagLEADCAPTUREAREAOPTION unmanaged;
         areaOptions.ToUnmanaged(&unmanaged);
         _helpCallback = helpCallback;
         CaptureHelpCallback help = (helpCallback != null ? new CaptureHelpCallback(HelpCallback) : null);
         try
         {
            int ret = Internals.API.L_CaptureAreaOptionDlg(OwnerHandle(owner), (uint)flags, &unmanaged, useDefaultValues ? 1 : 0, help, null);
            if (ret != CaptureCanceled)
               ScreenCaptureException.CheckErrorCode(ret);
            areaOptions.FromUnmanaged(&unmanaged);
         }
         finally
         {
            ScreenCaptureAreaOptions.FreeData(&unmanaged);
            GC.KeepAlive(help);
         }
         return areaOptions;
      }

      private static unsafe HWND__* OwnerHandle(IWin32Window owner)
      {
         return (owner != null ? (HWND__*)owner.Handle.ToPointer() : null);
      }

      // Runs one native capture of the given kind and returns the last image it accepted, or null
      // when nothing was captured. A capture ended by the user (cancel key, StopCapture, a
      // cancelled selection or a handler's Cancel) is not an error.
      private unsafe RasterImage DoCapture(CaptureWhat what, IntPtr windowHandle, ScreenCaptureWindowType captureType, ScreenCaptureInformation captureInformation, ScreenCaptureObjectOptions objectOptions, ScreenCaptureAreaOptions areaOptions, Color fillColor)
      {
         _BITMAPHANDLE bitmap = new _BITMAPHANDLE();
         tagLEADCAPTUREINFO info = new tagLEADCAPTUREINFO();
         tagLEADCAPTUREOBJECTOPTION objectOption;
         tagLEADCAPTUREAREAOPTION areaOption;
         objectOptions.ToUnmanaged(&objectOption);
         areaOptions.ToUnmanaged(&areaOption);
         uint size = (uint)sizeof(_BITMAPHANDLE);

         // The native layer calls back for each capture only when there are subscribers
         CaptureInformationCallback callback = (_screenCaptureInformationSubclassed > 0 ? new CaptureInformationCallback(ScreenCaptureInformationCallback) : null);
         try
         {
            int ret;
            switch (what)
            {
               case CaptureWhat.Window:
                  ret = Internals.API.L_CaptureWindow(&bitmap, size, (HWND__*)windowHandle.ToPointer(), (int)captureType, &info, callback, null);
                  break;
               case CaptureWhat.ActiveWindow:
                  ret = Internals.API.L_CaptureActiveWindow(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.ActiveClient:
                  ret = Internals.API.L_CaptureActiveClient(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.WallPaper:
                  ret = Internals.API.L_CaptureWallPaper(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.FullScreen:
                  ret = Internals.API.L_CaptureFullScreen(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.MenuUnderCursor:
                  ret = Internals.API.L_CaptureMenuUnderCursor(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.WindowUnderCursor:
                  ret = Internals.API.L_CaptureWindowUnderCursor(&bitmap, size, &info, callback, null);
                  break;
               case CaptureWhat.SelectedObject:
                  ret = Internals.API.L_CaptureSelectedObject(&bitmap, size, &objectOption, &info, callback, null);
                  break;
               case CaptureWhat.Area:
                  ret = Internals.API.L_CaptureArea(&bitmap, size, &areaOption, &info, callback, null);
                  break;
               default:
                  ret = Internals.API.L_CaptureMouseCursor(&bitmap, size, (uint)ColorTranslator.ToWin32(fillColor), &info, callback, null);
                  break;
            }
            GC.KeepAlive(callback);
            if (ret != CaptureCanceled)
               ScreenCaptureException.CheckErrorCode(ret);

            if (bitmap.Bits == IntPtr.Zero)
               return null;
            if (captureInformation != null)
               captureInformation.FromUnmanaged(&info);
            return RasterImage.CreateFromBitmapHandle(new IntPtr(&bitmap));
         }
         finally
         {
            ScreenCaptureInformation.FreeData(&info);
            ScreenCaptureObjectOptions.FreeData(&objectOption);
            ScreenCaptureAreaOptions.FreeData(&areaOption);
            Internals.API.L_FreeBitmap(&bitmap);
         }
      }

      // Drops the handlers, the help callback and the last captured image (which stays its
      // holders' to dispose)
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            _captureInformation = null;
            _screenCaptureInformationSubclassed = 0;
            _helpCallback = null;
            _capturedImage = null;
         }
      }
   }
}
