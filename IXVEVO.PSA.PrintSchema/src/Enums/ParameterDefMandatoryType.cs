/*
 * Three requirement levels, conditional, unconditional and optional, each paired with a lowercase
 * Description string.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum ParameterDefMandatoryType
    {
        [Description("conditional")]
        Conditional,
        [Description("unconditional")]
        Unconditional,
        [Description("optional")]
        Optional
    }
}
