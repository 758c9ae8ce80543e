/*
 * Appends the printer's supported RGB profile options to the template's RGBProfiles list,
 * splitting comma-separated keywords into separate entries; without the attribute the list is
 * unchanged.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class RGBProfiles : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public RGBProfiles(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("hp-rgb-profiles-options-supported", out IppAttributeValue profilesSupported))
            {
                // The kind is checked before any keyword is read.
                valueChecker.CheckValueType(profilesSupported, IppAttributeValueKind.Keyword, "hp-rgb-profiles-options-supported");
                foreach (string profile in profilesSupported.GetKeywordArray())
                {
                    // Pieces are not trimmed, so "a, b" adds "a" and " b", and repeated names are
                    // kept.
                    bidiObj.RGBProfiles.AddRange(profile.Split(",").ToList());
                }
            }
        }
    }
}
