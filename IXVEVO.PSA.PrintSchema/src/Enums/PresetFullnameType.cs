/*
 * Names the default, basic and custom presets; each Description string equals its member name
 * exactly.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum PresetFullnameType
    {
        [Description("DefaultPreset")]
        DefaultPreset,
        [Description("BasicPreset")]
        BasicPreset,
        [Description("CustomPreset")]
        CustomPreset,
    }
}
