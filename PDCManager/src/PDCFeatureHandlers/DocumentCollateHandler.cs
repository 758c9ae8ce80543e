/*
 * Makes Uncollated the default of an existing DocumentCollate feature when Collated was the
 * default. Update binds the wrapper to the PDC and leaves the document unchanged if the feature is
 * absent.
 */
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers;

public class DocumentCollateHandler : IPDCFeatureHandler
{
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    public DocumentCollateHandler(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
        _pdcWrapper = pdcWrapper;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        _pdcWrapper.Initialize(pdc);

        var collateNode = _pdcWrapper.GetFeatureNode(PSNS.Psk.DocumentCollate, true);
        if (collateNode == null)
        {
            return;
        }

        UpdateCollateOptions(collateNode);
    }

    private void UpdateCollateOptions(IXmlPdcFeatureNode collateNode)
    {
        // Swap the defaults if collated was the default
        var collatedNode = collateNode.Options.FirstOrDefault(x => x.Name == PSNS.Psk.Collated);

        var uncollatedNode = collateNode.Options.FirstOrDefault(x => x.Name == PSNS.Psk.Uncollated);

        // If Collated is the default but there is no Uncollated option, the feature ends with no
        // default. If Collated is not the default, nothing changes.
        if (collatedNode != null && collatedNode.Default)
        {
            collatedNode.Default = false;

            if (uncollatedNode != null)
            {
                uncollatedNode.Default = true;
            }
        }
    }
}
