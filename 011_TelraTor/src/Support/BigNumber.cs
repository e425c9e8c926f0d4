using System;
using System.Numerics;
using System.Security.Cryptography;

namespace Support
{
    /// <summary>
    /// An arbitrary-size integer for the RSA key arithmetic of PrimeGenerator and
    /// SerializedKeyPair. Zero2 is the value one.
    /// </summary>
    internal sealed class BigNumber : IComparable<BigNumber>
    {
        internal static readonly BigNumber Zero2 = new BigNumber(BigInteger.One);

        private readonly BigInteger value;

        private BigNumber(BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// A number from its big-endian magnitude; sign -1 makes it negative, 0 requires zero.
        /// </summary>
        internal BigNumber(int sign, byte[] magnitude)
        {
            byte[] little = new byte[magnitude.Length + 1];
            for (int i = 0; i < magnitude.Length; i++)
            {
                little[i] = magnitude[magnitude.Length - 1 - i];
            }
            value = new BigInteger(little);
            if (sign < 0)
            {
                value = -value;
            }
        }

        /// <summary>
        /// A random probable prime of exactly bitLength bits, drawn from random and tested with
        /// the given certainty.
        /// </summary>
        internal BigNumber(int bitLength, int certainty, RNGCryptoServiceProvider random)
        {
            byte[] bytes = new byte[(bitLength + 7) / 8 + 1];
            do
            {
                random.GetBytes(bytes);
                bytes[bytes.Length - 1] = 0;
                int topBits = bitLength % 8 == 0 ? 8 : bitLength % 8;
                bytes[bytes.Length - 2] &= (byte)((1 << topBits) - 1);
                bytes[bytes.Length - 2] |= (byte)(1 << (topBits - 1));
                bytes[0] |= 1;
                value = new BigInteger(bytes);
            }
            while (!IsProbablePrime(value, certainty, random));
        }

        internal static BigNumber ValueOf(long value)
        {
            return new BigNumber(new BigInteger(value));
        }

        internal BigNumber Mod(BigNumber modulus)
        {
            BigInteger r = BigInteger.Remainder(value, modulus.value);
            return new BigNumber(r.Sign < 0 ? r + modulus.value : r);
        }

        internal BigNumber Remainder(BigNumber divisor)
        {
            return new BigNumber(BigInteger.Remainder(value, divisor.value));
        }

        internal BigNumber Subtract(BigNumber other)
        {
            return new BigNumber(value - other.value);
        }

        internal BigNumber Multiply(BigNumber other)
        {
            return new BigNumber(value * other.value);
        }

        internal BigNumber Gcd(BigNumber other)
        {
            return new BigNumber(BigInteger.GreatestCommonDivisor(value, other.value));
        }

        internal BigNumber Max(BigNumber other)
        {
            return value >= other.value ? this : other;
        }

        /// <summary>The inverse of this number modulo m (extended Euclid); throws when none exists.</summary>
        internal BigNumber ModInverse(BigNumber m)
        {
            BigInteger a = BigInteger.Remainder(value, m.value), b = m.value, x0 = 1, x1 = 0;
            if (a.Sign < 0)
            {
                a += m.value;
            }
            while (!b.IsZero)
            {
                BigInteger q = BigInteger.Divide(a, b);
                BigInteger t = a - q * b; a = b; b = t;
                t = x0 - q * x1; x0 = x1; x1 = t;
            }
            if (!a.IsOne)
            {
                throw new ArithmeticException();
            }
            return new BigNumber(x0.Sign < 0 ? x0 + m.value : x0);
        }

        internal int GetBitLength()
        {
            int bits = 0;
            for (BigInteger v = BigInteger.Abs(value); !v.IsZero; v >>= 1)
            {
                bits++;
            }
            return bits;
        }

        internal bool IsProbablePrime(int certainty)
        {
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                return IsProbablePrime(value, certainty, random);
            }
        }

        public int CompareTo(BigNumber other)
        {
            return value.CompareTo(other.value);
        }

        public override bool Equals(object obj)
        {
            BigNumber other = obj as BigNumber;
            return other != null && value.Equals(other.value);
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        // Miller-Rabin with certainty / 2 rounds, so a composite passes with chance below 2^-certainty.
        private static bool IsProbablePrime(BigInteger n, int certainty, RNGCryptoServiceProvider random)
        {
            if (n < 2) return false;
            if (n < 4) return true;
            if (n.IsEven) return false;
            BigInteger d = n - 1;
            int s = 0;
            while (d.IsEven) { d >>= 1; s++; }
            byte[] bytes = new byte[n.ToByteArray().Length];
            for (int round = 0; round < Math.Max(1, certainty / 2); round++)
            {
                BigInteger a;
                do
                {
                    random.GetBytes(bytes);
                    bytes[bytes.Length - 1] &= 0x7f;
                    a = new BigInteger(bytes);
                }
                while (a < 2 || a >= n - 1);
                BigInteger x = BigInteger.ModPow(a, d, n);
                if (x.IsOne || x == n - 1) continue;
                bool composite = true;
                for (int r = 1; r < s && composite; r++)
                {
                    x = BigInteger.ModPow(x, 2, n);
                    if (x == n - 1) composite = false;
                }
                if (composite) return false;
            }
            return true;
        }
    }
}
