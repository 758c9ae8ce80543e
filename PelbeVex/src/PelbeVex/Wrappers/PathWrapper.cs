/*
 * Forwards common System.IO.Path calls through IPathWrapper, so path handling can be reached
 * through the interface while giving exactly Path's results.
 */
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PathWrapper : IPathWrapper
    {
        public string Combine(params string[] paths) => System.IO.Path.Combine(paths);
        public string GetFileName(string path) => System.IO.Path.GetFileName(path);
        public char[] GetInvalidFileNameChars() => System.IO.Path.GetInvalidFileNameChars();
        public string GetTempPath() => System.IO.Path.GetTempPath();
        /// <summary>
        /// Like Path.GetDirectoryName, this returns null for a root path such as "C:\".
        /// </summary>
        public string GetDirectoryName(string path) => System.IO.Path.GetDirectoryName(path);
        public string GetFileNameWithoutExtension(string path) => System.IO.Path.GetFileNameWithoutExtension(path);
    }
}
