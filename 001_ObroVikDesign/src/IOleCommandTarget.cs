/*
 * Imports the OLE command-target COM interface as IUnknown-based. PreserveSig makes both methods
 * return HRESULTs as ints instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObroVik.Design
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B722BCCB-4E68-101B-A2BC-00AA00404770")]
    internal interface IOleCommandTarget
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryStatus([In] ref Guid pguidCmdGroup, [In] uint cCmds,
            [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OLECMD[] prgCmds,
            [In, Out] IntPtr pCmdText);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Exec([In] ref Guid pguidCmdGroup, [In] uint nCmdID, [In] uint nCmdexecopt,
            [In] IntPtr pvaIn, [In] IntPtr pvaOut);
    }

    /// <summary>
    /// Sequential layout with 4-byte packing matches the native two-field command record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public struct OLECMD
    {
        public uint cmdID;
        public uint cmdf;
    }
}
