/*
 * Appends the printer's CMYK profile options to the template, splitting each keyword on commas.
 * When the attribute is missing, the list is left unchanged.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class CMYKProfiles : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public CMYKProfiles(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("hp-cmyk-profiles-options-supported", out var temp_obj))
            {
                // An exception from the kind check is not caught here; it reaches the per-feature
                // catch in GetDeviceIPPBidi.
                valueChecker.CheckValueType(temp_obj, IppAttributeValueKind.Keyword, "hp-cmyk-profiles-options-supported");

                foreach (var temp_arr in temp_obj.GetKeywordArray())
                {
                    // StringSplitOptions.None keeps empty pieces: "a,,b" adds "a", "", "b". Values
                    // are appended without removing duplicates.
                    bidiObj.CMYKProfiles.AddRange(temp_arr.Split(",", StringSplitOptions.None).ToList());
                }
            }
        }
    }
}
