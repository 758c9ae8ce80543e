/*
 * View model members the downloader uses: a dispatcher queue and an integer download percentage,
 * with property-change notification.
 */
using PelbeVex.Wrappers.Interfaces;
using System.ComponentModel;

namespace ClickDownloader.ViewModel.Interfaces;
public interface IMainWindowViewModel : INotifyPropertyChanged
{
    IDispatcherQueueWrapper DispatcherQueue { get; set; }
    int CurrentPercentageDownloaded { get; set; }
}
