/*
 * Builds and reads a constraints tree shaped as ConstraintsDefinition/Constraints/Constraint. Each
 * Constraint carries a Feature attribute and a Conditions list, and each Condition pairs an
 * Operation of Feature/Option operands with a Setters list. The constructor calls Reset so adds
 * work at once, while Initialize and Parse replace the root instead. AddConstraintNode creates a
 * constraint and AddConditionNode extends an existing one, both through the static Generate
 * helpers. Lookups return XmlConstraintNodeWrapper objects that hold the live Constraint element.
 */
using PelbeVex.Helpers.Xml.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Wbx = Windows.Data.Xml;

namespace PelbeVex.Helpers.Xml
{
    public class XmlDeviceConstraintsWrapper : IXmlDeviceConstraintsWrapper
    {

        private XElement _xelement;
        public XElement xElement { get => new XElement(_xelement); }

        /// <summary>
        /// Serializes the root and loads it into a new WinRT document on every read, so edits to
        /// the result do not reach this wrapper.
        /// </summary>
        public Wbx.Dom.XmlDocument Xml { 
            get
            {
                Wbx.Dom.XmlDocument retval = new Wbx.Dom.XmlDocument();
                retval.LoadXml(_xelement.ToString());
                return retval;
            }
        }

        public string Data => _xelement.ToString();

        public XmlDeviceConstraintsWrapper()
        {
            Reset();
        }

        public void Reset()
        {
            _xelement = new XElement("ConstraintsDefinition", new XElement("Constraints"));
        }

        /// <summary>
        /// A new Constraint is always appended, even when one for the same feature already exists;
        /// AddConditionNode and GetConstraintNodeWrapper later use only the first one found.
        /// </summary>
        public void AddConstraintNode(string featureToConstraint, string operation, List<Tuple<string, string>> operands, List<string> setters, bool? toogleValue = null, bool? disableFeature = null, bool? isSelected = null)
        {
            var constraint = new XElement("Constraint",
                new XAttribute("Feature", featureToConstraint),
                new XElement("Conditions",
                GenerateCondition(operation, operands, setters, toogleValue, disableFeature, isSelected)));
            _xelement.Element("Constraints").Add(constraint);

        }

        public void AddConditionNode(string featureToConstraint, string operation, List<Tuple<string, string>> operands, List<string> setters, bool? toogleValue = null, bool? disableFeature = null, bool? isSelected = null)
        {
            // Searches all descendants for the first Constraint whose Feature equals the given
            // name. When none exists, the call returns without changing anything.
            var constraintNode = _xelement.Descendants("Constraint").FirstOrDefault(e => (string)e.Attribute("Feature") == featureToConstraint);
            if (constraintNode == null)
                return;
            constraintNode.Element("Conditions").Add(GenerateCondition(operation, operands, setters, toogleValue, disableFeature, isSelected));
        }

        private static XElement GenerateCondition(string operation, List<Tuple<string, string>> operands, List<string> setters, bool? toogleValue, bool? disableFeature, bool? isSelected)
        {
            return new XElement("Condition",
                GenerateOperationNode(operation, operands),
                GenerateSettersNode(setters, toogleValue, disableFeature, isSelected));
        }

        private static XElement GenerateOperationNode(string operation, List<Tuple<string, string>> operands)
        {
            var operation_ = new XElement("Operation", new XAttribute("Operator", operation));
            foreach (var operand_ in operands)
            {
                operation_.Add(new XElement("Operand", new XAttribute("Feature", operand_.Item1), new XAttribute("Option", operand_.Item2)));
            }
            return operation_;
        }

        /// <summary>
        /// Every Setters list begins with a Message setter. With an empty setters list only
        /// toogleValue counts: null gives Value "default" with Action Disable, true gives
        /// "ns0000:On" and false gives "ns0000:Off", both with Action Select, followed by an
        /// IsEnabled false setter. With setters present, toogleValue is ignored and isSelected and
        /// disableFeature apply instead.
        /// </summary>
        private static object GenerateSettersNode(List<string> setters, bool? toogleValue, bool? disableFeature, bool? isSelected)
        {
            var retval = new XElement("Setters");
            retval.Add(new XElement("Setter", new XAttribute("Type", "Message"), new XAttribute("Value", "IDS_CONSTRAINT_CONFLICT_MESSAGE")));
            if (!setters.Any())
            {
                AddDisableFeatureSetters(retval, toogleValue);
                return retval;
            }

            AddOptionSetters(setters, retval, isSelected);

            // Here the IsEnabled false setter is added only when disableFeature is true, whereas
            // the empty-setters branch always adds it.
            if (disableFeature.HasValue && disableFeature.Value)
                AddDisableFeature(retval);
            return retval;
        }

        private static void AddDisableFeature(XElement retval)
        {
            retval.Add(new XElement("Setter", new XAttribute("Type", "IsEnabled"), new XAttribute("Value", "false")));
        }

        /// <summary>
        /// Example: setters "a:X" and "a:Y" with isSelected true give two Option setters with
        /// Action Select; with isSelected null or false, both get Action Disable.
        /// </summary>
        private static void AddOptionSetters(List<string> setters, XElement retval, bool? isSelected)
        {
            foreach (var setter in setters)
            {
                retval.Add(new XElement("Setter",
                    new XAttribute("Type", "Option"),
                    new XAttribute("Value", setter),
                    new XAttribute("Action", isSelected.HasValue && isSelected.Value ? "Select" : "Disable")
                    ));

            }
        }

        private static void AddDisableFeatureSetters(XElement retval, bool? toogleValue)
        {
            retval.Add(new XElement("Setter",
                        new XAttribute("Type", "Option"),
                        new XAttribute("Value", !toogleValue.HasValue ? "default" : (toogleValue.Value ? "ns0000:On" : "ns0000:Off")),
                        new XAttribute("Action", !toogleValue.HasValue ? "Disable" : "Select")
                        ));

            AddDisableFeature(retval);
        }

        /// <summary>
        /// Holds the given element by reference, so later adds change the caller's tree.
        /// </summary>
        public void Initialize(XElement xElement)
        {
            _xelement = xElement;
        }

        public IXmlConstraintNodeWrapper? GetConstraintNodeWrapper(string featureName)
        {
            // The wrapper is given the live node, not a copy, so calling Remove on it detaches the
            // Constraint from this wrapper's tree.
            IXmlConstraintNodeWrapper retval = new XmlConstraintNodeWrapper();

            var node = _xelement.Descendants("Constraint").FirstOrDefault(e => (string)e.Attribute("Feature") == featureName);
            if (node == null) return null;

            retval.Initialize(node);
            return retval;
        }

        public void Parse(string dpb)
        {
            _xelement = XElement.Parse(dpb);
        }

        public IEnumerable<IXmlConstraintNodeWrapper> GetAllConstraintNodes()
        {
            List<IXmlConstraintNodeWrapper> retval = new List<IXmlConstraintNodeWrapper>();

            // _xelement is null after Initialize with null, and then an empty list is returned.
            if (_xelement != null)
            {
                var constraint = _xelement.Descendants("Constraint").Select(e => (string)e.Attribute("Feature"));


                foreach (var featureName in constraint)
                {
                    var node = GetConstraintNodeWrapper(featureName);
                    if (node != null)
                    {
                        retval.Add(node);
                    }
                }
            }
            return retval;

        }
    }
}
