/*
 * Two data types, Integer and String, tagged with lowercase Description text.
 */
using System.ComponentModel;

namespace IXVEVO.PSA.PrintSchema.Enums
{
    public enum ParameterDefDataType
    {
        [Description("integer")]
        Integer,
        [Description("string")]
        String
    }
}
