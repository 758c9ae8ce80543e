/*
 * Typed value contract: a read-only data type and a settable MultiTypeWrapper holding the value.
 */
using IXVEVO.PSA.PrintSchema.Enums;
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPrintSchemaValue : IModelBase
    {
        ParameterDefDataType DataType { get;}
        MultiTypeWrapper Value { get; set; }
    }
}
