namespace IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig
{
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using System.ComponentModel;

    /// <summary>
    /// Represents the configuration settings for the component UI in the Device Configuration Application
    /// </summary>
    public class ScalingSettingsConfigVM : BaseSettingsConfigVM, Interfaces.IScalingSettingsConfigVM
    {
        /// <summary>
        /// Initializes a new component view model scaling setting config instance.
        /// </summary>
        /// <param name="scalingComponentVM">The scaling component view model.</param>
        /// <param name="pageScaling">The page scaling feature settings.</param>
        /// <param name="scalingScale">The page scaling scale component settings.</param>
        /// <param name="targetMediaSize">The target media size feature settings.</param>
        public ScalingSettingsConfigVM(
            IScalingComponentVM scalingComponentVM,
            Interfaces.IFeatureSettingsConfigVM pageScaling,
            Interfaces.IComponentSettingsConfig scalingScale,
            Interfaces.IFeatureSettingsConfigVM targetMediaSize)
            : base(isVisible: true, isLocked: false)
        {          
            // The four parts are held as given, so the scaling panel can show and lock each
            // sub-setting on its own; nothing here checks them for null.
            ComponentVM = scalingComponentVM;
            PageScalingPartVM = pageScaling;
            PageScalingScalePartVM = scalingScale;
            TargetMediaSizePartVM = targetMediaSize;
        }

        /// <summary>
        /// Gets the component view model for scaling PageScaling.
        /// </summary>
        public IComponentViewModel ComponentVM { get; }

        /// <summary>
        /// Gets the page scaling scaled settings for Component View Model.
        /// </summary>
        public Interfaces.IComponentSettingsConfig PageScalingScalePartVM { get; }

        /// <summary>
        /// Gets the target media size scaling settings for Feature View Model.
        /// </summary>
        public Interfaces.IFeatureSettingsConfigVM TargetMediaSizePartVM { get; }

        /// <summary>
        /// Gets the page scaling scaling settings for Feature View Model.
        /// </summary>
        public Interfaces.IFeatureSettingsConfigVM PageScalingPartVM { get; }
    }
}
