/*
 * Wraps an option node whose plain and scored properties are exposed as name-to-value
 * dictionaries, along with a settable Default flag.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPdcOptionNode : IXmlWrapper
    {
        XName Name { get; }

        IDictionary<XName, string> Properties { get; }

        IDictionary<XName, string> ScoredProperties { get; }

        bool Default { get; set; }

        /// <summary>
        /// The value type defaults to the literal xsd:string, the same string as Xsd.xsdString.
        /// Pass another qualified type, such as xsd:integer, for non-string values.
        /// </summary>
        void AddProperty(XName propertyName, string propertyValue, string propertyValueType = "xsd:string");

        void AddScoredProperty(XName propertyName, string propertyValue, string propertyValueType = "xsd:string");

        void SetProperty(XName portraitImageableSize, string propValue);
    }
}
