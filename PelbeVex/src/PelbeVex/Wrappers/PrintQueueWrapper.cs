/*
 * Exposes a System.Printing PrintQueue through IPrintQueueWrapper and forwards property, job,
 * capability and queue-control calls to the one wrapped queue. Each constructor either adopts an
 * existing queue or opens one on a print server with a chosen schema version, property filter and
 * access rights. Property setters change only the local object until Commit writes them to the
 * print system, and Refresh reloads the values from it. The CreateXpsDocumentWriter members call
 * static PrintQueue overloads rather than the wrapped queue.
 */
using System.IO;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Xps;

using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PrintQueueWrapper : IPrintQueueWrapper
    {
        /// <summary>
        /// Internal so other wrappers in this assembly can reach the raw queue;
        /// PrintQueueCollectionWrapper.Add unwraps through it.
        /// </summary>
        internal readonly PrintQueue _printQueue;

        public PrintQueueWrapper(PrintQueue printQueue)
        {
            _printQueue = printQueue;
        }

        /// <summary>
        /// Opens the named queue on the given server without an explicit schema version, property
        /// filter or access rights.
        /// </summary>
        public PrintQueueWrapper(PrintServer printServer, string printQueueName)
        {
            _printQueue = new PrintQueue(printServer, printQueueName);
        }

        /// <summary>
        /// printSchemaVersion selects which Print Schema version the client uses for tickets and
        /// capabilities, and ClientPrintSchemaVersion reports it back.
        /// </summary>
        public PrintQueueWrapper(PrintServer printServer, string printQueueName, int printSchemaVersion)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, printSchemaVersion);
        }

        /// <summary>
        /// desiredAccess sets the rights requested when the queue is opened.
        /// </summary>
        public PrintQueueWrapper(PrintServer printServer, string printQueueName, int printSchemaVersion, PrintSystemDesiredAccess desiredAccess)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, printSchemaVersion, desiredAccess);
        }

        /// <summary>
        /// The property filter limits which properties the constructor initializes; properties
        /// outside the filter are not initialized.
        /// </summary>
        public PrintQueueWrapper(PrintServer printServer, string printQueueName, PrintQueueIndexedProperty[] propertyFilter)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, propertyFilter);
        }

        public PrintQueueWrapper(PrintServer printServer, string printQueueName, PrintQueueIndexedProperty[] propertyFilter, PrintSystemDesiredAccess desiredAccess)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, propertyFilter, desiredAccess);
        }

        public PrintQueueWrapper(PrintServer printServer, string printQueueName, PrintSystemDesiredAccess desiredAccess)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, desiredAccess);
        }

        /// <summary>
        /// Same filtering, with property names given as strings instead of indexed-property values.
        /// </summary>
        public PrintQueueWrapper(PrintServer printServer, string printQueueName, string[] propertyFilter)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, propertyFilter);
        }

        public PrintQueueWrapper(PrintServer printServer, string printQueueName, string[] propertyFilter, PrintSystemDesiredAccess desiredAccess)
        {
            _printQueue = new PrintQueue(printServer, printQueueName, propertyFilter, desiredAccess);
        }

        public string Name => _printQueue.Name;

        public PrintSystemObject Parent => _printQueue.Parent;

        public System.Printing.IndexedProperties.PrintPropertyDictionary PropertiesCollection => _printQueue.PropertiesCollection;

        public int AveragePagesPerMinute => _printQueue.AveragePagesPerMinute;

        public int ClientPrintSchemaVersion => _printQueue.ClientPrintSchemaVersion;

        /// <summary>
        /// Like every setter here, this changes only the local object; the print system sees the
        /// change on Commit.
        /// </summary>
        public string Comment { get => _printQueue.Comment; set => _printQueue.Comment = value; }

        public PrintJobSettings CurrentJobSettings => _printQueue.CurrentJobSettings;

        public PrintTicket DefaultPrintTicket { get => _printQueue.DefaultPrintTicket; set => _printQueue.DefaultPrintTicket = value; }

        public int DefaultPriority { get => _printQueue.DefaultPriority; set => _printQueue.DefaultPriority = value; }

        public string Description => _printQueue.Description;

        public string FullName => _printQueue.FullName;

        public bool HasPaperProblem => _printQueue.HasPaperProblem;

        public bool HasToner => _printQueue.HasToner;

        public PrintServer HostingPrintServer => _printQueue.HostingPrintServer;

        public bool InPartialTrust { get => _printQueue.InPartialTrust; set => _printQueue.InPartialTrust = value; }

        public bool IsBidiEnabled => _printQueue.IsBidiEnabled;

        public bool IsBusy => _printQueue.IsBusy;

        public bool IsDevQueryEnabled => _printQueue.IsDevQueryEnabled;

        public bool IsDirect => _printQueue.IsDirect;

        public bool IsDoorOpened => _printQueue.IsDoorOpened;

        public bool IsHidden => _printQueue.IsHidden;

        public bool IsInError => _printQueue.IsInError;

        public bool IsInitializing => _printQueue.IsInitializing;

        public bool IsIOActive => _printQueue.IsIOActive;

        public bool IsManualFeedRequired => _printQueue.IsManualFeedRequired;

        public bool IsNotAvailable => _printQueue.IsNotAvailable;

        public bool IsOffline => _printQueue.IsOffline;

        public bool IsOutOfMemory => _printQueue.IsOutOfMemory;

        public bool IsOutOfPaper => _printQueue.IsOutOfPaper;

        public bool IsOutputBinFull => _printQueue.IsOutputBinFull;

        public bool IsPaperJammed => _printQueue.IsPaperJammed;

        public bool IsPaused => _printQueue.IsPaused;

        public bool IsPendingDeletion => _printQueue.IsPendingDeletion;

        public bool IsPowerSaveOn => _printQueue.IsPowerSaveOn;

        public bool IsPrinting => _printQueue.IsPrinting;

        public bool IsProcessing => _printQueue.IsProcessing;

        public bool IsPublished => _printQueue.IsPublished;

        public bool IsQueued => _printQueue.IsQueued;

        public bool IsRawOnlyEnabled => _printQueue.IsRawOnlyEnabled;

        public bool IsServerUnknown => _printQueue.IsServerUnknown;

        public bool IsShared => _printQueue.IsShared;

        public bool IsTonerLow => _printQueue.IsTonerLow;

        public bool IsWaiting => _printQueue.IsWaiting;

        public bool IsWarmingUp => _printQueue.IsWarmingUp;

        public bool IsXpsDevice => _printQueue.IsXpsDevice;

        public bool KeepPrintedJobs => _printQueue.KeepPrintedJobs;

        public string Location { get => _printQueue.Location; set => _printQueue.Location = value; }

        public bool NeedUserIntervention => _printQueue.NeedUserIntervention;

        public int NumberOfJobs => _printQueue.NumberOfJobs;

        public bool PagePunt => _printQueue.PagePunt;

        public bool PrintingIsCancelled { get => _printQueue.PrintingIsCancelled; set => _printQueue.PrintingIsCancelled = value; }

        public int Priority { get => _printQueue.Priority; set => _printQueue.Priority = value; }

        public PrintQueueAttributes QueueAttributes => _printQueue.QueueAttributes;

        /// <summary>
        /// The getter builds a new PrintDriverWrapper on every read, so two reads give distinct
        /// wrapper objects. The setter accepts only a PrintDriverWrapper and throws
        /// InvalidCastException for any other implementation.
        /// </summary>
        public IPrintDriverWrapper QueueDriver 
        {
            get => new PrintDriverWrapper(_printQueue.QueueDriver);
            set=> _printQueue.QueueDriver = ((PrintDriverWrapper)value)._printDriver;
        }

        public PrintPort QueuePort { get => _printQueue.QueuePort; set => _printQueue.QueuePort = value; }

        public PrintProcessor QueuePrintProcessor { get => _printQueue.QueuePrintProcessor; set => _printQueue.QueuePrintProcessor = value; }

        public PrintQueueStatus QueueStatus => _printQueue.QueueStatus;

        public bool ScheduleCompletedJobsFirst => _printQueue.ScheduleCompletedJobsFirst;

        public string SeparatorFile { get => _printQueue.SeparatorFile; set => _printQueue.SeparatorFile = value; }

        public string ShareName { get => _printQueue.ShareName; set => _printQueue.ShareName = value; }

        /// <summary>
        /// StartTimeOfDay counts minutes after midnight UTC, so 480 means 08:00 UTC.
        /// </summary>
        public int StartTimeOfDay { get => _printQueue.StartTimeOfDay; set => _printQueue.StartTimeOfDay = value; }

        /// <summary>
        /// Same units as StartTimeOfDay: with a start of 480 and an until of 1020, jobs print
        /// between 08:00 and 17:00 UTC.
        /// </summary>
        public int UntilTimeOfDay { get => _printQueue.UntilTimeOfDay; set => _printQueue.UntilTimeOfDay = value; }

        public PrintTicket UserPrintTicket { get => _printQueue.UserPrintTicket; set => _printQueue.UserPrintTicket = value; }

        /// <summary>
        /// Sends uncommitted property changes to the print system.
        /// </summary>
        public void Commit()
            => _printQueue.Commit();

        /// <summary>
        /// Replaces local values with the print system's current ones, dropping any uncommitted
        /// changes.
        /// </summary>
        public void Refresh()
            => _printQueue.Refresh();

        /// <summary>
        /// Disposes the wrapped queue, after which this wrapper must not be used.
        /// </summary>
        public void Dispose()
            => _printQueue.Dispose();

        /// <summary>
        /// Adds a job with no document attached; the caller writes the content through the returned
        /// job info's stream.
        /// </summary>
        public PrintSystemJobInfo AddJob()
            => _printQueue.AddJob();

        public PrintSystemJobInfo AddJob(string jobName)
            => _printQueue.AddJob(jobName);

        public PrintSystemJobInfo AddJob(string jobName, PrintTicket printTicket)
            => _printQueue.AddJob(jobName,printTicket);
            
        /// <summary>
        /// With fastCopy true, the file is spooled without page-by-page progress feedback and
        /// without first checking that it is valid XPS.
        /// </summary>
        public PrintSystemJobInfo AddJob(string jobName, string documentPath, bool fastCopy)
            => _printQueue.AddJob(jobName,documentPath,fastCopy);
            
        public PrintSystemJobInfo AddJob(string jobName, string documentPath, bool fastCopy, PrintTicket printTicket)
            => _printQueue.AddJob(jobName, documentPath, fastCopy, printTicket);
            
        /// <summary>
        /// Looks up an existing job on this queue by its spooler job id.
        /// </summary>
        public PrintSystemJobInfo GetJob(int jobId)
            => _printQueue.GetJob(jobId);

        public PrintCapabilities GetPrintCapabilities()
            => _printQueue.GetPrintCapabilities();
            
        /// <summary>
        /// Reports capabilities under the constraints of the given ticket rather than the queue
        /// defaults.
        /// </summary>
        public PrintCapabilities GetPrintCapabilities(PrintTicket printTicket)
            => _printQueue.GetPrintCapabilities(printTicket);

        public MemoryStream GetPrintCapabilitiesAsXml()
            => _printQueue.GetPrintCapabilitiesAsXml();

        public MemoryStream GetPrintCapabilitiesAsXml(PrintTicket printTicket)
            => _printQueue.GetPrintCapabilitiesAsXml(printTicket);

        public PrintJobInfoCollection GetPrintJobInfoCollection()
            => _printQueue.GetPrintJobInfoCollection();

        /// <summary>
        /// Settings in deltaPrintTicket override those in basePrintTicket, and the merged ticket is
        /// checked against what the queue supports. The result holds the validated ticket and
        /// whether conflicts were found.
        /// </summary>
        public System.Printing.ValidationResult MergeAndValidatePrintTicket(PrintTicket basePrintTicket, PrintTicket deltaPrintTicket)
            => _printQueue.MergeAndValidatePrintTicket(basePrintTicket, deltaPrintTicket);

        /// <summary>
        /// scope limits the merge to job, document or page settings.
        /// </summary>
        public System.Printing.ValidationResult MergeAndValidatePrintTicket(PrintTicket basePrintTicket, PrintTicket deltaPrintTicket, PrintTicketScope scope)
            => _printQueue.MergeAndValidatePrintTicket(basePrintTicket, deltaPrintTicket, scope);

        public void Pause()
            => _printQueue.Pause();

        /// <summary>
        /// Removes every job from the queue, not only those submitted through this wrapper.
        /// </summary>
        public void Purge()
            => _printQueue.Purge();

        public void Resume()
            => _printQueue.Resume();

        /// <summary>
        /// Static overload: it opens a print dialog for the user to pick a printer, and width and
        /// height come back holding the imageable size that was chosen.
        /// </summary>
        public XpsDocumentWriter CreateXpsDocumentWriter(ref double width, ref double height)
            => PrintQueue.CreateXpsDocumentWriter(ref width, ref height);

        /// <summary>
        /// The imageable-area argument is filled in from the dialog's selection.
        /// </summary>
        public XpsDocumentWriter CreateXpsDocumentWriter(ref PrintDocumentImageableArea documentImageableArea)
            => PrintQueue.CreateXpsDocumentWriter(ref documentImageableArea);
            

        /// <summary>
        /// Page range selection and page range also come back from the dialog.
        /// </summary>
        public XpsDocumentWriter CreateXpsDocumentWriter(ref PrintDocumentImageableArea documentImageableArea, ref PageRangeSelection pageRangeSelection, ref PageRange pageRange)
            => PrintQueue.CreateXpsDocumentWriter(ref documentImageableArea, ref pageRangeSelection, ref pageRange);
            

        /// <summary>
        /// jobDescription names the job as it appears in the print queue.
        /// </summary>
        public XpsDocumentWriter CreateXpsDocumentWriter(string jobDescription, ref PrintDocumentImageableArea documentImageableArea)
            => PrintQueue.CreateXpsDocumentWriter(jobDescription,ref documentImageableArea);
            

        public XpsDocumentWriter CreateXpsDocumentWriter(string jobDescription, ref PrintDocumentImageableArea documentImageableArea, ref PageRangeSelection pageRangeSelection, ref PageRange pageRange)
            => PrintQueue.CreateXpsDocumentWriter(jobDescription, ref documentImageableArea, ref pageRangeSelection, ref pageRange);
            
    }
}
