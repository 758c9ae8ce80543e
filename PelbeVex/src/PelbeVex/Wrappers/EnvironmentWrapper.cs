using PelbeVex.Wrappers.Interfaces;
using System;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around System.Environment to allow for unit testing.
    /// </summary>
    public class EnvironmentWrapper : IEnvironmentWrapper
    {
        /// <summary>
        /// "\r\n" on Windows.
        /// </summary>
        public string NewLine => Environment.NewLine;

        public string MachineName => Environment.MachineName;

        /// <summary>
        /// Returns the given string with all "%var%" instances replaced with variable value.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string ExpandEnvironmentVariables(string name)
        {
            return Environment.ExpandEnvironmentVariables(name);
        }

        /// <summary>
        /// Wrapper for SpecialFolders.ApplicationData
        /// </summary>
        /// <returns></returns>
        public string GetAppDataPath()
        {
            // Roaming AppData, not Local.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        public string GetAppDataLocalPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }

        /// <summary>
        /// With the default option, a missing folder gives an empty string.
        /// </summary>
        public string GetFolderPath(Environment.SpecialFolder folder, Environment.SpecialFolderOption option = Environment.SpecialFolderOption.None)
        {
            return Environment.GetFolderPath(folder, option);
        }
    }
}
