/*
 * Base property contract adding a single read-only IPropertyValueModel.
 */
namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPropertyModel : IModelBase
    {
        IPropertyValueModel Value { get; }
    }
}
