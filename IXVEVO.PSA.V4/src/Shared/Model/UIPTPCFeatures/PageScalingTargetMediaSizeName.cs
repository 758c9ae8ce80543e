/*
 * Edits the print ticket pt in place and leaves pc untouched. The prefix used for matching and
 * writing is the one returned by XmlDocumentManager.AlignPrefix for the parsed ticket and
 * capabilities, not the argument as passed. If no matching ParameterInit exists, the ticket is
 * left unchanged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class PageScalingTargetMediaSizeName(IStringWrapper s, IXElementWrapper xElement) : IUIPTPCFeature
{
    private readonly IStringWrapper _string = s;
    private readonly IXElementWrapper _xElement = xElement;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
        string ippPrefix, string hpPrefix)
    {
        // Find the ParameterInit node named <prefix>:PageScalingTargetMediaSizeName
        // and align the "hp:" prefix in its value with the prefix used by the ticket.
        hpPrefix =
            XmlDocumentManager.AlignPrefix(_xElement.Parse(pt.GetXml()), _xElement.Parse(pc.GetXml()), hpPrefix);
        // Matching is on LocalName, so a ParameterInit with any namespace prefix qualifies. Only
        // direct children of the root are searched.
        var parameterInits = pt.DocumentElement!.ChildNodes.Where(node =>
            _string.Equals(((object)node.LocalName).ToString(), "ParameterInit", StringComparison.CurrentCulture));

        var selectedInit = parameterInits.Where(parameter =>
        {
            var attrs = parameter.Attributes.Where(attribute =>
                _string.Equals(((object)attribute.LocalName).ToString(), "name", StringComparison.CurrentCulture));
            if (!attrs.Any())
            {
                return false;
            }

            var name = attrs.FirstOrDefault();
            return _string.Equals(((object)name.NodeValue).ToString(), hpPrefix + ":PageScalingTargetMediaSizeName",
                StringComparison.CurrentCulture);
        });

        if (!selectedInit.Any())
        {
            return;
        }

        // The first child of the first match is treated as the value node. For example, with
        // aligned prefix ns0000, the text hp:A4 becomes ns0000:A4.
        var value = selectedInit.FirstOrDefault().ChildNodes.First();
        ((IXmlNodeSerializer)value).InnerText = _string.Replace(((IXmlNodeSerializer)value).InnerText, "hp:",
            hpPrefix + ":", StringComparison.CurrentCulture);
    }
}
