using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Writes ticket and capability XML to log files when logging is enabled.
    /// </summary>
    public interface IPrintSchemaTicketLogger
    {
        /// <summary>
        /// Gets the log directory path.
        /// </summary>
        /// <value>The root path.</value>
        string RootPath { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable logging].
        /// </summary>
        /// <value> <c>true</c> if [enable logging]; otherwise, <c>false</c>. </value>
        bool EnableLogging { get; set; }

        /// <summary>
        /// callername is filled in by the compiler and tags the log with the calling member.
        /// </summary>
        void LogPrintSchemaCapabilities(XElement capabilities, string logStamp = "", [System.Runtime.CompilerServices.CallerMemberName] string callername = "");

         /// <summary>
         /// Capabilities are optional and may be logged next to the ticket.
         /// </summary>
         void LogPrintSchemaTicket(XElement printSchemaTicket, XElement capabilities = null, string logStamp = "", [System.Runtime.CompilerServices.CallerMemberName] string callername = "");
    }
}
