/*
 * Extends the simple radio feature contract with what an image radio button needs: an image
 * source, tooltip, enabled flag, automation ID, column index and an XName group.
 */
using System.Xml.Linq;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface IUIImageRadioFeatureVM : IRadioFeatureSimpleVM
    {
        string AutomationID { get; set; }
        XName GroupName { get; set; }
        int Col { get; set; }
        ImageSource ImageSource { get; set; }
        string ToolTipText { get; set; }
        bool IsEnabled { get; set; }
    }
}
