using IccSyncCommon.Contracts;
using IccSyncCommon.Wrappers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace IccSyncCommon.Services
{
    /// <summary>
    /// IFileSystem over System.IO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FileSystem : IFileSystem
    {
        public bool Exists(string path) => File.Exists(path);

        public FileStream OpenRead(string file) => File.OpenRead(file);

        public void CreateFile(string filename)
        {
            // The parent folder is made first because File.Create fails when it is missing.
            CreateDirectory(GetFolderPath(filename));
            // File.Create returns an open stream, so it is disposed at once to free the handle
            // before anyone appends. An existing file would be truncated to empty, which is why
            // the logger provider checks Exists first.
            File.Create(filename).Dispose();
        }

        public string ReadAllText(string path) => File.ReadAllText(path);

        public void AppendTextToFile(string text, string filename) => File.AppendAllText(filename, text);

        public DirectoryInfo CreateDirectory(string path) => Directory.CreateDirectory(path);

        public IEnumerable<string> EnumerateFiles(string path, string extension)
        {
            // A missing folder yields an empty sequence instead of an exception. The extension
            // gets a "*" in front, so ".icc" searches "*.icc". Enumeration is lazy.
            return Directory.Exists(path) ? Directory.EnumerateFiles(path, "*" + extension) : Enumerable.Empty<string>();
        }

        public IEnumerable<IFileInfoWrapper> EnumerateFileInfos(string path, string extension)
        {
            return EnumerateFiles(path, extension).Select(f => new FileInfoWrapper(new FileInfo(f)));
        }

        public string FileCheckSum(string filename)
        {
            using var stream = OpenRead(filename);
            // Returns 64 upper-case hex characters for the 32-byte SHA-256 hash.
            return Convert.ToHexString(SHA256.HashData(stream));
        }

        public FileStream GetFilestream(string path, FileMode mode)
        {
            CreateDirectory(GetFolderPath(path));
            return new FileStream(path, mode);
        }

        /// <summary>
        /// Any write error becomes false instead of an exception. The stream stays open, and the
        /// caller owns and disposes it.
        /// </summary>
        public bool WritteFilestream(FileStream fs, byte[] array, int offset, int count)
        {
            try
            {
                fs.Write(array, offset, count);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Every path is attempted even after a failure. The result is false if any delete threw,
        /// and true for an empty sequence.
        /// </summary>
        public bool DeleteFiles(IEnumerable<string> file)
        {
            var status = true;
            foreach (var f in file)
            {
                try
                {
                    File.Delete(f);
                }
                catch (Exception)
                {
                    status = false;
                }
            }
            return status;
        }

        public string GetFolderPath(string completePath) => Path.GetDirectoryName(completePath);
    }
}
