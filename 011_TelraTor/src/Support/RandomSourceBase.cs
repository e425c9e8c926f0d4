/*
 * Holds a random number provider and a strength value that PrimeGenerator reads as the target bit
 * length.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Support
{
    internal class RandomSourceBase
    {
        private RNGCryptoServiceProvider provider;

        private int bitLength;

        /// <summary>
        /// Rejects a null provider and any strength below 1, so a constructed instance always
        /// carries both values.
        /// </summary>
        internal RandomSourceBase(RNGCryptoServiceProvider random, int strength)
        {
            if (random == null)
            {
                throw new ArgumentNullException(StringResourceTable.ReadInternedString(215488));
            }
            if (strength < 1)
            {
                throw new ArgumentException(StringResourceTable.ReadInternedString(215501), StringResourceTable.ReadInternedString(215568));
            }
            provider = random;
            bitLength = strength;
        }

        [SpecialName]
        internal RNGCryptoServiceProvider Provider()
        {
            return provider;
        }

        [SpecialName]
        internal int BitLength()
        {
            return bitLength;
        }
    }
}
