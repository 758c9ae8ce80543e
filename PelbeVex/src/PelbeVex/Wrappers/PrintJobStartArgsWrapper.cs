/*
 * Forwards deferral and skip-rendering calls to the job-starting event args and exposes the
 * event's printer through an IPP device wrapper.
 */
using Windows.Foundation;
using Windows.Graphics.Printing.Workflow;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PrintJobStartArgsWrapper : IPrintJobStartArgsWrapper
    {
        private readonly PrintWorkflowJobStartingEventArgs _args; 
        private readonly Interfaces.IIppPrintDeviceWrapper _printer;

        public PrintJobStartArgsWrapper(PrintWorkflowJobStartingEventArgs args)
        {
            _args = args;
            // The printer wrapper is built and initialized once here, so Printer returns the same
            // instance on every read.
            _printer = new IppPrintDeviceWrapper();
            _printer.Initialize(args.Printer);
        }

        public Interfaces.IIppPrintDeviceWrapper Printer => _printer;

        public Deferral GetDeferral()
            => _args.GetDeferral();

        public void SetSkipSystemRendering()
        {
            _args.SetSkipSystemRendering();
        }
    }
}
