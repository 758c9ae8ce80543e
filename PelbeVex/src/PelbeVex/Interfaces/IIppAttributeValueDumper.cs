using System.Collections.Generic;
using Windows.Devices.Printers;

namespace PelbeVex.Interfaces
{
    /// <summary>
    /// Writes a dictionary of IPP attribute values, keyed by attribute name, to a path.
    /// </summary>
    public interface IIppAttributeValueDumper
    {
        void Dump(IDictionary<string, IppAttributeValue> dictionary, string path);
    }
}
