/*
 * Declares how IPP printer attributes, keyed by attribute name, are read and saved for a printer
 * name, and how collection-valued attributes or a specific value of an expected kind are looked up
 * in such a map.
 */
using Windows.Devices.Printers;

namespace PelbeVex.Interfaces;

public interface IIppAttributesPersistance
{
    IList<IReadOnlyDictionary<string, IppAttributeValue>> GetIppCollection(IDictionary<string, IppAttributeValue> ippAttributes, string attribute);
    bool IppAttributeValueExist(IDictionary<string, IppAttributeValue> ippAttributes, string attribute, IppAttributeValueKind expectedKind, object value);
    IDictionary<string, IppAttributeValue> ReadIPPAttributes(string printerName);
    bool SaveIPPAttributes(IDictionary<string, IppAttributeValue> ippAttributes, string printerName);
}
