/*
 * While a closed preset combo box has engaged focus, the Up, Down, Home and End keys and the mouse
 * wheel open its drop-down. Marking the event handled keeps the combo box from acting on it. Both
 * handlers cast the sender to ComboBox.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using Windows.System;

namespace IXVEVO.PSA.V4.DCALib.View.Controls.FeatureControl;

public sealed partial class PresetControl : UserControl
{
    public PresetControl()
    {
        InitializeComponent();
    }

    private void ComboBox_PreviewKeyDown(object sender, KeyRoutedEventArgs e)
    {
        var combo = sender as ComboBox;

        if (!combo.IsDropDownOpen && combo.IsFocusEngaged)
        {
            if (e.Key == VirtualKey.Up || e.Key == VirtualKey.Down || e.Key == VirtualKey.Home || e.Key == VirtualKey.End)
            {
                combo.IsDropDownOpen = true;
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// The wheel only opens the list. Once it is open, the event passes through.
    /// </summary>
    private void OnMouseWheel(object sender, PointerRoutedEventArgs e)
    {
        var combo = sender as ComboBox;

        if (!combo.IsDropDownOpen && combo.IsFocusEngaged)
        {
            combo.IsDropDownOpen = true;

            e.Handled = true;
        }
    }
}
