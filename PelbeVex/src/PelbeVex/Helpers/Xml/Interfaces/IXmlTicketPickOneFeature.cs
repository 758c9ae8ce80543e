/*
 * A ticket pick-one feature that exposes its name and underlying DOM element; the selected option
 * is set by qualified name.
 */
using System.Xml.Linq;
using Windows.Data.Xml.Dom;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlTicketPickOneFeature : IXmlWrapper
    {
        string Name { get; }

        XmlElement XmlElement { get; }

        void SetSelectedOption(XName optionName);
    }
}
