/*
 * Installs, upgrades and removes the print support app package. Installing goes through
 * PsaInstallationHelper with the service and PSA INF paths. Removing reads the package name from
 * the bundle's own manifest and passes it to Get-AppxPackage and Remove-AppxPackage in PowerShell.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Helpers;
using System;
using System.IO.Packaging;
using System.Xml.Linq;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    /// <summary>
    /// The print support app: its bundle and dependencies, through PsaInstallationHelper.
    /// </summary>
    public class AppInstallConfiguration : InstallConfigurationBase
    {
        /// <summary>
        /// IsApp marks this component as the app, as opposed to the driver component.
        /// </summary>
        public AppInstallConfiguration()
        {
            Title = "Print support app";
            IsApp = true;
        }

        /// <summary>
        /// The connection type does not matter for the app, so isUsbPrinter is not passed on.
        /// </summary>
        public override HPDIIProcessError RunInstall(bool isUsbPrinter)
        {
            return PsaInstallationHelper.InstallPSAPackage(InstallerFolders.ServiceInf, InstallerFolders.PsaInf);
        }

        /// <summary>
        /// Add-AppxPackage replaces an older version, so an upgrade is an install.
        /// </summary>
        public override HPDIIProcessError RunUpgrade()
        {
            return RunInstall(false);
        }

        /// <summary>
        /// Removes the installed package named in the bundle's manifest.
        /// </summary>
        public override HPDIIProcessError RunUninstall()
        {
            // Takes the first .msixbundle in the PSA INF's folder. With no bundle the indexer
            // throws, which the wizard's run loop catches and records as a failed component.
            string bundle = Directory.GetFiles(Path.GetDirectoryName(InstallerFolders.PsaInf), "*.msixbundle")[0];
            string name;
            // The bundle is opened read-only as an OPC package, and its bundle manifest part is
            // read as XML.
            using (Package package = Package.Open(bundle, FileMode.Open, FileAccess.Read))
            using (Stream manifest = package.GetPart(new Uri("/AppxMetadata/AppxBundleManifest.xml", UriKind.Relative)).GetStream())
            {
                XElement root = XDocument.Load(manifest).Root;
                // Identity is looked up in the root element's own namespace, because the manifest
                // elements are namespaced and a bare name would not match.
                name = root.Element(root.Name.Namespace + "Identity").Attribute("Name").Value;
            }

            // Single quotes are doubled to fit inside a PowerShell single-quoted string, e.g.
            // O'Brien becomes 'O''Brien'. Because returnOutput is false, the result is "Success"
            // or "Error" from the exit code.
            string result = PowershellHelper.RunPowerShell("Get-AppxPackage -Name '" + name.Replace("'", "''") + "' | Remove-AppxPackage", true, false);
            return result == "Success" ? HPDIIProcessError.OK : HPDIIProcessError.InstalationError;
        }
    }
}
