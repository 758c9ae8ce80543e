/*
 * Numeric limits shared across the print code.
 */
namespace PelbeVex
{
    public static class ConstantValues
    {
        public const int MaxNumCopies = 99;

        public const int MaxCache = 25;

        public const int AccountIdFeatureMaxLength = 30;

        /// <summary>
        /// The threshold is a uint, so it can never be negative.
        /// </summary>
        public const uint PreviewXPSNumberPagesWarning = 5;

        /// <summary>
        /// Color adjustments range symmetrically from -50 to 50, with 0 as the neutral default.
        /// </summary>
        public const int ColorAdjustmentsMax = 50;
        public const int ColorAdjustmentsMin = -50;
        public const int ColorAdjustmentsDefault = 0;
    }
}
