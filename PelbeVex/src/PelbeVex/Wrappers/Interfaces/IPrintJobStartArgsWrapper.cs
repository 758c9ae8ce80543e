/*
 * Gives a job-start handler a Deferral, a call to skip system rendering, and the printer.
 */
using Windows.Foundation;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintJobStartArgsWrapper
    {
        Deferral GetDeferral();
        void SetSkipSystemRendering();
        IIppPrintDeviceWrapper Printer { get; }
    }
}
