using System;
using System.Collections;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using LogicNP.CryptoLicensing;
using Microsoft.Win32;

namespace Support
{
    /// <summary>
    /// The licence state and the API the add-in and the studio call. A licence code is Base64 of
    /// a licence blob (see BlobCache) that must carry the licence service's signature; the code
    /// and the licence's named values are kept in the registry, per application and product.
    /// Nothing here issues a licence: with no verifiable code every check reports unlicensed.
    /// </summary>
    internal sealed partial class LicenseChecker
    {
        // Licence state
        internal TimerStatusFlags ActiveChecks;
        internal TimerSettingsFlags SettingsFlags;
        internal LicenseStatus CurrentStatus = LicenseStatus.NotValidated;
        internal Hashtable Errors = new Hashtable();
        /// <summary>Flags and names may only be changed while a licence is being built.</summary>
        internal bool IsConfigured;
        /// <summary>The licence code.</summary>
        internal string ProductKey = string.Empty;
        /// <summary>The name the licence is stored under (the application's).</summary>
        internal string ActivationFile = string.Empty;
        internal string ProductId = string.Empty;
        internal byte[] KeyBlob;
        internal byte[] LicenseBlob;
        internal string LicenseId = string.Empty;
        internal string LicenseName = string.Empty;
        internal string MachineId = string.Empty;
        internal string ServerUrl = string.Empty;
        internal string Mode = string.Empty;
        internal byte[] Entropy;
        internal int UsageDays;
        internal int FeatureBits;

        // Assembly checks
        internal AssemblyMatchFlags MatchFlags;
        internal AssemblyName ExpectedAssemblyName;
        internal Assembly LoadedAssembly;
        private byte[] expectedPublicKeyToken = new byte[0];

        // Run-time limits, online checks and schedule
        internal int Minutes;
        internal int CumulativeLimit = 60;
        private System.Timers.Timer runTimer;
        private System.Timers.Timer cumulativeTimer;
        private EventHandler runTimeExceededHandler;
        private EventHandler cumulativeRunTimeExceededHandler;
        private EventHandler stoppedHandler;
        private TickHandler tickHandler;
        private EventWaitHandle stopSignal;
        private Thread worker;
        private EventWaitHandle wakeSignal;
        private Thread scheduleThread;
        private DateTime nextRunTime = DateTime.MaxValue;
        private SingleInstanceMutex logFile;
        private bool isActivating;

        private TrialTracker usageCounter;
        private LicenseKeyStore serviceClient;

        public LicenseChecker()
        {
            MachineId = GetMachineCode();
        }

        public LicenseChecker(string applicationName) : this()
        {
            ActivationFile = applicationName;
        }

        /// <summary>A checker for the given licence code, stored under activationFile.</summary>
        public LicenseChecker(string licenseCode, string activationFile) : this(activationFile)
        {
            SetKey(licenseCode);
        }

        // ---- storage -------------------------------------------------------------------------

        private RegistryKey OpenStore(bool writable)
        {
            string name = StringResourceTable.ReadInternedString(214360) + ImageLoader.HashString(ActivationFile + ProductId);
            return writable ? Registry.CurrentUser.CreateSubKey(name) : Registry.CurrentUser.OpenSubKey(name, false);
        }

        /// <summary>Loads the stored licence code; true when one is stored.</summary>
        public bool Load()
        {
            using (RegistryKey key = OpenStore(false))
            {
                SetKey(key == null ? string.Empty : key.GetValue("LicenseCode", string.Empty) as string);
            }
            return !ImageLoader.IsNullOrEmpty(ProductKey);
        }

        /// <summary>Stores the licence code and the licence's values.</summary>
        public bool Save()
        {
            using (RegistryKey key = OpenStore(true))
            {
                key.SetValue("LicenseCode", ProductKey ?? string.Empty);
            }
            ServiceClient.Flush();
            return true;
        }

        /// <summary>
        /// Sets the licence code; the check runs again, and the values are those stored for this
        /// code.
        /// </summary>
        public void SetKey(string licenseCode)
        {
            ProductKey = licenseCode ?? string.Empty;
            KeyBlob = null;
            LicenseBlob = null;
            try
            {
                KeyBlob = Convert.FromBase64String(ProductKey);
                LicenseBlob = BlobCache.GetData(KeyBlob);
            }
            catch (FormatException)
            {
            }
            serviceClient = null;
            usageCounter = null;
            CurrentStatus = LicenseStatus.NotValidated;
        }

        public void SetLicenseKey(string licenseCode) { SetKey(licenseCode); }
        public void SetDefaultKey(string licenseCode) { SetKey(licenseCode); }
        internal void c2ba561e602d6af1472d9e3faf8aa025e(string licenseCode) { SetKey(licenseCode); }
        internal void c1d9f347f988a8870f1a030d3ff2d2a23() { Load(); }

        public string GetLicenseKey() { return ProductKey; }
        public string GetKey() { return ProductKey; }
        public string GetRegistrationKey() { return ProductKey; }
        internal string c5a1ebcb167e07f9686be6533eb75b2ab() { return ProductKey; }
        internal string c8c4cbf7c4d2543c142dc394b616a0c0f() { return Unprotect(); }

        public void SetApplicationName(string applicationName) { ActivationFile = applicationName; }
        public void SetAuthorizationCode(string applicationName) { ActivationFile = applicationName; }
        public void OpenSubKey(string applicationName) { ActivationFile = applicationName; }

        public bool LoadLicense(string applicationName)
        {
            ActivationFile = applicationName;
            return Load();
        }

        public void SetProduct(string productId) { ProductId = productId; }
        public void SetProductId(string productId) { ProductId = productId; }
        public void ProductGUID(string productId) { ProductId = productId; }

        public void SetEncryptionKey(string key) { Entropy = Encoding.UTF8.GetBytes(key); }
        public void SetLicenseId(string licenseId) { LicenseId = licenseId; }
        public void SetMode(string mode) { Mode = mode; }

        /// <summary>The address later posts go to (a setting; nothing is posted while it is empty).</summary>
        public void SelectSection(string serverUrl) { ServerUrl = serverUrl; }
        public void DownloadSettingsdata(string serverUrl) { ServerUrl = serverUrl; }

        // The licence's named values (kept with the licence code in the key store)
        public void GetValue(string name, out string value) { TryGetCustomData(name, out value); }
        public bool ReadSetting(string name, out string value) { return TryGetCustomData(name, out value); }
        public bool TryGetValue(string name, out string value) { return TryGetCustomData(name, out value); }
        public void SetValue(string name, string value) { SetCustomData(name, value); }
        public void WriteSetting(string name, string value) { SetCustomData(name, value); }
        public void RemoveValue(string name) { RemoveCustomData(name); }

        /// <summary>The name=value lines of a licence details file.</summary>
        public Hashtable LoadFileDetails(string fileName)
        {
            Hashtable details = new Hashtable();
            foreach (string line in System.IO.File.ReadAllLines(fileName))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                {
                    details[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
            return details;
        }

        /// <summary>How often an activation of this licence was saved on this machine.</summary>
        public int GetActivationCount()
        {
            string count;
            int n;
            TryGetCustomData("ActivationCount", out count);
            int.TryParse(count, out n);
            return n;
        }

        // The trial tracker's and the key store's records
        internal byte[] c3e4dc5c3e5a72a7f63883889ac8196cd() { return ReadKeyData(); }
        internal void c086f3fb03b061d027359188dbad0a932(byte[] data) { WriteKeyData(data); }
        internal byte[] c014bbead8f0095c35e96f67384cfcb8f() { return ReadKeyDataAlt(); }
        internal void c3e7a1a5fd5bc27a58e4b6404aee71194(byte[] data) { WriteKeyDataAlt(data); }
        /// <summary>Whether the licence asks for clock set-back detection (read without validating).</summary>
        internal bool cac336b15b7995692ebb7a91de87296c6() { return (ActiveChecks & TimerStatusFlags.StateBit26) != 0; }

        // ---- validation ----------------------------------------------------------------------

        /// <summary>Checks the licence afresh (loading the stored code when none is set).</summary>
        public bool Validate()
        {
            if (ImageLoader.IsNullOrEmpty(ProductKey))
            {
                Load();
            }
            CurrentStatus = LicenseStatus.NotValidated;
            Errors.Clear();
            return ValidateLicense();
        }

        public void Revalidate() { Validate(); }

        /// <summary>
        /// Validates once: the code must carry a verifiable signature; then an evaluation licence
        /// must not be tampered with or used past its days.
        /// </summary>
        internal bool ValidateLicense()
        {
            if (CurrentStatus != LicenseStatus.NotValidated)
            {
                return CurrentStatus == LicenseStatus.Valid;
            }
            if (!CheckLicense() || LicenseBlob.Length < 8)
            {
                return false;
            }
            ActiveChecks = (TimerStatusFlags)BitConverter.ToUInt32(LicenseBlob, 0);
            UsageDays = BitConverter.ToUInt16(LicenseBlob, 4);
            FeatureBits = BitConverter.ToUInt16(LicenseBlob, 6);
            if ((ActiveChecks & TimerStatusFlags.StateBit29) != 0)
            {
                if (UsageCounter.IsTampered())
                {
                    CurrentStatus |= LicenseStatus.EvaluationlTampered;
                    return false;
                }
                UsageCounter.RecordUsage();
                if (UsageCounter.GetDaysSinceInstall() > UsageDays)
                {
                    CurrentStatus |= LicenseStatus.UsageDaysExceeded;
                    return false;
                }
            }
            CurrentStatus = LicenseStatus.Valid;
            return true;
        }

        internal bool EnsureLicenseChecked()
        {
            EnsureValidated();
            return CurrentStatus == LicenseStatus.Valid;
        }

        internal bool VerifyLicense() { return EnsureLicenseChecked(); }

        internal bool CheckEnvironment() { return VerifyOwnAssembly(); }

        /// <summary>True when the valid licence includes the feature (numbered from 1).</summary>
        public bool HasFeature(int feature, bool online)
        {
            return EnsureLicenseChecked() && (FeatureBits & (1 << (feature - 1))) != 0;
        }

        public bool IsFeatureEnabled(int feature, bool online) { return HasFeature(feature, online); }
        public bool ValidateTRIALWithInternetAccess(int feature, bool online) { return HasFeature(feature, online); }
        public bool GetValue(int feature, bool online) { return HasFeature(feature, online); }

        /// <summary>True for a valid licence that is not an evaluation one.</summary>
        public bool IssueFullServicesLicense() { return EnsureLicenseChecked() && !IsDemo; }

        public bool IsTrialVersion() { return IsDemo; }

        /// <summary>Days left of a valid evaluation licence; 0 otherwise.</summary>
        public int GetRemainingDays()
        {
            return EnsureLicenseChecked() ? Math.Max(0, UsageDays - UsageCounter.GetDaysSinceInstall()) : 0;
        }

        public int GetInstalledDays() { return UsageCounter.GetDaysSinceInstall(); }

        public DateTime GetInstallDate() { return UsageCounter.GetInstallDate(); }

        // ---- machine identity and requests ---------------------------------------------------

        /// <summary>A hash of the machine name and its first network address (40 hex digits).</summary>
        public string GetMachineCode() { return ImageLoader.HashString(Environment.MachineName + GetMacAddress()); }
        public string GetHwid() { return GetMachineCode(); }
        public string GetMachineId() { return GetMachineCode(); }
        public string GetSerialNumber() { return GetMachineCode(); }

        public string GetMacAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }

        internal byte[] GetClientData() { return Encoding.UTF8.GetBytes(GetMachineCode() + Mode); }

        internal string EncodeValue(string value) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty)); }

        internal string DecodeResponse(string response) { return Encoding.UTF8.GetString(Convert.FromBase64String(response)); }

        /// <summary>A licence code is Base64 of a blob with its length header intact.</summary>
        internal bool CheckKeyFormat(string key)
        {
            try
            {
                return BlobCache.GetData(Convert.FromBase64String(key)) != null;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        internal void ApplyActivationCode(string licenseCode)
        {
            SetKey(licenseCode);
            Save();
        }

        internal void CopyFrom(LicenseChecker other)
        {
            SetKey(other.ProductKey);
            ActiveChecks = other.ActiveChecks;
            UsageDays = other.UsageDays;
            FeatureBits = other.FeatureBits;
            LicenseId = other.LicenseId;
            LicenseName = other.LicenseName;
        }

        internal bool SaveLicense() { return Save(); }

        internal bool SaveActivation()
        {
            SetCustomData("ActivationCount", (GetActivationCount() + 1).ToString());
            return true;
        }

        /// <summary>The four flag bytes followed by the licence data.</summary>
        internal byte[] BuildBlob()
        {
            byte[] data = LicenseBlob ?? new byte[0];
            byte[] blob = new byte[4 + data.Length];
            data.CopyTo(blob, 4);
            return blob;
        }

        internal void LoadProtectedAssembly()
        {
            if (LoadedAssembly == null && ExpectedAssemblyName != null)
            {
                LoadedAssembly = Assembly.Load(ExpectedAssemblyName);
            }
        }

        /// <summary>The licence's end time has passed.</summary>
        internal void HandleScheduleElapsed()
        {
            CurrentStatus |= LicenseStatus.UsageDaysExceeded;
        }

        internal void ReleaseLicense() { Dispose(); }
    }
}
