/*
 * Reads one XML feature node. It takes the default from the node's "value" attribute and the
 * choices from the name attributes of Options elements below it. A feature counts as valid only
 * when both are present.
 */
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class NonIppFeatureNodeWrapper : INonIppFeatureNodeWrapper
    {
        private readonly IXmlNode _node;

        /// <summary>
        /// Each read returns a deep clone, so callers can change the result without touching the
        /// wrapped node. FetchDefaultOption reads through this, so it copies the subtree on every
        /// call.
        /// </summary>
        public IXmlNode Node => _node.CloneNode(true);

        public NonIppFeatureNodeWrapper(IXmlNode xmlNode) => _node = xmlNode;

        /// <summary>
        /// Matches the attribute whose local name is exactly "value" (ordinal, case-sensitive
        /// comparison). If that attribute is missing, it returns an empty string.
        /// </summary>
        public string FetchDefaultOption() =>
            Node.Attributes.FirstOrDefault(attr => attr.LocalName.Equals("value"))
                ?.InnerText ?? string.Empty;

        /// <summary>
        /// The XPath starts with ".//", so it searches only this node's subtree.
        /// </summary>
        public List<string> GetAvailableOptions() =>
            ((IXmlNodeSelector)_node).SelectNodes(".//Options/@name").ToList()
            .Select(node => node.InnerText)
            .ToList();

        /// <summary>
        /// The null check runs first, and &amp;&amp; stops evaluation early, so a null node returns
        /// false before GetAvailableOptions or FetchDefaultOption can dereference it.
        /// </summary>
        public bool IsValidFeature() => _node != null &&
                                        GetAvailableOptions().Count > 0 &&
                                        FetchDefaultOption().Length > 0;
    }
}
