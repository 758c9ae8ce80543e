/*
 * Holds a namespace manager, a creation date and a model name. It is initialized from device
 * property bag text plus copies and collate flags, then returns documents either for one pdl key
 * or all of them in a dictionary.
 */
using System.Collections.Generic;
using System.Xml;

namespace PelbeVex.Interfaces
{
    public interface IDevicePropertyBagConverter
    {
        XmlNamespaceManager NamespaceManager { get; set; }

        string CreationDate { get; set; }

        string ModelName { get; set; }

        XmlDocument GetDPB(string pdl);

        Dictionary<string, XmlDocument> GetDPBs();


        void Initialize(
               string devPropBagData,
               bool canPrinterDoCopies,
               bool canPrinterDoCollate);
    }
}
