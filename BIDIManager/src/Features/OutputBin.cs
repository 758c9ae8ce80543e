/*
 * Translates the printer's output bin collections into OutputBinTemplate entries and reads the
 * default output bin. Integer codes for bin name and page delivery are cast to OutputBinType and
 * PageDeliveryType. The enum member names then serve as keys into the two maps supplied to the
 * constructor.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class OutputBin : IBIDIFeature
    {
        /// <summary>
        /// Both maps are keyed by enum member names, for example eFaceUp, and their values become
        /// the stored bin name and delivery text.
        /// </summary>
        private IReadOnlyDictionary<string, string> outputBinMap;
        private IReadOnlyDictionary<string, string> outputBinDeliveryMap;
        private IFeatureValueChecker valueChecker;

        public OutputBin(IFeatureValueChecker valueChecker, IReadOnlyDictionary<string, string> outputBinMap, IReadOnlyDictionary<string, string> outputBinDeliveryMap)
        {
            this.outputBinMap = outputBinMap;
            this.outputBinDeliveryMap = outputBinDeliveryMap;
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("hp-outputbins-supported", out IppAttributeValue binsSupported))
            {
                valueChecker.CheckValueType(binsSupported, IppAttributeValueKind.Collection, "hp-outputbins-supported");
                foreach (IReadOnlyDictionary<string, IppAttributeValue> binCol in binsSupported.GetCollectionArray())
                {
                    binCol.TryGetValue("name", out IppAttributeValue nameValue);
                    binCol.TryGetValue("page-delivery", out IppAttributeValue deliveryValue);
                    binCol.TryGetValue("physical-fold-unit", out IppAttributeValue foldUnitValue);
                    int binType = nameValue.GetIntegerArray().First();
                    int deliveryType = deliveryValue.GetIntegerArray().First();
                    // Casting and then calling ToString yields the member name, so name code 4
                    // looks up eFaceUp. A code outside the enum yields its digits, such as 25, as
                    // the key. A bin is added only when both its name and delivery lookups
                    // succeed.
                    if (outputBinMap.TryGetValue(((OutputBinType)binType).ToString(), out string binName))
                    {
                        if (outputBinDeliveryMap.TryGetValue(((PageDeliveryType)deliveryType).ToString(), out string pageDelivery))
                        {
                            OutputBinTemplate outputBin = new OutputBinTemplate();
                            // FirstOrDefault gives false when the fold-unit array is empty.
                            outputBin.BinFoldingUnit = foldUnitValue.GetBooleanArray().FirstOrDefault();
                            outputBin.BinName = binName;
                            outputBin.BinPageDelivery = pageDelivery;
                            bidiObj.OutputBinList.Add(outputBin);
                        }
                    }
                }
            }
            // The default is read independently of the bin list, so it can be set even when no
            // bins were added.
            if (ippResult.TryGetValue("output-bin-default", out IppAttributeValue binDefault))
            {
                valueChecker.CheckValueType(binDefault, IppAttributeValueKind.Keyword, "output-bin-default");
                bidiObj.OutputBinDefault = binDefault.GetKeywordArray().First();
            }
        }
    }
}
