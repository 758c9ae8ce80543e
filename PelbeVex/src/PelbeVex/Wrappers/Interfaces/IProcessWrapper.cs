/*
 * Wraps process lookup by name and one process's lifecycle: StartInfo, Start, WaitForExit, Kill,
 * ExitCode and the Exited event.
 */
using System.Diagnostics;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IProcessStaticWrapper
    {
        IProcessWrapper[] GetProcessesByName(string processName);
    }

    /// <summary>
    /// Extending IProcessStaticWrapper puts GetProcessesByName on every process wrapper too.
    /// </summary>
    public interface IProcessWrapper : IProcessStaticWrapper, IDisposable
    {
        event EventHandler Exited;

        ProcessStartInfo StartInfo { get; set; }
        bool EnableRaisingEvents { get; set; }

        bool Start();
        void Kill();
        /// <summary>
        /// Omitting the argument passes 0 milliseconds.
        /// </summary>
        void WaitForExit(int milliseconds = 0);
        int ExitCode { get; }
    }
}
