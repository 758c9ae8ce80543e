/*
 * Implements IFileSystemManager by forwarding each call unchanged to the injected file wrapper. It
 * adds no checks, caching or error handling of its own, so callers get the wrapper's results and
 * exceptions directly.
 */
using System.Text;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex;

public class FileSystemManager(IFileWrapper fileWrapper) : IFileSystemManager
{
    public void Delete(string path)
    {
        fileWrapper.Delete(path);
    }

    public bool Exists(string path)
    {
        return fileWrapper.Exists(path);
    }

    public DateTime GetLastWriteTime(string path)
    {
        return fileWrapper.GetLastWriteTime(path);
    }

    /// <summary>
    /// The stream is not kept here, so the caller owns it and must dispose it.
    /// </summary>
    public Stream OpenWrite(string path)
    {
        return fileWrapper.OpenWrite(path);
    }

    /// <summary>
    /// A null encoding is passed on as is, and the wrapper decides how it is treated.
    /// </summary>
    public string[] ReadAllLines(string path, Encoding? enc = null)
    {
        return fileWrapper.ReadAllLines(path, enc);
    }

    public string ReadAllText(string path, Encoding? enc = null)
    {
        return fileWrapper.ReadAllText(path, enc);
    }

    public async Task<string> ReadAllTextAsync(string path, Encoding? enc = null)
    {
        return await fileWrapper.ReadAllTextAsync(path, enc);
    }

    public void WriteAllBytes(string path, byte[] bytes)
    {
        fileWrapper.WriteAllBytes(path, bytes);
    }

    public void WriteAllText(string path, string content, Encoding? enc = null)
    {
        fileWrapper.WriteAllText(path, content, enc);
    }

    /// <summary>
    /// Awaits the wrapper's task, so any fault surfaces when the caller awaits this one.
    /// </summary>
    public async Task WriteAllTextAsync(string path, string content, Encoding? enc = null)
    {
        await fileWrapper.WriteAllTextAsync(path, content, enc);
    }
}
