/*
 * Loads an XDocument from a stream, using LoadOptions.None unless given.
 */
using System.Xml.Linq;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IXDocumentWrapper
    {
        XDocument Load(Stream stream, LoadOptions options = LoadOptions.None);
    }
}
