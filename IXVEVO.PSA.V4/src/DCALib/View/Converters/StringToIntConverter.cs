/*
 * Shows an int as its text and parses edited text back to an int for two-way binding.
 */
#pragma warning disable IDE0060
#pragma warning disable CS8602

using System;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters {
    public class StringToIntConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Text that is not a whole number in int range, such as "12a" or an empty string,
            // converts back to 0.
            if (value is string stringValue && int.TryParse(stringValue, out var intValue))
            {
                return intValue;
            }
            else
            {
                return 0;
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
             return value is int ? ((int)value).ToString() : string.Empty;
        }
    }
}
