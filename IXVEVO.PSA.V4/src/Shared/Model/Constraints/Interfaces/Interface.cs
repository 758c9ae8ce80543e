/*
 * Contracts for constraint rules. An operation item gathers operand items, which name a feature,
 * option, scored property or property, together with nested operation items, and exposes a boolean
 * evaluator. Setter items, grouped in a setter set, apply changes to an IConstraintApplicable
 * source, and both sides carry string sets of constraint sources and targets used for messages.
 */
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces
{
    public interface IOperandItem
    {
        System.Xml.Linq.XName Feature { get; }
        PrintSchema.Utils.MultiTypeWrapper Option { get; }
        System.Xml.Linq.XName ScoredPropertyName { get; }
        PrintSchema.Utils.MultiTypeWrapper ScoredPropertyValue { get; }
        string PropertyName { get; }
        string PropertyValue { get; }
        System.Xml.Linq.XName PropertyXName { get; }
        bool IsSelectedOption { get; }
    }

    public interface IOperationItem
    {
        List<IOperandItem> Operands { get; }
        /// <summary>
        /// Nested operations make each operation item a node in a tree, with its operands as direct
        /// inputs.
        /// </summary>
        List<IOperationItem> Operations { get; }
        HashSet<string> LfpConstraintSources { get; }
        /// <summary>
        /// This is a delegate, not a stored result, so the outcome is computed each time it is
        /// invoked.
        /// </summary>
        System.Func<bool> Operate { get; }
    }

    public interface ISetterItem
    {
        ConstraintSet.ActionType Action { get; }
        System.Xml.Linq.XName ScoredPropertyName { get; }
        PrintSchema.Utils.MultiTypeWrapper ScoredPropertyValue { get; }
        System.Xml.Linq.XName TargetFeature { get; }
        ConstraintSet.SetterType Type { get; }
        string Value { get; }
        System.Xml.Linq.XName PropertyXName { get; }
        string PropertyValue { get; }
        void Apply(ViewModel.Interface.IConstraintApplicable sourceFeature);
        HashSet<string> GetLfpConstraintTargets();
        void SetMessage(List<string> sources, List<string> targets);
    }

    public interface ISetterSet
    {
        List<ISetterItem> SettersList { get; }
        void Apply(ViewModel.Interface.IConstraintApplicable sender);
        void SetLfpConstrainedSourcesTargets(List<string> sources);
    }
}
