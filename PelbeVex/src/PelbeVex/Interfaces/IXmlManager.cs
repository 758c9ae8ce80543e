using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Interfaces;

/// <summary>
/// Manages XML operations such as loading, modifying, and saving XML files.
/// This class serializes and deserializes XML documents using the XmlDocument class.
/// </summary>
public interface IXmlManager
{
    /// <summary>
    /// Fills the given document from XML text; the document passed in is changed in place.
    /// </summary>
    void LoadXml(XmlDocument xmlDoc, string stringDocument);

    /// <summary>
    /// Fills the given document from the file found at the path.
    /// </summary>
    void LoadXmlFromPath(XmlDocument xmlDoc, string path);

    /// <summary>
    /// Loads the file at the path and returns the element found for the key.
    /// </summary>
    XElement LoadXmlWithKey(string path, string key);

    /// <summary>
    /// Returns false when the document could not be written to the path.
    /// </summary>
    bool SaveXml(XmlDocument xmlDoc, string path);

    /// <summary>
    /// Verifies the provided xml document
    /// </summary>
    string GetXml(XmlDocument xml, string document);

    /// <summary>
    /// Gets the XmlNode of the specified path
    /// </summary>
    IXmlNode GetXmlNodeByPath(XmlDocument xml, string xpath);

    /// <summary>
    /// Returns the node with the given element name, which may be found anywhere in the document.
    /// </summary>
    IXmlNode GetXmlNodeByName(XmlDocument xmlDoc, string elementName);

    /// <summary>
    /// Gets the XmlNode of the specified path
    /// </summary>
    IXmlNode GetXmlNodeByPathNS(XmlDocument xml, string xpath, string nameSpace);

    /// <summary>
    /// Same as GetXmlNodeByName but matches within the given namespace, which print schema elements
    /// need.
    /// </summary>
    IXmlNode GetXmlNodeByNameNS(XmlDocument xmlDoc, string elementName, string nameSpace);

    /// <summary>
    /// Retrieves a collection of nodes from an XML node selected.
    /// </summary>
    /// <param name="xmlNode">The XML node to read GetNodes from.</param>
    /// <param name="path">The XPath expression to select nodes.</param>
    /// <returns>An XmlNodeList containing the selected nodes.</returns>
    XmlNodeList GetNodes(IXmlNode xmlNode, string path);

    /// <summary>
    /// Retrieves a collection of nodes from an XML document.
    /// </summary>
    /// <param name="xmlDoc">The XML document to read from.</param>
    /// <param name="path">The XPath expression to select nodes.</param>
    /// <returns>An XmlNodeList containing the selected nodes.</returns>
    XmlNodeList GetNodesXml(XmlDocument xmlDoc, string path);

    /// <summary>
    /// Retrieves the child nodes from XML node.
    /// </summary>
    /// <param name="xmlNode">The XML node to read from.</param>
    IEnumerable<IXmlNode> GetChildNodes(IXmlNode xmlNode);

    /// <summary>
    /// Adds a new child node in the specified path.
    /// </summary>
    /// <param name="xmlDoc">The XML document.</param>
    /// <param name="parentNode">Parent node.</param>
    /// <param name="newElementName">New element name.</param>
    /// <param name="innerText">New element value.</param>
    /// <returns>A IXmlNode return.</returns>
    IXmlNode AddNode(XmlDocument xmlDoc, string parentNode, string newElementName, string innerText);

    /// <summary>
    /// Update a node inner text in a xml.
    /// </summary>
    /// <param name="xmlDoc">The XML document.</param>
    /// <param name="elementName">Element name from the value to update.</param>
    /// <param name="newValue">New node value.</param>
    IXmlNode UpdateNodeValue(XmlDocument xmlDoc, string elementName, string newValue);

    /// <summary>
    /// Deletes a XML node from a XML.
    /// </summary>
    /// <param name="xmlDoc">The XML document.</param>
    /// <param name="elementName">Element name from the node to delete.</param>
    IXmlNode DeleteNode(XmlDocument xmlDoc, string elementName);

    /// <summary>
    /// Retrieves the value of atributte from node.
    /// </summary>
    /// <param name="node">The XML node.</param>
    /// <param name="attributeName">Name of the attribute to read.</param>
    IXmlNode GetNodeAttribute(IXmlNode node, string attributeName);

    /// <summary>
    /// Parses the provided XML string and returns an XML document.
    /// This is for the GP/PPD - PT, optimized.
    /// </summary>
    /// <param name="pt">XML string usually as a print ticket to parse.</param>
    T ParseXml<T>(string pt) where T : IXmlDomWrapper;

    /// <summary>
    /// Loads an XML file from the specified path and returns the XML document.
    /// </summary>
    /// <param name="path">Xml file to parse.</param>
    T LoadXml<T>(string path) where T : IXmlDomWrapper;

    /// <summary>
    /// Saves an XML document to a file.
    /// </summary>
    /// <param name="xml">The xml to save.</param>
    /// <param name="path">Path to save the xml in.</param>
    void SaveXml<T>(T xml, string path) where T : IXmlDomWrapper;

    /// <summary>
    /// Wraps a document that is already loaded instead of parsing text again.
    /// </summary>
    T WrapXml<T>(XmlDocument xmlDocument) where T : IXmlDomWrapper;

    /// <summary>
    /// Update a the inner text of a node attribute.
    /// </summary>
    /// <param name="xmlDoc">Xml document</param>
    /// <param name="elementName">Node names.</param>
    /// <param name="attributeName">Attribute name to update.</param>
    /// <param name="newValue">New value of the atribute.</param>
    IXmlNode UpdateNodeAttribute(XmlDocument xmlDoc, string elementName, string attributeName, string newValue);
}
