using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex.Helpers.Xml.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints;

/// <summary>
/// Scaling to a paper size offers the paper sizes again (PageScaling's TargetMediaSize1 list): a
/// size that the constraints took away from psk:PageMediaSize is taken away from that list too.
/// It needs no constraint XML.
/// </summary>
public class ScalingConstraint : ISpecialConstraints
{
    private readonly IPSALogger _log;
    private readonly IStringWrapper _stringWrapper;

    public string ConstraintNamespace { get; set; }
    public string Feature { get; set; }
    public string ConstrainedBy { get; set; }

    /// <summary>
    /// The composition model is not needed: both parts come to RunConstraints.
    /// </summary>
    public ScalingConstraint(IPSALogger log, ICompositionModel compositionModel, IStringWrapper stringWrapper)
    {
        _log = log;
        _stringWrapper = stringWrapper;

        ConstraintNamespace = string.Empty;
        Feature = nameof(PSNS.Psk.PageScaling);
        ConstrainedBy = nameof(PSNS.Psk.PageMediaSize);
    }

    public void RunConstraints(IFeaturePartViewModel feature, IFeaturePartViewModel constrainedBy)
    {
        if (!feature.SubFeatures.TryGetValue(PSNS.Ns0000.TargetMediaSize1, out var targetMediaSize))
            return;

        foreach (var target in targetMediaSize.Items)
        {
            var size = constrainedBy.Items.FirstOrDefault(x => _stringWrapper.Equals(x.Name.LocalName, target.Name.LocalName, StringComparison.CurrentCulture));
            target.IsEnabled = size?.IsEnabled ?? true;
            target.WarningLevel = size?.WarningLevel ?? Model.Constraints.ConstraintSet.WarningLevelType.Normal;
        }
        _log.I($"{nameof(ScalingConstraint)}.{nameof(RunConstraints)}() End");
    }

    public void SetConstraints(IXmlDeviceConstraintsWrapper constraintXML, IXmlMediaTypeInfoWrapper papers)
    {
        _log.I($"{nameof(ScalingConstraint)}.{nameof(SetConstraints)}() no constraint XML is used");
    }
}
