using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ObroVik.Projects.Common
{
    #region Enums
    [ComVisible(false)]
    internal enum ADXRegistryRootKeys
    {
        /// <summary>
        /// Values match the Win32 predefined HKEY handles; unchecked is needed because 0x80000000
        /// and up do not fit in a signed int.
        /// </summary>
        rrkClassesRoot = unchecked((int)0x80000000),
        /// <summary>
        /// Registry Key ROOT - HKEY_CURRENT_USER
        /// </summary>
        rrkCurrentUser = unchecked((int)0x80000001),
        rrkLocalMachine = unchecked((int)0x80000002),
        rrkUsers = unchecked((int)0x80000003),
        rrkCurrentConfig = unchecked((int)0x80000005),
        rrkDynData = unchecked((int)0x80000006),
        /// <summary>
        /// PerformanceData is 0x80000004, between Users and CurrentConfig, though it is listed
        /// last.
        /// </summary>
        rrkPerformanceData = unchecked((int)0x80000004),
    }
    /// <summary>
    /// Chooses the 32-bit or 64-bit registry view when writing keys.
    /// </summary>
    internal enum ADXTargetRegistryHive
    {
        trh32Bits = 0,
        trh64Bits = 1
    }   

    [ComVisible(false)]
    public enum ADXRuntimeType
    {
        Unknown,
        InternetExplorer,
        VSTOCompatible,
        Office
    }
    #endregion
}
