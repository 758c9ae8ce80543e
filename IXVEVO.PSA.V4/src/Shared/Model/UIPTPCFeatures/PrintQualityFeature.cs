/*
 * Rewrites the display names of the print quality options in the capability document using the GPD
 * string table. The ticket and persistence documents are left untouched. Any exception is logged
 * and ends the rest of the pass, so options after the failing one keep their old text.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

/// <summary>
/// Gives the print quality options (hp:JobUserResolution) the display names of the string table,
/// e.g. option "Normal" takes IDS_NORMAL. Options without a string keep their names.
/// </summary>
public class PrintQualityFeature(IPSALogger log, IStringWrapper s, IGPDStringDictionary gpdStringDictionary) : UIPTPCFeature(log), IUIPTPCFeature
{
    private readonly IStringWrapper _string = s;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
        string ippPrefix, string hpPrefix)
    {
        try
        {
            // The feature name is built from the hpPrefix argument, so that prefix must match the
            // one declared in printSchemaNameSpaces.
            var qualityNode = GetFeatureNode(hpPrefix + ":JobUserResolution", printSchemaNameSpaces, pc);
            if (qualityNode == null)
            {
                return;
            }

            foreach (IXmlNode node in qualityNode.SelectNodesNS("psf:Option", printSchemaNameSpaces))
            {
                // If an option has no name attribute, this line throws, and the catch below ends
                // the loop.
                var optionName = ((IXmlNodeSerializer)node.Attributes.GetNamedItem("name")).InnerText;
                // The prefix is stripped before the lookup, so "hp:Normal" gives "Normal". A name
                // without a colon is used as it is.
                var localName = _string.Contains(optionName, ':') ? _string.Split(optionName, ':')[1] : optionName;
                var displayNameNode = node.SelectSingleNodeNS("psf:Property[@name='psk:DisplayName']/psf:Value", printSchemaNameSpaces);
                // An option with no psk:DisplayName value, or with no string in the table, keeps
                // its current text.
                if (displayNameNode != null && gpdStringDictionary.IsStringAvailableFromOptionName(localName))
                {
                    ((IXmlNodeSerializer)displayNameNode).InnerText = gpdStringDictionary.GetStringFromOptionName(localName);
                }
            }
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }
}
