/*
 * Pairs the print capability model with the print ticket model, with Initialize and UnInitialize
 * around their use.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    public interface IPrintSchemaAggregation
    {
        ICapabilityModel CapabilityModel { get; }
        IPrintTicketModel TicketModel { get; }

        void Initialize(IPrinterExtensionEventArgsBase args);
        void UnInitialize();
    }
}
