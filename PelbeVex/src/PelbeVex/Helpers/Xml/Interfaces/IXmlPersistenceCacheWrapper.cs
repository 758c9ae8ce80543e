/*
 * A DOM-backed persistence cache whose nodes are fetched or created from a single string argument.
 */
namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlPersistenceCacheWrapper : IXmlDomWrapper
    {
        IXmlPersistenceCacheNodeWrapper CreateOrGetPersistenceNode(string jobVars);
    }
}
