/*
 * Builds and runs a two-way constraint between the JobMarginsLayout feature and the JobInputBin
 * feature. It is based on which input bins hold paper whose media type is not reported as
 * supporting hp:SupportBorderless. SetConstraints must be called first: it checks that the printer
 * offers a borderless margin option, stores the media info in the inherited Papers, and passes the
 * input-bin feature to InitializeConstraintSet. That method filters the bins, has
 * GenerateConstraintSet write two mirrored Or nodes into the shared XML constraints wrapper, and
 * loads those nodes into the constraint set. RunConstraints then evaluates the loaded set against
 * both features and shows the constraint message for each feature that ends up with both targets
 * and sources.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers.Xml;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
public class BorderlessConstraint : MediaTypeConstraints, ISpecialConstraintsWithXmlGenerator
{
    /// <summary>
    /// Loaded by InitializeConstraintSet and evaluated by RunConstraints; being a public
    /// non-readonly field, it can be read or replaced from outside after construction.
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
    /// One wrapper instance serves every generation: GenerateConstraintSet resets and refills it,
    /// then returns this same instance.
    /// </summary>
    private readonly IXmlDeviceConstraintsWrapper _xmlConstraints;

    public string ConstraintNamespace { get; set; }
    public string Feature { get; set; }
    public string ConstrainedBy { get; set; }

    /// <summary>
    /// Feature and ConstrainedBy are fixed here to the names SetConstraints later uses as
    /// FeatureDictionary keys; ConstraintNamespace starts empty.
    /// </summary>
    public BorderlessConstraint(IPSALogger log, ICompositionModel compositionModel, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert, IXmlDeviceConstraintsWrapper xmlDeviceConstraintsWrapper, IConstraintSet constraintSet)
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
        //hp namespace because JobMarginsLayout property doesnt exists in any PrintSchemaNameSpaces file
        // therefore we need to use the hp namespace as they needs to define once again and not with for eachtime
        Feature = nameof(Ns0000.JobMarginsLayout);
        ConstrainedBy = nameof(Psk.JobInputBin);
    }

    //JobMarginsLayout depends on the JobInputBin property
    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        _log.I($"{nameof(BorderlessConstraint)}.{nameof(RunConstraints)}() Init");

        // In this class Papers is assigned only in SetConstraints, after its lookups and
        // borderless check succeed, so calling this earlier only logs a warning.
        if (Papers == null)
        {
            _log.W($"{nameof(BorderlessConstraint)}.{nameof(RunConstraints)}() has not media info or constraint loaded. Ending method");
            return;
        }

        // The set holds one node keyed on each of the two features, so each feature is run against
        // it in turn.
        _constraintSet.RunConstraint(feature, _linearizedFeaturePartVmDictionary);
        _constraintSet.RunConstraint(constrainedBy, _linearizedFeaturePartVmDictionary);

        // The message shows only when a feature has at least one constraint target and at least
        // one source; for example, 2 targets and 0 sources hides it.
        feature.IsLfpConstraintMsgVisible = feature.ConstraintTargets.Count > 0 && feature.ConstraintSources.Count > 0;
        constrainedBy.IsLfpConstraintMsgVisible = constrainedBy.ConstraintTargets.Count > 0 && constrainedBy.ConstraintSources.Count > 0;

        _log.I($"{nameof(BorderlessConstraint)}.{nameof(RunConstraints)}() End");
    }

    private void InitializeConstraintSet(IFeaturePartViewModel feature)
    {
        // feature is the input-bin view model, so every option examined here is a bin.
        var sourcesLoaded = GetNonBorderlessPapers(feature);

        // When every bin supports borderless there is nothing to restrict, so no nodes are
        // generated and the constraint set is not initialized here.
        if (sourcesLoaded.Count <= 0)
        {
            _log.W($"{nameof(BorderlessConstraint)}.{nameof(RunConstraints)}() all the papers loaded support Borderless");
            return;
        }

        var xmlConstraints = GenerateConstraintSet(sourcesLoaded);
        _constraintSet.Initialize(null, xmlConstraints.GetAllConstraintNodes(),
          _compositionModel, _linearizedFeaturePartVmDictionary, _presetManager,
          _log, _enumExtension, _stringWrapper, _convert);
    }

    private List<IOptionPartViewModel> GetNonBorderlessPapers(IFeaturePartViewModel feature)
    {
        var nonBorderlessFeatures = new List<IOptionPartViewModel>();

        foreach (var sourceOption in feature.Items)
        {
            // A bin with no mediaType property, or an empty value, is checked as psk:AutoSelect.
            string mediaTypeIdValue = "psk:AutoSelect";
            var hasMediaType = sourceOption.Model.Properties.ContainsKey(Psk12.mediaType);
            if (hasMediaType && !string.IsNullOrEmpty((string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value))
            {
                mediaTypeIdValue = (string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value;
            }
            // IsPropertySupported comes from the base class; a bin is kept when its media type is
            // not reported as supporting hp:SupportBorderless.
            var supportBorderless = IsPropertySupported(mediaTypeIdValue, "hp:SupportBorderless");

            if (!supportBorderless)
            {
                nonBorderlessFeatures.Add(sourceOption);
            }
        }

        return nonBorderlessFeatures;
    }

    private IXmlDeviceConstraintsWrapper GenerateConstraintSet(List<IOptionPartViewModel> sourcesLoaded)
    {
        // Reset comes first so this generation does not add to nodes left from an earlier call.
        _xmlConstraints.Reset();

        // The first node is keyed on hp:JobMarginsLayout: its Or operands are the non-borderless
        // bins and its only setter is BorderlessAutomatic.
        _xmlConstraints.AddConstraintNode("hp:JobMarginsLayout", "Or", GetInputBinOperands(sourcesLoaded), GetBorderlessSetters());
        // The second node mirrors the first: its Or operands are both borderless margin options
        // and its setters are the same bin names. The operands include BorderlessManual, while the
        // first node's setter list holds only BorderlessAutomatic.
        _xmlConstraints.AddConstraintNode("psk:JobInputBin", "Or", GetBorderlessOperands(), GetInputBinSetters(sourcesLoaded));

        return _xmlConstraints;
    }

    private List<string> GetBorderlessSetters()
    {
        var jobMarginsLayoutSetters = new List<string> { "ns0000:BorderlessAutomatic" };

        return jobMarginsLayoutSetters;
    }

    private List<Tuple<string, string>> GetBorderlessOperands()
    {
        var jobMarginsLayoutOperands = new List<Tuple<string, string>>
        {
            new("hp:JobMarginsLayout", "ns0000:BorderlessAutomatic"),
            new("hp:JobMarginsLayout", "ns0000:BorderlessManual"),

        };

        return jobMarginsLayoutOperands;
    }

    private List<string> GetInputBinSetters(List<IOptionPartViewModel> sourcesLoaded)
    {
        var inputBinSetters = new List<string>();

        var inputBinOperands = GetInputBinOperands(sourcesLoaded);
        // Setters are the Item2 of each operand, so they are the prefixed bin names in the same
        // order as sourcesLoaded.
        inputBinSetters = [.. inputBinOperands.Select(o => o.Item2)];

        return inputBinSetters;
    }

    private List<Tuple<string, string>> GetInputBinOperands(List<IOptionPartViewModel> sourcesLoaded)
    {
        // UriToPrefixMap turns each option's namespace URI into its prefix; for example, a bin
        // whose URI maps to psk with local name Tray1 yields the pair (psk:JobInputBin,
        // psk:Tray1).
        var nsPrefixes = PelbeVex.Namespace.UriToPrefixMap;
        var inputBinOperands = new List<Tuple<string, string>>();

        foreach (var inputBin in sourcesLoaded)
        {
            inputBinOperands.Add(new Tuple<string, string>(
                    "psk:JobInputBin",
                    $"{nsPrefixes[inputBin.Model.Name.NamespaceName]}:{inputBin.Model.Name.LocalName}"));
        }

        return inputBinOperands;
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        IFeaturePartViewModel? feature = null;

        // The first lookup stores the ConstrainedBy (JobInputBin) entry in value and the second
        // stores the Feature (JobMarginsLayout) entry in constrainedByValue; if the first misses,
        // || skips the second.
        if (!_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(ConstrainedBy, out var value) ||
           !_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(Feature, out var constrainedByValue))
        {
            _log?.E($"{nameof(BorderlessConstraint)}.{nameof(BorderlessConstraint.SetConstraints)}() Feature '{ConstrainedBy}' or  '{Feature}' not found in FeatureDictionary.");
            return;
        }
        else
        {
            // feature therefore holds the input-bin view model, which InitializeConstraintSet
            // scans.
            feature = value as IFeaturePartViewModel;

            // Matching uses the option's local name only, and under CurrentCulture the comparison
            // is case-sensitive.
            var hasBorderlessOptions = (constrainedByValue as IFeaturePartViewModel).Items.Any(opt =>
                // To cover all cases we fike to double check this two options
                _stringWrapper.Equals(opt.Name.LocalName, nameof(Ns0000.BorderlessAutomatic), StringComparison.CurrentCulture) ||
                _stringWrapper.Equals(opt.Name.LocalName, nameof(Ns0000.BorderlessManual), StringComparison.CurrentCulture)
            );

            // Some printers doesnt support borderless options
            if (!hasBorderlessOptions)
            {
                _log?.I($"{nameof(BorderlessConstraint)}.{nameof(SetConstraints)}() no Borderless options supported in the printer.");
                return;
            }
        }

        // Papers is assigned only after both lookups and the borderless check pass, which is what
        // lets RunConstraints get past its null check.
        Papers = papers;
        InitializeConstraintSet(feature);
    }
}
