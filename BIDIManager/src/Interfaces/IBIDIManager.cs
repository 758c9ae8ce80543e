/*
 * Contract for a printer bidi manager covering setup with an IPP device wrapper, bidi data
 * retrieval, status check and device id.
 */
using BIDIManager.Templates;
using PelbeVex.Wrappers.Interfaces;

namespace BIDIManager.Interfaces
{
    public interface IBIDIManager
    {
        BidiDataTemplate GetDeviceIPPBidi(bool isDump = false);

        void Initialize(IIppPrintDeviceWrapper printer);

        bool CheckPrinterStatus();

        string GetPrinterDeviceId();
    }
}
