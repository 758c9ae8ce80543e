/*
 * Wraps one element of the persistence cache, giving its local name, its text and its element
 * children as further wrappers.
 */
using System.Xml.Linq;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

public class XmlPersistenceCacheNodeWrapper(Windows.Data.Xml.Dom.XmlElement xmlElement, XmlDomDocumentItemWrapper? owner = null) : XmlDomChildItemWrapper(xmlElement, owner), IXmlPersistenceCacheNodeWrapper
{
    /// <summary>
    /// Child wrappers are made without an owner document wrapper, so they get the constructor's
    /// null default.
    /// </summary>
    public IEnumerable<IXmlPersistenceCacheNodeWrapper> ChildNodes => _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement).Cast<Windows.Data.Xml.Dom.XmlElement>().Select(e => new XmlPersistenceCacheNodeWrapper(e));

    public XName Name => XName.Get((_element.LocalName as string)!);

    /// <summary>
    /// Setting Value replaces all existing child content with one text node.
    /// </summary>
    public string Value { get => _element.InnerText; set => _element.InnerText = value; }

    public void AddAttribute(string localName, string value)
    {
        _element.SetAttribute(localName, value);
    }
}
