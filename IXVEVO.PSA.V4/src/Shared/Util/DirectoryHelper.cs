using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Util
{
    /// <summary>
    /// Directory helper class to handle directory path.
    /// </summary>
    /// <seealso cref="IDirectoryHelper" />
    public class DirectoryHelper : IDirectoryHelper
    {
        #region Private Fields

        private readonly string _localAppDataFolder;
        private readonly IDirectoryWrapper _directoryWrapper;
        private readonly IPathWrapper _pathWrapper;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets HPSUP folder ({LOCALAPP_DATA}\IXVEVO\IXVEVO Smart Universal Printing).
        /// </summary>
        /// <value>
        /// {LOCALAPP_DATA}\IXVEVO\IXVEVO Smart Universal Printing
        /// </value>
        public string AppDataFolder => _pathWrapper.Combine(_pathWrapper.Combine(_directoryWrapper.Exists(_localAppDataFolder) ? _localAppDataFolder : _pathWrapper.GetTempPath(), "IXVEVO"), "IXVEVO Smart Universal Printing");

        /// <summary>
        /// Gets the TempDirectory path.
        /// </summary>
        /// <value>
        /// The temporary directory.
        /// </value>
        public string TempDirectory => _pathWrapper.Combine(_pathWrapper.Combine(_pathWrapper.GetTempPath(), "IXVEVO"), "IXVEVO Smart Universal Printing");

        #endregion Public Properties

        #region Public Constructors

        public DirectoryHelper(
            IDirectoryWrapper directoryWrapper,
            IPathWrapper pathWrapper,
            IApplicationDataWrapper applicationDataWrapper)
        {
            _directoryWrapper = directoryWrapper;
            _pathWrapper = pathWrapper;
            // The fields must be set before AppDataFolder and TempDirectory are read below,
            // because both are computed from them.
            _localAppDataFolder = applicationDataWrapper.GetCurrentLocalCachePath();

            // Create directories if haven't created
            // management needs {user}\AppData\Local\IXVEVO\HPSUP
            if (!_directoryWrapper.Exists(AppDataFolder))
            {
                _directoryWrapper.CreateDirectory(AppDataFolder);
            }
            // After system installed, system will sysprep and will case the tempfolder inexistance.
            // the name the function as calculate is because some preset option will user calculate the value.
            // it's slightly different that with appdata folder
            if (!_directoryWrapper.Exists(TempDirectory))
            {
                _directoryWrapper.CreateDirectory(TempDirectory);
            }
        }

        #endregion Public Constructors
    }
}
