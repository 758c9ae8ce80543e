/*
 * Abstraction over the file and directory operations the sync code uses: existence checks, reads,
 * appends, directory creation, file listing, stream writes, deletes and checksums.
 */
using IccSyncCommon.Wrappers;
using System.Collections.Generic;
using System.IO;

namespace IccSyncCommon.Contracts
{
    public interface IFileSystem
    {
        bool Exists(string path);
        FileStream OpenRead(string file);
        void CreateFile(string filename);
        string ReadAllText(string path);
        void AppendTextToFile(string text, string filename);
        DirectoryInfo CreateDirectory(string path);
        IEnumerable<string> EnumerateFiles(string path, string extension);
        /// <summary>
        /// Works like EnumerateFiles but returns wrappers that expose each file's full name and
        /// creation time.
        /// </summary>
        IEnumerable<IFileInfoWrapper> EnumerateFileInfos(string path, string extension);
        string FileCheckSum(string filename);
        FileStream GetFilestream(string path, FileMode mode);
        bool WritteFilestream(FileStream fs, byte[] array, int offset, int count);
        bool DeleteFiles(IEnumerable<string> file);
        string GetFolderPath(string completePath);
    }
}
