/*
 * Wraps a pick-one feature in a capabilities document, exposing its options and letting callers
 * add, look up, remove or replace them by qualified name.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlCapabilitiesPickOnePrintFeature : IXmlWrapper
    {
        XName Name { get; }

        IEnumerable<IXmlCapabilitiesPickOneFeatureOption> Options { get; }

        IXmlCapabilitiesPickOneFeatureOption AddNewStringOption(XName optionName, string optionValue);

        IXmlCapabilitiesPickOneFeatureOption GetOption(XName optionName);

        void RemoveOption(XName targetXml);

        /// <summary>
        /// Takes an option wrapper rather than a name, so callers pass one obtained from Options,
        /// GetOption or AddNewStringOption.
        /// </summary>
        void SetSingleOption(IXmlCapabilitiesPickOneFeatureOption option);
    }
}
