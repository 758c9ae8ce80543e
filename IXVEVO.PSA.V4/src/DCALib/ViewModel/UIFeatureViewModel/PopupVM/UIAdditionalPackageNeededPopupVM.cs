/*
 * Backs a popup with one "next" command and a close command, each of which raises its own event.
 * Next also queues work on the dispatcher that runs the install click command of the preview view
 * model shared through VAccessToMVMSingleton, then closes the application's current window. Close
 * only raises CloseRequested and closes nothing itself.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.UIFeatureViewModel.PopupVM;

public class UIAdditionalPackageNeededPopupVM : FeaturePopupViewModelBase, IUIAdditionalPackageNeededPopupVM
{
    #region Data Members

    private readonly IDispatcherQueueWrapper _dispatcherQueue;

    public event EventHandler CloseRequested;
    public event EventHandler NextRequested;

    #endregion

    #region Initialization

    public UIAdditionalPackageNeededPopupVM(IGPDStringDictionary gpdStringDictionary, IDispatcherQueueWrapper dispatcherQueue = null)
    {
        // When no queue is passed in, a default DispatcherQueueWrapper is created.
        _dispatcherQueue = dispatcherQueue ?? new DispatcherQueueWrapper();

        Title = gpdStringDictionary.GetString("IDS_ADDITIONAL_PACKAGE_NEEDED_TITLE");

        CloseCommand = new RelayCommand(null, _ => OnClose());

        Commands.Add(new FeaturePopupCommand("IDS_NEXT", new RelayCommand(null, _ => OnNext()), true, gpdStringDictionary));
    }

    #endregion

    #region Events

    private void OnClose()
    {
        CloseRequested?.Invoke(this, EventArgs.Empty);
    }

    private void OnNext()
    {
        NextRequested?.Invoke(this, EventArgs.Empty);

        // NextRequested is raised synchronously first, so its subscribers have returned before
        // this queued work runs.
        _dispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
        {
            // If the singleton was never initialized or holds no preview view model, the install
            // step is skipped but the window is still closed.
            VAccessToMVMSingleton.VAccessToMVM?.PreviewVm?.InstallClickCommand.Execute(true);
            if (Application.Current is IApp app)
            {
                app.CurrentWindowWrapper.Close();
            }
        });
    }

    #endregion
}
