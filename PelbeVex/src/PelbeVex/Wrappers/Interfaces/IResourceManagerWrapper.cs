/*
 * Returns a resource map subtree for a reference as IResourceMapWrapper.
 */
namespace PelbeVex.Wrappers.Interfaces
{
    public interface IResourceManagerWrapper
    {
        IResourceMapWrapper GetCurrentMainResourceMapSubtree(string reference);
    }
}
