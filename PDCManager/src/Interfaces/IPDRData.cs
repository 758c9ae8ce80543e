/*
 * Contract for updating a PDR XML document for the given locale.
 */
using Windows.Data.Xml.Dom;

namespace PDCManager.Interfaces
{
    public interface IPDRData
    {
        void UpdatePDR(XmlDocument pdr, string pdrLocale);
    }
}
