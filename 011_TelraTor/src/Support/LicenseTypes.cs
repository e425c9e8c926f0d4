using System;

namespace Support
{
    /// <summary>
    /// The licence's feature and check flags (LicenseChecker.ActiveChecks): one bit each, so a
    /// mask listing every flag but one clears just that one.
    /// </summary>
    [Flags]
    internal enum TimerStatusFlags : uint
    {
        None = 0,
        StateBit01 = 1u << 0,
        StateBit02 = 1u << 1,
        StateBit03 = 1u << 2,
        StateBit04 = 1u << 3,
        StateBit05 = 1u << 4,
        StateBit06 = 1u << 5,
        StateBit07 = 1u << 6,
        StateBit08 = 1u << 7,
        StateBit09 = 1u << 8,
        StateBit10 = 1u << 9,
        StateBit11 = 1u << 10,
        StateBit12 = 1u << 11,
        StateBit13 = 1u << 12,
        StateBit14 = 1u << 13,
        StateBit15 = 1u << 14,
        StateBit16 = 1u << 15,
        StateBit17 = 1u << 16,
        StateBit18 = 1u << 17,
        StateBit19 = 1u << 18,
        StateBit20 = 1u << 19,
        StateBit21 = 1u << 20,
        StateBit22 = 1u << 21,
        StateBit23 = 1u << 22,
        StateBit24 = 1u << 23,
        StateBit25 = 1u << 24,
        StateBit26 = 1u << 25,
        StateBit27 = 1u << 26,
        StateBit28 = 1u << 27,
        StateBit29 = 1u << 28,
        RunningBit = 1u << 29,
        StateBit30 = 1u << 30,
        StateBit31 = 1u << 31,
    }

    /// <summary>The schedule settings of LicenseChecker.</summary>
    [Flags]
    internal enum TimerSettingsFlags
    {
        None = 0,
        RepeatEnabled = 1,
        EndTimeSet = 2,
    }

    /// <summary>The parts of an assembly name LicenseChecker.MatchesAssembly compares.</summary>
    [Flags]
    internal enum AssemblyMatchFlags
    {
        None = 0,
        Name = 1,
        MajorVersion = 2,
        MinorVersion = 4,
        Build = 8,
        Revision = 16,
        PublicKeyToken = 32,
    }

    /// <summary>Outcome of one online check of the tick loop.</summary>
    internal enum TickStatus
    {
        Succeeded,
        Failed,
    }

    internal delegate void TickHandler(object sender, TickEventArgs e);

    internal enum ActivationResult
    {
        Success,
        Failed,
        InvalidKey,
    }

    /// <summary>Base of the key-pair holders.</summary>
    internal abstract class FlagBase
    {
    }

    /// <summary>A generated key pair: the public part and the private parameters.</summary>
    internal sealed class GeneratedKeys
    {
        internal readonly SerializedKeyPair PublicKey;
        internal readonly ExtendedParameters PrivateKey;

        internal GeneratedKeys(SerializedKeyPair publicKey, ExtendedParameters privateKey)
        {
            PublicKey = publicKey;
            PrivateKey = privateKey;
        }
    }

    /// <summary>The private parameters of an RSA key.</summary>
    internal sealed class ExtendedParameters
    {
        internal readonly BigNumber Modulus, Exponent, PrivateExponent, P, Q, ExponentP, ExponentQ, Coefficient;

        internal ExtendedParameters(BigNumber modulus, BigNumber exponent, BigNumber privateExponent, BigNumber p, BigNumber q,
            BigNumber exponentP, BigNumber exponentQ, BigNumber coefficient)
        {
            Modulus = modulus;
            Exponent = exponent;
            PrivateExponent = privateExponent;
            P = p;
            Q = q;
            ExponentP = exponentP;
            ExponentQ = exponentQ;
            Coefficient = coefficient;
        }
    }

    /// <summary>The licence features the add-in asks for (numbers of feature bits, from 1).</summary>
    internal static class ControlVisibility
    {
        internal const int ProductKey = 1;
    }

    /// <summary>
    /// The product identity licences are issued for. Its id and the key that verifies its
    /// licences belong to the licence service and are not in the code, so both are empty.
    /// </summary>
    internal static class LicenseProduct
    {
        internal static readonly string ProductId = string.Empty;
        internal static readonly string VerificationKey = string.Empty;
    }
}
