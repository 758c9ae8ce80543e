using System.Diagnostics;

namespace PelbeVex.Helpers
{
    /// <summary>
    /// Process lookups that return null or partial data instead of throwing.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// Attempts to get a process by its process ID.
        /// </summary>
        /// <param name="processId">The process ID to search for</param>
        /// <returns>
        /// The found Process object, or null if the process does not exist or cannot be accessed.
        /// </returns>
        public static Process GetProcessById(int processId)
        {
            try
            {
                // Throws when the PID is not running; the catch turns that into null.
                return Process.GetProcessById(processId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the process name and file version from a process with safe access (ignoring file access denied errors).
        /// </summary>
        /// <param name="process">The process to inspect</param>
        /// <returns>
        /// A tuple containing the process name and file version,
        /// or null values for each component if the process is null or inaccessible.
        /// </returns>
        public static (string processName, string fileVersion) GetProcessNameAndVersion(Process process)
        {
            if (process == null)
            {
                return (null, null);
            }

            // Read outside the try, so an exited process can still throw here.
            var processName = process.ProcessName;

            try
            {
                // Reading MainModule can be denied, in which case only the name is returned.
                var fileVersion = process.MainModule?.FileVersionInfo?.FileVersion;
                return (processName, fileVersion);
            }
            catch
            {
                // Access to the module is denied, but we still have the process name
                return (processName, null);
            }
        }
    }
}
