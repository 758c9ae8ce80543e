/*
 * Thin helpers over the Windows DOM XmlDocument and over wrapper types built by the injected
 * factory, plus file loading and saving through the injected file system and path wrappers. Most
 * methods catch exceptions, log them and return null, false or default, so callers see no
 * exception; LoadXmlFromPath instead logs and rethrows. Node lookups take XPath strings, and the
 * ByName variants prepend "//" so that the first matching element anywhere in the document is
 * used.
 */
namespace PelbeVex
{
    public class XmlManager : Interfaces.IXmlManager
    {
        private readonly Interfaces.IFileSystemManager _fileSystemManager;
        private readonly RalbeTia.IPSALogger _log;
        private readonly Wrappers.Interfaces.IPathWrapper _path;
        private readonly Wrappers.Interfaces.IXElementWrapper _xElement;
        private readonly Interfaces.IXmlWrapperFactory _xmlWrapperFactory;

        public XmlManager(Interfaces.IFileSystemManager fileSystemManager, RalbeTia.IPSALogger log, Wrappers.Interfaces.IXElementWrapper xElement, Wrappers.Interfaces.IPathWrapper path, Interfaces.IXmlWrapperFactory factory)
        {
            _fileSystemManager = fileSystemManager;
            _log = log;
            _xElement = xElement;
            _path = path;
            _xmlWrapperFactory = factory;
        }

        /// <summary>
        /// A parse failure is logged and not rethrown, so the caller gets no signal that loading
        /// failed.
        /// </summary>
        public void LoadXml(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string stringDocument)
        {
            if (xmlDoc == null)
            {
                xmlDoc = new global::Windows.Data.Xml.Dom.XmlDocument();
            }

            try
            {
                xmlDoc.LoadXml(stringDocument);
            }
            catch (System.Exception ex)
            {
                _log.E("Document can't be loaded: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
            }
        }

        /// <summary>
        /// Loads the file named key inside the directory path. Returns null when the file does not
        /// exist or fails to load; a load failure is also logged.
        /// </summary>
        public System.Xml.Linq.XElement LoadXmlWithKey(string path, string key)
        {
            System.Xml.Linq.XElement result = null;
            try
            {
                string combinedPath = _path.Combine(path, key);
                if (_fileSystemManager.Exists(combinedPath))
                {
                    result = _xElement.Load(combinedPath, System.Xml.Linq.LoadOptions.None);
                }
            }
            catch (System.Exception ex)
            {
                _log.E(ex);
            }

            return result;
        }


        /// <summary>
        /// Unlike LoadXml, a read or parse failure is logged and then rethrown to the caller.
        /// </summary>
        public void LoadXmlFromPath(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string path)
        {
            if (xmlDoc == null)
            {
                xmlDoc = new global::Windows.Data.Xml.Dom.XmlDocument();
            }

            try
            {
                string stringDocument = _fileSystemManager.ReadAllText(path);
                xmlDoc.LoadXml(stringDocument);
            }
            catch (System.Exception ex)
            {
                _log.E($"Path document {path} can't be loaded: {ex.Message} {ex.InnerException?.Message ?? string.Empty}");
                throw ex;
            }
        }

        /// <summary>
        /// Returns false instead of throwing when serialising or writing fails, including when
        /// xmlDoc is null.
        /// </summary>
        public bool SaveXml(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string path)
        {
            try
            {
                _fileSystemManager.WriteAllText(path, xmlDoc.GetXml());
                return true;
            }
            catch (System.Exception ex)
            {
                _log.E("Document can't be saved: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
                return false;
            }
        }

        /// <summary>
        /// As an iterator, the null check and enumeration run only when the result is enumerated. A
        /// null node or child list yields an empty sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<global::Windows.Data.Xml.Dom.IXmlNode> GetChildNodes(global::Windows.Data.Xml.Dom.IXmlNode xmlNode)
        {
            if (xmlNode?.ChildNodes == null)
            {
                yield break;
            }

            foreach (var child in xmlNode.ChildNodes)
            {
                yield return child;
            }
        }

        public string GetXml(global::Windows.Data.Xml.Dom.XmlDocument xml, string document)
        {
            return xml?.GetXml() ?? string.Empty;
        }

        /// <summary>
        /// The XPath is evaluated with the document element as context node, so relative paths
        /// start at the root element. A null document yields null.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode GetXmlNodeByPath(global::Windows.Data.Xml.Dom.XmlDocument xml, string xpath)
        {
            return xml?.DocumentElement.SelectSingleNode(xpath);
        }

        /// <summary>
        /// Prepending "//" selects the first matching element anywhere in the document, in document
        /// order; the result is null if none matches.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode GetXmlNodeByName(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string elementName)
        {
            return xmlDoc?.SelectSingleNode("//" + elementName);
        }

        /// <summary>
        /// nameSpace holds the prefix declarations the XPath uses, in the form SelectSingleNodeNS
        /// expects, e.g. "xmlns:p='urn:a'".
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode GetXmlNodeByPathNS(global::Windows.Data.Xml.Dom.XmlDocument xml, string xpath, string nameSpace)
        {
            return xml?.DocumentElement.SelectSingleNodeNS(xpath, nameSpace);
        }

        public global::Windows.Data.Xml.Dom.IXmlNode GetXmlNodeByNameNS(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string elementName, string nameSpace)
        {
            return xmlDoc?.DocumentElement.SelectSingleNodeNS("//" + elementName, nameSpace);
        }

        public global::Windows.Data.Xml.Dom.XmlNodeList GetNodes(global::Windows.Data.Xml.Dom.IXmlNode xmlNode, string path)
        {
            if (xmlNode == null)
            {
                return null;
            }

            return xmlNode.SelectNodes(path);
        }

        public global::Windows.Data.Xml.Dom.XmlNodeList GetNodesXml(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string path)
        {
            return xmlDoc?.SelectNodes(path);
        }

        /// <summary>
        /// Appends a new element holding innerText under the first element matching parentNode, and
        /// returns that parent, not the new child. Returns null when no parent matches or when an
        /// error is logged.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode AddNode(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string parentNode, string newElementName, string innerText)
        {
            try
            {
                var xParentnode = xmlDoc.SelectSingleNode("//" + parentNode);
                if (xParentnode != null)
                {
                    var newElm = xmlDoc.CreateElement(newElementName);
                    newElm.InnerText = innerText;
                    xParentnode.AppendChild(newElm);
                }
                return xParentnode;
            }
            catch (System.Exception ex)
            {
                _log.E("Error adding node: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
                return null;
            }
        }

        /// <summary>
        /// Setting InnerText replaces the first matching element's children with that single text;
        /// the element itself is returned.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode UpdateNodeValue(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string elementName, string newValue)
        {
            try
            {
                var xNode = xmlDoc.SelectSingleNode("//" + elementName);
                if (xNode != null)
                {
                    xNode.InnerText = newValue;
                }
                return xNode;
            }
            catch (System.Exception ex)
            {
                _log.E("Error updating node value: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
                return null;
            }
        }

        /// <summary>
        /// A missing attribute is not created; the matched element is still returned unchanged.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode UpdateNodeAttribute(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string elementName, string attributeName, string newValue)
        {
            try
            {
                var xNode = xmlDoc.SelectSingleNode("//" + elementName);
                if (xNode != null)
                {
                    var attribute = xNode.Attributes.GetNamedItem(attributeName);
                    if (attribute != null)
                    {
                        attribute.NodeValue = newValue;
                    }
                }
                return xNode;
            }
            catch (System.Exception ex)
            {
                _log.E("Error updating node attribute: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
                return null;
            }
        }

        /// <summary>
        /// Returns the removed node, now detached from the document.
        /// </summary>
        public global::Windows.Data.Xml.Dom.IXmlNode DeleteNode(global::Windows.Data.Xml.Dom.XmlDocument xmlDoc, string elementName)
        {
            try
            {
                var xNode = xmlDoc.SelectSingleNode("//" + elementName);
                if (xNode != null)
                {
                    xNode.ParentNode.RemoveChild(xNode);
                }
                return xNode;
            }
            catch (System.Exception ex)
            {
                _log.E("Error deleting node: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
                return null;
            }
        }

        public global::Windows.Data.Xml.Dom.IXmlNode GetNodeAttribute(global::Windows.Data.Xml.Dom.IXmlNode node, string attributeName)
        {
            if (node == null)
            {
                return null;
            }

            return node.Attributes?.GetNamedItem(attributeName);
        }

        /// <summary>
        /// The factory creates the wrapper before parsing. On a parse error the error is logged and
        /// default(T), null for reference types, is returned instead of the partly filled wrapper.
        /// </summary>
        public T ParseXml<T>(string pt) where T : Helpers.Xml.Interfaces.IXmlDomWrapper
        {
            var result = _xmlWrapperFactory.Create<T>();
            try
            {
                result.Parse(pt);
                return result;
            }
            catch (System.Exception ex)
            {
                _log.E("Error parsing wrapped xml: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
            }
            return default;
        }

        /// <summary>
        /// Read failures are logged here. Parse failures are already logged by ParseXml, which then
        /// returns default.
        /// </summary>
        public T LoadXml<T>(string path) where T : Helpers.Xml.Interfaces.IXmlDomWrapper
        {
            var result = default(T);
            try
            {
                var document = _fileSystemManager.ReadAllText(path);
                result = ParseXml<T>(document);
            }
            catch (System.Exception ex)
            {
                _log.E($"Path document {path} can't be loaded: {ex.Message} {ex.InnerException?.Message ?? string.Empty}");
            }
            return result;
        }
        /// <summary>
        /// Writes the wrapper's Data string; a failure is only logged, so the caller gets no
        /// signal.
        /// </summary>
        public void SaveXml<T>(T xml, string path) where T : Helpers.Xml.Interfaces.IXmlDomWrapper
        {
            try
            {
                _fileSystemManager.WriteAllText(path, xml.Data);
            }
            catch (System.Exception ex)
            {
                _log.E("Document can't be saved: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
            }
        }

        /// <summary>
        /// Unlike ParseXml, this returns the wrapper even when Initialize throws, in which case it
        /// may not be initialised.
        /// </summary>
        public T WrapXml<T>(global::Windows.Data.Xml.Dom.XmlDocument xmlDocument) where T : Helpers.Xml.Interfaces.IXmlDomWrapper
        {
            var result = _xmlWrapperFactory.Create<T>();
            try
            {
                result.Initialize(xmlDocument);
            }
            catch (System.Exception ex)
            {
                _log.E("Document can't be wrapped: " + ex.Message + " " + (ex.InnerException?.Message ?? string.Empty));
            }
            return result;
        }
    }
}
