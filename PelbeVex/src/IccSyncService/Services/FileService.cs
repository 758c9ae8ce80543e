using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using IccSyncCommon.Utilities;
using IccSyncService.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace IccSyncService.Services
{
    /// <summary>
    /// The ICC sync's file work on top of IFileSystem; the XML files go through the serialization
    /// helpers in IccSyncCommon.Utilities.
    /// </summary>
    public class FileService : IFileService
    {
        private readonly IFileSystem m_fileSystem;

        public FileService(IFileSystem fileSystem)
        {
            m_fileSystem = fileSystem;
        }

        public string GetFileAsText(string filePath) => m_fileSystem.ReadAllText(filePath);

        public bool DeleteFiles(string folderPath, string extension)
        {
            // ToList collects the lazy enumeration before any file is deleted.
            return m_fileSystem.DeleteFiles(m_fileSystem.EnumerateFiles(folderPath, extension).ToList());
        }

        /// <summary>
        /// A folder that already exists also gives true.
        /// </summary>
        public bool CreateDirectory(string folderPath) => m_fileSystem.CreateDirectory(folderPath).Exists;

        public bool ByteArrayToFile(byte[] arrayProfile, string path)
        {
            try
            {
                // FileMode.Create overwrites an existing file, and GetFilestream creates the
                // folder first. The stream is disposed when the method returns.
                using var fs = m_fileSystem.GetFilestream(path, FileMode.Create);
                return m_fileSystem.WritteFilestream(fs, arrayProfile, 0, arrayProfile.Length);
            }
            catch (Exception)
            {
                // Failures while opening the stream land here as well, so every error returns
                // false instead of throwing.
                return false;
            }
        }

        /// <summary>
        /// The pattern is treated as an extension and gets a "*" in front, so the default ".*"
        /// searches "*.*".
        /// </summary>
        public IEnumerable<string> ReadFiles(string path, string searchPattern = ".*") => m_fileSystem.EnumerateFiles(path, searchPattern);

        /// <summary>
        /// This uses the same upper-case hex SHA-256 format as FileCheckSum, so an array and a
        /// saved file can be compared as strings.
        /// </summary>
        public string ByteArrayChecksum(byte[] byteArray) => Convert.ToHexString(SHA256.HashData(byteArray));

        public bool SaveIccs(IEnumerable<Icc> iccs, string path)
        {
            // The parent folder must exist before the list is serialized to the path.
            m_fileSystem.CreateDirectory(m_fileSystem.GetFolderPath(path));
            return iccs.ToList().SaveSerialized(path);
        }

        public bool FileExists(string path) => m_fileSystem.Exists(path);

        public IEnumerable<Icc> GetIccListFromXml(string path) => GetFileAsText(path).FromXml<List<Icc>>();

        public ConfigService GetConfigServiceFromXml(string path) => GetFileAsText(path).FromXml<ConfigService>();

        public IEnumerable<Icc> GetLocalProfiles(string path, string extension)
        {
            // This is lazy, and each file path becomes one Icc.
            return m_fileSystem.EnumerateFiles(path, extension).Select(f => new Icc(f));
        }

        public bool SaveConfigService(ConfigService cnf, string path)
        {
            m_fileSystem.CreateDirectory(m_fileSystem.GetFolderPath(path));
            return cnf.SaveSerialized(path);
        }

        public string FileCheckSum(string filename) => m_fileSystem.FileCheckSum(filename);

        /// <summary>
        /// Invalid base64 throws FormatException.
        /// </summary>
        public byte[] Base64Decode(string base64EncodedData) => Convert.FromBase64String(base64EncodedData);
    }
}
