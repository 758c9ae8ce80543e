/*
 * A print ticket value with its type and integer or string reads.
 */
using Windows.Graphics.Printing.PrintTicket;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPTValueWrapper
{
    PrintTicketValueType Type { get; }

    int GetValueAsInteger();
    string GetValueAsString();
}
