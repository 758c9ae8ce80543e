using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    /// <summary>
    /// Holds the configuration read last; callers read it through ConfigData after Deserialize.
    /// </summary>
    public static class ConfigManager
    {
        public static ConfigData ConfigData { get; private set; }

        public static void Deserialize<T>(string path) where T : ConfigData
        {
            using (var stream = File.OpenRead(path))
            {
                ConfigData = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
