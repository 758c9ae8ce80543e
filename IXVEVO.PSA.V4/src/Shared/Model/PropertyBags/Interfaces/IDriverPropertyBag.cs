using PelbeVex.Helpers.Xml.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces
{
    /// <summary>
    /// Data from the driver property bag, which the session reads but does not change.
    /// </summary>
    public interface IDriverPropertyBag
    {
        /// <summary>
        /// Gets the constraint XML.
        /// </summary>
        /// <value>
        /// The constraint XML.
        /// </value>
        IXmlDriverConstraintsWrapper ConstraintXML { get; }

        /// <summary>
        /// Gets the default ticket.
        /// </summary>
        /// <value>
        /// The default ticket.
        /// </value>
        XElement DefaultTicket { get; }

        /// <summary>
        /// Gets the driver version.
        /// </summary>
        /// <value>
        /// The driver version.
        /// </value>
        string DriverVersion { get; }

        /// <summary>
        /// Gets the capabilities.
        /// </summary>
        /// <value>
        /// The capabilities.
        /// </value>
        XElement DevCaps { get; }

        /// <summary>
        /// Gets the product caps.
        /// </summary>
        /// <value>
        /// The product caps.
        /// </value>
        XElement ProductCaps { get; }
        /// <summary>
        /// Gets the device property bag p c map.
        /// </summary>
        /// <value>
        /// The device property bag p c map.
        /// </value>
        XElement DevicePropertyBagPCMap { get; }
    }
}
