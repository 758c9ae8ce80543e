/*
 * Wraps common file operations by path. Every text read and text write takes an optional encoding
 * that defaults to null, while WriteAllBytes takes none.
 */
using System.Text;

namespace PelbeVex.Interfaces
{
    public interface IFileSystemManager
    {
        void Delete(string path);
        bool Exists(string path);
        DateTime GetLastWriteTime(string path);
        /// <summary>
        /// The caller owns the returned Stream and must dispose of it.
        /// </summary>
        Stream OpenWrite(string path);
        string[] ReadAllLines(string path, Encoding? enc = null);
        string ReadAllText(string path, Encoding? enc = null);
        Task<string> ReadAllTextAsync(string path, Encoding? enc = null);
        void WriteAllBytes(string path, byte[] bytes);
        void WriteAllText(string path, string content, Encoding? enc = null);
        Task WriteAllTextAsync(string path, string content, Encoding? enc = null);
    }
}
