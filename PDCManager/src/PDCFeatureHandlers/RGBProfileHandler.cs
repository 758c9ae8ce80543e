/*
 * Ensures the capabilities document carries an hp:DocumentRGBColor feature, in two passes.
 * Printers whose DeviceCID appears in StringConstant.BeamCID get a fixed None/sRGB pair with sRGB
 * as the default. Otherwise, reported RGB profiles are mapped to options through
 * FeatureMapper.LFPRGBColorMap. Each pass runs only while the feature is absent, so once the first
 * pass adds it the second does nothing. Exceptions inside the try are logged, not rethrown.
 */
using System;
using System.Linq;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;


namespace PDCManager.PDCFeatureHandlers
{
    public class RGBProfileHandler : IPDCFeatureHandler
    {
        private readonly ICommonUtil _objCommonUtil;
        private readonly RalbeTia.IPSALogger _log;
        private readonly IXmlUtility _xmlUtility;

        public RGBProfileHandler(RalbeTia.IPSALogger log, ICommonUtil commonUtils, IXmlUtility xmlUtility)
        {
            _log = log;
            _objCommonUtil = commonUtils;
            _xmlUtility = xmlUtility;
        }

        /// <summary>
        /// Method to generate LFP RGB Profile for supported PDL
        /// </summary>
        /// <param name="pdc"></param>
        /// <param name="ippBidiData"></param>
        /// <param name="printerName"></param>
        public void Update(Windows.Data.Xml.Dom.XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                _log.I(() => $"LFPRGBProfilePDC() Started");

                // This pass runs before the RGBProfiles check, so a matching printer gets the
                // feature even when it reports no profiles.
                if (!_xmlUtility.CheckNodePresent(pdc, "hp:DocumentRGBColor", _log))
                {
                    if (StringConstant.BeamCID.Contains(ippBidiData.DeviceCID))
                    {
                        var dc = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, StringConstant.PTPCNS, "hp:DocumentRGBColor", "Feature", "", "", "");

                        var childNone = dc.OwnerDocument.CreateElementNS(StringConstant.PTPCNS, "hp:None");
                        childNone.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                        childNone.SetAttributeNS(StringConstant.PSF, "psf2:default", "false");

                        var childsRGB = dc.OwnerDocument.CreateElementNS(StringConstant.PTPCNS, "hp:sRGB");
                        childsRGB.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                        childsRGB.SetAttributeNS(StringConstant.PSF, "psf2:default", "true");

                        dc.AppendChild(childNone);
                        dc.AppendChild(childsRGB);

                        pdc.DocumentElement.AppendChild(dc);
                    }
                }

                // This returns from inside the try, which also skips the "End" log entry. A null
                // profile list throws here and is only logged.
                if (!ippBidiData.RGBProfiles.Any())
                {
                    return;
                }

                // This check is false again if the first pass added the feature or the document
                // already had one, so no second feature is ever appended.
                if (!_xmlUtility.CheckNodePresent(pdc, "hp:DocumentRGBColor", _log))
                {
                    var dc = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, StringConstant.PTPCNS, "hp:DocumentRGBColor", "Feature", "", "", "");
                    var optionAdded = false;
                    // Profiles missing from the map are ignored. A profile that maps to an element
                    // name already present is skipped by the check below.
                    foreach (var rgb in ippBidiData.RGBProfiles)
                    {
                        if (FeatureMapper.LFPRGBColorMap.TryGetValue(rgb, out var nodeName))
                        {
                            if (!_xmlUtility.CheckNodePresent(dc, nodeName, _log))
                            {
                                // Without passthrough, only element names containing "None" or
                                // "sRGB" are kept and any other mapped name is dropped. The check
                                // is case-sensitive.
                                if (ippBidiData.PdfPassthroughSupported || nodeName.Contains("None") || nodeName.Contains("sRGB")) // IXVEVO PDC schema does not support RGB Profile for non passthrough PDL
                                {
                                    var child = dc.OwnerDocument.CreateElementNS(StringConstant.PTPCNS, nodeName);
                                    child.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                                    // Only the exact, case-sensitive profile "defaultsrgb" marks
                                    // its option as default. If it is not reported, no option is
                                    // the default.
                                    if (rgb.Equals("defaultsrgb"))
                                    {
                                        child.SetAttributeNS(StringConstant.PSF, "psf2:default", "true");
                                    }
                                    else
                                    {
                                        child.SetAttributeNS(StringConstant.PSF, "psf2:default", "false");
                                    }

                                    dc.AppendChild(child);
                                    // Records that dc now has a child, which is the condition for
                                    // attaching it below.
                                    optionAdded = true;
                                }
                            }
                        }
                    }
                    // As in the rendering intent handler, the feature is attached only when an
                    // option was added.
                    if (optionAdded)
                    {
                        pdc.DocumentElement.AppendChild(dc);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E(() => $"{ex.Message}", () => ex);
            }
            // Reached after either pass or after a logged exception, but not after the early
            // return above.
            _log.I(() => $"LFPRGBProfilePDC() End");
        }
    }
}
