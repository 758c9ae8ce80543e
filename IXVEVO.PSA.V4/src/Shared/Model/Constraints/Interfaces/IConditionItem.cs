
/*
 * Each condition exposes one operation and one setter set, both read-only.
 */
namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IConditionItem
    {
        IOperationItem Operation { get; }
        ISetterSet Setters { get; }
    }
}
