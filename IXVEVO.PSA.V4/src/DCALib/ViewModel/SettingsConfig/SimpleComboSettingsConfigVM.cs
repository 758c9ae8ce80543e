/*
 * Settings-config view model for a simple combo component; it adds no members and hands the
 * component and its visibility and lock flags to the base class.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    public class SimpleComboSettingsConfigVM : ComponentSettingsConfigVM, ISimpleComboSettingsConfigVM
    {
        public SimpleComboSettingsConfigVM(ISimpleComboComponentVM componentVM, bool isVisible, bool isLocked) : base(componentVM, isVisible, isLocked)
        {
        }
    }
}
