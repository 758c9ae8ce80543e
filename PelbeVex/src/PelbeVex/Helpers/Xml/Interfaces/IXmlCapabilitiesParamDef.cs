/*
 * Exposes the qualified XML name of a parameter definition that a capabilities wrapper returns
 * from its ParamDefs and GetParamDef members.
 */
using System.Xml.Linq;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlCapabilitiesParamDef : IXmlWrapper
    {
        XName Name { get; }
    }
}
