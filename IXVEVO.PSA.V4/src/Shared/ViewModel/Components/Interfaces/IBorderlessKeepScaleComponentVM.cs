namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// Switch for keeping the scale when printing borderless.
    /// </summary>
    public interface IBorderlessKeepScaleComponentVM : IComponentViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is keep scale checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is keep scale checked; otherwise, <c>false</c>.
        /// </value>
        bool IsKeepScaleChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        bool IsVisible { get; }
    }
}
