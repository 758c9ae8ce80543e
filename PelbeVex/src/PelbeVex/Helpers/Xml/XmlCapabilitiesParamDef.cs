/*
 * Wraps one capabilities element that carries a name attribute and keeps its owner document. The
 * qualified name is resolved on each read from that attribute by the base class.
 */
using PelbeVex.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

using Windows.Data.Xml.Dom;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Helpers.Xml
{
    public class XmlCapabilitiesParamDef : XmlDomChildItemWrapper, IXmlCapabilitiesParamDef
    {
        private readonly IPrintXmlHelper _printXmlHelper;

        public XmlCapabilitiesParamDef(XmlElement node, IPrintXmlHelper printXmlHelper, XmlDomDocumentItemWrapper owner) : base(node, owner)
        {
            _printXmlHelper = printXmlHelper;
        }

        /// <summary>
        /// Recomputed on every access, so a later change to the name attribute is reflected.
        /// </summary>
        public XName Name => GetXnameFromFullNameInOwnerDocument(_element.GetAttribute("name"));
    }
}
