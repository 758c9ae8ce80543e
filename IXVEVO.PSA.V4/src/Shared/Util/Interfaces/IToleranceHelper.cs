namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Length tolerance in microns used when comparing paper sizes.
    /// </summary>
    public interface IToleranceHelper
    {
        /// <summary>
        /// Gets the length plus tolerance in microns.
        /// </summary>
        /// <param name="lengthInMicrons">The length in microns.</param>
        /// <returns></returns>
        double GetLengthPlusToleranceInMicrons(double lengthInMicrons);
        /// <summary>
        /// Gets the tolerance.
        /// </summary>
        /// <param name="lengthInMicrons">The length in microns.</param>
        /// <returns></returns>
        int GetToleranceInMicrons(double lengthInMicrons);
    }
}
