/*
 * Holds the attribute name string that marks support for advanced color settings.
 */
namespace PelbeVex
{
    public static class DPBStrings
    {
        public const string AdvancedColorSettingSupported = "AdvancedColorSetting-supported";
    }
}
