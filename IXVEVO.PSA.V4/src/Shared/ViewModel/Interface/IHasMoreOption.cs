/*
 * Contract for items that offer extra options: a list of component view models and the command
 * behind the more-options button.
 */
using System.Collections.Generic;
using System.Windows.Input;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IHasMoreOption
    {
        List<IComponentViewModel> MoreOptions { get; }

        ICommand MoreOptionButtonClicked { get; }
    }
}
