/*
 * Shows any bound value as its ToString text, with an empty string for null, and parses text back
 * to an int through the Int32Wrapper.
 */
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using Windows.UI.Text;


namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that gets int value as string
    /// </summary>
    public class IntToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            string stringValue = value?.ToString() ?? string.Empty;

            return stringValue;
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {

            // The success flag is discarded, so whatever the wrapper leaves in result is returned
            // even for text that does not parse; a null value throws at ToString first.
            VAccessToMVM.Int32Wrapper.TryParse(value.ToString(), out int result);

            return result;
        }
    }
}
