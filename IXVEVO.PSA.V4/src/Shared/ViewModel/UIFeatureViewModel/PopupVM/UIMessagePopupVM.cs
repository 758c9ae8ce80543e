/*
 * Holds a popup title and a message text; the message can be replaced later, and the view is
 * notified when it is.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class UIMessagePopupVM : FeaturePopupViewModelBase, IUIMessagePopupVM
    {
        #region Public Properties
        private string _presetMessage;
        public string PresetMessage
        {
            get
            {
                return _presetMessage;
            }
            set
            {
                _presetMessage = value;
                OnPropertyChanged("PresetMessage");
            }
        }
        #endregion
        /// <summary>
        /// Assigns the field directly, so construction raises no PresetMessage change notification.
        /// </summary>
        public UIMessagePopupVM(string title, string presetMessage)
        {
            Title = title;
            _presetMessage = presetMessage;
        }
    }
}
