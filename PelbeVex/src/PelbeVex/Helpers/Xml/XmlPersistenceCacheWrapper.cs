/*
 * Keeps named entries under a single Persistence element: CreateOrGetPersistenceNode finds or adds
 * that element through GetOrCreateNode, then finds or adds the named child beneath it and returns
 * it wrapped.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

public class XmlPersistenceCacheWrapper : XmlDomDocumentItemWrapper, IXmlPersistenceCacheWrapper
{
    public IXmlPersistenceCacheNodeWrapper CreateOrGetPersistenceNode(string nodeName)
    {

        var rootElement = GetOrCreateNode("Persistence");

        var node = rootElement.ChildNodes
            .FirstOrDefault(x => x.LocalName?.Equals(nodeName) ?? false);
        if (node == null)
        {
            node = _xml.CreateElement(nodeName);
            rootElement.AppendChild(node);
        }

        return new XmlPersistenceCacheNodeWrapper((node as Windows.Data.Xml.Dom.XmlElement)!);
    }

    private IXmlNode GetOrCreateNode(string nodeName)
    {
        IXmlNode rootElement;
        try
        {
            // The XPath searches the whole document, so a Persistence element at any depth is
            // reused; if appending at document level fails, the catch adds the node under the
            // existing root instead.
            rootElement = _xml.SelectSingleNode("//" + nodeName);
            if (rootElement == null)
            {
                rootElement = _xml.CreateElement(nodeName);
                _xml.AppendChild(rootElement);
            }
        }
        catch
        {
            rootElement = _xml.CreateElement(nodeName);
            _xml.DocumentElement.AppendChild(rootElement);
        }

        return rootElement;
    }

    public override object Clone()
    {
        // Returns a fresh empty wrapper; none of this document's nodes are carried over.
        return new XmlPersistenceCacheWrapper();
    }
    public XmlPersistenceCacheWrapper() : base()
    {

    }
}
