/*
 * A view model that lists queues, tracks the selected one and supplies the texts and automation
 * IDs for a queue selection view, raising property change notifications.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts;
using IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Security.AccessControl;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.Interface
{
    public interface IQueueSelectionViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IQueueViewModel> QueueNames { get; }
        /// <summary>
        /// Settable, so a two-way binding can write the user's choice back.
        /// </summary>
        IQueueViewModel SelectedQueue { get; set; }
        /// <summary>
        /// Gives the print device that goes with the current selection.
        /// </summary>
        IIppPrintDeviceWrapper GetSelectedIppPrintDevice();
        string Title { get; }
        string Description { get; }
        string Label { get; }
        string InfoMessage { get; }

        string AutomationID { get; }
        string Button { get; }
        string ButtonAutomationID { get; }
    }
}
