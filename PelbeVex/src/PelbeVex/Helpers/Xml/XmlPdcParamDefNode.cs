/*
 * Wraps a parameter definition element from a print-device-capabilities document and appends typed
 * Property children to it through ICommonUtil.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml;

public class XmlPdcParamDefNode : XmlDomChildItemWrapper, IXmlPdcParamDefNode
{
    private readonly PelbeVex.Interfaces.ICommonUtil _commonUtil;

    public XmlPdcParamDefNode(PelbeVex.Interfaces.ICommonUtil commonUtil, Windows.Data.Xml.Dom.XmlElement paramNode, XmlPrintDeviceCapabilitiesWrapper xmlPrintDeviceCapabilitiesWrapper) : base(paramNode, xmlPrintDeviceCapabilitiesWrapper)
    {
        _commonUtil = commonUtil;
    }

    /// <summary>
    /// When no value type is given it defaults to xsd:string; each call appends a new child, so
    /// calling twice with the same name leaves two Property nodes.
    /// </summary>
    public void AddProperty(System.Xml.Linq.XName propertyName, string propertyValue, string propertyValueType = "xsd:string")
    {
        var newPropertyNodeName = GetXnameFullNameInOwnerDocument(propertyName);
        var nameSpace = propertyName.NamespaceName;

        var propNode = _commonUtil.CreateOptionOrPropertyNode(
                base._element, nameSpace, newPropertyNodeName, "Property", null, propertyValueType, propertyValue);

        base._element.AppendChild(propNode);
    }
}
