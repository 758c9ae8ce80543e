/*
 * Copies the first text value of the printer's firmware version attribute into the template. When
 * the attribute is missing or its array is empty, PrinterFirmwareVersion keeps its previous value.
 * A kind mismatch throws from the checker and propagates.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class FirmwareVersion : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public FirmwareVersion(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.ContainsKey("printer-firmware-string-version"))
            {
                valueChecker.CheckValueType(ippResult["printer-firmware-string-version"], IppAttributeValueKind.TextWithoutLanguage,
                    "printer-firmware-string-version");
                // FirstOrDefault gives null on an empty array, and the check below skips that
                // case.
                string fwVersion = (ippResult["printer-firmware-string-version"]).GetTextWithoutLanguageArray().FirstOrDefault();
                if (fwVersion != null)
                {
                    bidiObj.PrinterFirmwareVersion = fwVersion;
                }
            }

        }
    }
}
