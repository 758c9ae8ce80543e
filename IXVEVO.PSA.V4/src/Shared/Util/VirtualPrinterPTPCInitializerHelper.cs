/*
 * Builds the ticket and capabilities documents for a virtual printer queue along the same path as
 * PTPCInitializerHelper, with fewer steps. It reads both XML strings, stores the capabilities
 * root's in-scope namespaces in the static CapabilityModel.PCNameSpaces, aligns namespaces, and
 * lets each feature edit the loaded documents in place. No persistence workaround, persisted
 * ticket, first-run flag or driver-config step is involved. Initialize must run before
 * PrinterTicketXml and PrinterCapabilityXml hold anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using XmlDocument = Windows.Data.Xml.Dom.XmlDocument;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public class VirtualPrinterPTPCInitializerHelper : IPTPCInitializerHelper
    {
        private readonly ICommonUtil _commonUtil;
        private readonly IWorkflowPTWrapper _printTicket;
        private readonly string _queueName;
        private readonly IEnumerable<IUIPTPCFeature> _features;
        private readonly IXElementWrapper _xElement;
        private readonly IPSALogger _log;
        private readonly IXmlManager _xmlManager;

        public VirtualPrinterPTPCInitializerHelper(ICommonUtil commonUtil,
                                                   IWorkflowPTWrapper printTicket,
                                                   string queueName,
                                                   IEnumerable<IUIPTPCFeature> features,
                                                   IXElementWrapper xElement,
                                                   IPSALogger log,
                                                   IXmlManager xmlManager) {
            _commonUtil = commonUtil;
            _printTicket = printTicket;
            _queueName = queueName;
            _features = features;
            _xElement = xElement;
            _log = log;
            _xmlManager = xmlManager;
        }

        public void Initialize()
        {
            try
            {
                // Handed as text to every feature's UpdatePTPC for the psk, psf and psk12
                // prefixes.
                var nsDeclarationString =
                    @"xmlns:psk=""http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords"" xmlns:psf=""http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework"" xmlns:psk12=""http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12""";

                var _printerCapabilitityXml = _printTicket.GetCapabilitiesXml();
                var _printerTicketXml = _printTicket.GetXml();

                var xpathDoc = new XPathDocument(new StringReader(_printerCapabilitityXml));
                var navigator = xpathDoc.CreateNavigator();
                if (navigator != null)
                {
                    navigator.MoveToFollowing(XPathNodeType.Element);
                    // Both initializers replace this static map on every run, so it reflects
                    // whichever queue was initialized last.
                    CapabilityModel.PCNameSpaces = navigator.GetNamespacesInScope(XmlNamespaceScope.All);
                }

                var printerCapabilitityXmlDoc = new XmlDocument();
                _xmlManager.LoadXml(printerCapabilitityXmlDoc, _printerCapabilitityXml);

                var printerTicketXmlDoc = new XmlDocument();
                _xmlManager.LoadXml(printerTicketXmlDoc, _printerTicketXml);

                // Both prefixes are read from the capabilities document and passed to every
                // feature.
                var hpnamespacePrefix = _commonUtil.GetNamespacePrefix(printerCapabilitityXmlDoc,
                    @"http://schemas.hp.com/ptpc/2006/1", @"hp");

                var ippnamespacePrefix = _commonUtil.GetNamespacePrefix(printerCapabilitityXmlDoc,
                    @"http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp", @"ipp");

                // Features below receive the ticket document exactly as aligned here; it is not
                // serialized and reloaded first.
                XmlDocumentManager.AlignNamespaces(printerCapabilitityXmlDoc, printerTicketXmlDoc);

                foreach (var feature in _features)
                {
                    // The persisted-ticket argument is null here, so features must work without
                    // one; they edit printerTicketXmlDoc directly, in enumeration order.
                    feature.UpdatePTPC(printerTicketXmlDoc, printerCapabilitityXmlDoc, null, nsDeclarationString, ippnamespacePrefix, hpnamespacePrefix);
                }

                var modifiedPrinterTicket = printerTicketXmlDoc.GetXml(); 
                // The ticket is parsed before the capabilities, so a failure in the second parse
                // leaves a new ticket beside the old capabilities element.
                PrinterTicketXml = _xElement.Parse(modifiedPrinterTicket);

                var modifiedPrinterCapability = printerCapabilitityXmlDoc.GetXml(); 
                PrinterCapabilityXml = _xElement.Parse(modifiedPrinterCapability);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown; properties not yet assigned keep their
                // previous values, which are null on a first run.
                _log.E(ex);
            }
        }

        public XElement PrinterCapabilityXml { get; private set; }
        public XElement PrinterTicketXml { get; private set; }
    }
}
