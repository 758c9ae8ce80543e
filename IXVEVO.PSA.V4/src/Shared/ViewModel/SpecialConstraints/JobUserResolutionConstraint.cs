/*
 * Turns the device's psk:PageResolution rules into per-bin rules that limit the print qualities.
 * SetConstraints first collects, for each media category, the qualities that category allows. For
 * each bin, it then maps the bin's loaded media type to a category through GetMediaCategory and
 * writes a rule: while that bin is selected, every quality not in the category's list is a setter.
 * A bin whose category has no entry gets no rule, so all qualities stay open for it.
 * RunConstraints must come after SetConstraints; it runs both the quality part and the bin part
 * and then sets each part's message visibility.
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
/// Takes the device's psk:PageResolution rules (which quality a print mode category allows) and
/// turns them into rules on the input bins: while a bin is selected, the qualities its loaded
/// paper's category does not list cannot be picked.
/// </summary>
public class JobUserResolutionConstraint : MediaTypeConstraints, ISpecialConstraints
{
    /// <summary>
    /// The constraint set that holds the generated quality rules. SetConstraints loads the rules
    /// into it, and RunConstraints evaluates them.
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

    public JobUserResolutionConstraint(IPSALogger log, ICompositionModel compositionModel, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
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

        ConstraintNamespace = "psk:PageResolution";
        Feature = nameof(PSNS.Ns0000.JobUserResolution);
        ConstrainedBy = nameof(PSNS.Psk.JobInputBin);
    }

    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        _log.I($"{nameof(JobUserResolutionConstraint)}.{nameof(RunConstraints)}() Init");
        // Papers is set only after both features were found, so if SetConstraints stopped early or
        // never ran, this method ends here.
        if (Papers == null)
        {
            _log.W($"{nameof(JobUserResolutionConstraint)}.{nameof(RunConstraints)}() has not media info or constraint loaded. Ending method");
            return;
        }

        // Runs the rules with the quality part and then with the bin part as source, because the
        // generated rules link both parts.
        _constraintSet.RunConstraint(feature, _linearizedFeaturePartVmDictionary);
        _constraintSet.RunConstraint(constrainedBy, _linearizedFeaturePartVmDictionary);

        feature.IsLfpConstraintMsgVisible = feature.ConstraintTargets.Count > 0 && feature.ConstraintSources.Count > 0;
        // Each part's message shows only when that part has both targets and sources.
        constrainedBy.IsLfpConstraintMsgVisible = constrainedBy.ConstraintTargets.Count > 0 && constrainedBy.ConstraintSources.Count > 0;
        _log.I($"{nameof(JobUserResolutionConstraint)}.{nameof(RunConstraints)}() End");
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        // Both the bin feature and the quality feature must exist. If either is missing, nothing
        // is stored, Papers stays unset, and RunConstraints does nothing.
        if (!_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(ConstrainedBy, out var bins) ||
            !_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(Feature, out var qualities))
        {
            _log.E($"{nameof(JobUserResolutionConstraint)}.{nameof(SetConstraints)}() Feature '{ConstrainedBy}' or '{Feature}' not found in FeatureDictionary.");
            return;
        }

        // Category (the Property text of the psk:PageMediaType operand) -> qualities it allows.
        var allowed = new Dictionary<string, HashSet<string>>();
        foreach (var condition in constraintXML.GetConstraintNodeWrapper(ConstraintNamespace).xElement.Descendants(NodeNames.Condition))
        {
            var operands = condition.Descendants(NodeNames.Operand).ToList();
            // The category is the text of the Property child of the psk:PageMediaType operand, not
            // its Option. A condition that lacks either operand adds nothing.
            var category = operands.FirstOrDefault(o => (string)o.Attribute(NodeNames.Feature) == "psk:PageMediaType")?.Element(NodeNames.Property)?.Value;
            var quality = operands.FirstOrDefault(o => (string)o.Attribute(NodeNames.Feature) == "hp:JobUserResolution")?.Attribute(NodeNames.Option)?.Value;
            if (category == null || quality == null)
                continue;
            if (!allowed.ContainsKey(category))
                allowed[category] = new HashSet<string>();
            // Qualities are stored by local name so they match the option names compared below. A
            // category named in several conditions gathers all of its qualities. Example:
            // conditions (A, hp:Best) and (A, hp:Normal) give A -> {Best, Normal}.
            allowed[category].Add(PSNS.PrefixNameToXName(quality).LocalName);
        }

        Papers = papers;
        var xmlConstraints = new XmlDeviceConstraintsWrapper();
        foreach (var bin in ((IFeaturePartViewModel)bins).Items)
        {
            // A bin without a mediaType value is treated as psk:AutoSelect, so it still falls into
            // that value's category.
            string mediaTypeIdValue = "psk:AutoSelect";
            if (bin.Model.Properties.ContainsKey(PSNS.Psk12.mediaType) && !string.IsNullOrEmpty((string)bin.Model.Properties[PSNS.Psk12.mediaType].Value.Value))
                mediaTypeIdValue = (string)bin.Model.Properties[PSNS.Psk12.mediaType].Value.Value;

            // If no allowed list exists for the bin's category, no rule is written for this bin.
            if (!allowed.TryGetValue(GetMediaCategory(mediaTypeIdValue), out var listed))
                continue;
            // The setters are the qualities that are not listed. Example: qualities Draft, Normal
            // and Best, with the list {Best, Normal}, give one setter, the prefixed name of Draft.
            var setters = ((IFeaturePartViewModel)qualities).Items.Where(q => !listed.Contains(q.Model.Name.LocalName))
                .Select(q => PSNS.XNameToPrefixName(q.Model.Name)).ToList();
            // When the category allows every quality, nothing is constrained and no condition is
            // written.
            if (setters.Count == 0)
                continue;
            // Each condition has one operand, the bin itself, so the rule applies only while that
            // bin is selected.
            List<Tuple<string, string>> operands = [new("psk:JobInputBin", PSNS.XNameToPrefixName(bin.Model.Name))];
            // Only a feature's first Constraint is read back, so each further bin is a further Condition of it.
            if (xmlConstraints.GetConstraintNodeWrapper("hp:JobUserResolution") == null)
                xmlConstraints.AddConstraintNode("hp:JobUserResolution", "Or", operands, setters);
            else
                xmlConstraints.AddConditionNode("hp:JobUserResolution", "Or", operands, setters);
        }

        // Loads whatever quality rules were generated into this class's constraint set, which may
        // be none.
        _constraintSet.Initialize(null, xmlConstraints.GetAllConstraintNodes(), _compositionModel, _linearizedFeaturePartVmDictionary, _presetManager,
            _log, _enumExtension, _stringWrapper, _convert);
    }
}
