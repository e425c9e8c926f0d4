// Stand-in for the LogicNP.CryptoLicensing library: only its LicenseStatus enum, with the members
// TelraTor's licence code names. It holds status values and nothing else; no value here makes a
// licence valid. Valid is 0, the status with no failure flag (the callers test `(int)Status == 0`);
// a checker starts at NotValidated and only its own check can set Valid.
using System;

namespace LogicNP.CryptoLicensing
{
    /// <summary>Outcome flags of a licence check; failures are combined with |, none set is Valid.</summary>
    [Flags]
    public enum LicenseStatus
    {
        Valid = 0,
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
        NotValidated = 1 << 10,
    }
}
