/*
 * Warning window about XPS preview pages that reports a false result to its view model. A
 * 25-second dispatcher timer starts once the content loads. Either the timer firing or the window
 * closing calls SetResult, which stops the timer and passes false to the view model.
 */
using System;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace IXVEVO.PSA.V4.DCALib.View;

public sealed partial class XpsPreviewPagesWarning
{
    private readonly DispatcherQueueTimer? _timer;

    private readonly IUIXPSPreviewPagesWarningVM _previewPagesWarningVm;

    public XpsPreviewPagesWarning(IUIXPSPreviewPagesWarningVM previewPagesWarningVm)
    {
        InitializeComponent();

        ExtendsContentIntoTitleBar = true;

        _previewPagesWarningVm = previewPagesWarningVm;

        // Runs on this window's dispatcher queue, so the tick handler executes on the UI thread.
        _timer = DispatcherQueue.CreateTimer();
        _timer.Interval = TimeSpan.FromSeconds(25);
        _timer.Tick += TimerOnTick;

        Closed += OnClosed;

        if (Content is FrameworkElement frameworkElement)
        {
            frameworkElement.Loaded += ContentOnLoaded;
            frameworkElement.DataContext = _previewPagesWarningVm;
        }
    }

    private void OnClosed(object sender, WindowEventArgs args)
    {
        SetResult();
    }
    
    private void ContentOnLoaded(object sender, RoutedEventArgs e)
    {
        if (_timer != null && !_timer.IsRunning)
        {
            _timer.Start();
        }
    }

    private void TimerOnTick(object? sender,  object? o)
    {
        SetResult();
    }

    /// <summary>
    /// Stopping the timer first prevents further ticks. A tick followed by closing still calls the
    /// view model twice.
    /// </summary>
    private void SetResult()
    {
        if (_timer is { IsRunning: true })
        {
            _timer.Stop();
        }
        _previewPagesWarningVm.SetResult(false);
    }
}
