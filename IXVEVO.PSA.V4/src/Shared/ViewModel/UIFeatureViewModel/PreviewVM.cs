/*
 * Drives a print preview from the page features of a print settings view, and redraws the preview
 * canvas whenever any of those features changes. Initialize must run first. It stores the page and
 * canvas view models, looks up the feature view models in the composition model, subscribes to
 * their change events and draws once; UnInitialize detaches the handlers. Each redraw reads the
 * selected options into fields, derives the target page size from the scaling mode, picks or
 * measures the input bin, and then works out the rotation before the page is drawn and clipped. A
 * preview toggle, when turned on, snapshots the current feature and parameter selections into the
 * queue's persistence cache and resets them to the preset defaults; turning it off, after a
 * confirmation popup, restores them from that snapshot.
 */
namespace IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml.Linq;
    using IXVEVO.PSA.PrintSchema.Interfaces;
    using IXVEVO.PSA.PrintSchema.Namespaces;
    using IXVEVO.PSA.PrintSchema.Utils;
    using IXVEVO.PSA.V4.Shared.Model.Interfaces;
    using IXVEVO.PSA.V4.Shared.Util.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
    using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
    using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
    using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
    using RalbeTia;
    using PelbeVex.Interfaces;
    using PelbeVex.Wrappers.Interfaces;
    using Windows.Data.Xml.Dom;

    /// <summary>
    /// The size, colour and orientation properties raise no change notification. Their values are
    /// rewritten on every DrawAllPreview pass. Only PreviewToggleTooltip, IsPreviewToogleHidden and
    /// the toggle state call OnPropertyChanged.
    /// </summary>
    public class PreviewVM : ViewModelBase, IPreviewVM
    {
        private readonly IPSALogger _log;
        private readonly IGPDStringDictionary _gpdStringDictionary;
        private readonly ICompositionModel _compositionModel;
        private readonly IPresetManager _presetManager;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IClickNetComService _clickService;
        private readonly IMathWrapper _math;
        private readonly IDoubleWrapper _double;
        private readonly IStringWrapper _string;
        private readonly IVersionWrapper _version;
        /// <summary>
        /// Assigned from the event args in Initialize, together with _queueName. The snapshot and
        /// restore methods depend on both, so the toggle must not change state before Initialize
        /// has run.
        /// </summary>
        private IPersistenceManager _persistenceManager;
        private IPreviewPageVM _previewPageVm;
        private IPreviewCanvasVM _previewCanvasVm;

        /// <summary>
        /// Unwrapped fields that GetPreviewSelectedValue writes by ref. GetPageScalingValue copies
        /// the media size values into the target fields as its starting point. PageScaling starts
        /// at None, so no scaling branch runs until an option has been read.
        /// </summary>
        private string MediaSizeDisplayName = string.Empty;
        private XName PageScaling = PSNS.Psk.None;
        private XName _scaleOffsetAlignment = PSNS.Psk.Center;

        /// <summary>
        /// Feature view models resolved once in Initialize. Any of them can be null when the
        /// composition model lacks the feature. The event wiring and the read helpers skip null
        /// parts.
        /// </summary>
        private IFeaturePartViewModel _PartPageOutputColor;
        private IFeaturePartViewModel _PartPageOrientation;
        private IFeaturePartViewModel _PartPageRotate;
        private IFeaturePartViewModel _PartPageMirrorImage;
        private IFeaturePartViewModel _PartPageMediaSize;
        private IFeaturePartViewModel _PartPageScaling;
        private IFeaturePartViewModel _PartTargetMediaSize;
        private IFeaturePartViewModel _PartUsage;
        private IFeaturePartViewModel _PartScaleOffsetAlignment;
        private IFeaturePartViewModel _PartPageInputBin;
        private IFeaturePartViewModel _PartJobEnableAutoCutter;
        private IFeaturePartViewModel _PartJobEnableVerticalCutter;
        private IFeaturePartViewModel _PartJobMarginsLayout;
        private IFeaturePartViewModel _PartJobUserMargin;
        private IFeaturePartViewModel _PartJobPreview;
        private IFeaturePartViewModel _PartJobClickVersion;
        /// <summary>
        /// This is a parameter rather than a feature, so it raises ValueChanged instead of
        /// SelectionChanged and is handled by OnPreviewValueChanged.
        /// </summary>
        private IParameterDefPartViewModel _PartPageScalingScale;

        // Unique Constants
        private const string hundredthOfmm = "hundredthOfmm";

        private string _targetMediaSizeDisplayName = string.Empty;
        /// <summary>
        /// These integer dimensions use the same units as the media size scored properties. The
        /// starting values stay in place until a selected option supplies its own.
        /// </summary>
        private int _targetMediaSizeHeight = 420000;
        private int _targetMediaSizeWidth = 297000;
        /// <summary>
        /// Width and height of the input bin for the current pass. GetPageInputBin sets them to
        /// zero at the start of every pass. A zero width turns off the sheet rotation tests and the
        /// fit-to-roll resize in GetPageScalingValue.
        /// </summary>
        private double _InputBinWidth;
        private double _InputBinHeight;
        private string _queueName;
        private string _PreviewToggleTooltip = string.Empty;
        private IPopupManager _popupManager;
        private XName _color = PSNS.Psk.Grayscale;
        private int _mediaSizeHeight = 420000;
        private int _mediaSizeWidth = 297000;
        private XName _orientation = PSNS.Psk.Portrait;
        /// <summary>
        /// Holds the last version parsed from the JobClickVersion option by IsPreviewToggleEnabled
        /// or IsVirtualPrinterClickEnabled. The about popup displays it.
        /// </summary>
        private Version _clickVersion;
        private IUsbDeviceHelper _usbDeviceService;
        private bool _isUsbEnabled;
        private bool _isPreviewToogleHidden = false;

        public XName Color
        {
            get => _color;
            set => _color = value;
        }

        public int MediaSizeHeight
        {
            get => _mediaSizeHeight;
            set => _mediaSizeHeight = value;
        }

        public int MediaSizeWidth
        {
            get => _mediaSizeWidth;
            set => _mediaSizeWidth = value;
        }

        public XName Orientation
        {
            get => _orientation;
            set => _orientation = value;
        }

        public XName ScaleOffsetAlignment
        {
            get => _scaleOffsetAlignment;
            set => _scaleOffsetAlignment = value;
        }

        public string TargetMediaSizeDisplayName
        {
            get => _targetMediaSizeDisplayName;
            set => _targetMediaSizeDisplayName = value;
        }

        public IPreviewCanvasVM PreviewCanvasVM => _previewCanvasVm;

        public int TargetMediaSizeHeight
        {
            get => _targetMediaSizeHeight;
            set => _targetMediaSizeHeight = value;
        }

        public int TargetMediaSizeWidth
        {
            get => _targetMediaSizeWidth;
            set => _targetMediaSizeWidth = value;
        }

        public bool IsUsbEnabled
        {
            get => _isUsbEnabled;
            set => _isUsbEnabled = value;
        }

        /// <summary>
        /// True when a USB device was detected, or when Initialize marked the preview toggle as
        /// enabled (a version at or above the minimum and no USB device).
        /// </summary>
        public bool AboutHPClickVisibility => IsUsbEnabled || this.PreviewTogglePart.IsEnabled;

        public IFeaturePartViewModel PreviewTogglePart => _PartJobPreview;

        public ICommand InstallClickCommand { get; set; }

        public ICommand AboutHPClickCommand { get; set; }

        /// <summary>
        /// Every read calls IsPreviewToggleEnabled, which parses the version again and overwrites
        /// _clickVersion. The result is the literal string Visible or Collapsed: the message is
        /// visible only when the toggle is unavailable and no USB device is flagged.
        /// </summary>
        public string PreviewToggleTooltipVisibility => (!this.IsPreviewToggleEnabled() && !this.IsUsbEnabled) ? "Visible" : "Collapsed";

        /// <summary>
        /// Follows the same pattern as the tooltip visibility, but uses
        /// IsVirtualPrinterClickEnabled and its higher minimum version.
        /// </summary>
        public string VirtualPrinterClickEnabledMessageVisibility => (!this.IsVirtualPrinterClickEnabled() && !this.IsUsbEnabled) ? "Visible" : "Collapsed";

        public string InstallClickCommandButton => this.CreateAutomationID(ViewModelType.Component, "InstallClickButton");

        public string AboutHPClickButton => this.CreateAutomationID(ViewModelType.Component, "AboutHPClickButton");

        public string PreviewToggleTooltip
        {
            get => _PreviewToggleTooltip;
            set
            {
                _PreviewToggleTooltip = value;
                OnPropertyChanged(nameof(this.PreviewToggleTooltip));
            }
        }

        /// <summary>
        /// The checked state is derived from the JobPreview option that is selected. Turning it on
        /// applies immediately. Turning it off only opens a confirmation popup, and the popup's
        /// buttons decide whether SetPreviewToggle(false) actually runs.
        /// </summary>
        public bool PreviewToggleIsChecked
        {
            // XName.ToString returns the {namespace}local form, so the Enabled match runs against
            // the whole expanded name, not only the local part.
            get => _string.Contains(this.PreviewTogglePart.SelectedItem.Name.ToString(), "Enabled", StringComparison.CurrentCulture);
            set
            {
                if (value)
                {
                    this.SetPreviewToggle(value);
                }
                else
                {
                    // Nothing changes yet. A bound switch stays showing off until a popup button
                    // calls SetPreviewToggle, which raises PropertyChanged in every case it
                    // handles.
                    this.ShowPreviewDisableWarningPopup();
                }
            }
        }

        public bool IsPreviewToogleHidden
        {
            get => _isPreviewToogleHidden;
            set
            {
                _isPreviewToogleHidden = value;
                OnPropertyChanged(nameof(this.IsPreviewToogleHidden));
            }
        }

        /// <summary>
        /// The constructor only stores dependencies and builds the two commands. No feature is
        /// resolved until Initialize runs.
        /// </summary>
        public PreviewVM(IGPDStringDictionary gpdStringDictionary,
                        ICompositionModel compositionModel,
                        IPresetManager presetManager,
                        IComponentViewModelDictionary componentViewModelDictionary,
                        IPSALogger logger,
                        IClickNetComService netComSvc,
                        IStringWrapper stringWrapper,
                        IVersionWrapper version,
                        IMathWrapper math,
                        IDoubleWrapper d,
                        IPopupManager popupManager,
                        IUsbDeviceHelper usbDeviceService)
        {
            _gpdStringDictionary = gpdStringDictionary;
            _compositionModel = compositionModel;
            _presetManager = presetManager;
            _componentViewModelDictionary = componentViewModelDictionary;
            _log = logger;
            _clickService = netComSvc;
            _usbDeviceService = usbDeviceService;
            _string = stringWrapper;
            _version = version;
            _math = math;
            _double = d;
            _popupManager = popupManager;
            // Each command forwards its command parameter to its handler. InstallClick reads that
            // parameter as an optional bool.
            this.InstallClickCommand = new RelayCommand(null, y => this.InstallClick(y));
            this.AboutHPClickCommand = new RelayCommand(null, y => this.AboutHPClickOpens(y));
        }

        /// <summary>
        /// Intialize the config driven feature
        /// </summary>
        public void Initialize(IPrinterExtensionEventArgsBase args, IPreviewPageVM previewPageVm, IPreviewCanvasVM previewCanvasVm)
        {
            _previewPageVm = previewPageVm;
            _previewCanvasVm = previewCanvasVm;
            _persistenceManager = args.PersistenceManager;
            _queueName = args.QueueName;

            _PartPageOutputColor = this.TryGetFeaturePartViewModel(PSNS.Psk.PageOutputColor);
            _PartPageOrientation = this.TryGetFeaturePartViewModel(PSNS.Psk.PageOrientation);
            _PartPageRotate = this.TryGetFeaturePartViewModel(PSNS.Ns0000.PageRotate);
            _PartPageMirrorImage = this.TryGetFeaturePartViewModel(PSNS.Psk.PageMirrorImage);
            _PartPageMediaSize = this.TryGetFeaturePartViewModel(PSNS.Psk.PageMediaSize);
            _PartPageScaling = this.TryGetFeaturePartViewModel(PSNS.Psk.PageScaling);
            // Target media size and scale offset alignment are sub-features of PageScaling, not
            // entries in the feature dictionary. They can be found only when PageScaling exists;
            // if one is absent, the method logs it and leaves the field null.
            if (_PartPageScaling != null)
            {
                if (_PartPageScaling.SubFeatures.ContainsKey(PSNS.Ns0000.TargetMediaSize1))
                {
                    _PartTargetMediaSize = _PartPageScaling.SubFeatures[PSNS.Ns0000.TargetMediaSize1];
                }
                else
                {
                    _log.E($"[PresetVM]: feature nout found in FeatureDictionary: {PSNS.Ns0000.TargetMediaSize1}");
                }

                if (_PartPageScaling.SubFeatures.ContainsKey(PSNS.Psk.ScaleOffsetAlignment))
                {
                    _PartScaleOffsetAlignment = _PartPageScaling.SubFeatures[PSNS.Psk.ScaleOffsetAlignment];
                }
                else
                {
                    _log.E($"[PresetVM]: feature nout found in FeatureDictionary: {PSNS.Psk.ScaleOffsetAlignment}");
                }
            }

            _PartPageInputBin = this.TryGetFeaturePartViewModel(PSNS.Psk.PageInputBin);
            // If the auto cutter feature is absent, the multi-page cutter feature is used in its
            // place, so the canvas cutter flag follows whichever of the two the queue provides.
            _PartJobEnableAutoCutter = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobEnableAutoCutter) ?? TryGetFeaturePartViewModel(PSNS.Ns0000.JobEnableMultiPageCutter);
            _PartJobEnableVerticalCutter = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobEnableVerticalCutter);
            _PartJobMarginsLayout = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobMarginsLayout);
            _PartJobUserMargin = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobUserMargin);
            _PartJobPreview = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobPreview);
            // With fewer than two options there is nothing to switch between, so the toggle is
            // hidden. The backing field is written directly, so no PropertyChanged is raised here.
            if (_PartJobPreview.Items.Count < 2)
            {
                this._isPreviewToogleHidden = true;
            }
            _PartJobClickVersion = this.TryGetFeaturePartViewModel(PSNS.Ns0000.JobClickVersion);
            // The USB check must come before IsPreviewToggleEnabled, because that method returns
            // false whenever _isUsbEnabled is set.
            this._isUsbEnabled = this.CheckUsbDevice();
            this._PartJobPreview.IsEnabled = this.IsPreviewToggleEnabled();
            // Tooltip priority: the USB text first, then the not-available text when the toggle is
            // disabled, otherwise the activate text.
            PreviewToggleTooltip = _isUsbEnabled ? _gpdStringDictionary.GetString("IDS_HP_CLICK_USB_ENABLED")
                : !this._PartJobPreview.IsEnabled ? _gpdStringDictionary.GetString("IDS_HP_CLICK_TOOLTIP")
                : _gpdStringDictionary.GetString("IDS_HP_CLICK_TOOLTIP_ACTIVATE");
            // Shows or hides the canvas to match the JobPreview option selected now, before the
            // first draw.
            _previewCanvasVm.ChangeCanvasVisibility(this.PreviewToggleIsChecked);
            // Resolved before HookEvents so that scale changes are subscribed as well.
            _PartPageScalingScale = this.TryGetParameterDefPartViewModel(PSNS.Psk.PageScalingScale);

            this.HookEvents();
            // Draws once so the canvas matches the current selections before any change event
            // arrives.
            this.DrawAllPreview();
        }

        /// <summary>
        /// When the helper reports a USB device, this sets the service's preview status to off and
        /// assigns false to PreviewToggleIsChecked. That setter does not change the option itself;
        /// it opens the disable confirmation popup. The detection result is returned for Initialize
        /// to store.
        /// </summary>
        private bool CheckUsbDevice()
        {
            var res = this._usbDeviceService.IsUsbDevice();
            if (res)
            {
                this._clickService.SetPreviewStatus(false, false);
                PreviewToggleIsChecked = false;
            }
            return res;
        }

        /// <summary>
        /// Snapshots the selections that preview mode overrides. The five listed entries keep
        /// whatever the user set. PageScaling is always recorded and forced to None. Every other
        /// feature that the default preset also defines is recorded and reset to the preset's first
        /// option. Every parameter outside the list is recorded and reset to its DefaultValue.
        /// </summary>
        public void SetPrintTicketToPreviewMode()
        {
            var previewFeatures = new List<XName>()
            {
                PSNS.Psk.PageOrientation,
                PSNS.Psk.PageMediaSize,
                PSNS.Psk.JobCopiesAllDocuments,
                PSNS.Psk.DocumentCollate,
                PSNS.Ns0000.JobPreview
            };

            //Remove Snapshot node in PersistenceCache
            var persistenceCache = _persistenceManager[_queueName];
            // The previous Snapshot is dropped before a new one is written.
            // ResetPrintTicketFromPreviewMode reads the first Snapshot child, so it then gets the
            // latest selections.
            var previewNode = _persistenceManager.GetFeaturePersistenceNode(persistenceCache, "Preview");
            // The Where query is deferred, so Any and First each enumerate the children as they
            // are at that moment.
            var snapshotNodes = previewNode.ChildNodes.Where((node) => _string.Equals(node.NodeName, "Snapshot", StringComparison.CurrentCulture));
            if (snapshotNodes.Any())
            {
                previewNode.RemoveChild(snapshotNodes.First());
            }

            //Take Snapshot in PersistenceCache
            previewNode.AppendChild(persistenceCache.CreateElement("Snapshot"));
            // The query runs again after AppendChild so that snapshotNode refers to the element
            // now attached under previewNode.
            snapshotNodes = previewNode.ChildNodes.Where((node) => _string.Equals(node.NodeName, "Snapshot", StringComparison.CurrentCulture));
            var snapshotNode = snapshotNodes.First();

            foreach (var feature in _compositionModel.DicPartViewModel.FeatureDictionary.Values)
            {
                var featureName = feature.Name;
                // Only features that the default preset defines are reset, because the reset needs
                // the preset's option. Other features keep their selection and are not recorded,
                // so a restore never touches them.
                var isDefaultPresetNotNull = _presetManager.DefaultPreset.FeatureModels.ContainsKey(featureName.LocalName);

                // PageScaling is handled before the preview-list and preset checks, so it is
                // recorded and reset even when the preset does not define it.
                if (featureName == PSNS.Psk.PageScaling)
                {
                    SpecialCaseForPageScalingPreviewMode(persistenceCache, snapshotNode, feature, featureName);
                    continue;
                }

                if (!previewFeatures.Contains(featureName) && isDefaultPresetNotNull)
                {
                    var feat = persistenceCache.CreateElement("Feature");
                    feat.SetAttribute("name", featureName.LocalName);
                    // Only the option's local name is stored. The restore step matches it against
                    // the local names of the same feature's options.
                    feat.InnerText = feature.SelectedItem.Name.LocalName;
                    snapshotNode.AppendChild(feat);

                    var ftModel = _presetManager.DefaultPreset.FeatureModels[featureName.LocalName];
                    // If the preset's first option appears among the feature's items, that item is
                    // selected; otherwise the feature's InitialValue is used. For example, preset
                    // option A with items A and B selects A, while preset option C with the same
                    // items selects InitialValue.
                    feature.SelectedItem = feature.Items.Any(opt => opt.Name.Equals(ftModel.Options.First().Name)) ? feature.Items.First(opt => opt.Name.Equals(ftModel.Options.First().Name)) : feature.InitialValue;
                }
            }

            foreach (var parameter in _compositionModel.DicPartViewModel.ParameterDictionary)
            {
                var paramName = parameter.Value.Name;
                if (!previewFeatures.Contains(paramName))
                {
                    var param = persistenceCache.CreateElement("ParameterInit");
                    param.SetAttribute("name", paramName.LocalName);
                    // The value is stored through a string cast. The restore step wraps that text
                    // in a new MultiTypeWrapper, so the parameter comes back holding text.
                    param.InnerText = (string)parameter.Value.Value;
                    snapshotNode.AppendChild(param);

                    parameter.Value.Value = parameter.Value.DefaultValue;
                }
            }

            _persistenceManager.Save(_queueName, persistenceCache);

            //Activate PrintQueue Preview Mode logic
            _clickService.SetPreviewStatus(this.PreviewToggleIsChecked, false);
        }

        /// <summary>
        /// Records the current PageScaling option in the same way as the other features. It then
        /// selects the None option, or InitialValue when the feature has no None option, so scaling
        /// is off while preview mode is on.
        /// </summary>
        private void SpecialCaseForPageScalingPreviewMode(XmlDocument persistenceCache, IXmlNode snapshotNode, IFeaturePartViewModel feature, XName featureName)
        {
            var feat = persistenceCache.CreateElement("Feature");
            feat.SetAttribute("name", featureName.LocalName);
            feat.InnerText = feature.SelectedItem.Name.LocalName;
            snapshotNode.AppendChild(feat);

            var option = feature.Items.FirstOrDefault(opt => opt.Name.Equals(PSNS.Psk.None));
            feature.SelectedItem = option ?? feature.InitialValue;
        }

        /// <summary>
        /// Restores from the first Snapshot child; when there is no snapshot, only the service
        /// status is updated. The snapshot stays in the cache after a restore, and the next
        /// SetPrintTicketToPreviewMode replaces it.
        /// </summary>
        private void ResetPrintTicketFromPreviewMode()
        {
            //Get Snapshot in PersistenceCache
            var previewNode = this._persistenceManager.GetFeaturePersistenceNode(_queueName, "Preview");
            var snapshotNodes = previewNode.ChildNodes.Where((node) => _string.Equals(node.NodeName, "Snapshot", StringComparison.CurrentCulture));
            if (snapshotNodes.Any())
            {
                var snapshotNode = snapshotNodes.First();

                //Change FeatureValues from Snapshot
                var features = snapshotNode.ChildNodes.Where((n) => _string.Contains(n.NodeName, "Feature", StringComparison.CurrentCulture));
                foreach (var feature in features)
                {
                    // The name comes from the first attribute, the only one the writer sets. First
                    // throws when a recorded feature or option no longer exists, which stops the
                    // restore partway through with the earlier entries already applied.
                    var featureLocalName = feature.Attributes.First().InnerText;
                    var featureFromFeatureDictionary = _compositionModel.DicPartViewModel.FeatureDictionary.Values.First(ft => _string.Equals(ft.Name.LocalName, featureLocalName, StringComparison.CurrentCulture));
                    var optionLocalName = feature.InnerText;
                    var optionFromFeatureDictionary = featureFromFeatureDictionary.Items.First(op => _string.Equals(op.Name.LocalName, optionLocalName, StringComparison.CurrentCulture));
                    featureFromFeatureDictionary.SelectedItem = optionFromFeatureDictionary;
                }

                //Change ParameterValues from Snapshot
                var parameters = snapshotNode.ChildNodes.Where((n) => _string.Contains(n.NodeName, "ParameterInit", StringComparison.CurrentCulture));
                foreach (var param in parameters)
                {
                    var parameterLocalName = param.Attributes.First().InnerText;
                    // Parameters are matched the same way, by local name and with First, so a
                    // parameter that has disappeared also throws.
                    var parameterFromParameterDictionary = _compositionModel.DicPartViewModel.ParameterDictionary.Values.First(pr => _string.Equals(pr.Name.LocalName, parameterLocalName, StringComparison.CurrentCulture));
                    var value = param.InnerText;
                    parameterFromParameterDictionary.Value = new MultiTypeWrapper(value);
                }
            }

            // Runs after the restore, while the toggle reads false, because SetPreviewToggle
            // selected the disabled option first.
            _clickService.SetPreviewStatus(this.PreviewToggleIsChecked, false);
        }

        /// <summary>
        /// Handlers are detached before the fields are cleared, because UnhookEvents needs the
        /// references to remove them.
        /// </summary>
        public void UnInitialize()
        {
            this.UnhookEvents();

            _PartPageOutputColor = null;
            _PartPageOrientation = null;
            _PartPageRotate = null;
            _PartPageMirrorImage = null;
            _PartPageMediaSize = null;
            _PartPageScaling = null;
            _PartTargetMediaSize = null;
            _PartScaleOffsetAlignment = null;
            _PartUsage = null;
            _PartPageScalingScale = null;
        }

        /// <summary>
        /// Every feature or parameter part subscribes to the same full redraw. No handler looks at
        /// the new value.
        /// </summary>
        private void HookEvents()
        {
            if (_PartPageOutputColor != null)
            {
                _PartPageOutputColor.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageOrientation != null)
            {
                _PartPageOrientation.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageRotate != null)
            {
                _PartPageRotate.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageMirrorImage != null)
            {
                _PartPageMirrorImage.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageMediaSize != null)
            {
                _PartPageMediaSize.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageScaling != null)
            {
                _PartPageScaling.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartTargetMediaSize != null)
            {
                _PartTargetMediaSize.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartUsage != null)
            {
                _PartUsage.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageInputBin != null)
            {
                _PartPageInputBin.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartJobEnableAutoCutter != null)
            {
                _PartJobEnableAutoCutter.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartJobEnableVerticalCutter != null)
            {
                _PartJobEnableVerticalCutter.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartJobMarginsLayout != null)
            {
                _PartJobMarginsLayout.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartJobUserMargin != null)
            {
                _PartJobUserMargin.SelectionChanged += this.OnPreviewSelectionChanged;
            }

            if (_PartPageScalingScale != null)
            {
                _PartPageScalingScale.ValueChanged += this.OnPreviewValueChanged;
            }

            if (_PartScaleOffsetAlignment != null)
            {
                _PartScaleOffsetAlignment.SelectionChanged += this.OnPreviewSelectionChanged;
            }
        }

        /// <summary>
        /// Must run while the fields still hold the references. Detaching a handler that was never
        /// attached has no effect.
        /// </summary>
        private void UnhookEvents()
        {
            if (_PartPageOutputColor != null)
            {
                _PartPageOutputColor.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageOrientation != null)
            {
                _PartPageOrientation.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageRotate != null)
            {
                _PartPageRotate.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageMirrorImage != null)
            {
                _PartPageMirrorImage.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageMediaSize != null)
            {
                _PartPageMediaSize.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageScaling != null)
            {
                _PartPageScaling.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartTargetMediaSize != null)
            {
                _PartTargetMediaSize.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartUsage != null)
            {
                _PartUsage.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageScalingScale != null)
            {
                _PartPageScalingScale.ValueChanged -= this.OnPreviewValueChanged;
            }

            if (_PartScaleOffsetAlignment != null)
            {
                _PartScaleOffsetAlignment.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartPageInputBin != null)
            {
                _PartPageInputBin.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartJobEnableAutoCutter != null)
            {
                _PartJobEnableAutoCutter.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartJobEnableVerticalCutter != null)
            {
                _PartJobEnableVerticalCutter.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartJobMarginsLayout != null)
            {
                _PartJobMarginsLayout.SelectionChanged -= this.OnPreviewSelectionChanged;
            }

            if (_PartJobUserMargin != null)
            {
                _PartJobUserMargin.SelectionChanged -= this.OnPreviewSelectionChanged;
            }
        }

        private void OnPreviewSelectionChanged(object sender, IOptionPartViewModel newValue)
        {
            this.DrawAllPreview();
        }

        private void OnPreviewValueChanged(object sender, MultiTypeWrapper newValue)
        {
            this.DrawAllPreview();
        }

        /// <summary>
        /// Returns null when the name is absent or the lookup throws, and logs either case. This
        /// lets Initialize go through every feature without stopping at one that is missing.
        /// </summary>
        private IFeaturePartViewModel TryGetFeaturePartViewModel(XName featureName)
        {
            IFeaturePartViewModel result = null;

            try
            {
                if (_compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(featureName))
                {
                    result = _compositionModel.DicPartViewModel.FeatureDictionary[featureName];
                }
                else
                {
                    _log.E($"[PreviewViewModel]: feature nout found in FeatureDictionary: {featureName}");
                }
            }
            catch (Exception error)
            {
                _log.E($"[PreviewViewModel]: FeatureDictionary error : {error}");
            }

            return result;
        }

        /// <summary>
        /// Applies the same null-on-absence and null-on-error rule to the parameter dictionary.
        /// </summary>
        private IParameterDefPartViewModel TryGetParameterDefPartViewModel(XName featureName)
        {
            IParameterDefPartViewModel result = null;

            try
            {
                if (_compositionModel.DicPartViewModel.ParameterDictionary.ContainsKey(featureName))
                {
                    result = _compositionModel.DicPartViewModel.ParameterDictionary[featureName];
                }
                else
                {
                    _log.E($"[PreviewViewModel]: feature nout found in FeatureDictionary: {featureName}");
                }
            }
            catch (Exception error)
            {
                _log.E($"[PreviewViewModel]: FeatureDictionary error : {error}");
            }

            return result;
        }

        /// <summary>
        /// The order matters. Selections are read first: media size, orientation, scaling option,
        /// and the mirror scales reset to unrotated values. Next comes the target size from
        /// scaling, then the bin dimensions, and then rotation, which uses both and swaps the
        /// mirror scales that were just set. After that the page is removed and redrawn, and the
        /// clip is updated.
        /// </summary>
        private void DrawAllPreview()
        {
            this.GetPreviewSelectedValue();
            this.GetPageScalingValue();
            this.GetPageInputBin();
            this.GetLfpRotationValue();

            _previewPageVm.RemovePagePreview();
            _previewPageVm.DrawPagePreview();
            _previewCanvasVm.SetCanvasClipRegion();
        }

        /// <summary>
        /// Maps the PageRotate option to an angle; an unknown or absent option gives 0. AutoRotate
        /// calls IsRotateNeeded with the current target size and yields 90 or 0. Because
        /// GetPageInputBin has already run in this pass, the bin dimensions are current here.
        /// </summary>
        private void GetLfpRotationValue()
        {
            XName pageRotateValue = null;

            this.GetPreviewSelectedValue(_PartPageRotate, ref pageRotateValue);
            double rotateAngle = 0;
            if (pageRotateValue == PSNS.Ns0000.Rotate90)
            {
                rotateAngle = 90;
            }
            else if (pageRotateValue == PSNS.Ns0000.Rotate180)
            {
                rotateAngle = 180;
            }
            else if (pageRotateValue == PSNS.Ns0000.Rotate270)
            {
                rotateAngle = 270;
            }
            else if (pageRotateValue == PSNS.Ns0000.AutoRotate)
            {
                rotateAngle = this.IsRotateNeeded(TargetMediaSizeWidth, TargetMediaSizeHeight) ? 90 : 0;
            }

            _previewCanvasVm.PageRotateAngle = rotateAngle;

            // GetPreviewSelectedValue reset the mirror scales for an unrotated page on this pass,
            // so one swap here turns a width mirror onto the other axis for quarter turns. Without
            // that fresh reset, repeated draws would flip the scales back and forth.
            if (rotateAngle == 90 || rotateAngle == 270)
            {
                (_previewCanvasVm.PageMirrorImageScaleX, _previewCanvasVm.PageMirrorImageScaleY) = (_previewCanvasVm.PageMirrorImageScaleY, _previewCanvasVm.PageMirrorImageScaleX);
            }

            // For an explicit angle the target size is recalculated. Under AutoRotate it stays as
            // GetPageScalingValue left it.
            if (!Equals(pageRotateValue, PSNS.Ns0000.AutoRotate))
            {
                var targetHeight = TargetMediaSizeHeight;
                var targetWidth = TargetMediaSizeWidth;
                if (Equals(PSNS.Ns0000.FitToRoll, this.PageScaling))
                {
                    // A landscape page at 0 or 180, or a portrait page at 90 or 270, lays its
                    // height across the roll. The height is then set to the bin width and the
                    // width is scaled by the same ratio. For example, a 297000 by 420000 portrait
                    // page at 90 on a 914400 bin gives a ratio of 914400/420000, and the width
                    // truncates to 646611.
                    if ((Equals(this.Orientation, PSNS.Psk.Landscape) && (rotateAngle == 0 || rotateAngle == 180)) ||
                        (!Equals(this.Orientation, PSNS.Psk.Landscape) && (rotateAngle == 90 || rotateAngle == 270)))
                    {
                        targetHeight = (int)_InputBinWidth;
                        var heightRatio = _InputBinWidth / TargetMediaSizeHeight;
                        targetWidth = (int)Math.Truncate(TargetMediaSizeWidth * heightRatio);
                    }
                    else
                    {
                        // In every other case the width spans the roll and the height is scaled in
                        // proportion.
                        targetWidth = (int)_InputBinWidth;
                        var widthRatio = _InputBinWidth / TargetMediaSizeWidth;
                        targetHeight = (int)Math.Truncate(TargetMediaSizeHeight * widthRatio);
                    }
                }

                TargetMediaSizeWidth = targetWidth;
                TargetMediaSizeHeight = targetHeight;
            }
        }

        /// <summary>
        /// Each pass starts from the selected media size, and the target changes only when scaling
        /// is not None. The scale percentage defaults to 100 when no PageScalingScale parameter
        /// exists.
        /// </summary>
        private void GetPageScalingValue()
        {
            this.TargetMediaSizeDisplayName = MediaSizeDisplayName;
            this.TargetMediaSizeWidth = MediaSizeWidth;
            this.TargetMediaSizeHeight = MediaSizeHeight;

            // default value for
            // Ns0000.FillPage or
            // Ns0000.FitApplicationImageableSizeToPageImageableSize or
            // Ns0000.CloseToApplicationImageableSizeWithoutReductionPageImageable
            // Ns0000.FitToPage
            _previewCanvasVm.PageScalingScale = 1f;

            if (PSNS.Psk.None != PageScaling)
            {
                // Alignment is read only for scaled pages. Under None, the field keeps whatever
                // alignment was read last.
                this.GetPreviewSelectedValue(_PartScaleOffsetAlignment, ref _scaleOffsetAlignment);

                double scale = 100;

                if (_PartPageScalingScale == null)
                {
                    // Looked up again here because Initialize may have run before the parameter
                    // was present. A later success also reaches the value without a ValueChanged
                    // subscription.
                    _PartPageScalingScale = this.TryGetParameterDefPartViewModel(PSNS.Psk.PageScalingScale);
                }
                // The helper converts the parameter value through int before widening it to
                // double.
                this.GetPreviewSelectedValue(_PartPageScalingScale, ref scale);

                scale = _double.IsNaN(scale) ? _PartPageScalingScale.MinValue : scale;
                // A scale of 50 gives 0.5, and the final branch then turns 297000 by 420000 into
                // 148500 by 210000.
                _previewCanvasVm.PageScalingScale = scale / 100f;

                // The fit-to-target mode takes its name and dimensions from the TargetMediaSize
                // sub-feature's selected option and ignores the percentage.
                if (PSNS.Ns0000.FitApplicationImageableSizeToPageImageableSize == PageScaling)
                {
                    this.GetPreviewSelectedValue(_PartTargetMediaSize, PSNS.Psk.DisplayName, ref _targetMediaSizeDisplayName);
                    this.GetPreviewSelectedValue(_PartTargetMediaSize, PSNS.Psk.MediaSizeWidth, ref _targetMediaSizeWidth);
                    this.GetPreviewSelectedValue(_PartTargetMediaSize, PSNS.Psk.MediaSizeHeight, ref _targetMediaSizeHeight);
                }
                else if (PSNS.Ns0000.FitToRoll == PageScaling && _InputBinWidth > 0)
                {
                    var widthRatio = _InputBinWidth / TargetMediaSizeWidth;
                    this.TargetMediaSizeWidth = (int)_InputBinWidth;
                    this.TargetMediaSizeHeight = (int)_math.Truncate(TargetMediaSizeHeight * widthRatio);
                }
                else
                {
                    this.TargetMediaSizeHeight = (int)(MediaSizeHeight * _previewCanvasVm.PageScalingScale);
                    this.TargetMediaSizeWidth = (int)(MediaSizeWidth * _previewCanvasVm.PageScalingScale);
                }

                // after the scaling done reset if back to 100%
                _previewCanvasVm.PageScalingScale = 1;
            }
        }

        /// <summary>
        /// Copies the current selections into fields and pushes the cutter, margin, margins-layout
        /// and mirror settings straight to the canvas. Each local starts at a fallback, such as
        /// cutters off or no mirror, which stays when the part or its selection is absent.
        /// </summary>
        private void GetPreviewSelectedValue()
        {
            this.GetPreviewSelectedValue(_PartPageOutputColor, ref _color);
            this.GetPreviewSelectedValue(_PartPageOrientation, ref _orientation);
            this.GetPreviewSelectedDisplayName(_PartPageMediaSize, ref MediaSizeDisplayName);
            this.GetPreviewSelectedValue(_PartPageMediaSize, PSNS.Psk.MediaSizeWidth, ref _mediaSizeWidth);
            this.GetPreviewSelectedValue(_PartPageMediaSize, PSNS.Psk.MediaSizeHeight, ref _mediaSizeHeight);
            this.GetPreviewSelectedValue(_PartPageScaling, ref PageScaling);

            XName autocutterValue = PSNS.Ns0000.OFF;
            this.GetPreviewSelectedValue(_PartJobEnableAutoCutter, ref autocutterValue);
            _previewCanvasVm.JobEnableAutoCutterOn = Equals(autocutterValue, PSNS.Ns0000.On);

            XName verticalCutterValue = PSNS.Ns0000.OFF;
            this.GetPreviewSelectedValue(_PartJobEnableVerticalCutter, ref verticalCutterValue);
            _previewCanvasVm.JobEnableVerticalCutterOn = Equals(verticalCutterValue, PSNS.Ns0000.On);

            XName jobUserMargin = null;
            this.GetPreviewSelectedValue(_PartJobUserMargin, ref jobUserMargin);
            // A margin option whose local name contains 5mm gives 5000; any other option gives
            // 3000.
            _previewCanvasVm.LFPMargin = _string.Contains(jobUserMargin?.LocalName, "5mm", StringComparison.CurrentCulture) ? 5000 : 3000;

            XName jobMarginsLayout = null;
            this.GetPreviewSelectedValue(_PartJobMarginsLayout, ref jobMarginsLayout);
            _previewCanvasVm.SetMarginsLayout(jobMarginsLayout);

            XName mirrorImage = PSNS.Psk.None;
            this.GetPreviewSelectedValue(_PartPageMirrorImage, ref mirrorImage);
            // Only width mirroring is represented, as a horizontal flip. The vertical scale is
            // reset to 1 on every pass.
            _previewCanvasVm.PageMirrorImageScaleX = Equals(PSNS.Psk.MirrorImageWidth, mirrorImage) ? -1 : 1;
            _previewCanvasVm.PageMirrorImageScaleY = 1;

            XName usageValue = PSNS.Ns0000.AllPages;
            this.GetPreviewSelectedValue(_PartUsage, ref usageValue);
        }

        private void UpdateInputDims(double width, double height)
        {
            _InputBinWidth = width;
            _InputBinHeight = height;
        }

        /// <summary>
        /// Reads the xDimension, yDimension and unit properties of a bin option. It returns (0, 0)
        /// when the option or any property is absent or empty, or when the width does not parse.
        /// Values in hundredthOfmm are multiplied by 0.01 and then by 1000, so 91440 becomes
        /// 914400; other units pass through unchanged.
        /// </summary>
        private (double, double) GetBinDimensions(IOptionPartViewModel sourceInfo)
        {
            double width = 0, height = 0;
            if (sourceInfo?.Model?.Properties == null
                || !sourceInfo.Model.Properties.ContainsKey(PSNS.Psk12.xDimension)
                || !sourceInfo.Model.Properties.ContainsKey(PSNS.Psk12.yDimension)
                || !sourceInfo.Model.Properties.ContainsKey(PSNS.Psk12.unit))
            {
                return (width, height);
            }

            MultiTypeWrapper xDimValue = sourceInfo.Model.Properties[PSNS.Psk12.xDimension].Value.Value;
            MultiTypeWrapper yDimValue = sourceInfo.Model.Properties[PSNS.Psk12.yDimension].Value.Value;
            MultiTypeWrapper unitValue = sourceInfo.Model.Properties[PSNS.Psk12.unit].Value.Value;

            if (_string.IsNullOrEmpty((string)xDimValue) || _string.IsNullOrEmpty((string)yDimValue) || _string.IsNullOrEmpty((string)unitValue))
            {
                return (width, height);
            }

            if (_double.TryParse((string)xDimValue, out width) && _double.TryParse((string)yDimValue, out height))
            {
                // (width or height) should be larger than 0
                if (width > 0 || height > 0)
                {
                    if (unitValue.Equals(hundredthOfmm))
                    {
                        width = width * 0.01 * 1000;
                        height = height * 0.01 * 1000;
                    }
                }
            }

            return (width, height);
        }

        /// <summary>
        /// Target width is the page edge that will run across the roll: the height for an unrotated
        /// landscape page or a portrait page at 90 or 270, as FitToRoll takes it. Chooses the narrowest bin
        /// at least that wide, else the narrowest at least as wide as the short edge (fits after
        /// rotation), else the widest bin. Requires a non-empty list.
        /// </summary>
        private CandidateInputBin SetBestInputSource(IList<CandidateInputBin> candidateInputBins)
        {
            var targetWidth = TargetMediaSizeWidth;
            // The fallback stage accepts bins at least as wide as the short edge, for example
            // 297000 for a 297000 by 420000 page.
            var targetHeight = _math.Min(TargetMediaSizeWidth, TargetMediaSizeHeight);

            XName pageRotateValue = null;
            this.GetPreviewSelectedValue(_PartPageRotate, ref pageRotateValue);

            // AutoRotate may turn the page either way, so the long edge becomes the width to fit.
            if (Equals(pageRotateValue, PSNS.Ns0000.AutoRotate))
            {
                targetWidth = _math.Max(TargetMediaSizeWidth, TargetMediaSizeHeight);
            }
            else if (Equals(PSNS.Psk.Landscape, this.Orientation))
            {
                if (pageRotateValue != PSNS.Ns0000.Rotate90 && pageRotateValue != PSNS.Ns0000.Rotate270)
                {
                    targetWidth = TargetMediaSizeHeight;
                }
            }
            else
            {
                if (pageRotateValue == PSNS.Ns0000.Rotate90 || pageRotateValue == PSNS.Ns0000.Rotate270)
                {
                    targetWidth = TargetMediaSizeHeight;
                }
            }

            CandidateInputBin closeToRollStage = null;
            CandidateInputBin closeToPageStage = null;
            // Starts as the first bin and is replaced only by wider bins that fall into neither
            // stage.
            var topiadRoll = candidateInputBins.First();

            // With a target width of 800000 and a short edge of 297000, bins of 610000, 914400 and
            // 1067000 give 914400, the narrowest that fits. With only 610000 and 250000, the
            // second stage gives 610000.
            foreach (var bin in candidateInputBins)
            {
                // topiadRoll is the widest roll in candidateInputBins
                if (bin.WidthInMicrons >= targetWidth)
                {
                    if (closeToRollStage == null || closeToRollStage.WidthInMicrons > bin.WidthInMicrons)
                    {
                        closeToRollStage = bin;
                    }
                }
                else if (bin.WidthInMicrons >= targetHeight)
                {
                    if (closeToPageStage == null || closeToPageStage.WidthInMicrons > bin.WidthInMicrons)
                    {
                        closeToPageStage = bin;
                    }
                }
                else if (topiadRoll.WidthInMicrons < bin.WidthInMicrons)
                {
                    topiadRoll = bin;
                }
            }

            return closeToRollStage ?? closeToPageStage ?? topiadRoll;
        }

        /// <summary>
        /// For landscape the dimensions are swapped, so the tests see the page as it is oriented.
        /// Rotation is needed when it either avoids clipping or saves paper.
        /// </summary>
        private bool IsRotateNeeded(int width, int height)
        {
            if (Equals(PSNS.Psk.Landscape, this.Orientation))
            {
                var temp = height;
                height = width;
                width = temp;
            }

            return IsRotationNeededToAvoidClipping(width, height) || IsRotateNeededToSavePaper(width, height);
        }

        /// <summary>
        /// For a sheet bin, rotate when the page is wider than the bin but no longer than the bin's
        /// length, and its height fits across the bin. For a roll, rotate when the width plus twice
        /// LFPMargin (oversize pages only) overflows the roll while the height plus that margin
        /// fits. Example: a 610000 oversize roll, a margin of 5000 and a 700000 by 500000 page give
        /// 710000 &gt; 610000 and 510000 ≤ 610000, so the page rotates.
        /// </summary>
        private bool IsRotationNeededToAvoidClipping(int width, int height)
        {
            if (!_previewCanvasVm.IsRoll)
            {
                return _InputBinWidth != 0 && (width > _InputBinWidth && width <= _InputBinHeight &&
                        height <= _InputBinWidth);
            }
            else
            {
                double LFPMarginValue = _previewCanvasVm.IsOversize ? _previewCanvasVm.LFPMargin * 2 : 0;
                return width + LFPMarginValue > _InputBinWidth && height + LFPMarginValue <= _InputBinWidth;
            }
        }

        /// <summary>
        /// A page taller than it is wide is rotated when its height fits across the bin, with
        /// strict less-than for sheets and margins added for oversize rolls. Example: 297000 by
        /// 420000 on a 610000 roll that is not oversize gives 420000 ≤ 610000, so the page rotates.
        /// </summary>
        private bool IsRotateNeededToSavePaper(int width, int height)
        {
            if (!_previewCanvasVm.IsRoll)
            {
                return _InputBinWidth != 0 && (height > width && height < _InputBinWidth);
            }
            else
            {
                double LFPMarginValue = _previewCanvasVm.IsOversize ? _previewCanvasVm.LFPMargin * 2 : 0;
                return height > width && height + LFPMarginValue <= _InputBinWidth;
            }
        }

        /// <summary>
        /// These helpers overwrite the ref target only when the part and its selection exist, so
        /// the caller's earlier value acts as the default.
        /// </summary>
        private void GetPreviewSelectedValue(IFeaturePartViewModel feature, ref XName result)
        {
            if (feature != null && feature.SelectedItem != null)
            {
                result = feature.SelectedItem.Name;
            }
        }

        /// <summary>
        /// The string overload reads Properties and the int overload below reads ScoredProperties.
        /// Both expect the selected option to have a Model.
        /// </summary>
        private void GetPreviewSelectedValue(IFeaturePartViewModel feature, XName propName, ref string result)
        {
            if (feature != null && feature.SelectedItem != null && feature.SelectedItem.Model.Properties.ContainsKey(propName))
            {
                result = (string)feature.SelectedItem.Model.Properties[propName]?.Value.Value;
            }
        }

        private void GetPreviewSelectedDisplayName(IFeaturePartViewModel feature, ref string result)
        {
            if (feature != null && feature.SelectedItem != null)
            {
                result = feature.SelectedItem.DisplayName;
            }
        }

        private void GetPreviewSelectedValue(IFeaturePartViewModel feature, XName propName, ref int result)
        {
            if (feature != null && feature.SelectedItem != null && feature.SelectedItem.Model.ScoredProperties.ContainsKey(propName))
            {
                result = (int)feature.SelectedItem.Model.ScoredProperties[propName]?.Value.Value;
            }
        }

        /// <summary>
        /// A null parameter leaves the caller's value in place, which is 100 in
        /// GetPageScalingValue.
        /// </summary>
        private void GetPreviewSelectedValue(IParameterDefPartViewModel param, ref double result)
        {
            if (param != null)
            {
                result = (int)param.Value;
            }
        }

        /// <summary>
        /// Resolves the bin dimensions for this pass. IsRoll first comes from the name of the
        /// selected option. AutoSelect replaces it, along with the dimensions, with the bin chosen
        /// by SetBestInputSource, or assumes a roll when no bin has dimensions. An explicit bin
        /// supplies its own dimensions when either one is positive.
        /// </summary>
        private void GetPageInputBin()
        {
            XName pageInputBin = null;
            this.GetPreviewSelectedValue(_PartPageInputBin, ref pageInputBin);
            _previewCanvasVm.IsRoll = this.IsRoll(pageInputBin);
            this.UpdateInputDims(0, 0);

            if (pageInputBin != null)
            {
                if (_string.Equals(pageInputBin.LocalName, "AutoSelect", StringComparison.CurrentCulture))
                {
                    var candidateInputBins = this.GetCandidateBins();
                    if (candidateInputBins.Any())
                    {
                        var topiadInputBin = this.SetBestInputSource(candidateInputBins);

                        // The chosen bin decides IsRoll, overriding the result of the name check
                        // on AutoSelect.
                        _previewCanvasVm.IsRoll = topiadInputBin.IsRoll;
                        this.UpdateInputDims(topiadInputBin.WidthInMicrons, topiadInputBin.HeightInMicrons);
                    }
                    else
                    {
                        _previewCanvasVm.IsRoll = true;
                    }
                }
                else
                {
                    // Finds the selected option among the bin items by its full name. No match
                    // gives null, which GetBinDimensions turns into (0, 0).
                    var (width, height) = this.GetBinDimensions(_PartPageInputBin.Items.FirstOrDefault(i => i.Name == pageInputBin));
                    if (width > 0 || height > 0)
                    {
                        this.UpdateInputDims(width, height);
                    }
                }
            }

            // only for roll without physical paper tray width. Set Max width supported in LFP
            if (_InputBinWidth == 0 && _previewCanvasVm.IsRoll)
            {
                if (!_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeHeight.LocalName) ||
                    !_compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels.ContainsKey(PSNS.Psk.PageMediaSizeMediaSizeWidth.LocalName))
                {
                    return;
                }

                var parameterDefWidth = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeWidth];
                var parameterDefHeight = _compositionModel.FeatureCompositionModel.CapabilityModel.ParameterDefModels[PSNS.Psk.PageMediaSizeMediaSizeHeight];
                if (parameterDefWidth.Properties.ContainsKey(PSNS.Psf.MaxValue) && parameterDefHeight.Properties.ContainsKey(PSNS.Psf.MaxValue))
                {
                    _InputBinWidth = (int)parameterDefWidth.Properties[PSNS.Psf.MaxValue].Value.Value;
                    _InputBinHeight = (int)parameterDefHeight.Properties[PSNS.Psf.MaxValue].Value.Value;
                }
            }

            // for PageInputBin failure cases
            // need to update surface to get PageInputBin and MediaSize
            _previewCanvasVm.ConfigureSurface(_InputBinWidth / 1000, _InputBinHeight / 1000, true);
        }

        /// <summary>
        /// Lists every bin other than AutoSelect that has a positive width or height, taking IsRoll
        /// from its model name. An empty list makes GetPageInputBin assume a roll.
        /// </summary>
        private IList<CandidateInputBin> GetCandidateBins()
        {
            var candidateBins = new List<CandidateInputBin>();
            foreach (var input in _PartPageInputBin.Items)
            {
                if (!_string.Equals(input.Name.LocalName, "AutoSelect", StringComparison.CurrentCulture))
                {
                    var (width, height) = this.GetBinDimensions(input);
                    if (height > 0 || width > 0)
                    {
                        candidateBins.Add(new CandidateInputBin()
                        {
                            IsRoll = this.IsRoll(input.Model.Name),
                            WidthInMicrons = width,
                            HeightInMicrons = height
                        });
                    }
                }
            }

            return candidateBins;
        }

        /// <summary>
        /// A case-insensitive search for Roll anywhere in the local name; null counts as not a
        /// roll.
        /// </summary>
        private bool IsRoll(XName name)
        {
            if (name == null)
            {
                return false;
            }

            return _string.IndexOf(name.LocalName, "Roll", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Parses the display name of the JobClickVersion option and stores the result in
        /// _clickVersion. It returns true only for a parsed version at or above the fixed minimum
        /// while no USB device is flagged.
        /// </summary>
        public bool IsPreviewToggleEnabled()
        {
            var minVersion = new Version("3.9.55");
            this._clickVersion = _version.TryParse(_PartJobClickVersion?.SelectedItem.DisplayName, null);

            return this._clickVersion != null && this._clickVersion >= minVersion && !this.IsUsbEnabled;
        }

        /// <summary>
        /// Applies the same test with a higher minimum. Both methods overwrite _clickVersion with
        /// the same parse.
        /// </summary>
        public bool IsVirtualPrinterClickEnabled()
        {
            var minVersion = new Version("4.11");

            this._clickVersion = _version.TryParse(_PartJobClickVersion?.SelectedItem.DisplayName, null);

            return this._clickVersion != null && this._clickVersion >= minVersion && !this.IsUsbEnabled;
        }

        private void InstallClick(object y)
        {
            _log.I(@"InstallClickCommand called");
            // A bool command parameter sets the first flag to true and is passed on as the second.
            // Any other parameter, including null, passes false for both.
            var (downloadOnly, install) = y is bool val ? (true, val) : (false, false);
            _clickService.InstallLatestClick(downloadOnly, install);
            _log.I(@"InstallClickCommand finished");
        }

        private void AboutHPClickOpens(object y)
        {
            _log.I(@"AboutHPClickCommand called");

            // The popup shows _clickVersion as it was last parsed by IsPreviewToggleEnabled or
            // IsVirtualPrinterClickEnabled. Initialize calls the first of these.
            var vm = new UIAboutHPClickPopupVM(_gpdStringDictionary.GetString("IDS_ABOUT_HPCLICK"), this._clickVersion.ToString())
            {
                CloseCommand = new RelayCommand(null, x =>
                {
                    // Closing only pops the modal. No other state changes.
                    _popupManager.GlobalPopupServices.ModalService.GoBackward();
                })
            };

            vm.Commands.Add(new FeaturePopupCommand(
                "IDS_LEARN_MORE_HIPERLINK",
                new RelayCommand(null, x =>
                {
                    try
                    {
                        var url = new Uri("https://www.vendor.example/click");
                        Windows.System.Launcher.LaunchUriAsync(url);
                        _log.I(@"AboutHPClickCommand: Link opened");
                    }
                    catch (Exception ex)
                    {
                        _log.E($@"AboutHPClickCommand: Error opening link: {ex}");
                    }
                }),
                true,
                this._gpdStringDictionary));
            this._popupManager.ShowPopupDialog(vm);
        }

        /// <summary>
        /// When value is true, picks the first JobPreview option whose name contains Enabled; when
        /// false, the first whose name does not (the XOR with the negated value). If that option is
        /// already selected, it only raises PropertyChanged so a switch left in the other state
        /// reads the real one again. First throws when no option matches.
        /// </summary>
        private void SetPreviewToggle(bool value)
        {
            var previewCache = PreviewTogglePart.Items.First(it => _string.Contains(it.Name.ToString(), "Enabled", StringComparison.CurrentCulture) ^ !value);
            if (PreviewTogglePart.SelectedItem == previewCache)
            {
                OnPropertyChanged(nameof(PreviewToggleIsChecked));
            }
            else
            {
                // The option is selected before the snapshot or restore. JobPreview is one of the
                // entries those methods leave alone, and the service status they send reads the
                // toggle state.
                PreviewTogglePart.SelectedItem = previewCache;
                if (value)
                {
                    SetPrintTicketToPreviewMode();
                }
                else
                {
                    ResetPrintTicketFromPreviewMode();
                }
                OnPropertyChanged(nameof(PreviewToggleIsChecked));

                _previewCanvasVm.ChangeCanvasVisibility(this.PreviewToggleIsChecked);
            }
        }

        /// <summary>
        /// Close and Cancel both pop the modal and call SetPreviewToggle(true). That only raises
        /// PropertyChanged when the enabled option is still selected, so the switch shows on again.
        /// Only Disable pops the modal with the true flag and turns preview off, which restores the
        /// snapshot.
        /// </summary>
        private void ShowPreviewDisableWarningPopup()
        {
            var vm = new UIDisablePreviewPopupVM(_gpdStringDictionary)
            {
                CloseCommand = new RelayCommand(null, x =>
                {
                    _popupManager.GlobalPopupServices.ModalService.GoBackward();
                    SetPreviewToggle(true);
                })
            };

            vm.Commands.Add(new FeaturePopupCommand(
                PSNS.Ns0000.IDS_CANCEL.LocalName,
                new RelayCommand(null, x =>
                {
                    _popupManager.GlobalPopupServices.ModalService.GoBackward();
                    SetPreviewToggle(true);
                }),
                false,
                this._gpdStringDictionary));

            vm.Commands.Add(new FeaturePopupCommand(
                "IDS_DISABLE",
                new RelayCommand(null, x =>
                {
                    _popupManager.GlobalPopupServices.ModalService.GoBackward(true);
                    SetPreviewToggle(false);
                }),
                true,
                this._gpdStringDictionary));
            this._popupManager.ShowPopupDialog(vm);
        }
    }
}
