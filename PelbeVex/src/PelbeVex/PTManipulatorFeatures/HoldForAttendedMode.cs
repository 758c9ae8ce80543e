/*
 * Sets the hold-for-attended-mode option of a print ticket from the capabilities of the selected
 * input bin. Dune platforms are skipped, as are tickets without that feature or without an input
 * bin name. If the bin's option in the capabilities has no media type, the hold is forced Off.
 * Otherwise the media type's SupportHoldForManualPrinting property decides On or Off.
 */
using Microsoft.Win32;
using System;
using System.Collections.Frozen;
using System.Linq;
using System.Xml.XPath;
using Windows.Data.Xml.Dom;
using PelbeVex.Interfaces;
using PelbeVex.PTManipulatorFeatures.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;

namespace PelbeVex.PTManipulatorFeatures
{
    public class HoldForAttendedMode : ITicketInitializationWorkaround
    {
        private readonly ICommonUtil _commonUtil;
        private readonly IStringWrapper _string;

        public HoldForAttendedMode( ICommonUtil commonUtil,IStringWrapper s)
        {
            _commonUtil = commonUtil;
            _string = s;
        }
        public void ApplyFix(XmlDocument ptDoc, string queueName, XmlDocument pc, IXmlDevicePropertyBagWrapper dpb)
        {
            string platform = dpb.GetFeatureValue("Platform");
            // The exact value "Dune" ends the method and leaves the ticket unchanged.
            if (_string.Equals(platform, "Dune", StringComparison.CurrentCulture)) return;
            
            // The prefixes are taken from the capabilities document so that the XPath selectors
            // below use the same prefixes that appear in the name attribute values.
            var hpPrefix = _commonUtil.GetNamespacePrefix(pc, "http://schemas.hp.com/ptpc/2006/1", "hp");
            var psk12Prefix = _commonUtil.GetNamespacePrefix(pc, "http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12", "psk12");
            const string psfNs = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
            const string pskNs = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";

            // Namespace declarations for SelectSingleNodeNS. They bind the fixed psk and psf
            // prefixes and the two prefixes looked up above.
            var nss = $@"xmlns:psk=""{pskNs}"" xmlns:psf=""{psfNs}"" xmlns:{psk12Prefix}=""http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12"" xmlns:{hpPrefix}=""http://schemas.hp.com/ptpc/2006/1""";
            //select nodes where HoldForAttendedMode is present to override
            string holdForAttendedModeFeatureSelector = $@"//psf:Feature[@name = '{hpPrefix}:JobHoldForAttendedMode']/psf:Option/@name";
            // Selects the option's name attribute node, so assigning NodeValue later rewrites the
            // chosen option in place.
            var holdForAttendedModeFeature = ptDoc.SelectSingleNodeNS(holdForAttendedModeFeatureSelector, nss);
            if (holdForAttendedModeFeature == null) return;

            var inputTrayFeature = ptDoc.SelectSingleNodeNS("//psf:Feature[@name = 'psk:JobInputBin']/psf:Option/@name", nss);
            // Keeps the text after the last colon. Example: "psk:Tray1" gives "Tray1". A name
            // without a colon is kept whole.
            var trayAttetionTypeValue = inputTrayFeature?.NodeValue?.ToString().Split(':').LastOrDefault();

            if (_string.IsNullOrWhiteSpace(trayAttetionTypeValue)) return;

            // Matches the first capabilities option whose name contains the tray token, then reads
            // its mediaType property value.
            var mediaTypeSelector = $@"//psf:Feature[@name = 'psk:JobInputBin']/psf:Option[contains(@name, '{trayAttetionTypeValue}')]/psf:Property[@name = '{psk12Prefix}:mediaType']/psf:Value";
            var mediaTypeInJDV = pc.SelectSingleNodeNS(mediaTypeSelector, nss)?.InnerText;

            //Override the value based on the JDV property 'hp:SupportHoldForManualPrinting'
            if (_string.IsNullOrWhiteSpace(mediaTypeInJDV))
            {
                // Writes only when the value differs from Off, so a ticket that is already Off is
                // left untouched.
                if (!_string.Equals(holdForAttendedModeFeature.NodeValue?.ToString(), $"{hpPrefix}:Off", StringComparison.CurrentCulture))
                    holdForAttendedModeFeature.NodeValue = $"{hpPrefix}:Off";

                return;
            }

            var supportHoldForManualPrinting = dpb.GetMediaTypeInfoPropertyValue(mediaTypeInJDV, "hp:SupportHoldForManualPrinting");

            // Only the exact string "1" gives On. Example: "0", empty or null gives hp:Off.
            holdForAttendedModeFeature.NodeValue = $"{hpPrefix}:{(_string.Equals(supportHoldForManualPrinting, "1", StringComparison.CurrentCulture) ? "On" : "Off")}";
        }
    }
}
