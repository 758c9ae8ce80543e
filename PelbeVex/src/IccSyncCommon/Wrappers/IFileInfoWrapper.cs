/*
 * Exposes only a file's full path and creation time, as returned by
 * IFileSystem.EnumerateFileInfos.
 */
using System;

namespace IccSyncCommon.Wrappers
{
    public interface IFileInfoWrapper
    {
        string FullName { get;}
        DateTime CreationTime { get; }
    }
}
