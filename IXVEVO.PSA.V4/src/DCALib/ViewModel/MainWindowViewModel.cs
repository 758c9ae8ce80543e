/*
 * Main settings-window view model. The constructor stores the services, and Initialize later
 * receives the sibling view models. Only when the composition model is already initialized does
 * Initialize build the grouped component list, start summary and constraint monitoring, set the
 * preset buttons and, if a job-preview feature exists, subscribe to its selection changes. Each
 * preview choice goes through UpdateColection, which filters _ComponentCollection against a backup
 * copy and clamps or restores the copy-count maximum. CreateVMforGroupTab has to fill the
 * collection before that filter runs, because the filter only acts on what is already in it.
 */
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using Microsoft.UI.Xaml;
using RalbeTia;
using PelbeVex;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace IXVEVO.PSA.V4.DCALib.ViewModel
{
    /// <summary>
    /// Contract the main window binds to, covering its commands, button states, the grouped
    /// component lists and the sibling view models handed over by Initialize.
    /// </summary>
    public interface IMainWindowViewModel : IViewModelBase, INotifyPropertyChanged
    {
        bool IsInitialized { get; }
        ICommand OKButtonClickedCommand { get; set; }
        ICommand CancelButtonClickedCommand { get; set; }
        ICommand ChangeDestinationClickedCommand { get; set; }
        GridLength GridHeight { get; set; }
        bool IsOKButtonEnabled { get; set; }
        bool IsCancelButtonEnabled { get; set; }
        ObservableCollection<IComponentViewModel> ComponentCollection { get; set; }
        ObservableCollection<IComponentViewModel> MoreOptionViewModel { get; set; }
        ObservableCollection<object> Groups { get; }
        IPresetViewModel PresetViewmodel { get; }
        IPreviewVM PreviewVM { get; }
        ISummaryViewModel SummaryVM { get; set; }
        object SelectedGroup { get; set; }
        ISearchUIFeatureViewModel SearchUIFeatureVM { get; }
        IDeviceTabViewModel DeviceTabViewModel { get; }
        IMainWindowEnvironment MainWindowEnvironment { get; }
        void Initialize(ICompositionModel compositionModel,
                      IConstraintViewModel constraintViewModel,
                      IPresetViewModel presetViewModel,
                      IPreviewVM previewVm,
                      ISearchUIFeatureViewModel searchUiFeatureViewModel,
                      IDeviceTabViewModel deviceTabViewModel,
                      IComponentViewModelDictionary componentViewModelDictionary,
                      ISummaryViewModel summaryViewModel);
        void OnPreviewSelectionChanged(object sender, V4.Shared.ViewModel.Parts.Interfaces.IOptionPartViewModel newValue);
        void CreateVMforGroupTab();
        void UpdateColection(bool hooksActivated);
        /// <summary>
        /// Default interface member with no override in MainWindowViewModel, so reading it through
        /// this interface always gives true.
        /// </summary>
        bool IsClickInstalledInVP => true;
    }

    public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
    {
        private readonly IPSALogger _log;
        private readonly IGPDStringDictionary _gpdStringDictionary;

        /// <summary>
        /// Set to true only at the end of the initialized branch of Initialize, so it stays false
        /// when the composition model was not ready.
        /// </summary>
        private bool _IsInitialized;
        public bool IsInitialized => _IsInitialized;

        public ICommand OKButtonClickedCommand { get; set; }
        public ICommand CancelButtonClickedCommand { get; set; }
        public ICommand ChangeDestinationClickedCommand { get; set; }
        /// <summary>
        /// Starts at zero height, and the preview logic later sets it to 0 when preview is enabled
        /// or 50 when it is not.
        /// </summary>
        private GridLength _GridHeight = new GridLength(0);
        public GridLength GridHeight
        {
            get { return _GridHeight; }
            set { _GridHeight = value; OnPropertyChanged(nameof(GridHeight)); }
        }
        private bool _IsOKButtonEnabled;
        public bool IsOKButtonEnabled
        {
            get { return _IsOKButtonEnabled; }
            set { _IsOKButtonEnabled = value; OnPropertyChanged(nameof(IsOKButtonEnabled)); }
        }
        private bool _IsCancelButtonEnabled;
        public bool IsCancelButtonEnabled
        {
            get { return _IsCancelButtonEnabled; }
            set { _IsCancelButtonEnabled = value; OnPropertyChanged(nameof(IsCancelButtonEnabled)); }
        }
        /// <summary>
        /// Holds group header view models and component view models interleaved, with each header
        /// placed directly before its components, and this order is what UpdateColection restores.
        /// </summary>
        private ObservableCollection<IComponentViewModel> _ComponentCollection = new ObservableCollection<IComponentViewModel>();

        /// <summary>
        /// Full snapshot taken when hooks are activated, whose item indices are used to reinsert
        /// hidden components at their original positions.
        /// </summary>
        private ObservableCollection<IComponentViewModel> _ComponentCollectionBackUp = new ObservableCollection<IComponentViewModel>();


        public ObservableCollection<IComponentViewModel> ComponentCollection
        {
            get
            {
                return _ComponentCollection;
            }
            set
            {
                _ComponentCollection = value;
                OnPropertyChanged(nameof(ComponentCollection));
            }
        }

        private ObservableCollection<IComponentViewModel> _MoreOptionViewModel;
        public ObservableCollection<IComponentViewModel> MoreOptionViewModel
        {
            get
            {
                return _MoreOptionViewModel;
            }
            set
            {
                _MoreOptionViewModel = value;
                OnPropertyChanged(nameof(MoreOptionViewModel));
            }
        }

        /// <summary>
        /// Group headers only, filled by CreateVMforGroupTab and never cleared here, and the first
        /// one becomes SelectedGroup.
        /// </summary>
        private readonly ObservableCollection<object> _Groups = new ObservableCollection<object>();
        public ObservableCollection<object> Groups => _Groups;

        private object _SelectedGroup;
        private readonly PelbeVex.Wrappers.Interfaces.IStringWrapper _string;

        private ISummaryViewModel _SummaryVM;



        private IPresetViewModel _presetViewModel;
        public IPresetViewModel PresetViewmodel => _presetViewModel;

        private IPreviewVM _previewVm;
        public IPreviewVM PreviewVM => _previewVm;

        public ISummaryViewModel SummaryVM
        {
            get { return _SummaryVM; }
            set { _SummaryVM = value; OnPropertyChanged(nameof(SummaryVM)); }
        }
        public object SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; OnPropertyChanged(nameof(SelectedGroup)); }
        }

        private ISearchUIFeatureViewModel _searchUiFeatureViewModel;
        public ISearchUIFeatureViewModel SearchUIFeatureVM => _searchUiFeatureViewModel;

        private IDeviceTabViewModel _deviceTabViewModel;
        public IDeviceTabViewModel DeviceTabViewModel => _deviceTabViewModel;

        private IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly IMainWindowEnvironment _mainWindowEnvironment;
        public IMainWindowEnvironment MainWindowEnvironment => _mainWindowEnvironment;
        /// <summary>
        /// Original maximum of the copy-count component, captured on first use, where 0 means
        /// nothing has been captured yet.
        /// </summary>
        private int CopyCountComponentMaxValue {  get; set; }
        /// <summary>
        /// Both buttons start enabled, and the sibling view models stay null until Initialize
        /// supplies them.
        /// </summary>
        public MainWindowViewModel(IGPDStringDictionary gpdStringDictionary, IPSALogger logger, IMainWindowEnvironment mainWindowEnvironment, IStringWrapper s)
        {
            _gpdStringDictionary = gpdStringDictionary;
            _log = logger;
            _IsOKButtonEnabled = _IsCancelButtonEnabled = true;
            _mainWindowEnvironment = mainWindowEnvironment;
            _string = s;
        }

        /// <summary>
        /// All collaborators are stored first in every case, but the group building, monitoring and
        /// preview wiring happen only when compositionModel.IsInitialized is true, in the order
        /// written.
        /// </summary>
        public void Initialize(ICompositionModel compositionModel,
                              IConstraintViewModel constraintViewModel,
                              IPresetViewModel presetViewModel,
                              IPreviewVM previewVm,
                              ISearchUIFeatureViewModel searchUiFeatureViewModel,
                              IDeviceTabViewModel deviceTabViewModel,
                              IComponentViewModelDictionary componentViewModelDictionary,
                              ISummaryViewModel summaryViewModel)
        {
            _presetViewModel = presetViewModel;
            _previewVm = previewVm;
            _searchUiFeatureViewModel = searchUiFeatureViewModel;
            _deviceTabViewModel = deviceTabViewModel;
            _componentViewModelDictionary = componentViewModelDictionary;
            _SummaryVM = summaryViewModel;
            if (compositionModel.IsInitialized)
            {
                CreateVMforGroupTab();
                _SummaryVM.StartMonitoring();
                constraintViewModel.StartMonitoring();
                constraintViewModel.RunInitialConstraint();
                PresetViewmodel.SetInitialButtonState(_SummaryVM);
                // Without a JobPreview feature no handler is attached, the collection stays
                // unfiltered and GridHeight keeps its initial zero height.
                if (compositionModel.DicPartViewModel.FeatureDictionary.ContainsKey(PSNS.Ns0000.JobPreview))
                {
                    var feature = compositionModel.DicPartViewModel.FeatureDictionary[PSNS.Ns0000.JobPreview];
                    feature.SelectionChanged += OnPreviewSelectionChanged;
                    // Preview counts as enabled only when the selected option's local name equals
                    // "PreviewEnabled" under a culture-sensitive, case-sensitive comparison.
                    bool isPreviewEnable = _string.Equals(feature.SelectedItem.Name.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
                    UpdateColection(isPreviewEnable);
                    // Enabled preview collapses the row to 0, and any other option gives it a
                    // height of 50.
                    GridHeight = new GridLength(isPreviewEnable ? 0 : 50);
                }
                _IsInitialized = true;
            }
        }

        public void OnPreviewSelectionChanged(object sender, V4.Shared.ViewModel.Parts.Interfaces.IOptionPartViewModel newValue)
        {
            // The hard cast means a sender that is not a feature part view model throws
            // InvalidCastException.
            var feature = (V4.Shared.ViewModel.Parts.Interfaces.IFeaturePartViewModel)sender;

            bool isPreviewEnable = _string.Equals(feature.SelectedItem.Name.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
            UpdateColection(isPreviewEnable);
            GridHeight = new GridLength(isPreviewEnable ? 0 : 50);
        }

        /// <summary>
        /// A new header is made whenever a component's GroupName differs from the previous
        /// component's, not from all earlier ones. For example, groups A, A, B, A produce the
        /// headers A, B, A, so group A gets two headers. Neither collection is cleared first, so a
        /// second call appends a second copy of everything.
        /// </summary>
        public void CreateVMforGroupTab()
        {
            string groupName = string.Empty;
            IGroupNameComponentVM BookletLayoutGroup = null;

            foreach (IComponentViewModel component in _componentViewModelDictionary.Dictionary.Values)
            {
                if (!_string.Equals(groupName, component.GroupName, StringComparison.CurrentCulture))
                {
                    groupName = component.GroupName;
                    // The last argument marks the header as expanded unless its GroupName appears
                    // in CollapsedGroups.
                    BookletLayoutGroup = new GroupNameComponentVM(component.GroupNameLocal, _gpdStringDictionary, _log, _string, !StringConstant.CollapsedGroups.Contains(component.GroupName));
                    _Groups.Add(BookletLayoutGroup);
                    _ComponentCollection.Add(BookletLayoutGroup);
                }
                // The component is registered with its header and also added to the flat list
                // straight after it.
                BookletLayoutGroup.AddItem(component);
                _ComponentCollection.Add(component);
            }

            // With no components there are no headers, and SelectedGroup is left unchanged.
            if (Groups.Count > 0)
            {
                SelectedGroup = Groups[0];
            }
        }

        /// <summary>
        /// True snapshots whatever is showing, then keeps only components whose AutomationID is in
        /// hooksEnabledFeatures. False reinserts the hidden ones and clears the backup, so a second
        /// false changes nothing; a second true in a row would snapshot the filtered list.
        /// </summary>
        public void UpdateColection(bool hooksActivated)
        {
            if (hooksActivated)
            {
                _ComponentCollectionBackUp.Clear();
                foreach (IComponentViewModel component in _ComponentCollection)
                {
                    _ComponentCollectionBackUp.Add(component);
                }
                // ToList takes a copy of the matches before removal starts, because removing from
                // the collection while enumerating it would throw.
                foreach(IComponentViewModel component in _ComponentCollection.Where(component => !StringConstant.hooksEnabledFeatures.Contains(component.AutomationID)).ToList())
                {
                    _ComponentCollection.Remove(component);
                }
            }
            else if (_ComponentCollectionBackUp.Any()) 
            {
                // Kept items are already in the same relative order as in the backup, so inserting
                // each hidden item at its backup index rebuilds the original order. For example,
                // with backup [G, x, y, z] and only G and y kept, inserting x at 1 and z at 3
                // turns [G, y] back into [G, x, y, z].
                int index = 0;
                foreach (IComponentViewModel component in _ComponentCollectionBackUp)
                {
                    if (!StringConstant.hooksEnabledFeatures.Contains(component.AutomationID))
                    {
                        _ComponentCollection.Insert(index, component);
                    }
                    index++;
                }
                _ComponentCollectionBackUp.Clear();
            } 
            // Runs on every call, including a false call with an empty backup.
            CheckMaxCopiesNumber(hooksActivated);
        }

        private void CheckMaxCopiesNumber(bool hooksActivated)
        {
            // Runs after filtering, so the component is found only if it survived the filter. An
            // item with this AutomationID that does not implement ISimpleNumericComponentVM would
            // make the cast throw.
            var copyCountComponent = (ISimpleNumericComponentVM)_ComponentCollection.FirstOrDefault(x => _string.Equals(x.AutomationID, "Component.JobCopiesAllDocuments", StringComparison.CurrentCulture));
            if (copyCountComponent != null)
            {
                // Only the first captured maximum is kept, so every restore returns to that value,
                // and an original maximum of 0 is simply read again on each call.
                if(CopyCountComponentMaxValue == 0)
                {
                    CopyCountComponentMaxValue = copyCountComponent.Part.MaxValue;
                }
                // For example, an original maximum of 999 becomes 99 with hooks on and goes back
                // to 999 with hooks off, while a maximum of 50 is reset to 50 in both cases.
                if (hooksActivated && copyCountComponent.Part.MaxValue > 99)
                {
                    copyCountComponent.Part.MaxValue = 99;
                }
                else
                {
                    copyCountComponent.Part.MaxValue = CopyCountComponentMaxValue;
                }
                // The range description copies the part's current bounds, and the explicit raise
                // makes the displayed range text update.
                copyCountComponent.PartSizeToRangDescription.MaxValue = copyCountComponent.Part.MaxValue;
                copyCountComponent.PartSizeToRangDescription.MinValue = copyCountComponent.Part.MinValue;
                copyCountComponent.RaisePartSizeToRangDescriptionOnPropertyChanged();
            }
        }
    }
}
