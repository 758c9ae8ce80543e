/*
 * Sets PdfPassthroughSupported from the printer's boolean hp-pdf-passthrough-supported attribute
 * and logs the reported value. When the printer does not report it, the value falls back to the
 * template's own IsPdfPdlInDPB.
 */
using BIDIManager.Interfaces;
using BIDIManager.Templates;
using RalbeTia;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Printers;

namespace BIDIManager.Features
{
    public class PdfPassthrough : IBIDIFeature
    {
        private readonly IFeatureValueChecker _valueChecker;
        /// <summary>
        /// Receives an info message for the reported value or for its absence, and any exception
        /// thrown while reading it.
        /// </summary>
        private readonly IPSALogger _log;

        public PdfPassthrough(IFeatureValueChecker valueChecker, IPSALogger log)
        {
            _valueChecker = valueChecker;
            _log = log;
        }

        public void UpdateBIDITemplate(IDictionary<string, IppAttributeValue> ippResult, BidiDataTemplate bidiObj)
        {
            if (ippResult.TryGetValue("hp-pdf-passthrough-supported", out IppAttributeValue passthroughSupported))
            {
                // Any failure here is only logged, leaving PdfPassthroughSupported unchanged.
                try
                {
                    _valueChecker.CheckValueType(passthroughSupported, IppAttributeValueKind.Boolean, "hp-pdf-passthrough-supported");
                    // Only the first boolean is used. An empty array makes First throw before the
                    // assignment, and the catch below logs that.
                    bidiObj.PdfPassthroughSupported = passthroughSupported.GetBooleanArray().First();
                    _log.I("hp-pdf-passthrough-supported reported attribute is " + bidiObj.PdfPassthroughSupported.ToString());
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown, so the caller sees a normal return.
                    _log.E(ex);
                }
            }
            else
            {
                _log.I("hp-pdf-passthrough-supported attribute not reported");
                // When the printer is silent, support falls back to IsPdfPdlInDPB, so that must
                // already be set before this feature runs.
                bidiObj.PdfPassthroughSupported = bidiObj.IsPdfPdlInDPB;
            }
        }
    }
}
