/*
 * Rebuilds the PageMediaType feature of a PDC XML document so that it offers one AutoSelect
 * option, marked as the default. Update finds the feature node and clears its children. It builds
 * an AutoSelect option that carries properties copied from the printer's device property bag,
 * which is loaded by printer name, and appends it. It then rewrites the default attribute of every
 * option so that only the matching one reads true. If the feature is absent, nothing changes; any
 * exception is logged and swallowed.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using RalbeTia;
using PelbeVex;
using PelbeVex.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers
{
    public class MediaTypeHandler : IPDCFeatureHandler
    {
        /// <summary>
        /// Supplies the device property bag text for a printer and builds the property nodes added
        /// under AutoSelect.
        /// </summary>
        private readonly ICommonUtil _commonUtils;
        private readonly IPSALogger _log;
        /// <summary>
        /// Looks up nodes by name with a namespace declaration or by path, and loads XML text into
        /// documents.
        /// </summary>
        private readonly IXmlManager _xmlManager;

        public MediaTypeHandler(ICommonUtil commonUtil, IPSALogger log, IXmlManager xmlManager)
        {
            _commonUtils = commonUtil;
            _log = log;
            _xmlManager = xmlManager;
        }
        /// <summary>
        /// Process the MediaTypeHandlerNode to Append the MediaTypeHandler Values
        /// </summary>
        /// <param name="pdc">XMLDOcument</param>
        /// <param name="bidiData">IPP BIDI Data</param>
        /// <param name="printerName">Printer Name</param>
        public void Update(XmlDocument pdc, BidiDataTemplate bidiData, string printerName, ref string strDefaultPdl)
        {
            try
            {
                IXmlNode mediaTypeNode = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:PageMediaType", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

                if (mediaTypeNode == null)
                {
                    return;
                }
                XmlDocument devicePropertyBag = new();
                string mediaTypeDefault;
                _ = FeatureMapper.LFPMediaTypeOptions.TryGetValue(bidiData.MediaTypeDefault, out mediaTypeDefault);
				// The part after the colon, here AutoSelect, is the local name that the final loop
				// marks as default, so the value needs a colon.
				mediaTypeDefault = "psk:AutoSelect";
                // Loaded before the feature is cleared, so a load failure jumps to the catch with
                // the PDC still unchanged.
                _xmlManager.LoadXml(devicePropertyBag, _commonUtils.LoadDevicePropertyBag(printerName));
                //change AutoSelect as default as true
                
                foreach (IXmlNode subNode in mediaTypeNode.ChildNodes.ToList())
                {
                    // Every child that has a local name, such as an option element, is removed.
                    // ToList snapshots the children first so that removing them does not disturb
                    // the iteration.
                    if (subNode.LocalName is not null)
                    {
                        mediaTypeNode.RemoveChild(subNode);
                    }
                }

                XmlElement autoSelectElement =
                    mediaTypeNode.OwnerDocument.CreateElementNS("http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:AutoSelect");
                autoSelectElement.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                    "psf2:psftype", "Option");
                autoSelectElement.SetAttributeNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2",
                    "psf2:default", "true");
                // If the bag has no AutoSelect option under MediaTypeInfo, this is null and the
                // option is added with no properties.
                IXmlNode autoSelectNode = _xmlManager.GetXmlNodeByPath(devicePropertyBag, "FeaturesDefinition/Feature[@name='MediaTypeInfo']/Option[@name='psk:AutoSelect']");      
                // The pattern requires the child list to be non-null and an XmlNodeList before the
                // loop runs.
                if (autoSelectNode?.ChildNodes is not null and XmlNodeList)
                {
                    foreach (IXmlNode? propertyNode in autoSelectNode.ChildNodes)
                    {
                        // Each child of the bag option becomes an xsd:string Property in a vendor
                        // namespace. Its name comes from the first attribute and its value from
                        // the child's text.
                        autoSelectElement.AppendChild(_commonUtils.CreateOptionOrPropertyNode(
                            autoSelectElement,
                            "http://schemas.hp.com/ptpc/2006/1",
                            propertyNode.Attributes[0].InnerText,
                            "Property",
                            null,
                            "xsd:string",
                            propertyNode.InnerText));
                    }
                }
                //Adding AutoSelect option node
                mediaTypeNode.AppendChild(autoSelectElement);
                //Removes default attribute from all option nodes and appends to matching node with default attribute set to true
                List<IXmlNode> childOptionNodes = mediaTypeNode.ChildNodes.Where(x => x.NodeType.Equals(NodeType.ElementNode)).ToList();
                // Only element children take part, and only those that already have a default
                // attribute are rewritten. The AutoSelect element created above has psf2:default,
                // so it ends as "true" and any others as "false".
                foreach(var optionNode in childOptionNodes)
                {
                    var defaultAttribute = optionNode.Attributes?.FirstOrDefault(x => x.LocalName.ToString().Equals("default"));
                    if (defaultAttribute != null)
                        defaultAttribute.NodeValue = (optionNode.LocalName.ToString().Equals(mediaTypeDefault.Split(":")[1])) ? "true" : "false";
                }                
            }
            catch (Exception ex)
            {
                // The PDC keeps whatever changes were made before the failure.
                _log.E(ex.Message, ex);
            }
        }
    }
}
