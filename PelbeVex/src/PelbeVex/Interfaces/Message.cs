/*
 * Immutable message with an id, type, correlation id and text payload.
 */
using System;

namespace PelbeVex.Interfaces
{
    public class Message
    {
        public string Id { get; init; }
        public MessageType Type { get; init; }
        public string CorrelationId { get; init; }
        public string Payload { get; init; }
    }
}
