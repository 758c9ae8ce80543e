/*
 * Forwards file existence checks, reads, writes, appends and stream opening to System.IO.File and
 * FileStream. Every text method that takes an encoding uses Encoding.Default when none is given,
 * so text written and read through this class without an encoding shares one encoding.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace PelbeVex.Wrappers
{
    /// <summary>
    /// Wrapper around IO.File class.
    /// </summary>
    public class FileWrapper : IFileWrapper
    {
        public bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }

        public Stream OpenWrite(string temporaryFile)
        {
            // Opens or creates the file without truncating it, so writing fewer bytes than the
            // file held leaves the old tail in place.
            return System.IO.File.OpenWrite(temporaryFile);
        }

        public IFileStreamWrapper Open(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            // The returned wrapper owns the new stream, and disposing it closes the file.
            return new FileStreamWrapper(new FileStream(path, mode, access, share, bufferSize, options));
        }

        public void Delete(string path)
        {
            System.IO.File.Delete(path);
        }
        public DateTime GetLastWriteTime(string filePath)
        {
            return System.IO.File.GetLastWriteTime(filePath);
        }

        public string ReadAllText(string path, Encoding enc = null)
        {
            if (enc == null)
            {
                enc = Encoding.Default;
            }

            return System.IO.File.ReadAllText(path, enc);
        }

        public async Task<string> ReadAllTextAsync(string path, Encoding enc = null)
        {
            if (enc == null)
            {
                enc = Encoding.Default;
            }

            // Because this is an async method, argument errors from the read surface through the
            // returned task.
            return await System.IO.File.ReadAllTextAsync(path, enc);
        }

        public string[] ReadAllLines(string path, Encoding enc = null)
        {
            if (enc == null)
            {
                enc = Encoding.Default;
            }

            // Returns one element per line, with the line-break characters removed.
            return System.IO.File.ReadAllLines(path, enc);
        }

        public byte[] ReadAllBytes(string path)
        {
            return System.IO.File.ReadAllBytes(path);
        }

        public void WriteAllText(string path, string content, Encoding enc = null)
        {
            if (enc == null)
            {
                enc = Encoding.Default;
            }

            System.IO.File.WriteAllText(path, content, enc);
        }

        public async Task WriteAllTextAsync(string path, string content, Encoding enc = null)
        {
            if (enc == null)
            {
                enc = Encoding.Default;
            }

            await System.IO.File.WriteAllTextAsync(path, content, enc);
        }

        public void WriteAllBytes(string path, byte[] content)
        {
            System.IO.File.WriteAllBytes(path, content);
        }

        public async Task WriteAllBytesAsync(string path, byte[] content)
        {
            await System.IO.File.WriteAllBytesAsync(path, content);
        }

        public void AppendAllText(string path, string contents, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.Default;
            }

            // Creates the file when it does not exist; otherwise it adds the text to the end.
            System.IO.File.AppendAllText(path,contents, encoding);
        }

        public StreamReader OpenText(string path)
        {
            return System.IO.File.OpenText(path);
        }
        public StreamWriter AppendText(string path)
        {
            // Opens a UTF-8 writer at the end of the file and creates the file if it is missing.
            return System.IO.File.AppendText(path);
        }
        public StreamWriter CreateText(string path)
        {
            // Overwrites an existing file, which then starts empty.
            return System.IO.File.CreateText(path);
        }
        public FileStream Create(string path)
        {
            // Creates or truncates the file and returns an open read-write stream that the caller
            // must dispose.
            return System.IO.File.Create(path);
        }
    }
}
