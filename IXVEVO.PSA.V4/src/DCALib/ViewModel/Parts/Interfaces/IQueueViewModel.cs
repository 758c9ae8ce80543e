/*
 * A read-only view of one queue entry: the wrapped print queue, its display text, an automation ID
 * and whether it is remote.
 */
using System.Data.Common;
using PelbeVex.Wrappers;
using PelbeVex.Wrappers.Interfaces;
using Windows.UI.Popups;

namespace IXVEVO.PSA.V4.DCALib.ViewModel.Parts.Interfaces
{
    public interface IQueueViewModel
    {
       public IPrintQueueWrapper PrintQueue { get; }
        public string DisplayName { get; }
        public string AutomationID { get; }
        public bool IsRemote { get; }
    }
}
