using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using PelbeVex.Interfaces;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

/// <summary>
/// Edits a job folder style node in place inside its owner document.
/// </summary>
public class XmlJobFolderStylePdcNode : IXmlJobFolderStylePdcNode
{
    private Windows.Data.Xml.Dom.IXmlNode _xmlElement;
    private XmlDocument _ownerDocument;
    private readonly IStringWrapper _string;
    private readonly ICommonUtil _commonUtil;

    /// <summary>
    /// Gets the data.
    /// </summary>
    /// <value>
    /// The data.
    /// </value>
    public string Data
    {
        get
        {
            return ((global::Windows.Data.Xml.Dom.IXmlNodeSerializer)this._xmlElement).GetXml();
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlJobFolderStylePdcNode"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    /// <param name="stringWrapper">The string wrapper.</param>
    /// <param name="commonUtil">The common util.</param>
    public XmlJobFolderStylePdcNode(Windows.Data.Xml.Dom.IXmlNode node, IStringWrapper stringWrapper, ICommonUtil commonUtil)
    {
        _xmlElement = node;
        // The owner document is kept so that Parse can put the replacement node into the same
        // document.
        _ownerDocument = node.OwnerDocument;
        _string = stringWrapper;
        _commonUtil = commonUtil;
    }

    /// <summary>
    /// Parses the specified XMLSTR.
    /// </summary>
    /// <param name="xmlstr">The XMLSTR.</param>
    public void Parse(string xmlstr)
    {
        // The node is replaced in its parent by the root of newly parsed XML, imported into the
        // owner document.
        var parent = this._xmlElement.ParentNode;

        var doc = new XmlDocument();
        doc.LoadXml(xmlstr);

        var imported = this._ownerDocument.ImportNode(doc.DocumentElement!, true);

        parent.ReplaceChild(imported, this._xmlElement);
        this._xmlElement = imported;

    }

    /// <summary>
    /// Cleans the child nodes.
    /// </summary>
    public void CleanChildNodes()
    {
        // Removes every child element whose psf2 psftype attribute is "Option"; children of any
        // other type are kept.
        foreach (Windows.Data.Xml.Dom.IXmlNode node in this._xmlElement.ChildNodes.ToList())
        {
            var localName = node.LocalName?.ToString();
            var psfType = node.Attributes?.GetNamedItemNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "psftype")?.InnerText;
            var isPsfTypeOption = _string.Equals(psfType, "Option", StringComparison.CurrentCulture);

            if (!_string.IsNullOrWhiteSpace(localName) && isPsfTypeOption)
            {
                this._xmlElement.RemoveChild(node);
            }
        }
    }

    /// <summary>
    /// Adds the item.
    /// </summary>
    /// <param name="optionName">Name of the option.</param>
    /// <param name="optionDefault">The option default.</param>
    /// <param name="propName">Name of the property.</param>
    /// <param name="propDefault">The property default.</param>
    public void AddItem(string optionName, string optionDefault, string propName, string propDefault)
    {
        // New options and their scored property are created in this namespace, whatever namespace
        // the node itself uses.
        var nsp = "http://schemas.hp.com/ptpc/2006/1";

        var optionNode = _commonUtil.CreateOptionNodeXmlDoc(_ownerDocument, nsp, optionName, "Option", optionDefault);
        var scoredPropNode = _commonUtil.CreateScoredPropertyXmlDoc(_ownerDocument, nsp, propName, "ScoredProperty", "", "xsd:string", propDefault);

        // Each option gets one scored property of type xsd:string, and the option is added after
        // the existing children.
        optionNode.AppendChild(scoredPropNode);
        _xmlElement.AppendChild(optionNode);
    }
}
