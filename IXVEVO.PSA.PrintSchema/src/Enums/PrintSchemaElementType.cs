/*
 * Enumerates seven schema element kinds, such as Feature, Option and ScoredProperty; every
 * Description string repeats its member name, and declaration order sets the integer values 0 to
 * 6.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    /// <summary>
    /// 元素类型
    /// </summary>
    public enum PrintSchemaElementType
    {
        [Description("ParameterDef")]
        ParameterDef,
        [Description("ParameterInit")]
        ParameterInit,
        [Description("Property")]
        Property,
        [Description("ScoredProperty")]
        ScoredProperty,
        [Description("Feature")]
        Feature,
        [Description("Option")]
        Option,
        [Description("Value")]
        Value,
    }
}
