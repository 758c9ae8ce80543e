/*
 * Builds the capability and print-ticket models from an extension event's XML. It also stores a
 * reduced capabilities document in the QPB property bag. Initialize does the saving first and then
 * creates both models from the same XML elements. UnInitialize releases nothing. The two models
 * stay readable afterwards until Initialize is called again.
 */
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PrintSchemaAggregation : IPrintSchemaAggregation
    {
        public ICapabilityModel CapabilityModel { get; private set; }
        public IPrintTicketModel TicketModel { get; private set; }

        public PrintSchemaAggregation(IPSALogger logger, IStringWrapper s)
        {
            _log = logger;
            _string = s;
        }

        public void Initialize(IPrinterExtensionEventArgsBase args)
        {

            SaveCapability(args);
            CapabilityModel = new CapabilityModel(_log, args.PrinterCapabilityXml);
            TicketModel = new PrintTicketModel(_log, args.PrinterTicketXml);
        }

        /// <summary>
        /// Copies only the root of the capabilities document and keeps just two features. The
        /// XElement copy is detached from the source, and RemoveNodes keeps its attributes and
        /// namespace declarations but drops every child.
        /// </summary>
        private void SaveCapability(IPrinterExtensionEventArgsBase args)
        {
            XElement featureList = new(args.PrinterCapabilityXml);
            featureList.RemoveNodes();
            // Features are matched on the text of their name attribute against the prefixed form
            // of the name. If a feature is absent, FirstOrDefault yields null, and XElement.Add
            // ignores null, so the stored document then has fewer children.
            featureList.Add(args.PrinterCapabilityXml.Elements(PSNS.Psf.Feature).FirstOrDefault(x => _string.Equals(x.Attribute("name")?.Value, PSNS.XNameToPrefixName(PSNS.Psk.PageMediaSize), StringComparison.CurrentCulture)));
            featureList.Add(args.PrinterCapabilityXml.Elements(PSNS.Psf.Feature).FirstOrDefault(x => _string.Equals(x.Attribute("name")?.Value, PSNS.XNameToPrefixName(PSNS.Ns0000.JobUserResolution), StringComparison.CurrentCulture)));
            args.PropertyBags.QPB.CapabilityXML = featureList;
        }

        public void UnInitialize()
        {

        }

        private readonly IPSALogger _log;
        private readonly IStringWrapper _string;
    }
}
