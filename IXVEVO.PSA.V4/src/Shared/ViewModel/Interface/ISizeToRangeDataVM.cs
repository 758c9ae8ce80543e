using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    /// <summary>
    /// This view model is currently used to process size to range description functionality
    /// </summary>
    public interface ISizeToRangeDataVM : IViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Lower end of the range in the stored unit.
        /// </summary>
        public double MinValue { get; set; }
        public double MaxValue { get; set; }

        /// <summary>
        /// Using case between SizeToRange,
        /// eg, 25.4 mm - 107.95mm (1.0"-4.25").
        /// unit type is mm
        /// </summary>
        public string UnitType { get; set; }

        /// <summary>
        /// If any part's oimum size is oversize, the DisplayString and AccessibilityName
        /// showed up in description should contain the "Oversize", and the unit type 
        /// should be rendered before size valves.
        /// For example, if the unit is mm, min is 25.4 and max is 996.95, 
        /// the description should be "Oversize: mm (254-3019.95)"
        /// </summary>
        public bool IsMM { get; set; }

        /// <summary>
        /// If IsOversize == true, then the unit type should be rendered before size valves
        /// </summary>
        public bool IsDisplayMM { get; set; }

        /// <summary>
        /// True for oversize media; the description then puts the unit before the values.
        /// </summary>
        public bool IsOversize { get; set; }
    }
}
