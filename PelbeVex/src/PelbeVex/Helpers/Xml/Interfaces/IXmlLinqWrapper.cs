/*
 * Base for wrappers built on an XElement, which Initialize supplies instead of parsing text.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlLinqWrapper : IXmlWrapper
    {
        XElement xElement { get; }

        void Initialize(XElement xElement);
    }
}
