/*
 * Message kinds stored in a single byte, with values 0 to 4.
 */
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces;

public enum MessageType : byte
{
    Notification = 0,
    Request = 1,
    Response = 2,
    WindowNotification = 3,
    WindowRequest = 4
}
