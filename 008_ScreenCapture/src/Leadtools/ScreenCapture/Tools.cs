/*
 * Shared helpers for bit flags, for splitting Keys into a virtual key code and a 1/2/4
 * Alt/Control/Shift mask and joining them again, and for converting between Cursor objects and
 * native cursor handles, with null mapping to null in both directions.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Leadtools;

namespace Leadtools.ScreenCapture
{
   internal static class Tools
   {
      /// <summary>
      /// Sets or clears every bit of value: flags 3, value 2, set false gives 1.
      /// </summary>
      static public uint SetFlag(uint flags, uint value, [MarshalAs(UnmanagedType.U1)] bool set)
      {
         if (set)
            flags = flags | value;
         else
            flags = flags & ~value;
         return flags;
      } // Tools.SetFlag

      [return: MarshalAs(UnmanagedType.U1)]
      static public bool IsFlagged(uint flags, uint value)
      {
         // True only if all bits of value are present, so a value of 0 always counts as flagged.
         return (flags & value) == value;
      } // Tools.IsFlagged

      static public int GetVK(Keys key)
      {
         return (int)key & 0xFFFF;
      } // Tools.GetVK

      static public uint GetMOD(Keys key)
      {
         uint retval;
         Keys modifier = key & Keys.Modifiers;
         retval = 0;
         if ((modifier & Keys.Alt) == Keys.Alt)
            retval = 1;
         if ((modifier & Keys.Control) == Keys.Control)
            retval = retval | 2;
         if ((modifier & Keys.Shift) == Keys.Shift)
            retval = retval | 4;
         return retval;
      } // Tools.GetMOD

      static public Keys GetKey(int vk, uint mod)
      {
         Keys modifier = Keys.None;
         if ((mod & 1) == 1)
            modifier = Keys.Alt;
         if ((mod & 2) == 2)
            modifier = modifier | Keys.Control;
         if ((mod & 4) == 4)
            modifier = modifier | Keys.Shift;

         return modifier | (Keys)vk;
      } // Tools.GetKey

      static public unsafe Cursor ConvertCursor(HICON__ *value)
      {
         if (value != null)
         {
            IntPtr handle = new IntPtr((void*)value);
            // Each call builds a new Cursor object around the given handle.
            return new Cursor(handle);
         }
         return null;
      } // Tools.ConvertCursor

      static public unsafe HICON__* ConvertCursor(Cursor value)
      {
         if (value != null)
         {
            IntPtr handle = value.Handle;
            // Returns the Cursor's own handle, so native code refers to the same cursor the object
            // holds.
            return (HICON__ *)handle.ToPointer();
         }
         return null;
      } // Tools.ConvertCursor
   } // Tools
} // Leadtools.ScreenCapture
