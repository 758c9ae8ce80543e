/*
 * Code-behind for the summary list, where clicking an item's button makes that item the selected
 * entry of the list's ISummaryViewModel.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel;
using System.ComponentModel.DataAnnotations;

namespace IXVEVO.PSA.V4.DCALib.View.Controls
{
    public sealed partial class SummaryControl : UserControl
    {
        public SummaryControl()
        {
            this.InitializeComponent();
        }

        private void OnSummaryItemClicked(object sender, RoutedEventArgs e)
        {
            if(ui_SummaryList.DataContext is ISummaryViewModel vm)
            {
                if (sender is Button btn)
                {
                    // The as-cast yields null when the button's DataContext is not a
                    // SummaryItemViewModel2, and in that case the selection is cleared.
                    vm.Selected = btn.DataContext as SummaryItemViewModel2;
                }
            }
        }
    }
}
