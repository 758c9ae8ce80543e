namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Folders for app data and temporary files.
    /// </summary>
    public interface IDirectoryHelper
    {
        /// <summary>
        /// Gets the application data folder. This folder in roaming profile should not be deleted or overwritten.
        /// </summary>
        /// <value>
        /// The application data folder.
        /// </value>
        string AppDataFolder { get; }
        /// <summary>
        /// Scratch folder whose files are not meant to outlive the session.
        /// </summary>
        string TempDirectory { get; }
    }
}
