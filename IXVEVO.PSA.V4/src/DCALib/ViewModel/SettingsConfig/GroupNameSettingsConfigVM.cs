using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    /// <summary>
    /// Represents the configuration settings for the GroupName UI component mapped to a <see cref="IGroupNameComponentVM"/> object.
    /// This type extends the <see cref="ComponentSettingsConfigVM"/> class by associating it with a specific component.
    /// It implements the <see cref="IGroupNameSettingsConfigVM"/> interface.
    /// </summary>
    public class GroupNameSettingsConfigVM : ComponentSettingsConfigVM, IGroupNameSettingsConfigVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupNameSettingsConfigVM"/> class with the specified component.
        /// </summary>
        /// <param name="componentVM"> In this case the feature is always visible, and not locked.</param>
        public GroupNameSettingsConfigVM(IGroupNameComponentVM componentVM):base (componentVM, isVisible: true, isLocked: false) { }
    }
}
