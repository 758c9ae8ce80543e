using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags.Interfaces
{
    /// <summary>
    /// Settings stored per queue, including presets and custom media sizes.
    /// </summary>
    public interface IQueuePropertyBag
    {
        string CustomMediaSizesString { get; set; }
        /// <summary>
        /// Callers check this before writing to the queue bag.
        /// </summary>
        bool HasQPBWritingAuthority { get; }
        XElement Presets { get; set; }
        string PrinterDriverName { get; }
        XElement CapabilityXML { get; set; }

        /// <summary>
        /// Gets the custom XML.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        XElement GetCustomXML(string key);

        /// <summary>
        /// Sets the custom XML.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="presetXML">The preset XML.</param>
        void SetCustomXML(string key, XElement presetXML);
        /// <summary>
        /// Saves the preset XML as bytes under the given display name.
        /// </summary>
        void SetXMLToByteArray(string displayName, XElement presetKeyXML);
    }
}
