/*
 * Drives the print quality choice for the JobUserResolution feature and keeps the page resolution
 * in step with it. At construction it takes the quality feature from the composition model and
 * sorts its options into a fixed order. When an input bin feature exists, it also reads a
 * per-printer XML file into a table keyed by media category and quality. Each quality change, and
 * each property change on the input bin feature, runs SetResolution, which looks the current pair
 * up in that table and selects the matching PageResolution option. Three reused summary items
 * report how the quality differs from its initial value and from the default preset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using IXVEVO.PSA.PrintSchema.Namespaces;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.SharedLib.Model.Interfaces;
using RalbeTia;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using XmlDocument = Windows.Data.Xml.Dom.XmlDocument;
using XmlDocumentFragment = Windows.Data.Xml.Dom.XmlDocumentFragment;
using XmlElement = Windows.Data.Xml.Dom.XmlElement;
using IXmlNode = Windows.Data.Xml.Dom.IXmlNode;
using XmlNamedNodeMap = Windows.Data.Xml.Dom.XmlNamedNodeMap;
using XmlNodeList = Windows.Data.Xml.Dom.XmlNodeList;


namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class PrintQualityComponentVM : ComponentViewModel, ISimpleComboComponentVM, ISummarizable, IHasMoreOption
    {
        private readonly ICommand _MoreOptionButtonClicked;
        private IFeaturePartViewModel? _Part;

        private readonly List<IComponentViewModel> _MoreOptions = new List<IComponentViewModel>();

        private readonly ISummaryItem _DetailSummaryItem;
        private readonly ISummaryItem _ChangeSummaryItem;
        private readonly ISummaryItem _SaveSummaryItem;
        private string? _Description;
        private readonly IQueueHelper _queue;
        /// <summary>
        /// MediaTypeInfo feature node read from the DPB file. It stays null when the file or node
        /// is missing, and then SetResolution finds no paper option and changes nothing.
        /// </summary>
        private Windows.Data.Xml.Dom.IXmlNode _Papers;
        private readonly IFileSystemManager _fileMan;
        private readonly IPathWrapper _path;
        private readonly IXmlManager _xmlManager;
        /// <summary>
        /// Maps (media category, quality local name) to a resolution option's local name, e.g.
        /// ("Photo", "High") → "R2". Only GetPrintModes fills it, and when two conditions give the
        /// same key the first one is kept.
        /// </summary>
        private Dictionary<KeyValuePair<string, string>, string> _LFPPrintModes = new Dictionary<KeyValuePair<string, string>, string>();
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;
        private readonly IDeviceTabModel _deviceTabModel;

        public PrintQualityComponentVM(string groupName,
                                       IDeviceTabModel? deviceTabModel,
                                       DCALib.ViewModel.IMainWindowViewModel mainWindowViewModel,
                                       ICompositionModel compositionModel,
                                       IPresetManager presetManager,
                                       IGPDStringDictionary gpdStringDictionary,
                                       IQueueHelper queue, IPSALogger logger, IStringWrapper stringWrapper, IFileSystemManager fileman, IPathWrapper path, IXmlManager xmlManager)
            : base(groupName, gpdStringDictionary, logger, stringWrapper)
        {
            this._compositionModel = compositionModel;
            this._presetManager = presetManager;
            this._deviceTabModel = deviceTabModel;

            _fileMan = fileman;
            this._path = path;
            _queue = queue;
            _xmlManager = xmlManager;

            // Part stays null when the composition has no JobUserResolution feature, and the
            // automation ID then falls back to the fixed feature name.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Ns0000.JobUserResolution))
            {
                Part = _compositionModel.DicPartViewModel.FeatureDictionary[Ns0000.JobUserResolution];
            }

            if (Part != null)
            {
                Part.SelectionChanged += Part_SelectionChanged;

                _AutomationID = CreateAutomationID(ViewModelType.Component, Part.Name.LocalName);
            }
            else
            {
                _AutomationID = CreateAutomationID(ViewModelType.Component, "JobUserResolution");
            }

            _DisplayName = Part?.DisplayName;

            // All three summary items take the display name as it is now. Each summary getter
            // clears and refills the same instance, so a caller holding one sees it change on the
            // next call.
            _DetailSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _SaveSummaryItem = new SummaryItemViewModel2(DisplayName, this);
            _ChangeSummaryItem = new SummaryItemViewModel2(DisplayName, this);

            _Description = "";

            // The click copies MoreOptions into a new collection, so items added to the list
            // afterwards do not reach the collection already handed to the main window.
            _MoreOptionButtonClicked =
                new RelayCommand(null,
                                 x =>
                                 {
                                     mainWindowViewModel.MoreOptionViewModel =
                                         new ObservableCollection<IComponentViewModel>(MoreOptions);
                                 }
                                );

            // The print mode table is only built when an input bin feature exists. SetResolution
            // checks for that feature itself and does nothing without it.
            if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Psk.PageInputBin))
            {
                // This is PropertyChanged, not a selection event, so a change to any property of
                // the input bin feature re-runs SetResolution.
                _compositionModel.DicPartViewModel.FeatureDictionary[Psk.PageInputBin].PropertyChanged += this.InputBinOnSelectionChanged;

                GetPrintModes();
            }
            
            // ReorderItems reads Part.Items, so it relies on Part having been found above.
            ReorderItems();
        }

        public string? Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;

                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Visibility is derived from the part and the group flag. The setter discards its value
        /// and only raises the notification so bindings re-read the getter.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return _Part != null && _Part.IsVisible && !_IsHiddenByGroup;
            }
            set
            {
                OnPropertyChanged("IsVisible");
            }
        }

        public ICommand MoreOptionButtonClicked
        {
            get
            {
                return _MoreOptionButtonClicked;
            }
        }

        public List<IComponentViewModel> MoreOptions
        {
            get
            {
                return _MoreOptions;
            }
        }

        public IFeaturePartViewModel? Part
        {
            get { return _Part; }

            set
            {
                _Part = value;

                OnPropertyChanged("Part");
            }
        }

        public override ISummaryItem ChangeSummary
        {
            get
            {
                _ChangeSummaryItem.Values.Clear();

                // The current option is listed only when it is a different item from the one the
                // part started with.
                if (Part.InitialValue != Part.SelectedItem)
                {
                    _ChangeSummaryItem.Values.Add(Part.SelectedItem!.DisplayName);
                }

                return _ChangeSummaryItem;
            }
        }

        public override ISummaryItem SavePresetSummary
        {
            get
            {
                _SaveSummaryItem.Values.Clear();

                // Only the first option stored in the default preset is compared with the current
                // selection, by full name. A default preset without this feature adds nothing.
                if (_presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && _presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != Part.SelectedItem.Name)
                {
                    _SaveSummaryItem.Values.Add(Part.SelectedItem!.DisplayName);
                }

                return _SaveSummaryItem;
            }
        }

        /// <summary>
        /// Lists the quality stored in the given preset when it differs from the default preset's
        /// first option. Both presets must hold the feature; otherwise the item comes back empty.
        /// </summary>
        public override ISummaryItem GetDetailPresetSummary(IPresetModel param)
        {
            _DetailSummaryItem.Values.Clear();

            if (_presetManager.DefaultPresetCopy != null && _presetManager.DefaultPresetCopy.FeatureModels.ContainsKey(Part.Name) && param.FeatureModels.ContainsKey(Part.Name))
            {
                if (_presetManager.DefaultPresetCopy.FeatureModels[Part.Name].Options[0].Name != param.FeatureModels[Part.Name].Options[0].Name)
                {
                    // The option is matched by local name only, so a namespace difference between
                    // preset and part does not matter. An unmatched name adds nothing.
                    IOptionPartViewModel? selection = Part.Items.FirstOrDefault(x => x.Name.LocalName == param.FeatureModels[Part.Name].Options[0].Name.LocalName);

                    if (selection != null)
                    {
                        _DetailSummaryItem.Values.Add(selection.DisplayName);
                    }
                }
            }

            return _DetailSummaryItem;
        }

        /// <summary>
        /// Marks JobTouchByUser as On the first time the quality moves away from the value held in
        /// PageMediaTypePrev, recording the new name there. It then re-derives the resolution.
        /// </summary>
        private void Part_SelectionChanged(object? sender, IOptionPartViewModel newvalue)
        {
            if (_compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue(Ns0000.JobTouchByUser, out var hpJobTouchByUserResolution) &&
                _compositionModel.DicPartViewModel.ParameterDictionary.TryGetValue(Ns0000.PageMediaTypePrev, out var paramPrev))
            {
                XName previousValue = PSNS.PrefixNameToXName((string)paramPrev.Value);
                // Nothing is written when JobTouchByUser has no selection or is already On, or
                // when the stored previous value equals the new option's name.
                if (hpJobTouchByUserResolution?.SelectedItem != null && hpJobTouchByUserResolution.SelectedItem.Name != Ns0000.On && previousValue != newvalue.Name)
                {
                    paramPrev.Value.AsString = newvalue.Name.ToString();
                    paramPrev.IsAppliedToTIcket = true;
                    // If the feature has no On option, the current selection is kept.
                    hpJobTouchByUserResolution.SelectedItem = hpJobTouchByUserResolution.Items.FirstOrDefault(x => x.Name == Ns0000.On) ?? hpJobTouchByUserResolution.SelectedItem;
                }
            }

            // Runs whether or not the block above applied, so every quality change re-derives the
            // resolution.
            SetResolution();

            NotifySummaryChanged(this);
        }

        private void InputBinOnSelectionChanged(object? sender, PropertyChangedEventArgs e)
        {
            SetResolution();
        }

        /// <summary>
        /// Builds _LFPPrintModes from the resolution constraint in PdlDPB.xml and keeps the
        /// MediaTypeInfo node for later lookups. A missing file, root element or constraint leaves
        /// the table empty.
        /// </summary>
        private void GetPrintModes()
        {
            string pdlDriverQueue = _deviceTabModel.SelectedPrinterDestinationModel.DisplayName;
            // The DPB folder is looked up for the queue named by the selected destination's
            // display name.
            string strFrmw_DPBFilePath = _path.Combine(this._queue.GetDPBPath(pdlDriverQueue), "PdlDPB.xml");

            if (_fileMan.Exists(strFrmw_DPBFilePath))
            {
                XmlDocument xmlDPB = new XmlDocument();
                _xmlManager.LoadXml(xmlDPB, _fileMan.ReadAllText(strFrmw_DPBFilePath, null));

                if (xmlDPB.DocumentElement != null)
                {
                    var resolutionConstraint = _xmlManager.GetXmlNodeByPath(xmlDPB, "ConstraintsDefinition/Constraints/Constraint[@Feature='psk:PageResolution']");
                    _Papers = _xmlManager.GetXmlNodeByPath(xmlDPB, "FeaturesDefinition/Feature[@name='MediaTypeInfo']");

                    if (resolutionConstraint != null)
                    {
                        foreach (XmlElement condition in _xmlManager.GetNodes(resolutionConstraint, "Conditions/Condition"))
                        {
                            var operands = condition.SelectNodes("Operation/Operand");
                            string strPaperType = string.Empty;
                            string strQualityValue = string.Empty;
                            // The resolution comes from the Value attribute of the Select setter.
                            // It is null when that setter or attribute is absent, which sends the
                            // condition to the error log below.
                            string strResolution = condition.SelectSingleNode("Setters/Setter[@Type='Option' and @Action='Select']")?.Attributes.FirstOrDefault(x => x.NodeName.Equals("Value"))?.NodeValue?.ToString();

                            // If several operands name the same feature, the last one wins.
                            foreach (XmlElement operand in operands)
                            {
                                var strFeatureName = operand.GetAttribute("Feature");
                                var strOption = operand.GetAttribute("Option");
                                if (_stringWrapper.Equals(strFeatureName, "psk:PageMediaType", StringComparison.CurrentCulture))
                                {
                                    strPaperType = operand.SelectSingleNode("Property")?.InnerText;
                                }

                                if (_stringWrapper.Equals(strFeatureName, "hp:JobUserResolution", StringComparison.CurrentCulture))
                                {
                                    // Only the local name is kept, so keys compare directly with
                                    // Part.SelectedItem.Name.LocalName in SetResolution.
                                    strQualityValue = PSNS.PrefixNameToXName(strOption).LocalName;
                                }
                            }
                            if (!_stringWrapper.IsNullOrEmpty(strPaperType) && !_stringWrapper.IsNullOrEmpty(strQualityValue) && !_stringWrapper.IsNullOrEmpty(strResolution))
                            {
                                KeyValuePair<string, string> keyValuePair = new KeyValuePair<string, string>(strPaperType, strQualityValue);
                                string strValue = PSNS.PrefixNameToXName(strResolution)?.LocalName;
                                // A key already present, or a resolution whose local name is
                                // empty, is logged and skipped, so the earlier entry stays.
                                if (_LFPPrintModes.ContainsKey(keyValuePair) || _stringWrapper.IsNullOrEmpty(strValue))
                                {
                                    _log.E("Resolution constraint couldn't be added. Paper " + (strPaperType ?? string.Empty) + ". Quality " + strQualityValue + ". Resolution " + (strResolution ?? string.Empty));
                                }
                                else
                                {
                                    _LFPPrintModes.Add(keyValuePair, strValue);
                                }
                            }
                            else
                            {
                                _log.E("Resolution constraint couldn't be added. Paper " + (strPaperType ?? string.Empty) + ". Quality " + strQualityValue + ". Resolution " + (strResolution ?? string.Empty));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chains input bin → media type → print mode category → (category, quality) → resolution
        /// option. A miss at any step leaves PageResolution as it is.
        /// </summary>
        private void SetResolution()
        {
            if (!_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(Psk.PageInputBin))
            {
                return;
            }
            var resolutionComboVM = _compositionModel.DicPartViewModel.FeatureDictionary[Psk.PageInputBin].SelectedItem;
            var jobUserResolutionComboVM = Part.SelectedItem;
            // Assumes PageResolution is present whenever the input bin feature is.
            var sourceIP = _compositionModel.DicPartViewModel.FeatureDictionary[Psk.PageResolution];
            // Used when the selected bin has no mediaType property or the property is empty.
            string paper = "psk:AutoSelect";
            if (resolutionComboVM.Model.Properties.ContainsKey(Psk12.mediaType))
            {
                if (!_stringWrapper.IsNullOrEmpty((string)resolutionComboVM.Model.Properties[Psk12.mediaType].Value.Value))
                {
                    paper = (string)resolutionComboVM.Model.Properties[Psk12.mediaType].Value.Value;
                }
            }
            // Option names in the DPB file use the "hp" prefix, so e.g. "ns0000:Glossy" is looked
            // up as "hp:Glossy". A default "psk:AutoSelect" passes through unchanged.
            var _option = this._Papers?.SelectSingleNode($"Option[@name = '{_stringWrapper.Replace(paper, "ns0000", "hp", StringComparison.CurrentCulture)}']");
            if (_option != null)
            {
                var _printModeCat = _option.SelectSingleNode("Property[@name = 'hp:PrintModeCategory']");
                if (_printModeCat != null)
                {
                    var keyValuePair = new KeyValuePair<string, string>(_printModeCat.InnerText, jobUserResolutionComboVM.Name.LocalName);
                    // A pair missing from the table, or a resolution name with no matching item,
                    // keeps the current resolution.
                    if (_LFPPrintModes.TryGetValue(keyValuePair, out var value))
                    {
                        var optionToSelect = sourceIP.Items.FirstOrDefault(x => _stringWrapper.Equals(x.Name.LocalName, value, StringComparison.CurrentCulture));
                        if (optionToSelect != null)
                        {
                            sourceIP.SelectedItem = optionToSelect;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders quality options from Economode to Max. Names not in the list sort last with
        /// int.MaxValue, and because OrderBy is stable they keep their relative order. E.g. [Max,
        /// Custom, Draft] becomes [Draft, Max, Custom].
        /// </summary>
        private void ReorderItems()
        {
            List<string> sortingOrder = new List<string> { "Economode", "Draft", "Normal", "High", "MorePasses", "Max" };
            List<IOptionPartViewModel> sortedList = Part.Items
                .OrderBy(x =>
                {
                    int index = sortingOrder.IndexOf(x.Name.LocalName);
                    return index != -1 ? index : int.MaxValue;
                }).ToList();
            // The sorted list replaces the collection rather than moving items within it.
            Part.Items = new ObservableCollection<IOptionPartViewModel>(sortedList);
        }
    }
}
