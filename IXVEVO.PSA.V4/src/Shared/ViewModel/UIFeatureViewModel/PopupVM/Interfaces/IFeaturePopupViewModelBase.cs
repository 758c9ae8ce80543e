using System.Collections.Generic;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces
{
    /// <summary>
    /// Interface for FeaturePopupViewModelBase, Defines disable close button when command executing
    /// </summary>
    public interface IFeaturePopupViewModelBase : IViewModelBase
    {
        /// <summary>
        /// Settable so the owner can disable close while a command runs.
        /// </summary>
        ICommand CloseCommand { get; set; }

        /// <summary>
        /// This property will be a view model to be used as a popup window content
        /// </summary>
        object ContentVM { get; }

        /// <summary>
        /// Title of the pop-up window.
        /// </summary>
        string Title { get;}

        /// <summary>
        /// To determine if it need close button, as well as the close button's property
        /// </summary>
        List<IFeaturePopupCommand> Commands { get; }

        /// <summary>
        /// Get-only; set by the implementation.
        /// </summary>
        bool IsCloseVisible { get; }

        /// <summary>
        /// Optional checkbox; it is shown only when IsCheckBoxVisible is true.
        /// </summary>
        bool IsCheckBoxChecked { get; set; }

        string CheckBoxText { get; }

        bool IsCheckBoxVisible { get; }
    }
}
