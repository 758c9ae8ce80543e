/*
 * Event data holding one received Message, set at initialization.
 */
using System;

namespace PelbeVex.Interfaces
{
    public class MessageReceivedEventArgs : EventArgs
    {
        public Message Message { get; init; }
    }
}
