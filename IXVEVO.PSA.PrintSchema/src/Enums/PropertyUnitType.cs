/*
 * Lists ten units, such as Percent, Microns and Copies; every Description string equals its member
 * name, and declaration order sets the integer values 0 to 9.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    /// <summary>
    /// Property单位类型
    /// </summary>
    public enum PropertyUnitType
    {
        [Description("Percent")]
        Percent,
        [Description("Degrees")]
        Degrees,
        [Description("Microns")]
        Microns,
        [Description("Pages")]
        Pages,
        [Description("Charaters")]
        Charaters,
        [Description("Boolean")]
        Boolean,
        [Description("Points")]
        Points,
        [Description("Copies")]
        Copies,
        [Description("Level")]
        Level,
        [Description("Inches")]
        Inches
    }
}
