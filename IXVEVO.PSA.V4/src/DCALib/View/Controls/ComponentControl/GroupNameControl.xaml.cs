/*
 * Toggles a group header's expanded state on click, and when the group opens, scrolls to and
 * focuses the control that displays the group's first item.
 */
#nullable enable

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class GroupNameControl : UserControl
    {
        public GroupNameControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Collapsing only flips the flag. On expand, the control whose DataContext is FirstItem is
        /// looked up and passed to the helper, which may receive null if no such control exists.
        /// </summary>
        private void OnGroupHeaderClick(object sender, RoutedEventArgs e)
        {
            // Clicks do nothing unless the DataContext is a group-name view model.
            if (this.DataContext is not IGroupNameComponentVM groupNameVm)
                return;

            // 先切換展開 / 收合狀態
            groupNameVm.IsGroupExpanded = !groupNameVm.IsGroupExpanded;

            // 只有在「展開」時才往下帶焦點
            if (groupNameVm.IsGroupExpanded && groupNameVm.FirstItem is not null)
            {
                // 用 DataContext 找到對應的 SimpleSwitchControl
                UserControl? targetControl = UserControlHelper.FindControlByDataContext<UserControl>(groupNameVm.FirstItem, null);

                //使用輔助工具
                UserControlHelper.ScrollAndFocusControl(this, targetControl);
            }
        }
    }
}
