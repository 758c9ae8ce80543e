/*
 * Parses one Operand element into the feature it names and the value it expects, and
 * IsSelectedOption then says whether the current selections match it. The constructor reads the
 * element once. IsSelectedOption reads the shared feature dictionary on every call, so its answer
 * follows the selections at the moment it is asked. A Feature attribute is read before a
 * ParameterDef attribute, and a PropertyName attribute is read in either case. The property name
 * becomes the feature only when neither of the others gave one. The check uses one test per call,
 * in this order: parameter value, named property, scored property, plain option name.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    /// <summary>
    /// One Operand element of an Operation, in one of the shapes ConstraintItem caches: Feature with
    /// an Option attribute, Feature with an Option/ScoredProperty element, ParameterDef with a Value
    /// element, or PropertyName/PropertyValue tested on the feature's selected option.
    /// </summary>
    public class OperandItem : ConstraintItemBase, IOperandItem
    {
        private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
        private readonly IStringWrapper _string;
        private readonly XName _scoredPropertyName;
        /// <summary>
        /// Starts as an empty wrapper and is passed by ref to GetScoredProperty, so it keeps this
        /// wrapper unless that call assigns another.
        /// </summary>
        private readonly MultiTypeWrapper _scoredPropertyValue = new MultiTypeWrapper(null);

        public XName Feature { get; }
        public MultiTypeWrapper Option { get; }
        public XName ScoredPropertyName => _scoredPropertyName;
        public MultiTypeWrapper ScoredPropertyValue => _scoredPropertyValue;
        public string PropertyName { get; }
        public string PropertyValue { get; }
        public XName PropertyXName { get; }

        public OperandItem(XElement element, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IStringWrapper stringWrapper, IConvertWrapper convert)
            : base(convert)
        {
            _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
            _string = stringWrapper;
            // Option is set before any parsing and is assigned only here, so IsSelectedOption can
            // call Option.ToString and Option.AsString without a null check.
            Option = new MultiTypeWrapper(null);

            if (element.Attribute(NodeNames.Feature) != null)
            {
                Feature = PSNS.PrefixNameToXName(element.Attribute(NodeNames.Feature).Value);
                if (element.Attribute(NodeNames.Option) != null)
                    Option.AsString = element.Attribute(NodeNames.Option).Value;
                else
                    GetScoredProperty(element.Element(NodeNames.Option)?.Element(NodeNames.ScoredProperty), ref _scoredPropertyName, ref _scoredPropertyValue);
            }
            else if (element.Attribute(NodeNames.ParameterDef) != null)
            {
                Feature = PSNS.PrefixNameToXName(element.Attribute(NodeNames.ParameterDef).Value);
                // A get-only property cannot be passed by ref, so the Option reference is copied
                // into a local. Only changes made to that same wrapper object show up in Option.
                var value = Option;
                GetParameterDef(element, ref value);
            }

            if (element.Attribute(NodeNames.PropertyName) != null)
            {
                PropertyName = element.Attribute(NodeNames.PropertyName).Value;
                PropertyValue = element.Attribute(NodeNames.PropertyValue)?.Value;
                PropertyXName = PSNS.PrefixNameToXName(PropertyName);
                // Without a Feature attribute the property name stands for the feature, as in
                // ConstraintItem's operand cache.
                Feature ??= PropertyXName;
            }
        }

        /// <summary>
        /// True when the feature's current selection (or the parameter's current value) is the one
        /// this operand names.
        /// </summary>
        public bool IsSelectedOption
        {
            get
            {
                // An unnamed feature, or one not in the dictionary, counts as not selected. The
                // ContainsKey check also guards the indexer on the next line.
                if (Feature == null || !_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(Feature))
                    return false;
                var part = _linearizedFeaturePartVmDictionary.FeatureDictionary[Feature];

                // A parameter part compares the text of its current value with the text of Option,
                // so a parameter never reaches the property or option tests below.
                if (part is IParameterDefPartViewModel parameter)
                    return _string.Equals(parameter.Value?.ToString(), Option.ToString(), StringComparison.CurrentCulture);

                var selected = (part as IFeaturePartViewModel)?.SelectedItem?.Model;
                if (selected == null)
                    return false;
                // Only the first test that applies decides: PropertyName first, then
                // ScoredProperty, then the plain option name. The property value is cast to
                // string, so a property holding any other type throws here.
                if (PropertyXName != null)
                    return selected.Properties.ContainsKey(PropertyXName) && _string.Equals((string)selected.Properties[PropertyXName]?.Value.Value, PropertyValue, StringComparison.CurrentCulture);
                if (ScoredPropertyName != null)
                    return selected.ScoredProperties.ContainsKey(ScoredPropertyName) && ScoredPropertyValue.Equals(selected.ScoredProperties[ScoredPropertyName]?.Value.Value);
                // Only local names are compared, so "psk:Letter" matches a selected option whose
                // local name is Letter, whatever its namespace. A name that PSNS cannot convert
                // gives false.
                var option = PSNS.PrefixNameToXName(Option.AsString);
                return option != null && _string.Equals(selected.Name.LocalName, option.LocalName, StringComparison.CurrentCulture);
            }
        }
    }
}
