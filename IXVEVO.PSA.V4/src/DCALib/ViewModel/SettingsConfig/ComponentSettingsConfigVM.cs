/*
 * Ties one component view model to visible and locked settings flags, defaulting to visible and
 * unlocked, and builds both automation ids from the component's own id.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    public class ComponentSettingsConfigVM : BaseSettingsConfigVM, IComponentSettingsConfig
    {
        public IComponentViewModel ComponentVM { get; protected set; }

        public ComponentSettingsConfigVM(
            IComponentViewModel componentVM,
            bool isVisible = true,
            bool isLocked = false
        ) : base(isVisible, isLocked)
        {
            ComponentVM = componentVM;

            // For example, component id Abc gives Abc_IsLocked and Abc_IsVisible; a null
            // componentVM throws here.
            IsLockedAutomationId = componentVM.AutomationID + "_IsLocked";
            IsVisibleAutomationId = componentVM.AutomationID + "_IsVisible";
        }
    }
}
