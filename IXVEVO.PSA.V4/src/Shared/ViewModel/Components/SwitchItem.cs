/*
 * Holds the string value of a two-state switch along with its true option, false option and owning
 * feature part. Setting InputValue stores the value, runs AfterChangedAction, then raises
 * PropertyChanged, so the action already sees the new value before any binding is told about it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class SwitchItem : Interfaces.ISwitchItem
    {
        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        private string _InputValue;

        #region Public Properties

        public System.Action AfterChangedAction { get; set; }

        public string DefaultInputValue { get; set; }

        public Parts.Interfaces.IOptionPartViewModel FalseItem { get; set; }

        public string InputValue
        {
            get
            { return _InputValue; }
            set
            {
                _InputValue = value;
                // Runs on every assignment, even when the new value equals the old one, because
                // the setter does no comparison.
                AfterChangedAction?.Invoke();
                OnPropertyChanged("InputValue");
            }
        }

        public Parts.Interfaces.IFeaturePartViewModel Part { get; set; }

        public Parts.Interfaces.IOptionPartViewModel TrueItem { get; set; }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        /// When no name is passed, CallerMemberName supplies the calling member's name; InputValue
        /// passes its own name explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Protected Methods
    }
}
