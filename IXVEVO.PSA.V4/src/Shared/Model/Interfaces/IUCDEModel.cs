using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Interfaces
{
    /// <summary>
    /// Printer destination data from the UCDE properties.
    /// </summary>
    public interface IUCDEModel : IModelBase
    {
        /// <summary>
        /// Gets port name.
        /// </summary>
        /// <value>
        ///     Name of port.
        /// </value>
        string PortName { get; }

        /// <summary>
        /// Gets UCDE Queue name.
        /// </summary>
        /// <value>
        ///     Name of printer destination.
        /// </value>
        string PrinterDestinationName { get; }

        /// <summary>
        /// Gets Compatible ID
        /// </summary>
        /// <value>
        ///     CID
        /// </value>
        string PrinterDestinationCID { get; }

        /// <summary>
        /// UCDE Properties
        /// </summary>
        Dictionary<string, string> UCDEProperties { get; }

        /// <summary>
        /// Gets printer UUID ("dot4-printer-id" in PQ.xml).
        /// </summary>
        /// <value>
        ///     Printer UUID.
        /// </value>
        string PrinterUUID { get; }

        /// <summary>
        /// Initialization
        /// </summary>
        void Initialize(IPrinterExtensionEventArgsBase args);

        /// <summary>
        /// Un Initialization
        /// </summary>
        void UnInitialize();

        /// <summary>
        /// Returns the UCDE property of that name.
        /// </summary>
        string GetPropertyValue(string name);
    }
}
