/*
 * Holds the download percentage for the main window and raises PropertyChanged for it through a
 * dispatcher queue wrapper. The setter stores the value at once, but the notification runs later
 * as queued work.
 */
using ClickDownloader.ViewModel.Interfaces;
using Microsoft.UI.Dispatching;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System.ComponentModel;

namespace ClickDownloader.ViewModel;

public class MainWindowViewModel : IMainWindowViewModel, INotifyPropertyChanged
{
    private int _downloadPercentage;

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string name)
        => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    public int CurrentPercentageDownloaded 
    { 
        get { return _downloadPercentage; }
        set
        {
            _downloadPercentage = value;
            // DispatcherQueue must be assigned before the first set, or this line throws a
            // NullReferenceException.
            DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, ()
                => OnPropertyChanged(nameof(CurrentPercentageDownloaded)));
        }
    }

    public IDispatcherQueueWrapper DispatcherQueue { get; set; }
}
