/*
 * Contract for one step that edits a capabilities XML document from printer BIDI data. Because the
 * default PDL string is passed by ref, a step may replace it.
 */
using BIDIManager.Templates;
using Windows.Data.Xml.Dom;

namespace PDCManager.Interfaces
{
    public interface IPDCFeatureHandler
    {
        void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl);
    }

}
