/*
 * Loads an XElement from a path or parses one from an XML string.
 */
using System.Xml.Linq;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IXElementWrapper
    {
        XElement Load(string path, LoadOptions options = LoadOptions.None);
        XElement Parse(string xml, LoadOptions options = LoadOptions.None);
    }
}
