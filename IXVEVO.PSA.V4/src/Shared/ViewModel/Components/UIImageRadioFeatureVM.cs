using Microsoft.UI.Xaml.Media;
using System.ComponentModel;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    /// <summary>
    /// UI only class. do not use in any logic validation.
    ///  for some printers will contain two types value of option : True-False and customTrue - customFalse.
    ///  so need we have customTrue and customFalse option to control combobox.
    ///  when use True and False option to control custom option.
    ///  should always set the tooltip model as the customTrue/customFalse option instance.
    /// </summary>
    public class UIImageRadioFeatureVM :
       RadioFeatureSimpleVM, Interfaces.IUIImageRadioFeatureVM
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:UIImageRadioFeatureVM"/> class.
        /// ImageSource
        /// </summary>
        /// <param name="option">The option.</param>
        public UIImageRadioFeatureVM(Parts.Interfaces.IOptionPartViewModel option) : base(option)
        {
            // The option is kept so that IsEnabled can read and write straight through to it
            // instead of holding its own copy.
            _optionPart = option;
            AutomationID = option.AutomationID;
            // This subscription is never removed, so the option keeps this view model alive for as
            // long as the option itself lives.
            option.PropertyChanged += Option_PropertyChanged;
        }

        #endregion Public Constructors

        #region Public Properties

        public string AutomationID { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name of the group.
        /// </value>
        public XName GroupName { get; set; }

        public int Col
        {
            get
            { return _Col; }
            set
            {
                _Col = value;
                OnPropertyChanged(nameof(Col));
            }
        }

        public ImageSource ImageSource
        {
            get => _ImageSource;
            set
            {
                _ImageSource = value;
                OnPropertyChanged(nameof(ImageSource));
            }
        }

        public string ToolTipText
        {
            get { return _ToolTip; }
            set
            {
                _ToolTip = value;
                OnPropertyChanged(nameof(ToolTipText));
            }
        }

        public bool IsEnabled
        {
            // IsEnabled has no backing field here; the option's state is the only source of truth.
            get => _optionPart.IsEnabled;
            set
            {
                _optionPart.IsEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }
        #endregion Public Properties

        #region Private Fields

        private int _Col;
        private ImageSource _ImageSource;
        private readonly Parts.Interfaces.IOptionPartViewModel _optionPart;
        private string _ToolTip;

        #endregion Private Fields

        #region Private Methods

        private void Option_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsEnabled changes on the wrapped option are forwarded. Other option property
            // changes do not reach this view model's listeners.
            if (e.PropertyName == nameof(Parts.Interfaces.IOptionPartViewModel.IsEnabled))
            {
                // This guards against events from any other sender raising IsEnabled for an option
                // this instance does not wrap.
                if (sender == _optionPart)
                {
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        #endregion Private Methods
    }
}
