/*
 * Context passed through the settings UI: capability and ticket XML, property bags, bidi values,
 * queue name, session, workflow ticket and persistence manager. SetPrinterTicketXml takes a
 * context explicitly besides the ticket XML and returns a scaling node string and custom size XML
 * through out parameters.
 */
using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IPrinterExtensionEventArgsBase
    {
        XElement PrinterCapabilityXml { get; set; }
        XElement PrinterTicketXml { get; set; }
        IPrinterPropertyBags PropertyBags { get; set; }
        IBidiValueBag BidiValues { get; }
        string QueueName { get; }
        ISettingsUISessionWrapper Session { get; set; }
        IWorkflowPTWrapper PrintTicket { get; set; }
        IPersistenceManager PersistenceManager { get; }

        void SetPrinterTicketXml(IPrinterExtensionEventArgsBase printerExtensionContext, XElement printerTicketXml, out string scalingNode, out XElement customSizeXml);
    }
}
