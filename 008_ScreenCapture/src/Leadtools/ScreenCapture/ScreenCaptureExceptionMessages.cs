/*
 * Pairs each screen-capture error code with a fixed English text. ScreenCaptureExceptionMessage
 * holds one code and its message, and ScreenCaptureExceptionMessages keeps one static array of
 * them. The array is built once, when the class is first used, and has one entry for each listed
 * code.
 */
using System;

namespace Leadtools.ScreenCapture
{
   /// <summary>
   /// This is a value type with public fields. Copying an element out of the array copies both
   /// fields, so assigning to the copy leaves the table entry unchanged.
   /// </summary>
   internal struct ScreenCaptureExceptionMessage
   {
      public ScreenCaptureExceptionCode Code;
      public string Message;

      /// <summary>
      /// Sets both fields in one step so that each table row can be written as a constructor call.
      /// It does no checking on either the code or the message.
      /// </summary>
      public ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode code, string message)
      {
         this.Code = code;
         this.Message = message;
      }
   }

   /// <summary>
   /// Holds only static state and is reached through ScreenCaptureExceptionMessages.Messages, not
   /// through instances.
   /// </summary>
   internal sealed class ScreenCaptureExceptionMessages
   {
      /// <summary>
      /// Entries are stored in list order. Finding a message means matching the Code field, because
      /// nothing here ties an array index to a code value.
      /// </summary>
      public static ScreenCaptureExceptionMessage[] Messages = new ScreenCaptureExceptionMessage[]
      {
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.CannotCreateHotkeyWindow, "Cannot create hotkey window"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.StillInProcess, "Still in process"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidDelay, "Invalid delay"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidCount, "Invalid count"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidInterval, "Invalid interval"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.HotkeyConflictsWithCancelKey, "Hotkey conflicts with cancel key"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidAreaType, "Invalid area type"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.NoOptionStructure, "No options structure"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidFillPattern, "Invalid Fill pattern"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidLineStyle, "Invalid Line style"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidInfoWindowPosition, "Invalid Info window position"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidInfoWindowSize, "Invalid Info window size"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.ZeroAreaSize, "Zero area size"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.FileAccessFailed, "File access failed"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.Invalid32BitExeOrDll, "Invalid 32-bit EXE or DLL"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.InvalidResourceIndex, "Invalid resource index"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.NoActiveWindow, "No active window"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.CannotCaptureWindow, "Cannot capture window"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.StringIdNotDefined, "String ID not defined"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.DelayLessThanZero, "Delay less than zero"),
         new ScreenCaptureExceptionMessage(ScreenCaptureExceptionCode.NoMenu, "No menu"),
      };
   }
} // namespace Leadtools.ScreenCapture
