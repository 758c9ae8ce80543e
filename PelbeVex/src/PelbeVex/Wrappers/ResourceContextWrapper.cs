/*
 * Hands out the view-independent ResourceContext, for resource lookups that are not tied to a
 * window.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Resources.Core;

namespace PelbeVex.Wrappers
{
    public class ResourceContextWrapper : IResourceContextWrapper
    {
        public ResourceContext GetForViewIndependentUse()
        {
            return ResourceContext.GetForViewIndependentUse();
        }
    }
}
