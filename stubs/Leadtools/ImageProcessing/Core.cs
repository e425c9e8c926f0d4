// Stands in for Leadtools.ImageProcessing.Core of the Leadtools imaging library: the mathematical
// logic command (each channel combined with a factor).
using System;
using Leadtools.ImageProcessing;

namespace Leadtools.ImageProcessing.Core
{
    /// <summary>
    /// Operation in bits 0x0F00: 0 And, 1 Or, 2 Xor, 3 Add, 4 subtract the factor, 5 subtract from the
    /// factor, 6 absolute difference, 7 multiply by factor / 100, 8 divide by factor / 100, 9 average
    /// with the factor. The callers pass the value as a number.
    /// </summary>
    [Flags]
    public enum ApplyMathematicalLogicCommandFlags
    {
    }

    public class ApplyMathematicalLogicCommand : RasterCommand
    {
        public int Factor { get; set; }
        public ApplyMathematicalLogicCommandFlags Flags { get; set; }

        private double Apply(int v)
        {
            int f = Factor;
            switch (((int)Flags >> 8) & 0xF)
            {
                case 0: return v & f;
                case 1: return v | f;
                case 2: return v ^ f;
                case 3: return v + f;
                case 4: return v - f;
                case 5: return f - v;
                case 6: return Math.Abs(v - f);
                case 7: return v * f / 100.0;
                case 8: return v * 100.0 / Math.Max(1, f);
                default: return (v + f) / 2.0;
            }
        }

        internal override Pixels Process(Pixels source)
        {
            source.Map(c => Pixels.Pack(Pixels.A(c), Apply(Pixels.R(c)), Apply(Pixels.G(c)), Apply(Pixels.B(c))));
            return source;
        }
    }
}
