/*
 * Forwards XElement loading from a path and parsing from text through an interface.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace PelbeVex.Wrappers
{
    public class XElementWrapper : IXElementWrapper
    {
        public XElement Load(string path, LoadOptions options = LoadOptions.None)
        {
            return XElement.Load(path, options);
        }

        public XElement Parse(string text, LoadOptions options = LoadOptions.None)
        {
            // Malformed text throws from XElement.Parse.
            return XElement.Parse(text, options);
        }
    }
}
