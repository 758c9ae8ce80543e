using System.Collections.ObjectModel;
using PelbeVex;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Components;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using RalbeTia;
using System.Windows.Input;
using Microsoft.UI.Xaml;

namespace IXVEVO.PSA.V4.DCALib.ViewModel;

/// <summary>
/// Main/Non-Define virtual printer viewmodel for the PSA UI.
/// Derived from the standard MainWindowViewModel with overrides and additions
/// for virtual printer specific requirements.
/// </summary>
public class VirtualPrinterMainWindowViewModel : ViewModelBase, IMainWindowViewModel
{
    #region Data Members
    
    /// <summary>
    /// Readonly servicing.
    /// </summary>
    private readonly IPSALogger _log;
    private readonly IGPDStringDictionary _gpdStringDictionary;
    
    /// <summary>
    /// Flag that is <c>true</c> once the composition model has been initialized.
    /// </summary>
    private bool _IsInitialized = false;

    /// <summary>
    /// Overriding states
    /// The default state of these buttons based on code is <c>true</c> which does not
    /// allow them to be disabled -- initialize to <c>true</c> as we don't want the
    /// Virtual Printer UI buttons disabled..
    /// </summary>
    bool _IsOKButtonEnabled = true, _IsCancelButtonEnabled = true;
    
    /// <summary>
    /// Backing field for the Grid Height binding property.
    /// </summary>
    private GridLength _GridHeight = new(0);

    /// <summary>
    /// Current collection being displayed in the middle section of the virtual printer UI.
    /// </summary>
    private ObservableCollection<IComponentViewModel> _ComponentCollection = [];

    /// <summary>
    /// A copy of a collection.
    /// This is used when the user makes a toggle in the base UI.
    /// The items in the _ComponentCollection are removed an items are added back in.
    /// This allow for items to be replaced(inserted) back in _ComponentCollection at their
    /// original locations.
    /// </summary>
    private ObservableCollection<IComponentViewModel> _ComponentCollectionBackUp = [];
    
    /// <summary>
    /// Hold the More options tab view model data.  The More tab collection is always active 
    /// whether the left components are toggled in the UI.   
    /// </summary>
    private ObservableCollection<IComponentViewModel> _MoreOptionViewModel;

    /// <summary>
    /// Backing field that is bound to the more's tab group.
    /// </summary>
    private readonly ObservableCollection<object> _Groups = [];

    /// <summary>
    /// Backing field for the SelectedGroup bindable property.  This starts as <c>null</c> then 
    /// defaults to the more options tab collection.
    /// </summary>
    private object _SelectedGroup;
    
    /// <summary>
    /// Backing field for the <c>SummaryVM</c> property.
    /// </summary>
    private ISummaryViewModel _SummaryVM;
    
    # region ViewmodelServices
    
    /// <summary>
    /// Service maintains the preset selector area of the UI.  Unused presets selections
    /// are filtered out.
    /// </summary>
    private IPresetViewModel _presetViewModel;

    /// <summary>
    /// Service maintains the middle preview area of the UI.
    /// </summary>
    private IPreviewVM _previewVm;
    
    /// <summary>
    /// This service handles all of the current search request that are driven via keystroke
    /// events in the textbox above the right-hand section of the UI. 
    /// </summary>
    private ISearchUIFeatureViewModel _searchUiFeatureViewModel;
    
    /// <summary>
    /// This input service handles the device database updates for the virtual printer.
    /// </summary>
    private IDeviceTabViewModel _deviceTabViewModel;
    
    /// <summary>
    /// Service that contains all the view model components.  This is filtered regularly based on
    /// runtime IsVisible filters for components.
    /// </summary>
    private IComponentViewModelDictionary _componentViewModelDictionary;
    
    /// <summary>
    /// This contains the environment that this VM is running in.  This may setup alternative
    /// data values etc.  The Non-Define UI used this to setup Mono-printer or profession printers
    /// and run-time features that are disabled.
    /// </summary>
    private readonly IMainWindowEnvironment _mainWindowEnvironment;
    #endregion
    
    /// <summary>
    /// The readonly propery <c>IsInitialized</c> that signals to other parts that the VM
    /// has been initialized.
    /// </summary>
    public bool IsInitialized => _IsInitialized;
    
    /// <summary>
    /// <c>ICommands</c> for OK buttons releated to the Virtual Printer UI requirements.
    /// </summary>
    public ICommand? OKButtonClickedCommand { get; set; }
    public ICommand? CancelButtonClickedCommand { get; set; }
    public ICommand? ChangeDestinationClickedCommand { get; set; }

    private readonly IStringWrapper _string;

    /// <summary>
    /// Binding property for the global grid height setting.  This is connected
    /// to the MainGrid RowDefinitions locally.
    /// </summary>
    public GridLength GridHeight
    {
        get => _GridHeight;
        set
        {
            _GridHeight = value;
            OnPropertyChanged(nameof(GridHeight));
        }
    }
    
    /// <summary>
    /// Enables or disables the OK button.
    /// </summary>
    public bool IsOKButtonEnabled
    {
        get => _IsOKButtonEnabled;
        set
        {
            _IsOKButtonEnabled = value;
            OnPropertyChanged(nameof(IsOKButtonEnabled));
        }
    }

    public bool IsCancelButtonEnabled
    {
        get => _IsCancelButtonEnabled;
        set
        {
            _IsCancelButtonEnabled = value;
            OnPropertyChanged(nameof(IsCancelButtonEnabled));
        }
    }

    /// <summary>
    /// Checks whether the user installed the virtual printer or not.
    /// </summary>
    public bool IsClickInstalledInVP => _previewVm.IsVirtualPrinterClickEnabled();

    /// <summary>
    /// This property encapsulates the ViewModels collection of the current composition model.
    /// This holds the current stating set of components prior to filtering.
    /// </summary>
    public ObservableCollection<IComponentViewModel> ComponentCollection
    {
        get { return _ComponentCollection; }
        set 
        { 
            _ComponentCollection = value;
            OnPropertyChanged(nameof(ComponentCollection));
        }
    }

    /// <summary>
    /// This collection handles the current more options tab collection in the VP UI.
    /// </summary>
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
    /// This is the collection of groups or tabs in the VP UI area.
    /// </summary>
    public ObservableCollection<object> Groups => _Groups;

    /// <summary>
    /// Access to the current preset selector view model  This service encapsulates
    /// all of the Preset selector VM functionality.
    /// </summary>
    public IPresetViewModel PresetViewmodel => _presetViewModel;

    /// <summary>
    /// Access to the currnet preview VM service object.
    /// </summary>
    public IPreviewVM PreviewVM => _previewVm;

    /// <summary>
    /// Accessor to the Summary view model property.
    /// </summary>
    public ISummaryViewModel SummaryVM 
    {
        get => _SummaryVM;
        set 
        {
            _SummaryVM = value;
            OnPropertyChanged(nameof(SummaryVM));
        }
    }

    /// <summary>
    /// This is the binding property set up in the VP group control to
    /// update the current displayed group.
    /// </summary>
    public object SelectedGroup 
    {
        get => _SelectedGroup;
        set 
        {
            _SelectedGroup = value;
            OnPropertyChanged(nameof(SelectedGroup));
        }
    }

    /// <summary>
    /// Accessor for the SearchUIFeatureVM service object.
    /// </summary>
    public ISearchUIFeatureViewModel SearchUIFeatureVM => _searchUiFeatureViewModel;

    /// <summary>
    /// Access to the device tab update service.  This service maintains
    /// the user selected printer from the PSA proper UI.
    /// </summary>
    public IDeviceTabViewModel DeviceTabViewModel => _deviceTabViewModel;

    /// <summary>
    /// Access to the environment that this viewmodel is running in
    /// this might be the virtual printer UI or the non-define UI.
    /// </summary>
    public IMainWindowEnvironment MainWindowEnvironment => _mainWindowEnvironment;

    /// <summary>
    /// Holds the original upper limit of the JobCopiesAllDocuments component
    /// viewmodel so that it can be restored.
    /// </summary>
    private int CopyCountComponentMaxValue { get; set; }
    #endregion
    
    #region Initializations
    /// <summary>
    /// Only stores services. The preset, preview, search, device, dictionary and summary fields
    /// stay null until Initialize runs, so members that use them must not be touched before that.
    /// </summary>
    public VirtualPrinterMainWindowViewModel(IGPDStringDictionary gpdStringDictionary, IPSALogger logger, 
        IMainWindowEnvironment mainWindowEnvironment, IStringWrapper s)
    {
        _gpdStringDictionary = gpdStringDictionary;
        _log = logger;
        // Initialize state
        _IsOKButtonEnabled = _IsCancelButtonEnabled = true;
        _mainWindowEnvironment = mainWindowEnvironment;
        _string = s;
    }
    /// <summary>
    /// Initializes necessary information that contained in the MainWindowViewModel Class.
    /// Adds any acccess properties that are required.
    /// </summary>
    /// <param name="compositionModel">contains all of the various properties that are usable</param>
    /// <param name="constraintViewModel">needed to disable</param>
    /// <param name="presetViewModel">service to hold the preset selector view section</param>
    /// <param name="previewVm">service to hold the center preview area</param>
    /// <param name="searchUiFeatureViewModel">service that handles the user supplied search</param>
    /// <param name="deviceTabViewModel">service that handles informatin presented in device tab</param>
    /// <param name="componentViewModelDictionary">service that manage initial components presented in lhs of UI</param>
    /// <param name="summaryViewModel">handles driving what the API call results looks like for summary tab</param>
    public void Initialize(ICompositionModel compositionModel, 
                            IConstraintViewModel constraintViewModel, IPresetViewModel presetViewModel, 
                            IPreviewVM previewVm, ISearchUIFeatureViewModel searchUiFeatureViewModel, IDeviceTabViewModel deviceTabViewModel, 
                            IComponentViewModelDictionary componentViewModelDictionary, ISummaryViewModel summaryViewModel)
    {
        _presetViewModel = presetViewModel;
        _previewVm = previewVm;
        _searchUiFeatureViewModel = searchUiFeatureViewModel;
        _deviceTabViewModel = deviceTabViewModel;
        _componentViewModelDictionary = componentViewModelDictionary;
        _SummaryVM = summaryViewModel;

        // Disable the OK button when the virtual printer click is not enabled.
        if (!_previewVm.IsVirtualPrinterClickEnabled())
        {
            _IsOKButtonEnabled = false;
        }

        // When the composition model is not initialized, nothing is built and IsInitialized stays
        // false. A later call would be needed to populate the window.
        if (compositionModel.IsInitialized)
        {
            // Groups must exist before constraints run and before UpdateColection filters the
            // collection, since the filter and the backup work on what this builds.
            CreateVMforGroupTab();
            _SummaryVM.StartMonitoring();
            constraintViewModel.StartMonitoring();
            constraintViewModel.RunInitialConstraint();
            PresetViewmodel.SetInitialButtonState(_SummaryVM);
            // Starts in the preview-on state: only allowed features are shown and the copy count
            // is capped.
            UpdateColection(true);
            GridHeight = new(0) ;
            _IsInitialized = true;
        }
    }

    /// <summary>
    /// Hooks and unhooks the printdriver settings filter depending on global PreviewEnabled
    /// setting toggle in the virtual printer middle section.
    /// </summary>
    /// <param name="sender">information need for hooking</param>
    /// <param name="newValue">request the PreviewEnabled string</param>
    public void OnPreviewSelectionChanged(object sender, IOptionPartViewModel newValue)
    {
        // Throws InvalidCastException if the sender is not an IFeaturePartViewModel.
        var featurePartViewModel = (IFeaturePartViewModel)sender;
        // Any selection other than "PreviewEnabled" is treated as preview off, which restores the
        // full list and shows the 50-pixel row.
        bool isActionRequested = _string.Equals(featurePartViewModel.SelectedItem.Name.LocalName, "PreviewEnabled", StringComparison.CurrentCulture);
        UpdateColection(isActionRequested);
        GridHeight = new(isActionRequested ? 0 : 50);
    }

    /// <summary>
    /// Creates all the view model components base on the actual driver contents.
    /// </summary>
    public void CreateVMforGroupTab()
    {
        // With an empty start value, a first component whose GroupName is also empty never gets a
        // header; firstgroup stays null, so the component is added without a group.
        string groupname = string.Empty;//initialized as empty
        IGroupNameComponentVM? firstgroup = null;
        foreach (IComponentViewModel componentViewModel in _componentViewModelDictionary.Dictionary.Values)
        {
            if (!_string.Equals(groupname, componentViewModel.GroupName, StringComparison.CurrentCulture))
            {
                groupname = componentViewModel.GroupName;
                firstgroup = new GroupNameComponentVM(componentViewModel.GroupNameLocal, _gpdStringDictionary,
                                                        _log,_string,!PelbeVex.StringConstant.CollapsedGroups.Contains(componentViewModel.GroupName));
                _Groups.Add(firstgroup);

                // The header is inserted into the flat collection just ahead of its members, so
                // the backup keeps headers in position too.
                _ComponentCollection.Add(firstgroup);
            }
            firstgroup?.AddItem(componentViewModel);
            _ComponentCollection.Add(componentViewModel);
        }

        if (Groups.Count > 0)
        {
            SelectedGroup = Groups[0];
        }
    }

	/// <summary>
	/// Refreshes and rebuilds the contents of the VirtualPrinterMainWindowViewModel.ComponentCollection
    /// collection.
    /// Restrictions or more options may be activated or deactivated. 
	/// This also checks the MaxCopiesNumber
	/// </summary>
	/// <param name="hooksActivated">passed the PreviewEnabled boolean</param>
	public void UpdateColection(bool hooksActivated)
    {
        if (hooksActivated)
        {
            // A backup still held means the collection is already filtered; it is kept so that the
            // removed components can be restored.
            if (!_ComponentCollectionBackUp.Any())
            {
                foreach (var component in _ComponentCollection)
                {
                    _ComponentCollectionBackUp.Add(component);
                }
            }
            
            // Materialized with ToList so that removal does not change the collection while it is
            // being enumerated.
            var itemsToRemove = _ComponentCollection.Where(component => 
                !PelbeVex.StringConstant.virtualPrinterHooksEnabledFeatures.Contains(component.AutomationID)).ToList();
			foreach (var itemToRemove in itemsToRemove)
			{
				_ComponentCollection.Remove(itemToRemove);
			}
        }
        else
        {
            // With no backup, for example a false call before any true call, nothing is restored;
            // only the copy limit is reset.
            if (_ComponentCollectionBackUp.Any())
            {
                // Index counts every backup item, kept or not. Because the kept items are still in
                // place, inserting the removed ones in backup order puts each back at its original
                // position. Example: backup [A,B,C] with only B kept, current [B]; A goes in at 0,
                // giving [A,B], then C at 2, giving [A,B,C].
                int index = 0;
                foreach (var component in _ComponentCollectionBackUp)
                {
                    if (!PelbeVex.StringConstant.virtualPrinterHooksEnabledFeatures.Contains(component.AutomationID))
                    {
                        _ComponentCollection.Insert(index,component);
                    }
                    index++;
                }
                _ComponentCollectionBackUp.Clear();
            }
        }
        CheckMaxCopiesNumber(hooksActivated);
    }

    /// <summary>
    /// While hooks are active the copy count is limited to 99 copies; otherwise the
    /// original upper limit is restored.
    /// Both the PartSizeToRangDescription used to display the limits and the Part values
    /// are updated.
    /// </summary>
    /// <param name="hooksActivated">passed the PreviewEnabled boolean</param>
    private void CheckMaxCopiesNumber(bool hooksActivated)
	{
        // The cast throws if the component with this AutomationID is not an
        // ISimpleNumericComponentVM. The search covers only the current, possibly filtered,
        // collection.
        ISimpleNumericComponentVM? v = (ISimpleNumericComponentVM?)_ComponentCollection.FirstOrDefault(x => _string.Equals(x.AutomationID, "Component.JobCopiesAllDocuments", StringComparison.CurrentCulture));
        if (v != null)
        {
            // Zero is the "not yet captured" marker: the first limit seen is stored once and
            // reused for every later restore. A real limit of 0 would be captured again on each
            // call.
            if (CopyCountComponentMaxValue == 0)
            {
                CopyCountComponentMaxValue = v.Part.MaxValue;
            }
            // The cap applies only when the limit is above 99; a smaller limit is left alone.
            // Example: 9999 becomes 99 with preview on and goes back to 9999 with preview off.
            if (hooksActivated && v.Part.MaxValue > 99)
            {
                v.Part.MaxValue = 99;
            }
            else
            {
                v.Part.MaxValue = CopyCountComponentMaxValue;
            }
            // The displayed range is copied from the part and the change is raised so the bound
            // range text updates too.
            v.PartSizeToRangDescription.MaxValue = v.Part.MaxValue;
            v.PartSizeToRangDescription.MinValue = v.Part.MinValue;
            v.RaisePartSizeToRangDescriptionOnPropertyChanged();
        }
    }
    #endregion
    
}
