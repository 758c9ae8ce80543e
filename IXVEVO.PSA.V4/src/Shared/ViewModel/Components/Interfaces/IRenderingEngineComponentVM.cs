using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// Chooses the rendering engine.
    /// </summary>
    public interface IRenderingEngineComponentVM : IComponentViewModel
    {
        string Description { get; }

        IEnumerable<IRadioFeatureSimpleVM> Items { get; }

        IRadioFeatureSimpleVM SelectedItem { get; }

        /// <summary>
        /// Gets the initial value.
        /// </summary>
        /// <value>
        /// The initial value.
        /// </value>
        IRadioFeatureSimpleVM InitialValue { get; }

        /// <summary>
        /// Recomputes whether rasterization is on; the return value reports the result.
        /// </summary>
        bool UpdateRasterizationStatus();
    }
}
