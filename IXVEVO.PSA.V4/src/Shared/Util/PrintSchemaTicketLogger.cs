/*
 * Saves print ticket and capabilities XML to numbered files under a log directory when logging is
 * on. A ticket can be logged together with its capabilities, and both files then share one stamp
 * and caller name so the pair can be matched.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util
{
    public class PrintSchemaTicketLogger : Interfaces.IPrintSchemaTicketLogger
    {
        public string RootPath { get; private set; }
        public bool EnableLogging { get; set; }

        private readonly IStringWrapper _string;
        private int _pstLogCount = 0;

        private readonly string _printschematicketPathFormat = "";
        private readonly string _capabilitiesPathFormat = "";

        public PrintSchemaTicketLogger(string logDirectory, bool isLogEnabled, IStringWrapper stringWrapper, IDirectoryWrapper directoryWrapper, IPathWrapper pathWrapper)
        {
            RootPath = logDirectory;
            EnableLogging = isLogEnabled;
            _string = stringWrapper;

            // The directory is created only if logging is on at construction; turning
            // EnableLogging on later does not create it.
            if (!directoryWrapper.Exists(RootPath) && isLogEnabled) {
                directoryWrapper.CreateDirectory(RootPath);
            }

            // With stamp "3" and caller "Apply", the ticket file becomes
            // 3_print_schema_ticket_Apply.xml under RootPath; the placeholders are filled on each
            // call.
            _printschematicketPathFormat = pathWrapper.Combine(RootPath, "{0}_print_schema_ticket_{1}.xml");
            _capabilitiesPathFormat = pathWrapper.Combine(RootPath, "{0}_print_schema_capabilities_{1}.xml");
        }

        private int getNextIndex()
        {
            // Pre-increment, so the first generated stamp is 1; both log methods draw from this
            // one counter.
            return ++_pstLogCount;
        }

        public void LogPrintSchemaCapabilities(XElement capabilities, string logStamp = "", [CallerMemberName] string callername = "")
        {
            if (EnableLogging && capabilities != null) {
                if (_string.IsNullOrWhiteSpace(logStamp)) {
                    logStamp = getNextIndex().ToString();
                }
                if (_string.IsNullOrWhiteSpace(callername)) {
                    callername = "unknown";
                }
                capabilities.Save(_string.Format(_capabilitiesPathFormat, logStamp, callername));
            }
        }

        public void LogPrintSchemaTicket(XElement printSchemaTicket, XElement capabilities = null, string logStamp = "", [CallerMemberName] string callername = "")
        {
            if (EnableLogging && printSchemaTicket != null) {
                if (_string.IsNullOrWhiteSpace(logStamp)) {
                    logStamp = getNextIndex().ToString();
                }
                if (_string.IsNullOrWhiteSpace(callername)) {
                    callername = "unknown";
                }
                printSchemaTicket.Save(_string.Format(_printschematicketPathFormat, logStamp, callername));
                // Passes along the stamp already chosen, so no second index is drawn; a null
                // capabilities element writes nothing.
                LogPrintSchemaCapabilities(capabilities, logStamp, callername);
            }
        }
    }
}
