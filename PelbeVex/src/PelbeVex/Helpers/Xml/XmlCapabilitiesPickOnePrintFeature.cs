/*
 * Wraps one pick-one feature element in a WinRT DOM document and exposes its psf:Option children
 * as option wrappers. It converts between XName values and the prefixed names stored in the XML
 * through the owner document wrapper. The Options list is built on first read and then kept in
 * step by hand: adding appends both a DOM node and a wrapper, and removing detaches both.
 * SetSingleOption uses RemoveOption to keep only the options whose name equals the given one.
 */
using IXVEVO.PSA.PrintSchema;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml
{
    public class XmlCapabilitiesPickOnePrintFeature : XmlDomChildItemWrapper, IXmlCapabilitiesPickOnePrintFeature
    {

        private readonly IPrintXmlHelper _printXmlHelper;
        /// <summary>
        /// Keeps only direct element children whose node name is exactly "psf:Option", so matching
        /// depends on the document using the psf prefix. The built list is cached in _options, and
        /// later DOM edits made outside this class are not seen.
        /// </summary>
        public IEnumerable<IXmlCapabilitiesPickOneFeatureOption> Options 
        {
            get 
            {
                if (_options != null) 
                { 
                    return _options;
                }

                var options  = _element.ChildNodes
                    .Where(n => n is XmlElement && n.NodeName.Equals("psf:Option"));

                _options = options
                          .Select(o => new XmlCapabilitiesPickOneFeatureOption(o as XmlElement, base.OwnerDocumentWrapper, _printXmlHelper))
                          .ToList();
                return _options;
            }
        }

        public System.Xml.Linq.XName Name => GetXnameFromFullNameInOwnerDocument(_element.GetAttribute("name"));

        private List<XmlCapabilitiesPickOneFeatureOption>? _options;

        public XmlCapabilitiesPickOnePrintFeature(XmlElement featureNode, IPrintXmlHelper printXmlHelper, XmlDomDocumentItemWrapper owner) : base(featureNode, owner)
        {
            _printXmlHelper = printXmlHelper;
        }

        public IXmlCapabilitiesPickOneFeatureOption AddNewStringOption(System.Xml.Linq.XName optionName, string optionValue)
        {

            // Returns null when an option with that name already exists. Calling GetOption here
            // also reads Options, which fills _options, so the Add below never runs on an unbuilt
            // cache.
            if (GetOption(optionName) != null)
            {
                return null;
            }

            var doc = _element.OwnerDocument;

            // The prefixed form of the name may declare a new namespace prefix on the document
            // root when the namespace is not yet known.
            var optionNode = _printXmlHelper.addOption(doc, GetXnameFullNameInOwnerDocument(optionName), @"xsd:string", optionValue);
            _element.AppendChild(optionNode);

            var retval = new XmlCapabilitiesPickOneFeatureOption(optionNode, OwnerDocumentWrapper, _printXmlHelper);
            _options.Add(retval);

            return retval;
        }

        public IXmlCapabilitiesPickOneFeatureOption? GetOption(System.Xml.Linq.XName optionName)
        {
            var retval = Options.FirstOrDefault(o => o.Name.Equals(optionName));
            if (retval != null)
            {
                return retval;
            }
            return null;
        }

        public void RemoveOption(System.Xml.Linq.XName targetXml)
        {
            var prefixName = Namespaces.PSNS.XNameToPrefixName(targetXml);

            var option = GetOption(targetXml);
            if (option == null) return;

            // The DOM node is matched on its name attribute against the prefixed form from
            // Namespaces.PSNS, while the wrapper was found by XName. If no node matches, both the
            // DOM and the cache stay unchanged.
            var node = _element.ChildNodes.FirstOrDefault(n =>
                n is XmlElement &&
                n.NodeName.Equals("psf:Option") &&
                (n as XmlElement)?.GetAttribute("name").Equals(prefixName) == true);
            if (node == null) return;                
                
            _element.RemoveChild(node);
            _options.Remove((XmlCapabilitiesPickOneFeatureOption)option);
        }

        public void SetSingleOption(IXmlCapabilitiesPickOneFeatureOption option)
        {
            // Names are copied into a list first because RemoveOption shrinks the same _options
            // list that Options returns, which would break an open enumeration. Every option whose
            // name differs is removed, even when the given option is not itself in the list.
            var optionsToDelete = Options.Where(o => !o.Name.Equals(option.Name))
                .Select(o => o.Name)
                .ToList();

            foreach (var toDelete in optionsToDelete)
            {
                RemoveOption(toDelete);
            }
            return;

        }
    }
}
