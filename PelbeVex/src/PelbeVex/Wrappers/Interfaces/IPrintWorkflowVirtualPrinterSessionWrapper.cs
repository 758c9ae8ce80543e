/*
 * Exposes only the IPP print device of a virtual printer session.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintWorkflowVirtualPrinterSessionWrapper
    {
        IIppPrintDeviceWrapper Printer { get; }
    }
}
