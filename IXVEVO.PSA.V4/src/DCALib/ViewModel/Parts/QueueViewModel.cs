using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.Parts
{
    /// <summary>
    /// Wraps one print queue with a display name that marks remote or shared queues, plus an
    /// automation id derived from that name.
    /// </summary>
    public class QueueViewModel : NotifyPropertyChanged, IQueueViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueViewModel"/> class.
        /// </summary>
        /// <param name="printQueue">The print queue wrapper. Cannot be null.</param>
        /// <param name="stringW">The string wrapper used for string comparisons. Cannot be null.</param>
        /// <param name="environment">The environment wrapper used for local system information. Cannot be null.</param>
        /// <param name="remote">The label to append for remote print queues.</param>
        /// <param name="shared">The label to append for shared (but local) print queues.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="printQueue"/>, <paramref name="stringW"/>, or <paramref name="environment"/> is null.
        /// </exception>
        public QueueViewModel(
            IPrintQueueWrapper printQueue,
            IStringWrapper stringW,
            IEnvironmentWrapper environment,
            string remote,
            string shared)
        {
            // Only printQueue is stored; stringW and environment are used just for the remote
            // check during construction.
            PrintQueue = printQueue ?? throw new ArgumentNullException(nameof(printQueue));

            if (stringW == null)
            {
                throw new ArgumentNullException(nameof(stringW));
            }

            if (environment == null)
            {
                throw new ArgumentNullException(nameof(environment));
            }

            // Must follow the null checks, because IsRemotePrintQueue dereferences both wrappers.
            IsRemote = IsRemotePrintQueue(stringW, environment);

            DisplayName = printQueue.Name ?? string.Empty;

            // Remote takes precedence, so a remote shared queue is labelled only as remote.
            if (IsRemote)
            {
                DisplayName += " (" + remote + ")";
            }
            else if (printQueue.IsShared)
            {
                DisplayName += " (" + shared + ")";
            }

            // Spaces become underscores; for example "Office (Remote)" gives
            // "Queue_Office_(Remote)".
            AutomationID = "Queue_" + DisplayName.Replace(" ", "_");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the associated printing queue.
        /// </summary>
        public IPrintQueueWrapper PrintQueue { get; private set; }


        public string AutomationID { get; private set; }

        /// <summary>
        /// Gets the display name shown to the user.
        /// </summary>
        public string DisplayName { get; private set; }

        public bool IsRemote { get; private set; }


        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A queue counts as remote when its hosting server name, with leading backslashes removed,
        /// is non-empty and differs from this machine's name, ignoring case; "\\\\PC1" on machine
        /// "pc1" is therefore local.
        /// </summary>
        private bool IsRemotePrintQueue(IStringWrapper stringW, IEnvironmentWrapper environment)
        {
            // as per https://msdn.microsoft.com/library/windows/desktop/ms644963:
            // remote PrintQueues have a HostingPrintServer with a Name (must not be empty),
            string hostName = PrintQueue?.HostingPrintServer?.Name?.TrimStart('\\');

            return !stringW.IsNullOrEmpty(hostName) &&
                !stringW.Equals(hostName, environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
