/*
 * Wraps a print-capabilities feature element and hands out its option elements as XmlPdcOptionNode
 * wrappers that share this node's owner document wrapper. Options are read live from the child
 * nodes on each enumeration, while AddOption and RemoveOption change the underlying DOM directly.
 */
using System.Xml.Linq;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

public class XmlPdcFeatureNode(
    PelbeVex.Interfaces.ICommonUtil commonUtil,
    Windows.Data.Xml.Dom.XmlElement featureNode,
    XmlDomDocumentItemWrapper ownerDocument) : XmlDomChildItemWrapper(featureNode, ownerDocument), IXmlPdcFeatureNode
{
    private PelbeVex.Interfaces.ICommonUtil _commonUtil = commonUtil;

    public IEnumerable<IXmlPdcOptionNode> Options
    {
        get
        {
            // Every element child counts as an option, whatever its psftype; the query is lazy, so
            // each enumeration builds new wrappers over the current children.
            return _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement)
                                       .Select(n => new XmlPdcOptionNode(_commonUtil,
                                                   (n as Windows.Data.Xml.Dom.XmlElement)!,
                                                   base.OwnerDocumentWrapper));
        }
    }

    public IXmlPdcOptionNode AddOption(XName xname, bool isDefault)
    {

        var nameSpace = xname.NamespaceName;
        var optionName = GetXnameFullNameInOwnerDocument(xname);
        var def = isDefault ? "true" : "false";

        var optionNode = _commonUtil.CreateOptionNodeXmlDoc(_element.OwnerDocument, nameSpace, optionName, "Option", def);

        _element.AppendChild(optionNode);

        return new XmlPdcOptionNode(_commonUtil, optionNode, OwnerDocumentWrapper);
    }

    public void RemoveOption(IXmlPdcOptionNode option)
    {
        // Matches on local name alone, ignoring namespace, and First throws
        // InvalidOperationException when no element child has that name.
        var optionNode = _element.ChildNodes.Where(n => n is Windows.Data.Xml.Dom.XmlElement && n.LocalName?.ToString() == option.Name.LocalName).First();
        _element.RemoveChild(optionNode);
    }
}
