using RalbeTia;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex.Wrappers
{
    public class NetComLibraryWrapper : INetComLibraryWrapper
    {
        private readonly IPSALogger _log;

        public NetComLibraryWrapper(IPSALogger logger) => _log = logger;

        public string CallRemoteCode(ushort port, string call, string param) => string.Empty;

        private void Log(ushort level, string message)
        {
            // Casting a ushort to this enum never throws. Values outside 0–3 keep their number and
            // match no named case, so a level of 7 falls to default and is tagged [ERR].
            var logLevel = (LogLevel)level;
            switch (logLevel)
            {
                case LogLevel.Debug:
                    _log.I($"NetComLibrary[DBG]: {message}");
                    break;
                case LogLevel.Info:
                    _log.I($"NetComLibrary[INF]: {message}");
                    break;
                case LogLevel.Warning:
                    _log.I($"NetComLibrary[WAR]: {message}");
                    break;
                case LogLevel.Error:
                default:
                    _log.I($"NetComLibrary[ERR]: {message}");
                    break;
            }
        }

        /// <summary>
        /// Backed by ushort so that Log's level argument maps straight onto it: Debug is 0, Info 1,
        /// Warning 2 and Error 3.
        /// </summary>
        private enum LogLevel : ushort
        {
            Debug,
            Info,
            Warning,
            Error
        }
    }
}
