using System.Xml.Linq;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

internal class XmlMediaTypeInfoWrapper : IXmlMediaTypeInfoWrapper
{
    private IXmlNode _node;

    public XElement xElement => XElement.Parse(this.Data);

    public string Data
    {
        get
        {
            return ((global::Windows.Data.Xml.Dom.IXmlNodeSerializer)this._node).GetXml();
        }
    }

    public void Parse(string doc)
    {
        var xmldoc = new XmlDocument();
        xmldoc.LoadXml(doc);
        _node = xmldoc.DocumentElement;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlMediaTypeInfoWrapper"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public XmlMediaTypeInfoWrapper(Windows.Data.Xml.Dom.IXmlNode node)
    {
        _node = node;
    }

    public string? GetMediaTypePropertyValue(string mediaTypeName, string propertyName)
    {
        // The names are put straight into the XPath without escaping, so an apostrophe in a name
        // breaks the query; in the media name every "ns0000" becomes "ixvevo" first.
        return ((global::Windows.Data.Xml.Dom.IXmlNodeSerializer)((global::Windows.Data.Xml.Dom.IXmlNodeSelector)this._node).SelectSingleNode("//Option[@name='" + mediaTypeName.Replace("ns0000", "hp") + "']/Property[@name='" + propertyName + "']/Value"))?.InnerText;
    }

    /// <summary>
    /// Gets the media category.
    /// </summary>
    /// <param name="media">The media.</param>
    /// <returns></returns>
    public string GetMediaCategory(string media)
    {
        if (_node == null)
            return string.Empty;

        // Missing nodes give an empty string, not null.
        var value = GetMediaTypePropertyValue(media, "hp:PrintModeCategory");

        return value ?? string.Empty;
    }

    /// <summary>
    /// Determines whether [is property supported] [the specified media].
    /// </summary>
    /// <param name="media">The media.</param>
    /// <param name="property">The property.</param>
    /// <returns>
    ///   <c>true</c> if [is property supported] [the specified media]; otherwise, <c>false</c>.
    /// </returns>
    public bool IsPropertySupported(string media, string property)
    {
        if (_node == null)
            return false;

        string? retval = GetMediaTypePropertyValue(media, property);
        // Only the exact text "1" counts as supported; "true", a missing value or a missing node
        // give false.
        return retval?.Equals("1") ?? false;
    }
}
