/*
 * Offers a CPU or GPU rendering engine choice that is tied to the ForceSoftwareRasterization
 * printer policy value in the registry. At construction it reads that value to set InitialValue,
 * then takes the current selection from the config manager's RenderingEngine setting. When a radio
 * item becomes checked, its PropertyChanged event moves SelectedItem and raises a summary
 * notification. The change and save-preset summaries compare the selection with the initial value
 * and with the default preset. UpdateRasterizationStatus writes the registry value back only when
 * the selection differs from the initial value.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;

using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.PrintSchema;
using IXVEVO.PSA.PrintSchema.Interfaces;

using RalbeTia;

using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;

using Microsoft.Win32;

public sealed class RenderingEngineComponentVM : ComponentViewModel, IRenderingEngineComponentVM
{
    /// <summary>
    /// Fixed two-entry list: index 0 is CPU and index 1 is GPU, and the registry mapping and
    /// write-back depend on those positions.
    /// </summary>
    private readonly ObservableCollection<IRadioFeatureSimpleVM> _Items;

    private IRadioFeatureSimpleVM? _selectedItem;
    /// <summary>
    /// Item that matches the registry value read at construction, or null when the value is missing
    /// or is not an int of 0 or 1.
    /// </summary>
    private IRadioFeatureSimpleVM? _initialValue;
    private IConfigManager _configManager;
    private string _description;
    private bool _isVisible;
    private readonly IRegistry _registry;

    private readonly ISummaryItem _ChangeSummaryItem;
    private readonly ISummaryItem _DetailSummaryItem;
    private readonly ISummaryItem _SaveSummaryItem;

    private readonly IPresetManager _presetManager;

    public RenderingEngineComponentVM(
        string groupName,
        IGPDStringDictionary gpdStringDictionary,
        IPSALogger logger,
        IStringWrapper stringWrapper,
        IRegistry registry,
        IPresetManager presetManager,
        IConfigManager configManager)
        : base(groupName, gpdStringDictionary, logger, stringWrapper)
    {
        _Items = new ObservableCollection<IRadioFeatureSimpleVM>
        {
            new RadioFeatureSimpleVM(XName.Get("CPU"), _gpdStringDictionary.GetString("IDS_CPU"))
            {
                HasLabel = true,
                LabelText = _gpdStringDictionary.GetString("IDS_RECOMMENDED")
            },
            new RadioFeatureSimpleVM(XName.Get("GPU"), _gpdStringDictionary.GetString("IDS_GPU"))
        };
        _isVisible = true;

        // Subscribing each item lets a click on a radio item drive SelectedItem through
        // OnItemIsCheckedChanged.
        foreach (var f in _Items)
        {
            f.PropertyChanged += OnItemIsCheckedChanged;
        }

        _DisplayName = _gpdStringDictionary.GetString("IDS_RENDERING_ENGINE");
        _description = _gpdStringDictionary.GetString("IDS_CHOOSE_PRINT_ENGINE_INFO");

        _registry = registry;
        _presetManager = presetManager;

        _AutomationID = CreateAutomationID(ViewModelType.Component, "RenderingEngine");
        _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
        _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);

        _configManager = configManager;

        // Must run last, because it reads both _registry and _configManager.
        CheckForceRasterizationStatus();
    }

    public string Description
    {
        get => _description;
        set
        {
            _description = value;
            OnPropertyChanged(nameof(Description));
        }
    }

    public IEnumerable<IRadioFeatureSimpleVM> Items
    {
        get => _Items;
    }

    public IRadioFeatureSimpleVM? SelectedItem
    {
        get => _selectedItem;
        set
        {
            // Unchecks the old item before checking the new one, so only one item stays checked.
            // Setting IsChecked re-enters OnItemIsCheckedChanged, which returns early because
            // _selectedItem is already the new item.
            if (_selectedItem != value)
            {
                if (_selectedItem != null)
                {
                    _selectedItem.IsChecked = false;
                }
                _selectedItem = value;
                if (_selectedItem != null)
                {
                    _selectedItem.IsChecked = true;
                }

                OnPropertyChanged(nameof(SelectedItem));
            }
        }
    }

    public IRadioFeatureSimpleVM? InitialValue
    {
        get => _initialValue;
        set
        {
            _initialValue = value;
            OnPropertyChanged(nameof(InitialValue));
        }
    }

    public override bool IsVisible
    {
        // Hidden when either this component's own flag is false or its group hides it.
        get => _isVisible && !_IsHiddenByGroup;
        set
        {
            _isVisible = value;
            OnPropertyChanged(nameof(IsVisible));
        }
    }

    public override ISummaryItem ChangeSummary
    {
        get
        {
            // The same summary object is cleared and refilled on each read, so earlier readers see
            // the latest values.
            _ChangeSummaryItem.Values.Clear();

            // For example, with no registry value InitialValue is null, so whichever item is
            // selected is listed as a change.
            if (InitialValue != SelectedItem)
            {
                _ChangeSummaryItem.Values.Add(SelectedItem.DisplayName);
            }
            return _ChangeSummaryItem;
        }
    }

    public override ISummaryItem SavePresetSummary
    {
        get
        {
            _SaveSummaryItem.Values.Clear();

            // Lists the selection only when the default preset has a RenderingEngine feature whose
            // first option name differs from the selected item's name. When that feature is
            // absent, the summary stays empty.
            if (_presetManager.DefaultPresetCopy.FeatureModels.ContainsKey("RenderingEngine") && _presetManager.DefaultPresetCopy.FeatureModels["RenderingEngine"].Options[0].Name != SelectedItem.Name.AsXName)
            {
                _SaveSummaryItem.Values.Add(SelectedItem.DisplayName);
            }

            return _SaveSummaryItem;
        }
    }

    public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
    {
        // Only clears the reused item, so the detail summary never has values.
        _DetailSummaryItem.Values.Clear();

        return _DetailSummaryItem;
    }

    public bool UpdateRasterizationStatus()
    {
        try
        {
            // Writes only when the selection differs from the initial value. For example, registry
            // 0 (GPU) with CPU selected writes 1. It returns true even when nothing is written.
            if (SelectedItem != InitialValue)
            {
                int forceSoftware = SelectedItem == _Items[0] ? 1 : 0;
                _registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Policies\Microsoft\Windows NT\Printers", "ForceSoftwareRasterization", forceSoftware, RegistryValueKind.DWord);
            }
            return true;
        }
        catch (Exception ex)
        {
            // A failed write is logged and reported as false, and InitialValue is left unchanged.
            _log.E("Failed to set registry value for rendering engine selection: " + ex.Message);
            return false;
        }
    }

    private void OnItemIsCheckedChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(IRadioFeatureSimpleVM.IsChecked))
        {
            return;
        }

        // Unchecking events are ignored, so the selection only follows an item becoming checked.
        if (sender is not IRadioFeatureSimpleVM item || !item.IsChecked)
        {
            return;
        }

        // Stops the re-entry caused by the SelectedItem setter checking this same item.
        if (ReferenceEquals(item, SelectedItem))
        {
            return;
        }

        SelectedItem = item;
        NotifySummaryChanged(this);
    }

    private void CheckForceRasterizationStatus()
    {
        // Passing null as the default makes a missing value map to no initial selection. The
        // config value picks CPU only when it is exactly "CPU", and any other value selects GPU.
        object? value = _registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Policies\Microsoft\Windows NT\Printers", "ForceSoftwareRasterization", null);

        // Determine initial selection based on registry value; if missing, there is none.
        InitialValue = value switch
        {
            int forceSoftware when forceSoftware == 1 => _Items[0], // CPU
            int forceSoftware when forceSoftware == 0 => _Items[1], // GPU
            _ => null
        };

        // Select the initial model item from config manager.
        SelectedItem = _configManager.GetConfigValues().RenderingEngine == "CPU" ? _Items[0] : _Items[1];
    }
}
