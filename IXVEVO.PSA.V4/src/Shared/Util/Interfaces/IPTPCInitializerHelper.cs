/*
 * Internal contract exposing printer capability and ticket XML, with an Initialize step.
 */
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    internal interface IPTPCInitializerHelper
    {
        XElement PrinterCapabilityXml { get; }
        XElement PrinterTicketXml { get; }
        void Initialize();
    }
}
