/*
 * Exposes the DocumentCMYKInks print feature as a combo component shown only when the job device
 * language is PostScript. The constructor binds the feature part from the composition model's
 * feature dictionary, if there is one. It also hooks part selection changes to summary
 * notifications and builds a command that pushes MoreOptions to the main window. The summary
 * members compare the part's current or a preset's option against the part's initial value or the
 * default preset copy. They list the option's display name only when it differs, so an empty
 * Values list means the option matches.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;
public class CMYKColorComponentVM : ComponentViewModel, ISimpleComboComponentVM, IHasMoreOption
{
   #region constructors

   public CMYKColorComponentVM(string groupName, IMainWindowViewModel mainWindowViewModel, ICompositionModel compositionModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger logger, IStringWrapper stringWrapper) : base(groupName, gpdStringDictionary, logger, stringWrapper)
   {
      _compositionModel = compositionModel;
      _presetManager = presetManager;

      if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.DocumentCMYKInks))
      {
         // Part stays null when the feature is absent. The constructor still builds an automation
         // ID and summary items, but the getters below dereference Part.
         Part = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.DocumentCMYKInks];
      }

      if (Part != null)
      {
         Part.SelectionChanged += Part_SelectionChanged;
         _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);
      }
      else
      {
         // The fallback uses the same "DocumentCMYKInks" text, so the automation ID is stable even
         // without a part.
         _AutomationID = CreateAutomationID(ViewModelType.Component, "DocumentCMYKInks");
      }

      _DisplayName = Part?.DisplayName;
      _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
      _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
      _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);

      _Description = "";

      // Each run gives the main window a fresh ObservableCollection copied from MoreOptions at
      // that moment; later changes to the list need another click to show.
      _MoreOptionButtonClicked = new RelayCommand(null, (x) =>
                                                   {
                                                      mainWindowViewModel.MoreOptionViewModel = new ObservableCollection<IComponentViewModel>(MoreOptions);
                                                   });
   }

   #endregion constructors

   #region fields

   private readonly List<IComponentViewModel> _MoreOptions = [];
   private readonly ICommand _MoreOptionButtonClicked;
   private IFeaturePartViewModel _Part;
   private readonly ISummaryItem _DetailSummaryItem;
   private readonly ISummaryItem _ChangeSummaryItem;

   private readonly ISummaryItem _SaveSummaryItem;
   private readonly ICompositionModel _compositionModel;
   private readonly IPresetManager _presetManager;
   #endregion fields

   #region properties

   private string _Description;

   public string Description
   {
      get => _Description;
      set
      {
         _Description = value;
         OnPropertyChanged(nameof(Description));
      }
   }

   /// <summary>
   /// Returns true if the current language feature is set to "PS" and the component
   /// is not hidden by its group; the part's visibility follows the language.
   /// </summary>
   public override bool IsVisible
   {
      get
      {
         // Requires the JobDeviceLanguage feature to exist, or the indexer throws. Example: a
         // selected language named PS gives true; any other option gives false.
         var visible = _compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Psk.JobDeviceLanguage].SelectedItem.Name == PSNS.Ns0000.PS ? true : false;
         // Writes the computed visibility to the part as a side effect of reading, even when the
         // group hides this component; Part must be non-null here.
         Part.IsVisible = visible;
         return visible && !_IsHiddenByGroup;
      }
      set => OnPropertyChanged(nameof(IsVisible));
   }

   public ICommand MoreOptionButtonClicked => _MoreOptionButtonClicked;

   public List<IComponentViewModel> MoreOptions => _MoreOptions;

   public IFeaturePartViewModel Part
   {
      get => _Part;
      set
      {
         _Part = value;
         OnPropertyChanged(nameof(Part));
      }
   }

   #endregion properties

   private void Part_SelectionChanged(object sender, IOptionPartViewModel newvalue)
   {
      NotifySummaryChanged(this);
   }

   #region PresetImpacts

   public override ISummaryItem ChangeSummary
   {
      get
      {
         _ChangeSummaryItem.Values.Clear();
         // Compares the initial and selected option objects; only a changed selection adds the new
         // option's display name.
         if (Part.InitialValue != Part.SelectedItem)
         {
            _ChangeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
         }
         return _ChangeSummaryItem;
      }
   }
   public override ISummaryItem SavePresetSummary
   {
      get
      {
         _SaveSummaryItem.Values.Clear();
         // If the default preset copy has no entry for this feature, the summary stays empty.
         // Otherwise only its first option is compared, so Options must have at least one element.
         if (_presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name))
         {
            if (_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem.Name)
            {
               _SaveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
            }
         }
         return _SaveSummaryItem;
      }
   }

   public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
   {
      _DetailSummaryItem.Values.Clear();
      // All three conditions must hold before indexing: the default copy exists and both it and
      // the given preset contain the feature.
      if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name))
      {
         if (_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
         {
            // Example: the default has option A and the preset has B, so the summary shows B's
            // display name from Part.Items. If no part item is named B, the summary stays empty.
            IOptionPartViewModel ops = Part.Items.FirstOrDefault(x => x.Name == param.FeatureModels[Part.Name].Options[0].Name);
            if (ops != null)
               _DetailSummaryItem.Values.Add(ops.DisplayName);
         }
      }
      return _DetailSummaryItem;
   }
   #endregion PresetImpacts
}
