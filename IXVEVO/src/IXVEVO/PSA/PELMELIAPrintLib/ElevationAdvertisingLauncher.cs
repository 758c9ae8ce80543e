/*
 * Shows an information popup window and returns a task that completes once the user dismisses it.
 * The shared popup view model is rewired on each launch: its command list is replaced by a single
 * OK command and its close command is reset, and both close the window and complete the task. If
 * building or showing the window throws, the error is logged and the task completes at once, so a
 * caller awaiting it does not hang.
 */
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using RalbeTia;
using PelbeVex.Enums;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Windows.ApplicationModel.Activation;
using WinRT;
using static System.Net.Mime.MediaTypeNames;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public class ElevationAdvertisingLauncher : IElevationAdvertisingLauncher
    {
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly IWrapperFactory _wrapperFactory;
        private readonly IPrintJobWindowManager _printJobWindowManager;
        private readonly IPSALogger _log;
        private readonly IUIRenderingEngineInfoPopupVM _popUpVM;

        public ElevationAdvertisingLauncher(IGPDStringDictionary gpdStringDictionary, IWrapperFactory wrapperFactory, IPrintJobWindowManager printJobWindowManager, IPSALogger log, IUIRenderingEngineInfoPopupVM popUpVM)
        {
            _gpdStringDictionary = gpdStringDictionary;
            _wrapperFactory = wrapperFactory;
            _printJobWindowManager = printJobWindowManager;
            _log = log;
            _popUpVM = popUpVM;
        }

        public Task LaunchElevationAdvertisingLauncher(string queueName)
        {
            var tcs = new TaskCompletionSource();
            ICurrentWindowWrapper currentWindow;

            try
            {
                // The two lambdas below capture currentWindow; it is assigned here, before either
                // can run, since the window is only activated at the end.
                currentWindow = _wrapperFactory.CreateCurrentWindow(new ElevationAdvertisingWindow(_popUpVM));

                var _popUpVmCommand = new FeaturePopupCommand(
                    "IDS_OK",
                    new RelayCommand(null, _ => 
                    {
                        currentWindow.Close();
                        // TrySetResult instead of SetResult, because OK and close can both fire
                        // for the same window and a second completion must not throw.
                        tcs.TrySetResult();
                    }),
                    true,
                    _gpdStringDictionary
                );


                // Clearing first keeps commands from an earlier launch off the shared view model,
                // leaving only this OK button.
                _popUpVM.Commands.Clear();
                _popUpVM.Commands.Add(_popUpVmCommand);
                _popUpVM.CloseCommand = new RelayCommand(null, _ =>
                {
                    currentWindow.Close();
                    tcs.TrySetResult();
                });

                _printJobWindowManager.AddWindow(currentWindow);
                currentWindow.Activate();
            }
            catch (Exception exception)
            {
                _log.E("Failed to launch elevation advertising window", exception);
                tcs.TrySetResult();
            }

            return tcs.Task;
        }
    }
}
