/*
 * Wraps a print ticket feature: its list of options, lookup of one option by name and XML
 * namespace, and getting or setting the selected option.
 */
using System.Collections.Generic;
using Windows.Graphics.Printing.PrintTicket;


namespace PelbeVex.Wrappers.Interfaces;

public interface IPTFeatureWrapper
{
    IReadOnlyList<IPTOptionWrapper> Options { get; }

    IPTOptionWrapper GetOption(
        string name,
        string xmlNamespace);

    IPTOptionWrapper GetSelectedOption();

    void SetSelectedOption(IPTOptionWrapper value);
}
