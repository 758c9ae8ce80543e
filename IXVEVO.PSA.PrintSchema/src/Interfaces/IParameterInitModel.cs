/*
 * Parameter initializer contract whose single member is an IPrintSchemaValue.
 */
namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IParameterInitModel : IModelBase
    {
        IPrintSchemaValue Value { get; }
    }
}
