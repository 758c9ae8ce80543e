/*
 * Gives the rendering-engine radio buttons, one per item of an ItemsControl, a single-stop
 * keyboard model. Focus arriving from outside is redirected to the checked button, Left and Right
 * move focus between neighbours, Enter checks the focused button, and Up and Down are swallowed.
 * Buttons are recognised by the shared group-name constant.
 */
using IXVEVO.PSA.V4.DCALib.Helpers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using System;
using System.Linq;
using Windows.System;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl;

public sealed partial class RenderingEngineControl : UserControl
{
    private const string RenderingEngineGroupName = "RenderingEngineGroup";

    public RenderingEngineControl()
    {
        InitializeComponent();
    }

    private void EngineItemsControl_GettingFocus(UIElement sender, Microsoft.UI.Xaml.Input.GettingFocusEventArgs args)
    {
        // Redirection applies only when focus enters the group from outside and lands on an
        // unchecked button. Moves within the group are left alone, so Left/Right navigation is not
        // undone.
        if (args.NewFocusedElement is not RadioButton newRb || newRb.GroupName != RenderingEngineGroupName)
        {
            return;
        }

        if (newRb.IsChecked == true)
        {
            return;
        }

        if (args.OldFocusedElement is RadioButton oldRb && oldRb.GroupName == RenderingEngineGroupName)
        {
            return;
        }

        var itemsControl = (ItemsControl)sender;

        for (int i = 0; i < itemsControl.Items.Count; i++)
        {
            var container = itemsControl.ContainerFromIndex(i);

            // ContainerFromIndex returns null for items whose container has not been generated, so
            // those items are skipped.
            if (container == null)
            {
                continue;
            }

            var rb = UserControlHelper.FindDescendant<RadioButton>(container);

            if (rb == null)
            {
                continue;
            }

            // The first checked button found receives focus. If none is checked, focus goes where
            // it was headed.
            if (rb.IsChecked == true)
            {
                if (rb != newRb)
                {
                    args.TrySetNewFocusedElement(rb);
                }
                break;
            }
        }
    }

    private void EngineItemsControl_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == VirtualKey.Up || e.Key == VirtualKey.Down)
        {
            // Up and Down are consumed, so they have no effect within the group.
            e.Handled = true;
            return;
        }

        if (e.Key == VirtualKey.Enter)
        {
            if (e.OriginalSource is RadioButton rb && rb.GroupName == RenderingEngineGroupName)
            {
                if (rb.IsChecked != true)
                {
                    rb.IsChecked = true;
                }
            }

            e.Handled = true;
            return;
        }

        bool isLeft = e.Key == VirtualKey.Left;
        bool isRight = e.Key == VirtualKey.Right;
        if (!isLeft && !isRight)
        {
            return;
        }

        if (e.OriginalSource is not RadioButton currentRadioButton || currentRadioButton.GroupName != RenderingEngineGroupName)
        {
            return;
        }

        if (currentRadioButton.DataContext is not IRadioFeatureSimpleVM currentVM)
        {
            return;
        }

        var itemsControl = (ItemsControl)sender;
        var items = itemsControl.Items;
        // Neighbours are found by the view model's position in Items, and there is no wrap-around.
        // Left at index 0 gives -1, so the key is left unhandled.
        int currentIndex = items.IndexOf(currentVM);
        int targetIndex = isLeft ? currentIndex - 1 : currentIndex + 1;

        if (currentIndex < 0 || targetIndex < 0 || targetIndex >= items.Count)
        {
            return;
        }

        var container = itemsControl.ContainerFromIndex(targetIndex);

        if (container != null)
        {

            var radioButton = UserControlHelper.FindDescendant<RadioButton>(container);

            if (radioButton is not null)
            {
                // Focus moves without checking the button. Enter is what selects it.
                radioButton.Focus(FocusState.Keyboard);
                e.Handled = true;
            }
        }
    }
}
