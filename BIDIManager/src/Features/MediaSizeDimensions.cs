/*
 * Reads the printer's default media collection, default media keyword and supported media sizes
 * into the template. The default collection's size and margins are copied as reported. Each
 * supported size is converted to micrometres and looked up by exact dimensions in a static table
 * of named paper sizes, and matched names become keys in MediaSizeIPPList. Type errors in the
 * default attributes propagate, while a bad or unknown supported size is logged and skipped so the
 * remaining sizes still load.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using Windows.Devices.Printers;
using RalbeTia;
using System.Linq;
using System;

namespace BIDIManager.Features
{
    public class MediaSizeDimensions : IBIDIFeature
    {
        private readonly IFeatureValueChecker _valueChecker;
        private readonly IStringWrapper _string;
        private readonly IPSALogger _log;

        /// <summary>
        /// Maps paper size keys to width and height in micrometres, with the width as the shorter
        /// side in every entry. Key lookup ignores case, but the method only searches by value. Two
        /// dimension pairs appear under two keys each: 457200 by 609600 and 609600 by 914400.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, (int Width, int Height)> PaperSizes =
            new Dictionary<string, (int Width, int Height)>(StringComparer.OrdinalIgnoreCase)
            {
                ["psk:NorthAmericaLetter"] = (215900, 279400),
                ["psk:NorthAmericaTabloid"] = (279400, 431800),
                ["psk:NorthAmericaCSheet"] = (431800, 558800),
                ["psk:NorthAmericaDSheet"] = (558800, 863600),
                ["psk:NorthAmericaESheet"] = (863600, 1117600),
                ["hp:NorthAmericaFSheet"] = (711200, 1016000),
                ["psk:NorthAmericaExecutive"] = (184150, 266700),
                ["psk:NorthAmericaLegal"] = (215900, 355600),
                ["psk:NorthAmericaStatement"] = (139700, 215900),
                ["psk:ISOA0"] = (841000, 1189000),
                ["psk:ISOA1"] = (594000, 841000),
                ["psk:ISOA2"] = (420000, 594000),
                ["psk:ISOA3"] = (297000, 420000),
                ["psk:ISOA4"] = (210000, 297000),
                // ISO B Series
                ["psk:ISOB0"] = (1000000, 1414000),
                ["psk:ISOB1"] = (707000, 1000000),
                ["psk:ISOB2"] = (500000, 707000),
                ["psk:ISOB3"] = (353000, 500000),
                ["psk:ISOB4"] = (250000, 353000),
                // ISO C Series
                ["psk:ISOC0"] = (917000, 1297000),
                ["psk:ISOC1"] = (648000, 917000),
                ["psk:ISOC2"] = (458000, 648000),
                ["psk:ISOC3"] = (324000, 458000),
                ["psk:ISOC4"] = (229000, 324000),
                // JIS Series
                ["psk:JISB0"] = (1030000, 1456000),
                ["psk:JISB1"] = (728000, 1030000),
                ["psk:JISB2"] = (515000, 728000),
                ["psk:JISB3"] = (364000, 515000),
                ["psk:JISB4"] = (257000, 364000),
                // Architectural Sizes
                ["hp:ARCH_A"] = (228600, 304800),
                ["hp:ARCH_B"] = (304800, 457200),
                ["hp:ARCH_C"] = (457200, 609600),
                ["hp:ARCH_D"] = (609600, 914400),
                ["hp:ARCH_E"] = (914400, 1219200),
                ["hp:ARCH_E1"] = (762000, 1066800),
                ["hp:ARCH_E2"] = (660400, 965200),
                ["hp:ARCH_E3"] = (685800, 990600),
                ["hp:SUPERBA3"] = (330200, 482600),
                ["hp:SUPERCA2"] = (457200, 609600),
                ["hp:SUPERDA1"] = (609600, 914400),
                // Picture Frame Sized Paper
                ["psk:NorthAmerica10x12"] = (254000, 304800),
                ["hp:INDEX10X15IN"] = (254000, 381000),
                ["hp:INDEX11X14"] = (279400, 355600),
                ["hp:INDEX12X16IN"] = (304800, 406400),
                ["psk:NorthAmerica14x17"] = (355600, 431800),
                ["hp:INDEX14X18IN"] = (355600, 457200),
                ["hp:INDEX16X20IN"] = (406400, 508000),
                ["hp:INDEX18X22IN"] = (457200, 558800),
                ["hp:INDEX20X24IN"] = (508000, 609600),
                ["hp:INDEX22X28IN"] = (558800, 711200),
                ["hp:INDEX24X30IN"] = (609600, 762000),
                ["hp:INDEX30X40CM"] = (300000, 400000),
                ["hp:INDEX30X45CM"] = (300000, 450000),
                ["hp:INDEX35X46CM"] = (350000, 460000),
                ["hp:INDEX40X60CM"] = (400000, 600000),
                ["hp:INDEX50X76CM"] = (500000, 760000),
                ["hp:INDEX60X90CM"] = (600000, 900000),
                // Others
                ["psk:NorthAmericaGermanLegalFanfold"] = (215900, 330200),
                ["hp:OFFICIO216X340MM"] = (215900, 340360),
                ["psk:ISORA4"] = (215000, 305000),
                ["psk:ISOSRA4"] = (225000, 320000),
                ["psk:ISORA3"] = (305000, 430000),
                ["psk:ISOSRA3"] = (320000, 450000)
            };

        public MediaSizeDimensions(IFeatureValueChecker valueChecker, IStringWrapper s, IPSALogger log)
        {
            _valueChecker = valueChecker;
            _string = s;
            _log = log;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            // Every item in the default collection writes to the same MediaColDefault fields. With
            // several items, the last item that carries a given member wins.
            if (ippResult.TryGetValue("media-col-default", out var mediaColDefault))
            {
                _valueChecker.CheckValueType(mediaColDefault, IppAttributeValueKind.Collection, "media-col-default");
                foreach (var mediaColDefaultItem in mediaColDefault.GetCollectionArray())
                {
                    if (mediaColDefaultItem.TryGetValue("media-size", out var mediaSize))
                    {
                        // Only the first size collection is used, and its x and y members are read
                        // with the indexer, so a missing member throws. These values are stored as
                        // reported, without the micrometre conversion used further down.
                        var mediaDimensions = mediaSize.GetCollectionArray().FirstOrDefault();

                        var xDimensions = mediaDimensions["x-dimension"];
                        var yDimensions = mediaDimensions["y-dimension"];
                        _valueChecker.CheckValueType(xDimensions, IppAttributeValueKind.Integer, "x-dimension");
                        _valueChecker.CheckValueType(yDimensions, IppAttributeValueKind.Integer, "y-dimension");
                        // FirstOrDefault gives 0 for an empty integer array.
                        bidiObj.MediaColDefault.XDimension = xDimensions.GetIntegerArray().FirstOrDefault();
                        bidiObj.MediaColDefault.YDimension = yDimensions.GetIntegerArray().FirstOrDefault();
                    }
                    // Each margin is copied only when its member is present, so an absent margin
                    // keeps its earlier value; an empty array gives 0.
                    if (mediaColDefaultItem.TryGetValue("media-top-margin", out var topMargin))
                    {
                        var topMargins = topMargin.GetIntegerArray();
                        bidiObj.MediaColDefault.MediaTopMargin = topMargins.FirstOrDefault();
                    }
                    if (mediaColDefaultItem.TryGetValue("media-bottom-margin", out var bottomMargin))
                    {
                        var bottomMargins = bottomMargin.GetIntegerArray();
                        bidiObj.MediaColDefault.MediaBottomMargin = bottomMargins.FirstOrDefault();
                    }
                    if (mediaColDefaultItem.TryGetValue("media-left-margin", out var leftMargin))
                    {
                        var leftMargins = leftMargin.GetIntegerArray();
                        bidiObj.MediaColDefault.MediaLeftMargin = leftMargins.FirstOrDefault();
                    }
                    if (mediaColDefaultItem.TryGetValue("media-right-margin", out var rightMargin))
                    {
                        var rightMargins = rightMargin.GetIntegerArray();
                        bidiObj.MediaColDefault.MediaRightMargin = rightMargins.FirstOrDefault();
                    }
                }
            }

            if (ippResult.TryGetValue("media-default", out var mediaDefault))
            {
                _valueChecker.CheckValueType(mediaDefault, IppAttributeValueKind.Keyword, "media-default");
                // An empty keyword array sets MediaSizeDefault to null.
                bidiObj.MediaSizeDefault = mediaDefault.GetKeywordArray().FirstOrDefault();
            }

            if (ippResult.TryGetValue("media-size-supported", out var mediaSizeSupportedWhole))
            {
                _valueChecker.CheckValueType(mediaSizeSupportedWhole, IppAttributeValueKind.Collection, "media-size-supported");
                foreach (var mediaSizeSupportedItem in mediaSizeSupportedWhole.GetCollectionArray())
                {
                        // An entry lacking either dimension goes to the else branch, where it is
                        // logged and skipped.
                        if (mediaSizeSupportedItem.TryGetValue("x-dimension", out var xDimVal) &&
                            mediaSizeSupportedItem.TryGetValue("y-dimension", out var yDimVal))
                        {
                            // A wrong kind here is caught and logged, and the loop moves on to the
                            // next entry instead of failing the whole attribute.
                            try
                            {
                                _valueChecker.CheckValueType(xDimVal, IppAttributeValueKind.Integer, "x-dimension");
                                _valueChecker.CheckValueType(yDimVal, IppAttributeValueKind.Integer, "y-dimension");
                            }
                            catch (Exception ex)
                            {
                                _log.E("Error checking value type for dimensions: " + ex.Message);
                                continue;
                            }

                            // IPP reports media sizes in hundredths of a millimetre, so
                            // multiplying by 10 matches the table's units. For example, 21000 by
                            // 29700 becomes 210000 by 297000 and matches psk:ISOA4.
                            var xDim = xDimVal.GetIntegerArray().FirstOrDefault() * 10; // To convert it into micrometers
                            var yDim = yDimVal.GetIntegerArray().FirstOrDefault() * 10; // To convert it into micrometers

                            // Both values must be equal in the table's width-by-height
                            // orientation. A size reported with x larger than y therefore finds
                            // nothing and is logged as not found.
                            var matchingSizes = PaperSizes
                            .Where(x => x.Value.Width == xDim && x.Value.Height == yDim);
                        // matchingSizes is a lazy query, so it is evaluated here and again by the
                        // loop below.
                        if (!matchingSizes.Any())
                        {
                            _log.E("MediaSizeDimensions", $"Media size not found for dimensions: {xDim} x {yDim}");
                            continue;
                        }
                        // Handle dimensions shared by several size keys
                        foreach (var sizeMapping in matchingSizes)
                        {
                            var key = sizeMapping.Key;
                            if (_string.IsNullOrWhiteSpace(key))
                            {
                                _log.E("MediaSizeDimensions", $"Media size key is null or whitespace for dimensions: {xDim} x {yDim}");
                                continue;
                            }
                            // The first matching key not yet in the list is added, and the search
                            // stops there. A second supported entry with the same dimensions
                            // therefore takes the next shared key. If 457200 by 609600 is reported
                            // twice, the first entry adds whichever of ARCH_C and SUPERCA2 comes
                            // first in enumeration, and the second entry adds the other. A third
                            // entry finds both present and logs each as already added.
                            if (!bidiObj.MediaSizeIPPList.ContainsKey(key))
                            {
                                // The template receives the height first and the width second,
                                // both as micrometre strings.
                                bidiObj.MediaSizeIPPList.Add(key, new MediaSizeTemplate(yDim.ToString(), xDim.ToString()));
                                break;
                            }
                            else
                            {
                                _log.E(key + " papers size already added");
                            }
                        }
                    }
                    else
                        _log.E("Media size dimensions not found in the collection.");
                }
            }
        }
    }
}
