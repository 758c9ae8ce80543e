namespace IXVEVO.PSA.V4.Shared.Util
{
    public class ToleranceHelper : Interfaces.IToleranceHelper
    {
        //setting a tolerance was created to handle floting point rounding error issues
        // that may occur on iWFS (which only supports hundreth of a mm) when converting between mm and microns
        // which end up as measurements ever so slightly smaller than what is required by a specific spec
        // such as 2000 for A4

        private const int _Tolerance15 = 1500;
        /// <summary>
        /// The 1500, 2000 and 3000 micron tolerances are 1.5, 2 and 3 mm.
        /// </summary>
        private const int _Tolerance20 = 2000;
        private const int _Tolerance30 = 3000;

        /// <summary>
        /// Zero and negative lengths are returned unchanged; for example, 210000 microns becomes
        /// 212000.
        /// </summary>
        public double GetLengthPlusToleranceInMicrons(double lengthInMicrons)
        {
            int tolerance = lengthInMicrons > 0 ? GetToleranceInMicrons(lengthInMicrons) : 0;
            return lengthInMicrons + tolerance;
        }

        public int GetToleranceInMicrons(double lengthInMicrons)
        {
            int result;
            // A limit of 150000 microns is 15 cm and 600000 microns is 60 cm; each boundary value
            // belongs to the lower band.
            if (lengthInMicrons <= (15 * 10000))
            {
                result = _Tolerance15; //enough for A8
            } else if (lengthInMicrons <= (60 * 10000)){
                result = _Tolerance20; // enough for A0
            }
            else
            {
                result = _Tolerance30;   // enough for x big poster roll paper
            }
            return result;
        }
    }
}
