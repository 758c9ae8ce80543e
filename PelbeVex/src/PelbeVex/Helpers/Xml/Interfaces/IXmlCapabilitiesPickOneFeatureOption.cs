/*
 * Wraps one option of a pick-one capabilities feature. It exposes the option's qualified name and
 * lets callers append typed properties, which are unscored unless isScored is set.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlCapabilitiesPickOneFeatureOption : IXmlWrapper
    {
        XName Name { get; }

        void AddProperty(string name, string type, string value, bool isScored = false);
    }
}
