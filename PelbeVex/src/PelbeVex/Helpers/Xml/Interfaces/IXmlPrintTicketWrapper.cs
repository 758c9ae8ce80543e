/*
 * Edits a DOM-backed print ticket. It adds pick-one features and parameter inits, reads nodes and
 * selected options by name, and replaces or sets options.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPrintTicketWrapper : IXmlDomWrapper
    {
        IXmlTicketParamInit AddNewParameterInit(XName parameterInitXName, string defaultValue);

        IXmlTicketPickOneFeature AddNewPickOneFeature(XName featureInCapabilities, XName defaultOption);

        IXmlTicketPickOneFeature GetFeatureNode(XName name);

        string GetFeatureOption(XName featureName);

        IXmlTicketParamInit GetParamInitNode(XName name);

        /// <summary>
        /// Takes plain strings, unlike SetFeatureOption, which takes qualified names. Both report
        /// success as a bool.
        /// </summary>
        bool ReplaceExistingFeatureNode(string featureName, string optionName);

        bool SetFeatureOption(XName featureName, XName optionName);
    }
}
