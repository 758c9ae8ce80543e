/*
 * Adds four page colour adjustment parameter definitions (lightness, red, green, blue) to the PDC
 * when any device property bag reports AdvancedColorSetting-supported as true. Update checks the
 * bag values, binds the wrapper to the document, then calls CreatePageColorAdjustmentParameterDef
 * once for each parameter. Exceptions are caught and logged, and any definitions already added
 * stay in place.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BIDIManager.Templates;
using IXVEVO.PSA.PrintSchema.Namespaces;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;
using PelbeVex.Wrappers.Interfaces;

namespace PDCManager.PDCFeatureHandlers;

public class ColorAdjustmentsHandler : IPDCFeatureHandler
{
    private readonly IStringWrapper _string;
    private readonly IXmlPrintDeviceCapabilitiesWrapper _pdcWrapper;
    readonly IPSALogger _log;

    public ColorAdjustmentsHandler (IStringWrapper s,IXmlPrintDeviceCapabilitiesWrapper pdcWrapper, IPSALogger log)
    {
        _string = s;
        _pdcWrapper = pdcWrapper;
        _log = log;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        try
        {
            // The match ignores case and skips blank values, so "True" or "TRUE" enables the
            // feature but null, empty or "yes" do not. An empty DPBs collection makes Any false
            // and returns early.
            if (!ippBidiData.DPBs.Values.Select(dpBsValue => dpBsValue.GetFeatureValue("AdvancedColorSetting-supported")).
                Any(value => !_string.IsNullOrWhiteSpace(value) && _string.Equals(value, "true", StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            _pdcWrapper.Initialize(pdc);
            CreatePageColorAdjustmentParameterDef(_pdcWrapper, PSNS.Ns0000.PageColorAdjustmentLightness);
            CreatePageColorAdjustmentParameterDef(_pdcWrapper, PSNS.Ns0000.PageColorAdjustmentRed);
            CreatePageColorAdjustmentParameterDef(_pdcWrapper, PSNS.Ns0000.PageColorAdjustmentGreen);
            CreatePageColorAdjustmentParameterDef(_pdcWrapper, PSNS.Ns0000.PageColorAdjustmentBlue);
        }
        catch (Exception e)
        {
            _log.E("ColorAdjustmentsHandler update exception",e);
        }
    }

    /// <summary>
    /// This method is used to create Page Color Adjustment Parameter Def for PDC.
    /// </summary>
    /// <param name="ownerDoc">Way to add Features to a valid PDC.</param>
    /// <param name="paramDefName">Name of Parameter Definition</param>
    void CreatePageColorAdjustmentParameterDef(IXmlPrintDeviceCapabilitiesWrapper ownerDoc, XName paramDefName)
    {
        // Every definition gets the same integer settings: default 0, minimum -50, maximum 50, a
        // multiple of 1, and unconditionally mandatory.
        var paramDef = ownerDoc.AddParamDefNode(paramDefName);
        paramDef.AddProperty(PSNS.Psf.DefaultValue, "0", "xsd:integer");
        paramDef.AddProperty(PSNS.Psf.MaxValue, "50", "xsd:integer");
        paramDef.AddProperty(PSNS.Psf.MinValue, (-50).ToString(), "xsd:integer");
        paramDef.AddProperty(PSNS.Psf.DataType, "xsd:integer", "xsd:QName");
        paramDef.AddProperty(PSNS.Psf.UnitType, "microns", "xsd:string");
        paramDef.AddProperty(PSNS.Psf.Multiple, "1", "xsd:integer");
        paramDef.AddProperty(PSNS.Psf.Mandatory, "psk:Unconditional", "xsd:QName");
    }
}
