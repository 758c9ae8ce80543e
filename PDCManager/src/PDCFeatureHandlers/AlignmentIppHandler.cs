/*
 * Turns the alignment modes reported in the IPP bidi data into a JobAlignment feature in the PDC.
 * Update returns early when no modes are reported. Otherwise it binds the wrapper to the document,
 * and ConfigureAlignmentFeature adds one option for each mode that _nameDict can map, flagging the
 * reported default mode.
 */
using System.Linq;
using System.Xml.Linq;
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers;

public class AlignmentIppHandler : IPDCFeatureHandler
{
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    /// <summary>
    /// A reported mode with no entry in this table is skipped, so it never appears as an option.
    /// </summary>
    private readonly Dictionary<AlignmentMode, XName> _nameDict = new Dictionary<AlignmentMode, XName>
    {
        { AlignmentMode.left, PSNS.Ns0000.KeepLeft },
        { AlignmentMode.center, PSNS.Ns0000.Center },
        { AlignmentMode.right, PSNS.Ns0000.KeepRight },
        { AlignmentMode.auto, PSNS.Ns0000.AutoSelect }
    };

    public AlignmentIppHandler(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
        _pdcWrapper = pdcWrapper;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        var alignmentModes = ippBidiData.AlignmentData.AlignmentModes;
        var alignmentDefault = ippBidiData.AlignmentData.DefaultMode;

        if (ippBidiData.AlignmentData.AlignmentModes.Count() == 0)
        {
            return;
        }

        _pdcWrapper.Initialize(pdc);
        ConfigureAlignmentFeature(alignmentModes, alignmentDefault);
    }

    private void ConfigureAlignmentFeature(IEnumerable<AlignmentMode> alignmentModes, AlignmentMode alignmentDefault)
    {
        var alignmentNode = _pdcWrapper.AddFeatureNode(PSNS.Ns0000.JobAlignment);

        foreach (var alignmentOption in alignmentModes)
        {
            if (!_nameDict.TryGetValue(alignmentOption, out var name))
            {
                continue;
            }

            // Example: modes [left, center] with default center give KeepLeft (not default) and
            // Center (default). If the default mode is not among the listed modes, no option is
            // flagged as default.
            alignmentNode.AddOption(name, alignmentOption == alignmentDefault);
        }
    }
}
