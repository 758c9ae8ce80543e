/*
 * Returns a string for a given pair of namespace and attribute.
 */
namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    public interface ILocalizationHelper
    {
        string GetIDSWorkAround(string nameSpace, string attribute);
    }
}
