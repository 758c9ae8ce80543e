/*
 * Logging contract with the BeginScope, IsEnabled and Log members of
 * Microsoft.Extensions.Logging's ILogger, plus LogToFile for writing a plain message to a file.
 */
using Microsoft.Extensions.Logging;
using System;

namespace IccSyncCommon.Contracts
{
    public interface IIccSyncLogger
    {
        IDisposable BeginScope<TState>(TState state);
        bool IsEnabled(LogLevel logLevel);

        void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter);
        
        void LogToFile(string msg);
    }
}
