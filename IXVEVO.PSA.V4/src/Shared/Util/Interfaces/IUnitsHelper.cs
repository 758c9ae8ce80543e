/*
 * Converts micron lengths to inches or millimetres, where 25400 microns equal one inch.
 */
namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IUnitsHelper
    {
        double MicronsToInches(double widthInMicrons);
        double MicronsToMm(double widthInMicrons);
    }
}
