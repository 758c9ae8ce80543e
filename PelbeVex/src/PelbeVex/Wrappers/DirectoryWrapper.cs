/*
 * Checks for, creates and lists directories through System.IO.Directory.
 */
using PelbeVex.Wrappers.Interfaces;
using System.IO;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around IO.Directory
    /// </summary>
    public class DirectoryWrapper : IDirectoryWrapper
    {
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public DirectoryInfo CreateDirectory(string path)
        {
            // Also creates any missing parent directories, and returns the existing directory's
            // info when it already exists.
            return Directory.CreateDirectory(path);
        }

        public string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }
    }
}
