/*
 * Plain data classes that XmlSerializer fills when ConfigManager.Deserialize reads the
 * configuration file; each public read-write property maps to an XML element of the same name, and
 * ConfigManager keeps the result in its static ConfigData.
 */
using System.Collections.Generic;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Contents of InstallerConfiguration.xml, read by ConfigManager.Deserialize.
    /// </summary>
    public class ConfigData
    {
        public string Product { get; set; }

        public string Version { get; set; }

        public List<Promotion> PromotionList { get; set; }

        public List<string> SupportedSKUsList { get; set; }
    }

    public class Promotion
    {
        public string Id { get; set; }

        public string ImagePath { get; set; }

        public string ImagePath2 { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// An int, so the element's text must parse as a whole number or deserializing the file
        /// throws.
        /// </summary>
        public int Time { get; set; }
    }

    /// <summary>
    /// One SKU_OS_ID entry of CommonSKUConfiguration.
    /// </summary>
    public class SkuOS
    {
    }
}
