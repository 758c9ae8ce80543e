namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces
{
    /// <summary>
    /// Per-user settings that hold over every session.
    /// </summary>
    public interface IUserPropertyBag
    {
        /// <summary>
        /// Gets or sets the custom media sizes string.
        /// </summary>
        /// <value>
        /// The custom media sizes string.
        /// </value>
        string CustomMediaSizesString { get; set; }

        /// <summary>
        /// Gets or sets the display unit.
        /// Expected value is either "MM" oR "Inch"
        /// </summary>
        /// <value>
        /// The display unit.
        /// </value>
        string DisplayUnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show or hide the feature's/setting's description.
        /// </summary>
        /// <value>
        /// <c>true</c> if shows the feature's/setting's description; otherwise, <c>false</c>.
        /// </value>
        bool ShowDescription { get; set; }
    }
}
