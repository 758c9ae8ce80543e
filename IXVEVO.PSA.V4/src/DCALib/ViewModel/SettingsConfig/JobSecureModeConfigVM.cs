namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    using System;

    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

    using Interfaces;

    /// <summary>
    /// Represents a configuration for job secure mode settings. 
    /// This type extends the <see cref="NotifyPropertyChanged"/> class by associating it with a specific component.
    /// It implements the <see cref="IJobSecureModeConfigVM"/> interface.
    /// </summary>
    public class JobSecureModeConfigVM : NotifyPropertyChanged, IJobSecureModeConfigVM
    {
        /// <summary>Gets or sets the Boolean indication whether or not the PIN section is visible in the GUI.</summary>
        /// <value>Boolean value indicating visible (true) or hidden (false) for the PIN section.</value>
        private bool _pinIsVisible = true;
        /// <summary>
        /// Hiding the PIN section also disables it, which is why the setter raises PinIsEnabled
        /// alongside PinIsVisible.
        /// </summary>
        public bool PinIsVisible
        {
            get
            {
                return _pinIsVisible;
            }

            set
            {
                _pinIsVisible = value;
                OnPropertyChanged(nameof(PinIsVisible));
                // PinIsEnabled is computed from PinIsVisible, so bindings to it only refresh if
                // this notification is raised here.
                OnPropertyChanged(nameof(PinIsEnabled));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the PIN IsVisible checkbox.</summary>
        /// <value>AutomationId for the PIN IsVisible checkbox.</value>
        public string PinIsVisibleAutomationId { get; protected set; }

        /// <summary>Gets or sets the  Boolean indication whether or not the PIN section is locked and cannot be changed.</summary>
        /// <value>Boolean indication whether or not the PIN section is locked (true) and cannot be changed.</value>
        private bool _pinIsLocked;

        /// <summary>
        /// Locking does not feed into PinIsEnabled, so only the lock property itself is notified.
        /// </summary>
        public bool PinIsLocked
        {
            get
            {
                return _pinIsLocked;
            }

            set
            {
                _pinIsLocked = value;
                OnPropertyChanged(nameof(PinIsLocked));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the PIN IsLocked checkbox.</summary>
        /// <value> AutomationId for the PIN IsLocked checkbox </value>
        public String PinIsLockedAutomationId { get; protected set; }

        /// <summary>Gets a boolean value indicating whether the PIN control is enabled.</summary>
        /// <value> Boolean value indicating whether the control is enabled </value>
        public bool PinIsEnabled
        {
            get
            {
                // Enabled requires both that the section is visible and that the component reports
                // the PIN as enabled; any other component type always yields false.
                if (PinIsVisible)
                {
                    if (ComponentVM is IJobSecureModeComponentVM)
                    {
                        return (ComponentVM as IJobSecureModeComponentVM).IsPinEnabled;
                    }
                }

                return false;
            }
        }

        /// <summary>Gets or sets the Boolean indication whether or not the UserName section is visible in the GUI.</summary>
        /// <value> Boolean value indicating visible (true) or hidden (false) for the UserName section </value>
        private bool _userNameIsVisible = true;

        /// <summary>
        /// Same pattern as the PIN section: visibility changes also change UserNameIsEnabled.
        /// </summary>
        public bool UserNameIsVisible
        {
            get
            {
                return _userNameIsVisible;
            }

            set
            {
                _userNameIsVisible = value;
                OnPropertyChanged(nameof(UserNameIsVisible));
                OnPropertyChanged(nameof(UserNameIsEnabled));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the user name IsVisible checkbox.</summary>
        /// <value>AutomationId for the UserName IsVisible checkbox</value> 
        public string UserNameIsVisibleAutomationId { get; protected set; }

        /// <summary>Gets or sets the Boolean indication whether or not the UserName section is locked and cannot be changed.</summary>
        /// <value>Boolean indication whether or not the UserName section is locked (true) and cannot be changed </value>
        private bool _userNameIsLocked;

        public bool UserNameIsLocked
        {
            get
            {
                return _userNameIsLocked;
            }

            set
            {
                _userNameIsLocked = value;
                OnPropertyChanged(nameof(UserNameIsLocked));
            }
        }

        /// <returns>The UserName IsLocked checkbox AutomationId.</returns>
        public String UserNameIsLockedAutomationId { get; protected set; }

        /// <returns>A boolean value indicating whether the UserName is enabled.</returns>
        public bool UserNameIsEnabled
        {
            get
            {
                // True only when visible and the component reports a custom job user name; a non
                // secure-mode component always gives false.
                if (UserNameIsVisible)
                {
                    if (ComponentVM is IJobSecureModeComponentVM)
                    {
                        return (ComponentVM as IJobSecureModeComponentVM).IsCustomJobUserName;
                    }
                }

                return false;
            }
        }

        /// <summary>Gets or sets the Boolean indication whether or not the Job Name section is visible in the GUI.</summary>
        /// <value> Boolean value indicating visible (true) or hidden (false) for the Job Name section </value>
        private bool _jobNameIsVisible = true;

        /// <summary>
        /// Visibility changes also change JobNameIsEnabled, so both are notified.
        /// </summary>
        public bool JobNameIsVisible
        {
            get
            {
                return _jobNameIsVisible;
            }

            set
            {
                _jobNameIsVisible = value;
                OnPropertyChanged(nameof(JobNameIsVisible));
                OnPropertyChanged(nameof(JobNameIsEnabled));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the Job Name IsVisible checkbox.</summary>
        /// <value>  AutomationId for the Job Name IsVisible checkbox</value>
        public string JobNameIsVisibleAutomationId { get; protected set; }

        /// <summary>Gets or sets the Boolean indication whether or not the Job Name section is locked and cannot be changed.</summary>
        /// <value> Boolean indication whether or not the Job Name section is locked (true) and cannot be changed </value>
        private bool _jobNameIsLocked;

        public bool JobNameIsLocked
        {
            get
            {
                return _jobNameIsLocked;
            }

            set
            {
                _jobNameIsLocked = value;
                OnPropertyChanged(nameof(JobNameIsLocked));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the Job Name IsLocked checkbox.</summary>
        /// <value>AutomationId for the Job Name IsLocked checkbox</value>
        public String JobNameIsLockedAutomationId { get; protected set; }

        /// <summary>Gets a boolean value indicating whether the JobName is enabled to enter.</summary>
        /// <value> Boolean value indicating whether the JobName is enabled</value>
        public bool JobNameIsEnabled
        {
            get
            {
                // True only when visible and the component reports a custom job name.
                if (JobNameIsVisible)
                {
                    if (ComponentVM is IJobSecureModeComponentVM)
                    {
                        return (ComponentVM as IJobSecureModeComponentVM).IsCustomJobName;
                    }
                }

                return false;
            }
        }

        /// <summary>Gets or sets the Boolean indication whether or not the Private secure options section is visible in the GUI.</summary>
        /// <value>Boolean value indicating visiable (true) or hidden (false) for the PrivateSecureOptions section</value>
        private bool _privateSecureOptionsIsVisible = true;

        /// <summary>
        /// Visibility changes also change PrivateSecureOptionsIsEnabled, so both are notified.
        /// </summary>
        public bool PrivateSecureOptionsIsVisible
        {
            get
            {
                return _privateSecureOptionsIsVisible;
            }

            set
            {
                _privateSecureOptionsIsVisible = value;
                OnPropertyChanged(nameof(PrivateSecureOptionsIsVisible));
                OnPropertyChanged(nameof(PrivateSecureOptionsIsEnabled));
            }
        }

        /// <summary>Gets or sets the AutomationId that is used for the Private secure options IsVisible checkbox.</summary>
        /// <value>AutomationId for the Private secure options IsVisible checkbox</value>
        public string PrivateSecureOptionsIsVisibleAutomationId { get; protected set; }

        /// <summary>Gets or sets the Boolean indication whether or not the Private secure options section is locked and cannot be changed.</summary>
        /// <value> Boolean indication whether or not the Private secure options section is locked(true) and cannot be changed</value>
        private bool _privateSecureOptionsIsLocked;

        public bool PrivateSecureOptionsIsLocked
        {
            get
            {
                return _privateSecureOptionsIsLocked;
            }

            set
            {
                _privateSecureOptionsIsLocked = value;
                OnPropertyChanged(nameof(PrivateSecureOptionsIsLocked));
            }
        }

        /// <returns>AutomationId that is used for the Private secure options IsLocked checkbox.</returns>
        public string PrivateSecureOptionsIsLockedAutomationId { get; protected set; }

        /// <summary>Gets a boolean value indicating whether the PrivateSecureOptions is enabled.</summary>
        /// <value> Boolean indication whether or not the PrivateSecureOptions is enabled (true)</value>
        public bool PrivateSecureOptionsIsEnabled
        {
            get
            {
                // True only when visible and the component reports private secure PIN-to-print.
                if (PrivateSecureOptionsIsVisible)
                {
                    if (ComponentVM is IJobSecureModeComponentVM)
                    {
                        return (ComponentVM as IJobSecureModeComponentVM).IsPrivateSecurePinToPrint;
                    }
                }

                return false;
            }
        }

        /// <summary>Gets the Component VM.</summary>
        public IComponentViewModel ComponentVM { get; protected set; }

        /// <summary>Initializes a new instance of the JobSecureModeConfigVM class.</summary>
        /// <param name="componentVM"> The component view model.</param>
        public JobSecureModeConfigVM(
            IComponentViewModel componentVM,
            bool pinIsVisible = true,
            bool pinIsLocked = false,
            bool userNameIsVisible = true,
            bool userNameIsLocked = false,
            bool jobNameIsVisible = true,
            bool jobNameIsLocked = false,
            bool privateSecureOptionsIsVisible = true,
            bool privateSecureOptionsIsLocked = false)
        {
            // componentVM is dereferenced on the next lines, so a null value throws
            // NullReferenceException.
            ComponentVM = componentVM;

            // these Automation Ids are constructed here, based on the AutomationId of the componentVM
            PinIsVisibleAutomationId = componentVM.AutomationID + "_PinIsVisible";
            // Every id uses the component's AutomationID as prefix; with prefix "JobSecure" this
            // gives "JobSecure_PinIsLocked", and so on.
            PinIsLockedAutomationId = componentVM.AutomationID + "_PinIsLocked";
            UserNameIsVisibleAutomationId = componentVM.AutomationID + "_UserNameIsVisible";
            UserNameIsLockedAutomationId = componentVM.AutomationID + "_UserNameIsLocked";
            JobNameIsVisibleAutomationId = componentVM.AutomationID + "_JobNameIsVisible";
            JobNameIsLockedAutomationId = componentVM.AutomationID + "_JobNameIsLocked";
            PrivateSecureOptionsIsVisibleAutomationId = componentVM.AutomationID + "_PrivateSecureOptionsIsVisible";
            PrivateSecureOptionsIsLockedAutomationId = componentVM.AutomationID + "_PrivateSecureOptionsIsLocked";

            // set properties
            PinIsVisible = pinIsVisible;
            // Assigning through the setters raises PropertyChanged during construction, before any
            // handler outside this object can have subscribed.
            PinIsLocked = pinIsLocked;
            UserNameIsVisible = userNameIsVisible;
            UserNameIsLocked = userNameIsLocked;
            JobNameIsVisible = jobNameIsVisible;
            JobNameIsLocked = jobNameIsLocked;
            PrivateSecureOptionsIsVisible = privateSecureOptionsIsVisible;
            PrivateSecureOptionsIsLocked = privateSecureOptionsIsLocked;

            // subscribe to component VM events
            if (ComponentVM is System.ComponentModel.INotifyPropertyChanged)
                (ComponentVM as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += OnComponentVMPropertyChanged;
        }

        /// <summary>
        /// Forwards component changes to the matching IsEnabled property so the bound checkboxes
        /// stay in step; other property names are ignored.
        /// </summary>
        private void OnComponentVMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case nameof(IJobSecureModeComponentVM.IsPinEnabled):
                    OnPropertyChanged(nameof(PinIsEnabled));
                    break;
                case nameof(IJobSecureModeComponentVM.IsCustomJobUserName):
                    OnPropertyChanged(nameof(UserNameIsEnabled));
                    break;
                case nameof(IJobSecureModeComponentVM.IsCustomJobName):
                    OnPropertyChanged(nameof(JobNameIsEnabled));
                    break;
                case nameof(IJobSecureModeComponentVM.IsPrivateSecurePinToPrint):
                    OnPropertyChanged(nameof(PrivateSecureOptionsIsEnabled));
                    break;
            }
        }
    }
}
