/*
 * Converts micron lengths to inches or millimetres, rounded to two decimals with midpoint-to-even
 * rounding.
 */
using System;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public class UnitsHelper : Interfaces.IUnitsHelper
    {
        private readonly IMathWrapper _math;

        public UnitsHelper(IMathWrapper math)
        {
            _math = math;
        }

        public double MicronsToInches(double widthInMicrons)
        {
            // For 210000 microns: 210 mm divided by 25.4 gives 8.2677, which rounds to 8.27.
            var result = _math.Round(widthInMicrons / 1000 / 25.4, 2, MidpointRounding.ToEven);
            return result;
        }

        public double MicronsToMm(double widthInMicrons)
        {
            var result = _math.Round(widthInMicrons / 1000, 2, MidpointRounding.ToEven);
            return result;
        }
    }
}
