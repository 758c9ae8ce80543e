/*
 * Contract for a regular add button and a custom add button. Both enabled flags are settable;
 * visibility, command, name, tooltip and custom automation ID are read-only.
 */
using System.Windows.Input;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IAddOption
    {
        bool AddButtonEnabled { get; set; }
        bool AddCustomButtonEnabled { get; set; }

        bool AddButtonVisible { get; }
        bool AddCustomButtonVisible { get; }

        ICommand AddButtonCommand { get;}
        string AddButtonName { get;}
        string AddCustomAutomationID { get; }
        string AddButtonToolTip { get; }
    }
}
