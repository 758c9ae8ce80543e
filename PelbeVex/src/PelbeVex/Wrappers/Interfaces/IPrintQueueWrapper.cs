/*
 * Presents one print queue through System.Printing types. It covers identity and configuration
 * properties, read-only condition flags, job creation and lookup, capability and ticket queries,
 * queue control and XPS writer creation. It is IDisposable and offers Commit and Refresh next to
 * settable members such as Comment, Location, Priority, ShareName and both print tickets.
 */
using System.Printing;
using System.Printing.IndexedProperties;
using System.Windows.Controls;
using System.Windows.Xps;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintQueueWrapper : IDisposable
    {
        string Name { get; }
        PrintSystemObject Parent { get; }
        PrintPropertyDictionary PropertiesCollection { get; }
        int AveragePagesPerMinute { get; }
        int ClientPrintSchemaVersion { get; }
        string Comment { get; set; }
        PrintJobSettings CurrentJobSettings { get; }
        PrintTicket DefaultPrintTicket { get; set; }
        int DefaultPriority { get; set; }
        string Description { get; }
        string FullName { get; }
        /// <summary>
        /// From here through IsXpsDevice every flag is a get-only bool reporting one condition on
        /// its own, so several can be true together, such as IsPaused with IsInError.
        /// </summary>
        bool HasPaperProblem { get; }
        bool HasToner { get; }
        PrintServer HostingPrintServer { get; }
        bool InPartialTrust { get; set; }
        bool IsBidiEnabled { get; }
        bool IsBusy { get; }
        bool IsDevQueryEnabled { get; }
        bool IsDirect { get; }
        bool IsDoorOpened { get; }
        bool IsHidden { get; }
        bool IsInError { get; }
        bool IsInitializing { get; }
        bool IsIOActive { get; }
        bool IsManualFeedRequired { get; }
        bool IsNotAvailable { get; }
        bool IsOffline { get; }
        bool IsOutOfMemory { get; }
        bool IsOutOfPaper { get; }
        bool IsOutputBinFull { get; }
        bool IsPaperJammed { get; }
        bool IsPaused { get; }
        bool IsPendingDeletion { get; }
        bool IsPowerSaveOn { get; }
        bool IsPrinting { get; }
        bool IsProcessing { get; }
        bool IsPublished { get; }
        bool IsQueued { get; }
        bool IsRawOnlyEnabled { get; }
        bool IsServerUnknown { get; }
        bool IsShared { get; }
        bool IsTonerLow { get; }
        bool IsWaiting { get; }
        bool IsWarmingUp { get; }
        bool IsXpsDevice { get; }
        bool KeepPrintedJobs { get; }
        string Location { get; set; }
        bool NeedUserIntervention { get; }
        int NumberOfJobs { get; }
        bool PagePunt { get; }
        /// <summary>
        /// Unlike the condition flags above, PrintingIsCancelled can be set as well as read.
        /// </summary>
        bool PrintingIsCancelled { get; set; }
        int Priority { get; set; }
        PrintQueueAttributes QueueAttributes { get; }
        /// <summary>
        /// QueueDriver is the only member typed as another wrapper interface; the server, port,
        /// processor and tickets stay raw System.Printing types.
        /// </summary>
        IPrintDriverWrapper QueueDriver { get; set; }
        PrintPort QueuePort { get; set; }
        PrintProcessor QueuePrintProcessor { get; set; }
        PrintQueueStatus QueueStatus { get; }
        bool ScheduleCompletedJobsFirst { get; }
        string SeparatorFile { get; set; }
        string ShareName { get; set; }
        int StartTimeOfDay { get; set; }
        int UntilTimeOfDay { get; set; }
        PrintTicket UserPrintTicket { get; set; }

        void Commit();
        void Refresh();
        /// <summary>
        /// There are five AddJob overloads: no arguments, a name, a name with a PrintTicket, and a
        /// name with a document path and fastCopy, with or without a ticket.
        /// </summary>
        PrintSystemJobInfo AddJob();
        PrintSystemJobInfo AddJob(string jobName);
        PrintSystemJobInfo AddJob(string jobName, PrintTicket printTicket);
        PrintSystemJobInfo AddJob(string jobName, string documentPath, bool fastCopy);
        PrintSystemJobInfo AddJob(string jobName, string documentPath, bool fastCopy, PrintTicket printTicket);
        PrintSystemJobInfo GetJob(int jobId);
        /// <summary>
        /// Capabilities come either as a PrintCapabilities object or as XML in a MemoryStream, and
        /// each form has an overload that also takes a PrintTicket.
        /// </summary>
        PrintCapabilities GetPrintCapabilities();
        PrintCapabilities GetPrintCapabilities(PrintTicket printTicket);
        MemoryStream GetPrintCapabilitiesAsXml();
        MemoryStream GetPrintCapabilitiesAsXml(PrintTicket printTicket);
        PrintJobInfoCollection GetPrintJobInfoCollection();
        /// <summary>
        /// Takes a base ticket and a delta ticket, optionally with a PrintTicketScope, and returns
        /// the fully qualified System.Printing.ValidationResult.
        /// </summary>
        System.Printing.ValidationResult MergeAndValidatePrintTicket(PrintTicket basePrintTicket, PrintTicket deltaPrintTicket);
        System.Printing.ValidationResult MergeAndValidatePrintTicket(PrintTicket basePrintTicket, PrintTicket deltaPrintTicket, PrintTicketScope scope);
        void Pause();
        void Purge();
        void Resume();
        /// <summary>
        /// Every CreateXpsDocumentWriter overload passes size, imageable area and page range
        /// arguments by ref, so the called code can assign new values into the caller's variables.
        /// </summary>
        XpsDocumentWriter CreateXpsDocumentWriter(ref double width, ref double height);
        XpsDocumentWriter CreateXpsDocumentWriter(ref PrintDocumentImageableArea documentImageableArea);
        XpsDocumentWriter CreateXpsDocumentWriter(ref PrintDocumentImageableArea documentImageableArea, ref PageRangeSelection pageRangeSelection, ref PageRange pageRange);
        XpsDocumentWriter CreateXpsDocumentWriter(string jobDescription, ref PrintDocumentImageableArea documentImageableArea);
        XpsDocumentWriter CreateXpsDocumentWriter(string jobDescription, ref PrintDocumentImageableArea documentImageableArea, ref PageRangeSelection pageRangeSelection, ref PageRange pageRange);
    }
}
