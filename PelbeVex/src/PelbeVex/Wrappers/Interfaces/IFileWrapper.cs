/*
 * Puts file-system calls behind an interface: existence checks, deletion, and last write time. It
 * also covers reads and writes of whole files as text, lines or bytes, in sync and async forms,
 * plus appending and opening streams, readers and writers. The text methods take an optional
 * Encoding that defaults to null, leaving the choice to the implementation.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace PelbeVex.Wrappers.Interfaces;

public interface IFileWrapper
{
    bool Exists(string path);
    void Delete(string path);
    Stream OpenWrite(string temporaryFile);
    /// <summary>
    /// Returns the project's own stream wrapper, while Create returns a plain FileStream.
    /// </summary>
    public IFileStreamWrapper Open(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options);
    System.DateTime GetLastWriteTime(string filePath);
    string ReadAllText(string path, Encoding enc = null);
    Task<string> ReadAllTextAsync(string path, Encoding enc = null);
    string[] ReadAllLines(string path, Encoding enc = null);
    byte[] ReadAllBytes(string path);
    void WriteAllText(string path, string content, Encoding enc = null);
    Task WriteAllTextAsync(string path, string content, Encoding enc = null);
    void WriteAllBytes(string path, byte[] content);
    Task WriteAllBytesAsync(string path, byte[] content);
    void AppendAllText(string path, string contents, Encoding encoding = null);
    StreamReader OpenText(string path);
    StreamWriter AppendText(string path);
    StreamWriter CreateText(string path);
    FileStream Create(string path);
}
