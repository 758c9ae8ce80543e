/*
 * Appends the printer's supported rendering intents to the template's PrintRenderingIntent list,
 * splitting comma-separated keywords into separate entries; a missing attribute leaves the list as
 * it was.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PrintRenderingIntent : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public PrintRenderingIntent(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("print-rendering-intent-supported", out IppAttributeValue intentSupported))
            {
                valueChecker.CheckValueType(intentSupported, IppAttributeValueKind.Keyword, "print-rendering-intent-supported");
                foreach (string intent in intentSupported.GetKeywordArray())
                {
                    // Pieces are added as they are, so "a,b" gives two entries and duplicates are
                    // kept. A trailing comma, as in "a,", adds an empty string.
                    bidiObj.PrintRenderingIntent.AddRange(intent.Split(",").ToList());
                }
            }
        }
    }
}
