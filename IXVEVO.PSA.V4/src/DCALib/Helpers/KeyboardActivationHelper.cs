/*
 * Two attached boolean properties add keyboard behaviour to toggle-style controls.
 * EnableEnterToActivate hooks PreviewKeyDown so that Enter changes the state of a RadioButton,
 * ToggleSwitch, CheckBox or ToggleButton and marks the key as handled. RemoveTabStopWhenChecked
 * subscribes to the control's state-change events and keeps IsTabStop the inverse of its checked
 * or on state, so a selected control leaves the Tab order. Both change callbacks detach their
 * handlers before attaching them, so setting a property to true again does not stack handlers. The
 * handlers are static and keep no state of their own; each works only on the sender it receives.
 */
using IXVEVO.PSA.V4.DCALib.Helpers;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.Windows.System.Power;
using PelbeVex.Helpers;
using PelbeVex.Wrappers;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Input;
using Windows.Globalization;
using Windows.System;
using Windows.UI.Popups;

namespace IXVEVO.PSA.V4.DCALib.Helpers
{
    public static class KeyboardActivationHelper
    {
        /// <summary>
        /// Default is false; the change callback runs when the attached value changes, and that is
        /// the only place the key handler is added or removed.
        /// </summary>
        public static readonly DependencyProperty EnableEnterToActivateProperty =
            DependencyProperty.RegisterAttached(
                "EnableEnterToActivate",
                typeof(bool),
                typeof(KeyboardActivationHelper),
                new PropertyMetadata(false, OnEnableEnterToActivateChanged));

        /// <summary>
        /// XAML resolves an attached property through a static Get and Set pair named after it, so
        /// these two methods must keep these names.
        /// </summary>
        public static bool GetEnableEnterToActivate(DependencyObject obj)
            => (bool)obj.GetValue(EnableEnterToActivateProperty);

        public static void SetEnableEnterToActivate(DependencyObject obj, bool value)
            => obj.SetValue(EnableEnterToActivateProperty, value);

        /// <summary>
        /// Only Control instances get the handler; on any other DependencyObject the value is
        /// stored but has no effect.
        /// </summary>
        private static void OnEnableEnterToActivateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Control control)
            {
                // Remove existing handler to avoid duplicate subscriptions.
                control.PreviewKeyDown -= Control_PreviewKeyDown;
                // Any value other than boolean true leaves the control unsubscribed after the
                // removal above.
                if (e.NewValue is bool enabled && enabled)
                    control.PreviewKeyDown += Control_PreviewKeyDown;
            }
        }

        /// <summary>
        /// Runs in the tunnelling preview phase, before the control's own key handling. Once Enter
        /// reaches the switch, it is marked handled even when the sender matches none of the cases.
        /// </summary>
        private static void Control_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Other keys pass through untouched and are not marked handled.
            if (e.Key != VirtualKey.Enter) return;

            switch (sender)
            {
                // RadioButton and CheckBox both derive from ToggleButton, so their cases have to
                // come before the ToggleButton case to get their own behaviour.
                case RadioButton rb:
                    // If already selected, Enter is a no-op, but the event is still consumed below.
                    if (!rb.IsChecked.GetValueOrDefault())
                        rb.IsChecked = true;
                    break;

                case ToggleSwitch toggle:
                    // ToggleSwitch is not a ToggleButton, so it needs its own case; Enter flips
                    // IsOn both ways, off to on and on to off.
                    toggle.IsOn = !toggle.IsOn;
                    break;

                case CheckBox checkBox:
                    // Trace: true becomes false; false becomes null when IsThreeState is set,
                    // otherwise true; null falls to the discard arm and becomes true. A
                    // three-state box therefore cycles true, false, null, true.
                    checkBox.IsChecked = checkBox.IsChecked switch
                    {
                        true => false,
                        false when checkBox.IsThreeState => null,
                        _ => true,
                    };
                    break;

                // Any other ToggleButton is only ever switched on by Enter, never off.
                case ToggleButton toggleButton:
                    if (!toggleButton.IsChecked.GetValueOrDefault())
                        toggleButton.IsChecked = true;
                    break;
            }

            // Stop the event right here so it does not propagate further up
            // and get re-interpreted by a higher-level control (e.g. a default
            // submit button).
            e.Handled = true;
        }

        #region RemoveTabStopWhenChecked

        /// <summary>
        /// Default is false; the callback picks the events to watch by control type.
        /// </summary>
        public static readonly DependencyProperty RemoveTabStopWhenCheckedProperty =
            DependencyProperty.RegisterAttached(
                "RemoveTabStopWhenChecked",
                typeof(bool),
                typeof(KeyboardActivationHelper),
                new PropertyMetadata(false, OnRemoveTabStopWhenCheckedChanged));

        public static bool GetRemoveTabStopWhenChecked(DependencyObject obj)
            => (bool)obj.GetValue(RemoveTabStopWhenCheckedProperty);

        public static void SetRemoveTabStopWhenChecked(DependencyObject obj, bool value)
            => obj.SetValue(RemoveTabStopWhenCheckedProperty, value);

        /// <summary>
        /// Setting the value to false only detaches the handlers; IsTabStop keeps the value it was
        /// last given.
        /// </summary>
        private static void OnRemoveTabStopWhenCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Always unsubscribe first to avoid duplicate handler subscriptions.
            UnsubscribeTabStopEvents(d);

            if (e.NewValue is bool enabled && enabled)
            {
                // Listen to the control state change events to update IsTabStop accordingly.
                switch (d)
                {
                    // CheckBox also listens to Indeterminate, because a three-state box can enter
                    // that state without raising Checked or Unchecked.
                    case CheckBox checkBox:
                        checkBox.Checked += ToggleControl_CheckedChanged;
                        checkBox.Unchecked += ToggleControl_CheckedChanged;
                        checkBox.Indeterminate += ToggleControl_CheckedChanged;
                        // Applied at once so a box that is already checked leaves the Tab order
                        // without waiting for an event; null counts as unchecked and keeps the box
                        // a tab stop.
                        ApplyTabStop(checkBox, checkBox.IsChecked.GetValueOrDefault());
                        break;
                    // RadioButton and other ToggleButton subclasses land here; their Indeterminate
                    // event is not watched.
                    case ToggleButton toggleButton:
                        toggleButton.Checked += ToggleControl_CheckedChanged;
                        toggleButton.Unchecked += ToggleControl_CheckedChanged;
                        ApplyTabStop(toggleButton, toggleButton.IsChecked.GetValueOrDefault());
                        break;
                    // ToggleSwitch raises Toggled rather than Checked or Unchecked, so it gets a
                    // separate handler that reads IsOn.
                    case ToggleSwitch toggleSwitch:
                        toggleSwitch.Toggled += ToggleSwitch_Toggled;
                        ApplyTabStop(toggleSwitch, toggleSwitch.IsOn);
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors the subscription switch type for type, so each handler attached there is
        /// detached here.
        /// </summary>
        private static void UnsubscribeTabStopEvents(DependencyObject d)
        {
            switch (d)
            {
                case CheckBox checkBox:
                    checkBox.Checked -= ToggleControl_CheckedChanged;
                    checkBox.Unchecked -= ToggleControl_CheckedChanged;
                    checkBox.Indeterminate -= ToggleControl_CheckedChanged;
                    break;
                case ToggleButton toggleButton:
                    toggleButton.Checked -= ToggleControl_CheckedChanged;
                    toggleButton.Unchecked -= ToggleControl_CheckedChanged;
                    break;
                case ToggleSwitch toggleSwitch:
                    toggleSwitch.Toggled -= ToggleSwitch_Toggled;
                    break;
            }
        }

        /// <summary>
        /// Shared by Checked, Unchecked and Indeterminate; it re-reads IsChecked instead of the
        /// event arguments, so which event fired does not matter.
        /// </summary>
        private static void ToggleControl_CheckedChanged(object sender, RoutedEventArgs e)
        {
            switch (sender)
            {
                case CheckBox checkBox:
                    ApplyTabStop(checkBox, checkBox.IsChecked.GetValueOrDefault());
                    break;
                case ToggleButton toggleButton:
                    ApplyTabStop(toggleButton, toggleButton.IsChecked.GetValueOrDefault());
                    break;
            }
        }

        private static void ToggleSwitch_Toggled(object sender, RoutedEventArgs e)
        {
            if (sender is ToggleSwitch toggleSwitch)
                ApplyTabStop(toggleSwitch, toggleSwitch.IsOn);
        }

        /// <summary>
        /// The single mapping from state to tab stop: checked or on gives false; unchecked, off or
        /// indeterminate gives true.
        /// </summary>
        private static void ApplyTabStop(Control control, bool isChecked)
        {
            control.IsTabStop = !isChecked;
        }

        #endregion
    }
}
