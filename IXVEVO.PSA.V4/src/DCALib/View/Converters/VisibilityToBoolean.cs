/*
 * Maps Visibility.Visible to true and maps true back to Visible. Collapsed, false, null or any
 * other type gives false or Collapsed, so the two directions round-trip.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class VisibilityToBoolean : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Only a boxed Visibility matches, so a null value falls through to false.
            if (value is Visibility visibility)
            {
                return visibility == Visibility.Visible;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return value is bool isVisible ? isVisible ? Visibility.Visible : Visibility.Collapsed : Visibility.Collapsed;
        }
    }
}
