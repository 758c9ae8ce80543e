/*
 * Something that reports summaries. SummaryChanged passes only the sender. Summaries are given for
 * the current change, for saving a preset, or for a given preset model.
 */
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public delegate void SummaryChangedEventHandler(object sender);
    public interface ISummarizable
    {
        public event SummaryChangedEventHandler SummaryChanged;

        ISummaryItem ChangeSummary { get; }
        ISummaryItem SavePresetSummary { get; }
        ISummaryItem GetDetailPresetSummary(IPresetModel param);
    }
}
