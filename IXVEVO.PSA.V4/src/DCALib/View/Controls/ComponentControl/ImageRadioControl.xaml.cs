/*
 * Code-behind for a horizontal row of image radio buttons bound to an IImageRadioComponentVM,
 * whose Items each carry a column index Col. Each RadioButton's load handler picks an edge or
 * middle style from Col, and its Checked handler writes the checked state back to the view model
 * item at that Col. Keyboard handling keeps Left and Right for moving between neighbours and
 * swallows Up and Down. Enter or Space checks the radio and sets a flag that the next load of a
 * checked radio consumes to restore keyboard focus. A GettingFocus handler steers focus that
 * enters the group from outside onto the checked radio, and the two constraint handlers focus the
 * constraint message box and then either hide it or scroll to it.
 */
using Microsoft.UI.Xaml.Controls;
using IXVEVO.PSA.V4.DCALib.Helpers;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Graphics;
using Windows.System;
using WinRT;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace IXVEVO.PSA.V4.DCALib.View.Controls.ComponentControl
{
    public sealed partial class ImageRadioControl : UserControl
    {
        public ImageRadioControl()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Set by Enter or Space in RadioButton_KeyDown and cleared by any other key. OnLoad
        /// consumes it the first time a checked radio loads afterwards, so at most one radio
        /// receives the retained focus.
        /// </summary>
        private bool _focusRetentionPending;
        /// <summary>
        /// Runs for each RadioButton as it loads. Example with three items: Col 0 gets
        /// LeftRadioButton, Col 1 gets BasicRadioButton, and Col 2 (Count - 1) gets
        /// RightRadioButton. With a single item, Col 0 matches the first branch, so that item is
        /// styled as left.
        /// </summary>
        private void OnLoad(object sender, RoutedEventArgs e)
        {
            var lastCol = (this.DataContext as IImageRadioComponentVM).Items.Count - 1;
            var curr = (sender as RadioButton);
            if (curr != null)
            {
                var btn = curr.DataContext as IUIImageRadioFeatureVM;
                if (btn != null)
                {
                    if (btn.Col == 0)
                    {
                        curr.Style = this.Resources["LeftRadioButton"] as Style;
                    }
                    else if (btn.Col == lastCol)
                    {
                        curr.Style = this.Resources["RightRadioButton"] as Style;
                    }
                    else
                    {
                        curr.Style = this.Resources["BasicRadioButton"] as Style;
                    }

                    if (_focusRetentionPending && curr.IsChecked == true)
                    {
                        // The flag is cleared before queuing, so a later load in the same pass
                        // does not queue a second focus request.
                        _focusRetentionPending = false;
                        // Low priority defers the focus call until the dispatcher has handled its
                        // higher-priority pending work.
                        curr.DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Low, () =>
                        {
                            curr.Focus(FocusState.Keyboard);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Handles focus moving onto a radio inside the items host passed as sender. When the
        /// target is an unchecked radio and focus comes from outside that host, focus is redirected
        /// to the checked radio. Example: with items A, B and C and B checked, tabbing in onto A
        /// lands on B.
        /// </summary>
        private void Item_GettingFocus(UIElement sender, Microsoft.UI.Xaml.Input.GettingFocusEventArgs args)
        {
            var oldFocus = args.OldFocusedElement;

            var newItem = args.NewFocusedElement as RadioButton;
            if (newItem == null || newItem.DataContext is not IUIImageRadioFeatureVM) return;
            // Focus already heading to the checked radio needs no redirect.
            if (newItem.IsChecked == true) return;
            var container = (ItemsControl)sender;

            // Allow the intra-group redirect when focus comes from outside this control
            // (keyboard arrow key or programmatic focus such as the disabled-card fallback).
            // Skip it only for direct RadioButton clicks inside the group, because
            // RadioButton.OnClick intercepts the click via HandleIsCheckedChanged and
            // redirecting after that causes a double-selection.
            if (oldFocus != null && UserControlHelper.IsDescendant(container, oldFocus)) return;

            // ContainerFromIndex returns null for items without a generated container, so those
            // items are skipped. If no checked radio is found, focus proceeds to newItem
            // unchanged.
            for (int i = 0; i < container.Items.Count; i++)
            {
                var dependencyObject = container.ContainerFromIndex(i);
                if (dependencyObject == null)
                {
                    continue;
                }

                var radioButton = UserControlHelper.FindDescendant<RadioButton>(dependencyObject);
                if (radioButton != null && radioButton.IsChecked == true)
                {
                    if (radioButton != newItem)
                    {
                        args.TrySetNewFocusedElement(radioButton);
                    }

                    break;
                }
            }
        }
        private void RadioButton_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            //disable arrow key
            if (e.Key == Windows.System.VirtualKey.Up || e.Key == Windows.System.VirtualKey.Down)
            {
                // Up and Down are consumed so that only Left and Right navigate within the group.
                e.Handled = true;
                return;
            }

            if (e.Key == Windows.System.VirtualKey.Enter || e.Key == Windows.System.VirtualKey.Space)
            {
                var focusedRadio = sender as RadioButton;
                if (focusedRadio != null)
                {
                    if (!(focusedRadio.IsChecked == true))
                    {
                        focusedRadio.IsChecked = true;
                    }

                    // Enter/Space don't move focus, so the default Button becomes the
                    // XAML FocusManager's new root when the owner becomes obscured.
                    // Keep this radio focused while the newly selected preview loads,
                    // then move focus into that preview once it is visible.
                    _focusRetentionPending = true;
                }

                e.Handled = true;
                return;
            }

            // Any other key cancels a focus retention still pending from an earlier Enter or
            // Space.
            _focusRetentionPending = false;

            bool isLeft = e.Key == Windows.System.VirtualKey.Left;
            bool isRight = e.Key == Windows.System.VirtualKey.Right;
            if (!isLeft && !isRight) return;

            var radioButton = sender as RadioButton;
            if (radioButton == null) return;

            var dataContext = radioButton.DataContext as IUIImageRadioFeatureVM;
            if (dataContext == null) return;

            var items = (this.DataContext as IImageRadioComponentVM).Items;

            // Navigation uses the position in Items, not Col. Example with three items: Right at
            // index 2 gives target 3, which is out of range, so the key is ignored and there is no
            // wrap-around. Left at index 0 likewise gives -1.
            var currentIndex = items.IndexOf(dataContext);
            var targetIndex = isLeft ? currentIndex - 1 : currentIndex + 1;

            if (currentIndex < 0 || targetIndex < 0 || targetIndex >= items.Count)
                return;

            // The container comes from item at targetIndex and can be null when none has been
            // generated, in which case the key is left unhandled.
            DependencyObject targetContainer = item.ContainerFromIndex(targetIndex);

            if (targetContainer != null)
            {
                var radioBtn = UserControlHelper.FindDescendant<RadioButton>(targetContainer);

                if (radioBtn != null)
                {
                    radioBtn.Focus(FocusState.Keyboard);
                    // Handled is set only after focus has actually moved, so a failed lookup
                    // leaves the key to default handling.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The feature's Col is used directly as the index into vm.Items, so each item's Col must
        /// equal its position in Items for the right entry to be updated.
        /// </summary>
        private void Item_Checked(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is IImageRadioComponentVM vm)
            {
                RadioButton radio = sender as RadioButton;
                IUIImageRadioFeatureVM feature = radio.DataContext as IUIImageRadioFeatureVM;
                vm.Items[feature.Col].IsChecked = radio.IsChecked.GetValueOrDefault();
            }
        }
        private void ConstraintMessageBox_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless the DataContext is the image radio view model. Otherwise,
            // focus moves to the message box and its visibility flag is cleared.
            if (this.DataContext is not IImageRadioComponentVM vm) return;

            UserControlHelper.FocusConstraintMessageBox(this);
            vm.Part.IsConstraintMessageVisibleChecked = false;
        }
        /// <summary>
        /// Focuses the constraint message box, then scrolls this control's view to the box named by
        /// Part.ConstraintMessageBoxName. A null Part or an empty name skips the scroll.
        /// </summary>
        private void ConstraintIcon_Click(object sender, RoutedEventArgs e)
        {
            UserControlHelper.FocusConstraintMessageBox(this);
            var path = this as FrameworkElement;
            if (path != null)
            {
                if (this.DataContext is IImageRadioComponentVM vm)
                {
                    if (vm?.Part != null && !string.IsNullOrEmpty(vm.Part.ConstraintMessageBoxName))
                    {
                        UserControlHelper.ScrollToConstraintMessageBox(vm.Part.ConstraintMessageBoxName, path);
                    }
                }

            }
        }
    }
}
