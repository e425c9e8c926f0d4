/*
 * Generates RSA-style key material from a source set through UseRandomSource, which supplies the
 * random provider, target modulus bit length, public exponent and primality certainty.
 * CreateParameters draws the two probable primes p and q from that source. UseRandomSource must
 * run first, because CreateParameters reads the parameters field without a null check. The result
 * pairs a public key of modulus and exponent with the full private set: private exponent, both
 * primes, the private exponent reduced modulo pMinusOne and qMinusOne, and the coefficient.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Support
{
    internal sealed class PrimeGenerator
    {
        private const int DefaultCertainty = 12;

        private RandomSeedSource parameters;

        private static readonly BigNumber DefaultExponent = BigNumber.ValueOf(65537L);

        internal void UseRandomSource(RandomSourceBase source)
        {
            if (source is RandomSeedSource)
            {
                parameters = (RandomSeedSource)source;
            }
            else
            {
                // Any other source is wrapped with exponent 65537 and certainty 12, keeping its
                // own provider and bit length.
                parameters = new RandomSeedSource(DefaultExponent, source.Provider(), source.BitLength(), DefaultCertainty);
            }
        }

        internal GeneratedKeys CreateParameters()
        {
            BigNumber p;
            BigNumber q;
            BigNumber modulus;
            // p gets the larger half: for 2048 bits, p and q both get 1024; for 2047, p gets 1024
            // and q gets 1023.
            int pBitLength = (parameters.BitLength() + 1) / 2;
            int qBitLength = parameters.BitLength() - pBitLength;
            BigNumber exponent = parameters.SeedBlock();

            while (true)
            {
                p = new BigNumber(pBitLength, 1, parameters.Provider());
                // A candidate is kept only if it is not a multiple of the exponent, passes the
                // probable-prime test at the configured certainty, and the Gcd of the exponent
                // with p minus Zero2 equals Zero2.
                if (!p.Mod(exponent).Equals(BigNumber.Zero2)
                    && p.IsProbablePrime(parameters.SeedLength())
                    && exponent.Gcd(p.Subtract(BigNumber.Zero2)).Equals(BigNumber.Zero2))
                {
                    break;
                }
            }

            while (true)
            {
                q = new BigNumber(qBitLength, 1, parameters.Provider());
                if (!q.Equals(p)
                    && !q.Mod(exponent).Equals(BigNumber.Zero2)
                    && q.IsProbablePrime(parameters.SeedLength())
                    && exponent.Gcd(q.Subtract(BigNumber.Zero2)).Equals(BigNumber.Zero2))
                {
                    modulus = p.Multiply(q);
                    // If the product misses the target bit length, the larger of the two primes is
                    // kept as p and another q is drawn.
                    if (modulus.GetBitLength() == parameters.BitLength())
                    {
                        break;
                    }
                    p = p.Max(q);
                }
            }

            // Orders p above q before the coefficient q.ModInverse(p) is computed below.
            if (p.CompareTo(q) < 0)
            {
                BigNumber swap = p;
                p = q;
                q = swap;
            }

            BigNumber pMinusOne = p.Subtract(BigNumber.Zero2);
            BigNumber qMinusOne = q.Subtract(BigNumber.Zero2);
            BigNumber phi = pMinusOne.Multiply(qMinusOne);
            BigNumber privateExponent = exponent.ModInverse(phi);
            BigNumber exponentP = privateExponent.Remainder(pMinusOne);
            BigNumber exponentQ = privateExponent.Remainder(qMinusOne);
            BigNumber coefficient = q.ModInverse(p);

            return new GeneratedKeys(
                new SerializedKeyPair(false, modulus, exponent),
                new ExtendedParameters(modulus, exponent, privateExponent, p, q, exponentP, exponentQ, coefficient));
        }
    }
}
