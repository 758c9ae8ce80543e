using System.Threading.Tasks;

namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Launches asynchronously for a queue name; callers await the returned Task to observe
    /// completion.
    /// </summary>
    public interface IElevationAdvertisingLauncher
    {
        public Task LaunchElevationAdvertisingLauncher(string queueName);
    }
}
