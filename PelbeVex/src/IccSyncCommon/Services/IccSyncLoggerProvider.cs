using IccSyncCommon.Contracts;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics.CodeAnalysis;

namespace IccSyncCommon.Services
{
    /// <summary>
    /// Logger provider that appends every entry to the ICC sync log file (AppConstants.LogFilePathPattern).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IccSyncLoggerProvider : ILoggerProvider
    {
        private readonly IFileSystem m_fileSystem;
        private readonly AppConstants m_constants;

        public IccSyncLoggerProvider(IFileSystem fileSystem, AppConstants constants)
        {
            m_fileSystem = fileSystem;
            m_constants = constants;
        }

        /// <summary>
        /// Creates the log folder and file when they are missing.
        /// </summary>
        public void Init()
        {
            // The check matters because CreateFile truncates, which would wipe an existing log.
            if (!m_fileSystem.Exists(m_constants.LogFilePathPattern))
            {
                m_fileSystem.CreateFile(m_constants.LogFilePathPattern);
            }
        }

        public ILogger CreateLogger(string categoryName) => new IccSyncLogger(m_fileSystem, m_constants.LogFilePathPattern, categoryName);

        public void Dispose()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    public class IccSyncLogger : ILogger, IIccSyncLogger
    {
        /// <summary>
        /// This is static, so every logger in the process shares one lock and lines from different
        /// categories do not interleave. It does not cover other processes that write the same
        /// file.
        /// </summary>
        private static readonly object s_lock = new();
        private readonly IFileSystem m_fileSystem;
        private readonly string m_filePath;
        private readonly string m_category;

        public IccSyncLogger(IFileSystem fileSystem, string filePath, string category)
        {
            m_fileSystem = fileSystem;
            m_filePath = filePath;
            m_category = category;
        }

        /// <summary>
        /// Scopes are not supported, and null is returned.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;

        /// <summary>
        /// Every level except None is written. There is no minimum-level filter here.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (IsEnabled(logLevel))
            {
                // A line reads "{level} {category}: {message}". When an exception is given, a
                // space and the exception text follow.
                LogToFile($"{logLevel} {m_category}: {formatter(state, exception)}{(exception != null ? " " + exception : string.Empty)}");
            }
        }

        public void LogToFile(string msg)
        {
            lock (s_lock)
            {
                m_fileSystem.AppendTextToFile($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {msg}{Environment.NewLine}", m_filePath);
            }
        }
    }
}
