using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Security.Principal;

namespace PelbeVex;

/// <summary>
/// Caches file contents to prevent us from changing the readonly mode of the XPS file
/// while the print system is trying to write to it, causing an error.
/// </summary>
public class FileCache(
    IFileWrapper file,
    IPSALogger log
) : IFileCache
{
    /// <summary>
    /// Static, so every FileCache instance shares one store and one lock; CacheLock must guard
    /// every access to FileStorage.
    /// </summary>
    private static readonly Dictionary<string, FileEntry> FileStorage = new();
    private static readonly object CacheLock = new();
    /// <summary>
    /// PruneCache runs before a new path is added, so the store holds at most 25 entries.
    /// </summary>
    private const uint CacheSize = 25;

    private struct FileEntry
    {
        public byte[] Content;
        public DateTime? LastAccessed;
        public DateTime? LastModified;
    }

    /// <summary>
    /// Gets the content for a path if it is loaded in the cache and still
    /// represents the current state of the file on disk. Returns <c>null</c>
    /// if the path is not cached or the cached entry is stale.
    /// </summary>
    /// <param name="path">The file path to retrieve.</param>
    /// <returns>The cached file contents, or <c>null</c> if not available or stale.</returns>
    public byte[]? Get(string path)
    {
        lock (CacheLock)
        {
            if (!IsFilePresentAndUpdated(path))
            {
                // A stale entry is dropped here so it cannot be served later, even if the disk
                // timestamp moves back.
                FileStorage.Remove(path);
                return null;
            }

            var fe = FileStorage[path];
            // FileEntry is a struct, so the copy must be written back or the access time is lost.
            fe.LastAccessed = DateTime.Now;
            FileStorage[path] = fe;
            return fe.Content;
        }
    }

    /// <summary>
    /// Writes the supplied content through to disk and updates the cache so
    /// that future <see cref="IFileCache"/>.<see cref="FileCache.Get(string)"/> calls for the same
    /// <paramref name="path"/> see the new value.
    /// </summary>
    /// <param name="path">The destination file path.</param>
    /// <param name="content">The bytes to write.</param>
    public void Set(string path, byte[] content)
    {
        lock (CacheLock)
        {
            if (!FileStorage.TryGetValue(path, out var fe))
            {
                fe = new();
                PruneCache();
            }

            // The write goes to disk first; if it throws, the cache is left unchanged.
            file.WriteAllBytes(path, content);
            fe.LastModified = file.GetLastWriteTime(path);
            fe.LastAccessed = DateTime.Now;
            fe.Content = content;
            FileStorage[path] = fe;
        }
    }

    /// <summary>
    /// Returns the cached contents for <paramref name="path"/>, refreshing the
    /// entry from disk when necessary. If the cache cannot supply valid content
    /// (for example the file does not exist), returns <c>null</c>.
    /// </summary>
    /// <param name="path">The file path to load.</param>
    /// <returns>The file contents, or <c>null</c> if unavailable.</returns>
    public byte[]? Create(string path)
    {
        lock (CacheLock)
        {
            if (IsFilePresentAndUpdated(path))
            {
                var fe = FileStorage[path];
                fe.LastAccessed = DateTime.Now;
                FileStorage[path] = fe;
                return fe.Content;
            }

            FileStorage.Remove(path);
        }

        // The disk read runs outside the lock so a slow or failing read does not block other
        // callers. Two callers may then both read the same path, and the later store wins.
        byte[]? content = null;

        try
        {
            content = file.ReadAllBytes(path);
        }
        catch (Exception e)
        {
            log.E("FileCache: Error reading from disk ", e);
            return null;
        }

        FileEntry feNew = new()
        {
            LastModified = file.GetLastWriteTime(path),
            LastAccessed = DateTime.Now,
            Content = content
        };

        lock (CacheLock)
        {
            PruneCache();
            FileStorage[path] = feNew;
        }

        return content;
    }

    /// <summary>
    /// Removes the cached entry for <paramref name="path"/>.
    /// </summary>
    /// <param name="path">The file path whose cache entry to remove.</param>
    /// <returns><c>true</c> if an entry was removed; otherwise <c>false</c>.</returns>
    public bool Remove(string path)
    {
        lock (CacheLock)
        {
            return FileStorage.Remove(path);
        }
    }

    /// <summary>
    /// Removes all entries from the cache.
    /// </summary>
    public void Clear()
    {
        lock (CacheLock)
        {
            FileStorage.Clear();
        }
    }

    private void PruneCache()
    {
        // Evicts at most one entry, which is enough because callers add one path at a time.
        if (FileStorage.Count < CacheSize)
        {
            return;
        }

        // Entries with a null LastAccessed sort first, so they are evicted before any entry that
        // has been accessed.
        var kv = FileStorage
            .OrderBy(e => e.Value.LastAccessed)
            .First();

        FileStorage.Remove(kv.Key);
    }

    private bool IsFilePresentAndUpdated(string path)
    {
        if (FileStorage.TryGetValue(path, out var fe))
        {
            var dt = file.GetLastWriteTime(path);
            // A file newer on disk than the cached timestamp counts as stale; an entry with no
            // LastModified is never current.
            return fe.LastModified is { } d && dt <= d;
        }

        return false;
    }
}
