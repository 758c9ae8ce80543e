/*
 * Creates value, property and option XmlElements inside a given XmlDocument from a type and a
 * string value; addProperty can also mark the property as scored.
 */
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces;

public interface IPrintXmlHelper
{
    XmlElement addValue(XmlDocument doc, string type, string value);
    XmlElement addProperty(XmlDocument doc, string name, string type, string value, bool isScored = false);
    XmlElement addOption(XmlDocument doc, string name, string type, string value);
}
