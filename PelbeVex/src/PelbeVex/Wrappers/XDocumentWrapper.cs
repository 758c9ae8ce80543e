/*
 * Forwards stream loading to XDocument.Load so that callers can depend on an interface.
 */
using PelbeVex.Wrappers.Interfaces;
using System.IO;
using System.Xml.Linq;

namespace PelbeVex.Wrappers
{
    public class XDocumentWrapper : IXDocumentWrapper
    {
        public XDocument Load(Stream stream, LoadOptions options = LoadOptions.None)
        {
            return XDocument.Load(stream, options);
        }
    }
}
