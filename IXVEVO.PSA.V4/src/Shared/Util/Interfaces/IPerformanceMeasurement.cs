/*
 * Reports the current time as a string and stops a running measurement.
 */
namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IPerformanceMeasurement
    {
        string GetCurrentTime();

        void StopMeasuring();
    }
}
