/*
 * Hosts a background worker whose start step loads the external settings file through the config
 * reader and then runs the base start, which launches the worker. Start, run and stop times are
 * logged with the current local offset. The assembly attribute lets the test assembly reach
 * internal members.
 */
using System.Runtime.CompilerServices;
using IccSyncService.Contracts;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

[assembly: InternalsVisibleTo("IccSyncService.Test")]

namespace IccSyncService
{
    public class ColorProfileService : BackgroundService
    {
        private readonly ILogger<ColorProfileService> m_logger;
        private readonly IConfigReaderService m_configReaderService;

        public ColorProfileService(
          ILogger<ColorProfileService> logger,
          IConfigReaderService configReaderService
          )
        {
            m_logger = logger;
            m_configReaderService = configReaderService;
        }

        /// <summary>
        /// Loading must come before base.StartAsync because the base call starts ExecuteAsync, so
        /// the values copied into the shared AppConstants are in place before the worker runs.
        /// </summary>
        public override async Task StartAsync(CancellationToken cancellationToken)
        {
            // Read config settings from file, if exists
            m_configReaderService.LoadExternalConfig();

            m_logger.LogInformation("Service starting at: {time}", DateTimeOffset.Now);

            await base.StartAsync(cancellationToken);
        }

        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            m_logger.LogInformation("Service running at: {time}", DateTimeOffset.Now);
        }

        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            m_logger.LogInformation("Service Stopped at: {time}", DateTimeOffset.Now);
            await base.StopAsync(cancellationToken);
        }
    }
}
