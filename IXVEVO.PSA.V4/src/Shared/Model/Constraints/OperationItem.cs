/*
 * Turns an Operation element into a tree: its Operand children become OperandItems and its nested
 * Operation elements become OperationItems, all sharing one feature dictionary. Operate evaluates
 * the tree against the current selections and recurses into the nested operations. As it does so,
 * it rebuilds LfpConstraintSources with the display text of what made the result true. A nested
 * item's sources are merged right after that item's own Operate call, so the sources are only
 * current after Operate has run on this item.
 */
using IXVEVO.PSA.V4.Shared.Model.Constraints.Constants;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    /// <summary>
    /// One Operation element: its Operator (And, Or, NotEqual; Or when absent) applied to its
    /// Operand children and nested Operation elements.
    /// </summary>
    public class OperationItem : IOperationItem
    {
        private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
        private readonly OperationType _operator;

        public List<IOperandItem> Operands { get; } = new List<IOperandItem>();
        public List<IOperationItem> Operations { get; } = new List<IOperationItem>();
        public HashSet<string> LfpConstraintSources { get; } = new HashSet<string>();
        public Func<bool> Operate { get; }

        public OperationItem(XElement element, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, RalbeTia.IPSALogger logger, IStringWrapper stringWrapper, IConvertWrapper convert, IEnumExtension enumExtension)
        {
            _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
            // A missing Operator attribute is parsed as Or.
            _operator = enumExtension.ParseEnum<OperationType>(element.Attribute(NodeNames.Operator)?.Value ?? OperatorConstants.Or, true);
            foreach (var operand in element.Elements(NodeNames.Operand))
                Operands.Add(new OperandItem(operand, linearizedFeaturePartVmDictionary, stringWrapper, convert));
            foreach (var operation in element.Elements(NodeNames.Operation))
                Operations.Add(new OperationItem(operation, linearizedFeaturePartVmDictionary, logger, stringWrapper, convert, enumExtension));
            // Operate is bound to the private Evaluate, so callers run the evaluation through the
            // delegate.
            Operate = Evaluate;
        }

        /// <summary>
        /// Evaluates against the current selections and refills LfpConstraintSources with
        /// "Feature - Option" of the operands that made it true.
        /// </summary>
        private bool Evaluate()
        {
            // The set is cleared first, so a false result leaves no sources from an earlier call.
            LfpConstraintSources.Clear();
            var matched = Operands.Where(x => x.IsSelectedOption).ToList();
            // Every nested Operate runs, with no short-circuit, so each child refreshes its own
            // sources before they are merged below.
            var nested = Operations.Where(x => x.Operate()).ToList();
            int count = Operands.Count + Operations.Count;
            // And needs every child true and at least one child, so an empty And is false.
            // NotEqual needs no child true, so an empty NotEqual is true. Or and any other
            // operator need at least one. Example: with 2 operands and 1 nested operation under
            // And, matched 2 plus nested 1 gives 3 == 3, so the result is true.
            bool result = _operator switch
            {
                OperationType.And => count > 0 && matched.Count + nested.Count == count,
                OperationType.NotEqual => matched.Count + nested.Count == 0,
                _ => matched.Count + nested.Count > 0
            };
            if (result)
            {
                // Under NotEqual no operand matched, so every operand's feature is listed as a
                // source. Under the other operators only the matching operands are listed.
                foreach (var operand in _operator == OperationType.NotEqual ? Operands : matched)
                    AddSource(operand.Feature);
                nested.ForEach(x => LfpConstraintSources.UnionWith(x.LfpConstraintSources));
            }
            return result;
        }

        /// <summary>
        /// Features missing from the dictionary are skipped. A feature part with a selection adds
        /// "Feature - Option" built from display names, and any other part adds only its own
        /// display name. The HashSet drops repeats when several operands name the same feature.
        /// </summary>
        private void AddSource(XName feature)
        {
            if (feature == null || !_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(feature))
                return;
            var part = _linearizedFeaturePartVmDictionary.FeatureDictionary[feature];
            if (part is IFeaturePartViewModel featurePart && featurePart.SelectedItem != null)
                LfpConstraintSources.Add(featurePart.DisplayName + " - " + featurePart.SelectedItem.DisplayName);
            else
                LfpConstraintSources.Add(part.DisplayName);
        }
    }
}
