/*
 * Keeps a newest-first list of component change summaries for a summary view and exposes the
 * selected entry through an event. StartMonitoring attaches one handler to every component and to
 * the more options of those that have any. Each SummaryChanged moves that component's
 * ChangeSummary to the front of SummaryList, or drops it when the component is hidden or the
 * summary has no values. StopMonitoring detaches the same handlers, and SummaryItemViewModel2
 * holds a name, a source object and a mutable list of values.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Attributes;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    /// <summary>
    /// Values returns the live list, so callers fill it after construction; Name and Source are
    /// fixed by the constructor.
    /// </summary>
    public class SummaryItemViewModel2 
        : ISummaryItem
    {
        private readonly object _Source;
        private readonly System.Collections.Generic.List<string> _Subfeatures = new System.Collections.Generic.List<string>();
        private readonly string _Name = string.Empty;

        public SummaryItemViewModel2(string Name, object source)
        {
            _Source = source;
            _Name = Name;
        }

        public string Name { get { return _Name; } }
        public object Source { get { return _Source; } }
        public System.Collections.Generic.List<string> Values { get { return _Subfeatures; } }
    }

    [Title("Summary View",true)]
    [PreviewImage(@"/Kit/Previews/Summary.png")]
    public class SummaryViewModel
        : ViewModelBase
        , ISummaryViewModel
    {
        private ISummaryItem _Selected;
        private readonly IComponentViewModelDictionary _componentViewModelDictionary;
        private readonly ObservableCollection<ISummaryItem> _SummaryList = new ObservableCollection<ISummaryItem>();

        public SummaryViewModel(IComponentViewModelDictionary componentViewModelDictionary)
        {
            _componentViewModelDictionary = componentViewModelDictionary;
        }

        public event SummaryItemSelectedHandler SummaryItemSelected;

        public ISummaryItem Selected
        {
            get { return _Selected; }
            set
            {
                // The field is set before the event fires, so handlers reading Selected see the
                // new item; the event fires even when the same item is set again.
                _Selected = value;
                SummaryItemSelected?.Invoke(this,value);
                OnPropertyChanged(nameof(Selected));
            }
        }

        public ObservableCollection<ISummaryItem> SummaryList
        {
            get { return _SummaryList; }
        }

        /// <summary>
        /// Each call adds one subscription per component and per more option, enumerating the
        /// dictionary at call time, so components added later are not monitored; pair each call
        /// with StopMonitoring.
        /// </summary>
        public void StartMonitoring()
        {
            foreach (var component in _componentViewModelDictionary.Dictionary.Values)
            {
                component.SummaryChanged += OnSummaryItemChanged;

                if (component is IHasMoreOption  comp && ((IHasMoreOption)comp).MoreOptions.Count > 0)
                {
                    ((IHasMoreOption)comp).MoreOptions.ForEach(y => {
                        y.SummaryChanged += OnSummaryItemChanged;
                    });
                }
            }
        }

        public void StopMonitoring()
        {
            foreach (var component in _componentViewModelDictionary.Dictionary.Values)
            {
                component.SummaryChanged -= OnSummaryItemChanged;

                if (component is IHasMoreOption comp && ((IHasMoreOption)comp).MoreOptions.Count > 0)
                {
                    ((IHasMoreOption)comp).MoreOptions.ForEach(y =>
                    {
                        y.SummaryChanged -= OnSummaryItemChanged;
                    });
                }
            }
        }

        private void InsertNewItemInHistory(IPartViewModelBase paramPartVM, string title, string value)
        {            
            SummaryItemViewModel2 newValue = null;
            _SummaryList.Insert(0, newValue);            
        }

        private void OnSummaryItemChanged(object sender)
        {
            //-- This is just a facade for ComponentViewModel.ChangeSummary
            var component = sender as IComponentViewModel;
            if (component != null)
            {
                // Removing first and then inserting at 0 moves an entry to the top without
                // duplicates: with [A, B, C], a change on B gives [B, A, C].
                if (_SummaryList.Contains(component.ChangeSummary))
                {
                    _SummaryList.Remove(component.ChangeSummary);
                }

                // A hidden component or an empty summary is left out, so its entry just
                // disappears.
                if (component.IsVisible && component.ChangeSummary.Values.Count > 0)
                {
                    _SummaryList.Insert(0, component.ChangeSummary);
                }
            }
        }

        private void RemoveOldItemInHistory(IPartViewModelBase paramPartVM)
        {}

        private void StartMonitoringFeatureRecursively(IFeaturePartViewModel feature)
        {}

        private void StopMonitoringFeatureRecursively(IFeaturePartViewModel feature)
        {}
    }
}
