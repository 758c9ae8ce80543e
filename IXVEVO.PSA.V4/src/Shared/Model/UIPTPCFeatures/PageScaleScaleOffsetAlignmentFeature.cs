/*
 * Builds a psk:ScaleOffsetAlignment feature and appends it as a child of the psk:PageScaling
 * feature in the capabilities document, which is found by an XPath query through IXmlManager. The
 * new feature carries a DisplayName property, a PickOne SelectionType property and nine alignment
 * options, each with its own DisplayName. No existing ScaleOffsetAlignment is looked for, so each
 * call adds another one. When PageScaling is absent, nothing changes, and any exception is logged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class PageScaleScaleOffsetAlignmentFeature(IPSALogger log, IXmlManager xmlManager) : IUIPTPCFeature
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

            // node and node2 are reused for each Property and its Value as the tree is built.
            XmlElement? node;
            XmlElement? node2;
            // Every element is created by pc's owner document in the Print Schema framework
            // namespace, so it can be inserted into pc.
            var offsetNode = pc.DocumentElement!.OwnerDocument!.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework",
                "psf:Feature");
            offsetNode.SetAttribute("name", "psk:ScaleOffsetAlignment");
            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Property");
            node.SetAttribute("name", "psk:DisplayName");
            node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
            // xsi:type is set in the XML Schema instance namespace, which types the value as a
            // string.
            node2.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "xsd:string");
            node2.InnerText = "WM Offset from";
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
            // Each entry yields one psf:Option named by its key, with a DisplayName value holding
            // its text. For example, psk:TopLeft is shown as Top Left.
            var scaleOffsetAlignmentMap = new Dictionary<string, string>
            {
                { "psk:BottomCenter", "Bottom" },
                { "psk:BottomLeft", "Bottom Left" },
                { "psk:BottomRight", "Bottom Right" },
                { "psk:Center", "Center" },
                { "psk:RightCenter", "Right" },
                { "psk:LeftCenter", "Left" },
                { "psk:TopCenter", "Top" },
                { "psk:TopLeft", "Top Left" },
                { "psk:TopRight", "Top Right" }
            };

            foreach (var keyValuePair in scaleOffsetAlignmentMap)
            {
                var option = pc.DocumentElement.OwnerDocument.CreateElementNS(
                    "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
                option.SetAttribute("name", keyValuePair.Key);
                node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                    "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Property");
                node.SetAttribute("name", "psk:DisplayName");
                node2 = pc.DocumentElement.OwnerDocument.CreateElementNS(
                    "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
                node2.SetAttributeNS("http://www.w3.org/2001/XMLSchema-instance", "xsi:type", "xsd:string");
                node2.InnerText = keyValuePair.Value;
                node.AppendChild(node2);
                option.AppendChild(node);
                offsetNode.AppendChild(option);
            }

            // Until this append the new subtree is detached, so an exception earlier on leaves pc
            // as it was.
            pageScalingNode.AppendChild(offsetNode);

            // pageScalingNode already lives in pc, so AppendChild moves it to the end of the
            // root's children. Because the XPath uses //, a match found deeper in the tree is
            // lifted to the root.
            pc.DocumentElement.AppendChild(pageScalingNode);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }
}
