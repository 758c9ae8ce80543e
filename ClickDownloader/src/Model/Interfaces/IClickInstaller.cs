namespace ClickDownloader.Model.Interfaces;

/// <summary>
/// Handles installation of HP Click from an installer executable.
/// </summary>
public interface IClickInstaller
{
    /// <summary>
    /// Installs Click silently from the specified installer path.
    /// </summary>
    /// <returns>True if installation succeeded.</returns>
    bool InstallClick(string pathFile);

    /// <summary>
    /// Gets the current installation status.
    /// </summary>
    ClickInstallerStatus Status { get; }
}
