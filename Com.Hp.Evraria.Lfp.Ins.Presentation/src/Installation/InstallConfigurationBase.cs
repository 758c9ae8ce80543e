/*
 * Serves as the abstract base for one installable component, acting both as a bindable view model
 * and as an XML-serialized record. XmlSerializer writes only Title, VersionNumber and
 * ProcessStatus as elements and Id and TypeOfProcess as attributes; every other property is
 * runtime state. Subclasses supply RunInstall, RunUninstall and RunUpgrade and reach their
 * per-instance InstallationManager through CurrentInstallationManager. Setting Mandatory,
 * IsInstalled or IsSelected raises FeatureSelected so listeners can re-evaluate selections.
 * InstallationProcessStatusChanged fires only when LaunchInstallationProcessEvent is called, and
 * it carries the ProcessStatus current at that moment.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels;
using System;
using System.Threading;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    [Serializable]
    public abstract class InstallConfigurationBase : ViewModelBase
    {
        /// <summary>
        /// Elapsed-time counter used only by WaitForSpecifiedTime, which resets it on each call.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        int maxMilliseconds;

        [System.Xml.Serialization.XmlIgnore]
        private bool visible;
        [System.Xml.Serialization.XmlIgnore]
        private bool mandatory;
        [System.Xml.Serialization.XmlIgnore]
        private string progressDetail = string.Empty;
        [System.Xml.Serialization.XmlIgnore]
        private bool isInstalled;
        [System.Xml.Serialization.XmlIgnore]
        private bool isSelected;
        [System.Xml.Serialization.XmlIgnore]
        private bool isDetailsEnabled;

        [System.Xml.Serialization.XmlIgnore]
        private bool isProcessInProgress;
        [System.Xml.Serialization.XmlIgnore]
        private bool isProcessCompleted;
        [System.Xml.Serialization.XmlIgnore]
        private bool isReady;
        [System.Xml.Serialization.XmlIgnore]
        private bool isFailed;
        [System.Xml.Serialization.XmlIgnore]
        private bool isCancelled;
        [System.Xml.Serialization.XmlIgnore]
        private bool isDownloadInProgress;
        [System.Xml.Serialization.XmlIgnore]
        private bool isCanceledByInstallation;
        [System.Xml.Serialization.XmlIgnore]
        private bool isDowngrade;
        [System.Xml.Serialization.XmlIgnore]
        private bool isDriver;
        [System.Xml.Serialization.XmlIgnore]
        private bool isApp;
        [System.Xml.Serialization.XmlIgnore]
        private bool isIcc;
        /// <summary>
        /// Created per instance by the field initializer. NonSerialized keeps it out of binary
        /// serialization, and XmlSerializer skips it because it is not public.
        /// </summary>
        [System.NonSerialized]
        readonly InstallationManager installationManager = new InstallationManager();
        private int currentSizeDownloaded = 0;
        public event EventHandler<InstallationEventArgs> InstallationProcessStatusChanged;
        public event EventHandler<EventArgs> FeatureSelected;
        [System.Xml.Serialization.XmlIgnore]
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                OnPropertyChanged("Visible");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool Mandatory
        {
            get { return mandatory; }
            set
            {
                // The field is stored before FeatureSelected fires, so handlers read the new
                // value. ComponentIsEnabled is notified because it is computed from this flag. The
                // event and notifications are raised even when the value does not change.
                mandatory = value;
                LaunchFeatureCheckedEvent();
                OnPropertyChanged("Mandatory");
                OnPropertyChanged("ComponentIsEnabled");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsInstalled
        {
            get { return isInstalled; }
            set
            {
                // As with Mandatory, FeatureSelected fires after the store, and the computed
                // ComponentIsEnabled is notified too.
                isInstalled = value;
                LaunchFeatureCheckedEvent();
                OnPropertyChanged("IsInstalled");
                OnPropertyChanged("ComponentIsEnabled");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // FeatureSelected fires on every assignment, including when the same value is set
                // again.
                isSelected = value;
                LaunchFeatureCheckedEvent();
                OnPropertyChanged("IsSelected");
            }
        }

        [System.CLSCompliant(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDriver
        {
            get { return isDriver; }
            set { isDriver = value; }
        }

        /// <summary>
        /// Gives subclasses access to the instance's own manager while keeping the field private.
        /// </summary>
        protected InstallationManager CurrentInstallationManager
        {
            get { return installationManager; }
        }

        [System.CLSCompliant(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsApp
        {
            get { return isApp; }
            set { isApp = value; }
        }

        [System.CLSCompliant(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool IsIcc
        {
            get { return isIcc; }
            set { isIcc = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string ProgressDetail
        {
            get { return progressDetail; }
            set
            {
                progressDetail = value;
                OnPropertyChanged("ProgressDetail");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDetailsEnabled
        {
            get { return isDetailsEnabled; }
            set
            {
                isDetailsEnabled = value;
                OnPropertyChanged("IsDetailsEnabled");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsProcessInProgress
        {
            get { return isProcessInProgress; }
            set
            {
                isProcessInProgress = value;
                OnPropertyChanged("IsProcessInProgress");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsProcessCompleted
        {
            get { return isProcessCompleted; }
            set
            {
                isProcessCompleted = value;
                OnPropertyChanged("IsProcessCompleted");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReady
        {
            get { return isReady; }
            set
            {
                isReady = value;
                OnPropertyChanged("IsReady");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsFailed
        {
            get { return isFailed; }
            set
            {
                // IsFailedOrCancelled has no setter or field, so each of its inputs must raise its
                // change notification for bindings to refresh.
                isFailed = value;
                OnPropertyChanged("IsFailed");
                OnPropertyChanged("IsFailedOrCancelled");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled", Justification = "Cancelled is correct spelling in en-uk")]
        public bool IsCancelled
        {
            get { return isCancelled; }
            set
            {
                isCancelled = value;
                OnPropertyChanged("IsCancelled");
                OnPropertyChanged("IsFailedOrCancelled");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Cancelled", Justification = "Cancelled is correct spelling in en-uk")]
        public bool IsFailedOrCancelled
        {
            // Derived on each read, with no stored state.
            get { return IsFailed || IsCancelled; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDownloadInProgress
        {
            get { return isDownloadInProgress; }
            set
            {
                isDownloadInProgress = value;
                OnPropertyChanged("IsDownloadInProgress");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int CurrentSizeDownloaded
        {
            get { return currentSizeDownloaded; }
            set
            {
                currentSizeDownloaded = value;
                OnPropertyChanged("CurrentSizeDownloaded");
            }
        }
        /// <summary>
        /// The signature matches UpdateSize, so that method can be wrapped in this delegate.
        /// </summary>
        public delegate void UpdateSizeDownloadedCallback(int size);

        /// <summary>
        /// Updates the downloaded size.
        /// </summary>
        /// <param name="size">The size downloaded.</param>
        public void UpdateSize(int size)
        {
            // Update downloaded size with event, see CurrentSizeDownloaded.
            CurrentSizeDownloaded = size;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsCanceledByInstallation
        {
            get { return isCanceledByInstallation; }
            set
            {
                isCanceledByInstallation = value;
                OnPropertyChanged("IsCanceledByInstallation");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsDowngrade
        {
            get { return isDowngrade; }
            set
            {
                isDowngrade = value;
                OnPropertyChanged("IsDowngrade");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ComponentIsEnabled
        {
            get
            {
                // True only when the component is neither installed nor mandatory. For example,
                // IsInstalled false with Mandatory true gives false.
                if (!IsInstalled && !Mandatory)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// XML element
        /// </summary>
        [System.Xml.Serialization.XmlElement("Title")]
        public string Title { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ShortDescription { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string LongDescription { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string FilePath { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ExtensionFilePath { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string InstallerArgs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string UninstallString { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public HPDesignjetTypeOfRegistryBase RegistryBaseKey { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string RegistryPath { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string RegistryEntry { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string OSType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public float FeatureSize { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string Address { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Ip { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Model { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string SkuFamily { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string PrinterFamily { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string DriverName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public DriverType DriverType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string QueueName { get; set; }
        [System.Xml.Serialization.XmlAttribute("Id")]
        public ComponentId Id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool Uninstall { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string UninstallCommand { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool RegisterInstallation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool WaitForExit { get; set; }
        /// <summary>
        /// XML element
        /// </summary>
        [System.Xml.Serialization.XmlElement("VersionNumber")]
        public string VersionNumber { get; set; }
        /// <summary>
        /// XML element
        /// </summary>
        [System.Xml.Serialization.XmlElement("ProcessStatus")]
        public HPDIICheckProcessStatus ProcessStatus { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public HPDIIPortType PortType { get; set; }
        [System.Xml.Serialization.XmlAttribute("TypeOfProcess")]
        public HPDIITypeOfProcess TypeOfProcess { get; set; }

        /// <summary>
        /// Clears only the four progress flags before a new run. IsCancelled, IsDownloadInProgress,
        /// IsDowngrade and IsCanceledByInstallation keep their values.
        /// </summary>
        public void StartStatusProcess()
        {
            IsProcessInProgress = false;
            IsProcessCompleted = false;
            IsReady = false;
            IsFailed = false;
        }

        /// <summary>
        /// Does nothing when no handler is attached. The event args carry no data, so handlers must
        /// read the sender's properties.
        /// </summary>
        public void LaunchFeatureCheckedEvent()
        {
            if (FeatureSelected != null)
            {
                System.EventArgs e = new System.EventArgs();
                FeatureSelected(this, e);
            }
        }

        /// <summary>
        /// The args capture ProcessStatus as it is at call time, so set ProcessStatus before
        /// calling this.
        /// </summary>
        public void LaunchInstallationProcessEvent()
        {
            if (InstallationProcessStatusChanged != null)
            {
                InstallationEventArgs e = new InstallationEventArgs(this);
                e.Status = ProcessStatus;
                InstallationProcessStatusChanged(this, e);
            }
        }

        /// <summary>
        /// The isUsbPrinter flag is passed straight to each subclass, which decides its meaning.
        /// </summary>
        public abstract HPDIIProcessError RunInstall(bool isUsbPrinter);
        public abstract HPDIIProcessError RunUninstall();
        public abstract HPDIIProcessError RunUpgrade();
        /// <summary>
        /// Blocks the calling thread for maxTime seconds in one-second sleeps; for example, maxTime
        /// 3 sleeps three times, about 3000 ms. A maxTime of zero or less, or int.MaxValue, returns
        /// at once.
        /// </summary>
        protected void WaitForSpecifiedTime(int maxTime)
        {
            maxMilliseconds = 0;

            if (maxTime > 0 && maxTime < int.MaxValue)
            {
                while (maxMilliseconds < (maxTime * 1000))
                {
                    Thread.Sleep(1000);
                    maxMilliseconds = maxMilliseconds + 1000;
                }
            }
        }
    }
}
