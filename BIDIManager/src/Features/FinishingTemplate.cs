/*
 * Appends the printer's supported finishing template names to the template's list. Each keyword
 * may hold several names joined by commas, so the keywords "a,b" and "c" produce the three entries
 * a, b and c. Pieces are not trimmed or deduplicated, and a kind mismatch from the checker
 * propagates.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class FinishingTemplate : IBIDIFeature
    {
        private IFeatureValueChecker _valueChecker;
        public FinishingTemplate(IFeatureValueChecker valueChecker)
        {
            _valueChecker = valueChecker;
        }
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("finishing-template-supported", out var finishingTemplates))
            {
                _valueChecker.CheckValueType(finishingTemplates, IppAttributeValueKind.Keyword, "finishing-template-supported");
                foreach (var finishingTemplateItem in finishingTemplates.GetKeywordArray())
                {
                    bidiObj.FinishingTemplates.AddRange(finishingTemplateItem.Split(",").ToList());
                }
            }
        }
    }
}
