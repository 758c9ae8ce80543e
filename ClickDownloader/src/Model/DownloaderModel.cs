/*
 * Ties the downloader to the installer through one working folder, the Temp directory under the
 * local app data path. DownloadClick saves the latest installer there and remembers its file name
 * only on success; InstallClick joins that folder and name and hands the path to the installer, so
 * it relies on a successful DownloadClick first.
 */
using ClickDownloader.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;

namespace ClickDownloader.Model;
public class DownloaderModel : IDownloaderModel
{
    private readonly IClickInstaller _installer;
    private readonly IDownloader _downloader;
    private readonly IPathWrapper _path;
    private readonly IPSALogger _log;

    private readonly string _clickInstallerPath;
    /// <summary>
    /// Empty until a download succeeds; combining the folder with an empty name yields the folder
    /// itself, which InstallClick would then pass on.
    /// </summary>
    private string _downloadedFileName;

    public DownloaderModel(IClickInstaller installer,
        IDownloader downloader,
        IEnvironmentWrapper environment,
        IPathWrapper path,
        IPSALogger log)
    {
        _installer = installer;
        _downloader = downloader;
        _path = path;
        _log = log;
        _clickInstallerPath = _path.Combine(environment.GetAppDataLocalPath(), "Temp");
        _downloadedFileName = string.Empty;
    }

    public bool DownloadClick()
    {
        _log.I("DownloadClick: downloading to " + _clickInstallerPath);
        bool result = _downloader.DownloadLatestClick(_clickInstallerPath);
        if (result)
        {
            // Only a successful download updates the name; a failure keeps whatever name was
            // stored before.
            _downloadedFileName = _downloader.GetDownloadedFileName();
            _log.I("DownloadClick: download succeeded, file=" + _downloadedFileName);
            return result;
        }
        else
        {
            _log.W("DownloadClick: download failed");
            return result;
        }
    }

    public bool InstallClick()
    {
        string clickInstallerWithFilePath = _path.Combine(_clickInstallerPath, _downloadedFileName);
        _log.I("InstallClick: installing from " + clickInstallerWithFilePath);
        bool result = _installer.InstallClick(clickInstallerWithFilePath);
        if (result)
        {
            _log.I("InstallClick: installation succeeded");
            return result;
        }
        else
        {
            _log.W("InstallClick: installation failed");
            return result;
        }
    }
}
