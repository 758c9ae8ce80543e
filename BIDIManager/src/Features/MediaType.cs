/*
 * Fills the media type list from media-type-supported and always sets the default media type to
 * auto, whether or not the attribute is present.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class MediaType : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public MediaType(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            bidiObj.MediaTypeDefault = "auto";
            if (ippResult.ContainsKey("media-type-supported"))
            {
                valueChecker.CheckValueType(ippResult["media-type-supported"], IppAttributeValueKind.Keyword, "media-type-supported");
                foreach (string mediaType in ippResult["media-type-supported"].GetKeywordArray())
                {
                    // Each keyword is also split on commas, so a single keyword such as
                    // plain,glossy adds two entries.
                    bidiObj.MediaTypeList.AddRange(mediaType.Split(",").ToList());
                }
            }
        }
    }
}
