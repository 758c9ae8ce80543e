/*
 * Times from construction onward; each GetCurrentTime call reports the total elapsed milliseconds
 * and the milliseconds since the previous call, until StopMeasuring freezes the stopwatch.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Diagnostics;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public class PerformanceMeasurement : Interfaces.IPerformanceMeasurement
    {
        long _PreviousTime = 0;
        readonly Stopwatch _StopWatch = new Stopwatch();
        readonly string _Format = "{0}ms {1}ms";
        private readonly IStringWrapper _string;

        public PerformanceMeasurement(IStringWrapper s)
        {
            _string = s;
            _StopWatch.Reset();
            _StopWatch.Start();
        }

        public string GetCurrentTime()
        {
            var ct = _StopWatch.ElapsedMilliseconds;
            // At 1200 ms with a previous reading of 1000 this gives "1200ms 200ms"; on the first
            // call the delta equals the total, because the previous reading starts at 0.
            var result = _string.Format(_Format, ct, ct-_PreviousTime);
            _PreviousTime = ct;
            return $"[Performance] {result}";
        }

        public void StopMeasuring()
        {
            _StopWatch.Stop();
        }
    }
}
