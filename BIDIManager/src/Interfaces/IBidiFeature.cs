/*
 * Contract for one feature that copies parsed IPP attributes into the shared bidi data template.
 */
using System.Collections.Generic;
using BIDIManager.Templates;
using Windows.Devices.Printers;

namespace BIDIManager.Interfaces
{
    public interface IBIDIFeature
    {
        void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj);
    }
}
