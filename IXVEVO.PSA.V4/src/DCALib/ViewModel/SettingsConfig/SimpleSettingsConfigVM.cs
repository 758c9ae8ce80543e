namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

    using Interfaces;

    /// <summary>
    /// Represents the configuration settings for a simple UI component mapped to a <see cref="IComponentViewModel"/> object.
    /// This type extends the <see cref="ComponentSettingsConfigVM"/> class by associating it with a specific component.
    /// It implements the <see cref="ISimpleSettingsConfigVM"/> interface.
    /// </summary>
    public class SimpleSettingsConfigVM : ComponentSettingsConfigVM, ISimpleSettingsConfigVM
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleSettingsConfigVM"/> class with the specified view model, visibility, and lock state.
        /// </summary>
        /// <param name="componentVM">The view model representing the component to be configured. Cannot be null.</param>
        /// <param name="isVisible">A value indicating whether the component is visibile within the component panel. 
        /// <see langword="true"/> to make the component visibile; <see langword="false"/> to hide it.</param>
        /// <param name="isLocked">A value indicating whether the component is locked within the component panel. 
        /// <see langword="true"/> to lock the component; <see langword="false"/> to allow modifications.</param>
        public SimpleSettingsConfigVM(
            IComponentViewModel componentVM,
            bool isVisible = true,
            bool isLocked = false) :
            base(componentVM, isVisible, isLocked) { }
    }
}
