/*
 * Base for component view models that holds the shared string dictionary, logger and string
 * wrapper, along with a group name key, a search keyword, search metadata and a group-hidden flag.
 * Derived classes supply visibility and the change, save and detail preset summaries.
 * NotifySummaryChanged raises SummaryChanged and then, if Initialize has supplied a preset view
 * model, toggles that view model's buttons.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using PelbeVex.Wrappers.Interfaces;
using System.ComponentModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components;

/// <summary>
/// Class implements <see cref="IComponentViewModel"/>
/// </summary>
public abstract class ComponentViewModel : ViewModelBase, IComponentViewModel
{
    #region Fields

    protected string _AutomationID;
    private readonly bool _IsRefreshButtonVisible;
    private string _MetaDataForSearching;
    protected string _DisplayName;
    /// <summary>
    /// SetHiddenByGroup writes this flag, and the IsVisible overrides of derived classes read it.
    /// </summary>
    protected bool _IsHiddenByGroup;
    protected readonly RalbeTia.IPSALogger _log;
    protected readonly IGPDStringDictionary _gpdStringDictionary;
    protected IPresetViewModel _presetViewModel;
    protected readonly IStringWrapper _stringWrapper;
    #endregion

    #region Properties

    /// <summary>
    /// <see cref="IComponentViewModel.ChangeSummary"/>
    /// </summary>
    public abstract ISummaryItem ChangeSummary { get; }

    /// <summary>
    /// <see cref="IComponentViewModel.IsVisible"/>
    /// </summary>
    public abstract bool IsVisible { get; set; }

    /// <summary>
    /// <see cref="IComponentViewModel.SavePresetSummary"/>
    /// </summary>
    public abstract ISummaryItem SavePresetSummary { get; }

    #endregion

    #region Constructor and destructor

    /// <summary>
    /// Constructor using an empty group name
    /// </summary>
    protected ComponentViewModel(IGPDStringDictionary gpdStringDictionary, RalbeTia.IPSALogger log, IStringWrapper stringWrapper) : this(string.Empty, gpdStringDictionary, log, stringWrapper)
    {
    }
    #endregion

    #region Event

    /// <summary>
    /// This event is raised only through NotifySummaryChanged, with the component passed as the
    /// sender.
    /// </summary>
    public event SummaryChangedEventHandler SummaryChanged;

    #endregion

    #region IComponentViewModel Properties

    /// <summary>
    /// This holds the raw group key. GroupName returns the key localized through the string
    /// dictionary, and GroupNameLocal returns it unchanged.
    /// </summary>
    private string _GroupName = string.Empty;
    private string _Keyword = string.Empty;
    #endregion

    #region Constructor and Destructor 

    /// <summary>
    /// Parameterized constructor
    /// </summary>
    /// <param name="groupName">Specifies GroupName</param>
    protected ComponentViewModel(string groupName, IGPDStringDictionary gpdStringDictionary, RalbeTia.IPSALogger log, IStringWrapper stringWrapper)
    {
        _gpdStringDictionary = gpdStringDictionary;
        _log = log;
        _stringWrapper = stringWrapper;
        // A null group name throws an ArgumentNullException. An empty string is accepted and is
        // what the shorter constructor passes.
        _GroupName = groupName ?? throw new ArgumentNullException(nameof(groupName));
    }
    #endregion

    public string AutomationID { get => _AutomationID; }

    /// <summary>
    /// <see cref="IComponentViewModel.IsRefreshButtonVisible"/>
    /// </summary>
    public bool IsRefreshButtonVisible
    {
        get { return _IsRefreshButtonVisible; }
    }

    /// <summary>
    /// <see cref="IComponentViewModel.DisplayName"/>
    /// </summary>
    public virtual string DisplayName
    {
        get { return _DisplayName; }
    }

    /// <summary>
    /// <see cref="IComponentViewModel.GroupName"/>
    /// </summary>
    public string GroupName
    {
        // The key is looked up on every read, so the returned text follows the dictionary rather
        // than a cached value.
        get => _gpdStringDictionary.GetString(_GroupName);
        set
        {
            _GroupName = value;
            OnPropertyChanged(nameof(GroupName));
        }
    }

    public string GroupNameLocal { get => _GroupName; }

    public string Keyword
    {
        get => _Keyword;
        set
        {
            _Keyword = value;
            OnPropertyChanged(nameof(Keyword));
        }
    }

    public string MetaDataForSearching
    {
        get
        {
            // When no metadata has been set, the fallback joins the localized group and the
            // display name. For example, group "Color" and name "Adjustments" give
            // "Color>>Adjustments".
            var metaData = _MetaDataForSearching;
            if (_stringWrapper.IsNullOrEmpty(metaData)) // MetaDataForSearching not set
                metaData = GroupName + ">>" + DisplayName; // default value in case MetaDataForSearching is not set
            return metaData;
        }
        protected set
        {
            _MetaDataForSearching = value;
            OnPropertyChanged(nameof(MetaDataForSearching));
        }
    }

    /// <summary>
    /// <see cref="IComponentViewModel.Initialize"/>
    /// </summary>
    /// <param name="presetViewModel"></param>
    public void Initialize(IPresetViewModel presetViewModel)
    {
        // Until this is called, NotifySummaryChanged raises only the event and skips the preset
        // button refresh.
        _presetViewModel = presetViewModel;
    }

    /// <summary>
    /// <see cref="IComponentViewModel.SetHiddenByGroup(bool)"/>
    /// </summary>
    /// <param name="hidden"></param>
    public void SetHiddenByGroup(bool hidden)
    {
        _IsHiddenByGroup = hidden;
        // IsVisible is announced as changed because derived getters combine this flag with their
        // own visibility.
        OnPropertyChanged(nameof(IsVisible));
    }

    /// <summary>
    /// <see cref="IComponentViewModel.IsVisibleWithoutGroup"/>
    /// </summary>
    public bool IsVisibleWithoutGroup
    {
        get
        {
            // The flag is cleared only for the duration of the virtual IsVisible read. The finally
            // block restores it even if that read throws.
            var old = _IsHiddenByGroup;
            try
            {
                _IsHiddenByGroup = false;
                return IsVisible;
            }
            finally
            {
                _IsHiddenByGroup = old;
            }
        }
    }

    /// <summary>
    /// Method to notify summary being changed.
    /// </summary>
    /// <param name="sender"></param>
    protected void NotifySummaryChanged(object sender)
    {
        // The event is raised before the preset buttons are toggled, so handlers run before the
        // buttons are refreshed.
        SummaryChanged?.Invoke(sender);
        _presetViewModel?.ToggleButtons();
    }

    /// <summary>
    /// <see cref="IComponentViewModel.GetDetailPresetSummary(IPresetModel)"/>
    /// </summary>
    public abstract ISummaryItem GetDetailPresetSummary(IPresetModel param);
}
