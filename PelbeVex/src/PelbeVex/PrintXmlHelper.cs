/*
 * Builds Print Schema Framework elements for the document it is given: a typed psf:Value, a
 * psf:Property or psf:ScoredProperty that wraps one value, and a psf:Option whose psk:DisplayName
 * property holds the value. Elements are created but not attached; the caller appends them where
 * needed.
 */
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex
{
    public class PrintXmlHelper : IPrintXmlHelper
    {
        private static readonly string PSF_NS = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
        private static readonly string XSI_NS = "http://www.w3.org/2001/XMLSchema-instance";

        public XmlElement addValue(XmlDocument doc, string type, string value)
        {
            // Needs a document with a root element, since the element is created through the
            // root's owner document; the type string becomes the xsi:type attribute.
            var valueNode = doc.DocumentElement.OwnerDocument.CreateElementNS(PSF_NS, "psf:Value");
            valueNode.SetAttributeNS(XSI_NS, "xsi:type", type);
            valueNode.InnerText = value;

            return valueNode;
        }

        public XmlElement addProperty(XmlDocument doc, string name, string type, string value, bool isScored = false)
        {
            // isScored chooses between ScoredProperty and Property; either way a single Value
            // child is added.
            var propertyNode = doc.DocumentElement.OwnerDocument.CreateElementNS(PSF_NS, isScored ? "psf:ScoredProperty" : "psf:Property");
            propertyNode.SetAttribute("name", name);
            propertyNode.AppendChild(addValue(doc, type, value));
            return propertyNode;
        }

        public XmlElement addOption(XmlDocument doc, string name, string type, string value)
        {
            var optionNode = doc.DocumentElement.OwnerDocument.CreateElementNS(PSF_NS, "psf:Option");

            optionNode.SetAttribute("name", name);
            // Every option gets constrained set to psk:None, whatever its name or value.
            optionNode.SetAttribute("constrained", "psk:None");
            optionNode.AppendChild(addProperty(doc, "psk:DisplayName", type, value));
            return optionNode;
        }
    }
}
