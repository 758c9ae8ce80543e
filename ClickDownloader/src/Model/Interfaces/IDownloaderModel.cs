/*
 * Download-then-install steps, each reporting success as a boolean.
 */
namespace ClickDownloader.Model.Interfaces;
public interface IDownloaderModel
{
    bool DownloadClick();
    bool InstallClick();
}
