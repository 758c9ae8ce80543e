/*
 * Drives the installer wizard. Next moves through the steps: connection type, printer discovery,
 * type of process, then components. Next then runs the selected components in order on a
 * background task and moves to the finished page. The run reads shared state: isCancelRequested
 * can be set from the UI while the task runs. When the run ends, the component flags that were set
 * are announced through the filtered component lists. Closing the window goes through the
 * CloseWizardWindow event, and SetExitCode turns any failure into exit code 1.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Printing;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
    using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Installation;

    /// <summary>
    /// Base of the installation wizards: asks the wizard window to close.
    /// </summary>
    public class WizardInstallationBase : ViewModelBase
    {
        /// <summary>
        /// Raised by the Cancel command; the view that subscribes decides how to close.
        /// </summary>
        public event EventHandler<EventArgs> CloseWizardWindow;

        protected void LaunchCloseWizardWindow()
        {
            CloseWizardWindow?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The wizard: connection type, discovered printers, type of process (install, upgrade,
    /// uninstall), components, then the process run and its finished page.
    /// </summary>
    public class WizardFirstInstallationVM : WizardInstallationBase
    {
        /// <summary>
        /// The wizard always starts at the connection-type step.
        /// </summary>
        private HPDIIStepWizard selectWizard = HPDIIStepWizard.SelectConnectionType;
        private bool isInstallingInProgress;
        private bool isCancelRequested;
        private string selectedPrinter;
        private RelayCommand nextCommand;
        private RelayCommand cancelCommand;

        public WizardFirstInstallationVM()
        {
            // List order is run order: the app is processed before the driver, and both start
            // selected.
            Components = new List<InstallConfigurationBase> { new AppInstallConfiguration { IsSelected = true }, new DriverInstallConfiguration { IsSelected = true } };
        }

        public HPDIIStepWizard SelectWizard
        {
            get { return selectWizard; }
            // IsFinished is derived from the step, so it is announced with every step change.
            private set
            {
                selectWizard = value;
                OnPropertyChanged("SelectWizard");
                OnPropertyChanged("IsFinished");
            }
        }

        public bool IsFinished
        {
            get { return SelectWizard == HPDIIStepWizard.FinishedInstallation || SelectWizard == HPDIIStepWizard.FinishedUpgrade || SelectWizard == HPDIIStepWizard.FinishedCompletedUninstallation; }
        }

        /// <summary>
        /// Network is the default connection; the two flags are read separately, and network is
        /// checked first in DiscoverPrinters.
        /// </summary>
        public bool IsNetworkConnection { get; set; } = true;

        public bool IsUsbConnection { get; set; }

        public string Address { get; set; }

        public ObservableCollection<string> NetworkPrinters { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> UsbPrinters { get; } = new ObservableCollection<string>();

        public string SelectedPrinter
        {
            get { return selectedPrinter; }
            set
            {
                selectedPrinter = value;
                OnPropertyChanged("SelectedPrinter");
            }
        }

        /// <summary>
        /// Enum.GetValues&lt;T&gt; returns an array, which satisfies IList, listing every process
        /// type for the view.
        /// </summary>
        public IList<HPDIITypeOfProcess> TypesOfProcess { get; } = Enum.GetValues<HPDIITypeOfProcess>();

        public HPDIITypeOfProcess TypeOfProcess { get; set; }

        public IList<InstallConfigurationBase> Components { get; }

        /// <summary>
        /// These four lists are filters evaluated on each read; RunProcess raises their change
        /// notifications once the run ends.
        /// </summary>
        public IEnumerable<InstallConfigurationBase> InstalledComponents => Components.Where(c => c.IsReady);

        public IEnumerable<InstallConfigurationBase> DowngradeComponents => Components.Where(c => c.IsDowngrade);

        public IEnumerable<InstallConfigurationBase> FailedComponents => Components.Where(c => c.IsFailed);

        public IEnumerable<InstallConfigurationBase> CancelledComponents => Components.Where(c => c.IsCancelled);

        public bool IsInstallingInProgress
        {
            get { return isInstallingInProgress; }
            private set
            {
                isInstallingInProgress = value;
                OnPropertyChanged("IsInstallingInProgress");
            }
        }

        public bool IsCloseButtonClicked { get; private set; }

        public ICommand NextCommand
        {
            // Created on first access and reused afterwards.
            get { return nextCommand ?? (nextCommand = new RelayCommand(param => Next())); }
        }

        public ICommand CancelCommand
        {
            // Cancel does not stop a run; it raises CloseWizardWindow.
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(param => LaunchCloseWizardWindow())); }
        }

        /// <summary>
        /// Finish or close clicked: the window may close, and the installer exits with 1 when a
        /// component failed.
        /// </summary>
        public void SetExitCode()
        {
            IsCloseButtonClicked = true;
            // Only components flagged IsFailed count; downgraded or cancelled ones still exit with
            // 0.
            Environment.ExitCode = Components.Any(c => c.IsFailed) ? 1 : 0;
        }

        /// <summary>
        /// A running process can be cancelled once; the components not started yet are skipped.
        /// </summary>
        public bool CanExecuteCancelling()
        {
            return !isCancelRequested;
        }

        public void CancelInstallingProcess()
        {
            isCancelRequested = true;
        }

        /// <summary>
        /// Clicks while a run is in progress are ignored, so a run cannot start twice.
        /// </summary>
        private void Next()
        {
            if (IsInstallingInProgress)
            {
                return;
            }

            switch (SelectWizard)
            {
                case HPDIIStepWizard.SelectConnectionType:
                    // Discovery runs before the step changes, so the lists are filled when the
                    // discovery page shows.
                    DiscoverPrinters();
                    SelectWizard = HPDIIStepWizard.DiscoveryPrinters;
                    break;
                case HPDIIStepWizard.DiscoveryPrinters:
                    // The wizard stays on discovery until a printer is picked; an invalid address
                    // leaves the lists empty and so blocks here.
                    if (SelectedPrinter != null)
                    {
                        SelectWizard = HPDIIStepWizard.SelectInstallationType;
                    }
                    break;
                // Uninstall has no component page: on this step it falls to default and runs at
                // once. The component pages also reach default on the next click.
                case HPDIIStepWizard.SelectInstallationType when TypeOfProcess != HPDIITypeOfProcess.Uninstall:
                    SelectWizard = TypeOfProcess == HPDIITypeOfProcess.Upgrade ? HPDIIStepWizard.ComponentsToUpgrade : HPDIIStepWizard.ComponentsToInstall;
                    break;
                default:
                    RunProcess();
                    break;
            }
        }

        /// <summary>
        /// A network printer is the address typed, when it is one; USB printers are the queues on
        /// USB ports.
        /// </summary>
        private void DiscoverPrinters()
        {
            NetworkPrinters.Clear();
            UsbPrinters.Clear();
            // A typed address that parses as an IP or resolves to IPv4 becomes the only network
            // printer; a network address that fails validation falls through to the USB branch.
            if (IsNetworkConnection && HPDesignjetUtilityValidator.ValidateAddress(Address) != HPAddressTypeValidator.Unknown)
            {
                NetworkPrinters.Add(Address);
            }
            else if (IsUsbConnection)
            {
                foreach (string queueName in UsbQueueNames())
                {
                    UsbPrinters.Add(queueName);
                }
            }
        }

        private static IEnumerable<string> UsbQueueNames()
        {
            using var server = new LocalPrintServer();
            // Matches ports such as USB001. ToList reads the queues before the using disposes the
            // print server at return.
            return server.GetPrintQueues().Where(q => q.QueuePort.Name.StartsWith("USB", StringComparison.OrdinalIgnoreCase)).Select(q => q.Name).ToList();
        }

        /// <summary>
        /// Runs the selected components one after the other off the UI thread, then shows the
        /// finished page of the type of process.
        /// </summary>
        private void RunProcess()
        {
            IsInstallingInProgress = true;
            // The values are computed on the UI thread before the task starts, so the task uses
            // the selection as it stood when the run began.
            bool isUsbPrinter = IsUsbConnection;
            string ip = isUsbPrinter ? null : HPDesignjetUtilityValidator.ValidateAddress(SelectedPrinter) == HPAddressTypeValidator.HostNameWithIPV4 ? HPDesignjetUtilityValidator.GetIPFromHost(SelectedPrinter) : SelectedPrinter;
            // A network queue is named after the printer's host name, as Windows names it, or after
            // the address typed when the name can't be found.
            string hostName = isUsbPrinter ? SelectedPrinter : HPDesignjetUtilityValidator.GetHostNameFromIP(SelectedPrinter).Split('.')[0];
            // A failed lookup returns an empty string, and Split then yields one empty part, so
            // this falls back to the address.
            string queueName = string.IsNullOrEmpty(hostName) ? SelectedPrinter : hostName;
            Task.Run(() =>
            {
                // Components run one at a time, in list order, and only if selected.
                foreach (InstallConfigurationBase component in Components.Where(c => c.IsSelected))
                {
                    component.StartStatusProcess();
                    // Checked before each component starts, so a component already running
                    // finishes, and every later one is marked cancelled without running.
                    if (isCancelRequested)
                    {
                        component.IsCancelled = true;
                        continue;
                    }

                    component.Ip = ip;
                    component.QueueName = queueName;
                    component.IsProcessInProgress = true;
                    HPDIIProcessError result;
                    try
                    {
                        // The type of process picks the call; only install receives the connection
                        // type.
                        result = TypeOfProcess == HPDIITypeOfProcess.Install ? component.RunInstall(isUsbPrinter)
                            : TypeOfProcess == HPDIITypeOfProcess.Upgrade ? component.RunUpgrade() : component.RunUninstall();
                    }
                    catch (Exception ex)
                    {
                        // Any exception becomes InstalationError, so a throwing component is
                        // counted as failed instead of ending the loop.
                        HPDIntegratedInstallerLogger.Logger.Error("WizardFirstInstallationVM:RunProcess() ---> " + component.Title + ": " + ex.Message);
                        result = HPDIIProcessError.InstalationError;
                    }

                    component.IsProcessInProgress = false;
                    component.IsProcessCompleted = true;
                    // Exactly one of three outcomes applies: OK sets ready, DowngradeError sets
                    // downgrade, and any other result, e.g. InstalationError, sets failed.
                    component.IsReady = result == HPDIIProcessError.OK;
                    component.IsDowngrade = result == HPDIIProcessError.DowngradeError;
                    component.IsFailed = !component.IsReady && !component.IsDowngrade;
                }

                IsInstallingInProgress = false;
                // The filtered lists are re-read only now, after every flag is set.
                OnPropertyChanged("InstalledComponents");
                OnPropertyChanged("DowngradeComponents");
                OnPropertyChanged("FailedComponents");
                OnPropertyChanged("CancelledComponents");
                // The finished page matches the type of process, and setting it also raises
                // IsFinished.
                SelectWizard = TypeOfProcess == HPDIITypeOfProcess.Install ? HPDIIStepWizard.FinishedInstallation
                    : TypeOfProcess == HPDIITypeOfProcess.Upgrade ? HPDIIStepWizard.FinishedUpgrade : HPDIIStepWizard.FinishedCompletedUninstallation;
            });
        }
    }
}
