/*
 * Wraps a device property bag document and answers lookups through XPath on the WinRT DOM. It
 * reads factory default options under the FactoryDefaults.xml preset key, feature values and the
 * media type info node under FeaturesDefinition, and NonIPPFeatures entries. Feature and option
 * XNames are converted to and from prefixed names through the base class's namespace map.
 * Constraints are read from an XElement parse of the serialized document.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Linq;
using System.Xml.Linq;
using Wsx = Windows.Data.Xml;

namespace PelbeVex.Helpers.Xml
{
    public class XmlDevicePropertyBagWrapper : XmlDomDocumentItemWrapper, IXmlDevicePropertyBagWrapper
    {
        /// <summary>
        /// Parses Data on each read, giving a detached snapshot.
        /// </summary>
        public XElement Xelement => XElement.Parse(this.Data);


        public XmlDevicePropertyBagWrapper()
        {
        }

        public override object Clone()
        {
            return new XmlDevicePropertyBagWrapper();
        }

        public System.Xml.Linq.XName GetFeatureDefault(System.Xml.Linq.XName featureName)
        {
            var fullNameFeature = GetXnameFullNameInDocument(featureName);

            // Example: a feature XName whose namespace is declared with prefix p becomes "p:Name"
            // in the XPath. The first matching Option name attribute is then converted back to an
            // XName. Returns null when the key, feature or option is absent.
            var retval = _xml.SelectSingleNodeNS(@$"//PresetDefinitions/Key[@name='FactoryDefaults.xml']/psf:Feature[@name='{fullNameFeature}']/psf:Option/@name", @"xmlns:psf=""http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework""");

            if (retval == null) return null;

            return GetXnameFromFullNameInDocument(retval.InnerText);
        }

        public void AddFeatureDefaultPreset(System.Xml.Linq.XName featureName, System.Xml.Linq.XName defaultOption)
        {
            // When the preset key is missing, the new nodes are built but never appended. The name
            // conversions above may still have declared new prefixes on the root.
            var node = _xml.SelectSingleNode("//PresetDefinitions/Key[@name='FactoryDefaults.xml']");

            var newPresetFeatureNode = _xml.CreateElementNS(@"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Feature");
            newPresetFeatureNode.SetAttribute("name", GetXnameFullNameInDocument(featureName));

            var newPresetOptionNode = _xml.CreateElementNS(@"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework", "psf:Option");
            newPresetOptionNode.SetAttribute("name", GetXnameFullNameInDocument(defaultOption));

            newPresetFeatureNode.AppendChild((Wsx.Dom.IXmlNode)newPresetOptionNode);

            if (node == null)
            {
                return;
            }
            node.AppendChild(newPresetFeatureNode);
        }

        public INonIppFeatureNodeWrapper GetNonIppFeatureNode(string featureName)
        {
            // The result of SelectSingleNode is wrapped even when no feature matched.
            return new Wrappers.NonIppFeatureNodeWrapper(_xml.SelectSingleNode($"//NonIPPFeatures/Feature[@name='{featureName}']"));
        }

        public string GetFeatureValue(string featureName)
        {
            var retval = _xml.SelectSingleNode($"//FeaturesDefinition/Feature[@name='{featureName}']/@value");
            return retval?.NodeValue?.ToString();
        }

        public string GetMediaTypeInfoPropertyValue(string mediaTypeName, string propertyName)
        {
            var retval = GetPapers();
            return retval.GetMediaTypePropertyValue(mediaTypeName, propertyName);
        }

        public IXmlDeviceConstraintsWrapper GetDeviceConstraints()
        {
            // Built from the Xelement snapshot, so changes made through the returned wrapper do
            // not reach _xml. Only direct children of the root named ConstraintsDefinition are
            // checked; without one, the wrapper is initialized with null.
            IXmlDeviceConstraintsWrapper retval = new XmlDeviceConstraintsWrapper();

            var constraints = Xelement.Elements("ConstraintsDefinition");
            retval.Initialize(constraints.FirstOrDefault());
            return retval;
        }

        public IXmlMediaTypeInfoWrapper GetPapers()
        {
            return new XmlMediaTypeInfoWrapper(_xml.SelectSingleNode("//FeaturesDefinition/Feature[@name='MediaTypeInfo']"));
        }
    }
}
