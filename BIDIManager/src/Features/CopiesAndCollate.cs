/*
 * Sets the template's copies and collate capability flags from two printer attributes. The two
 * attributes are handled independently. When an attribute is present, it is type-checked through
 * the injected checker, read and turned into a boolean. Any exception in that step is logged
 * rather than rethrown, so one bad attribute does not stop the other. When an attribute is absent,
 * the matching flag keeps its previous value and only an info line is logged.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class CopiesAndCollate : IBIDIFeature
    {
        private readonly IFeatureValueChecker _valueChecker;
        private readonly IPSALogger _log;
        public CopiesAndCollate(IFeatureValueChecker valueChecker, IPSALogger log)
        {
            _valueChecker = valueChecker;
            _log = log;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("copies-supported", out var copiesSupported))
            {
                try
                {
                    _valueChecker.CheckValueType(copiesSupported, IppAttributeValueKind.RangeOfInteger, "copies-supported");

                    // Only the first range counts, and an empty array yields null, which makes the
                    // flag false. For a reported range of 1 to 999, End is 999, so copies are
                    // supported; a range of 1 to 1 gives false.
                    var range = copiesSupported.GetRangeOfIntegerArray().FirstOrDefault();
                    bidiObj.CanPrinterDoCopies = range != null && range.End > 1;
                    _log.I("copies-supported reported attribute is " + bidiObj.CanPrinterDoCopies);
                }
                catch (System.Exception ex)
                {
                    _log.E(ex);
                }
            }
            else
            {
                _log.I("copies-supported attribute not reported");
            }

            if (ippResult.TryGetValue("multiple-document-handling-supported", out var multipleDocSupported))
            {
                try
                {
                    _valueChecker.CheckValueType(multipleDocSupported, IppAttributeValueKind.Keyword, "multiple-document-handling-supported");

                    var valueList = multipleDocSupported.GetKeywordArray();
                    // Collate is reported only when both the collated and the uncollated keywords
                    // are listed; either keyword alone gives false.
                    bidiObj.CanPrinterDoCollate = valueList.Contains("separate-documents-collated-copies")
                        && valueList.Contains("separate-documents-uncollated-copies");
                    _log.I($"multiple-document-handling-supported reported attribute is {bidiObj.CanPrinterDoCollate}");
                }
                catch (System.Exception ex)
                {
                    _log.E(ex);
                }
            }
            else
            {
                _log.I("multiple-document-handling-supported attribute not reported. Printer fw does not support Collate");
            }
        }
    }
}
