/*
 * Maps a boolean to a category background brush: true gives a brush from ARGB 255, 255, 255, 255,
 * and any other input gives one from 255, 244, 244, 244. Converting back reports whether the brush
 * equals a new brush built from the 255 values.
 */
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that returns category background color
    /// </summary>
    public class BooleanToCategoryBackgroundColor : IValueConverter
    {
        public object? Convert(object value, Type targetType, object? parameter, string? language)
        {
            // Null or a non-boolean value takes the else branch, the same as false.
            if (value is bool enabled && enabled)
            {
                return new SolidColorBrush(VAccessToMVM.ColorWrapper.FromArgb(255, 255, 255, 255));
            }
            else
            {
                return new SolidColorBrush(VAccessToMVM.ColorWrapper.FromArgb(255, 244, 244, 244));
            }
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            return ((SolidColorBrush)value).Equals(new SolidColorBrush(VAccessToMVM.ColorWrapper.FromArgb(255, 255, 255, 255)));
        }
    }
}
