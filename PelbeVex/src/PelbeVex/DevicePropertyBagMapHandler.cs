namespace PelbeVex
{
    using RalbeTia;
    using PelbeVex.Interfaces;
    using PelbeVex.Wrappers.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// handler class to load dpbMape file and provide the PT names for feature, option and property.
    /// </summary>
    public class DevicePropertyBagMapHandler : IDevicePropertyBagMapHandler
    {
        /// <summary>
        /// wrapper for all string operation for std string methods in .NET is not unit testable
        /// </summary>
        private readonly IStringWrapper _string;

        /// <summary>
        /// supports logging information and events to PSA Log Viewer
        /// </summary>
        private readonly IPSALogger _log;

        /// <summary>
        /// Namespaces that were declared in DPBMap with their mapped prefixes
        /// </summary>
        private Dictionary<string, string> _Namespaces;

        /// <summary>
        /// Maps the keyword to the PT name
        /// </summary>
        private Dictionary<DpbMapNodeType , Dictionary<string, string>> _Map;

        /// <summary>
        /// holds loaded mappings between keywords and pt names
        /// </summary>
        private Dictionary<string, string> _FeatureParams;

        /// <summary>
        /// holds loaded mappings between keywords and pt names
        /// </summary>
        private Dictionary<string, string> _Options;

        /// <summary>
        /// holds loaded mappings between keywords and pt names
        /// </summary>
        private Dictionary<string, string> _Properties;

        /// <summary>
        /// holds loaded mappings between MessageIDs and names
        /// </summary>
        private Dictionary<string, string> _Messages;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stringWrapper">wrapper for all string operation for std string methods in .NET is not unit testable </param>
        /// <param name="logger"></param>
        public DevicePropertyBagMapHandler(IStringWrapper stringWrapper, IPSALogger logger)
        {
            _string = stringWrapper;
            _log = logger;
        }

        /// <summary>
        /// Namespaces that was declared DPBMap
        /// </summary>
        public Dictionary<string, string> Namespaces
        {
            get { return _Namespaces; }
        }

        /// <summary>
        /// This is parser for DPBMap.xml which maps keywords to PT_Name
        /// </summary>
        /// <param name="devPropMap"></param>
        /// <param name="xmlNamespaceManager"></param>
        public void InitializeDevicePropertyBagMap(XmlElement devPropMap, XmlNamespaceManager xmlNamespaceManager)
        {
            // An element always has an owner document, so this return is effectively never taken.
            // A null devPropMap (a failed or empty map file) would throw here instead.
            if (null == devPropMap.OwnerDocument)
            {
                return;
            }

            var prefixList = AddAndGetNamespacePrefixes(devPropMap, xmlNamespaceManager);
            InitializeFeatureParams(devPropMap, prefixList);
            InitializeMessageMap(devPropMap);
            // Every call rebuilds all the tables from scratch, so calling it again resets the map
            // rather than adding to it.
            _Options = InitializePTNames(devPropMap, prefixList, DpbMapNodeType.Option);
            _Properties = InitializePTNames(devPropMap, prefixList, DpbMapNodeType.Property);

            _Map = new Dictionary<DpbMapNodeType, Dictionary<string, string>>
            {
                { DpbMapNodeType.Feature, _FeatureParams },
                { DpbMapNodeType.Option, _Options },
                { DpbMapNodeType.Property, _Properties },
                { DpbMapNodeType.Messages, _Messages }
            };
        }

        private void InitializeMessageMap(XmlElement devPropMap)
        {
            _Messages = new Dictionary<string, string>();
            foreach (XmlElement messageIDNode in devPropMap.SelectNodes("KeywordPTMap/MessageIDs/MessageID"))
            {
                var name = messageIDNode.GetAttribute("name");
                if (!_string.IsNullOrEmpty(name))
                {
                    var msgID = messageIDNode.InnerText;
                    // The first entry for a name wins. Entries whose ID equals the name are
                    // skipped because they would map a value to itself.
                    if (!_Messages.ContainsKey(name) && !_string.IsNullOrEmpty(msgID) && name != msgID)
                    {
                        _Messages.Add(name, msgID);
                    }
                }
            }
        }

        private Dictionary<string, string> InitializePTNames(XmlElement devPropMap, List<string> prefixList, DpbMapNodeType nodeType)
        {
            // Keyword lookups ignore case, e.g. "duplex" and "Duplex" hit the same entry.
            var optionPTNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlElement keywordNode in devPropMap.SelectNodes($"KeywordPTMap/{nodeType}/Keyword"))
            {
                var keyword = keywordNode.GetAttribute("name");
                var ptNameEle = keywordNode.SelectSingleNode("PTName") as XmlElement;
                if (!_string.IsNullOrEmpty(keyword) && null != ptNameEle)
                {
                    var prefix = ptNameEle.GetAttribute("namespace");
                    var ptOptName = ptNameEle.InnerText;
                    // A PT name is kept only if its namespace prefix was declared in the map,
                    // whether newly added to the manager or already known to it.
                    if (!optionPTNames.ContainsKey(keyword) && prefixList.Contains(prefix) && !_string.IsNullOrEmpty(ptOptName))
                    {
                        // Stored as "prefix:Name", e.g. a prefix "psk" and name
                        // "JobDuplexAllDocumentsContiguously" gives
                        // "psk:JobDuplexAllDocumentsContiguously".
                        optionPTNames.Add(keyword, _string.Format("{0}:{1}", prefix, ptOptName));
                    }
                }
            }

            return optionPTNames;
        }

        private void InitializeFeatureParams(XmlElement devPropMap, List<string> prefixList)
        {
            _FeatureParams = InitializePTNames(devPropMap, prefixList, DpbMapNodeType.Feature);
            var parameters = InitializePTNames(devPropMap, prefixList, DpbMapNodeType.ParameterDef);
            foreach (var kvp in parameters)
            {
                // Feature keywords take precedence over ParameterDef keywords with the same name.
                if (!_FeatureParams.ContainsKey(kvp.Key))
                {
                    _FeatureParams.Add(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Creates Namespace and gets the prefix for those namespaces
        /// </summary>
        /// <param name="devPropMap">Map that needs to ensure the namespaces</param>
        /// <param name="xmlNamespaceManager">namespace manager which to create namespaces if not added</param>
        /// <returns>List of qName prefix for the namespaces available</returns>
        private List<string> AddAndGetNamespacePrefixes(XmlElement devPropMap, XmlNamespaceManager xmlNamespaceManager)
        {
            _Namespaces = new Dictionary<string, string>();
            var prefixList = new List<string>();
            foreach (XmlElement namespacenode in devPropMap.SelectNodes("NamespacesDefinitions/NamespacesDefinition"))
            {
                var prefix = namespacenode.GetAttribute("name");
                var nsUrl = namespacenode.InnerText;
                if (!_string.IsNullOrEmpty(prefix) && !_string.IsNullOrEmpty(nsUrl))
                {
                    var lookName = xmlNamespaceManager?.LookupNamespace(prefix);
                    if (_string.IsNullOrEmpty(lookName))
                    {
                        AddNamespace(xmlNamespaceManager, prefixList, prefix, nsUrl);
                    }
                    else if (!prefixList.Contains(prefix))
                    {
                        prefixList.Add(prefix);
                    }
                }
            }

            // xsd is always made available so that replaceQNameValue can write the "xsd:string"
            // type.
            var xsdNs = xmlNamespaceManager?.LookupNamespace("xsd");
            if (_string.IsNullOrEmpty(xsdNs) && !_Namespaces.ContainsKey("xsd"))
            {
                AddNamespace(xmlNamespaceManager, prefixList, "xsd", "http://www.w3.org/2001/XMLSchema");
            }

            return prefixList;
        }

        private void AddNamespace(XmlNamespaceManager xmlNamespaceManager, List<string> prefixList, string prefix, string nsUrl)
        {
            _log.I("[info] DevicePropertyBagConverter Namespace added prefix={0}, namespace={1} ", prefix, nsUrl);
            xmlNamespaceManager?.AddNamespace(prefix, nsUrl);
            // A prefix listed twice while the manager is null throws here on the duplicate key.
            _Namespaces.Add(prefix, nsUrl);
            prefixList.Add(prefix);
        }

        /// <summary>
        /// Retrieves the PT name mapped to the keyword in any of the loaded maps
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns>return true if succeeds; else return false</returns>
        public bool TryGetValue(string key, out string value)
        {
            value = null;
            if (_Map == null)
            {
                return false;
            }

            foreach (var kvp in _Map)
            {
                // Searches the tables in their insertion order, Feature, Option, Property, then
                // Messages, and returns the first hit.
                if (kvp.Value.TryGetValue(key, out value))
                {
                    return true;
                }
            }

            _log.E("[error] DevicePropertyBagConverter key {0} not found in DPBMapper ", key);
            return false;
        }

        public bool TryGetValue(DpbMapNodeType nodeType, string key, out string value)
        {
            if (nodeType == DpbMapNodeType.PartialName)
            {
                // A partial name is a feature's PT name without its prefix, e.g. "JobAlignment"
                // gives the full "prefix:JobAlignment" from the Feature table.
                value = _FeatureParams?.Values.FirstOrDefault(ptName => ptName.EndsWith(":" + key, StringComparison.Ordinal));
                return value != null;
            }
            if (_Map != null && _Map.TryGetValue(nodeType, out var dict))
            {
                // Unlike the overload above, a miss in an existing table logs nothing. Only a
                // missing table is logged.
                return dict.TryGetValue(key, out value);
            }
            _log.E("[error] DevicePropertyBagConverter key {0} not found in DPBMapper ", key);
            value = null;
            return false;
        }
    }
}
