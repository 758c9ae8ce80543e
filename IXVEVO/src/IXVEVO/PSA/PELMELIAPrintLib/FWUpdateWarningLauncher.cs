/*
 * Creates the firmware version warning window, hands it and the queue name to its view model,
 * registers it with the print job window manager and activates it. The result reports only whether
 * the launch itself succeeded, not how the user responded to the warning.
 */
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Windows.ApplicationModel.Activation;
using static System.Collections.Specialized.BitVector32;

namespace IXVEVO.PSA.PELMELIAPrintLib
{
    public class FWUpdateWarningLauncher : IFWUpdateWarningLauncher
    {
        private readonly IUIFWVersionWarningPopupVM _fwVersionWarningPopupVM;
        private readonly IWrapperFactory _wrapperFactory;
        private readonly IPSALogger _log;
        private readonly IPrintJobWindowManager _printJobWindowManager;

        public FWUpdateWarningLauncher(IUIFWVersionWarningPopupVM fwVersionWarningPopupVm, IWrapperFactory wrapperFactory, IPrintJobWindowManager printJobWindowManager, IPSALogger log)
        {
            _fwVersionWarningPopupVM = fwVersionWarningPopupVm;
            _wrapperFactory = wrapperFactory;
            _printJobWindowManager = printJobWindowManager;
            _log = log;
        }

        public bool LaunchFWUpdateWarningLauncher(string queueName)
        {
            try
            {
                ICurrentWindowWrapper fwVersionWarningWindow = _wrapperFactory.CreateCurrentWindow(new FWVersionWarning(_fwVersionWarningPopupVM));
                // The view model gets the window wrapper along with the queue name, and is set up
                // before the window is registered and shown.
                _fwVersionWarningPopupVM.Init(queueName, fwVersionWarningWindow);
                _printJobWindowManager.AddWindow(fwVersionWarningWindow);
                fwVersionWarningWindow.Activate();
            }
            catch (Exception e)
            {
                // A failure in creating, initializing, registering or activating the window is
                // logged and reported as false instead of being thrown.
                _log.E("Failed to launch firmware update warning", e);
                return false;
            }
            return true;
        }
    }
}
