/*
 * Parses the printer-device-id text into its semicolon-separated fields, stores them all, and
 * pulls the command set, CID and model values out of the matching fields.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PrinterDeviceId : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;

        public PrinterDeviceId(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.ContainsKey("printer-device-id"))
            {
                valueChecker.CheckValueType(ippResult["printer-device-id"], IppAttributeValueKind.TextWithoutLanguage, "printer-device-id");
                string deviceId = ippResult["printer-device-id"].GetTextWithoutLanguageArray().FirstOrDefault();
                // An empty text array gives a null id, which leaves the field list null and skips
                // all extraction below.
                bidiObj.PrinterDeviceIdList = deviceId != null ? deviceId.Split(";").ToList() : null;
                if (bidiObj.PrinterDeviceIdList != null)
                {
                    // Matching is by substring anywhere in the field, so the first field
                    // containing CMD wins. For example, CMD:PCL,PDF yields the language list PCL
                    // and PDF.
                    string commandEntry = bidiObj.PrinterDeviceIdList.FirstOrDefault(x => x.Contains("CMD"));
                    if (commandEntry != null && commandEntry.Contains(":"))
                    {
                        bidiObj.DevicePDLList = commandEntry.Split(":")[1].Split(",").ToList();
                    }
                    string cidEntry = bidiObj.PrinterDeviceIdList.FirstOrDefault(x => x.Contains("CID"));
                    if (cidEntry != null && cidEntry.Contains(":"))
                    {
                        // Only the text between the first and second colon is kept, so a value
                        // that itself contains a colon is cut short.
                        bidiObj.DeviceCID = cidEntry.Split(":")[1];
                    }
                    string modelEntry = bidiObj.PrinterDeviceIdList.FirstOrDefault(x => x.Contains("MDL"));
                    if (modelEntry != null && modelEntry.Contains(":"))
                    {
                        bidiObj.PrinterModel = modelEntry.Split(":")[1];
                    }
                }
            }
        }
    }
}
