/*
 * Maps a boolean to WinUI Visibility and back: true becomes Visible and false becomes Collapsed.
 */
using IXVEVO.PSA.V4.DCALib.ViewModel;
using static IXVEVO.PSA.V4.DCALib.ViewModel.VAccessToMVMSingleton;
using Microsoft.UI.Xaml.Data;

namespace IXVEVO.PSA.V4.DCALib.View.Converters
{
    public class BooleanToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object? parameter, string? language)
        {
            if (value is bool boolValue)
            {
                return boolValue ? Microsoft.UI.Xaml.Visibility.Visible : Microsoft.UI.Xaml.Visibility.Collapsed;
            }
            else
            {
                // Null or any non-boolean value collapses the element, so an unset binding hides
                // it.
                return Microsoft.UI.Xaml.Visibility.Collapsed;

            }
        }

        public object ConvertBack(object value, Type targetType, object? parameter, string? language)
        {
            // Only Visible converts back to true; Collapsed, null or any other type yields false.
            if (value is Microsoft.UI.Xaml.Visibility vis)
            {
                return vis == Microsoft.UI.Xaml.Visibility.Visible;
            }
            else
            {
                return false;
            }
        }
    }
}
