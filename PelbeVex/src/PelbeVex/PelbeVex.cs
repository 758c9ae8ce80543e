/*
 * Bridges Task-based code to Windows Runtime async operations and aligns XML namespace prefixes
 * between documents. AsyncInfoWrapper passes its delegates straight to AsyncInfo.Run.
 * XmlDocumentManager works on two XML models. For LINQ to XML elements, Add and ReplaceWith first
 * rewrite prefixed "name" attributes and text values so their prefixes match the ones in scope
 * where the content is inserted. For Windows DOM documents, AlignNamespaces reads the source
 * root's namespace declarations, renames matching declarations on the target root while recording
 * each old-to-new prefix pair, and then walks the target tree, renaming elements and rewriting
 * prefixed values with that same table.
 */
using WRTI = System.Runtime.InteropServices.WindowsRuntime;

namespace PelbeVex
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using Wrappers.Interfaces;

    /// <summary>
    /// Exposes AsyncInfo.Run through IAsyncInfoWrapper, so Task-returning delegates can be turned
    /// into WinRT async operations behind an interface.
    /// </summary>
    public class AsyncInfoWrapper : Wrappers.Interfaces.IAsyncInfoWrapper
    {
        /// <summary>
        /// AsyncInfo.Run supplies the cancellation token and progress sink given to the delegate.
        /// Cancelling the returned operation signals the token, and reports made on the sink
        /// surface as progress events of the operation.
        /// </summary>
        public Windows.Foundation.IAsyncOperationWithProgress<TResult, TProgress> Run<TResult, TProgress>(
            Func<CancellationToken, IProgress<TProgress>, Task<TResult>> taskProvider)
        {
            return WRTI.AsyncInfo.Run(taskProvider);
        }

        public Windows.Foundation.IAsyncOperation<TResult> Run<TResult>(
            Func<CancellationToken, Task<TResult>> taskProvider)
        {
            return WRTI.AsyncInfo.Run(taskProvider);
        }
    }

    /// <summary>
    /// Static class with no fields; each method works only on the arguments passed in.
    /// </summary>
    public static class XmlDocumentManager
    {
        /// <summary>
        /// VerifyPrefix rewrites prefixes inside elementToAdd against originalElement before
        /// insertion, because originalElement becomes the new parent.
        /// </summary>
        public static void Add(XElement originalElement, XElement elementToAdd)
        {
            VerifyPrefix(originalElement, elementToAdd);
            originalElement.Add(elementToAdd);
        }

        /// <summary>
        /// Prefixes are resolved against originalElement and then its parent. That parent is where
        /// the replacement ends up once originalElement is swapped out.
        /// </summary>
        public static void ReplaceWith(XElement originalElement, XElement elementToReplaceWith)
        {
            VerifyPrefix(originalElement, elementToReplaceWith);
            originalElement.ReplaceWith(elementToReplaceWith);
        }

        /// <summary>
        /// Best effort: if the source cannot be parsed or its root declares no namespaces, the
        /// target is left untouched. Declarations must be updated before the tree walk, because the
        /// walk relies on the prefix table that step fills.
        /// </summary>
        public static void AlignNamespaces(
            Windows.Data.Xml.Dom.XmlDocument sourceDocument,
            Windows.Data.Xml.Dom.XmlDocument targetDocument)
        {
            // Keys are namespace URIs; values are the prefix the source root binds to each.
            var sourceNamespacePrefixes = GetNamespacePrefixMap(sourceDocument);
            if (sourceNamespacePrefixes.Count == 0)
            {
                return;
            }

            var prefixReplacements = new Dictionary<string, string>(StringComparer.Ordinal);
            UpdateNamespaceDeclarations(targetDocument, sourceNamespacePrefixes, prefixReplacements);

            var targetRoot = targetDocument.DocumentElement;
            if (targetRoot != null)
            {
                UpdateNodePrefixesAndValues(targetRoot, sourceNamespacePrefixes, prefixReplacements);
            }
        }

        /// <summary>
        /// Example: if targetDocument binds "ns0" to a namespace that sourceDocument binds to
        /// "psk", the result is "psk". A prefix the target does not bind comes back unchanged. A
        /// namespace for which the source has no prefix yields null.
        /// </summary>
        public static string AlignPrefix(XElement sourceDocument, XElement targetDocument, string prefix)
        {
            XNamespace targetNamespace = targetDocument.GetNamespaceOfPrefix(prefix);
            if (targetNamespace != null)
            {
                prefix = sourceDocument.GetPrefixOfNamespace(targetNamespace.NamespaceName);
            }

            return prefix;
        }

        /// <summary>
        /// Reads only the declarations on the root element, by reparsing the serialized document
        /// with LINQ to XML. When a URI is declared twice, the first prefix seen is kept. The
        /// default namespace maps to an empty string. A parse failure yields an empty map.
        /// </summary>
        private static Dictionary<string, string> GetNamespacePrefixMap(Windows.Data.Xml.Dom.XmlDocument document)
        {
            var mapping = new Dictionary<string, string>(StringComparer.Ordinal);

            try
            {
                var parsed = XDocument.Parse(document.GetXml());
                var root = parsed.Root;
                if (root == null)
                {
                    return mapping;
                }

                foreach (var attribute in root.Attributes())
                {
                    if (!attribute.IsNamespaceDeclaration)
                    {
                        continue;
                    }

                    var namespaceUri = attribute.Value;
                    // A default declaration has the local name "xmlns"; a prefixed declaration
                    // such as xmlns:p has the local name "p".
                    var prefix = attribute.Name.LocalName == "xmlns" ? string.Empty : attribute.Name.LocalName;
                    if (!mapping.ContainsKey(namespaceUri))
                    {
                        mapping[namespaceUri] = prefix;
                    }
                }
            }
            catch
            {
                // Ignore malformed source documents; alignment is best effort.
            }

            return mapping;
        }

        /// <summary>
        /// Looks at each root declaration whose URI the source also declares, but under a different
        /// prefix. For each one it records old prefix to new prefix in prefixReplacements and swaps
        /// the declaration. Example: target xmlns:ns0="urn:a" with source xmlns:psk="urn:a" gives
        /// prefixReplacements["ns0"] = "psk", and the root ends up declaring xmlns:psk="urn:a"
        /// instead. Declarations below the root are not touched.
        /// </summary>
        private static void UpdateNamespaceDeclarations(
            Windows.Data.Xml.Dom.XmlDocument targetDocument,
            Dictionary<string, string> sourceNamespacePrefixes,
            Dictionary<string, string> prefixReplacements)
        {
            var root = targetDocument.DocumentElement;
            if (root == null)
            {
                return;
            }

            // Changes are gathered first and applied after the loop, so the attribute map is not
            // modified while it is being enumerated.
            var replacements = new List<(Windows.Data.Xml.Dom.IXmlNode Attribute, string Namespace, string TargetPrefix)>();
            var attributesToRemove = new List<Windows.Data.Xml.Dom.IXmlNode>();

            foreach (Windows.Data.Xml.Dom.IXmlNode attribute in root.Attributes)
            {
                if (!IsNamespaceDeclaration(attribute))
                {
                    continue;
                }

                var value = attribute.NodeValue as string;
                if (string.IsNullOrEmpty(value) || !sourceNamespacePrefixes.TryGetValue(value!, out var desiredPrefix))
                {
                    continue;
                }

                var currentPrefix = GetDeclaredPrefix(attribute);
                if (string.Equals(currentPrefix, desiredPrefix, StringComparison.Ordinal))
                {
                    continue;
                }

                // The default namespace is keyed as an empty string, so a move between default and
                // prefixed forms is recorded too.
                prefixReplacements[currentPrefix ?? string.Empty] = desiredPrefix ?? string.Empty;
                attributesToRemove.Add(attribute);
                replacements.Add((attribute, value!, desiredPrefix));
            }

            // All old declarations are removed before any new one is added. This matters when two
            // prefixes swap: adding xmlns:ns1 first and then removing the name xmlns:ns1 would
            // delete the new declaration.
            foreach (var attribute in attributesToRemove)
            {
                root.Attributes.RemoveNamedItem(attribute.NodeName);
            }

            foreach (var replacement in replacements)
            {
                var namespaceUri = replacement.Namespace;
                var prefix = replacement.TargetPrefix;

                // An empty target prefix produces a default namespace declaration.
                var declarationName = string.IsNullOrEmpty(prefix) ? "xmlns" : "xmlns:" + prefix;
                var xmlAttribute = targetDocument.CreateAttribute(declarationName);
                xmlAttribute.NodeValue = namespaceUri;
                root.Attributes.SetNamedItem(xmlAttribute);
            }
        }

        /// <summary>
        /// Recursive walk over the target tree. An element in one of the source's namespaces, whose
        /// prefix maps to a different one, is rebuilt under the new qualified name, and the copy
        /// replaces it in its parent. Other elements keep their name but get prefixed attribute
        /// values rewritten. Text nodes anywhere get a leading prefix rewritten, e.g. "ns0:Letter"
        /// becomes "psk:Letter".
        /// </summary>
        private static void UpdateNodePrefixesAndValues(
            Windows.Data.Xml.Dom.IXmlNode node,
            Dictionary<string, string> sourceNamespacePrefixes,
            Dictionary<string, string> prefixReplacements)
        {
            if (node == null)
            {
                return;
            }

            if (node.NodeType == Windows.Data.Xml.Dom.NodeType.ElementNode)
            {
                if (node is Windows.Data.Xml.Dom.IXmlNode element)
                {
                    var namespaceUri = element.NamespaceUri as string;
                    if (!string.IsNullOrEmpty(namespaceUri) && sourceNamespacePrefixes.ContainsKey(namespaceUri!))
                    {
                        var currentPrefix = element.Prefix as string;
                        if (prefixReplacements.TryGetValue(currentPrefix ?? string.Empty, out var replacementPrefix) && !string.Equals(currentPrefix, replacementPrefix, StringComparison.Ordinal))
                        {
                            var localName = element.LocalName as string;
                            var targetDocument = element.OwnerDocument;
                            if (targetDocument != null && !string.IsNullOrEmpty(localName))
                            {
                                var qualifiedName = string.IsNullOrEmpty(replacementPrefix) ? localName : replacementPrefix + ":" + localName;
                                var replacement = string.IsNullOrEmpty(namespaceUri)
                                    ? targetDocument.CreateElement(localName)
                                    : targetDocument.CreateElementNS(namespaceUri!, qualifiedName!);

                                // The copy takes every attribute except namespace declarations. A
                                // namespaced attribute whose prefix is in the table is recreated
                                // under the new prefix; any other attribute is recreated under its
                                // old name. Each value passes through ReplacePrefixInValue.
                                if (element.Attributes != null)
                                {
                                    var attributes = element.Attributes.ToArray();
                                    foreach (var attribute in attributes)
                                    {
                                        if (IsNamespaceDeclaration(attribute))
                                        {
                                            continue;
                                        }

                                        var attributeNamespace = attribute.NamespaceUri as string;
                                        var attributePrefix = attribute.Prefix as string;
                                        var attributeLocalName = attribute.LocalName as string;
                                        var attributeValue = attribute.NodeValue as string;

                                        if (!string.IsNullOrEmpty(attributeNamespace) && prefixReplacements.TryGetValue(attributePrefix ?? string.Empty, out var newAttributePrefix))
                                        {
                                            var qualifiedAttributeName = string.IsNullOrEmpty(newAttributePrefix) ? attributeLocalName : newAttributePrefix + ":" + attributeLocalName;
                                            var newAttribute = targetDocument.CreateAttributeNS(attributeNamespace!, qualifiedAttributeName!);
                                            newAttribute.NodeValue = ReplacePrefixInValue(attributeValue, prefixReplacements);
                                            replacement.Attributes.SetNamedItem(newAttribute);
                                            continue;
                                        }

                                        var attributeName = attribute.NodeName ?? attributeLocalName;
                                        var cloned = string.IsNullOrEmpty(attributeNamespace)
                                            ? targetDocument.CreateAttribute(attributeName)
                                            : targetDocument.CreateAttributeNS(attributeNamespace!, attributeName!);

                                        cloned.NodeValue = ReplacePrefixInValue(attributeValue, prefixReplacements);
                                        replacement.Attributes.SetNamedItem(cloned);
                                    }
                                }

                                if (element.HasChildNodes())
                                {
                                    var children = element.ChildNodes.ToArray();
                                    // position counts every child, text nodes included, so it
                                    // always equals the child's index in element.ChildNodes.
                                    uint childIndex = 0;
                                    foreach (var child in children)
                                    {
                                        var position = childIndex++;
                                        if (child.NodeType == Windows.Data.Xml.Dom.NodeType.TextNode)
                                        {
                                            var childValue = child.NodeValue as string;
                                            var textNode = targetDocument.CreateTextNode(ReplacePrefixInValue(childValue, prefixReplacements));
                                            replacement.AppendChild(textNode);
                                            continue;
                                        }

                                        // The recursive call may replace this child inside element
                                        // with a rebuilt copy at the same index. So the node is
                                        // fetched again by position rather than taken from the
                                        // snapshot, which would still refer to the old node.
                                        UpdateNodePrefixesAndValues(child, sourceNamespacePrefixes, prefixReplacements);
                                        var imported = targetDocument.ImportNode(element.ChildNodes.Item(position), deep: true);
                                        replacement.AppendChild(imported);
                                    }
                                }

                                // Returning here skips the in-place pass below, since the rebuilt
                                // element's attributes and children were already handled.
                                node.ParentNode?.ReplaceChild(replacement, element);
                                return;
                            }
                        }
                    }

                    // Reached when the element keeps its name: attribute values such as QName
                    // references get their prefix rewritten in place.
                    if (element.Attributes != null)
                    {
                        var attributes = element.Attributes.ToArray();
                        foreach (var attribute in attributes)
                        {
                            if (IsNamespaceDeclaration(attribute))
                            {
                                continue;
                            }

                            var value = attribute.NodeValue as string;
                            var updated = ReplacePrefixInValue(value, prefixReplacements);
                            if (!string.Equals(value, updated, StringComparison.Ordinal))
                            {
                                attribute.NodeValue = updated;
                            }
                        }
                    }
                }

                // Walks the children of an element that was not rebuilt. The snapshot keeps the
                // loop stable when a child is replaced during recursion.
                if (node.HasChildNodes())
                {
                    var children = node.ChildNodes.ToArray();
                    foreach (var child in children)
                    {
                        UpdateNodePrefixesAndValues(child, sourceNamespacePrefixes, prefixReplacements);
                    }
                }
            }
            else if (node.NodeType == Windows.Data.Xml.Dom.NodeType.TextNode)
            {
                var value = node.NodeValue as string;
                var updated = ReplacePrefixInValue(value, prefixReplacements);
                if (!string.Equals(value, updated, StringComparison.Ordinal))
                {
                    node.NodeValue = updated;
                }
            }
        }

        /// <summary>
        /// Only the text before the first colon is treated as a prefix, and the whole value counts
        /// as one name. Example with ns0 mapped to psk: "ns0:Letter" becomes "psk:Letter". ":x",
        /// "ns0:" and "plain" come back unchanged, as does any value whose prefix is not in the
        /// table.
        /// </summary>
        private static string? ReplacePrefixInValue(string? value, Dictionary<string, string> prefixReplacements)
        {
            if (string.IsNullOrWhiteSpace(value) || prefixReplacements.Count == 0)
            {
                return value;
            }

            var index = value.IndexOf(':');
            if (index <= 0 || index == value.Length - 1)
            {
                return value;
            }

            var prefix = value.Substring(0, index);
            if (prefixReplacements.TryGetValue(prefix, out var newPrefix))
            {
                return newPrefix + value.Substring(index);
            }

            return value;
        }

        /// <summary>
        /// Recognises a declaration by the reserved XMLNS namespace URI, or by a node name of
        /// "xmlns" or one starting with "xmlns:".
        /// </summary>
        private static bool IsNamespaceDeclaration(Windows.Data.Xml.Dom.IXmlNode? attribute)
        {
            if (attribute == null)
            {
                return false;
            }

            if (attribute.NamespaceUri as string == "http://www.w3.org/2000/xmlns/")
            {
                return true;
            }

            var nodeName = attribute.NodeName;
            return !string.IsNullOrEmpty(nodeName) && (nodeName == "xmlns" || nodeName.StartsWith("xmlns:"));
        }

        /// <summary>
        /// Example: "xmlns:ns0" yields "ns0" (6 is the length of "xmlns:"). "xmlns" yields an empty
        /// string, and so does any other name.
        /// </summary>
        private static string GetDeclaredPrefix(Windows.Data.Xml.Dom.IXmlNode attribute)
        {
            var prefix = attribute.Prefix as string;
            if (!string.IsNullOrEmpty(prefix) && prefix == "xmlns")
            {
                return attribute.LocalName as string;
            }

            var nodeName = attribute.NodeName;
            if (!string.IsNullOrEmpty(nodeName))
            {
                if (nodeName == "xmlns")
                {
                    return string.Empty;
                }

                if (nodeName.StartsWith("xmlns:"))
                {
                    return nodeName.Substring(6);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Walks elementToCheck and all its descendants. Each "name" attribute value, and each text
        /// value containing a colon, is resolved with PSNS.PrefixNameToXName. If originalElement or
        /// its parent has a prefix for the resulting namespace and the value does not already
        /// contain it, the text up to and including the first colon is replaced with that prefix.
        /// Example: "ns0:Letter" in a scope that binds its namespace to "psk" becomes "psk:Letter".
        /// </summary>
        private static void VerifyPrefix(XElement originalElement, XElement elementToCheck)
        {
            foreach (XNode node in elementToCheck.DescendantNodesAndSelf())
            {
                if (node is XElement element)
                {
                    var name = element.Attribute("name")?.Value;
                    if (name != null)
                    {
                        XName? originalXName = PSNS.PrefixNameToXName(name);
                        if (originalXName != null)
                        {
                            var prefix = originalElement.GetPrefixOfNamespace(originalXName.NamespaceName)
                                     ?? originalElement.Parent?.GetPrefixOfNamespace(originalXName.NamespaceName);
                            if (prefix != null && !name.Contains(prefix))
                            {
                                var newValue = name.Replace(name.Substring(0, name.IndexOf(":") + 1), prefix + ":");
                                element.SetAttributeValue("name", newValue);
                            }
                        }
                    }
                }
                else if (node is XText text)
                {
                    var value = text.Value;
                    if (!string.IsNullOrWhiteSpace(value) && value.Contains(':'))
                    {
                        XName? nodeXName = PSNS.PrefixNameToXName(value);
                        if (nodeXName != null)
                        {
                            var prefix = originalElement.GetPrefixOfNamespace(nodeXName.NamespaceName)
                                         ?? originalElement.Parent?.GetPrefixOfNamespace(nodeXName.NamespaceName);
                            if (prefix != null && !value.Contains(prefix))
                            {
                                var newValue = value.Replace(value.Substring(0, value.IndexOf(":") + 1), prefix + ":");
                                text.Value = newValue;
                            }
                        }
                    }
                }
            }
        }
    }
}
