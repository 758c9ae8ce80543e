/*
 * Handles clicks on the scaling view's constraint message box and constraint icon, and makes Enter
 * flip toggle switches. Both click handlers first move focus to the message box through
 * UserControlHelper, then act on the feature of the page scaling part.
 */
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.DCALib.Helpers;
using Microsoft.UI.Xaml.Input;
using IXVEVO.PSA.V4.DCALib.ViewModel.SettingsConfig.Interfaces;
using System.Windows.Input;
using Microsoft.UI.Xaml.Navigation;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    public sealed partial class ScalingControl : UserControl
    {
        public ScalingControl()
        {
            this.InitializeComponent();
        }

        private void ConstraintMessageBox_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            if (this.DataContext is IScalingSettingsConfigVM scalingVM)
            {
                // Clicking the message box clears IsConstraintMessageVisibleChecked; nothing
                // changes when the DataContext is not an IScalingSettingsConfigVM.
                scalingVM.PageScalingPartVM.Feature.IsConstraintMessageVisibleChecked = false;
            }
        }

        private void ConstraintIcon_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            if (this.DataContext is IScalingSettingsConfigVM scalingVM)
            {
                // Scrolling needs both a feature and a non-empty ConstraintMessageBoxName, since
                // the name tells the helper which message box to bring into view.
                if (scalingVM.PageScalingPartVM?.Feature != null &&
                    !string.IsNullOrEmpty(scalingVM.PageScalingPartVM.Feature.ConstraintMessageBoxName))
                {
                    UserControlHelper.ScrollToConstraintMessageBox(scalingVM.PageScalingPartVM.Feature.ConstraintMessageBoxName, this);
                }
            }
        }

        private void toggleSwitchControl_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                if (sender is ToggleSwitch toggle)
                {
                    // Enter flips IsOn and is marked handled so the key goes no further.
                    toggle.IsOn = !toggle.IsOn;
                }
                e.Handled = true;
            }
        }
    }
}
