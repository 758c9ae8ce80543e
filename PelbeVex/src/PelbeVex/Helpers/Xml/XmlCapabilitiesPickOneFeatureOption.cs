/*
 * Wraps one option element of a capabilities feature and lets callers append property children to
 * it. The property element is built by the print XML helper against the owner document's XML, then
 * attached under this option.
 */
using PelbeVex.Interfaces;

using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Helpers.Xml
{
    public class XmlCapabilitiesPickOneFeatureOption : XmlDomChildItemWrapper,  IXmlCapabilitiesPickOneFeatureOption
    {
        private readonly IPrintXmlHelper _printXmlHelper;

        public XmlCapabilitiesPickOneFeatureOption(XmlElement option, XmlDomDocumentItemWrapper owner, IPrintXmlHelper printXmlHelper) : base(option, owner)
        {
            _printXmlHelper = printXmlHelper;
        }
        /// <summary>
        /// Resolved on each read from the option's name attribute through the owner document.
        /// </summary>
        public XName Name => GetXnameFromFullNameInOwnerDocument(_element.GetAttribute("name"));

        public void AddProperty(string name, string type, string value, bool isScored = false)
        {
            // The element is created from the owner document's XML before being appended to this
            // option's element.
            XmlElement property = _printXmlHelper.addProperty(OwnerDocumentWrapper.Xml, name, type, value, isScored);
            _element.AppendChild(property);
        }
    }
}
