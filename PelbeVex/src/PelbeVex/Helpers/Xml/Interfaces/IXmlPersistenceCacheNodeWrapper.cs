/*
 * Wraps a node in a persistence cache tree. It exposes the node's name, text value and attributes,
 * and its child nodes are wrappers of the same type, so callers can walk the tree recursively.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPersistenceCacheNodeWrapper : IXmlWrapper
    {
        IEnumerable<IXmlPersistenceCacheNodeWrapper> ChildNodes { get; }

        XName Name { get; }

        string Value { get; set; }

        void AddAttribute(string localName, string value);

        void ClearNode();

        string GetAttribute(string name);
    }
}
