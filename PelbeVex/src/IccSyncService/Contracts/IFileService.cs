/*
 * File helpers for the sync service. They read, list and delete files, create folders, and save
 * downloaded profile bytes. They also compute checksums and Base64-decode text. They read or write
 * Icc lists and the service configuration as XML. Most write and delete operations report success
 * as a bool.
 */
using IccSyncCommon.Models;
using System.Collections.Generic;

namespace IccSyncService.Contracts
{
    public interface IFileService
    {
        string GetFileAsText(string filePath);
        bool DeleteFiles(string folderPath, string extension);
        bool CreateDirectory(string folderPath);
        bool ByteArrayToFile(byte[] arrayProfile, string path);
        IEnumerable<string> ReadFiles(string path, string searchPattern = ".*");
        string ByteArrayChecksum(byte[] byteArray);
        bool SaveIccs(IEnumerable<Icc> iccs, string path);
        bool FileExists(string path);
        IEnumerable<Icc> GetIccListFromXml(string path);
        ConfigService GetConfigServiceFromXml(string path);
        IEnumerable<Icc> GetLocalProfiles(string path, string extension);
        bool SaveConfigService(ConfigService cnf, string path);

        string FileCheckSum(string filename);
        byte[] Base64Decode(string base64EncodedData);
    }
}
