/*
 * Defines the option, flag, error-code and callback types used for screen capture, plus a
 * ScreenCaptureEngine whose public capture methods all call one DoCapture method, choosing the
 * target with a private CaptureWhat value and passing Empty option values where a method has no
 * options of its own. The native layer calls back into ScreenCaptureInformationCallback with each
 * captured bitmap. That callback wraps the bitmap in a RasterImage, keeps it in _capturedImage and
 * raises CaptureInformation, turning a handler's Cancel into the canceled result code. Hotkey
 * presses arrive at the static HotkeyCallback, which reads the shared static callback under a
 * reader lock and merges modifier bits and key code into one Keys value.
 */
using System;
using Leadtools;
using System.Drawing;
using System.Windows.Forms;

namespace Leadtools.ScreenCapture
{
   /// <summary>
   /// Members take the implicit values 0 through 6 in declaration order, so Horizontal is 0 and
   /// Solid is 6.
   /// </summary>
   public enum ScreenCaptureAreaFillPattern
   {
      Horizontal,
      Vertical,
      ForwardDiagonal,
      BackwardDiagonal,
      Cross,
      DiagonalCross,
      Solid
   }

   /// <summary>
   /// Each member is a separate bit, so options combine with a bitwise OR; for example
   /// ShowCursorPosition | ShowCaptureSize is 0x0030.
   /// </summary>
   [Flags]
   public enum ScreenCaptureAreaFlags
   {
      None = 0x0000,
      ShowDrawCursor = 0x0001,
      IncludeCursor = 0x0002,
      EnableKeyboard = 0x0004,
      ShowOpaqueText = 0x0008,
      ShowCursorPosition = 0x0010,
      ShowCaptureSize = 0x0020,
      ShowInfoWindow = 0x0040,
      SensitiveInfoWindow = 0x0080,
      ImageWithRegion = 0x0100,
      UseDefaultValues = 0x0200,
   }

   /// <summary>
   /// Members take the implicit values 0 through 4, with Solid as 0 and DashDotDot as 4.
   /// </summary>
   public enum ScreenCaptureAreaLineStyle
   {
      Solid,
      Dash,
      Dot,
      DashDot,
      DashDotDot
   }

   /// <summary>
   /// Numbering starts at 1, and Polygon and Freehand are set explicitly, so declaration order does
   /// not match value order: the value 5 is Polygon and 6 is Freehand.
   /// </summary>
   public enum ScreenCaptureAreaType
   {
      Triangle = 1,
      Rectangle,
      RoundRectangle,
      Ellipse,
      Freehand = 6,
      Polygon = 5
   }

   /// <summary>
   /// Each zoom factor is shifted left 12 bits, so By2X is 0x2000 (8192) and By15X is 0xF000; the
   /// low 12 bits stay clear, so these values do not overlap the ScreenCaptureAreaFlags bits, which
   /// end at 0x0200.
   /// </summary>
   public enum ScreenCaptureAreaZoom
   {
      Normal = 1 << 12,
      By2X = 2 << 12,
      By3X = 3 << 12,
      By4X = 4 << 12,
      By5X = 5 << 12,
      By6X = 6 << 12,
      By7X = 7 << 12,
      By8X = 8 << 12,
      By9X = 9 << 12,
      By10X = 10 << 12,
      By11X = 11 << 12,
      By12X = 12 << 12,
      By13X = 13 << 12,
      By14X = 14 << 12,
      By15X = 15 << 12,
   }

   /// <summary>
   /// HelpCallback casts the native control id straight to this type, so an id not listed here
   /// still casts without error and arrives as an unnamed enum value.
   /// </summary>
   public enum ScreenCaptureControlId
   {
      Ok = 1,
      Cancel = 2,
      Red = 27025,
      Green = 27027,
      Blue = 27031,
      CheckSensitiveInfoWindow = 27030,
      Delay = 27040,
      CheckShowAreaSize = 27028,
      CheckShowInfoWindow = 27032,
      CheckShowCursorPosition = 27038,
      ZoomCombo = 27026,
      InfoWindowXCombo = 27050,
      EditInfoWindowX = 27052,
      EditInfoWindowY = 27054,
      EditInfoWindowWidth = 27056,
      EditInfoWindowHeight = 27058,
      InfoWindowYCombo = 27069,
      InfoWindowWidth = 27045,
      InfoWindowHeight = 27082,
      ColorsButton = 27060,
      SliderRedChannel = 27055,
      SliderGreenChannel = 27057,
      SliderBlueChannel = 27059,
      TextRedChannel = 27070,
      TextGreenChannel = 27072,
      TextBlueChannel = 27074,
      CheckOpaqueText = 27062,
      Count = 27061,
      PreviousStatic = 27068,
      CheckUseCrossLinesCursor = 27067,
      DrawCursorCombo = 27075,
      CheckShowDrawCursor = 27063,
      CheckIncludeCursor = 27034,
      CheckEnableRegion = 27041,
      CheckEnableKeyboard = 27036,
      LineStyleCombo = 27071,
      FillPatternCombo = 27073,
      ColorsCombo = 27077,
      StaticColors = 27065,
      Browse = 27046,
      CancelKey = 27085,
      StatusCursor = 27083,
      OkButton = 27084,
      CancelButton = 27086,
      EditEllipseWidth = 27087,
      EditEllipseHeight = 27088,
      CheckInvertObject = 27090,
      UseEsc = 27091,
      EditBorderWidth = 27089,
      AreaTypeCombo = 27080,
      Interval = 27048,
      ColorGroup = 27092,
      Repeat = 27043,
      Hotkey = 27079,
      ResourceTree = 27035,
      ResourceView = 27029,
      Capture = 27053,
      FileName = 27076,
      CaptureCursor = 27081,
      Selection = 27078,
      DefaultButton = 27000
   }

   /// <summary>
   /// Each member is a separate bit, so the context-help options can be combined with a bitwise OR.
   /// </summary>
   [Flags]
   public enum ScreenCaptureDialogFlags
   {
      None = 0x0000,
      SetCaptureOptionsContextHelp = 0x0001,
      CaptureAreaOptionsContextHelp = 0x0002,
      CaptureObjectOptionsContextHelp = 0x0004,
      CaptureFromExeContextHelp = 0x0008
   }

   /// <summary>
   /// Success is the only positive code and every error code is negative; the engine's canceled
   /// code, -100, is not a member of this enum.
   /// </summary>
   public enum ScreenCaptureExceptionCode
   {
      Success = 1,
      CannotCreateHotkeyWindow = -313,
      StillInProcess = -320,
      InvalidDelay = -321,
      InvalidCount = -322,
      InvalidInterval = -323,
      HotkeyConflictsWithCancelKey = -324,
      InvalidAreaType = -325,
      NoOptionStructure = -326,
      InvalidFillPattern = -327,
      InvalidLineStyle = -328,
      InvalidInfoWindowPosition = -329,
      InvalidInfoWindowSize = -330,
      ZeroAreaSize = -331,
      FileAccessFailed = -332,
      Invalid32BitExeOrDll = -333,
      InvalidResourceIndex = -335,
      NoActiveWindow = -336,
      CannotCaptureWindow = -337,
      StringIdNotDefined = -338,
      DelayLessThanZero = -339,
      NoMenu = -340,
   }

   // The help callback
   public delegate void ScreenCaptureHelpCallback(ScreenCaptureHelpType helpType, ScreenCaptureControlId controlId);

   /// <summary>
   /// HelpCallback casts the native flag directly to this type, so the values 1 to 4 are passed
   /// through unchanged from the native layer.
   /// </summary>
   public enum ScreenCaptureHelpType
   {
      SetCaptureOptions = 1,
      CaptureAreaOptions = 2,
      CaptureObjectOptions = 3,
      CaptureFromExe = 4
   }

   public enum ScreenCaptureFromExeDialogType
   {
      TabView = 0,
      TreeView = 1
   }

   /// <summary>
   /// The values 0x01, 0x02 and 0x04 are distinct bits even though the type carries no Flags
   /// attribute.
   /// </summary>
   public enum ScreenCaptureResourceType
   {
      Bitmap = 0x01,
      Icon = 0x02,
      Cursor = 0x04
   }

   public enum ScreenCaptureWindowType
   {
      CaptureClientArea = 1,
      CaptureWindow = 2
   }

   //////////////////
   // Hotkey callback
   // Return false to cancel the capture
   public delegate bool ScreenCaptureHotkeyCallback(System.Windows.Forms.Keys hotkey);

   public partial class ScreenCaptureEngine : IDisposable
   {
      // Result code returned to the native layer when the capture is canceled
      private const int CaptureCanceled = -100;

      // Hotkey modifier flags passed by the native layer
      private const uint ModAlt = 1;
      /// <summary>
      /// Each modifier is a single bit, and HotkeyCallback tests each one separately, so any mix of
      /// Alt, Control and Shift can be reported together.
      /// </summary>
      private const uint ModControl = 2;
      private const uint ModShift = 4;

      // This is the currently captured image
      private RasterImage _capturedImage;

      // Optional instance help callback
      private ScreenCaptureHelpCallback _helpCallback;

      /// <summary>
      /// Passed as the first argument to DoCapture to pick what is captured; members run from 0
      /// (Window) to 9 (MouseCursor) in declaration order.
      /// </summary>
      private enum CaptureWhat
      {
         Window = 0,
         ActiveWindow,
         ActiveClient,
         WallPaper,
         FullScreen,
         MenuUnderCursor,
         WindowUnderCursor,
         SelectedObject,
         Area,
         MouseCursor
      }

      // Default constructor
      public ScreenCaptureEngine()
      {
         // The constructor only clears the two fields; it makes no native call.
         _capturedImage = null;
         _helpCallback = null;
      }

      // Cleanup
      public static void Shutdown()
      {
         // Always call L_FreeThreadData with 1 - this is done only when the application exits
         Leadtools.ScreenCapture.Internals.API.L_FreeThreadData(1);
      }

      // Raised with the captured image and the capture information.
      // Setting Cancel in the event arguments cancels the capture
      public event EventHandler<ScreenCaptureInformationEventArgs> CaptureInformation
      {
         add
         {
             // Each add also raises _screenCaptureInformationSubclassed, which moves in step with
             // the delegate field below.
             _captureInformation += value;

             // Increment the number of subscribers
             _screenCaptureInformationSubclassed++;
         }
         remove
         {
             // Each remove also lowers the subscriber count to match the add accessor.
             _captureInformation -= value;

             // Decrement the number of subscribers
             _screenCaptureInformationSubclassed--;
         }
      }

      private EventHandler<ScreenCaptureInformationEventArgs> _captureInformation;
      private int _screenCaptureInformationSubclassed;

      public void raise_CaptureInformation(object sender, ScreenCaptureInformationEventArgs e)
      {
         // With no subscribers the field is null, so raising the event does nothing and the args
         // keep their default Cancel value.
         if (_captureInformation != null)
             _captureInformation(sender, e);
      }

      ////////////////////////////////////////
      // Main capture methods
      //
      // Each method returns the captured image

      // Capture the specified window
      public RasterImage CaptureWindow(IntPtr windowHandle, ScreenCaptureWindowType captureType, ScreenCaptureInformation captureInformation)
      {
         // This is the only capture method that forwards a caller's window handle and window type;
         // all the others pass IntPtr.Zero and CaptureWindow.
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.Window, windowHandle, captureType, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the active window
      public RasterImage CaptureActiveWindow(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.ActiveWindow, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the client area of the active window
      public RasterImage CaptureActiveClient(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.ActiveClient, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the wallpaper
      public RasterImage CaptureWallpaper(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.WallPaper, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the full screen
      public RasterImage CaptureFullScreen(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.FullScreen, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the menu under the cursor
      public RasterImage CaptureMenuUnderCursor(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.MenuUnderCursor, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the window under the cursor
      public RasterImage CaptureWindowUnderCursor(ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.WindowUnderCursor, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, Color.Empty);
      }

      // Capture the selected object
      public RasterImage CaptureSelectedObject(ScreenCaptureObjectOptions captureObjectOptions, ScreenCaptureInformation captureInformation)
      {
         // Only the object options come from the caller here; the area options stay Empty.
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         return DoCapture(CaptureWhat.SelectedObject, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, captureObjectOptions, areaOptions, Color.Empty);
      }

      // Capture an area
      public RasterImage CaptureArea(ScreenCaptureAreaOptions captureAreaOptions, ScreenCaptureInformation captureInformation)
      {
         // Only the area options come from the caller here; the object options stay Empty.
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         return DoCapture(CaptureWhat.Area, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, captureAreaOptions, Color.Empty);
      }

      // Capture the mouse cursor using the specified fill color
      public RasterImage CaptureMouseCursor(Color fillColor, ScreenCaptureInformation captureInformation)
      {
         ScreenCaptureObjectOptions objectOptions = ScreenCaptureObjectOptions.Empty;
         ScreenCaptureAreaOptions areaOptions = ScreenCaptureAreaOptions.Empty;
         // This is the only capture method that passes a real fill color instead of Color.Empty.
         return DoCapture(CaptureWhat.MouseCursor, IntPtr.Zero, ScreenCaptureWindowType.CaptureWindow, captureInformation, objectOptions, areaOptions, fillColor);
      }

      public void StopCapture()
      {
         // The native result goes to CheckErrorCode, so a failing stop is reported through
         // ScreenCaptureException and not as a return value.
         ScreenCaptureException.CheckErrorCode(Internals.API.L_StopCapture());
      }

      /////////////////////////////////////////////
      // Help callback
      //

      // The callback itself
      internal unsafe void HelpCallback(uint uFlag, int nCtlID, void* pUserData)
      {
         // instance callback if one was specified
         if (_helpCallback != null)
         {
            // Both native values are cast with no range check, and when no help callback is set
            // the call returns without doing anything.
            _helpCallback((ScreenCaptureHelpType)uFlag, (ScreenCaptureControlId)nCtlID);
         }
      }

      /////////////////////////////////////////////
      // IsCaptureActive

      public bool IsCaptureActive
      {
         get
         {
            // Any nonzero native result counts as active.
            return (Leadtools.ScreenCapture.Internals.API.L_IsCaptureActive() != 0 ? true : false);
         }
      }

      // Capture information callback
      internal unsafe int ScreenCaptureInformationCallback(Leadtools.ScreenCapture.Internals._BITMAPHANDLE* pBitmap, Leadtools.ScreenCapture.Internals.tagLEADCAPTUREINFO* pCaptureInfo, void* pUserData)
      {
         // Get the capture information object
         ScreenCaptureInformation captureInfo = null;
         // When the native info pointer is null, captureInfo stays null and the event args carry
         // null information.
         if (pCaptureInfo != null)
            captureInfo = new ScreenCaptureInformation(pCaptureInfo);

         // The try block ensures the finally block copies back and frees the wrapped info even if
         // a CaptureInformation handler throws.
         try
         {
            // See if the image is real
            if (pBitmap != null)
            {
               // Get the bitmap object
               IntPtr bitmapPtr = new IntPtr(pBitmap);
               // The new image replaces _capturedImage; when pBitmap is null the earlier image is
               // kept and passed to the handlers again.
               _capturedImage = RasterImage.CreateFromBitmapHandle(bitmapPtr);
            }

            ScreenCaptureInformationEventArgs args = new ScreenCaptureInformationEventArgs(_capturedImage, captureInfo);
            raise_CaptureInformation(this, args);
            // A handler that sets Cancel makes the native layer receive -100; otherwise it
            // receives Success (1).
            int res = (args.Cancel ? CaptureCanceled : (int)ScreenCaptureExceptionCode.Success) ;
            return res;
         }
         finally
         {
            // FromUnmanaged runs before FreeData, so handler changes are written into the native
            // structure while it still exists.
            if (captureInfo != null)
            {
               // Copy any modified info back to the native structure and
               // free what was allocated for it
               captureInfo.FromUnmanaged(pCaptureInfo);
               Leadtools.ScreenCapture.ScreenCaptureInformation.FreeData(pCaptureInfo);
            }
         }
      }

      // The registered hotkey callback
      private static Leadtools.ScreenCapture.ScreenCaptureHotkeyCallback _hotKeyCallback = null;

      // Reader/writer lock for reading the callback function
      private static System.Threading.ReaderWriterLock _lock = new System.Threading.ReaderWriterLock();

      // Internal function for hotkey callback. This will call the managed
      // callback with the pressed key and modifiers.
      //
      // Returns Success, or the canceled code if the managed callback returns false
      internal unsafe static int HotkeyCallback(int nHotKey, uint uHotKeyModifiers, void* pUserData)
      {
         Keys keys;

         // The callback is copied to a local under the lock and then called after the lock is
         // released, so a slow callback does not hold the lock.
         ScreenCaptureHotkeyCallback callback = null;

         // A timeout of -1 waits with no time limit for the reader lock.
         _lock.AcquireReaderLock(-1);

         try
         {
            callback = _hotKeyCallback;
         }
         finally
         {
            _lock.ReleaseReaderLock();
         }

         // With no registered callback the result stays Success and the hotkey is not treated as a
         // cancel.
         int ret = (int)ScreenCaptureExceptionCode.Success;
         if (callback != null)
         {
            // Construct the keys pressed
            keys = Keys.None;

            // The first test assigns the value and the later ones OR into it; for example,
            // modifiers 3 with key code 0x41 give Alt | Control | A.
            if ((uHotKeyModifiers & ModAlt) == ModAlt)
               keys = Keys.Alt;

            if ((uHotKeyModifiers & ModControl) == ModControl)
               keys |= Keys.Control;

            if ((uHotKeyModifiers & ModShift) == ModShift)
               keys |= Keys.Shift;

            // Call the callback. If the callback returns false, we stop here
            if (!callback((Keys)((int)keys | nHotKey)))
            {
               // A false return from the managed callback becomes the same -100 code that a
               // canceled capture event produces.
               ret = CaptureCanceled;
            }
         }
         return ret;
      }
      #region IDisposable Members

      /// <summary>
      /// Calls the Dispose(bool) overload for managed cleanup, then tells the garbage collector to
      /// skip finalization for this object.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      #endregion
   }

}
