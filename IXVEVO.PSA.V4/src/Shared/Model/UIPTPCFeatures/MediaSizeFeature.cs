/*
 * Reorders the options of the psk:PageMediaSize feature in the capabilities document and drops
 * repeats. The options are sorted descending by _mediaWidthComparer, with ties ordered descending
 * by _mediaHeightComparer. Distinct with _nameEqualityComparer then keeps the first option of each
 * equal group, so among equals the one that sorts first survives. Any exception is logged rather
 * than thrown.
 */
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

public class MediaSizeFeature(
    IPSALogger log,
    IStringWrapper s,
    IEqualityComparer<IXmlNode> nameEqualityComparer,
    IComparer<IXmlNode> mediaWidthComparer,
    IComparer<IXmlNode> mediaHeightComparer) : UIPTPCFeature(log), IUIPTPCFeature
{
    private readonly IStringWrapper _string = s;
    private readonly IEqualityComparer<IXmlNode> _nameEqualityComparer = nameEqualityComparer;
    private readonly IComparer<IXmlNode> _mediaWidthComparer = mediaWidthComparer;
    private readonly IComparer<IXmlNode> _mediaHeightComparer = mediaHeightComparer;

    public void UpdatePTPC(XmlDocument pt, XmlDocument pc, XmlDocument persistence, string printSchemaNameSpaces,
        string ippPrefix, string hpPrefix)
    {
        try
        {
            var pcFeature = GetFeatureNode("psk:PageMediaSize", printSchemaNameSpaces, pc);
            if (pcFeature == null)
            {
                return;
            }

            SortAndRemoveRepeatedPCOptions(pcFeature);
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }

    private void SortAndRemoveRepeatedPCOptions(IXmlNode pcFeature)
    {
        // Only direct psf:Option children are taken. ToList snapshots them before the tree is
        // changed.
        var pcOptions = pcFeature.SelectNodesNS("psf:Option",
                "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"")
            .ToList();

        var orderedOptionsSource = pcOptions
            .OrderByDescending(static opt => opt, _mediaWidthComparer)
            .ThenByDescending(static opt => opt, _mediaHeightComparer);

        // ToList forces the lazy sort and Distinct to run before any option is removed.
        var distinctPCOptions = orderedOptionsSource
            .Distinct(_nameEqualityComparer)
            .ToList();

        // Every original option is removed and the kept ones are appended in sorted order. Dropped
        // repeats are not put back, and the reappended options end up after any non-option
        // children.
        foreach (var opt in pcOptions)
        {
            pcFeature.RemoveChild(opt);
        }

        foreach (var opt in distinctPCOptions)
        {
            pcFeature.AppendChild(opt);
        }
    }
}
