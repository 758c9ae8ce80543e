/*
 * Wraps a parameter definition node in a Pdc document. Properties added through it default to the
 * type xsd:string.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPdcParamDefNode : IXmlWrapper
    {
        void AddProperty(XName propertyName, string propertyValue, string propertyValueType = "xsd:string");
    }
}
