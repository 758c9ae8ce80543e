/*
 * Builds and runs a two-way constraint between the JobInputBin and JobOutputBin features. It
 * covers the input bins whose paper media type is not reported as hp:IsFoldable, together with the
 * ns0000:Folder output bin. SetConstraints looks up the input-bin feature, stores the media info
 * in the inherited Papers and hands the feature to InitializeConstraintSet. That method collects
 * the non-foldable bins, has GenerateConstraintSet write two mirrored Or nodes into the shared XML
 * wrapper, and loads them into the constraint set. RunConstraints works only after that: it
 * evaluates the set against both features and toggles each feature's constraint message.
 */
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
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

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;
public class FolderConstraint : MediaTypeConstraints, ISpecialConstraintsWithXmlGenerator
{
    /// <summary>
    /// Public and writable, so callers can read or replace it; InitializeConstraintSet loads it and
    /// RunConstraints evaluates it.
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
    /// A single wrapper reused on each generation; GenerateConstraintSet resets it and returns this
    /// same instance.
    /// </summary>
    private readonly IXmlDeviceConstraintsWrapper _xmlConstraints;

    public string ConstraintNamespace { get; set; }
    public string Feature { get; set; }
    public string ConstrainedBy { get; set; }

    public FolderConstraint(IPSALogger log, ICompositionModel compositionModel, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary,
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
        // Feature is the only key SetConstraints looks up; ConstrainedBy (JobOutputBin) is not
        // looked up there, so the output-bin view model reaches this class only through
        // RunConstraints.
        Feature = nameof(Psk.JobInputBin);
        ConstrainedBy = nameof(Psk.JobOutputBin);
    }

    // Folders has a dependency with mediaTypeId and JobOutputBin options
    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        _log.I($"{nameof(FolderConstraint)}.{nameof(RunConstraints)}() Init");

        // Papers is set only by SetConstraints here, so before that call, or when JobInputBin is
        // missing, this returns after the warning.
        if (Papers == null)
        {
            _log.W($"{nameof(FolderConstraint)}.{nameof(RunConstraints)}() has not media info or constraint loaded. Ending method");
            return;
        }

        _constraintSet.RunConstraint(feature, _linearizedFeaturePartVmDictionary);
        _constraintSet.RunConstraint(constrainedBy, _linearizedFeaturePartVmDictionary);

        // A feature shows the message only when both its target count and its source count are
        // non-zero.
        feature.IsLfpConstraintMsgVisible = feature.ConstraintTargets.Count > 0 && feature.ConstraintSources.Count > 0;
        constrainedBy.IsLfpConstraintMsgVisible = constrainedBy.ConstraintTargets.Count > 0 && constrainedBy.ConstraintSources.Count > 0;

        _log.I($"{nameof(FolderConstraint)}.{nameof(RunConstraints)}() End");
    }

    private void InitializeConstraintSet(IFeaturePartViewModel feature)
    {
        var sourcesLoaded = GetNonFoldableSources(feature);

        // When every bin is foldable, no nodes are generated and the constraint set is not
        // initialized here.
        if (sourcesLoaded.Count <= 0)
        {
            _log.W($"{nameof(FolderConstraint)}.{nameof(RunConstraints)}() no unfondable sources loaded");
            return;
        }

        var xmlConstraints = GenerateConstraintSet(sourcesLoaded);
        _constraintSet.Initialize(null, xmlConstraints.GetAllConstraintNodes(), _compositionModel, _linearizedFeaturePartVmDictionary, _presetManager,
          _log, _enumExtension, _stringWrapper, _convert);
    }

    private List<IOptionPartViewModel> GetNonFoldableSources(IFeaturePartViewModel feature)
    {
        var nonFoldableSources = new List<IOptionPartViewModel>();

        foreach (var sourceOption in feature.Items)
        {
            // A missing or empty mediaType falls back to psk:AutoSelect for the foldability check.
            string mediaTypeIdValue = "psk:AutoSelect";
            var hasMediaType = sourceOption.Model.Properties.ContainsKey(Psk12.mediaType);
            if (hasMediaType && !string.IsNullOrEmpty((string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value))
            {
                mediaTypeIdValue = (string)sourceOption.Model.Properties[Psk12.mediaType].Value.Value;
            }

            // Only bins whose media type is not reported as supporting hp:IsFoldable are kept.
            var isFoldable = IsPropertySupported(mediaTypeIdValue, "hp:IsFoldable");

            if (!isFoldable)
            {
                nonFoldableSources.Add(sourceOption);
            }
        }

        return nonFoldableSources;
    }

    private IXmlDeviceConstraintsWrapper GenerateConstraintSet(List<IOptionPartViewModel> sourcesLoaded)
    {
        _xmlConstraints.Reset();

        // The node on psk:JobInputBin has the Folder output bin as its operand and the
        // non-foldable bin names as its setters.
        _xmlConstraints.AddConstraintNode("psk:JobInputBin", "Or", GetOutputBinOperands(), GetInputBinNames(sourcesLoaded));
        // The node on psk:JobOutputBin mirrors it: its operands pair psk:JobInputBin with each bin
        // name, and its single setter is ns0000:Folder.
        _xmlConstraints.AddConstraintNode("psk:JobOutputBin", "Or", GetInputBinOperands(sourcesLoaded), GetOutputBinSetters());

        return _xmlConstraints;
    }

    private List<string> GetOutputBinSetters()
    {
        var jobOutputBinOperands = GetOutputBinOperands();
        // Setters are taken from the operands' Item2, so both nodes name the Folder bin
        // identically.
        var jobOutputBinSetters = jobOutputBinOperands.Select(o => o.Item2).ToList();

        return jobOutputBinSetters;
    }

    private List<Tuple<string, string>> GetInputBinOperands(List<IOptionPartViewModel> sourcesLoaded)
    {
        var operands = new List<Tuple<string, string>>();

        // Names come from GetInputBinNames, so these operand values match the first node's setters
        // exactly and in the same order.
        var inputBinNames = GetInputBinNames(sourcesLoaded);

        foreach (var inputBinName in inputBinNames)
        {
            operands.Add(new Tuple<string, string>("psk:JobInputBin", inputBinName));
        }

        return operands;
    }

    private List<Tuple<string, string>> GetOutputBinOperands()
    {
        var operands = new List<Tuple<string, string>> { new("psk:JobOutputBin", "ns0000:Folder") };

        return operands;
    }

    private List<string> GetInputBinNames(List<IOptionPartViewModel> sourcesLoaded)
    {
        var nsPrefixes = PelbeVex.Namespace.UriToPrefixMap;

        var inputBinNames = new List<string>();

        foreach (var sourceLoaded in sourcesLoaded)
        {
            var name = sourceLoaded.Model.Name;
            // The namespace URI is mapped to its prefix and joined to the local name, giving for
            // example psk:Tray1 for a bin whose URI maps to psk.
            inputBinNames.Add(nsPrefixes[name.NamespaceName] + ":" + name.LocalName);
        }

        return inputBinNames;
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        // A printer without JobInputBin logs a warning and the constraint is skipped.
        if (!_linearizedFeaturePartVmDictionary.FeatureDictionary.TryGetValue(Feature, out var featureValue))
        {
            _log.W($"{nameof(FolderConstraint)}.{nameof(SetConstraints)}() feature {Feature} not found. Ending method");
            return;
        }
        // feature is the JobInputBin view model whose options are the bins scanned for
        // foldability.
        var feature = featureValue as IFeaturePartViewModel;

        // Papers is set before InitializeConstraintSet runs; from here on RunConstraints no longer
        // stops at its null check.
        Papers = papers;
        InitializeConstraintSet(feature);
    }
}
