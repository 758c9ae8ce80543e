/*
 * Adds a PageColorManagement feature to the PDC when the document lacks it and the device CID is
 * found in the CID list checked in StringConstant. The new feature carries two options, None and
 * Device, with Device as the default. For other devices, or when the feature already exists,
 * nothing changes. Exceptions are logged and not rethrown.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers;

public class ColorManagementHandler : IPDCFeatureHandler
{
    private readonly ICommonUtil _objCommonUtil;
    private readonly IPSALogger _log;
    private readonly IXmlUtility _xmlUtility;

    public ColorManagementHandler(IPSALogger log, ICommonUtil commonUtils, IXmlUtility xmlUtility)
    {
        _log = log;
        _objCommonUtil = commonUtils;
        _xmlUtility = xmlUtility;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        // The presence check runs before the CID check, so a PDC that already describes colour
        // management keeps its own options and defaults. A device whose CID is not listed gets no
        // feature even when the node is absent.
        try
        {
            //Log Msg
            _log.I(() => "LFPColorManagement() Started");

            //Check if PageColorManagement node already present, If not then need to add
            if (!_xmlUtility.CheckNodePresent(pdc, "PageColorManagement", _log))
            {
                //model supports LFP related features                
                if (StringConstant.JupiterCID.Contains(ippBidiData.DeviceCID))
                {
                    //Add PageColorManagement node
                    XmlElement newFeature = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:PageColorManagement", "Feature", "", "", "");
                    XmlElement defaultOption = (XmlElement)newFeature.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:None");
                    defaultOption.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", "Option");
                    // None is written as non-default, so the Device option built next is the only
                    // default in the feature.
                    defaultOption.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", "false");
                    XmlElement optionToBeAdded = (XmlElement)newFeature.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:Device");
                    optionToBeAdded.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", "Option");
                    optionToBeAdded.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", "true");
                    newFeature.AppendChild(defaultOption);
                    // Both options are attached before the feature joins the document element, so
                    // the feature never appears in the PDC without its options.
                    newFeature.AppendChild(optionToBeAdded);

                    //Append the PageColorManagement node to the document element
                    pdc.DocumentElement.AppendChild(newFeature);
                }
            }
        }
        catch (Exception ex)
        {
            //Log Msg
            _log.E(() => ex.Message, () => ex);
        }

        //Log Msg
        _log.I(() => "LFPColorManagement() End");
    }
}
