/*
 * Exposes only the IPP print device of an extension session.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintSupportExtensionSessionWrapper
    {
        IIppPrintDeviceWrapper Printer { get; }
    }
}
