/*
 * Sets Margin300Supported from the printer's supported top margins. The flag is true only when the
 * exact integer 300 is listed and false when the list lacks it. It is unchanged when the attribute
 * is absent, and a kind mismatch throws from the checker.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class Margins : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;
        public Margins(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.ContainsKey("media-top-margin-supported"))
            {
                valueChecker.CheckValueType(ippResult["media-top-margin-supported"], IppAttributeValueKind.Integer,
                    "media-top-margin-supported");
                IList<int> margins = ippResult["media-top-margin-supported"].GetIntegerArray();
                bidiObj.Margin300Supported = margins.Contains(300);
            }
        }
    }
}
