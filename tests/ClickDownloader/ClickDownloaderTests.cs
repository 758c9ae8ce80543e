/*
 * Drives the companion app's downloader and installer with real wrappers, except that HTTP, the
 * roaming folder, delays and the registry are replaced by small fakes. The fake service answers
 * the index request with JSON entries and answers each installer request with that request's own
 * path, so a saved file's text shows which URL was fetched. The target identifier is read by
 * reflection, so the test entries always match the downloader's own filter. Each test gets its own
 * temp folder, which Dispose deletes, and _asked records every request path so that calls can be
 * counted.
 */
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Text;
using ClickDownloader.Model;
using ClickDownloader.ViewModel.Interfaces;
using Microsoft.Win32;
using IXVEVO.PSA.Tests.Helpers;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Downloader = ClickDownloader.Model.ClickDownloader;

namespace IXVEVO.PSA.Tests.ClickDownloader;

/// <summary>
/// Job 11: the companion app's newest version is picked from the download service's answer,
/// downloaded and installed. The service's address is fixed in the code, so the HTTP client is
/// answered here.
/// </summary>
public class ClickDownloaderTests : IDisposable
{
    /// <summary>
    /// If the private field is renamed, GetField returns null and the static initializer throws, so
    /// every test in the class fails.
    /// </summary>
    static readonly string Target = (string)typeof(Downloader).GetField("targetSoftware", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    readonly string _dir = Directory.CreateTempSubdirectory("click").FullName;
    /// <summary>
    /// Shared with Service, which appends each request's path in the order the requests arrive.
    /// </summary>
    readonly List<string> _asked = new();

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>Answers the index request with the given entries and an installer request with its own path.</summary>
    sealed class Service(string index, List<string> asked) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            asked.Add(request.RequestUri.AbsolutePath);
            // A path ending in ".exe" counts as an installer download, and its body is the path
            // itself; every other request gets the index JSON.
            var body = request.RequestUri.AbsolutePath.EndsWith(".exe") ? request.RequestUri.AbsolutePath : index;
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(body)) });
        }
    }

    sealed class Progress : IMainWindowViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public IDispatcherQueueWrapper DispatcherQueue { get; set; }
        public int CurrentPercentageDownloaded { get; set; }
    }

    /// <summary>The roaming folder in the test's folder, where the installer writes the preview flag.</summary>
    sealed class AppData(string path) : EnvironmentWrapper, IEnvironmentWrapper
    {
        /// <summary>
        /// Because the class lists IEnvironmentWrapper again, calls made through the interface
        /// reach this hiding method rather than the base one.
        /// </summary>
        public new string GetAppDataPath() => path;
    }

    /// <summary>No waiting between the installer's polls.</summary>
    sealed class NoDelay : TaskWrapper, ITaskWrapper
    {
        /// <summary>
        /// Re-implements ITaskWrapper in the same way, so the installer's polling loop runs without
        /// real waits.
        /// </summary>
        public new Task Delay(int millisecondsDelay) => Task.CompletedTask;
    }

    /// <summary>A registry where the companion app's protocol was never registered.</summary>
    sealed class NoProtocol : IRegistry
    {
        /// <summary>
        /// Every lookup returns the caller's default, so the protocol always appears unregistered;
        /// the two throwing members make any open or write fail the test.
        /// </summary>
        public object GetValue(string keyName, string valueName, object defaultValue) => defaultValue;
        public RegistryKey OpenClassesRootSubKey(string subKeyName, bool writable = false) => throw new NotSupportedException();
        public void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind) => throw new NotSupportedException();
    }

    Downloader Make(string index, Progress progress) => new(new WebClientWrapper(new HttpClient(new Service(index, _asked))), progress,
        new PathWrapper(), new TaskWrapper(), new FileWrapper(), new RegexWrapper(), new StringWrapper(), new Int32Wrapper(),
        new MathWrapper(), new EncodingWrapper(), new VersionWrapper(), new ArrayWrapper(), new ListLogger());

    /// <summary>
    /// The $$ raw string needs double braces for interpolation, so single braces stay literal JSON.
    /// For example, id "Other" with version "9.0" gives the URL ".../v/5-9.0.exe", because the id
    /// has five characters.
    /// </summary>
    static string Entry(string id, string version, string size = "10") =>
        $$"""{"Identifier":"{{id}}","Version":"{{version}}","HttpURL":"https://dl.example/v/{{id.Length}}-{{version}}.exe","FileSize":"{{size}}"}""";

    [Fact]
    public void The_newest_version_of_the_app_is_downloaded()
    {
        var progress = new Progress();
        // Picking 1.10.2 over 1.9.0 requires a numeric version comparison. The "Other" entry has a
        // higher version but must be ignored, and the "bad" version must be skipped without
        // failing.
        var downloader = Make($"[{Entry(Target, "1.9.0")},{Entry(Target, "1.10.2")},{Entry("Other", "9.0")},{Entry(Target, "bad")}]", progress);

        Assert.True(downloader.DownloadLatestClick(_dir));

        var expected = $"/v/{Target.Length}-1.10.2.exe";
        Assert.Contains("1.10.2", downloader.GetDownloadedFileName());
        Assert.Equal(expected, File.ReadAllText(Path.Combine(_dir, downloader.GetDownloadedFileName())));
        Assert.Equal(100, progress.CurrentPercentageDownloaded);
    }

    [Fact]
    public void An_answer_without_a_complete_entry_for_the_app_downloads_nothing()
    {
        var downloader = Make($"[{Entry("Other", "9.0")},{Entry(Target, "2.0", "big")}]", new Progress());

        Assert.False(downloader.DownloadLatestClick(_dir));
        // Only the index was requested, so no installer download was attempted.
        Assert.Single(_asked);
        Assert.Empty(Directory.GetFiles(_dir));
    }

    [Fact]
    public void An_installer_that_fails_without_registering_the_app_is_not_reported_installed()
    {
        var setup = Path.Combine(_dir, "HPClick-Setup-9.9.exe");
        File.WriteAllText(setup, "#!/bin/sh\nexit 1\n");
        // File.SetUnixFileMode is not supported on Windows, so this test needs a Unix host, where
        // the script exits with code 1.
        File.SetUnixFileMode(setup, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Directory.CreateDirectory(Path.Combine(_dir, "hpclick"));
        // NoDelay and NoProtocol make the installer's wait for registration end at once without
        // the app being found.
        var installer = new ClickInstaller(new PathWrapper(), new FileWrapper(), new WrapperFactory(), new ProcessStaticWrapper(),
            new AppData(_dir), new NoProtocol(), new NoDelay(), new ListLogger());

        Assert.False(installer.InstallClick(setup));
        Assert.Equal(ClickInstallerStatus.Error, installer.Status);
    }
}
