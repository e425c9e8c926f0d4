/*
 * Wraps a raw Win32 registry key handle and reads, writes, enumerates and deletes values and
 * subkeys through WinAPI calls. Each instance carries the root key, its path below that root,
 * whether it was opened writable, whether errors throw, and a redirect flag OR-ed into every open
 * or create. Child keys made by OpenSubKey and CreateSubKey inherit the platform setting and error
 * mode and build their path from the parent's. Callers own every returned key and must Dispose it
 * to release the handle; keys constructed as non-closable keep their handle open on Dispose.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ObroVik.Projects.Common
{
    /// <summary>
    /// Excluded from COM visibility so this wrapper is used only from managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class OBDELIXRegistryKey: IDisposable
    {
        #region Variables

        /// <summary>
        /// Win32 error for a missing key; OpenSubKey and SwapPlatform return false or null for it
        /// instead of throwing.
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2; //0x2

        /// <summary>
        /// Raw handle from RegOpenKeyEx or RegCreateKeyEx; 0 means no key, and the value methods
        /// then return false without calling the API.
        /// </summary>
        private int hkey;
        private bool disposed;
        private bool x64Support;
        /// <summary>
        /// Access flag added to every open and create. TargetRegistryHive reads 0x100 as the 64-bit
        /// hive and any other value as the 32-bit hive.
        /// </summary>
        private int x64Redirect;
        private bool writable;

        private OBDELIXRegistryRootKeys hBaseKey;
        private bool throwErrors;
        /// <summary>
        /// When false, Dispose leaves the handle open. Keys made by OpenSubKey and CreateSubKey
        /// always pass true.
        /// </summary>
        private bool closable = true;
        /// <summary>
        /// Path below hBaseKey, used to reopen the key in SwapPlatform and as the prefix for child
        /// key names.
        /// </summary>
        private string name = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores its arguments and derives x64Redirect; it does not open or validate the
        /// handle.
        /// </summary>
        internal OBDELIXRegistryKey(int hkey, OBDELIXRegistryRootKeys hBaseKey, string name, bool closable,
                                bool x64Support, bool writable, bool throwErrors)
        {
            this.hkey = hkey;
            this.name = name;
            this.writable = writable;
            this.throwErrors = throwErrors;
            this.hBaseKey = hBaseKey;
            this.closable = closable;
            this.x64Support = x64Support;
            // With x64Support the flag is 0x100. Otherwise it is 0x200 when Utilities.IsXPAndAbove
            // is true, and 0 when it is false, in which case no redirect bits are sent.
            this.x64Redirect = (x64Support) ? 0x100 : (Utilities.IsXPAndAbove()) ? 0x200 : 0;
        }

        #endregion

        #region Properties

        public int HKey
        {
            get { return hkey; }
        }

        public string Name
        {
            get { return name; }
        }

        public OBDELIXRegistryRootKeys BaseKey
        {
            get { return hBaseKey; }
        }

        public bool Writable
        {
            get { return writable; }
        }

        internal OBDELIXTargetRegistryHive TargetRegistryHive
        {
            get
            {
                // Both 0x200 and 0 report trh32Bits, so a key created without any redirect is
                // still reported as the 32-bit hive.
                return (x64Redirect == 0x100) ? OBDELIXTargetRegistryHive.trh64Bits : OBDELIXTargetRegistryHive.trh32Bits;
            }
        }

        internal int Wow32_64
        {
            get { return x64Redirect; }
        }

        internal bool ThrowErrors
        {
            get
            {
                return throwErrors;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Switches this key to the other registry view. On systems where Utilities.IsXPAndAbove is
        /// false it does nothing and returns false.
        /// </summary>
        public bool SwapPlatform()
        {
            if (Utilities.IsXPAndAbove())
            {
                // When the handle is the root key itself, there is nothing to reopen, so only the
                // flags are flipped.
                if ((int)hBaseKey == this.hkey)
                {
                    x64Support = !x64Support;
                    x64Redirect = (x64Support) ? 0x100: 0x200;
                    return true;
                }

                // The new flag is the opposite of the current one: a key in 64-bit mode reopens
                // with 0x200, and otherwise with 0x100.
                int hTemp = 0, dwNewRedirect;

                dwNewRedirect = (x64Support) ? 0x200 : 0x100;

                int access = WinAPI.KEY_QUERY_VALUE | WinAPI.KEY_ENUMERATE_SUB_KEYS | WinAPI.KEY_READ | dwNewRedirect;

                if (writable)
                    access |= WinAPI.KEY_WRITE;

                // Reopens the same path from the root key rather than from the current handle,
                // which is why name must hold the full path below the root.
                int Err = WinAPI.RegOpenKeyEx((int) hBaseKey, ref name, 0, access, ref hTemp);

                if (Err == 0)
                {
                    // The old handle is closed only after the new open succeeds, so on failure the
                    // key keeps its current handle and view.
                    WinAPI.RegCloseKey(this.hkey);
                    hkey = hTemp;

                    x64Support = !x64Support;
                    x64Redirect = (x64Support) ? 0x100 : 0x200;

                    return true;
                }
                else
                {
                    if ((this.throwErrors) && (Err != ERROR_FILE_NOT_FOUND))
                        throw new System.ComponentModel.Win32Exception(Err);
                }
            }
            return false;
        }

        /// <summary>
        /// Writes a string, byte array, 32-bit or 64-bit integer into unmanaged memory and stores
        /// it under strValue. Any other type leaves regType at 0 and returns false without calling
        /// the API.
        /// </summary>
        public bool SetValue(string strValue, object value)
        {
            IntPtr pv = IntPtr.Zero;

            try
            {
                if (hkey != 0)
                {
                    int length = 0;
                    int regType = 0;

                    if (value is string)
                    {
                        regType = WinAPI.REG_SZ;
                        pv = Marshal.StringToHGlobalUni((string) value);
                        // The length is in bytes of UTF-16 including the terminator, so "abc" gives 8.
                        length = (((string) value).Length + 1)*2;
                    }
                    else if (value is byte[])
                    {
                        regType = WinAPI.REG_BINARY;
                        length = ((byte[]) value).Length;
                        pv = Marshal.AllocHGlobal(length);
                        Marshal.Copy((byte[]) value, 0, pv, length);
                    }
                    else if (value is int || value is uint)
                    {
                        regType = WinAPI.REG_DWORD;
                        length = Marshal.SizeOf(typeof (int));
                        pv = Marshal.AllocHGlobal(length);
                        // A uint is reinterpreted bit for bit, so 0xFFFFFFFF is written as the int
                        // -1.
                        Marshal.WriteInt32(pv, (value is uint) ? unchecked((int) (uint) value) : (int) value);
                    }
                    else if (value is long || value is ulong)
                    {
                        regType = WinAPI.REG_QWORD;
                        length = Marshal.SizeOf(typeof (long));
                        pv = Marshal.AllocHGlobal(length);
                        // A ulong is reinterpreted bit for bit in the same way before being
                        // written as a QWORD.
                        Marshal.WriteInt64(pv, (value is ulong) ? unchecked((long) (ulong) value) : (long) value);
                    }

                    if (regType != 0)
                    {
                        //Reg_EXPAND_SZ will not be recognized

                        int Err = WinAPI.RegSetValueEx(hkey, ref strValue, 0, regType, pv, length);
                        if (Err == 0)
                        {
                            return true;
                        }
                        else
                        {
                            if (this.throwErrors)
                                throw new System.ComponentModel.Win32Exception(Err);
                        }
                    }
                }
            }
            finally
            {
                // The unmanaged buffer is freed on every path, including when RegSetValueEx fails
                // and a Win32Exception is thrown.
                if (pv != IntPtr.Zero)
                    Marshal.FreeHGlobal(pv);
            }
            return false;
        }

        /// <summary>
        /// Reads a value in two calls: the first, with a null buffer, gets the type and byte size,
        /// and the second fills a buffer of that size. It returns false if either call fails. A
        /// successful read of a type not handled below still returns true and leaves value
        /// untouched.
        /// </summary>
        public bool GetValue(string strValue, ref object value)
        {
            System.IntPtr pv = IntPtr.Zero;
            try
            {
                if (hkey != 0)
                {
                    int sizeNeeded = 0;
                    int regType = 0;

                    // If this size query fails, pv stays null and the check below skips the read.
                    if (WinAPI.RegQueryValueEx(hkey, ref strValue, 0, ref regType, IntPtr.Zero, ref sizeNeeded) == 0)
                    {
                        pv = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeNeeded);
                    }

                    if ((regType != 0) && (pv != IntPtr.Zero))
                    {
                        if (WinAPI.RegQueryValueEx(hkey, ref strValue, 0, ref regType, pv, ref sizeNeeded) == 0)
                        {

                            if ((regType == WinAPI.REG_SZ) || (regType == WinAPI.REG_MULTI_SZ) ||
                                (regType == WinAPI.REG_EXPAND_SZ))
                            {
                                // The string is read up to its first terminator, so for
                                // REG_MULTI_SZ value receives only the first string.
                                value = Marshal.PtrToStringAuto(pv);
                            }
                            else if (regType == WinAPI.REG_BINARY)
                            {
                                // The array length is the byte count reported by the second query.
                                value = new byte[sizeNeeded];
                                Marshal.Copy(pv, (byte[]) value, 0, sizeNeeded);
                            }
                            else if ((regType == WinAPI.REG_DWORD) || (regType == WinAPI.REG_DWORD_BIG_ENDIAN))
                            {
                                value = Marshal.ReadInt32(pv, 0);
                            }
                            else if (regType == WinAPI.REG_QWORD)
                            {
                                value = Marshal.ReadInt64(pv, 0);
                            }

                            return true;
                        }
                    }
                }
            }
            finally
            {
                if (pv != IntPtr.Zero)
                    Marshal.FreeHGlobal(pv);
            }
            return false;
        }

        /// <summary>
        /// Returns false for a 0 handle or any API error; it never throws, even when throwErrors is
        /// set.
        /// </summary>
        public bool DeleteValue(string strValue)
        {
            if ((hkey != 0) && (WinAPI.RegDeleteValue(hkey, ref strValue) == 0))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Creates or opens subKeyName with read and write access in this key's view. The new key's
        /// path is this key's path plus the subkey, so "Software" and "Foo" give "Software\Foo". A
        /// null or empty name returns null without calling the API.
        /// </summary>
        public OBDELIXRegistryKey CreateSubKey(string subKeyName)
        {
            if (!Utilities.IsNullOrEmpty(subKeyName))
            {
                int result = 0;
                int disp = 0;

                int res = WinAPI.RegCreateKeyEx(this.hkey, ref subKeyName, 0, IntPtr.Zero, 0, (WinAPI.KEY_READ | WinAPI.KEY_WRITE) | x64Redirect, IntPtr.Zero, ref result, ref disp);

                if (res == 0)
                {
                    string name = subKeyName;
                    if (!Utilities.IsNullOrEmpty(this.name))
                        name = this.name + @"\" + name;

                    // The child is always closable and writable and inherits the platform and
                    // error settings.
                    return new OBDELIXRegistryKey(result, this.BaseKey, name, true, this.x64Support, true, this.throwErrors);
                }
                else
                {
                    if (this.throwErrors)
                        throw new System.ComponentModel.Win32Exception(res);
                }
            }

            return null;
        }

        /// <summary>
        /// Opens an existing subkey; a missing key returns null even when throwErrors is set, while
        /// other errors throw only when it is set.
        /// </summary>
        public OBDELIXRegistryKey OpenSubKey(string subKeyName, bool writable)
        {
            if (!Utilities.IsNullOrEmpty(subKeyName))
            {
                int result = 0;

                int access = WinAPI.KEY_QUERY_VALUE | WinAPI.KEY_ENUMERATE_SUB_KEYS | WinAPI.KEY_READ | x64Redirect;

                if (writable)
                    access |= WinAPI.KEY_WRITE;

                int Err = WinAPI.RegOpenKeyEx(this.hkey, ref subKeyName, 0, access, ref result);
                
                if (Err == 0)
                {
                    string name = subKeyName;
                    if (!Utilities.IsNullOrEmpty(this.name))
                        name = this.name + @"\" + name;
                    
                    return new OBDELIXRegistryKey(result, this.BaseKey, name, true, this.x64Support, writable, this.throwErrors);
                }
                else
                {
                    if ((this.throwErrors) && (Err != ERROR_FILE_NOT_FOUND))
                        throw new System.ComponentModel.Win32Exception(Err);
                }
            }

            return null;
        }

        /// <summary>
        /// Deletes every descendant of hRootKey depth first, leaving hRootKey itself in place.
        /// Names are collected during enumeration and deleted only afterwards, because deleting
        /// while enumerating by index would shift the indexes of the remaining subkeys.
        /// </summary>
        private void DeleteSubKeyTree(int hRootKey, bool is64Bits)
        {
            int subkeys = GetSubKeysCount(hRootKey);

            if (subkeys > 0)
            {
                int subNameLength = WinAPI.REG_MAX_NAME;
                // The buffer holds REG_MAX_NAME UTF-16 characters, hence two bytes per character.
                IntPtr pSubKeyName = Marshal.AllocHGlobal(subNameLength*2);

                System.Runtime.InteropServices.ComTypes.FILETIME filetime = new System.Runtime.InteropServices.ComTypes.FILETIME();

                try
                {
                    int subKey = 0;

                    string strSubKey;
                    ArrayList alNames = new ArrayList();

                    int access = (WinAPI.KEY_READ | WinAPI.KEY_WRITE) | x64Redirect;

                    for (int i = 0; i < subkeys; i++)
                    {
                        // RegEnumKeyEx overwrites the length with the actual name length, so it is
                        // reset to the buffer capacity before each call.
                        subNameLength = WinAPI.REG_MAX_NAME;
                        if (WinAPI.RegEnumKeyEx(hRootKey, i, pSubKeyName, ref subNameLength, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref filetime) == 0)
                        {
                            strSubKey = Marshal.PtrToStringUni(pSubKeyName);
                            if (WinAPI.RegOpenKeyEx(hRootKey, ref strSubKey, 0, access, ref subKey) == 0)
                            {
                                alNames.Add(strSubKey);
                                // A child is recursed into only if it has children of its own,
                                // then its handle is closed before the deletion pass.
                                if (GetSubKeysCount(subKey) > 0)
                                {
                                    DeleteSubKeyTree(subKey, is64Bits);
                                }
                                WinAPI.RegCloseKey(subKey);
                            }
                        }
                    }

                    // A subkey whose open failed is not in alNames and is not deleted. Delete
                    // results are not checked.
                    for (int i = 0; i < alNames.Count; i++)
                    {
                        strSubKey = (string) alNames[i];
                        if (is64Bits)
                            WinAPI.RegDeleteKeyEx(hRootKey, ref strSubKey, this.x64Redirect, 0);
                        else
                            WinAPI.RegDeleteKey(hRootKey, ref strSubKey);
                    }
                }
                finally
                {
                    if (pSubKeyName != IntPtr.Zero)
                        Marshal.FreeHGlobal(pSubKeyName);
                }
            }
        }

        /// <summary>
        /// Deletes subKeyName, first clearing its whole subtree when recursive is true. The 64-bit
        /// delete call with this key's redirect flag is used when Utilities.CheckSystemWow64Support
        /// reports a 64-bit system.
        /// </summary>
        public bool DeleteSubKey(string subKeyName, bool recursive)
        {
            bool x64 = true;
            bool is64Bits = Utilities.CheckSystemWow64Support(ref x64);
            int Err;

            if (!Utilities.IsNullOrEmpty(subKeyName))
            {
                if (recursive)
                {
                    // The subkey is opened writable for the tree walk and disposed, closing its
                    // handle, before the key itself is deleted.
                    using (OBDELIXRegistryKey subKey = OpenSubKey(subKeyName, true))
                    {
                        if (subKey != null)
                        {
                            DeleteSubKeyTree(subKey.HKey, is64Bits);
                        }
                    }
                }

                // Without recursive, the key must already have no subkeys; otherwise the delete
                // fails and the method returns false. Failures never throw here.
                if (is64Bits)
                {
                    Err = WinAPI.RegDeleteKeyEx(hkey, ref subKeyName, this.x64Redirect, 0);
                }
                else
                {
                    Err = WinAPI.RegDeleteKey(hkey, ref subKeyName);
                }

                if (Err == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports false both for a key with no subkeys and when the query fails.
        /// </summary>
        public bool HasSubKeys
        {
            get { return (GetSubKeysCount(this.hkey) > 0); }
        }

        /// <summary>
        /// Queries only the subkey count from RegQueryInfoKey and returns 0 on any failure.
        /// </summary>
        private int GetSubKeysCount(int hSubKey)
        {
            int subKeysCount = 0;
            int maxSubKeyLength = 0;
            int values = 0;
            int maxValue = 0;
            int dataLength = 0;

            if (WinAPI.RegQueryInfoKey(hSubKey, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
                                        ref subKeysCount, ref maxSubKeyLength, IntPtr.Zero,
                                        ref values, ref maxValue,
                                        ref dataLength, IntPtr.Zero, IntPtr.Zero) == 0)
            {
                return subKeysCount;
            }
            return 0;
        }

        /// <summary>
        /// Lists subkey names by index up to the count reported by RegQueryInfoKey. Entries whose
        /// enumeration fails are skipped, so the array can be shorter than that count. It returns
        /// an empty array, never null, when there are no subkeys or the query fails.
        /// </summary>
        public string[] GetSubKeyNames()
        {
            int subKeysCount = 0;
            int maxSubKeyLength = 0;
            int values = 0;
            int maxValue = 0;
            int dataLength = 0;

            if (WinAPI.RegQueryInfoKey(this.hkey, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
                                        ref subKeysCount, ref maxSubKeyLength, IntPtr.Zero,
                                        ref values, ref maxValue,
                                        ref dataLength, IntPtr.Zero, IntPtr.Zero) == 0 && subKeysCount > 0)
            {

                int maxLength = WinAPI.REG_MAX_NAME;
                ArrayList names = new ArrayList();
                IntPtr pName = Marshal.AllocHGlobal(maxLength*2);

                System.Runtime.InteropServices.ComTypes.FILETIME filetime = new System.Runtime.InteropServices.ComTypes.FILETIME();

                try
                {
                    for (int i = 0; i < subKeysCount; i++)
                    {
                        // The in-out length is reset to the buffer size each time, since the
                        // previous call shortened it to the last name's length.
                        maxLength = WinAPI.REG_MAX_NAME;
                        if (WinAPI.RegEnumKeyEx(this.hkey, i, pName, ref maxLength, IntPtr.Zero, IntPtr.Zero,
                                                IntPtr.Zero, ref filetime) == 0)
                        {
                            string keyName = Marshal.PtrToStringUni(pName);
                            names.Add(keyName);
                        }
                    }
                }
                finally
                {
                    if (pName != IntPtr.Zero)
                        Marshal.FreeHGlobal(pName);
                }

                return (string[]) names.ToArray(typeof (string));
            }

            return new string[0];
        }

        /// <summary>
        /// Lists value names the same way as GetSubKeyNames, using the value count and the
        /// value-name buffer size.
        /// </summary>
        public string[] GetValueNames()
        {
            int subKeysCount = 0;
            int maxSubKeyLength = 0;
            int values = 0;
            int maxValue = 0;
            int dataLength = 0;

            if (WinAPI.RegQueryInfoKey(this.hkey, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero,
                                        ref subKeysCount, ref maxSubKeyLength, IntPtr.Zero,
                                        ref values, ref maxValue,
                                        ref dataLength, IntPtr.Zero, IntPtr.Zero) == 0 && values > 0)
            {

                int maxLength = WinAPI.REG_MAX_MAX_VALUE_NAME;
                ArrayList names = new ArrayList();
                IntPtr pName = Marshal.AllocHGlobal(maxLength*2);

                try
                {
                    for (int i = 0; i < values; i++)
                    {
                        // Reset for the same reason as in GetSubKeyNames: RegEnumValue writes back
                        // the actual name length.
                        maxLength = WinAPI.REG_MAX_MAX_VALUE_NAME;
                        if (WinAPI.RegEnumValue(this.hkey, i, pName, ref maxLength, IntPtr.Zero, IntPtr.Zero,
                                                IntPtr.Zero, IntPtr.Zero) == 0)
                        {
                            string valueName = Marshal.PtrToStringUni(pName);
                            names.Add(valueName);
                        }
                    }
                }
                finally
                {
                    if (pName != IntPtr.Zero)
                        Marshal.FreeHGlobal(pName);
                }

                return (string[]) names.ToArray(typeof (string));
            }

            return new string[0];
        }

        /// <summary>
        /// Repeat calls are no-ops because of the disposed flag. Non-closable keys are never closed
        /// here, so their handle stays valid for whoever owns it.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                if ((this.hkey != 0) && (this.closable))
                    WinAPI.RegCloseKey(this.hkey);
            }
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
