/*
 * Wraps a ticket psf:Feature element to read its name and set its selected option, editing the
 * live element except through the XmlElement property.
 */
using System.Linq;
using System.Xml.Linq;
using PelbeVex.Constants;
using PelbeVex.Helpers.Xml.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml
{
    class XmlTicketPickOneFeature : XmlDomChildItemWrapper, IXmlTicketPickOneFeature
    {
        public XmlTicketPickOneFeature(XmlElement feature, XmlDomDocumentItemWrapper? owner = null) : base(feature, owner) {
        }


        public string Name => ((XmlElement)_element).GetAttribute("name");

        /// <summary>
        /// Returns a deep clone, so edits made to it never reach the ticket; GetFeatureOption reads
        /// the option through this copy.
        /// </summary>
        public XmlElement XmlElement => (_element.CloneNode(true) as XmlElement)!;

        public void SetSelectedOption(XName optionName)
        {
            var option = _element.ChildNodes.FirstOrDefault(n => n.NodeName == "psf:Option");
            // The name is written with the prefix the ticket declares for the option's namespace;
            // only the first psf:Option is changed.
            if (option != null) ((XmlElement)option).SetAttribute("name", GetXnameFullNameInOwnerDocument(optionName));
            else {
                // With no option present, a new psf:Option is created in the element's own
                // document and appended.
                var opt = _element.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
                opt.SetAttribute("name", GetXnameFullNameInOwnerDocument(optionName));
                _element.AppendChild(opt);
            }
        }
    }
}
