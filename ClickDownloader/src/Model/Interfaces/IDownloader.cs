/*
 * Fetches the newest installer into a given folder and reports its file name.
 */
namespace ClickDownloader.Model.Interfaces;
public interface IDownloader
{
    bool DownloadLatestClick(string downloadPath);
    string GetDownloadedFileName();
}
