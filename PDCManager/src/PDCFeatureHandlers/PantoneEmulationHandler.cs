/*
 * Adds an hp:PagePantoneEmulation feature to the capabilities document. It does so only when the
 * printer reports PDF passthrough and lists at least one Pantone emulation value other than
 * "none". The feature gets two options, Off and On, with On as the default. An existing feature of
 * that name is left untouched, so repeated calls add nothing more. Exceptions raised inside the
 * try are logged and not rethrown.
 */
using System;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;


namespace PDCManager.PDCFeatureHandlers
{
    public class PantoneEmulationHandler : IPDCFeatureHandler
    {
        private readonly ICommonUtil _objCommonUtil;
        private readonly RalbeTia.IPSALogger _log;
        private readonly IXmlUtility _xmlUtility;

        public PantoneEmulationHandler(RalbeTia.IPSALogger log, ICommonUtil commonUtils, IXmlUtility xmlUtility)
        {
                _log = log;
                _objCommonUtil = commonUtils;
                _xmlUtility = xmlUtility;
        }

        /// <summary>
        /// Method to generate PageEmulationProfiles node for supported PDL
        /// </summary>
        /// <param name="pdc"></param>
        /// <param name="ippBidiData"></param>
        /// <param name="printerName"></param>
        public void Update(Windows.Data.Xml.Dom.XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                _log.I(() => $"PantoneEmulationPDC() Started");
                // This early return leaves the method from inside the try, so the "End" log entry
                // below is skipped as well.
                if (!ippBidiData.PdfPassthroughSupported)
                {
                    return;
                }

                if (!_xmlUtility.CheckNodePresent(pdc, "hp:PagePantoneEmulation", _log))
                {
                    var output = false;
                    // Finds any value other than "none", compared ignoring case. For example,
                    // ["none","pantone"] sets output to true, while ["NONE"] or an empty list
                    // leaves it false and adds nothing. A null list throws here and is only
                    // logged.
                    foreach (var option in ippBidiData.PantoneEmulation)
                    {
                        if (!String.Equals(option, "none", StringComparison.OrdinalIgnoreCase))
                        {
                            output = true;
                            break;
                        }
                    }

                    if (output)
                    {
                        var ppm = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, StringConstant.PTPCNS, "hp:PagePantoneEmulation", "Feature", "", "", "");

                        // Options are created in ppm's own owner document so they can be appended
                        // to it. Off is marked non-default and On default.
                        var childOff = ppm.OwnerDocument.CreateElementNS(StringConstant.PTPCNS, "hp:Off");
                        childOff.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                        childOff.SetAttributeNS(StringConstant.PSF, "psf2:default", "false");

                        var childOn = ppm.OwnerDocument.CreateElementNS(StringConstant.PTPCNS, "hp:On");
                        childOn.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                        childOn.SetAttributeNS(StringConstant.PSF, "psf2:default", "true");

                        ppm.AppendChild(childOff);
                        ppm.AppendChild(childOn);

                        // The feature is attached at the document root only after both options are
                        // in place.
                        pdc.DocumentElement.AppendChild(ppm);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E(() => $"{ex.Message}", () => ex);
            }
            _log.I(() => $"PantoneEmulationPDC() End");
        }
    }
}
