/*
 * Rewrites the display names of chosen options in the psk:PageMediaType feature of the
 * capabilities document. For each child whose node name contains Option, the name attribute is
 * split at colons. The part after the first colon is looked up in a fixed map, and on a hit the
 * option's property value text is replaced with the mapped text. The feature node is then appended
 * to pc's root, and any exception is logged.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class MediaTypeFeature(IPSALogger log, IStringWrapper s) : UIPTPCFeature(log), IUIPTPCFeature
{
    private readonly IStringWrapper _string = s;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
        string ippPrefix, string hpPrefix)
    {
        try
        {
            // Keys are option names without their prefix. Values are the display texts written
            // into the matching options.
            var mediaTypesMap = new Dictionary<string, string>
            {
                { "_2_1077_0000_0_600x600", "IXVEVO Matte Brochure or Professional Paper" },
                { "Photographic", "IXVEVO Photo Papers" },
                { "PhotographicGlossy", "IXVEVO Glossy Brochure or Professional Paper" },
                { "HeavyweightPaper", "Plain Paper, Thick" },
                { "LightweightPaper", "Plain Paper, Light/Recycled" },
                { "_2_1077_0000_1_600x600", "Other Matte Inkjet Papers" },
                { "_4_1083_0000_0_600x600", "IXVEVO Matte Photo Paper" },
                { "_2_1005_0000_0_600x600", "IXVEVO Matte Presentation Paper" },
                { "_5_1045_0000_0_600x600", "Other Photo Inkjet Papers" },
                { "_8_1054_0000_0_600x600", "Other Glossy Inkjet Papers" }
            };

            var mediaTypeNode = GetFeatureNode("psk:PageMediaType", printSchemaNameSpaces, pc);

            if (mediaTypeNode == null)
            {
                return;
            }

            _ = mediaTypeNode.GetXml();
            foreach (IXmlNode node in mediaTypeNode.ChildNodes)
            {
                var optionName = string.Empty;

                if (_string.Contains(node.NodeName, "Option", StringComparison.CurrentCulture))
                {
                    optionName = ((IXmlNodeSerializer)node.Attributes.GetNamedItem("name")).InnerText;
                    var optionNameWithOutNSPrefix = string.Empty;
                    var currentValue = string.Empty;
                    // A name with no colon leaves currentValue empty, which is not a key, so that
                    // option is skipped. For prefix:Photographic, index 1 yields Photographic.
                    if (optionName.Contains(':'))
                    {
                        optionNameWithOutNSPrefix = _string.Split(optionName, ':')[0];
                        currentValue = _string.Split(optionName, ':')[1];
                    }

                    if (!mediaTypesMap.ContainsKey(currentValue))
                    {
                        continue;
                    }

                    // The option is fetched again by its full name through GetOptionNode. If none
                    // is found, it is left unchanged.
                    var optionNode = GetOptionNode(optionName, printSchemaNameSpaces, mediaTypeNode);

                    if (optionNode == null)
                    {
                        continue;
                    }

                    // The new text goes into the first psf:Value of the option's first
                    // psf:Property.
                    var propertyNode = optionNode.SelectSingleNodeNS("psf:Property", printSchemaNameSpaces);
                    var displayNameNode = propertyNode.SelectSingleNodeNS("psf:Value", printSchemaNameSpaces);

                    ((IXmlNodeSerializer)displayNameNode).InnerText =
                        mediaTypesMap[currentValue];
                }
            }

            // Because the node already sits in pc, AppendChild moves it to the end of the root's
            // children.
            pc.DocumentElement!.AppendChild(mediaTypeNode);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }
}
