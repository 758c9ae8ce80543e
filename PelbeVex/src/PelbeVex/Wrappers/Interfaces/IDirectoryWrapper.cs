/*
 * Checks for, creates and lists the files of directories by path.
 */
using System.IO;

namespace PelbeVex.Wrappers.Interfaces;

public interface IDirectoryWrapper
{
    bool Exists(string path);
    DirectoryInfo CreateDirectory(string path);
    string[] GetFiles(string path);
}
