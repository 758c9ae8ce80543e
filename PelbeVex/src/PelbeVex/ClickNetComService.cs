/*
 * Wraps a local Click service on a fixed port and coordinates version checks, preview status and
 * installer downloads. The constructor sends a version probe to that service, and its reply fixes
 * legacy mode for the object's lifetime. Preview status must be enabled before a launch is
 * attempted, and changing it requires a minimum installed version. An install runs the downloader
 * only when the installed version is below the highest version listed in the SWLS index. Versions
 * that cannot be parsed are treated as 0.0.0.0.
 */
using RalbeTia;
using PelbeVex.HooksService;
using PelbeVex.HooksService.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;

namespace PelbeVex;

public class ClickNetComService : IClickNetComService
{
    private readonly string _currentUser;
    private const int ServicePort = 45134;
    private readonly INetComLibraryWrapper _netComLibrary;
    private readonly IVersionWrapper _version;
    private readonly IPSALogger _log;
    private readonly IStringWrapper _string;
    /// <summary>
    /// Set once in the constructor from the version probe; it decides whether the install parameter
    /// is prefixed with the user name.
    /// </summary>
    private readonly bool _isLegacyMode;
    private readonly IVersionChecker _versionChecker;
    private readonly ILauncher _launcher;
    private readonly IPreviewStatusChecker _statusChecker;
    private readonly IDontShowAgainChecker _dontShowDownloaderAgainChecker;
    private readonly ISWLSManager _swlsManager;
    private readonly IDownloader _clickDownloader;
    /// <summary>
    /// Marks a version that could not be parsed; DownloadClick compares against it by value.
    /// </summary>
    private readonly Version _zeroVersion = new(0, 0, 0, 0);

    public ClickNetComService(IPSALogger logger, INetComLibraryWrapper netComLibrary, IVersionWrapper version, 
        IStringWrapper stringWrapper, IWindowsIdentityWrapper identity, IVersionChecker versionChecker, 
        ILauncher launcher, IPreviewStatusChecker statusChecker, IDontShowAgainChecker dontShowDownloaderAgainChecker,
        ISWLSManager swlsManager, IDownloader downloader)
    {
        _log = logger;
        _netComLibrary = netComLibrary;
        _version = version;
        _string = stringWrapper;
        _versionChecker = versionChecker;
        _launcher = launcher;
        _statusChecker = statusChecker;
        _currentUser = identity.GetCurrentUserName();
        // This makes a remote call during construction, so it must stay after _netComLibrary and
        // _string are assigned, or it dereferences null fields.
        _isLegacyMode = CheckLegacyMode();
        _dontShowDownloaderAgainChecker = dontShowDownloaderAgainChecker;
        _swlsManager = swlsManager;
        _clickDownloader = downloader;

        _log.I($"ClickNetComService initialized with user {_currentUser}");

        if (_isLegacyMode) _log.I("ClickNetComService initialized in legacy mode");
    }

    public ClickVersionResult CheckClickVersion()
    {
        return _versionChecker.CheckVersion();
    }

    private Version ParseClickVersion(ClickVersionResult result)
    {
        var parsedVersion = _version.TryParse(result.Version);
        if (parsedVersion is not null) return parsedVersion;
 
        _log.I($"ParseClickVersion: Couldn't parse version from {result.Version}");
        return _zeroVersion;
    }

    public bool LaunchClickWithParam(string param)
    {
        // Short-circuit evaluation means the launcher is not called when preview status is false.
        return GetPreviewStatus() && _launcher.LaunchWithParam(param, new ProcessWrapper());
    }

    public bool GetPreviewStatus()
    {
        _log.I("GetPreviewStatusFromNetService: Calling endpoint");

        var checkResult = _versionChecker.CheckVersion();
        // A silent install is checked first and makes preview status false without querying the
        // status service.
        if (checkResult.IsSilentInstall)
        {
            _log.I("GetPreviewStatusFromNetService: Silent Click is installed, returning false for preview status");
            return false;
        }

        var response = _statusChecker.GetPreviewStatus();
        if (_string.IsNullOrWhiteSpace(response))
        {
            _log.E("GetPreviewStatus: got null or white response");
            return false;
        }

        // The reply is searched for "true" rather than compared whole, so a longer reply that
        // contains it also counts as enabled.
        if (_string.Contains(response, "true", StringComparison.CurrentCulture))
        {
            _log.I($"GetPreviewStatusFromNetService: Preview enabled");
            return true;
        }

        _log.E($"GetPreviewStatus: Service disabled, got {response} as an answer");
        return false;
    }

    public bool SetPreviewStatus(bool status, bool isVirtualPrinter = false)
    {
        var param = status ? "true" : "false";
        _log.I($"SetPreviewStatus called params {param}");

        var result = CheckClickVersion();

        var parsedVersion = ParseClickVersion(result);
        _log.I($"SetPreviewStatus: Current Click version is {parsedVersion}");
        // Versions compare numerically by component: installed 4.2 against the virtual-printer
        // minimum 4.11 compares minor 2 with 11, so the call is rejected; 3.9.60 passes the 3.9.55
        // minimum.
        if (parsedVersion < new Version(isVirtualPrinter ? "4.11" : "3.9.55"))
        {
            _log.W($"SetPreviewStatus: Click version {parsedVersion} is below the minimum required version " +
                   $"{(isVirtualPrinter ? "4.11" : "3.9.55")}");
            return false;
        }

        var response = _statusChecker.SetPreviewStatus(param);
        
        // Only "ok", in any letter case, counts as success; any other reply is logged and returns
        // false.
        if (!_string.Equals(response, "ok", StringComparison.OrdinalIgnoreCase))
        {
            _log.W($"SetFeatureStatus: Called with {param} and got {response}");
            return false;
        }

        return true;
    }

    public bool InstallLatestClick(bool isDontShowAgain, bool isVirtualPrinter, 
        IPrintJobWindowManager? printJobWindowManager = null, IDispatcherQueueWrapper? dispatcherQueue = null)
    {
        var dixiParam = isDontShowAgain ? "-DontShowAgain" : "-ShowAgain";
        // In non-legacy mode the result has the form user||||-ShowAgain, with four pipes between
        // the user name and the flag.
        var param = _isLegacyMode ? dixiParam : _currentUser + "||||" + dixiParam;
        _log.I($"LaunchClickWithParam called params {param}");
        // DownloadClick returns "ok" only after it starts the downloader; every other string it
        // returns is a reason for skipping and ends up in the log.
        var answer = DownloadClick(isDontShowAgain, isVirtualPrinter, printJobWindowManager, dispatcherQueue);

        var result = _string.Equals(answer, "ok", StringComparison.OrdinalIgnoreCase);

        _log.I(result
            ? "InstallClickCommand: Service called to install Click"
            : $"InstallClickCommand: Service will not install Click, answer {answer}");

        return result;
    }

    private string DownloadClick(bool isDontShowAgain, bool isVirtualPrinter, 
        IPrintJobWindowManager? printJobWindowManager = null, IDispatcherQueueWrapper? dispatcherQueue = null)
    {
        // The don't-show-again check runs first, so no index request or version check is made when
        // it applies.
        if (_dontShowDownloaderAgainChecker.IsDontShowAgain(isDontShowAgain)) return "not show again requested";

        var response = _swlsManager.GetSWLSIndexString();
        // The highest key in the versions returned for the product is the target version.
        var swlsMaxVersion =
            _swlsManager.GetTargetSoftwareVersions(response,
                // ReSharper disable once StringLiteralTypo
                "IXVEVO Click").Keys.Max();

        var clickVersionResult = CheckClickVersion();

        if (clickVersionResult.IsSilentInstall) return "silent click installed";
        var currentVersion = ParseClickVersion(clickVersionResult);
        // A zero version never counts as up to date, so an unparseable installed version leads to
        // a download; installed 3.9.55 against a target of 4.11 also downloads.
        if (currentVersion != _zeroVersion && currentVersion >= swlsMaxVersion) return "up to date";

        _clickDownloader.RunDownloader(isDontShowAgain, isVirtualPrinter, printJobWindowManager, dispatcherQueue);
        return "ok";
    }

    public bool IccSyncService(string param)
    {
        _netComLibrary.CallRemoteCode(ServicePort, "IccSync", param);
        return true;
    }

    public Task<ClickNetStatusValue> GetClickNetStatusValueAsync(Constants.ClickNetStatusType statusType)
    {
        // Task.Run moves the blocking remote call onto the thread pool; the status type is sent as
        // its enum name.
        return Task.Run(() => new ClickNetStatusValue(_netComLibrary.CallRemoteCode(ServicePort, "GetClickNetStatusValue", statusType.ToString())));
    }

    private bool CheckLegacyMode()
    {
        var response = _netComLibrary.CallRemoteCode(ServicePort, "CheckSvcVersion", string.Empty);
        // A blank or whitespace reply to the version probe selects legacy mode.
        return _string.IsNullOrWhiteSpace(response);
    }
}
