/*
 * Copies the printer's supported Pantone emulation keywords into the template's PantoneEmulation
 * list, appending to whatever the list already holds; nothing is written when the attribute is
 * absent.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PantoneEmulation : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public PantoneEmulation(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("hp-pantone-emulation-supported", out IppAttributeValue emulationSupported))
            {
                // The kind is checked before GetKeywordArray is called. Entries are then added in
                // the printer's order, and duplicates are kept.
                valueChecker.CheckValueType(emulationSupported, IppAttributeValueKind.Keyword, "hp-pantone-emulation-supported");
                foreach (string emulation in emulationSupported.GetKeywordArray())
                {
                    // Comma-separated keywords are split into separate entries, e.g. "a,b" adds
                    // two.
                    bidiObj.PantoneEmulation.AddRange(emulation.Split(",").ToList());
                }
            }
        }
    }
}
