/*
 * Wraps Print Schema XML held in a Windows.Data.Xml.Dom XmlDocument with three classes: one for
 * print capabilities, one for device capabilities and one for print tickets. They read and edit
 * features, parameter definitions and parameter inits, mostly among the direct children of the
 * document element. Each method hands back a small wrapper that points at the live element and at
 * the owning wrapper. Names given as XName are turned into the document's own qualified strings
 * through GetXnameFullNameInDocument before being written or compared. The capabilities class
 * caches its feature and parameter lists on first read and updates those caches in its own add and
 * remove calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using PelbeVex.Constants;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml
{
    /// <summary>
    /// The AddNew methods look the name up first, which also makes sure the cache list exists
    /// before they append to it. If the name is already present they return null and leave the
    /// document untouched.
    /// </summary>
    public class XmlPrintCapabilitiesWrapper : XmlDomDocumentItemWrapper, IXmlPrintCapabilitiesWrapper
    {
        private readonly IPrintXmlHelper _printXmlHelper;
        /// <summary>
        /// Null until Features is first read. After that, only AddNewPickOneFeature and
        /// RemoveFeature change it, so edits made to _xml by other means are not reflected.
        /// </summary>
        private List<XmlCapabilitiesPickOnePrintFeature>? _features;
        private List<XmlCapabilitiesParamDef>? _paramDefs;

        public IEnumerable<IXmlCapabilitiesPickOnePrintFeature> Features
        {
            get
            {
                if (_features != null) return _features;

                // Matches on the literal NodeName "psf:Feature", so only direct children written
                // with that exact prefix are picked up.
                var nodes = _xml.DocumentElement.ChildNodes
                    .Where(n => 
                        n is XmlElement && 
                        n.NodeName.Equals("psf:Feature"));
                // ToList builds each wrapper once, so later reads return the same objects that the
                // add and remove methods adjust.
                _features = nodes.Select(o => new XmlCapabilitiesPickOnePrintFeature(o as XmlElement, _printXmlHelper, this)).ToList();

                return _features;
            }
        }

        public IEnumerable<IXmlCapabilitiesParamDef> ParamDefs
        {
            get
            {
                if (_paramDefs != null) return _paramDefs;

                var nodes = _xml.DocumentElement.ChildNodes
                    .Where(n =>
                        n is XmlElement &&
                        n.NodeName.Equals("psf:ParameterDef"));
                _paramDefs = nodes.Select(o => new XmlCapabilitiesParamDef(o as XmlElement, _printXmlHelper, this)).ToList();
                return _paramDefs;
            }
        }


        /// <summary>
        /// On this empty document DocumentElement is null, so the lists and the add methods need a
        /// document with a root element first.
        /// </summary>
        public XmlPrintCapabilitiesWrapper(IPrintXmlHelper printXmlHelper)
        {
            _xml = new XmlDocument();
            _printXmlHelper = printXmlHelper;
        }

        /// <summary>
        /// Exact XName match on namespace and local name. A feature whose Name is null counts as no
        /// match.
        /// </summary>
        public IXmlCapabilitiesPickOnePrintFeature? GetFeature(XName featureName)
        {
            var @out = Features.FirstOrDefault(f => f.Name?.Equals(featureName) ?? false);
            if(@out != null) return @out;
            return null;
        }

        /// <summary>
        /// Case-insensitive substring match on the local name that returns the first hit in
        /// document order. For example, "size" becomes "SIZE", which is found inside
        /// "PAGEMEDIASIZE".
        /// </summary>
        public IXmlCapabilitiesPickOnePrintFeature? GetFeature(string featureName)
        {
            var @out = Features.FirstOrDefault(f => f.Name.LocalName.ToUpper()?.Contains(featureName.ToUpper()) ?? false);
            if (@out != null) return @out;
            return null;
        }


        public IXmlCapabilitiesParamDef? GetParamDef(XName paramName)
        {
            var @out = ParamDefs.FirstOrDefault(f => f.Name.Equals(paramName));
            if (@out != null) return @out;
            return null;
        }

        public IXmlCapabilitiesPickOnePrintFeature? AddNewPickOneFeature(XName featureName, string displayName)
        {
            if (GetFeature(featureName) != null) return null;

		
			// The element comes from the root's own document, so it can be appended to _xml
			// directly.
			var feature = _xml.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
			feature.SetAttribute("name", GetXnameFullNameInDocument(featureName));
            // selection type
			feature.AppendChild(_printXmlHelper.addProperty(_xml, "psf:SelectionType", "xsd:QName", "psk:PickOne", false));

			// display name
			feature.AppendChild(_printXmlHelper.addProperty(_xml, "psk:DisplayName", "xsd:string", displayName, false));

			_xml.DocumentElement.AppendChild(feature);
            var @out = new XmlCapabilitiesPickOnePrintFeature(feature, _printXmlHelper, this);
            // _features is not null here because the GetFeature check above read Features.
            _features.Add(@out);
            return @out;
		}

        /// <summary>
        /// The clone keeps the helper but gets a new empty XmlDocument, so no elements or cached
        /// lists carry over.
        /// </summary>
        public override object Clone()
        {
            return new XmlPrintCapabilitiesWrapper(_printXmlHelper)
            {
                _xml = new XmlDocument(),
            };
        }

        /// <summary>
        /// The GetParamDef check also fills _paramDefs, which the Add near the end relies on.
        /// </summary>
        public IXmlCapabilitiesParamDef? AddNewPasswordParamDef(XName paramName, string displayName, int maxValue, int minValue)
        {
            if (GetParamDef(paramName) != null) return null;

			// paramDef
			var paramDef = _xml.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterDef");
			// The children are fixed: DataType xsd:string, UnitType "xsd:integer", an empty
			// default, then MaxLength and MinLength written exactly as given, with no comparison
			// between the two.
			paramDef.SetAttribute("name", GetXnameFullNameInDocument(paramName));
			// data type
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:DataType", "xsd:QName", "xsd:string", false));
			// unit type
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:UnitType", "xsd:string", "xsd:integer", false));
			// display name
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psk:DisplayName", "xsd:string", displayName, false));
			// default
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:DefaultValue", "xsd:string", String.Empty, false));
			// max
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:MaxLength", "xsd:integer", maxValue.ToString(), false));
			// min
			paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:MinLength", "xsd:integer", minValue.ToString(), false));

			_xml.DocumentElement.AppendChild(paramDef);
			var @out = new XmlCapabilitiesParamDef(paramDef, _printXmlHelper, this);
			_paramDefs.Add(@out);
			return @out;
		}
        /// <summary>
        /// This is the same layout as the password definition, but each null optional falls back to
        /// a default. For example, a dataType of null writes "xsd:string", and a defaultValue of
        /// null writes an empty string.
        /// </summary>
        public IXmlCapabilitiesParamDef? AddNewStringParamDef(XName paramName, string displayName, int maxValue, int minValue, string? defaultValue = null, string? dataType = null, string? unitType = null)
        {
            if (GetParamDef(paramName) != null) return null;

            // paramDef
            var paramDef = _xml.DocumentElement.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterDef");
            paramDef.SetAttribute("name", GetXnameFullNameInDocument(paramName));
            // data type
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:DataType", "xsd:QName", dataType ?? "xsd:string", false));
            // unit type
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:UnitType", "xsd:string", unitType ?? "xsd:string", false));
            // display name
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psk:DisplayName", "xsd:string", displayName, false));
            // default
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:DefaultValue", "xsd:string", defaultValue ?? String.Empty, false));
            // max
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:MaxLength", "xsd:integer", maxValue.ToString(), false));
            // min
            paramDef.AppendChild(_printXmlHelper.addProperty(_xml, "psf:MinLength", "xsd:integer", minValue.ToString(), false));

            _xml.DocumentElement.AppendChild(paramDef);
            var @out = new XmlCapabilitiesParamDef(paramDef, _printXmlHelper, this);
            _paramDefs.Add(@out);
            return @out;
        }

        /// <summary>
        /// Searches the DOM rather than the cache, comparing the name attribute text with the
        /// qualified name. It returns false when no such child of the root exists.
        /// </summary>
        public bool RemoveFeature(XName featureName)
        {
            var node = _xml.DocumentElement.ChildNodes
                .OfType<XmlElement>()
                .FirstOrDefault(e => 
                    e.NodeName == "psf:Feature" && 
                    e.GetAttribute("name") == GetXnameFullNameInDocument(featureName));
            if (node == null) return false;

            _xml.DocumentElement.RemoveChild(node);
            // If the cache was never built, only the DOM changes, and a later read of Features
            // builds the list without the removed node.
            if (_features != null)
            {
                var feature = _features.FirstOrDefault(f => 
                f.Name?.Equals(featureName) ?? false);
                if (feature != null)
                {
                    _features.Remove(feature);
                }
            }
            
            return true;
        }
    }

    /// <summary>
    /// Device capabilities wrapper: features and parameter definitions are found by the element's
    /// own local name and namespace URI, and are created when missing.
    /// </summary>
    public class XmlPrintDeviceCapabilitiesWrapper
		: XmlDomDocumentItemWrapper, IXmlPrintDeviceCapabilitiesWrapper
	{
		private readonly IXmlUtility _xmlUtility;
		private readonly ICommonUtil _commonUtil;
		private readonly RalbeTia.IPSALogger _log;
		private readonly PelbeVex.Wrappers.Interfaces.IStringWrapper _string;

		public XmlPrintDeviceCapabilitiesWrapper(IXmlUtility xmlUtility, ICommonUtil commonUtil, RalbeTia.IPSALogger log, PelbeVex.Wrappers.Interfaces.IStringWrapper stringWrapper)
		{
			_xmlUtility = xmlUtility;
			_commonUtil = commonUtil;
			_log = log;
			_string = stringWrapper;
		}
		public IXmlPdcFeatureNode AddFeatureNode(XName xname)
		{
			var nodeName = GetXnameFullNameInDocument(xname);
			var nameSpace = xname.NamespaceName;
			var newNode = _commonUtil.CreateOptionNodeXmlDoc(_xml, nameSpace, nodeName, "Feature", "", "", "");
			_xml.DocumentElement.AppendChild(newNode);

			return new XmlPdcFeatureNode(_commonUtil, newNode, this);
		}
		/// <summary>
		/// Unlike the capabilities wrapper, this matches the element's own name, not a name
		/// attribute. With the default true, a missing node is created and appended, so null is
		/// returned only when createNewIfNotFound is false.
		/// </summary>
		public IXmlPdcFeatureNode GetFeatureNode(XName name, bool createNewIfNotFound = true)
		{
			var node = _xml.DocumentElement.ChildNodes.FirstOrDefault(n => n is XmlElement && n.LocalName as string == name.LocalName && n.NamespaceUri as string == name.NamespaceName);
			if (node != null) return new XmlPdcFeatureNode(_commonUtil, node as XmlElement, this);
			if (!createNewIfNotFound) return null;
			return AddFeatureNode(name);
		}

		public IXmlPdcParamDefNode AddParamDefNode(XName xname)
		{
			var nodeName = GetXnameFullNameInDocument(xname);
			var nameSpace = xname.NamespaceName;
			var newNode = _commonUtil.CreateOptionNodeXmlDoc(_xml, nameSpace, nodeName, "ParameterDef", null, "", "");
			_xml.DocumentElement.AppendChild(newNode);

			return new XmlPdcParamDefNode(_commonUtil, newNode, this);
		}
		public IXmlPdcParamDefNode GetParamDefNode(XName xname)
		{
			// Matches by namespace URI and local name, so the prefix used in the document does not matter.
			var node = _xml.DocumentElement.ChildNodes.FirstOrDefault(n => n is XmlElement && n.LocalName as string == xname.LocalName && n.NamespaceUri as string == xname.NamespaceName);
			if (node != null) return new XmlPdcParamDefNode(_commonUtil, node as XmlElement, this);
			// There is no opt-out here: a missing definition is always created.
			return AddParamDefNode(xname);
		}
		/// <summary>
		/// Only the injected services are passed on; none of this wrapper's document content is set
		/// on the copy.
		/// </summary>
		public override object Clone()
		{
			return new XmlPrintDeviceCapabilitiesWrapper(_xmlUtility, _commonUtil, _log, _string);
		}
		/// <summary>
		/// ns is a space-separated list of xmlns declarations that binds the prefix used in
		/// nodeName. The "//" search covers the whole document and yields the first match or null.
		/// </summary>
		IXmlNode GetChildNodeNs(string nodeName, string ns)
		{
			return _xml.SelectSingleNodeNS($"//{nodeName}", ns);
		}

        #region special fix

        public void RemoveExistingInvalidCombinations()
        {
            try
            {
                // Stripping the prefix leaves the local name. The XPath below matches it with
                // local-name() and namespace-uri(), so the prefix used in the document does not
                // matter.
                var invalidCombination = "psf2:InvalidCombination".Replace("psf2:", string.Empty);
                var name = XName.Get("psf2:InvalidCombination".Replace("psf2:", string.Empty), "http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2");

                XmlNodeList? nodeList = null;

                // The query is rerun after every removal, and only the first hit is removed each
                // time. Removing an element also removes any matches nested in it. The loop ends
                // when nothing matches or _xml is null. Any exception is logged and not rethrown.
                do
                {
                    nodeList = _xml?.SelectNodes($"//*[local-name()='{invalidCombination}' and namespace-uri()='http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2']");
                    if(nodeList != null && nodeList.Count > 0)
                    {
                        nodeList[0]?.ParentNode?.RemoveChild(nodeList[0]);
                    }
                } while (nodeList != null && nodeList.Count > 0);
            }
            catch (Exception ex) { _log.E(()=>ex); }
        }

        /// <summary>
        /// The lookup searches the whole document, but a new JobFolderStyle feature is always
        /// appended directly under the root.
        /// </summary>
        public IXmlJobFolderStylePdcNode FetchOrCreateFolderStyleNode()
        {
            var node = GetChildNodeNs("hp:JobFolderStyle", "xmlns:hp=\"http://schemas.hp.com/ptpc/2006/1\"");
            if(node == null)
            {
                node = _commonUtil.CreateOptionNodeXmlDoc(_xml, "http://schemas.hp.com/ptpc/2006/1", "hp:JobFolderStyle", "Feature", "", "", "");
                _xml.DocumentElement.AppendChild(node);
            }
            return new XmlJobFolderStylePdcNode(node, _string, _commonUtil);
        }

        /// <summary>
        /// Only direct children of the first JobPageOrder node are touched, matched by their
        /// literal NodeName. For example, a psk:Standard child gets psf2:default="true" and a
        /// psk:Reverse child gets "false".
        /// </summary>
        public void FixJobPageOrderDefaults()
        {
            var namespaces = "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\" xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\" xmlns:psk12=\"http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12\"";
            // If the document has no JobPageOrder feature, there is nothing to change.
            var node = GetChildNodeNs("psk:JobPageOrder", namespaces);
            if (node == null) return;

            foreach (IXmlNode e in node.ChildNodes)
            {
                if (e.NodeName == $"psk:{nameof(PrintSchemaConstants.Standard)}")
                {
                    ((XmlElement)e).SetAttribute("psf2:default", nameof(Constants.BoolFlag.True).ToLower());
                }
                if (e.NodeName == $"psk:{nameof(PrintSchemaConstants.Reverse)}")
                {
                    ((XmlElement)e).SetAttribute("psf2:default", nameof(Constants.BoolFlag.False).ToLower());
                }
            }
        }
		#endregion special fix
	}

    public class XmlPrintTicketWrapper : XmlDomDocumentItemWrapper, IXmlPrintTicketWrapper
    {

        /// <summary>
        /// There is no duplicate check: the feature is appended with a single psf:Option even if
        /// one with the same name exists.
        /// </summary>
        public IXmlTicketPickOneFeature AddNewPickOneFeature(XName featureName, XName defaultOption)
        {
            var feature = _xml.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            feature.SetAttribute("name", GetXnameFullNameInDocument(featureName));
            var option = _xml.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            option.SetAttribute("name", GetXnameFullNameInDocument(defaultOption));
            feature.AppendChild(option);
            _xml.DocumentElement.AppendChild(feature);
            return new XmlTicketPickOneFeature(feature, this);
        }

        public IXmlTicketParamInit? AddNewParameterInit(XName parameterInitXName, string defaultValue)
        {
            var paramInit = _xml.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:ParameterInit");
            paramInit.SetAttribute("name", GetXnameFullNameInDocument(parameterInitXName));
            var value = _xml.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Value");
            // The value is typed as xsd:string through the PSNS.Xsi type attribute, with its
            // qualified name resolved against this document.
            value.SetAttributeNS(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Xsi.Namespace.NamespaceName, GetXnameFullNameInDocument(IXVEVO.PSA.PrintSchema.Namespaces.PSNS.Xsi.Type), "xsd:string");
            value.InnerText = defaultValue;
            paramInit.AppendChild(value);
            _xml.DocumentElement.AppendChild(paramInit);
            return new XmlTicketParamInit(paramInit);
        }


        /// <summary>
        /// Only direct children of the root are checked. The cast runs only after NodeName matched,
        /// so it applies to elements alone.
        /// </summary>
        public IXmlTicketPickOneFeature? GetFeatureNode(XName name)
        {
            var node = _xml.DocumentElement.ChildNodes.FirstOrDefault(n => (n.NodeName == "psf:Feature" && ((XmlElement)n).GetAttribute("name") == GetXnameFullNameInDocument(name)));
            if (node != null) return new XmlTicketPickOneFeature((XmlElement)node, this);
            return null;
        }

        /// <summary>
        /// Reads the first psf:Option of a deep copy and returns its name attribute as written,
        /// prefix included, or null when the feature is absent.
        /// </summary>
        public string? GetFeatureOption(XName featureName)
        {
            var node = GetFeatureNode(featureName);
            if (node == null) return null;
            var n = node.XmlElement.ChildNodes.FirstOrDefault(n => n.NodeName == "psf:Option");
            return (n as XmlElement)?.GetAttribute("name");
        }

        public bool SetFeatureOption(XName featureName, XName optionName)
        {
            var featureNode = GetFeatureNode(featureName);
            if (featureNode == null) return false;
            featureNode.SetSelectedOption(optionName);
			return true;
        }

        public IXmlTicketParamInit? GetParamInitNode(XName name)
        {
            var node = _xml.DocumentElement.ChildNodes.FirstOrDefault(n => n.NodeName == "psf:ParameterInit" && ((XmlElement)n).GetAttribute("name") == GetXnameFullNameInDocument(name));
            if (node != null) return new XmlTicketParamInit((XmlElement)node);
            return null;
        }
        public override object Clone()
        {
            return new XmlPrintTicketWrapper();
        }

        /// <summary>
        /// Returns false when no feature has exactly that name. Otherwise it drops one child and
        /// appends a new psf:Option carrying optionName verbatim.
        /// </summary>
        public bool ReplaceExistingFeatureNode(string featureName, string optionName)
        {
            var featurenode = InitializeFeatureNode(featureName);
            if (featurenode == null) return false;
            AddOption(featurenode, optionName);
            return true;
        }
        private IXmlNode? InitializeFeatureNode(string featureName)
        {
            // A string argument binds to the private XPath overload below, not to the public XName
            // one.
            var featureNode = GetFeatureNode(featureName);
            if (featureNode != null)
            {
                ClearFeatureNode(featureNode);
            }
            return featureNode;
        }
        private IXmlNode? GetFeatureNode(string featureName)
        {
            // featureName must equal the name attribute text exactly, prefix included. The search
            // covers the whole document.
            return _xml.SelectSingleNodeNS($"//psf:Feature [@name = '{featureName}']", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\" xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\"");
        }
        private static void ClearFeatureNode(IXmlNode featureNode)
        {

            // Only the first child with a non-null LocalName is removed; any further options stay
            // beside the new one.
            var cNode = featureNode.ChildNodes.FirstOrDefault(x => x.LocalName != null);
            if (cNode != null)
            {
                featureNode.RemoveChild(cNode);
            }
        }

        private static IXmlNode? AddOption(IXmlNode featureNode, string strDefaultType)
        {
            var cnode2 = featureNode.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            cnode2.SetAttribute("name", strDefaultType);
            featureNode.AppendChild(cnode2);
            return cnode2;
        }

    }
}
