/*
 * Settings-config view model that accepts only a simple numeric component; it adds no members and
 * hands that component and its visibility and lock flags to the base class.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    public class SimpleNumericUpAndDownSettingsConfigVM : ComponentSettingsConfigVM, ISimpleNumericUpAndDownSettingsConfigVM
    {
        public SimpleNumericUpAndDownSettingsConfigVM(ISimpleNumericComponentVM componentVM, bool isVisible, bool isLocked) : base(componentVM, isVisible, isLocked)
        {
        }
    }
}
