/*
 * Wraps a print ticket option with its name and the raw option, and reads its scored property
 * values by name and namespace.
 */
using Windows.Graphics.Printing.PrintTicket;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPTOptionWrapper
{
    string Name { get; }

    IPTValueWrapper GetScoredPropertyValue(string name, string xmlNamespace);

    PrintTicketOption Option { get; }
}
