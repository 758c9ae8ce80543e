/*
 * Reads the running app package's install folder, version and display name from Package.Current.
 * That works only when the process has package identity.
 */
using Windows.ApplicationModel;
using Windows.Storage;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class PackageWrapper : IPackageWrapper
    {
        public string GetCurrentInstalledLocationPath() => GetCurrentInstalledLocation().Path;
        public StorageFolder GetCurrentInstalledLocation() => Package.Current.InstalledLocation;

        public PackageVersion GetVersion() => Package.Current.Id.Version;

        public string DisplayName => Package.Current.DisplayName;
    }
}
