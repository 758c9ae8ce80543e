/*
 * Backs a popup that asks whether to cancel an installation. Each handler first raises its event
 * synchronously, then queues work on the dispatcher. Cancel only closes the application's current
 * window. Continue runs the install click command of the preview view model shared through
 * VAccessToMVMSingleton with true, then closes the window.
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

public class UICancelInstallationPopupVM : FeaturePopupViewModelBase, IUICancelInstallationPopupVM
{
    #region Data Members

    private readonly IDispatcherQueueWrapper _dispatcherQueue;

    public event EventHandler CancelRequested;
    public event EventHandler ContinueRequested;

    #endregion

    #region Initialization

    public UICancelInstallationPopupVM(IGPDStringDictionary gpdStringDictionary, IDispatcherQueueWrapper dispatcherQueue = null)
    {
        _dispatcherQueue = dispatcherQueue ?? new DispatcherQueueWrapper();

        Title = gpdStringDictionary.GetString("IDS_CANCEL_INSTALLATION_TITLE");

        // Closing the popup is treated as cancelling, so it raises CancelRequested and closes the
        // window just as the cancel button does.
        CloseCommand = new RelayCommand(null, _ => OnCancel());

        Commands.Add(new FeaturePopupCommand("IDS_CANCEL", new RelayCommand(null, _ => OnCancel()), false, gpdStringDictionary));
        Commands.Add(new FeaturePopupCommand("IDS_CONTINUE", new RelayCommand(null, _ => OnContinue()), true, gpdStringDictionary));
    }

    #endregion

    #region Events

    private void OnCancel()
    {
        CancelRequested?.Invoke(this, EventArgs.Empty);

        _dispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
        {
            if (Application.Current is IApp app)
            {
                app.CurrentWindowWrapper.Close();
            }
        });
    }

    private void OnContinue()
    {
        ContinueRequested?.Invoke(this, EventArgs.Empty);

        _dispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () =>
        {
            // When the singleton is not initialized or holds no preview view model, the install
            // step is skipped and the window is still closed.
            VAccessToMVMSingleton.VAccessToMVM?.PreviewVm?.InstallClickCommand.Execute(true);
            if (Application.Current is IApp app)
            {
                app.CurrentWindowWrapper.Close();
            }
        });
    }

    #endregion
}
