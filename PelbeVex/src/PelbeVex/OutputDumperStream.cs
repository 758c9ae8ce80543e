/*
 * Forwards every write and flush to a target stream while copying the same bytes into a file
 * stream that the stream helper creates at construction. SetTargetStream must be called before
 * WriteAsync or FlushAsync, or both throw InvalidOperationException. Failures on the file copy are
 * logged and swallowed, so the caller only ever sees the target's result and errors. Dispose
 * flushes and then disposes the file stream, at most once.
 */
using System;
using Windows.Foundation;
using Windows.Storage.Streams;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace PelbeVex
{
    public class OutputDumperStream : IOutputStream, IDisposable
    {
        /// <summary>
        /// Stays null until SetTargetStream; it is not readonly, so the target can be replaced
        /// between writes.
        /// </summary>
        private IOutputStream _outputStream;
        private readonly IRandomAccessStream _fileStream;
        private readonly IAsyncInfoWrapper _asyncInfo;
        private readonly ITaskWrapper _task;
        private readonly IPSALogger _log;
        /// <summary>
        /// Makes Dispose idempotent: a second call returns before touching the file stream again.
        /// </summary>
        private bool _disposed;

        public OutputDumperStream(IXpsDataStreamHelper streamHelper, IAsyncInfoWrapper asyncInfo, ITaskWrapper task, IPSALogger logger)
        {
            _outputStream = null;
            _fileStream = streamHelper.CreateOutputStorageFileStream();
            _log = logger;
            _asyncInfo = asyncInfo;
            _task = task;
            _disposed = false;
        }

        public void SetTargetStream(IOutputStream stream)
        {
            _outputStream = stream;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            try
            {
                // Blocks on the flush so that buffered copy data reaches the file before disposal;
                // a failure is logged and disposal still goes ahead.
                _fileStream?.FlushAsync().AsTask().Wait();
            }
            catch (Exception e)
            {
                _log?.I(() => e.Message);
            }

            _fileStream?.Dispose();
        }

        public IAsyncOperationWithProgress<uint, uint> WriteAsync(IBuffer buffer)
        {
            if (_outputStream == null)
            {
                throw new InvalidOperationException("Output stream is not set");
            }

            // The returned operation runs the work as a task under the caller's cancellation token
            // and relays the target's progress to the caller's progress sink.
            return _asyncInfo.Run<uint, uint>((token, progress) => _task.Run(async () =>
            {
                // The target write is started before the file copy is awaited, so both run at once
                // and a file failure cannot cancel or delay the start of the real write.
                var taskWrite = _outputStream.WriteAsync(buffer);
                taskWrite.Progress = (_, internalProgress) => progress.Report(internalProgress);
                
                try
                {
                    await _fileStream?.WriteAsync(buffer);
                }
                catch (Exception e)
                {
                    _log?.I(() => e.Message);
                }
                
                // The byte count the caller receives comes from the target stream only.
                return await taskWrite;
            }, token));
        }

        public IAsyncOperation<bool> FlushAsync()
        {
            if (_outputStream == null)
            {
                throw new InvalidOperationException("Output stream is not set");
            }

            return _asyncInfo.Run(token => _task.Run(async () =>
            {
                // Same order as WriteAsync: the target flush starts first, and only its result is
                // returned.
                var taskWrite = _outputStream.FlushAsync();
                try
                {
                    await _fileStream?.FlushAsync();
                }
                catch (Exception e)
                {
                    _log?.I(() => e.Message);
                }
                
                return await taskWrite;
            }, token));
        }
    }
}
