/*
 * Details of the current app package: install location as a folder or path, package version and
 * display name.
 */
using Windows.ApplicationModel;
using Windows.Storage;

namespace PelbeVex.Wrappers.Interfaces;

public interface IPackageWrapper
{
    string GetCurrentInstalledLocationPath();
    StorageFolder GetCurrentInstalledLocation();
    PackageVersion GetVersion();
    string DisplayName { get; }
}
