using System.Xml.Serialization;

namespace GarraRo.ViewModel
{
    /// <summary>
    /// The settings AppInfoViewModel reads from and writes to AppConfig.xml (root element Configuration).
    /// </summary>
    [XmlRoot("Configuration")]
    public class AppConfigModel
    {
        public bool EnableDump { get; set; }
        public bool EnableLog { get; set; }
        public int PdcTimeout { get; set; }

        /// <summary>
        /// The elements this model does not name (LogLevel, the rasterization settings, what ConfigManager writes),
        /// kept so that writing the file back keeps them.
        /// </summary>
        [XmlAnyElement]
        public System.Xml.XmlElement[] OtherSettings { get; set; }
    }
}
