/*
 * Edits a DOM-backed Pdc document. It adds or finds feature nodes and parameter definition nodes,
 * fetches or creates the folder-style node, and runs two operations that act on the whole
 * document.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPrintDeviceCapabilitiesWrapper : IXmlDomWrapper
    {
        IXmlPdcFeatureNode AddFeatureNode(XName name);

        /// <summary>
        /// createNewIfNotFound defaults to true, so pass false explicitly when only a lookup is
        /// wanted.
        /// </summary>
        IXmlPdcFeatureNode GetFeatureNode(XName name, bool createNewIfNotFound = true);

        IXmlPdcParamDefNode AddParamDefNode(XName name);

        IXmlPdcParamDefNode GetParamDefNode(XName name);

        IXmlJobFolderStylePdcNode FetchOrCreateFolderStyleNode();

        void RemoveExistingInvalidCombinations();

        void FixJobPageOrderDefaults();
    }
}
