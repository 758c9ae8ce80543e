/*
 * Lists the local and connected print queues that use the IPP class driver so one can be chosen in
 * a dialog. The constructor loads the localized texts and preselects the default queue, or the
 * first one when the default is not listed. GetSelectedIppPrintDevice then points the shared IPP
 * device wrapper at the chosen queue and refreshes its capabilities.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.Interface;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace IXVEVO.PSA.V4.DCALib.ViewModel
{
    public class QueueSelectionViewModel : NotifyPropertyChanged, IQueueSelectionViewModel
    {
        private readonly ILocalPrintServerWrapper _localPrintServer;
        private readonly IStringWrapper _string;
        private readonly IIppPrintDeviceWrapper _ippPrintDevice;
        private readonly IEnvironmentWrapper _environment;
        private IQueueViewModel selectedQueue;
        private readonly string remote;
        private readonly string shared;

        public QueueSelectionViewModel(ILocalPrintServerWrapper localPrintServer, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringW, IIppPrintDeviceWrapper ippPrintDevice, IEnvironmentWrapper environment)
        {
            // Every dependency is null-checked, and gpdStringDictionary is checked separately
            // because it is only read here and never stored.
            _localPrintServer = localPrintServer ?? throw new ArgumentNullException(nameof(localPrintServer));
            _string = stringW ?? throw new ArgumentNullException(nameof(stringW));
            _ippPrintDevice = ippPrintDevice ?? throw new ArgumentNullException(nameof(ippPrintDevice));
            _environment = environment ?? throw new ArgumentNullException(nameof(environment));

            if (gpdStringDictionary == null)
                throw new ArgumentNullException(nameof(gpdStringDictionary));

            // Created before LoadQueues, so an early return still leaves an empty list rather than
            // null.
            QueueNames = new ObservableCollection<IQueueViewModel>();

            // These two labels are passed to every QueueViewModel built in LoadQueues.
            remote = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_REMOTE");
            shared = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_SHARED");
            Title = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_TITLE");
            Description = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_DESCRIPTION");
            Label = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_LABEL");
            InfoMessage = gpdStringDictionary.GetString("IDS_QUEUE_SELECTION_INFO_MSG");
            AutomationID = "QueueSelectionComboBox";
            Button = gpdStringDictionary.GetString("IDS_NEXT");
            ButtonAutomationID = "ConfigureButton";

            LoadQueues();
        }

        public ObservableCollection<IQueueViewModel> QueueNames { get; private set; }

        public IQueueViewModel SelectedQueue
        {
            get { return selectedQueue; }
            set
            {
                selectedQueue = value;
                OnPropertyChanged(nameof(SelectedQueue));
            }
        }

        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Label { get; private set; }
        public string InfoMessage { get; private set; }
        public string AutomationID { get; private set; }
        public string Button { get; private set; }
        public string ButtonAutomationID { get; private set; }

        private void LoadQueues()
        {
            var defaultQ = _localPrintServer.DefaultPrintQueue;
            var queues = _localPrintServer.GetLocalAndConnectionPrintQueues();
            // A null result leaves QueueNames empty and SelectedQueue null.
            if (queues == null)
                return;

            // Skips null queues and queues without a driver, and matches the driver name as a
            // substring while ignoring case.
            foreach (var q in queues.Where(pq => pq?.QueueDriver != null && _string.Contains(pq.QueueDriver.Name, "Microsoft IPP Class Driver", StringComparison.OrdinalIgnoreCase)))
            {
                var queue = new QueueViewModel(q, _string, _environment, remote, shared);
                QueueNames.Add(queue);

                // The default queue is matched by FullName, and if several queues match, the last
                // one stays selected.
                if (null != defaultQ && _string.Equals(q.FullName, defaultQ.FullName, StringComparison.CurrentCulture))
                {
                    SelectedQueue = queue;
                }
            }

            // Falls back to the first listed queue, or to null when no queue passed the filter.
            if (SelectedQueue == null)
            {
                SelectedQueue = QueueNames.FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns null when nothing is selected. Otherwise it re-initializes and returns the same
        /// wrapper instance each time, so earlier callers holding it see the newly selected queue.
        /// </summary>
        public IIppPrintDeviceWrapper GetSelectedIppPrintDevice()
        {
            if (SelectedQueue == null)
                return null;

            _ippPrintDevice.Initialize(SelectedQueue.PrintQueue.Name);
            _ippPrintDevice.RefreshPrintDeviceCapabilities();
            return _ippPrintDevice;
        }
    }
}
