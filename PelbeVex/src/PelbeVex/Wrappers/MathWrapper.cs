/*
 * Forwards a handful of System.Math operations through IMathWrapper, so numeric code can call them
 * through the interface, with results identical to Math.
 */
using System;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class MathWrapper : IMathWrapper
    {
        /// <summary>
        /// The default ToEven rounds exact midpoints to the even neighbour, so Round(2.5) gives 2
        /// and Round(3.5) gives 4. AwayFromZero would give 3 for 2.5.
        /// </summary>
        public double Round(double value, int digits, MidpointRounding mode = MidpointRounding.ToEven) =>
                Math.Round(value, digits, mode);
        public double Round(double value, MidpointRounding mode = MidpointRounding.ToEven) =>
            Math.Round(value, mode);
        public double Abs(double value) => Math.Abs(value);
        public double Ceiling(double a) => Math.Ceiling(a);
        public double Floor(double d) => Math.Floor(d);
        public double Min(double val1, double val2) => Math.Min(val1, val2);
        public int Min(int val1, int val2) => Math.Min(val1, val2);
        public double Max(double val1, double val2) => Math.Max(val1, val2);
        public int Max(int val1, int val2) => Math.Max(val1, val2);
        /// <summary>
        /// Truncate drops the fraction toward zero, so -2.7 becomes -2, whereas Floor gives -3.
        /// </summary>
        public double Truncate(double d) => Math.Truncate(d);

    }
}
