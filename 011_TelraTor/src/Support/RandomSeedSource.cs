/*
 * Keeps a seed block and its length next to the random generator and size, which the constructor
 * passes on to RandomSourceBase; both accessors return the stored values as they were given.
 */
using System.Security.Cryptography;

namespace Support
{
    internal sealed class RandomSeedSource : RandomSourceBase
    {
        private readonly BigNumber seedBlock;

        private readonly int seedLength;

        internal RandomSeedSource(BigNumber seedBlock, RNGCryptoServiceProvider random, int size, int seedLength)
            : base(random, size)
        {
            this.seedBlock = seedBlock;
            this.seedLength = seedLength;
        }

        internal BigNumber SeedBlock()
        {
            return this.seedBlock;
        }

        internal int SeedLength()
        {
            return this.seedLength;
        }
    }
}
