/*
 * Builds a preset model from its name, display name, key, default flag, QPB flag and XML.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface IPresetModelParser
    {
        IPresetModel Parse(string name, string displayName, string key, bool isdefault, bool isInQPB, XElement xElement);
    }
}
