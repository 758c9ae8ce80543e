/*
 * Holds a print support extension session and exposes its printer through an IPP device wrapper
 * that is built and initialized once in the constructor.
 */
using Windows.Graphics.Printing.PrintSupport;

using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{

    public class PrintSupportExtensionSessionWrapper : IPrintSupportExtensionSessionWrapper
    {
        private readonly Interfaces.IIppPrintDeviceWrapper _printer;

        public PrintSupportExtensionSessionWrapper(PrintSupportExtensionSession session)
        {
            Session = session;
            // Built once here, so Printer returns the same wrapper instance for the life of the
            // session wrapper.
            _printer = new IppPrintDeviceWrapper();
            _printer.Initialize(session.Printer);
        }

        public PrintSupportExtensionSession Session { get; }

        public Interfaces.IIppPrintDeviceWrapper Printer => _printer;
    }
}
