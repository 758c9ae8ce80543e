/*
 * Contract for one option of a feature. It exposes its model and a constraint warning level,
 * raises WarningLevelChanged with a ConstraintSet.WarningLevelType value, and has flags for
 * category, dropdown and tree padding. DeleteOptionEvent uses the DeleteOptionPartViewModel
 * delegate, which passes the option itself.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{
    public delegate void WarningLevelChangedEventHandler(object sender, ConstraintSet.WarningLevelType newvalue);

    public interface IOptionPartViewModel : IPartViewModelBase
    {
        public event WarningLevelChangedEventHandler WarningLevelChanged;

        public event DeleteOptionPartViewModel DeleteOptionEvent;

        IOptionModel Model { get; }
        ConstraintSet.WarningLevelType WarningLevel { get; set; }
        bool IsCategory { get; set; }
        bool IsDropdownOpen { get; set; }
        bool IsTreeViewPadding { get; }
        /// <summary>
        /// CanDelete is settable, while DeleteCommand and DeleteAutomationID are read-only.
        /// </summary>
        bool CanDelete { get; set; }

        public ICommand DeleteCommand { get; }
        public string DeleteAutomationID { get; }
    }
}
