/*
 * Adds a PickOne feature named <hpPrefix>:JobStringsCluster to the capabilities document pc, but
 * only when no such psf:Feature is already a direct child of the root. A new feature gets a
 * SelectionType property, a DisplayName property, a Custom option, and then one option for each
 * distinct paper category from PaperSizeComponentVM.PaperCategories. The feature is appended to
 * the root only after all its children are in place. The pt, persistence, printSchemaNameSpaces
 * and ippPrefix arguments are not read.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class JobStringClusterFeature(IStringWrapper s, IPrintXmlHelper printXmlHelper) : IUIPTPCFeature
{
    private readonly IStringWrapper _string = s;
    private readonly IPrintXmlHelper _printXmlHelper = printXmlHelper;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
        string ippPrefix, string hpPrefix)
    {
        // Find existing Feature node
        var node = pc.DocumentElement!.ChildNodes
            .FirstOrDefault(n => _string.Equals(n.NodeName, "psf:Feature", StringComparison.CurrentCulture) &&
                                 n.Attributes.Any(a =>
                                     _string.Equals(a.NodeName, "name", StringComparison.CurrentCulture) &&
                                     _string.Equals(((IXmlNodeSerializer)a).InnerText, $"{hpPrefix}:JobStringsCluster",
                                         StringComparison.CurrentCulture)))
            as XmlElement;
        // The search only looks at direct children of the root and matches with culture-sensitive
        // comparison, so a feature with this name nested deeper is not seen and a new one is
        // built.
        if (node is null)
        {
            // The element is created by pc's own document so that it can later be inserted into
            // pc. It stays detached until the final append.
            node = pc.DocumentElement.OwnerDocument.CreateElementNS(
                "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework",
                "psf:Feature");
            node.SetAttribute("name", $"{hpPrefix}:JobStringsCluster");
        }
        else
        {
            // The feature found already holds its properties and options.
            return;
        }

        node.AppendChild(_printXmlHelper.addProperty(pc, "psf:SelectionType", "xsd:QName", "psk:PickOne"));
        node.AppendChild(_printXmlHelper.addProperty(pc, "psk:DisplayName", "xsd:string", "Job Strings Cluster"));

        node.AppendChild(_printXmlHelper.addOption(pc, $"{hpPrefix}:{PSNS.Ns0000.IDS_CUSTOM.LocalName}",
            "xsd:string",
            "Custom"));
        // Add paper-size categories
        List<string> addedCategories = [];
        // Values can repeat across keys, so addedCategories skips repeats. The options keep the
        // order in which each value first appears.
        foreach (var paperCategory in PaperSizeComponentVM.PaperCategories.Values)
        {
            if (addedCategories.Contains(paperCategory))
            {
                continue;
            }

            addedCategories.Add(paperCategory);
            // When a category contains the marker, the marker's length (18 characters) is passed
            // to Substring for the display text. For example, IDS_MSIZECATEGORY_Photo would
            // display as Photo.
            var displayName = _string.Contains(paperCategory, "IDS_MSIZECATEGORY_", StringComparison.CurrentCulture)
                ? _string.Substring(paperCategory, "IDS_MSIZECATEGORY_".Length)
                : paperCategory;
            // The option name keeps the full category string behind hpPrefix; only the display
            // text is trimmed.
            node.AppendChild(_printXmlHelper.addOption(pc, $"{hpPrefix}:{paperCategory}",
                "xsd:string",
                displayName));
        }

        pc.DocumentElement.AppendChild(node);
    }
}
