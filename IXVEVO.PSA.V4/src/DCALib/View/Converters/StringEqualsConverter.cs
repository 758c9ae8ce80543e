using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// For a radio button bound to a string: checked when the value equals the parameter; checking
    /// it writes the parameter back, unchecking leaves the value as it is.
    /// </summary>
    public class StringEqualsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.Ordinal);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return value is true ? parameter : DependencyProperty.UnsetValue;
        }
    }
}
