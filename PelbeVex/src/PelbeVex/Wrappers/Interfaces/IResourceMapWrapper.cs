/*
 * Checks a resource map for a key and reads a string value resolved against a given
 * ResourceContext.
 */
using Windows.ApplicationModel.Resources.Core;

namespace PelbeVex.Wrappers.Interfaces
{
    public interface IResourceMapWrapper
    {
        bool ContainsKey(string key);
        string GetStringValue(string resource, ResourceContext context);
    }
}
