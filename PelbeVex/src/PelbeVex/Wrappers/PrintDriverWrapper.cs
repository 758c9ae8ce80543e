/*
 * Forwards name, parent, property collection, Commit, Refresh and Dispose to one System.Printing
 * PrintDriver.
 */
using PelbeVex.Wrappers.Interfaces;

using System.Printing;
using System.Printing.IndexedProperties;

namespace PelbeVex.Wrappers
{
    public class PrintDriverWrapper : IPrintDriverWrapper, System.IDisposable
    {
        /// <summary>
        /// Internal so PrintQueueWrapper can unwrap it when a driver wrapper is assigned to a
        /// queue's QueueDriver.
        /// </summary>
        internal readonly PrintDriver _printDriver;

        public PrintDriverWrapper(PrintDriver printDriver)
        {
            _printDriver = printDriver;
        }

        public string Name 
            => _printDriver.Name;

        public PrintSystemObject Parent
            => _printDriver.Parent;

        public PrintPropertyDictionary PropertiesCollection
            => _printDriver.PropertiesCollection;

        public void Commit()
            => _printDriver.Commit();

        public void Refresh()
            => _printDriver.Refresh();

        public void Dispose()
            => _printDriver.Dispose();
    }
}
