/*
 * Builds and applies a two-rule constraint set that ties hp:JobGlossEnhancer to the input bins
 * whose loaded paper's media type lacks hp:SupportGlossEnhancer. SetConstraints must run first: it
 * looks up JobInputBin, stores the media info in Papers, keeps the bins that fail the support
 * check, and hands the generated nodes to the shared IConstraintSet. RunConstraints then evaluates
 * that set for both features and sets each one's constraint-message flag. The XML wrapper is reset
 * before each generation, so nodes from an earlier call are not carried over.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Helpers.Xml;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;

/// <summary>
/// Builds rules between the input bins whose loaded paper lacks hp:SupportGlossEnhancer and
/// full-page gloss enhancement.
/// </summary>
public class GlossEnhancerConstranit : MediaTypeConstraints, ISpecialConstraintsWithXmlGenerator
{
    /// <summary>
    /// Initialize is called on this set only when at least one bin lacks support. If every bin
    /// supports gloss enhancement, Papers is still assigned, so RunConstraints runs the set in
    /// whatever state it already had.
    /// </summary>
    public IConstraintSet _constraintSet;

    private readonly IPSALogger _log;
    private readonly ICompositionModel _compositionModel;
    private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
    private readonly IPresetManager _presetManager;
    private readonly IEnumExtension _enumExtension;
    private readonly IStringWrapper _stringWrapper;
    private readonly IConvertWrapper _convert;
    /// <summary>
    /// This is one shared buffer that is reset and refilled on every generation, and the node list
    /// taken from it is handed straight to the constraint set.
    /// </summary>
    private readonly IXmlDeviceConstraintsWrapper _xmlConstraints;

    public string ConstraintNamespace { get; set; }
    public string Feature { get; set; }
    public string ConstrainedBy { get; set; }

    public GlossEnhancerConstranit(IPSALogger log, ICompositionModel compositionModel, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
      IPresetManager presetManager, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert,
      IXmlDeviceConstraintsWrapper xmlDeviceConstraintsWrapper, IConstraintSet constraintSet)
    {
        _log = log;
        _compositionModel = compositionModel;
        _linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
        _presetManager = presetManager;
        _enumExtension = enumExtension;
        _stringWrapper = stringWrapper;
        _convert = convert;
        _xmlConstraints = xmlDeviceConstraintsWrapper;
        _constraintSet = constraintSet;

        ConstraintNamespace = string.Empty;
        // Because these names come from nameof, the dictionary keys are the bare member names
        // JobGlossEnhancer and JobInputBin, not prefixed names.
        Feature = nameof(Ns0000.JobGlossEnhancer);
        ConstrainedBy = nameof(Psk.JobInputBin);
    }

    //GlossEnhancer depends on the MediaTypeId and JobInputBin properties
    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        _log.I($"{nameof(GlossEnhancerConstranit)}.{nameof(RunConstraints)}() Init");

        // Papers is only assigned by SetConstraints once JobInputBin is found, so a null here
        // means no rule set was built.
        if (Papers == null)
        {
            _log.W($"{nameof(GlossEnhancerConstranit)}.{nameof(RunConstraints)}() has not media info or constraint loaded. Ending method");
            return;
        }

        _constraintSet.RunConstraint(feature, _linearizedFeaturePartVmDictionary);
        _constraintSet.RunConstraint(constrainedBy, _linearizedFeaturePartVmDictionary);

        // A feature that only limits others, or is only limited by them, gets false here.
        feature.IsLfpConstraintMsgVisible = feature.ConstraintTargets.Count > 0 && feature.ConstraintSources.Count > 0;
        constrainedBy.IsLfpConstraintMsgVisible = constrainedBy.ConstraintTargets.Count > 0 && constrainedBy.ConstraintSources.Count > 0;

        _log.I($"{nameof(GlossEnhancerConstranit)}.{nameof(RunConstraints)}() End");
    }

    private void InitializeConstraintSet(IFeaturePartViewModel feature)
    {
        var sourcesLoaded = GetNonGlossEnhancerPapers(feature);

        // If every loaded paper supports gloss enhancement there is nothing to forbid and the
        // constraint set is not initialized.
        if (sourcesLoaded.Count <= 0)
        {
            _log.W($"{nameof(GlossEnhancerConstranit)}.{nameof(RunConstraints)}() no GlossEnhancer papers loaded");
            return;
        }

        var xmlConstraints = GenerateConstraintSet(sourcesLoaded);
        _constraintSet.Initialize(null, xmlConstraints.GetAllConstraintNodes(),
          _compositionModel, _linearizedFeaturePartVmDictionary, _presetManager,
          _log, _enumExtension, _stringWrapper, _convert);
    }

    private List<IOptionPartViewModel> GetNonGlossEnhancerPapers(IFeaturePartViewModel feature)
    {
        // Each option of the JobInputBin feature is kept here when its paper fails the check, in
        // the feature's own item order.
        var nonBorderlessFeatures = new List<IOptionPartViewModel>();
        foreach (var sourceOption in feature.Items)
        {
            // A bin whose option has no media type, or an empty one, is checked as psk:AutoSelect.
            string mediaTypeIdValue = "psk:AutoSelect";
            var hasMediaType = sourceOption.Model.Properties.ContainsKey(Psk12.mediaType);
            // A missing property and a null or empty value both fall back to the default. For
            // example, a bin whose mediaType value is "" is checked as psk:AutoSelect.
            if (hasMediaType && !string.IsNullOrEmpty((string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value))
            {
                mediaTypeIdValue = (string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value;
            }
            // This check is inherited, and it runs after SetConstraints has assigned Papers.
            var supportGlossEnhancer = IsPropertySupported(mediaTypeIdValue, "hp:SupportGlossEnhancer");

            if (!supportGlossEnhancer)
            {
                nonBorderlessFeatures.Add(sourceOption);
            }
        }

        return nonBorderlessFeatures;
    }

    private IXmlDeviceConstraintsWrapper GenerateConstraintSet(List<IOptionPartViewModel> sourcesLoaded)
    {
        // The first node keys on hp:JobGlossEnhancer, takes the non-supporting bins as Or
        // operands, and has an empty setter list with toogleValue false. The second node keys on
        // JobInputBin and sets those same bins when FullPage is chosen.
        _xmlConstraints.Reset();

        //if jobInputBin is on, disable jobGlossEnhancer
        _xmlConstraints.AddConstraintNode("hp:JobGlossEnhancer", "Or", GetInputBinOperands(sourcesLoaded), [], toogleValue: false); 
        // Only FullPage is an operand, so other gloss enhancer options leave every input bin
        // available.
        _xmlConstraints.AddConstraintNode("psk:JobInputBin", "Or", GetGlossEnhancerOperand(), GetInputBinSetters(sourcesLoaded));

        return _xmlConstraints;
    }

    private static List<Tuple<string, string>> GetGlossEnhancerOperand()
    {
        var jobGlossEnhancerOperands = new List<Tuple<string, string>>
        {
            new("hp:JobGlossEnhancer", "ns0000:FullPage"),
        };

        return jobGlossEnhancerOperands;
    }

    private static List<string> GetInputBinSetters(List<IOptionPartViewModel> sourcesLoaded)
    {
        var inputBinSetters = new List<string>();

        var inputBinOperands = GetInputBinOperands(sourcesLoaded);
        // Setters are taken from the operands, so both rules name the same bins in the same order.
        inputBinSetters = [.. inputBinOperands.Select(o => o.Item2)];

        return inputBinSetters;
    }

    private static List<Tuple<string, string>> GetInputBinOperands(List<IOptionPartViewModel> sourcesLoaded)
    {
        // There is no fallback prefix, so every bin's namespace URI has to be present in this map.
        var nsPrefixes = PelbeVex.Namespace.UriToPrefixMap;
        var inputBinOperands = new List<Tuple<string, string>>();

        foreach (var inputBin in sourcesLoaded)
        {
            // Each operand pairs psk:JobInputBin with "prefix:LocalName". For example, a bin whose
            // namespace maps to ns0000 and whose local name is Roll1 yields "ns0000:Roll1".
            inputBinOperands.Add(new Tuple<string, string>(
                    "psk:JobInputBin",
                    $"{nsPrefixes[inputBin.Model.Name.NamespaceName]}:{inputBin.Model.Name.LocalName}"));
        }

        return inputBinOperands;
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        IFeaturePartViewModel? feature = null;

        // Only JobInputBin is looked up; the presence of JobGlossEnhancer is not checked before
        // rules naming it are built.
        if (_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(ConstrainedBy, out var value))
        {
            feature = value as IFeaturePartViewModel;
        }
        else
        {
            _log?.E($"{nameof(GlossEnhancerConstranit)}.{nameof(GlossEnhancerConstranit.SetConstraints)}() Feature '{ConstrainedBy}' not found in FeatureDictionary.");
            return;
        }

        // Papers is assigned before InitializeConstraintSet so the media-type checks use this
        // call's info.
        Papers = papers;
        InitializeConstraintSet(feature);
    }
}
