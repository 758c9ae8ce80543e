/*
 * Collects XML and file helpers. It loads documents by path and key, copies configuration, preset
 * and constraint files, builds option and scored property elements, saves and loads device
 * property bags and Pdc documents, and picks generic minimum or maximum values.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces
{
    public interface ICommonUtil
    {
        XmlDocument LoadXML(string xmlPath, string key);

        XmlDocument ExtractXmlDocumentFromFileWithCID(string filePath, string key, string strCid);

        Task CopyConfigurationFile();

        Task CopyPresetFile(string strPrinterName);

        XmlElement CreateOptionNodeXmlDoc(XmlDocument pdc, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "");
        XmlElement CreateScoredPropertyXmlDoc(XmlDocument pdc, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "");
        XmlElement CreateOptionOrPropertyNode(IXmlNode iXmlNode, string nameSpace, string strName, string strType, string strDefault, string strDataType = "", string innerText = "");
        /// <summary>
        /// Synchronous and Task-returning variants take the same printer name; callers choose one
        /// of them.
        /// </summary>
        void CopyConstraintFile(string strPrinterName);

        Task CopyConstraintFileAsync(string strPrinterName);

        /// <summary>
        /// Takes a System.Xml document, while SavePrintTicket and SavePDCdocument take the Windows
        /// DOM type; the two document types are not interchangeable.
        /// </summary>
        void SaveDevicePropertyBag(System.Xml.XmlDocument dpb, string printerName);

        Task SavePrintTicket(Windows.Data.Xml.Dom.XmlDocument pt);

        string LoadDevicePropertyBag(string printerName);

        void SavePDCdocument(Windows.Data.Xml.Dom.XmlDocument pdc, string printerName);

        string LoadPDCdocument(string printerName);

        string? GetNamespacePrefix(XmlDocument xmlDocument, string url, string defaultName);

        /// <summary>
        /// Constrained to IComparable&lt;T&gt;. When omitted, defaultValue is default(T); for
        /// example, it is 0 for int.
        /// </summary>
        T GetMaxOrDefault<T>(T item1, T item2, T defaultValue = default) where T : IComparable<T>;

        T GetMinOrDefault<T>(T item1, T item2, T defaultValue = default) where T : IComparable<T>;

        /// <summary>
        /// Returns void despite the Async suffix, so callers cannot await its completion.
        /// </summary>
        void DumpFileWithDateTimeAsync(string name, string contents);

        IXmlDevicePropertyBagWrapper UpdateDevicePropertyBagFeatures(string printerName, IXmlDevicePropertyBagWrapper dpb, bool isPdfPassthrough, string productType);
    }
}
