/*
 * Adds a logging extension that builds and initializes a file-system logger provider from the
 * given constants, removes the host's other providers unless DevMode is set, and registers the new
 * provider.
 */
using IccSyncCommon.Services;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;

namespace IccSyncService.Services
{
    [ExcludeFromCodeCoverage]
    public static class Extension
    {
        public static ILoggingBuilder AddFileLogger(
            this ILoggingBuilder builder,
             AppConstants constants)
        {
            var debugLoggerProvider = new IccSyncLoggerProvider(new FileSystem(), constants);
            debugLoggerProvider.Init();
            if (!constants.DevMode)
            {
                builder.ClearProviders();
            }
            builder.AddProvider(debugLoggerProvider);
            return builder;
        }
    }
}
