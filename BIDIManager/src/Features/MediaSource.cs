/*
 * Builds the per-tray input source table from IPP printer attributes. Every keyword in
 * media-source-supported first gets an empty InputSourceTemplate. Each media-col-ready collection
 * is then turned into a filled template that replaces the placeholder for its media-source. Ready
 * collections whose source was not advertised as supported are dropped, and nothing happens at all
 * without media-source-supported.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class MediaSource : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public MediaSource(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            // media-col-ready is only read inside this branch, so a printer that reports ready
            // media but no supported sources leaves the list untouched.
            if (ippResult.TryGetValue("media-source-supported", out IppAttributeValue sourceSupported))
            {
                valueChecker.CheckValueType(sourceSupported, IppAttributeValueKind.Keyword, "media-source-supported");
                foreach (string source in sourceSupported.GetKeywordArray())
                {
                    bidiObj.MediaSourceSupportedList.Add(source, new InputSourceTemplate());
                }
                if (ippResult.TryGetValue("media-col-ready", out IppAttributeValue mediaColReady))
                {
                    valueChecker.CheckValueType(mediaColReady, IppAttributeValueKind.Collection, "media-col-ready");
                    foreach (IReadOnlyDictionary<string, IppAttributeValue> mediaCol in mediaColReady.GetCollectionArray())
                    {
                        // A fresh template is made for each collection, and fields whose member
                        // attribute is missing keep their defaults.
                        InputSourceTemplate inputSource = new InputSourceTemplate();
                        if (mediaCol.TryGetValue("media-size", out IppAttributeValue mediaSize))
                        {
                            IppAttributeValue xDimension = mediaSize.GetCollectionArray().First()["x-dimension"];
                            IppAttributeValue yDimension = mediaSize.GetCollectionArray().First()["y-dimension"];
                            // A dimension of any kind other than Integer is recorded as 0 instead
                            // of being read.
                            inputSource.XDimension = xDimension.Kind == IppAttributeValueKind.Integer ? xDimension.GetIntegerArray().First() : 0;
                            inputSource.YDimension = yDimension.Kind == IppAttributeValueKind.Integer ? yDimension.GetIntegerArray().First() : 0;
                        }
                        if (mediaCol.TryGetValue("media-source-properties", out IppAttributeValue sourceProperties))
                        {
                            sourceProperties.GetCollectionArray().First().TryGetValue("media-source-feed-direction", out IppAttributeValue feedDirection);
                            // Only the exact keyword short-edge-first maps to psk:ShortEdgeFirst.
                            // A missing feed-direction member or any other keyword falls back to
                            // psk:LongEdgeFirst.
                            inputSource.FeedDirection = feedDirection?.GetKeywordArray().First() == "short-edge-first" ? "psk:ShortEdgeFirst" : "psk:LongEdgeFirst";
                        }
                        IppAttributeValue mediaValue;
                        if (mediaCol.TryGetValue("media-type", out mediaValue))
                        {
                            inputSource.MediaType = mediaValue.GetKeywordArray().First();
                        }
                        if (mediaCol.TryGetValue("media-source", out mediaValue))
                        {
                            inputSource.MediaSource = mediaValue.GetKeywordArray().First();
                        }
                        // This overwrites the placeholder keyed by this source, so when two ready
                        // collections name the same source the later one wins. A collection
                        // without media-source is discarded.
                        if (inputSource.MediaSource != null && bidiObj.MediaSourceSupportedList.ContainsKey(inputSource.MediaSource))
                        {
                            bidiObj.MediaSourceSupportedList[inputSource.MediaSource] = inputSource;
                        }
                    }
                }
            }
        }
    }
}
