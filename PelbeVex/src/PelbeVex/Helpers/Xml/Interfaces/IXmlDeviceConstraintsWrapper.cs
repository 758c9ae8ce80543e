/*
 * Builds and queries a device constraints element. Constraint nodes and condition nodes are added
 * with the same parameter list and can be fetched one feature at a time or all at once.
 */
using System;
using System.Collections.Generic;

namespace PelbeVex.Helpers.Xml.Interfaces
{
    public interface IXmlDeviceConstraintsWrapper : IXmlLinqWrapper, IXmlWrapper
    {
        /// <summary>
        /// Operands are name/value string pairs. The three nullable flags default to null, so
        /// callers pass only the ones they need, by position or by name.
        /// </summary>
        void AddConstraintNode(
                string featureToConstraint,
                string operation,
                List<Tuple<string, string>> operands,
                List<string> setters,
                bool? toogleValue = null,
                bool? disableFeature = null,
                bool? isSelected = null);

        void Reset();

        IXmlConstraintNodeWrapper GetConstraintNodeWrapper(string featureName);

        IEnumerable<IXmlConstraintNodeWrapper> GetAllConstraintNodes();

        /// <summary>
        /// Takes the same parameters as AddConstraintNode, so named arguments must use the
        /// toogleValue spelling here too.
        /// </summary>
        void AddConditionNode(
            string featureToConstraint,
            string operation,
            List<Tuple<string, string>> operands,
            List<string> setters,
            bool? toogleValue = null,
            bool? disableFeature = null,
            bool? isSelected = null);
    }
}
