/*
 * Path string helpers: combining parts, extracting file, folder and extensionless names, the
 * characters invalid in file names, and the temp folder path.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPathWrapper
{
    string Combine(params string[] paths);
    string GetFileName(string path);
    char[] GetInvalidFileNameChars();
    string GetTempPath();
    string GetDirectoryName(string path);
    string GetFileNameWithoutExtension(string path);
}
