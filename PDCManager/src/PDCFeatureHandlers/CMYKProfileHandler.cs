/*
 * Adds a DocumentCMYKInks feature that lists the printer's CMYK profiles to the PDC. This happens
 * only when PDF passthrough is supported, at least one profile is reported and the feature is not
 * already in the document. The feature starts with a None option, then gets one option for each
 * distinct profile name, and it is appended to the document element only after all its options are
 * built. Any exception is logged and swallowed, so it does not reach the loop that runs the other
 * handlers.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using static PelbeVex.FeatureMapper;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers;

public class CMYKProfileHandler : IPDCFeatureHandler
{
    private readonly ICommonUtil _objCommonUtil;
    private readonly IPSALogger _log;
    private readonly IXmlUtility _xmlUtility;

    public CMYKProfileHandler(IPSALogger log, ICommonUtil commonUtils, IXmlUtility xmlUtility)
    {
        _log = log;
        _objCommonUtil = commonUtils;
        _xmlUtility = xmlUtility;
    }

    public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
    {
        try
        {
            //Log Msg
            _log.I(() => "LFPCMYKProfilePDC() Started");

            // Returning here also skips the closing "End" log line, because that line is written
            // after the try block.
            if (!ippBidiData.PdfPassthroughSupported || ippBidiData.CMYKProfiles.Count == 0)
            {
                return;
            }

            //Check if IXVEVO:DocumentCMYKInks node alreay present, If not then need to add
            if (!_xmlUtility.CheckNodePresent(pdc, "hp:DocumentCMYKInks", _log))
            {
                //Add IXVEVO:DocumentCMYKInks node
                XmlElement newFeature = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, "http://schemas.hp.com/ptpc/2006/1", "hp:DocumentCMYKInks", "Feature", "", "", "");

                //Add None Option in IXVEVO:DocumentCMYKInks node
                XmlElement defaultOption = (XmlElement)newFeature.OwnerDocument.CreateElementNS("http://schemas.hp.com/ptpc/2006/1", "hp:None");
                // None is the default, and every profile option below is written with default
                // false, so None stays the only default in the new feature.
                defaultOption.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", "Option");
                defaultOption.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", "true");
                newFeature.AppendChild(defaultOption);

                //Add CMYK Profile complete supported list in IXVEVO:DocumentCMYKInks node
                foreach (string cmykProfile in ippBidiData.CMYKProfiles)
                {
                    // LFPCMYKColorMap comes from the static FeatureMapper import; a profile with
                    // no entry keeps its reported name through the fallback below.
                    LFPCMYKColorMap.TryGetValue(cmykProfile, out var mappedProfile);
                    mappedProfile = mappedProfile ?? cmykProfile;
                    //Check if option already present, if yes then skip adding the same option
                    if (!_xmlUtility.CheckNodePresent(newFeature, mappedProfile, _log))
                    {
                        // Reached only when newFeature has no node with this name yet, so a
                        // repeated profile, or two profiles that map to the same name, produce a
                        // single option.
                        XmlElement element = (XmlElement)newFeature.OwnerDocument.CreateElementNS("http://schemas.hp.com/ptpc/2006/1", mappedProfile);
                        element.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:psftype", "Option");
                        element.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psf2:default", "false");
                        newFeature.AppendChild(element);
                    }
                }

                //Append the IXVEVO:DocumentCMYKInks node to the document element
                pdc.DocumentElement.AppendChild(newFeature);
            }
        }
        catch (Exception ex)
        {
            //Log Msg
            _log.E(() => ex.Message, () => ex);
        }

        //Log Msg
        _log.I(() => "LFPCMYKProfilePDC() End");
    }
}
