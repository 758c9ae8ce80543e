/*
 * Contract for updating a named printer's capabilities from BIDI data, returning a bool.
 */
using BIDIManager.Templates;

namespace PDCManager.Interfaces
{
    public interface IPdcHandler
    {
        bool UpdatePdc(string strPrinterName, BidiDataTemplate ippBidiData);
    }
}
