using System.Security.Cryptography;
using IccSyncCommon.Models;
using IccSyncCommon.Services;
using IccSyncCommon.Utilities;
using IccSyncService.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using PelbeVex.Wrappers.Interfaces;
using Stubs.PrinterStandIn;
using Windows.ApplicationModel;
using Windows.Foundation;

namespace IXVEVO.PSA.Tests.PelbeVex;

/// <summary>
/// Job 3: IccService.StartICCDownload as 013's CallIccSyncService calls it, against the stand-in printer. Only the
/// two WinRT pieces are replaced: the app-data folder (AppConstants.ProgDataFolder) and the full-trust launcher.
/// </summary>
public class IccDownloadTests : IDisposable
{
    /// <summary>
    /// The two queue names, and an IPP address that gives port 631.
    /// </summary>
    const string Dune = "IXVEVO DesignJet XL 3800 V4", Lion = "IXVEVO DesignJet Z9 Pro 64in V4", Uri = "ipp://127.0.0.1:631/ipp/print";
    /// <summary>
    /// The service's settings folder. The printer's port and the ICC paths are read from
    /// appsettings.Production.json in this folder.
    /// </summary>
    static readonly string Settings = Path.Combine(AppContext.BaseDirectory, "PelbeVex/IccSyncService/IccSyncService");
    readonly string _dir = Directory.CreateTempSubdirectory("icc").FullName;
    readonly List<string> _launches = new();

    /// <summary>
    /// Takes the other constants from configuration and points only ProgDataFolder at the test's
    /// temporary folder.
    /// </summary>
    sealed class DataFolderConstants(string dir) : AppConstants { public override string ProgDataFolder => dir; }

    sealed class Launcher(List<string> launches) : IFullTrustProcessLauncherWrapper
    {
        public IAsyncOperation<FullTrustProcessLaunchResult> LaunchFullTrustProcessForCurrentAppWithArgumentsAsync(string commandLine)
        {
            // Locks the list of launches because the service may call the launcher from another
            // thread. The test then compares the recorded command lines.
            lock (launches) launches.Add(commandLine);
            return Task.FromResult<FullTrustProcessLaunchResult>(null).AsAsyncOperation();
        }
    }

    public IccDownloadTests() => IccService.ReplaceServices = services =>
    {
        services.AddSingleton<IOptions<AppConstants>>(Options.Create<AppConstants>(Constants()));
        services.AddSingleton<IFullTrustProcessLauncherWrapper>(new Launcher(_launches));
    };

    public void Dispose()
    {
        // ReplaceServices is static, so it is reset here. Otherwise the next test class would
        // still use this instance's launcher and temporary folder.
        IccService.ReplaceServices = null;
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// Each seed gives the same 512 random bytes on every run, so profiles differ from one another
    /// and can be compared with the saved files.
    /// </summary>
    static byte[] Body(int seed)
    {
        var body = new byte[512];
        new Random(seed).NextBytes(body);
        return body;
    }

    [Fact]
    public void Dune_and_Lion_profiles_are_downloaded_and_persisted_and_a_second_run_finds_nothing_new()
    {
        // Two media with three profiles in all, so a full run for one queue persists three
        // entries.
        StandInMedium[] media =
        [
            new("photo-gloss", "Photo Gloss", "3", new StandInProfile("best", "on", "2", "on", "off", "PRINTER_RGB", Body(1)),
                new StandInProfile("normal", "off", "0", "off", "on", "PRINTER_CMYK", Body(2))),
            new("bond", "Bond", "1", new StandInProfile("fast", "off", "0", "off", "on", "PRINTER_CMYK", Body(3))),
        ];
        var constants = Constants();
        // The only launch expected after a run is "iccs" followed by the ICC folder.
        var launch = "iccs " + constants.IccPath;
        using var printer = new StandInPrinter(constants.PaperManagementWSPort, media);

        IccService.StartICCDownload(Dune, Uri, "Dune", Settings);
        WaitFor(() => Persisted().Count == 3, "the Dune run");
        AssertDownloaded(Dune, media);
        Assert.Equal([launch], _launches);
        Assert.Contains($"\"MediaListVersion\": \"{printer.ListVersion}\"", File.ReadAllText(constants.PersistanceMediaListVersionFilePath));

        IccService.StartICCDownload(Lion, Uri, "Atlas", Settings);
        // The Lion queue adds its own three entries, reaching six, and the Dune entries stay
        // unchanged.
        WaitFor(() => Persisted().Count == 6, "the Lion run");
        AssertDownloaded(Lion, media);
        AssertDownloaded(Dune, media);
        Assert.Equal([launch, launch], _launches);

        var requests = printer.ProfileRequests;
        var persisted = File.ReadAllText(constants.PersistanceFilePath);
        var versionWritten = File.GetLastWriteTimeUtc(constants.PersistanceMediaListVersionFilePath);
        IccService.StartICCDownload(Dune, Uri, "Dune", Settings);
        // The Dune run rewrites the version file last; the end step (state compare, launch) follows at once.
        WaitFor(() => File.GetLastWriteTimeUtc(constants.PersistanceMediaListVersionFilePath) != versionWritten, "the second Dune run");
        // Waits one second so the end step of the run can finish before the test checks that no
        // launch, profile request or persistence change took place.
        Thread.Sleep(1000);
        Assert.Equal(2, _launches.Count);
        Assert.Equal(requests, printer.ProfileRequests);
        Assert.Equal(persisted, File.ReadAllText(constants.PersistanceFilePath));
    }

    [Fact]
    public void A_printer_address_without_a_port_reaches_the_printer()
    {
        StandInMedium[] media = [new("bond", "Bond", "1", new StandInProfile("fast", "off", "0", "off", "on", "PRINTER_CMYK", Body(3)))];
        using var printer = new StandInPrinter(Constants().PaperManagementWSPort, media);

        IccService.StartICCDownload(Dune, "ipp://127.0.0.1/ipp/print", "Dune", Settings);

        WaitFor(() => Persisted().Count == 1, "the Dune run");
        AssertDownloaded(Dune, media);
    }

    [Fact]
    public void The_firmware_check_reads_plain_and_named_firmware_versions()
    {
        var check = new DevicesManager.Services.FrwCheckService(NullLogger<DevicesManager.Contracts.IFrwCheckService>.Instance, Options.Create<AppConstants>(Constants()), null);
        Assert.Equal(new Version(6, 1, 0, 0), check.ToVersion("6.1.0.0"));
        // A named version such as LION_00_21_11.2 becomes 0.21.11.2.
        Assert.Equal(new Version(0, 21, 11, 2), check.ToVersion("LION_00_21_11.2"));
    }

    /// <summary>
    /// Builds new constants on each call by binding the Configs section of
    /// appsettings.Production.json over the temporary-folder constants.
    /// </summary>
    AppConstants Constants()
    {
        var constants = new DataFolderConstants(_dir);
        new ConfigurationBuilder().SetBasePath(Settings).AddJsonFile("appsettings.Production.json").Build().GetSection("Configs").Bind(constants);
        return constants;
    }

    List<Icc> Persisted()
    {
        // Returns an empty list if the file does not exist yet or cannot be parsed, for example
        // while it is being written, so polling can just retry.
        try { return File.ReadAllText(Constants().PersistanceFilePath).FromXml<List<Icc>>(); }
        catch (Exception) { return []; }
    }

    static void WaitFor(Func<bool> done, string what)
    {
        // Polls every 200 ms for up to two minutes, then asserts the condition once more so a
        // timeout fails with the given name.
        var until = DateTime.Now.AddMinutes(2);
        while (!done() && DateTime.Now < until) Thread.Sleep(200);
        Assert.True(done(), "timed out waiting for " + what);
    }

    void AssertDownloaded(string queue, StandInMedium[] media)
    {
        var persisted = Persisted();
        foreach (var m in media)
            foreach (var p in m.Profiles)
            {
                // Each profile must appear exactly once for the queue. Its file is named after the
                // queue and the ICC name, so queues do not overwrite each other's files.
                var icc = Assert.Single(persisted, i => i.OwnerQeuename == queue && i.IccName == m.IccName(p));
                Assert.Equal(Path.Combine(Constants().IccPath, queue + "_" + m.IccName(p) + ".icc"), icc.IccLocalPath);
                Assert.Equal(p.Body, File.ReadAllBytes(icc.IccLocalPath));
                // The local checksum is the SHA-256 of the profile bytes written as uppercase hex,
                // as Convert.ToHexString produces.
                Assert.Equal(Convert.ToHexString(SHA256.HashData(p.Body)), icc.LocalCheckSum);
                Assert.Equal((m.Id, m.Revision, m.Checksum), (icc.MediaId, icc.MediaRevision, icc.CheckSum));
                Assert.Equal((p.Quality, p.GlossEnhancer, p.ExtraPasses, p.MaximumDetail, p.EconoFast),
                    (icc.QltySelector, icc.GlEnhSelector, icc.ExtrPSelector, icc.MaxDetailSelector, icc.EconoFastSelector));
            }
    }
}
