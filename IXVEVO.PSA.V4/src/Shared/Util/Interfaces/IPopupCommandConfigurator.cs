using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using System;
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Util.Interfaces
{
    /// <summary>
    /// Wires close and button actions onto a popup view model.
    /// </summary>
    public interface IPopupCommandConfigurator
    {
        /// <summary>
        /// Configures the pop up.
        /// </summary>
        /// <param name="popup">The pop up.</param>
        /// <param name="closeLambda">The close lambda.</param>
        /// <param name="buttons">The buttons.</param>
        void ConfigurePopUp(IFeaturePopupViewModelBase popup, Action<object> closeLambda, Dictionary<string, Action<object>> buttons);
    }
}
