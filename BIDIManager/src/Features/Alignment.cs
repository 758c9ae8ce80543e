/*
 * Replaces the template's AlignmentData with the modes parsed from the x-image-position-supported
 * keywords, always paired with auto as the default. The list is empty when the attribute is
 * missing, fails the kind check, or has one value or none. Otherwise auto is added if the printer
 * did not list it.
 */
using BIDIManager;
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using System;
using System.Collections.Generic;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class Alignment : IBIDIFeature
    {
        private const string ALIGNMENT_SUPPORTED_QUERY = "x-image-position-supported";

        private readonly IFeatureValueChecker _valueChecker;
        private readonly IPSALogger _log;

        public Alignment(IFeatureValueChecker valueChecker, IPSALogger log)
        {
            _valueChecker = valueChecker;
            _log = log;
        }

        /// <summary>
        /// The default is fixed to auto, whatever the printer reports.
        /// </summary>
        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            var _alignmentModes = GetAlignmentModeList(ippResult);
            AlignmentMode alignmentDefault = AlignmentMode.auto;
            bidiObj.AlignmentData =  new JobAlignmentTemplate(_alignmentModes, alignmentDefault);
        }

        /// <summary>
        /// Returns whether the attribute exists together with its value. An ArgumentException from
        /// the kind check is logged and turned into (false, null), so callers only need to test
        /// Item1.
        /// </summary>
        private Tuple<bool, IppAttributeValue> CheckAttribute(IDictionary<string, IppAttributeValue> ippResult, string query, IppAttributeValueKind expectedKind)
        {
            bool IsItemExist = ippResult.TryGetValue(query, out IppAttributeValue result);
            try
            {
                _valueChecker.CheckValueType(result, expectedKind, query);
            }
            catch (ArgumentException ae)
            {
                _log.E(ae);
                return new Tuple<bool, IppAttributeValue>(false, null);
            }

            return new Tuple<bool, IppAttributeValue>(IsItemExist, result);
        }

        private List<AlignmentMode> GetAlignmentModeList(IDictionary<string, IppAttributeValue> ippResult)
        {
            var modes = new List<AlignmentMode>();
            var result = CheckAttribute(ippResult, ALIGNMENT_SUPPORTED_QUERY, IppAttributeValueKind.Keyword);
            if (result.Item1)
            {
                var resultSource = result.Item2.GetKeywordArray();
                // One mode or none offers no choice, so no list is built.
                if (resultSource.Count <= 1)
                {
                    _log.D("Alignments supported are less or equal to one");
                    return modes;
                }

                foreach (var mode in resultSource)
                {
                    // Keywords that do not parse as an AlignmentMode are dropped. For example,
                    // ["auto", "foo"] has two entries and passes the count check, but yields only
                    // [auto].
                    if (Enum.TryParse(mode, out AlignmentMode alignmentMode))
                    {
                        modes.Add(alignmentMode);
                    }
                }

                // Always offer AlignmentMode.auto.
                if (!modes.Contains(AlignmentMode.auto))
                {
                    modes.Add(AlignmentMode.auto);
                }
            }

            return modes;
        }
    }
}
