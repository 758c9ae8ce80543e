/*
 * Disposable file stream that mirrors Stream's members: capability flags, length and a settable
 * position, plus reading, writing, seeking, truncating or extending, and flushing.
 */
using System;
using System.IO;

namespace PelbeVex.Wrappers.Interfaces;

public interface IFileStreamWrapper : IDisposable
{
    bool CanRead { get; }
    bool CanSeek { get; }
    bool CanWrite { get; }
    long Length { get; }
    long Position { get; set; }

    void Flush();
    int Read(byte[] buffer, int offset, int count);
    long Seek(long offset, SeekOrigin origin);
    void SetLength(long value);
    void Write(byte[] buffer, int offset, int count);
}
