/*
 * One constraint: its target feature, an activation flag that callers can set, its condition set
 * and its cached operands.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IConstraintItem
    {
        string Name { get; } // GUID for internal use
        XName TargetFeature { get; }
        bool IsActivated { get; set; }
        IConditionSet Conditions { get; }
        List<IOperandCache> OperandCaches { get; }
    }
}
