/*
 * Collects the printer's supported document MIME types into the template's PDL list, then drops
 * plain PCL whenever PCL XL is listed. A type mismatch thrown by the checker propagates to the
 * caller.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class DocumentFormat : IBIDIFeature
    {
        private IFeatureValueChecker valueChecker;
        public DocumentFormat(IFeatureValueChecker valueChecker)
        {
            this.valueChecker = valueChecker;
        }
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.ContainsKey("document-format-supported"))
            {
                valueChecker.CheckValueType(ippResult["document-format-supported"],
                    IppAttributeValueKind.MimeMediaType, "pdocument-format-supported");

                foreach (string value in ippResult["document-format-supported"].GetMimeMediaTypeArray())
                {
                    bidiObj.DocumentFormatPdlList.Add(value);
                }
            }

            // This pruning runs even when the attribute is absent, so it also applies to entries
            // already in the list.
            if (bidiObj.DocumentFormatPdlList.Contains("application/vnd.hp-PCLXL"))
            {
                bidiObj.DocumentFormatPdlList.Remove("application/vnd.hp-PCL");
            }
        }
    }
}
