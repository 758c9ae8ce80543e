/*
 * Presents print ticket capabilities through named feature properties (binding, collate, duplex,
 * media size and type, color, quality, resolution and others). It also exposes the capabilities'
 * name, XML namespace and node, and lookups for any feature or parameter definition.
 */
using Windows.Data.Xml.Dom;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintTicketCapabilitiesWrapper
    {
        IPTFeatureWrapper DocumentBindingFeature { get; }
        IPTFeatureWrapper DocumentCollateFeature { get; }
        IPTFeatureWrapper DocumentDuplexFeature { get; }
        IPTFeatureWrapper DocumentHolePunchFeature { get; }
        IPTFeatureWrapper DocumentInputBinFeature { get; }
        IPTFeatureWrapper DocumentNUpFeature { get; }
        IPTFeatureWrapper DocumentStapleFeature { get; }
        IPTFeatureWrapper JobPasscodeFeature { get; }
        string Name { get; }
        IPTFeatureWrapper PageBorderlessFeature { get; }
        IPTFeatureWrapper PageMediaSizeFeature { get; }
        IPTFeatureWrapper PageMediaTypeFeature { get; }
        IPTFeatureWrapper PageOrientationFeature { get; }
        IPTFeatureWrapper PageOutputColorFeature { get; }
        IPTFeatureWrapper PageOutputQualityFeature { get; }
        IPTFeatureWrapper PageResolutionFeature { get; }
        string XmlNamespace { get; }
        IXmlNode XmlNode { get; }

        /// <summary>
        /// Both lookups take a local name paired with an XML namespace, the same pairing that Name
        /// and XmlNamespace expose.
        /// </summary>
        IPTFeatureWrapper GetFeature(string name, string xmlNamespace);
        IPTParameterDefinitionWrapper GetParameterDefinition(string name, string xmlNamespace);
    }
}
