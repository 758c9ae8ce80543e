/*
 * Decides whether a don't-show-again prompt stays hidden. A false argument returns false at once;
 * a true one holds only while a fixed path under the local app-data folder exists as a file, so
 * the caller's flag alone cannot suppress the prompt.
 */
namespace PelbeVex
{
    using PelbeVex.Interfaces;
    using System;
    using Windows.Security.Cryptography.Core;
    using Windows.Storage;
    using Environment = Wrappers.Interfaces.IEnvironmentWrapper;

    /// <inheritdoc />
    public class DontShowAgainChecker : IDontShowAgainChecker
    {
        private readonly Environment _environment;
        private readonly RalbeTia.IPSALogger _logger;
        private readonly Wrappers.Interfaces.IFileWrapper _file;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="environment"></param>
        /// <param name="logger"></param>
        /// <param name="file"></param>
        public DontShowAgainChecker(PelbeVex.Wrappers.Interfaces.IEnvironmentWrapper environment, RalbeTia.IPSALogger logger, Wrappers.Interfaces.IFileWrapper file)
        {
            _environment = environment;
            _logger = logger;
            _file = file;
        }

        /// <inheritdoc />
        public bool IsDontShowAgain(bool isDontShowAgain)
        {
            if(!isDontShowAgain)
            {
                return false;
            }

            string queueDirectory = _environment.GetAppDataLocalPath() + @"\hp\hpclkdrvawr";
            return _file.Exists(queueDirectory);
        }
    }
}
