using Microsoft.UI.Xaml.Controls;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl
{
    /// <summary>
    /// The list of check boxes the family filter shows; a ListView under its own name.
    /// </summary>
    public class CheckBoxListView : ListView
    {
    }
}
