/*
 * Gives the opposite visibility of a bound UI element: Visible becomes Collapsed, and any other
 * visibility becomes Visible.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    /// <summary>
    /// Converter that reverses UI component visibility        
    /// </summary>
    public class ReverseVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            // The value must be the UIElement itself, not a Visibility; null or another type
            // throws here.
            if (((UIElement)value).Visibility == Visibility.Visible)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }
        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {

            // Converting back takes a Visibility rather than an element and yields true only for
            // Visible; any other input yields false.
            if (value is Visibility)
            {
                return (Visibility)value == Visibility.Visible;
            }
            else
            {
                return false;
            }
        }
    }
}
