/*
 * Holds the state that every popup view model shares: a title, a close command, a content object,
 * the list of command buttons and an optional checkbox with its text and visibility. Subclasses
 * set Title and the visibility flags through protected setters. Change notification comes from
 * OnPropertyChanged in ViewModelBase.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.Collections.Generic;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM
{
    public abstract class FeaturePopupViewModelBase : ViewModelBase, IFeaturePopupViewModelBase
    {
        private ICommand _CloseCommand;

        protected string _Title;

        protected readonly object _ContentVM;

        /// <summary>
        /// Commands returns this same list, so adding or removing buttons raises no notification.
        /// Subclasses find buttons in it by display name.
        /// </summary>
        protected readonly List<IFeaturePopupCommand> _Commands = [];

        private bool _isCloseVisible = true;

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
            set
            {
                _CloseCommand = value;
                OnPropertyChanged();
            }
        }

        public object ContentVM => _ContentVM;

        public string Title
        {
            get { return _Title; }
            protected set
            {
                _Title = value;
                OnPropertyChanged();
            }
        }

        public List<IFeaturePopupCommand> Commands => _Commands;

        public bool IsCloseVisible
        {
            get => _isCloseVisible;
            protected set
            {
                // Unlike Title, this setter raises no change notification, so a change made after
                // a binding has read the value is not announced.
                _isCloseVisible = value;
            }
        }

        private bool _isCheckBoxChecked;


        public bool IsCheckBoxChecked
        {
            get { return _isCheckBoxChecked; }
            set
            {
                _isCheckBoxChecked = value;
                OnPropertyChanged();
            }
        }

        private string _checkBoxText = string.Empty;
        public string CheckBoxText
        {
            get => _checkBoxText;
            protected set
            {
                _checkBoxText = value;
            }
        }

        private bool _isCheckBoxVisible;
        public bool IsCheckBoxVisible
        {
            get => _isCheckBoxVisible;
            // Like CheckBoxText and IsCloseVisible, this is set without notification.
            protected set
            {
                _isCheckBoxVisible = value;
            }
        }
    }
}
