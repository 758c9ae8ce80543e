/*
 * Read-only view of a ticket psf:ParameterInit element: Name is its name attribute, and Value is
 * the text of its first psf:Value child, or null when there is none.
 */
using System.Linq;
using PelbeVex.Constants;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml
{
    public class XmlTicketParamInit : XmlDomChildItemWrapper, IXmlTicketParamInit
    {

        public string Name => _element.GetAttribute("name");
        public string Value => _element.ChildNodes?.FirstOrDefault(c => c.NodeName == "psf:Value")?.InnerText;
        public XmlTicketParamInit(XmlElement paramInit, XmlDomDocumentItemWrapper? owner = null) : base(paramInit, owner) {
        }
    }
}
