/*
 * Wraps a WorkflowPrintTicket with validation, XML text and node access, feature lookup, parameter
 * initializers, and the capabilities as XML text or a node.
 */
using Windows.Data.Xml.Dom;
using Windows.Graphics.Printing.PrintTicket;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IWorkflowPTWrapper
    {
        WorkflowPrintTicket PrintTicket { get; }
        IPTValidationResultWrapper Validate();
        void NotifyXmlChanged();
        string GetXml();
        IXmlNode PrintTicketXmlNode { get; }
        IPTFeatureWrapper PageMediaSizeFeature { get; }
        IPTFeatureWrapper GetFeature(string name, string xmlNamespace);
        /// <summary>
        /// The integer and string setters return the resulting initializer, and
        /// GetParameterInitializer reads one back by the same name and namespace pair.
        /// </summary>
        IPTParamInitWrapper SetParameterInitializerAsInteger(string name, string xmlNamespace, int integerValue);
        IPTParamInitWrapper SetParameterInitializerAsString(string name, string xmlNamespace, string stringValue);
        IPTParamInitWrapper GetParameterInitializer(string name, string xmlNamespace);
        string GetCapabilitiesXml();
        IXmlNode GetCapabilitiesXmlNode();
    }
}
