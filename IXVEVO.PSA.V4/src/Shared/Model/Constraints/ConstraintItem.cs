/*
 * Parses one constraint element into a name, a target feature, a parsed condition set and a
 * deduplicated list of operand summaries. The constructor scans every Operand under the Conditions
 * element in four passes: scored-property options, option attributes, parameter definitions, and
 * property name/value pairs. Each pass adds an OperandCache only when no equal entry exists yet,
 * so repeated operands produce one cache entry each. Conditions stays null when the element has no
 * Conditions child, and OperandCaches is then empty.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public class ConstraintItem : ConstraintItemBase, IConstraintItem
    {
        /// <summary>
        /// Set only when a Conditions child exists. Otherwise it stays null.
        /// </summary>
        private readonly IConditionSet _Conditions;

        /// <summary>
        /// Holds the unique operand summaries, in pass order and then document order.
        /// </summary>
        public List<IOperandCache> OperandCaches { get; }

        public string Name { get; }

        /// <summary>
        /// Starts true for every new constraint and can be switched off later.
        /// </summary>
        public bool IsActivated { get; set; }

        public XName TargetFeature { get; }

        public ConstraintItem(ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, RalbeTia.IPSALogger logger, XElement element, XName feature, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert)
            : base(convert)
        {
            // A missing Name attribute gives an empty name, not null.
            var nameAttribute = element.Attributes("Name").FirstOrDefault();
            this.Name = nameAttribute?.Value ?? string.Empty;
            this.IsActivated = true;
            this.TargetFeature = feature;
            this.OperandCaches = new List<IOperandCache>();
            var conditions = element.Element(NodeNames.Conditions);
            if (conditions != null)
            {
                // First pass: operands whose option is a child element. Descendants means operands
                // nested at any depth are included. Options without a ScoredProperty are skipped.
                foreach (var operand in conditions.Descendants(NodeNames.Operand).Where(x => x.Attribute(NodeNames.Feature) != null && x.Element(NodeNames.Option) != null))
                {
                    var operandFeature = PSNS.PrefixNameToXName(operand.Attribute(NodeNames.Feature)?.Value);
                    var scoreProperty = operand.Element(NodeNames.Option)?.Element(NodeNames.ScoredProperty);
                    if (scoreProperty != null)
                    {
                        XName scoredPropertyName = null;
                        MultiTypeWrapper scoredPropertyValue = new MultiTypeWrapper(string.Empty);
                        GetScoredProperty(scoreProperty, ref scoredPropertyName, ref scoredPropertyValue);
                        // Duplicates are matched on feature, property name and property value
                        // together.
                        bool checkExistingProperty = this.OperandCaches.Exists((IOperandCache x) =>
                            x.Feature == operandFeature && x.ScoredPropertyName == scoredPropertyName && x.ScoredPropertyValue.Equals(scoredPropertyValue));

                        if (!checkExistingProperty)
                        {
                            this.OperandCaches.Add(new OperandCache(operandFeature, scoredPropertyName, scoredPropertyValue));
                        }
                    }
                }

                // Second pass: operands whose option is an attribute. They are deduplicated by
                // feature plus a culture-sensitive comparison of the option text.
                foreach (var operand in conditions.Descendants(NodeNames.Operand).Where(x => x.Attribute(NodeNames.Feature) != null && x.Attribute(NodeNames.Option) != null))
                {
                    var operandFeature = PSNS.PrefixNameToXName(operand.Attribute(NodeNames.Feature)?.Value);
                    string operandOption = operand.Attribute(NodeNames.Option)?.Value;
                    bool checkExistingProperty = this.OperandCaches.Exists((IOperandCache x) => x.Feature == operandFeature && stringWrapper.Equals(x.Option, operandOption, StringComparison.CurrentCulture));
                    if (!checkExistingProperty)
                        this.OperandCaches.Add(new OperandCache(operandFeature, operandOption));
                }

                // Third pass: parameter operands. The parameter name is stored as the feature and
                // the value's string form as the option.
                foreach (var operand in conditions.Descendants(NodeNames.Operand)
                             .Where(x => x.Attribute(NodeNames.ParameterDef) != null && x.Element(NodeNames.Value) != null))
                {
                    var operandParameterDef = PSNS.PrefixNameToXName(operand.Attribute(NodeNames.ParameterDef)?.Value);
                    MultiTypeWrapper parameterDefValue = new MultiTypeWrapper(string.Empty);
                    GetParameterDef(operand, ref parameterDefValue);
                    bool checkExistingProperty = this.OperandCaches.Exists((IOperandCache x) => x.Feature == operandParameterDef && stringWrapper.Equals(x.Option, parameterDefValue.ToString(), StringComparison.CurrentCulture));
                    if (!checkExistingProperty)
                        this.OperandCaches.Add(new OperandCache(operandParameterDef, parameterDefValue.ToString()));
                }

                // Fourth pass: the property name and value are taken as raw strings, with no
                // prefix resolution, unlike the earlier passes.
                foreach (var operand in conditions.Descendants(NodeNames.Operand).Where(x => x.Attribute(NodeNames.PropertyName) != null && x.Attribute(NodeNames.PropertyValue) != null))
                {
                    string operandFeature = operand.Attribute(NodeNames.PropertyName).Value;
                    string operandOption = operand.Attribute(NodeNames.PropertyValue).Value;
                    bool checkExistingProperty = this.OperandCaches.Exists((IOperandCache x) => x.Feature == operandFeature && stringWrapper.Equals(x.Option, operandOption, StringComparison.CurrentCulture));
                    if (!checkExistingProperty)
                        this.OperandCaches.Add(new OperandCache(operandFeature, operandOption));
                }
                // The full condition tree is built from the same Conditions element after the
                // caches are filled.
                this._Conditions = new ConditionSet(conditions, feature, linearizedFeaturePartVmDictionary, presetManager, logger, enumExtension, stringWrapper, convert);
            }
        }

        public IConditionSet Conditions => this._Conditions;
    }
}
