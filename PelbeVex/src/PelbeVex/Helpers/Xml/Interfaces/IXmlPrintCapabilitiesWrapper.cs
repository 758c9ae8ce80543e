using System.Collections.Generic;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    /// <summary>
    /// Read and edit access to a PrintCapabilities document.
    /// </summary>
    public interface IXmlPrintCapabilitiesWrapper : IXmlDomWrapper
    {
        IEnumerable<IXmlCapabilitiesPickOnePrintFeature> Features { get; }

        IEnumerable<IXmlCapabilitiesParamDef> ParamDefs { get; }

        IXmlCapabilitiesPickOnePrintFeature GetFeature(XName featureName);

        IXmlCapabilitiesParamDef GetParamDef(XName paramName);

        IXmlCapabilitiesPickOnePrintFeature AddNewPickOneFeature(XName featureName, string displayName);

        /// <summary>
        /// For the parameter definitions, maxValue and minValue are passed as integers.
        /// </summary>
        IXmlCapabilitiesParamDef AddNewPasswordParamDef(
            XName paramName,
            string displayName,
            int maxValue,
            int minValue);

        /// <summary>
        /// Arguments left as null are not forced to a value by this signature; what happens then is
        /// up to the implementation.
        /// </summary>
        IXmlCapabilitiesParamDef AddNewStringParamDef(
            XName paramName,
            string displayName,
            int maxValue,
            int minValue,
            string defaultValue = null,
            string dataType = null,
            string unitType = null);

        /// <summary>
        /// Remove feature with the given name.
        /// </summary>
        /// <param name="featureName">The feature name to remove.</param>
        /// <returns>Return true is the node has been removed or false if the name cannot be found.</returns>
        bool RemoveFeature(XName featureName);

        /// <summary>
        /// GetFeature has an overload taking a plain string, alongside the XName form above.
        /// </summary>
        IXmlCapabilitiesPickOnePrintFeature GetFeature(string featureName);
    }
}
