using PelbeVex.Wrappers.Interfaces;
using System.Diagnostics;

namespace PelbeVex.Wrappers
{
    public class CurrentProcessWrapper : ICurrentProcessWrapper
    {
        /// <summary>
        /// Each call creates a new Process object.
        /// </summary>
        public int GetCurrentProcessId()
        {
            return Process.GetCurrentProcess().Id;
        }

        /// <summary>
        /// Gets the current main window title.  Use this method carefully, because MainWindowTitle is slow for unknown
        /// legacy reasons.  AppWindow.Title is recommended instead.
        /// </summary>
        /// <returns>A string containing the main window title.</returns>
        public string GetMainWindowTitle()
        {
            // Returns an empty string when the process has no main window.
            return Process.GetCurrentProcess().MainWindowTitle;
        }
    }
}
