/*
 * Code-behind for a size-entry popup. Text boxes swallow the Space key and push every text change
 * straight to their bound source. Two handlers read a numeric up-down control's input, scale it by
 * the view model's IsMM flag and write the result to Width or Height. Nothing is written unless
 * the DataContext implements IUICustomPaperSizePopup and the text parses, so rejected input leaves
 * the earlier value in place.
 */
using IXVEVO.PSA.V4.DCALib.View.Controls.BasicControl;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM;
using IXVEVO.PSA.V4.Shared.ViewModel.UIFeatureViewModel.PopupVM.Interfaces;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Controls;
using PelbeVex.Helpers;
using System.ComponentModel;
using WinRT;
using Windows.System;

namespace IXVEVO.PSA.V4.DCALib.View.FeaturePopupContent;

public partial class CustomPaperSizePopup : UserControl
{
    public CustomPaperSizePopup()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Marking Space as handled stops it from reaching the text box, while every other key passes
    /// through.
    /// </summary>
    private void TextBox_PreviewKeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
    {
        // Check if the key pressed is Space
        if (e.Key == VirtualKey.Space)
        {
            // Disable the Space key
            e.Handled = true;
        }
    }
    /// <summary>
    /// Pushes the text to the bound source on every keystroke instead of waiting for the binding's
    /// own update trigger.
    /// </summary>
    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Get the Textbox object from sender
        if (sender is Microsoft.UI.Xaml.Controls.TextBox textBox)
        {
            // Get the binding expression
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            // Update the source property
            bindingExpression.UpdateSource();
        }
    }
    /// <summary>
    /// The sender must be a NumericUpDownControl, or the cast throws. Text the helper calls
    /// partial, or that fails to parse, is ignored.
    /// </summary>
    private void OnWidthPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var parsedValue = ((NumericUpDownControl)sender).InputValue;

        if (NumericParsingHelper.IsPartialNumber(parsedValue))
            return;
      
        if (!NumericParsingHelper.TryParseDouble(parsedValue, out double parsedDoubleValue))
            return;

        if (DataContext is IUICustomPaperSizePopup viewModel)
        {

            // For example, an input of 2 becomes 2000 when IsMM is set, and 2 × 1000 × 25.4 =
            // 50800 otherwise.
            if (viewModel.IsMM)
            { parsedDoubleValue *= (double)1000; }
            else
            { parsedDoubleValue = (parsedDoubleValue * 1000 * 25.4); }

            viewModel.Width = parsedDoubleValue;

        }

    }

    /// <summary>
    /// Same steps as the width handler, but the scaled value goes to Height.
    /// </summary>
    private void OnLenghtPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var parsedValue = ((NumericUpDownControl)sender).InputValue;
     
        if (NumericParsingHelper.IsPartialNumber(parsedValue))
            return;

        if (!NumericParsingHelper.TryParseDouble(parsedValue, out double parsedDoubleValue))
            return;

        if (DataContext is IUICustomPaperSizePopup viewModel)
        {

            if (viewModel.IsMM)
            { parsedDoubleValue *= (double)1000; }
            else
            { parsedDoubleValue = (parsedDoubleValue * 1000 * 25.4); }

            viewModel.Height = parsedDoubleValue;

        }
    }
}
