/*
 * Finds the newest release of the target software listed by a web service and downloads it to
 * disk. DownloadLatestClick fetches the service response, pulls key/value pairs out of each flat
 * object with a regex, keeps entries whose Identifier matches, and maps each parsed Version to its
 * URL. It then stores the highest version's URL and a file name in fields, which Download and
 * StartDownload read to stream the file to disk while pushing whole-percent progress to the main
 * window view model. All calls are synchronous to the caller: async work is run through the task
 * wrapper and blocked on.
 */
using ClickDownloader.Model.Interfaces;
using ClickDownloader.ViewModel.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace ClickDownloader.Model;
public class ClickDownloader : IDownloader
{
    private readonly IWebClientWrapper _httpWrapper;
    /// <summary>
    /// Set by DownloadLatestClick to the chosen release's URL and read by Download and
    /// StartDownload; null until a version has been selected.
    /// </summary>
    private Uri? url;
    private readonly ITaskWrapper _task;
    private readonly IFileWrapper _file;
    private readonly IRegexWrapper _regex;
    private readonly IStringWrapper _string;
    private readonly IInt32Wrapper _int;
    private readonly IMathWrapper _math;
    private readonly IEncodingWrapper _encoding;
    private readonly IVersionWrapper _version;
    private readonly IArrayWrapper _array;
    private readonly IPathWrapper _path;
    private readonly IPSALogger _log;

    /// <summary>
    /// File name built from the latest version, so version 5.10.0 gives a name ending in
    /// -Setup-5.10.0.exe; returned by GetDownloadedFileName.
    /// </summary>
    private string fileStreamString;
    /// <summary>
    /// Largest FileSize seen among matching entries; it is kept across calls and never reset.
    /// </summary>
    private int swClickSize;
    private readonly IMainWindowViewModel _mainWindowViewModel;
    /// <summary>
    /// Backs IsInProgress; true only while StartDownload runs, and cleared in its finally block.
    /// </summary>
    private bool _isInProgress;
    /// <summary>
    /// Service address and query values sent by DownloadLatestClick; an entry is considered only
    /// when its Identifier equals targetSoftware exactly.
    /// </summary>
    private const string swlsBase = "https://swls.example/ediags/solutions/software/v4";
    private const string model = "HP DesignJet T850";
    private const string client = "LFP-INST";
    private const string targetSoftware = "HP Click";

    /// <summary>
    /// Starts as the system temp path; Download overwrites it with the full path of the file being
    /// written, not just its folder.
    /// </summary>
    public string DownloadFolderPath { get; set; }
    public string CurrentStatus { get; private set; } = string.Empty;
    public string FileDownloadedPath { get; private set; } = string.Empty;
    public bool IsInProgress => _isInProgress;
    /// <summary>
    /// Size in MiB of the last completed download, rounded to two decimals, or -1 after an HTTP
    /// request failure.
    /// </summary>
    public double CurrentSizeDownloaded { get; private set; }

    public ClickDownloader(
        IWebClientWrapper httpWrapper,
        IMainWindowViewModel mwvm,
        IPathWrapper path,
        ITaskWrapper task,
        IFileWrapper file,
        IRegexWrapper regex,
        IStringWrapper s,
        IInt32Wrapper i,
        IMathWrapper math,
        IEncodingWrapper encoding,
        IVersionWrapper version,
        IArrayWrapper array,
        IPSALogger log)
    {
        _httpWrapper = httpWrapper;
        _mainWindowViewModel = mwvm;
        _task = task;
        _file = file;
        _log = log;
        _regex = regex;
        _string = s;
        _int = i;
        _math = math;
        _encoding = encoding;
        _version = version;
        _array = array;
        _path = path;

        DownloadFolderPath = path.GetTempPath();
    }

    /// <summary>
    /// downloadPath is a folder. Returns true only if the service answered, at least one usable
    /// entry was found and the newest one downloaded; each earlier failure is logged and returns
    /// false.
    /// </summary>
    public bool DownloadLatestClick(string downloadPath)
    {
        _log.I("DownloadLatestClick: starting SWLS query");
        bool result = false;
        string swlsUrl = $"{swlsBase}?Client={client}&modelname={model}";
        _log.I($"DownloadLatestClick: querying SWLS at {swlsUrl}");

        byte[] fileContent;
        try
        {
            // Blocks until the request completes; any exception from it lands in the catch below
            // and ends the method with false.
            fileContent = _task.Run(async () => await _httpWrapper.GetAsync(swlsUrl)).Result;
        }
        catch (Exception ex)
        {
            _log.E("DownloadLatestClick: SWLS request failed", ex);
            return result;
        }

        if (fileContent == null || fileContent.Length == 0)
        {
            _log.W("DownloadLatestClick: SWLS returned empty response");
            return result;
        }

        string contents = _encoding.GetUTF8String(fileContent);
        Dictionary<Version, string> versionAndUrl = new();
        // Matches each brace-delimited object without nested objects; group 1 captures every key
        // and group 2 the value at the same position, either a scalar ending before a comma or
        // brace, or a bracketed array.
        var matches = _regex.Matches(contents, "{(?:\"([^\"]+)\":(\\[[^\\]]+\\],?|[^,}]+),?)+}");

        foreach (System.Text.RegularExpressions.Match item in matches)
        {
            if (GetValueFromMatch(item, "Identifier") != targetSoftware)
                continue;

            string? versionStr = GetValueFromMatch(item, "Version");
            string? httpUrl = GetValueFromMatch(item, "HttpURL");
            string? fileSizeStr = GetValueFromMatch(item, "FileSize");

            if (_string.IsNullOrEmpty(versionStr) || _string.IsNullOrEmpty(httpUrl) || _string.IsNullOrEmpty(fileSizeStr))
            {
                _log.W("DownloadLatestClick: skipping entry with missing Version, HttpURL or FileSize");
                continue;
            }

            if (!_int.TryParse(fileSizeStr, out int fileSize))
            {
                _log.W($"DownloadLatestClick: could not parse FileSize '{fileSizeStr}'");
                continue;
            }

            // Counted before the version is parsed, so an entry with an unparsable Version still
            // contributes its size.
            if (swClickSize <= fileSize)
                swClickSize = fileSize;

            Version? version = _version.TryParse(versionStr, null);
            if (version == null)
            {
                _log.W($"DownloadLatestClick: could not parse version '{versionStr}'");
                continue;
            }

            // A repeated version keeps the URL of the later entry.
            versionAndUrl[version] = httpUrl;
            _log.D($"DownloadLatestClick: found version {versionStr} at {httpUrl}");
        }

        if (versionAndUrl.Count == 0)
        {
            _log.W("DownloadLatestClick: no valid Click versions found in SWLS response");
            return result;
        }

        // Version compares component by component as numbers, so 5.10.0 is chosen over 5.9.2
        // although it sorts lower as text.
        Version latestVersion = versionAndUrl.Max(x => x.Key) ?? versionAndUrl.Keys.First();
        string latestUrl = versionAndUrl[latestVersion];
        _log.I($"DownloadLatestClick: latest version is {latestVersion}, downloading from {latestUrl}");

        // Both fields must be set before Download: it reads url, and the name is what
        // GetDownloadedFileName later returns.
        url = new Uri(latestUrl);
        fileStreamString = $"HPClick-Setup-{latestVersion}.exe";

        result = Download(_path.Combine(downloadPath, fileStreamString));

        return result;
    }

    /// <summary>
    /// Removes any file already at the path, records the path and delegates to StartDownload;
    /// exceptions from StartDownload are logged and turned into false, but a null url throws before
    /// the try and reaches the caller.
    /// </summary>
    private bool Download(string downloadPath)
    {
        if (url == null)
            throw new ArgumentNullException(nameof(url));

        DownloadFolderPath = downloadPath;

        if (_file.Exists(downloadPath))
        {
            _log.D("Download: removing existing file at " + downloadPath);
            _file.Delete(downloadPath);
        }
        try
        {
            FileDownloadedPath = downloadPath;
            return StartDownload();
        }
        catch (Exception e)
        {
            _log.E("Download: failed", e);
            return false;
        }
    }

    private bool StartDownload()
    {
        if (url == null || _string.IsNullOrEmpty(FileDownloadedPath))
        {
            _log.W("StartDownload: url or file path is null/empty, aborting");
            return false;
        }
        CurrentStatus = "Downloading file.";
        _log.I($"StartDownload: downloading {url} to {FileDownloadedPath}");

        // From here until the finally block, IsInProgress reports true.
        _isInProgress = true;
        try
        {
            // The file is opened on this thread and shared with the task; it stays open until the
            // method ends, after Wait, so its Position still holds the byte count read below.
            using var fileStream = _file.Create(FileDownloadedPath);
            _task.Run(async () =>
            {
                var (contentStream, contentLength) = await _httpWrapper.GetStreamAsync(url.ToString());
                using (contentStream)
                {
                    // One buffer is reused for every chunk; only the first read bytes of it are
                    // written each pass.
                    var buffer = new byte[81920];
                    long bytesRead = 0;
                    int read;
                    int lastReported = -1;

                    while ((read = await contentStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await fileStream.WriteAsync(buffer, 0, read);
                        bytesRead += read;

                        // Progress is reported only when the server gives a positive length;
                        // otherwise the percentage is never updated.
                        if (contentLength.HasValue && contentLength.Value > 0)
                        {
                            // Whole percent of bytes written so far, e.g. 40,960,000 of 81,920,000
                            // bytes gives 50; the multiply is done in long, so large files do not
                            // overflow int.
                            int pct = (int)(bytesRead * 100 / contentLength.Value);
                            // Updates only when the whole percent changes, so the view model sees
                            // about a hundred updates however many chunks arrive.
                            if (pct != lastReported)
                            {
                                // Set from inside the background task, not from the caller's
                                // thread.
                                _mainWindowViewModel.CurrentPercentageDownloaded = pct;
                                lastReported = pct;
                            }
                        }
                    }
                }
            }).Wait();
            // Bytes to MiB rounded to two places with banker's rounding, e.g. 1,572,864 bytes
            // gives 1.5.
            CurrentSizeDownloaded = _math.Round(fileStream.Position / 1024.0 / 1024.0, 2, MidpointRounding.ToEven);
            _log.D($"StartDownload: downloaded {CurrentSizeDownloaded} MB");
            fileStream.Flush();

            CurrentStatus = "Download complete.";
            _log.I("StartDownload: completed successfully");
            return true;
        }
        catch (HttpRequestException hre)
        {
            CurrentStatus = $"Download failed. {hre.StatusCode} ({hre.Message}).";
            _log.E(CurrentStatus);
            // -1 marks the failed request for readers of CurrentSizeDownloaded.
            CurrentSizeDownloaded = -1;
            return false;
        }
        finally
        {
            // Cleared even when an exception escapes to Download.
            _isInProgress = false;
        }
    }

    /// <summary>
    /// Finds the first captured key equal to key and returns the value captured at the same
    /// position with every double quote stripped; for {"Identifier":"X","Version":"1.2"}, Version
    /// sits at index 1 and yields 1.2. Returns null when the key is absent.
    /// </summary>
    private string? GetValueFromMatch(System.Text.RegularExpressions.Match m, string key)
    {
        var keysInMatch = m.Groups[1].Captures.OfType<System.Text.RegularExpressions.Capture>();
        var keyInMatch = keysInMatch.FirstOrDefault(c => c.Value == key);
        int index = _array.IndexOf(keysInMatch.ToArray(), keyInMatch);
        if (keyInMatch == null || index < 0 || index >= m.Groups[2].Captures.Count)
            return null;
        return m.Groups[2].Captures[index].Value.Replace("\"", "");
    }

    /// <summary>
    /// Null until DownloadLatestClick has chosen a version; it is set before the download starts,
    /// so a failed download still leaves it set.
    /// </summary>
    public string GetDownloadedFileName()
    {
        return fileStreamString;
    }
}
