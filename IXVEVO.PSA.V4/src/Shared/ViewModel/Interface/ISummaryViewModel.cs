/*
 * Summary list view model. It holds observable summary items and the selected one, raises
 * SummaryItemSelected with the sender and the item, and can start or stop monitoring.
 */
using System.Collections.ObjectModel;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public delegate void SummaryItemSelectedHandler(object sender, ISummaryItem selected);
    public interface ISummaryViewModel : IViewModelBase
    {
        public event SummaryItemSelectedHandler SummaryItemSelected;

        ISummaryItem Selected { get; set; }
        ObservableCollection<ISummaryItem> SummaryList { get; }

        void StartMonitoring();
        void StopMonitoring();
    }
}
