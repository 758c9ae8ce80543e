/*
 * Edits a print capabilities document so that, for printers whose device property bag reports the
 * Atlas platform, the JobInputBin feature no longer offers the ipp:Main option. UpdatePTPC loads
 * the property bag for the queue name given at construction, wraps the given capabilities
 * document, parses the bag, and reads the JobInputBin feature. It then checks the platform before
 * removing anything, and printers on any other platform leave the document unchanged.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Shared.Constants;

using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using static PelbeVex.Shared.Constants.PrintCapabilitiesConstants;

namespace IXVEVO.PSA.V4.DCALib.Model.UIPTPCFeatures;

public class MediaSourceFeature : UIPTPCFeature, IUIPTPCFeature
{
    private readonly IXmlManager _xmlManager;
    private readonly ICommonUtil _commonUtil;
    /// <summary>
    /// Queue whose device property bag is loaded again on each UpdatePTPC call.
    /// </summary>
    private readonly string _queueName;

    public MediaSourceFeature(RalbeTia.IPSALogger log, IXmlManager xmlManager, ICommonUtil commonUtil, string queueName) : base(log)
    {
        _xmlManager = xmlManager;
        _commonUtil = commonUtil;
        _queueName = queueName;
    }

    public void UpdatePTPC(
        Windows.Data.Xml.Dom.XmlDocument pt,
        Windows.Data.Xml.Dom.XmlDocument pc,
        Windows.Data.Xml.Dom.XmlDocument persistence,
        string printSchemaNameSpaces,
        string ippPrefix,
        string hpPrefix)
    {
        var dpbXml = _commonUtil.LoadDevicePropertyBag(_queueName);
        var pcWrapper = _xmlManager.WrapXml<IXmlPrintCapabilitiesWrapper>(pc);
        var dpbWrapper = _xmlManager.ParseXml<IXmlDevicePropertyBagWrapper>(dpbXml);

        var feature = pcWrapper.GetFeature(Psk.JobInputBin);

        // Only the exact value "Atlas" matches, because string.Equals here is an ordinal,
        // case-sensitive comparison.
        if (!IsAtlas(dpbWrapper))
        {
            return;
        }

        RemoveIppMain(feature);
    }

    /// <summary>
    /// Missing bin causing preview crash on multiple print option
    /// </summary>
    private void RemoveIppMain(IXmlCapabilitiesPickOnePrintFeature feature)
    {
        var ippMain = ipp.Main;

        // When the option is absent, nothing is removed and nothing is logged, so a repeated call
        // on the same document just returns here.
        if (feature.GetOption(ippMain) == null)
        {
            return;
        }

        _log.I($"Removing ipp:Main option from JobInputBin feature (Invalid option on Atlas printers)");
        feature.RemoveOption(ippMain);
    }

    /// <summary>
    /// Check if it's Atlas printer type
    /// </summary>
    private bool IsAtlas(IXmlDevicePropertyBagWrapper dpbWrapper)
    {
        return dpbWrapper.GetFeatureValue("Platform").Equals("Atlas");
    }
}
