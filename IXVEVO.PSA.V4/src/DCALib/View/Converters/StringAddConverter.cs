/*
 * Prefixes the bound value's text with "+ " for display, so a null value gives just "+ ".
 * ConvertBack throws, so bindings must be one-way.
 */
#pragma warning disable CS8602

using System;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class StringAddConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return "+ " + value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
