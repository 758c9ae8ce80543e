/*
 * Defines Hide and Visible states, each tagged with a matching Description string.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum DisplayUIType
    {
        [Description("Hide")]
        Hide,
        [Description("Visible")]
        Visible
    }
}
