/*
 * Declares two updates: capabilities data through an IPdcHandler, which also reports PDF
 * passthrough, and a locale-specific PDR document.
 */
using Windows.Data.Xml.Dom;

namespace PDCManager.Interfaces
{
    public interface IPDCRManager
    {
        bool UpdatePDCData(IPdcHandler pdcHandler, string printerName, out bool isPdfPassthrough);
        bool UpdatePDRData(XmlDocument pdr, string pdrLocale, string printerName);
    }
}
