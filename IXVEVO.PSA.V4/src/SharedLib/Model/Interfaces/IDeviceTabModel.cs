using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.SharedLib.Model.Interfaces
{
    /// <summary>
    /// IDeviceTabModel interface, the extension target is Device only.
    /// </summary>
    public interface IDeviceTabModel : IModelBase
    {
        /// <summary>
        /// observable collection for each printer destination of list selector menu view model
        /// </summary>
        public ObservableCollection<IPrinterDestinationModel> PrinterDestinationModels { get; }

        /// <summary>
        /// Gets the currently selected printer destination model
        /// </summary>
        public IPrinterDestinationModel SelectedPrinterDestinationModel { get; }

        /// <summary>
        /// Initialize the destination mode with global queue name.
        /// </summary>
        /// <param name="args">Event args for initializing.</param>
        public void Initialize(IPrinterExtensionEventArgsBase args);

        /// <summary>
        /// UnInitialize the component with global queue name.
        /// </summary>
        public void UnInitialize();

        /// <summary>
        /// Find printer destination model based on models.
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns>The found printer destination model, null if not found.</returns>
        public IPrinterDestinationModel FindPrinterDestinationByQueueName(string queueName);

        /// <summary>
        /// Add new <see cref="IPrinterDestinationModel"/> with queueName
        /// </summary>
        /// <param name="queueName">the queue name of the printer</param>
        /// <returns>added <see cref="IPrinterDestinationModel"/></returns>
        public IPrinterDestinationModel AddPrinterDestinationModel(string queueName);
    }
}
