/*
 * Property contract that also exposes a PrintSchemaParameterRefModel parameter reference.
 */
using IXVEVO.PSA.PrintSchema.Utils;

namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IScoredPropertyModel : IPropertyModel 
    {
        PrintSchemaParameterRefModel ParameterRef { get;}
    }
}
