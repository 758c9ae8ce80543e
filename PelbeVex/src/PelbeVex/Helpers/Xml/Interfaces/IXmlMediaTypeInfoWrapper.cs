/*
 * Answers media questions from an XElement: the value of a named property for a media type, the
 * category of a media, and whether a media supports a property.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlMediaTypeInfoWrapper : IXmlWrapper
    {
        XElement xElement { get; }

        string GetMediaTypePropertyValue(string mediaTypeName, string propertyName);

        string GetMediaCategory(string media);

        bool IsPropertySupported(string media, string property);
    }
}
