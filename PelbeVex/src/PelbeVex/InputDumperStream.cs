/*
 * Wraps an input stream so that each buffer read through it is also copied to a file stream that
 * the helper creates when the instance is built. ReadAsync runs the inner read on a task, forwards
 * its progress, writes the result to the file and then returns the same buffer. Failed dump writes
 * are logged and do not fail the read. Dispose flushes and releases the file stream.
 */
using System.Threading.Tasks;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace PelbeVex;

public class InputDumperStream(
    IInputStream inputStream,
    IXpsDataStreamHelper helper,
    IAsyncInfoWrapper asyncInfo,
    ITaskWrapper task,
    IPSALogger logger) : IInputStream, System.IDisposable
{
    private readonly IInputStream _inputStream = inputStream;
    private readonly IRandomAccessStream? _fileStream = helper.CreateInputStorageFileStream();
    private readonly IPSALogger? _log = logger;
    private readonly IAsyncInfoWrapper? _asyncInfo = asyncInfo;
    private readonly ITaskWrapper? _task = task;

    public void Dispose()
    {
        try
        {
            // Blocks until the final flush ends, and a failure is logged so the stream is still
            // disposed below.
            _fileStream?.FlushAsync().AsTask().Wait();
        }
        catch (Exception ex)
        {
            _log?.E(ex.Message, ex);
        }

        _fileStream?.Dispose();
    }

    /// <inheritdoc/>
    public IAsyncOperationWithProgress<IBuffer, uint> ReadAsync(IBuffer buffer, uint count, InputStreamOptions options) =>
        _asyncInfo!.Run<IBuffer, uint>((token, progress) =>
                      _task!.Run(async () =>
                        {
                            var t = _inputStream.ReadAsync(buffer, count, options);
                            // Relays the inner operation's progress to the outer one, so callers
                            // see the same counts.
                            t.Progress = (s, internalProgress) =>
                            {
                                progress.Report(internalProgress);
                            };

                            var result = await t;
                            // The buffer is written to the file before it is returned to the
                            // caller.
                            await DumpBufferAsync(result);
                            return result;
                        }, token)
         );

    private async Task DumpBufferAsync(IBuffer buffer)
    {
        try
        {
            await _fileStream!.WriteAsync(buffer);
            await _fileStream.FlushAsync();
        }
        catch (Exception ex)
        {
            // Logged at info level and swallowed, so a failed dump never fails the read.
            _log?.I(ex);
        }
    }
}
