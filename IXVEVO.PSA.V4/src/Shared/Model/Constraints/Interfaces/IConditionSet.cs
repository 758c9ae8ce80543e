/*
 * A constraint's conditions, held as a plain list of condition items.
 */
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IConditionSet // Rule
    {
        List<IConditionItem> Condition { get; }
    }
}
