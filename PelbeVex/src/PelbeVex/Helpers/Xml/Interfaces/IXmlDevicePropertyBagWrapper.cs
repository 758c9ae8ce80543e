/*
 * Wraps a device property bag both as a DOM document and as an XElement. It offers feature
 * defaults, feature values and media type properties, and gives access to the bag's constraints
 * and paper information.
 */
using PelbeVex.Wrappers.Interfaces;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlDevicePropertyBagWrapper : IXmlDomWrapper
    {
        XElement Xelement { get; }

        XName GetFeatureDefault(XName featureName);

        void AddFeatureDefaultPreset(XName featureName, XName defaultOption);

        IXmlDeviceConstraintsWrapper GetDeviceConstraints();

        string GetFeatureValue(string featureName);

        string GetMediaTypeInfoPropertyValue(string mediaTypeName, string propertyName);

        /// <summary>
        /// The return type is nullable, so callers must handle a feature that has no such node.
        /// </summary>
        INonIppFeatureNodeWrapper? GetNonIppFeatureNode(string featureName);

        IXmlMediaTypeInfoWrapper GetPapers();
    }
}
