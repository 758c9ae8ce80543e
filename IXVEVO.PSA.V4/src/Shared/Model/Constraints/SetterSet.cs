/*
 * Builds one SetterItem for each Setter child of a constraint element, all aimed at the same
 * feature, and forwards calls to every setter in document order.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints;

public class SetterSet : ISetterSet
{
	public List<ISetterItem> SettersList { get; }

	public SetterSet(XElement element, XName feature, ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, IPSALogger logger, IEnumExtension enumExtension, IStringWrapper stringWrapper, IConvertWrapper convert)
	{
		SettersList = new();
		foreach (var setterElement in element.Elements(NodeNames.Setter))
		{
			SettersList.Add(new SetterItem(linearizedFeaturePartVmDictionary, presetManager, logger, setterElement, feature, enumExtension, stringWrapper, convert));
		}
	}

	/// <summary>
	/// Setters run in list order, so for the same feature a later Select overrides an earlier one.
	/// </summary>
	public void Apply(IConstraintApplicable sender)
	{
		SettersList.ForEach(setter=>setter.Apply(sender));
	}

	/// <summary>
	/// Gathers the blocked labels of all setters into one set, then passes the sources and that set
	/// to every setter. Only Message setters keep them. Nothing happens when either the sources or
	/// the gathered targets are empty.
	/// </summary>
	public void SetLfpConstrainedSourcesTargets(List<string> sources)
	{
		if (!sources.Any()) { return; }

		var targets = new HashSet<string>();
		SettersList.ForEach(setter =>
		{
			var setTargets = setter.GetLfpConstraintTargets();
			targets.UnionWith(setTargets);
		});

		if (!targets.Any()) { return; }

		SettersList.ForEach(setter =>
		{
			setter.SetMessage(sources, targets.ToList());
		});
	}
}
