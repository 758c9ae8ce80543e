using IccSyncCommon.Contracts;

namespace IccSyncCommon.Services
{
    /// <summary>
    /// The printers report the selectors with the same tokens the profile names and the persisted
    /// entries use, so each conversion and its reverse hand the value on unchanged.
    /// </summary>
    public class SelectorsConverter : ISelectorsConverter
    {
        public string ConvertPrintColSpace(string value) => value;
        public string ConvertPrintExtraPass(string value) => value;
        public string ConvertPrintGlossEnh(string value) => value;
        public string ConvertPrintQuality(string value) => value;

        public string GetQuality(string value) => ConvertPrintQuality(value);
        public string GetExtraPasses(string value) => ConvertPrintExtraPass(value);
        public string GetGEnhacer(string value) => ConvertPrintGlossEnh(value);
        public string GetCSpace(string value) => ConvertPrintColSpace(value);
    }
}
