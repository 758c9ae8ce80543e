/*
 * Gives a settings UI session the source app's name, version, package family and id, the IPP
 * device, the print ticket and a way to replace it, and a window handle as a ulong.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface ISettingsUISessionWrapper
    {
        string SourceAppDisplayName { get; }
        string SourceAppVersion { get; }
        string SourceAppPackageFamilyName { get; }
        string SourceAppId { get; }
        IIppPrintDeviceWrapper IppPrintDevice { get; }

        void UpdatePrintTicket(IWorkflowPTWrapper printTicket);
        IWorkflowPTWrapper PrintTicket { get; }
        ulong HwndValue { get; }
    }
}
