namespace IXVEVO.PSA.V4.Shared.Model.PropertyBags
{
    /// <summary>
    /// Keys of the queue property bag entries; each is a file name in the Snapshot\QPB folder and in
    /// the queue's own QPB folder.
    /// </summary>
    public static class QueuePBKeys
    {
        public const string Presets = "Presets";
        public const string QueuePropertyBagPSA = "QueuePropertyBagPSA";
        public const string CustomMediaSizes = "CustomMediaSizes";
        /// <summary>
        /// Key of a custom preset from its number, e.g. 20 gives Preset20.xml.
        /// </summary>
        public const string PresetKeyFormat = "Preset{0:00}.xml";
    }
}
