/*
 * Inverts a boolean-to-visibility mapping: false shows the element and true collapses it.
 * Converting back gives true for any state other than Visible.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class ReversedBooleanToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            if (value is bool)
            {
                return !(bool)value ? Microsoft.UI.Xaml.Visibility.Visible : Microsoft.UI.Xaml.Visibility.Collapsed;
            }
            else
            {
                // Null or non-boolean input shows the element, so an unset binding leaves it
                // visible.
                return Microsoft.UI.Xaml.Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            if (value is Microsoft.UI.Xaml.Visibility)
            {
                return (Microsoft.UI.Xaml.Visibility)value != Microsoft.UI.Xaml.Visibility.Visible;
            }
            else
            {
                // Non-Visibility input converts back to true, in line with the visible default
                // used by Convert.
                return true;
            }
        }
    }
}
