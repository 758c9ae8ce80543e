using System.Xml.Linq;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Helpers.Xml;

/// <summary>
/// Provides a wrapper around the xDriver Constraints XML (xDCF) to make it easier to parse it and access it's values.
/// </summary>
public class XmlDriverConstraintsWrapper : IXmlDriverConstraintsWrapper
{
    private XElement? _xelement;
    private readonly IStringWrapper _string;

    /// <summary>
    /// Gets the xml element.
    /// </summary>
    /// <value>
    /// The xml element.
    /// </value>
    public XElement xElement
    {
        get
        {
            // Returns a deep copy, so callers can change the result without touching the wrapped
            // element; throws if neither Initialize nor Parse has run.
            return new XElement(this._xelement!);
        }
    }

    /// <summary>
    /// Gets the xml document.
    /// </summary>
    /// <value>
    /// The xml document.
    /// </value>
    public Windows.Data.Xml.Dom.XmlDocument Xml
    {
        get
        {
            // Builds a new Windows DOM document from the serialized element on every read, so
            // edits to it are not written back.
            var doc = new Windows.Data.Xml.Dom.XmlDocument();
            doc.LoadXml(_xelement!.ToString());
            return doc;
        }
    }

    /// <summary>
    /// Gets the xml data as a string.
    /// </summary>
    /// <value>
    /// The xml data.
    /// </value>
    public string Data { 
        get
        {
            return xElement.ToString();
        } 
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlDriverConstraintsWrapper"/> class.
    /// </summary>
    /// <param name="stringWrapper">The string wrapper.</param>
    public XmlDriverConstraintsWrapper(IStringWrapper stringWrapper)
    {
        this._string = stringWrapper;
    }

    /// <summary>
    /// Initializes the specified xelement.
    /// </summary>
    /// <param name="xElement">The xelement.</param>
    public void Initialize(XElement xElement)
    {
        this._xelement = xElement;
    }

    /// <summary>
    /// Parses the specified constraints.
    /// </summary>
    /// <param name="constraints">The constraints.</param>
    public void Parse(string constraints)
    {
        // Parsing is tried on the whole text first; only when that throws is the first line
        // dropped and parsing tried again.
        try
        {
            // The first line of the constraint file may hold the date and name of the file.
            // we need to skip that line and move to the next, otherwise we just parse the original data.
            _xelement = XElement.Parse(constraints);
        }
        catch (System.Exception)
        {
            TrySkipFirstLine(constraints);
        }
    }

    private void TrySkipFirstLine(string constraints)
    {
        // The cut happens only when a newline sits past index 0; with no newline, or one at index
        // 0, the text is parsed as is and any exception reaches the caller.
        int index = constraints.IndexOf("\n");
        if (index > 0)
            constraints = constraints.Substring(index + 1);
        _xelement = XElement.Parse(constraints);
    }

    /// <summary>
    /// Fixes the ns conflicts.
    /// </summary>
    public void FixNSConflicts(IDictionary<string, string> nameSpaces)
    {
        foreach (var ns in nameSpaces)
        {
            // For each pair, Key is the prefix the caller wants and Value is the namespace URI;
            // the prefix the document already declares for that URI is looked up.
            var addNsPrefix = _xelement!.GetPrefixOfNamespace(ns.Value);
            if (!_string.IsNullOrEmpty(addNsPrefix) && !_string.Equals(ns.Key, addNsPrefix, StringComparison.CurrentCulture))
            {
                // Only attribute values of the form "prefix:name" are rewritten, for example
                // "ns1:Letter" becoming "psk:Letter"; element names and declarations stay as they
                // are.
                ChangeAttributeNamespace(_xelement, addNsPrefix, ns.Key);
            }
        }
    }

    private void ChangeAttributeNamespace(XElement element, XNamespace oldNamespace, XNamespace newNamespace)
    {
        foreach (var node in element.Attributes().Where(
            a => _string.StartsWith(a.Value, oldNamespace.NamespaceName + ":", StringComparison.CurrentCulture)).ToList())
        {
            // Each attribute is removed and added again with the new value, which moves it to the
            // end of the element's attribute list.
            node.Remove();
            element.Add(new XAttribute(node.Name,
                _string.Replace(node.Value,
                              oldNamespace.NamespaceName + ":",
                              newNamespace.NamespaceName + ":", StringComparison.CurrentCulture)));
        }

        // Walks the children by index and fetches the list again on each pass, so the recursion
        // covers every element in the subtree.
        for (int elementIndex = 0; elementIndex < element.Elements().Count(); elementIndex++)
        {
            var childElement = element.Elements().ToList()[elementIndex];
            ChangeAttributeNamespace(childElement, oldNamespace, newNamespace);
        }
    }

    /// <summary>
    /// Gets the constraint nodes by device cap name.
    /// </summary>
    /// <param name="devCapName">Name of the development cap.</param>
    /// <returns></returns>
    public IEnumerable<IXmlConstraintNodeWrapper>? GetConstraintNodesByDeviceCapName(string devCapName)
    {
        // Returns null when no DeviceCap element has a name attribute, which is different from an
        // empty result.
        if (!_xelement!.Elements("DeviceCap").Any(n => n.Attribute("name") != null))
        {
            return null;
        }

        // The name attribute may list several capabilities separated by commas and must match
        // exactly, for example "A,B" matches "B" but not "b".
        var elements = xElement.Elements("DeviceCap").Where(n => this._string.Split((string)n.Attribute("name")!, ',').Contains(devCapName));
        // Where never returns null, so no match gives an empty list rather than null.
        if (elements == null)
        {
            return null;
        }

        var retval = CreateConstraintNodeWrappers(elements);
        // Constraints named in a DeviceCap "includes" attribute are added after the direct
        // Constraint children.
        ResolveIncludesConstraints(elements, retval);

        return retval;
    }

    private void ResolveIncludesConstraints(IEnumerable<XElement> elements, List<IXmlConstraintNodeWrapper> retval)
    {
        foreach (var element in elements)
        {
            var includes = element.Attribute("includes")?.Value;
            if (!_string.IsNullOrEmpty(includes))
            {
                var includesConstraints = _string.Split(includes, ',');
                foreach (var includeConstraint in includesConstraints)
                {
                    retval.AddRange(GetConstraintNodes(includeConstraint));
                }
            }
        }

    }


    private static List<IXmlConstraintNodeWrapper> CreateConstraintNodeWrappers(IEnumerable<XElement> elements)
    {
        var retval = new List<IXmlConstraintNodeWrapper>();
        foreach (var node in elements.Elements("Constraint"))
        {
            var element = new XmlConstraintNodeWrapper();
            element.Initialize(node);
            retval.Add(element);
        }

        return retval;
    }

    private List<IXmlConstraintNodeWrapper> GetConstraintNodes(string includeConstraint)
    {
        // Identifiers are compared ignoring case; only the first match is used.
        var element = this.xElement.Elements("Constraint").Where(n => this._string.Equals((string)n.Attribute("identifier")!, includeConstraint, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

        var xmlConstraint = new XmlConstraintNodeWrapper();
        xmlConstraint.Initialize(element!);

        var retval = new List<IXmlConstraintNodeWrapper>();

        // An identifier with no match gives an empty list; the found constraint comes before the
        // ones it includes, recursively.
        if (retval != null && element != null)
        {
            retval.Add(xmlConstraint);

            var includes = element.Attribute("includes")?.Value;
            if (!_string.IsNullOrEmpty(includes))
            {
                var includesConstraints = _string.Split(includes, ',');
                foreach (var includeItem in includesConstraints)
                {
                    // The includes are followed with no record of visited identifiers, so a
                    // constraint that includes itself, directly or through others, never stops.
                    retval = retval.Concat(GetConstraintNodes(includeItem)).ToList();
                }
            }
        }

        return retval!;
    }

}
