/*
 * Builds the print ticket and print capabilities documents that the UI works with for one print
 * queue. Initialize reads both XML strings from the print ticket wrapper and stores the
 * capabilities root's in-scope namespaces in the static CapabilityModel.PCNameSpaces. It then
 * aligns namespaces between the two documents, passes the ticket through the persistence
 * workarounds, and lets each injected feature edit the ticket and capabilities in turn. After that
 * it marks the queue's first run and applies the driver-config step. The edited documents are
 * parsed into PrinterTicketXml and PrinterCapabilityXml, which stay unset until Initialize
 * completes, so callers must call it first.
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
    public class PTPCInitializerHelper : IPTPCInitializerHelper
    {
        private readonly IPtPersistenceWorkarounds _ptWorks;
        private readonly ICommonUtil _commonUtil;
        private readonly IWorkflowPTWrapper _printTicket;
        private readonly string _queueName;
        private readonly IPersistenceManager _persistenceManager;
        private readonly IEnumerable<IUIPTPCFeature> _features;
        private readonly IXElementWrapper _xElement;
        private readonly IPSALogger _log;
        private readonly IXmlManager _xmlManager;
        private readonly IDriverConfigFeatureApplier _driverConfigFeatureApplier;

        public PTPCInitializerHelper(IPtPersistenceWorkarounds ptWorks,
                                     ICommonUtil commonUtil,
                                     IWorkflowPTWrapper printTicket,
                                     string queueName,
                                     IPersistenceManager persistenceManager, IEnumerable<IUIPTPCFeature> features,
                                     IXElementWrapper xElement,
                                     IPSALogger log,
                                     IXmlManager xmlManager,
                                     IDriverConfigFeatureApplier driverConfigFeatureApplier) {
            _ptWorks = ptWorks;
            _commonUtil = commonUtil;
            _printTicket = printTicket;
            _queueName = queueName;
            _persistenceManager = persistenceManager;
            _features = features;
            _xElement = xElement;
            _log = log;
            _xmlManager = xmlManager;
            _driverConfigFeatureApplier = driverConfigFeatureApplier;
        }

        public void Initialize()
        {
            try
            {
                // Namespace declarations for the psk, psf and psk12 prefixes, handed as text,
                // unchanged, to every feature's UpdatePTPC.
                var nsDeclarationString =
                    @"xmlns:psk=""http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords"" xmlns:psf=""http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework"" xmlns:psk12=""http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12""";

                var _printerCapabilitityXml = _printTicket.GetCapabilitiesXml();
                var _printerTicketXml = _printTicket.GetXml();

                var xpathDoc = new XPathDocument(new StringReader(_printerCapabilitityXml));
                var navigator = xpathDoc.CreateNavigator();
                if (navigator != null)
                {
                    // Moves to the first element, the document root, so the map covers the
                    // declarations made there; because the scope is All, the built-in xml prefix
                    // is included too.
                    navigator.MoveToFollowing(XPathNodeType.Element);
                    CapabilityModel.PCNameSpaces = navigator.GetNamespacesInScope(XmlNamespaceScope.All);
                }

                var printerCapabilitityXmlDoc = new XmlDocument();
                _xmlManager.LoadXml(printerCapabilitityXmlDoc, _printerCapabilitityXml);

                var printerTicketXmlDoc = new XmlDocument();
                _xmlManager.LoadXml(printerTicketXmlDoc, _printerTicketXml);

                // This prefix and the IPP one below are looked up in the capabilities document,
                // not the ticket, and both are passed to every feature.
                var hpnamespacePrefix = _commonUtil.GetNamespacePrefix(printerCapabilitityXmlDoc,
                    @"http://schemas.hp.com/ptpc/2006/1", @"hp");

                var ippnamespacePrefix = _commonUtil.GetNamespacePrefix(printerCapabilitityXmlDoc,
                    @"http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp", @"ipp");

                // Runs before the ticket is serialized again, so the string handed to the
                // persistence workarounds carries the aligned namespaces.
                XmlDocumentManager.AlignNamespaces(printerCapabilitityXmlDoc, printerTicketXmlDoc);

                _printerTicketXml = printerTicketXmlDoc.GetXml();

                XmlDocument modifiedXmlDoc;
                _ptWorks.ModifyPrintTicketXmlPersistenceIssues(_printerTicketXml, _queueName, out modifiedXmlDoc);

                // The persisted ticket for this queue, read through the persistence manager's
                // indexer; features receive it alongside the live documents.
                var microsoftPt = (_persistenceManager)[_queueName];

                // Features run in enumeration order on the same two documents, so each one sees
                // the edits made by those before it.
                foreach (var feature in _features)
                {
                    feature.UpdatePTPC(modifiedXmlDoc, printerCapabilitityXmlDoc, microsoftPt, nsDeclarationString, ippnamespacePrefix, hpnamespacePrefix);
                }

                // Set only after every feature has run; an exception in any feature skips this
                // call.
                _persistenceManager.SetFirstRun(_queueName, true);

                // This edits modifiedXmlDoc, which is used for the exposed ticket; its
                // capability edits do reach PrinterCapabilityXml.
                _driverConfigFeatureApplier.DisableConfigFeatures(modifiedXmlDoc, printerCapabilitityXmlDoc);

                var modifiedPrinterTicket = modifiedXmlDoc.GetXml(); 
                // The ticket property is assigned before the capabilities one, so a failure while
                // parsing the capabilities leaves a new ticket beside an older or null
                // capabilities element.
                PrinterTicketXml = _xElement.Parse(modifiedPrinterTicket);

                var modifiedPrinterCapability = printerCapabilitityXmlDoc.GetXml(); 
                PrinterCapabilityXml = _xElement.Parse(modifiedPrinterCapability);
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, so Initialize never throws; properties
                // not yet reached keep their previous values.
                _log.E(ex);
            }
        }

        public XElement PrinterCapabilityXml { get; private set; }
        public XElement PrinterTicketXml { get; private set; }
    }
}
