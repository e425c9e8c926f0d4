/*
 * Holds one boolean chosen at construction; IsEnabled returns it unchanged, and the readonly field
 * keeps it fixed afterward.
 */
using System.Runtime.CompilerServices;

namespace Support
{
    internal class FlagHolder : FlagBase
    {
        private readonly bool enabled;

        internal FlagHolder(bool enabled)
        {
            this.enabled = enabled;
        }

        [SpecialName]
        internal bool IsEnabled()
        {
            return enabled;
        }
    }
}
