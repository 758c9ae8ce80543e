/*
 * Looks up string resources. ResourceManagerWrapper narrows the app's main resource map to one
 * subtree and wraps it. ResourceMapWrapper then checks keys and reads values as strings for a
 * given ResourceContext.
 */
using PelbeVex.Wrappers.Interfaces;
using Windows.ApplicationModel.Resources.Core;
using Windows.Foundation;

namespace PelbeVex.Wrappers
{
    public class ResourceManagerWrapper : IResourceManagerWrapper
    {
        public IResourceMapWrapper GetCurrentMainResourceMapSubtree(string reference)
        {
            return new ResourceMapWrapper(ResourceManager.Current.MainResourceMap.GetSubtree(reference));
        }
    }

    public class ResourceMapWrapper : IResourceMapWrapper
    {
        private ResourceMap _resourceMap = null;

        public ResourceMapWrapper(ResourceMap resourceMap)
        {
            _resourceMap = resourceMap;
        }

        public bool ContainsKey(string key)
        {
            return _resourceMap.ContainsKey(key);
        }

        public string GetStringValue(string resource, ResourceContext context)
        {
            // Resolves the best candidate for the given context and returns its text.
            return _resourceMap.GetValue(resource, context).ValueAsString;
        }
    }
}
