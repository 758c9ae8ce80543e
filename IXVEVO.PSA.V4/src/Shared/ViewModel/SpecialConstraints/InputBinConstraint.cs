/*
 * Turns the device's psk:PageMediaType rules into rules on psk:JobInputBin and loads them into the
 * shared constraint set. SetConstraints must run first. It stores the media info in Papers, then
 * for each Condition it reads the Feature/Option operands and the media types that the Option
 * setters remove. It finds the bins whose mediaType property holds one of those types and writes a
 * Condition with those bins as its setters. RunConstraints then evaluates every part against these
 * rules and shows the constraint message on the bin feature when it has both targets and sources.
 */
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;

/// <summary>
/// The paper comes from the input bin it is loaded in, so the device's rules on psk:PageMediaType
/// are applied to the bins instead: a rule that takes a media type away takes away every bin
/// loaded with that media type, under the same condition.
/// </summary>
public class InputBinConstraint : MediaTypeConstraints, ISpecialConstraints
{
    /// <summary>
    /// The constraint set that holds the generated bin rules. SetConstraints loads the rules into
    /// it, and RunConstraints evaluates them.
    /// </summary>
    public IConstraintSet _constraintSet;

    private readonly IPSALogger _log;
    private readonly ICompositionModel _compositionModel;
    private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
    private readonly IPresetManager _presetManager;
    private readonly IEnumExtension _enumExtension;
    private readonly IStringWrapper _stringWrapper;
    private readonly IConvertWrapper _convert;

    public string ConstraintNamespace { get; set; }
    public string Feature { get; set; }
    public string ConstrainedBy { get; set; }

    public InputBinConstraint(IPSALogger log, ICompositionModel compositionModel, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
        IPresetManager presetManager, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert, IConstraintSet constraintSet)
    {
        _log = log;
        _compositionModel = compositionModel;
        _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
        _presetManager = presetManager;
        _enumExtension = enumExtension;
        _stringWrapper = stringWrapper;
        _convert = convert;
        _constraintSet = constraintSet;

        ConstraintNamespace = "psk:PageMediaType";
        Feature = nameof(PSNS.Psk.JobInputBin);
        ConstrainedBy = nameof(PSNS.Psk.PageMediaType);
    }

    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        _log.I($"{nameof(InputBinConstraint)}.{nameof(RunConstraints)}() Init");
        // Papers is set only after the bin feature was found, so if SetConstraints stopped early
        // or never ran, this method ends here.
        if (Papers == null)
        {
            _log.W($"{nameof(InputBinConstraint)}.{nameof(RunConstraints)}() has not media info or constraint loaded. Ending method");
            return;
        }

        // The rules' operands may name any feature, so every part is run as a source.
        foreach (var part in _linearizedFeaturePartVmDictionary.FeatureDictionary.Values)
            _constraintSet.RunConstraint(part, _linearizedFeaturePartVmDictionary);

        // The message shows only when the bin feature has both constraint targets and constraint
        // sources.
        feature.IsLfpConstraintMsgVisible = feature.ConstraintTargets.Count > 0 && feature.ConstraintSources.Count > 0;
        _log.I($"{nameof(InputBinConstraint)}.{nameof(RunConstraints)}() End");
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        if (!_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(Feature, out var bins))
        {
            _log.E($"{nameof(InputBinConstraint)}.{nameof(SetConstraints)}() Feature '{Feature}' not found in FeatureDictionary.");
            return;
        }

        Papers = papers;
        var xmlConstraints = new XmlDeviceConstraintsWrapper();
        foreach (var condition in constraintXML.GetConstraintNodeWrapper(ConstraintNamespace).xElement.Descendants(NodeNames.Condition))
        {
            var operation = condition.Element(NodeNames.Operation);
            // Only operands with both a Feature and an Option attribute are copied. A condition
            // without an Operation gives null and is skipped below.
            var operands = operation?.Elements(NodeNames.Operand)
                .Where(o => o.Attribute(NodeNames.Feature) != null && o.Attribute(NodeNames.Option) != null)
                .Select(o => new Tuple<string, string>((string)o.Attribute(NodeNames.Feature), (string)o.Attribute(NodeNames.Option))).ToList();
            // Media types are kept by local name, so a setter value of "psk:Plain" is stored as
            // Plain and compared without its prefix.
            var mediaTypes = condition.Descendants(NodeNames.Setter)
                .Where(s => (string)s.Attribute(NodeNames.Type) == "Option" && s.Attribute(NodeNames.Value) != null)
                .Select(s => PSNS.PrefixNameToXName((string)s.Attribute(NodeNames.Value))?.LocalName).ToList();
            if (operands == null || operands.Count == 0)
                continue;

            // Bins without a mediaType property never match. A matching bin is written back in its
            // prefixed form.
            var loadedBins = ((IFeaturePartViewModel)bins).Items.Where(bin =>
                bin.Model.Properties.ContainsKey(PSNS.Psk12.mediaType) &&
                mediaTypes.Contains(PSNS.PrefixNameToXName((string)bin.Model.Properties[PSNS.Psk12.mediaType].Value.Value)?.LocalName))
                .Select(bin => PSNS.XNameToPrefixName(bin.Model.Name)).ToList();
            // A rule whose media types no bin is loaded with adds nothing.
            if (loadedBins.Count == 0)
                continue;
            // Only a feature's first Constraint is read back, so each further rule is a further Condition of it.
            if (xmlConstraints.GetConstraintNodeWrapper("psk:JobInputBin") == null)
                xmlConstraints.AddConstraintNode("psk:JobInputBin", (string)operation.Attribute(NodeNames.Operator) ?? "Or", operands, loadedBins);
            else
                xmlConstraints.AddConditionNode("psk:JobInputBin", (string)operation.Attribute(NodeNames.Operator) ?? "Or", operands, loadedBins);
        }

        // Only the generated bin rules are loaded into the constraint set, and there may be none
        // of them.
        _constraintSet.Initialize(null, xmlConstraints.GetAllConstraintNodes(), _compositionModel, _linearizedFeaturePartVmDictionary, _presetManager,
            _log, _enumExtension, _stringWrapper, _convert);
    }
}
