/*
 * Presents a System.Printing PrintQueueCollection as a sequence of IPrintQueueWrapper objects. The
 * collection is either adopted as given or built by enumerating a print server's queues with a
 * property filter and optional queue-type flags.
 */
using System.Collections;
using System.Collections.Generic;
using System.Printing;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PrintQueueCollectionWrapper : IPrintQueueCollectionWrapper
    {
        private readonly PrintQueueCollection _collection;

        public PrintQueueCollectionWrapper(PrintQueueCollection collection)
        {
            _collection = collection;
        }
        public PrintQueueCollectionWrapper(PrintServer printServer, string[] propertyFilter)
        {
            _collection = new PrintQueueCollection(printServer, propertyFilter);
        }

        public PrintQueueCollectionWrapper(PrintServer printServer, string[] propertyFilter, EnumeratedPrintQueueTypes[] enumerationFlag)
        {
            _collection = new PrintQueueCollection(printServer, propertyFilter, enumerationFlag);
        }        

        /// <summary>
        /// Reads the static PrintQueueCollection.SyncRoot, so every instance shares that one lock
        /// object.
        /// </summary>
        public object SyncRoot => PrintQueueCollection.SyncRoot;

        public void Add(IPrintQueueWrapper printObject)
        {
            // Unwraps through PrintQueueWrapper's internal field, so passing any other
            // IPrintQueueWrapper implementation throws InvalidCastException.
            _collection.Add(((PrintQueueWrapper)printObject)._printQueue);
        }

        /// <summary>
        /// Each pass wraps the queues anew, so enumerating twice yields different wrapper objects
        /// for the same queues.
        /// </summary>
        public IEnumerator<IPrintQueueWrapper> GetEnumerator()
        {
            foreach (PrintQueue printQueue in _collection)
            {
                yield return new PrintQueueWrapper(printQueue);
            }
        }

        public IEnumerator GetNonGenericEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region IDisposable
        /// <summary>
        /// Disposes the underlying collection; the wrapper should not be enumerated afterwards.
        /// </summary>
        public void Dispose()
        {
            _collection.Dispose();
        }
        #endregion
    }
}
