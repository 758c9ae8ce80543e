/*
 * Disposable collection of queue wrappers with a SyncRoot object and Add.
 */
using System.Printing;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintQueueCollectionWrapper : IEnumerable<IPrintQueueWrapper>, IDisposable
    {
        object SyncRoot { get; }

        void Add(IPrintQueueWrapper printObject);
        /// <summary>
        /// The new modifier hides the inherited generic GetEnumerator; the non-generic enumerator
        /// is exposed separately by name.
        /// </summary>
        new IEnumerator<IPrintQueueWrapper> GetEnumerator();
        System.Collections.IEnumerator GetNonGenericEnumerator();
    }
}
