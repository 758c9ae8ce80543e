/*
 * Enables the preset combo box, the reset and save buttons and the lock toggle only while the
 * preset toggle switch is on. It also makes the Enter key open or close the combo box and flip the
 * toggle switch.
 */
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.SettingConfig
{
    public sealed partial class PresetPopupControl : UserControl
    {
        public PresetPopupControl()
        {
            this.InitializeComponent();
            this.Loaded += PresetPopupControl_Loaded;
        }

        /// <summary>
        /// The first state sync runs here, so the four controls match the switch's starting value
        /// before the user ever toggles it.
        /// </summary>
        private void PresetPopupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribe to the toggle switch event
            toggleSwitchControlPreset.Toggled += ToggleSwitchControlPreset_Toggled;

            // Initial state setup
            UpdateControlStates();
        }

        private void ToggleSwitchControlPreset_Toggled(object sender, RoutedEventArgs e)
        {
            UpdateControlStates();
        }

        private void UpdateControlStates()
        {
            // All four controls follow IsOn: with the switch off, the combo box, both buttons and
            // the lock toggle are disabled.
            bool isEnabled = toggleSwitchControlPreset.IsOn;
            ui_Preset_Combo.IsEnabled = isEnabled;
            ResetButton.IsEnabled = isEnabled;
            SaveButton.IsEnabled = isEnabled;
            lockToggleControlPreset.IsEnabled = isEnabled;
        }

        private void PresetCombo_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                if (sender is ComboBox combo)
                {
                    // Enter flips the drop-down state, so one press opens it and the next closes
                    // it; the key is marked handled even when the sender is not a ComboBox.
                    combo.IsDropDownOpen = !combo.IsDropDownOpen;
                }
                e.Handled = true;
            }
        }

        private void toggleSwitchControlPreset_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                if (sender is ToggleSwitch toggle)
                {
                    // Changing IsOn raises Toggled, which reruns UpdateControlStates.
                    toggle.IsOn = !toggle.IsOn;
                }
                e.Handled = true;
            }
        }
    }
}
