/*
 * Adds a JobAccountId feature with one Enabled option to the PDC, but only when the IPP bidi data
 * reports account IDs as supported; otherwise the document is left untouched.
 */
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers;

public class AccountIdHandler : IPDCFeatureHandler
{
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;

    public AccountIdHandler(IXmlPrintDeviceCapabilitiesWrapper pdcWrapper)
    {
        _pdcWrapper = pdcWrapper;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        if (!ippBidiData.AccountIdSupported)
        {
            return;
        }

        // The wrapper is bound to this pdc before the feature is added, so the new node lands in
        // the document being updated.
        _pdcWrapper.Initialize(pdc);
        AddAccountIdToPdc();
    }

    private void AddAccountIdToPdc()
    {
        var pdcFeature = _pdcWrapper.AddFeatureNode(PSNS.Ns0000.JobAccountId);
        pdcFeature.AddOption(PSNS.Ns0000.Enabled, true);
    }
}
