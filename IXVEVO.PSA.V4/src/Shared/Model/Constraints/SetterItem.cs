/*
 * Parses one setter element of a constraint and applies it to the view model registered for its
 * target feature in the shared feature dictionary. The constructor picks how options are matched:
 * an explicit value, a scored property or a plain property. Apply then selects, warns about,
 * disables or enables options, or toggles the constraint message. GetLfpConstraintTargets lists
 * the "feature - option" labels a setter would block, and SetMessage merges such labels into the
 * target's ConstraintSources and ConstraintTargets. A Message setter's Apply shows the message
 * only if both lists hold entries by the time it runs.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.Model.Constraints.Interfaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static IXVEVO.PSA.V4.Shared.Model.Constraints.ConstraintSet;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints;
public class SetterItem : ConstraintItemBase, ISetterItem
{
	private readonly IPSALogger _log;
	private readonly IEnumExtension _enumExtension;
	private readonly ILinearizedFeaturePartVMDictionary _linearizedFeaturePartVmDictionary;
	private readonly IPresetManager _presetManager;
	private readonly IStringWrapper _string;
	private readonly XName _scoredPropertyName;
	/// <summary>
	/// Created with null content so the wrapper object itself always exists; the constructor then
	/// fills it through GetScoredProperty or clears its AsString.
	/// </summary>
	private readonly MultiTypeWrapper _scoredPropertyValue;
	private readonly XName _propertyXName;
	private readonly string? _propertyValue;
	public ActionType Action { get; }
	public XName ScoredPropertyName => _scoredPropertyName;
	public MultiTypeWrapper ScoredPropertyValue => _scoredPropertyValue;
	public XName TargetFeature { get; }
	public SetterType Type { get; }
	public string Value { get; }
	public XName PropertyXName => _propertyXName;
	public string? PropertyValue => _propertyValue;

	public SetterItem(ILinearizedFeaturePartVMDictionary linearizedFeaturePartVmDictionary, IPresetManager presetManager, IPSALogger logger,
		XElement element, XName feature, IEnumExtension enumExtension, IStringWrapper s, IConvertWrapper convert) : base(convert)
	{
		_linearizedFeaturePartVmDictionary = linearizedFeaturePartVmDictionary;
		_presetManager = presetManager;
		_log = logger;
		_enumExtension = enumExtension;
		_string = s;
		_scoredPropertyValue = new MultiTypeWrapper(null);
		TargetFeature = feature;

		// Type and Action keep their enum default when the attribute is missing.
		if (element.Attribute(NodeNames.Type) != null)
		{
			Type = _enumExtension.ParseEnum<SetterType>(element.Attribute(NodeNames.Type).Value, true);
		}

		// The three matching sources are tried in order: Value attribute, then a Value child
		// holding a ScoredProperty, then Where/Property. The first one present wins and the others
		// are cleared. If none is present, Value, both names and PropertyValue stay null.
		if (element.Attribute(NodeNames.Value) != null)
		{
			_scoredPropertyName = null;
			ScoredPropertyValue.AsString = null;
			_propertyXName = null;
			_propertyValue = null;

			Value = element.Attribute(NodeNames.Value).Value;

		}
		else if (element.Element(NodeNames.Value) != null)
		{
			Value = null;
			_propertyXName = null;
			_propertyValue = null;

			XElement element1 = element.Element(NodeNames.Value).Element(NodeNames.ScoredProperty);
			GetScoredProperty(element1, ref _scoredPropertyName, ref _scoredPropertyValue);

		}
		else if (element.Element(NodeNames.Where)?.Element(NodeNames.Property) != null)
		{
			Value = null;
			_scoredPropertyName = null;
			ScoredPropertyValue.AsString = null;

			XElement element1 = element.Element(NodeNames.Where)?.Element(NodeNames.Property);
			GetProperty(element1, ref _propertyXName, ref _propertyValue);
		}

		if (element.Attribute(NodeNames.Action) != null)
		{
			Action = _enumExtension.ParseEnum<ActionType>(element.Attribute(NodeNames.Action).Value, true);
		}
	}

	public void Apply(IConstraintApplicable sourceFeature)
	{
		//Feature
		if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			// An entry that is not a feature view model falls through to the parameter branch
			// below.
			var targetFeature = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IFeaturePartViewModel;
			if (targetFeature != null)
			{
				switch (Type)
				{
					case SetterType.Option:
						IEnumerable<IOptionPartViewModel> optionVm = null;
						// The literal "default" means the option whose local name equals the
						// feature's InitialValue. Names are compared by local name only, so
						// namespaces are ignored.
						if (!_string.IsNullOrWhiteSpace(Value) && _string.Equals(Value, "default", StringComparison.CurrentCulture))
						{
							optionVm = targetFeature.Items.Where(x => _string.Equals(x.Model.Name.LocalName, targetFeature.InitialValue.Model.Name.LocalName, StringComparison.CurrentCulture));
						}
						else if (!_string.IsNullOrWhiteSpace(Value))
						{
							XName optionName = PSNS.PrefixNameToXName(Value);
							optionVm = targetFeature.Items.Where(x => _string.Equals(x.Model.Name.LocalName, optionName.LocalName, StringComparison.CurrentCulture));
						}
						else if (ScoredPropertyName != null && ScoredPropertyValue != null)
						{
							optionVm = targetFeature.Items.Where(x => x.Model.ScoredProperties.ContainsKey(ScoredPropertyName) && ScoredPropertyValue.Equals(x.Model.ScoredProperties[ScoredPropertyName]?.Value.Value));
						}
						else if (PropertyXName != null && !_string.IsNullOrWhiteSpace(PropertyValue))
						{
							optionVm = targetFeature.Items.Where(x => x.Model.Properties.ContainsKey(PropertyXName) && _string.Equals(x.Model.Properties[PropertyXName]?.Value.Value, PropertyValue, StringComparison.CurrentCulture));
						}

						// optionVm is a deferred query, evaluated once by Any and again by
						// foreach. With Select and two matching options A then B, SelectedItem is
						// set to A and then to B, so the last match wins.
						if (optionVm != null && optionVm.Any())
						{
							foreach (var option in optionVm)
							{
								if (Action == ActionType.Select)
								{
									targetFeature.SelectedItem = option;
									_log.D($"Constraint Setter : {TargetFeature.LocalName} - Select({targetFeature.SelectedItem.Name})");
								}
								else if (ActionType.Warn == Action)
								{
									// A Warn from a locked source feature is escalated to a full
									// disable of the option.
									var fpvm = sourceFeature as IPartViewModelBase;
									if (fpvm != null && fpvm.IsLocked)
									{
										MakeFeatureDisabled(targetFeature, option);
										_log.D($"Constraint Setter : {TargetFeature.LocalName} - Disable({ActionType.Disable.ToString()}) : Source feature is locked");
									}
									else
									{
										// Keeps an option that is already disabled from being
										// downgraded to a warning.
										if (option.WarningLevel != WarningLevelType.Disable)
										{
											// The action's own name is parsed as a
											// WarningLevelType, so this needs a level named like
											// the Warn action.
											option.WarningLevel = _enumExtension.ParseEnum<WarningLevelType>(Action.ToString(), true);
										}

										_log.D($"Constraint Setter : {TargetFeature.LocalName} - WarningLevel({Action.ToString()})");
									}
								}
								else if (ActionType.Disable == Action)
								{
									MakeFeatureDisabled(targetFeature, option);
									_log.D($"Constraint Setter : {TargetFeature.LocalName} - Disable({true})");
								}
							}
						}
						break;
					case SetterType.IsEnabled:
						// Value must parse as a boolean ("true"/"false" in any case). A null or
						// other value makes bool.Parse throw out of Apply.
						targetFeature.IsEnabled = bool.Parse(Value);
						_log.D($"Constraint Setter : {TargetFeature.LocalName} - IsEnabled({bool.Parse(Value)})");
						break;
					case SetterType.Message:
						try
						{
							// Shown only when SetMessage has recorded at least one source and one
							// target. Errors here are logged rather than thrown.
							targetFeature.IsLfpConstraintMsgVisible = targetFeature.ConstraintSources.Count > 0 && targetFeature.ConstraintTargets.Count > 0;
						}
						catch (Exception ex)
						{
							_log.E(ex);
						}

						break;
				}
				// Returning here skips the parameter branch once a feature view model has handled
				// the setter.
				return;
			}
		}

		//Parameter
		if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			var targetParamInit = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IParameterDefPartViewModel;
			if (targetParamInit != null)
			{
				// Parameters have no Option case, so Option setters do nothing to them.
				switch (Type)
				{
					case SetterType.IsEnabled:
						targetParamInit.IsEnabled = bool.Parse(Value);
						_log.D($"Constraint Setter : {TargetFeature.LocalName} - IsEnabled({bool.Parse(Value)})");
						break;
					case SetterType.Message:
						try
						{
							targetParamInit.IsLfpConstraintMsgVisible = targetParamInit.ConstraintSources.Count > 0 && targetParamInit.ConstraintTargets.Count > 0;
						}
						catch (Exception ex)
						{
							_log.E(ex);
						}

						break;
				}
			}
		}
	}
	/// <summary>
	/// Collects the "feature display name - option display name" labels this setter blocks,
	/// deduplicated by the HashSet. An empty set means nothing is blocked.
	/// </summary>
	public HashSet<string> GetLfpConstraintTargets()
	{
		var targets = new HashSet<string>();

		if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			var targetFeature = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IFeaturePartViewModel;
			if (targetFeature != null)
			{
				// Disabling a feature blocks every option except the one currently selected. For
				// example, with options Color and Gray and Color selected, this yields only "… -
				// Gray".
				if (Type == SetterType.IsEnabled && _string.Equals(Value, "False", StringComparison.OrdinalIgnoreCase)) 
				{
					foreach (var opt in targetFeature.Items.Where(opt => !_string.Equals(opt.Name.LocalName, targetFeature.SelectedItem.Model.Name.LocalName, StringComparison.CurrentCulture)))
					{
						targets.Add(targetFeature.DisplayName + " - " + opt.DisplayName);
					}
					
				}

				// Uses the same matching rules as Apply, but the explicit-name branch adds only
				// the first matching option.
				if (Type == SetterType.Option && Action == ActionType.Disable)
				{
					if (!_string.IsNullOrWhiteSpace(Value) && _string.Equals(Value, "default", StringComparison.CurrentCulture))
					{
						foreach (var optVM in targetFeature.Items.Where(x => _string.Equals(x.Model.Name.LocalName, targetFeature.InitialValue.Model.Name.LocalName, StringComparison.CurrentCulture)))
						{
							targets.Add(targetFeature.DisplayName + " - " + optVM.DisplayName);
						}
					}
					else if (!_string.IsNullOrWhiteSpace(Value))
					{
						XName optionName = PSNS.PrefixNameToXName(Value);
						var optVM = targetFeature.Items.FirstOrDefault(x => _string.Equals(x.Model.Name.LocalName, optionName.LocalName, StringComparison.CurrentCulture));
						if (optVM != null)
						{
							targets.Add(targetFeature.DisplayName + " - " + optVM.DisplayName);
						}
					}
					else if (ScoredPropertyName != null && ScoredPropertyValue != null)
					{
						foreach (var optVM in targetFeature.Items.Where(x => x.Model.ScoredProperties.ContainsKey(ScoredPropertyName) && ScoredPropertyValue.Equals(x.Model.ScoredProperties[ScoredPropertyName]?.Value.Value)))
						{
							// Takes the label from the option model's DisplayName property rather
							// than the view model, and skips options where that entry is null.
							var displayName = optVM.Model.Properties[PSNS.Psk.DisplayName];
							if (displayName != null)
							{
								targets.Add(targetFeature.DisplayName + " - " + displayName.Value.Value);

							}

						}
					}
					else if (PropertyXName != null && !_string.IsNullOrWhiteSpace(PropertyValue))
					{
						foreach (var optVM in targetFeature.Items.Where(x => x.Model.Properties.ContainsKey(PropertyXName) && _string.Equals(x.Model.Properties[PropertyXName]?.Value.Value, PropertyValue, StringComparison.CurrentCulture)))
						{
							targets.Add(targetFeature.DisplayName + " - " + optVM.DisplayName);
						}
					}
				}
			}
		}
		if(_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			// For a parameter only its own display name is added, and only when the setter
			// disables it.
			var targetParamInit = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IParameterDefPartViewModel;
			if (targetParamInit != null)
			{
				if (Type == SetterType.IsEnabled && _string.Equals(Value, "False", StringComparison.OrdinalIgnoreCase))
				{
					targets.Add(targetParamInit.DisplayName);
				}
			}
		}

		return targets;
	}
	/// <summary>
	/// Only Message setters record anything. Both lists are merged without duplicates and existing
	/// entries are kept, so repeated calls accumulate labels.
	/// </summary>
	public void SetMessage(List<string> sources, List<string> targets)
	{
		if (Type != SetterType.Message)
		{
			return;
		}
		//Feature
		if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			var targetFeature = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IFeaturePartViewModel;
			if (targetFeature != null)
			{
				sources.ForEach(item =>
				{
					if (!targetFeature.ConstraintSources.Contains(item))
					{
						targetFeature.ConstraintSources.Add(item);
					}
				});
				targets.ForEach(item =>
				{
					if (!targetFeature.ConstraintTargets.Contains(item))
					{
						targetFeature.ConstraintTargets.Add(item);
					}
				});
				// Returning here skips the parameter branch once a feature view model took the
				// labels.
				return;
			}
		}
		//Parameter
		if (_linearizedFeaturePartVmDictionary.FeatureDictionary.ContainsKey(TargetFeature))
		{
			var targetParamInit = _linearizedFeaturePartVmDictionary.FeatureDictionary[TargetFeature] as IParameterDefPartViewModel;
			if (targetParamInit != null)
			{
				sources.ForEach(item =>
				{
					if (!targetParamInit.ConstraintSources.Contains(item))
					{
						targetParamInit.ConstraintSources.Add(item);
					}
				});
				targets.ForEach(item =>
				{
					if (!targetParamInit.ConstraintTargets.Contains(item))
					{
						targetParamInit.ConstraintTargets.Add(item);
					}
				});
			}
		}
	}

	/// <summary>
	/// Marks the option as disabled both by warning level and by IsEnabled, then moves the
	/// selection away if the disabled option was selected.
	/// </summary>
	private void MakeFeatureDisabled(IFeaturePartViewModel targetFeature, IOptionPartViewModel targetOption)
	{
		targetOption.WarningLevel = _enumExtension.ParseEnum<WarningLevelType>(ActionType.Disable.ToString(), true);
		targetOption.IsEnabled = false;

		if (targetOption.Name == targetFeature.SelectedItem.Name)
		{
			// The replacement comes from the default preset's feature with the same name: its
			// first option is selected if the target has a matching item. If the preset has no
			// such feature, or FeatureModels is null, the selection returns to InitialValue. If a
			// preset feature exists but no item matches, the disabled option stays selected.
			var featuresListWithOption = _presetManager.DefaultPreset.FeatureModels?.Where(f => targetFeature.Name == f.Value.Name).ToList();
			if (featuresListWithOption != null && featuresListWithOption.Count != 0)
			{
				var feature = featuresListWithOption.First().Value;
				var potentialNewSelectedItems = targetFeature.Items.Where(item => item.Name == feature.Options.First().Name).ToList();
				if (potentialNewSelectedItems != null && potentialNewSelectedItems.Count != 0)
				{
					targetFeature.SelectedItem = potentialNewSelectedItems.First();
				}
			}
			else
			{
				targetFeature.SelectedItem = targetFeature.InitialValue;
			}
		}

	}

}
