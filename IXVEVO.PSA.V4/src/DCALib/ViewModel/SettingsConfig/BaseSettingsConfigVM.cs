/*
 * Holds the visible and locked flags shared by settings-config view models, raising a
 * property-changed notification on each set, plus the automation ids that derived classes fill in.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    public class BaseSettingsConfigVM : NotifyPropertyChanged, IBaseSettingsConfigVM
    {
        private bool _isVisible;
        private bool _isLocked;

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                _isLocked = value;
                OnPropertyChanged(nameof(IsLocked));
            }
        }

        public string IsVisibleAutomationId { get; protected set; }

        public string IsLockedAutomationId { get; protected set; }

        /// <summary>
        /// Writes the backing fields directly, so the initial values raise no change notification;
        /// the constructor is protected, so only derived classes create instances.
        /// </summary>
        protected BaseSettingsConfigVM(bool isVisible, bool isLocked)
        {
            _isVisible = isVisible;
            _isLocked = isLocked;
        }
    }
}
