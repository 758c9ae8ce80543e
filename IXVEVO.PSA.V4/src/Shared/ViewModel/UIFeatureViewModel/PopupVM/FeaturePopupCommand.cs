/*
 * Holds one button of a feature popup. The constructor looks up the display label from a string
 * key in the dictionary, stores the command and the positive flag, and builds an automation id
 * from the raw key. IsEnabled and ToolTip are the only values that change; their setters raise
 * PropertyChanged, so a bound button follows changes made by the view model that owns it.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public class FeaturePopupCommand : IFeaturePopupCommand, INotifyPropertyChanged
    {
        private readonly string _DisplayName;

        private readonly ICommand _Command;

        private readonly bool _IsPositive;

        private bool _IsEnabled;

        private readonly string _AutomationId;

        public event PropertyChangedEventHandler? PropertyChanged;

        public FeaturePopupCommand(string localname, ICommand command, bool isPositive, IGPDStringDictionary gpdStringDictionary)
        {
            _DisplayName = gpdStringDictionary.GetString(localname);
            _Command = command;
            _IsPositive = isPositive;
            _IsEnabled = true;
            // The id uses the key as passed, not the localized label, so "IDS_SAVE" gives
            // "ui_FeaturePopupIDS_SAVEButton" in every display language.
            _AutomationId = $"ui_FeaturePopup{localname}Button";
            ToolTip = string.Empty;
        }

        public string DisplayName => _DisplayName;

        public ICommand Command => _Command;

        public bool IsPositive => _IsPositive;

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                // Raises PropertyChanged on every set, even when the value is unchanged.
                _IsEnabled = value;
                OnPropertyChanged();
            }
        }

        private string _toolTip;

        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                OnPropertyChanged();
            }
        }

        public string AutomationId => _AutomationId;

        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
