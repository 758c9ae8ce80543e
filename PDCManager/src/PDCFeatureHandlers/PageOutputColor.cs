/*
 * Adjusts the PageOutputColor feature of a PDC. Update removes the AutoSelect option, makes the
 * Color option the default, and adds device and driver bits-per-pixel scored properties to each
 * option whose name appears in a lookup table. If the feature is absent, the method returns
 * without changes.
 */
using BIDIManager.Templates;
using PDCManager.Interfaces;
using PelbeVex.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Windows.Data.Xml.Dom;

namespace PDCManager.PDCFeatureHandlers
{
    public class PageOutputColor : IPDCFeatureHandler
    {
        private readonly ICommonUtil _commonUtils;
        /// <summary>
        /// Maps prefixed option names to bits-per-pixel text.
        /// </summary>
        private readonly Dictionary<string, string> _bitPerPixel;
        private readonly IXmlManager _xmlManager;

        public PageOutputColor(ICommonUtil commonUtils, IXmlManager xmlManager, Dictionary<string, string> colorModes = null)
        {
            _commonUtils = commonUtils;
            _xmlManager = xmlManager;

            _bitPerPixel = new Dictionary<string, string>
            {
                { "psk:Color", "24"},
                { "psk:Grayscale", "8"},
                { "psk:Monochrome", "8"}
            };

            if (colorModes != null)
            {
                // A supplied table replaces the built-in one entirely; options it does not list
                // get no bit properties.
                _bitPerPixel = colorModes;
            }
        }

        public void Update(XmlDocument pdc, BidiDataTemplate ippBidiData, string printerName, ref string strDefaultPdl)
        {
            IXmlNode pageOutputColorNode = _xmlManager.GetXmlNodeByNameNS(pdc, "psk:PageOutputColor", "xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"");

            if (pageOutputColorNode == null)
            {
                return;
            }

            foreach (IXmlNode optionNode in pageOutputColorNode.ChildNodes.ToList())
            {
                // NodeName includes the prefix, so only an option written as psk:AutoSelect is
                // removed.
                if (optionNode.NodeName == "psk:AutoSelect")
                {
                    pageOutputColorNode.RemoveChild(optionNode);
                    continue;
                }

                IXmlNode defAttribute = optionNode.Attributes?.GetNamedItemNS("http://schemas.microsoft.com/windows/2013/12/printing/printschemaframework2", "default");
                if (defAttribute != null)
                {
                    // Only psk:Color becomes "true"; psk:Grayscale, for example, becomes "false".
                    // Options without a default attribute are left as they are.
                    defAttribute.NodeValue = optionNode.NodeName == "psk:Color" ? "true" : "false";
                }

                // With the built-in table, psk:Color gets 24 and psk:Grayscale gets 8 for both
                // properties.
                if (_bitPerPixel.TryGetValue(optionNode.NodeName, out string value))
                {
                    XmlElement deviceBitPerPixelNode = _commonUtils.CreateOptionOrPropertyNode(optionNode, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:DeviceBitsPerPixel", "ScoredProperty", string.Empty, "xsd:integer", value);
                    XmlElement driverBitPerPixelNode = _commonUtils.CreateOptionOrPropertyNode(optionNode, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", "psk:DriverBitsPerPixel", "ScoredProperty", string.Empty, "xsd:integer", value);

                    // The properties are appended only as a pair, so an option never ends up with
                    // just one of them.
                    if (deviceBitPerPixelNode != null && driverBitPerPixelNode != null)
                    {
                        _ = optionNode.AppendChild(deviceBitPerPixelNode);
                        _ = optionNode.AppendChild(driverBitPerPixelNode);
                    }
                }
            }
        }
    }
}
