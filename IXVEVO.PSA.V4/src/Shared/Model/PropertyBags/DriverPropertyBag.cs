using IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    /// <summary>
    /// The driver property bag of one queue: the driver constraints (null when the queue has none),
    /// the package version as driver version, the session's ticket as default ticket, and the parts
    /// of the device property bag document that carry these names.
    /// </summary>
    public class DriverPropertyBag : IDriverPropertyBag
    {
        public DriverPropertyBag(IXmlDriverConstraintsWrapper constraintXML, string driverVersion, XElement defaultTicket, XElement devicePropertyBag)
        {
            ConstraintXML = constraintXML;
            DriverVersion = driverVersion;
            DefaultTicket = defaultTicket;
            DevCaps = devicePropertyBag;
            ProductCaps = devicePropertyBag?.Element(nameof(ProductCaps));
            DevicePropertyBagPCMap = devicePropertyBag?.Element(nameof(DevicePropertyBagPCMap));
        }

        public IXmlDriverConstraintsWrapper ConstraintXML { get; }
        public XElement DefaultTicket { get; }
        public string DriverVersion { get; }
        public XElement DevCaps { get; }
        public XElement ProductCaps { get; }
        public XElement DevicePropertyBagPCMap { get; }
    }
}
