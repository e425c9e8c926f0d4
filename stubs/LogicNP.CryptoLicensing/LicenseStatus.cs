// Stand-in for the LogicNP.CryptoLicensing library: only its LicenseStatus enum, with the members
// TelraTor's licence code names. It holds status values and nothing else; no value here makes a
// licence valid. A status starts as NotValidated (0) and only the caller's own check can set Valid.
using System;

namespace LogicNP.CryptoLicensing
{
    /// <summary>Outcome flags of a licence check; failures are combined with |.</summary>
    [Flags]
    public enum LicenseStatus
    {
        NotValidated = 0,
        Valid = 1,
        /// <summary>Another name for Valid.</summary>
        Licensed = Valid,
        EvaluationlTampered = 1 << 1,
        UsageDaysExceeded = 1 << 2,
        RunTimeExceeded = 1 << 3,
        CumulativeRunTimeExceeded = 1 << 4,
        ActivationFailed = 1 << 5,
        ServiceNotificationFailed = 1 << 6,
        StrongNameVerificationFailed = 1 << 7,
        CryptoLicensingModuleTampered = 1 << 8,
        LocalTimeInvalid = 1 << 9,
    }
}
