/*
 * Holds a size range (minimum, maximum and unit text) plus three flags for binding; each setter
 * stores its value and raises PropertyChanged and FeatureChanged through ViewModelBase, even when
 * the value is unchanged.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public class SizeToRangeDataVM : ViewModelBase, ISizeToRangeDataVM
    {
        /// <summary>
        /// No relation between MinValue and MaxValue is enforced, so callers may set them in either
        /// order.
        /// </summary>
        private double _MinValue;
        private double _MaxValue;
        private string _UnitType = "";
        private bool _IsMM;
        private bool _IsDisplayMM;
        private bool _IsOversize;

        public double MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; OnPropertyChanged(nameof(MinValue)); }
        }
        public double MaxValue
        {
            get { return _MaxValue; }
            set { _MaxValue = value; OnPropertyChanged(nameof(MaxValue)); }
        }
        public string UnitType
        {
            get { return _UnitType; }
            set { _UnitType = value; OnPropertyChanged(nameof(UnitType)); }
        }
        /// <summary>
        /// IsMM and IsDisplayMM are independent flags; setting one does not change the other.
        /// </summary>
        public bool IsMM
        {
            get { return _IsMM; }
            set { _IsMM = value; OnPropertyChanged(nameof(IsMM)); }
        }
        public bool IsDisplayMM
        {
            get { return _IsDisplayMM; }
            set { _IsDisplayMM = value; OnPropertyChanged(nameof(IsDisplayMM)); }
        }
        public bool IsOversize
        {
            get { return _IsOversize; }
            set { _IsOversize = value; OnPropertyChanged(nameof(IsOversize)); }
        }
    }
}
