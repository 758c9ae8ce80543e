using RalbeTia;
using Windows.Data.Xml.Dom;

namespace IXVEVO.PSA.V4.Shared.Model.UIPTPCFeatures;

/// <summary>
/// Base of the UI features that edit the ticket and capability documents: the logger and the
/// look-up of a psf:Feature by name and of one of its psf:Option children.
/// </summary>
public abstract class UIPTPCFeature(IPSALogger log)
{
    protected readonly IPSALogger _log = log;

    /// <summary>
    /// The feature name goes into the XPath as given, so it must be a prefixed name without quotes.
    /// </summary>
    protected static IXmlNode GetFeatureNode(string featureName, string printSchemaNameSpaces, XmlDocument document)
    {
        return document.SelectSingleNodeNS($"//psf:Feature[@name='{featureName}']", printSchemaNameSpaces);
    }

    protected static IXmlNode GetOptionNode(string optionName, string printSchemaNameSpaces, IXmlNode featureNode)
    {
        return featureNode.SelectSingleNodeNS($"psf:Option[@name='{optionName}']", printSchemaNameSpaces);
    }
}
