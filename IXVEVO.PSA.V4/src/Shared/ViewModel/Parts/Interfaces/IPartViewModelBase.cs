using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    /// <summary>
    /// Common state of features, options and parameters.
    /// </summary>
    public interface IPartViewModelBase : IViewModelBase
    {
        string DisplayName { get; set; }
        bool IsEnabled { get; set; }
        bool IsVisible { get; set; }

        /// <summary>
        /// via this part view model is disabled for a reason 
        /// such as supported not contain this feature/option/parameter
        /// so use this value to identify if it should be disabled by this way
        /// not by contraints    
        /// </summary>
        bool IsLocked { get; set; }
        /// <summary>
        /// Schema name; it serves as the key in the part dictionaries.
        /// </summary>
        XName Name { get; }
        string AutomationID { get; }
        /// <summary>
        /// Unsupported parts are meant to be locked rather than disabled through constraints.
        /// </summary>
        public bool IsSupported { get; set; }
    }
}
