/*
 * Wraps a FileStream and forwards each read, write, seek and property to it. Disposing the wrapper
 * disposes the stream, so the wrapper owns the stream it is given.
 */
using PelbeVex.Wrappers.Interfaces;
using System;
using System.IO;

namespace PelbeVex.Wrappers
{
    public class FileStreamWrapper : IFileStreamWrapper, IDisposable
    {
        private readonly FileStream _fileStream;

        public FileStreamWrapper(FileStream fileStream)
        {
            _fileStream = fileStream;
        }
        public bool CanRead => _fileStream.CanRead;

        public bool CanSeek => _fileStream.CanSeek;

        public bool CanWrite => _fileStream.CanWrite;

        public long Length => _fileStream.Length;

        /// <summary>
        /// Setting Position past the end is allowed, and the next write extends the file.
        /// </summary>
        public long Position { get => _fileStream.Position; set => _fileStream.Position = value; }

        public void Flush()
        {
            _fileStream.Flush();
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return _fileStream.Read(buffer, offset, count);
        }

        public long Seek(long offset, System.IO.SeekOrigin origin)
        {
            return _fileStream.Seek(offset, origin);
        }

        public void SetLength(long value)
        {
            _fileStream.SetLength(value);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            _fileStream.Write(buffer, offset, count);
        }

        public void Dispose()
        {
            // The null check lets a wrapper built around a null stream be disposed without
            // throwing.
            _fileStream?.Dispose();
        }
    }
}
