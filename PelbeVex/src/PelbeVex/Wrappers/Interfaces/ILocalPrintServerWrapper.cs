/*
 * Wraps a System.Printing local print server. Its settings are exposed as properties, and Commit
 * and Refresh exchange them with the server. Other calls find, install, connect to and disconnect
 * from print queues, and they return queue wrappers rather than PrintQueue objects.
 */
using System;
using System.Printing;
using System.Printing.IndexedProperties;
using System.Threading;

namespace PelbeVex.Wrappers.Interfaces;

public interface ILocalPrintServerWrapper : IDisposable
{
    string Name { get; }
    PrintSystemObject Parent { get; }
    /// <summary>
    /// The raw property collection, alongside the typed properties that follow.
    /// </summary>
    PrintPropertyDictionary PropertiesCollection { get; }
    bool BeepEnabled { get; set; }
    ThreadPriority DefaultPortThreadPriority { get; }
    ThreadPriority DefaultSchedulerPriority { get; }
    /// <summary>
    /// A settable path to the server's spool folder.
    /// </summary>
    string DefaultSpoolDirectory { get; set; }
    PrintServerEventLoggingTypes EventLog { get; set; }
    int MajorVersion { get; }
    int MinorVersion { get; }
    bool NetPopup { get; set; }
    ThreadPriority PortThreadPriority { get; set; }
    bool RestartJobOnPoolEnabled { get; set; }
    int RestartJobOnPoolTimeout { get; set; }
    ThreadPriority SchedulerPriority { get; set; }
    byte SubSystemVersion { get; }
    /// <summary>
    /// Settable as well as readable, whereas GetDefaultPrintQueue only reads.
    /// </summary>
    IPrintQueueWrapper DefaultPrintQueue { get; set; }

    /// <summary>
    /// Counterpart of Refresh: in System.Printing, Commit writes local property changes to the
    /// server and Refresh reloads the values from it.
    /// </summary>
    void Commit();
    void Refresh();

    /// <summary>
    /// Opens one queue by name; the next overload loads only the listed properties.
    /// </summary>
    IPrintQueueWrapper GetPrintQueue(string printQueueName);
    IPrintQueueWrapper GetPrintQueue(string printQueueName, string[] propertiesFilter);
    IPrintQueueCollectionWrapper GetLocalAndConnectionPrintQueues();
    /// <summary>
    /// Enumerates queues; the overloads narrow the result by queue type flags, by which properties
    /// to load, or by both.
    /// </summary>
    IPrintQueueCollectionWrapper GetPrintQueues();
    IPrintQueueCollectionWrapper GetPrintQueues(EnumeratedPrintQueueTypes[] enumerationFlag);
    IPrintQueueCollectionWrapper GetPrintQueues(PrintQueueIndexedProperty[] propertiesFilter);
    IPrintQueueCollectionWrapper GetPrintQueues(PrintQueueIndexedProperty[] propertiesFilter, EnumeratedPrintQueueTypes[] enumerationFlag);
    IPrintQueueCollectionWrapper GetPrintQueues(string[] propertiesFilter);
    IPrintQueueCollectionWrapper GetPrintQueues(string[] propertiesFilter, EnumeratedPrintQueueTypes[] enumerationFlag);
    /// <summary>
    /// Installs a queue from a name, driver, ports and print processor; the overloads differ in how
    /// the initial settings are given. The options are a property dictionary, attributes only,
    /// attributes with one string property and priorities, or attributes with share, comment,
    /// location, separator file and priorities.
    /// </summary>
    IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames, string printProcessorName, PrintPropertyDictionary initialParameters);
    IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames, string printProcessorName, PrintQueueAttributes printQueueAttributes);
    IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames, string printProcessorName, PrintQueueAttributes printQueueAttributes, PrintQueueStringProperty printQueueProperty, int printQueuePriority, int printQueueDefaultPriority);
    IPrintQueueWrapper InstallPrintQueue(string printQueueName, string driverName, string[] portNames, string printProcessorName, PrintQueueAttributes printQueueAttributes, string printQueueShareName, string printQueueComment, string printQueueLocation, string printQueueSeparatorFile, int printQueuePriority, int printQueueDefaultPriority);
    /// <summary>
    /// Connect and disconnect each take either a queue wrapper or a queue path, and report the
    /// outcome as a bool.
    /// </summary>
    bool ConnectToPrintQueue(IPrintQueueWrapper printer);
    bool ConnectToPrintQueue(string printQueuePath);
    bool DisconnectFromPrintQueue(IPrintQueueWrapper printer);
    bool DisconnectFromPrintQueue(string printQueuePath);
    IPrintQueueWrapper GetDefaultPrintQueue();
}
