/*
 * Builds a checkable list of paper-size families from the "PaperSizes" component. Each checkbox
 * starts from the persisted setting when one exists, and from the source option otherwise.
 * Toggling any checkbox runs ApplyChanges, which sends the list back to the paper-size component.
 * It also enables that component's add-custom button only when the custom family is checked, and
 * saves every family's state. The family that holds the currently selected paper size is disabled,
 * and this is recomputed through a SelectionChanged subscription made in the constructor. The
 * summaries report how many families are checked.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
	public sealed class FamilyFilteringComponentVM : ComponentViewModel, IFamilyFilteringComponentVM
	{
		// ###############################################################################
		//
		#region constructor
		//
		public FamilyFilteringComponentVM(string groupname, IComponentViewModelDictionary componentViewModelDictionary, ISettingsPopupModel settingsPopupModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, ILocalizationHelper localizationHelper, IPSALogger log, IStringWrapper stringWrapper) : base(groupname, gpdStringDictionary, log, stringWrapper)
		{
			// Key used for every lookup of the paper-size component in the shared dictionary.
			_PaperSize = "PaperSizes";

			_componentViewModelDictionary = componentViewModelDictionary ?? throw new ArgumentNullException(nameof(componentViewModelDictionary));
			_settingsPopupModel = settingsPopupModel ?? throw new ArgumentNullException(nameof(settingsPopupModel));
			_presetManager = presetManager;
			_localizationHelper = localizationHelper;

			_AutomationID = base.CreateAutomationID(ViewModelType.Component, "FamilyFiltering");

			this._DisplayName = _gpdStringDictionary.GetString("IDS_DOCUMENT_SIZES");

			// If the entry is not a paper-size component, _Families stays null and IsVisible
			// reports false.
			if (_componentViewModelDictionary.Dictionary[_PaperSize] is IPaperSizeComponentVM paperSizeComponentVM)
			{
				var persistencyFamilies = _settingsPopupModel.GetPaperFamilyPersistency();

				this._Families = new List<IOptionSelectedPartViewModel>();
				paperSizeComponentVM.Families.ForEach(opt =>
				{
					// A persisted state keyed by the source option's AutomationID wins, so a
					// family stored as false stays unchecked even when the source option is
					// selected.
					bool persistencyChecked = persistencyFamilies.ContainsKey(opt.AutomationID) ?
						persistencyFamilies[opt.AutomationID]
						:
						opt.IsSelected;	// Keep default setting form (component dic .gpd)

					// Each family gets its own view model on the source option's model, copying
					// its enabled flag and the resolved check state.
					var vm = new OptionSelectedPartViewModel(opt.Model, _gpdStringDictionary, _localizationHelper, _stringWrapper, _log)
					{
						IsEnabled = opt.IsEnabled,
						IsSelected = persistencyChecked
					};
					// Subscribed only after the initializer has set IsSelected, so building the
					// list does not trigger ApplyChanges or persist anything.
					vm.PropertyChanged += FamilyItem_PropertyChanged;
					_Families.Add(vm);
				});

				// Must run after the list is filled, because it looks families up in _Families.
				UpdateSelectedFamilyEnabled(paperSizeComponentVM);

				// Without a part there is no selection to follow, so the disabled family is set
				// only once, by the call above.
				if (paperSizeComponentVM.Part != null)
				{
					paperSizeComponentVM.Part.SelectionChanged += PaperSize_SelectionChanged;
				}
			}

			// Three separate summary objects are needed because each summary getter clears and
			// refills only its own Values.
			_DetailSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
			_SaveSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
			_ChangeSummaryItem = new SummaryItemViewModel2(this.DisplayName, this);
		}
		#endregion


		// ###############################################################################
		#region public properties
		//
		public IList<IOptionSelectedPartViewModel> FamiliesItems
		{
			get
			{
				return _Families;
			}
		}
		#endregion


		// ###############################################################################
		#region IComponentVM
		//
		public override bool IsVisible
		{
			get
			{
				// Hidden when no family exists or when a collapsed group has hidden this
				// component.
				return (_Families != null && _Families.Count > 0) && (_IsHiddenByGroup == false);
			}
			set
			{
				// The value is ignored; raising the notification only makes bindings re-read the
				// computed getter.
				base.OnPropertyChanged(nameof(IsVisible));
			}
		}

		public override ISummaryItem ChangeSummary
		{
			get
			{
				_ChangeSummaryItem.Values.Clear();

				// For example, 3 checked families out of 5 gives "3 " followed by the localized
				// label.
				int count = _Families.Count(f => { return f.IsSelected; });//Families

				_ChangeSummaryItem.Values.Add($"{count} {_gpdStringDictionary.GetString("IDS_LFP_FAMILYFILTERING")}");

				return _ChangeSummaryItem;
			}
		}

		public override ISummaryItem SavePresetSummary
		{
			get
			{
				_SaveSummaryItem.Values.Clear();
				int count = _Families.Count(f => { return f.IsSelected; });

				_SaveSummaryItem.Values.Add($"{count} {_gpdStringDictionary.GetString("IDS_LFP_FAMILYFILTERING")}");

				return _SaveSummaryItem;
			}
		}
		#endregion


		// ###############################################################################
		#region private methods
		//
		private void PaperSize_SelectionChanged(object sender, IOptionPartViewModel newvalue)
		{
			if (_componentViewModelDictionary.Dictionary[_PaperSize] is IPaperSizeComponentVM paperSizeComponentVM)
			{
				UpdateSelectedFamilyEnabled(paperSizeComponentVM);
			}
		}

		/// <summary>
		/// Re-enables every family, then disables only the family that contains the selected paper
		/// size, so the user cannot uncheck it.
		/// </summary>
		private void UpdateSelectedFamilyEnabled(IPaperSizeComponentVM paperSizeComponent)
		{
			_Families.ForEach(opt =>
			{
				opt.IsEnabled = true;
			});

			IOptionPartViewModel optPartVM = paperSizeComponent.Part?.SelectedItem;

			// With no part or no selected size, all families stay enabled.
			if (optPartVM == null)
			{
				return;
			}

			string familyName = null;
			// Custom size have no Category and need special handle
			if (optPartVM is ICustomOptionPartViewModel)
			{
				// Custom sizes are mapped to the custom family by its name.
				familyName = PSNS.Ns0000.IDS_CUSTOM.LocalName;
			}
			else
			{
				// Other sizes are looked up by local name in the static category table; an
				// unmapped size leaves familyName null, so nothing is disabled.
				if (PaperSizeComponentVM.PaperCategories.TryGetValue(optPartVM.Model.Name.LocalName, out string paperFamilyName))
				{
					familyName = paperFamilyName;
				}
			}

			if (!_stringWrapper.IsNullOrEmpty(familyName))
			{
				// Matches on the model's local name, ignoring case.
				IOptionSelectedPartViewModel familyPartVM = _Families.FirstOrDefault(f => { return _stringWrapper.Compare(f.Model.Name.LocalName, familyName, System.StringComparison.OrdinalIgnoreCase) == 0; });
				if (familyPartVM != null)
				{
					familyPartVM.IsEnabled = false;
				}
			}
		}

		private void FamilyItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only check changes apply; the IsEnabled changes made by UpdateSelectedFamilyEnabled
			// do not re-trigger a refresh or a save.
			if (e.PropertyName == nameof(IOptionSelectedPartViewModel.IsSelected))
			{
				_log?.D("FamilyFilteringComponentVM: Family checkbox toggled, refreshing paper sizes");
				this.ApplyChanges();
			}
		}
		#endregion


		// ###############################################################################
		#region IFamilyFilteringComponentVM
		public void ApplyChanges()
		{
			// Does nothing when the paper-size component is absent.
			if (_componentViewModelDictionary.Dictionary[_PaperSize] is IPaperSizeComponentVM paperSizeComponentVM)
			{
				paperSizeComponentVM.RefreshFamilies(_Families);

				// The custom family is found by Name.LocalName using culture-sensitive comparison.
				var customFamily = _Families.FirstOrDefault(f => { return _stringWrapper.Equals(f.Name.LocalName, PSNS.Ns0000.IDS_CUSTOM.LocalName, System.StringComparison.CurrentCulture); });
				// The button is off when no custom family exists, and otherwise follows that
				// family's check state.
				paperSizeComponentVM.AddCustomButtonEnabled = customFamily == null ? false : customFamily.IsSelected;

				// Persisted so the next construction restores these states through
				// GetPaperFamilyPersistency.
				_settingsPopupModel.SetPaperFamilyPersistency(_Families);
			}
		}

		public void Initialize(IPresetViewModel presetViewModel)
		{
			_presetViewModel = presetViewModel;
		}
		#endregion


		// ###############################################################################
		#region view model
		//
		public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
		{
			// The preset argument is not read; the count always reflects the current check states.
			_DetailSummaryItem.Values.Clear();

			int count = _Families.Count(f => { return f.IsSelected; });//Families

			_DetailSummaryItem.Values.Add($"{count} {_gpdStringDictionary.GetString("IDS_LFP_FAMILYFILTERING")}");

			return _DetailSummaryItem;
		}
		#endregion


		// ###############################################################################
		//
		#region private members
		//
		private readonly IComponentViewModelDictionary _componentViewModelDictionary;
		private readonly ISettingsPopupModel _settingsPopupModel;
		private readonly IPresetManager _presetManager;
		private readonly ILocalizationHelper _localizationHelper;

		/// <summary>
		/// Stays null when the paper-size component is missing at construction.
		/// </summary>
		List<IOptionSelectedPartViewModel> _Families;
		private readonly string _PaperSize;

		ISummaryItem _DetailSummaryItem;
		ISummaryItem _ChangeSummaryItem;
		ISummaryItem _SaveSummaryItem;
		#endregion
	}
}
