/*
 * Builds the dependency injection setup for the color profile sync in two ways: as a Windows
 * service host, or as a one-off run started by another application. Both paths first set the
 * static Configuration from an appsettings JSON file and then call SetServices. SetServices binds
 * the Configs section to AppConstants and registers the singletons, the HTTP client and the hosted
 * worker. The host path also reads Configs for the file logger. The direct path resolves the
 * update service, loads the external config and starts the update on a thread-pool task without
 * awaiting it.
 */
using IccDuneConnector.Services;
using IccLionConnector.Contracts;
using IccLionConnector.Services;
using IccSyncCommon.Contracts;
using IccSyncCommon.Models;
using IccSyncCommon.Services;
using IccSyncService.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IccSyncService.Services
{

    public class IccService
    {
        private readonly CancellationTokenSource cancellationTokenSource = new();

        /// <summary>
        /// Shared by every entry point. SetServices and the logging setup read it, so it must be
        /// set before either runs. A later StartICCDownload call replaces it for the whole process.
        /// </summary>
        private static IConfigurationRoot Configuration { get; set; }

        /// <summary>
        /// Registrations laid over the program's own by a caller that is not the packaged app (left null by the app).
        /// </summary>
        public static Action<IServiceCollection> ReplaceServices { get; set; }


        /// <summary>
        /// Host builder callbacks run in the order they are registered, so the services callback
        /// sets Configuration before the logging callback reads it.
        /// </summary>
        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                .ConfigureServices((
                    HostBuilderContext hostContext,
                    IServiceCollection services) =>
                {
                    SetConfiguration(hostContext);
                    SetServices(services);
                })
                .ConfigureLogging((HostBuilderContext ctx, ILoggingBuilder logging) =>
                {
                    // Binds Configs into a new AppConstants copy for the logger, separate from the
                    // options instance the services receive, so setting FrwCheckActivated here
                    // affects only the logger's copy.
                    var config = Configuration.GetSection("Configs").Get<AppConstants>();
                    config.FrwCheckActivated = true;
                    logging.AddFileLogger(config);
                })
                .UseWindowsService();
        }

        /// <summary>
        /// to start worker from other applications (ex: PrinterDesktopCentral)
        /// </summary>
        public static void StartICCDownload(string printerName, string printerUri, string platform, string path)
        {
            // Builds a separate container on each call with no host, so the registered hosted
            // worker is not started; settings come from appsettings.Production.json under the
            // given path.
            var serviceCollection = new ServiceCollection();

            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken ct = tokenSource.Token;

            Configuration = new ConfigurationBuilder()
            .SetBasePath(path)
            .AddJsonFile("appsettings.Production.json")
            .Build();

            SetServices(serviceCollection);
            // Runs after SetServices so the caller's registrations come last; when a single
            // service is resolved, the last registration of its type wins.
            ReplaceServices?.Invoke(serviceCollection);
            var serviceProvider = serviceCollection.BuildServiceProvider();

            var colorsUpdate = serviceProvider.GetService<IProfileColorsUpdateService>();

            var configService = serviceProvider.GetService<IConfigReaderService>();
            // Loads the external file into the shared options object before the update task
            // starts, so the task sees those values.
            configService.LoadExternalConfig();
            // The method returns without awaiting the update; the token comes from a source local
            // to this call.
            Task.Run(() => colorsUpdate.UpdateProcessAsync(ct, printerName, printerUri, platform) );
        }

        private static void SetServices(IServiceCollection services)
        {
            services.AddOptions();

            // The section is captured now, but IOptions<AppConstants>.Value is built from it on
            // first request and then reused by every singleton. This is why ConfigReaderService's
            // in-place changes reach the other services.
            services.Configure<AppConstants>(Configuration.GetSection("Configs"));

            services.AddSingleton<IConfigReaderService, ConfigReaderService>();
            services.AddSingleton<ISelectorsConverter, SelectorsConverter>();
            services.AddSingleton<INamingService, NamingService>();
            services.AddSingleton<IFullTrustProcessLauncherWrapper, FullTrustProcessLauncherWrapper>();
            services.AddSingleton<IFileSystem, FileSystem>();
            services.AddSingleton<IFileService, FileService>();

            // Register services
            services.AddSingleton<DevicesManager.Contracts.IPrinterDiscoverService, DevicesManager.Services.PrinterDiscoverService>();
            services.AddSingleton<DevicesManager.Services.IManagementObjectSearcherProxy, DevicesManager.Services.ManagementObjectSearcherProxy>();
            services.AddSingleton<DevicesManager.Contracts.IPrinterProxyFactory, DevicesManager.Services.PrinterProxyFactory>();
            services.AddSingleton<DevicesManager.Contracts.IFrwCheckService, DevicesManager.Services.FrwCheckService>();
            services.AddSingleton<IWebServicesStore, WebServicesStore>();
            services.AddSingleton<LionWebService>();
            services.AddSingleton<DuneWebService>();
            services.AddSingleton<ILionClientFactory, LionClientFactory>();

            services.AddHttpClient("HttpClientWithSSLUntrusted")
           .ConfigurePrimaryHttpMessageHandler(() =>
           {
               return new HttpClientHandler()
               {
                   ClientCertificateOptions = ClientCertificateOption.Manual,
                   ServerCertificateCustomValidationCallback =
                           HttpClientHandler.DangerousAcceptAnyServerCertificateValidator
               };
           });

            // Finds by full type-name text the registration of the HTTP metrics handler filter and
            // removes it. If no registration matches, FirstOrDefault gives null and Remove finds
            // nothing to remove.
            var serviceDescriptor = services.FirstOrDefault(descriptor =>
                descriptor.ImplementationType?.ToString() == "Microsoft.Extensions.Http.MetricsFactoryHttpMessageHandlerFilter");
            services.Remove(serviceDescriptor);

            services.AddSingleton<IPersistanceService, PersistanceService>();
            services.AddSingleton<IProfileColorsUpdateService, ProfileColorsUpdateService>();
            // Registered on both paths, but only a running host starts it.
            services.AddHostedService<ColorProfileService>();
        }

        /// <summary>
        /// Picks the Development or Production JSON file from the host environment and always reads
        /// from the application's base directory. Neither source is marked optional, so a missing
        /// file throws when the configuration is built.
        /// </summary>
        private static void SetConfiguration(HostBuilderContext hostContext)
        {
            if (hostContext.HostingEnvironment.IsDevelopment())
            {
                Configuration = new ConfigurationBuilder()
                .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                .AddJsonFile("appsettings.Development.json")
                .Build();
            }
            else
            {
                Configuration = new ConfigurationBuilder()
                .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                .AddJsonFile("appsettings.Production.json")
                .Build();
            }
        }
    }
}
