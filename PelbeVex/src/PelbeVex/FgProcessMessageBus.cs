using System;
using System.IO.Pipes;
using System.Text.Json;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex;

/// <summary>
/// Provides inter-process communication for the foreground process.
/// </summary>
/// <param name="path">The path wrapper instance.</param>
/// <param name="lockManager">The lock manager instance.</param>
/// <param name="guid">The GUID wrapper instance.</param>
/// <param name="file">The file wrapper instance.</param>
/// <param name="environment">The environment wrapper instance.</param>
/// <param name="jsonSerializer">The JSON serializer wrapper instance.</param>
/// <param name="s">The string wrapper instance.</param>
/// <param name="log">The logger instance.</param>
/// <param name="wrapperFactory">The wrapper factory instance.</param>
/// <param name="queueHelper">The queue helper instance.</param>
public class FgProcessMessageBus(
    IPathWrapper path,
    IFileLockManager lockManager,
    IGuidWrapper guid,
    IFileWrapper file,
    IEnvironmentWrapper environment,
    IJsonSerializerWrapper jsonSerializer,
    IStringWrapper s,
    IPSALogger log,
    IWrapperFactory wrapperFactory,
    IQueueHelper queueHelper
) : ProcessMessageBusBase(
    isBackground: false,
    path,
    lockManager,
    guid,
    file,
    environment,
    jsonSerializer,
    s,
    log,
    wrapperFactory,
    queueHelper), IFgProcessMessageBus
{
    /// <summary>
    /// Sends a response message to deliver the data requested by the GetXXX variants of the Send method.
    /// </summary>
    /// <param name="correlationId">The correlation ID to send the response to.</param>
    /// <param name="payload">The response payload.</param>
    /// <exception cref="System.ArgumentException">Thrown when correlationId or payload is null or empty.</exception>
    public void SendResponse(string correlationId, string payload)
    {
        // Both checks run before anything is written, so a rejected call never puts a partial or
        // empty response on the bus.
        if (_string.IsNullOrEmpty(correlationId))
        {
            throw new ArgumentException("Correlation ID cannot be null or empty", nameof(correlationId));
        }

        if (_string.IsNullOrEmpty(payload))
        {
            throw new ArgumentException("Payload cannot be null or empty", nameof(payload));
        }

        // The correlation ID ties this response to the GetXXX request that asked for it; a
        // response with a wrong or blank ID would reach no waiting requester.
        WriteMessage(CreateMessage(MessageType.Response, payload, correlationId));
    }
}
