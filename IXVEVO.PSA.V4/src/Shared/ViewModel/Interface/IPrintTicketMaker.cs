/*
 * Print ticket builder. GenerateTicket returns an XElement, with isSave defaulting to false.
 * SpecialCaseForJobAccountId takes an existing ticket element.
 */
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IPrintTicketMaker
    {
        void Initialize(IPrinterExtensionEventArgsBase args);

        void UnInitialize();

        XElement GenerateTicket(bool isSave = false);

        void SpecialCaseForJobAccountId(XElement xElementPt);
    }
}
