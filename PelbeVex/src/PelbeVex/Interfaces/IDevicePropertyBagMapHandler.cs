/*
 * Loads a map from an XmlElement with a namespace manager, then answers lookups by key using the
 * Try pattern, optionally scoped by DpbMapNodeType.
 */
using System.Collections.Generic;
using System.Xml;

namespace PelbeVex.Interfaces
{
    public interface IDevicePropertyBagMapHandler
    {
        Dictionary<string, string> Namespaces { get; }

        void InitializeDevicePropertyBagMap(XmlElement devPropMap, XmlNamespaceManager xmlNamespaceManager);

        bool TryGetValue(string key, out string value);

        bool TryGetValue(DpbMapNodeType nodeType, string key, out string value);
    }
}
