/*
 * Puts the machine's local print server behind ILocalPrintServerWrapper. Each constructor creates
 * one System.Printing LocalPrintServer, and the wrapper keeps it for its whole lifetime.
 * Properties read or write that object directly. Methods that return queues wrap each result in a
 * new PrintQueueWrapper or PrintQueueCollectionWrapper. Methods that accept an IPrintQueueWrapper
 * cast it back to PrintQueueWrapper to reach the PrintQueue inside. Under System.Printing,
 * property setters only change the in-memory object until Commit writes them to the spooler, and
 * Refresh reloads them from it.
 */
using System.Printing;
using System.Printing.IndexedProperties;
using System.Threading;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class LocalPrintServerWrapper : ILocalPrintServerWrapper
    {
        /// <summary>
        /// This is the only server object the wrapper uses, and Dispose releases it. Nothing here
        /// recreates it, so the wrapper cannot be used after Dispose.
        /// </summary>
        private readonly LocalPrintServer _localPrintServer;

        public LocalPrintServerWrapper() => _localPrintServer = new LocalPrintServer();

        /// <summary>
        /// The filter limits which server properties are initialized when the object is built, so
        /// unlisted properties are not loaded.
        /// </summary>
        public LocalPrintServerWrapper(LocalPrintServerIndexedProperty[] propertiesFilter) =>
            _localPrintServer = new LocalPrintServer(propertiesFilter);

        /// <summary>
        /// The access level is fixed here for the object's lifetime, and nothing in the wrapper
        /// changes it later.
        /// </summary>
        public LocalPrintServerWrapper(LocalPrintServerIndexedProperty[] propertiesFilter,
            PrintSystemDesiredAccess desiredAccess) =>
            _localPrintServer = new LocalPrintServer(propertiesFilter, desiredAccess);

        public LocalPrintServerWrapper(PrintSystemDesiredAccess desiredAccess) =>
            _localPrintServer = new LocalPrintServer(desiredAccess);

        public LocalPrintServerWrapper(string[] propertiesFilter) =>
            _localPrintServer = new LocalPrintServer(propertiesFilter);

        public LocalPrintServerWrapper(string[] propertiesFilter, PrintSystemDesiredAccess desiredAccess) =>
            _localPrintServer = new LocalPrintServer(propertiesFilter, desiredAccess);

        public string Name => _localPrintServer.Name;
        public PrintSystemObject Parent => _localPrintServer.Parent;
        public PrintPropertyDictionary PropertiesCollection => _localPrintServer.PropertiesCollection;
        /// <summary>
        /// Like the other setters, this only changes the local object until Commit is called.
        /// </summary>
        public bool BeepEnabled
        {
            get => _localPrintServer.BeepEnabled;
            set => _localPrintServer.BeepEnabled = value;
        }
        public ThreadPriority DefaultPortThreadPriority => _localPrintServer.DefaultPortThreadPriority;
        public ThreadPriority DefaultSchedulerPriority => _localPrintServer.DefaultSchedulerPriority;
        public string DefaultSpoolDirectory
        {
            get => _localPrintServer.DefaultSpoolDirectory;
            set => _localPrintServer.DefaultSpoolDirectory = value;
        }
        public PrintServerEventLoggingTypes EventLog
        {
            get => _localPrintServer.EventLog;
            set => _localPrintServer.EventLog = value;
        }
        public int MajorVersion => _localPrintServer.MajorVersion;
        public int MinorVersion => _localPrintServer.MinorVersion;
        public bool NetPopup
        {
            get => _localPrintServer.NetPopup;
            set => _localPrintServer.NetPopup = value;
        }
        public ThreadPriority PortThreadPriority
        {
            get => _localPrintServer.PortThreadPriority;
            set => _localPrintServer.PortThreadPriority = value;
        }
        public bool RestartJobOnPoolEnabled
        {
            get => _localPrintServer.RestartJobOnPoolEnabled;
            set => _localPrintServer.RestartJobOnPoolEnabled = value;
        }
        public int RestartJobOnPoolTimeout
        {
            get => _localPrintServer.RestartJobOnPoolTimeout;
            set => _localPrintServer.RestartJobOnPoolTimeout = value;
        }
        public ThreadPriority SchedulerPriority
        {
            get => _localPrintServer.SchedulerPriority;
            set => _localPrintServer.SchedulerPriority = value;
        }
        public byte SubSystemVersion => _localPrintServer.SubSystemVersion;
        /// <summary>
        /// Every read builds a new PrintQueueWrapper, so two reads give two distinct wrapper
        /// instances. The setter only accepts a PrintQueueWrapper, because any other
        /// IPrintQueueWrapper implementation fails the cast.
        /// </summary>
        public IPrintQueueWrapper DefaultPrintQueue
        {
            get => new PrintQueueWrapper(_localPrintServer.DefaultPrintQueue);
            set => _localPrintServer.DefaultPrintQueue = ((PrintQueueWrapper)value)._printQueue;
        }

        /// <summary>
        /// Sends property values changed through the setters to the print server. Refresh instead
        /// discards them by reloading the server's current values.
        /// </summary>
        public void Commit() => _localPrintServer.Commit();
        public void Refresh() => _localPrintServer.Refresh();
        public void Dispose() => _localPrintServer.Dispose();

        /// <summary>
        /// Each call returns a new wrapper around the queue that LocalPrintServer looks up by name.
        /// </summary>
        public IPrintQueueWrapper GetPrintQueue(string printQueueName) =>
            new PrintQueueWrapper(_localPrintServer.GetPrintQueue(printQueueName));

        public IPrintQueueWrapper GetPrintQueue(string printQueueName, string[] propertiesFilter) =>
            new PrintQueueWrapper(_localPrintServer.GetPrintQueue(printQueueName, propertiesFilter));

        /// <summary>
        /// The overloads differ only in the filter and enumeration arguments they pass through, and
        /// each result is wrapped in a new collection wrapper.
        /// </summary>
        public IPrintQueueCollectionWrapper GetPrintQueues() =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues());

        public IPrintQueueCollectionWrapper GetPrintQueues(EnumeratedPrintQueueTypes[] enumerationFlag) =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(enumerationFlag));

        public IPrintQueueCollectionWrapper GetPrintQueues(PrintQueueIndexedProperty[] propertiesFilter) =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(propertiesFilter));

        public IPrintQueueCollectionWrapper GetPrintQueues(PrintQueueIndexedProperty[] propertiesFilter,
            EnumeratedPrintQueueTypes[] enumerationFlag) =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(propertiesFilter, enumerationFlag));

        public IPrintQueueCollectionWrapper GetPrintQueues(string[] propertiesFilter) =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(propertiesFilter));

        public IPrintQueueCollectionWrapper GetPrintQueues(string[] propertiesFilter,
            EnumeratedPrintQueueTypes[] enumerationFlag) =>
            new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(propertiesFilter, enumerationFlag));

        /// <summary>
        /// The InstallPrintQueue overloads forward every argument unchanged and wrap the new queue
        /// that LocalPrintServer returns.
        /// </summary>
        public IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames,
            string printProcessorName, PrintPropertyDictionary initialParameters) =>
            new PrintQueueWrapper(_localPrintServer.InstallPrintQueue(printQueueName, driverName, portNames,
                printProcessorName, initialParameters));

        public IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames,
            string printProcessorName, PrintQueueAttributes printQueueAttributes) =>
            new PrintQueueWrapper(_localPrintServer.InstallPrintQueue(printQueueName, driverName, portNames,
                printProcessorName, printQueueAttributes));

        public IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames,
            string printProcessorName, PrintQueueAttributes printQueueAttributes,
            PrintQueueStringProperty printQueueProperty, int printQueuePriority, int printQueueDefaultPriority) =>
            new PrintQueueWrapper(_localPrintServer.InstallPrintQueue(printQueueName, driverName, portNames,
                printProcessorName, printQueueAttributes, printQueueProperty, printQueuePriority,
                printQueueDefaultPriority));

        public IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames,
            string printProcessorName, PrintQueueAttributes printQueueAttributes, string printQueueShareName,
            string printQueueComment, string printQueueLocation, string printQueueSeparatorFile,
            int printQueuePriority, int printQueueDefaultPriority) =>
            new PrintQueueWrapper(_localPrintServer.InstallPrintQueue(printQueueName, driverName, portNames,
                printProcessorName, printQueueAttributes, printQueueShareName, printQueueComment, printQueueLocation,
                printQueueSeparatorFile, printQueuePriority, printQueueDefaultPriority));


        /// <summary>
        /// As with the DefaultPrintQueue setter, printer must be a PrintQueueWrapper so that its
        /// inner PrintQueue can be handed over.
        /// </summary>
        public bool ConnectToPrintQueue(IPrintQueueWrapper printer) =>
            _localPrintServer.ConnectToPrintQueue(((PrintQueueWrapper)printer)._printQueue);

        public bool ConnectToPrintQueue(string printQueuePath) =>
            _localPrintServer.ConnectToPrintQueue(printQueuePath);

        public bool DisconnectFromPrintQueue(IPrintQueueWrapper printer) =>
            _localPrintServer.DisconnectFromPrintQueue(((PrintQueueWrapper)printer)._printQueue);

        public bool DisconnectFromPrintQueue(string printQueuePath) =>
            _localPrintServer.DisconnectFromPrintQueue(printQueuePath);

        /// <summary>
        /// This calls the static LocalPrintServer.GetDefaultPrintQueue, not _localPrintServer. So
        /// the filter and access level given to this wrapper's constructor play no part in the
        /// lookup.
        /// </summary>
        public IPrintQueueWrapper GetDefaultPrintQueue() =>
            new PrintQueueWrapper(LocalPrintServer.GetDefaultPrintQueue());

        public IPrintQueueCollectionWrapper GetLocalAndConnectionPrintQueues()
        {
            // Both flags are passed in one array, so the result holds queues installed locally and
            // connections to shared queues together.
            return new PrintQueueCollectionWrapper(_localPrintServer.GetPrintQueues(
                [
                    EnumeratedPrintQueueTypes.Local,
                    EnumeratedPrintQueueTypes.Connections
                ]
            ));
        }
    }
}
