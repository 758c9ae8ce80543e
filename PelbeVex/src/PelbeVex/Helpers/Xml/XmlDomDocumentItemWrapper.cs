/*
 * Base class for wrappers over a whole WinRT XML document, keeping a map from namespace URI to the
 * prefixes declared in its text. Initialize or Parse must run before the name conversion methods,
 * since they build the map those methods read. Converting an XName to a prefixed name declares a
 * new prefix on the root when its namespace is absent. Converting back looks the prefix up in the
 * map.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Wbx = Windows.Data.Xml;



namespace PelbeVex.Helpers.Xml
{
    public abstract class XmlDomDocumentItemWrapper : IXmlDomWrapper
    {

        private Dictionary<string,List<string>> _namespaces;

        protected Windows.Data.Xml.Dom.XmlDocument _xml;

        public abstract object Clone();

        public string Data => _xml.GetXml();

        /// <summary>
        /// Returns a deep clone, so changes to it leave _xml unchanged.
        /// </summary>
        public Windows.Data.Xml.Dom.XmlDocument Xml => _xml.CloneNode(true) as Windows.Data.Xml.Dom.XmlDocument; 


        public XmlDomDocumentItemWrapper()
        {
            _xml = new Wbx.Dom.XmlDocument();
        }

        public void Initialize(Windows.Data.Xml.Dom.XmlDocument xml) { 
            _xml = xml;
            _namespaces = GetPrefixDictionary();

        }

        public void Parse(string xml)
        {
            _xml.LoadXml(xml);
            _namespaces = GetPrefixDictionary();
        }
        
        internal string GetXnameFullNameInDocument(XName name)
        {
            // If the URI is not in the map, the map is rebuilt from the current text. Only if the
            // URI is still missing is a prefix of "ns" plus four GUID characters declared on the
            // root. The first prefix listed for the URI is then used, so {uri}Option with prefix
            // psf gives "psf:Option".
            if (!_namespaces.ContainsKey(name.Namespace.NamespaceName))
            {
                if (CheckPrefixDictionary(name))
                {
                    AddNamespaceToRoot(name);
                }
            }
            return _namespaces[name.Namespace.NamespaceName].First() + ":" + name.LocalName;
        }

        internal XName GetXnameFromFullNameInDocument(string fullName)
        {
            var arr = fullName.Split(':');
            // A name with no colon, or with more than one, is returned as given with no namespace.
            // An unknown prefix is dropped and only the local name is kept.
            if (arr.Length != 2)
            {
                return XName.Get(fullName);
            }
            var prefix = arr[0];
            var localname = arr[1];

            if (_namespaces.Any(set => set.Value.Contains(prefix))){
                var ns = _namespaces.FirstOrDefault(set => set.Value.Contains(prefix)).Key;
                return XName.Get(localname, ns);
            }
            
            return XName.Get(localname);
        }

        private bool CheckPrefixDictionary(XName name)
        {
            _namespaces = GetPrefixDictionary();
            return !_namespaces.ContainsKey(name.Namespace.NamespaceName);
        }

        private void AddNamespaceToRoot(XName name)
        {
            var randomprefix = "ns" + Guid.NewGuid().ToString().Substring(0, 4);
            _xml.DocumentElement.SetAttribute("xmlns:" + randomprefix, name.Namespace.NamespaceName);
            _namespaces = GetPrefixDictionary();
        }

        private Dictionary<string, List<string>> GetPrefixDictionary()
        {
            var ns = new Dictionary<string, List<string>>();
            // Scans the serialized text, split on spaces and line breaks, for tokens containing
            // "xmlns:". Example: xmlns:psf="urn:x" splits on '=' and '"' into "xmlns:psf", "",
            // "urn:x", "", which gives prefix psf and URI urn:x. Default namespace declarations
            // without a prefix are not collected.
            foreach (string line in Data.Split(new[] { ' ', '\n', '\r' }).Where(s => s.Contains("xmlns:")))
            {
                var spl = line.Split(new[] { '=', '"' });
                var prefix = spl[0].Split(':')[1];
                var namespaceUri = spl[2];

                if (!ns.ContainsKey(namespaceUri))
                {
                    ns[namespaceUri] = new List<string>();
                }

                if (!ns[namespaceUri].Contains(prefix))
                {
                    ns[namespaceUri].Add(prefix);
                }
            }

            return ns;
        }
    }
}
