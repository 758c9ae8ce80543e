/*
 * Adds a <hpPrefix>:TargetMediaSize1 feature under the psk:PageScaling feature of the capabilities
 * document. The feature is built the same way as the alignment feature: a DisplayName property
 * whose text is IDS_SCALE_TO, plus a PickOne SelectionType. Its single option carries a
 * DisplayName and three scored properties for name, width and height. Each of those points through
 * a psf:ParameterRef to the parameter with the same prefixed name. PageScaling is then moved to
 * the end of pc's root. If PageScaling is absent nothing happens, and any exception is logged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class PageScaleScaleTargetMediaSize1Feature(IPSALogger log, IXmlManager xmlManager) : IUIPTPCFeature
{
    private readonly IPSALogger _log = log;
    private readonly IXmlManager _xmlManager = xmlManager;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence,
        string printSchemaNameSpaces, string ippPrefix, string hpPrefix)
    {
        try
        {
            var pageScalingNode = _xmlManager.GetXmlNodeByPathNS(pc, "//psf:Feature [@name = 'psk:PageScaling']",
                printSchemaNameSpaces);

            if (pageScalingNode == null)
            {
                return;
            }

            // node and node2 hold the current parent and child while each pair is built and
            // attached, and they are reassigned for every pair.
            XmlElement? node;
            XmlElement? node2;
            // offsetNode holds the TargetMediaSize1 feature being built. It is created by pc's
            // owner document so that it can be inserted into pc.
            var offsetNode = pc.DocumentElement!.OwnerDocument!.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework",
                "psf:Feature");
            // The feature name uses hpPrefix exactly as passed in, with no alignment against the
            // ticket's prefix.
            offsetNode.SetAttribute("name", $"{hpPrefix}:TargetMediaSize1");
            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Property");
            node.SetAttribute("name", "psk:DisplayName");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
            node2.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "xsd:string");
            // IDS_SCALE_TO is written as literal text into the value.
            node2.InnerText = "IDS_SCALE_TO";
            node.AppendChild(node2);
            offsetNode.AppendChild(node);
            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Property");
            node.SetAttribute("name", "psf:SelectionType");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
            node2.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "xsd:QName");
            node2.InnerText = "psk:PickOne";
            node.AppendChild(node2);
            offsetNode.AppendChild(node);

            // This option gets no name attribute and is the feature's only option.
            var scaleTargetMediaSizeDefault = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");

            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Property");
            node.SetAttribute("name", "psk:DisplayName");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
            node2.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "xsd:string");
            node2.InnerText = "undefined Option";
            node.AppendChild(node2);
            scaleTargetMediaSizeDefault.AppendChild(node);

            // Each ScoredProperty takes its value from the ParameterRef of the same name, so name,
            // width and height are not fixed here. For example, with hpPrefix ns0000 both carry
            // ns0000:PageScalingTargetMediaSizeName.
            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ScoredProperty");
            node.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeName");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterRef");
            node2.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeName");
            node.AppendChild(node2);
            scaleTargetMediaSizeDefault.AppendChild(node);

            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ScoredProperty");
            node.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeWidth");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterRef");
            node2.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeWidth");
            node.AppendChild(node2);
            scaleTargetMediaSizeDefault.AppendChild(node);

            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ScoredProperty");
            node.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeHeight");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterRef");
            node2.SetAttribute("name", $"{hpPrefix}:PageScalingTargetMediaSizeHeight");
            node.AppendChild(node2);
            scaleTargetMediaSizeDefault.AppendChild(node);

            // The option joins the feature, and the feature joins PageScaling, only after all
            // parts are built. An exception before this point leaves pc unchanged.
            offsetNode.AppendChild(scaleTargetMediaSizeDefault);
            pageScalingNode.AppendChild(offsetNode);

            // AppendChild moves the existing PageScaling node from its current place to the end of
            // the root's children.
            pc.DocumentElement!.AppendChild(pageScalingNode);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }
}
