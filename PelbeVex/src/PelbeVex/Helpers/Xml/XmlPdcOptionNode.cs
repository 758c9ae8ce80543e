/*
 * Wraps one option element and exposes its Property and ScoredProperty children as name-to-text
 * dictionaries, plus its psf2 default flag. Both dictionaries are filled together by
 * CacheProperties the first time either getter runs, and they stay until a call that adds or sets
 * a property clears the flag, after which the next read rebuilds them from the DOM.
 */
using System.Xml.Linq;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

public class XmlPdcOptionNode : XmlDomChildItemWrapper, IXmlPdcOptionNode
{
    private readonly PelbeVex.Interfaces.ICommonUtil _commonUtils;

    /// <summary>
    /// One flag guards both dictionaries, so reading Properties also fills ScoredProperties and
    /// vice versa.
    /// </summary>
    private bool _cachedProperties = false;
    private IDictionary<XName, string> _properties = null!;
    private IDictionary<XName, string> _scoredproperties = null!;

    public XmlPdcOptionNode(PelbeVex.Interfaces.ICommonUtil commonUtils, Windows.Data.Xml.Dom.XmlElement optionNode, XmlDomDocumentItemWrapper ownerDocument) : base(optionNode, ownerDocument)
    {
        _commonUtils = commonUtils;
    }

    /// <summary>
    /// Hides the base Name and builds the XName from the element's own local name and namespace
    /// URI.
    /// </summary>
    public new XName Name => XName.Get((_element.LocalName as string)!, (_element.NamespaceUri as string)!);

    public IDictionary<XName, string> Properties
    {
        get
        {
            if (_cachedProperties)
            {
                return _properties!;
            }
            CacheProperties();

            return _properties!;
        }
    }

    private void CacheProperties()
    {
        // A new dictionary is built on each refresh, so a dictionary returned earlier keeps the
        // old values rather than updating.
        _properties = new Dictionary<System.Xml.Linq.XName, string>();
        // Children are picked by their psf2 psftype attribute; when two children map to the same
        // XName, the later one wins because the indexer overwrites.
        foreach (var n in _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement &&
                                (n as Windows.Data.Xml.Dom.XmlElement)!.GetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                                "psftype").Equals("Property")))
        {
            var p = n as Windows.Data.Xml.Dom.XmlElement;
            if (p != null)
            {
                var xname = GetXnameFromFullNameInOwnerDocument(p.NodeName);

                _properties[xname] = p.InnerText;
            }
        }

        _scoredproperties = new Dictionary<System.Xml.Linq.XName, string>();
        // Same pass for ScoredProperty children; elements with any other psftype, or none, land in
        // neither dictionary.
        foreach (var n in _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement &&
                               (n as Windows.Data.Xml.Dom.XmlElement)!.GetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                               "psftype").Equals("ScoredProperty")))
        {
            var p = n as Windows.Data.Xml.Dom.XmlElement;
            if (p != null)
            {
                var xname = GetXnameFromFullNameInOwnerDocument(p.NodeName);
                
                _scoredproperties[xname] = p.InnerText;
            }
        }

        _cachedProperties = true;
    }

    public IDictionary<System.Xml.Linq.XName, string> ScoredProperties
    {
        get
        {
            if (_cachedProperties)
            {
                return _scoredproperties!;
            }
            CacheProperties();

            return _scoredproperties!;
        }
    }

    public bool Default
    {
        get
        {
            var value = _element.GetAttributeNS(
                "http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                "default");
            // Only the exact text "true" counts; "True", "1" or a missing attribute all give
            // false.
            return value.Equals("true");
        }
        set
        {
            // Written with the psf2 prefix in the qualified name under the same namespace the
            // getter reads, so a set followed by a get round-trips.
            _element.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                "psf2:default", value ? "true" : "false");
        }
    }

    public void AddProperty(System.Xml.Linq.XName propertyName, string propertyValue, string propertyValueType)
    {
        this.AddPropertyWithTypes(propertyName, propertyValue, "Property", propertyValueType);
        // Cleared after the append so the next Properties or ScoredProperties read includes the
        // new child.
        this._cachedProperties = false;
    }

    public void AddScoredProperty(System.Xml.Linq.XName propertyName, string propertyValue, string propertyValueType)
    {
        this.AddPropertyWithTypes(propertyName, propertyValue, "ScoredProperty", propertyValueType);
        this._cachedProperties = false;
    }

    public void SetProperty(System.Xml.Linq.XName propertyName, string propValue)
    {
        // The name comparison is XName equality, so both namespace and local name must match; only
        // psftype Property children are searched, never ScoredProperty ones.
        var propNode = _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement)
                                            .Cast<Windows.Data.Xml.Dom.XmlElement>()
                                            .Where(n => n.GetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                                                       "psftype").Equals("Property"))
                                            .FirstOrDefault(e => GetXnameFromFullNameInOwnerDocument(e.NodeName) == propertyName);
        // Does nothing when no Property child has that name; it does not add one. The cache is
        // cleared so the next Properties read picks up the new value.
        if (propNode != null!)
        {
            propNode.InnerText = propValue;
            this._cachedProperties = false;
        }
    }

    private void AddPropertyWithTypes(System.Xml.Linq.XName propertyName, string propertyValue,
        string propertyType, string valueType)
    {
        var newPropertyNodeName = GetXnameFullNameInOwnerDocument(propertyName);
        var nameSpace = propertyName.NamespaceName;

        // propertyType decides whether the child is tagged as a Property or a ScoredProperty; the
        // callers reset the cache afterwards.
        var propNode = _commonUtils.CreateOptionOrPropertyNode(_element, nameSpace, newPropertyNodeName, propertyType, null, valueType, propertyValue!);

        _element.AppendChild(propNode);
    }


}
