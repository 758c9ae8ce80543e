/*
 * Adds a psk:PageICMRenderingIntent feature for printers that report PDF passthrough, unless a
 * feature of that name already exists. Candidate options come from
 * FeatureMapper.LFPRenderingIntentMap, filtered by the intents the printer reports. An empty
 * report keeps every mapped entry. Only psk:Photographs is marked as the default. Exceptions
 * inside the try are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;


namespace PDCManager.PDCFeatureHandlers
{
    public class PrintRenderingIntentHandler : IPDCFeatureHandler
    {
        private readonly ICommonUtil _objCommonUtil;
        private readonly RalbeTia.IPSALogger _log;
        private readonly IXmlUtility _xmlUtility;

        public PrintRenderingIntentHandler(RalbeTia.IPSALogger log, ICommonUtil commonUtils, IXmlUtility xmlUtility)
        {
            _log = log;
            _objCommonUtil = commonUtils;
            _xmlUtility = xmlUtility;
        }

        /// <summary>
        /// Method to generate LFP Print Rendering Intent for supported PDL.
        /// 
        /// </summary>
        /// <param name="pdc"></param>
        /// <param name="ippBidiData"></param>
        /// <param name="printerName"></param>
        public void Update(Windows.Data.Xml.Dom.XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                _log.I(() => $"LFPPrintRenderingIntentPDC() Started");
                // Returning here exits from inside the try, so the "End" log entry is not written.
                if (!ippBidiData.PdfPassthroughSupported)
                {
                    return;
                }

                if (!_xmlUtility.CheckNodePresent(pdc, "psk:PageICMRenderingIntent", _log))
                {
                    // Prm is built from pdc but stays detached until at least one option has been
                    // added.
                    var Prm = _objCommonUtil.CreateOptionNodeXmlDoc(pdc, StringConstant.PSK, "psk:PageICMRenderingIntent", "Feature", "", "", "");
                    List<string> printRenderingIntent = ippBidiData.PrintRenderingIntent;
                    // Each pair maps a reported intent key to an option element name. If the
                    // printer reports ["x"], only the entry keyed "x" is used. An empty list keeps
                    // all entries, and a null list throws and is only logged.
                    foreach (var (key, value) in FeatureMapper.LFPRenderingIntentMap)
                    {
                        if (printRenderingIntent.Count == 0 || printRenderingIntent.Contains(key))
                        {
                            // Skips an element name that is already present, so two keys mapping
                            // to the same name produce one option.
                            if (!_xmlUtility.CheckNodePresent(Prm, value, _log))
                            {
                                var child = Prm.OwnerDocument.CreateElementNS(StringConstant.PSK, value);
                                child.SetAttributeNS(StringConstant.PSF, "psf2:psftype", "Option");
                                child.SetAttributeNS(StringConstant.PSF, "psf2:default", String.Equals(value, "psk:Photographs", StringComparison.OrdinalIgnoreCase) ? "true" : "false"); // default value for print rendering intent is Photographs
                                Prm.AppendChild(child);
                            }
                        }
                    }
                    // If no reported intent matched the map, the empty feature is dropped instead
                    // of being attached.
                    if (Prm.ChildNodes.Length > 0)
                    {
                        pdc.DocumentElement.AppendChild(Prm);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.E(() => $"{ex.Message}", () => ex);
            }
            _log.I(() => $"LFPPrintRenderingIntentPDC() End");
        }
    }
}
