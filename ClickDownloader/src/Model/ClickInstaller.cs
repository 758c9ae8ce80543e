/*
 * Runs an installer file silently and then checks the registry to decide whether the install
 * worked. InstallClick drives the whole sequence. It kills leftover processes that share the
 * installer's file name, starts the installer, and polls for a process of that name and waits for
 * it to exit. It then writes a preview info file under the app-data folder if that file is
 * missing, waits for a custom URL protocol to appear in the registry and launches it. Last, it
 * deletes the installer file. The private helpers are called only from InstallClick, and Status
 * shows how far InstallClick has moved from NotStarted through Installing to Installed or Error.
 */
using ClickDownloader.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace ClickDownloader.Model;

/// <summary>
/// Values stored in the installer's status field; InstallClick sets Error when an exception is
/// caught or when the protocol is not found at the end.
/// </summary>
public enum ClickInstallerStatus
{
    NotStarted = 0,
    Installing = 1,
    Installed = 2,
    Error = 3
}

public sealed class ClickInstaller : IClickInstaller
{
    private readonly IPathWrapper _path;
    private readonly IFileWrapper _file;
    private readonly IWrapperFactory _wrapperFactory;
    private readonly IProcessStaticWrapper _process;
    private readonly IEnvironmentWrapper _environment;
    private readonly IRegistry _registry;
    private readonly ITaskWrapper _task;
    private readonly IPSALogger _log;
    /// <summary>
    /// Written only by the constructor and InstallClick, and read through Status.
    /// </summary>
    private ClickInstallerStatus _currentStatus;

    /// <summary>
    /// Upper bound handed to WaitForExit; once it passes, InstallClick carries on as if the
    /// installer had finished.
    /// </summary>
    private const int ProcessTimeout = 600_000; // 10 minutes
    /// <summary>
    /// Together with MaxInstallPolls, this limits the search for the running installer to at most
    /// 10 polls of 3 s each, about 30 s.
    /// </summary>
    private const int InstallPollIntervalMs = 3_000;
    private const int MaxInstallPolls = 10;
    /// <summary>
    /// With a 2 s delay after each failed check, waiting for the protocol takes at most 5 × 2 s,
    /// about 10 s.
    /// </summary>
    private const int CustomProtocolMaxRetries = 5;
    private const int CustomProtocolRetryIntervalMs = 2_000;

    private const string HpClickAppDataFolder = "hpclick";
    private const string PreviewInfoFile = "previewinfo.json";

    public ClickInstallerStatus Status => _currentStatus;

    public ClickInstaller(
        IPathWrapper path,
        IFileWrapper file,
        IWrapperFactory wrapperFactory,
        IProcessStaticWrapper process,
        IEnvironmentWrapper environment,
        IRegistry registry,
        ITaskWrapper task,
        IPSALogger log)
    {
        _path = path;
        _file = file;
        _wrapperFactory = wrapperFactory;
        _process = process;
        _environment = environment;
        _registry = registry;
        _task = task;
        _log = log;
        _currentStatus = ClickInstallerStatus.NotStarted;
    }

    public bool InstallClick(string pathFile)
    {
        _log.I("InstallClick: starting installation from " + pathFile);
        bool wInstalled = false;
        // Processes are matched by the installer's file name without its extension, so a file
        // named setup.exe matches processes named setup.
        string processName = _path.GetFileNameWithoutExtension(pathFile);

        try
        {
            if (!_file.Exists(pathFile))
            {
                _log.W("InstallClick: installer file not found at " + pathFile);
                return false;
            }

            // Kill any already-running installer instances
            var existing = _process.GetProcessesByName(processName);
            if (existing.Length > 0)
            {
                _log.I("InstallClick: killing existing " + processName + " process(es)");
                foreach (var p in existing)
                {
                    p.Kill();
                    p.Dispose();
                }
            }

            // The installer is started through the shell with a hidden window, and its output is
            // not redirected, because .NET only allows redirection when UseShellExecute is false.
            using var installer = _wrapperFactory.CreateProcess();
            installer.StartInfo.FileName = pathFile;
            installer.StartInfo.Arguments = "--silent";
            installer.StartInfo.UseShellExecute = true;
            installer.StartInfo.CreateNoWindow = true;
            installer.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            installer.StartInfo.RedirectStandardOutput = false;
            installer.Start();
            _log.I("InstallClick: installer process started");
            _currentStatus = ClickInstallerStatus.Installing;

            int attempts = 0;
            IProcessWrapper[] monitoringProcesses = Array.Empty<IProcessWrapper>();
            // The first check happens only after one 3 s delay, and attempts counts only empty
            // results, so the loop stops as soon as a process is seen or after ten empty polls.
            do
            {
                _task.Delay(InstallPollIntervalMs).Wait();
                monitoringProcesses = _process.GetProcessesByName(processName);
                if (monitoringProcesses.Length == 0)
                    attempts++;
            }
            while (monitoringProcesses.Length == 0 && attempts < MaxInstallPolls);

            if (monitoringProcesses.Length != 0)
            {
                _log.D($"InstallClick: waiting for installer process to exit (timeout {ProcessTimeout} ms)");
                // Only the first matching process is waited on; hooking Exited with raising events
                // enabled lets ProcessFinished log its exit code.
                var proc = monitoringProcesses[0];
                proc.EnableRaisingEvents = true;
                proc.Exited += ProcessFinished;
                proc.WaitForExit(ProcessTimeout);
            }
            else
            {
                _log.W("InstallClick: installer process not detected after polling, assuming fast-exit");
            }

            foreach (var p in monitoringProcesses)
                p.Dispose();
        }
        catch (InvalidOperationException ex)
        {
            _currentStatus = ClickInstallerStatus.Error;
            _log.E(ex);
            return false;
        }
        catch (Exception ex)
        {
            _currentStatus = ClickInstallerStatus.Error;
            _log.E(ex);
            return false;
        }

        // These steps run only when no exception was caught above; a missing installer file has
        // already returned false.
        DoPreviewStatusCheck();

        bool protocolRegistered = WaitForCustomProtocol();
        if (protocolRegistered)
        {
            _log.I("InstallClick: custom protocol detected, launching");
            LaunchCustomProtocol();
        }
        else
        {
            _log.W("InstallClick: custom protocol not detected after retries");
        }

        // Status and the returned result are updated only inside this block; if the file is gone
        // by now, the method returns false.
        if (_file.Exists(pathFile))
        {
            _file.Delete(pathFile);
            _log.I("InstallClick: deleted installer file " + pathFile);
            // The custom protocol is the only sign that the installer did its work.
            _currentStatus = protocolRegistered ? ClickInstallerStatus.Installed : ClickInstallerStatus.Error;
            wInstalled = protocolRegistered;
        }

        _log.I($"InstallClick: completed, result={wInstalled}");
        return wInstalled;
    }

    private bool WaitForCustomProtocol()
    {
        for (int i = 0; i < CustomProtocolMaxRetries; i++)
        {
            if (TestCustomProtocol())
                return true;
            _task.Delay(CustomProtocolRetryIntervalMs).Wait();
        }
        return false;
    }

    private bool TestCustomProtocol()
    {
        // Reads the URL Protocol value of the protocol key under HKEY_CLASSES_ROOT, and the null
        // default makes a missing key or value fail the check.
        object? protocol = _registry.GetValue("HKEY_CLASSES_ROOT\\hppreview", "URL Protocol", null);
        string? protocolStr = protocol?.ToString();
        // True only when the value exists and its text is empty; any other text counts as not
        // registered.
        return protocolStr != null && protocolStr.Equals(string.Empty);
    }

    private void LaunchCustomProtocol()
    {
        try
        {
            using var protocol = _wrapperFactory.CreateProcess();
            // The protocol URL is opened through the shell, which hands it to the registered
            // handler; any exception is logged and swallowed, so InstallClick still goes on to
            // delete the file.
            protocol.StartInfo = new System.Diagnostics.ProcessStartInfo("hppreview://--eula")
            {
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
            };
            protocol.EnableRaisingEvents = true;
            protocol.Start();
            _log.D("LaunchCustomProtocol: custom protocol process started");
        }
        catch (Exception e)
        {
            _log.E(e);
        }
    }

    private void DoPreviewStatusCheck()
    {
        string appData = _environment.GetAppDataPath();
        // The path is the environment's app-data path joined with the folder and file constants.
        string previewInfoPath = _path.Combine(appData, HpClickAppDataFolder, PreviewInfoFile);

        if (!_file.Exists(previewInfoPath))
        {
            _log.D("DoPreviewStatusCheck: creating preview info file at " + previewInfoPath);
            // The file is written only when it is absent, so an existing file is never
            // overwritten.
            _file.WriteAllText(previewInfoPath, "{\"PreviewStatus\": true}");
        }
    }

    private void ProcessFinished(object? sender, EventArgs e)
    {
        // Exited handler attached in InstallClick; it logs nothing for a sender that is not a
        // process wrapper.
        if (sender is IProcessWrapper process)
        {
            _log.I($"ProcessFinished: installer exited with code {process.ExitCode}");
        }
    }
}
