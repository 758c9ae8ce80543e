/*
 * Receiving side of the message bus. Init binds it to a queue and job, MessageReceived is raised
 * for incoming messages, and SendResponse replies keyed by a correlation id.
 */
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace PelbeVex.Interfaces
{
    public interface IFgProcessMessageBus
    {
        event EventHandler<MessageReceivedEventArgs>? MessageReceived;
        void Init(string queue, string jobId);
        void Cleanup();
        void SendResponse(string correlationId, string payload);
    }
}
