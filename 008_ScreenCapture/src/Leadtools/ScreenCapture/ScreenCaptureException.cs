using System;

namespace Leadtools.ScreenCapture
{
   /// <summary>
   /// Raised when a native capture call fails; carries the failure code and its text from
   /// ScreenCaptureExceptionMessages.
   /// </summary>
   [Serializable]
   public class ScreenCaptureException : Exception
   {
      private ScreenCaptureExceptionCode _code;

      public ScreenCaptureException(ScreenCaptureExceptionCode code)
         : base(GetCodeMessage(code))
      {
         _code = code;
      }

      public ScreenCaptureExceptionCode Code
      {
         get
         {
            return _code;
         }
      } // Code

      // The text for a code, looked up by matching Code; a code with no entry is named by its number
      private static string GetCodeMessage(ScreenCaptureExceptionCode code)
      {
         foreach (ScreenCaptureExceptionMessage message in ScreenCaptureExceptionMessages.Messages)
         {
            if (message.Code == code)
               return message.Message;
         }
         return "Screen capture error " + (int)code;
      } // GetCodeMessage

      // Every failure code is negative; anything else (Success) passes
      public static void CheckErrorCode(int code)
      {
         if (code < 0)
            throw new ScreenCaptureException((ScreenCaptureExceptionCode)code);
      } // CheckErrorCode
   }
} // Leadtools.ScreenCapture
