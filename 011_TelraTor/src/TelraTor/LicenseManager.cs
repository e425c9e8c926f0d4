using LogicNP.CryptoLicensing;
using Support;

namespace TelraTor
{
    /// <summary>
    /// The licence view of the ribbon's Register button: the stored licence of the application,
    /// checked through Support.LicenseChecker.
    /// </summary>
    internal sealed class LicenseManager
    {
        /// <summary>The status of a licence that may be used (a running trial or a full licence).</summary>
        internal const LicenseStatus ACTIVATION_TRIAL_START = LicenseStatus.Valid;

        private readonly LicenseChecker checker;

        internal LicenseManager(string applicationName)
        {
            checker = new LicenseChecker(applicationName);
        }

        internal void ActivatePowerPointInstance(string productId)
        {
            checker.SetProduct(productId);
        }

        /// <summary>True when a licence code is stored for the application.</summary>
        internal bool IsExists()
        {
            return checker.Load();
        }

        /// <summary>Stores the given licence code as the application's.</summary>
        internal void CreateKey(string licenseCode)
        {
            checker.SetKey(licenseCode);
            checker.Save();
        }

        internal bool Open()
        {
            return checker.Load();
        }

        internal bool ValidateTrial(int feature, bool online)
        {
            return checker.HasFeature(feature, online);
        }

        internal LicenseStatus Status
        {
            get { return checker.Status; }
        }

        internal int GetDaysWithinExpiration()
        {
            return checker.GetRemainingDays();
        }
    }
}
