using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    /// <summary>
    /// The printer destination shown to the user, with the model name and compatible ID from both
    /// the print ticket and the bidirectional channel.
    /// </summary>
    public interface IPrinterDestinationModel : IModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets print queue name.
        /// </summary>
        /// <value>
        ///     Print queue name.
        /// </value>
        string QueueName { get; }

        /// <summary>
        /// Gets PT Model Name.
        /// </summary>
        /// <value>
        ///     PT Model Name.
        /// </value>
        string ModelName { get; }

        /// <summary>
        /// Gets BIDI Model Name.
        /// </summary>
        /// <value>
        ///     BIDI Model Name.
        /// </value>
        string CompatibleID { get; }

        /// <summary>
        /// Gets print destination display name for UI.
        /// </summary>
        /// <value>
        ///     Print destination display name for UI.
        /// </value>
        string DisplayName { get; }

        /// <summary>
        /// Gets print destination automation ID for UI.
        /// </summary>
        /// <value>
        ///     Print destination automation ID for UI.
        /// </value>
        string AutomationID { get; }

        /// <summary>
        /// Whether the destination can be chosen in the UI.
        /// </summary>
        bool IsEnabled { get; }

        /// <summary>
        /// Receives the model name from both sources, the print ticket and the bidirectional
        /// channel, in one call.
        /// </summary>
        void Update(string ptModelName, string bidiModelName);
        /// <summary>
        /// Receives the compatible ID from both sources in one call.
        /// </summary>
        void UpdateCompatibleID(string ptCID, string bidiCID);
    }
}
