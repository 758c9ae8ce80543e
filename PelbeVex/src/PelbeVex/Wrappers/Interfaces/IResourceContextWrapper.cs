/*
 * Hands out a view-independent ResourceContext for resource lookups.
 */
using Windows.ApplicationModel.Resources.Core;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IResourceContextWrapper
    {
        ResourceContext GetForViewIndependentUse();
    }
}
