/*
 * Exposes a print driver as a name, a parent and a property dictionary, plus Commit and Refresh;
 * it is IDisposable.
 */
using System.Printing;
using System.Printing.IndexedProperties;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IPrintDriverWrapper : IDisposable
    {
        string Name { get; }
        PrintSystemObject Parent { get; }
        PrintPropertyDictionary PropertiesCollection { get; }

        void Commit();
        void Refresh();
    }
}
