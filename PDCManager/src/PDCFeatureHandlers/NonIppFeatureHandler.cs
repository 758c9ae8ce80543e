/*
 * Copies features that the printer reports outside IPP into a PDC document. For each configured
 * partial feature name, Update resolves a full prefixed node name through the device property bag
 * map. It then asks the BIDI data's device property bag for that feature and, if the feature is
 * valid, writes it into the PDC. GetNodeIdData splits a prefixed name and resolves its namespace
 * URI from the map's namespace table. ApplyNonIppFeatureToPdc finds or creates the Feature node,
 * empties it, and adds one Option per available option, marking only the reported default as true.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers
{
    public class NonIppFeatureHandler : IPDCFeatureHandler
    {
        private readonly IPSALogger _log;
        private readonly IXmlUtility _xmlUtility;
        private readonly ICommonUtil _commonUtil;
        /// <summary>
        /// Maps partial feature names to full node names and holds the prefix-to-URI table used by
        /// GetNodeIdData.
        /// </summary>
        private readonly IDevicePropertyBagMapHandler _dpbMapHandler;
        /// <summary>
        /// Partial feature names, processed in order on each Update.
        /// </summary>
        private readonly IEnumerable<string> _supportedFeatures;

        public NonIppFeatureHandler(IPSALogger log, IXmlUtility xmlUtility, ICommonUtil commonUtil, IDevicePropertyBagMapHandler devicePropertyBagMapHandler, IEnumerable<string> supportedFeatures = null)
        {
            _log = log;
            _xmlUtility = xmlUtility;
            _commonUtil = commonUtil;
            _dpbMapHandler = devicePropertyBagMapHandler;
            // A supplied sequence replaces this built-in list entirely; it is not merged with it.
            _supportedFeatures = supportedFeatures ?? new List<string>()
            { 
                "JobAlignment",
                "JobEnableCropLines",
                "PageRGBColorManagement",
                "UIResolution",
                "PageColorManagement",
                "JobHoldForAttendedMode",
                "JobOutputBin",
                "JobStorage",
                "Accounting",
                "JobMarginsLayout",
                "JobGlossEnhancer",
                "PageCMYKColorManagement",
                "PagePantoneEmulation",
                "JobEnableVerticalCutter",
                "PageOutputColor",
                "JobFolderStyle",
                "JobEnableAutoCutter",
                "JobEnableMultiPageCutter"
            };
        }

        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            _log.I(() => $"PDCManager.PDCFeatureHandlers.NonIppFeatureHandler::Update() Started");

            string currentFeatureNode = default;
            foreach (var partialNodeName in _supportedFeatures)
            {
                // Produces a name of the form prefix:local, which GetNodeIdData later splits.
                _dpbMapHandler.TryGetValue(PelbeVex.Interfaces.DpbMapNodeType.PartialName, partialNodeName, out currentFeatureNode);
                INonIppFeatureNodeWrapper nonIppFeatureDpbNode = ippBidiData.DPB.GetNonIppFeatureNode(currentFeatureNode);
                // Features the device property bag does not report as valid leave the PDC
                // untouched.
                if (nonIppFeatureDpbNode.IsValidFeature())
                {
                    NodeIdData featureNodeData = GetNodeIdData(currentFeatureNode);
                    ApplyNonIppFeatureToPdc(pdc, nonIppFeatureDpbNode, featureNodeData);
                }
            }
        }

        /// <summary>
        /// Splits a prefixed name into its parts and resolves the namespace URI for the prefix.
        /// </summary>
        private NodeIdData GetNodeIdData(string fullNodeName)
        {
            // "psk:Foo" splits into "psk" and "Foo". A name without a colon yields the same string
            // as both prefix and local name.
            string[] splited = fullNodeName.Split(":");
            string namespacePrefix = splited.First();
            string localName = splited.Last();
            // First throws if the prefix is missing from the namespace table. Update has no catch,
            // so the exception leaves Update.
            string nameSpaceUri = _dpbMapHandler.Namespaces.First(ns => ns.Key == namespacePrefix).Value;
            return new NodeIdData()
            {
                NsPrefix = namespacePrefix,
                FullName = namespacePrefix + ":" + localName,
                NamespaceUri = nameSpaceUri,
                LocalName = localName
            };
        }

        /// <summary>
        /// Makes the PDC's Feature node mirror the option list from the device property bag.
        /// </summary>
        private void ApplyNonIppFeatureToPdc(XmlDocument pdc, INonIppFeatureNodeWrapper nonIppFeatureDpbNode, NodeIdData featureNodeData)
        {
            // The // XPath searches the whole document and takes the first match, with the prefix
            // declared through GetXmlNsString.
            IXmlNode featureNode = pdc.SelectSingleNodeNS("//" + featureNodeData.FullName, GetXmlNsString(featureNodeData));
            if (featureNode == null)
            {
                // A missing feature is created with an empty default value and appended directly
                // under the root element.
                featureNode = _commonUtil.CreateOptionNodeXmlDoc(pdc, featureNodeData.NamespaceUri, featureNodeData.FullName, "Feature", string.Empty, "", "");
                pdc.DocumentElement.AppendChild(featureNode);
            }
            else if (featureNode.HasChildNodes())
            {
                // ToList snapshots the children so that removing them does not disturb the live
                // list being iterated.
                foreach (IXmlNode childOptionNode in featureNode.ChildNodes.ToList())
                {
                    featureNode.RemoveChild(childOptionNode);
                }
            }

            string referenceNodeName = "psk:Driver";
            foreach (string optionNodeName in nonIppFeatureDpbNode.GetAvailableOptions())
            {
                //We ignore the driver node, used for reference. It is not used to create a UI
                if (!_xmlUtility.CheckNodePresent(featureNode, optionNodeName, _log) && !optionNodeName.Equals(referenceNodeName))
                {
                    NodeIdData optionNodeData = GetNodeIdData(optionNodeName);
                    // Exactly one option, the one whose full name equals the fetched default, gets
                    // "true"; if no option matches, every option is "false".
                    XmlElement optionNode = _commonUtil.CreateOptionNodeXmlDoc(pdc, optionNodeData.NamespaceUri, optionNodeData.FullName, "Option", (optionNodeName.Equals(nonIppFeatureDpbNode.FetchDefaultOption()) ? "true" : "false"), "", "");

                    featureNode.AppendChild(optionNode);
                }
            }
        }

        private static string GetXmlNsString(NodeIdData featureNodeData)
        {
            // With prefix psk and URI U, this returns xmlns:psk="U".
            return "xmlns:" + featureNodeData.NsPrefix + "=\"" + featureNodeData.NamespaceUri + "\"";
        }

        /// <summary>
        /// The parts of a prefixed node name together with its resolved namespace URI.
        /// </summary>
        private struct NodeIdData
        {
            public string NsPrefix { get; set; }
            public string FullName { get; set; }
            public string NamespaceUri { get; set; }
            public string LocalName { get; set; }
        }
    }
}
