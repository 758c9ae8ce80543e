/*
 * Mirrors a borderless "keep scale" on/off flag held by the margin layout component, found in the
 * shared component dictionary under "MarginLayout". The constructor copies the flag from that
 * component and the IsKeepScaleChecked setter writes changes back, so the two stay in step.
 * Visibility also comes from that component: it needs a borderless-manual option among its part's
 * items. The three summaries all report the same on/off state as a localized string.
 */
using System;
using System.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;

/// <summary>
/// Controller for borderless keep scale.
/// </summary>
public sealed class BorderlessKeepScaleComponentVM : ComponentViewModel, IBorderlessKeepScaleComponentVM
{
   private bool _isKeepScaleChecked;
   public BorderlessKeepScaleComponentVM(string groupname, IComponentViewModelDictionary componentViewModelDictionary, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, IPSALogger log, IStringWrapper stringWrapper)
    : base(groupname, gpdStringDictionary, log, stringWrapper)
   {
      // Only the dictionary is null-checked; every member below reads it, so a null would
      // otherwise fail later, far from its cause.
      _componentViewModelDictionary = componentViewModelDictionary ?? throw new ArgumentNullException(nameof(componentViewModelDictionary));
      _presetManager = presetManager;
      _AutomationID = CreateAutomationID(ViewModelType.Component, "BorderlessKeepScale");
      _DisplayName = _gpdStringDictionary.GetString("IDS_BORDERLESS_KEEP_SCALING");
      // _marginsLayout is set by its field initializer before this body runs, so the key is ready
      // here. If the entry is missing or is not an IImageRadioComponentVM, the flag stays false.
      if (_componentViewModelDictionary.Dictionary.ContainsKey(_marginsLayout))
      {
         if (_componentViewModelDictionary.Dictionary[_marginsLayout] is IImageRadioComponentVM margins)
         {
            _isKeepScaleChecked = margins.IsKeepScaleSelected;
         }
      }

      // Each summary item is created once and reused; the getters below clear and refill its
      // Values on every read.
      _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
      _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
      _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
   }
   
   private readonly IComponentViewModelDictionary _componentViewModelDictionary;
   private readonly IPresetManager _presetManager;
   private readonly string _marginsLayout = "MarginLayout";

   public bool IsKeepScaleChecked
   {
      get => _isKeepScaleChecked;
      set
      {
         // Skipping equal values avoids writing to the margin component and raising
         // PropertyChanged for no change, which also stops notifications from echoing between the
         // two components.
         if (_isKeepScaleChecked != value)
         {
            _isKeepScaleChecked = value;
            if (_componentViewModelDictionary.Dictionary.ContainsKey(_marginsLayout))
            {
               if (_componentViewModelDictionary.Dictionary[_marginsLayout] is IImageRadioComponentVM margins)
               {
                  margins.IsKeepScaleSelected = value;
               }
            }

            OnPropertyChanged(nameof(IsKeepScaleChecked));
         }
      }
   }

   public override bool IsVisible
   {
      get
      {
         if (_componentViewModelDictionary.Dictionary.ContainsKey(_marginsLayout))
         {
            if (_componentViewModelDictionary.Dictionary[_marginsLayout] is IImageRadioComponentVM margins)
            {
               if (margins.Part != null)
               {
                  // Matches on local names only, using current-culture comparison through the
                  // string wrapper. Returns false when the margin component, its Part or the
                  // BorderlessManual option is absent, or when the group hides this component.
                  return margins.Part.Items.Any(opt => _stringWrapper.Equals(opt.Name.LocalName, PSNS.Ns0000.BorderlessManual.LocalName, StringComparison.CurrentCulture)) && !_IsHiddenByGroup;
               }
            }
         }

         return false;
      }
      // The assigned value is ignored; setting only raises a change notification so bindings read
      // the computed getter again.
      set => OnPropertyChanged(nameof(IsVisible));
   }

   #region PresetImpacts

   private readonly ISummaryItem _DetailSummaryItem;

   public override ISummaryItem ChangeSummary
   {
      get
      {
         // Values is cleared first so repeated reads do not pile up entries; it always ends with
         // exactly one value, on or off.
         _ChangeSummaryItem.Values.Clear();
         if (IsKeepScaleChecked)
         {
            _ChangeSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_ON"));
         }
         else
         {
            _ChangeSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_OFF"));
         }
         return _ChangeSummaryItem;
      }
   }

   private readonly ISummaryItem _ChangeSummaryItem;

   public override ISummaryItem SavePresetSummary {
      get {
         _SaveSummaryItem.Values.Clear();
         if (IsKeepScaleChecked)
         {
            _SaveSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_ON"));
         }
         else
         {
            _SaveSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_OFF"));
         }
         return _SaveSummaryItem;
      } }

   private readonly ISummaryItem _SaveSummaryItem;

   public void Initialize(IPresetViewModel presetViewModel)
   {
      // Only stores the preset view model; nothing else in this class reads it.
      _presetViewModel = presetViewModel;
   }

   public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
   {
      _DetailSummaryItem.Values.Clear();
      if (IsKeepScaleChecked)
      {
         _DetailSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_ON"));
      }
      else
      {
         _DetailSummaryItem.Values.Add(_gpdStringDictionary.GetString("IDS_OFF"));
      }
      return _DetailSummaryItem;
   }
   #endregion
}
