/*
 * View model for one radio-button option: it adds a checked state and an optional label to the
 * FeatureSimpleVM built from an option part or from a name and display name. Each setter stores
 * its value and raises a change notification named after the property, even when the value is
 * unchanged.
 */
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class RadioFeatureSimpleVM : FeatureSimpleVM, IRadioFeatureSimpleVM
    {
        private bool _IsChecked;
        private bool _HasLabel;
        private string? _LabelText;

        public RadioFeatureSimpleVM(IOptionPartViewModel option)
            : base(option)
        {
        }

        public RadioFeatureSimpleVM(XName name, string displayName)
            : base(name, displayName)
        {
        }
        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                _IsChecked = value;

                OnPropertyChanged("IsChecked");
            }
        }
        /// <summary>
        /// HasLabel and LabelText are separate values, so a label text can be set while HasLabel
        /// stays false.
        /// </summary>
        public bool HasLabel
        {
            get
            {
                return _HasLabel;
            }
            set
            {
                _HasLabel = value;

                OnPropertyChanged("HasLabel");
            }
        }

        public string? LabelText
        {
            get
            {
                return _LabelText;
            }
            set
            {
                _LabelText = value;

                OnPropertyChanged("LabelText");
            }
        }
    }
}
