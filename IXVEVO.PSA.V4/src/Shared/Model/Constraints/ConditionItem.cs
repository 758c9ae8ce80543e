/*
 * Wraps one Condition XML element as an optional operation plus an optional setter set. The
 * constructor parses each part eagerly if its child element exists, and passes the shared
 * dictionaries, preset manager and wrappers down to OperationItem and SetterSet. A missing child
 * leaves the matching property null, so readers must check both Operation and Setters before use.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints
{
    public class ConditionItem : IConditionItem
    {
        private readonly IOperationItem _Operation;
        private readonly ISetterSet _Setters;

        public ConditionItem(XElement element, XName feature, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, RalbeTia.IPSALogger logger, IStringWrapper stringWrapper, IEnumExtension enumExtension, IConvertWrapper convert)
        {
            // Only the first Operation child is parsed. Any further Operation elements are
            // ignored.
            if (element.Elements(NodeNames.Operation).Any())
                this._Operation = new OperationItem(element.Element(NodeNames.Operation), linearizedFeaturePartVmDictionary, logger, stringWrapper, convert, enumExtension);
            // As with Operation, only the first Setters child is used.
            if (element.Elements(NodeNames.Setters).Any())
                this._Setters = new SetterSet(element.Element(NodeNames.Setters), feature, linearizedFeaturePartVmDictionary, presetManager, logger, enumExtension, stringWrapper, convert);
        }

        public IOperationItem Operation => this._Operation;

        public ISetterSet Setters => this._Setters;
    }
}
