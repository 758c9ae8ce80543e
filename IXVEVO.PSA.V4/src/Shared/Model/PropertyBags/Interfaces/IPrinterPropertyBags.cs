namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces
{
    /// <summary>
    /// Gathers the three property bag levels: driver, queue and user.
    /// </summary>
    public interface IPrinterPropertyBags
    {
        /// <summary>
        /// Gets the DPB.
        /// </summary>
        /// <value>
        /// The DPB.
        /// </value>
        IDriverPropertyBag DPB { get; }

        /// <summary>
        /// Gets the QPB.
        /// </summary>
        /// <value>
        /// The QPB.
        /// </value>
        IQueuePropertyBag QPB { get; }

        /// <summary>
        /// Gets the UPB.
        /// </summary>
        /// <value>
        /// The UPB.
        /// </value>
        IUserPropertyBag UPB { get; }
    }
}
