/*
 * Presents the page color adjustments feature part as a combo list to which the user can add
 * custom L/R/G/B options and from which they can delete them. The constructor looks up the part
 * and wires selection changes to summary notifications, then marks every item after the first as
 * deletable. The Add button opens a popup. On save, the four slider values become a Print Schema
 * option element, which is added to the part and selected, and an Option element with L, R, G and
 * B attributes is appended to the queue's persistence document. Deleting removes the item, parses
 * the four values back out of its name, removes the first matching persisted element and saves.
 * After each save or delete, the Add button is enabled only while the part holds fewer than ten
 * items.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.DCALib.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Windows.Data.Xml.Dom;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using PSNS = IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;
/// <summary>
/// Class is responsible for exposing  of PageColorAdjustments as combo base control feature
/// it implements <see cref="IComponentViewModel"/>
/// </summary>
public class ColorAdjustmentsComponent : ComponentViewModel, ISimpleComboItemAddableComponentVM
{
    #region Fields

    private string _description;
    private IFeaturePartViewModel _part;
    private readonly ISummaryItem _changeSummaryItem;
    private readonly ISummaryItem _detailSummaryItem;
    private readonly ISummaryItem _saveSummaryItem;
    private readonly IPresetManager _presetManager;
    private readonly IPopupManager _popupManager;
    private readonly ILocalizationHelper _localization;
    private readonly IPersistenceManager _persistenceManager;
    private readonly IInt32Wrapper _int;
    private readonly string _tooManyElements;
    private readonly string _queueName;
    private readonly string _hpPrefix;
    private bool _isDropdownOpen;
    private bool _addCustomButtonEnabled;
    #endregion

    #region Constructor and destructor

    /// <summary>
    /// Parameterized constructor
    /// </summary>
    /// <param name="groupName">Name of the group</param>
    /// <param name="compositionModel">Instance of <see cref="ICompositionModel"/></param>
    /// <param name="logger">Instance of <see cref="RalbeTia.IPSALogger"/></param>
    public ColorAdjustmentsComponent(string groupName, IMainWindowViewModel mainWindowViewModel, ICompositionModel compositionModel, IPresetManager presetManager, IGPDStringDictionary gpdStringDictionary, RalbeTia.IPSALogger logger, IStringWrapper stringWrapper, IPopupManager popupManager, ILocalizationHelper localization, IPersistenceManager persistenceManager, IInt32Wrapper i) :
                                      base(groupName, gpdStringDictionary, logger, stringWrapper)
    {
        // Everything below dereferences _part, so a missing PageColorAdjustments entry stops
        // construction with an ArgumentException instead of failing later.
        if (!compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(PSNS.Ns0000.PageColorAdjustments, out _part))
            throw new ArgumentException("Part not found in FeatureDictionary.");
        _presetManager = presetManager;
        _popupManager = popupManager;
        _localization = localization;
        _persistenceManager = persistenceManager;
        _int = i;

        _queueName = compositionModel.PrinterExtensionArgs.QueueName;
        // The prefix mapped to this namespace in the capability XML is later prepended to each
        // custom option name, so new options are qualified the same way the capabilities are.
        _hpPrefix = compositionModel.PrinterExtensionArgs.PrinterCapabilityXml.GetPrefixOfNamespace(PSNS.Ns0000.Namespace);

        Part.IsVisible = true;
        Part.IsAppliedToTIcket = true;
        // Any selection change, including the selection of a newly saved option, reaches
        // NotifySummaryChanged through this handler.
        Part.SelectionChanged += Part_SelectionChanged;
        _DisplayName = _gpdStringDictionary.GetString("IDS_PAGECOLORADJUSTMENTS");
        // Three separate summary items are kept because each summary getter clears its own Values
        // before refilling it, and a shared item would have one summary wipe another.
        _detailSummaryItem = new SummaryItemViewModel2(_DisplayName, this);
        _saveSummaryItem = new SummaryItemViewModel2(_DisplayName, this);
        _changeSummaryItem = new SummaryItemViewModel2(_DisplayName, this);
        _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);

        MoreOptionButtonClicked = new RelayCommand(null, x => mainWindowViewModel.MoreOptionViewModel = new ObservableCollection<IComponentViewModel>(MoreOptions));
        
        AddButtonName = $"+ {_gpdStringDictionary.GetString(PSNS.Ns0000.IDS_CUSTOM.LocalName)}";
        AddCustomAutomationID = "Option.AddColorAdjustmentButton";
        // The button starts enabled here so that InitItems, which runs last, can turn it off when
        // the part already holds ten or more items.
        AddCustomButtonEnabled = true;
        AddCustomButtonVisible = true;
        _tooManyElements = _gpdStringDictionary.GetString("IDS_PAGECOLORADJUSTMENTS_TOOMANYOPTIONS_TOOLTIP");
        AddButtonCommand = new RelayCommand(null, x => ShowPopup());
        // This must run after _tooManyElements is loaded, because InitItems assigns that text as
        // the Add button tooltip.
        InitItems();
    }
    #endregion

    #region Public Properties

    public bool AddButtonEnabled { get; set; }
    /// <summary>
    /// The limit rule is count below ten. It is recomputed after each save and delete, and it is
    /// forced false while the popup is open.
    /// </summary>
    public bool AddCustomButtonEnabled
    {
        get => _addCustomButtonEnabled;
        set 
        { 
            _addCustomButtonEnabled = value; 
            OnPropertyChanged(nameof(AddCustomButtonEnabled));
        }
    }
    public bool AddButtonVisible { get; }
    public bool AddCustomButtonVisible { get; }
    public List<IComponentViewModel> MoreOptions { get; } = [];
    public ICommand AddButtonCommand { get; }
    public string AddButtonName { get; }
    public string AddCustomAutomationID { get; }
    public string AddButtonToolTip { get; private set; }
    public string Description
    {
        get => _description;
        set
        {
            _description = value;
            OnPropertyChanged(nameof(Description));
        }
    }

    /// <summary>
    /// Field indicating whether the control is visible or not
    /// </summary>
    public override bool IsVisible
    {
        // Visibility requires both the part to be visible and the group not to hide it. The setter
        // only writes the part flag, so a group-hidden component stays hidden.
        get => _part.IsVisible && !_IsHiddenByGroup;
        set
        {
            _part.IsVisible = value;
            OnPropertyChanged(nameof(IsVisible));
        }
    }

    /// <summary>
    /// Command to be executed when more option button is clicked
    /// </summary>
    public ICommand MoreOptionButtonClicked { get; }

    /// <summary>
    /// Property to expose FeatureVM object
    /// </summary>
    public IFeaturePartViewModel Part
    {
        get => _part;
        set
        {
            _part = value;
            OnPropertyChanged(nameof(Part));
        }
    }

    #region Summary Properties

    public override ISummaryItem ChangeSummary
    {
        get
        {
            // The summary is rebuilt on every read. The selected display name is added only when
            // the selection differs by reference from the part's initial value, so an unchanged
            // selection yields an empty list.
            _changeSummaryItem.Values.Clear();
            if (Part.InitialValue != Part.SelectedItem)
            {
                _changeSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
            }
            return _changeSummaryItem;
        }
    }
    public override ISummaryItem SavePresetSummary
    {
        get
        {
            _saveSummaryItem.Values.Clear();
            // The selected name is listed only when the default preset copy has at least one
            // option for this feature and that first option's local name differs from the selected
            // item's local name. The comparison is culture-sensitive, and if the default preset
            // copy is missing the summary stays empty.
            if (_presetManager.DefaultPresetCopy != null &&
                _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
                _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options.Count > 0 &&
                !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName, Part.SelectedItem.Name.LocalName, StringComparison.CurrentCulture))
            {
                _saveSummaryItem.Values.Add(Part.SelectedItem.DisplayName);
            }
            return _saveSummaryItem;
        }
    }
    public bool IsDropdownOpen
    {
        get => _isDropdownOpen;
        set
        {
            // The equality guard avoids a redundant notification and a redundant loop. When the
            // state does change, it is pushed to every item so each item knows whether the list is
            // open.
            if (_isDropdownOpen != value)
            {
                _isDropdownOpen = value;
                foreach (var item in Part.Items)
                {
                    item.IsDropdownOpen = value;
                }
                OnPropertyChanged(nameof(IsDropdownOpen));
            }
        }
    }

    /// <summary>
    /// Method to create detail preset summary
    /// </summary>
    /// <param name="param">Instance of preset summary</param>
    /// <returns>Instance of SummaryItem</returns>
    public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
    {
        // The default preset's first option is compared with the given preset's first option. When
        // they differ, the display name of the part item whose local name matches the preset's
        // option is listed. If no item matches, the summary stays empty.
        _detailSummaryItem.Values.Clear();
        if (_presetManager.DefaultPresetCopy != null &&
            _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) &&
            param.FeatureModels.ContainsKey(Part.Name) &&
            !_stringWrapper.Equals(_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name.LocalName, param.FeatureModels[Part.Name].Options[0].Name.LocalName, StringComparison.CurrentCulture))
        {
            var tempItem = Part.Items.FirstOrDefault(x => _stringWrapper.Equals(x.Name.LocalName, param.FeatureModels[Part.Name].Options[0].Name.LocalName, StringComparison.CurrentCulture));
            if (tempItem != null)
                _detailSummaryItem.Values.Add(tempItem.DisplayName);
        }
        return _detailSummaryItem;
    }

    #endregion

    #endregion

    #region Private Methods

    private void Part_SelectionChanged(object sender, IOptionPartViewModel newValue)
    {
        // NotifySummaryChanged raises SummaryChanged and also refreshes the preset buttons.
        NotifySummaryChanged(this);
    }

    private void ShowPopup()
    {
        // Disable the Add button when the popup opens
        AddCustomButtonEnabled = false;

        // The popup receives this component. Its close command navigates back with false and
        // re-enables the Add button, which mirrors the cancel command below.
        UIColorAdjustmentsPopupVM popupVM = new(_log, this, _popupManager, _gpdStringDictionary, _stringWrapper)
        {
            CloseCommand = new RelayCommand(null, x =>
            {
                _popupManager.GlobalPopupServices.ModalService.GoBackward(false);
                // Re-enable the Add button
                AddCustomButtonEnabled = true;
            })
        };

        // A duplicated option makes the click a no-op and leaves the popup open. Otherwise the
        // option is added and persisted, the modal closes with true, and the limit is re-checked:
        // with 9 items before saving, the count becomes 10 and the button stays disabled.
        FeaturePopupCommand saveButton = new(PSNS.Ns0000.IDS_SAVE.LocalName, new RelayCommand(null, x =>
        {
            if (popupVM.IsOptionDuplicated)
                return;

            AddOption(popupVM);
            _popupManager.GlobalPopupServices.ModalService.GoBackward(true);
            AddCustomButtonEnabled = Part.Items.Count < 10;
        }), true, _gpdStringDictionary)
        {
            IsEnabled = false,
            ToolTip = _gpdStringDictionary.GetString("IDS_PAGECOLORADJUSTMENTS_DUPLICATEDOPTION_TOOLTIP")
        };
        // Save is added first, then cancel, then reset. The save command is held in a local
        // variable so that it is built with its disabled state and duplicate tooltip before the
        // popup is shown.
        popupVM.Commands.Add(saveButton);
        popupVM.Commands.Add(new FeaturePopupCommand(PSNS.Ns0000.IDS_CANCEL.LocalName, new RelayCommand(null, x =>
        {
            _popupManager.GlobalPopupServices.ModalService.GoBackward(false);
            // Re-enable the Add button
            AddCustomButtonEnabled = true;
        }), false, _gpdStringDictionary));
        // Reset only calls popupVM.Reset. The popup stays open and the Add button stays disabled.
        popupVM.Commands.Add(new FeaturePopupCommand("IDS_RESET_BUTTON", new RelayCommand(null, x => popupVM.Reset()), false, _gpdStringDictionary));

        _popupManager.ShowPopupDialog(popupVM);
    }

    private void InitItems()
    {
        // With no items, the method returns early and the button keeps the enabled state set in
        // the constructor.
        if(_part?.Items is null)
            return;

        // The Add button is limited here at start-up and again after each save or delete. At ten or more items it is turned off
        // and shows the "too many options" tooltip.
        if (_part.Items.Count >= 10)
        {
            AddCustomButtonEnabled = false;
            AddButtonToolTip = _tooManyElements;
        }

        // The first item is never deletable. For items [first, A, B], only A and B get CanDelete
        // and the delete handler.
        foreach (var item in Part.Items.Skip(1))
        {
            item.CanDelete = true;
            item.DeleteOptionEvent += ItemOnDeleteOptionEvent;
        }
    }

    private void ItemOnDeleteOptionEvent(IOptionPartViewModel option)
    {
        // The item is removed from the list first so that the count check below sees the new size.
        // The dropdown is closed before the persisted copy is removed.
        Part.RemoveItem(option);
        AddCustomButtonEnabled = Part.Items.Count < 10;
        IsDropdownOpen = false;
        RemoveFromPersistence(option);
        // Unsubscribing lets the removed option release its reference to this component.
        option.DeleteOptionEvent -= ItemOnDeleteOptionEvent;
    }

    private void AddOption(IUIColorAdjustmentsPopupVM popupVM)
    {
        // The same XElement shape the capabilities use is wrapped in an OptionModel and an
        // OptionPartViewModel. The new option is made deletable, subscribed to the delete handler,
        // appended, and selected.
        XElement optionXElement = CreateXElement(popupVM);

        OptionPartViewModel newOption = new(new PrintSchema.OptionModel(_log, optionXElement), false, _gpdStringDictionary, _localization, _stringWrapper, _log)
        {
            CanDelete = true
        };
        newOption.DeleteOptionEvent += ItemOnDeleteOptionEvent;
        
        Part.Items.Add(newOption);
        Part.SelectedItem = newOption;
        
        // Persistence happens after the UI list is updated, so a failure while saving leaves the
        // option visible but not stored.
        SaveNewOptionPersistence(popupVM);

    }

    private void SaveNewOptionPersistence(IUIColorAdjustmentsPopupVM popupVM)
    {
        // The persistence document is per print queue. Slider values are written unpadded through
        // ToString, so L=5 is stored as "5".
        XmlDocument xmlDoc = _persistenceManager[_queueName];
        XmlElement optionElement = xmlDoc.CreateElement("Option");
        optionElement.SetAttribute("L", popupVM.LightnessSliderValue.ToString());
        optionElement.SetAttribute("R", popupVM.RedSliderValue.ToString());
        optionElement.SetAttribute("G", popupVM.GreenSliderValue.ToString());
        optionElement.SetAttribute("B", popupVM.BlueSliderValue.ToString());

        // The option is appended under the ColorAdjustments feature node, and then the whole
        // document is saved back for the queue.
        IXmlNode parentNode = _persistenceManager.GetFeaturePersistenceNode(xmlDoc, "ColorAdjustments");
        parentNode.AppendChild(optionElement);
        _persistenceManager.Save(_queueName, xmlDoc);
    }

    private XElement CreateXElement(IUIColorAdjustmentsPopupVM popupVM)
    {
        // D2 pads each value to at least two digits. For example, L=5, R=12, G=0, B=100 gives
        // "L05R12G00B100" as the name and "L:5 R:12 G:0 B:100" as the display text.
        string constrainedValue = _stringWrapper.Format("L{0:D2}R{1:D2}G{2:D2}B{3:D2}", popupVM.LightnessSliderValue, popupVM.RedSliderValue, popupVM.GreenSliderValue, popupVM.BlueSliderValue);
        string nameValue = _stringWrapper.Format("L:{0:D} R:{1:D} G:{2:D} B:{3:D}", popupVM.LightnessSliderValue, popupVM.RedSliderValue, popupVM.GreenSliderValue, popupVM.BlueSliderValue);

        XAttribute psfAttr = new(XNamespace.Xmlns + "psf", PSNS.Psf.Namespace);
        // The option name is "<prefix>:L05R12G00B100". Its local part is what
        // RemoveFromPersistence later splits apart.
        XAttribute nameAttr = new(XName.Get("name"), _hpPrefix + ":" + constrainedValue);
        XAttribute constrainedAttr = new(XName.Get("constrained"), "psk:None");
        XElement displayNameElement = CreateProperty("psk:DisplayName", "xsd:string", nameValue, false);

        // The element is a psf:Option carrying the constrained and name attributes, a psf
        // namespace declaration, and a psk:DisplayName property as its child.
        return new(PSNS.Psf.Option, constrainedAttr, nameAttr, psfAttr, displayNameElement);
    }

    /// <summary>
    /// Builds a psf:Property, or a psf:ScoredProperty when isScored is true, with a name attribute
    /// and a psf:Value child. The child declares the xsi namespace and is typed through xsi:type.
    /// </summary>
    private XElement CreateProperty(string name, string type, string value, bool isScored)
    {
        XAttribute xsi = new(XNamespace.Xmlns + "xsi", PSNS.Xsi.Namespace);
        XElement valueElement = new(PSNS.Psf.Value, new XAttribute(PSNS.Xsi.Type, type), xsi, value);
        return new(isScored ? PSNS.Psf.ScoredProperty : PSNS.Psf.Property, new XAttribute("name", name), valueElement);
    }

    private void RemoveFromPersistence(IOptionPartViewModel option)
    {
        string[] split = ["L", "R", "G", "B"];
        // Splitting the local name on the letters L, R, G and B turns "L05R12G00B100" into
        // ["05","12","00","100"]. Any name that does not yield exactly four parts returns early
        // and leaves persistence untouched.
        var optionVal = _stringWrapper.Split(option.Name.LocalName, split, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (optionVal.Length != split.Length) return;

        // If any part is not an integer, the method returns before the document is loaded or
        // saved.
        if (!_int.TryParse(optionVal[0], out int removeL) ||
            !_int.TryParse(optionVal[1], out int removeR) ||
            !_int.TryParse(optionVal[2], out int removeG) ||
            !_int.TryParse(optionVal[3], out int removeB))
            return;

        XmlDocument xmlDoc = _persistenceManager[_queueName];
        var parentNode = _persistenceManager.GetFeaturePersistenceNode(xmlDoc, "ColorAdjustments");
        var options = parentNode?.ChildNodes;

        if (options == null)
            return;

        // The child nodes are copied to a list first, because RemoveChild alters the live
        // ChildNodes collection being iterated.
        var optionsList = parentNode.ChildNodes.ToList();
        foreach (var item in optionsList)
        {
            string l = item?.Attributes?.GetNamedItem("L")?.InnerText;
            string r = item?.Attributes?.GetNamedItem("R")?.InnerText;
            string g = item?.Attributes?.GetNamedItem("G")?.InnerText;
            string b = item?.Attributes?.GetNamedItem("B")?.InnerText;

            // Values are compared as integers, so the name part "05" matches the persisted "5".
            // Only the first matching element is removed, so with two identical persisted entries
            // a single delete removes one of them.
            if (_int.TryParse(l, out int curL) && curL == removeL &&
                _int.TryParse(r, out int curR) && curR == removeR &&
                _int.TryParse(g, out int curG) && curG == removeG &&
                _int.TryParse(b, out int curB) && curB == removeB)
            {
                parentNode.RemoveChild(item);
                break;
            }
        }

        // The document is saved even when no element matched.
        _persistenceManager.Save(_queueName, xmlDoc);
    }
    #endregion
}
