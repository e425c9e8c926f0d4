using LogicNP.CryptoLicensing;
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;

namespace Support
{
    internal sealed partial class LicenseChecker
    {
        /// <summary>
        /// Returns true only when the decoded reply parses as "true". An empty reply, an
        /// unparseable reply or any exception, including network failures, gives false.
        /// </summary>
        public bool ValidateOnline2()
        {
            try
            {
                string[] names = new string[]{StringResourceTable.ReadInternedString(213195), StringResourceTable.ReadInternedString(213218), StringResourceTable.ReadInternedString(213253)};
                string[] values = new string[]{EncodeValue(ProductKey), Convert.ToBase64String(GetClientData()), MachineId};
                string response = PostRequest(StringResourceTable.ReadInternedString(214482), names, values);
                if (!ImageLoader.IsNullOrEmpty(response))
                {
                    response = DecodeResponse(response);
                    if (!ImageLoader.IsNullOrEmpty(response))
                    {
                        bool result = bool.Parse(response);
                        return result;
                    }
                }
                return false;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// This sends the same fields as ValidateOnline2 to a different endpoint and follows the
        /// same rule that anything but a parsed "true" gives false.
        /// </summary>
        public bool ValidateOnlineFallback()
        {
            try
            {
                string[] names = new string[]{StringResourceTable.ReadInternedString(213195), StringResourceTable.ReadInternedString(213218), StringResourceTable.ReadInternedString(213253)};
                string[] values = new string[]{EncodeValue(ProductKey), Convert.ToBase64String(GetClientData()), MachineId};
                string response = PostRequest(StringResourceTable.ReadInternedString(214509), names, values);
                if (!ImageLoader.IsNullOrEmpty(response))
                {
                    response = DecodeResponse(response);
                    if (!ImageLoader.IsNullOrEmpty(response))
                    {
                        bool result = bool.Parse(response);
                        return result;
                    }
                }
                return false;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the server replies and its time is within 4 hours of the local
        /// clock.
        /// </summary>
        private bool IsLocalTimeValid()
        {
            try
            {
                string[] names = new string[]{StringResourceTable.ReadInternedString(213253)};
                string[] values = new string[]{MachineId};
                string response = PostRequest(StringResourceTable.ReadInternedString(214538), names, values);
                if (!ImageLoader.IsNullOrEmpty(response))
                {
                    response = DecodeResponse(response);
                    if (!ImageLoader.IsNullOrEmpty(response))
                    {
                        // The response is read as a Windows file time. FromFileTime turns it into
                        // local time, so both sides of the subtraction are local. A non-numeric
                        // reply throws and ends up in the catch below.
                        long fileTime = long.Parse(response);
                        DateTime serverTime = DateTime.FromFileTime(fileTime);
                        TimeSpan difference = serverTime - DateTime.Now;
                        // The tolerance is symmetric because of Math.Abs, and exactly 4 hours
                        // still passes. For example, with a server time of 14:00, a local time of
                        // 10:30 (3.5 h apart) is accepted, while 09:30 (4.5 h apart) is rejected.
                        if (Math.Abs(difference.TotalHours) <= 4)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is kept so callers can see why the check failed. An empty reply or
                // an out-of-range difference returns false without recording anything.
                Errors[LicenseStatus.LocalTimeInvalid] = ex;
            }
            return false;
        }

        /// <summary>
        /// This maps onto MachineId. A null assignment is stored as an empty string, so after any
        /// set the value is never null.
        /// </summary>
        public string LicenseKey
        {
            get
            {
                return MachineId;
            }
            set
            {
                MachineId = value;
                if (MachineId == null)
                {
                    MachineId = string.Empty;
                }
            }
        }

        protected internal byte[] ReadKeyData()
        {
            using (RegistryKey key = OpenLicenseKey(false))
            {
                if (key != null)
                {
                    // Data is kept in the key's default value. Anything that is not a byte array
                    // reads back as null, the same as a missing key.
                    object data = key.GetValue(null);
                    return data as byte[];
                }
            }
            return null;
        }

        protected internal void WriteKeyData(byte[] data)
        {
            using (RegistryKey key = OpenLicenseKey(true))
            {
                if (key != null)
                {
                    // When no key could be opened or created in either hive, the write is skipped
                    // without error.
                    key.SetValue(null, data);
                }
            }
        }

        private RegistryKey OpenLicenseKey(bool writable)
        {
            // The hash input is ProductKey plus a fixed suffix, while OpenLicenseKeyAlt hashes
            // ProductKey alone. The two stores therefore derive their key names from different
            // inputs.
            string keyName = ImageLoader.HashString(ProductKey + StringResourceTable.ReadInternedString(214565));
            RegistryKey key = null;
            try
            {
                if (writable)
                {
                    key = Registry.ClassesRoot.CreateSubKey(StringResourceTable.ReadInternedString(214347) + keyName + StringResourceTable.ReadInternedString(213888));
                }
                else
                {
                    key = Registry.ClassesRoot.OpenSubKey(StringResourceTable.ReadInternedString(214347) + keyName + StringResourceTable.ReadInternedString(213888), false);
                }
            }
            catch
            {
            }
            // If the ClassesRoot attempt throws or finds nothing, the same path is tried under
            // CurrentUser. A null result means neither hive could be opened.
            if (key == null)
            {
                try
                {
                    if (writable)
                    {
                        key = Registry.CurrentUser.CreateSubKey(StringResourceTable.ReadInternedString(214360) + keyName + StringResourceTable.ReadInternedString(213888));
                    }
                    else
                    {
                        key = Registry.CurrentUser.OpenSubKey(StringResourceTable.ReadInternedString(214360) + keyName + StringResourceTable.ReadInternedString(213888), false);
                    }
                }
                catch
                {
                }
            }
            return key;
        }

        protected internal byte[] ReadKeyDataAlt()
        {
            using (RegistryKey key = OpenLicenseKeyAlt(false))
            {
                if (key != null)
                {
                    object data = key.GetValue(null);
                    return data as byte[];
                }
            }
            return null;
        }

        protected internal void WriteKeyDataAlt(byte[] data)
        {
            using (RegistryKey key = OpenLicenseKeyAlt(true))
            {
                if (key != null)
                {
                    key.SetValue(null, data);
                }
            }
        }

        private RegistryKey OpenLicenseKeyAlt(bool writable)
        {
            string keyName = ImageLoader.HashString(ProductKey);
            RegistryKey key = null;
            try
            {
                if (writable)
                {
                    key = Registry.ClassesRoot.CreateSubKey(StringResourceTable.ReadInternedString(214347) + keyName + StringResourceTable.ReadInternedString(213888));
                }
                else
                {
                    key = Registry.ClassesRoot.OpenSubKey(StringResourceTable.ReadInternedString(214347) + keyName + StringResourceTable.ReadInternedString(213888), false);
                }
            }
            catch
            {
            }
            if (key == null)
            {
                try
                {
                    if (writable)
                    {
                        key = Registry.CurrentUser.CreateSubKey(StringResourceTable.ReadInternedString(214360) + keyName + StringResourceTable.ReadInternedString(213888));
                    }
                    else
                    {
                        key = Registry.CurrentUser.OpenSubKey(StringResourceTable.ReadInternedString(214360) + keyName + StringResourceTable.ReadInternedString(213888), false);
                    }
                }
                catch
                {
                }
            }
            return key;
        }

        /// <summary>
        /// The name is only returned after EnsureValidated has run.
        /// </summary>
        public string get_LicenseName()
        {
            EnsureValidated();
            return LicenseName;
        }

        /// <summary>
        /// This throws unless IsConfigured. The name also drives StateBit23: a non-empty name sets
        /// it, while null or empty clears it, which is what HasLicenseName reports.
        /// </summary>
        public void set_LicenseName(string value)
        {
            if (!IsConfigured)
            {
                throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
            }
            LicenseName = value;
            if (LicenseName != null && LicenseName.Length > 0)
            {
                ActiveChecks |= TimerStatusFlags.StateBit23;
            }
            else
            {
                ActiveChecks &= ~TimerStatusFlags.StateBit23;
            }
        }

        public bool HasLicenseName
        {
            get
            {
                EnsureValidated();
                return (ActiveChecks & TimerStatusFlags.StateBit23) != 0;
            }
        }

        /// <summary>
        /// Every flag property follows the same pattern. Reading runs EnsureValidated first, and
        /// writing throws unless IsConfigured and sets or clears only its own bit.
        /// </summary>
        public bool IsRestricted
        {
            get
            {
                EnsureValidated();
                return (ActiveChecks & TimerStatusFlags.StateBit25) != 0;
            }
            set
            {
                if (!IsConfigured)
                {
                    throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
                }
                if (value)
                {
                    ActiveChecks |= TimerStatusFlags.StateBit25;
                }
                else
                {
                    ActiveChecks &= ~TimerStatusFlags.StateBit25;
                }
            }
        }

        public bool ClockVerified
        {
            get
            {
                EnsureValidated();
                return (ActiveChecks & TimerStatusFlags.StateBit26) != 0;
            }
            set
            {
                if (!IsConfigured)
                {
                    throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
                }
                if (value)
                {
                    ActiveChecks |= TimerStatusFlags.StateBit26;
                }
                else
                {
                    ActiveChecks &= ~TimerStatusFlags.StateBit26;
                }
            }
        }

        [ComVisible(false)]
        public bool IsDemo
        {
            get
            {
                EnsureValidated();
                return (ActiveChecks & TimerStatusFlags.StateBit29) != 0;
            }
            set
            {
                if (!IsConfigured)
                {
                    throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
                }
                if (value)
                {
                    ActiveChecks |= TimerStatusFlags.StateBit29;
                }
                else
                {
                    ActiveChecks &= ~TimerStatusFlags.StateBit29;
                }
            }
        }

        public void SetCustomData(string key, string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(StringResourceTable.ReadInternedString(214578));
            }
            // An existing entry is overwritten and a null value is accepted. Every change is
            // persisted right away.
            ServiceClient.Entries[key] = value;
            ServiceClient.Flush();
        }

        public bool TryGetCustomData(string key, out string value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(StringResourceTable.ReadInternedString(214578));
            }
            value = null;
            if (ServiceClient.Entries.ContainsKey(key))
            {
                // A stored value that is not a string comes back as null, yet the method still
                // returns true because the key exists.
                value = ServiceClient.Entries[key] as string;
                return true;
            }
            return false;
        }

        public void RemoveCustomData(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(StringResourceTable.ReadInternedString(214578));
            }
            ServiceClient.Entries.Remove(key);
        }
    }
}
