/*
 * Reads the printer's default and supported IPP resolutions into the template. Each is converted
 * into a PrintQualityResolutionTemplate of width, height and the unit's enum name. The default
 * field is overwritten, while the supported list is appended to.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PrinterResolution : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public PrinterResolution(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            // Resolutions are read only when hp-print-quality-supported is absent, mirroring the
            // fallback in PrintQuality.
            if (!ippResult.ContainsKey("hp-print-quality-supported"))
            {
                if (ippResult.TryGetValue("printer-resolution-default", out IppAttributeValue resolutionDefault))
                {
                    // The kind is checked before the array is read. An empty array leaves
                    // HpPrinterResolutionDefault unchanged.
                    valueChecker.CheckValueType(resolutionDefault, IppAttributeValueKind.Resolution, "printer-resolution-default");
                    foreach (IppResolution resolution in resolutionDefault.GetResolutionArray())
                    {
                        // With several values, the last one wins as the default.
                        bidiObj.HpPrinterResolutionDefault = new PrintQualityResolutionTemplate(resolution.Width, resolution.Height, resolution.Unit.ToString());
                    }
                }
                // Handled independently of the default, so either attribute can be present without
                // the other.
                if (ippResult.TryGetValue("printer-resolution-supported", out IppAttributeValue resolutionSupported))
                {
                    valueChecker.CheckValueType(resolutionSupported, IppAttributeValueKind.Resolution, "printer-resolution-supported");
                    foreach (IppResolution resolution in resolutionSupported.GetResolutionArray())
                    {
                        // Unit.ToString gives the IppResolutionUnit member name, so a 600 by 600
                        // dots-per-inch entry is stored as 600, 600, "DotsPerInch". Entries are
                        // appended without removing duplicates.
                        bidiObj.HpPrinterResolutionList.Add(new PrintQualityResolutionTemplate(resolution.Width, resolution.Height, resolution.Unit.ToString()));
                    }
                }
            }
        }
    }
}
