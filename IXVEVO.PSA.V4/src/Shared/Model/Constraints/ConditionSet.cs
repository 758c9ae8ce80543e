/*
 * Collects every direct Condition child of an element into a list of ConditionItem objects,
 * keeping document order and passing the same context to each.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public class ConditionSet : IConditionSet
    {
        private readonly List<IConditionItem> _Condition = new List<IConditionItem>();

        public ConditionSet(XElement element, XName feature, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, RalbeTia.IPSALogger logger, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert)
        {
            // Only direct children are read, not deeper descendants. No Condition children gives
            // an empty list, never null. Note that stringWrapper and enumExtension come in a
            // different order here than in the ConditionItem constructor.
            foreach (var xelement in element.Elements(NodeNames.Condition))
                this._Condition.Add(new ConditionItem(xelement, feature, linearizedFeaturePartVmDictionary, presetManager, logger, stringWrapper, enumExtension, convert));
        }

        public List<IConditionItem> Condition => this._Condition;
    }
}
