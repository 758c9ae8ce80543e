/*
 * Copies a file's full name and creation time into a read-only IFileInfoWrapper; the values are
 * taken once, at construction.
 */
using IccSyncCommon.Wrappers;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace IccSyncCommon.Wrappers
{
    [ExcludeFromCodeCoverage]
    public class FileInfoWrapper : IFileInfoWrapper
    {
        public FileInfoWrapper(FileInfo fileInfo)
        {
            FullName = fileInfo.FullName;
            CreationTime = fileInfo.CreationTime;
        }

        public string FullName { get; }

        public DateTime CreationTime { get; }
    }
}
